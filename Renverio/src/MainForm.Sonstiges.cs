/*
 * Handles leaving retroactive-recalculation (Rückrechnung) mode and the form's other menu
 * commands: hotline upload and download of the client file, the helper dialogs, help, closing and
 * a fade-in timer. Rückrechnung mode is shown by miDatei being hidden. miRueckBeenden_Click either
 * keeps the edited An records and recalculates the following months, or removes the records stored
 * for the latest month, and then restores the menus and state. Most commands call datenAusDialog
 * before passing renverio to a dialog and updateRenverio afterwards. updateRenverio points the
 * view at the latest month and refills the lists. Commands that replace or copy the client file
 * close renverio first and reopen it from the same path.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using BC;
using SyroZa;
using RenverioPap;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace Renverio
{
	/// <summary>
	/// Hauptformular. Verwaltug des Mandanten. 
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form {

        #region Methoden

        #region Rueckrechnung
        /// <summary>
        /// Ends a Rückrechnung. While miDatei is hidden, the edited An is kept: the month is
        /// checked against its predecessor, and each following month is recalculated and given a
        /// new An when its result changes. The user can still cancel at that point and stay in the
        /// mode. When miDatei is visible, as miRueckLoeschen_Click arranges, the An records for the
        /// latest month are removed instead. Both paths then restore the menus and controls, reload
        /// aktPerson from the latest month and store the new Rückrechnung totals.
        /// </summary>
        private void miRueckBeenden_Click(object sender, System.EventArgs e)
		{
			// The gross pay is captured before any recalculation below, so the confirmation dialog
			// shows the value as it was on entry.
			string bbml = aktPerson.an.calcBrutto.ToString();
			bool identisch = false;

			//Wenn RR den offenen Monat überschreitet:
			if (!miDatei.Visible)
			{
				bool ok;
				// Each call reports through ok whether that Pauschbetrag field had to change; the
				// three flags decide below whether the An can be dropped.
				renverio.aktualisierePStd(aktMonat, aktPerson, out ok, PStandardFeld.ANZ_PAUSCHRAUS_KALENDER);
				bool ok2;
				renverio.aktualisierePStd(aktMonat, aktPerson, out ok2, PStandardFeld.ANZ_PAUSCHN_ANKALEND);
				bool ok3;
				renverio.aktualisierePStd(aktMonat, aktPerson, out ok3, PStandardFeld.ANZ_HINZUVAUFWEN_KALEND);

				//Wenn RR identisch ist die RR löschen - wird laufender Monat berechnet reicht das
				identisch = renverio.isAnIdentisch(aktPerson.an, aktPerson.anVor);
				// The An is removed only when it matches the previous state and none of the three
				// fields changed. An unchanged Rückrechnung therefore leaves no record behind.
				if (identisch && !ok && !ok2 && !ok3) 
					aktPerson.removeAn(aktPerson.an.monat, aktPerson.an.jahr);

				//IsAnIdentisch kommt nie zurrück reicht aus, Überschreiten der folgem. Monate wird nicht mehr kontrolliert.
				Monat mg = aktMonat;
				// mg and pg walk forward month by month from the current month and person, and
				// both are replaced on each step.
				Person pg = aktPerson;

				// identisch does not change inside the loop, so the loop ends only through the
				// null check after folgemonatPerson. When the An was identical, the loop is
				// skipped entirely.
				while (!identisch)
				{
					// The month is closed in the Meldearchiv only with cert set and only for
					// months other than the latest one. The closing date is the last day of the
					// latest month, for example the 28th when the latest month is a non-leap
					// February.
					if (renverio.cert && new DateTime(mg.jahr, mg.monat, 1) != new DateTime(renverio.monate.letzter.jahr, renverio.monate.letzter.monat, 1))
						renverio.meldearchiv.MonatAbschliessen(pg, mg.monat, mg.jahr, new DateTime(renverio.monate.letzter.jahr, renverio.monate.letzter.monat, DateTime.DaysInMonth(renverio.monate.letzter.jahr, renverio.monate.letzter.monat)), pg.an, renverio.fst);
					// Returns the next month and the same person in it, or null when no later
					// month or person exists.
					renverio.monate.folgemonatPerson(mg, pg, out mg, out pg);

					if (mg == null || pg == null)
						break;

					// A copy of the person is recalculated first, so the stored An can be compared
					// with a fresh result without changing the original.
					Person kpv = new Person(pg);
					new Berechnung(kpv, kpv.an, renverio, mg);

					//KEIN AN, wenn nach dem Rueckrechnungszeitraum kommt - (kpv != null) alt und neu nicht identisch!.
					if (!miDatei.Visible)
					{
						if (!renverio.isAnIdentisch(pg.an, kpv.an))
						{
							try
							{
								// Adds an An for the latest month to the following month's person.
								// An exception here is swallowed and the recalculation below still
								// runs.
								pg.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
							}
							catch
							{}
							// The real person is recalculated only after it has received the new
							// An.
							new Berechnung(pg, pg.an, renverio, mg);
						}
					}
				}
			}

			//Wenn RR für "RR" Button steht und nicht verändert wurde, zur Eingabemaske zurück,
			if (!miDatei.Visible)
			{
				// OK falls through and leaves the mode. Cancel returns with menus and state
				// unchanged, so editing can continue.
				if (MessageBox.Show("Bruttogehalt nach Rückrechung " + bbml + "\n" +
                    "\n" +
                    "OK        = Rückrechnung übernehmen und beenden" + "\n" +
					"Abbrechen = Zurück und weiter bearbeiten" + "\n" +
					"\n" +
					"RR Löschen und beenden oben mit <Rückrechnung> <Löschen>" + "\n" + "\n",
					"RR Übernehmen oder weiterbearbeiten", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
						== DialogResult.Cancel)
					return;
			}
            //..jedoch, wenn RR wieder rausgenommen, den selben Monat wieder in die alte Form zurückrechnen.
            else
			{
				// Removes the current person's An for the latest month, then walks the following
				// months and removes that An wherever it exists.
				aktPerson.removeAn(renverio.monate.letzter.monat,renverio.monate.letzter.jahr);
				Monat mg2 = aktMonat;
				Person pg2 = aktPerson;
				while (true)
				{
					// Unlike the keep path, this closes every month it visits in the Meldearchiv
					// when cert is set, including the latest one.
					if (renverio.cert)
						renverio.meldearchiv.MonatAbschliessen(pg2, mg2.monat, mg2.jahr, new DateTime(renverio.monate.letzter.jahr, renverio.monate.letzter.monat, DateTime.DaysInMonth(renverio.monate.letzter.jahr, renverio.monate.letzter.monat)), pg2.an, renverio.fst);
					renverio.monate.folgemonatPerson(mg2, pg2, out mg2, out pg2);

                    if (mg2 == null || pg2 == null)
                        break;

					try
					{
                        An a1 = null;
                        An a2 = null;

						// sucheAn is checked first so that removeAn is called only when an An for
						// the latest month exists. Any exception is ignored, and the walk moves on
						// to the next month.
						if (pg2.sucheAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr, out a1, out a2))
							pg2.removeAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
					}
					catch
					{}
				}
			}
			
			// *VIEW
			Personen.Enabled = true;
			// Shows the normal menus again and hides the Rückrechnung menu items. These Visible
			// flags are also what the checks above test.
			miDatei.Visible = true;
			miStamm.Visible = true;
			miSonst.Visible = true;
			miRueck.Visible = false;
			miRueckStammdaten.Visible = false;
			miRueckProtokoll.Visible = false;
			miRueckUebernehmen.Visible = false;
			miRueckAbbrechen.Visible = false;
			toolBar.Visible = true;
			this.abzug0Lohnart.Enabled = true;
			this.abzug1Lohnart.Enabled = true;
			this.abzug2Lohnart.Enabled = true;
			this.abzug3Lohnart.Enabled = true;
			abzug0Betrag.Enabled = true;
			abzug1Betrag.Enabled = true;
			abzug2Betrag.Enabled = true;
			abzug3Betrag.Enabled = true;
			comboMandant.Enabled = true;

			// *MODEL
			renverio.offenemonate = rueckoffen;
			// The open months are first restored from rueckoffen. aktPerson is then taken again
			// from the latest month by key, because the loops above may have walked through other
			// Person instances.
			isRueckrechnung = false;
			string xpkey = "";
			string xakey = aktPerson.key;
			aktPerson = renverio.monate.letzter.personen[xakey];

			An rrback,rrvor;
			// getRueckAn supplies the Rückrechnung An (rrback). Its gross and its social-security
			// and tax totals become rr and rrab on the person's current An.
			renverio.getRueckAn(renverio, aktPerson, renverio.monate.letzter, out rrback, out rrvor, out xpkey);
			aktPerson.an.rr = rrback.calcBrutto;
			aktPerson.an.rrab = rrback.calcSvSteuer;

			datenInDialog(); 
			aktMonat = renverio.monate.letzter;
			initPersonen();
			try
			{
				// If the key cannot be found in the latest month, the selection falls back to the
				// key of the reloaded aktPerson.
				Personen.SelectedItem = renverio.monate.letzter.personen[xakey];
			}
			catch
			{
				Personen.SelectedItem = renverio.monate.letzter.personen[aktPerson.key];
			}
            // *VIEW
            labelAktMonat.Text = string.Format("{0}", aktMonat.ToString());
            // Runs after the view is rebuilt, matching the order used when the form closes.
            renverio.checkKeys();
		}

        /// <summary>
        /// Accepts the request only when the person's current An belongs to the latest month. After
        /// confirmation, it makes miDatei visible so that miRueckBeenden_Click takes its removal
        /// branch instead of the keep branch.
        /// </summary>
        private void miRueckLoeschen_Click(object sender, System.EventArgs e)
		{
			if ((renverio.monate.letzter.monat != aktPerson.an.monat) || (renverio.monate.letzter.jahr != aktPerson.an.jahr))
			{
                MessageBox.Show("Es liegt keine Rückrechnung zum letzten Monat für diese Person in dem angezeigten Monat vor.", "Keine Rückrechnung", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (MessageBox.Show(
                "Bei Bestätigung werden die für diesen AN erstellten Rückrechnungen" + "\n" +
				"des lfd. Monats " +(renverio.monate.letzter)+ " " +
                "gelöscht" + "." + "\n" +
				"\n" +
                "Prüfen Sie ggf. mit <Gehaltsabrechnung> <Details>.", 
                "Keine Rückrechnung",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
				== DialogResult.Cancel)
				return;

			datenInDialog();
			miDatei.Visible = true;
			miRueckBeenden_Click(sender, e);
		}

        private void miRueckHilfe_Click(object sender, System.EventArgs e)
		{
            MessageBox.Show(
                "In dieser Maske: Berichtigte Gesamtbeträge eingeben."+"\n" + "\n" +
				"Die Differenz zur ursprünglichen Abrechnung wird zur lfd. Gehaltsabrechnung (dort:"
                    + " " + "<Details>" + ") " + "zum Beitragsnachweis und zur LStA addiert." + " " +
	
				"Im lfd. Monat kann diese Maske wiederholt aufgerufen werden. Mit" + " <" +
                "Rückrechnung" + "> (" + "oben im Menü" + ") <" + 
                "Löschen/Abbrechen>" + " "+
                  "kann die Rückrechnung entfernt bzw. - bei Erstaufruf"+" - "+
                  "abgebrochen werden. Im Folgemonat kann diese Rückrechnung nicht mehr gelöscht werden. Theoretisch kann eine weitere Rückrechnung im Folgemonat erfolgen."+ "\n"+ "\n" +
                  "Die zweite Art der Rückrechnung wird durch die Berichtigung von Stammdaten ausgelöst."+" "+
                  "Das ist z. Z. in diesem Programm noch nicht möglich"+" ("+
                  "Alternative: <Sonstiges> <Optionen>"+", "+ "Offene Monate ändern"+", "+
                  "Monat öffnen und direkt ändern.", 
                  "Rückrechnung bzw. Berichtigung Vormonate", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

        /// <summary>
        /// Uploads a copy of the open client file to the hotline FTP server under a free numbered
        /// name, then reopens the local file. The FTP name is stored in renverio.fst so that
        /// miDownload_Click can fetch the file later.
        /// </summary>
        private void miUpload_Click(object sender, System.EventArgs e) {
            // Writes the pending dialog input into the model before the file is closed and copied.
            datenAusDialog();
			string compilationdate = Pap.compilationdate(); 
            string serverversion = null;
            serverversion = ((Target)renverio).getVersionsdatumServer();
            upLoadText.Enabled = true;
            upLoadText.Visible = true;
            upLoadText.Text = "Upload wird vorbereitet ..";

            // If the server version cannot be read, the prompt is skipped and the upload
            // continues. Only a shown prompt answered with anything but Yes aborts it.
            if (serverversion != null && MessageBox.Show("\n" + "1. Version prüfen"+"\n" +
					  "Versionsdatum  vor Ort"+ ": " + compilationdate + "\n" + 
					  "Version Internetserver"+ ": " + serverversion + "\n" + 
					  "\n" +
					  "Wenn die Version vor Ort veraltet ist, bitte nicht fortfahren."+"\n" +
					  "Erst ein Internet-Update ausführen (<Sonstiges> <Internet-Update>)"+"\n" +
					  "und kontrollieren, ob das Problem noch besteht."+"\n" +
					  "\n" +
					  "2. Benachrichtigen"+"\n" +
					  "Bitte EMail senden an technik@lohnsoftware.example mit"+"\n" +
					  "Mandantennummer, Arbeitnehmer und Frage."+"\n" +
					  "Wir melden uns dann bei Ihnen."+"\n" +
					  "\n" +
					  "Der folgende Upload-Vorgang kann eine Minute"+"\n" +
					  "dauern - Bitte ein wenig Geduld."+"\n" +
					  "\n" +
					  "Fortfahren"+"?"+"\n" +
					  "\n",
					  "Programmversion prüfen und benachrichtigen",
					  MessageBoxButtons.YesNo,
					  MessageBoxIcon.Question) != DialogResult.Yes)
			{
                upLoadText.Enabled = false;
                upLoadText.Visible = false;
                upLoadText.Text = "";
				return;
			}

			string locfilename = renverio.filename;
			string filename;

			//Freie Dateinr finden
			string[] sordner;
			try
			{
				// The directory listing is fetched before the file is closed. A connection failure
				// therefore only hides the status text and returns.
				sordner = Hotline.getDirectory("Kunde");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Verbindung mit FTP-Server konnte nicht"+"\n" +
								"aufgebaut werden. Fehlermeldung:"+"\n" +
								"\n" +
								ex.Message,
								"FTP-Verbindung nicht möglich", 
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
                upLoadText.Enabled = false;
                upLoadText.Visible = false;
                upLoadText.Text = "";
				return;
			}
			// Only the client file name, without the local path, is used on the server.
			filename = Path.GetFileName(locfilename);
			string dupl = "";
			// Tries suffixes _001, _002 and so on until none of the listed entries matches. For i
			// = 1, "000" + "1" = "0001" keeps its last three characters, giving "_001".
			for (int i = 1; true; i++)
			{
				bool used = false;
				dupl = "000" + i.ToString();
				dupl = dupl.Substring(dupl.Length - 3);
				dupl = "_" + dupl;
				foreach (string sf in sordner)
				{
					string sfcomp = sf;
					if (sfcomp != "")
					{
						// Each non-empty entry is mirrored, cut before its first slash and
						// mirrored back, and the result is compared with the candidate name. Empty
						// entries compare as an empty string.
						sfcomp = StrFn.mirror(sf);
						sfcomp = sfcomp.Substring(0, sfcomp.IndexOf(@"/"));
						sfcomp = StrFn.mirror(sfcomp);
					}
					if (sfcomp == filename + dupl)
					{
						used = true;
						break;
					}
				}
				if (!used)
					break;
			}
			// The file name becomes, for example, "mandant.dat_001" when "mandant.dat_001" is not
			// yet listed.
			filename += dupl;

			// *MODEL
			renverio.close();

			Directory.CreateDirectory(renverio.path + @"\Temp"); 
			// The file is closed before the copy so that the copy gets the saved state. The copy
			// in Temp is what gets uploaded, and it overwrites an earlier copy with the same name.
			File.Copy(locfilename, renverio.path + @"\Temp\" + filename, true);
			try 
			{
				Hotline.upload(renverio.path + @"\Temp\" + filename, filename);

				// *MODEL
				renverio.open(locfilename);
                updateRenverio();

				// ftpName is set on the reopened data, so it goes with the open client, not with
				// the uploaded copy.
				renverio.fst.ftpName = filename;

                upLoadText.Enabled = false;
                upLoadText.Visible = false;
                upLoadText.Text = "";
				
                MessageBox.Show("Mandant wurde erfolgreich für die Hotline hochgeladen."+"\n" +
					       "Jetzt bitte mit Hotline telefonisch in Verbindung setzen."+"\n" +
					       "Der Mandant kann später mit <Mandant> <Hotline> <Download>"+"\n" +
					       "wieder heruntergeladen werden.",
					       "Upload erfolgreich", 
					       MessageBoxButtons.OK,
					       MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
                MessageBox.Show("Fehlermeldung" + ":" + "\n" +
					       "\n" +
					       ex.Message, 
					       "Mandant konnte nicht hochgeladen werden.", 
					       MessageBoxButtons.OK,
					       MessageBoxIcon.Warning);

				renverio.open(locfilename);
				updateRenverio();
                upLoadText.Enabled = false;
                upLoadText.Visible = false;
                upLoadText.Text = "";
            }
		}

        /// <summary>
        /// Downloads the file recorded in ftpName into Temp. Only after confirmation does it close
        /// the client, overwrite the local file and reopen it.
        /// </summary>
        private void miDownload_Click(object sender, System.EventArgs e) {
            // A null or empty ftpName means no upload was recorded, so there is nothing to fetch.
            if (renverio.fst.ftpName == null || renverio.fst.ftpName == "")
			{
                MessageBox.Show("Der Mandant muss erst für die Hotline hochgeladen werden,"+"\n" +
                "um später nach der Bearbeitung wieder runtergeladen"+"\n" +
					"zu werden.",
					"Download nicht möglich", 
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
				return;
			}

			Directory.CreateDirectory(renverio.path + @"\Temp");

			try
			{
				Hotline.download(renverio.fst.ftpName, renverio.path + @"\Temp\" + renverio.fst.ftpName);
			}
			catch (Exception ex)
			{
				// An FTP status of 550 in the message is reported as the client file missing on
				// the server. Any other error shows its message. Both return before the local file
				// is touched.
				if (ex.Message.IndexOf("(550)") >= 0)
				{
                    MessageBox.Show("Dieser Mandant ist auf dem Server nicht vorhanden.",
						"Mandant nicht vorhanden", 
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);
				}
				else
				{
                    MessageBox.Show("Fehler beim Herunterladen der Mandantendatei aufgetreten. Fehlermeldung:"+"\n" +
                                "\n" +
						ex.Message, 
                        "Fehler bei Download", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
				}
				return;
			}

			if (MessageBox.Show("Soll der aktuelle Mandant durch die Datei ersetzt werden, die auf dem Server liegt?"+"\n" +
	                    "Damit gehen alle eventuellen Änderungen an der lokalen Datei verloren.",
                        "Überschreiben bestätigen",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes) return;

			string ziel = renverio.filename;
            string sname = renverio.fst.ftpName;

			renverio.close();
			// The close comes before the overwrite so that the file is released. The original path
			// ziel is kept because the reopen uses it.
			File.Copy(renverio.path + @"\Temp\" + sname, ziel, true);
			renverio.open(ziel);
            updateRenverio();
            MessageBox.Show("Mandant wurde erfolgreich von Hotline heruntergeladen.",
                        "Download erfolgreich",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
		}

        /// <summary>
        /// Opens the hotline dialog only when the registry holds a fixed registration number, or
        /// otherwise when the test file can be opened. Any exception in the whole block, including
        /// from the dialog itself, leads to the "Funktion gesperrt" message.
        /// </summary>
        private void miHotline_Click(object sender, System.EventArgs e) {
			string testfile = @"c:\hotline.txt"; 
			try
			{
                string rn = "";
                try
                {
                    RegistryKey rkey = Registry.LocalMachine.OpenSubKey(@"Software\Selvara");
                    // A missing key or value leaves rn empty, because the exception is swallowed.
                    // Access then depends on the test file.
                    rn = (string)rkey.GetValue("Registriernummer");
                }
                catch
                {}

                // File.Open throws when the file is absent, which jumps to the catch block below.
                if (rn != "3729570239")
					File.Open(testfile, FileMode.Open, FileAccess.Read).Close();
				datenAusDialog(); 
				Hotline hotline = new Hotline(renverio);
				hotline.ShowDialog();
				// The dialog may have replaced the client, so the view is rebuilt from renverio.
				updateRenverio();            
			}
			catch
			{
                MessageBox.Show("Diese Funktion steht nur für die Hotline zur"+"\n" +
                                "Verfügung.",
                    "Funktion gesperrt",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information); 
			}
		}

        /// <summary>
        /// Same pattern as Import: model updated from the dialog, dialog shown, view rebuilt.
        /// </summary>
        private void miTestfall_Click(object sender, System.EventArgs e)
		{
			datenAusDialog(); 

			Testfall testfall = new Testfall(renverio);
			testfall.ShowDialog();

			updateRenverio();
		}

		private void miZahlungen_Click(object sender, System.EventArgs e)
		{
			Zahlung zahlung = new Zahlung(renverio, aktMonat);
			zahlung.ShowDialog();
		}

		private void miRegistrierung_Click(object sender, System.EventArgs e)
		{
			Registrierung regform = new Registrierung(renverio);
			regform.ShowDialog();
		}

		/// <summary>
		/// The imported data only becomes visible through updateRenverio after the dialog closes.
		/// </summary>
		private void miImport_Click(object sender, System.EventArgs e) 
		{
			datenAusDialog(); 
			Import import = new Import(renverio);
			import.ShowDialog();
			updateRenverio();
		}

		/// <summary>
		/// Finds the help file next to the program, or one level above the bin folder when the
		/// program is run from a build output folder.
		/// </summary>
		private void miHelp_Click(object sender, System.EventArgs e)
		{
            string hlpbasisfile = Application.StartupPath;
            if (hlpbasisfile.EndsWith("\\bin\\Debug") || hlpbasisfile.EndsWith("\\bin\\Release"))
                hlpbasisfile = hlpbasisfile.Substring(0, hlpbasisfile.Length - 6 - 4) + "\\RenverioHelp";
            // Mono's Help.ShowHelp does nothing, so there the file goes to the system's viewer.
            if (Type.GetType("Mono.Runtime") != null)
                SyroZa.Rtf.open(Path.Combine(hlpbasisfile, "RenverioHelp.chm"));
            else
                Help.ShowHelp(this, hlpbasisfile + "\\RenverioHelp.chm");
		}

        private void linkUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.lohnprogramm.example/update.html"));
		}

		/// <summary>
		/// Saves and reloads the client before the backup dialog by closing and reopening the same
		/// file. The view is rebuilt after the reload, and again only if the dialog reports a
		/// change.
		/// </summary>
		private void menuSichern_Click(object sender, System.EventArgs e)
        {
            datenAusDialog();

            string filename = renverio.filename;
            renverio.close();
            renverio.open(filename);
            // open liest den Mandanten neu ein, die Anzeige muss auf die neuen Monate zeigen
            updateRenverio();
            SichernImport sichern = new SichernImport(renverio);
            sichern.ShowDialog();
            if (sichern.updateRenverio)
            {
                updateRenverio();
            }
        }

        /// <summary>
        /// Resets the view to the latest month with no person selected, then refills Lohnarten and
        /// Personen before loading the dialog fields. Callers use it after any step that may have
        /// replaced renverio's data.
        /// </summary>
        private void updateRenverio() {
            aktMonat = renverio.monate.letzter;
            aktPerson = null;
            initLohnarten();
            initPersonen();
            // * VIEW
            labelMandant.Text = renverio.ToString();
            comboMandant.Text = renverio.ToString().Trim();
            labelAktMonat.Text = string.Format("{0}", aktMonat.ToString());
            datenInDialog();
		}

		private void menuUpdate_Click(object sender, System.EventArgs e)
		{
			datenAusDialog(); 
			Update update = new Update(renverio);
			update.ShowDialog();
        }

        /// <summary>
        /// The sample client, whose maName is "bsp", is excluded before the password dialog opens.
        /// </summary>
        private void menuPasswort_Click(object sender, System.EventArgs e)
		{
            if (renverio.maName == "bsp")
			{
                MessageBox.Show("Der Beispielmandant kann nicht mit einem Kennwort versehen werden.", "Funktion nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			PasswordAendern pwform = new PasswordAendern(renverio);
			pwform.ShowDialog();
        }

        private void menuIdsReparieren_Click(object sender, System.EventArgs e)
		{
			renverio.personenIdsReparieren();
		}

		private void menuLohnsteuertabelle_Click(object sender, System.EventArgs e)
		{
            MessageBox.Show("Aktuelle Lohnsteuertabellen können mit dem Programm nicht"+"\n" +
                       "mehr erstellt werden. Sie finden Tabellen auf der Webseite:"+"\n" +
                       "http://www.steuertabellen.example/steuer/steuer.htm?index.htm\n" +
                       "Ggf. Suchwort 'steuertabellen' bei Google eingeben",
                       "Lohnsteuertabellen",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
		}

        #region Event
        private void miRueckStammdaten_Click(object sender, System.EventArgs e)
		{
			miPersonen_Click(sender, e);
		}

		private void miRueckProtokoll_Click(object sender, System.EventArgs e)
		{
			miGehaltsabrechnung_Click(sender, e);
		}

        private void miRueckAbbrechen_Click(object sender, System.EventArgs e)
		{
			miRueckLoeschen_Click(sender, e);
		}

        private void miRueckUebernehmen_Click(object sender, EventArgs e) {
            miRueckBeenden_Click(sender, e);
        }
        #endregion

        #region Comboboxes
        /// <summary>
        /// Switches to the client at the selected index of the client list. The handler is detached
        /// during the switch, because SetComboMandantIndex sets SelectedIndex and would otherwise
        /// call it again.
        /// </summary>
        private void comboMandant_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// If the current client may not be closed, the selection is left as it is and nothing
			// is opened.
			if (!(renverio.continueClosing()))
				return;
 
			datenAusDialog();
            // The file name is read at the selected index before the list is rebuilt below. The
            // combo items and the client list share the same order.
            string mdtname = SyroZa.Renverio.Mandantenliste.getListe(renverio.path)[comboMandant.SelectedIndex].filename;
            comboMandant.SelectedIndexChanged -= new EventHandler(comboMandant_SelectedIndexChanged);
            // With a password set, the list is rebuilt before opening, which reselects the
            // still-open client.
            if (renverio.fst.passwort != null && renverio.fst.passwort != "")
                SetComboMandantIndex();
			MandantOeffnen oeffnen = new MandantOeffnen(renverio);
			oeffnen.ManOeffnen(mdtname);
			SetComboMandantIndex();
            aktMonat = renverio.monate.letzter;
            aktPerson = null;
            // After opening, the latest month is recalculated and the warning flags are reset
            // before the lists and fields are filled.
            renverio.monatNeuberechnen(aktMonat);
            renverio.persWarnung = false;
            renverio.mkwarnung = false;
            initPersonen();
            initLohnarten();
            // * VIEW
            labelMandant.Text = renverio.ToString();
            labelAktMonat.Text = aktMonat.ToString();
            datenInDialog();
            Personen.Focus();
            comboMandant.SelectedIndexChanged += new EventHandler(comboMandant_SelectedIndexChanged);
        }

		private void comboAktMonat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#region ComboHilfsfunktionen
		/// <summary>
		/// Rebuilds the client combo from the client list. An entry is labelled with its name, plus
		/// the list name when it differs: name "A" with list name "A\0\0" shows "A", and name "A"
		/// with list name "B" shows "A B". The entry whose untrimmed name equals maName is
		/// selected.
		/// </summary>
		private void SetComboMandantIndex()
		{
            SyroZa.Renverio.Mandantenliste.Mandant[] mdt = SyroZa.Renverio.Mandantenliste.getListe(renverio.path);
            comboMandant.Items.Clear();
            foreach (SyroZa.Renverio.Mandantenliste.Mandant m in mdt)
			{
                string quelleListe = m.listname.TrimEnd('\0');
                string quelleName = m.name.Trim();
                quelleListe = quelleListe.Trim(); 
				string mitListenname;
				if (quelleName == quelleListe)
					mitListenname = "";
				else
                    mitListenname = " " + m.listname.Trim();
                comboMandant.Items.Add(m.name.Trim() + mitListenname);
                if (m.name == renverio.maName)
                    comboMandant.SelectedIndex = comboMandant.Items.Count - 1;
			}
		}
		#endregion

		private void comboMandant_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // Every keystroke except these eight characters is marked handled, so ordinary typing
            // cannot change the combo text.
            if (e.KeyChar != '(' && e.KeyChar != '&' && e.KeyChar != '%' && e.KeyChar != '\'' && e.KeyChar != '!' && e.KeyChar != '"' && e.KeyChar != '$' && e.KeyChar != '#')
				e.Handled = true;
		}

		private void comboAktMonat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            if (e.KeyChar != '(' && e.KeyChar != '&' && e.KeyChar != '%' && e.KeyChar != '\'' && e.KeyChar != '!' && e.KeyChar != '"' && e.KeyChar != '$' && e.KeyChar != '#')
				e.Handled = true;
		}
		#endregion

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
            MessageBox.Show("(Keine aktuellen Meldungen)",
                            "Programmänderungen",
                            MessageBoxButtons.OK);
		}
        #endregion

        #region Internet
        /// <summary>
        /// Closing is cancelled when continueClosing declines. Otherwise checkKeys runs before the
        /// client is closed.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!(renverio.continueClosing())) 
			{
				e.Cancel = true;
				return;
			}
			renverio.checkKeys();
			renverio.close();
		}

        private void updateCert()
        {
        }

		#endregion

        #region Informationenaktualisierungen
        private void miProgrammdaten_Click(object sender, System.EventArgs e)
		{
			var progrinfo = new Programmdatenanzeige(renverio, aktMonat);
			progrinfo.ShowDialog();
		}

        /// <summary>
        /// For each person in the current month, rebuilds the Meldearchiv from scratch, gives every
        /// Meldung a new file sequence number, and writes and sends it only if a fixed local
        /// directory exists. Any exception stops the loop silently.
        /// </summary>
        private void menuAlleDatensaetze_Click(object sender, System.EventArgs e)
		{
			//datenaustausch: Das ganze Monatsworkout nach neuen Datensätzen und alle Datensätze senden
			try
			{
				foreach (string skey in aktMonat.personen.Keys)
				{
					this.renverio.meldearchiv.Clear();
					this.renverio.meldearchiv.RekonstruiereMeldearchiv(skey);
					foreach (Meldung meldung in this.renverio.meldearchiv.GetMeldungen(skey))
					{
						// The sequence number is assigned even when the directory check below
						// fails and nothing is written.
						meldung.Dateifolgenummer = this.renverio.meldearchiv.GetDateifolgenummer(true, meldung.DateiannahmestelleBN);
						if (Directory.Exists(@"c:\users\max muster\"))
						{
							Directory.CreateDirectory(@"c:\users\max muster\documents\lohn\Systemberatung\");
							// The file name is "TDUA0", followed by the sequence number passed
							// through TrimStringRight with length 4, followed by the personnel
							// number.
							File.WriteAllText(@"c:\users\max muster\documents\lohn\Systemberatung\\TDUA0" + Helpers.TrimStringRight(meldung.Dateifolgenummer.ToString(), 4) + meldung.Personalnummer,
								meldung.GeneriereDatensatz(), System.Text.Encoding.Default);
							this.renverio.meldearchiv.VersendeMeldung(meldung, true);
						}
					}
				}
			}
			catch
			{
			}
        }

        private void menuElstam_Click(object sender, EventArgs e) {
            Lohnsteuerkarte lohnsteuerkarte = new Lohnsteuerkarte(renverio, aktMonat, aktPerson);
            lohnsteuerkarte.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Fades the form in while cert is set. Each tick multiplies the opacity by 1.1 below 0.1,
        /// by 1.04 below 0.5, by 1.02 below 0.8 and by 1.01 above that. For example, 0.01 reaches
        /// about 0.1 after roughly 25 ticks. When the next step would exceed 1, the opacity is set
        /// to exactly 1 and the timer stops.
        /// </summary>
        void timer1_Tick(object sender, System.EventArgs e)
        {
			if (renverio.cert)
			{
				double opa = this.Opacity;
				// Zero would stay zero under multiplication, so the fade starts from 0.01.
				if (opa == 0)
					opa = .01;
				if (opa < .1)
					opa *= 1.1;
				else if (opa < .5)
					opa *= 1.04;
				else if (opa < .8)
					opa *= 1.02;
				else
					opa *= 1.01;

				if (opa <= 1.0)
					this.Opacity = opa;
				else
				{
					this.Opacity = 1;
					timer1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The checked state of the menu item is mirrored by whether debug.txt exists in the client
		/// path: checking creates an empty file and unchecking deletes it. A failure is shown, but
		/// the menu item stays toggled.
		/// </summary>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			menuFehlerinfos.Checked = !menuFehlerinfos.Checked;
			try
			{
				if (menuFehlerinfos.Checked)
					File.WriteAllText(Path.Combine(renverio.path, "debug.txt"), "");
				else
					File.Delete(Path.Combine(renverio.path, "debug.txt"));
			}
            catch (Exception e2)
            {
                MessageBox.Show("Konnte Fehlerinformationen nicht umschalten: " + e2.ToString());
			}
		}

		private void miDLS_Click(object sender, System.EventArgs e)
		{
			var pcd = new PruefCD(renverio, aktMonat, aktPerson);
            pcd.Text = "DLS-Zeitraum wählen";
			// Suggests a start three years before the latest year, but not before the year of the
			// first stored month. For example, with the latest year Y and the first month in Y-1,
			// the suggestion is Y-1. With no months stored, the lower bound is 0.
			int vonjahr = Math.Max(renverio.monate.letzter.jahr - 3, renverio.monate.Count > 0 ? renverio.monate[0].jahr : 0);
            pcd.Controls.Find("von", true)[0].Text = vonjahr.ToString();
			pcd.Controls.Find("bis", true)[0].Text = renverio.monate.letzter.jahr.ToString();
			if (pcd.ShowDialog() == DialogResult.OK)
			{
				int von = 0;
				int bis = 0;
				try
				{
					// Invalid year text throws a FormatException and is reported by the general
					// catch. An IOException during creation gets its own hint about an already
					// open DLS file.
					von = int.Parse(pcd.Controls.Find("von", true)[0].Text);
					bis = int.Parse(pcd.Controls.Find("bis", true)[0].Text);
					new DLS(this.renverio, von, bis);
				}
				catch (IOException xx)
				{
                    MessageBox.Show("Konnte DLS nicht erstellen. Möglicherweise ist eine DLS-Datei bereits geöffnet. Schließen Sie diese und probieren Sie es erneut. " + "\r\n" + xx.Message);
                }
				catch (Exception ex)
				{
                    MessageBox.Show("Konnte DLS nicht erstellen. Grund: " + ex.Message);
                }
            }
		}
        #endregion
    }
}
