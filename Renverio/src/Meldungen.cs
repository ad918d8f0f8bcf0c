using SyroZa;
using System;
using System.Windows.Forms;

namespace Renverio
{
    /// <summary>
    /// Catalogue of report reasons. Each entry in Meldetyp has the form "NN description:report
    /// kind" and entries are separated by ';'. The list below is only a reference and is not read
    /// by the code.
    /// </summary>
    public static class Meldetypen
    {
        //10 Beginn der Beschäftigung;
        //11 Krankenkassenwechsel;
        //12 Beitragsgruppenwechsel;
        //13 sonstige Gründe/Änderung im Beschäftigungsverhältnis;
        //30 Ende der Beschäftigung;
        //31 Krankenkassenwechsel;
        //32 Beitragsgruppenwechsel;
        //33 sonstige Gründe/Änderung im Beschäftigtenverhältnis;
        //34 Ende SV-pfl.Besch.nach Unterbr.v.mehr als 1 Monat;
        //35 Arbeitskampf v. länger als einem Monat;
        //36 Wechsel des Entgeltabrechnungsystems;
        //40 Gleichzeitige An- und Abmeldung wegen Ende der Beschäftigung;
        //49 Tod;
        //50 Jahresmeldung;
        //51 Unterbrechungsmeldung wegen Bezug von Entgeltersatzleistungen;
        //52 Unterbrechungsmeldung wegen Elternzeit;
        //53 Unterbrechungsmeldung wegen gesetzlicher Dienstpflicht;
        //54 Meldung eines einmalig gez.Arbeitsentgelts(Sondermeldung);
        //55 Meldung von nicht vereinbungsgemäß verwendetem Wertguthaben;
        //56 Meldung des Unterschiedsbetrags bei Entgeltersatzleistungen Altersteilzeit;
        //60 Änderung des Namens;
        //61 Änderung der Anschrift;
        //63 Änderung der Staatsangehörigkeit;
        //70 Jahresmeldung für freigestellte Arbeitnehmer;
        //71 Meldung des Vortages der Insolvenz / der Freistellung;
        //72 Entgeltmeldung zum rechtlichen Ende der Beschäftigung


        public static string GetMeldebeschreibung(int Nummer)
        {
            // Stays empty when no entry starts with the number. Both getters then throw, because
            // IndexOf(":") returns -1.
            string Sektor = "";
            foreach (string S in Meldetyp.Split(';'))
            {
                // This is a prefix match on the decimal text, so a one-digit number such as 1
                // matches the first entry starting with "1", here "10 …". The entry order in
                // Meldetyp decides which one wins.
                if (S.StartsWith(Nummer.ToString()))
                {
                    Sektor = S;
                    break;
                }
            }
            // Returns everything before the colon, i.e. the two-digit code plus the description,
            // e.g. "49 Tod".
            return Sektor.Substring(0, Sektor.IndexOf(":"));
        }

        public static string GetMeldetyp(int Nummer)
        {
            string Sektor = "";
            foreach (string S in Meldetyp.Split(';'))
            {
                if (S.StartsWith(Nummer.ToString()))
                {
                    Sektor = S;
                    break;
                }
            }
            // Returns the report kind after the colon, e.g. "Abmeldung" for 49.
            return Sektor.Substring(Sektor.IndexOf(":") + 1);
        }

        public static string Meldegruende { get { return Meldetyp; } }


