/*
 * Builds the fixed-width text records for the BWNAC exchange, and defines the Tag record. Tag is a
 * serializable value that holds day, month and year fields and a set of flags, codes and lists,
 * and it converts implicitly to DateTime. Beitragsnachweis keeps a month and a sum. Its static
 * builders take every field value as a parameter, append the fields in a fixed order through the
 * Helpers padding and sign routines, and return the text. Each WriteBWNAC variant emits a VOSZ
 * header, a DSKO sender record, a BW02 record and an NCSZ trailer, each ending in CRLF, gets its
 * totals from the private Gesamtsumme overloads and returns an empty string if anything throws.
 */
namespace SyroZa {
    using System;
    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// A struct, so assigning or passing a Tag copies all value fields, but the two ArrayList
    /// fields are references and the copies share the same list objects. [Serializable] only
    /// succeeds at runtime if whatever is stored in those lists is serializable too.
    /// </summary>
    [Serializable]
    public struct Tag {

        /// <summary>
        /// Day, month and year are stored as separate ints and are combined only by the implicit
        /// DateTime conversion at the end of the struct. Nothing here checks that they form a valid
        /// date.
        /// </summary>
        public int tag;
        public int monat;
        public int jahr;
        public int pgs;
        public bool bWest;
        public string bgs;
        public string kkasse;

        public int Bearbeitungsmonat;
        public int Bearbeitungsjahr;

        /// <summary>
        /// Four independent booleans. No code in this struct stops several of them from being set
        /// at once.
        /// </summary>
        public bool eintritt;
        public bool austritt;
        public bool wiederbeginn;
        public bool unterbrechnung;
        public int unterbrechungsgrund;

        public short Gleitzone;
        public long entgeltFuerMK;

        /// <summary>
        /// Untyped lists that start out null in a default Tag, so callers must create them before
        /// adding to them. Elements come back as object and must be cast.
        /// </summary>
        public ArrayList grund;
        public ArrayList grund_abrechnungszeitpunkt;

        public int eintrittsgrund;
        public int austrittsgrund;

        /// <summary>
        /// Because the conversion is implicit, it runs wherever a Tag is used as a DateTime, with
        /// no visible cast. A default Tag, with all fields 0, or day 31 in a 30-day month makes the
        /// DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator DateTime( Tag t ) => new DateTime(t.jahr, t.monat, t.tag);
    }

    /// <summary>
    /// Holds a single month and sum, and hosts the static builders for the BWNAC records and the
    /// order record. The builders use no instance state.
    /// </summary>
    [Serializable]
    public class Beitragsnachweis {

        /// <summary>
        /// Reached only through the Monat property, which stores just these two parts. Until Monat
        /// is set both are 0, so reading Monat then throws ArgumentOutOfRangeException, because
        /// month 0 is not valid for DateTime.
        /// </summary>
        private int monat, jahr;
        public string BN;

        public DateTime Systemdatum;

        /// <summary>
        /// The setter keeps only year and month and drops the day and time. Any date in a month
        /// therefore reads back as the first day of that month at midnight.
        /// </summary>
        public DateTime Monat {
            get => new DateTime(this.jahr, this.monat, 1);
            set {
                this.jahr = value.Year;
                this.monat = value.Month;
            }
        }
        public long Summe;

