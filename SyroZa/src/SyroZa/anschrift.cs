using System;
using System.Runtime.Serialization;

namespace SyroZa
{
	/// <summary>
    /// EN: Class for loading address data; DE: Klasse für das Laden von Adressdaten; 
	/// </summary>
	[Serializable]
	public class Anschrift : ISerializable
	{
        // Stammdaten-Daten
        /// <summary>
        /// EN: Inner field url: Name; DE: Innere Variable für URL: Name; 
        /// </summary>
        public string an;
        /// <summary>
        /// EN: Inner field url: Titel für Serienbrief; DE: Innere Variable für URL: Titel für den Serienbrief; 
        /// </summary>
        public string titel;             // Titel für den Serienbrief
        /// <summary>
        /// EN: Inner field url: Vorname; DE: Innere Variable für URL: Vorname; 
        /// </summary>
        public string vorname;
        /// <summary>
        /// EN: Inner field url: Vorsatz; DE: Innere Variable für URL: Vorsatz für den Serienbrief; 
        /// </summary>
        public string vorsatz;           // bisher: Anrede in den Serienbrief
        /// <summary>
        /// EN: Inner field url: Zusatz; DE: Innere Variable für Zusatz; 
        /// </summary>
        public string zusatz;            // Zusatz für den Serienbrief
        /// <summary>
        /// EN: Inner field url: Name 1; DE: Innere Variable für Name 1; 
        /// </summary>
        public string name1;
        /// <summary>
        /// EN: Inner field url: Name 2; DE: Innere Variable für Name 2; 
        /// </summary>
        public string name2;
        /// <summary>
        /// EN: Inner field url: Name 3; DE: Innere Variable für Name 3; 
        /// </summary>
        public string name3;
        /// <summary>
        /// EN: Inner field url: Straße; DE: Innere Variable für Straße; 
        /// </summary>
        public string strasse;
        /// <summary>
        /// EN: Inner field url: Adresszusatz; DE: Innere Variable für Adresszusatz; 
        /// </summary>
        public string adresszusatz;
        /// <summary>
        /// EN: Inner field url: PLZ; DE: Innere Variable für PLZ; 
        /// </summary>
        public string plz;
        /// <summary>
        /// EN: Inner field url: Ort; DE: Innere Variable für Ort; 
        /// </summary>
        public string ort;
        /// <summary>
        /// EN: Inner field url: Land; DE: Innere Variable für Land; 
        /// </summary>
        public string land;
        /// <summary>
        /// EN: Inner field url: Email; DE: Innere Variable für URL: Email; 
        /// </summary>
        public string email;
        /// <summary>
        /// EN: Inner field url: Telefon; DE: Innere Variable für URL: Telefon; 
        /// </summary>
        public string telefon;
        /// <summary>
        /// EN: Inner field url: Fax; DE: Innere Variable für URL: Fax; 
        /// </summary>
        public string fax;          
        /// <summary>
        /// EN: Inner field url: Männlich; DE: Innere Variable für URL: Männlich; 
        /// </summary>
        public bool maennlich;      // simples Ja-Nein-Feld

        /// <summary>
        /// EN: Constructor: ; DE: Constructor für URL:
        /// </summary>
        public Anschrift()
		{
			// Every field starts from the defaults in clear, so maennlich is true and every string
			// is empty rather than null.
			clear();
		}
        /// <summary>
        /// EN: Constructor: Copies one address to another; DE: Konstruktor: Kopiert eine Adresse in die andere
        /// </summary>
        /// <param name="a">EN:  : origin; DE: Ursprung</param>
		public Anschrift(Anschrift a)
		{
            an = a.an;
            titel = a.titel;
			vorname = a.vorname;
			vorsatz = a.vorsatz;
			zusatz = a.zusatz;
			name1 = a.name1;    
			name2 = a.name2;
			name3 = a.name3; 
			strasse = a.strasse;
			adresszusatz = a.adresszusatz;
			plz = a.plz;
			ort = a.ort;
			land = a.land;
			email = a.email;
			telefon = a.telefon;
			fax = a.fax;
            maennlich = a.maennlich;
		}
        /// <summary>
        /// EN: Clears all data. ; DE: Löscht alle Daten
        /// </summary>
        public virtual void clear()
        {
            an = "";
            vorname = "";
            name1 = "";
            name2 = "";         
            name3 = "";
            strasse = "";
            adresszusatz = "";
            plz = "";
            ort = "";
            land = "";
            titel = "";
            vorsatz = "";
            zusatz = "";
            email = "";
            telefon = "";
            fax = "";
            maennlich = true;
        }// clear
        /// <summary>
        /// .Net - DeSerialization
        /// </summary>
        public Anschrift(SerializationInfo s, StreamingContext c)
        {
            // Accepts stream versions 0 to 2; anything newer is rejected so that fields written by
            // a later build are not lost silently.
            byte version = s.GetByte("version");
            if (version > 2)
                throw new System.Exception("Anschrift.Anschrift : Versionsfehler. Datei ist mit einer neueren Programmversion bearbeitet worden. Bitte Update durchführen.");
 
            clear();
            an = s.GetString("an");
            titel = s.GetString("titel");
			vorname = s.GetString("vorname");
			vorsatz = s.GetString("vorsatz");
            // Version 0 streams have no zusatz entry, so it stays empty for them.
            if(version>=1)
			    zusatz = s.GetString("zusatz");
			name1 = s.GetString("name1");    
			name2 = s.GetString("name2");
			name3 = s.GetString("name3"); 
			strasse = s.GetString("strasse");
            plz = s.GetString("plz");
            ort = s.GetString("ort");
            land = s.GetString("land");
           // email exists only from version 2 on; older streams leave it empty.
           if (version >= 2)
            {
                email = s.GetString("email");
            }
            // These three entries may be absent in old streams, where GetString throws. If
            // adresszusatz itself is missing, telefon and fax stay empty too; if only telefon or
            // fax is missing, the values already read are kept.
            try
			{
                adresszusatz = s.GetString("adresszusatz");
                telefon = s.GetString("telefon");          
                fax = s.GetString("fax");
            }
            catch
            {
                adresszusatz = "";
			}
            // maennlich may be absent; the field then keeps true, the default set by clear at the
            // start of this constructor.
            try
            {
                maennlich = s.GetBoolean("maennlich");
            }
            catch
            {
                // don't do anything. Simply leave old value. maennlich is initialized to true which is default value.
            }
		}// DeSerialization
        /// <summary>
        /// .Net - Serialization
        /// </summary>
        public void GetObjectData(SerializationInfo s, StreamingContext c)
        {
            // Always writes version 2 with every field, so the reader above must stay compatible
            // with whatever this method writes.
            byte version = 2;
            s.AddValue("version", version);
            s.AddValue("an", an);
            s.AddValue("titel", titel);
			s.AddValue("vorname", vorname);
			s.AddValue("vorsatz", vorsatz);
			s.AddValue("zusatz", zusatz);
			s.AddValue("name1", name1);    
			s.AddValue("name2", name2);
			s.AddValue("name3", name3); 
			s.AddValue("strasse", strasse);
			s.AddValue("adresszusatz", adresszusatz);
			s.AddValue("telefon", telefon);
			s.AddValue("fax", fax);
			s.AddValue("plz", plz);
			s.AddValue("ort", ort);
            s.AddValue("land", land);
            s.AddValue("email", email);
            s.AddValue("maennlich", maennlich);
        }// Serialization
    }// class Anschrift
}// namespace SyroZa
