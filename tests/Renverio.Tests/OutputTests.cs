using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using BC;
using SyroZa;
using Xunit;

// Each evaluation job of the main window through the form or the static the program calls, on a
// client with two persons and a computed January 2024 (a month the registration gate allows).
public class OutputTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "output-" + Guid.NewGuid().ToString("N"));
    readonly string ausgabe = Path.Combine(Path.GetTempPath(), "Renverio");
    readonly string pfad = Environment.GetEnvironmentVariable("PATH");
    readonly SyroZa.Renverio renverio;
    readonly Monat monat;
    readonly Person max, erika;

    public OutputTests()
    {
        Directory.CreateDirectory(dir);
        // The system's viewer and printer answer at once and show nothing.
        foreach (string programm in new[] { "xdg-open", "lp" })
        {
            File.WriteAllText(Path.Combine(dir, programm), "#!/bin/sh\nexit 0\n");
            System.Diagnostics.Process.Start("/bin/chmod", "+x " + Path.Combine(dir, programm)).WaitForExit();
        }
        Environment.SetEnvironmentVariable("PATH", dir + ":" + pfad);
        renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "100.sal"), 2024, 1);
        monat = renverio.monate.letzter;
        renverio.fst.ma.name1 = "Muster GmbH";
        renverio.fst.ma.strasse = "Hauptstraße 1";
        renverio.fst.ma.plz = "50667";
        renverio.fst.ma.ort = "Köln";
        renverio.fst.bank.account = "0532013000";
        renverio.fst.bank.bankcode = "37040044";
        renverio.fst.bnr = "12345678";
        renverio.fst.stnr = "214/5678/0123";
        Kkassen.Intern.KK kasse = new Kkassen.Intern.KK
        {
            bn = "87654321", name = "Test BKK",
            adresse = new Kkassen.Intern.Adresse { name = "Test BKK", strasse = "Kassenweg 1", plz = "10115", ort = "Berlin" },
            saetze = new[] { new Kkassen.Intern.Satz { datum = "01/2024", allg = "14,6", erm = "14,0", erh = "14,6", kvauf = "1,7" } },
        };
        typeof(Kkassen).GetField("kassen", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(renverio.kkassen, new Hashtable { { kasse.bn, kasse } });
        max = Person("Mustermann", "Max", 300000, "1234567890");
        erika = Person("Müller", "Erika", 250000, "0987654321");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PATH", pfad);
        Directory.Delete(dir, true);
    }

    // An employee in tax class I at the test fund, paid to an account at the same bank, computed.
    Person Person(string name, string vorname, long gehalt, string konto)
    {
        Person p = monat.personen.neu(renverio.fst.kistrk);
        p.name = name + ", " + vorname;
        p.anschrift.name1 = name;
        p.anschrift.vorname = vorname;
        p.geburtstag = new DateTime(1980, 5, 1);
        p.rvsnr = "";
        p.an.taetigkeit = p.an.b1 = p.an.b2 = p.an.b3 = p.an.b4 = "";
        p.bankGehalt.account = konto;
        p.bankGehalt.bankcode = "37040044";
        p.an.monat = monat.monat;
        p.an.jahr = monat.jahr;
        p.an.bgs = "1111";
        p.an.kkasse = "87654321";
        p.an.kinder_pv = 1;
        p.an.bezuege[0].betrag = gehalt;
        p.an.bezuege[0].lohnart = 1;
        new Berechnung(p, p.an, renverio, monat);
        Assert.NotEqual(0, p.an.lst);
        return p;
    }

    // The file the job wrote to the output folder.
    string Datei(Action job)
    {
        Directory.CreateDirectory(ausgabe);
        string[] vorher = Directory.GetFiles(ausgabe);
        OhneMeldungen(job);
        return Directory.GetFiles(ausgabe).Except(vorher).OrderBy(File.GetLastWriteTime).Last();
    }

    // Runs the job with every message box closed (answering No); their titles stay in meldungen.
    static List<string> meldungen;
    static void OhneMeldungen(Action job)
    {
        meldungen = TransportTests.OhneMeldungen(job);
    }

    // The payslip form for all persons ("<Alle>"), as the main window opens it on a person.
    Form Gehalt()
    {
        Form gehalt = new Renverio.Gehalt(renverio, monat, max, false);
        ((ComboBox)gehalt.Controls.Find("Personen", true)[0]).SelectedIndex = 0;
        return gehalt;
    }

    internal static void Klick(Form form, string handler)
    {
        form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    static string Text(string datei)
    {
        return File.ReadAllText(datei, Encoding.GetEncoding(1252));
    }

    // Both names and the given amounts of both persons stand in the text.
    void EnthaeltBeide(string text, Func<An, long> betrag)
    {
        foreach (Person p in new[] { max, erika })
        {
            Assert.Contains(p.anschrift.name1, text);
            Assert.Contains(StrFn.CurrencyString(betrag(p.an)), text);
        }
    }

    // An RTF document, whole: it begins as RTF and its braces balance.
    static void IstRtf(string text)
    {
        Assert.StartsWith("{\\rtf1", text);
        Assert.Equal(text.Count(c => c == '{'), text.Count(c => c == '}'));
        Assert.DoesNotMatch(@"\[[A-Za-z0-9./]+\]", text);
    }

    [Fact]
    public void PayslipWordHoldsNamesTaxAndPayout()
    {
        string datei = Datei(() => Klick(Gehalt(), "Word_Click"));
        string text = Text(datei);
        IstRtf(text);
        EnthaeltBeide(text, a => a.lst);
        EnthaeltBeide(text, a => a.calcAuszahlung);
        Assert.Contains("\\page", text);
    }

    // A minijob wage at 2 % flat tax in tax class I: the employer's wage tax of the Word payslip
    // holds the 2 %, as the PDF payslip does.
    [Fact]
    public void PayslipWordHoldsTheFlatTaxOfAMinijob()
    {
        max.an.bezuege[1].lohnart = renverio.lohnarten.Keys.Cast<int>().First(k => renverio.lohnarten[k].name == "Minilohn");
        max.an.bezuege[1].betrag = 52000;
        new Berechnung(max, max.an, renverio, monat);
        Assert.Contains(Renverio.Gehalt.zahl8(1040) + "\\tab " + Renverio.Gehalt.zahl8(max.an.kist_ag) + "\\tab ",
            Text(Datei(() => Klick(Gehalt(), "Word_Click"))));
    }

    [Fact]
    public void PayslipDetailsHoldsNamesAndGross()
    {
        string text = Text(Datei(() => Klick(Gehalt(), "Anzeigen_Click")));
        EnthaeltBeide(text, a => a.calcBrutto);
    }

    // The PDF's cross-reference offsets point at its objects, and its text holds the figures.
    [Fact]
    public void PayslipPdfIsReadableAndHoldsTheFigures()
    {
        string datei = Datei(() => Klick(Gehalt(), "Pdf_Click"));
        string pdf = Text(datei);
        Assert.StartsWith("%PDF-1.4", pdf);
        int xref = int.Parse(Regex.Match(pdf, @"startxref\r\n(\d+)").Groups[1].Value);
        Assert.StartsWith("xref", pdf.Substring(xref));
        MatchCollection eintraege = Regex.Matches(pdf.Substring(xref), @"(\d{10}) 00000 n");
        Assert.True(eintraege.Count > 3);
        for (int i = 0; i < eintraege.Count; i++)
            Assert.StartsWith((i + 1) + " 0 obj", pdf.Substring(int.Parse(eintraege[i].Groups[1].Value)));
        // Right-aligned figures are written glyph by glyph from the right: read backwards, they
        // stand in the text as the names do forwards.
        string inhalt = string.Concat(Regex.Matches(pdf, @"\((.*?)\) Tj").Cast<Match>().Select(m => m.Groups[1].Value));
        EnthaeltBeide(inhalt + new string(inhalt.Reverse().ToArray()), a => a.calcAuszahlung);
        // The tax class carries its child allowances once: I/0 for class I without children.
        Assert.Contains("(I/0) Tj", pdf);
    }

    [Fact]
    public void ContributionListAndStatementHoldTheFund()
    {
        Renverio.Beitrag beitrag = new Renverio.Beitrag(renverio, monat);
        string txt, rtf;
        beitrag.kklisteAusgabe(new ArrayList { "87654321" }, renverio, monat, false, out txt, out rtf);
        string liste = Text(Datei(() => Rtf.open(Rtf.write(rtf))));
        IstRtf(liste);
        EnthaeltBeide(liste, a => a.kv);
        long summe;
        Renverio.Beitrag.beitragAusgabe(new ArrayList { "87654321" }, renverio, monat, out txt, out rtf, out summe);
        string nachweis = Text(Datei(() => Rtf.open(Rtf.write(rtf))));
        IstRtf(nachweis);
        Assert.Contains("Kassenweg 1", nachweis);
        Assert.Contains(StrFn.CurrencyString(max.an.rv + max.an.rv_ag + erika.an.rv + erika.an.rv_ag), nachweis);
        // Ausgabe "Editor": the statements have no text form, so an empty text file opens.
        beitrag.Show();
        ((ComboBox)beitrag.Controls.Find("Ausgabeart", true)[0]).SelectedIndex = 1;
        Assert.Equal(0, new FileInfo(Datei(() => Klick(beitrag, "Nachweise_Click"))).Length);
    }

    [Fact]
    public void WageTaxReturnAndListHoldTheSums()
    {
        Renverio.Lohnsteuer lohnsteuer = new Renverio.Lohnsteuer(renverio, monat);
        string anmeldung = Text(Datei(() => Klick(lohnsteuer, "Drucken_Click")));
        IstRtf(anmeldung);
        Assert.Contains(StrFn.CurrencyString(max.an.lst + erika.an.lst), anmeldung);
        string liste = Text(Datei(() => lohnsteuer.GetType().GetMethod("LstListe", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lohnsteuer, null)));
        IstRtf(liste);
        EnthaeltBeide(liste, a => a.lst);
    }

    // The wage account of January, and its yearly wage-type sums for the GDPdU export.
    [Fact]
    public void WageAccountAndWageTypeSums()
    {
        Renverio.Lohnkonto lohnkonto = new Renverio.Lohnkonto(renverio, monat, max);
        Datei(() => Klick(lohnkonto, "Word_Click"));
        string konto = Text(lohnkonto.filename);
        IstRtf(konto);
        Assert.Contains("Mustermann", konto);
        Assert.Contains(StrFn.CurrencyString(max.an.lst), konto);
        Assert.Contains(StrFn.CurrencyString(max.an.kv), konto);
        OhneMeldungen(() => Klick(lohnkonto, "LASummen_Click"));
        string summen = Text(Path.Combine(dir, "gdpdu", "LohnartSummen24.csv"));
        Assert.Contains("Gesamtsummen;;Gehalt;    " + StrFn.CurrencyString(max.an.calcBrutto + erika.an.calcBrutto), summen);
    }

    [Fact]
    public void PayrollJournalAndBookingList()
    {
        EnthaeltBeide(Text(Datei(() => Rtf.open(Rtf.writeExt(Renverio.Lohnjournal.journal(renverio, monat), "txt")))), a => a.calcNetto);
        string buchungen = Text(Datei(() => Klick(new Renverio.Buchungsliste(renverio, monat), "Ok_Click")));
        Assert.Contains(StrFn.CurrencyString(max.an.calcBrutto + erika.an.calcBrutto), buchungen);
    }

    // The payments of the Zahlungsverkehr form: its list, and the DTAUS and SEPA files of Dta.write.
    [Fact]
    public void PaymentListDtausAndSepa()
    {
        Renverio.Zahlung zahlung = new Renverio.Zahlung(renverio, monat);
        Klick(zahlung, "Zahlung_Load");
        string liste = Text(Datei(() => Klick(zahlung, "Drucken_Click")));
        EnthaeltBeide(liste.Replace("MUELLER", "Müller").Replace("MUSTERMANN", "Mustermann").Replace("MÜLLER", "Müller"), a => a.calcAuszahlung);

        ArrayList zahlungen = new ArrayList(((CheckedListBox)zahlung.Controls.Find("list", true)[0]).CheckedItems);
        string dtaus = "", sepa = "", text = "", textSepa = "";
        RenverioPap.Dta.write(ref dtaus, ref sepa, zahlungen, ref text, ref textSepa, false, "Köln", 0);
        long summe = max.an.calcAuszahlung + erika.an.calcAuszahlung;
        Assert.Equal(128 * 6, dtaus.Length);
        Assert.EndsWith(summe.ToString("0000000000000") + new string(' ', 51), dtaus);
        XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09";
        XDocument xml = XDocument.Parse(sepa);
        Assert.Equal((summe / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), xml.Descendants(ns + "GrpHdr").Single().Element(ns + "CtrlSum").Value);
        Assert.Equal(new[] { "DE89370400440532013000", "DE14370400441234567890", "DE34370400440987654321" }.OrderBy(s => s),
            xml.Descendants(ns + "IBAN").Select(e => e.Value).OrderBy(s => s));
        Assert.Contains("MUSTERMANN, MAX", textSepa);
        Assert.Contains("Köln", text);
    }

    // The audit data (DLS) of a year: every table the index describes, its header and the persons,
    // the sample person of the Beispielmandant among them.
    [Fact]
    public void AuditDataHoldsEveryTable()
    {
        monat.personen.neuRelease();
        string ordner = Path.Combine(Path.GetTempPath(), "DLS", "2024");
        OhneMeldungen(() => new DLS(renverio, 2023, 2024));
        XDocument index = XDocument.Load(Path.Combine(ordner, "index.xml"));
        foreach (XElement tabelle in index.Descendants("Table"))
        {
            string[] zeilen = File.ReadAllLines(Path.Combine(ordner, tabelle.Element("URL").Value), Encoding.Default);
            Assert.Equal(string.Join(";", tabelle.Descendants("VariableColumn").Select(c => c.Element("Name").Value)), zeilen[0]);
            Assert.All(zeilen.Skip(1), z => Assert.Equal(zeilen[0].Split(';').Length, z.Split(';').Length));
        }
        string stammdaten = File.ReadAllText(Path.Combine(ordner, "arbeitnehmerstammdaten.csv"), Encoding.Default);
        Assert.Contains("Mustermann", stammdaten);
        Assert.Contains("Erika", stammdaten);
        Assert.Contains("Jedermann", stammdaten);
        // Over two years, the folder of 2023 holds no month of 2024.
        Assert.DoesNotContain("Mustermann", File.ReadAllText(Path.Combine(ordner, "..", "2023", "arbeitnehmerstammdaten.csv"), Encoding.Default));
    }

    // The person screen: the absence list of a person, and the town its postcode list offers.
    [Fact]
    public void AbsenceListAndPostcodeOfThePersonScreen()
    {
        max.an.ub[0] = new[] { 5, 12, 1 };
        using (Renverio.Personen personen = new Renverio.Personen(renverio, monat, max.key, false))
        {
            personen.Show();
            string liste = Text(Datei(() => Klick(personen, "FehlzeitListe_Click")));
            Assert.Contains("Mustermann", liste);
            Assert.Matches(@"  5   12  1\. Krankengeld", liste);
            TextBox ort = (TextBox)personen.Controls.Find("Ort", true)[0];
            ort.Text = "";
            ((TextBox)personen.Controls.Find("Plz", true)[0]).Text = "50667";
            Assert.Equal("Köln", ort.Text);
        }
    }

    // The AAG data set of a refund of continued pay, checked and shown as its control text.
    [Fact]
    public void AagDataSetHoldsPersonAndRefund()
    {
        max.an.eintritt = new DateTime(2020, 1, 1);
        Form aag = new Renverio.aag(renverio, monat, max);
        foreach (var feld in new[] { new[] { "erstVon", "08.01.2024" }, new[] { "erstBis", "19.01.2024" }, new[] { "letzterArbTag", "05.01.2024" },
            new[] { "brutto", "3.000,00" }, new[] { "lohnfortzhlg", "1.200,00" } })
            aag.Controls.Find(feld[0], true)[0].Text = feld[1];
        string text = Text(Datei(() => Klick(aag, "Senden_Click")));
        Assert.Contains("Mustermann, Max", text);
        Assert.Contains("Muster GmbH", text);
        Assert.Contains("Höhe der LfZ     : 120000", text);
        // The core check's errors are shown before the text; here its tool is missing.
        Assert.Contains("Kernprüfung fehlerhaft", meldungen);
    }

    // German IBAN check digits (ISO 7064 MOD 97-10) of a known account.
    [Fact]
    public void IbanCheckDigits()
    {
        string iban;
        RenverioPap.Dta.makeIban(532013000, 37040044, out iban);
        Assert.Equal("DE89370400440532013000", iban);
    }
}
