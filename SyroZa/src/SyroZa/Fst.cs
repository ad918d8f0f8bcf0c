/*
 * Holds a set of settings and stores them through versioned custom serialization: addresses, bank,
 * paths, church-tax values, state, access data and certificate path. The numeric values of the
 * Bundesland enum index the two-letter codes of bundeslandElstername. setBundesland and
 * getBundesland convert to and from a second numbering, 1 to 16 in alphabetical order.
 * GetObjectData always writes version actVer with every field. The deserialization constructor
 * reads fields added later only when the stored version is high enough, so older files still load.
 */
using System;
using System.Collections;
using RenverioPap;
using System.Runtime.Serialization;

namespace SyroZa
{
	[Serializable()]
	public class Fst : Target, ISerializable
	{
		public enum Zeitraum {Monat,Quartal,Jahr};
		/// <summary>
		/// Values 0 to 16 index the code table in bundeslandElstername, e.g. Hessen = 6 gives HE.
		/// The names in the second group are aliases sharing existing numbers, so they add no
		/// states and switches match them through the original names.
		/// </summary>
		public enum Bundesland { Unbekannt = 0, BadenWuerttemberg = 8, Bayern = 9, Berlin = 11, Brandenburg = 12, Bremen = 4, Hamburg = 2, Hessen = 6, MecklenburgVorpommern = 13, Niedersachsen = 3, NordrheinWestfalen = 5, RheinlandPfalz = 7, Saarland = 10, Sachsen = 14, SachsenAnhalt = 15, SchleswigHolstein = 1, Thueringen = 16,
			Nochkirchensteuer = 17,
			// Names that Renverio.exe uses for the same values.
			keine = Unbekannt, HE = Hessen, BB = Brandenburg, SN = Sachsen, sachsen = Sachsen,
			MecklenburgVorpommen = MecklenburgVorpommern, Schleswig_Holstein = SchleswigHolstein }

		/// <summary>
		/// The version GetObjectData writes; the deserialization constructor rejects any stored
		/// version above it, so a new field needs a higher value and must be read only from that
		/// version on.
		/// </summary>
		private const byte actVer = 8;

		public	string listname;
	    public  string passwort;
        public  string ftpName;
		
        public  Anschrift ma;

	    public  Anschrift ber;
	    public  Anschrift fa;
		public	string bnr="";
	    public  string stnr;
		public	string fanr;
		public	bool lstja=false;
		public  string zugangsBnr;



        public  Bank bank;
		
        public string kennwort;
		public string benutzername;

		public	string pfadDta;
		public	string pfadExport;
		public	string pfadSichern;
		public	string pfadImport;
		public	string urlMeldung;
		public	string urlBank;

		public	Zeitraum zeitraum;

		public	bool svvormonat=false;

        public  bool kklisteEinzelseite;

		public	int umlagestufe=1;
		/// <summary>
		/// The default 900 equals what kistregelFuer returns for states other than
		/// Baden-Württemberg and Bayern.
		/// </summary>
		public	int kistregel=900;
		public	int kistpausch=700;
		public	int kistrk=5000;

