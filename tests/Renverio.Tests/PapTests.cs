using RenverioPapNeu;
using Xunit;

public class PapTests
{
    // A wage in tax class I through the 2024 programme, as the payroll calculation calls it:
    // monthly period (lzz 2) unless told, statutory health insurance with 1.7 % extra
    // contribution; a pension (Versorgungsbezug, begun 2020) counts in the wage as well.
    static int Lohnsteuer2024(long brutto, long versorgung = 0, long lzz = 2)
    {
        int bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv, vkvlzz, vkvsonst, vfrb, vfrbs1, vfrbs2, wvfrb, wvfrbo, wvfrbm;
        new Pap24().calc_lohnsteuer_2024(0, 0, 0, 0, 1m, 0, 0, 0, 0, 0, 0, 1.7m, lzz, 0, 0, 0, 0, 0, 0, 0, 0, brutto + versorgung,
            0, 0, 0, 1, versorgung, lzz == 1 ? versorgung / 12 : versorgung, 0, 0, versorgung > 0 ? 2020 : 0, 0, 0, 0m, versorgung > 0 ? 12 : 0,
            out bk, out bks, out bkv, out lstlzz, out solzlzz, out solzs, out solzv, out sts, out stv,
            out vkvlzz, out vkvsonst, out vfrb, out vfrbs1, out vfrbs2, out wvfrb, out wvfrbo, out wvfrbm);
        return lstlzz;
    }

    // A year's wage in the 2009 programme.
    static int Lohnsteuer2009(int stkl, int brutto)
    {
        int bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv;
        new Pap09().calc_lohnsteuer_2009(0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, brutto, 0, 0, stkl, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            out bk, out bks, out bkv, out lstlzz, out solzlzz, out solzs, out solzv, out sts, out stv);
        return lstlzz;
    }

    [Fact]
    public void WageBelowBasicAllowancePaysNoTaxAboveItSome()
    {
        Assert.Equal(0, Lohnsteuer2024(100000));
        int lst = Lohnsteuer2024(400000);
        Assert.InRange(lst, 50000, 70000);
        Assert.True(Lohnsteuer2024(500000) > lst);
    }

    // The pension allowance comes from the year's pension in every period: twelve months of a
    // pension pay the tax of the year, to the cents that the monthly share rounds away.
    [Fact]
    public void PensionPaysTheSameTaxMonthlyAsForTheYear()
    {
        int jahr = Lohnsteuer2024(0, 12 * 300000, 1);
        Assert.InRange(12 * Lohnsteuer2024(0, 300000) - jahr, -100, 100);
    }

    // Tax class V keeps the employee lump sum (920 €) and the special-expense lump sum (36 €)
    // that class VI lacks, so it taxes 956 € less of the same wage.
    [Fact]
    public void ClassFiveOf2009HasTheLumpSumsThatClassSixLacks()
    {
        Assert.Equal(Lohnsteuer2009(6, 3000000 - 95600), Lohnsteuer2009(5, 3000000));
    }
}
