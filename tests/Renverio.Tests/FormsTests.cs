using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SyroZa;
using Xunit;

public class FormsTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "renverio-" + Guid.NewGuid().ToString("N"));
    readonly SyroZa.Renverio renverio;
    readonly Person person;

    // A client with one employee paid in January and February 2024, both months computed.
    public FormsTests()
    {
        Directory.CreateDirectory(dir);
        renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "100.sal"), 2024, 1);
        renverio.fst.ma.name1 = "Muster GmbH";
        renverio.fst.stnr = "06001/12345";
        renverio.fst.fanr = "2806";
        Monat januar = renverio.monate.letzter;
        person = januar.personen.neu(renverio.fst.kistrk);
        person.name = "Muster, Max";
        person.anschrift.name1 = "Muster";
        person.anschrift.vorname = "Max";
        person.geburtstag = new DateTime(1980, 5, 17);
        person.IdNr = "12345678901";
        person.an.eintritt = new DateTime(2020, 1, 1);
        person.an.monat = 1;
        person.an.jahr = 2024;
        person.an.bezuege[0].betrag = 350000;
        person.an.bezuege[0].lohnart = 1;
        renverio.monatNeuberechnen(januar);
        Monat februar = renverio.monate.neu(2024, 2);
        Person p2 = new Person(person);
        p2.an.monat = 2;
        februar.personen[person.key] = p2;
        renverio.monatNeuberechnen(februar);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    static string betrag(long cent)
    {
        return (cent / 100) + "." + (cent % 100).ToString("00");
    }

    // The certificate sums the computed months of the year, names the employee by eTIN and the
    // employer by its ELSTER tax number in the KmId, and marks corrections and cancellations.
    [Fact]
    public void LstbDatenteilSumsTheYearAndMarksCorrections()
    {
        Monat februar = renverio.monate.letzter;
        ArrayList monate;
        Lstform lb = Lstform.buildWerte(renverio, februar, person, out monate, 0, 0);
        string daten = Renverio.Lstb.createDatenteil(renverio, februar, person, lb, "", false, "", "2024");

        long stpfl = 0, lst = 0;
        foreach (Monat m in new[] { renverio.monate[0], februar })
        {
            stpfl += m.personen[person.key].an.stpfl;
            lst += m.personen[person.key].an.lst;
        }
        Assert.Contains("<Kz03>" + betrag(stpfl) + "</Kz03>", daten);
        Assert.Contains("<Kz04>" + betrag(lst) + "</Kz04>", daten);
        Assert.Contains("<Anfang>2024-01-01</Anfang>", daten);
        Assert.Contains("<Ende>2024-02-29</Ende>", daten);
        string kmId = Helpers.GetXMLStringFromNode(daten, "<KmId>");
        Assert.Matches("^2024-LST-" + person.eTIN + "-2806000112345-[0-9]{14}$", kmId);
        Assert.Contains("<Anweisungsart>Neu</Anweisungsart>", daten);

        string korrektur = Renverio.Lstb.createDatenteil(renverio, februar, person, lb, "", false, kmId, "2024");
        Assert.Contains("<Anweisungsart>Korrektur</Anweisungsart>", korrektur);
        Assert.Contains("<RefKmId>" + kmId + "</RefKmId>", korrektur);
        string storno = Renverio.Lstb.createDatenteil(renverio, februar, person, lb, "storno", true, kmId, "2024");
        Assert.Contains("<Anweisungsart>Storno</Anweisungsart>", storno);
        Assert.DoesNotContain("<Besteuerung>", storno);
    }

    // Earlier certificates count for an employee when their period overlaps the one asked for.
    [Fact]
    public void OldTicketsAreFoundByEmployeeAndOverlappingPeriod()
    {
        ArrayList monate;
        Lstform lb = Lstform.buildWerte(renverio, renverio.monate.letzter, person, out monate, 0, 0);
        SyroZa.Lstb.Ticket t = new SyroZa.Lstb.Ticket();
        t.content = Renverio.Lstb.createDatenteil(renverio, renverio.monate.letzter, person, lb, "", false, "", "2024");
        renverio.lstb.tickets.Add(t);
        string kmId = Helpers.GetXMLStringFromNode(t.content, "<KmId>");

        Assert.Equal(new[] { kmId }, Renverio.Lstb.checkOldTicketsForLStB(renverio, person.eTIN, 2024, "1502", "3112", false));
        Assert.Empty(Renverio.Lstb.checkOldTicketsForLStB(renverio, person.eTIN, 2024, "0103", "3112", false));
        Assert.Empty(Renverio.Lstb.checkOldTicketsForLStB(renverio, "ANDERERAN80E17W", 2024, "0101", "3112", false));
        Assert.Empty(Renverio.Lstb.checkOldTicketsForLStB(renverio, person.eTIN, 2023, "0101", "3112", false));

        // A certificate cancelled by a Storno counts as not sent; the Storno dialog still lists it.
        SyroZa.Lstb.Ticket storno = new SyroZa.Lstb.Ticket();
        storno.content = Renverio.Lstb.createDatenteil(renverio, renverio.monate.letzter, person, lb, "storno", true, kmId, "2024");
        renverio.lstb.tickets.Add(storno);
        Assert.Empty(Renverio.Lstb.checkOldTicketsForLStB(renverio, person.eTIN, 2024, "0101", "3112", false));
        Assert.Contains(kmId, Renverio.Lstb.checkOldTicketsForLStB(renverio, person.eTIN, 2024, "0101", "3112", true));
    }

    // The person screen saves the shown person before it shows the chosen one, also when the
    // shown person has no vacation data yet (its day fields are empty) and a job title of one
    // word, not a number of the list; the waiver of the sliding zone in RV, unticked, is cleared.
    [Fact]
    public void PersonScreenSwitchesBetweenPersons()
    {
        Monat februar = renverio.monate.letzter;
        Person neu = februar.personen.neu(renverio.fst.kistrk);
        neu.name = "Neu, Nina";
        neu.an.taetigkeit = "Verwaltungsangestellte";
        neu.rvsnr = februar.personen[person.key].rvsnr = "12150380S004";
        neu.an.rveigenanteil = true;
        neu.an.monat = 2;
        neu.an.jahr = 2024;
        using (Renverio.Personen dialog = new Renverio.Personen(renverio, februar, neu.key, false))
        {
            dialog.Show();
            ((CheckBox)dialog.Controls.Find("RvEigenanteil", true)[0]).Checked = false;
            System.Windows.Forms.ComboBox liste = (System.Windows.Forms.ComboBox)typeof(Renverio.Personen)
                .GetField("Person", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
            Assert.Equal(neu.key, dialog.displayedKey);
            liste.SelectedItem = februar.personen[person.key];
            Assert.Equal(person.key, dialog.displayedKey);
            Assert.False(februar.personen[neu.key].an.rveigenanteil);
            liste.SelectedItem = neu;
            Assert.Equal(neu.key, dialog.displayedKey);
        }
    }

    // Changing the levy level looks for the person's fund among the persons of the month before,
    // also for a person who left since, and asks before it changes the level.
    [Fact]
    public void LevyLevelChangeLooksAtTheMonthBefore()
    {
        Monat januar = renverio.monate[0], februar = renverio.monate.letzter;
        renverio.kkassen["87654321"] = new Kkassen.KK2(new Kkassen.Intern.KK { bn = "87654321", name = "Test BKK" });
        februar.personen[person.key].an.umlagekasse = "87654321";
        Person ausgetreten = januar.personen.neu(renverio.fst.kistrk);
        ausgetreten.name = "Alt, Anna";
        ausgetreten.an.kkasse = "87654321";
        using (Renverio.Personen dialog = new Renverio.Personen(renverio, februar, person.key, false))
        {
            dialog.Show();
            ComboBox stufe = (ComboBox)dialog.Controls.Find("U1Stufe", true)[0];
            int vorher = stufe.SelectedIndex;
            stufe.Enabled = true;
            Assert.Equal(new[] { "Umlagestufe ändern" }, TransportTests.OhneMeldungen(() => stufe.SelectedIndex = vorher == 0 ? 1 : 0));
            Assert.Equal(vorher, stufe.SelectedIndex);
        }
    }

    // Personen ▸ Neu ▸ Wiedereintritt finds a person who left in the client's first month; the
    // entry date is typed as digits, as the field's help asks.
    [Fact]
    public void ReentryFindsAPersonWhoLeftInTheFirstMonth()
    {
        Monat februar = renverio.monate.letzter;
        person.nr = "4711";
        februar.personen.loeschen(person.key);
        using (Renverio.NameNeu dialog = new Renverio.NameNeu("", "Neu", februar, person.nr, renverio, null))
        {
            ((CheckBox)dialog.Controls.Find("WEintrittBox", true)[0]).Checked = true;
            dialog.Controls.Find("Eintritt", true)[0].Text = "01022024";
            Assert.Empty(TransportTests.OhneMeldungen(() => OutputTests.Klick(dialog, "Ok_Click")));
            Assert.Equal("wiedereintritt", dialog.name);
            Assert.Equal(new DateTime(2024, 2, 1), februar.personen[person.key].an.eintritt);
            Assert.Equal(new DateTime(), februar.personen[person.key].an.austritt);
        }
    }

    // Datei ▸ Neuer Mandant refuses a number whose client file exists and leaves that client as it is.
    [Fact]
    public void NewClientRefusesANumberInUse()
    {
        string datei = Path.Combine(dir, "100.sal");
        byte[] vorher = File.ReadAllBytes(datei);
        using (Renverio.MandantNeu dialog = new Renverio.MandantNeu(renverio))
        {
            dialog.Controls.Find("Nummer", true)[0].Text = "100";
            Assert.Equal(new[] { "Mandantennummer bereits vergeben" }, TransportTests.OhneMeldungen(() => OutputTests.Klick(dialog, "OK_Click")));
            // Through the button the dialog stays open for another number.
            dialog.Show();
            TransportTests.OhneMeldungen(() => ((Button)dialog.Controls.Find("OK", true)[0]).PerformClick());
            Assert.Equal(DialogResult.None, dialog.DialogResult);
        }
        Assert.Equal(vorher, File.ReadAllBytes(datei));
    }

    // Stammdaten ▸ Programmdaten shows the Minijob limit and the sliding zone of the month.
    [Fact]
    public void ProgramDataShowTheLimitsOfTheMonth()
    {
        using (Form anzeige = new Renverio.Programmdatenanzeige(renverio, renverio.monate.letzter))
        {
            string daten = anzeige.Controls.Find("txtDaten", true)[0].Text;
            Assert.Matches(@"Geringfügigkeitsgrenze +538,00", daten);
            Assert.Matches(@"Übergangsbereich bis +2\.000,00", daten);
            Assert.Matches(@"Sachbezug Unterkunft +278,00", daten);
            Assert.Matches(@"Sachbezug Verpflegung +313,00", daten);
        }
    }
}
