/*
 * Lets the user cancel a wage tax certificate that was already sent, by transmitting a storno
 * record that refers to the earlier message's KmId. The constructor fills the office, tax number,
 * employee and KmId controls, and datenInDlg rebuilds lb, the value set for the chosen employee,
 * whenever the employee changes. Ok_Click checks the confirmation word and the KmId against year,
 * eTIN and Elster tax number. It then builds the data part through createDatenteil, using the
 * Zuflussjahr that cmbRefKmIds_TextChanged read from the KmId. After the send it logs the
 * transfer, keeps a ticket with keys, content and printout, opens the printout and saves renverio.
 * CheckName and its character helpers test first names, names, towns and streets and return the
 * first rule broken as a message.
 */
using BC;
using SyroZa;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Windows.Forms;
using System.Xml;


namespace Renverio
{
    /// <summary>
    /// Works on the renverio data set, month and person it was opened with. person and lb are
    /// replaced together when another employee is chosen.
    /// </summary>
    public class LstbStorno : Form
    {
        /// <summary>
        /// Shared program data: office number, tax number, registration number, ticket list and the
        /// warning flag that Ok_Click reads and writes.
        /// </summary>
        SyroZa.Renverio renverio;
        /// <summary>
        /// Month whose personen fill the employee list and whose jahr drives the KmId prefix and
        /// the year-dependent checks.
        /// </summary>
        Monat monat;
        Person person;
        /// <summary>
        /// Value set for the current employee, built by datenInDlg. It stays null if no employee
        /// was ever selected, and Ok_Click writes the transfer ticket text into lb.trt.
        /// </summary>
        public Lstform lb;

        /// <summary>
        /// Copies of lb.anj.stpfl, lst and rv, taken at each rebuild of lb.
        /// </summary>
        long original_stpfl;
        long original_lst;
        long original_rv;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox Finanzamt;
        private System.Windows.Forms.TextBox Stnr;
        private System.Windows.Forms.TextBox Kennwort;
        private System.Windows.Forms.ComboBox Arbeitnehmer;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label FinanzamtLabel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button Ok;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Hilfe;
        private System.Windows.Forms.ComboBox cmbRefKmIds;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtZuflussjahr;
        private System.Windows.Forms.Label label7;


        /// <summary>
        /// InitializeComponent must run first, because the loops below fill controls it creates.
        /// When the loop over personen selects the passed person, the event handler already calls
        /// datenInDlg, so lb is built once there and once more by the final call.
        /// </summary>
        public LstbStorno(SyroZa.Renverio renverio, Monat monat, Person person, List<string> KmIdStornos)
        {
            this.renverio = renverio;
            this.monat = monat;
            this.person = person;
            InitializeComponent();

            int i;
            String value="";
            String name="";

            // Offices are read by index, from 0 to getNFinanzaemter() - 1.
            Finanzaemter fs = new Finanzaemter();
            // fa is created here so name1 can be written in the loop below.
            if (renverio.fst.fa == null) renverio.fst.fa = new Anschrift();

            // Each entry is written as code, space, name. datenAusDlg relies on that first space
            // to get the code back.
            for (i = 0; i < fs.getNFinanzaemter(); i++)
            {
                fs.getFinanzamtFromIdx(i, out value, out name);
                Finanzamt.Items.Add(value + " " + name);
                // Only one office should match fanr. If several did, the last one would stay
                // selected.
                if (renverio.fst.fanr == value)
                {
                    Finanzamt.SelectedIndex = i;
                    renverio.fst.fa.name1 = name;
                }
            }
            // stnr is normalised to "" so that Stnr.Text is never set from null.
            if (renverio.fst.stnr == null) renverio.fst.stnr = "";
            // The tax number is shown as it is stored. Nothing in this class writes an edited
            // value back.
            Stnr.Text = renverio.fst.stnr;

            foreach (string key in monat.personen.Keys)
            {
                // The Person objects themselves are the items, so
                // Arbeitnehmer_SelectedIndexChanged can cast SelectedItem back to Person. Setting
                // SelectedIndex here already fires that handler and loads lb.
                int index = Arbeitnehmer.Items.Add(monat.personen[key]);
                if (person != null && person.key == key)
                    Arbeitnehmer.SelectedIndex = index;
            }

            // KmIds are listed in the given order. cmbRefKmIds keeps the default editable style,
            // so the user may also type a KmId.
            for (i = 0; i < KmIdStornos.Count; i++)
                cmbRefKmIds.Items.Add(KmIdStornos[i]);


            // With a null person this shows the "kein Arbeitnehmer" message while the dialog is
            // being built.
            datenInDlg();
        }

