using System.Runtime.Serialization;

namespace SyroZa
{
	/// <summary>
	/// Bankverbindungsklasse. Nicht gesondert gespeichert in BfA-Dateien, aber gesondert serialisiert.
    /// EN: Bankingdataclass. Not separately saved in BFA-files but serialized.
    /// </summary>
    [System.Serializable]
	public class Bank : System.Runtime.Serialization.ISerializable
	{
		/// <summary>
        /// EN: Inner field url: Name of the Bank; DE: Innere Variable für URL: Name der Bank; 
        /// </summary>
        public string institute;

        /// <summary>
        /// EN: Inner field url: Bankcode; DE: Innere Variable für URL: Bankleitzahl; 
        /// </summary>
        public string bankcode;

        /// <summary>
        /// EN: Inner field url: Account; DE: Innere Variable für URL: Konto; 
        /// </summary>
        public string account;

        /// <summary>
        /// EN: Inner field url: Holder; DE: Innere Variable für URL: Inhaber; 
        /// </summary>
        public string holder;

        /// <summary>
        /// EN: Inner field url: Reason; DE: Innere Variable für URL: Verwendungszweck; 
        /// </summary>
        public string reason;

        /// <summary>
        /// EN: Inner field url: Bank-ID; DE: Innere Variable für URL: Bank-Identifier; 
        /// </summary>
        public string bic;

        /// <summary>
        /// EN: Inner field url: IBAN; DE: Innere Variable für URL: Iban; 
        /// </summary>
        public string iban;

        /// <summary>
        /// EN: Inner field url: active; DE: Innere Variable für URL: aktiv
        /// </summary>
        public bool active; // 25-1-12 added to allow selection. It is initialized with true in method clear below.

        public Bank()
		{
	    	clear();
		}// Konstruktor
        /// <summary>
        /// Class constructor
        /// </summary>
        public Bank(Bank a)
        {
            institute = a.institute;
            bankcode = a.bankcode;
            account = a.account;
            holder = a.holder;
            reason = a.reason;
            bic = a.bic;
            iban = a.iban;
            active = a.active;
        }// Konstruktor

        /// <summary>
        /// Method: Clears all data
        /// </summary>
        public virtual void clear()
        {
            institute = "";
            bankcode = "";
            account = "";
            holder = "";
            reason = "";
            bic = "";
            iban = "";
            active = true;
        }// Methode clear()

	    /// <summary>
        /// Deserialization
        /// </summary>
        public Bank(System.Runtime.Serialization.SerializationInfo s, System.Runtime.Serialization.StreamingContext c)
		{
            // Versions above 2 are refused; version 1 streams have no bic or iban.
            byte version = s.GetByte("version");
            if (version > 2)
                throw new System.Exception("Bank.Bank : Versionsfehler. Datei ist mit einer neueren Programmversion bearbeitet worden. Bitte Update durchführen.");

			// Null strings are mapped to empty so later code can use every field without a null
			// check.
			institute = s.GetString("institute");
            if (institute == null) institute = "";
			bankcode = s.GetString("bankcode");
            if (bankcode == null) bankcode = "";
			account = s.GetString("account");
            if (account == null) account = "";
			holder = s.GetString("holder");
            if (holder == null) holder = "";
			reason = s.GetString("reason");
            if (reason == null) reason = "";
            // active is read unconditionally, so every accepted stream version must contain it.
            active = s.GetBoolean("active");
            if (version >= 2)
            {
                bic = s.GetString("bic");
                if (bic == null)
                    bic = "";
                iban = s.GetString("iban");
                if (iban == null)
                    iban = "";
            }
            else
            {
                bic = "";             
                iban = "";
            }
		}// Konstruktor

        /// <summary>
        /// Serialization
        /// </summary>
        public void GetObjectData(SerializationInfo s, StreamingContext c)
		{
            // Always writes version 2 and all fields, matching the version-2 branch of the reader.
            byte version = 2;
            s.AddValue("version", version);
            s.AddValue("institute", institute);
			s.AddValue("bankcode", bankcode);
			s.AddValue("account", account);
			s.AddValue("holder", holder);
			s.AddValue("reason", reason);
            s.AddValue("active", active);
            s.AddValue("bic", bic);
            s.AddValue("iban", iban);
        }// Serialisierung
	}// Klasse Bank
}// Namespace Syroza
