/*
 * Event handlers for the person dialog. Most link labels show fixed help text in message boxes,
 * and four of them build that text from the group lists in ProgrammTexte. berechnung_Click
 * explains the wage tax for the person selected in the Person list. It reads values already stored
 * in person.an and the limits and rates from ProgrammDaten for the current monat, then opens the
 * finished text through Rtf. iban_LinkClicked builds an IBAN from the account fields on screen,
 * chosen by displayedBank. Ausgabe_Click writes one semicolon-separated line for each person in
 * monat.personen and opens the result as CSV.
 */
using System;
using BC;
using System.Windows.Forms;
using SyroZa;
using RenverioPap;

namespace Renverio
{
    public partial class Personen : Form
    {
        /// <summary>
        /// Shows only a constant text; it reads and changes no form state. The other help links
        /// that follow work the same way.
        /// </summary>
        private void Unterbrechung_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nFehlzeiten lösen SV-Meldungen aus\nund mindern die SV-Tage.\n\nSV-Tage enden mit dem ersten Tag der Fehlzeit: \n - Krankengeld, Mutterschaft, krankes Kind (51)\n - Elternzeit (52)\n - Dienstpflicht (53)\n - längerfristige Pflegezeit (30)\n\nAn die Krankenkasse ist bei den Gründen 51, 52 und 53 eine\nUnterbrechungsmeldung abzugeben. Dies jedoch nur, wenn ein\n'voller Kalendermonat' unterbrochen ist. Voller Kalen-\ndermonat bedeutet hier erster bis letzter Tag eines Monats\n(nicht etwa 15.01. bis 15.02.).\nBei Beginn einer längerfristigen Pflegezeit ist sofort\neine Meldung abzugeben.\n\nSV-Tage enden nach einmonatiger ununterbrochener Fehlzeit:\n - unbezahlter Urlaub u.a. ('Bummeln') (34)\n - Sonstige unbez. Fehlzeit (34)\n\nBei Unterbrechungsmeldung mit Krankengeldbezug bitte \nunter <Personaldaten> <Sonstiges> Vergl.-Netto und tägli-\nches Krankengeld eintragen. Andernfalls wird kein Freibe-\ntrag für weitergezahlte Bezüge (KFZ, VwL) berechnet.\n \n", "Unterbrechung", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void Gleit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nÜbergangsregelung Gleitzone 2022-2023:\n  Gleitzonenbeschäftigung aus 2022 mit\n  Entgelt von € 450,01 bis 520,00 kann \n  im Programm bis 31.12.2022 fortgeführt werden.\n  Das ist aber sehr problematisch.\n  Siehe unten Feld 'Überg.-Regel Gl 2022'\n\nFeldeinstellung:\n    keine Gleitzone\n0  keine Gleitzone\n1  Gleitzone\n\nDie Ziffer 2 'wechselnd' wird nur bei der\nSV-Meldung verwendet.\n\nAusschaltung der GZ in der RV:\n Feld 'Verz. GZ (RV)' im Bereich 'Weitere Felder'\n der rechten Fensterseite aktivieren", "Gleitzone", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkEltern_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nRegelung bis 30.06.2023:\nArbeitnehmer mit Elterneigenschaft sind vom 0,25% Aufschlag\nzur Plegeversicherung befreit. Elterneigenschaft gilt bei\n\n  - Kinderfreibetrag\n  - anders nachgewiesener Elterneigenschaft\n\nKein Aufschlag von 0,25 % zur PV\nerfolgt bei Jugendlichen bis 23 Jahre.\n\n \n", "Elterneigenschaft", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        private void linkKV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each pair of spaces in the group list becomes a tab, so the code and description
            // columns line up in the message box.
            MessageBox.Show("Beitragsgruppen in der Krankenversicherung\n\n" +
                ProgrammTexte.GruppenKV().Replace("  ", "\t"), "KV - Gruppen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        private void linkRV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Beitragsgruppen in der Rentenversicherung\n\n" +
               ProgrammTexte.GruppenRV().Replace("  ", "\t"), "RV - Gruppen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        private void linkAV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Beitragsgruppen in der Arbeitslosenversicherung\n\n" +
                ProgrammTexte.GruppenAV().Replace("  ", "\t"), "AV - Gruppen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkPV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The PV list gets an extra notes block after the groups; the other three group links
            // show only their lists.
            MessageBox.Show("Beitragsgruppen in der Pflegeversicherung\n\n" +
              ProgrammTexte.GruppenPV().Replace("  ", "\t") +
              "\nHinweis:\n1. Feld <Elterneigenschaft> beachten\n\n2. Halber Beitragssatz gilt für\nbeihilfeberechtigte Witwen, Witwer und Waisen von Beamten.\nDer Beitragssatz wird vom AN und AG je zur Hälfte getragen.\n", "PV - Gruppen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// The B1 to B4 links explain the keys of the activity fields. The captions name each
        /// field.
        /// </summary>
        private void linkB1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\n0  Vollzeit-Azubi (Anlernling, Praktikant, Volontär)\n1  Vollzeit-Arbeiter\n2  Vollzeit-Facharbeiter\n3  Vollzeit-Meister, Polier (Arbeiter oder Angestellter)\n4  Vollzeit-Angestellter (kein Meister im Ang.verhältnis)\n5  Behinderter (nicht in Ausbildung)\n6  Rehabilitand\n7  Heimarbeiter/Hausgewerbetreibender\n8  Teilzeit (Arbeitszeit<18 Stunden)\n9  Teilzeit (>=18 Stunden), jedoch nicht vollbeschäftigt\n", "B1 = Stellung im Beruf\n", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void linkB2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\n1  Volks-Hauptschule, Mitt Reife ohne abgesch. Berufsausbildung\n2  Volks-Hauptschule, Mittl. Reife mit abgesch. Berufsausbildung\n3  Abitur (allg. oder fachgeb.) ohne abgesch. Berufsausbildung\n4  Abitur (allg. oder fachgeb) mit abgesch. Berufsausbildung\n5  Abschluß einer Fachhochschule\n6  Hochschul-/Universitätsabschluß\n7  Ausbildung unbekannt/keine Angaben\n", "B2 = Ausbildung", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkB3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nFür Meldungen ab 1.01.2012 ist\nhier mit nein/ja Leiharbeit\nanzugeben.", "B3 = Leiharbeit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkB4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nFür Meldungen ab 1.01.2012, also schon für die\nJahresmeldungen 2011, ist hier ein Schlüssel\nfür die Vertragsart anzugeben.\n\nDie Ziffern 7 und 8 unter B1 (Teilzeit)\nsind dann nicht mehr gültig.", "B4 = Befristet/Unbefristet Vollzeit/Teilzeit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkWK1211_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nKein Text,\n.", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
         
        private void lBundesland_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nNur einstellen, wenn sich die Betriebsstätte des,\nANs in einem abweichenden Rechtskreis oder abwei-\nweichend vom Firmensitz in Sachsen befindet.\n\nAuswirkung:\n - Beiträge Pflegeversicherung in Sachsen\n - Unterschiedl. Beitragsbemessungsgrenze der RV West/Ost\n\nDie zuständige Krankenkasse besteht ggf. auf die Abgabe\ngetrennter Beitragsnachweise (West(Ost). Ohne getrennte\nBetriebsnummern der KK muß der AN dann in einem gesonder-\nten Mandanten geführt werden.", "Betriebsstätte des ANs in einem abw. Rechtskreis.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Any KV group other than "0" clears and disables both PKV fields, so a disabled field
        /// cannot keep an amount that was typed earlier.
        /// </summary>
        private void cKV_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cKV.SelectedItem.ToString() != "0")
            {
                PKV_PV.Text = PKV_KV.Text = "";
                PKV_PV.Enabled = PKV_KV.Enabled = false;
            }
            else
            {
                // Selecting "0" only enables the fields again; their text stays empty until the
                // user enters something.
                PKV_PV.Enabled = PKV_KV.Enabled = true;
            }
        }

        /// <summary>
        /// Uses the overload with text only, so this box has no caption and no icon, unlike the
        /// other help links.
        /// </summary>
        private void Gleizone2013_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Bestehende SV-pfl. Beschäftigungen in der Gleitzone mit einem\nEntgelt von € 450,01 - 520,00 können in diesem Programm bis zum\nzum 31.12.2022 notdürftig fortgeführt werden.\nIn diesem Fall kann man hier ein Häkchen setzen. In der RV werden\ndiese AN aber pauschaliert veranlagt:\n Also Beitragsgruppe 0 im Gleitzonenjob.\n\nEs muß eine Anmeldung bei der Knappschaft mit Pers.-Gruppe 109 erfolgen.\nAuch die größeren Programme lösen diese bisher seltenen Fälle mit einer zweiten\nPersonalnummer. Zum 30.09.2022 und 31.12.2022 werden folglich jeweils \nzwei RV-Meldungen für den AN fällig (Anmeldung BUKN mit BG 0500 bzw. 0100, PG 109,\nUmmeldung KK BG 1011, 2 Jahresmeldungen. Eventuell wird die Ummeldung für die\n Gleitzone mit PG 101 nicht akzeptiert. Vorgesehen ist PG 109.\n\nIT-Einsatz ohne Vereinfachung der Prozesse ist ineffizient. Es gäbe keine SAP\nund keine DATEV. Monatlichen Eingriffe in Lohn- und Finanzbuchhaltungabrechnungen.\nsind dekadent und befriedigen nur ein politisches Machtgetue ist dekadent.\n\nMögliches praktrisches Vorgehen:\n 1. Ausnahmsweise drei Monate fortfahren mit nicht ganz korrekten Abrechnungen\n    und die Berichtigung dem RV-Prüfer überlassen.\n 2. Besser: Lohn um 70 Euro im Oktober erhöhen.\n\nDie Bürokosten für den Bestandsschutz sind unverhältnismäßig.\nJobs an der unteren Grenze im Niedriglohnsektor begünstigen AN. Über die\ngeringe Lohnerhöhung von € 70 sollte eine gemeinsame Regelung möglich sein.\n");
        }

        /// <summary>
        /// Shows how the wage tax was computed, using only values that are already in person.an; it
        /// does not compute the tax itself.
        /// </summary>
        private void berechnung_Click(object sender, EventArgs e)
        {
            Person person;
            // Without a selection in the Person list, nothing is shown.
            if (Person.SelectedIndex >= 0)
            {
                person = (Person)Person.SelectedItem;
            }
            else
            {
                return;
            }

            // These amounts are multiplied by 100 before tzahl10kp formats them. lst is passed
            // unscaled, and its twelvefold value is printed as Jahressteuer.
            string steu = Gehalt.tzahl10kp(person.an.zre4 * 100);
            string ae = Gehalt.tzahl10kp(person.an.altereb * 100);
            Gehalt.tzahl10kp(person.an.vsp * 100);
            string vsp1a = Gehalt.tzahl10kp(person.an.vsp1 * 100);
            string vsp2 = Gehalt.tzahl10kp(person.an.vsp2 * 100);
            string vsp3 = Gehalt.tzahl10kp(person.an.vsp3 * 100);
            string fba = Gehalt.tzahl10kp(person.an.efa * 100);
            string anp = Gehalt.tzahl10kp(person.an.anp * 100);
            string vfb = Gehalt.tzahl10kp(person.an.fvbz * 100);
            string sap = Gehalt.tzahl10kp(person.an.sap * 100);
            string zve = Gehalt.tzahl10kp(person.an.zve * 100);
            string jst = Gehalt.tzahl10kp(person.an.lst * 12);
            string lst = Gehalt.tzahl10kp(person.an.lst);

            // Supplies the contribution ceilings and rates for the current renverio and monat that
            // the rest of this method uses.
            ProgrammDaten prgdat = new ProgrammDaten
                (renverio, monat);

            // Both bases start at zre4 and are capped separately, one at the KV ceiling and one at
            // the RV ceiling. For example, with kvgrenze 500000 the cap is 500000 * 12 / 100 =
            // 60000, so a zre4 of 70000 is printed as 60000. Integer division drops any remainder.
            long bmge = person.an.zre4;
            long bmgr = person.an.zre4;
            if (bmge > prgdat.kvgrenze * 12 / 100)
            {
                bmge = prgdat.kvgrenze * 12 / 100;
            }
            if (bmgr > prgdat.rvgrenze * 12 / 100)
            {
                bmgr = prgdat.rvgrenze * 12 / 100;
            }

            string bmgsa = "      " + bmge.ToString();
            bmgsa = StrFn.RightAligned(bmgsa, 5);

            string bmgra = "      " + bmgr.ToString();
            bmgra = StrFn.RightAligned(bmgra, 5);

            // This limit appears only in the printed text. Tax class 3 shows 3000, and every other
            // class shows 1900.
            string grenze = "1900";

            if (person.an.stkl == 3)
            {
                grenze = "3000";
            }


            // sv gathers the employee percentage for KV plus PV. svpz holds the PV part before it
            // is added.
            long sv = 0;
            long svpz = 0;

            // A first group digit of '1' takes half of kvall, and '3' takes half of kverm. Any
            // other digit leaves no KV share.
            if (person.an.bgs[0] == '1')
            {
                sv = prgdat.kvall / 2;
            }
            else
            {
                if (person.an.bgs[0] == '3')
                {
                    sv = prgdat.kverm / 2;
                }
            }
            // kvauf is added only when a KV share exists, so a person without KV contribution gets
            // no surcharge either.
            if (sv != 0)
            {
                sv += prgdat.kvauf;
            }
            // The multiplication by 10 puts the KV part on the same scale as the PV terms below
            // (pvprz * 10 / 2 and pvauf * 10). For example, kvall 1460 gives 730, plus kvauf 90
            // gives 820, and times 10 gives 8200.
            sv *= 10;

            // The fourth group digit selects PV. In Sachsen the employee rate pvprz_an is used as
            // it stands; elsewhere half of pvprz, scaled by 10, is used.
            if (person.an.bgs[3] == '1')
            {
                if (renverio.fst.bundesland == SyroZa.Fst.Bundesland.sachsen)
                {
                    svpz = prgdat.pvprz_an;

                }
                else
                {
                    svpz = prgdat.pvprz * 10 / 2;
                }

                // The childless surcharge is added only inside the PV branch, so a person outside
                // PV never gets it.
                if (renverio.isAufschlagKinderlos(monat, person))
                {
                    svpz += prgdat.pvauf * 10;
                }
            }
            sv += svpz;
            // KV and PV are formatted together with three as the precision argument, which is why
            // both were brought to one scale first.
            string kvpvs = StrFn.CurrencyString(sv, 3, true, true);
            kvpvs = StrFn.RightAligned(kvpvs, 5);

            // The RV rate is halved so the printed figure is the employee share.
            string rvps = StrFn.CurrencyString(prgdat.rvprz / 2, 2, true, true);
            rvps = StrFn.RightAligned(rvps, 5);

            // Rtf.write builds the document from fixed-width labels and the formatted amounts, and
            // Rtf.open shows it.
            Rtf.open(Rtf.write("Die Berechnung erfolgt nach dem Programmablaufplan, den das.\nBMF nach § 39b Abs. 6 EStG zu erstellen hat. Der Monatslohn\nwird zunächst auf einen Jahreslohn hochgerechnet.\n\nJahreslohn                           " + steu + " \n  Altersentlastungsbetrag            " + ae + " \nVorsorgepauschale\n  mind: 12,00% v. " + bmgsa + ", max. " + grenze + " " + vsp2 + "\n  KV: " + kvpvs + "% KV+PV AN von " + bmgsa + "      " + vsp3 + "\n  RV: 52,00% von " + bmgra + ", dav. " + rvps + "%  " + vsp1a + "\nTabellenfreibeträge\n  Fb. Alleinerziehende               " + fba + "\n  AN-Pauschbetrag                    " + anp + "\n  Versorgungsfreibetrag              " + vfb + "\n  Sonderausgabenpauschale            " + sap + "\nZu verst. Einkommen                  " + zve + "\nJahressteuer                         " + jst + "\nMonatslohnsteuer                     " + lst + "\n\n\nDie Aufteilung der Lohnsteuer auf lfd. und Sonstige Bezüge\n(Urlaubs-, Weihnachtgeld und andere Einmalzahlungen) finden\nsie unter <Gehaltsabrechnung> <Details>.\n\nEin gutes Hilfsmittel für die LSt- und Abgabenberechnung bietet\nMax Mustermann auf seiner Webseite:\nhttp://www.steuerhilfe.example/steuer/steuer.htm?index.htm\n"));

        }

        private void bic_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nSEPA-Verfahren ab 01.02.2014\n\nIm Inlandszahlungsverkehr muss keine BIC \n(internationale BLZ) eingegeben werden.\nNur im Fehlerfall befüllen (sonst automatisch).");
        }