        /// <summary>
        /// Used so that eTIN and tax number are compared in the form StrFn.convertXml gives them,
        /// not as raw text.
        /// </summary>
        static string toxml(string s)
        {
            return StrFn.convertXml(s);
        }

        /// <summary>
        /// Called from the constructor and from Arbeitnehmer_SelectedIndexChanged. It reads the
        /// person field, so that field must be set first.
        /// </summary>
        void datenInDlg()
        {
            // With no employee, lb stays as it was before. At first opening it stays null.
            if (person == null)
            {
                MessageBox.Show("Es ist kein Arbeitnehmer ausgewählt oder angelegt." +
                    "\nDas Fenster kann nicht bearbeitet werden.", "Kein AN in der Gehaltsmaske");
                return;
            }

            // eintraege, vonjahr and bisjahr only satisfy buildWerte's signature. The years go in
            // as 0, and the entries that come out are not used here.
            ArrayList eintraege = new ArrayList();
            int vonjahr = 0;
            int bisjahr = 0;
            // lb is rebuilt for every employee change. It carries the values that createDatenteil
            // and lstbDruck work on at send time.
            lb = Lstform.buildWerte(renverio, monat, person, out eintraege, vonjahr, bisjahr);

            // The original annual values are kept apart from lb, so later changes to lb do not
            // alter them.
            original_stpfl = lb.anj.stpfl;
            original_lst = lb.anj.lst;
            original_rv = lb.anj.rv;
        }

        /// <summary>
        /// Writes only fanr into renverio.fst. The tax number and employee are not taken from the
        /// controls here.
        /// </summary>
        void datenAusDlg()
        {
            // Keeps only the text before the first space of the selected entry, since entries are
            // built as "value name". Throws if nothing is selected or the entry holds no space.
            renverio.fst.fanr = Finanzamt.SelectedItem.ToString().Substring(0, Finanzamt.SelectedItem.ToString().IndexOf(' '));
        }
 
        /// <summary>
        /// SelectSingleNode returns null when the XPath name matches nothing, so reading InnerText
        /// then throws NullReferenceException.
        /// </summary>
        string getText(XmlDocument doc, XmlNamespaceManager mgr, string name)
        {
            return doc.SelectSingleNode(name, mgr).InnerText;
        }