        public long kifb { get { return 580800; } }
        /// <summary>
        /// Church tax rate of a Bundesland in hundredths of a percent: 8 % in Baden-Württemberg and
        /// Bayern, 9 % elsewhere.
        /// </summary>
        public static int kistregelFuer(Bundesland land)
        {
            return land == Bundesland.BadenWuerttemberg || land == Bundesland.Bayern ? 800 : 900;
        }
        /// <summary>
        /// Converts the alphabetical number 1 to 16 into the enum and only returns it, without
        /// changing the bundesland field. setBundesland(7) gives Hessen, whose enum value is 6; any
        /// other number gives Unbekannt.
        /// </summary>
        public Bundesland setBundesland(int nr)
        {
            Bundesland b = Bundesland.Unbekannt;
            switch (nr)
            {
                case 1: b = Bundesland.BadenWuerttemberg; break;
                case 2: b = Bundesland.Bayern; break;
                case 3: b = Bundesland.Berlin; break;
                case 4: b = Bundesland.Brandenburg; break;
                case 5: b = Bundesland.Bremen; break;
                case 6: b = Bundesland.Hamburg; break;
                case 7: b = Bundesland.Hessen; break;
                case 8: b = Bundesland.MecklenburgVorpommern; break;
                case 9: b = Bundesland.Niedersachsen; break;
                case 10: b = Bundesland.NordrheinWestfalen; break;
                case 11: b = Bundesland.RheinlandPfalz; break;
                case 12: b = Bundesland.Saarland; break;
                case 13: b = Bundesland.Sachsen; break;
                case 14: b = Bundesland.SachsenAnhalt; break;
                case 15: b = Bundesland.SchleswigHolstein; break;
                case 16: b = Bundesland.Thueringen; break;
                default: b = Bundesland.Unbekannt; break;
            }
            return b;
        }
        /// <summary>
        /// Inverse of setBundesland, so Hessen gives 7. Unbekannt, Nochkirchensteuer and any value
        /// outside the sixteen states give 0.
        /// </summary>
        public int getBundesland(Bundesland land)
		{
            int ret;
            switch (land)
			{
                case Bundesland.BadenWuerttemberg: ret = 1; break;
                case Bundesland.Bayern: ret = 2; break;
                case Bundesland.Berlin: ret = 3; break;
                case Bundesland.Brandenburg: ret = 4; break;
                case Bundesland.Bremen: ret = 5; break;
                case Bundesland.Hamburg: ret = 6; break;
                case Bundesland.Hessen: ret = 7; break;
                case Bundesland.MecklenburgVorpommern: ret = 8; break;
                case Bundesland.Niedersachsen: ret = 9; break;
                case Bundesland.NordrheinWestfalen: ret = 10; break;
                case Bundesland.RheinlandPfalz: ret = 11; break;
                case Bundesland.Saarland: ret = 12; break;
                case Bundesland.Sachsen: ret = 13; break;
                case Bundesland.SachsenAnhalt: ret = 14; break;
                case Bundesland.SchleswigHolstein: ret = 15; break;
                case Bundesland.Thueringen: ret = 16; break;
                default: ret = 0; break;
            }
			

			return ret;
		}
        /// <summary>
        /// From 2011 on, or when cert is set, the state stored in a decides, and land counts only
        /// when a has none (value 0); before that only land counts. E.g. land Sachsen with a in
        /// Bayern gives false for 2012 but true for 2010.
        /// </summary>
        public bool isSachsen(Bundesland land, An a, bool cert)
        {
            if ((a.jahr >= 2011) | cert)  //Neu für 2011
            {
                if (((land == Bundesland.Sachsen) && (a.bundesland == 0)) || a.bundesland == Bundesland.Sachsen)
                {
                    return true;
                } 
            }
            else
            {
                if (land == Bundesland.Sachsen)
                {
                    return true;
                }
            }
            return false;
        }
        public bool zahlungKK=true;
        public bool zahlungFA=true;

        public Bundesland bundesland;

        public string uvBnr;
        public string uvTarif;
        public string uvMitglied;

        public string pfxpfad;
        public string pfxpasswort;

		/// <summary>
		/// ma, ber and bank are created here, while fa is left unset until deserialization fills
		/// it.
		/// </summary>
		public Fst(Target parent)
		{
			this.parent = parent;
            ma = new Anschrift();
            ber = new Anschrift();

            bank = new Bank();

		}

        /// <summary>
        /// Two-letter code for the bundesland field: the enum's numeric value picks the table
        /// entry, and 0 gives ??.
        /// </summary>
        public string bundeslandElstername
        {
            get
            {
              string[] mapping={"??","SH","HH","NI","HB","NW","HE","RP","BW","BY","SL","BE","BB","MV","SN","ST","TH" }  ;
              return mapping[(int)bundesland];
            }
        }

        [Serializable]
        public struct Versandarchivkkassen { public string bnr; public int monat; public long summe; public DateTime dt; };
        /// <summary>
        /// GetObjectData does not write this list, so after deserialization it is the empty list
        /// from this initializer; the same holds for kk.
        /// </summary>
        public ArrayList kkArchiv = new ArrayList();

		public Versandarchivkkassen kk;

        public int ktr = 3;	    