        /// <summary>
        /// Builds and shows the IBAN for the account currently on screen; the text is only
        /// displayed here.
        /// </summary>
        private void iban_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            long bc;
            Person person = null;
            if (Person.SelectedIndex >= 0)
            {
                person = (Person)Person.SelectedItem;
            }
            if (person == null)
            {
                return;
            }

            // A negative displayedBank means no account is shown, so no IBAN is built.
            if (displayedBank < 0)
            {
                return;
            }

            SyroZa.Bank bank;
            // Index 0 selects the salary account, and 1 to 4 select bankNetto[0] to bankNetto[3].
            // A missing entry or any other index is replaced by a new empty Bank, so the code
            // below always has an object to fill.
            if (displayedBank == 0)
            {
                if (person.bankGehalt == null)
                {
                    bank = new SyroZa.Bank();
                }
                else
                {
                    bank = person.bankGehalt;
                }
            }
            else if (displayedBank >= 1 && displayedBank <= 4)
            {
                if (person.bankNetto[displayedBank - 1] == null)
                {
                    bank = new SyroZa.Bank();
                }
                else
                {
                    bank = person.bankNetto[displayedBank - 1];
                }
            }
            else
            {
                bank = new SyroZa.Bank();
            }
            // The text boxes override the stored values, so the IBAN reflects what is on screen,
            // including edits that have not been saved.
            bank.account = BankKonto.Text;
            bank.bankcode = BankBlz.Text;