        /// <summary>
        /// The order matters. GetGrund indexes the entries by position, and the Aktiviert table of
        /// Meldefeld (one slot per entry) follows that position, not the code. Reordering or inserting entries
        /// shifts which reason each slot stands for. Every entry must keep a two-digit code at the
        /// start and exactly one colon.
        /// </summary>
        private static string Meldetyp = "10 Beginn der Beschäftigung:Anmeldung;" +
            "11 Krankenkassenwechsel:Anmeldung;" +
            "12 Beitragsgruppenwechsel:Anmeldung;" +
            "13 sonstige Gründe / Änderung im Beschäftigungsverhältnis:Anmeldung;" +
            "30 Ende der Beschäftigung:Abmeldung;" +
            "31 Krankenkassenwechsel:Abmeldung;" +
            "32 Beitragsgruppenwechsel:Abmeldung;" +
            "33 sonstige Gründe / Änderung im Beschäftigtenverhältnis:Abmeldung;" +
            "34 Ende SV-pfl. Besch. nach Unterbr. von mehr als 1 Monat:Abmeldung;" +
            "35 Arbeitskampf von länger als einem Monat:Abmeldung;" +
            "36 Wechsel des Entgeltabrechnungssystems:Abmeldung;" +
            "49 Tod:Abmeldung;" +
            "71 Meldung des Vortages der Insolvenz / der Freistellung:Abmeldung;" +
            "72 Entgeltmeldung zum rechtlichen Ende der Beschäftigung:Abmeldung;" +
            "40 Gleichzeitige An- und Abmeldung wegen Ende der Beschäftigung:An- und Abmeldung;" +
            "50 Jahresmeldung:Jahresmeldung;" +
            "70 Jahresmeldung für freigestellte Arbeitnehmer:Jahresmeldung;" +
            "51 Unterbrechungsmeldung wegen Bezug von Entgeltersatzleistungen:Unterbrechungsmeldung;" +
            "52 Unterbrechungsmeldung wegen Elternzeit:Unterbrechungsmeldung;" +
            "53 Unterbrechungsmeldung wegen gesetzlicher Dienstpflicht:Unterbrechungsmeldung;" +
            "56 Meldung des Unterschiedsbetrags bei Entgeltersatzleistungen Altersteilzeit:Unterbrechungsmeldung;" +
            "60 Änderung des Namens:Änderungsmeldung;" +
            "61 Änderung der Anschrift:Änderungsmeldung;" +
            "63 Änderung der Staatsangehörigkeit:Änderungsmeldung;" +
            "54 Meldung eines einmalig gez. Arbeitsentgelts (Sondermeldung):Sondermeldung;" +
            "55 Meldung von nicht vereinbarungsgemäß verwendetem Wertguthaben:Sondermeldung"
            ;
    }


    /// <summary>
    /// One input field of a report, with a per-reason flag saying whether it is enabled. The flags
    /// are indexed by the position of the reason in Meldetypen.Meldegruende.
    /// </summary>
    public class Meldefeld
    {
        public enum Feldtyp { undefinied = 0, Textbox = 1, Combobox = 2, Radiobox = 3, Checkbox = 4, Button = 5,  Listbox = 6};

        /// <summary>
        /// There is one slot per catalogue entry, in catalogue order. The size must match the loop
        /// bound in GetNummer.
        /// </summary>
        private bool[] Aktiviert = new bool[Meldetypen.Meldegruende.Split(';').Length];
        private string Name = "";
        private string Beschreibung = "";
        private string Inhalt = "";

        private Feldtyp Typ;
        private int TabStop;

        public Meldefeld(string Name, string Beschreibung, Feldtyp Typ, int TabStop, string Inhalt)
        {
            this.Name = Name;
            this.Typ = Typ;
            this.TabStop = TabStop;
            this.Beschreibung = Beschreibung;
            this.Inhalt = Inhalt;
        }

        public Meldefeld(string Name, string Beschreibung, Feldtyp Typ, int TabStop)
        {
            this.Name = Name;
            this.Typ = Typ;
            this.TabStop = TabStop;
            this.Beschreibung = Beschreibung;

        }

        public string name { get { return Name; } }

        public Feldtyp typ { get { return Typ; } }

        public int tabStop { get { return TabStop; } }

        public string beschreibung { get { return Beschreibung; } }

        public string inhalt
        {
            get { return Inhalt; }
            set { Inhalt = value; }

        }

        /// <summary>
        /// Maps a catalogue position to its two-digit code, e.g. position 4 gives 30. A position
        /// outside the list throws.
        /// </summary>
        public static int GetGrund(int Nummer)
        {
            return Int32.Parse(Meldetypen.Meldegruende.Split(';')[Nummer].Substring(0,2));
        }

        /// <summary>
        /// Reverse lookup by linear scan. It returns -1 for an unknown code, and IstAktiviert would
        /// then index out of range.
        /// </summary>
        public static int GetNummer(int Grund)
        {
            for (int i = 0; i < Meldetypen.Meldegruende.Split(';').Length; i++)
                if (GetGrund(i) == Grund)
                    return i;
            return -1;
        }

        public bool IstAktiviert(int Grund)
        {
            return Aktiviert[GetNummer(Grund)];
        }

        public bool[] Aktivierungstabelle { get { return Aktiviert; } set { Aktiviert = value; } }

    }
}