        /// <summary>
        /// Shows fixed help text only and changes no state.
        /// </summary>
        void Hilfe_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Zur Stornierung die KmId der zu stornierenden Meldung eingeben (siehe vormals übermittelte LStB oder Schreiben Ihres Finanzamts).\nDie Liste enthält die KmIds von Tickets überlappender Zeiträume für den gleichen AN.", 
                "Lohnsteuerbescheinigung stornieren.");

        }

        /// <summary>
        /// Returns "" when name passes, otherwise a message text. Mode 0 checks a first name, 1 a
        /// name, 2 a town and 3 a street. Other modes get an empty field label and only the common
        /// checks. A null name throws.
        /// </summary>
        private string CheckName(string name, int mode)
        {
            // s becomes the field label that starts most messages. It stays "" for modes above 3.
            string s = "";
            if (mode == 0)
                s = "Vorname";
            else if (mode == 1)
                s = "Name";
            else if (mode == 2)
                s = "Ort";
            else if (mode == 3)
                s = "Strasse";

            // Empty input is refused before any indexing, so name[0] and name[1] below are always
            // valid.
            if (name == "")
                return s + " muss angegeben werden";

            // A one-letter value such as "A" ends here, so later checks may read name[1] and
            // name[name.Length - 2].
            if (name.Length < 2)
                return s + " Person: Es müssen mindestens zwei Buchstaben vorhanden sein";

            //Für alle
            if (!IsNumber(name[0]) && name[0].ToString().ToLower() == name[1].ToString().ToLower()
                && name.Length > 2 && !IsNumber(name[2]) && name[2].ToString().ToLower() == name[0].ToString().ToLower())
                {
                    // Reached when the first three characters are the same non-digit ignoring
                    // case, e.g. "Aaal" or "AAAL". Modes 0 to 2 are refused. A street passes only
                    // if it starts with "III.", and other modes pass.
                    if (mode <= 2)
                        return s + " Person: " + name + " darf nicht mit drei gleichen Buchstaben beginnen";
                    else if (mode == 3 && !name.StartsWith("III."))
                        return s + " Person: " + name + " darf nicht mit drei gleichen Buchstaben beginnen";
                }

            //Für Vorname und Name
            if (mode <= 1)
                if (name.Contains("-") && name.Contains(" "))
                    if (name.IndexOf("-") > 0 && name.IndexOf("-") < name.Length - 1 && (name[name.IndexOf("-") - 1] == ' ' || name[name.IndexOf("-") + 1] == ' '))
                        return s + " Person: In " + name + " ist ein Leerzeichen vor oder hinter einem Bindestrich nicht zulässig";

            //Pro Zeichen prüfen
            foreach (char c in name)
            {
                // Checks every character and returns at the first one outside the set for the
                // mode. Modes above 3 skip this loop.
                switch (mode)
                {
                    // First name: only letters, hyphen and space. "Jean-Luc" passes, while "Anna2"
                    // or "Anna." stop here.
                    case 0://Vorname
                        if (!IsCharacter(c) && c != '-' && c != ' ')
                            return s + " Person: Im Vornamen sind nur Buchstaben, Ziffern, Leerzeichen und - zulässig";
                        break;
                    // Name: letters, digits, hyphen, space, apostrophe and dot, so "O'Neill" and
                    // "Heinrich 3." pass this step.
                    case 1://Name
                        if (!IsCharacter(c) && c != '-' && c != ' ' && c != '\'' && c != '.' && !IsNumber(c)) 
                            return s + " Person: Im " + name + " sind nur Buchstaben, Ziffern, Leerzeichen, Apostrophe und Punkt zulässig";
                        break;
                    case 2://Ort
                        // privatanschrift is always true, so the second branch is never reached.
                        bool privatanschrift = true;
                        // Town: letters plus . , - space / ( ). Digits and apostrophes end the
                        // check, as in "Halle 2".
                        if (!IsCharacter(c) && c != '.' && c != ',' && c != '-' && c != ' ' && c != '/' && c != '(' && c != ')')
                            if (privatanschrift)
                                return s + " Person: Im " + name + " sind nur Buchstaben, Leerzeichen, Schrägstriche, Punkt, Komma und Klammern zulässig";
                            else if (!IsNumber(c) && c != '\'')
                                return s + " Person: Im " + name + " sind nur Buchstaben, Ziffern, Leerzeichen, Schrägstriche, Punkt, Komma, Apostroph und Klammern zulässig";
                        break;
                    case 3://Straße
                        // Street: letters, digits, space and . - , / ( ) '. So "Hauptstr. 5/a"
                        // passes this step.
                        if (!IsCharacter(c) && c != ' ' && c != '.' && c != '-' && c != ',' && c != '/' && c != '(' && c != ')'
                            && c != '\'' && !IsNumber(c))
                            return s + " Person: Im " + name + " sind nur Buchstaben, Ziffern, Leerzeichen, Apostrophe und -'.,()zulässig";
                        break;

                }
            }

            //Pro Zeichen erst!
            int zaehler = 0;
            // index reuses a char variable, first for the first character and later for the
            // previous character.
            char index = name[0];

            switch (mode)
            {
                case 0://Vorname

                    // 'ß' is accepted by IsCharacter but refused as the first character of a first
                    // name or name.
                    if (!IsCharacter(index) || index == 'ß')
                        return s + " Person: Als erste Stelle von " + name + " ist nur ein Buchstabe zulässig";
                    break;

                case 1://Name

                    if (!IsCharacter(index) || index == 'ß')
                        return s + " Person: Als erste Stelle von " + name + " ist nur ein Buchstabe zulässig";
                    break;

                case 2://Ort

                    // A town must start with a letter. A leading digit is refused, whatever the
                    // message text says.
                    if (!IsCharacter(index))
                        return s + " Person: Als erste Stelle von " + name + " ist nur ein Buchstabe oder eine Ziffer zulässig.";
                    break;

                case 3://Straße

                    if (!IsCharacter(index) && !IsNumber(index) && index != '\'')
                        return s + " Person: Als erste Stelle von " + name + " ist nur ein Buchstabe, Ziffer oder Apostroph zulässig.";

                    // For a street that starts with digits, the loop skips the leading digits and
                    // checks only the first non-digit. "12a" and "12-14" pass, "12/3" is refused
                    // at '/'.
                    if (IsNumber(index))//Es beginnt mit einer Zahl
                        foreach (char a in name)
                        {
                            if (zaehler > 0 && !IsNumber(a))
                            {
                                if (IsCharacter(a) || a == '.' || a == ' ' || a == '-' || a == ',')
                                    break;//Alles ok
                                else
                                    return s + " Person: Nach Anfangsziffern in " + name + " sind nur Buchstabe, Leerzeichen, Punkt und Bindestrich zulässig.";
                            }
                            zaehler++;
                        }

                    break;
            }

            //Erst prüfen, wenn komplett
            switch (mode)
            {
                case 0://Vorname

                    // Last character of a first name: letter, digit or dot. "Anna-" is refused.
                    // The per-character step has already rejected digits and dots in mode 0.
                    if (!IsCharacter(name[name.Length - 1]) && name[name.Length - 1] != '.' && !IsNumber(name[name.Length - 1]))
                        return s + " Person: Die letzte Stelle von " + name + " muss ein Buchstabe, eine Ziffer oder ein Punkt sein";
                    break;

                case 1://Name

                    if (!IsCharacter(name[name.Length - 1]) && name[name.Length - 1] != '.' && !IsNumber(name[name.Length - 1]))
                        return s + " Person: Die letzte Stelle von " + name + " muss ein Buchstabe, eine Ziffer oder ein Punkt sein";
                    break;

                case 2://Ort

                    // This message begins with the value itself, not with the field label.
                    if (!IsCharacter(name[name.Length - 1]) && name[name.Length - 1] != ')' && name[name.Length - 1] != '.')
                        return name + " Person: Als letztes Zeichen sind in " + name + " nur ein Buchstabe oder die Zeichen ). zulässig.";
                    break;

                case 3://Straße

                    // A street may end in letter, digit, dot or comma. "Am Ring (" is refused.
                    if (!IsCharacter(name[name.Length - 1]) && !IsNumber(name[name.Length - 1]) && name[name.Length - 1] != ',' && name[name.Length - 1] != '.')
                        return name + " Person: Als letztes Zeichen sind in " + name + " nur Buchstabe, Ziffer, Punkt oder Komma zulässig.";
                    break;
            }


            //Wieviel Ziffernfolgen?
            zaehler = 0;
            // Counts separate runs of digits. For names the count starts at 1, so a single run
            // already ends the check. "12a 3" as a street has two runs and passes.
            index = ' ';
            if (mode == 1 || mode == 3)
            {
                if (mode == 1)
                    zaehler = 1;
                // Trace as name: in "A1B2", run "1" raises zaehler to 2 and run "2" to 3, so it is
                // refused. As a street, the same text reaches only 2 and passes.
                foreach (char c in name)
                    if (IsNumber(c))
                    {
                        if (IsNumber(index))
                            index = c;
                        else
                        {
                            zaehler++;
                            if (zaehler > 2)
                            {
                                if (mode == 3)
                                    return s + " Person: In " + name + " sind höchstens zwei Ziffernfolgen zulässig.";
                                return s + " Person: In " + name + " ist nur eine Ziffernfolge zulässig.";
                            }
                            index = c;
                        }
                    }
                    else
                        index = c;
            }

            //Prüfung Leerzeichen vor Ziffer
            zaehler = 0;
            // The first character is skipped through zaehler, so a leading digit never fails this
            // test. Street trace: "Weg-5" is refused at '5' because '-' precedes it.
            index = ' ';
            if (mode == 3 || mode == 1)
                foreach (char c in name)
                {
                    if (IsNumber(c) && zaehler > 0)
                    {
                        if (mode == 3)
                        {
                            if (!IsNumber(index) && !IsCharacter(index) && index != ' ' && index != '.')
                                return s + " Person: Vor einer Zahl ist in " + name + " nur ein Leerzeichen, Buchstabe oder Punkt zulässig.";
                        }
                        else
                        {
                            // For a name, a digit may only follow a digit or a space. "Heinrich-3"
                            // is refused here, while "Heinrich 3." passes.
                            if (!IsNumber(index) && index != ' ')
                                return s + " Person: Vor einer Zahl ist in " + name + " nur ein Blank zugelassen";
                        }
                    }

                    index = c;
                    zaehler++;
                }

            //Punkt
            if (name.Contains("."))
            {
                // This check runs before the town and street check below, and modes 0 and above 3
                // are not checked here.
                if (mode == 1)//Name ok
                {
                    // A name holding a dot must end with a dot right after a digit, as in
                    // "Heinrich 3."; a one-character name cannot reach this point.
                    if (name[name.Length - 1] != '.' || !IsNumber(name[name.Length - 2]))
                        return name + " enthält Punkte. Ein Punkt ist nur am Ende nach einer Ziffer zulässig";
                }
                // Each dot must follow a letter for a town, or a letter or digit for a street.
                // "St.-Anna" passes, while "Weg ." is refused because a space precedes the dot.
                if (mode == 2 || mode == 3)//Ort, Straße
                {
                    index = ' ';
                    foreach (char c in name)
                    {
                        if (c == '.')
                        {
                            if (!IsCharacter(index) && mode == 2)
                                return name + " enthält Punkte. Ein Punkt ist nur nach einem Buchstaben zulässig.";
                            else if (!IsCharacter(index) && !IsNumber(index))
                                return name + " enthält Punkte. Ein Punkt ist nur nach einem Buchstaben oder einer Ziffer zulässig.";
                        }
                        index = c;
                    }
                }
            }


            // An empty result means every rule for the mode passed.
            return "";
        }

        /// <summary>
        /// Only the ASCII digits 0 to 9 count. Other Unicode digits return false.
        /// </summary>
        private bool IsNumber(char s)
        {
            if (s == '0' || s == '1' || s == '2' || s == '3'
                || s == '4' || s == '5' || s == '6' || s == '7' || s == '8' || s == '9')
                return true;
            else
                return false;
        }

        /// <summary>
        /// Letters outside a to z, ß, ä, ö and ü, such as 'é', return false and fail the character
        /// checks.
        /// </summary>
        private bool IsCharacter(char s)
        {
            // Lower-cases first, so upper-case letters and umlauts count the same as lower-case
            // ones.
            s = s.ToString().ToLower()[0];
            if (s == 'a' || s == 'b' || s == 'c' || s == 'd' 
                || s == 'e' || s == 'f' || s == 'g' || s == 'h' 
                || s == 'i' || s == 'j' || s == 'k' || s == 'l' 
                || s == 'm' || s == 'n' || s == 'o' || s == 'p' 
                || s == 'q' || s == 'r' || s == 's' || s == 't' 
                || s == 'u' || s == 'v' || s == 'w' || s == 'x' 
                || s == 'y' || s == 'z' || s == 'ß' || s == 'ä' 
                || s == 'ö' || s == 'ü')
                return true;
            else
                return false;
        }

        /// <summary>
        /// The eight characters whose repeats entferneDoppSo collapses.
        /// </summary>
        private bool isSonderzeichen(char s)
        {
            if (s == ' ' || s=='-' || s=='\'' || s=='/' || s==',' || s=='.' || s=='(' || s==')')
                return true;
            else return false;
        }

        /// <summary>
        /// Collapses runs of the same special character into one, so "A--B" becomes "A-B".
        /// Different special characters next to each other are kept.
        /// </summary>
        private string entferneDoppSo(string name)
        {
            // last starts as 'a', which is not special, so the first character is always kept.
            char last = 'a';
            string ret="";
            foreach (char c in name)
            {
                // Trace "A--B": 'A' and the first '-' are kept, the second '-' matches last and is
                // dropped, and 'B' is kept.
                if (!isSonderzeichen(c) || last != c)
                {
                    last = c;
                    ret += c.ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// If the cast or the rebuild throws, the previously selected employee is restored so
        /// person and lb stay in step.
        /// </summary>
        private void Arbeitnehmer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved so the catch can put the previous employee back.
            Person p = person;

            try
            {
                // The cast succeeds because the constructor adds Person objects as items.
                person = ((Person)Arbeitnehmer.SelectedItem);
                datenInDlg();
            }
            catch
            {
                person = p;
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            // cmbRefKmIds.Text covers both a picked and a typed KmId.
            string kennwort = Kennwort.Text;
            string refKmId = cmbRefKmIds.Text;

            // The confirmation word must be exactly "storno", case-sensitive. The same string is
            // then passed on as kennwort to checkElsterSteuerNr, createDatenteil and lstbDruck.
            if (kennwort != "storno")
            {
                MessageBox.Show("Zum Stornieren als Kennwort 'storno' angeben.");
                return;
            }

            // Shorter values, including an empty box, are refused before any prefix test.
            if (refKmId.Length < 3)
            {
                MessageBox.Show("Eine Referenz-KmId der zu stornierenden LStB ist anzugeben.");
                return;
            }

            // prüfe, dass refKmId passt
            if (!refKmId.Contains(toxml(person.eTIN)))
            {
                // The earlier test only needs the eTIN somewhere in the KmId. The next test needs
                // it right after the year and "-LST-".
                MessageBox.Show("Referenz-KmId enthät nicht ETIN des gewählten ANs.");
                return;
            }
            // The prefix is built from the dialog's year, not from the Zuflussjahr read off the
            // KmId. With monat.jahr 2015 and eTIN X, the KmId must begin "2015-LST-X", so a KmId
            // from another year is refused here.
            if (!refKmId.StartsWith("" + monat.jahr + "-LST-" + toxml(person.eTIN)))
            {
                MessageBox.Show("Eine Referenz-KmId muss mit der Jahreszahl, '-LST-' sowie der AN-ETIN beginnen.");
                return;
            }
            string refSteuerNr;
            // Runs outside the try below, so an exception thrown here is not caught by the send
            // handler's catch.
            Lstb.checkElsterSteuerNr(renverio, kennwort, out refSteuerNr);
            // The tax number comes back in its Elster form and is searched for anywhere in the
            // KmId, not at a fixed position.
            if (!refKmId.Contains(toxml(refSteuerNr)))
            {
                MessageBox.Show("Referenz-KmId enthät nicht Steuernummer (im Elsterformat).");
                return;
            }

            // übliche Datenaufbereitung
            string daten = createDatenteil(kennwort, refKmId);
            // An empty result means createDatenteil has already shown its message, so nothing is
            // sent.
            if (daten == "") return;

            // sendLstb fills these through out parameters. The ticket built later copies the keys
            // and the transfer ticket.
            string pubKey = "";
            string privKey = "";
            string transferticket = "";

            //Prüfung wie in Lstb.cs
            try
            {
                // The eleven-digit IdNr is only demanded from 2013 on; earlier years pass with any
                // length, including empty.
                if (person.IdNr.Length != 11 && monat.jahr >= 2013)
                {
                    // Returns before the signature notice and before any data is sent.
                    MessageBox.Show("Die IdNr " + person.IdNr + " fehlt\noder ist nicht elfstellig. Die in den Stammdaten\neingetragene IdNr darf keine Leerzeichen enthalten."
                        , "Fehler: Identifikationsnummer bzw. Ordnungsmerkmal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // renverio.lstbwarnung is set only after the user confirms with OK. Cancel leaves it
                // false, so the notice comes back on the next send. The default button is Cancel.
                if (!renverio.lstbwarnung)
                {
                    if (MessageBox.Show("Die Lohnsteuerbescheinigung erfordert ab 1.01.09 eine elektronische Signatur.\n" +
                        "Diese Signatur stellt als Übermittler die RENVATEC GmbH nach Auftrag zur Verfügung.\n" +
                        "Es reicht ein Auftrag aus einem vergangenen Jahr.\n\n" +
                        "Auftragstext:\n" +
                        "Ich beauftrage die RENVATEC GmbH, Musterweg 1, 12345 Musterstadt (www.mmsgmbh.example) bis auf Widerruf\n" +
                        "die Lohnsteuerbescheinigung zu übermitteln.\n\n" +
                        "Ich habe diesen Auftrag per Post versandt. Das Schreiben enthält meine Reg.-Nr. \n" +
                        "und alle Angaben, die auch Pflichtangaben einer Rechnung sind (incl. Steuernummer).",
                        "Lstb mit Signatur", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) != DialogResult.OK)
                        return;

                    renverio.lstbwarnung = true;
                }

                // Passes the year as text, fixed "0" and "" arguments, the two header versions,
                // registration number and tax number as they stand.
                bool sendTicket = true;
                LstbTransmission.sendLstb(daten, out pubKey, out privKey,
                    out transferticket, monat.jahr.ToString(), "0",
                    SyroZa.Renverio.transferheaderVersion, SyroZa.Renverio.nutzdatenheaderVersion,
                    sendTicket, "", renverio.GetRegistriernummer(), renverio.fst.stnr);

                // Versand beim Übermittler protokollieren
                string protokoll = renverio.GetRegistriernummer();
                // Log fields are joined with ';': registration number, tax number, surname with a
                // comma, first initial with a dot, short birth date, transfer ticket.
                protokoll += ";";
                protokoll += renverio.fst.stnr + ";";
                protokoll += person.anschrift.name1 + ", ";
                // Remove(1) keeps the first letter of the first name. An empty first name adds
                // no letter here.
                protokoll += (person.anschrift.vorname.Length > 0 ? person.anschrift.vorname.Remove(1) : "") + ".;";
                protokoll += person.geburtstag.ToShortDateString() + ";";
                protokoll += transferticket;
                // A failure of this log request is swallowed on purpose, so a send that already
                // succeeded is still recorded and printed below.
                try
                {
                    WebClient client = new WebClient();
                    // Helpers.Adresse gets the key "ElsterServer" and a default address, and the
                    // log fields are appended to it as the query.
                    client.DownloadString(SyroZa.Helpers.Adresse("ElsterServer", "https://www.server3.mmsgmbh.example/cgi-bin/elsterlog.cgi?") + protokoll);
                }
                catch
                {
                }
            }

            catch (Exception ex)
            {
                // Any exception from the IdNr check or the send ends Ok_Click here, with no
                // ticket, no printout and no save.
                MessageBox.Show("Senden fehlgeschlagen. Meldung:\n\n" + ex.Message, "Fehler");
                return;
            }

            // Rueckmeldungen fuer Doku
            SyroZa.Lstb.Ticket t = new SyroZa.Lstb.Ticket();
            // The ticket keeps transfer ticket, keys, sent data and send time for later protocol
            // retrieval.
            t.transferticket = transferticket;
            t.publicKey = pubKey;
            t.privateKey = privKey;
            t.content = daten;
            t.sendDate = DateTime.Now;

            //Transferticket einfügen
            lb.trt = t.transferticket;
            // The result of this line is dropped; it only throws if the date text is shorter than
            // eleven characters.
            t.sendDate.ToString().Remove(11);

            //Ticket Datum für Rückläufer (hinein)
            if (monat.jahr >= 2012)
                lb.trt += "  vom " + t.sendDate.ToString().Remove(11);
            // The storno marker is appended for every year, after the optional date.
            lb.trt += " (Storno)";

            // Lohnsteuerbescheinigung anzeigen
            string ltb = Lstb.lstbDruck(renverio, monat, person, daten, lb, false, kennwort, true);
            // t.rtf keeps the text as it comes from lstbDruck. The placeholder replacements below
            // build new strings and do not reach the stored ticket.
            t.rtf = ltb;

            // Lohnsteuerbescheinigung fuer Doku abspeichern
            renverio.lstb.tickets.Add(t);

            // Meldung anzeigen
            MessageBox.Show("Daten an Annahmestelle versandt. Die Daten wurden "
                + "unter dem Transferticket \"" + t.transferticket + "\" von der Annahmestelle gespeichert. "
                + "Das Protokoll über die Datenverarbeitung kann später unter Angabe dieses "
                + "Transfertickets angefordert werden (in der Regel nach einigen Minuten).", "Datenversand erfolgreich.");


            //Datum setzen und Protokoll abholen
            ltb = ltb.Replace("[DatumTransfer]", "Versand: " + t.sendDate.ToString());
            // Only the copy opened below gets the send time and the note that the protocol has not
            // been fetched yet.
            ltb = ltb.Replace("[DatumProtokoll]", "<Protokoll noch nicht abgeholt>");
            // Rtf.write produces what Rtf.open then shows.
            Rtf.open(Rtf.write(ltb));
            // Persists the added ticket and the lstbwarnung flag.
            renverio.save();
        }

        /// <summary>
        /// Trace: with txtZuflussjahr "2016", zuflussjahr is 2016 and "2016" goes to
        /// Lstb.createDatenteil, along with true and the reference KmId, to build the storno data
        /// part.
        /// </summary>
        string createDatenteil(string kennwort, string refKmId)
        {
            int zuflussjahr = 0;
            // Exactly four characters that parse as Int32 are needed. "(KmId ungültig)", set by
            // cmbRefKmIds_TextChanged, fails here.
            if (!(txtZuflussjahr.Text.Length == 4 && Int32.TryParse(txtZuflussjahr.Text, out zuflussjahr)))
            {
                MessageBox.Show("Zuflussjahr nicht korrekt, bitte KmId prüfen.", "KmId prüfen.");
                return "";
            }

            return Lstb.createDatenteil(renverio, monat, person, lb, kennwort, true, refKmId, zuflussjahr.ToString());
        }

        /// <summary>
        /// Cancel.DialogResult is set to Cancel in InitializeComponent, so the button needs no code
        /// of its own to end a modal ShowDialog.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Picking an item also changes Text, so cmbRefKmIds_TextChanged already updates the year.
        /// </summary>
        private void cmbRefKmIds_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the read-only Zuflussjahr box from the first four characters of the KmId. They
        /// must start with "20" and the KmId must be longer than four characters; "2016-LST-..."
        /// gives 2016.
        /// </summary>
        private void cmbRefKmIds_TextChanged(object sender, EventArgs e)
        {

            int nKmIdZuflussjahr;
            string txt = cmbRefKmIds.Text;
            // Runs on every change, typed or picked, so the year box never keeps a year from an
            // earlier KmId.
            if ((txt.Length > 4) 
                && txt.StartsWith("20")
                && Int32.TryParse(txt.Substring(0, 4), out nKmIdZuflussjahr))
            {
                // kennwerte aus Referenz-KmId grob checken
                txtZuflussjahr.Text = "" + nKmIdZuflussjahr;
                return;
            }
            // The marker fails the four-character test in createDatenteil, so no data is sent.
            txtZuflussjahr.Text = "(KmId ungültig)";

        }

        /// <summary>
        /// Disposes components when it was created, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Finanzamt and Arbeitnehmer are drop-down lists, cmbRefKmIds stays editable, and
        /// txtZuflussjahr is disabled so its year only comes from the KmId. Handlers are wired for
        /// Arbeitnehmer, Ok, Cancel, Hilfe and both cmbRefKmIds events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LstbStorno));
            this.Finanzamt = new System.Windows.Forms.ComboBox();
            this.Stnr = new System.Windows.Forms.TextBox();
            this.Kennwort = new System.Windows.Forms.TextBox();
            this.Arbeitnehmer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.FinanzamtLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Ok = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Hilfe = new System.Windows.Forms.Button();
            this.cmbRefKmIds = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtZuflussjahr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Finanzamt
            // 
            this.Finanzamt.DropDownHeight = 306;
            this.Finanzamt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Finanzamt.FormattingEnabled = true;
            this.Finanzamt.IntegralHeight = false;
            this.Finanzamt.Location = new System.Drawing.Point(92, 12);
            this.Finanzamt.Name = "Finanzamt";
            this.Finanzamt.Size = new System.Drawing.Size(385, 21);
            this.Finanzamt.TabIndex = 1;
            // 
            // Stnr
            // 
            this.Stnr.Location = new System.Drawing.Point(92, 39);
            this.Stnr.Name = "Stnr";
            this.Stnr.Size = new System.Drawing.Size(385, 20);
            this.Stnr.TabIndex = 3;
            // 
            // Kennwort
            // 
            this.Kennwort.Location = new System.Drawing.Point(92, 141);
            this.Kennwort.Name = "Kennwort";
            this.Kennwort.Size = new System.Drawing.Size(54, 20);
            this.Kennwort.TabIndex = 8;
            // 
            // Arbeitnehmer
            // 
            this.Arbeitnehmer.DropDownHeight = 306;
            this.Arbeitnehmer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Arbeitnehmer.FormattingEnabled = true;
            this.Arbeitnehmer.IntegralHeight = false;
            this.Arbeitnehmer.Location = new System.Drawing.Point(92, 65);
            this.Arbeitnehmer.Name = "Arbeitnehmer";
            this.Arbeitnehmer.Size = new System.Drawing.Size(385, 21);
            this.Arbeitnehmer.TabIndex = 5;
            this.Arbeitnehmer.SelectedIndexChanged += new System.EventHandler(this.Arbeitnehmer_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "&Kennwort:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(152, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(169, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Zur Stornierung \"storno\" eingeben";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "St&nr.:";
            // 
            // FinanzamtLabel
            // 
            this.FinanzamtLabel.AutoSize = true;
            this.FinanzamtLabel.Location = new System.Drawing.Point(8, 15);
            this.FinanzamtLabel.Name = "FinanzamtLabel";
            this.FinanzamtLabel.Size = new System.Drawing.Size(58, 13);
            this.FinanzamtLabel.TabIndex = 0;
            this.FinanzamtLabel.Text = "&Finanzamt:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Arbeit&nehmer";
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(321, 319);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 10;
            this.Ok.Text = "&Senden";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(402, 319);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 11;
            this.Cancel.Text = "&Zurück";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Hilfe
            // 
            this.Hilfe.Location = new System.Drawing.Point(321, 291);
            this.Hilfe.Name = "Hilfe";
            this.Hilfe.Size = new System.Drawing.Size(75, 23);
            this.Hilfe.TabIndex = 14;
            this.Hilfe.Text = "Hilfe";
            this.Hilfe.UseVisualStyleBackColor = true;
            this.Hilfe.Click += new System.EventHandler(this.Hilfe_Click);
            // 
            // cmbRefKmIds
            // 
            this.cmbRefKmIds.FormattingEnabled = true;
            this.cmbRefKmIds.Location = new System.Drawing.Point(11, 199);
            this.cmbRefKmIds.Name = "cmbRefKmIds";
            this.cmbRefKmIds.Size = new System.Drawing.Size(466, 21);
            this.cmbRefKmIds.TabIndex = 74;
            this.cmbRefKmIds.SelectedIndexChanged += new System.EventHandler(this.cmbRefKmIds_SelectedIndexChanged);
            this.cmbRefKmIds.TextChanged += new System.EventHandler(this.cmbRefKmIds_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 178);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 13);
            this.label5.TabIndex = 75;
            this.label5.Text = "zu stornierende KmId:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 245);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(61, 13);
            this.label6.TabIndex = 76;
            this.label6.Text = "Zuflussjahr:";
            // 
            // txtZuflussjahr
            // 
            this.txtZuflussjahr.Enabled = false;
            this.txtZuflussjahr.Location = new System.Drawing.Point(92, 242);
            this.txtZuflussjahr.Name = "txtZuflussjahr";
            this.txtZuflussjahr.Size = new System.Drawing.Size(54, 20);
            this.txtZuflussjahr.TabIndex = 77;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(152, 245);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "(aus KmId bestimmt)";
            // 
            // LstbStorno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 354);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtZuflussjahr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbRefKmIds);
            this.Controls.Add(this.Hilfe);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FinanzamtLabel);
            this.Controls.Add(this.Arbeitnehmer);
            this.Controls.Add(this.Kennwort);
            this.Controls.Add(this.Stnr);
            this.Controls.Add(this.Finanzamt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LstbStorno";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lohnsteuerbescheinigung stornieren";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