            // Both the bank code and the account go through toNum and then val, so makeIban
            // receives numbers rather than the raw text.
            bc = StrFn.val(StrFn.toNum(bank.bankcode));

            string ibn;
            Dta.makeIban(StrFn.val(StrFn.toNum(bank.account)), bc, out ibn);

            MessageBox.Show("\nSEPA-Verfahren ab 01.02.2014\n\nDie Iban wird in der Regel automatisch gebildet,\n hier:\n" + ibn + "\nTragen Sie nur im Störungsfall eine\nIban ein.\n\n");
        }

        /// <summary>
        /// First shows where the export is saved, then builds the whole file in buf and opens it
        /// once at the end.
        /// </summary>
        private void Ausgabe_Click(object sender, EventArgs e)
        {
            MessageBox.Show("\nAusgabe Personenstammaten\n\nDie Ausgabe erfolgt im CSV-Format.\nEs wird die Datei 'ausgabe.csv' in das Datenverzeichnis\nC:\\microlobu\\mandant\\auswert oder in das unter <Datei>\n<Mandant öffnen> eingestellte Verzeichnis gespeichert.\nDiese Datei kann mit Excel angezeigt und bearbeitet werden.\n");

            string buf;

            Person person = null;
            string zzr;
            // The period reads as month and year joined by a slash and appears in the title line.
            zzr = monat.monat.ToString();
            zzr += "/";
            zzr += monat.jahr.ToString();

            // The title field is followed by four empty fields, so RVNR and IDNr sit in columns
            // six and seven. These match the rvsnr and idn fields of each row.
            buf = "Personenstammdaten " + renverio.fst.ma.name1 + " " + zzr+ ";;;;;RVNR;IDNr\r\n";

            // Rows follow the key order of monat.personen; nothing is sorted here.
            foreach (string key in monat.personen.Keys)
            {
                person = monat.personen[key];
                string b = person.anschrift.name1; 
                // The first name is appended only when its trimmed form is longer than two
                // characters. A first name like "Al" is left out, and the row shows only name1.
                if (person.anschrift.vorname.Trim().Length > 2)
                {
                    b += ", ";
                    b += person.anschrift.vorname.Trim();
                }
                // Fields are padded to fixed widths so the file also reads as aligned columns in a
                // plain text view.
                b = b.PadRight(56);

                StrFn.LeftAligned(b, 40);

                string c = person.anschrift.strasse.PadRight(26);
                string ort = person.anschrift.plz.PadRight(6) +
                             person.anschrift.ort.PadRight(20);

                string clg, clgp;
                string kk;
                An an = person.an;
                // A null or empty insurer number gives an empty insurer column.
                if (an.kkasse == null || an.kkasse == "")
                {
                    kk = "";
                }
                else
                {
                    // Any exception during the name lookup falls back to printing the raw insurer
                    // number instead of a name.
                    try
                    {
                        // This number is mapped to a fixed short name before the lookup, so it
                        // never goes through renverio.kkassen.
                        if (an.kkasse == "98000006")
                        {
                            kk = "BUKN";
                        }
                        else
                        {
                            string kkasse;
                            kkasse = an.kkasse;
                            // The insurer name is padded to 10 here and then to 24 below, so every
                            // insurer column ends up at least 24 wide.
                            kk = (renverio.kkassen[kkasse].name).PadRight(10);
                        }
                    }
                    catch
                    {
                        kk = an.kkasse;
                    }
                }
                kk = kk.PadRight(24);

                // Joins the group string and the person group with a slash, for example bgs "1111"
                // and pgs 101 give "1111/101", padded to 8 characters in total.
                string bsp = an.bgs + "/" + an.pgs.ToString().PadRight(5);

                string gbm = "";
                // A birth date in 1900 or earlier, which includes an unset date, leaves the column
                // empty.
                if (person.geburtstag.Year > 1900)
                {
                    gbm = "";
                    gbm += person.geburtstag.ToString();
                    // Keeps the first eleven characters of the date text. In a culture that writes
                    // dd.MM.yyyy, that is the date plus one space, and the time is cut off.
                    gbm = gbm.Remove(11, gbm.Length - 11);
                }


                // Only ev and rk get an abbreviation; any other value becomes a single space.
                switch (an.religion)
                {

                    case An.Religion.ev:
                        clg = "ev.";
                        break;
                    case An.Religion.rk:
                        clg = "rk.";
                        break;
                    default:
                        clg = " ";
                        break;
                }
                // The employee's value is padded to 7, but the spouse's value is not. That is why
                // a length above 1 below can tell a known spouse religion from the one-space
                // default.
                clg = clg.PadRight(7);

                switch (an.religionEhegatte)
                {
                    case An.Religion.ev:
                        clgp = "ev.";
                        break;
                    case An.Religion.rk:
                        clgp = "rk.";
                        break;
                    default:
                        clgp = " ";
                        break;
                }

                string lstkl;
                // Tax class 7 is printed as "Aushilfe"; all other classes get their text from
                // Gehalt.getStkl.
                if (an.stkl == 7)
                {
                    lstkl = "Aushilfe";
                }
                else
                {
                    lstkl = Gehalt.getStkl(an);
                }
                lstkl = lstkl.PadRight(24);

                string idn = person.IdNr.ToString() + " ";

                string rvsnr = person.rvsnr;

                // Appends the spouse's religion after a slash. For example, an ev employee with an
                // rk spouse gives "ev.    /rk.", and an unknown spouse adds nothing.
                if (clgp.Length > 1)
                {
                    clg += "/";
                    clg += clgp;
                }
                // Each row has ten fields ending in CRLF, and every field, including the last, is
                // separated by a semicolon.
                buf += b + ";" + c + ";" + ort + ";" + gbm + ";" +
                lstkl + ";" + rvsnr + ";" + idn + ";" + kk + ";" + bsp + ";" + clg
                + "\r\n";
                                            
            }

            // writeExt stores buf with the CSV extension, and Rtf.open shows the result.
            Rtf.open(Rtf.writeExt(buf, "CSV"));
        }

