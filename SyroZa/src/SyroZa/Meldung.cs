/*
 * Holds one DEÜV report about an insured employee as public fields and turns it into a
 * constant-width text record set and a two-copy PDF certificate. GeneriereDatensatz joins the
 * instance builders in the order VOSZ, DSKO, DSME, NCSZ. On the way, the instance BuildDSME
 * decides from grund, the RV number, the birth data, the EU number and the start year which data
 * blocks follow DSME, and stores that choice in private flags. Those flags are shared state that
 * GetDatenbausteine and GenerierePDF read afterwards, so the birth, EU and accident-insurance
 * sections of the certificate depend on a record having been generated first. The static Build
 * methods only concatenate their parameters at set widths through Helpers and can be called on
 * their own, including the offline DSER blocks. The lookup helpers at the end turn codes into
 * texts from ProgrammTexte for the certificate.
 */
using System;
using System.Collections.Generic;

namespace SyroZa
{
    /// <summary>
    /// Bearbeitungsklasse Datensatz zur Sozialversicherung - Meldung DEUEV
    /// 
    /// Enthält alle Daten einer DEUEV-Meldung und deren Konvertierung in ein DEUEV-Format.
    /// </summary>
    /// <remarks>
    /// 
    /// Es sind immer zwei Datensätze vorhanden (NCSZ und VOSZ Zeilen werden zusammengeworfen).
    /// 
    /// DSKO: Absenderkommunikation
    /// DSME: Meldung Thema Entgeltabrechnung/Beschaeftigung
    /// DBNA: Name
    /// DBAN: Anschrift Wohnort des Versicherten
    /// DBGB: Geburtsangaben
    /// DBEU: Daten zur Modellrechnung EU
    /// DBUV: Daten zur Unfallversicherung
    /// DBSO: Sonstige Angaben
    /// </remarks>
    [Serializable]
    public class Meldung
    {
        #region Members

        // Dienstlogik Felder
        public DateTime von, bis, abrechnungszeitpunkt, bedingtDurchMonat;
        /// <summary>
        /// pgs goes into DSME as a three-character field and is printed on the certificate.
        /// GleicheMeldeinformationen compares it, and the value 110 makes BuildDBME blank the pay
        /// field.
        /// </summary>
        public int pgs;
        /// <summary>
        /// bgs is expected to be four characters: BuildDBME writes it 4 wide, and GenerierePDF
        /// explains its characters only when the length is exactly 4. The length of ttsc (5 or 9)
        /// picks the certificate layout. kkasse serves as the receiver number in DSME and is part
        /// of report identity in GleicheMeldeinformationen.
        /// </summary>
        public string key, nr, name, bgs, ttsc, ttsc_text, kkasse, kkasseName;
        /// <summary>
        /// grund steers most branches: 10 to 13 make IstAnmeldung true, and values above 15 bring
        /// in the Gleitzone and pay lines. 58 with a start year of 2012 or later adds DBKV, 60 sets
        /// the name-change marker in DBNA, and only 10 writes the Status character into DSME.
        /// </summary>
        public int grund;
        /// <summary>
        /// storno is written as J/N in DBME, DBSO and DBKV and appended as " S" by ToString;
        /// IstAnmeldung does not look at it.
        /// </summary>
        public bool storno;
        /// <summary>
        /// entgelt goes unscaled through ToString into the six-character pay field of DBME and onto
        /// the certificate followed by " Euro". uventgelt is only carried over by the copy
        /// constructor and otherwise keeps the language default 0.
        /// </summary>
        public long entgelt, uventgelt;
        /// <summary>
        /// mk is only initialised to false and copied in this class.
        /// </summary>
        public bool mk;
        /// <summary>
        /// vorRR starts as true in the default constructor and is otherwise only copied.
        /// </summary>
        public bool vorRR;
        /// <summary>
        /// DBNA takes Nachname, Vorname, Vorsatz and Zusatz, and DBAN takes Land, Plz, Ort and
        /// Strasse. The certificate prints Vorsatz and Zusatz only when they are not empty.
        /// </summary>
        public string Nachname, Vorname, Vorsatz, Zusatz, Strasse, Plz, Ort, Land;

        // Messages Felder
        // XML-Datei-Namen
        public string AbsenderBN, DateiannahmestelleBN;
        /// <summary>
        /// ProdId and ModId get constant defaults in the constructor and land in the 7- and
        /// 8-character product and module fields of DSKO.
        /// </summary>
        public string ProdId, ModId;
        // PersonenOderStelleKommunikationsVersendung
        public string DSKOName, DSKOName2, DSKOPLZ, DSKOOrt, DSKOStrasse;
        /// <summary>
        /// The Firma fields appear only on the PDF certificate, in the company block; no record
        /// built here uses them.
        /// </summary>
        public string FirmaName, FirmaName2, FirmaPlz, FirmaOrt, FirmaStrasse;
        // Ansprechpartner
        public char AnsprechpartnerGeschlecht;
        /// <summary>
        /// KomServer and AnsprechpartnerGeschlecht are single characters written as they are into
        /// DSKO; both default to a space.
        /// </summary>
        public char KomServer;
        public string AnsprechpartnerName, AnsprechpartnerTelefon, AnsprechpartnerFax, AnsprechpartnerMail;

        /// <summary>
        /// Dateifolgenummer starts at 1, is written as a six-character field in VOSZ and NCSZ, and
        /// is printed as the transaction number on the certificate.
        /// </summary>
        public int Dateifolgenummer;
        /// <summary>
        /// GeneriereDatensatz overwrites this with 2 before NCSZ is built, so any value set
        /// beforehand is lost once a record is generated.
        /// </summary>
        public int AnzahlDatensaetze;  //Anzahl der Datensätze CONT, ZAHL, TXTZ, TWWZ, TYA [TXTN, TWWS, TYE]
        /// <summary>
        /// GeneriereDatensatz resets this to 0. DSME turns it into a status digit and a one-digit
        /// count capped at 9, while DSKO always receives a literal 0 from the instance overload.
        /// </summary>
        public int AnzahlFehler;  //Anzahl der Fehler in der Datei
        /// <summary>
        /// When this is empty on an Anmeldung, BuildDSME may add DBGB birth data instead. It fills
        /// a 12-character field in DSME, and the certificate prints "(nicht angegeben)" for an
        /// empty value.
        /// </summary>
        public string Rentenversicherungsnummer;
        /// <summary>
        /// Written into DSME as the logical sender and shown as the company's Betriebsnummer on the
        /// certificate.
        /// </summary>
        public string AbsenderLogischBN; //"logischer" Absender z.B. DC7 Verfahren der DGZ (IKK-B)
        /// <summary>
        /// Goes into a 20-character field in DSME; the certificate prints "(nicht angegeben)" when
        /// it is empty.
        /// </summary>
        public string Personalnummer;
        /// <summary>
        /// Only the first three characters go into DSME, and a null value makes that Substring call
        /// throw. The certificate shows 000 when it is empty before looking up the text.
        /// </summary>
        public string Staat;
        /// <summary>
        /// Written into DSME only when grund is 10. A space means not given and is printed as
        /// "(nicht angegeben)" on the certificate.
        /// </summary>
        public char Status;
        /// <summary>
        /// Only the first character of its decimal text reaches DBME, and only for grund above 15;
        /// the certificate explains the values 0, 1 and 2.
        /// </summary>
        public short Gleitzone;
        /// <summary>
        /// bWest becomes W or O in DBME and West or Ost on the certificate; bMehrfach becomes J/N
        /// in DBME and ja/nein on the certificate.
        /// </summary>
        public bool bWest, bMehrfach; //true West, false Ost
        //Angaben zu den erforderliche Geburtsdaten des zu meldenden
        //Versicherten
        public string Titel, Geburtsname, Geburtsvorsatz, Geburtszusatz, Geburtsort, Geburtsland;
        /// <summary>
        /// The default DateTime counts as missing: BuildDSME adds DBGB only when the birth date
        /// differs from it.
        /// </summary>
        public DateTime Geburtsdatum;
        /// <summary>
        /// Written unchanged into DBGB; the certificate translates M and W and shows any other
        /// character as not given.
        /// </summary>
        public char Geschlecht;
        //Daten zu den notwendigen Meldungen im Rahmen des
        //europäischen Zusammenarbeit
        public string EUVersNr;	    //Versicherungsnummer Wohnlandbezug
        //Angaben zur Übermittlung der Unfallversicherungsinformationen
        //für die gesetzliche Unfallversicherung
        public string UnfallVersBN;
        /// <summary>
        /// UnfallVersBN and UnfallVersNr are repeated in every DBUV group. UnfallVersBN and
        /// UnfallStandardGTS act as fallbacks when an entry of Unfallversicherung has no value of
        /// its own.
        /// </summary>
        public string UnfallVersNr;      //Versicherungsnummer
        public string UnfallStandardGTS; //Standard Gefahrtarifstelle
        //Daten zu den Meldungen zur gesetzlichen Krankenversicherung (GKV) und
        //zur Pflegeversicherung (SPV) für die Versicherung nach § 193
        public List<UVInfo> Unfallversicherung; //Angaben zur Unfallversicherung

        //Angaben zum individuellen Meldegrund in der GKV
        public int GKVMM_Grund;
        //laufendes Entgelt in der Meldezeit
        public long GKVMM_lfdEntgelt;
        //Entgelt aus einmalig gezahltem Arbeitsentgelt
        public long GKVMM_EGAEntgelt;
        //Anzahl der gemeldeten Beschäftigungstage in der Meldzeit
        public int SVTage;
        //Angaben zur Feststellung der Familienversicherung
        public int GKVMM_GZ;
        /// <summary>
        /// The GKVMM fields, SVTage, the parent flag and the PVSachsen flag are used only by DBKV.
        /// GKVMM_GZ is written as one digit and the two flags as J/N characters.
        /// </summary>
        public bool GKVMM_Elterneigenschaft;
        public bool GKVMM_PVSachsen;
        #endregion

