using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using SyroZa;
using Xunit;

// Each sending or downloading job through the program's own call, against its stand-in from
// stubs/ on a free loopback port; the settings in HKLM\Software\Microlobu point the code at it.
public class TransportTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "transport-" + Guid.NewGuid().ToString("N"));
    readonly List<Process> standins = new List<Process>();
    readonly List<Action> zurueck = new List<Action>();
    SyroZa.Renverio renverio;

    public TransportTests()
    {
        Directory.CreateDirectory(dir);
        Setze("Software\\Microlobu", "Registriernummer", "1234567890");
        renverio = new SyroZa.Renverio(dir);
        renverio.create(Path.Combine(dir, "100.sal"), 2025, 1);
        renverio.fst.stnr = "123/4567/8901";
    }

    public void Dispose()
    {
        standins.ForEach(p => p.Kill());
        zurueck.ForEach(a => a());
        Directory.Delete(dir, true);
    }

    // Sets a value under HKLM and restores the old one afterwards.
    void Setze(string key, string name, string value)
    {
        using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
        {
            object alt = k.GetValue(name);
            k.SetValue(name, value);
            zurueck.Add(() => { using (RegistryKey r = Registry.LocalMachine.CreateSubKey(key)) { if (alt == null) r.DeleteValue(name, false); else r.SetValue(name, alt); } });
        }
    }

    // Starts stubs/<name> on a free port and returns the port it printed.
    int Starte(string skript, params string[] args)
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs")))
            root = Path.GetDirectoryName(root);
        var p = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + Path.Combine(root, "stubs", skript) + "\" --port 0 " + string.Join(" ", args))
        { UseShellExecute = false, RedirectStandardOutput = true });
        standins.Add(p);
        return int.Parse(p.StandardOutput.ReadLine().Split(' ')[1]);
    }

    string Daten(string name)
    {
        string d = Path.Combine(dir, name);
        Directory.CreateDirectory(d);
        return d;
    }

    // Closes every message box the job shows (answering No where asked) and returns their titles.
    internal static List<string> OhneMeldungen(Action job)
    {
        var titel = new List<string>();
        var t = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                titel.Add(f.Text);
                f.DialogResult = DialogResult.No;
                f.Close();
            }
        };
        t.Start();
        try { job(); } finally { t.Stop(); }
        return titel;
    }

    // LStB over the ERiC relay: the delivery reaches the server as built, the ticket comes back,
    // and the protocol is fetched by ticket, then by the listed id, as LstbProtokoll does.
    [Fact]
    public void LstbSendAndProtocol()
    {
        string daten = Daten("elster");
        Setze("Software\\Microlobu", "ElsterServer", "http://127.0.0.1:" + Starte("elster/elster.py", "--daten", daten) + "/");
        string datenteil = "<Nutzdatenblock><NutzdatenHeader version=\"11\"><NutzdatenTicket>1</NutzdatenTicket><Empfaenger id=\"L\">NW</Empfaenger></NutzdatenHeader>"
            + "<Nutzdaten><Lohnsteuerbescheinigung><IdNr>12345678901</IdNr></Lohnsteuerbescheinigung></Nutzdaten></Nutzdatenblock>";

        string pub, priv, ticket;
        LstbTransmission.sendLstb(datenteil, out pub, out priv, out ticket, "2025", "0", 11, 11, true, "", renverio.GetRegistriernummer(), renverio.fst.stnr);

        Assert.Equal(32, ticket.Length);
        string gespeichert = File.ReadAllText(Path.Combine(daten, ticket + ".json"));
        Assert.Contains("12345678901", gespeichert);
        Assert.Contains("\"stnr\": \"123/4567/8901\"", gespeichert);
        string liste = LstbTransmission.getResponseLstbViaEricServer(ticket, ref renverio, "2025", true, "", renverio.GetRegistriernummer(), renverio.fst.stnr);
        Assert.Contains("es wurde(n) 1 Element(e) gefunden.", liste);
        string id = liste.Substring(liste.IndexOf("<Id groesse="));
        id = id.Substring(id.IndexOf(">") + 1, 32);
        string protokoll = LstbTransmission.getResponseLstbViaEricServer(id, ref renverio, "2025", false, "", renverio.GetRegistriernummer(), renverio.fst.stnr);
        Assert.Contains("text='Datenlieferung ok' transferticket='" + ticket, protokoll);
    }

    // LStA the direct way: the header goes in clear text, the data encrypted for ELSTER; the
    // ticket of the answer is read back and logged with registration and tax number.
    [Fact]
    public void LstaSendDirect()
    {
        string daten = Daten("elster");
        Setze("Software\\Microlobu", "ElsterServer", "http://127.0.0.1:" + Starte("elster/elster.py", "--daten", daten) + "/");

        string ret;
        new LstaElster(renverio, renverio.monate.letzter, dir).sendLsta("<Anmeldungssteuern><DatenLieferant>Muster GmbH</DatenLieferant><Jahr>2025</Jahr></Anmeldungssteuern>", out ret, "700000004");

        string ticket = Helpers.GetXMLStringFromNode(ret, "<TransferTicket>");
        string gesendet = File.ReadAllText(Path.Combine(daten, ticket + ".xml"));
        Assert.Contains("<Verfahren>ElsterAnmeldung</Verfahren><DatenArt>LStA</DatenArt><Vorgang>send-Auth</Vorgang>", gesendet);
        Assert.Contains("<Testmerker>700000004</Testmerker>", gesendet);
        Assert.Equal("1234567890 123/4567/8901;" + ticket, File.ReadAllText(Path.Combine(daten, "elsterlog.txt")).Trim());
    }

    // ELStAM in the person's Lohnsteuerkarte window over the ixveto relay: Anmeldung registers the
    // IdNr, Abholung fetches the features the stand-in holds for it (once), Übernehmen puts them
    // into the person.
    [Fact]
    public void ElstamRegisterFetchAndTakeOver()
    {
        string daten = Daten("elster");
        File.WriteAllText(Path.Combine(daten, "elstam.json"), "{\"12345678901\": {\"gueltig_ab\": \"2025-01-01\", \"steuerklasse\": 3, \"kinder\": \"1.0\", \"konfession\": \"rk\"}}");
        Setze("Software\\Microlobu", "ElsterServer", "http://127.0.0.1:" + Starte("elster/elster.py", "--daten", daten) + "/");
        renverio.fst.fanr = "2806";
        renverio.fst.stnr = "06001/12345";
        Monat monat = renverio.monate.letzter;
        Person p = monat.personen.neu(renverio.fst.kistrk);
        p.IdNr = "12345678901";
        using (Form karte = new Renverio.Lohnsteuerkarte(renverio, monat, p))
        {
            ListBox liste = (ListBox)karte.Controls.Find("listErgebnis", true)[0];
            OhneMeldungen(() => OutputTests.Klick(karte, "btnSenden_Click"));
            Assert.Equal(0, liste.Items.Count);
            ((ComboBox)karte.Controls.Find("cmbArt", true)[0]).SelectedIndex = (int)ElstamTransmission.Art.Abholung;
            OhneMeldungen(() => OutputTests.Klick(karte, "btnSenden_Click"));
            Assert.Equal(1, liste.Items.Count);
            OhneMeldungen(() => OutputTests.Klick(karte, "btnUebernehmen_Click"));
            OhneMeldungen(() => OutputTests.Klick(karte, "btnSenden_Click"));
            Assert.Equal(0, liste.Items.Count);
        }
        Assert.Equal(3, p.an.stkl);
        Assert.Equal(10, p.an.kifb);
        Assert.Equal(An.Religion.rk, p.an.religion);
    }

    // A contribution statement through the file transfer service: the service decrypts the data
    // record with its key; the archive records the statement and raises the file counter.
    [Fact]
    public void BeitragsnachweisSend()
    {
        string daten = Daten("fts");
        Setze("Software\\Microlobu", "FileTransferService", "http://127.0.0.1:" + Starte("FileTransferService/fts.py", "--daten", daten) + "/FileTransferService.asmx");
        string datensatz = "BW02BWNAC" + new string(' ', 392) + "000000123456" + "Beitragsnachweis Januar";

        Assert.True(renverio.meldearchiv.VersendeBeitragsnachweis(false, "Musterkasse", "11111111", "kasse@example.org", "22222222", "33333333", "GL0150", "ag@example.org",
            false, true, 4, -1, "Auftragssatz Januar", datensatz, renverio.monate.letzter));

        string datei = Path.Combine(daten, "33333333", "33333333" + Helpers.TrimStringRight("4", 6) + "TBNA" + Helpers.TrimStringRight("4", 4));
        Assert.Equal(datensatz, File.ReadAllText(datei));
        Assert.Equal("Auftragssatz Januar", File.ReadAllText(datei + ".auf"));
        Assert.Contains("<Kundennummer>GL0150</Kundennummer>", File.ReadAllText(datei + "22222222.mel", System.Text.Encoding.GetEncoding(1252)));
        Assert.Equal(123456, renverio.meldearchiv.Beitragsnachweise.Last().Summe);
        Assert.Equal(2, renverio.meldearchiv.GetDateifolgenummer(false, "22222222"));
    }

    // Download of both rate files: the funds' rates given to the server arrive in the client.
    [Fact]
    public void KkassenDownload()
    {
        string kassen = Path.Combine(dir, "kassen.json");
        File.WriteAllText(kassen, "{\"versionsdatum\":\"01.12.2026\",\"beitragssaetze\":[{\"ab\":\"2025-01-01\",\"allgemein\":\"14,6\",\"ermaessigt\":\"14,0\",\"zusatzbeitrag\":\"2,5\"}],"
            + "\"kassen\":[{\"bn\":\"87654321\",\"name\":\"Testkasse\",\"zusatzbeitrag\":[{\"ab\":\"2025-01-01\",\"satz\":\"3,1\"}],\"umlagen\":[{\"ab\":\"2025-01-01\",\"U1\":[[\"1,2\",\"80\"]],\"U2\":[[\"0,5\",\"100\"]]}]}]}");
        Setze("Software\\Microlobu", "Downloadserver", "http://127.0.0.1:" + Starte("download/download.py", "--kassen", "\"" + kassen + "\"") + "/");
        Setze("Software\\Selvara", "Mandantenverzeichnis", dir);

        List<string> meldungen = OhneMeldungen(() => renverio.kkassen.download());

        Assert.Equal("Aktualisierung erfolgreich", meldungen.Last());
        Assert.True(File.Exists(Path.Combine(dir, "KkSaetze.xml")) && File.Exists(Path.Combine(dir, "KkSaetze_ges.xml")));
        Kkassen.Satz satz = renverio.kkassen["87654321"].satz(3, 2025);
        Assert.Equal(new[] { 1460, 1400, 310 }, new[] { satz.allg, satz.erm, satz.kvauf });
        Assert.Equal(120, renverio.kkassen["87654321"].umlage(3, 2025).u11);
    }

    // The version date is read between the markers of the download page.
    [Fact]
    public void VersionsdatumServer()
    {
        string kassen = Path.Combine(dir, "kassen.json");
        File.WriteAllText(kassen, "{\"versionsdatum\":\"24.11.2026\",\"beitragssaetze\":[],\"kassen\":[]}");
        Setze("Software\\Microlobu", "Downloadserver", "http://127.0.0.1:" + Starte("download/download.py", "--kassen", "\"" + kassen + "\"") + "/");

        Assert.Equal("24.11.2026", ((Target)renverio).getVersionsdatumServer());
    }

    // The registration check before a send: no number stops it at once; with a number the
    // maker's server is asked and refuses, and with nothing listening on its port it refuses too.
    [Fact]
    public void RegistrationGateRefuses()
    {
        string daten = Daten("registrierung");
        Setze("Software\\Microlobu", "Registrierserver", "http://127.0.0.1:" + Starte("registrierung/registrierung.py", "--daten", daten) + "/");
        string meldung;

        Assert.False(SvNet.updatePruefung(renverio, SvNet.Typ.Beitragsnachweis, out meldung));
        Assert.StartsWith("Die Webseite ist vom Programm nicht errreichbar.", meldung);
        Assert.StartsWith("/elster.aspx ", File.ReadAllText(Path.Combine(daten, "anfragen.txt")));

        standins[0].Kill();
        standins[0].WaitForExit();
        standins.Clear();
        Assert.False(SvNet.updatePruefung(renverio, SvNet.Typ.Beitragsnachweis, out meldung));
        Assert.StartsWith("Die Webseite ist vom Programm nicht errreichbar.", meldung);

        renverio.DeleteRegistriernummer();
        Assert.False(SvNet.updatePruefung(renverio, SvNet.Typ.Beitragsnachweis, out meldung));
        Assert.Equal("Keine Registriernummer vorhanden. Bitte prüfen.", meldung);
    }

    // A client file to the hotline and back: into the customer folder (first five digits of the
    // registration number), listed there, and downloaded unchanged.
    [Fact]
    public void HotlineUploadAndDownload()
    {
        string daten = Daten("hotline");
        int port = Starte("hotline/ftp.py", "--daten", daten, "--benutzer", "hotline", "--kennwort", "geheim");
        Setze("Software\\Microlobu", "HotlineServer", "ftp://127.0.0.1:" + port + "/httpdocs/hotline/");
        Setze("Software\\Microlobu", "HotlineBenutzer", "hotline");
        Setze("Software\\Microlobu", "HotlineKennwort", "geheim");
        string datei = Path.Combine(dir, "100.sal");

        Renverio.Hotline.upload(datei, "100_1.sal");
        Assert.Equal(File.ReadAllBytes(datei), File.ReadAllBytes(Path.Combine(daten, "httpdocs", "hotline", "12345", "100_1.sal")));
        Assert.Contains("hotline/12345", Renverio.Hotline.getDirectory("Kunde"));
        // A longer file left from an earlier download is replaced whole.
        File.WriteAllBytes(Path.Combine(dir, "zurueck.sal"), new byte[File.ReadAllBytes(datei).Length + 100]);
        Renverio.Hotline.download("100_1.sal", Path.Combine(dir, "zurueck.sal"));
        Assert.Equal(File.ReadAllBytes(datei), File.ReadAllBytes(Path.Combine(dir, "zurueck.sal")));

        // The hotline dialog downloads an entry listed without a folder, as a plain listing names it;
        // when the upload fails, it says so and opens the client again.
        using (Renverio.Hotline hotline = new Renverio.Hotline(renverio))
        {
            ListBox dateien = (ListBox)hotline.Controls.Find("Files", true)[0];
            dateien.Items.Add("100_1.sal");
            dateien.SelectedIndex = 0;
            Assert.Contains("Download erfolgreich", OhneMeldungen(() => OutputTests.Klick(hotline, "Download_Click")));
        }
        standins.ForEach(p => { p.Kill(); p.WaitForExit(); });
        standins.Clear();
        renverio.fst.ftpName = "100_2.sal";
        string geoeffnet = renverio.filename;
        using (Renverio.Hotline hotline = new Renverio.Hotline(renverio))
            Assert.Equal(new[] { "Fehler bei Upload" }, OhneMeldungen(() => OutputTests.Klick(hotline, "Upload_Click")));
        Assert.Equal(geoeffnet, renverio.filename);
    }

    // The licence check behind the send buttons: no registration number passes it.
    [Fact]
    public void NotRegistered()
    {
        Assert.False(Renverio.Registrierung.isRegistered(renverio, 2025));
        renverio.DeleteRegistriernummer();
        Assert.False(Renverio.Registrierung.isRegistered(renverio, 2025));
    }

    // The SV-Meldeportal dialog, constructed directly behind the registration gate, logs in with
    // the certificate file and fills the contribution statement; the user sends it in the portal.
    [Fact]
    public void MeldeportalFillsStatement()
    {
        string daten = Daten("portal");
        Setze("Software\\Microlobu", "SvMeldeportal", "http://127.0.0.1:" + Starte("meldeportal/portal.py", "--daten", daten) + "/de/login");
        string browser = Path.Combine(dir, "chromium.sh");
        File.WriteAllText(browser, "#!/bin/sh\nexec /usr/bin/chromium --headless --no-sandbox --disable-gpu --no-first-run --disable-background-networking --disable-component-update --disable-sync \"$@\"\n");
        Process.Start("chmod", "+x " + browser).WaitForExit();
        Setze("Software\\Microlobu", "BrowserPfad", browser);
        Setze("Software\\Microlobu", "WebDriverPfad", "/usr/bin");
        string pfx = Path.Combine(dir, "elster.pfx");
        File.WriteAllBytes(pfx, new byte[] { 48, 0 });
        var login = new Renverio.BeitragSenden.LoginDaten { number = "12345678", name = pfx, password = "1234" };
        var b = new Renverio.Beitrag.Bdaten { bn = "87654321", von = "01.01.2025", bis = "31.01.2025", west = "W", bg1000Ne = 45678, bgU1 = 1234, korrektur = true };
        var form = new Renverio.SVSenden(true, renverio, login, new System.Collections.ArrayList { b }, renverio.monate.letzter, true, true);
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        List<string> meldungen = OhneMeldungen(() =>
        {
            typeof(Renverio.SVSenden).GetMethod("btnAnmelden_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
            typeof(Renverio.SVSenden).GetMethod("btnAusfuellen_Click", flags).Invoke(form, new object[] { null, EventArgs.Empty });
        });
        var driver = (OpenQA.Selenium.IWebDriver)typeof(Renverio.SVSenden).GetField("driver", flags).GetValue(form);
        driver.FindElement(OpenQA.Selenium.By.Id("senden")).Click();
        // The click may return before the receipt has loaded: wait up to 10 s for its text.
        driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(10);
        driver.FindElements(OpenQA.Selenium.By.XPath("//p[contains(., 'eingegangen')]"));
        string quittung = driver.PageSource;
        driver.Quit();
        Assert.Contains("eingegangen", quittung);

        Assert.Empty(meldungen);
        string eingang = File.ReadAllText(Path.Combine(daten, "eingang.jsonl"));
        Assert.Contains("\"betriebsnummer\": \"12345678\", \"krankenkasse\": \"87654321\", \"zeitraumVon\": \"01.01.2025\"", eingang);
        Assert.Contains("\"bg1000\": \"456,78\"", eingang);
        Assert.Contains("\"u1\": \"12,34\"", eingang);
        Assert.Contains("\"korrektur\": \"1\"", eingang);
    }
}
