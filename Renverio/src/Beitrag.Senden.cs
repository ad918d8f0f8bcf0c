/*
 * Builds contribution statements and sends them for the KK numbers entered on the form. Twenty row
 * buttons read one row's KK number through getLine (one-based button number, zero-based row index)
 * and print a statement or list for it. Each row picks the plain or certificate output routine
 * from renverio.cert and writes the result with SyroZa.Rtf. The send handlers copy credentials and
 * options from the controls into renverio.fst, read them back to build the login data and one
 * Bdaten per KK entry, and open a modal send dialog. The server send builds the certificate list
 * twice, with dversenden set to true and then to false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace Renverio
{
	public partial class Beitrag : System.Windows.Forms.Form
	{
#region Einzelliste

		/// <summary>
		/// Prints one contribution statement for the KK number typed in row i (1 to 20, read
		/// through getLine index i-1); an empty box ends the method without output. Without a
		/// certificate it uses beitragAusgabe, otherwise kklisteAusgabeCert with both flags true.
		/// Ausgabeart index 0 passes content to Rtf.write, any other index passes dateityp to
		/// Rtf.writeExt with a "txt" extension, and the written file is opened straight away.
		/// </summary>
		private void EinzelBeitrag(int i)
		{
		    // A one-entry list lets the routines that take a list of KKs serve a single row.
		    ArrayList kk = new ArrayList();
		    System.Windows.Forms.TextBox bnrt;
            // Only the second out value, the row's KK number box, is used; the discards skip the
            // line's other controls.
            this.getLine(i - 1, out _, out bnrt, out _, out _, out _, out _, out _);
            if (bnrt.Text.Length == 0) return;
			kk.Add(bnrt.Text);
		    string dateityp;
            string content;
            if (!this.renverio.cert)
            {
                // anzahl is filled by beitragAusgabe but only the text outputs are used when
                // printing.
                long anzahl;
                beitragAusgabe(kk, this.renverio, monat, out dateityp, out content, out anzahl);

            }
            else
            {
                List<string> kkNames;
                // The final flag is true here, while EinzelListe passes false for it on the
                // certificate path.
                kklisteAusgabeCert(kk, this.renverio, this.monat, true, out dateityp, out content, true, out kkNames);
            }
            if (Ausgabeart.SelectedIndex == 0)
            {
                // The returned file name is kept in this.filename and then opened.
                this.filename = SyroZa.Rtf.write(content);
                SyroZa.Rtf.open(this.filename);
            }
            else
            {
                this.filename = SyroZa.Rtf.writeExt(dateityp, "txt");
                SyroZa.Rtf.open(this.filename);
            }
		}

        /// <summary>
        /// Returns the count that beitragAusgabe reports for a single KK number bn in the given
        /// month and discards the generated text; being static, it needs no open form.
        /// </summary>
        public static long EinzelZahlung(SyroZa.Renverio renverio, SyroZa.Monat monat,
            string bn)
        {
            long anzahl;
            string dtyp, content;
            ArrayList bnr = new ArrayList();
            bnr.Add(bn);
            beitragAusgabe(bnr, renverio, monat, out dtyp, out content, out anzahl);
            return anzahl;
        }
        /// <summary>
        /// Works like EinzelBeitrag but prints the list output with zahlungsseite true: with a
        /// certificate it calls kklisteAusgabeCert with its final flag false, otherwise
        /// kklisteAusgabe.
        /// </summary>
        private void EinzelListe(int i)
        {
            ArrayList kk = new ArrayList();
            System.Windows.Forms.TextBox bnrt;
            this.getLine(i - 1, out _, out bnrt, out _, out _, out _, out _, out _);
            // An empty KK number box ends the method without writing or opening a file.
            if (bnrt.Text.Length == 0) return;
            kk.Add(bnrt.Text);
            string dateityp;
            string content;
            bool zahlungsseite = true;

            if (this.renverio.cert)
            {
                List<string> kkNames;
                kklisteAusgabeCert(kk, this.renverio, monat, zahlungsseite, out dateityp, out content, false, out kkNames);
            }
            else
            { 
                kklisteAusgabe(kk, this.renverio, this.monat,zahlungsseite, out dateityp, out content);
            }
            // With a certificate the txt path is taken whatever Ausgabeart says; Rtf.write is used
            // only for index 0 without a certificate.
            if (Ausgabeart.SelectedIndex == 0 && !this.renverio.cert)
            {
                this.filename = SyroZa.Rtf.write(content);
                SyroZa.Rtf.open(this.filename);
            }
            else
            {
                this.filename = SyroZa.Rtf.writeExt(dateityp, "txt");
                SyroZa.Rtf.open(this.filename);
            }
        }
		/// <summary>
		/// Each Einzel button passes its own one-based row number, so button n prints row n; a new
		/// row needs its own handler plus a matching row in getLine.
		/// </summary>
		private void Einzel1_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(1); }

		private void Einzel2_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(2);}

		private void Einzel3_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(3);}

		private void Einzel4_Click(object sender, System.EventArgs e)
		{ EinzelBeitrag(4);}

		private void Einzel5_Click(object sender, System.EventArgs e)
		{ EinzelBeitrag(5);}

		private void Einzel6_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(6);}

		private void Einzel7_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(7);}

		private void Einzel8_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(8);}

		private void Einzel9_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(9);}

		private void Einzel10_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(10);}

		private void Einzel11_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(11);}

		private void Einzel12_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(12);}

		private void Einzel13_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(13);}

		private void Einzel14_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(14);}

		private void Einzel15_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(15);}

		private void Einzel16_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(16);}

		private void Einzel17_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(17);}

		private void Einzel18_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(18);}

		private void Einzel19_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(19);}

		private void Einzel20_Click(object sender, System.EventArgs e)
		{EinzelBeitrag(20);}

        #region Beitrrage

        /// <summary>
        /// The Liste buttons mirror the Einzel buttons but call EinzelListe for their row.
        /// </summary>
        private void Liste1_Click(object sender, System.EventArgs e)
		{EinzelListe(1); }

		private void Liste2_Click(object sender, System.EventArgs e)
		{EinzelListe(2);}

		private void Liste3_Click(object sender, System.EventArgs e)
		{EinzelListe(3);}

		private void Liste4_Click(object sender, System.EventArgs e)
		{ EinzelListe(4);}

		private void Liste5_Click(object sender, System.EventArgs e)
		{ EinzelListe(5);}

		private void Liste6_Click(object sender, System.EventArgs e)
		{EinzelListe(6);}

		private void Liste7_Click(object sender, System.EventArgs e)
		{EinzelListe(7);}

		private void Liste8_Click(object sender, System.EventArgs e)
		{EinzelListe(8);}

		private void Liste9_Click(object sender, System.EventArgs e)
		{EinzelListe(9);}

		private void Liste10_Click(object sender, System.EventArgs e)
		{EinzelListe(10);}

		private void Liste11_Click(object sender, System.EventArgs e)
		{EinzelListe(11);}

		private void Liste12_Click(object sender, System.EventArgs e)
		{EinzelListe(12);}

		private void Liste13_Click(object sender, System.EventArgs e)
		{EinzelListe(13);}

		private void Liste14_Click(object sender, System.EventArgs e)
		{EinzelListe(14);}

		private void Liste15_Click(object sender, System.EventArgs e)
		{EinzelListe(15);}

		private void Liste16_Click(object sender, System.EventArgs e)
		{EinzelListe(16);}

		private void Liste17_Click(object sender, System.EventArgs e)
		{EinzelListe(17);}

		private void Liste18_Click(object sender, System.EventArgs e)
		{EinzelListe(18);}

		private void Liste19_Click(object sender, System.EventArgs e)
		{EinzelListe(19);}

		private void Liste20_Click(object sender, System.EventArgs e)
        {EinzelListe(20);}
#endregion
#endregion

        /// <summary>
        /// Copies the master checkbox state into the send checkbox (fifth out value of getLine) of
        /// all twenty rows, indices 0 to 19, overwriting each row's own choice.
        /// </summary>
        private void SendAlle_CheckedChanged(object sender, System.EventArgs e)
        {
            for (int i = 0; i < 20; i++)
            {
                System.Windows.Forms.CheckBox send;
                getLine(i, out _, out _, out _, out _, out send, out _, out _);
                send.Checked = SendAlle.Checked;
            }
        }

        /// <summary>
        /// The main send button takes the web-form path with a fresh browser page (newITSGPage
        /// true, SVMeldeportal false).
        /// </summary>
        private void Senden_Click(object sender, System.EventArgs e)
        {
            Senden_Click(true, false);
        }

        /// <summary>
        /// Sends the statements through the web form (SVMeldeportal false) or the portal dialog
        /// (true). The steps run in this order: file check for the portal, credentials copied into
        /// renverio.fst and instructions shown, the update check, login data built, one Bdaten
        /// filled per entry of getKks(true), then the matching modal dialog opened. Each failed
        /// check shows a message and returns before any dialog opens.
        /// </summary>
        private void Senden_Click(bool newITSGPage, bool SVMeldeportal)
        {
            // File.Exists with relative paths resolves against the process's current directory, so
            // both files must be found there.
            if (SVMeldeportal && (
                    !System.IO.File.Exists("WebDriver.dll") ||
                    !System.IO.File.Exists("selenium-manager\\windows\\selenium-manager.exe")))
            {
                System.Windows.Forms.MessageBox.Show("Bitte laden Sie manuell das Update von www.lohnupdate.example herunter und installieren Sie dieses.",
                    "Update erforderlich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!SVMeldeportal)
            {
                // The browser is prepared only when a new page is requested; the portal path never
                // calls PrepareBrowser.
                if (newITSGPage)
                    BeitragSenden.PrepareBrowser();
                // Credentials are copied into renverio.fst before any validation, so they are kept
                // even if sending aborts below.
                renverio.fst.benutzername = Benutzername.Text;
                renverio.fst.kennwort = Kennwort.Text;
                renverio.fst.zugangsBnr = ZugangsBnr.Text;
                System.Windows.Forms.MessageBox.Show("1. Folgebildschirm <Anmelden> klicken\n\n"
                    + "2. Nächste Seite Auswahlbox oben links aufschlagen, BNr. der KK\n"
                    + "     anklicken und warten.\n\n"
                    + "3. Geduld und Vorgang nicht stören\n\n"
                    + "4. Bei Fehlern im Ausfüllen bitte Formular neustarten\n\n"
                    + "5. Hinweis:\n"
                    + "    Die AGB der ITSG erlauben das autom. Ausfüllen nicht. Beachten\n"
                    + "    Sie ggf. die AGB mit einer manuellen Datenneueingabe.\n",
                    "Beitragsnachweis:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                // On the portal path the certificate path and its password take the place of user
                // name and password.
                renverio.fst.pfxpfad = txtElsterPfx.Text;
                renverio.fst.pfxpasswort = txtElsterPwd.Text;
                System.Windows.Forms.MessageBox.Show("1. Folgebildschirm abwarten (kann beim ersten Mal \n"
                    + "     einige Sekunden bis wenige Minuten dauern)\n\n"
                    + "2. Nächste Seite Auswahlbox aufschlagen, \n"
                    + "     BNr. der KK anklicken und warten.\n\n"
                    + "3. Geduld und Vorgang nicht stören\n\n"
                    + "4. Bei Fehlern im Ausfüllen bitte Formular neustarten\n\n"
                    + "5. Hinweis:\n"
                    + "    Die AGB der ITSG erlauben das autom. Ausfüllen nicht.\n"
                    + "    Beachten Sie ggf. die AGB mit einer \n"
                    + "    manuellen Datenneueingabe.\n",
                    "Beitragsnachweis:", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            string fehlertext;
            // A false result aborts the send, also when the registration server can't be reached.
            if (!SyroZa.SvNet.updatePruefung(renverio, SyroZa.SvNet.Typ.Beitragsnachweis,out fehlertext))
            {
                System.Windows.Forms.MessageBox.Show(fehlertext, "Senden nicht möglich",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A text ending in "Versuch." that comes with a true result only triggers a warning,
            // and sending goes on.
            if (fehlertext != null && fehlertext.EndsWith("Versuch."))
            {
                System.Windows.Forms.MessageBox.Show(fehlertext, "Webseite nicht erreicht",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // nonetz stays true on every path and is passed unchanged to whichever dialog opens.
            bool nonetz = true;
            BeitragSenden.LoginDaten login = new Renverio.BeitragSenden.LoginDaten();
            if (!SVMeldeportal)
            {
                // The access number takes priority; only when it is null or empty does the
                // mandant's bnr stand in. The length test trims, but login.number keeps the
                // untrimmed text, so " 12345678" passes and is sent with its leading space.
                login.number = this.renverio.fst.zugangsBnr;
                if (login.number == null || login.number == "")
                {
                    login.number = this.renverio.fst.bnr;
                }
                if (login.number.Trim().Length != 8)
                {
                    System.Windows.Forms.MessageBox.Show("Betriebsnummer nicht vorhanden oder ungültig (achtstellige Zahl erforderlich). Bitte kontollieren unter <Stammdaten> <Mandant>, dort Feld 'Betriebsnummer' ");
                    return;
                }
                login.name = this.renverio.fst.benutzername;
                login.password = this.renverio.fst.kennwort;
            }
            else
            {
                // Portal login reuses the LoginDaten fields: name carries the certificate file
                // path, password carries its password, and number is always the mandant's bnr,
                // ignoring the access number.
                login.name = this.renverio.fst.pfxpfad;
                login.password = this.renverio.fst.pfxpasswort;
                login.number = this.renverio.fst.bnr;
            }
            ArrayList kdaten = new ArrayList();
            // Each entry in namen is split below into KK number, correction flag and duration.
            ArrayList namen = this.getKks(true);
            SyroZa.Monat m = this.monat;
            // With svvormonat set, the amounts come from the previous month, while von and bis
            // below still describe the open month this.monat.
            if (this.renverio.fst.svvormonat)
            {
                m = this.renverio.monate.vormonat(this.monat);
            }
            // Each entry reads as "bn;korrektur;dauer": the text before the first ';' is the KK
            // number, field 1 equal to "1" sets korrektur, and field 2 is the duration.
            foreach (string eintrag in namen)
            {
                Bdaten bdater, bdateru, bdatero;
                string bn = eintrag.Substring(0, eintrag.IndexOf(";"));
                // buildwerte fills three Bdaten; only bdater is completed and added to kdaten.
                buildwerte(this.renverio, m, bn, out bdater, out bdateru, out bdatero, true);
                bdater.bn = bn;
                // A list name is used only when its trimmed length is above 3, so "ABC" falls back
                // to ma.name1.
                if (this.renverio.fst.listname != null && this.renverio.fst.listname.Trim().Length > 3)
                {
                    bdater.betriebsname = this.renverio.fst.listname;
                }
                else
                {
                    bdater.betriebsname = this.renverio.fst.ma.name1;
                }
                bdater.arbeitgeberStNr = this.renverio.fst.stnr;
                bdater.von = BC.StrFn.convertDateTimeToString(BC.XDate.GetFirstOfMonth(this.monat.monat, this.monat.jahr), "dd.MM.yy");
                bdater.bis = BC.StrFn.convertDateTimeToString(BC.XDate.GetLastOfMonth(this.monat.monat, this.monat.jahr), "dd.MM.yy");
                bdater.west = (this.renverio.isWest() ? "W" : "O");
                int erstSatz;
                SyroZa.Kkassen.KK2 kasse = this.renverio.kkassen[bdater.bn];
                erstSatz = getErst(this.renverio, this.monat, kasse);
                // erst is scaled by erstSatz/10000 in integer arithmetic: erst 12345 with erstSatz
                // 2500 gives 12345*2500/10000 = 3086, and the fraction is dropped. Multiplying
                // first keeps the precision, and the long cast keeps the product in 64-bit range.
                bdater.erst = bdater.erst * (long)erstSatz / 10000L;
                bdater.korrektur = eintrag.Split(';')[1] == "1";
                // A missing third field, or one that isn't a whole number, sets dauer to 0 instead
                // of stopping the whole send.
                try
                {
                    bdater.dauer = int.Parse(eintrag.Split(';')[2]);
                }
                catch
                {
                    bdater.dauer = 0;
                }
                kdaten.Add(bdater);
            }
            // With no entries there is nothing to send, so the user is told how to enable a KK and
            // no dialog opens.
            if (kdaten.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Es ist keine Krankenkasse zum Senden aktiviert.\r\n"
                    + "Bitte oben in der Liste zu einer KK das Feld <Senden> \r\n"
                    + "(viertes Feld von links) aktivieren.\r\n", "Keine KK aktiviert");
                return;
            }
            // Both dialogs are modal, so the method returns only after they close. radChrome picks
            // the browser for the portal; chkSvPremium and a fresh getKks(true) list go to the
            // web-form dialog.
            if (SVMeldeportal)
            {
                SVSenden sv = new SVSenden(nonetz, renverio, login, kdaten, monat, false, radChrome.Checked);
                sv.ShowDialog();
            }
            else
            {
                BeitragSenden em = new BeitragSenden(nonetz, renverio, this.getKks(true), login, kdaten, newITSGPage, chkSvPremium.Checked);
                em.ShowDialog();
            }
        }

        /// <summary>
        /// Stores the typed user name and password in renverio.fst without contacting a server;
        /// Senden_Click copies the same fields again on its own.
        /// </summary>
        private void Login_Click(object sender, System.EventArgs e)
        {
            renverio.fst.kennwort = this.Kennwort.Text;
            renverio.fst.benutzername = this.Benutzername.Text;
        }

        /// <summary>
        /// Builds the period text "dd.MM.yy - dd.MM.yy" from the first and last day of the given
        /// month and year, in the same format Senden_Click uses for von and bis.
        /// </summary>
        public static string vonbis(int monat, int jahr)
        {
            return BC.StrFn.convertDateTimeToString(BC.XDate.GetFirstOfMonth(monat, jahr), "dd.MM.yy") + " - " +
            BC.StrFn.convertDateTimeToString(BC.XDate.GetLastOfMonth(monat, jahr), "dd.MM.yy");
        }

        /// <summary>
        /// Only explains the previous-month option; the setting itself is stored in
        /// Svormonat_CheckedChanged.
        /// </summary>
        private void Vormonat_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("\nHinweis:\nBei Aktivierung werden die Werte des Vormonates\nim Abrechnungsmonat gesendet. Mit dieser Schätz-\nmethode ersparen Sie sich Differenzrechnungen.\n\nAlternativen:\nSozialministerin oder\nArbeitnehmer entlassen.\n",
                "Fälligkeit vor Abrechnung", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);


        }
        /// <summary>
        /// Saves the checkbox state straight into fst.svvormonat, which Senden_Click reads to
        /// choose the month passed to buildwerte.
        /// </summary>
        private void Svormonat_CheckedChanged(object sender, System.EventArgs e)
        {
            this.renverio.fst.svvormonat = this.Svormonat.Checked;

        }

        private void SvNet_Click(object sender, EventArgs e)
        {

        }

       /// <summary>
       /// Opens the login page through Process.Start; the returned process is not checked.
       /// </summary>
       private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string target = "https://www.gkvnet-ag.de/svnet-online/scripts/Anmeldung.asp?param=0000&javascript=true";
            ProcessStartInfo info = new ProcessStartInfo(target,"");
            Process.Start(info);
        }

        /// <summary>
        /// The hints come first; the page opens only after the message box is closed.
        /// </summary>
        private void pruefeLogin_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("\nMit OK wird vom Programm die Login-Webseite von 'svnet' aufgerufen:\n\n"
                + "https://www.gkvnet-ag.de/svnet-online/scripts/Anmeldungmain.asp\n\n"
                + "Falls die Webseite nicht angezeigt wird, prüfen Sie bitte außerhalb des\n"
                + "Programms den Internetzugang und beseitigen Sie ggf. Sperren.\n\n"
                + "Hinweis: Das Programm verwendet Framewerk. Im Netzwerk müssen ggf. Webseiten\n"
                + "für Zugriffe durch Programme freigeschaltet werden.\n\n"
                + "Etwa einmal pro Jahr fragt 'svnet' Stammdaten zum Login ab. In diesem\n"
                + "Fall und allgemein bei Störungen müssen Sie 'Beitragsnachweis' bzw.\n"
                + "'Meldung' manuell ansteuern, um Fehlerquellen zu finden.\n"
                + "manuell ansteuern.  Grundsätzlich \n", "Login-Webseite öffen",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            string target = "https://www.gkvnet-ag.de/svnet-online/scripts/Anmeldungmain.asp?param=0000";
            ProcessStartInfo info = new ProcessStartInfo(target,"");
            Process.Start(info);
        }

        /// <summary>
        /// Saves only the Einzelseite checkbox into fst.kklisteEinzelseite; the handler does
        /// nothing else.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.renverio.fst.kklisteEinzelseite = this.Einzelseite.Checked;
        }

		private void linkPasswort_Clicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The text embeds the addresses from Helpers.GetElsterIPAddresses joined by ", ", so
			// they are fetched each time the link is clicked.
			System.Windows.Forms.MessageBox.Show(
			    "\nKennwort und Passwort:\n\n"
			    + "  Bitte die Anmeldedaten von SV.NET verwenden. Bei mehreren\n"
			    + "  Betrieben besser nur eine Betr.-Nr. als Zugangsnummer verwenden.\n  \n"
			    + "  Die Bürokraten der Sozialversicherung wollen an ihren totgeprüften\n"
			    + "  Programmen verdienen. Das automatische Ausfüllen ihrer Webseite hat\n"
			    + "  die ITSG deshalb lt. AGB nicht gestattet. Wiederholen Sie ggf. die\n"
			    + "  Eingaben.\n  \n"
			    + "  Störungen:\n"
			    + "  Bei <Senden> oder <SV.net/online> muss die Login-Seite von\n"
			    + "  SV.NET erscheinen (auch ohne Zugangsdaten):\n"
			    + "    Falls die Webseite\n"
			    + "  nicht aufgerufen wird, besteht kein Internetzugang. Für Netzwerk-\n"
			    + "  betrieb ist das Programm nicht geeignet. Das vom Programm verwen-\n"
			    + "  dete Dienstprogramm 'Framework' müßte konfiguriert werden.\n\n"
                + "  Hinweis:\n"
                + "  Die Lohnsteueranmeldung/-bescheinigung.\n"
                + "  wird über folgende Adressen übermittelt:\n\n"
                + string.Join(", ", SyroZa.Helpers.GetElsterIPAddresses()) + "\n"
                + "  Verlangen Firewalls explizite Freischaltung, müssen diese IPs\n"
                + "  freigegeben gegeben werden. Störungen beim Internetzugang können\n"
                + "  nur von EDV-Kundigen analysiert werden.\n\n"
           , "Versenden der Beitragsnachweise", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
		}

        /// <summary>
        /// Shows a fixed hint about the access number; it reads and changes no data.
        /// </summary>
        private void linkBNr_Clicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(
                "\nHinweis zur Zugangs-Betriebsnummer:\n\n"
                + "  Die Zugangs-Betriebsnummer muss nicht mit der  \n"
                + "  Mandanten-Betriebsnummer identisch sein.\n  \n"
                + "  Wichtig: Bei der Betreuung mehrerer Mandanten verwenden Sie\n"
                + "  bitte für alle Mandanten nur eine Zugangs-Betriebsnummer.\n\n"
                , "Zugangs- bzw. Anmeldungsbetriebsnummer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        /// <summary>
        /// Holds one record per KK for sending. The strings describe employer, insurer and period,
        /// and the long fields take amounts from buildwerte. Senden_Click then sets bn,
        /// betriebsname, arbeitgeberStNr, von, bis, west, erst, korrektur and dauer.
        /// </summary>
        public struct Bdaten
        {
            public string bn;          // KK-Schlüssel
            public string arbeitgeber;
            public string betriebsname;
            public string arbeitgeberStNr;
            public string pauschsteuer;
            public string von;              // beitragszeitraum
            public string bis;
	        public string krankenkasse;
	        public long kvp;
	        public long rvp;
	        public long avp;
	        public long pvp;
	        public long uvp;
	        public long mu1;
	        public long bg1000;
	        public long bg2000;
	        public long bg3000;
			public long bg1000Ne;
            public long bg2000Ne;
            public long bg3000Ne;
            public long bg1000AG;
            public long bg2000AG;
            public long bg3000AG;
            public long bgKvZb;
            public long bg6000;
            public long bg0100;
            public long bg0300;
            public long bg0500;
            public long bg0100AG;
            public long bg0300AG;
            public long bg0500AG;
            public long bg0010;
            public long bg0020;
            public long bg0001;
            public long bg0010AG;
            public long bg0020AG;
            public long bg0001AG;
            public long an1000;
            public long an2000;
            public long an3000;
            public long an0100;
            public long an0300;
            public long an0010;
            public long an0020;
            public long an0001;
            public long anfKvKv;
            public long anfKvPv;
            public long bgU1;
            public long bgU2;
            public long bgIU;
            public long st;
            public long svtkv;
            public long svtrv;
            public long svtav;
            public long svtpv;
            public string west;                     // "W" or "O"
            public long fKvKv;
	        public long fKvKvNe;
	        public long fKvZb;
	        public long fKvPv;
	        public long fKvKvAG;
	        public long fKvPvAG;
			/// <summary>
			/// Scaled by the KK's rate from getErst in Senden_Click before the record reaches a
			/// dialog.
			/// </summary>
			public long erst;
            public long monat;
            /// <summary>
            /// Parsed from the third part of the KK entry; it is 0 when that part is missing or not
            /// a number.
            /// </summary>
            public int dauer;
            public int jahr;
            /// <summary>
            /// True only when the entry's second part is exactly "1".
            /// </summary>
            public bool korrektur;

        }

        private void txtElsterPfx_Click(object sender, EventArgs e)
        {
            setElsterPfxPath();
        }

        /// <summary>
        /// Lets the user pick a .pfx file, and CheckFileExists rejects names that don't exist. The
        /// current text preselects the file; the dialog result isn't checked, and the text box
        /// changes only when FileName is non-empty.
        /// </summary>
        private void setElsterPfxPath()
        {
            OpenFileDialog file = new System.Windows.Forms.OpenFileDialog();
            file.CheckFileExists = true;
            file.Filter = "Zertifikate (*.pfx)|*.pfx";
            if (txtElsterPfx.Text != "")
            {
                file.FileName = txtElsterPfx.Text;
            }
            file.ShowDialog();
            if (file.FileName != "")
            {
                txtElsterPfx.Text = file.FileName;
            }
        }

        /// <summary>
        /// The portal button goes through the same send path with newITSGPage false and
        /// SVMeldeportal true.
        /// </summary>
        private void btnSVPortalSenden_Click(object sender, System.EventArgs e)
        {
            Senden_Click(false, true);
       }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Wählen Sie Ihr Elster-Zertifikat, \r\n"
                + "mit dem Sie auf https://app.sv-meldeportal.de/de/login angemeldet\r\n"
                + "werden sollen.", "Elster-Zertifikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // After the hint, the same file chooser opens as when the text box is clicked.
            setElsterPfxPath();
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Tragen Sie Ihr Passwort zum Elster-Zertifikat ein. \r\n"
                + "Sollte das Feld leer bleiben, müssen Sie im Login-Prozess\r\n"
                + "Ihr Passwort selbstständig eingeben.", "Elster-Passwort", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Standardmäßig wird Google Chrome als Browser verwendet. \r\n"
                + "Sollte es damit Probleme geben oder Sie aus anderen\r\n"
                + "Gründen Microsoft Edge bevorzugen, wählen Sie dies hier aus.\r\n\r\n"
                + "Achten Sie bitte darauf, Ihren Browser aktuell zu halten.", "Browser", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Builds the certificate contribution list for sending. Mandants named BSP or TEST, in any
        /// letter case, are refused. The month equal to monate.letzter is also refused and must be
        /// closed first.
        /// </summary>
        private void btnSendToServer_Click(object sender, System.EventArgs e)
        {
            string maname = this.renverio.maName;
            if ((maname.ToUpper() == "BSP" || maname.ToUpper() == "TEST"))
            {
                MessageBox.Show("Vom Mandant \" " + maname + " \"können\r\n" +
                        "Beiträge nicht versendet werden.\r\n\r\n"
                        + "Bei Echtdaten ändern Sie den Dateinamen ggf.\r\n"
                        + "von BSP.DAT bwz. TEST.DAT in z.B. 100.DAT.\r\n", "Senden nicht möglich",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
                
            }

            if (monat == this.renverio.monate.letzter)
            {
                MessageBox.Show("Vor Absenden der Beitragsnachweise muß der aktuelle Monat abgeschlossen werden:\r\n\r\n"
                    + "<Datei> <Neuer Monat> \r\n\r\n"
                    + "Anschließend: \r\n"
                    + "<Datei> <Monat öffnen>\r\n"
                    + "Vorletzten Monat öffnen und Beiträge versenden.", "Beitragsnachweis nur nach Monatsabschluss möglich",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;


            }

            // Uses getKks(false), whereas Senden_Click uses getKks(true).
            ArrayList kks = getKks(false);
            List<string> kkNames = new List<string>();
            string dateityp;
            string content;
            // kklisteAusgabeCert runs twice. The first run, with dversenden true, supplies the
            // names copied into listKkNames. The second run, with dversenden false, supplies
            // dateityp and content for the output. kkNames is then set back to the first run's
            // names.
            this.dversenden = true;
            kklisteAusgabeCert(kks, this.renverio, this.monat, true,
                out dateityp, out content, true, out kkNames);

            List<string> listKkNames = new List<string>();
            listKkNames.AddRange(kkNames);

            this.dversenden = false;
            dateityp = "";
            content = "";
            kklisteAusgabeCert(kks, this.renverio, this.monat, true,
                out dateityp, out content, true, out kkNames);

            kkNames = listKkNames;

            // Here index 1 writes dateityp as txt and every other index writes content, the
            // reverse of the row methods, which test for index 0.
            if (this.Ausgabeart.SelectedIndex == 1)
            {
                this.filename = SyroZa.Rtf.writeExt(dateityp, "txt");
                SyroZa.Rtf.open(this.filename);
            }
            else
            {
                this.filename = SyroZa.Rtf.write(content);
                SyroZa.Rtf.open(this.filename);
            }
        }

        /// <summary>
        /// Shows the archive's text of sent statements in one message box; the order comes from
        /// GetBeitragsnachweise.
        /// </summary>
        private void btnHistory_Click(object sender, System.EventArgs e)
        {
            string history;
            history = this.renverio.meldearchiv.GetBeitragsnachweise();
            MessageBox.Show("Bereits versende Beitragsnachweise (nach Versanddatum sortiert):\r\n\r\n" + history, "Beitragsnachweise", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Only a Yes answer opens the help PDF from the Resources folder under
        /// Application.StartupPath; any exception raised while opening it is caught and ignored.
        /// </summary>
        private void btnHilfe_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Vor Absenden der Beitragsnachweise muß der aktuelle Monat abgeschlossen werden:\r\n\r\n"
            + "<Datei> <Neuer Monat> \r\n\r\n"
            + "Anschließend: \r\n"
            + "<Datei> <Monat öffnen>\r\n"
            + "Vorletzten Monat öffnen und Beiträge versenden.\r\n\r\n"
            + "Wünschen Sie weitere Hilfe?", "Beitragsnachweis nur nach Monatsabschluss möglich",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)

            {
                // Without a PDF viewer Rtf.open says where the file lies.
                try
                {
                    SyroZa.Rtf.open(System.IO.Path.Combine(Application.StartupPath, "Resources", "MeldewesenHilfe.pdf"));
                }
                catch
                {
                }
            }
        }

    }
}
