using System;

namespace SyroZa
{
    /// <summary>
    /// Builds the fixed-width records of a company-data file: the header (VOSZ), one company record
    /// (DSBD) with its DBKA block appended, and the trailer (NCSZ). Each field is padded or cut to
    /// its width, so every record keeps the length given by the position comments.
    /// </summary>
    public static class Betriebsdatenpflege
    {
        /// <summary>
        /// erzeugt einen Datensatz für die Betriebsdatenpflege
        /// </summary>
        /// <param name="fst">-Objekt für den der Datensatz erzeugt werden soll.</param>
        /// <param name="grund">Grund</param>
        /// <param name="aktiv">true:= "A", false:= "R"</param>
        /// <returns></returns>
        public static string DSBD(string AbsenderBN, string DateiannahmestelleBN, ref Fst fst, int grund, bool aktiv)
        {
            // The DSBD record runs over positions 1-546 and the DBKA block is appended straight
            // after it, so both go out as a single string. Changing any field width shifts every
            // later position and breaks the layout.
            return "DSBD" + "BTRAG" +                                                   // (1-14) record type "DSBD" + Absender Typ-ID "BTRAG" 
                    Helpers.TrimStringLeft(AbsenderBN, 15) +                            // (15-29) Absendebetriebsnummer
                    Helpers.TrimStringLeft(DateiannahmestelleBN, 15) +                  // (30-44) Dateiannahmestelle
                    "01" +                                                              // (45-46) Dateityp-Identifikator "01" = Elektronische Datei
                    String.Format("{0:yyyyMMddHHmmss}", DateTime.Now) +                 // (47-60) Dateierstelldatum.Zeit
                    Helpers.GetMillisecs() +                                            // (61-63) Millisekunden
                    "000" +                                                             // (64-66)
                    "0" +                                                               // (67-67)
                    "0" +                                                               // (68-68)
                    Helpers.TrimStringLeft(fst.bnr, 15) +                               // (69-83) Betriebsnummer bzw. interne Adressnummer
                    Helpers.TrimStringLeft("" , 11) +                                   // (84-94)
                    Helpers.TrimStringLeft(AbsenderBN, 15) +                            // (95-109) Absender, also die AfB
                    Helpers.TrimStringRight(((int)grund).ToString(), 2) +               // (110-111) Grund
                    Helpers.TrimStringLeft("", 5) +                                     // (112-116)
                    Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.name1, 30) +    // (117-146) Standortkurzbezeichnung
                    Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.name2, 30) +    // (147-176) Standortlangbezeichnung
                    Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.name3, 30) +    // (177-206) Standortlangzusatzbezeichnung
                    Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.plz, 10) +      // (207-216) PLZ der Anschrift
                    Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.ort, 34) +      // (217-250) Ort der Anschrift
                    Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.strasse, 33) +  // (251-283) Straßenname der Anschrift
                    Helpers.TrimStringLeft("", 9) +                                     // (284-292) Hausnummer der Anschrift
                    Helpers.TrimStringLeft("", 10) +                                    // (293-302) Hausnummerusatz der Anschrift
                    Helpers.TrimStringLeft("", 10) +                                    // (303-312) Postfach der Anschrift
                    Helpers.TrimStringLeft(aktiv ? "A" : "R", 1) +                      // (313-313)
                    Helpers.TrimStringLeft(fst.bnr, 15) +                               // (314-328) Anwendungsorient. Ident.schlüssel (=BNR)
                    Helpers.TrimStringLeft(fst.ber.maennlich ? "M" : "W", 1) +          // (329-329) Geschlecht (M oder W)
                    Helpers.TrimStringLeft(fst.ber.name1, 30) +                         // (330-359) Name des Ansprechpartners
                    Helpers.TrimStringLeft(fst.ber.telefon, 20) +                       // (360-379) Telefon des Ansprechpartners
                    Helpers.TrimStringLeft(fst.ber.fax, 20) +                           // (380-399) Fax des Ansprechpartners
                    Helpers.TrimStringLeft(fst.ber.email, 70) +                         // (400-469) Email des Ansprechpartners
                    Helpers.TrimStringLeft("", 20) +                                    // (470-489)
                    Helpers.TrimStringLeft("", 20) +                                    // (490-509)
                    Helpers.TrimStringLeft("", 15) +                                    // (510-524)
                    Helpers.TrimStringLeft("", 15) +                                    // (525-539)
                    "J" +                                                               // (540-540)
                    "N" +                                                               // (541-541)
                    Helpers.TrimStringLeft("", 5) +                                     // (542-546) Füllfeld
                    BuildDBKA(ref fst);
        }

        /// <summary>
        /// Repeats the company name and address from fst.ma as the DBKA block of 208 characters.
        /// When fst.ma is null, blanks are written in its place so the record length does not
        /// change.
        /// </summary>
        private static string BuildDBKA(ref Fst fst)
        {
            // These field widths must match the DSBD address fields, because both take the same
            // values from fst.ma.
            return "DBKA" +                                                             // (1-4) record type "DBKA"
                Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.name1, 30) +        // (5-34) Kurzbezeichnung Abweichung Kostenträger
                Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.name2, 30) +        // (35-64) Langbezeichnung Abweichung Kostenträger
                Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.name3, 30) +        // (65-94) Langzusatzbezeichnung Abweichung Kostenträger
                Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.plz, 10) +          // (95-104) PLZ der Anschrift
                Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.ort, 34) +          // (105-138) Ort der Anschrift
                Helpers.TrimStringLeft(fst.ma == null ? "" : fst.ma.strasse, 33) +      // (139-171) Straßenname der Anschrift
                Helpers.TrimStringLeft("", 9) +                                         // (172-180) Hausnummer der Anschrift
                Helpers.TrimStringLeft("", 10) +                                        // (181-190) Hausnummerusatz der Anschrift
                Helpers.TrimStringLeft("", 10) +                                        // (191-200) Postfach der Anschrift
                Helpers.TrimStringLeft("", 8);                                          // (201-208) Füllfeld
        }

        /// <summary>
        /// erzeugt einen Vorsatzdatensatz für die Betriebsdatenpflegedaten
        /// </summary>
        /// <returns></returns>
        public static string BuildVOSZ(string AbsenderBN, string DateiannahmestelleBN, string Dateifolgenummer, string AbsenderName)
        {
            // Header record of 105 characters. The creation date comes from the clock at call
            // time, so it can differ from the date in the trailer when the file is built across
            // midnight.
            return   "VOSZ" +                                                                   // (1-4) record type "VOSZ"
                     "AGDEU" +                                                                  // (5 - 9) Art und Absender
                     Helpers.TrimStringLeft(AbsenderBN, 15) +                                   // (10-24) Absender (BNR der Kasse)
                     Helpers.TrimStringLeft(DateiannahmestelleBN, 15) +                         // (25-39) Dateiannahmestelle (BNR der AfB)
                     String.Format("{0:yyyyMMdd}", DateTime.Now) +                              // (40-47) Dateierstelldatum
                     Helpers.TrimStringRight(Dateifolgenummer, 6) +                             // (48-53) Dateifolgenummer (also 000001)
                     Helpers.TrimStringLeft(AbsenderName, 50) +                                 // (54-103) Absendername
                     "01";                                                                      // (104-105) Version (Versionsnummer = 01)
        }

        /// <summary>
        /// erzeugt einen Nachsatz für die Betriebsdatenpflegedaten
        /// </summary>
        /// <returns></returns>
        public static string BuildNCSZ(string AbsenderBN, string DateiannahmestelleBN, string Dateifolgenummer, int AnzahlDatensaetze)
        {
            // The trailer repeats the sender, receiving office, date and sequence number of the
            // header.
            string rt =     "NCSZ" +                                                                // (1-4) record type "NCSZ"
                            "AGDEU" +                                                               // (5 - 9) Art und Absender
                            Helpers.TrimStringLeft(AbsenderBN, 15) +                                // (10-24) Absender (BNR der Kasse)
                            Helpers.TrimStringLeft(DateiannahmestelleBN, 15) +                      // (25-39) Dateiannahmestelle (BNR der AfB)
                            String.Format("{0:yyyyMMdd}", DateTime.Now) +                           // (40-47) Dateierstelldatum
                            Helpers.TrimStringRight(Dateifolgenummer, 6);                           // (48-53) Dateifolgenummer (also 000001)

            // Zeros are put in front of the count and the result is then cut to 8 characters. With
            // TrimStringRight keeping the rightmost characters, 42 gives "0000000042".
            string satzanzahl = "00000000";                                                         // (54-61) Satzanzahl DBKA+DSBD
            satzanzahl = satzanzahl + AnzahlDatensaetze.ToString();

            // The count passed in must cover both DSBD and DBKA records. A value with more than 8
            // digits cannot be shown correctly in this field.
            return rt + Helpers.TrimStringRight(satzanzahl, 8) +
                        "01";                                                                       // (62-63) Version (Versionsnummer = 01)
        }
    }
}
