/*
 * Event handlers of the Personen form that create, delete and rename employees in the month held
 * in monat, plus a helper that disables the editing controls. They share the renverio object
 * (company data in fst, the list of months in monate, the cert flag), the current month monat, the
 * Person list box and displayedKey. Neu_Click creates the new record in monat.personen before
 * checking it, so every later rejection has to remove it again with loeschen. Loeschen_Click
 * judges whether deletion is allowed against the last month in renverio.monate, but removes the
 * record from monat. Umbenennen_Click changes name and number in place and then rebuilds the list
 * box.
 */
using System;

using SyroZa;
using BC;

using System.Windows.Forms;

namespace Renverio
{
    public partial class Personen : System.Windows.Forms.Form
    {
        #region Dialog neuer AN


        /// <summary>
        /// Creates a new employee in the current month. The company data check runs first, then the
        /// NameNeu dialog, then validation of name, number, gender and entry date, and finally
        /// fixed presets chosen by the dialog's vor value. The record is only added to the Person
        /// list box once every check has passed.
        /// </summary>
        private void Neu_Click(object sender, System.EventArgs e)
        {
            // Company master data is checked only when renverio.cert is set. All missing fields are
            // collected into one message, and creation stops if any are missing.
            if (renverio.cert)
            {
                string s1 = "Bitte erst <Stammdaten> <Mandant> ausfüllen:\n";
                // s1 is the fixed header; s2 only collects the lines for failed fields.
                string s2 = "";
                if (renverio.fst.ma.name1.Length < 3)
                {
                    s2 = " - Name fehlt / hat weniger als 3 Zeichen\n";
                }
                if (renverio.fst.ma.plz.Length < 5)
                {
                    s2 = s2 + " - PLZ fehlt / hat weniger als 5 Zeichen\n";
                }
                if (renverio.fst.ma.ort.Length < 2)
                {
                    s2 = s2 + " - Ort fehlt / hat weniger als 2 Zeichen\n";
                }
                if (renverio.fst.bundesland == SyroZa.Fst.Bundesland.keine)
                {
                    s2 = s2 + " - Bundesland ist nicht ausgewählt fehlt\n";
                }
                if (renverio.fst.bnr.Length < 8)
                {
                    s2 = s2 + " - Betriebsnummer fehlt / hat weniger als 8 Zeichen\n";
                }
                // Each appended line is longer than one character, so a single failed field is
                // enough to block creation.
                if (s2.Length > 1)
                {
                    System.Windows.Forms.MessageBox.Show(s1 + s2);
                    return;
                }
            }
            // The data is saved before any dialog opens or any record is created.
            renverio.save();
            // This dialog is never shown. Only its kvgrenze and rvgrenze values are read later and
            // copied onto the new person.
            ProgrammDaten einlesedialog = new ProgrammDaten(renverio, monat);
            Person p = null;
            // The selected person is a candidate to pass to NameNeu. It is passed only if that key
            // does not exist in the previous month.
            p = (Person)Person.SelectedItem;
            Monat vormonat = null;
            try
            {
                // If looking up the previous month throws, the exception is swallowed and vormonat
                // stays null, so the selected person is passed on unchanged.
                vormonat = renverio.monate.vormonat(monat);
            }
            catch { }
            if (vormonat != null && p != null)
            {
                foreach (string key in vormonat.personen.Keys)
                {
                    if (key == p.key)
                    {
                        p = null;
                        break;
                    }
                }
            }
            // The dialog gets a placeholder name, the month, a proposed number from
            // renverio.neuePersNr() and the candidate person, which may be null.
            NameNeu nameeinlesedialog = new NameNeu("<Neuer AN>", "Neuen Arbeitnehmer anlegen", monat, renverio.neuePersNr(), renverio, p);

            if (nameeinlesedialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                p = null;
                Person person = null;
                // The dialog can return marker strings in name instead of a real name. This one
                // cancels without creating anything.
                if (nameeinlesedialog.name == "wieder_nicht_moeglich")
                {
                    return;
                }
                // For a re-entry the dialog supplies the finished person object. It is only added
                // to the list and selected, and no further checks below run for it.
                if (nameeinlesedialog.name == "wiedereintritt")
                {
                    person = nameeinlesedialog.person;
                    int neupindex = Person.Items.Add(person);
                    Person.SelectedIndex = neupindex;
                    this.displayedKey = person.key;
                    return;
                }
                // The record is created in monat.personen at this point. From here on, every early
                // return after a failed check calls loeschen(person.key) to take it out again.
                person = monat.personen.neu(renverio.fst.kistrk);
        				// Rejects the input if another person in this month already has the same
        				// non-empty number. If the entered number is empty, it instead rejects a
        				// person who also has no number and has the same name.
        				foreach (string key in monat.personen.Keys) {
        					p = monat.personen[key];
        					if (p.nr != "" && p.nr == nameeinlesedialog.nr) {
                        System.Windows.Forms.MessageBox.Show("Die Personalnummer: " + nameeinlesedialog.nr + "\nist bereits vorhanden.\n\nBitte eine andere AN-Nummer wählen.");
                        this.monat.personen.loeschen(person.key);
        						return;
        					}
                    if (p.nr == "" && p.name == nameeinlesedialog.name)
                    {
                        System.Windows.Forms.MessageBox.Show("Der AN: " + nameeinlesedialog.name + "\nist bereits vorhanden.\n\nBitte eine Personalnummer vergeben oder\nVorname abkürzen oder ändern.");
                        this.monat.personen.loeschen(person.key);
        						return;
        					}
        				}
                // The placeholder text passed to the dialog must not be accepted as a real name.
                if (nameeinlesedialog.name == "<Neuer AN>")
        				{
                    System.Windows.Forms.MessageBox.Show("AN mit Listenname " + nameeinlesedialog.name + " kann nicht angelegt werden.\n");
                    this.monat.personen.loeschen(person.key);
                    return;
                }
        				// Whitespace is trimmed first, so a name of up to two visible characters,
        				// such as "Al", is rejected.
        				if (nameeinlesedialog.name.Trim().Length <= 2)
        				{
        					System.Windows.Forms.MessageBox.Show("Listenname fehlt oder ist zu kurz, AN kann nicht angelegt werden.\n");
                    this.monat.personen.loeschen(person.key);
                    return;
                }
        				// A gender value of 0 is rejected only when cert is set. Without cert, 0
        				// later counts as male.
        				if (renverio.cert && nameeinlesedialog.geschlecht == 0)
        				{
                    System.Windows.Forms.MessageBox.Show("Geschlecht des AN " + nameeinlesedialog.name + " wurde nicht ausgewählt.\nArbeitnehmer kann nicht angelegt werden." );
                    this.monat.personen.loeschen(person.key);
                    return;

                }

                // GetEintritt returns its argument unchanged, so both calls give the month and
                // year of the dialog's entry date.
                int ei_monat = GetEintritt(nameeinlesedialog.eintritt).Month, ei_jahr = GetEintritt(nameeinlesedialog.eintritt).Year;
                Monat eintritt = new Monat(monat.jahr, monat.monat);

                String ergebnis = "";
        				// Reads at most the last seven months. For example, with Count = 3 the
        				// loop reads indexes 2, 1 and 0. Any exception while indexing shows the
        				// date error message and ends the click.
        				for (int m = renverio.monate.Count - 1; m > renverio.monate.Count -8 && m >= 0; m--) {
        					try
        					{
        						Monat monate_vor = renverio.monate[m];
        					}
        					catch
        					{
                        System.Windows.Forms.MessageBox.Show("Das Eintrittsdatum " + GetEintritt(nameeinlesedialog.eintritt).ToString() + " ist fehlerhaft:\nDer Arbeitnehmer wird nicht angelegt.");
        						return;
        					}
        				}
        				// An entry date later than the month being edited is an error. This covers
        				// a later year, or the same year with a later month.
        				if (ei_jahr > monat.jahr) {
                    ergebnis = "Das Jahr " + ei_jahr + " im Eintrittdatum ist größer als das aktuelle Bearbeitungsjahr.\n";
                }
        				if (ei_jahr == monat.jahr && ei_monat > monat.monat) {
                    ergebnis = ergebnis + "Der Monat " + ei_monat + " im Eintrittdatum ist größer als der aktuelle Monat.\n";
                }
        				if (ergebnis.Length > 0)
        				{
                    System.Windows.Forms.MessageBox.Show("Das Eintrittsdatum ist fehlerhaft:\n" + ergebnis + "\nDer Arbeitnehmer wird nicht angelegt.");
                    this.monat.personen.loeschen(person.key);
                    return;
                }
                // Earlier entry dates are allowed only after confirmation. For example, with month
                // 3 being edited, an entry in month 1 of the same year, or any month of an earlier
                // year, triggers the question. Answering No removes the new record again.
                if ((ei_jahr < monat.jahr || ei_monat < monat.monat) && System.Windows.Forms.MessageBox.Show("Das Eintrittsdatum " + GetEintritt(nameeinlesedialog.eintritt).ToString() + "liegt vor dem aktuellen Monat.\n" +
                        "Das ist nur in zwei Fällen richtig:\n\n"+
                        " 1. Rückwirkende Erfassung für Vormonate.\n" +
                        "     Legen Sie den AN an. Erfassen sie Gehalt und Personalstammdaten\n" +
                        "     für den lfd. Monat. Rufen sie anschließend <Neu> erneut auf und\n" +
                        "     klicken auf <Rücktrag>.\n"+
                        "     Berichtigungen für Vormonate erfolgen mit <Rückrechnung>.\n\n"+
                        " 2. Wechsel des Lohnbuchhaltungprogramms.\n"+
                        "     Bitte den Dialog <Vortragswerte> beachten.\n\n"+
                        " Arbeitnehmer anlegen?\n   Ja   - Arbeitnehmer wird angelegt ?\n  Nein - Arbeitnehmer wird angelegt ?\n", "Kontrollfrage zum Eintrittsdatum", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    this.monat.personen.loeschen(person.key);
                    return;
                }
                person.an.monat = this.monat.monat;
                person.an.jahr = this.monat.jahr;
                person.name = nameeinlesedialog.name;
				person.nr = nameeinlesedialog.nr;
                person.an.eintritt = nameeinlesedialog.eintritt;
                // Gender values 0 and 1 both set maennlich to true. Any other value sets it to
                // false.
                if (nameeinlesedialog.geschlecht == 0 || nameeinlesedialog.geschlecht == 1)
                {
                    person.maennlich = true;
                }
                else
                {
                    person.maennlich = false;
                }
                person.an.aekv = einlesedialog.kvgrenze;
                person.an.aerv = einlesedialog.rvgrenze;
                person.an.bundesland = renverio.fst.bundesland;
                // An exception while copying the company accident tariff is ignored, and creation
                // continues without those values.
                try
                {
                    person.an.uvtarif1 = renverio.fst.uvTarif;
                    person.an.uvprz1 = 100;
                }
                catch
                { }

                if (renverio.cert && person != null)
                {

                    if (person.nr == "")
                    {
                        System.Windows.Forms.MessageBox.Show("Es wurde keine Personalnummer vergeben.\n\nNeuanlage nur mit Personalnummer möglich.");
                        // The incomplete record is removed from the month before returning.
                        this.monat.personen.loeschen(person.key);
                        return;
                    }
                    // Compares the number against the months from newest to oldest, the new record
                    // itself aside. The loop
                    // stops at the first month whose year is more than one year before the year of
                    // the last month. It never reaches indexes 0 and 1.
                    for (int im = renverio.monate.Count - 1; im > 1; im--)
                    {
                        if (renverio.monate[im].jahr < renverio.monate.letzter.jahr - 1) { break; }
                        foreach (string pkey in renverio.monate[im].personen.Keys)
                        {
                            p = renverio.monate[im].personen[pkey];
                            if (p != person && p.nr == person.nr)
                            {
                                System.Windows.Forms.MessageBox.Show("Die Personalnummer: " + person.nr + "\nist vorhanden oder wurde innerhalb der letzten.\nzwei Jahre verwendet.\n\nBitte eine andere Personalnummer vergeben.");
                                this.monat.personen.loeschen(person.key);
                                return;
                            }
                        }
                    }
                }

                // Default only sets the flags and the pgs value. The other branches also set fixed
                // group codes, tax class, first pay item and insurer codes. A vor value that
                // matches no branch leaves the record as neu created it.
                if (nameeinlesedialog.vor == NameNeu.Vor.Default)
                {
                    person.an.pgs = 0;
                    person.an.check_iu = true;
                    person.an.check_u1 = true;
                    person.an.check_u2 = true;
                    person.an.gleitzone = SyroZa.An.Gleitzone.keine;
                }

                else if (nameeinlesedialog.vor == NameNeu.Vor.Angestellter)
                {
                    person.an.check_iu = true;
                    person.an.check_u1 = true;
                    person.an.check_u2 = true;
                    person.an.gleitzone = SyroZa.An.Gleitzone.keine;
                    person.an.bgs = "1111";
                    person.an.pgs = 101;
                    person.an.bezuege[0].betrag = 100000;
                    person.an.bezuege[0].lohnart = 1;
                    person.an.kkasse = "42938966";
                    person.an.umlagekasse = "42938966";
                    // Copies umlagestufe from the first person in this month with the same kkasse.
                    // The new record is already in monat.personen and already carries that kkasse,
                    // so it can match itself and keep its own value.
                    foreach (String kk in monat.personen.Keys)
                    {
                        Person px = monat.personen[kk];
                        if (px.an.kkasse != null && px.an.kkasse == person.an.kkasse)
                        {
                            person.an.umlagestufe = px.an.umlagestufe; break;
                        }
                    }

                }
                else if (nameeinlesedialog.vor == NameNeu.Vor.Minijob || nameeinlesedialog.vor == NameNeu.Vor.Minijoblstk)
                {
                    person.an.bgs = "6500";
                    person.an.pgs = 109;
                    // Minijob and Minijoblstk share every preset except the tax class: 7 for
                    // Minijob, 1 for Minijoblstk.
                    if (nameeinlesedialog.vor == NameNeu.Vor.Minijob)
                    {
                        person.an.stkl = 7;
                    }
                    else
                    {
                        person.an.stkl = 1;
                    }
                    person.an.check_u1 = true;
                    person.an.check_u2 = true;
                    person.an.check_iu = true;
                    person.an.bezuege[0].betrag = 40000;
                    person.an.bezuege[0].lohnart = 2;
                    person.an.kkasse = "98000006";
                    person.an.umlagekasse = "98000006";
                    foreach (String kk in monat.personen.Keys)
                    {
                        Person px = monat.personen[kk];
                        if (px.an.kkasse != null && px.an.kkasse == person.an.kkasse)
                        {
                            person.an.umlagestufe = px.an.umlagestufe; break;
                        }
                    }

                }
                else if (nameeinlesedialog.vor == NameNeu.Vor.MinijobRV)
                {
                    person.an.bgs = "6100";
                    person.an.pgs = 109;
                    person.an.stkl = 7;
                    person.an.check_u1 = true;
                    person.an.check_u2 = true;
                    person.an.check_iu = true;
                    person.an.bezuege[0].betrag = 40000;
                    person.an.bezuege[0].lohnart = 2;
                    person.an.kkasse = "98000006";
                    person.an.umlagekasse = "98000006";
                    // MinijobRV differs from Minijob only in group code 6100 and this flag.
                    person.an.rveigenanteil = true;
                    foreach (String kk in monat.personen.Keys)
                    {
                        Person px = monat.personen[kk];
                        if (px.an.kkasse != null && px.an.kkasse == person.an.kkasse)
                        {
                            person.an.umlagestufe = px.an.umlagestufe; break;
                        }
                    }
                }
                else if (nameeinlesedialog.vor == NameNeu.Vor.Lehrling)
                    {
                    // The apprentice preset uses the same bgs value as Angestellter, a different
                    // pgs value, tax class 1 and a smaller first pay amount.
                    person.an.bgs = "1111";
                    person.an.pgs = 102;
                    person.an.stkl = 1;
                    person.an.check_u1 = true;
                    person.an.check_u2 = true;
                    person.an.check_iu = true;
                    person.an.bezuege[0].betrag = 32500;
                    person.an.bezuege[0].lohnart = 1;

                    person.an.kkasse = "15035218";
                    person.an.umlagekasse = "15035218";
                    foreach (String kk in monat.personen.Keys)
                    {
                        Person px = monat.personen[kk];
                        if (px.an.kkasse != null && px.an.kkasse == person.an.kkasse)
                        {
                            person.an.umlagestufe = px.an.umlagestufe; break;
                        }
                    }

                }

                // displayedKey is set to the new key after selecting it in the list.
                int pindex = Person.Items.Add(person);
                Person.SelectedIndex = pindex;
                this.displayedKey = person.key;


            }

        }
        #endregion

        #region Dialog Löschen




        /// <summary>
        /// Deletes the selected person after a Yes/No confirmation, but only if one of the
        /// deletability conditions below holds against the last month of renverio.monate.
        /// </summary>
        private void Loeschen_Click(object sender, System.EventArgs e)
        {
            int pindex = Person.SelectedIndex;
            SyroZa.Person p;
            bool zuloeschen = false;

            // With nothing selected, SelectedIndex is -1 and the click does nothing.
            if (pindex >= 0)
            {
                p  = (SyroZa.Person)Person.SelectedItem;
                if (p == null) { return; }
		
						// All date comparisons below use the last month, not monat.
						Monat akt = renverio.monate.letzter;
		
						// akt was just read from renverio.monate.letzter, so the first part of this
						// test is always true.
						if (akt == renverio.monate.letzter && p.an.eintritt.Year == akt.jahr && p.an.eintritt.Month == akt.monat)
                {
										zuloeschen = true;
								}
								// If the person's key is missing from the last month, or the
								// lookup throws, the person counts as deletable.
								Person vp = null;
								try {
										vp = renverio.monate[renverio.monate.Count - 1].personen[p.key];
										if (vp == null) { zuloeschen = true; }
								} catch {
										zuloeschen = true;
								}
		
								// The exit-date branch needs vp. Otherwise an empty list name
								// still allows deletion, and anything else not already deletable
								// returns with the hint.
								if (p.an.austritt > p.an.eintritt && vp != null) {
										// An exit date in a month before akt allows deletion. An
										// exit in akt itself or later does not, and in that case
										// no hint is shown either.
										if (p.an.austritt.Year < akt.jahr || (p.an.austritt.Year == akt.jahr && p.an.austritt.Month < akt.monat)) {
												zuloeschen = true;
										}
								} else if (p.listname == "") {
										zuloeschen = true;
								} else if (!zuloeschen) {

                        System.Windows.Forms.MessageBox.Show(
                        "Fehler: Es ist kein Austrittsdatum im Vormonat einge-\n" +
                        "tragen. AN kann nicht ab diesem Monat gelöscht werden.\n\n" +
                        "Lösung: Austrittsdatum eintragen und im Folgemonat\n" +
                        "löschen.");
						return;
				}

				// The name is taken from ToString() and replaced by a fixed text when it is empty.
				if (zuloeschen == true)
                {
                    string name = p.ToString();
                    if (name == "")
                    {
                        name = "ohne Listenname";
                    }
                    // Button2 (No) is the default button, so pressing Enter does not delete.
                    if (System.Windows.Forms.MessageBox.Show("Person \"" + name + "\" löschen?", "Löschen bestätigen", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Person.Items.Remove(p);
                        this.monat.personen.loeschen(p.key);
								        // After removal Count is at least the old index. For
								        // example, deleting index 2 of 5 items leaves Count 4, so
								        // pindex becomes 3 and the last entry is selected. An
								        // empty list gives -1, which clears the selection.
								        if (Person.Items.Count >= pindex) pindex = Person.Items.Count - 1;
                        Person.SelectedIndex = pindex;
                    }
                }
            }


        }

        #endregion
        #region Personalwechsel Eintrittsdatum

        /// <summary>
        /// Returns its argument as is. The entry date from the dialog passes through unchanged.
        /// </summary>
        private static DateTime GetEintritt(DateTime dlgeintritt)
        {

            DateTime RC = dlgeintritt;

            return RC;

        }

        #endregion Personalwechsel Eintrittsdatum

        #region Umbenennen Dialog

        /// <summary>
        /// Renames the selected person through the NameUmbenennen dialog. Name, list name and
        /// number are all taken from the dialog when it is confirmed with OK.
        /// </summary>
        private void Umbenennen_Click(object sender, System.EventArgs e)
        {
            if (renverio == null) { return; }
            SyroZa.Person an = (SyroZa.Person)Person.SelectedItem;
            if (an == null) { return; }

            // The dialog starts with the current name and number, so the person can keep either
            // one.
            NameUmbenennen dlg = new NameUmbenennen(renverio, an.name, an.nr, "Person umbenennen", "Alter Name:", "Neuer Name:");
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                an.name = dlg.name;
                an.listname = dlg.name;
                an.nr = dlg.nr;
                // Clearing and re-adding every person of the month makes the list show the changed
                // name. Only the entry with the renamed key is selected again.
                Person.Items.Clear();
                foreach (string key in monat.personen.Keys)
                {
                    int pindex = Person.Items.Add(monat.personen[key]);
                    if (key == an.key)
                    {
                        Person.SelectedIndex = pindex;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Disables the insurance, tax and pay-group inputs, together with the New, Delete, Copy
        /// and Rename buttons. Nothing in this method enables them again.
        /// </summary>
        private void FelderPassiv()
        {
            cKV.Enabled = false;
            cRV.Enabled = false;
            cAV.Enabled = false;
            cPV.Enabled = false;
            persGruppe.Enabled = false;
            u1.Enabled = false;
            u2.Enabled = false;
            U1Stufe.Enabled = false;
            Gleitzone.Enabled = false;
            erhoehtePv.Enabled = false;
            kkButton.Enabled = false;
            ukButton.Enabled = false;
            this.Vsw.Enabled = false;
            Stkl.Enabled = false;
            Kifb.Enabled = false;
            FreibLstk.Enabled = false;
            FreibJahr.Enabled = false;
            Hinzu.Enabled = false;
            Religion.Enabled = false;
            ReligionEhegatte.Enabled = false;
            VersorgFb.Enabled = false;
            TabelleB.Enabled = false;
            Neu.Enabled = false;
            Loeschen.Enabled = false;
            Kopieren.Enabled = false;
            Umbenennen.Enabled = false;

        }
    }
}
