/*
 * Copies the edit fields of the person dialog back into the displayed person and into that
 * person's record for the current month, `p.an`, checking and adjusting values along the way. The
 * person is looked up in `monat.personen` by `displayedKey`. Fields are then written in this
 * order: name and address, insurance numbers, contribution keys, tax data, accident-insurance
 * shares, entry and exit dates, absence periods, vacation and regional settings. Where input is
 * inconsistent, the code usually shows a MessageBox, stores a corrected value and writes that
 * correction back into the control, so the dialog shows what was saved. In certified mode
 * (`renverio.cert`), absence changes are carried into following months through
 * `renverio.monate.folgemonatPerson`, `newAn`/`removeAn` and fresh `Berechnung` objects. Later
 * steps read values that earlier steps set, such as `bgs`, `a.pgs`, `a.eintritt` and `a.austritt`,
 * so changing the order changes the stored result.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SyroZa;
using BC;

namespace Renverio
{
    public partial class Personen : Form
    {
        #region Funktionen
        /// <summary>
        /// Has side effects throughout: it mutates `p`, `p.an` and several dialog controls, and it
        /// can show many message boxes during one save. Nothing is returned; every result is left
        /// in the person object and its records.
        /// </summary>
        private void datenAusDialog()
        {
            // Reused as a scratch date for parsed re-entry, entry and exit dates and for the first
            // day of the billing month.
            System.DateTime d;

            // Without a displayed key, or when the lookup yields null, the method returns before
            // touching anything.
            if (displayedKey == null) return;
            Person p = monat.personen[displayedKey];
            if (p == null) return;

            // Only when birthday and birthplace are filled but the birth name is empty. The
            // fallback reads `p.anschrift.name1` as stored before this save, because the surname
            // from `Name1` is copied only further down.
            if (Geburtstag.Text != "" && GebOrt.Text != "" && GebName.Text == "")
            {
                GebName.Text = p.anschrift.name1;
                MessageBox.Show("Verwende aktuellen Namen als Geburtsnamen", "Kein Geburtsname angegeben", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Bank fields go through `bankDatenAusDialog` with the same person before the other
            // fields are copied.
            bankDatenAusDialog(p);

            // `a` refers to the same object as `p.an`, so every write through `a` changes the
            // person's record for the current month. `j` later holds the first interruption day.
            An a = p.an;
            long j;

            // `vorsatz`, `zusatz` and `titel` are stored as typed, while the other name and
            // address fields are trimmed.
            p.anschrift.vorsatz = this.vorsatz.Text;
            p.anschrift.zusatz = this.zusatz.Text;
            p.anschrift.titel = this.titel.Text;
            p.anschrift.vorname = Vorname.Text.Trim();
            p.anschrift.name1 = Name1.Text.Trim();
            p.anschrift.strasse = Strasse.Text.Trim();
            p.anschrift.plz = Plz.Text.Trim();
            p.anschrift.ort = Ort.Text.Trim();
            p.anschrift.adresszusatz = Adresszusatz.Text.Trim();
            p.gebort = GebOrt.Text.Trim();
            p.gebland = GebLand.Text.Trim();
            p.gebname = GebName.Text.Trim();
            p.gebvorsatz = GebVorsatz.Text.Trim();
            p.gebzusatz = GebZusatz.Text.Trim();

            p.euvs = Euvsnr.Text.Trim();
            p.rvsnr = Rvsnr.Text.Trim();
            // An empty result means the number passed the check. A non-empty text only produces a
            // warning; `p.rvsnr` keeps the entered value either way.
            string s = SyroZa.Pruefroutinen.CheckRentenversicherungsnummer(p.rvsnr);
            if (s.Length > 0)
            {
                System.Windows.Forms.MessageBox.Show("RV-Nummer kann nicht erfolgreich geprüft werden:\r\n" + s + "\r\nBitte korrigieren.", "Prüfung RV-Nummer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            p.IdNr = PIdNr.Text.Trim();

            p.an.gleitzone2013 = Gl2013.Checked;
            
            StringBuilder svu = new StringBuilder(((svSchluessel.Text) + "0000").Substring(0, 4));
            for (int i = 0; i < 4; i++) if (svu[i] < '0' || svu[i] > '6')
                    if (i != 0 || (svu[i] != '6' && svu[i] != '9')) svu[i] = '0';

            // Holds one character each for the KV, RV, AV and PV fields. A field whose text is not
            // exactly one character contributes a space, so `bgs` always has four characters and
            // the index reads at the end of the method stay in range. Example: KV "1", RV empty,
            // AV "1", PV "1" give "1 11".
            string bgs = "";
            bgs += cKV.Text.Length == 1 ? cKV.Text : " ";
            bgs += cRV.Text.Length == 1 ? cRV.Text : " ";
            bgs += cAV.Text.Length == 1 ? cAV.Text : " ";
            bgs += cPV.Text.Length == 1 ? cPV.Text : " ";

            // Only the text before the first space is kept, so "A B" is stored as "A". Text
            // without a space is stored unchanged.
            a.kkasse = Kkasse.Text;
            if (a.kkasse.Contains(" ")) a.kkasse = a.kkasse.Split(' ')[0];

            // Same handling as for the health fund: the text is cut at the first space.
            a.umlagekasse = Umlagekasse.Text;
            if (a.umlagekasse.Contains(" ")) a.umlagekasse = a.umlagekasse.Split(' ')[0];

            // Only text longer than three characters is stored. Shorter or empty text leaves any
            // existing `p.vsw` untouched rather than clearing it. `p.vsw` is created the first
            // time it is needed.
            if (Versorgungswerk.Text.Length > 3)
            {
                if (p.vsw == null) p.vsw = new Person.Vsw();
                p.vsw.bn = Versorgungswerk.Text;
            }

            // Index 0 counts as no group and stores 0. For any other entry, the first three
            // characters of the item text are converted to an integer. `Substring` throws on an
            // item shorter than three characters, and `Convert.ToInt32` throws on non-digits.
            if (persGruppe.SelectedIndex > 0)
                a.pgs = Convert.ToInt32(persGruppe.SelectedItem.ToString().Substring(0, 3));
            else a.pgs = 0;

            a.bgs = bgs;
            a.check_u1 = u1.Checked;
            a.check_u2 = u2.Checked;
            // The stored flag is the inverse of the `iu` checkbox.
            a.check_iu = !iu.Checked;
            a.eltern = erhoehtePv.Checked;
            a.kinder_pv = kinder_pv.SelectedIndex;
            a.gleitzone = (An.Gleitzone)Gleitzone.SelectedIndex;
            // `umlagestufe` and, further down, `stkl` are stored as `SelectedIndex + 1`, so the
            // first entry becomes 1 and no selection (-1) becomes 0.
            a.umlagestufe = U1Stufe.SelectedIndex + 1;

            // RV-Eigenanteil ab Juli 2019 nicht mehr zulässig
            if (((a.jahr > 2019) || ((a.jahr == 2019) && (a.monat > 6)))) {
                if (RvEigenanteil.Checked) {
                    MessageBox.Show("Verzicht auf Gleitzonenanwendung in der Rentenversicherung ist\n" +
                                    "ab Juli 2019 nicht mehr möglich. Die Rentenversicherungsansprüche\n" +
                                    "entstehen für alle ab 2019 aus dem SV-pfl. Bruttolohn.\n\n" +
                                    "Das Feld 'Verz. GZ (RV)' wird deaktiviert."
                                     );
                } 
                a.rveigenanteil = false;
            }
            else
                a.rveigenanteil = RvEigenanteil.Checked;

            a.religion = (An.Religion)An.ReligionFromIndex(Religion.SelectedIndex);
            a.religionEhegatte = (An.Religion)An.ReligionFromIndex(ReligionEhegatte.SelectedIndex);

            a.tabelleB = TabelleB.Checked;
            a.no_lstja = noLStJA.Checked;
            a.stkl = Stkl.SelectedIndex + 1;
            // Only the last three digits of the entered amount are kept. A last digit other than 0
            // or 5 is rounded down to a multiple of 5. Examples: 1234 → 234 → 230, 237 → 235, 1050
            // → 50.
            long k = StrFn.CurrencyInt(Kifb.Text);
            int ki = (int)(k % 1000);
            if (ki % 10 != 0 && ki % 10 != 5) ki = ki / 5 * 5;
            a.kifb = ki;

            a.fb = StrFn.CurrencyInt(FreibLstk.Text);
            a.fb_jahr = StrFn.CurrencyInt(FreibJahr.Text);
            a.hinzu = StrFn.CurrencyInt(Hinzu.Text);
            a.versorgFb = StrFn.CurrencyInt(VersorgFb.Text);
            a.arbeitsstunden = StrFn.CurrencyInt(Arbeitsstunden.Text);
            // When `mehrfachSV` is above 100 and `mehrfach_pgs` is not 109, `mehrfach` is forced
            // true whatever the checkbox says. The value decided here also controls the pre-2010
            // branch further down.
            if (a.mehrfachSV > 100 && a.mehrfach_pgs != 109) a.mehrfach = true;
            else a.mehrfach = mehrfach.Checked;
            a.uvtarif1 = UVtarif1.Text;
            a.uvtarif2 = UVtarif2.Text;
            a.uvtarif3 = UVtarif3.Text;
            a.uvtarif4 = UVtarif4.Text;
            a.uvprz1 = StrFn.CurrencyInt(UVprz1.Text);
            a.uvprz2 = StrFn.CurrencyInt(UVprz2.Text);
            a.uvprz3 = StrFn.CurrencyInt(UVprz3.Text);
            a.uvprz4 = StrFn.CurrencyInt(UVprz4.Text);
            a.uvbn2 = UVBN2.Text;
            a.uvbn3 = UVBN3.Text;
            a.uvbn4 = UVBN4.Text;
            // An empty first tariff or a zero first share discards all four tariff/share pairs.
            // The text boxes are not cleared in this case.
            if (a.uvtarif1 == "" || a.uvprz1 == 0)
            {
                a.uvtarif1 = a.uvtarif2 = a.uvtarif3 = a.uvtarif4 = "";
                a.uvprz1 = a.uvprz2 = a.uvprz3 = a.uvprz4 = 0;
            }
            else
            {
                if (a.uvtarif2 == "") { a.uvtarif2 = ""; a.uvprz2 = 0; }
                // A sum from 91 to 109 is made exact by changing the first share. Example:
                // 60+30+5+0 = 95 sets `uvprz1` to 100−35 = 65 and writes 65 into the box. A sum of
                // 90 or less, or 110 or more, is not adjusted and is cleared by the check below.
                if (a.uvprz1 + a.uvprz2 + a.uvprz3 + a.uvprz4 != 100)
                    if (a.uvprz1 + a.uvprz2 + a.uvprz3 + a.uvprz4 > 90 && a.uvprz1 + a.uvprz2 + a.uvprz3 + a.uvprz4 < 110)
                    {
                        a.uvprz1 = 100 - a.uvprz2 - a.uvprz3 - a.uvprz4;
                        UVprz1.Text = a.uvprz1.ToString();
                        messageP("Stammdaten <Sonstiges>, UV Gefahrtarif: Summe der Prozente muss 100 ergeben.\nProzentangaben wurden entsprechend geändert. Bitte kontrollieren");
                    }
                // Reached with a wrong sum only when the sum lay outside 91–109. Example: 50+30 =
                // 80 clears every tariff and share, both stored and on screen.
                if (a.uvprz1 + a.uvprz2 + a.uvprz3 + a.uvprz4 != 100)
                {
                    messageP("Stammdaten <Sonstiges>, UV Gefahrtarif: Summe der Prozente muss 100 ergeben.\nProzentangaben wurden gelöscht.");
                    a.uvtarif1 = a.uvtarif2 = a.uvtarif3 = a.uvtarif4 = "";
                    a.uvprz1 = a.uvprz2 = a.uvprz3 = a.uvprz4 = 0;
                    UVprz1.Text = UVprz2.Text = UVprz3.Text = UVprz4.Text = UVtarif1.Text = UVtarif2.Text = UVtarif3.Text = UVtarif4.Text = "";
                }
            }

            // The limits from `ProgrammDaten` for this `renverio` and `monat` are the defaults for
            // `aekv`/`aerv`. The multi-employment rules below may override them.
            ProgrammDaten prog = new ProgrammDaten(renverio, monat);
            a.aekv = prog.kvgrenze;
            a.aerv = prog.rvgrenze;

            // `a.rechtskreisAbw` is read here before the regional block near the end sets it
            // again, so a change of the deviating state affects this limit only from the next
            // save.
            if (renverio.cert && a.rechtskreisAbw) a.aerv = prog.rvgrenzeAbw;

            // Before 2010, multiple employment takes both limits directly from the `Aerv`/`Aekv`
            // text boxes.
            if (a.mehrfach && monat.jahr < 2010)
            {
                a.aerv = StrFn.CurrencyInt(Aerv.Text);
                a.aekv = StrFn.CurrencyInt(Aekv.Text);
            }

            // From 2010, each limit is prorated as `svp × limit / (svp + mehrfachSV −
            // mehrfachEGA)` and rounded to the nearest 100 by `(x+50)/100*100`. Example: svp
            // 100000, limit 500000, other pay 200000 gives 166666, rounded to 166700. Each branch
            // runs only when its `mehrfach_bgs` character is neither a space nor '\0'.
            if (monat.jahr >= 2010)
            {
                try
                {
                    if (a.mehrfachSV > 0 && a.mehrfach_bgs[0] != ' ' && a.mehrfach_bgs[0] != 0)
                    {
                        a.aekv = (a.svp * prog.kvgrenze) / (a.svp + (a.mehrfachSV - a.mehrfachEGA));
                        a.aekv = (a.aekv + 50) / 100 * 100;
                    }
                    if (a.mehrfachSV > 0 && a.mehrfach_bgs[1] != ' ' && a.mehrfach_bgs[1] != 0)
                    {
                        a.aerv = (a.svp * prog.rvgrenze) / (a.svp + (a.mehrfachSV - a.mehrfachEGA));
                        a.aerv = (a.aerv + 50) / 100 * 100;
                    }
                }
                catch (Exception ex)
                {
                    // Catches, among other things, a zero denominator or a too-short
                    // `mehrfach_bgs`. A limit assigned before the exception keeps its new value;
                    // the other keeps the default.
                    MessageBox.Show("Beim Einlesen der Mehrfachbeschäftigung ist ein Fehler aufgetreten: " + ex.ToString());
                }
            }

            // Any exception while parsing the birthday stores 1 January of year 1 instead.
            try
            {
                p.geburtstag = StrFn.convertStringToDateTime(Geburtstag.Text, "dd.MM.yyyy");
            }
            catch
            {
                p.geburtstag = new System.DateTime(1, 1, 1);
            }

            // These receive following-month results in the certified loops below. They are
            // declared here because the loop headers assign `m` and `pe` in their step expression.
            Monat m = null, th = null;
            Person pe = null, the = null;

            // `dA` and `dE` are parsed before anything else. If either parse throws, the empty
            // catch skips the whole entry logic and `a.eintritt` keeps its previous value.
            try
            {
                System.DateTime dA = StrFn.convertStringToDateTime(Austritt.Text, "dd.MM.yyyy");
                System.DateTime dE = StrFn.convertStringToDateTime(Eintritt.Text, "dd.MM.yyyy");

                // An enabled entry field is stored at once. The certified branch below may replace
                // or clear this value.
                if (Eintritt.Enabled)
                {
                    a.eintritt = StrFn.convertStringToDateTime(Eintritt.Text, "dd.MM.yyyy");
                }
                // Re-entry is considered only when the entry field is locked and exit lies after
                // entry. It is accepted only inside the billing month and after the exit. Example
                // with March billing and exit 10.03: re-entry 15.03 is stored, 05.03 is rejected.
                if (EintrittWieder.Text != "" && !Eintritt.Enabled && dA > dE)
                {
                    d = StrFn.convertStringToDateTime(EintrittWieder.Text, "dd.MM.yyyy");
                    if (d.Month == monat.monat && d.Year == monat.jahr && d > dA)
                        a.eintritt = d;
                    else MessageBox.Show("Wiedereintrittsdatum muss sich im lfd. Abrechnungszeitraum\n" +
                                          "befinden und muss größer als das Austrittsdatum sein.\nWiedereintrittsdatum wird nicht gespeichert.");
                }
                else
                {
                    d = StrFn.convertStringToDateTime(Eintritt.Text, "dd.MM.yyyy");
                    // In certified mode, an entry inside the billing month is stored. An earlier
                    // or later real date (year above 1000) is checked against the previous month.
                    // Outside certified mode, any parsed date is stored.
                    if (renverio.cert)
                    {
                        if (Eintritt.Enabled)
                        {
                            if (d.Month == monat.monat && d.Year == monat.jahr)
                                a.eintritt = d;
                            else if (Eintritt.Enabled && d.Year > 1000)
                            {
                                // Prüfe, ob die Person bereits in einem Vormonat vorhanden ist
                                Monat vm;
                                Person vp;
                                // `vp` stays null when the person has no previous month. In that
                                // case the date stored earlier from the enabled field is kept.
                                this.renverio.monate.vormonatPerson(monat, p, out vm, out vp);
                                if (vp != null)
                                {
                                    MessageBox.Show("Eintrittsdatum muss im lfd. Abrechnungszeitraum liegen.\n" + "Eintrittsdatum wird gelöscht.");
                                    // In certified mode an entry date outside the current month is
                                    // cleared when the person already exists in an earlier month,
                                    // and the restore below keeps it cleared.
                                    a.eintritt = StrFn.convertStringToDateTime("01.01.0001", "dd.MM.yyyy");
                                    dE = a.eintritt;
                                }
                            }
                        }
                    }
                    else
                        a.eintritt = d;
                }
                // A re-entry on or before the exit resets `a.eintritt` to `dE`. The message
                // appears only for years after 2000, so a placeholder date resets silently. A
                // parse exception here leaves the entry as set above.
                d = StrFn.convertStringToDateTime(EintrittWieder.Text, "dd.MM.yyyy");
                if (d <= dA)
                {
                    if (d.Year > 2000)
                        MessageBox.Show("Wiedereintritt muss grösser als Austritt sein.\nWiedereintritt wird nicht gespeichert.");
                    a.eintritt = dE;
                }
            }
            catch { };

            // Exit handling follows the same pattern. Any exception ends the block with
            // `a.austritt` as far as it was set.
            try
            {
                // Ab 2005 Wiederaustritt
                if (AustrittWieder.Text != "" && EintrittWieder.Text != "" && !Eintritt.Enabled && !Austritt.Enabled)
                {
                    d = StrFn.convertStringToDateTime(AustrittWieder.Text, "dd.MM.yyyy");
                    if (renverio.cert)
                    {
                        if (d.Month == monat.monat && d.Year == monat.jahr && a.eintritt < d) 
                            a.austritt = d;
                        else MessageBox.Show("Wiederaustrittsdatum muss sich im Abrechungszeitraum befinden.\n" +
                                              "befinden und muss grösser als Wiedereintrittsdatum sein.\nWiedereintritt wird gelöscht.");
                    }
                }
                else
                {
                    // Austrittsdatum
                    d = StrFn.convertStringToDateTime(Austritt.Text, "dd.MM.yyyy");
                    // A certified exit is stored when its month is the billing month or later in
                    // the same year and it lies after entry. Later checks in this branch can
                    // replace or clear it.
                    if (renverio.cert)
                    {
                        if (Austritt.Enabled)
                        {
                            if (d.Month >= monat.monat && d.Year == monat.jahr && d > a.eintritt)
                                a.austritt = d;
                        }
                        // An enabled exit from before 2000 is cleared by parsing the all-zero date
                        // text, as elsewhere in this method.
                        if (Austritt.Enabled)
                        if (d.Year < 2000)
                        {
                            string zeit = "00.00.0000";
                            a.austritt = StrFn.convertStringToDateTime(zeit, "dd.MM.yyyy");
                        }

                        // When the re-exit is not after the typed exit and that exit lies after
                        // entry, the typed exit is stored again. This happens even if the exit
                        // field is disabled.
                        d = StrFn.convertStringToDateTime(AustrittWieder.Text, "dd.MM.yyyy");
                        System.DateTime dAust = StrFn.convertStringToDateTime(Austritt.Text, "dd.MM.yyyy");
                        if (d <= dAust && dAust > a.eintritt)
                        {
                            a.austritt = dAust;
                        }
                        // An enabled exit outside the billing month is cleared with a message.
                        // Example with March billing: exit 15.04 passes the month ≥ check above
                        // but is cleared here.
                        if (Austritt.Enabled)
                        if (a.austritt.Year > 1950 && (a.austritt.Year != monat.jahr || a.austritt.Month != monat.monat))
                        {
                            string zeit = "00.00.0000";
                            MessageBox.Show("Austrittsdatum muss im lfd. Abrechnungszeitraum liegen.\n" + "Austrittsdatum wird gelöscht.");
                            a.austritt = StrFn.convertStringToDateTime(zeit, "dd.MM.yyyy");
                        }
                    }
                    else
                        a.austritt = StrFn.convertStringToDateTime(Austritt.Text, "dd.MM.yyyy");
                }
            }
            catch { };

            // This branch handles three start/end pairs given as day numbers within the billing
            // month. Year 1000 serves as the "no date" value, and reason 0 means none.
            if (monat.jahr >= 2011 || renverio.cert)
            {
                a.unterbr = new DateTime(1000, 1, 1);
                a.wiederauf = new DateTime(1000, 1, 1);
                a.unterbrgrund = 0;
                // Clears the first four rows of three in `a.ub`, so `a.ub` must provide at least
                // that many.
                for (int i = 0; i < 4; i++) for (int n = 0; n < 3; n++) a.ub[i][n] = 0;

                //Unterbrechung
                j = StrFn.val(Unterbr.Text.Trim().ToString());

                //Unterbrechung 2
                long jW2 = StrFn.val(Unterbr2.Text.Trim().ToString());

                //Unterbrechung 3
                long jW3 = StrFn.val(Unterbr3.Text.Trim().ToString());

                //Wiederaufnahme
                long wJ = StrFn.val(Wiederauf.Text.Trim().ToString());

                //Wiederaufnahme2
                long wJ2 = StrFn.val(Wiederauf2.Text.Trim().ToString());

                //Wiederaufnahme3
                long wJ3 = StrFn.val(Wiederauf3.Text.Trim().ToString());

                //letzter Tag d. Monat
                d = new DateTime(monat.jahr, monat.monat, 1);
                // Last day of the billing month: first of the month plus one month minus one day.
                // Example: February 2024 gives 29.
                System.DateTime dneu = d.AddMonths(1);
                dneu = dneu.AddDays(-1);
                long letzterTag = dneu.Day;

                // This is one else-if chain, so only the first rule that fails is applied per
                // save. Each rule clears its own boxes and zeroes the matching variables before
                // the values are stored below.
                if (j > letzterTag || wJ > letzterTag || jW2 > letzterTag || wJ2 > letzterTag || jW3 > letzterTag || wJ3 > letzterTag)
                {
                    messageP("Stammdaten (Fehlzeiten): Fehlzeittag größer " + "Anzahl Tage im Monat, Fehlzeittage werden gelöscht.");
                    Wiederauf.Text = "";
                    Wiederauf2.Text = "";
                    Wiederauf3.Text = "";
                    Unterbr.Text = "";
                    Unterbr2.Text = "";
                    Unterbr3.Text = "";
                    jW3 = wJ3 = wJ2 = jW2 = wJ = j = 0;
                }
                else if (j == 0 && wJ > 0 && UnterbrVmGrund.Text.Trim() == "")
                {
                    messageP("Stammdaten (Fehlzeiten): Letzter Fehltag ohne Unterbrechung im Monat oder Vormonat.");
                    Wiederauf.Text = "";
                    Wiederauf2.Text = "";
                    Unterbr2.Text = "";
                    wJ2 = jW2 = wJ = 0;
                }
                else if (j > wJ && wJ != 0)
                {
                    messageP("Stammdaten (Fehlzeiten): Erster Fehltag größer letzter Fehltag.");
                    Wiederauf.Text = "";
                    Wiederauf2.Text = "";
                    Unterbr2.Text = "";
                    wJ2 = jW2 = wJ = 0;
                }

                else if (wJ > jW2 && jW2 != 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 2. Zeitraum größer 1. Zeitraum.");
                    Unterbr2.Text = "";
                    Wiederauf2.Text = "";
                    jW2 = wJ2 = 0;
                }
                else if (jW2 > wJ2 && wJ2 != 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 2. Zeitraum größer 1. Zeitraum.");
                    Unterbr2.Text = "";
                    Wiederauf2.Text = "";
                    jW2 = wJ2 = 0;
                }
                else if (wJ2 > jW3 && jW3 != 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 3. Zeitraum größer 1. Zeitraum.");
                    Unterbr3.Text = "";
                    Wiederauf3.Text = "";
                    jW3 = wJ3 = 0;
                }
                else if (jW3 > wJ3 && wJ3 != 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 3. Zeitraum größer 1. Zeitraum.");
                    Unterbr3.Text = "";
                    Wiederauf3.Text = "";
                    jW3 = wJ3 = 0;
                }
                else if (jW2 > 0 && wJ == 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 2. Zeitraum Beginn ohne Ende 1. Zeitraum");
                    Unterbr2.Text = "";
                    jW2 = 0;
                }
                else if (wJ2 > 0 && jW2 == 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 2. Zeitraum Ende ohne Beginn");
                    Wiederauf2.Text = "";
                    wJ2 = 0;
                }
                else if (jW3 > 0 && wJ2 == 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 3. Zeitraum Beginn ohne Ende 2. Zeitraum");
                    Wiederauf2.Text = Unterbr3.Text = "";
                    jW3 = wJ2 = 0;
                }
                else if (wJ3 > 0 && jW3 == 0)
                {
                    messageP("Stammdaten (Fehlzeiten): 3. Zeitraum Ende ohne Beginn");
                    Wiederauf3.Text = Unterbr3.Text = "";
                    jW3 = wJ3 = 0;
                }
                else if (j > 0 && UnterbrVmGrund.Text.Trim() != "")
                {
                    messageP("Stammdaten (Fehlzeiten): Unterbrechung aus Vormonat, letzter Fehltag muss vor Unterbrechung folgen");
                    Unterbr.Text = Unterbr2.Text = Unterbr3.Text = Wiederauf.Text = Wiederauf2.Text = Wiederauf3.Text = "";
                    wJ3 = wJ2 = wJ = jW3 = jW2 = j = 0;
                }
                else if (j > 0 && unterbrgrund.SelectedIndex == 0)
                {
                    messageP("Stammdaten (Fehlzeiten) 1. Zeitraum Unterbrechungsgrund fehlt");
                    Unterbr.Text = Unterbr2.Text = Unterbr3.Text = Wiederauf.Text = Wiederauf2.Text = Wiederauf3.Text = "";
                    wJ3 = wJ2 = wJ = jW3 = jW2 = j = 0;
                }
                else if (jW2 > 0 && unterbrgrund2.SelectedIndex == 0)
                {
                    messageP("Stammdaten (Fehlzeiten) 2. Zeitraum Unterbrechungsgrund fehlt");
                    Unterbr2.Text = Unterbr3.Text = Wiederauf2.Text = Wiederauf3.Text = "";
                    wJ3 = wJ2 = jW3 = jW2 = 0;
                }
                else if (jW3 > 0 && unterbrgrund3.SelectedIndex == 0)
                {
                    messageP("Stammdaten (Fehlzeiten) 3. Zeitraum Unterbrechungsgrund fehlt");
                    Unterbr3.Text = Wiederauf3.Text = "";
                    jW3 = wJ3 = 0;
                }
                else
                {
                    if ((a.austritt.Year > 2005 && a.austritt.Month <= monat.monat && a.austritt.Year == monat.jahr) ||
                       (a.austritt.Year > 2005 && a.austritt.Year < monat.jahr))
                    {
                        this.renverio.setEndeFZ(a);
                    }

                    //Beginn der Unterbrechung vor dem Eintrittsdatum
                    if (a.eintritt.Year > 1950 && a.eintritt.Month >= monat.monat && a.eintritt.Year == monat.jahr)
                    {
                        int tag = a.eintritt.Day;
                        if (j != 0 && j < tag)
                        {
                            // In rueckrechnung mode the start moves to the entry day, and an end
                            // on or before that day drops the first period. Example with entry on
                            // the 10th: start 5 and end 8 clear both, while start 5 and end 20
                            // become 10–20. Outside this mode every period is cleared with a
                            // message.
                            if (this.rueckrechnung)
                            {
                                Unterbr.Text = tag.ToString();
                                j = tag;
                                if (wJ > 0 && wJ <= tag)
                                {

                                    Wiederauf.Text = "";
                                    wJ = 0;
                                    Unterbr.Text = "";
                                    j = 0;
                                }
                            }
                            else
                            {
                                messageP("Stammdaten (Fehlzeiten) 1. Zeitraum, Beginn der Unterbrechung vor Eintrittsdatum");
                                Unterbr.Text = Wiederauf.Text = Unterbr2.Text = Wiederauf2.Text = Unterbr3.Text = Wiederauf3.Text = "";
                                wJ3 = wJ2 = wJ = jW3 = jW2 = j = 0;
                            }
                        }
                    }
                }

                // The first row of `a.ub` gets start, end and reason. The reason is kept only when
                // a day is set or `getUnterbrechung` reports a positive `vmMonat` for this person.
                a.unterbrgrund = unterbrgrund.SelectedIndex;
                a.ub[0][0] = (int)j;
                a.ub[0][1] = (int)wJ;
                System.DateTime dat0 = new System.DateTime(1, 1, 1);
                d = dat0;
                int uGrund = 0, vmMonat = 0;
                if (renverio.getUnterbrechung(monat, p, ref d, ref vmMonat, ref dat0, ref dat0, ref dat0)) uGrund = vmMonat;

                if (j > 0 || wJ > 0 || uGrund > 0) a.ub[0][2] = unterbrgrund.SelectedIndex;
                a.ub[1][0] = (int)jW2;
                a.ub[1][1] = (int)wJ2;
                if (jW2 > 0 || wJ2 > 0)
                {
                    a.ub[1][2] = unterbrgrund2.SelectedIndex;
                }
                a.ub[2][0] = (int)jW3;
                a.ub[2][1] = (int)wJ3;
                if (jW3 > 0 || wJ3 > 0)
                {
                    a.ub[2][2] = (int)unterbrgrund3.SelectedIndex;
                }
                // `setUDatum` turns the remaining day texts into `a.unterbr` and `a.wiederauf`.
                // Empty boxes keep the year-1000 value.
                if (Unterbr.Text != "")
                {
                    a.unterbr = setUDatum(Unterbr.Text);
                }
                if (Wiederauf.Text != "")
                {
                    a.wiederauf = this.setUDatum(Wiederauf.Text);
                }
                // An open second period (start without end) supplies `a.unterbrgrund` and
                // `a.unterbr`. If the first period also has a start, `a.wiederauf` goes back to
                // year 1000. A closed second period sets the reason to 0, and an open or closed
                // third period overrides in the same way.
                if (jW2 > 0 && wJ2 == 0)
                {
                    a.unterbrgrund = unterbrgrund2.SelectedIndex;
                    a.unterbr = setUDatum(Unterbr2.Text);
                    if (j > 0)
                    {
                        a.wiederauf = new DateTime(1000, 1, 1);
                    }
                }
                if(jW2 > 0 && wJ2 > 0) { a.unterbrgrund = 0; }
                if (jW3 > 0 && wJ3 == 0)
                {
                    a.unterbrgrund = unterbrgrund3.SelectedIndex;
                    a.unterbr = setUDatum(Unterbr3.Text);
                    if (j > 0)
                    {
                        a.wiederauf = new DateTime(1000, 1, 1);
                    }
                }
                if (jW3 > 0 && wJ3 > 0) { a.unterbrgrund = 0; }


                // Only for an existing person (`Neu` disabled) in certified mode. `SvTage2011`
                // first recomputes the current month's `svtage` from the new absence data.
                if (!this.Neu.Enabled && renverio.cert)
                {
                    int maxGrund = 0;

                    renverio.SvTage2011(monat, ref p);

                    bool fehler = false;
                    Monat m1 = null;
                    Person pe1 = null;
                    // When `svtage` differs from `p.anVor`, each following month whose person has
                    // `svp_sonst` above 30000 and positive `svtage` gets a new record and is
                    // recalculated. If `newAn` worked and `svtage` is unchanged, the new record is
                    // removed again. The walk stops at the first missing month.
                    if (p.anVor.svtage != a.svtage)
                    {
                        m1 = monat;
                        pe1 = p;
                        for (; m1 != null && pe1 != null; m1 = m, pe1 = pe)
                        {
                            fehler = false;
                            this.renverio.monate.folgemonatPerson(m1, pe1, out m, out pe);
                            if (pe != null && m != null)
                            {
                                if (pe.an.svp_sonst > 30000 && pe.an.svtage > 0)
                                {
                                    try
                                    {
                                        pe.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
                                    }
                                    catch
                                    {
                                        // Personen ohne neue Zeitsätze mit altem An-Datensatz iterieren
                                        fehler = true;
                                    }
                                    Berechnung bf = new Berechnung(pe, pe.an, this.renverio, m);
                                    if (!fehler && pe.an.svtage == pe.anVor.svtage) pe.removeAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
                                }
                            }
                        }
                    }

                    // `maxGrund` takes the reason of the last open period, with the third
                    // overriding the second and the second overriding the first. A carried-over
                    // reason with no first end also counts.
                    if (a.unterbrgrundvm > 0 && a.ub[0][1] == 0) maxGrund = a.ub[0][2];
                    if (a.ub[2][0] != 0 && a.ub[2][1] == 0 || a.ub[1][0] != 0 && a.ub[1][1] == 0 || a.ub[0][0] != 0 && a.ub[0][1] == 0 || maxGrund != 0)
                    {
                        m1 = monat;
                        pe1 = p;
                        if (a.ub[0][0] != 0 && a.ub[0][1] == 0) maxGrund = a.ub[0][2];
                        if (a.ub[1][0] != 0 && a.ub[1][1] == 0) maxGrund = a.ub[1][2];
                        if (a.ub[2][0] != 0 && a.ub[2][1] == 0) maxGrund = a.ub[2][2];
                        bool setCorr = false;
                        // `th`/`the` are the directly following month and person. Any correction
                        // is written into their record, not into the month reached by the loop.
                        renverio.monate.folgemonatPerson(m1, pe1, out th, out the);
                        for (; m1 != null && pe1 != null; m1 = m, pe1 = pe)
                        {
                            fehler = false;
                            renverio.monate.folgemonatPerson(m1, pe1, out m, out pe);
                            if (pe == null || m == null) break;
                            string sCorr = "";
                            // Wenn im Folgemonat keine Fehlzeit eingetragen, aber OZ/UZ oder WDL
                            // dann Warnung und korrigiere mit <Hilfseintrag>

                            if (pe.an.ub[0][0] == 0 && pe.an.ub[0][1] != 0)
                            {
                                setCorr = true;
                                try
                                {
                                    pe.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
                                }
                                catch
                                {
                                    // Personen ohne neue Zeitsätze mit altem An-Datensatz iterieren
                                    fehler = true;
                                }
                                Berechnung bf = new Berechnung(pe, pe.an, this.renverio, m);
                                if (fehler || pe.an.svtage != pe.anVor.svtage) break;
                                pe.removeAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);

                                break;
                            }
                            // A new start in the following month, or running pay there (`svp`
                            // minus `svp_sonst` and `slbezug`) with no end, is a conflict.
                            if (pe.an.ub[0][0] != 0)
                            {
                                sCorr = "Konflikt: Fehlzeitbeginn ohne Fehlzeitende\n\n"
                                         + "Im Monat " + m + " ist der Beginn einer Fehlzeit eingetragen.\n"
                                         + "Der eingetragene Fehlzeitbeginn endet folglich nicht.\n"
                                         + "Hilfsweise wird im Folgemonat " + (monat.monat + 1) + " das Ende der Unterbrechung\n"
                                         + "zum 1. des Monats eingetragen.\n"
                                         + "Korrigieren Sie mit <Rückrechnung> diesen Hilfseintrag im Folgemonat.";

                            }
                            else if (pe.an.svp - pe.an.svp_sonst - pe.an.slbezug > 0 && pe.an.ub[0][1] == 0)
                            {
                                sCorr = "Konflikt: Fehlzeitbeginn und lfd. Bezug im Folgemonat\n\n"
                                        + "Im Monat " + m + " wird lfd. Arbeitsentgelt bezahlt. Das ist\n"
                                        + "durch den Eintrag des Fehlzeitbeginns im lfd. Monat nicht zulässig.\n"
                                        + "Hilfsweise wird im Folgemonat " + (monat.monat + 1) + " das Ende der Unterbrechung\n"
                                        + "zum 1. des Monats eingetragen.\n"
                                        + "Korrigieren Sie mit Rückrechnung diesen Hilfseintrag im Folgemonat.";
                            }

                            // The correction gives the following month a placeholder end on day 1
                            // with reason `maxGrund`. Existing rows move down first. Example: row
                            // 0 {5,12,3} with an empty row 2 becomes row 2 = old row 1, row 1 =
                            // {5,12,3}, row 0 = {0,1,maxGrund}.
                            if (sCorr.Length > 0)
                            {
                                setCorr = true;
                                System.Windows.Forms.MessageBox.Show(sCorr);

                                try
                                {
                                    the.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
                                }
                                catch
                                {
                                    fehler = true;
                                }
                                if (the.an.ub[0][0] != 0)
                                {
                                    if (the.an.ub[2][0] == 0)
                                    {
                                        the.an.ub[2][0] = the.an.ub[1][0];
                                        the.an.ub[2][1] = the.an.ub[1][1];
                                        the.an.ub[2][2] = the.an.ub[1][2];
                                    }
                                    the.an.ub[1][0] = the.an.ub[0][0];
                                    the.an.ub[1][1] = the.an.ub[0][1];
                                    the.an.ub[1][2] = the.an.ub[0][2];
                                    the.an.ub[0][0] = 0;
                                }
                                the.an.ub[0][1] = 1;
                                the.an.ub[0][2] = maxGrund;
                                Berechnung bf = new Berechnung(the, the.an, this.renverio, th);
                            }
                            // At most one following month is corrected per save.
                            if (setCorr) break;
                        }
                    }
                }

                // A second certified pass runs when the last used period in this month has an end.
                if (!this.Neu.Enabled && renverio.cert)
                {
                    Monat ex = null, ac = null, accr = null, mi = null;
                    Person pex = null, pi = null, pStart = null;
                    string sCorr = "";
                    // Following months are walked until one has its own start. The first one that
                    // has an end without a start is a conflict.
                    if (a.ub[2][1] != 0 || (a.ub[1][1] != 0 && a.ub[2][0] == 0) || (a.ub[0][1] != 0 && a.ub[1][0] == 0))
                    {
                        ex = mi = monat;
                        pex = pStart = p;

                        bool fehler = false;

                        for (; ; )
                        {
                            renverio.monate.folgemonatPerson(ex, pex, out ac, out pi);
                            if (pi == null || ac == null || pi.an.ub[0][0] != 0) break;
                            accr = ac;
                            sCorr = "";
                            // Wenn im Folgemonat kein Fehlzeitende eingetragen, aber OZ/UZ oder WDL
                            // dann Warnung und korrigiere mit Entfernen des letzten Neustellungsmonats
                            if (pi.an.ub[0][0] == 0 && pi.an.ub[0][1] != 0)
                            {
                                sCorr = "Konflikt:\n\n" + "Im Monat " + ac + " ist das Ende einer Fehlzeit eingetragen.\n" + "Das steht im Konflikt mit dem neu eingetragenen Fehlzeitende des lfd. Monats " + mi + "\n" +
                                       "Das Fehlzeitende im Monat " + ac + " wird entfernt.\n\n" + "Korrigieren Sie ggf. mit Rückrechnung.";
                            }
                            // On a conflict, up to five following months are given new records and
                            // recalculated in order. In the conflicting month the end and reason
                            // are cleared and it is recalculated again.
                            if (sCorr.Length > 0)
                            {
                                fehler = true;
                                System.Windows.Forms.MessageBox.Show(sCorr);

                                ex = mi;
                                pex = pStart;
                                for (int i = 0; i < 5; i++)
                                {
                                    renverio.monate.folgemonatPerson(ex, pex, out ac, out pi);
                                    if (pi == null || ac == null) break;
                                    try
                                    {
                                        pi.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);
                                    }
                                    catch
                                    {
                                    }
                                    Berechnung bf = new Berechnung(pi, pi.an, this.renverio, ac);
                                    if (ac == accr)
                                    {
                                        pi.an.ub[0][1] = 0;
                                        pi.an.ub[0][2] = 0;
                                        fehler = true;
                                        bf = new Berechnung(pi, pi.an, this.renverio, ac);
                                        break;
                                    }
                                    ex = ac;
                                    pex = pi;
                                }
                            }
                            if (fehler) break;
                            ex = ac;
                            pex = pi;
                        }
                    }
                    sCorr = "";
                    // `mi` and `pStart` are null when the walk above did not run.
                    renverio.pruefeFehlzeitFM(mi, pStart, ref sCorr);
                }

                // Runs again so that the current month's `svtage` reflects any propagation above.
                renverio.SvTage2011(monat, ref p);

                a.stundenlohn = StrFn.CurrencyInt(Stundenlohn.Text);
                a.pkv_kv = StrFn.CurrencyInt(PKV_KV.Text);
                a.pkv_pv = StrFn.CurrencyInt(PKV_PV.Text);
                a.rente = (int)StrFn.CurrencyInt(Rente.Text);
                a.beschaeftgArt = BeschaeftgArt.Text;
                // `TryParse` leaves the stored reason unchanged for non-numeric text, such as the
                // "-" handled at the end of the method.
                try
                {
                    int euSet;
                    if (int.TryParse(Eintrittsgrund.Text, out euSet)) a.eintrittsgrund = euSet;
                    if (int.TryParse(Austrittsgrund.Text, out euSet)) a.austrittsgrund = euSet;
                }
                catch { }
            }
            else
            {
                if (Unterbr.Text.Trim() != "")
                {
                    a.unterbrgrund = unterbrgrund.SelectedIndex;
                    this.Unterbr2.Text = "";
                }
                else if (Unterbr2.Text.Trim() != "")
                {
                    a.unterbrgrund = unterbrgrund2.SelectedIndex;
                }
                else
                {
                    a.unterbrgrund = 0;
                }
                try
                {
                    // Builds "dd.MM.yyyy" from the day and the billing month and year, e.g. day 5
                    // in March 2009 gives "05.03.2009". A date that does not exist throws and
                    // stores `default(DateTime)`.
                    if (Unterbr.Text.Trim() != "" || Unterbr2.Text.Trim() != "")
                    {
                        string t;
                        t = "00";

                        if (Unterbr2.Text.Trim() != "")
                        {
                            t = t + Unterbr2.Text;
                            Unterbr.Text = "";
                        }
                        else
                        {
                            t = t + Unterbr.Text;
                            Unterbr2.Text = "";
                        }
                        t = StrFn.RightAligned(t, 2);
                        t = t + ".";
                        string mm = "00";
                        mm = mm + monat.monat;
                        mm = StrFn.RightAligned(mm, 2);
                        t = t + mm;
                        t = t + ".";
                        t = t + monat.jahr;

                        a.unterbr = StrFn.convertStringToDateTime(t, "dd.MM.yyyy");
                    }
                    else
                    {
                        a.unterbr = StrFn.convertStringToDateTime("00.00.0000", "dd.MM.yyyy");
                    }
                }
                catch { a.unterbr = new DateTime(); };

                try
                {

                    // Same construction for the resumption day, with the same fallback on failure.
                    if (Wiederauf.Text.Trim() != "")
                    {
                        string t;
                        t = "00";
                        t = t + Wiederauf.Text;
                        t = StrFn.RightAligned(t, 2);
                        t = t + ".";
                        string mm = "00";
                        mm = mm + monat.monat;
                        mm = StrFn.RightAligned(mm, 2);
                        t = t + mm;
                        t = t + ".";
                        t = t + monat.jahr;
                        a.wiederauf = StrFn.convertStringToDateTime(t, "dd.MM.yyyy");
                    }
                    else
                    {
                        a.wiederauf = StrFn.convertStringToDateTime("00.00.0000", "dd.MM.yyyy");
                    }
                }
                catch { a.wiederauf = new DateTime(); };

            }
            // Only for 2010 and earlier. A returned text longer than two characters is shown. `fe`
            // 1 clears the interruption and 2 clears the resumption. From 2011 on, `corr` stays
            // empty.
            int fe = 0;
            string corr = "";
            if (monat.jahr <= 2010) corr = renverio.pruefeFehlzeit(monat, p, ref fe);
            if (corr.Length > 2)
            {
                MessageBox.Show(corr);
                if (fe == 1)
                {
                    a.unterbr = StrFn.convertStringToDateTime("00.00.0000", "dd.MM.yyyy");
                    Unterbr.Text = "";
                    Unterbr2.Text = "";
                }
                if (fe == 2)
                {
                    a.wiederauf = StrFn.convertStringToDateTime("00.00.0000", "dd.MM.yyyy");
                    Wiederauf.Text = "";
                }
            }

            a.nationalitaet = nationalitaet.Text;

            // Index 0 sets `maennlich`. Any other index, including no selection (-1), clears it.
            if (geschlecht.SelectedIndex == 0)
            {
                p.maennlich = true;
            }
            else
            {
                p.maennlich = false;
            }

            a.status = this.status.SelectedIndex;

            a.atz = StrFn.CurrencyInt(this.atz.Text);
            a.kug = StrFn.CurrencyInt(this.kug.Text);
            a.taetigkeit = this.beruf.Text;

            // Only the first character of the selected item is stored, or "" with no selection.
            // The rules below may still overwrite `b1` with a longer text.
            if (comboB1.SelectedItem != null && comboB1.SelectedItem.ToString() != "") a.b1 = comboB1.SelectedItem.ToString().Substring(0, 1);
            else a.b1 = "";

            if (comboB2.SelectedItem != null && comboB2.SelectedItem.ToString() != "") a.b2 = comboB2.SelectedItem.ToString().Substring(0, 1);
            else a.b2 = "";

            if (comboB3.SelectedItem != null && comboB3.SelectedItem.ToString() != "") a.b3 = comboB3.SelectedItem.ToString().Substring(0, 1);
            else a.b3 = "";

            if (comboB4.SelectedItem != null && comboB4.SelectedItem.ToString() != "") a.b4 = comboB4.SelectedItem.ToString().Substring(0, 1);
            else a.b4 = "";

            // `p.urlaub` is created on first use. `Convert.ToInt32` throws on a non-numeric day
            // field.
            if (p.urlaub == null) p.urlaub = new Person.Urlaub();
            p.urlaub.resturlaub = (int)StrFn.CurrencyInt(this.Resturlaub.Text);
            p.urlaub.zugang = (int)StrFn.CurrencyInt(this.Zugang.Text);
            // An empty day field reads as "0" (XTextBox, whole-number mode that hides its zero).
            p.urlaub.von1 = Convert.ToInt32(this.Von1.Text);
            p.urlaub.bis1 = Convert.ToInt32(this.Bis1.Text);
            p.urlaub.tage1 = (int)StrFn.CurrencyInt(this.Tage1.Text);
            p.urlaub.von2 = Convert.ToInt32(this.Von2.Text);
            p.urlaub.bis2 = Convert.ToInt32(this.Bis2.Text);
            p.urlaub.tage2 = (int)StrFn.CurrencyInt(this.Tage2.Text);
            p.urlaub.kommentar = Kommentar.Text;

            // With person group 109, both fund fields are set to the fixed number "98000006" and
            // `b1` is set. The message appears only when a fund differed, so a repeated save stays
            // silent.
            if (a.pgs == 109)
            {
                if ((a.kkasse != "98000006") || ( a.umlagekasse != "98000006"))
                {
                    a.kkasse = "98000006";
                    a.umlagekasse = "98000006";
                    a.b1 = "8 Teilzeit";

                    MessageBox.Show("Wenn Personengruppe == 109, dann immer:\n  \n" +
                        "  KK- u. Umlagekasse: BUKN\n", "Einstellungen werden berichtigt", MessageBoxButtons.OK);
                }
            }

            // `bgs` always has four characters, so index 1 (RV) is safe. '5' forces both funds,
            // group 109 and `b1`.
            if (bgs[1] == '5')
            {
                if ((a.kkasse != "98000006") || (a.umlagekasse != "98000006") || (a.pgs != 109))
                {
                    a.kkasse = "98000006";
                    a.umlagekasse = "98000006";
                    a.pgs = 109;
                    a.b1 = "8 Teilzeit";

                    MessageBox.Show("Wenn RV == 5, dann immer:\n" +
                                    "  Personengruppe: 109\n" +
                                    "  KK- u. Umlagekasse: BUKN\n", "Einstellungen werden berichtigt", MessageBoxButtons.OK);
                }
            }

            // KV '6' forces both funds and group 109, but only when a fund differed. If both funds
            // already match, `a.pgs` is left as it is.
            if (bgs[0] == '6')
            {
                if ((a.kkasse != "98000006") || (a.umlagekasse != "98000006"))
                {
                    a.kkasse = "98000006";
                    a.umlagekasse = "98000006";
                    a.pgs = 109;

                    MessageBox.Show("Wenn KV == 6, dann immer:\n" +
                                     "  Personengruppe: 109\n" +
                                     "  KK- u. Umlagekasse: BUKN\n", "Einstellungen werden berichtigt", MessageBoxButtons.OK);
                }
            }

            // Outside certified mode, an interruption after 2005 with no reason in either place is
            // cleared.
            if (!renverio.cert && a.unterbr.Year > 2005 && a.unterbr.Day > 0 && a.unterbrgrund == 0 && a.ub[0][2] == 0)
            {
                MessageBox.Show("Unterbrechung eingegeben und \n" +
                "Grund der Unterbrechung nicht angegeben\n\n" +
                "Folge:\n" +
                "Unterbrechungstag wird gelöscht.\n",
                "Warnung: Unterbrechung ohne Grund", MessageBoxButtons.OK);
                a.unterbr = StrFn.convertStringToDateTime("00.00.0000", "dd.MM.yyyy");
            }

            // A partial month (entry after the 1st, or exit before the 28th, in the billing month)
            // is recalculated first.
            if ((a.eintritt.Month == monat.monat && a.eintritt.Year == monat.jahr && a.eintritt.Day > 1) ||
                 (a.austritt.Month == monat.monat && a.austritt.Year == monat.jahr && a.austritt.Day < 28))
            {
                renverio.monatPersonNeuberechnen(monat, p);
                if (a.svtage > 0)
                {
                    // Values are in hundredths and divided by 100 for display. Example: `stpfl`
                    // 150000 with 15 days gives 150000/15×30 = 300000, shown as 3000. Once
                    // `persWarnung` is set, later saves skip the message.
                    long pA = (a.stpfl / a.svtage) * 30;
                    long pA1 = (a.lst / a.svtage) * 30;
                    if (!(renverio.persWarnung))
                    {

                        MessageBox.Show("Nach dem Ein- oder Austrittsdatum liegt ein Teilabrechnungszeitram vor.\n"
+ "Die Lohnsteuer wird nach der Tagestabelle berechnet.\n\n"
+ "Formel:\n"
+ "Bruttolohn / Tage * 30 = Bruttolohn Monat, davon LSt / 30 * Tage.\n"
+ "Berechnung mit Werten:\n"
+ (a.stpfl / 100) + " / " + a.svtage + " * 30 = " + (pA / 100) + " , davon LSt " + (pA1 / 100) + " / 30 * " + a.svtage + " = " + (a.lst / 100) + "\n",
"Lohnsteuer nach Tagestabelle", MessageBoxButtons.OK);

                        renverio.persWarnung = true;
                    }
                }
            }
            p.ags = this.ags.Text.Trim();
            // Country "D" is stored as an empty string.
            if (this.land.Text == "D") p.anschrift.land = "";
            else p.anschrift.land = this.land.Text;

            // A missing or unparsable selection keeps the previous `p.vjahr`. Index 1 is
            // overridden with 2005 further down.
            try
            {
                p.vjahr = (int)StrFn.val(this.vjahr.SelectedItem.ToString());
            }
            catch { };
            a.vgl_netto = StrFn.CurrencyInt(VglNetto.Text);
            a.krankengeld = StrFn.CurrencyInt(tglKG.Text);

            // The factor is kept only in tax class 4, and only with `fb` at most 100 and a factor
            // within 0–999. Otherwise it is 0.
            if (a.stkl == 4)
            {
                a.faktor = StrFn.CurrencyInt(Faktor.Text);
                if (a.fb > 100 || a.faktor > 999 || a.faktor < 0) a.faktor = 0;
            }
            else a.faktor = 0;

            // `privkv` is stored only when KV is '0'.
            if (a.bgs[0] == '0') a.privkv = StrFn.CurrencyInt(Privatekv.Text);
            else a.privkv = 0;
            if (vjahr.SelectedIndex == 1) p.vjahr = 2005;

            // For 2008–2012, a monthly allowance without an annual one gets twelve times the
            // monthly value, e.g. 50000 becomes 600000.
            if (monat.jahr > 2007 && monat.jahr <= 2012 && p.an.fb > 0 && p.an.fb_jahr <= 0)
            {
                System.Windows.Forms.MessageBox.Show("Zu einem Monatsfreibetrag <Feld Freib(Monat)> muss ein Jahresfreibetrag\n" +
                "eingetragen werden. Das verlangt die elektr. LSt-Bescheinigung.\n\n" +
                "Der Jahresfreibetrag wird geschätzt. Bitte OK klicken und Vorgang wiederholen.", "Monatsfreibetrag ab 2008 nur zusammen mit Jahresfreibetrag");
                p.an.fb_jahr = p.an.fb * 12;
            }

            // Overrides the checkbox value stored for `eltern` above.
            if (monat.jahr >= 2010 && p.an.stkl == 2 && !p.an.eltern)
            {
                System.Windows.Forms.MessageBox.Show("\nSteuerklasse II setzt nach § 38b Nr. 2 EStG den Abzug\n" +
                "des Entlastungsbetrags für Alleinerziehende (§ 24b EStG) voraus.\n\nDas Feld Elterneigenschaft wird aktiviert.", "Steuerklasse II und Elterneigenschaft");
                p.an.eltern = true;
            }

            // Index 0 leaves `a.bundesland` and `a.rechtskreisAbw` as they were. Either postcode
            // shorter than three characters resets both.
            if (this.comboBundesland.SelectedIndex != 0)
            {
                if (renverio.fst.ma.plz.Length < 3 || p.anschrift.plz.Length < 3)
                {
                    a.bundesland = (SyroZa.Fst.Bundesland)0;
                    a.rechtskreisAbw = false;
                }
                else if (renverio.fst.ma.plz[0] != p.anschrift.plz[0] && renverio.fst.ma.plz[1] != p.anschrift.plz[1])
                {
                    a.bundesland = renverio.fst.setBundesland(this.comboBundesland.SelectedIndex);
                    a.rechtskreisAbw = (renverio.isWest() != renverio.isWest(a.bundesland)) ? true : false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("\nDie PLZ der Firmenanschrift unterscheidet\n"
                                                       + "sich nicht von der PLZ der AN-Anschrift an den ersten beiden\n" + "Stellen.\n\nDas Feld 'Abw. Bundesland' unter <Sonstiges> wird auf Grund-\n"
                                                       + "einstellung zurückgesetzt", "Fehler: Abw. Bundesland");
                    a.bundesland = (SyroZa.Fst.Bundesland)0;
                    a.rechtskreisAbw = false;
                }
            }
            // In certified mode the reasons are parsed again. "-" becomes 0 for the exit reason,
            // and a parse failure keeps the current value.
            if (renverio.cert)
            {
                try { a.eintrittsgrund = Int32.Parse(Eintrittsgrund.Text); }
                catch { }
                try
                {
                    a.austrittsgrund = Austrittsgrund.Text == "-" ? 0 : Int32.Parse(Austrittsgrund.Text);
                }
                catch { }
            }
        }
        #endregion
    }
}
