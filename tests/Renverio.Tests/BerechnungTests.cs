/*
 * Checks the payroll computation of Berechnung on a new client file for January 2024, which each
 * test builds in its own temporary folder. Each test makes a person with the Person helper and
 * runs new Berechnung on it, which fills the fields of p.an. It then compares those fields with
 * figures worked out here from the month's ProgrammDaten rates or, for wage tax, from a direct
 * call to Pap24. Amounts are in cent, so 300000 is 3.000,00 €. The church tax test changes the
 * client's master data through the Fst form and then recomputes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RenverioPapNeu;
using SyroZa;
using Xunit;

public class BerechnungTests : IDisposable
{
    /// <summary>
    /// A new folder name for each test class instance, so runs do not share a client file; Dispose
    /// deletes it with all its contents.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "renverio-" + Guid.NewGuid().ToString("N"));
    readonly SyroZa.Renverio renverio;
    readonly Monat monat;
    readonly ProgrammDaten pd;

    // A client as the program creates it, in January 2024, without fund rate files.
    public BerechnungTests()
    {
        Directory.CreateDirectory(dir);
        renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "100.sal"), 2024, 1);
        // The month that create just made; the persons are added to it and its rates are read
        // through pd.
        monat = renverio.monate.letzter;
        // Rates and ceilings of this month, from which the tests work out the expected shares and
        // limits.
        pd = new ProgrammDaten(renverio, monat);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    // A person in tax class I with one child for care insurance, on pay item 1 of the given wage type.
    Person Person(long betrag, int lohnart, string bgs)
    {
        // The person is not yet computed; each test sets the fields it needs and then runs
        // Berechnung itself.
        Person p = monat.personen.neu(renverio.fst.kistrk);
        p.geburtstag = new DateTime(1980, 5, 1);
        p.an.monat = monat.monat;
        p.an.jahr = monat.jahr;
        p.an.bgs = bgs;
        p.an.kinder_pv = 1;
        p.an.bezuege[0].betrag = betrag;
        p.an.bezuege[0].lohnart = lohnart;
        return p;
    }

    static long Anteil(long bmg, long satz)
    {
        // Half of bmg × satz / 10000, rounded half up, since the +10000 is half the divisor 20000.
        // With bmg 300000 and a rate of 1460: (438000000 + 10000) / 20000 = 21900.
        return (bmg * satz + 10000) / 20000;
    }

    [Fact]
    public void SalaryInTaxClassOneGivesPapTaxSvSharesAndNet()
    {
        Person p = Person(300000, 1, "1111");
        new Berechnung(p, p.an, renverio, monat);
        An an = p.an;

        int bk, bks, bkv, lst, solz, solzs, solzv, sts, stv, n;
        // The expected wage tax and solidarity surcharge come straight from the 2024 PAP routine;
        // of its outs only lst and solz are compared, and the rest are written into n.
        new Pap24().calc_lohnsteuer_2024(0, 0, 0, 0, 1m, 0, 0, 300000 * 12, 0, 0, 0, pd.kvauf / 100m, 2, 0, 0, 0, 0, 0, 0, 0, 0,
            300000, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0m, 0,
            out bk, out bks, out bkv, out lst, out solz, out solzs, out solzv, out sts, out stv,
            out n, out n, out n, out n, out n, out n, out n, out n);
        Assert.Equal(300000, an.calcBrutto);
        Assert.Equal(300000, an.stpfl);
        // A full month counts as 30 SV days.
        Assert.Equal(30, an.svtage);
        Assert.Equal(lst, an.lst);
        Assert.Equal(solz, an.solz);
        Assert.Equal(0, an.kist);
        Assert.Equal(Anteil(300000, pd.kvall + pd.kvauf), an.kv);
        Assert.Equal(Anteil(300000, pd.rvprz), an.rv);
        Assert.Equal(Anteil(300000, pd.avprz), an.av);
        Assert.Equal(Anteil(300000, pd.pvprz), an.pv);
        // The employer's health share equals the employee's here.
        Assert.Equal(an.kv, an.kv_ag);
        // No church tax enters the net, because kist is 0 without a religion.
        Assert.Equal(300000 - an.lst - an.solz - an.kv - an.rv - an.av - an.pv, an.calcNetto);
        Assert.Equal(an.calcNetto, an.calcAuszahlung);
    }

    [Fact]
    public void MinijobPaysFlatRatesAndNoEmployeeShares()
    {
        Person p = Person(50000, 2, "6500");
        p.an.pgs = 109;
        p.an.stkl = 7;
        new Berechnung(p, p.an, renverio, monat);
        An an = p.an;

        // The minijob person pays no wage tax and no employee shares, so the payout is the whole
        // 50000.
        Assert.Equal(0, an.lst + an.kv + an.rv + an.av + an.pv);
        // Flat employer rates are in hundredths of a percent and are truncated: amount × rate /
        // 10000.
        Assert.Equal(50000 * pd.kv_pauschprz / 10000, an.kv_ag);
        Assert.Equal(50000 * pd.rv_pauschprz / 10000, an.rv_ag);
        Assert.Equal(50000 * pd.pst_mini / 10000, an.lst_agsv);
        Assert.Equal(50000, an.calcAuszahlung);
    }

    // 1.500,00 € in the sliding zone of 2024 (G 538, OG 2.000, F 0,6846): the base is 1.441,97;
    // the employee pays RV on 2.000 / 1.462 × 962 = 1.315,99, the employer the rest.
    [Fact]
    public void SlidingZoneReducesBaseAndEmployeeShare()
    {
        Person p = Person(150000, 1, "1111");
        p.an.gleitzone = An.Gleitzone.staendig;
        new Berechnung(p, p.an, renverio, monat);

        Assert.Equal(144197, p.an.rvp);
        // The two shares add up to 26821, with the employer carrying the larger part.
        Assert.Equal(12239, p.an.rv);
        Assert.Equal(14582, p.an.rv_ag);
    }

    [Fact]
    public void WageAboveCeilingsPaysOnTheCeilings()
    {
        Person p = Person(900000, 1, "1111");
        new Berechnung(p, p.an, renverio, monat);
        An an = p.an;

        // The wage lies above both ceilings, so each base is cut to its ceiling; care insurance
        // uses the health ceiling.
        Assert.Equal(pd.kvgrenze, an.kvp);
        Assert.Equal(pd.rvgrenze, an.rvp);
        Assert.Equal(Anteil(pd.kvgrenze, pd.kvall + pd.kvauf), an.kv);
        Assert.Equal(Anteil(pd.rvgrenze, pd.rvprz), an.rv);
        Assert.Equal(Anteil(pd.kvgrenze, pd.pvprz), an.pv);
    }

    // Entry on the 17th leaves 15 tax days; five days of sick pay are no SV days, and the
    // ceilings shrink with the SV days.
    [Fact]
    public void EntryAndAbsenceShortenTheDaysAndCeilings()
    {
        Person p = Person(900000, 1, "1111");
        p.an.eintritt = new DateTime(2024, 1, 17);
        // An absence row holds first day, last day and kind: days 20 to 24 of kind 1 are five
        // days.
        p.an.ub[0] = new[] { 20, 24, 1 };
        new Berechnung(p, p.an, renverio, monat);

        // January 17 to 31 counts 15 days; taking off the five absence days leaves 10 SV days.
        Assert.Equal(15, p.an.sttage);
        Assert.Equal(10, p.an.svtage);
        Assert.Equal(5, p.an.kranktage);
        // Ceilings scale with the SV days over a 30-day month: kvgrenze × 10 / 30, truncated.
        Assert.Equal(pd.kvgrenze * 10 / 30, p.an.kvp);
    }

    // Church tax is 9 % of its base, 8 % once Stammdaten ▸ Mandant names Baden-Württemberg.
    [Fact]
    public void ChurchTaxOnlyWithAReligion()
    {
        Person p = Person(400000, 1, "1111");
        new Berechnung(p, p.an, renverio, monat);
        // The wage tax without a religion, kept to show that a religion changes only the church
        // tax.
        long lst = p.an.lst;
        Assert.Equal(0, p.an.kist);

        p.an.religion = An.Religion.ev;
        Berechnung b = new Berechnung(p, p.an, renverio, monat);
        Assert.Equal(lst, p.an.lst);
        Assert.True(p.an.kist > 0);
        // The 9 % is taken of b.lst.bk and truncated by integer division.
        Assert.Equal(b.lst.bk * 9 / 100, p.an.kist);
        Assert.Equal(p.an.calcBrutto - p.an.calcSummeAbzuege, p.an.calcNetto);

        // The form is driven as a user would drive it: the state is picked in its combo box, and
        // its Ok handler is called by reflection through OutputTests.Klick.
        using (Form fst = new Renverio.Fst(renverio, monat))
        {
            ((ComboBox)fst.Controls.Find("cmbBundesland", true)[0]).SelectedIndex = 1;
            OutputTests.Klick(fst, "Ok_Click");
        }
        b = new Berechnung(p, p.an, renverio, monat);
        Assert.Equal(b.lst.bk * 8 / 100, p.an.kist);

        // A sum record keeps the church tax of each denomination it gathers, fa as the others.
        p.an.religion = An.Religion.fa;
        new Berechnung(p, p.an, renverio, monat);
        // A new sum record with the client's church tax rates; muladd with factor 1 adds the
        // person's record once.
        An summe = new An(renverio.fst.kistrk);
        summe.muladd(p.an, 1);
        Assert.NotEqual(0, p.an.kist_gesamt);
        Assert.Equal(p.an.kist_gesamt, summe.kist_speziell(An.Religion.fa));
    }
}