        /// <summary>
        /// Returns one order-record line with no line terminator, unlike the WriteBWNAC builders.
        /// The line is made of fixed constants plus the caller's values, each placed through
        /// Helpers with a width argument. The two size parameters are written as numbers only;
        /// nothing here measures the data they describe.
        /// </summary>
        public static string CreateAuftragssatzDatei(bool bEchtdaten, string Verfahren, string BNKK, string WTL, string PhysEmpf, string Mail, int Dateifolgennummer, long DatensatzFileSize, long DatensatzCryptFileSize) {

            // The leading constant block is emitted literally and does not depend on any argument.
            string s = "";
            s += "500000" +
                "01" +
                "00000348" +
                "000";

            // Echt- oder Testverfahren
            if (bEchtdaten)
                s += "E" + Verfahren + "0"; else
                s += "T" + Verfahren + "0";

            // The Echt/Test letter above depends on bEchtdaten alone. With bEchtdaten false, both
            // this procedure field and the later sequence-number field start with T.
            s += "001" +
                 "     ";

            // Two fixed zero fields, each passed through TrimStringLeft with width 15 like the WTL
            // and PhysEmpf fields that follow.
            s += Helpers.TrimStringLeft("00000000", 15);
            s += Helpers.TrimStringLeft("00000000", 15);
            // WTL and PhysEmpf take the same left-side helper and width 15 as the zero fields
            // above, so over-long values are subject to that helper's width handling.
            s += Helpers.TrimStringLeft(WTL, 15);
            s += Helpers.TrimStringLeft(PhysEmpf, 15);
            s += "000000" +
                "000000";

            // Datenfolgenummer
            if (bEchtdaten)
                s += "E" + Verfahren + Helpers.TrimStringRight(Dateifolgennummer.ToString(), 7); else
                s += "T" + Verfahren + Helpers.TrimStringRight(Dateifolgennummer.ToString(), 7);

            // DateTime.Now is read once here and again on the next line. Each read gives a
            // 14-digit yyyyMMddHHmmss stamp, followed by constant zero blocks.
            s += $"{System.DateTime.Now:yyyyMMddHHmmss}";
            s += $"{System.DateTime.Now:yyyyMMddHHmmss}" +
                 "00000000000000" +
                 "00000000000000" +
                 "000000" +
                 "0";

            // The plain and encrypted sizes go through TrimStringRight with width 12, the same
            // helper that places the sequence number above. A negative size would be written with
            // its minus sign, since no Math.Abs or Sign call is applied here.
            s += Helpers.TrimStringRight(DatensatzFileSize.ToString(), 12);
            s += Helpers.TrimStringRight(DatensatzCryptFileSize.ToString(), 12);
            // A block of fixed codes and zero fields that are emitted unchanged on every call.
            s += "I7" +
                 "00" +
                 "03" +
                 "03" +
                 "   " +
                 "00000" +
                 "00000000" +
                 "0" +
                 "00" +
                 "0" +
                 "0000000000" +
                 "000000";

            // The mail address goes between two blank filler fields of 28 and 30 positions, with
            // 44 positions for the address itself.
            s += Helpers.TrimStringLeft("", 28);
            s += Helpers.TrimStringLeft(Mail, 44);
            s += Helpers.TrimStringLeft("", 30);

            // The caller adds any line ending or file framing it needs.
            return s;
        }
        /// <summary>
        /// Beitrags- und Ausfallentgeltsnachweis
        /// </summary>
        public static string WriteBWNAC(string AbsenderVorlaufBN, string Dateiannahmestelle, string Dateifolgenummer, string AbsenderVorlaufName, string AbsenderDSKOBN, int AnzahlFehler, string ProdID, string ModID, string AbsenderDSKOName, string AbsenderDSKOName2, string AbsenderDSKOStrasse, string AbsenderDSKOAnsprechpartner, string AbsenderDSKOPlz, string AbsenderDSKOOrt, string AbsenderDSKOTelefon, string AbsenderDSKOMail, string AbsenderDSKOGeschlecht, string DSKOKomserver, string DBFE, string AbsenderLogischBN, string Datenannahmestelle, char Nachweisart, DateTime von, DateTime bis, long Gruppe1000, long Gruppe2000, long Gruppe3000, long Gruppe0001, long Gruppe0100, long Gruppe0300, long Gruppe0010, long Gruppe0020, long Gruppe0050, long GruppeU1, long GruppeU2, long Gruppe6000, long Gruppe0500, long GruppeFreiKasse, long GruppeFreiPflege, long GruppeAbzugLFZG, long EinheitlichePauschsteuer, string ArbeitgeberName1, string ArbeitgeberName2, string ArbeitgeberStrasse, string ArbeitgeberPlz, string ArbeitgeberOrt, bool RechtskreisWest, long KassensatzAllgemein, long KassensatzErhoeht, long KassensatzErmaessigt, Beitragsnachweis.Verarbeitungsmerkmal verarbeitungsmerkmal, string Steuernummer) {

            // Everything up to the return sits inside this try, so any exception from Helpers or
            // from formatting makes the method return an empty string rather than a partial file.
            try {
                // The four records are appended to this string in order, each followed by CRLF.
                string file = "";      // abzusendender Inhalt
                string a = "";      // aktuelle Dateizeile

                //
                // Vorsatzzeile
                //

                a += "VOSZ";
                // This variant uses AbsenderDSKOBN as the header's sender number, writes the
                // creation date as yyyyMMdd and closes the header with the version code 06.
                a += "BWNAC";                       // BWNAC für Beitragsnachweise
                a += Helpers.TrimStringLeft(AbsenderDSKOBN, 15);          // Anmelde BN
                a += Helpers.TrimStringLeft(Dateiannahmestelle, 15);
                a += $"{System.DateTime.Now:yyyyMMdd}";
                // The same Dateifolgenummer goes into the NCSZ trailer, so header and trailer
                // always carry matching sequence values.
                a += Helpers.TrimStringRight(Dateifolgenummer, 6);
                a += Helpers.TrimStringLeft(AbsenderVorlaufName, 50);
                a += "06";
                // The header is complete here. Its length depends on the widths above, and no
                // length check follows it.
                file += a + "\r\n";

                //
                // DSKO
                //

                string b = "";
                string a2 = "";      // aktuelle Dateizeile

                // The DSKO sender record starts again with the same procedure code and the
                // sender/receiver pair used in the header.
                a2 = "DSKO";
                a2 += "BWNAC";                           // BWNAC für Beitragsnachweise
                a2 += Helpers.TrimStringLeft(AbsenderDSKOBN, 15);       // wer die Datei erzeugt hat
                a2 += Helpers.TrimStringLeft(Dateiannahmestelle, 15);       // Zieladresse => KK
                a2 += "02";
                // Creation time as yyyyMMddHHmmss, then whatever Helpers.GetMillisecs returns,
                // then three literal zeros.
                a2 += $"{System.DateTime.Now:yyyyMMddHHmmss}" + Helpers.GetMillisecs() + "000";
                // Fault flag and fault count are two separate one-character fields. AnzahlFehler 0
                // gives "00", 3 gives "13", and 12 gives "19", because counts above 9 are written
                // as 9.
                if(AnzahlFehler == 0)
                    a2 += "0"; else
                    a2 += "1";

                if(AnzahlFehler <= 9)
                    a2 += AnzahlFehler.ToString(); else
                    a2 += "9";

                // The sender number appears a second time in this record, after the timestamp and
                // fault fields.
                a2 += Helpers.TrimStringLeft(AbsenderDSKOBN, 15);		// Anmelde BN
                a2 += Helpers.TrimStringLeft(ProdID, 7);		// 7	ProdID
                a2 += Helpers.TrimStringLeft(ModID, 8);		// 8	ModID
                a2 += Helpers.TrimStringLeft(AbsenderDSKOName, 30);		// 30	Name des Absenders - Zeile 1
                a2 += Helpers.TrimStringLeft(AbsenderDSKOName2, 30);		// 30	Name des Absenders - Zeile 2
                a2 += Helpers.TrimStringLeft(" ", 30);		// 30	Name des Absenders - Zeile 3
                a2 += Helpers.TrimStringLeft(AbsenderDSKOPlz, 10);		// 10	Postleitzahl des Absenders
                a2 += Helpers.TrimStringLeft(AbsenderDSKOOrt, 34);		// 34	Ortsname des Absenders
                a2 += Helpers.TrimStringLeft(AbsenderDSKOStrasse, 33);		// 33	Strasse des Absenders
                // Fields that are not used are still written as padded blanks, so every later
                // field stays at its fixed position.
                a2 += Helpers.TrimStringLeft(" ", 9);		//	9	Bezeichnung des Landes des Absenders wird nicht verwendet
                a2 += Helpers.TrimStringLeft(AbsenderDSKOGeschlecht, 1);		//	1	Geschlecht des Bearbeiters bei Lohnbuero
                a2 += Helpers.TrimStringLeft(AbsenderDSKOAnsprechpartner, 30);		//	30	Nachname des Lohnbuerobearbeiters
                a2 += Helpers.TrimStringLeft(AbsenderDSKOTelefon, 20);			// 20	Telefonnummer des Bearbeiters
                //Telefonzusatz
                a2 += Helpers.TrimStringLeft(" ", 20);       // 20	wird nicht verwendet	
                a2 += Helpers.TrimStringLeft(AbsenderDSKOMail, 70);
                // Two fixed J flags and three blanks. The 2011 variant writes N and J here
                // instead.
                a2 += "J" +
                "J";
                a2 += "   ";
                // DBFE is appended as is, with no width helper, so its length directly changes the
                // length of the DSKO line.
                b = a2;
                b += DBFE;
                file += b + "\r\n";

                //
                // BW02
                //

                string b2 = "";
                string a3 = "";      // aktuelle Dateizeile

                // The BW02 record holds the amounts. The sender here is AbsenderDSKOBN, while
                // AbsenderLogischBN appears later as the identification field.
                a3 = "BW02";
                a3 += "BWNAC";                           // "BWNAC" für BWN
                a3 += Helpers.TrimStringLeft(AbsenderDSKOBN, 15);    // Absender Datei
                a3 += Helpers.TrimStringLeft(Datenannahmestelle, 15);   // Empfänger Datei (Datenannahmestelle)
                a3 += "09";
                a3 += $"{System.DateTime.Now:yyyyMMddHHmmss}" + Helpers.GetMillisecs() + "000";
                a3 += "0";
                a3 += "0";
                a3 += Helpers.TrimStringRight("", 20);
                a3 += Helpers.TrimStringRight("", 20);
                // Only the exact character 'D' sets this flag to 1. Any other Nachweisart,
                // including lower case 'd', gives 0.
                if(Nachweisart == 'D')
                    a3 += "1"; else
                    a3 += "0";
                a3 += "0";
                a3 += "0";
                a3 += Helpers.TrimStringLeft(AbsenderLogischBN, 15);
                // Both period bounds are written as yyyyMMdd; their time of day is ignored.
                a3 += von.ToString("yyyyMMdd");
                a3 += bis.ToString("yyyyMMdd");
                // Every amount is written as two parts: a sign from Helpers.Sign, then the
                // absolute value right-aligned in 11 positions. A group of -1234 is therefore
                // written as the sign for a negative number followed by 1234 in an 11-wide field.
                a3 += Helpers.Sign(Gruppe1000);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe1000).ToString(), 11);
                try {
                    // Only periods whose start year is 2008 or earlier carry Gruppe2000 in this
                    // field. Later periods get a fixed plus sign and 11 zeros. The totals below
                    // still add Gruppe2000 in every year, whatever this branch writes.
                    if(von.Year <= 2008) {
                        a3 += Helpers.Sign(Gruppe2000);
                        a3 += Helpers.TrimStringRight(Math.Abs(Gruppe2000).ToString(), 11);
                    }
                    else {
                        a3 += "+00000000000";      //Unfallversicherung wurde für 2009 aus den Beitragsnachweisen rausgenommen
                    }
                }
                catch {
                    // If placing Gruppe2000 throws, the same fixed zero field is written, so the
                    // record keeps its length.
                    a3 += "+00000000000";
                }
                a3 += Helpers.Sign(Gruppe3000);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe3000).ToString(), 11);
                a3 += Helpers.Sign(Gruppe0001);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0001).ToString(), 11);
                a3 += Helpers.Sign(Gruppe0100);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0100).ToString(), 11);
                // An amount slot that is always written as zero, in the same sign-plus-11 layout
                // as the real groups.
                a3 += Helpers.Sign(0);
                a3 += Helpers.TrimStringRight("0", 11);
                a3 += Helpers.Sign(Gruppe0010);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0010).ToString(), 11);
                a3 += Helpers.Sign(Gruppe0300);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0300).ToString(), 11);
                a3 += Helpers.Sign(Gruppe0050);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0050).ToString(), 11);
                a3 += Helpers.Sign(Gruppe0020);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0020).ToString(), 11);
                a3 += Helpers.Sign(GruppeU1);
                a3 += Helpers.TrimStringRight(Math.Abs(GruppeU1).ToString(), 11);
                a3 += Helpers.Sign(GruppeU2);
                a3 += Helpers.TrimStringRight(Math.Abs(GruppeU2).ToString(), 11);
                a3 += Helpers.Sign(Gruppe6000);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe6000).ToString(), 11);
                a3 += Helpers.Sign(Gruppe0500);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe0500).ToString(), 11);
                a3 += Helpers.Sign(0);                                                // Nicht verwendet
                a3 += Helpers.TrimStringRight("0", 11);
                // The field total is the sum of the 13 groups only. FreiKasse, FreiPflege,
                // AbzugLFZG and the Pauschsteuer are excluded. Here the sign helper is given the
                // total as text, while the magnitude on the next line uses the long value.
                a3 += Helpers.Sign(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500).ToString());
                a3 += Helpers.TrimStringRight(Math.Abs(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500)).ToString(), 11);
                // FreiKasse and FreiPflege keep their own signs, like the groups.
                a3 += Helpers.Sign(GruppeFreiKasse);
                a3 += Helpers.TrimStringRight(Math.Abs(GruppeFreiKasse).ToString(), 11);
                a3 += Helpers.Sign(GruppeFreiPflege);
                a3 += Helpers.TrimStringRight(Math.Abs(GruppeFreiPflege).ToString(), 11);
                // The LFZG deduction always carries a literal minus and uses the absolute value,
                // so a caller's sign on GruppeAbzugLFZG is ignored. Passing -30 or 30 gives the
                // same field.
                a3 += "-";
                a3 += Helpers.TrimStringRight(Math.Abs(GruppeAbzugLFZG).ToString(), 11);
                // Three amount slots follow with a plus sign and whatever TrimStringRight makes of
                // an empty string in 11 positions.
                a3 += "+";
                a3 += Helpers.TrimStringRight("", 11);
                a3 += "+";
                a3 += Helpers.TrimStringRight("", 11);
                a3 += "+";
                a3 += Helpers.TrimStringRight("", 11);
                // Overall amount = group total + FreiKasse + FreiPflege - |AbzugLFZG|. For
                // example, groups totaling 1000, FreiKasse 50, FreiPflege 20 and AbzugLFZG -30
                // give 1000 + 50 + 20 - 30 = 1040, written with a plus sign and 1040 in 11
                // positions.
                a3 += Helpers.Sign(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500) + GruppeFreiKasse + GruppeFreiPflege - Math.Abs(GruppeAbzugLFZG));
                a3 += Helpers.TrimStringRight(Math.Abs(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500) + GruppeFreiKasse + GruppeFreiPflege - Math.Abs(GruppeAbzugLFZG)).ToString(), 11);
                // Gruppe1000, Gruppe3000 and FreiKasse are written a second time in this record,
                // with the same sign-and-magnitude layout.
                a3 += Helpers.Sign(Gruppe1000);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe1000).ToString(), 11);
                a3 += Helpers.Sign(Gruppe3000);
                a3 += Helpers.TrimStringRight(Math.Abs(Gruppe3000).ToString(), 11);
                a3 += Helpers.Sign(GruppeFreiKasse);
                a3 += Helpers.TrimStringRight(Math.Abs(GruppeFreiKasse).ToString(), 11);
                // Employer address block. In this variant the postcode gets 10 positions; the 2011
                // variant uses 5.
                a3 += Helpers.TrimStringLeft(ArbeitgeberName1, 30);
                a3 += Helpers.TrimStringLeft(ArbeitgeberName2, 30);
                a3 += Helpers.TrimStringLeft(ArbeitgeberStrasse, 30);
                a3 += Helpers.TrimStringLeft("", 3);
                a3 += Helpers.TrimStringLeft(ArbeitgeberPlz, 10);
                a3 += Helpers.TrimStringLeft(ArbeitgeberOrt, 25);
                a3 += Helpers.TrimStringLeft("", 15);
                a3 += Helpers.TrimStringLeft(AbsenderLogischBN, 15);			// Identifikationsnummer
                a3 += Helpers.TrimStringLeft("", 20);
                // The literal 0 compares as Laufend, which also covers the alias Nachweis, and
                // gives a blank. Stornierung gives S, Ersetzung and its alias Korrekturnachweis
                // give E, Differenz gives X, and any other value cast into the enum gives a blank.
                if(verarbeitungsmerkmal == 0)
                    a3 += Helpers.TrimStringLeft("", 1); else       // Verarbeitungsmerkmal: Leerzeichen = laufende Meldung
                if(verarbeitungsmerkmal == Beitragsnachweis.Verarbeitungsmerkmal.Stornierung)
                    a3 += "S"; else        // Verarbeitungsmerkmal: Stornierung
                if(verarbeitungsmerkmal == Beitragsnachweis.Verarbeitungsmerkmal.Ersetzung)
                    a3 += "E"; else        // Verarbeitungsmerkmal: Ersetzung
                if(verarbeitungsmerkmal == Beitragsnachweis.Verarbeitungsmerkmal.Differenz)
                    a3 += "X"; else        // Verarbeitungsmerkmal: Differenzmelden
                    a3 += " ";
                // Only the general and the reduced rate are taken from the parameters. The middle
                // rate slot is always 0000 in this variant, whatever KassensatzErhoeht holds.
                a3 += Helpers.TrimStringRight(KassensatzAllgemein.ToString(), 4);
                a3 += "0000";
                a3 += Helpers.TrimStringRight(KassensatzErmaessigt.ToString(), 4);
                // RechtskreisWest true gives W, false gives O.
                if(RechtskreisWest)
                    a3 += "W"; else
                    a3 += "O";
                // Fixed 0, then 1 placed through TrimStringRight in 3 positions.
                a3 += "0";
                a3 += Helpers.TrimStringRight("1", 3);
                // A literal E, followed by the Pauschsteuer amount in the usual sign-plus-11
                // layout. This amount is not part of either total above.
                a3 += "E";                                                           // Einheitliche Pauschsteuer von bestimmten geringfügig Beschäftigten
                a3 += Helpers.Sign(EinheitlichePauschsteuer);                                        // Einheitliche Pauschsteuer von bestimmten geringfügig Beschäftigten
                a3 += Helpers.TrimStringRight(Math.Abs(EinheitlichePauschsteuer).ToString(), 11);   // Einheitliche Pauschsteuer von bestimmten geringfügig Beschäftigten
                // The Steuernummer is written only in this variant; WriteBWNAC2011 has no such
                // parameter.
                a3 += Helpers.TrimStringLeft(Steuernummer, 20);
                // Prints the BW02 record length to the console so the fixed width can be checked
                // by hand. It does not change the output.
                Console.WriteLine(a3.Length.ToString());
                // The BW02 line is appended after the header and DSKO lines, so the record order
                // in the file is fixed.
                file = file + a3 + "\r\n";

                //
                // Anhangszeile
                //

                string a4 = "";
                // The trailer repeats the header's sender, receiver, date format and sequence
                // number, then places the literal 2 in 8 positions.
                a4 += "NCSZ" +       // ID Anhangsatz
                "BWNAC" +
                Helpers.TrimStringLeft(AbsenderDSKOBN, 15) +        // Identifikationsnummer des Absenders
                Helpers.TrimStringLeft(Dateiannahmestelle, 15) +    // IK des Empfängers	        
                $"{System.DateTime.Now:yyyyMMdd}" +                // Erstelldatum
                Helpers.TrimStringRight(Dateifolgenummer, 6) +		// Datenfolgenummer
                Helpers.TrimStringRight("2", 8);
                // The trailer ends with the same 06 version code as the header.
                a4 += "06";
                Console.WriteLine(a4.Length.ToString());
                file += a4 + "\r\n";
                // The result is the four CRLF-terminated records in order, including the final
                // line break.
                return file;
            }
            catch {
                // The empty string is the only failure signal. Callers must check for it, because
                // no exception leaves this method.
                return "";
            }
        }
        /// <summary>
        /// Laufend is 0, so it is also the enum's default value. Nachweis and Korrekturnachweis
        /// share values with Laufend and Ersetzung, so they produce the same output letter, and
        /// ToString on such a value may return either name.
        /// </summary>
        public enum Verarbeitungsmerkmal { Laufend = 0, Stornierung = 1, Ersetzung = 2, Differenz = 3, Nachweis = Laufend, Korrekturnachweis = Ersetzung };
        /// <summary>
        /// Builds the same four-record layout as WriteBWNAC with different field contents and
        /// widths. It takes no Verarbeitungsmerkmal or Steuernummer parameter and has the same
        /// try/catch contract: on any exception it returns an empty string.
        /// </summary>
        public static string WriteBWNAC2011(string AbsenderVorlaufBN, string Dateiannahmestelle, string Dateifolgenummer, string AbsenderVorlaufName, string AbsenderDSKOBN, int AnzahlFehler, string ProdID, string ModID, string AbsenderDSKOName, string AbsenderDSKOName2, string AbsenderDSKOStrasse, string AbsenderDSKOAnsprechpartner, string AbsenderDSKOPlz, string AbsenderDSKOOrt, string AbsenderDSKOTelefon, string AbsenderDSKOMail, string AbsenderDSKOGeschlecht, string DSKOKomserver, string DBFE, string AbsenderLogischBN, string Datenannahmestelle, char Nachweisart, DateTime von, DateTime bis, long Gruppe1000, long Gruppe2000, long Gruppe3000, long Gruppe0001, long Gruppe0100, long Gruppe0300, long Gruppe0010, long Gruppe0020, long Gruppe0050, long GruppeU1, long GruppeU2, long Gruppe6000, long Gruppe0500, long GruppeFreiKasse, long GruppeFreiPflege, long GruppeAbzugLFZG, long EinheitlichePauschsteuer, string ArbeitgeberName1, string ArbeitgeberName2, string ArbeitgeberStrasse, string ArbeitgeberPlz, string ArbeitgeberOrt, bool RechtskreisWest, long KassensatzAllgemein, long KassensatzErhoeht, long KassensatzErmaessigt) {

            // As in WriteBWNAC, any exception inside this block makes the method return an empty
            // string.
            try {
                string file = "";      // abzusendender Inhalt
                // This header takes AbsenderVorlaufBN, not AbsenderDSKOBN, as sender. It writes
                // the date as ddMMyyyy, gives the name 41 positions, pads 453 reserve positions
                // and always ends with 05 and the letter E, which no argument can change.
                string a = "";      // aktuelle Dateizeile
                //
                // Vorsatzzeile
                //

                // 010 Beginndatensatzmerkmal
                a += "VOSZ";
                // 020 Verfahrenskennzeichen
                a += "BWNAC";           // BWNAC für Beitragsnachweise       
                                        // 030 Absender-BN
                a += Helpers.TrimStringLeft(AbsenderVorlaufBN, 15);          // Anmelde BN
                                                                             // 040 Empfänger-BN
                a += Helpers.TrimStringLeft(Dateiannahmestelle, 15);
                // 050 Erstelldatum
                a += $"{System.DateTime.Now:ddMMyyyy}";
                // 060 Datenfolgenummer
                a += Helpers.TrimStringRight(Dateifolgenummer, 6);
                // 070 Datenträgerbezeichnung
                a += Helpers.TrimStringLeft(AbsenderVorlaufName, 41);
                // 080 Reserve 
                a += Helpers.TrimStringLeft("", 453);
                // 090 Interne Versionsnummer 2 Stellen
                a += "05";
                // 100 Testkennzeichen
                a += "E";
                // The header is appended with CRLF before the DSKO record is started.
                file += a + "\r\n";

                //
                // 2. Zeile Absender
                //

                string b = "";      // aktuelle Dateizeile

                // 010 
                b = "DSKO";
                // 020
                b += "BWNAC";                           // BWNAC für Beitragsnachweise
                                     // 030 
                b += Helpers.TrimStringLeft(AbsenderDSKOBN, 15);       // wer die Datei erzeugt hat
                                                                       // 040
                b += Helpers.TrimStringLeft(Dateiannahmestelle, 15);       // Zieladresse => KK
                                                                           // 050
                b += "02";      // DSKO
                                // 060
                b += $"{System.DateTime.Now:yyyyMMddHHmmss}" + Helpers.GetMillisecs() + "000";
                // 070
                if(AnzahlFehler == 0)
                    b += "0"; else
                    b += "1";
                // 080
                if(AnzahlFehler <= 9)
                    b += AnzahlFehler.ToString(); else
                    b += "9";
                // 090
                b += Helpers.TrimStringLeft(AbsenderDSKOBN, 15);		// Anmelde BN
                                                                        // 100
                b += Helpers.TrimStringLeft(ProdID, 7);		// 7	ProdID
                                                            // 110
                b += Helpers.TrimStringLeft(ModID, 8);		// 8	ModID
                                                            // 120
                b += Helpers.TrimStringLeft(AbsenderDSKOName, 30);		// 30	Name des Absenders - Zeile 1
                                                                        // 130
                b += Helpers.TrimStringLeft(AbsenderDSKOName2, 30);		// 30	Name des Absenders - Zeile 2
                                                                        // 140
                b += Helpers.TrimStringLeft(" ", 30);		// 30	Name des Absenders - Zeile 3
                                                            // 150
                b += Helpers.TrimStringLeft(AbsenderDSKOPlz, 10);		// 10	Postleitzahl des Absenders
                                                                        // 160
                b += Helpers.TrimStringLeft(AbsenderDSKOOrt, 34);		// 34	Ortsname des Absenders
                                                                        // 170
                b += Helpers.TrimStringLeft(AbsenderDSKOStrasse, 33);		// 33	Strasse des Absenders
                                                                            // 180
                b += Helpers.TrimStringLeft(" ", 9);		//	9	Bezeichnung des Landes des Absenders wird nicht verwendet
                // 200
                b += AbsenderDSKOGeschlecht;
                // 210
                b += Helpers.TrimStringLeft(AbsenderDSKOAnsprechpartner, 30);		//	30	Nachname des Lohnbuerobearbeiters
                                                                                    // 220
                b += Helpers.TrimStringLeft(AbsenderDSKOTelefon, 20);			// 20	Telefonnummer des Bearbeiters
                                                                                // 230
                b += Helpers.TrimStringLeft(" ", 20);       // 20	Telefonzusatz, wird nicht verwendet	
                                                            // 240
                b += Helpers.TrimStringLeft(AbsenderDSKOMail, 70);
                // 250
                b += "N";                                           // JN : Nur Annahme von Meldungen der Version 3.2
                                                                    // 260
                b += "J";
                // 270
                b += "   ";
                // 280
                b = b + DBFE;
                // This DSKO record differs from WriteBWNAC in two places. The gender value is
                // appended raw, with no width helper, so its length shifts every later field. The
                // two flag letters are N and J instead of J and J.
                file += b + "\r\n";

                //
                // BWN
                //

                string c = "";      // aktuelle Dateizeile

                // 010
                c = "BW02";
                // 020
                c += "BWNAC";                           // BWNAC für Beitragsnachweise
                                     // 030
                c += Helpers.TrimStringLeft(AbsenderLogischBN, 15);    // Absender Datei
                                                                       // 040
                c += Helpers.TrimStringLeft(Datenannahmestelle, 15);   // Empfänger Datei (Datenannahmestelle)
                // 090
                if(Nachweisart == 'D')                      // ist das hier Zähler
                    c += "1"; else                         // 1 = Zähler
                    c += "0";
                // 100
                if(Nachweisart == 'K')                          // ist das hier Kassenlisten
                    c += "1"; else                         // 1 = Kasse
                    c += "0";
                // 110
                c += "0";
                // 130
                c += Helpers.TrimStringLeft(AbsenderLogischBN, 15);
                // 140
                c += von.ToString("ddMMyyyy");
                // 150
                c += bis.ToString("ddMMyyyy");
                // 160
                c += Helpers.Sign(Gruppe1000);
                // 170
                c += Helpers.TrimStringRight(Math.Abs(Gruppe1000).ToString(), 11);
                // 180
                try {
                    // Same year rule as in WriteBWNAC: only periods starting in 2008 or earlier
                    // carry Gruppe2000 in this field, while the totals add it in every year.
                    if(von.Year <= 2008) {
                        // Sign and absolute value in 11 positions, like every other amount in this
                        // record.
                        c += Helpers.Sign(Gruppe2000);
                        c += Helpers.TrimStringRight(Math.Abs(Gruppe2000).ToString(), 11);
                    }
                    else {
                        // A fixed plus sign and 11 zeros keep the field the same length as a real
                        // amount.
                        c += "+00000000000";      //Unfallversicherung wurde für 2009 aus den Beitragsnachweisen rausgenommen
                    }
                }
                catch {
                    // The fallback on an exception is the same fixed zero field, so the record
                    // keeps its length.
                    c += "+00000000000";
                }
                // 190
                c += Helpers.Sign(Gruppe3000);
                // 200
                c += Helpers.TrimStringRight(Math.Abs(Gruppe3000).ToString(), 11);
                // 210
                c += Helpers.Sign(Gruppe0001);
                // 220
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0001).ToString(), 11);
                // 230
                c += Helpers.Sign(Gruppe0100);
                // 240
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0100).ToString(), 11);
                // 250
                c += Helpers.Sign(0);
                                                                              // 260
                c += Helpers.TrimStringRight("0", 11);
                // 270
                c += Helpers.Sign(Gruppe0010);
                // 280
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0010).ToString(), 11);
                // 290
                c += Helpers.Sign(Gruppe0300);
                // 300
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0300).ToString(), 11);
                // 310
                c += Helpers.Sign(Gruppe0050);
                // 320
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0050).ToString(), 11);
                // 330
                c += Helpers.Sign(Gruppe0020);
                // 340
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0020).ToString(), 11);
                // 350
                c += Helpers.Sign(GruppeU1);
                // 360
                c += Helpers.TrimStringRight(Math.Abs(GruppeU1).ToString(), 11);
                // 370
                c += Helpers.Sign(GruppeU2);
                // 380
                c += Helpers.TrimStringRight(Math.Abs(GruppeU2).ToString(), 11);
                // 390
                c += Helpers.Sign(Gruppe6000);
                // 400
                c += Helpers.TrimStringRight(Math.Abs(Gruppe6000).ToString(), 11);
                // 410
                c += Helpers.Sign(Gruppe0500);
                // 420
                c += Helpers.TrimStringRight(Math.Abs(Gruppe0500).ToString(), 11);
                // 430
                c += Helpers.Sign(0);                                                // Nicht verwendet
                                                                                     // 440
                c += Helpers.TrimStringRight("0", 11);
                // 450
                c += Helpers.Sign(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500).ToString());
                // 460
                c += Helpers.TrimStringRight(Math.Abs(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500)).ToString(), 11);
                // 470
                c += Helpers.Sign(GruppeFreiKasse);
                                                                                         // 480
                c += Helpers.TrimStringRight(Math.Abs(GruppeFreiKasse).ToString(), 11);
                // 490
                c += Helpers.Sign(GruppeFreiPflege);
                // 500
                c += Helpers.TrimStringRight(Math.Abs(GruppeFreiPflege).ToString(), 11);
                // 510
                c += "-";
                                                                                   // 520
                c += Helpers.TrimStringRight(Math.Abs(GruppeAbzugLFZG).ToString(), 11);
                // 530
                c += "+";
                                                                                  // 540
                c += Helpers.TrimStringRight("", 11);
                // 550
                c += "+";
                                                                                  // 560
                c += Helpers.TrimStringRight("", 11);
                // 570
                c += "+";
                                                                                  // 580
                c += Helpers.TrimStringRight("", 11);
                // 590
                c += Helpers.Sign(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500) + GruppeFreiKasse + GruppeFreiPflege - Math.Abs(GruppeAbzugLFZG));
                // 600
                c += Helpers.TrimStringRight(Math.Abs(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500) + GruppeFreiKasse + GruppeFreiPflege - Math.Abs(GruppeAbzugLFZG)).ToString(), 11);
                // 610
                c += Helpers.TrimStringLeft(ArbeitgeberName1, 30);
                // 620
                c += Helpers.TrimStringLeft(ArbeitgeberName2, 30);
                // 630
                c += Helpers.TrimStringLeft(ArbeitgeberStrasse, 30);
                // 640
                c += Helpers.TrimStringLeft("", 3);
                // 650
                c += Helpers.TrimStringLeft(ArbeitgeberPlz, 5);
                // 660
                c += Helpers.TrimStringLeft(ArbeitgeberOrt, 25);
                // 670
                c += Helpers.TrimStringLeft("", 15);
                // 680
                c += Helpers.TrimStringLeft(AbsenderLogischBN, 15);			// Identifikationsnummer
                                                                            // 690
                c += Helpers.TrimStringLeft("", 20);
                // 700
                c += Helpers.TrimStringLeft("", 1); 
                                          // 710
                c += Helpers.TrimStringRight(KassensatzAllgemein.ToString(), 4);
                // 720
                c += Helpers.TrimStringRight(KassensatzErhoeht.ToString(), 4);
                // 730
                c += Helpers.TrimStringRight(KassensatzErmaessigt.ToString(), 4);
                // 740
                if(RechtskreisWest)
                    c += "W"; else
                    c += "O";
                // 750
                c += "0";                                // den gibt es beim 3.1 Meldeformat gar nicht mehr
                                                         // 760
                c += $"{System.DateTime.Now:ddMMyyyy}";
                // 770
                c += Helpers.TrimStringRight("1", 1);
                                                                                                   // 780
                c += "08";
                // 790
                c += "E";                                                           // Einheitliche Pauschsteuer von bestimmten geringfügig Beschäftigten
                                                                                    // 800
                c += Helpers.Sign(EinheitlichePauschsteuer);                                        // Einheitliche Pauschsteuer von bestimmten geringfügig Beschäftigten
                                                                                                    // 810
                c += Helpers.TrimStringRight(Math.Abs(EinheitlichePauschsteuer).ToString(), 11);   // Einheitliche Pauschsteuer von bestimmten geringfügig Beschäftigten
                                                                                                    // 820
                c += Helpers.TrimStringLeft("", 20);
                                                                                        // 830
                c += "E";
                // By this point the BW02 record differs from WriteBWNAC in several ways. It uses
                // AbsenderLogischBN as sender, has no timestamp fields, sets separate D and K
                // flags from Nachweisart, writes dates as ddMMyyyy, gives the postcode 5 positions
                // and always leaves the Verarbeitungsmerkmal blank. It also writes
                // KassensatzErhoeht, adds today's date and closes with 08, the Pauschsteuer
                // amount, 20 blanks and E. The next line prints the record length to the console
                // for checking.
                Console.WriteLine(c.Length.ToString());
                // BW02 follows the DSKO line, keeping the same record order as WriteBWNAC.
                file = file + c + "\r\n";

                //
                // Anhangszeile
                //

                string a4 = "";
                // Unlike the WriteBWNAC trailer, this one also carries the overall amount from the
                // BW02 record: group total + FreiKasse + FreiPflege - |AbzugLFZG|, with its sign
                // and the absolute value in 13 positions, followed by 472 blank positions.
                a4 += "NCSZ" +       // ID Anhangsatz
                "BWNAC" +
                Helpers.TrimStringLeft(AbsenderVorlaufBN, 15) +        // Identifikationsnummer des Absenders
                Helpers.TrimStringLeft(Dateiannahmestelle, 15) +    // IK des Empfängers	        
                $"{System.DateTime.Now:ddMMyyyy}" +                // Erstelldatum
                Helpers.TrimStringRight(Dateifolgenummer, 6) +		// Datenfolgenummer
                Helpers.TrimStringRight("2", 8) +
                Helpers.Sign(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500) + GruppeFreiKasse + GruppeFreiPflege - Math.Abs(GruppeAbzugLFZG)) +
                Helpers.TrimStringRight(Math.Abs(Gesamtsumme(Gruppe1000, Gruppe2000, Gruppe3000, Gruppe0001, Gruppe0100, Gruppe0300, Gruppe0010, Gruppe0020, Gruppe0050, GruppeU1, GruppeU2, Gruppe6000, Gruppe0500) + GruppeFreiKasse + GruppeFreiPflege - Math.Abs(GruppeAbzugLFZG)).ToString(), 13) +
                Helpers.TrimStringLeft(" ", 472); 
                // The trailer ends with the same 05 and E pair as the header of this variant.
                a4 += "05" + // interne Versionsnummer
                "E";
                // Prints the trailer length to the console; the output string is not affected.
                Console.WriteLine(a4.Length.ToString());
                // The trailer is the last record, and it also ends in CRLF.
                file += a4 + "\r\n";

                // Returns the four records in order.
                return file;
            }
            catch {
                // An empty string is the only sign of failure, as in WriteBWNAC.
                return "";
            }
        }
        /// <summary>
        /// Adds the 13 group amounts given as text. Empty strings are skipped and count as 0. Every
        /// other value goes through double.Parse, which uses the current culture, so "12,5" and
        /// "12.5" read differently depending on that culture. A null throws ArgumentNullException
        /// and non-numeric text throws FormatException; neither is caught here.
        /// </summary>
        private static double Gesamtsumme(string Gruppe1000, string Gruppe2000, string Gruppe3000, string Gruppe0001, string Gruppe0100, string Gruppe0300, string Gruppe0010, string Gruppe0020, string Gruppe0050, string GruppeU1, string GruppeU2, string Gruppe6000, string Gruppe0500) {
            double sum = 0;
            // Each group is tested and added on its own line, so the order of additions does not
            // affect the result beyond ordinary double rounding.
            if(Gruppe0001 != "")
                sum += double.Parse(Gruppe0001);
            if(Gruppe0010 != "")
                sum += double.Parse(Gruppe0010);
            if(Gruppe0020 != "")
                sum += double.Parse(Gruppe0020);
            if(Gruppe0100 != "")
                sum += double.Parse(Gruppe0100);
            if(Gruppe0300 != "")
                sum += double.Parse(Gruppe0300);
            if(Gruppe1000 != "")
                sum += double.Parse(Gruppe1000);
            if(Gruppe2000 != "")
                sum += double.Parse(Gruppe2000);
            if(Gruppe3000 != "")
                sum += double.Parse(Gruppe3000);
            if(GruppeU1 != "")
                sum += double.Parse(GruppeU1);
            if(GruppeU2 != "")
                sum += double.Parse(GruppeU2);
            if(Gruppe0050 != "")
                sum += double.Parse(Gruppe0050);
            if(Gruppe6000 != "")
                sum += double.Parse(Gruppe6000);
            if(Gruppe0500 != "")
                sum += double.Parse(Gruppe0500);
            // The sum is a double, so fractional amounts are kept.
            return sum;
        }
        /// <summary>
        /// Adds the 13 group amounts in long arithmetic. The builders call this overload with 13
        /// longs, and C# prefers it to the params overload because it applies without packing the
        /// arguments into an array. In an unchecked context a sum beyond the long range wraps
        /// around instead of throwing.
        /// </summary>
        private static long Gesamtsumme(long Gruppe1000, long Gruppe2000, long Gruppe3000, long Gruppe0001, long Gruppe0100, long Gruppe0300, long Gruppe0010, long Gruppe0020, long Gruppe0050, long GruppeU1, long GruppeU2, long Gruppe6000, long Gruppe0500) {
            long sum = 0;
            // All 13 values are added with no filtering, so zero or negative groups affect the
            // total directly. Groups 1, 2 and 3 give 6.
            return sum + Gruppe0001 + Gruppe0010 + Gruppe0020 + Gruppe0100 + Gruppe0300 + Gruppe1000 + Gruppe2000 + Gruppe3000 + GruppeU1 + GruppeU2 + Gruppe0050 + Gruppe6000 + Gruppe0500;
        }
        /// <summary>
        /// Sums any number of long values, including none. An empty call returns 0.
        /// </summary>
        private static long Gesamtsumme(params long[] Gruppen) {
            long sum = 0;
            // Each element is added once in array order. Like the fixed-arity overload, it wraps
            // on overflow unless checked arithmetic is enabled.
            foreach(long e in Gruppen)
                sum += e;
            return sum;
        }
    }
}
