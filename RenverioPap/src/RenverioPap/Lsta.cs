namespace RenverioPap
{
    /// <summary>
    /// pgmptr is only stored; the static methods below do not use it.
    /// </summary>
    public unsafe class Lsta
    {
        private string pgmptr;

        public Lsta(string pgmptr)
        {
            this.pgmptr = pgmptr;
        }

        /// <summary>
        /// Returns the number of tax offices known to the native routine.
        /// </summary>
        public static int getNFinanzaemter()
        {
            return Module1.getNFinanzaemter();
        }

        /// <summary>
        /// Picks a tax office from the number taken from the tax number and from the postal code;
        /// the result comes straight from the native routine.
        /// </summary>
        public static int getFinanzamtHeuristisch(int fanrAusStnr, int plz)
        {
            return Module1.getFinanzamtHeuristisch(fanrAusStnr, plz);
        }

        /// <summary>
        /// Die Finanzämter aus Finanzaemter.csv neben RenverioPap.dll, je Zeile
        /// Bundesfinanzamtsnummer (4 Stellen);Name;PLZ.
        /// </summary>
        internal static string[][] finanzaemter
        {
            get
            {
                if (tabelle == null)
                {
                    System.Collections.Generic.List<string[]> liste = new System.Collections.Generic.List<string[]>();
                    foreach (string zeile in System.IO.File.ReadAllLines(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Lsta).Assembly.Location), "Finanzaemter.csv")))
                        if (zeile.Trim() != "" && !zeile.StartsWith("#"))
                            liste.Add(zeile.Split(';'));
                    tabelle = liste.ToArray();
                }
                return tabelle;
            }
        }
        private static string[][] tabelle;

        /// <summary>
        /// Bundesfinanzamtsnummer (4 Stellen) und Name des Finanzamts mit diesem Index.
        /// </summary>
        public static void getFinanzamtFromIdx(int idx, out string fanr, out string name)
        {
            fanr = finanzaemter[idx][0];
            name = finanzaemter[idx][1];
        }

        /// <summary>
        /// Setzt die Steuernummer nach Landesschema ins 13-stellige ELSTER-Format: die
        /// Bundesfinanzamtsnummer, eine 0 und die letzten acht Ziffern (Bezirk, Unterscheidungsnummer,
        /// Prüfziffer). Fehlt die Finanzamtsnummer, wird das Amt aus den Ziffern davor und der PLZ des
        /// Amtes gesucht. Eine schon 13-stellige Nummer bleibt.
        /// </summary>
        public static void getElsterFinanzamtdaten(ref string stnr, string fanr, string faPlz)
        {
            string ziffern = "";
            foreach (char c in stnr ?? "")
                if (char.IsDigit(c)) ziffern += c;
            if (ziffern.Length < 10 || ziffern.Length > 12)
                return;
            if (fanr == null || fanr.Length != 4)
            {
                int plz;
                int.TryParse(faPlz, out plz);
                int idx = getFinanzamtHeuristisch(int.Parse(ziffern.Substring(0, ziffern.Length - 8)), plz);
                if (idx < 0)
                    return;
                fanr = finanzaemter[idx][0];
            }
            stnr = fanr + "0" + ziffern.Substring(ziffern.Length - 8);
        }
    }
}