		public override void enroll(Command command)
		{
		}
        #region serialisierung
        /// <summary>
        /// Reads the same names GetObjectData writes. Entries read without a version check must
        /// exist in every stored version, since GetString and GetValue throw on a missing name;
        /// later fields are read only from the version that added them.
        /// </summary>
        public Fst(SerializationInfo i, StreamingContext c)
        {
            int version = i.GetInt32("version");
            if (version > SyroZa.Fst.actVer) throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
            listname = i.GetString("listname");
            if (version >= 4) passwort = i.GetString("passwort");
            else passwort = null;
            // The new instance only supplies the type to GetValue and is replaced by the stored
            // object; ber, bank and fa follow the same pattern.
            ma = new Anschrift();
            ma = (Anschrift)i.GetValue("ma", ma.GetType());
            ber = new Anschrift();
            ber = (Anschrift)i.GetValue("ber", ber.GetType());

            bank = new Bank();
            bank = (Bank)i.GetValue("bank", bank.GetType());

            umlagestufe = i.GetInt32("umlagestufe");
            kistregel = i.GetInt32("kistregel");
            kistpausch = i.GetInt32("kistpausch");
            kistrk = i.GetInt32("kistrk");
            lstja = i.GetBoolean("lstja");
            zahlungKK = i.GetBoolean("zahlungKK");
            zahlungFA = i.GetBoolean("zahlungFA");
            pfadDta = i.GetString("pfadDta");
            pfadExport = i.GetString("pfadExport");
            pfadSichern = i.GetString("pfadSichern");
            pfadImport = i.GetString("pfadImport");
            urlMeldung = i.GetString("urlMeldung");
            urlBank = i.GetString("urlBank");
            zeitraum = (Zeitraum)i.GetInt32("zeitraum");
            bnr = i.GetString("bnr");
            // Keeps bnr non-null, as its field initializer does.
            if (bnr == null) bnr = "";
            kennwort = i.GetString("kennwort");
            benutzername = i.GetString("benutzername");
            stnr = i.GetString("stnr");
            fanr=i.GetString("fanr");
            // Version 0 and 1 files stored the alphabetical number. Only four of its values carry
            // over, each giving what setBundesland would, and every other number becomes
            // Unbekannt; later versions store the enum value itself.
            if (version <= 1)
            {
                int s = i.GetInt32("bundesland");
                switch (s)
                {
                    case 9: bundesland = Bundesland.Niedersachsen; break;
                    case 10: bundesland = Bundesland.NordrheinWestfalen; break;
                    case 13: bundesland = Bundesland.Sachsen; break;
                    case 15: bundesland = Bundesland.SchleswigHolstein; break;
                    default: bundesland = Bundesland.Unbekannt; break;
                }
            }
            else
            {
                bundesland = (Bundesland)i.GetInt32("bundesland");
            }
            ktr = i.GetInt32("ktr");
            fa = new Anschrift(); 
            fa = (Anschrift)i.GetValue("fa", fa.GetType());


            ftpName = i.GetString("ftpName");
            svvormonat = i.GetBoolean("svvormonat");
            // Version 0 files lack kklisteEinzelseite and get true.
            if (version > 0)
            {
                kklisteEinzelseite = i.GetBoolean("kklisteEinzelseite");
            }
            else
                kklisteEinzelseite=true;

            // zugangsBnr stays null below version 5, as uvBnr, uvTarif and uvMitglied do below
            // version 7.
            if (version >= 5)
                zugangsBnr = i.GetString("zugangsBnr");
            if (version >= 7)
            {
                uvBnr = i.GetString("uvBnr");
                uvTarif = i.GetString("uvTarif");
                uvMitglied = i.GetString("uvMitglied");

            }

            if (version >= 8)
            {
                // If a version 8 file lacks the pfx entries, both are set to empty strings instead
                // of failing the load.
                try
                {
                pfxpfad = i.GetString("pfxpfad");
                pfxpasswort = i.GetString("pfxpasswort");
                }
                catch
                {
                    pfxpfad="";
                    pfxpasswort="";

                }
                




            }

        }



        #endregion
        /// <summary>
        /// Always writes actVer and every field, including those the constructor reads only from
        /// later versions, so a file written here takes every version branch when read back.
        /// zeitraum and bundesland are added as enums and read back with GetInt32.
        /// </summary>
        public void GetObjectData(SerializationInfo i, StreamingContext context)
        {
            int version = actVer;
            i.AddValue("version", version);
            i.AddValue("listname", listname);
            i.AddValue("passwort", passwort);
            i.AddValue("ma", ma);
            i.AddValue("ber", ber);
            i.AddValue("fa", fa);
            i.AddValue("bank", bank);
            i.AddValue("umlagestufe", umlagestufe);
            i.AddValue("kistregel", kistregel);
            i.AddValue("kistpausch", kistpausch);
            i.AddValue("kistrk", kistrk);
            i.AddValue("lstja", lstja);
            i.AddValue("zahlungKK", zahlungKK);
            i.AddValue("zahlungFA", zahlungFA);
            i.AddValue("pfadDta", pfadDta);
            i.AddValue("pfadExport", pfadExport);
            i.AddValue("pfadSichern", pfadSichern);
            i.AddValue("pfadImport", pfadImport);
            i.AddValue("urlMeldung", urlMeldung);
            i.AddValue("urlBank", urlBank);
            i.AddValue("zeitraum", zeitraum);
            i.AddValue("bnr", bnr);
            i.AddValue("kennwort", kennwort);
            i.AddValue("benutzername", benutzername);
            i.AddValue("stnr", stnr);
            i.AddValue("fanr", fanr);

            i.AddValue("bundesland", bundesland);
            i.AddValue("ktr", ktr);
            i.AddValue("ftpName", ftpName);
            i.AddValue("svvormonat", svvormonat);
            i.AddValue("kklisteEinzelseite", kklisteEinzelseite);
            i.AddValue("zugangsBnr", zugangsBnr);
            i.AddValue("uvBnr", uvBnr);
            i.AddValue("uvTarif", uvTarif);
            i.AddValue("uvMitglied", uvMitglied);


            i.AddValue("pfxpfad", pfxpfad);
            i.AddValue("pfxpasswort", pfxpasswort);

            
        }
    }




}
