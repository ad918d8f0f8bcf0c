/*
 * Starts the program and handles the main form's menus, client selection and pay-row edits. Main
 * either opens the form or runs one step of an update. With -copy_new it copies the program files
 * from its own folder into a target folder, then starts the exe there with -remove_tmp. That run
 * deletes the temporary copy, reports the update and opens the form. The form handlers share
 * renverio, aktMonat and aktPerson, and most call datenAusDialog before a dialog or calculation so
 * control edits are stored first, and datenInDialog afterwards. berechne recalculates the selected
 * person unless renverio's cached inputs show nothing changed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using BC;
using SyroZa;

namespace Renverio
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the message of e. When e has an inner exception, the box offers Retry and Cancel
        /// instead of OK. Choosing Retry recurses into the inner exception, so each Retry walks one
        /// level down the chain until a level without an inner exception shows only OK.
        /// </summary>
        public static void showException(Exception e)
        {
            if (
                MessageBox.Show(e.Message.ToString() +
                   (e.InnerException != null ? "\n\nUm weitere Details zu sehen, bitte <Wiederholen> w\u00e4hlen." : ""),
                    "Fehlermeldung",
                    (e.InnerException != null ? System.Windows.Forms.MessageBoxButtons.RetryCancel : System.Windows.Forms.MessageBoxButtons.OK),
                    System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Retry
            )
            {
                showException(e.InnerException);
            }
        }

        /// <summary>
        /// Entry point. With no arguments and a startup folder that does not end in "update", the
        /// form opens directly. Otherwise args[0] selects the update step. Both update steps read
        /// the same file list, so a file missing from Renverio.Update.filenames is neither copied
        /// nor removed.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool openMainForm = false;
            if ((args.Length == 0 && !Application.StartupPath.EndsWith("update")))
            {
                openMainForm = true;
            }
            else
            {
                // Renverio.Update.filenames lists the files that make up the program; the same list
                // drives both copying the new version and deleting the temporary copy.
                string[] Files = Renverio.Update.filenames;
                string pathFrom = Application.StartupPath;

                // Cleanup step. args[1], when present, names the temporary folder to clear.
                // Without it only the completion message is shown, and the form opens in either
                // case.
                if (args[0] == "-remove_tmp")
                {
                    // Pauses before deleting, so the process that started this one, which runs
                    // from the folder being cleared, has time to end.
                    System.Threading.Thread.Sleep(1000);
                    if (args.Length >= 2)
                    {
                        pathFrom = args[1];
                        while (pathFrom.StartsWith("\"")) { pathFrom = pathFrom.Substring(1); }
                        while (pathFrom.EndsWith("\\") || pathFrom.EndsWith("/") || pathFrom.EndsWith("\"")) { pathFrom = pathFrom.Substring(0, pathFrom.Length - 1); }
                        // Only files named in the list are deleted, and a listed file that is
                        // already gone is skipped.
                        foreach (string f in Files)
                        {
                            if (File.Exists(Path.Combine(pathFrom, f)))
                            {
                                File.Delete(Path.Combine(pathFrom, f));
                            }
                        }
                        // Directory.Delete without the recursive flag only removes an empty
                        // folder, so any file left in "update" makes this call throw.
                        if (Directory.Exists(Path.Combine(pathFrom, "update")))
                        {
                            Directory.Delete(Path.Combine(pathFrom, "update"));
                        }
                    }
                    // The build date comes from RenverioPap.Pap.compilationdate. Setting
                    // openMainForm lets this run continue into the normal form start below.
                    MessageBox.Show("Update abgeschlossen. Aktuelle Programmversion ist vom " + RenverioPap.Pap.compilationdate() + ".",
                            "Update abgeschlossen.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    openMainForm = true;
                }

                // Copy step. args[1] is the folder to copy into, while pathFrom stays the folder
                // this exe runs from.
                if (args[0] == "-copy_new")
                {
                    // Short pause so the process that started this one can end before its files
                    // are overwritten.
                    System.Threading.Thread.Sleep(300);
                    string pathTo = args[1];
                    while (pathTo.StartsWith("\"")) { pathTo = pathTo.Substring(1); }
                    while (pathTo.EndsWith("\\") || pathTo.EndsWith("/") || pathTo.EndsWith("\"")) { pathTo = pathTo.Substring(0, pathTo.Length - 1); }

                    foreach (string f in Files)
                    {
                        try
                        {
                            // Creates the target subfolder first, because list entries may include
                            // a subfolder and File.Copy does not create folders. Passing true
                            // overwrites files that already exist.
                            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(pathTo, f)));
                            File.Copy(Path.Combine(pathFrom, f), Path.Combine(pathTo, f), true);
                        }
                        catch (Exception e)
                        {
                            // Retry here does not repeat the copy. It only shows the internal
                            // exception message, and the exception is rethrown either way.
                            if (
                                MessageBox.Show("Beim Kopieren der Datei \"" + Path.Combine(pathFrom, f) + "\" nach \"" + Path.Combine(pathTo, f) + "\" ist ein Fehler aufgetreten. Das Programmupdate konnte nicht fehlerfrei durchgefuehrt werden."
                                    + "\n\nBitte laden Sie ggf. das Installationsprogramm von der Internetseite www.lohnsoftware.example herunter und installieren Sie es manuell.",
                                    "Fehler bei Update",
                                    MessageBoxButtons.RetryCancel,
                                    MessageBoxIcon.Hand) == DialogResult.Retry)
                            {
                                MessageBox.Show("Interne Fehlermeldung: \"" + e.Message + "\"", "Details zur Fehlermeldung",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                            }
                            // Rethrowing leaves Main, so the remaining files are not copied and
                            // the installed exe is not started.
                            throw;
                        }
                    }
                    // Hands over to the freshly copied exe, passing the source folder quoted so it
                    // can clear it. openMainForm stays false, so this process ends after the call.
                    System.Diagnostics.Process.Start(Path.Combine(pathTo, "Renverio.exe"), "-remove_tmp \"" + pathFrom + "\"");
                }
            }
            if (openMainForm)
            {
                // Visual styles must be enabled before the first control is created, which happens
                // in the MainForm constructor below.
                Application.EnableVisualStyles();
                Application.DoEvents();
                // The outer catch covers both constructing the form and errors escaping
                // Application.Run, and shows them through showException.
                try
                {
                    MainForm mainform = new MainForm();
                    try
                    {
                        Application.Run(mainform);
                    }
                    catch
                    {
                        // Sets renverio.dontsave before the exception propagates. mainform cannot
                        // be null at this point, but renverio is checked because it may not have
                        // been set.
                        if (mainform != null && mainform.renverio != null) mainform.renverio.dontsave = true;
                        throw;
                    }
                }
                catch (Exception e)
                {
                    showException(e);
                }
            }
        }

        /// <summary>
        /// Opens the Info dialog modally, passing renverio.cert to it.
        /// </summary>
        private void mi_info_Click(object sender, System.EventArgs e)
        {
            Info i = new Info(renverio.cert);
            i.ShowDialog();
        }

        private void mi_close_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Creates a new client. continueClosing can cancel before anything happens, and
        /// datenAusDialog stores pending edits of the current client. After MandantNeu returns OK,
        /// comboMandant is rebuilt from the client list read from renverio.path. Then, depending on
        /// renverio.cert, either a hint box is shown or predefined setups are applied for certain
        /// client numbers. Any exception along the way is reported in a single message box.
        /// </summary>
        private void mi_neuerMandant_Click(object sender, System.EventArgs e)
        {
            if (!renverio.continueClosing()) return;

            try
            {
                datenAusDialog();

                MandantNeu neuerMandant = new MandantNeu(renverio);
                if (neuerMandant.ShowDialog() == DialogResult.OK)
                {
                    string n;

                    SyroZa.Renverio.Mandantenliste.Mandant[] ml = SyroZa.Renverio.Mandantenliste.getListe(renverio.path);
                    // Detached while the list is refilled, as in mi_openMandant_Click, so selecting the new client
                    // does not reopen it and refill the list in the middle of this loop.
                    comboMandant.SelectedIndexChanged -= new System.EventHandler(comboMandant_SelectedIndexChanged);
                    // Detaching the handler above keeps setting SelectedIndex in this loop from
                    // opening a client while the list is half filled.
                    comboMandant.Items.Clear();
                    foreach (SyroZa.Renverio.Mandantenliste.Mandant m in ml)
                    {
                        // The list name is appended only when it differs from the name after
                        // trimming. listname is first stripped of trailing NUL characters. For
                        // example, name "Alpha " with listname "Alpha\0\0" shows as "Alpha", while
                        // listname "Neu" shows "Alpha Neu".
                        var n2 = m.listname.TrimEnd('\0');
                        var n1 = m.name.Trim();
                        n2 = n2.Trim();

                        if (n1 == n2)                        
                            n = "";
                        else
                            n = " " + m.listname.Trim();

                        comboMandant.Items.Add(m.name.Trim() + n);
                        // Compares the untrimmed stored name with renverio.maName, so only an
                        // exact match marks the open client as selected.
                        if (m.name == renverio.maName) comboMandant.SelectedIndex = comboMandant.Items.Count - 1;
                    }
                    comboMandant.SelectedIndexChanged += new System.EventHandler(comboMandant_SelectedIndexChanged);

                    updateRenverio();

                    // Without cert, only a hint about the next steps is shown.
                    if (!renverio.cert)
                        MessageBox.Show(
                            "1. <Stammdaten> <Personen> oder Personal-Logo klicken:\n" +
                            "     AN anlegen mit <Neu> oben im Folgemenü.\n\n" +
                            "2. ggf. später: <Stammdaten> <Mandant> o. Haus-Logo:\n" +
                            "     a) KiStWerte prüfen (im Zweifel: 9%/50%).\n     b) Im Feld 'Listennane' 'Neu' durch Kurzname ersetzen, u.a.\n\n",
                            "Mandant ist angelegt, jetzt weiter mit", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    if (renverio.cert)
                    {
                        // Predefined setup for one client number in one specific last month. It
                        // calls neuPflicht with the listed numbers and sets umlagestufe 1 on every
                        // person of aktMonat. Persons with an empty uvtarif1 also get tarif "510"
                        // at 100 percent. It then fills fixed company data into renverio.fst and
                        // opens the client master-data dialog.
                        if (renverio.maName == "150" && renverio.monate.letzter.monat == 10 && renverio.monate.letzter.jahr == 2012)
                        {
                            renverio.monate.letzter.personen.neuPflicht("150");
                            renverio.monate.letzter.personen.neuPflicht("153");
                            renverio.monate.letzter.personen.neuPflicht("154");
                            renverio.monate.letzter.personen.neuPflicht("155");
                            renverio.monate.letzter.personen.neuPflicht("160");
                            renverio.monate.letzter.personen.neuPflicht("161");
                            renverio.monate.letzter.personen.neuPflicht("162");
                            renverio.monate.letzter.personen.neuPflicht("163");
                            renverio.monate.letzter.personen.neuPflicht("164");
                            renverio.monate.letzter.personen.neuPflicht("166");
                            renverio.monate.letzter.personen.neuPflicht("170");
                            renverio.monate.letzter.personen.neuPflicht("171");
                            renverio.monate.letzter.personen.neuPflicht("172");
                            renverio.monate.letzter.personen.neuPflicht("173");
                            renverio.monate.letzter.personen.neuPflicht("174");
                            renverio.monate.letzter.personen.neuPflicht("180");
                            renverio.monate.letzter.personen.neuPflicht("181");
                            renverio.monate.letzter.personen.neuPflicht("182");
                            renverio.monate.letzter.personen.neuPflicht("191");
                            foreach (string pnr in aktMonat.personen.Keys)
                            {
                                Person p = aktMonat.personen[pnr];
                                p.an.umlagestufe = 1;
                                if (p.an.uvtarif1 == "")
                                {
                                    p.an.uvtarif1 = "510";
                                    p.an.uvprz1 = 100;
                                }
                            }
                            updateRenverio();

                            renverio.fst.listname = "Testbetrieb";
                            renverio.fst.bundesland = SyroZa.Fst.Bundesland.HE;
                            renverio.fst.ma.name1 = "Testfirma Systemprüfung ITSG";
                            renverio.fst.bnr = "99999011";
                            renverio.fst.ma.strasse = "Seligenstädter Grund 11";
                            renverio.fst.ma.plz = "63150";
                            renverio.fst.ma.ort = "Heusenstamm";
                            renverio.fst.uvBnr = "15141364";
                            renverio.fst.uvMitglied = "022301429";
                            renverio.fst.uvTarif = "510";
                            renverio.fst.ber.name1 = "Mustermann";
                            renverio.fst.ber.email = "pruefer@beispielfirma.example";
                            renverio.fst.ber.telefon = "02112345678";
                            miMandantenstammdaten_Click(null, new System.EventArgs());
                        }

                        // Same pattern for a second client number: a single neuPflicht call, plus
                        // its own list name and Bundesland.
                        if (renverio.maName == "151" && renverio.monate.letzter.monat == 11 && renverio.monate.letzter.jahr == 2012)
                        {
                            renverio.monate.letzter.personen.neuPflicht("151");
                            foreach (string pnr in aktMonat.personen.Keys)
                            {
                                Person p = aktMonat.personen[pnr];
                                p.an.umlagestufe = 1;
                                if (p.an.uvtarif1 == "")
                                {
                                    p.an.uvtarif1 = "510";
                                    p.an.uvprz1 = 100;
                                }
                            }
                            updateRenverio();

                            renverio.fst.listname = "Testbetrieb2";
                            renverio.fst.bundesland = SyroZa.Fst.Bundesland.BB;
                            renverio.fst.ma.name1 = "Testfirma Systemprüfung ITSG";
                            renverio.fst.bnr = "99999011";
                            renverio.fst.ma.strasse = "Seligenstädter Grund 11";
                            renverio.fst.ma.plz = "63150";
                            renverio.fst.ma.ort = "Heusenstamm";
                            renverio.fst.uvBnr = "15141364";
                            renverio.fst.uvMitglied = "022301429";
                            renverio.fst.uvTarif = "510";
                            renverio.fst.ber.name1 = "Mustermann";
                            renverio.fst.ber.email = "pruefer@beispielfirma.example";
                            renverio.fst.ber.telefon = "02112345678";
                            miMandantenstammdaten_Click(null, new System.EventArgs());
                        }
                        // Same pattern for a third client number, with its own list name,
                        // Bundesland and company number.
                        if (renverio.maName == "156" && renverio.monate.letzter.monat == 10 && renverio.monate.letzter.jahr == 2012)
                        {
                            renverio.monate.letzter.personen.neuPflicht("156");
                            foreach (string pnr in aktMonat.personen.Keys)
                            {
                                Person p = aktMonat.personen[pnr];
                                p.an.umlagestufe = 1;
                                if (p.an.uvtarif1 == "")
                                {
                                    p.an.uvtarif1 = "510";
                                    p.an.uvprz1 = 100;
                                }
                            }
                            updateRenverio();

                            renverio.fst.listname = "Filiale Dresden";
                            renverio.fst.bundesland = SyroZa.Fst.Bundesland.SN;
                            renverio.fst.ma.name1 = "Testfirma Systemprüfung ITSG";
                            renverio.fst.bnr = "99999044";
                            renverio.fst.ma.strasse = "Seligenstädter Grund 11";
                            renverio.fst.ma.plz = "63150";
                            renverio.fst.ma.ort = "Heusenstamm";
                            renverio.fst.uvBnr = "15141364";
                            renverio.fst.uvMitglied = "022301429";
                            renverio.fst.uvTarif = "510";
                            renverio.fst.ber.name1 = "Mustermann";
                            renverio.fst.ber.email = "pruefer@beispielfirma.example";
                            renverio.fst.ber.telefon = "02112345678";
                            miMandantenstammdaten_Click(null, new System.EventArgs());
                        }
                    }
                }
            }
            catch (Exception f)
            {
                MessageBox.Show("Beim Anlegen des neuen Mandanten ist ein Fehler aufgetreten. Fehlermeldung:\n\n" + f.Message,
                    "Fehler",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Switches to another client. After continueClosing and storing edits, the three warning
        /// flags are reset and MandantOeffnen lets the user choose. The dialog's result is not
        /// checked, so the reload steps below also run when it is cancelled. Those steps refresh
        /// whichever client renverio holds afterwards.
        /// </summary>
        private void mi_openMandant_Click(object sender, System.EventArgs e)
        {
            if (!renverio.continueClosing()) return;

            renverio.mkwarnung = true;
            renverio.lstbwarnung = false;
            renverio.persWarnung = false;
            datenAusDialog();

            MandantOeffnen fmo = new MandantOeffnen(renverio);
            fmo.ShowDialog();

            // Always continues in the last month of the loaded client. aktPerson is cleared
            // because the previous selection may belong to the old client.
            aktMonat = renverio.monate.letzter;
            aktPerson = null;
            renverio.monatNeuberechnen(aktMonat);
            initPersonen();
            initLohnarten();
            labelMandant.Text = renverio.ToString();

            // Setting the index in code would raise SelectedIndexChanged, so the handler is
            // detached around SetComboMandantIndex.
            comboMandant.SelectedIndexChanged -= new System.EventHandler(comboMandant_SelectedIndexChanged);
            SetComboMandantIndex();
            comboMandant.SelectedIndexChanged += new System.EventHandler(comboMandant_SelectedIndexChanged);

            labelAktMonat.Text = string.Format("{0}", aktMonat.ToString());
            datenInDialog();
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Application.Exit lets open forms run their closing handlers, so Form1_Closing
                // still stores the dialog data on this path.
                mi_close_Click(null, null);
            }
        }

        /// <summary>
        /// Finds a control by Name among the direct children of groupBox1, then groupBox2, then
        /// groupBox3. The first match wins. Nested controls are not searched, and null means no
        /// match.
        /// </summary>
        private System.Windows.Forms.Control FindControl(string ctrl)
        {
            foreach (System.Windows.Forms.Control c in groupBox1.Controls)
            {
                if (ctrl == c.Name) return c;
            }
            foreach (System.Windows.Forms.Control c in groupBox2.Controls)
            {
                if (ctrl == c.Name) return c;
            }
            foreach (System.Windows.Forms.Control c in groupBox3.Controls)
            {
                if (ctrl == c.Name) return c;
            }

            return null;
        }

        /// <summary>
        /// Pay types can only be edited in the last month.
        /// </summary>
        private void miLohnarten_Click(object sender, System.EventArgs e)
        {
            if (aktMonat != renverio.monate.letzter)
            {
                System.Windows.Forms.MessageBox.Show("Lohnarten können nur im letzten Abr.-Monat bearbeitet werden");
                return;
            }

            datenAusDialog();

            int lohnartKey = -1;
            Lohnart lohnart = null;
            int li;

            // The focused pay-type combo or amount box picks the pay type the Lohnarten dialog
            // opens on. Abzug rows are checked after bezug rows, so a focused abzug row wins. With
            // nothing focused, the key stays -1.
            for (li = 0; li < bezugLohnarten.Length; li++)
            {
                if (bezugLohnarten[li].Focused || bezugBetraege[li].Focused) lohnart = (Lohnart)bezugLohnarten[li].SelectedItem;
            }

            for (li = 0; li < abzugLohnarten.Length; li++)
            {
                if (abzugLohnarten[li].Focused || abzugBetraege[li].Focused) lohnart = (Lohnart)abzugLohnarten[li].SelectedItem;
            }

            if (lohnart != null) lohnartKey = lohnart.key;
            Lohnarten lf = new Lohnarten(renverio, lohnartKey);
            lf.ShowDialog();

            // Clears aktPerson and rebuilds the pay-type lists, since the dialog may have changed
            // them, then redisplays and recalculates.
            aktPerson = null;
            initLohnarten();
            datenInDialog();

            berechne();
        }

        /// <summary>
        /// With only one month and cert set, checks the client master data first. Each check that
        /// fails adds one line: a name under 3 characters, a postal code under 5, or a company
        /// number under 8. For example, a 4-digit postal code adds one line. The dialog still opens
        /// afterwards.
        /// </summary>
        private void miPersonen_Click(object sender, System.EventArgs e)
        {
            if (renverio.monate.Count == 1 && renverio.cert)
            {
                string a1 = "Bitte erst <Stammdaten> <Mandant> ausf\u00fcllen:\n\n";
                string a2 = "";

                if (renverio.fst.ma.name1.Length < 3)
                    a2 = " - Name fehlt / hat weniger als 3 Zeichen\n";
                if (renverio.fst.ma.plz.Length < 5)
                    a2 += " - PLZ fehlt / hat weniger als 5 Zeichen\n";
                if (renverio.fst.bnr.Length < 8)
                    a2 += " - Betriebsnummer fehlt / hat weniger als 8 Zeichen\n";

                // a2 is empty unless at least one check failed, so this shows the warning only
                // when something is missing.
                if (a2.Length > 1)
                {
                    string a3 = "\nDie folgenden Eingabedialoge stehen nur zur Ansicht zur Verf\u00fcgung\nEingaben werden nicht gespeichert.";
                    MessageBox.Show(a1 + a2 + a3);
                }
            }

            datenAusDialog();

            string a = null;
            if (aktPerson != null) a = aktPerson.key;

            // Opens on the current person's key, or on null when none is selected. On OK, the
            // dialog's displayedKey becomes the selection to restore.
            Personen pf = new Personen(renverio, aktMonat, a, isRueckrechnung);

            if (pf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                a = pf.displayedKey;
            }

            aktPerson = null;
            initPersonen();

            if (a != null)
            {
                this.Personen.SelectedItem = aktMonat.personen[a];
            }

            // Resetting berechnungssumme makes berechne's unchanged-input check fail for any
            // nonzero amount total. The edited person data are therefore recalculated even if the
            // amounts match the last run.
            renverio.berechnungssumme = 0;
            // With cert set outside a Rueckrechnung, the whole month is recalculated rather than
            // only the displayed person.
            if (renverio.cert && !isRueckrechnung)
            {
                renverio.monatNeuberechnen(aktMonat);
            }
            else
            {
                berechne();
            }
            datenInDialog();
        }

        private void Personen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored while initializing is above zero. Otherwise stores the control values and
            // then redisplays for the new selection.
            if (initializing <= 0)
            {
                datenAusDialog();
                datenInDialog();
            }
        }

        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            datenAusDialog();
        }

        /// <summary>
        /// Enables or disables all four controls of each of the eight bezug rows, 0 to 7, together.
        /// </summary>
        private void BezugAktiv(bool aktiv)
        {
            bezug0Lohnart.Enabled = aktiv;
            bezug0Betrag.Enabled = aktiv;
            bezug0StAnz.Enabled = aktiv;
            bezug0StLohn.Enabled = aktiv;
            bezug1Lohnart.Enabled = aktiv;
            bezug1Betrag.Enabled = aktiv;
            bezug1StAnz.Enabled = aktiv;
            bezug1StLohn.Enabled = aktiv;
            bezug2Lohnart.Enabled = aktiv;
            bezug2Betrag.Enabled = aktiv;
            bezug2StAnz.Enabled = aktiv;
            bezug2StLohn.Enabled = aktiv;
            bezug3Lohnart.Enabled = aktiv;
            bezug3Betrag.Enabled = aktiv;
            bezug3StAnz.Enabled = aktiv;
            bezug3StLohn.Enabled = aktiv;
            bezug4Lohnart.Enabled = aktiv;
            bezug4Betrag.Enabled = aktiv;
            bezug4StAnz.Enabled = aktiv;
            bezug4StLohn.Enabled = aktiv;
            bezug5Lohnart.Enabled = aktiv;
            bezug5Betrag.Enabled = aktiv;
            bezug5StAnz.Enabled = aktiv;
            bezug5StLohn.Enabled = aktiv;
            bezug6Lohnart.Enabled = aktiv;
            bezug6Betrag.Enabled = aktiv;
            bezug6StAnz.Enabled = aktiv;
            bezug6StLohn.Enabled = aktiv;
            bezug7Lohnart.Enabled = aktiv;
            bezug7Betrag.Enabled = aktiv;
            bezug7StAnz.Enabled = aktiv;
            bezug7StLohn.Enabled = aktiv;
        }

        /// <summary>
        /// Recalculates the displayed person and writes the results to the summary labels. It
        /// returns without changes when getAn gives null.
        /// </summary>
        private void berechne()
        {
            An an = getAn();
            if (an == null) return;

            string m = "";
            if (renverio.cert)
            {
                // With cert set, input is blocked when both dates have years before 1950, or when
                // the entry date lies after day 28 of aktMonat. For example, entry on the 29th of
                // the displayed month is rejected. The early return skips the label update.
                if ((an.eintritt.Year < 1950 && an.austritt.Year < 1950) || an.eintritt > new DateTime(aktMonat.jahr, aktMonat.monat, 28))
                {
                    if (an.eintritt.Year < 1950)
                        m = "Eintrittsdatum fehlt";
                    else
                        m = "Eintrittsdatum größer als Abrechnungsmonat";

                    MessageBox.Show(m + "\nSiehe Personalstammdaten <Stammdaten> <Eintritt>\n", "Keine Eingabe möglich", MessageBoxButtons.OK);
                    return;
                }
            }

            // Years before 1950 are treated as unset here, so a person with neither date gets the
            // first day of aktMonat as entry.
            if (an.eintritt.Year < 1950 && an.austritt.Year < 1950)
            {   // Neue Personen oder Austritt in gleichem Monat: Eintritt auf den Monatsersten setzen
                an.eintritt = new DateTime(aktMonat.jahr, aktMonat.monat, 1);
            }

            // A month that is not open only disables the bezug rows. The stored results are still
            // written to the labels below.
            if (!renverio.isOpen(aktMonat))
            {
                BezugAktiv(false);
            }
            else
            {
                BezugAktiv(true);

                // Without an An, one is created from renverio.fst.kistrk, and no calculation runs
                // in this call.
                if (aktPerson.an == null)
                {
                    aktPerson.an = new An(renverio.fst.kistrk);
                }
                else
                {
                    aktPerson.anschrift.name2 = "";

                    // Cache check: the sum of all amounts, the sum of the pay-type keys, the
                    // person number and the month are compared with the values stored after the
                    // last calculation. If all four match, the method returns before the
                    // calculation, the checks and the label update. For example, raising an amount
                    // from 1000 to 1200 changes bsum and forces a new calculation.
                    long bsum = 0;
                    int hash = 0;
                    foreach (Gehaltsposten y in an.gehaltsposten)
                    {
                        Lohnart l = renverio.lohnarten[y.lohnart];
                        if (l != null) hash += l.key;
                        bsum += y.betrag;
                    }

                    if (bsum == renverio.berechnungssumme &&
                        aktPerson.nr == renverio.berechnungs_pnr &&
                        hash == renverio.berechnungs_lakey &&
                        aktPerson.an.monat == renverio.berechnungs_monat)
                    {
                        return;
                    }

                    // The Berechnung instance is not kept. Its results are read from an
                    // afterwards.
                    new Berechnung(aktPerson, an, renverio, aktMonat);
                    // Stores this input's fingerprint, so the next call with the same amounts,
                    // keys, person and month returns early.
                    renverio.berechnungssumme = bsum;
                    renverio.berechnungs_pnr = aktPerson.nr;
                    renverio.berechnungs_lakey = hash;
                    renverio.berechnungs_monat = aktPerson.an.monat;


                    if (renverio.cert)
                    {
                        // With cert set, unterbrgrundvm 10, 11, 13 or 14, an.ub[0][1] zero and lfd
                        // above 100, regular pay is reduced. Every nonzero bezug row whose pay
                        // type is not marked sonst is set to 1. The person is then recalculated,
                        // redisplayed, and the user is asked to remove the amount.
                        if ((an.unterbrgrundvm == 10 || an.unterbrgrundvm == 11 || 
                             an.unterbrgrundvm == 13 || an.unterbrgrundvm == 14) &&
                            an.ub[0][1] == 0 && an.lfd > 100)
                        {
                            Gehaltsposten g;
                            for (int j = 0; j < an.gehaltsposten.Count; j++)
                            {
                                g = (Gehaltsposten)an.gehaltsposten[j];
                                if (g.betrag != 0)
                                {
                                    Lohnart l = renverio.lohnarten[g.lohnart];
                                    if (l != null && g.typ == Gehaltsposten.Kategorie.bezug && !l.sonst)
                                    {
                                        an.bezuege[j].betrag = 1;
                                    }
                                }
                            }
                            new Berechnung(aktPerson, an, renverio, aktMonat);
                            datenInDialog();
                            MessageBox.Show(
                                "Es besteht ein Fehlzeitbeginn (unbezahlt) aus dem\n" +
                                "Vormonat. Lfd. Bez\u00fcge k\u00f6nnen nicht erfa\u00dft werden.\n\n" +
                                "Der eingegebene Betrag wird auf 1 Cent gesetzt.\n" +
                                "Bitte manuell l\u00f6schen.\n" +
                                "Geben Sie ggf. unter <Stammdaten>, 2. Seite,\n" +
                                "unten rechts ein Ende der Fehlzeit ein.\n",
                                "Nur Einmalzahlung (z.B.Abfindung) erfa\u00dfbar.",
                                MessageBoxButtons.OK);
                        }
                    }
                    // b counts as exempt only for unterbrgrundvm 1, 2, 3 or 5; otherwise it is 0.
                    // For example, lfd 5000 with slbezug 4000 and unterbrgrundvm 1 leaves 1000,
                    // which is above 100 and triggers the rule. With unterbrgrundvm 4, b is 0, so
                    // 5000 triggers it.
                    long b = an.slbezug;
                    if (an.unterbrgrundvm != 1 && an.unterbrgrundvm != 2 && an.unterbrgrundvm != 3 && an.unterbrgrundvm != 5)
                        b = 0;
                    // With zero svtage, the same reduction to 1 per regular bezug row applies,
                    // followed by recalculation and a notice.
                    if (renverio.cert && an.svtage == 0 && an.lfd - b > 100)
                    {
                        Gehaltsposten g;
                        for (int j = 0; j < an.gehaltsposten.Count; j++)
                        {
                            g = (Gehaltsposten)an.gehaltsposten[j];
                            if (g.betrag != 0)
                            {
                                Lohnart l = renverio.lohnarten[g.lohnart];
                                if (l != null && g.typ == Gehaltsposten.Kategorie.bezug && !l.sonst)
                                {
                                    an.bezuege[j].betrag = 1;
                                }
                            }
                        }
                        new Berechnung(aktPerson, an, renverio, aktMonat);
                        datenInDialog();
                        MessageBox.Show(
                                "Die SV-Tage sind 0 (Fehlzeit oder Austritt).\n\n" +
                                "Als lfd. Bezug kann bei Fehlzeit mit Entgelt-\n" +
                                "ersatzleistungen (z.B. Krankengeld) nur ein\n" +
                                "Entgelt nach \u00a7 23c SGB IV (VwL, Kfz-Nutzung, Merkmal\n" +
                                "'slbezug' bei den Lohnarten) eingegeben werden.\n\n" +
                                "Der eingegebene Betrag wird auf 1 Cent gesetzt.\n" +
                                "Bitte manuell l\u00f6schen.\n",
                                "Nur Einmalzahlung (z.B. Abfindung) oder Zusatzbezug",
                                MessageBoxButtons.OK);
                    }
                }
            }
            // Amounts are shown with two decimals. Brutto, Netto and Auszahlung add an.rr, and
            // Netto and Auszahlung also subtract an.rrab.
            RR.Text = StrFn.CurrencyString(an.rr, 2, true, false);
            RRab.Text = StrFn.CurrencyString(an.rrab, 2, true, false);
            Brutto.Text = StrFn.CurrencyString((an.calcBrutto + an.rr), 2, true, false);
            Lst.Text = StrFn.CurrencyString(an.lst, 2, true, false);
            Kist.Text = StrFn.CurrencyString(an.kist, 2, true, false);
            Solz.Text = StrFn.CurrencyString(an.solz, 2, true, false);
            Kv.Text = StrFn.CurrencyString(an.kv, 2, true, false);
            Rv.Text = StrFn.CurrencyString(an.rv, 2, true, false);
            Av.Text = StrFn.CurrencyString(an.av, 2, true, false);
            Pv.Text = StrFn.CurrencyString(an.pv, 2, true, false);
            Abzuege.Text = StrFn.CurrencyString(an.calcSummeAbzuege, 2, true, false);
            Netto.Text = StrFn.CurrencyString((an.calcNetto + an.rr - an.rrab), 2, true, false);
            Nettoabzuege.Text = StrFn.CurrencyString(an.calcSummeNettoabzuege, 2, true, false);
            Auszahlung.Text = StrFn.CurrencyString((an.calcAuszahlung + an.rr - an.rrab), 2, true, false);
        }

        /// <summary>
        /// Shows the health-insurance dialog for aktMonat, then stores the controls and
        /// recalculates.
        /// </summary>
        private void miKrankenkassen_Click(object sender, System.EventArgs e)
        {
            Kkassen f = new Kkassen(renverio, null, aktMonat);
            f.ShowDialog();
            datenAusDialog();
            berechne();
        }

        /// <summary>
        /// Each edit of the first row's amount, count or rate stores the controls and recalculates,
        /// except while initializing is above zero.
        /// </summary>
        private void bezug0Betrag_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing <= 0)
            {
                datenAusDialog();
                berechne();
            }
        }

        private void bezug0StAnz_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing <= 0)
            {
                datenAusDialog();
                berechne();
            }
        }

        private void bezug0StLohn_TextChanged(object sender, System.EventArgs e)
        {
            if (initializing <= 0)
            {
                datenAusDialog();
                berechne();
            }
        }

        /// <summary>
        /// A changed pay type can switch the row between an amount and a count-times-rate entry, so
        /// the fields are adjusted before recalculating.
        /// </summary>
        private void bezug0Lohnart_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initializing <= 0)
            {
                datenAusDialog();
                gehaltsFelderAnpassen();
                berechne();
            }
        }

        /// <summary>
        /// For each bezug row, a pay type with stlohn shows the count and rate boxes and hides the
        /// amount box. Any other pay type, a missing pay type or a missing An shows the amount box
        /// only. Visibility is changed only when the rate box's state differs, so unchanged rows
        /// are left alone.
        /// </summary>
        private void gehaltsFelderAnpassen()
        {
            for (int i = 0; i < bezugStLoehne.Length; i++)
            {
                An an = getAn();
                if (an != null)
                {
                    Lohnart l = renverio.lohnarten[an.bezuege[i].lohnart];
                    if (l != null && l.stlohn)
                    {
                        if (!bezugStLoehne[i].Visible)
                        {
                            bezugStLoehne[i].Visible = true;
                            bezugStAnzahlen[i].Visible = true;
                            bezugBetraege[i].Visible = false;
                        }
                    }
                    else
                    {
                        if (bezugStLoehne[i].Visible)
                        {
                            bezugStLoehne[i].Visible = false;
                            bezugStAnzahlen[i].Visible = false;
                            bezugBetraege[i].Visible = true;
                        }
                    }
                }
                else
                {
                    if (bezugStLoehne[i].Visible)
                    {
                        bezugStLoehne[i].Visible = false;
                        bezugStAnzahlen[i].Visible = false;
                        bezugBetraege[i].Visible = true;
                    }
                }
            }
        }
    }
}