        public struct dImport
        {
            public string p;
            public int la;
            public long w;
            public long anz;
            public long st;
        }

        private void u1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Explains the PV rules by number of children, with worked contribution amounts for a
        /// salary of 1000.
        /// </summary>
        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("\nNeuregelung Pflegeversicherung ab dem 1.07.2023.\nDas Feld 'Elterneigenschaft' ist dann inaktiv.\n\n  kein Kind  0,60 % Aufschlag\n  1 Kind     kein Aufschlag, Alter beliebig, Elterneigenschaft\n  2-5 Kinder 0.25 % Abzug je Kind unter 25 Jahre\n\nAuch die Lohsteuerberechnung ändert sich geringfügig.\n\nNachweis: bis 1.07.2025 schriftl. Erklärung AN o.ä.\n\nBerechnung\n     Gehalt 1000 €, Anteil AN 1,7% \n     kinderlos unter 23 Jahre  17€\n     kinderlos ab  23 Jahre    23€  (17 + 0,6 % von 1000)\n     ein Kind                  17€  wie zuvor Eltern\n     2 Kinder                  14,50€ (17 - 0,25% von 1000\n     3 Kinder                  12,00€ (17 - 0,50% von 1000, usw.\nGleitzone\n  Gehalt 1000 €\n  BMG AN beträgt hier lt. Faktorrechnung 648,65\n  BMG AG beträgt hier lt. Faktorrechnung 891,85\n\n  kinderlos 23 u. älter\n  1,7% von 648,65 = 11,03 PV\n  0,6% von 891,85 = 5,35, 11,03+5,35=6,38\n  11,03 + 5,35  = 16,38\n\n  2 Kinder (0,25% Abschlag)\n  1,45% von 648,65 = 9,41 PV\n\nDetails ggf. Googeln mit Pflegeversicherung 2023\noder www.smart-rechner.de/midijob/rechner.php.\n\n \n", "Anzahl der Kinder ab 1.07.2023", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