        #region Constructor
        /// <summary>
        /// Strings start empty rather than null, because several paths read Length or call
        /// Substring on them (Staat in DSME, ttsc and bgs on the certificate) and would throw on
        /// null. Char fields start as a space, which the code treats as not given.
        /// </summary>
        public Meldung()
        {
            // new DateTime() is the year-1 date; DBME writes 00000000 for such an end date, and
            // the certificate leaves out the end row.
            von = bis = abrechnungszeitpunkt = bedingtDurchMonat = new DateTime();
            key = "";
            pgs = 0;
            nr = name = bgs = ttsc = ttsc_text = kkasse = "";
            grund = 0;
            storno = false;
            entgelt = 0;
            mk = false;
            vorRR = true;
            Nachname = Vorname = Vorsatz = Zusatz = Strasse = Plz = Ort = Land = "";

            AbsenderBN = "";
            kkasseName = "";
            DateiannahmestelleBN = "";
            ProdId = "1798167";
            ModId = "80432000";
            DSKOName = DSKOName2 = DSKOOrt = DSKOPLZ = DSKOStrasse = "";
            AnsprechpartnerFax = "";
            AnsprechpartnerGeschlecht = ' ';
            AnsprechpartnerMail = AnsprechpartnerName = AnsprechpartnerTelefon = "";
            KomServer = ' ';

            FirmaName = FirmaName2 = FirmaOrt = FirmaPlz = FirmaStrasse = "";

            // File sequence numbering starts at 1 for a new report.
            Dateifolgenummer = 1;
            AnzahlDatensaetze = 0;
            AnzahlFehler = 0;
            Rentenversicherungsnummer = "";
            AbsenderLogischBN = "";
            Personalnummer = "";
            Staat = "";
            Status = ' ';
            Gleitzone = 0;
            bMehrfach = false;
            bWest = false;
            Titel = Geburtsname = Geburtsvorsatz = Geburtszusatz = Geburtsort = Geburtsland = "";
            Geburtsdatum = new DateTime();
            Geschlecht = ' ';
            EUVersNr = "";
            UnfallVersBN = "";
            // An empty list still gives a valid DBUV, with a count of 0 and no groups.
            this.Unfallversicherung = new List<UVInfo>();
            UnfallVersNr = "";
            UnfallStandardGTS = "";
            GKVMM_lfdEntgelt = 0;
            GKVMM_EGAEntgelt = 0;
            SVTage = 0;
            GKVMM_GZ = 0;
            GKVMM_Elterneigenschaft = false;
            GKVMM_PVSachsen = false;
            GKVMM_Grund = 0;
        }

        /// <summary>
        /// Copies every public field one by one. The private block flags and Versendet are not
        /// copied, so a copy starts with them false until its own record is generated.
        /// </summary>
        public Meldung(Meldung m)
        {
            von = m.von;
            bis = m.bis;
            abrechnungszeitpunkt = m.abrechnungszeitpunkt;
            bedingtDurchMonat = m.bedingtDurchMonat;
            pgs = m.pgs;
            key = m.key;
            nr = m.nr;
            name = m.name;
            bgs = m.bgs;
            ttsc = m.ttsc;
            ttsc_text = m.ttsc_text;
            kkasse = m.kkasse;
            grund = m.grund;
            storno = m.storno;
            entgelt = m.entgelt;
            mk = m.mk;
            vorRR = m.vorRR;
            Nachname = m.Nachname;
            Vorname = m.Vorname;
            Vorsatz = m.Vorsatz;
            Zusatz = m.Zusatz;
            Strasse = m.Strasse;
            Plz = m.Plz;
            Ort = m.Ort;
            Land = m.Land;

            AbsenderBN = m.AbsenderBN;
            kkasseName = m.kkasseName;
            DateiannahmestelleBN = m.DateiannahmestelleBN;
            ProdId = m.ProdId;
            ModId = m.ModId;
            DSKOName = m.DSKOName;
            DSKOName2 = m.DSKOName2;
            DSKOOrt = m.DSKOOrt;
            DSKOPLZ = m.DSKOPLZ;
            DSKOStrasse = m.DSKOStrasse;
            AnsprechpartnerFax = m.AnsprechpartnerFax;
            AnsprechpartnerGeschlecht = m.AnsprechpartnerGeschlecht;
            AnsprechpartnerMail = m.AnsprechpartnerMail;
            AnsprechpartnerName = m.AnsprechpartnerName;
            AnsprechpartnerTelefon = m.AnsprechpartnerTelefon;
            KomServer = m.KomServer;

            FirmaName = m.FirmaName;
            FirmaName2 = m.FirmaName2;
            FirmaOrt = m.FirmaOrt;
            FirmaPlz = m.FirmaPlz;
            FirmaStrasse = m.FirmaStrasse;

            Dateifolgenummer = m.Dateifolgenummer;
            AnzahlDatensaetze = m.AnzahlDatensaetze;
            AnzahlFehler = m.AnzahlFehler;
            Rentenversicherungsnummer = m.Rentenversicherungsnummer;
            AbsenderLogischBN = m.AbsenderLogischBN;
            Personalnummer = m.Personalnummer;
            Staat = m.Staat;
            Status = m.Status;
            Gleitzone = m.Gleitzone;
            bMehrfach = m.bMehrfach;
            bWest = m.bWest;
            Titel = m.Titel;
            Geburtsname = m.Geburtsname;
            Geburtsvorsatz = m.Geburtsvorsatz;
            Geburtszusatz = m.Geburtszusatz;
            Geburtsort = m.Geburtsort;
            Geburtsdatum = m.Geburtsdatum;
            Geburtsland = m.Geburtsland;
            Geschlecht = m.Geschlecht;
            EUVersNr = m.EUVersNr;
            UnfallVersBN = m.UnfallVersBN;
            // The list is assigned by reference, so both objects share it: adding or removing
            // UVInfo entries through either Meldung changes both.
            this.Unfallversicherung = m.Unfallversicherung;
            UnfallVersNr = m.UnfallVersNr;
            UnfallStandardGTS = m.UnfallStandardGTS;
            uventgelt = m.uventgelt;
            GKVMM_Grund = m.GKVMM_Grund;
            GKVMM_lfdEntgelt = m.GKVMM_lfdEntgelt;
            GKVMM_EGAEntgelt = m.GKVMM_EGAEntgelt;
            SVTage = m.SVTage;
            GKVMM_GZ = m.GKVMM_GZ;
            GKVMM_Elterneigenschaft = m.GKVMM_Elterneigenschaft;
            GKVMM_PVSachsen = m.GKVMM_PVSachsen;
        }
        #endregion

        #region private Field Eigenschaften und Datenbausteine
        /// <summary>
        /// Only the instance BuildDSME writes these block flags, and it resets them all on each
        /// call. GetDatenbausteine and GenerierePDF read them afterwards, so they always describe
        /// the last generated record.
        /// </summary>
        private bool DBME = false;
        private bool DBNA = false;
        private bool DBGB = false;
        private bool DBAN = false;
        private bool DBEU = false;
        private bool DBUV = false;
        private bool DBSO = false;
        private bool DBKV = false;
        /// <summary>
        /// Versendet is only read and written through bVersendet; no method of the class changes it
        /// by itself.
        /// </summary>
        private bool Versendet = false;
        #endregion

        #region Field-Propertys

        /// <summary>
        /// Plain accessor over Versendet; its meaning is set by the callers.
        /// </summary>
        public bool bVersendet
        {
            get { return Versendet; }
            set { Versendet = value; }
        }
        /// <summary>
        /// Setting bDBNA or bDBAN lasts only until the next BuildDSME call, which recomputes both
        /// from IstAnmeldung.
        /// </summary>
        public bool bDBNA
        {
            get { return DBNA; }
            set { DBNA = value; }
        }
        public bool bDBAN
        {
            get { return DBAN; }
            set { DBAN = value; }
        }
        #endregion

