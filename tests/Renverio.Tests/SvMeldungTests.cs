using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SyroZa;
using Xunit;

public class SvMeldungTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "renverio-" + Guid.NewGuid().ToString("N"));
    readonly SyroZa.Renverio renverio;
    readonly Monat februar;

    // Three employees since 2020 in January 2024; February carries them over as a new month does,
    // one changing his health fund and one leaving on the 20th, and a fourth enters on the 15th.
    public SvMeldungTests()
    {
        Directory.CreateDirectory(dir);
        renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "100.sal"), 2024, 1);
        Monat januar = renverio.monate.letzter;
        foreach (string name in new[] { "Bleibt", "Wechselt", "Geht" })
            Person(januar, name, new DateTime(2020, 1, 1));
        renverio.monatNeuberechnen(januar);
        februar = renverio.monate.neu(2024, 2);
        foreach (string key in januar.personen.Keys)
        {
            Person p = new Person(januar.personen[key]);
            p.an.monat = 2;
            februar.personen[key] = p;
        }
        Person(februar, "Kommt", new DateTime(2024, 2, 15));
        Finde("Wechselt").an.kkasse = "12345678";
        Finde("Geht").an.austritt = new DateTime(2024, 2, 20);
        renverio.monatNeuberechnen(februar);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    void Person(Monat monat, string name, DateTime eintritt)
    {
        Person p = monat.personen.neu(renverio.fst.kistrk);
        p.name = name;
        p.an.monat = monat.monat;
        p.an.jahr = monat.jahr;
        p.an.eintritt = eintritt;
        p.an.kkasse = "29137937";
        p.an.bezuege[0].betrag = 300000;
        p.an.bezuege[0].lohnart = 1;
    }

    Person Finde(string name)
    {
        return februar.personen.Keys.Cast<string>().Select(k => februar.personen[k]).Single(p => p.name == name);
    }

    // The payroll sets the month's reason: entry 10, exit 30, change of health fund 11, none
    // without a change; January, the first month, registers no one who entered before it.
    [Fact]
    public void PayrollSetsTheReasonOfTheMonth()
    {
        Assert.Equal(10, Finde("Kommt").an.meldegrund);
        Assert.Equal(30, Finde("Geht").an.meldegrund);
        Assert.Equal(11, Finde("Wechselt").an.meldegrund);
        Assert.Equal(0, Finde("Bleibt").an.meldegrund);
        foreach (string key in renverio.monate[0].personen.Keys)
            Assert.Equal(0, renverio.monate[0].personen[key].an.meldegrund);
    }

    // Auswertungen ▸ SV-Meldung lists the change of fund as 11 and 31, the entry and the exit,
    // and no row for the employee without a change.
    [Fact]
    public void SvMeldungListsTheReasonsFromThePayroll()
    {
        using (Renverio.Sozialversicherung sozial = new Renverio.Sozialversicherung(renverio, februar, Finde("Bleibt").key))
        {
            sozial.AktualisiereGrid();
            DataTable tabelle = ((Renverio.DatenTabelle)typeof(Renverio.Sozialversicherung)
                .GetField("dataGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sozial)).DataTable;
            string[] zeilen = tabelle.Rows.Cast<DataRow>().Select(r => r["Arbeitnehmer"] + " " + r["Meldegrund"]).OrderBy(z => z).ToArray();
            Assert.Equal(new[] { "Geht 30", "Kommt 10", "Wechselt 11", "Wechselt 31" }, zeilen);
        }
    }

    // The certificate printed for the employee after a notification is sent carries that day as
    // its creation and send date, on both copies.
    [Fact]
    public void CertificateCarriesTheDayOfSending()
    {
        string pdf = new Meldung().GenerierePDF();
        Assert.Equal(4, Regex.Matches(pdf, Regex.Escape("(" + DateTime.Now.ToShortDateString() + ") Tj")).Count);
    }
}
