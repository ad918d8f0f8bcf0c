using RenverioPapNeu;
using Xunit;

public class PapTests
{
    // A month's wage in tax class I through the 2024 programme, as the payroll calculation calls
    // it: monthly period (lzz 2), statutory health insurance with 1.7 % extra contribution.
    static int Lohnsteuer2024(long brutto)
    {
        int bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv, vkvlzz, vkvsonst, vfrb, vfrbs1, vfrbs2, wvfrb, wvfrbo, wvfrbm;
        new Pap24().calc_lohnsteuer_2024(0, 0, 0, 0, 1m, 0, 0, 0, 0, 0, 0, 1.7m, 2, 0, 0, 0, 0, 0, 0, 0, 0, brutto,
            0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0m, 0,
            out bk, out bks, out bkv, out lstlzz, out solzlzz, out solzs, out solzv, out sts, out stv,
            out vkvlzz, out vkvsonst, out vfrb, out vfrbs1, out vfrbs2, out wvfrb, out wvfrbo, out wvfrbm);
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
}