        // Überschreiben ToString
        public override string ToString()
        {
            // Short label, e.g. "10 03.12-01.01" for grund 10, von in March 2012 and a default
            // bis, since the year-1 date formats as 01.01; " S" is added for a cancellation.
            return "" + this.grund.ToString() + " " + von.ToString("MM.yy") + "-" + bis.ToString("MM.yy") + (this.storno ? " S" : "");
        }
        /// <summary>
        /// Prüft, ob zwei Meldungen, gleiche Meldegründe/-zeiträume und Entgelttermine etc. haben,
        /// wird benutzt zur Erkennung von doppelten Meldungen in der Meldebasis und zum erkennen "gleicher" Meldungen
        /// in der Oberfläche (u.U. nur vorübergehend, wenn aus was für Gründen zum Bedienfehlern geführt hätte) im
        /// Eingabefenster von irrtümlichen doppelten Meldungen Gebrauch gemacht wird können duch Definition der Methode
        /// mit einfachen oder doppelten etc Parametern auch andere Formen von Gleichheitstests hinzugenommen werden.
        /// </summary>
        public static bool GleicheMeldeinformationen(Meldung m1, Meldung m2, bool PruefeAuchEntgelt, bool PruefeAuchMeldegrund)
        {
            // Groups, pgs, receiver and both period dates must always match. If either argument is
            // null, the first field access throws.
            if (m1.bgs == m2.bgs && m1.pgs == m2.pgs && m1.kkasse == m2.kkasse && m1.von == m2.von && m1.bis == m2.bis)
            {
                // When the flag is off, the conditional yields true and the check passes through;
                // entgelt and grund are compared only on request.
                if ((PruefeAuchEntgelt) ? m1.entgelt == m2.entgelt : true)
                {
                    if ((PruefeAuchMeldegrund) ? m1.grund == m2.grund : true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Property IstAnmeldung.
        /// Prüft, ob das Objekt eine Anmeldung ist (oder sonstige Meldung) und setzt unter Berücksichtigung
        /// der Stornierung die Property entsprechend.
        /// </summary>
        public bool IstAnmeldung
        {
            get
            {
                // Only reason codes 10 through 13 count as registrations; storno plays no part in
                // the result.
                if (grund == 10 || grund == 11 || grund == 12 || grund == 13)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Function GeneriereDatensatz.
        /// Generiert einen Datensatz und gibt in als korrektes Datenformat formatiert, in einer Zeichenkette
        /// wieder.
        /// Stellt sicher, dass ausschließlich korrekte Datenbausteine generiert werden.
        /// </summary>
        public string GeneriereDatensatz()
        {
            // NCSZ reports two records, so the count must be set before BuildNCSZ runs; resetting
            // the errors makes DSME show status 0.
            AnzahlDatensaetze = 2;
            AnzahlFehler = 0;
            string ret;
            // Parts are joined with CRLF; the last part, NCSZ, gets no trailing line break.
            string lb = "\r\n";
            // Nimmt alle Teile zusammen		
            ret = BuildVOSZ() + lb;
            ret = ret + BuildDSKO() + lb;
            // BuildDSME must run in this sequence because it sets the block flags that
            // GetDatenbausteine and GenerierePDF read later.
            ret = ret + BuildDSME() + lb;
            ret = ret + BuildNCSZ();
            return ret;
        }
        /// <summary>
        /// Property GetDatenbausteine.
        /// Prüft, ob die Datenbausteine existieren und setzt den boolean Flag für die Gültigkeit, 
        /// bzw. Abwesenheit des Datenbausteins.
        /// </summary>
        public string GetDatenbausteine()
        {
            // Called only for its side effect on the block flags; the record text is discarded,
            // and AnzahlDatensaetze and AnzahlFehler are reset on the way.
            GeneriereDatensatz();
            // Lists the set flags in order, each followed by a space. For example, an Anmeldung
            // with an RV number and no EU number gives "DBME DBNA DBAN "; DBKV is never listed.
            string ret = "";
            if (this.DBME) { ret = ret + "DBME "; }
            if (this.DBNA) { ret = ret + "DBNA "; }
            if (this.DBGB) { ret = ret + "DBGB "; }
            if (this.DBAN) { ret = ret + "DBAN "; }
            if (this.DBEU) { ret = ret + "DBEU "; }
            if (this.DBUV) { ret = ret + "DBUV "; }
            if (this.DBSO) { ret = ret + "DBSO "; }
            return ret;
        }
        /// <summary>
        /// Kurzbenutzung der Methoden zur Generierung der Datenbausteine.
        /// 
        /// Immer vorhanden:
        /// DSKO, VOSZ, NCSZ, DSME.
        /// Individuell vorhanden:
        /// DBNA, DBAN, DBSO, DBGB, DBUV, DBEU, DBEF, DBIV, DBKS, DBBD, DBAA, DBBV, DBFE.
        /// </summary>
        //##---------------------------------------------------------------------
        #region Funktionen zum Erstellen der NCSZ und VOSZ Bausteine

        public string BuildDSKO()
        {
            // The instance overload always passes "DEUEV" as the procedure and 0 as the error
            // count, so DSKO from here always carries status 0 and count 0.
            return BuildDSKO(
                this.AbsenderBN,
                "DEUEV",
                this.DateiannahmestelleBN,
                0,
                this.ProdId,
                this.ModId,
                this.DSKOName,
                this.DSKOName2,
                this.DSKOPLZ,
                this.DSKOOrt,
                this.DSKOStrasse,
                this.AnsprechpartnerGeschlecht,
                this.AnsprechpartnerName,
                this.AnsprechpartnerTelefon,
                this.AnsprechpartnerFax,
                this.AnsprechpartnerMail,
                this.KomServer);
        }

        public string BuildVOSZ()
        {
            // Uses AGDEU as the procedure and DSKOName as the sender name in the opening frame
            // record.
            return BuildVOSZ(this.AbsenderBN, "AGDEU", this.DateiannahmestelleBN, this.Dateifolgenummer.ToString(), this.DSKOName);
        }

        public string BuildNCSZ()
        {
            // Repeats the VOSZ header data and adds AnzahlDatensaetze, which GeneriereDatensatz
            // sets to 2 just before.
            return BuildNCSZ(this.AbsenderBN, "AGDEU", this.DateiannahmestelleBN, this.Dateifolgenummer.ToString(), this.AnzahlDatensaetze);
        }

        /// <summary>
        /// Decides which data blocks follow DSME and writes DSME with those J/N markers. It then
        /// appends the blocks in the order DBME, DBNA, DBGB, DBAN, DBEU, DBUV, DBSO, DBKV, so
        /// markers and blocks come from the same flags.
        /// </summary>
        public string BuildDSME()
        {
            // Every flag is reset first, so results of an earlier call or values set through
            // bDBNA/bDBAN never carry over.
            this.DBME = true;
            this.DBNA = false;
            this.DBGB = false;
            this.DBAN = false;
            this.DBEU = false;
            this.DBUV = false;
            this.DBSO = false;
            this.DBKV = false;

            // Birth data are added only for an Anmeldung without an RV number, and only when birth
            // name, birth place and a non-default birth date are all present.
            if (this.IstAnmeldung)
            {
                if (this.Rentenversicherungsnummer == null || this.Rentenversicherungsnummer == "")
                {
                    if (this.Geburtsname != null && this.Geburtsname != "" && this.Geburtsort != null && this.Geburtsort != "")
                    {
                        if (this.Geburtsdatum != new DateTime())
                        {
                            this.DBGB = true;
                        }
                    }
                }
            }
            // Every report that is not a registration carries accident-insurance data, while
            // registrations instead carry name and address blocks.
            if (!this.IstAnmeldung) { this.DBUV = true; }
            if (this.IstAnmeldung) { this.DBNA = this.DBAN = true; }
            // Needs both an Anmeldung and a non-empty EUVersNr, e.g. grund 11 with EUVersNr set
            // yields DBEU, while grund 30 never does.
            if (this.EUVersNr != null && this.EUVersNr != "" && this.IstAnmeldung) { this.DBEU = true; }
            // DBKV is added only for reason 58 with a period starting in 2012 or later.
            if (this.grund == 58 && this.von.Year >= 2012) { this.DBKV = true; }
            // grund is passed twice: once for the two-digit reason field and once to decide
            // whether the Status character is written.
            string s = BuildDSME(
                this.AbsenderBN,
                kkasse,
                this.AnzahlFehler,
                this.Rentenversicherungsnummer,
                this.AbsenderLogischBN,
                this.Personalnummer,
                this.pgs.ToString(),
                this.grund,
                this.Staat,
                this.DBME,
                this.DBNA,
                this.DBGB,
                this.DBAN,
                this.DBEU,
                this.DBUV,
                this.DBSO,
                this.DBKV,
                this.Status,
                this.grund,
                this.von.Year);
            // These assignments overwrite ttsc in sequence, but the caller's value is restored
            // afterwards, so the value passed to BuildDBME is the one the caller set.
            string ttscGemeldet = ttsc;
            if (ttsc == "71401")
                ttsc = "714014112";
            if (ttsc.Length == 5)
                ttsc = "714024612"; // "71402" + "03" + "11" + "1" -> Buchbinder (Ausgeübte) + Ausbildung + Schule (Ausubi + Schule) + B3-Leiharbeit (soviel wir alte haben) 
                                    // (es gilt bei B3-Leiharbeit B3=4, 6=Beamtenähnlich(nonsense für uns), bzw. 9=einen Gymnasium für Basel stadt) + B4-Vertrag (soviel wir alte haben).
            ttsc = "434234412"; // 43423 (Tester-bauteile und montierer) + Ausbildung, Schule, Leiharbeit SVA, (oder BeamterAehnlich oder Gymnasium),Vertrag.
            ttsc = "714022212"; // 71402 (Buchbinder) + Ausbildung, Schule, Leiharbeit SVA, (oder BeamterAehnlich oder Gymnasium),Vertrag.
            ttsc = ttscGemeldet;
            // DBME was set true above, so every DSME built here is followed by a DBME block.
            if (this.DBME)
            {
                // The currency is always E. The Gleitzone short is reduced to the first character
                // of its text, so 1 becomes '1' and 0 becomes '0'.
                s = s + BuildDBME(this.storno, this.grund, this.Gleitzone.ToString()[0], this.von, this.bis, 'E', this.entgelt.ToString(), this.pgs, this.bgs, this.ttsc, this.bWest, this.bMehrfach);
            }
            if (this.DBNA)
            {
                s = s + BuildDBNA(this.Nachname, this.Vorname, this.Vorsatz, this.Zusatz, this.Titel, this.grund);
            }
            if (this.DBGB)
            {
                s = s + BuildDBGB(this.Geburtsname, this.Geburtsvorsatz, this.Geburtszusatz, this.Geburtsdatum, this.Geschlecht, this.Geburtsort);
            }
            if (this.DBAN)
            {
                s = s + BuildDBAN(this.Land, this.Plz, this.Ort, this.Strasse);
            }
            if (this.DBEU)
            {
                s = s + BuildDBEU(this.Geburtsland, this.EUVersNr);
            }
            if (this.DBUV)
            {
                // The entries go into a new list before BuildDBUV, so BuildDBUV gets its own list
                // holding the same entries.
                List<UVInfo> uvl = new List<UVInfo>();
                foreach (UVInfo i in this.Unfallversicherung)
                {
                    uvl.Add(i);
                }
                s = s + BuildDBUV(this.UnfallVersBN, this.UnfallVersNr, this.UnfallStandardGTS, uvl);
            }
            if (this.DBSO)
            {
                s = s + BuildDBSO(this.storno, this.von);
            }
            if (this.DBKV)
            {
                // DBKV is built from the GKV-specific pay, days and flags, not from entgelt.
                s = s + BuildDBKV(this.storno, this.GKVMM_Grund, this.SVTage, this.von, this.bis, this.GKVMM_lfdEntgelt, this.GKVMM_EGAEntgelt, this.GKVMM_GZ, this.GKVMM_Elterneigenschaft, this.GKVMM_PVSachsen);
            }
            return s;
        }



        //##------------------------------------------------------------

        public static string BuildDSKO(
            string AbsenderBN,
            string Verfahrensmerkmal,
            string DateiannahmestelleBN,
            int AnzahlFehler,
            string ProdId,
            string ModId,
            string AbsenderName,
            string AbsenderName2,
            string AbsenderPLZ,
            string AbsenderOrt,
            string AbsenderStrasse,
            char AnsprechpartnerGeschlecht,
            string AnsprechpartnerName,
            string AnsprechpartnerTelefon,
            string AnsprechpartnerFax,
            string AnsprechpartnerMail,
            char KomServer)
        {
            // Datensatzart,  3, 4
            // Verfahren,     Bez. 5, Pos. 5 - 10, LL, K
            // AbsenderBN,    Bez. 6, Pos. 11 - 25 ,LL,K
            // Empfänger,     Bez. 14, Pos. 26 - 40, LL,K
            string s = "DSKO";
            // The fields follow the layout in the comment above: procedure, then sender and
            // receiver at 15 characters each, then the two-character code 02.
            s = s + Verfahrensmerkmal;
            s = s + Helpers.TrimStringLeft(AbsenderBN, 15);
            s = s + Helpers.TrimStringLeft(DateiannahmestelleBN, 15);
            // GautungFile,	Bez. 15, Pos. 41, LL
            s = s + "02"; // eine Meldebescheinigung pro Datei (für jeden einzelnen Versicherten! gepackt aber in einem File!)
            // ErstellungsDat	Bez. 16 Pos 43 - 58
            string mill = "";
            // Random.Next(0, 999) yields 0 to 998, and a new Random is created on each call.
            // Together with GetMillisecs it fills the part of the creation timestamp after the
            // seconds.
            mill = Helpers.TrimStringRight((new Random()).Next(0, 999).ToString(), 3);
            // The timestamp uses yyyyMMddHHmmss, which is 24-hour local time from DateTime.Now.
            s = s + String.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + Helpers.GetMillisecs() + mill;
            // StatusEntschlüsselung
            if (AnzahlFehler == 0) { s = s + "0"; } else { s = s + "1"; }
            // Anzahl der DEÜV Fehler
            if (AnzahlFehler <= 9) { s = s + AnzahlFehler.ToString(); } else { s = s + "9"; }
            // Absender2BetriebsNr1 Bez. 21,
            s = s + Helpers.TrimStringLeft(AbsenderBN, 15);
            // ProduktBez 
            s = s + Helpers.TrimStringLeft(ProdId, 7);
            // ModulBez
            s = s + Helpers.TrimStringLeft(ModId, 8);
            // Sender address block: two name lines of 30, a blank prefix of 30, PLZ 10, Ort 34,
            // Strasse 33 and a blank house number of 9.
            s = s + Helpers.TrimStringLeft(AbsenderName, 30);
            s = s + Helpers.TrimStringLeft(AbsenderName2, 30);
            s = s + Helpers.TrimStringLeft(" ", 30); //Absender-Vorsatz
            s = s + Helpers.TrimStringLeft(AbsenderPLZ, 10);
            s = s + Helpers.TrimStringLeft(AbsenderOrt, 34);
            s = s + Helpers.TrimStringLeft(AbsenderStrasse, 33);
            s = s + Helpers.TrimStringLeft(" ", 9); //Absender-Hausnummer
            // The gender char is appended directly without width handling; being a char, it always
            // adds exactly one character.
            s = s + AnsprechpartnerGeschlecht;
            s = s + Helpers.TrimStringLeft(AnsprechpartnerName, 30);
            s = s + Helpers.TrimStringLeft(AnsprechpartnerTelefon, 20);
            s = s + Helpers.TrimStringLeft(AnsprechpartnerFax, 20);
            s = s + Helpers.TrimStringLeft(AnsprechpartnerMail, 70);
            s = s + "J"; //Datenstruktur System DGZ	
            s = s + Helpers.TrimStringLeft(KomServer.ToString(), 1);
            // Auswertung durch DGZ
            s = s + "   ";
            return s;
        }

        /// <summary>
        /// Builds the opening frame record: type and procedure, sender and receiver at 15 each,
        /// creation date without time, a six-character sequence number, the sender name at 50, and
        /// format version 01.
        /// </summary>
        public static string BuildVOSZ(string AbsenderBN, string Verfahren, string DateiannahmestelleBN, string Dateifolgenummer, string AbsenderName)
        {
            // VOSZ, AGDEU
            string s = "VOSZ" + Verfahren;
            s = s + Helpers.TrimStringLeft(AbsenderBN, 15);
            s = s + Helpers.TrimStringLeft(DateiannahmestelleBN, 15);
            // Erstellungsdatum, 06 Dateifolgenummer
            s = s + String.Format("{0:yyyyMMdd}", DateTime.Now);
            // The numeric sequence field goes through TrimStringRight, and the text fields through
            // TrimStringLeft.
            s = s + Helpers.TrimStringRight(Dateifolgenummer, 6);
            // Abs Name, GDatAnnahStelle
            s = s + Helpers.TrimStringLeft(AbsenderName, 50);
            s = s + "01"; // Formatversion
            return s;
        }

        /// <summary>
        /// Gültige Werte für die Übergabe in den einzelnen Referenzreihen
        /// Verfahren:
        /// AADEU, AGDEU, AISDEU
        /// </summary>
        /// <param name="AnzahlDatensaetze">
        /// vorher  [ CONT + ZAHL + TXTZ + NCSZ + VOSZ + TWWZ + TYA ] also 2 bei der DEUEV [ TXTN + NCSZ + VOSZ + TWWS + TYE ],
        /// Zweite Möglichkeit, um Krankenkassenmeldedaten und rv-Meldedaten zusammen in einer Datei abzuliefern?
        /// </param>
        public static string BuildNCSZ(string AbsenderBN, string Verfahren, string DateiannahmestelleBN, string Dateifolgenummer, int AnzahlDatensaetze)
        {
            // NCSZ, AGDEU
            string s = "NCSZ" + Verfahren;
            // Starts with the same header as VOSZ, so the two frame records agree in sender,
            // receiver, date and sequence number.
            string a = Helpers.TrimStringLeft(AbsenderBN, 15);
            s = s + a;
            a = Helpers.TrimStringLeft(DateiannahmestelleBN, 15);
            s = s + a;
            // Erstellungsdatum, 06 Dateifolgenummer
            s = s + String.Format("{0:yyyyMMdd}", DateTime.Now);
            s = s + Helpers.TrimStringRight(Dateifolgenummer, 6);
            // Eight zeros are prefixed before the width-8 TrimStringRight call; for a count of 2,
            // the text before trimming is 000000002.
            a = "00000000";
            a = a + AnzahlDatensaetze;
            s = s + Helpers.TrimStringRight(a, 8);
            s = s + "01"; // Formatversion
            /*
            AReihe --><Gerade 2 Bausteine immer DSKO + DSME (oder eher DSMP für VSNrfrei), also Anzahl 2 fix>
            Zweite Möglichkeit, um Krankenkassenmeldedaten und rv-Meldedaten zusammen in einer Datei abzuliefern.
            12	Verfahren	6	K	6	6	6		ON	6	1 - 6	AGDEU
            15	Absender BetriebsNr1	9	K	15	15	15		ON	15	7 - 21	000000000000000
            16	Absender BetriebsNr2	9	K	15	15	15		ON	15	22 - 36	Absendernummer
            06	ErstellungsDatum	8	K	8	8	8		J	8	37 - 44	YYYYMMDD
            14	Dateifolgenummer	6	K	6	6	6		J	ON	45 - 48	fortlaufend 000001
            04	Anzahl DSätze	    8	K	8	8	8		J	8	49 - 56	fix-Anzahl 00000002 (angeboten, irgendein Empfänger will wohl, dass es > 0 ist...)			
            11	Formatversion	    2	K	2	2	2		J	ON	57 - 58	fix 01 (angeboten)
            */
            return s;
        }

        #endregion
        //##---------------------------------------------------------------------

        //  Funktion zum Ausfüllen bzw. Generieren des Datenbausteins "DSME"
        public static string BuildDSME(string AbsenderBN, string DatenannahmestelleBN,
                                    int AnzahlFehler, string VersicherungsNr, string AbsenderBNLogisch,
                                    string Personalnummer, string PGS, int Meldegrund, string Staatskennzeichen,
                                    bool DBME, bool DBNA, bool DBGB, bool DBAN, bool DBEU, bool DBUV, bool DBSO, bool DBKV,
                                    char Statuskennzeichen, int grund, int vonJahr)
        {
            // All block flags arrive as parameters. The caller must pass the same flags it uses to
            // append blocks, or the J/N markers and the blocks that follow will disagree.
            string s = "DSME";

            s = s + "DEUEV";
            s = s + Helpers.TrimStringLeft(AbsenderBN, 15);
            s = s + Helpers.TrimStringLeft(DatenannahmestelleBN, 15);
            s = s + "02";   // Gautung des Absenders nach Code-Tabelle
            // ErstellungsDat	Bez. 16 Pos 43 - 58
            // StatusEntschlüsselung
            s = s + String.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + Helpers.GetMillisecs() + "000";
            // The status digit is 1 whenever any error is counted. The count field holds one
            // digit, so 12 errors are written as 9.
            if (AnzahlFehler == 0) { s = s + "0"; } else { s = s + "1"; }
            // Anzahl der DEÜV Fehler
            if (AnzahlFehler <= 9) { s = s + AnzahlFehler.ToString(); } else { s = s + "9"; }
            // Versicherungsnummer
            s = s + Helpers.TrimStringLeft(VersicherungsNr, 12);
            // The two characters after the insurance number are written as blanks.
            s = s + "  "; // AKüz(2)
            s = s + Helpers.TrimStringLeft(AbsenderBNLogisch, 15);
            s = s + Helpers.TrimStringLeft(Personalnummer, 20);
            // DatenannahmestelleBN is written three times: as the receiver and in two more
            // 15-character fields further on.
            s = s + Helpers.TrimStringLeft(DatenannahmestelleBN, 15);
            s = s + Helpers.TrimStringLeft(" ", 20);	// VbKenn 
            s = s + Helpers.TrimStringLeft(DatenannahmestelleBN, 15); // DBZ
            s = s + Helpers.TrimStringRight(PGS, 3);
            s = s + Helpers.TrimStringRight(Meldegrund.ToString(), 2);
            // Substring keeps at most three characters, so "DEUX" becomes "DEU" and an empty
            // string stays empty; null throws at Length.
            s = s + Helpers.TrimStringRight(Staatskennzeichen.Substring(0, Math.Min(3, Staatskennzeichen.Length)), 3);

            // Vorhandensein der Datenbausteine
            if (DBME) { s = s + "J"; } else { s = s + "N"; }
            if (DBNA) { s = s + "J"; } else { s = s + "N"; }
            if (DBGB) { s = s + "J"; } else { s = s + "N"; }
            if (DBAN) { s = s + "J"; } else { s = s + "N"; }
            if (DBEU) { s = s + "J"; } else { s = s + "N"; }
            if (DBUV) { s = s + "J"; } else { s = s + "N"; }
            // Blocks this class never builds are always marked N at their positions.
            s = s + "N";	// DBA
            s = s + "NNN";	// DBB DBWD DBS
            s = s + Helpers.TrimStringLeft(" ", 3);	// Aktenbez
            if (DBSO) { s = s + "J"; } else { s = s + "N"; }
            if (grund == 10) { s = s + Helpers.TrimStringLeft(Statuskennzeichen.ToString(), 1); } else { s = s + " "; }
            s = s + Helpers.TrimStringLeft(" ", 3); //	Frei
            // The DBKV marker comes after three blank characters and is followed by one blank
            // character.
            if (DBKV) { s = s + "J"; } else { s = s + "N"; }
            s = s + " "; // PGSkv

            return s;
        }
        //##--------------------------------------------------------------------


        /// <summary>
        /// Funktion zur Erstellung eines Datenbausteins.
        /// Verwendung für Rentenversicherung und Krankenversicherung.
        /// </summary>
        public static string BuildDBAN(string Laenderkennzeichen, string PLZ, string Ort, string Strasse)
        {
            // Gibt es nur in Anmeldungen
            // Ausnahme bei der Unfallversicherung zur Mitteilung von
            // Mehrfachbeschäftigten an den zuständigen UV/Prüfdienst im KV-Bereich KKÖV-1101 093zu DEC0092
            string s = "DBAN";
            // Country 3, PLZ 10, Ort 34 and Strasse 33; the house number (9) and the address
            // addition (40) are written as blanks.
            s = s + Helpers.TrimStringLeft(Laenderkennzeichen, 3);
            s = s + Helpers.TrimStringLeft(PLZ, 10);
            s = s + Helpers.TrimStringLeft(Ort, 34);
            s = s + Helpers.TrimStringLeft(Strasse, 33);
            s = s + Helpers.TrimStringLeft(" ", 9);	//	Hausnummer
            s = s + Helpers.TrimStringLeft(" ", 40);	//	Adresszusatz
            return s;
        }

        /// <summary>
        /// Funktion zur Erstellung eines Datenbausteins.
        /// Verwendung für Rentenversicherung bei Anmeldungen.
        /// </summary>
        public static string BuildDBEU(string Laenderkennzeichen, string EUVersNr)
        {
            // Für Anmeldungen nur!
            string s = "DBEU";
            // Country code at 3 and EU insurance number at 20; the instance code passes
            // Geburtsland as the country.
            s = s + Helpers.TrimStringLeft(Laenderkennzeichen, 3);
            s = s + Helpers.TrimStringLeft(EUVersNr, 20);
            return s;
        }

        /// <summary>
        /// Writes one header (count plus 15 blank characters) and then one group per UVInfo entry.
        /// Each group repeats the carrier number and the member number.
        /// </summary>
        public static string BuildDBUV(string UVBN, string UVNR, string StandardGTS, List<UVInfo> UVInfos)
        {
            // kann angegeben werden.
            // Meldungen die den Anspruch auf Entgeltfortzahlung beenden sind nicht zulässig.
            // Wiederholgruppe
            string s = "DBUV";
            int c = UVInfos.Count;
            // The count field is a single digit and holds at most 9, while the loop below writes
            // one group for each entry.
            if (c <= 9) { s = s + c.ToString(); } else { s = s + "9"; }
            s = s + Helpers.TrimStringLeft("", 15);	// Frei
            for (int i = 0; i < c; i++)
            {
                s = s + "   ";	// Status-Kennzeichen
                s = s + Helpers.TrimStringLeft(UVBN, 15);
                s = s + Helpers.TrimStringLeft(UVNR, 20);
                // A null or blank Betriebsnummer of the tariff position falls back to UVBN; the
                // next line uses StandardGTS the same way for the tariff position.
                s = s + Helpers.TrimStringLeft(UVInfos[i].BNGefahrtarifstelle != null && UVInfos[i].BNGefahrtarifstelle.Trim() != "" ? UVInfos[i].BNGefahrtarifstelle : UVBN, 15);	// Interne Betriebsnummer GTS
                s = s + Helpers.TrimStringLeft(UVInfos[i].Gefahrtarifstelle != null && UVInfos[i].Gefahrtarifstelle.Trim() != "" ? UVInfos[i].Gefahrtarifstelle : StandardGTS, 8);
                // For integer values, adding 50 before dividing by 100 rounds to the nearest
                // hundred: 123456 gives 123506 / 100 = 1235, and 123449 gives 1234. Stunden on the
                // next line is rounded the same way.
                s = s + Helpers.TrimStringRight(((UVInfos[i].Entgelt + 50) / 100).ToString(), 6); // Im Jahr 2005 saß hier noch ein Fehler, es waren 7 Stellen vorgesehen!
                s = s + Helpers.TrimStringRight(((UVInfos[i].Stunden + 50) / 100).ToString(), 4);
            }
            return s;
        }
        //##----------------------------------------------------------------
        public static string BuildDBGB(string Name, string Vorsatz, string Zusatz, DateTime Geburtsdatum, char Geschlecht, string Geburtsort)
        {
            // Wird bei Anmeldung mitsamt RVNr ODER GEBURTSDATEN insgesamt gebraucht, nicht bei Abmeldung!
            // 19 Angaben zum Geburtsort

            string s = "DBGB";
            // Name 30, prefix and suffix 20 each, birth date as yyyyMMdd, one gender character,
            // birth place 34.
            s = s + Helpers.TrimStringLeft(Name, 30);
            s = s + Helpers.TrimStringLeft(Vorsatz, 20);
            s = s + Helpers.TrimStringLeft(Zusatz, 20);
            s = s + Geburtsdatum.ToString("yyyyMMdd");
            s = s + Geschlecht.ToString();
            s = s + Helpers.TrimStringLeft(Geburtsort, 34);
            return s;
        }
        //##----------------------------------------------------------------
        public static string BuildDBNA(string Name, string Vorname, string Vorsatz, string Zusatz, string Titel, int Meldegrund)
        {
            // wird in der Anmeldung gebraucht
            // 07 Versicherten Name

            string s = "DBNA";
            // The name fields come in the order Nachname, Vorname, Vorsatz, Zusatz, Titel,
            // followed by one marker character that is A only for reason 60.
            s = s + Helpers.TrimStringLeft(Name, 30);
            s = s + Helpers.TrimStringLeft(Vorname, 30);
            s = s + Helpers.TrimStringLeft(Vorsatz, 20);
            s = s + Helpers.TrimStringLeft(Zusatz, 20);
            s = s + Helpers.TrimStringLeft(Titel, 20);
            if (Meldegrund == 60) s = s + "A";	// Änderung des Nachnamens bzw. der Namenszusätze
            else s = s + " ";	//	Oder nicht verwendet
            return s;
        }
        //##--------------------------------------------------------------------
        public static string BuildDBME(bool bStorno, int grund, char Gleitzone, DateTime von, DateTime bis, char Waehrung,
                                    string Arbeitsentgelt, int PGS, string BGS, string Taetigkeit, bool RechtskreisWest,
                                    bool Mehrfachbeschaeftigung)
        {
            // "Datenbaustein Meldung"
            // 16 Arbeitsentgelt

            // 15 Tätigkeitsschlüssel NEU 9-Stellig!

            // 17 Beitragsgruppen
            string s = "DBME";
            // DBME layout: cancel flag, Gleitzone, start date, end date (00000000 for a year-1
            // date), two zeros, currency, pay 6, groups 4, activity key 9, W/O and the
            // multiple-job flag.
            if (!bStorno)
            {
                s = s + "N";		// Stornokennung
            }
            else
            {
                s = s + "J";	// Stornokennung
            }
            // Gleitzone is blanked for reasons up to 15, which covers the registrations 10 to 13;
            // from 16 on, the passed character is used.
            if (grund <= 15)
            {
                s = s + " ";	// Gleitzone 
            }
            else
            {
                s = s + Helpers.TrimStringLeft(Gleitzone.ToString(), 1); // Gleitzone 
            }
            // Datum der ersten beschäftigung
            s = s + von.ToString("yyyyMMdd");
            // Datum der letzten beschäftigung
            if (bis.Year == 1) { s = s + "00000000"; }
            else { s = s + bis.ToString("yyyyMMdd"); }
            // Two literal zeros come between the end date and the currency character.
            s = s + "00";
            s = s + Waehrung.ToString();
            // Pay is blanked for pgs 110, so the six-character pay field receives an empty string.
            if (PGS == 110) { Arbeitsentgelt = ""; }
            s = s + Helpers.TrimStringRight(Arbeitsentgelt, 6);
            s = s + Helpers.TrimStringLeft(BGS, 4);
            // A five-digit key is passed as it is into the nine-character field through
            // TrimStringLeft.
            Taetigkeit = Helpers.TrimStringLeft(Taetigkeit, 9);
            s = s + Taetigkeit;
            if (RechtskreisWest) { s = s + "W"; } else { s = s + "O"; }
            if (Mehrfachbeschaeftigung) { s = s + "J"; } else { s = s + "N"; }
            return s;
        }
        //##----------------------------------------------------------------
        /// <summary>
        /// Funktion zur Erstellung des Datenbausteins DBSO. Hierbei werden Sonderangaben in Bezug auf die Meldung
        /// an die Sozialversicherung durchgeführt.
        /// </summary>
        public static string BuildDBSO(bool bStorno, DateTime von)
        {

            // DBSO consists only of the cancel flag and the report date taken from von.
            string s = "DBSO";
            if (bStorno) { s = s + "J"; } else { s = s + "N"; }
            s = s + von.ToString("yyyyMMdd");	//	Meldedatum
            return s;
        }
        //##---------------------------------------------------------------
        /// <summary>
        /// Funktion zur Erstellung des Datensatzes DBKV.
        /// Krankenversicherung z.B. im Falle von Entsendung.
        /// </summary>
        public static string BuildDBKV(bool bStorno, int gkvgrund, int svtage, DateTime beginn, DateTime ende, long gkvlfd, long gkvega, int gkvGZ,
                                        bool eltern, bool sachsen)
        {
            // DBKV layout: cancel flag, reason 2, days 2, begin and end as yyyyMMdd, running and
            // one-off pay at 8 each, an empty benefit-in-kind field, the GZ digit, two J/N flags
            // and 30 blank characters.
            string s = "DBKV";
            if (bStorno) s = s + "J"; else s = s + "N";
            s = s + Helpers.TrimStringRight(gkvgrund.ToString(), 2);
            s = s + Helpers.TrimStringRight(svtage.ToString(), 2);
            s = s + beginn.ToString("yyyyMMdd");
            s = s + ende.ToString("yyyyMMdd");
            s = s + Helpers.TrimStringRight(gkvlfd.ToString(), 8);
            s = s + Helpers.TrimStringRight(gkvega.ToString(), 8);
            s = s + Helpers.TrimStringRight("", 8);	// Sachbezug
            s = s + Helpers.TrimStringRight(gkvGZ.ToString(), 1);
            if (eltern) s = s + "J"; else s = s + "N";
            if (sachsen) s = s + "J"; else s = s + "N";
            s = s + Helpers.TrimStringLeft("", 30);	// Frei
            return s;
        }
        //##------------------------------------------------------------------
        /// <summary>
        /// Funktion zur Erstellung einer OFFLINE MELDUNG
        /// </summary>
        public static string BuildDSER(string RVNr, DateTime Geburtstag, string BN, string AktenzVU, string BNKK, string BNAbrechner,
                                        int Grund, string BeschaeftSeit, int ArtVs, bool maennl, string DBAU, string DBBT,
                                        string DBZU, string DBBV, string DBNA, string DBAA)
        {
            // Offline DSER record: header, person and employer fields, then six J/N markers. Each
            // marker depends on whether the matching prebuilt block string is empty, and the block
            // strings follow in the same order.
            string s = "";
            s = s + "DSER";
            s = s + "AAGER";
            s = s + Helpers.TrimStringLeft("absender", 15);
            s = s + Helpers.TrimStringLeft("empfänger", 15);
            s = s + "01";
            s = s + DateTime.Now.ToString("yyyyMMddhhmmss000000");
            s = s + "0";
            s = s + "0";
            s = s + Helpers.TrimStringRight(RVNr, 12);
            s = s + Geburtstag.ToString("yyyyMMdd");
            s = s + Helpers.TrimStringLeft(BN, 15);
            s = s + Helpers.TrimStringLeft(AktenzVU, 20);
            s = s + Helpers.TrimStringLeft("", 20);	// VB-Kennzeichen-Namen
            s = s + Helpers.TrimStringLeft(BNKK, 15);
            s = s + Helpers.TrimStringLeft("", 20);	// KK-Kennzeichen-Namen
            s = s + Helpers.TrimStringLeft(BNAbrechner, 15);
            s = s + Helpers.TrimStringRight(Grund.ToString(), 2);
            s = s + Helpers.TrimStringRight(BeschaeftSeit, 8);
            s = s + Helpers.TrimStringLeft(ArtVs.ToString(), 1);
            // maennl true gives M and false gives W; there is no third value.
            if (maennl) s = s + "M"; else s = s + "W";
            s = s + Helpers.TrimStringLeft("", 17);	// Frei
            if (DBAU.Length == 0) s = s + "N"; else s = s + "J";
            if (DBBT.Length == 0) s = s + "N"; else s = s + "J";
            if (DBZU.Length == 0) s = s + "N"; else s = s + "J";
            if (DBBV.Length == 0) s = s + "N"; else s = s + "J";
            if (DBNA.Length == 0) s = s + "N"; else s = s + "J";
            if (DBAA.Length == 0) s = s + "N"; else s = s + "J";
            // Blocks are concatenated in the marker order DBAU, DBBT, DBZU, DBBV, DBNA, DBAA, so
            // an empty string omits a block; a null block throws at the Length checks above.
            s = s + DBAU + DBBT + DBZU + DBBV + DBNA + DBAA;
            return s;
        }
        //##------------------------------------------------------------------

        /// <summary>
        /// Erstellung des Datenbausteins DBAU für die Offline Meldung
        /// </summary>
        public static string BuildDBAU(bool bStorno, string von, string bis, bool bEndabrechnung, long Entgelt, int Entgeltart, bool bAbtretung,
                                        int Ausfallzeit, int Ausfallzeitart, int ArbeitszeitWoechentlich,
                                        int ArbeitszeitTaeglich, long ArbeitsentgeltFortgezahlt, long ArbeitgeberanteileFortgezahlt,
                                        long Erstattungssatz, long Erstattungsbetrag, int Ursache, bool bArbeitAmErstenArbeitsunfaehigkeitstag,
                                        int StdAmErstenArbeitsunfaehigkeitstag, string LetzterArbeitstag)
        {
            // DBAU uses 1/0 for cancellation instead of the J/N of the online blocks. It writes 0
            // for a final settlement and 1 otherwise.
            string s = "DBAU";
            if (bStorno) s = s + "1"; else s = s + "0";
            s = s + Helpers.TrimStringRight(von, 8);
            s = s + Helpers.TrimStringRight(bis, 8);
            if (bEndabrechnung) s = s + "0"; else s = s + "1";
            // Amounts are long values written through ToString, so they appear in their stored
            // unit without a decimal separator.
            s = s + Helpers.TrimStringRight(Entgelt.ToString(), 9);
            s = s + Helpers.TrimStringRight(Entgeltart.ToString(), 1);
            if (bAbtretung) s = s + "J"; else s = s + "N";
            s = s + Helpers.TrimStringRight(Ausfallzeit.ToString(), 5);
            s = s + Helpers.TrimStringRight(Ausfallzeitart.ToString(), 1);
            s = s + Helpers.TrimStringRight(ArbeitszeitWoechentlich.ToString(), 4);
            s = s + Helpers.TrimStringRight(ArbeitszeitTaeglich.ToString(), 4);
            s = s + Helpers.TrimStringRight(ArbeitsentgeltFortgezahlt.ToString(), 9);
            s = s + Helpers.TrimStringRight(ArbeitgeberanteileFortgezahlt.ToString(), 9);
            s = s + Helpers.TrimStringRight(Erstattungssatz.ToString(), 5);
            s = s + Helpers.TrimStringRight(Erstattungsbetrag.ToString(), 9);
            s = s + Helpers.TrimStringRight(Ursache.ToString(), 1);
            if (bArbeitAmErstenArbeitsunfaehigkeitstag) s = s + "J"; else s = s + "N";
            s = s + Helpers.TrimStringLeft("", 4);	// Frei
            // The last working day follows four blank characters and is taken as already formatted
            // text, 8 wide.
            s = s + Helpers.TrimStringRight(LetzterArbeitstag, 8);
            return s;
        }
        //##------------------------------------------------------------------
        /// <summary>
        /// Erstellung des Datenbausteins DBBT
        /// </summary>
        public static string BuildDBBT(bool bStorno, string von, string bis, bool bEndabrechnung, long ArbeitsentgeltFortgezahlt,
                                        long ArbeitgeberanteileFortgezahlt,
                                        long Erstattungssatz, long Erstattungsbetrag, int ArtDesBeschaeftigungsverbots,
                                        string MutmasslicherEntbindungstag)
        {
            // DBBT writes cancellation as 1/0 and the final settlement as 0, then eight blank
            // characters before the continued-pay amounts.
            string s = "DBBT";
            if (bStorno) s = s + "1"; else s = s + "0";
            s = s + Helpers.TrimStringRight(von, 8);
            s = s + Helpers.TrimStringRight(bis, 8);
            if (bEndabrechnung) s = s + "0"; else s = s + "1";
            s = s + Helpers.TrimStringLeft("", 8);	//Spar
            s = s + Helpers.TrimStringRight(ArbeitsentgeltFortgezahlt.ToString(), 9);
            s = s + Helpers.TrimStringRight(ArbeitgeberanteileFortgezahlt.ToString(), 9);
            s = s + Helpers.TrimStringRight(Erstattungssatz.ToString(), 5);
            s = s + Helpers.TrimStringRight(Erstattungsbetrag.ToString(), 9);
            s = s + Helpers.TrimStringRight(ArtDesBeschaeftigungsverbots.ToString(), 1);
            // MutmasslicherEntbindungstag is already a string, so ToString returns it unchanged,
            // and a null value throws here.
            s = s + Helpers.TrimStringRight(MutmasslicherEntbindungstag.ToString(), 8);
            return s;
        }

        /// <summary>
        /// Erstellung des Datenbausteins DBZU für die Offline Meldung
        /// Hinweis!!! Mutterschaftsgeld kommt im Modell nicht mehr vor.
        /// </summary>
        public static string BuildDBZU(bool bStorno, string von, string bis, bool bEndabrechnung, string SchutzfristVon, string SchutzfristBis,
                                        long BruttoMonatlich, long NettoTaeglich, long NettoMonatlich,
                                        long ZuschussZumMutterschaftsgeld, long NettoentgeltSonstigeBeschaeftigung,
                                        string MutmasslicherEntbindungstag)
        {
            // Returns an empty string, so BuildDSER marks DBZU with N when this result is passed
            // in.
            return "";
        }

        /// <summary>
        /// Erstellung des Datenbausteins DBBV für die Offline Meldung
        /// </summary>
        public static string BuildDBBV(int UeberweisungVerrechnungGutschrift, DateTime FuerMonat, string KtoNr, string BLZ, string IBAN, string BIC, string KtoInhaber,
                                        string Verwendungszweck)
        {
            // Transfer type 1 digit, month as yyyyMM, account 10 and bank code 8 through
            // TrimStringRight, then IBAN 34, BIC 11, holder 50 and purpose 50.
            return "DBBV" + Helpers.TrimStringRight(UeberweisungVerrechnungGutschrift.ToString(), 1)
                        + FuerMonat.ToString("yyyyMM")
                        + Helpers.TrimStringRight(KtoNr, 10)
                        + Helpers.TrimStringRight(BLZ, 8)
                        + Helpers.TrimStringLeft(IBAN, 34)
                        + Helpers.TrimStringLeft(BIC, 11)
                        + Helpers.TrimStringLeft(KtoInhaber, 50)
                        + Helpers.TrimStringLeft(Verwendungszweck, 50);
        }

        /// <summary>
        /// Erstellung des Datenbausteins DBAA für die Offline Meldung
        /// </summary>
        public static string BuildDBAA(bool bMaennlich, string NameAnsprechpartner, string TelefonAnsprechpartner, string FaxAnsprechpartner,
                                        string MailAnsprechpartner, string NameBetrieb1, string NameBetrieb2, string NameBetrieb3,
                                        string PlzBetrieb, string OrtBetrieb, string StrasseBetrieb, string HausnummerBetrieb)
        {
            // Gender M/W, contact name, phone, fax and mail, three company name lines, then PLZ,
            // Ort, Strasse and house number at 9.
            return "DBAA" + ((bMaennlich) ? "M" : "W") + Helpers.TrimStringLeft(NameAnsprechpartner, 30)
                        + Helpers.TrimStringLeft(TelefonAnsprechpartner, 20)
                        + Helpers.TrimStringLeft(FaxAnsprechpartner, 20)
                        + Helpers.TrimStringLeft(MailAnsprechpartner, 70)
                        + Helpers.TrimStringLeft(NameBetrieb1, 30)
                        + Helpers.TrimStringLeft(NameBetrieb2, 30)
                        + Helpers.TrimStringLeft(NameBetrieb3, 30)
                        + Helpers.TrimStringLeft(PlzBetrieb, 10)
                        + Helpers.TrimStringLeft(OrtBetrieb, 34)
                        + Helpers.TrimStringLeft(StrasseBetrieb, 33)
                        + Helpers.TrimStringLeft(HausnummerBetrieb, 9);
        }
        //##------------------------------------------------------------------------------
        /// <summary>
        /// Erstellung des Datenbausteins DBFE für die Offline Meldung
        /// </summary>
        public static string BuildDBFE(string[] Fehler)
        {
            // Writes one DBFE entry with 72 text characters per array element; an empty array
            // yields an empty string and a null array throws.
            string s = "";
            foreach (string Datensatz in Fehler)
            {
                s = s + "DBFE";
                s = s + Helpers.TrimStringLeft(Datensatz, 72);
            }
            return s;
        }

        //##------------------------------------------------------------------------------
        /// <summary>
        /// Erstellung des Datenbausteins DBKS für die Offline Meldung
        /// Kommt im Modell jetzt nicht vor.
        /// </summary>
        public static string BuildDBKS()
        {
            // Returns an empty string, so concatenating it adds nothing.
            return "";
        }

        #region Daten- / Tabellengewinnung für die PDF-Meldebescheinigung (GenerierePDF übernimmt die Formatierung)
        /// <summary>
        /// Handling der PDF-Erzeugung
        /// </summary>
        public string GenerierePDF()
        {
            // Each copy is drawn the same way. Labels are written first in the left columns, then
            // the values at the matching cursors, so every label line must have exactly one value
            // line. Each condition that adds a label (Titel, Vorsatz, Zusatz, storno, grund, bis,
            // ttsc, DBUV, DBGB, DBEU) is tested again in the value part.
            int CopiesToPrint = 2;
            // The writer is set up for two copies with their subtitles and returns the finished
            // document through CreatePDF at the end.
            PDF.PDF_Writer pdfw = new PDF.PDF_Writer("RENVATEC GmbH", "RENVATEC PDF-CREATOR", CopiesToPrint, new String[] { "Durchschrift für den Arbeitgeber", "Durchschrift für den Beschäftigten" });
            for (int drawn = 1; drawn <= CopiesToPrint; drawn++)
            {
                pdfw.WriteLine(20, 800, 8, "RENVATEC Lohn und Gehalt 1.00", drawn);
                pdfw.WriteLine(450, 800, 8, "Durchschrift für den Arbeitgeber", 1);
                pdfw.WriteLine(450, 800, 8, "Durchschrift für den Beschäftigten", 2);
                pdfw.WriteLine(20, 780, 14, "Meldebescheinigung für den Arbeitnehmer nach § 25 DEÜV", drawn);
                pdfw.WriteLine(100, 70, 15, "WICHTIGES DOKUMENT - SORGFÄLTIG AUFBEWAHREN", drawn);
                // Angaben zur Firma
                pdfw.WriteLine(30, 750, 12, "Angaben zur Firma", drawn);
                // The left label column starts at x 30, y 735; the values of this block start at x
                // 170, y 735.
                pdfw.SetWritingCursor(30, 735, drawn);
                pdfw.WriteLine(11, "Betriebsnummer", drawn);
                pdfw.WriteLine(11, "Rechtskreis", drawn);
                pdfw.WriteLine(11, "Name", drawn);
                pdfw.WriteLine(11, "Straße / Hausnr.", drawn);
                pdfw.WriteLine(11, "PLZ / Ort", drawn);

                // Angaben zum Beschäftigten
                pdfw.SetLineSpace(10, drawn);
                // An empty line at spacing 10 followed by the heading at spacing 18 makes the
                // section gap. The value column repeats two empty lines the same way, so the rows
                // stay aligned.
                pdfw.WriteLine(12, "", drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "Angaben zum Beschäftigten", drawn);
                pdfw.ResetLineSpace(drawn);
                pdfw.WriteLine(11, "Versicherungsnummer", drawn);
                pdfw.WriteLine(11, "Personalnummer", drawn);
                pdfw.WriteLine(11, "Name", drawn);
                pdfw.SetLineSpace(10, drawn);
                // Optional name parts get a size-9 label only when set; the value part uses the
                // same tests.
                if (Titel != "") { pdfw.WriteLine(9, "Titel", drawn); }
                if (Vorsatz != "") { pdfw.WriteLine(9, "Vorsatz", drawn); }
                if (Zusatz != "") { pdfw.WriteLine(9, "Zusatz", drawn); }
                pdfw.ResetLineSpace(drawn);
                pdfw.WriteLine(11, "Vorname", drawn);
                pdfw.WriteLine(11, "Straße / Hausnr.", drawn);
                pdfw.WriteLine(11, "PLZ / Ort", drawn);
                pdfw.WriteLine(11, "Staatsangehörigkeit", drawn);

                pdfw.SetLineSpace(10, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "Meldedaten", drawn);
                pdfw.ResetLineSpace(drawn);
                // Meldedaten
                pdfw.WriteLine(11, "Grund der Abgabe", drawn);
                // The Stornierung row exists only for a cancellation and is matched by a "ja"
                // value later.
                if (storno)
                {
                    pdfw.WriteLine(11, "Stornierung", drawn);
                }
                // The Gleitzone row appears only for reasons above 15, matching DBME, which blanks
                // the field up to 15.
                if (grund > 15)
                {
                    pdfw.WriteLine(11, "Entgelt in Gleitzone", drawn);
                }
                pdfw.WriteLine(11, "Beschäftigung von", drawn);
                // A default end date stands for an open end, so no end date row is drawn.
                if (bis != new DateTime())
                {
                    pdfw.WriteLine(11, "Beschäftigung bis", drawn);
                }
                pdfw.WriteLine(11, "Personengruppe", drawn);
                pdfw.WriteLine(11, "Mehrfachbeschäftigung", drawn);
                // Each bold sub-heading has a bold empty line at the same position in the value
                // column.
                pdfw.SetBold(true, drawn);
                pdfw.WriteLine(11, "Beitragsgruppen", drawn);
                pdfw.SetBold(false, drawn);
                pdfw.WriteLine(11, "Krankenversicherung", drawn);
                pdfw.WriteLine(11, "Rentenversicherung", drawn);
                pdfw.WriteLine(11, "Arbeitslosenversicherung", drawn);
                pdfw.WriteLine(11, "Pflegeversicherung", drawn);
                pdfw.SetBold(true, drawn);
                pdfw.WriteLine(11, "Tätigkeitsschlüssel", drawn);
                pdfw.SetBold(false, drawn);
                // The labels assume five digits or nine digits in ttsc; the value part below
                // decides on the same ttsc, so the label set and the value set match in count.
                if (ttsc.Length != 9)
                {
                    // Alter Tätigkeitsschlüssel
                    pdfw.WriteLine(11, "Ausgeübte Tätigkeit (A)", drawn);
                    pdfw.WriteLine(11, "Stellung im Beruf (B1)", drawn);
                    pdfw.WriteLine(11, "Ausbildung (B2)", drawn);
                }
                else
                {
                    // Neuer (9) Tätigkeitsschlüssel
                    pdfw.WriteLine(11, "Ausgeübte Tätigkeit (A)", drawn);
                    pdfw.WriteLine(11, "Schule (B1)", drawn);
                    pdfw.WriteLine(11, "Ausbildung (B2)", drawn);
                    pdfw.WriteLine(11, "Leiharbeit (B3)", drawn);
                    pdfw.WriteLine(11, "Vertrag (B4)", drawn);
                }
                if (grund > 15)
                {
                    pdfw.WriteLine(11, "Beitragspflichtiges", drawn); 
                    pdfw.WriteLine(11, "Bruttoarbeitsentgelt", drawn);
                }
                pdfw.WriteLine(11, "Statuskennzeichen", drawn);

                // Angaben zur Unfallversicherung nur Ausdruck 1
                if (DBUV && (drawn==1))
                {
                    // Only the first copy carries accident insurance. The label part writes two
                    // lines plus one empty line per UVInfo entry, matching the summary line, the
                    // header line and the per-entry lines of the value part. DBUV is true only
                    // after BuildDSME ran for a non-registration.
                    pdfw.WriteLine(11,"Unfallversicherung", drawn);
                    string auszug="", frei="";
                    pdfw.WriteLine(8, auszug, drawn);
                    for(int j=1;j<Unfallversicherung.Count+1;j++)
                        pdfw.WriteLine(8, frei, drawn);
                }
                pdfw.SetLineSpace(10, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "Angaben zur Einzugsstelle", drawn);
                pdfw.ResetLineSpace(drawn);
                pdfw.WriteLine(11, "Betriebsnummer", drawn);
                pdfw.WriteLine(11, "Name", drawn);
                // The right label column starts at x 300; its values start at x 410, y 750.
                pdfw.SetWritingCursor(300, 750, drawn);
                pdfw.WriteLine(11, "Erstellungsdatum", drawn);
                pdfw.WriteLine(11, "Sendedatum", drawn);
                pdfw.WriteLine(11, "Transaktionsnummer", drawn);
                // Birth data appear only if the last BuildDSME call set DBGB. The label block
                // starts at y 632, and the values use the same y.
                if (DBGB)
                {
                    pdfw.SetWritingCursor(300, 632, drawn);
                    pdfw.SetLineSpace(18, drawn);
                    pdfw.WriteLine(12, "Geburtsangaben", drawn);
                    pdfw.ResetLineSpace(drawn);
                    pdfw.WriteLine(11, "Geburtsname", drawn);
                    pdfw.WriteLine(11, "Geburtsort", drawn);
                    pdfw.WriteLine(11, "Geburtsdatum", drawn);
                    pdfw.WriteLine(11, "Geschlecht", drawn);
                    pdfw.SetLineSpace(10, drawn);
                    if (Geburtsvorsatz != "") { pdfw.WriteLine(9, "Vorsatz", drawn); }
                    if (Geburtszusatz != "") { pdfw.WriteLine(9, "Zusatz", drawn); }
                    pdfw.ResetLineSpace(drawn);
                    // A Geburtsland that is null or only spaces gets no row; the value part uses
                    // the same check.
                    if (Geburtsland != null && Geburtsland.Trim(' ') != "")
                    {
                        pdfw.WriteLine(11, "Geburtsland", drawn);
                    }
                }
                // The EU labels continue below the birth block when both are set, in the same
                // order as their values.
                if (DBEU)
                {
                    pdfw.WriteLine(11, "Geburtsland", drawn);
                    pdfw.WriteLine(11, "EU-Vers.nr.", drawn);
                }

                // The company values start at x 170, level with the labels at x 30.
                pdfw.SetWritingCursor(170, 735, drawn);
                pdfw.WriteLine(11, AbsenderLogischBN, drawn);
                pdfw.WriteLine(11, (bWest ? "West" : "Ost"), drawn);
                pdfw.WriteLine(11, FirmaName, drawn);
                pdfw.WriteLine(11, FirmaStrasse, drawn);
                pdfw.WriteLine(11, FirmaPlz + " " + FirmaOrt, drawn);

                // Two empty lines stand in for the gap and the section heading on the label side.
                pdfw.SetLineSpace(10, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.ResetLineSpace(drawn);
                // Empty numbers are shown as "(nicht angegeben)", so the row is never left out and
                // the alignment holds.
                if (Rentenversicherungsnummer != "") { pdfw.WriteLine(11, Rentenversicherungsnummer, drawn); } else { pdfw.WriteLine(11, "(nicht angegeben)", drawn); }
                if (Personalnummer != "") { pdfw.WriteLine(11, Personalnummer, drawn); } else { pdfw.WriteLine(11, "(nicht angegeben)", drawn); }
                pdfw.WriteLine(11, Nachname, drawn);
                pdfw.SetLineSpace(10, drawn);
                if (Titel != "") { pdfw.WriteLine(9, Titel, drawn); }
                if (Vorsatz != "") { pdfw.WriteLine(9, Vorsatz, drawn);  }
                if (Zusatz != "") { pdfw.WriteLine(9, Zusatz, drawn); }
                pdfw.ResetLineSpace(drawn);
                pdfw.WriteLine(11, Vorname, drawn);
                pdfw.WriteLine(11, Strasse, drawn);
                pdfw.WriteLine(11, Plz + " " + Ort, drawn);
                string staat = Staat;
                // An empty Staat is shown as 000 and looked up as such; an empty prefix would
                // match the first nationality entry.
                if (staat == "") staat = "000";
                pdfw.WriteLine(11, staat + " = " + GetStaatText(staat), drawn);
                pdfw.SetLineSpace(10, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.ResetLineSpace(drawn);
                // Prints the reason code followed by its text, e.g. "10 = " plus the first Grund
                // entry that begins with 10, minus its first three characters.
                pdfw.WriteLine(11, grund.ToString() + " = " + GetGrundText(grund), drawn);
                if (storno) {pdfw.WriteLine(11, "ja", drawn);}
                if (grund > 15)
                {
                    // Gleitzone 0 prints "(nicht angegeben)"; 1 and 2 print their meaning.
                    if (Gleitzone == 0) { pdfw.WriteLine(11, "(nicht angegeben)", drawn); }
                    else if (Gleitzone == 1) { pdfw.WriteLine(11, "1 = ständig", drawn); }
                    else if (Gleitzone == 2) { pdfw.WriteLine(11, "2 = wechselnd", drawn); }
                }
                pdfw.WriteLine(11, von.ToString("dd.MM.yyyy"), drawn);
                if (bis != new DateTime())
                {
                    pdfw.WriteLine(11, bis.ToString("dd.MM.yyyy"), drawn);
                }
                pdfw.WriteLine(11, pgs.ToString(), drawn);  // PGS
                pdfw.WriteLine(11, (bMehrfach ? "ja" : "nein"), drawn);
                pdfw.SetBold(true, drawn);
                pdfw.WriteLine(11, "", drawn);
                pdfw.SetBold(false, drawn);
                // Each of the four bgs characters is explained from its own table, in the order
                // KV, RV, AV, PV. Any other length gives four empty lines, so the rows below stay
                // aligned.
                if (bgs.Length == 4)
                {
                    pdfw.WriteLine(11, bgs[0].ToString() + " = " + GetBGSText(0, bgs[0]), drawn);
                    pdfw.WriteLine(11, bgs[1].ToString() + " = " + GetBGSText(1, bgs[1]), drawn);
                    pdfw.WriteLine(11, bgs[2].ToString() + " = " + GetBGSText(2, bgs[2]), drawn);
                    pdfw.WriteLine(11, bgs[3].ToString() + " = " + GetBGSText(3, bgs[3]), drawn);
                }
                else
                {
                    pdfw.WriteLine(11, "", drawn);
                    pdfw.WriteLine(11, "", drawn);
                    pdfw.WriteLine(11, "", drawn);
                    pdfw.WriteLine(11, "", drawn);
                }

                pdfw.SetBold(true, drawn);
                pdfw.WriteLine(11, "", drawn);
                pdfw.SetBold(false, drawn);

                // ttsc and ttsc_text are overwritten here on every copy and then restored, so the
                // branch below follows the caller's key.
                string ttscGemeldet = ttsc, ttscTextGemeldet = ttsc_text;
                ttsc = "722134512";
                ttsc_text = "72213 Buchhalter";
                ttsc = ttscGemeldet;
                ttsc_text = ttscTextGemeldet;
                // A five-digit key prints the stored text plus its fourth and fifth digits from
                // the old tables. A nine-digit key prints the first five digits plus digits six to
                // nine from the B1 to B4 tables, e.g. 714024612 prints 71402, then 4, 6, 1 and 2
                // with their texts.
                if (ttsc.Length == 5)
                {
                    // Alter 5 Ziffer Tätigkeitsschlüssel
                    pdfw.WriteLine(11, ttsc_text, drawn);
                    pdfw.WriteLine(11, ttsc.Substring(3, 1) + " = " + GetBText(false, 1, ttsc.Substring(3, 1)), drawn);
                    pdfw.WriteLine(11, ttsc.Substring(4, 1) + " = " + GetBText(false, 2, ttsc.Substring(4, 1)), drawn);
                }
                else if (ttsc.Length == 9)
                {
                    // Neue 9 Ziffer Tätigkeitsschlüssel
                    pdfw.WriteLine(11, ttsc.Substring(0, 5), drawn);
                    pdfw.WriteLine(11, ttsc.Substring(5, 1) + " = " + GetBText(true, 1, ttsc.Substring(5, 1)), drawn);
                    pdfw.WriteLine(11, ttsc.Substring(6, 1) + " = " + GetBText(true, 2, ttsc.Substring(6, 1)), drawn);
                    pdfw.WriteLine(11, ttsc.Substring(7, 1) + " = " + GetBText(true, 3, ttsc.Substring(7, 1)), drawn);
                    pdfw.WriteLine(11, ttsc.Substring(8, 1) + " = " + GetBText(true, 4, ttsc.Substring(8, 1)), drawn);
                }
                else
                {
                    pdfw.WriteLine(11, "", drawn);
                    pdfw.WriteLine(11, "", drawn);
                    pdfw.WriteLine(11, "", drawn);
                }

                // The empty line faces the "Beitragspflichtiges" label, and the amount faces
                // "Bruttoarbeitsentgelt".
                if (grund > 15)
                {
                    pdfw.WriteLine(11, "", drawn);
                    pdfw.WriteLine(11, entgelt.ToString() + " Euro", drawn);
                }
                // A char's ToString is never empty, so only a space counts as not given here.
                if (Status.ToString() != "" && Status.ToString() != " ")
                {
                    pdfw.WriteLine(11, Status.ToString() + " = " + GetStatusText(Status), drawn);
                }
                else
                {
                    pdfw.WriteLine(11, "(nicht angegeben)", drawn);
                }
                if (DBUV && (drawn == 1))
                {
                    pdfw.WriteLine(11, "Betriebsnr UV-Träger: " + UnfallVersBN + ", Mitgliedsnummer UV: " + UnfallVersNr, drawn);
                    pdfw.WriteLine(8, "BN Gefahrtarifstelle / GTS / UV-beitragspfl. Arbeitsentgelt / Geleistete Arbeitsstunden", drawn);
                    // Entgelt is divided by 100 without the +50 used in DBUV, and Stunden is
                    // printed as stored.
                    for(int i=0;i<Unfallversicherung.Count;i++)
                        pdfw.WriteLine(8, Unfallversicherung[i].BNGefahrtarifstelle + " / " + Unfallversicherung[i].Gefahrtarifstelle + " / " + (Unfallversicherung[i].Entgelt / 100) + " / " + Unfallversicherung[i].Stunden, drawn);
                }

                // Angaben zur Einzugsstelle
                pdfw.SetLineSpace(10, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.ResetLineSpace(drawn);
                // Receiver number and name of the collecting office, facing the two labels of the
                // Einzugsstelle block.
                pdfw.WriteLine(11, kkasse, drawn);
                pdfw.WriteLine(11, kkasseName, drawn);
                pdfw.SetWritingCursor(410, 750, drawn);
                // Creation and send date: the certificate is printed right after the sending.
                pdfw.WriteLine(11, DateTime.Now.ToShortDateString(), drawn);
                pdfw.WriteLine(11, DateTime.Now.ToShortDateString(), drawn);
                // The file sequence number is shown as the transaction number.
                pdfw.WriteLine(11, Dateifolgenummer.ToString(), drawn);

                // A single empty line at spacing 18 faces the "Geburtsangaben" heading of the
                // label side.
                pdfw.SetWritingCursor(410, 632, drawn);
                pdfw.SetLineSpace(18, drawn);
                pdfw.WriteLine(12, "", drawn);
                pdfw.ResetLineSpace(drawn);
                if (DBGB)
                {
                    pdfw.WriteLine(11, Geburtsname, drawn);
                    pdfw.WriteLine(11, Geburtsort, drawn);
                    pdfw.WriteLine(11, Geburtsdatum.ToString("dd.MM.yyyy"), drawn);
                    // Only M and W are translated; any other character, including the default
                    // space, prints "(nicht angegeben)".
                    if (Geschlecht.ToString() == "M")
                    {
                        pdfw.WriteLine(11, "männlich", drawn);
                    }
                    else if (Geschlecht.ToString() == "W")
                    {
                        pdfw.WriteLine(11, "weiblich", drawn);
                    }
                    else
                    {
                        pdfw.WriteLine(11, "(nicht angegeben)", drawn);
                    }
                    pdfw.SetLineSpace(10, drawn);
                    if (Geburtsvorsatz != "") { pdfw.WriteLine(9, Geburtsvorsatz, drawn); }
                    if (Geburtszusatz != "") { pdfw.WriteLine(9, Geburtszusatz, drawn); }
                    pdfw.ResetLineSpace(drawn);
                    if (Geburtsland != null && Geburtsland.Trim(' ') != "")
                    {
                        // Birth country code followed by its name from the nationality list.
                        pdfw.WriteLine(11, Geburtsland.ToString() + " = " + GetStaatText(Geburtsland), drawn);
                    }
                }
                // The EU values Geburtsland and EUVersNr face their two labels.
                if (DBEU)
                {
                    pdfw.WriteLine(11, Geburtsland, drawn);
                    pdfw.WriteLine(11, EUVersNr, drawn);
                }
            }

            // CreatePDF returns the finished document as a string.
            return pdfw.CreatePDF();
        }
        #endregion

        #region Funktionen die der PDF Aufbereitung dienen
        /// <summary>
        /// Generiert einen Grundlagentext, in welchem der Meldegrund verständlich repräsentiert wird.
        /// </summary>
        public static string GetGrundText(int grund)
        {
            // Returns the first Grund entry whose text begins with the code's digits, minus its
            // first three characters. A shorter code can match a longer one, e.g. 1 matches an
            // entry starting with 10. Any exception gives an empty string.
            try
            {
                foreach (string tmp in ProgrammTexte.Grund())
                {
                    if (tmp.StartsWith(grund.ToString()))
                    {
                        return tmp.Substring(3);
                    }
                }
            }
            catch
            {
            }
            return "";
        }
        /// <summary>
        /// Generiert einen Grundlagentext, in welchem der Meldegrund des Beitragsgruppenschlüsselschlüssels
        /// verständlich repräsentiert wird
        /// </summary>
        public static string GetBGSText(int svzweig, char beitragsgruppe)
        {
            // svzweig 0 to 3 pick the KV, RV, AV or PV table. Any other value leaves the text
            // empty, so the split yields one empty line and the result is empty.
            string text = "";
            if (svzweig == 0) { text = ProgrammTexte.GruppenKV(); }
            else if (svzweig == 1) { text = ProgrammTexte.GruppenRV(); }
            else if (svzweig == 2) { text = ProgrammTexte.GruppenAV(); }
            else if (svzweig == 3) { text = ProgrammTexte.GruppenPV(); }
            // The tables are newline-separated lines; the first line starting with the group
            // character wins and loses its first three characters.
            string[] foo = text.Split('\n');
            foreach (string f in foo)
            {
                if (f.StartsWith(beitragsgruppe.ToString()))
                {
                    return f.Substring(3);
                }
            }
            return "";
        }
        /// <summary>
        /// Liefert den Statustext
        /// </summary>
        public static string GetStatusText(char status)
        {
            try
            {
                // A space is treated as status 0. Any other character must be a digit that indexes
                // the Status array; anything else ends in the catch and returns an empty string.
                if (status == ' ') { status = '0'; }
                int index = Int32.Parse(status.ToString());
                return ProgrammTexte.Status()[index];
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Looks up a nationality code by prefix and drops the first four characters of the
        /// matching entry; an exception gives an empty string.
        /// </summary>
        public static string GetStaatText(string staat)
        {
            try
            {
                foreach (string tmp in ProgrammTexte.Nationalitaet())
                {
                    if (tmp.StartsWith(staat))
                    {
                        return tmp.Substring(4);
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        public static string GetBText(bool neu, int gruppe, string nummer)
        {
            // neu selects the four new B tables, otherwise only old B1 and B2 exist, and any other
            // group leaves this array empty. Matching entries lose two leading characters; no
            // match or an exception returns "sonstiges".
            string[] str = { };
            if (neu)
            {
                if (gruppe == 1) { str = ProgrammTexte.B1Schule(); }
                else if (gruppe == 2) { str = ProgrammTexte.B2Ausbildung(); }
                else if (gruppe == 3) { str = ProgrammTexte.B3Leiharbeit(); }
                else if (gruppe == 4) { str = ProgrammTexte.B4Vertrag(); }
            }
            else
            {
                if (gruppe == 1) { str = ProgrammTexte.B1Alt(); }
                else if (gruppe == 2) { str = ProgrammTexte.B2Alt(); }
            }
            try
            {
                foreach (string tmp in str)
                {
                    if (tmp.StartsWith(nummer)) { return tmp.Substring(2); }
                }
            }
            catch
            {
            }
            return "sonstiges";
        }
        #endregion
    }
}
