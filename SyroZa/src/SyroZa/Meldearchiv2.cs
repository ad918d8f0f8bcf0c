using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib;
using System.IO;
using System.Security.Cryptography.X509Certificates;
namespace SyroZa
{
    using System.Runtime.Serialization;
    /// <summary>
    /// Target subclass with custom ISerializable handling; the parent field it sets is cast to
    /// Renverio throughout, so any other parent type makes most methods throw.
    /// </summary>
    [Serializable]
    public class Meldearchiv2 : Target, ISerializable
    {
        /// <summary>
        /// One shared list for every person; GetMeldungen(key) filters it by Meldung.key in
        /// insertion order, and GetSorted sorts a copy, never the list itself.
        /// </summary>
        List<Meldung> meldungen;//Alle gemeldeten Meldungen.
        /// <summary>
        /// Parallel to keys: zeitraum[i] holds the day data for keys[i], so every place that adds
        /// to one list (MonatAbschliessen, ManuelleMeldungHinzufuegen, RekonstruiereMeldearchiv)
        /// adds to the other in the same step.
        /// </summary>
        List<Zeitraum> zeitraum;//Die gemeldeten Zeiträume.
        /// <summary>
        /// Looked up by linear scan; a key is appended only after keys.Contains has returned false,
        /// which keeps each key once and keeps its index equal to the index of its Zeitraum.
        /// </summary>
        List<string> keys;//Equivalent zu Zeitraum
        /// <summary>
        /// Grows only after a successful VersendeBeitragsnachweis; GetBeitragsnachweise renders it
        /// as a table.
        /// </summary>
        List<Beitragsnachweis> beitragsnachweise;
        /// <summary>
        /// Per DateiannahmestelleBN, the last file sequence number used for a Meldung; the next
        /// number is this value plus one, and a missing entry means the next number is 1.
        /// </summary>
        Dictionary<string, int> Dateizaehler_AGDEU;
        /// <summary>
        /// Same scheme as the AGDEU counter, keyed by EmpfaengerBNRZ and advanced only after a
        /// contribution statement was saved.
        /// </summary>
        Dictionary<string, int> Dateizaehler_BWNAC;
        /// <summary>
        /// Starts with empty collections; later methods still guard the counters and the
        /// Beitragsnachweis list against null before using them.
        /// </summary>
        public Meldearchiv2(Target parent)
        {
            this.parent = parent;
            meldungen = new List<Meldung>();
            zeitraum = new List<Zeitraum>();
            keys = new List<string>();
            beitragsnachweise = new List<Beitragsnachweis>();
            Dateizaehler_AGDEU = new Dictionary<string, int>();
            Dateizaehler_BWNAC = new Dictionary<string, int>();
        }
        /// <summary>
        /// Empty override: commands sent to this target have no effect.
        /// </summary>
        public override void enroll(Command command)
        {

        }
        #region Serializable Überschreibungen
        /// <summary>
        /// Deserialization constructor. Order matters: the stored Meldungen are held in a local
        /// list while meldungen and zeitraum start empty, the months are replayed to rebuild the
        /// Zeitraum for every key, and only then is the stored list put back, so every Meldung
        /// produced during the replay is dropped.
        /// </summary>
        public Meldearchiv2(SerializationInfo i, StreamingContext c)
        {
            try
            {
                // The streaming context must carry the Renverio; a different object makes the cast
                // throw, and the catch below then leaves an empty archive.
                parent = (Renverio)c.Context;
                Dateizaehler_AGDEU = (Dictionary<string, int>)i.GetValue("Dateizaehler_AGDEU", new Dictionary<string, int>().GetType());
                Dateizaehler_BWNAC = (Dictionary<string, int>)i.GetValue("Dateizaehler_BWNAC", new Dictionary<string, int>().GetType());
                List<Meldung> lstMeldungenNEW = (List<Meldung>)i.GetValue("meldungen", new List<Meldung>().GetType());
                keys = (List<string>)i.GetValue("keys", new List<string>().GetType());
                beitragsnachweise = (List<Beitragsnachweis>)i.GetValue("beitragsnachweise", new List<Beitragsnachweis>().GetType());
                // The replay appends to meldungen and compares against it, so it has to start from
                // an empty list here rather than from the stored one.
                meldungen = new List<Meldung>();
                zeitraum = new List<Zeitraum>();
                // One placeholder per key keeps zeitraum[i] aligned with keys[i]; the replay then
                // finds each key present and replaces the entry at that index.
                foreach (string key in keys)
                {
                    zeitraum.Add(new Zeitraum());
                }
                foreach (string key in keys)//Eine Rekonstruktion.
                {
                    // Replays from 1 January of the year before the last loaded month: if the last
                    // month lies in 2013, the start is 2012-01-01, and earlier months are skipped.
                    RekonstruiereMeldearchiv(key, new DateTime(((Renverio)parent).monate.letzter.jahr - 1, 1, 1));
                }
                // Swaps in the stored Meldungen, so the archive after loading equals what was
                // saved, while the Zeitraum comes from the replay.
                meldungen = lstMeldungenNEW;
            }
            catch
            {
                // Any failure while reading or replaying leaves a fully empty archive; parent
                // keeps whatever was assigned before the failure.
                meldungen = new List<Meldung>();
                zeitraum = new List<Zeitraum>();
                keys = new List<string>();
                Dateizaehler_AGDEU = new Dictionary<string, int>();
                Dateizaehler_BWNAC = new Dictionary<string, int>();
                beitragsnachweise = new List<Beitragsnachweis>();
            }
        }
        /// <summary>
        /// Writes five entries whose names must match the ones read in the deserialization
        /// constructor; zeitraum is not written because loading rebuilds it. Exceptions are
        /// ignored.
        /// </summary>
        public void GetObjectData(SerializationInfo i, StreamingContext context)
        {
            try
            {
                i.AddValue("Dateizaehler_AGDEU", Dateizaehler_AGDEU);
                i.AddValue("Dateizaehler_BWNAC", Dateizaehler_BWNAC);
                i.AddValue("meldungen", meldungen);
                i.AddValue("keys", keys);
                i.AddValue("beitragsnachweise", beitragsnachweise);
            }
            catch { }
        }
        #endregion
        #region Getter
        /// <summary>
        /// Returns an array copy of the list; the Meldung objects themselves are the archived
        /// instances.
        /// </summary>
        public Meldung[] GetMeldungen() { return meldungen.ToArray(); }
        /// <summary>
        /// Exposes the live list, so callers can change the archive's Beitragsnachweise directly.
        /// </summary>
        public List<Beitragsnachweis> Beitragsnachweise { get { return beitragsnachweise; } }
        public string GetBeitragsnachweise()
        {
            // Tab-separated table with CRLF line ends; the header row is always present, even when
            // no records exist.
            string rueckgabe = "Kasse\tMonat\tSumme\tSystemdatum\r\n";
            foreach (Beitragsnachweis bn in beitragsnachweise)
            {
                // Summe is kept in hundredths: a Summe of 123456 is shown as 1234.56 €, with the
                // decimal separator of the current culture; the month is shown as MM.yyyy, for
                // example 03.2013.
                rueckgabe += bn.BN + "\t" + bn.Monat.ToString("MM.yyyy") + "\t" + (bn.Summe / 100.0f).ToString() + " €" + "\t" + bn.Systemdatum.ToString("dd.MM.yyyy HH:mm") + "\r\n";
            }
            return rueckgabe;
        }
        /// <summary>
        /// Liefert das neueste Meldemonat von allen Meldungen im Meldearchiv
        /// </summary>
        /// <returns>Neuestes Meldemonat</returns>
        public DateTime GetNeuestenMeldemonat()
        {
            // Starts at 0001-01-01, which is also the result for an empty archive, so callers can
            // test for that value.
            DateTime datum = new DateTime(1, 1, 1);
            foreach (Meldung item in meldungen)
            {
                if (item.bedingtDurchMonat > datum) datum = item.bedingtDurchMonat;
            }
            return datum;
        }
        /// <summary>
        /// Returns the stored counter plus one; a missing key, a null key or a null dictionary
        /// throws inside the try and gives 1. Example: a stored 4 returns 5.
        /// </summary>
        public int GetDateifolgenummer(bool AGDEU, string BNRZ)
        {
            Dictionary<string, int> di;
            if (AGDEU) di = Dateizaehler_AGDEU;
            else di = Dateizaehler_BWNAC;
            // The counter is only read here; the Versende methods advance it themselves.
            try { return di[BNRZ] + 1; }
            catch { return 1; }
        }
        #endregion
        #region Meldungsfunktionen
        /// <summary>
        /// Sends one Meldung: computes the next AGDEU sequence number, advances the counter under
        /// the Meldung's DateiannahmestelleBN, builds the order record with the plain and encrypted
        /// sizes, and hands both to Send. A true result marks the Meldung as sent.
        /// </summary>
        public bool VersendeMeldung(Meldung meldung, bool bEchtdaten)
        {
            // Guards the counter before both the read below and the increment.
            if (Dateizaehler_AGDEU == null)
                Dateizaehler_AGDEU = new Dictionary<string, int>();
            int dateifolgenummer = GetDateifolgenummer(true, meldung.DateiannahmestelleBN);
            try
            {
                // Increments the counter so it now equals the number just read, for example from 4
                // to 5; a key not yet present starts at 1, matching the 1 returned for it above.
                if (Dateizaehler_AGDEU.ContainsKey(meldung.DateiannahmestelleBN)) Dateizaehler_AGDEU[meldung.DateiannahmestelleBN] += 1;
                else Dateizaehler_AGDEU.Add(meldung.DateiannahmestelleBN, 1);
            }
            catch { }
            // Test or real procedure letter plus the procedure code: bEchtdaten false gives
            // "TDUA", true gives "EDUA".
            string verfahren = "";
            if (bEchtdaten == false)
                verfahren = "T";
            else verfahren = "E";
            verfahren += "DUA";
            string KasseBN = meldung.kkasse;
            Renverio renverio = (Renverio)parent;
            // The receiver certificate is read from a PEM file named after the Meldung's
            // DateiannahmestelleBN under a relative Resources path, which resolves against the
            // current working directory.
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2("Resources\\Annahmestellen\\" + meldung.DateiannahmestelleBN + ".pem");
            string tempPath = Path.GetTempFileName();
            string signLog = "";
            // The signed and encrypted record goes to a temp file so that its byte length can be
            // measured for the order record; the file itself is not sent.
            File.WriteAllBytes(tempPath, Cryptography.SignAndEncrypt(meldung.GeneriereDatensatz(), cert, out signLog));
            // Size of the plain record after conversion to bytes, reported next to the encrypted
            // size.
            Int64 size = Helpers.StringToByte(meldung.GeneriereDatensatz()).Length;
            Int64 encSize = File.ReadAllBytes(tempPath).Length;
            string auftragssatz = Beitragsnachweis.CreateAuftragssatzDatei(bEchtdaten, "DUA", /*Auf BN-Basis -> */KasseBN, renverio.kkassen[KasseBN].wtl, renverio.kkassen[KasseBN].physEmpf, "absender@mail.example", meldung.Dateifolgenummer, size, encSize);
            // The sequence number was read at the start, before the AGDEU counter under
            // DateiannahmestelleBN was incremented. For example, a stored 4 is sent as 5.
            bool bSend = Send(renverio.kkassen[KasseBN].name, renverio.kkassen[KasseBN].mail, renverio.kkassen[KasseBN].wtl, renverio.fst.bnr, "GL0150", renverio.fst.ma.email, true, true, verfahren, dateifolgenummer, -1, auftragssatz, meldung.GeneriereDatensatz());
            // bVersendet protects the Meldung from RemoveMonat,
            // BereinigeMeldearchivVonMeldungenEinesAbrechnungszeitpunkts and the cleanup in
            // GeneriereStornierungen.
            if (bSend) meldung.bVersendet = true;
            return bSend;
        }
        /// <summary>
        /// Sends a contribution statement with the given numbers and, only after Send succeeds,
        /// records a Beitragsnachweis with the amount read from the data record and advances the
        /// BWNAC counter under EmpfaengerBNRZ; on failure nothing is recorded.
        /// </summary>
        public bool VersendeBeitragsnachweis(bool bEchtdaten, string EmpfaengerName, string KasseBN, string EmpfaengerMail, string EmpfaengerBNRZ, string AbsenderBN, string AbsenderKundennummer, string AbsenderMail, bool bIntern, bool bAnnahmebestaetigung, int Dateifolgennummer, int forcedNumber, string Auftragssatz, string Datensatz, Monat monat)
        {
            string verfahren = "";
            if (bEchtdaten == false)
                verfahren = "T";
            else verfahren = "E";
            // Gives "TBNA" for test data and "EBNA" for real data.
            verfahren += "BNA";
            bool bSend = Send(EmpfaengerName, EmpfaengerMail, EmpfaengerBNRZ, AbsenderBN, AbsenderKundennummer, AbsenderMail, bIntern, bAnnahmebestaetigung, verfahren, Dateifolgennummer, forcedNumber, Auftragssatz, Datensatz);
            if (bSend)
            {
                // Guards against a null list before the record is appended.
                if (beitragsnachweise == null) beitragsnachweise = new List<Beitragsnachweis>();
                Beitragsnachweis bn = new Beitragsnachweis();
                bn.BN = KasseBN;
                // Reads 12 digits starting 401 characters after the first "BW02BWNAC" in the
                // record. Without that marker IndexOf returns -1 and reading starts at offset 400;
                // non-numeric text makes long.Parse throw after the file has already been saved.
                bn.Summe = long.Parse(Datensatz.Substring(Datensatz.IndexOf("BW02BWNAC") + 401, 12));
                // Only year and month are kept; the day is always 1.
                bn.Monat = new DateTime(monat.jahr, monat.monat, 1);
                bn.Systemdatum = DateTime.Now;
                beitragsnachweise.Add(bn);
                if (Dateizaehler_BWNAC == null)
                    Dateizaehler_BWNAC = new Dictionary<string, int>();
                try
                {
                    // Same counting rule as the AGDEU counter: an existing entry goes up by one, a
                    // new receiver starts at 1.
                    if (Dateizaehler_BWNAC.ContainsKey(EmpfaengerBNRZ)) Dateizaehler_BWNAC[EmpfaengerBNRZ] += 1;
                    else Dateizaehler_BWNAC.Add(EmpfaengerBNRZ, 1);
                }
                catch { }
            }
            return bSend;
        }
        /// <summary>
        /// Builds a file name from sender number, sequence number and procedure, encrypts the data
        /// record with a certificate embedded in the assembly, wraps order record and encrypted
        /// record in an XML envelope and saves it through FileTransferService. The result is true
        /// when SaveDocument returns without an exception; any exception is printed and gives
        /// false.
        /// </summary>
        static bool Send(string EmpfaengerName, string EmpfaengerMail, string EmpfaengerBNRZ, string AbsenderBN, string AbsenderKundennummer, string AbsenderMail, bool bIntern, bool bAnnahmebestaetigung, string Verfahren, int Dateifolgennummer, int forcedNumber, string Auftragssatz, string Datensatz)
        {
            // The sequence number appears twice in the name, once passed through
            // Helpers.TrimStringRight with width 6 and once with width 4.
            string dateiname = AbsenderBN + Helpers.TrimStringRight(Dateifolgennummer.ToString(), 6) + Verfahren + Helpers.TrimStringRight(Dateifolgennummer.ToString(), 4);
            fts.FileTransferService service = new fts.FileTransferService();
            string Betreff = "38038790";
            string mailinhalt = "";
            string passwort = "";
            X509Certificate2 cert = new X509Certificate2();
            // The server certificate comes from the embedded resource named below; if the resource
            // is missing, GetManifestResourceStream returns null and the StreamReader constructor
            // throws, outside the try that covers only the save.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            using (StreamReader sr = new StreamReader(assembly.GetManifestResourceStream("SyroZa.Resources.server_pub.pem")))
            {
                cert = new X509Certificate2(Helpers.StringToByte(sr.ReadToEnd()));
                sr.Close();
            }
            Cryptography cryptography = new Cryptography();
            // Only the data record is encrypted; the order record goes into the envelope
            // unencrypted.
            byte[] DatensatzENC = cryptography.Encrypt(Helpers.StringToByte(Datensatz), cert);
            string PIN = "";
            // passwort is empty here, so the PIN element is always sent empty. It would be
            // encrypted with the server certificate only if a value were set.
            if (passwort != "") PIN = Helpers.EncodeTo64(Helpers.ByteToString(cryptography.Encrypt(Helpers.StringToByte(passwort), cert)));
            // Assembled by string concatenation: the order record is inserted as given, and the
            // data record as Base64 of the encrypted bytes. The acknowledgment option is written
            // as "j" or "n", and forcedNumber as its decimal text (VersendeMeldung passes -1).
            string xml = "<Übermittlung>\r\n" +
                        "\t<Version>2</Version>\r\n" +
                        "\t<Betreff>" + Betreff + "</Betreff>\r\n" +
                        "\t<Empfängerliste>\r\n" +
                        "\t\t<Empfänger><Name>" + EmpfaengerName + "</Name><Mail>" + EmpfaengerMail + "</Mail></Empfänger>\r\n" +
                        "\t</Empfängerliste>\r\n" +
                        "\t<Absender>\r\n" +
                        "\t\t<Name>" + AbsenderBN + "</Name>\r\n" +
                        "\t\t<Mail>" + AbsenderMail + "</Mail>\r\n" +
                        "        <PIN>" + PIN + "</PIN>\r\n" +
                        "\t\t<Telefon></Telefon>\r\n" +
                        "\t\t<Betriebsnummer>" + AbsenderBN + "</Betriebsnummer>\r\n" +
                        "\t\t<Kundennummer>" + AbsenderKundennummer + "</Kundennummer>\r\n" +
                        "\t</Absender>\r\n" +
                        "\t<Mailinhalt>" + mailinhalt + "</Mailinhalt>\r\n" +
                        "    <Optionen>\r\n" +
                        "        <Annahmebestätigung>" + (bAnnahmebestaetigung ? "j" : "n") + "</Annahmebestätigung>\r\n" +
                        "        <Erzwungene Dateifolgenummer>" + forcedNumber.ToString() + "</Erzwungene Dateifolgenummer>\r\n" +
                        "    </Optionen>\r\n" +
                        "\t<Anhänge>\r\n" +
                        "\t\t<Anhang>(wird gegenwärtig ignoriert)</Anhang>\t\r\n" +
                        "\t</Anhänge>\r\n" +
                        "\t<Dateien>\r\n" +
                        "\t\t<Auftragssatz><Dateiname>" + dateiname + ".auf</Dateiname><Größe>(wird gegenwärtig ignoriert)</Größe><Datum>(wird gegenwärtig ignoriert)</Datum><Dateiinhalt>" + Auftragssatz + "</Dateiinhalt></Auftragssatz>\r\n" +
                        "\t\t<Datensatz><Dateiname>" + dateiname + "</Dateiname><Größe>(wird gegenwärtig ignoriert)</Größe><Datum>(wird gegenwärtig ignoriert)</Datum><Dateiinhalt>" + Helpers.EncodeTo64(Helpers.ByteToString(DatensatzENC)) + "</Dateiinhalt></Datensatz>\r\n" +
                        "\t</Dateien>\r\n" +
                        "</Übermittlung>";
            try
            {
                // Non-internal transfers are stored under the sender's BN, internal ones under
                // "intern"; the stored name is the file name plus the receiver BNRZ and ".mel".
                service.SaveDocument(Helpers.StringToByte(xml), bIntern == false ? AbsenderBN : "intern", dateiname + EmpfaengerBNRZ + ".mel");
                return true;
            }
            catch (Exception) { Console.WriteLine("Fehler in Dateiübertragung"); }
            return false;
        }
        #endregion
        #region Sortierfunktionen
        /// <summary>
        /// Vergleichfunktion für die Sortierung
        /// </summary>
        /// <param name="a">Meldung 1</param>
        /// <param name="b">Meldung 2</param>
        /// <returns>-1, wenn A kleiner als B, 0 wenn A gleich B, 1 wenn A größer als B ist</returns>
        public static int CompareMeldungen(Meldung a, Meldung b)
        {
            // Orders by abrechnungszeitpunkt, then cancellations first, then by the Meldung's
            // effective day, then registrations (10–13) before others, deregistrations (30–33)
            // after others, and finally vorRR before non-vorRR. Example: same time, no
            // cancellation, A grund 10 from the 5th, B grund 30 until the 4th gives TempA 5th >
            // TempB 4th, so B sorts first.
            if (a.abrechnungszeitpunkt < b.abrechnungszeitpunkt) { return -1; }
            else if (a.abrechnungszeitpunkt > b.abrechnungszeitpunkt) { return 1; }
            else if (a.storno == true && b.storno == false) { return -1; }
            else if (a.storno == false && b.storno == true) { return 1; }
            // The effective day is bis for deregistrations and von for everything else;
            // registrations take von as well.
            DateTime TempA, TempB;
            if (a.grund >= 10 && a.grund <= 13) TempA = a.von;//Anmeldung
            else if (a.grund >= 30 && a.grund <= 33) TempA = a.bis;//Abmeldung
            else TempA = a.von;
            if (b.grund >= 10 && b.grund <= 13) TempB = b.von;//Anmeldung
            else if (b.grund >= 30 && b.grund <= 33) TempB = b.bis;//Abmeldung
            else TempB = b.von;
            // On equal days the kind decides: A grund 30 until the 5th and B grund 10 from the 5th
            // tie here, and the registration check below returns 1, so B comes first.
            if (TempA < TempB) { return -1; }
            else if (TempA > TempB) { return 1; }
            // A registration sorts before any non-registration on the same day; two registrations
            // fall through to the next check.
            if (a.grund >= 10 && a.grund <= 13)
            { if (!(b.grund >= 10 && b.grund <= 13)) return -1; }
            else { if (b.grund >= 10 && b.grund <= 13) return 1; }
            // A deregistration sorts after any non-deregistration on the same day.
            if (b.grund >= 30 && b.grund <= 33)
            { if (!(a.grund >= 30 && a.grund <= 33)) return -1; }
            else { if (a.grund >= 30 && a.grund <= 33) return 1; }
            // Last tie-breaker; 0 means the sort may place the two in any order.
            if (a.vorRR == true && b.vorRR == false) return -1;
            else if (a.vorRR == false && b.vorRR == true) return 1;
            return 0;
        }
        /// <summary>
        /// Keeps archive order; keys.Contains is a linear scan, so each Meldung costs one pass over
        /// the key list.
        /// </summary>
        public List<Meldung> GetMeldungen(List<string> keys)
        {
            List<Meldung> rueckgabe = new List<Meldung>();
            foreach (Meldung meldung in meldungen)
            {
                if (keys.Contains(meldung.key)) rueckgabe.Add(meldung);
            }
            return rueckgabe;
        }
        /// <summary>
        /// Single-key form of the filter above.
        /// </summary>
        public List<Meldung> GetMeldungen(string key)
        {
            List<string> keys = new List<string>();
            keys.Add(key);
            return GetMeldungen(keys);
        }
        /// <summary>
        /// Löst die normalerweise globale Sortierfunktion der Mitarbeiter in lokale Sortierfunktionen der Mitarbeiter auf.
        /// Die Sortierfunktion sorgt für korrektes Versenden.
        /// </summary>
        /// <returns>Sortiertes Array der Meldungen</returns>
        public Meldung[] GetSorted()
        {
            // Sorts a copy, so meldungen keeps its insertion order. List.Sort is not stable, so
            // Meldungen that CompareMeldungen rates 0 may change their relative order.
            List<Meldung> ListeZumSortieren = new List<Meldung>();
            foreach (Meldung item in meldungen) ListeZumSortieren.Add(item);
            // CompareMeldungen must stay consistent (antisymmetric and transitive) or List.Sort
            // may throw or return an inconsistent order.
            ListeZumSortieren.Sort(CompareMeldungen);
            Meldung[] Rueckgabe = new Meldung[ListeZumSortieren.Count];
            for (int i = 0; i < ListeZumSortieren.Count; i++) Rueckgabe[i] = ListeZumSortieren[i];
            return Rueckgabe;

        }
        /// <summary>
        /// Löst die normalerweise globale Sortierfunktion der Mitarbeiter in lokale Sortierfunktionen der Mitarbeiter auf.
        /// Die Sortierfunktion sorgt für korrektes Versenden.
        /// </summary>
        /// <returns>Sortiertes Array der Meldungen</returns>
        public Meldung[] GetSorted(string key)
        {
            // Same as GetSorted, restricted to one key's Meldungen.
            List<Meldung> ListeZumSortieren = new List<Meldung>();
            foreach (Meldung item in GetMeldungen(key)) ListeZumSortieren.Add(item);
            ListeZumSortieren.Sort(CompareMeldungen);
            Meldung[] Rueckgabe = new Meldung[ListeZumSortieren.Count];
            for (int i = 0; i < ListeZumSortieren.Count; i++) Rueckgabe[i] = ListeZumSortieren[i];
            return Rueckgabe;
        }

        #endregion
        #region Funktionen
        /// <summary>
        /// Empties the archive except for non-cancelled grund 57 Meldungen, and drops all keys and
        /// Zeiträume together so the two lists stay aligned; counters and Beitragsnachweise are not
        /// touched.
        /// </summary>
        public void Clear()
        {
            // The kept entries are collected first because the list is cleared below.
            List<Meldung> lstMeldepoolBackup = new List<Meldung>();
            foreach (Meldung meldung in meldungen)
                if (meldung.grund == 57 && !meldung.storno) lstMeldepoolBackup.Add(meldung);
            // Clearing and then assigning the backup leaves meldungen holding only the kept
            // entries.
            meldungen.Clear();
            zeitraum.Clear();
            keys.Clear();
            meldungen = lstMeldepoolBackup;
        }
        /// <summary>
        /// Wird verwendet, wenn ein bestimmter Monat abgeschlossen wird.
        /// </summary>
        /// <param name="p">die Person, der Monat Abgeschlossen werden soll.</param>
        /// <param name="monat">Das Monat, was abgeschlossen werden soll</param>
        /// <param name="jahr">Das Monat, was abgeschlossen werden soll</param>
        public void MonatAbschliessen(Person p, int monat, int jahr, DateTime Abrechnungszeitpunkt, An an, Fst fst)
        {
            // Closes one month for one person: finds or creates the person's Zeitraum, enters the
            // month, carries over a personnel number change that ends this month, then appends the
            // month's generated Meldungen to the archive.
            Renverio renverio = (Renverio)parent;
            // Without the parent's cert flag the method returns at once and changes nothing.
            if (renverio.cert == false) return;
            // Placeholder that is replaced by the lookup or by the new Zeitraum below.
            Zeitraum zeitraum_ = new Zeitraum();
            if (keys.Contains(p.key))//wenn der Schlüssel vorhanden ist
            {
                // The loop does not stop at the first match; with unique keys it finds exactly one
                // entry.
                for (int i = 0; i < keys.Count; i++)
                    if (keys[i] == p.key) zeitraum_ = zeitraum[i];
            }
            else//Wenn der Schlüssel nicht vorhanden ist.
            {
                // A new key gets a fresh Zeitraum appended at the same index in both lists.
                zeitraum_ = new Zeitraum();
                zeitraum.Add(zeitraum_);
                keys.Add(p.key);
            }
            // The month's day data must be in place before the Meldungen are generated below,
            // since generation reads only the Zeitraum.
            MonatEintragen(zeitraum_, monat, jahr, an);
            #region PNr-Änderung im Meldearchiv nachrechnen
            // Runs only when the An names a previous personnel number whose end date falls in the
            // month being closed.
            if ((an.PNrAlt != "") && an.PNrAltBis.Month == monat && an.PNrAltBis.Year == jahr)
            {
                Zeitraum zeitraum_pnr = null;
                // Rebuilds the old key's Zeitraum and adds its replayed Meldungen to the archive
                // before they are moved over.
                RekonstruiereMeldearchiv(an.PNrAlt);//Rekonstruiert einen bestimmten Monat.
                foreach (Meldung item in GetMeldungen(an.PNrAlt))//Die Meldungen mit dem geupdateten Schlüssel mit den alten Personendaten 
                {//werden hinzugefügt.
                    // The copy is taken before the key change and appended, while the archived
                    // object itself is moved to the new key, so the archive then holds the entry
                    // under both keys.
                    Meldung neu = new Meldung(item);
                    item.key = p.key;
                    meldungen.Add(neu);
                }//Dadurch haben die Meldungen die neue PNr und entsprechen den Endmonatsdaten.
                // After the replay the old key is present in keys, so zeitraum_pnr is found.
                for (int i = 0; i < keys.Count; i++)//Fügt neue Schlüssel dem Zeitraum hinzu oder aktualisiert die dazugehörige Liste von Zeiträumen.
                    if (keys[i] == an.PNrAlt) zeitraum_pnr = zeitraum[i];
                for (int i = 1; i < an.PNrAltBis.Day; i++)//Transferiert die Zeitraumdaten von den bisherigen an den neuen Schlüssel.
                {
                    // Days before the old number's end date are copied: with PNrAltBis on the
                    // 15th, days 1 to 14 move to the new key's Zeitraum.
                    Tag t = zeitraum_pnr[i, monat, jahr];
                    zeitraum_[i, monat, jahr] = t;
                }
            }
            #endregion
            try
            {
                // The month before, across year ends: monat 1 of 2013 gives December 2012.
                DateTime Vormonat = new DateTime(jahr, monat, 1).AddMonths(-1);
                Tag APTag = zeitraum_[0];//Wird für AP unter Zuhilfenahme der ersten Tage berechnet.
                APTag.eintritt = true;//Für Eintrittsmeldungen, außer bei Wiederbeginn.
                zeitraum_[0] = APTag;//Wird für AP unter Zuhilfenahme der ersten Tage berechnet.
                // Generated Meldungen go straight into the archive; any exception during
                // generation is swallowed and leaves nothing appended.
                meldungen.AddRange(GeneriereMeldungAnhandDerZeitraeume(Vormonat.Month, Vormonat.Year, monat, jahr, Abrechnungszeitpunkt, zeitraum_, p, an, fst));
            }
            catch { }
        }
        /// <summary>
        /// Enters the month's days into the period with the An's groups, fund, legal area, entry,
        /// exit and interruptions; Renverio.meldegrund builds its period with it as well.
        /// </summary>
        internal void MonatEintragen(Zeitraum zeitraum_, int monat, int jahr, An an)
        {
            // Fills every day of the month from the An and resets the day's flags before setting
            // entry and exit, so rerunning the same month overwrites rather than accumulates.
            Renverio renverio = (Renverio)parent;
            // Starts a new month in the Zeitraum when it is empty or ends before the 1st of this
            // month; otherwise the month already exists and its days are overwritten in place.
            if (zeitraum_.laenge == 0 || zeitraum_.bis < new DateTime(jahr, monat, 1)) zeitraum_.neuerMonat(monat, jahr, an.pgs, an.bgs, an.kkasse);
            // DaysInMonth gives 28 to 31, so every day of the month is written, including 29
            // February in leap years.
            for (int i = 1; i <= DateTime.DaysInMonth(jahr, monat); i++)//Alle Tage
            {
                Tag t = zeitraum_[i, monat, jahr];
                t.pgs = an.pgs;
                t.bgs = an.bgs;
                t.kkasse = an.kkasse;
                // The legal area flips when rechtskreisAbw is set: a Renverio in the west with
                // rechtskreisAbw true gives bWest false for the day.
                t.bWest = an.rechtskreisAbw ? !renverio.isWest() : renverio.isWest();
                // Clears the flags so that a previous run of the same month leaves no entry, exit
                // or interruption behind.
                t.eintritt = t.austritt = t.unterbrechnung = t.wiederbeginn = false;
                t.Gleitzone = an.gleitzone2;
                t.eintrittsgrund = t.austrittsgrund = 0;
                try
                {
                    // A failing comparison is caught and leaves the day without an entry; the exit
                    // comparison below has no such guard.
                    if (an.eintritt == zeitraum_[i, monat, jahr])
                    {
                        t.eintritt = true;
                        t.eintrittsgrund = an.eintrittsgrund;
                    }
                }
                catch { }
                if (an.austritt == zeitraum_[i, monat, jahr])
                {
                    t.austritt = true;
                    t.austrittsgrund = an.austrittsgrund;
                }
                // The day is read, changed and written back through the indexer; without this line
                // the changes would not reach the Zeitraum.
                zeitraum_[i, monat, jahr] = t;
            }
            // Interruptions are applied after all days are set, with the flag and reason of the
            // day before the 1st, so an interruption running across the month boundary continues.
            zeitraum_.SetUnterbrechungen(monat, jahr, an.ub, zeitraum_.getVortag(1, monat, jahr).unterbrechnung, zeitraum_.getVortag(1, monat, jahr).unterbrechungsgrund);
        }
        public void RemoveMonat(int jahr, int monat)
        {
            // Removes every unsent Meldung stamped on or after the 1st of the month: for 2013/3
            // everything from 2013-03-01 goes, sent ones stay.
            meldungen.RemoveAll(m => (m.abrechnungszeitpunkt >= new DateTime(jahr, monat, 1)) && !m.bVersendet);
        }
        /// <summary>
        /// Removes unsent Meldungen stamped in the same calendar month as Abrechnungszeitpunkt or
        /// at any later time. With 2013-03-15, entries stamped 2013-03-01 go because the month
        /// matches, and 2013-04-01 goes because it is later.
        /// </summary>
        public void BereinigeMeldearchivVonMeldungenEinesAbrechnungszeitpunkts(DateTime Abrechnungszeitpunkt)
        {
            for (int i = 0; i < meldungen.Count; i++)
            {
                // Without parentheses && binds before ||, so the test reads (same month and same
                // year) or (on or after the given time).
                if (meldungen[i].abrechnungszeitpunkt.Month == Abrechnungszeitpunkt.Month && meldungen[i].abrechnungszeitpunkt.Year == Abrechnungszeitpunkt.Year
                    || meldungen[i].abrechnungszeitpunkt >= Abrechnungszeitpunkt)//Wird entfernt, wenn der Monat der gleiche ist. (Nächstes Monatsende wird verworfen.)
                {
                    if (!meldungen[i].bVersendet)
                    {
                        // The index steps back after removal so that the element moving into
                        // position i is checked on the next pass.
                        meldungen.Remove(meldungen[i--]);
                    }
                }
            }
        }
        /// <summary>
        /// Builds one person's Meldungen for a month from the Zeitraum, in order: registrations on
        /// entry days, change pairs at transitions, absence and exit Meldungen, the January year
        /// check, grund 54 notes, grund 57 reissues and grund 58 for multiple employment. After
        /// that come full cancellation on austrittsgrund 6, reconciliation in
        /// GeneriereStornierungen, details from ErgaenzeMeldeinformationen and the address and name
        /// flags. The result is returned, not stored, but GeneriereStornierungen may remove entries
        /// from the archive on the way.
        /// </summary>
        public Meldung[] GeneriereMeldungAnhandDerZeitraeume(int Vormonat_Monat, int Vormonat_Jahr, int Monat, int Jahr, DateTime Abrechnungszeitpunkt, Zeitraum zeitraum, Person p, An an, Fst fst)
        {
            List<Meldung> rueckgabe = new List<Meldung>();
            string key = p.key;
            //Anmeldungen
            for (int t = 1; t <= DateTime.DaysInMonth(Jahr, Monat); t++)
            {
                // A day counts as a registration only when it is an entry day and not interrupted;
                // interrupted entry days produce nothing here.
                if (zeitraum[t, Monat, Jahr].eintritt && !zeitraum[t, Monat, Jahr].unterbrechnung)
                {
                    Meldung meldung = new Meldung();
                    meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                    meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                    meldung.bgs = zeitraum[t, Monat, Jahr].bgs;
                    meldung.pgs = zeitraum[t, Monat, Jahr].pgs;
                    meldung.kkasse = zeitraum[t, Monat, Jahr].kkasse;
                    meldung.bWest = zeitraum[t, Monat, Jahr].bWest;
                    // Base grund is 10, or 13 when the day is a restart; an eintrittsgrund of 1 to
                    // 3 then gives 11 to 13 (for example 2 gives 12), and 4 gives 13.
                    if (!zeitraum[t, Monat, Jahr].wiederbeginn) meldung.grund = 10;
                    else meldung.grund = 13;
                    if (zeitraum[t, Monat, Jahr].eintrittsgrund >= 1 && zeitraum[t, Monat, Jahr].eintrittsgrund <= 3)
                        meldung.grund = 10 + zeitraum[t, Monat, Jahr].eintrittsgrund;
                    if (zeitraum[t, Monat, Jahr].eintrittsgrund == 4) meldung.grund = 13;//Wiedereinstellung
                    meldung.von = new DateTime(Jahr, Monat, t);
                    meldung.entgelt = 0;
                    // Gleitzone is taken from the month's first day, not from the entry day.
                    meldung.Gleitzone = zeitraum[1, Monat, Jahr].Gleitzone;
                    rueckgabe.Add(meldung);
                }
            }
            //Abmeldungen & Co.
            for (int t = 1; t <= DateTime.DaysInMonth(Jahr, Monat); t++)
            {
                // Transitions need a previous day inside the Zeitraum, so days before the
                // Zeitraum's start and its very first day are skipped.
                if (zeitraum.von <= new DateTime(Jahr, Monat, t).AddDays(-1))
                {
                    // The pool is rebuilt for every day from the archive plus everything generated
                    // so far, so a change pair produced earlier this month is seen when later days
                    // are judged.
                    List<Meldung> temporaererMeldepool = new List<Meldung>();
                    temporaererMeldepool.AddRange(GetMeldungen(key));
                    temporaererMeldepool.AddRange(rueckgabe);
                    Meldung[] Meldepool = temporaererMeldepool.ToArray();
                    // Registered on the previous day and registered on day t; only when both hold
                    // is the day a candidate for a change pair.
                    bool ggwAngemeldet = IstAngemeldet(Meldepool, zeitraum, new DateTime(Jahr, Monat, t).AddDays(-1));
                    bool zukAngemeldet = IstAngemeldet(temporaererMeldepool.ToArray(), zeitraum, new DateTime(Jahr, Monat, t));
                    // AKPSektor marks an uninterrupted registration across the day boundary, which
                    // is when differing day data becomes a change pair instead of a deregistration
                    // and registration of its own.
                    bool AKPSektor = (zukAngemeldet && ggwAngemeldet);
                    if (!AKPSektor)
                    {
                        // When the registration is not continuous, a deregistration with grund 31
                        // to 33 ending the day before, followed by a registration starting on day
                        // t with the matching grund 11 to 13, still counts as continuous.
                        int GGWGrund = 0;
                        foreach (Meldung m in temporaererMeldepool)
                        {
                            if (m.bis == new DateTime(Jahr, Monat, t).AddDays(-1))//Tag zuvor
                            {
                                if (m.grund == 31 || m.grund == 32 || m.grund == 33)
                                {
                                    GGWGrund = m.grund;
                                    break;
                                }
                            }
                        }
                        // Subtracting 20 turns a deregistration grund into the matching
                        // registration grund: 32 becomes 12.
                        if (GGWGrund != 0) GGWGrund -= 20;//Konvertierung SBM-Grund --> Anmeldegrund
                        foreach (Meldung m in temporaererMeldepool)//Sonderfall Kette Anmeldung heute, irgendwie abmelden morgen --> Verwendung Anmeldegrund (1x an, verschiedene ab in temporaererMeldepool, nämlich am selben Tag, aber aufsteigend zum Anmeldetag sortiert
                        {
                            if (m.von == new DateTime(Jahr, Monat, t) && m.grund == GGWGrund)
                            {
                                AKPSektor = true;
                                break;
                            }
                        }
                    }
                    // A new registration after a gap also counts as continuous when the gap's
                    // interruption maps to 51, 52 or 53 and day t is a restart.
                    if (!AKPSektor && zukAngemeldet && !ggwAngemeldet)//wenn jetzt angemeldet ist und vorher nicht (Problem: man kann nach einer Abmeldung nicht SBM machen)
                    {
                        // Renverio.GetMeldegrundDerFehlzeit maps the previous day's interruption
                        // reason to a Meldung grund; it is called three times with the same
                        // argument.
                        if (Renverio.GetMeldegrundDerFehlzeit(zeitraum.getVortag(t, Monat, Jahr).unterbrechungsgrund) == 51 ||//Sonderfälle Fehlzeitstatus Mutterschutz etc.
                            Renverio.GetMeldegrundDerFehlzeit(zeitraum.getVortag(t, Monat, Jahr).unterbrechungsgrund) == 52 ||
                            Renverio.GetMeldegrundDerFehlzeit(zeitraum.getVortag(t, Monat, Jahr).unterbrechungsgrund) == 53)
                        {
                            if (zeitraum[t, Monat, Jahr].wiederbeginn)
                            { AKPSektor = true; }
                        }
                    }
                    // The first matching difference wins: health fund (31/11), then bgs (32/12),
                    // then pgs or legal area (33/13). Example: the fund changes on the 15th,
                    // giving 31 until the 14th and 11 from the 15th.
                    if (AKPSektor)
                    {
                        // The deregistration half takes the previous day's data, the registration
                        // half takes day t's data.
                        if (zeitraum.getVortag(t, Monat, Jahr).kkasse != zeitraum[t, Monat, Jahr].kkasse)
                        {
                            Meldung meldungAb = new Meldung(); Meldung meldungAb_;
                            // meldungAb_ refers to the same object as meldungAb, so writes through
                            // either name reach the one Meldung.
                            meldungAb_ = meldungAb;
                            meldungAb_.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                            meldungAb_.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                            meldungAb_.bgs = zeitraum.getVortag(t, Monat, Jahr).bgs;
                            meldungAb_.pgs = zeitraum.getVortag(t, Monat, Jahr).pgs;
                            meldungAb_.kkasse = zeitraum.getVortag(t, Monat, Jahr).kkasse;
                            meldungAb_.bWest = zeitraum.getVortag(t, Monat, Jahr).bWest;
                            meldungAb_.Gleitzone = zeitraum.getVortag(t, Monat, Jahr).Gleitzone;
                            meldungAb_.grund = 31;
                            meldungAb_.bis = new DateTime(Jahr, Monat, t).AddDays(-1);
                            // bis is set first because GetBeginnDerMeldung compares against
                            // meldung.bis; von must in turn exist before GetEntgelt, which sums
                            // pay between von and bis.
                            meldungAb_.von = GetBeginnDerMeldung(temporaererMeldepool.ToArray(), zeitraum, meldungAb, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                            // The pension pay comes from the short overload with bRV true; the
                            // second call fills the accident insurance pay and its per-tariff
                            // list.
                            meldungAb.entgelt = GetEntgelt(key, rueckgabe, meldungAb.grund, meldungAb.von, meldungAb.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                            meldungAb.uventgelt = GetEntgelt(key, rueckgabe, meldungAb.grund, meldungAb.von, meldungAb.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldungAb.Unfallversicherung);
                            rueckgabe.Add(meldungAb);
                            // The registration half starts as a copy of the deregistration and
                            // overwrites its data, period and pay; bis reset to the default date
                            // marks it as open-ended, which GetBeginnDerMeldung and
                            // ErgaenzeMeldeinformationen treat as "no end".
                            Meldung meldungAn = new Meldung(meldungAb);
                            Meldung meldungAn_ = meldungAn;
                            meldungAn_.bgs = zeitraum[t, Monat, Jahr].bgs;
                            meldungAn_.pgs = zeitraum[t, Monat, Jahr].pgs;
                            meldungAn_.kkasse = zeitraum[t, Monat, Jahr].kkasse;
                            meldungAn_.bWest = zeitraum[t, Monat, Jahr].bWest;
                            meldungAn_.Gleitzone = zeitraum[t, Monat, Jahr].Gleitzone;
                            meldungAn.grund = 11;
                            // The default DateTime (year 1) is the open-end value that later
                            // checks look for.
                            meldungAn.bis = new DateTime();
                            meldungAn.von = new DateTime(Jahr, Monat, t);
                            meldungAn_.entgelt = 0;
                            meldungAn_.uventgelt = 0;
                            meldungAn_.Unfallversicherung = new List<UVInfo>();
                            rueckgabe.Add(meldungAn);
                        }
                        else if (zeitraum.getVortag(t, Monat, Jahr).bgs != zeitraum[t, Monat, Jahr].bgs)
                        {
                            // Same construction as the fund change, here for a bgs change, with
                            // grund 32 and 12.
                            Meldung meldungAb = new Meldung(); Meldung meldungAb_;
                            meldungAb_ = meldungAb;
                            meldungAb_.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                            meldungAb_.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                            meldungAb_.bgs = zeitraum.getVortag(t, Monat, Jahr).bgs;
                            meldungAb_.pgs = zeitraum.getVortag(t, Monat, Jahr).pgs;
                            meldungAb_.kkasse = zeitraum.getVortag(t, Monat, Jahr).kkasse;
                            meldungAb_.bWest = zeitraum.getVortag(t, Monat, Jahr).bWest;
                            meldungAb_.Gleitzone = zeitraum.getVortag(t, Monat, Jahr).Gleitzone;
                            meldungAb_.grund = 32;
                            meldungAb_.bis = new DateTime(Jahr, Monat, t).AddDays(-1);
                            meldungAb_.von = GetBeginnDerMeldung(temporaererMeldepool.ToArray(), zeitraum, meldungAb, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                            meldungAb.entgelt = GetEntgelt(key, rueckgabe, meldungAb.grund, meldungAb.von, meldungAb.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                            meldungAb.uventgelt = GetEntgelt(key, rueckgabe, meldungAb.grund, meldungAb.von, meldungAb.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldungAb.Unfallversicherung);
                            rueckgabe.Add(meldungAb);
                            Meldung meldungAn = new Meldung(meldungAb);
                            Meldung meldungAn_ = meldungAn;
                            meldungAn_.bgs = zeitraum[t, Monat, Jahr].bgs;
                            meldungAn_.pgs = zeitraum[t, Monat, Jahr].pgs;
                            meldungAn_.kkasse = zeitraum[t, Monat, Jahr].kkasse;
                            meldungAn_.bWest = zeitraum[t, Monat, Jahr].bWest;
                            meldungAn_.Gleitzone = zeitraum[t, Monat, Jahr].Gleitzone;
                            meldungAn.grund = 12;
                            meldungAn.bis = new DateTime();
                            meldungAn.von = new DateTime(Jahr, Monat, t);
                            meldungAn_.entgelt = 0;
                            meldungAn_.uventgelt = 0;
                            meldungAn_.Unfallversicherung = new List<UVInfo>();
                            rueckgabe.Add(meldungAn);
                        }
                        //Wirtschaftszweigwechsel WZW
                        else if ((zeitraum.getVortag(t, Monat, Jahr).pgs != zeitraum[t, Monat, Jahr].pgs && zeitraum.getVortag(t, Monat, Jahr).pgs != 900)
                            || zeitraum.getVortag(t, Monat, Jahr).bWest != zeitraum[t, Monat, Jahr].bWest)
                        {
                            // Same construction for a pgs change (not counted when the previous
                            // day's pgs is 900) or a change of legal area, with grund 33 and 13.
                            Meldung meldungAb = new Meldung(); Meldung meldungAb_;
                            meldungAb_ = meldungAb;
                            meldungAb_.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                            meldungAb_.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                            meldungAb_.bgs = zeitraum.getVortag(t, Monat, Jahr).bgs;
                            meldungAb_.pgs = zeitraum.getVortag(t, Monat, Jahr).pgs;
                            meldungAb_.kkasse = zeitraum.getVortag(t, Monat, Jahr).kkasse;
                            meldungAb_.bWest = zeitraum.getVortag(t, Monat, Jahr).bWest;
                            meldungAb_.Gleitzone = zeitraum.getVortag(t, Monat, Jahr).Gleitzone;
                            meldungAb_.grund = 33;
                            meldungAb_.bis = new DateTime(Jahr, Monat, t).AddDays(-1);
                            meldungAb_.von = GetBeginnDerMeldung(temporaererMeldepool.ToArray(), zeitraum, meldungAb, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                            meldungAb.entgelt = GetEntgelt(key, rueckgabe, meldungAb.grund, meldungAb.von, meldungAb.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                            meldungAb.uventgelt = GetEntgelt(key, rueckgabe, meldungAb.grund, meldungAb.von, meldungAb.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldungAb.Unfallversicherung);
                            rueckgabe.Add(meldungAb);
                            Meldung meldungAn = new Meldung(meldungAb);
                            Meldung meldungAn_ = meldungAn;
                            meldungAn_.bgs = zeitraum[t, Monat, Jahr].bgs;
                            meldungAn_.pgs = zeitraum[t, Monat, Jahr].pgs;
                            meldungAn_.kkasse = zeitraum[t, Monat, Jahr].kkasse;
                            meldungAn_.bWest = zeitraum[t, Monat, Jahr].bWest;
                            meldungAn_.Gleitzone = zeitraum[t, Monat, Jahr].Gleitzone;
                            meldungAn.grund = 13;
                            meldungAn.bis = new DateTime();
                            meldungAn.von = new DateTime(Jahr, Monat, t);
                            meldungAn_.entgelt = 0;
                            meldungAn_.uventgelt = 0;
                            meldungAn_.Unfallversicherung = new List<UVInfo>();
                            rueckgabe.Add(meldungAn);
                        }
                    }
                    // Drops the pool; the next day builds a new one that includes this day's
                    // additions.
                    Meldepool = null;temporaererMeldepool = null;
                }
            }
            #region BESONDERE MELDUNGEN Fehlzeiten/Mini-, geringfügig Beschäftigt, Elternzeit:
            // Walks the month backwards, so the latest qualifying day is found first; the 34/35
            // and 51–53 branches stop the walk after adding one Meldung.
            for (int i = System.DateTime.DaysInMonth(Jahr, Monat); i >= 1; i--)
            {
                int t, r; DateTime nachGlasStueckzeitpunkt;
                // Fills t, r and nachGlasStueckzeitpunkt from the interruption data of day i; r is
                // mapped to a grund below and the date gives the period end.
                zeitraum.GetUnterbrechungsinformationen(i, Monat, Jahr, out t, out r, out nachGlasStueckzeitpunkt);
                int meldegrundDerFehlzeit = Renverio.GetMeldegrundDerFehlzeit(r);
                // Grund 30 has no break, so every day with this mapping adds a Meldung; the
                // cleanup in GeneriereStornierungen drops later ones it finds equal to earlier
                // ones.
                if (meldegrundDerFehlzeit == 30)
                {
                    Meldung meldung = new Meldung();
                    meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                    meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                    meldung.grund = 30;
                    // The Meldung ends the day before nachGlasStueckzeitpunkt.
                    meldung.bis = nachGlasStueckzeitpunkt.AddDays(-1);
                    List<Meldung> tempPool = new List<Meldung>();
                    tempPool.AddRange(GetMeldungen(key));
                    tempPool.AddRange(rueckgabe);
                    meldung.von = GetBeginnDerMeldung(tempPool.ToArray(), zeitraum, meldung, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                    // Data comes from the Zeitraum day at bis, so that day must lie inside the
                    // Zeitraum or the indexer is reached with a date it may not hold.
                    meldung.bgs = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].bgs;
                    meldung.pgs = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].pgs;
                    meldung.kkasse = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].kkasse;
                    meldung.bWest = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].bWest;
                    meldung.Gleitzone = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].Gleitzone;
                    meldung.entgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                    meldung.uventgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
                    tempPool = null;
                    rueckgabe.Add(meldung);
                }
                else if (meldegrundDerFehlzeit == 34 ||
                    meldegrundDerFehlzeit == 35)
                {
                    // Fires only on the day one month after nachGlasStueckzeitpunkt, minus one
                    // day: a date of 2013-02-10 gives 2013-03-09, so a Meldung is added only when
                    // closing March 2013 and i is 9.
                    if (nachGlasStueckzeitpunkt.AddMonths(1).AddDays(-1).Year == Jahr)
                    {
                        if (nachGlasStueckzeitpunkt.AddMonths(1).AddDays(-1).Month == Monat)
                        {
                            if (nachGlasStueckzeitpunkt.AddMonths(1).AddDays(-1).Day == i)
                            {
                                Meldung meldung = new Meldung();
                                meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                                meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                                meldung.grund = meldegrundDerFehlzeit;
                                meldung.bis = nachGlasStueckzeitpunkt.AddMonths(1).AddDays(-1);
                                List<Meldung> tempPool = new List<Meldung>();
                                tempPool.AddRange(GetMeldungen(key));
                                tempPool.AddRange(rueckgabe);
                                meldung.von = GetBeginnDerMeldung(tempPool.ToArray(), zeitraum, meldung, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                                meldung.bgs = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].bgs;
                                meldung.pgs = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].pgs;
                                meldung.kkasse = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].kkasse;
                                meldung.bWest = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].bWest;
                                meldung.Gleitzone = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].Gleitzone;
                                meldung.entgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                                meldung.uventgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
                                tempPool = null;
                                rueckgabe.Add(meldung);
                                // Only one 34/35 Meldung per month; the backward walk ends here.
                                break;
                            }
                        }
                    }
                }
                else if (meldegrundDerFehlzeit == 51 ||
                    meldegrundDerFehlzeit == 52 ||
                    meldegrundDerFehlzeit == 53)
                {
                    // Needs a positive t, a span from nachGlasStueckzeitpunkt to day i that passes
                    // Zeitraum.EnthaeltGenauEinenKomplettenKalendermonat, and no match from
                    // Zeitraum.EnthaeltSLBezug for the person in that span.
                    if (t > 0 && Zeitraum.EnthaeltGenauEinenKomplettenKalendermonat(nachGlasStueckzeitpunkt, new DateTime(Jahr, Monat, i)) && !Zeitraum.EnthaeltSLBezug((Renverio)parent, p, nachGlasStueckzeitpunkt, new DateTime(Jahr, Monat, i), Abrechnungszeitpunkt))
                    {
                        Meldung meldung = new Meldung();
                        meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                        meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                        meldung.grund = meldegrundDerFehlzeit;
                        // Ends the day before nachGlasStueckzeitpunkt, like the grund 30 case.
                        meldung.bis = nachGlasStueckzeitpunkt.AddDays(-1);
                        List<Meldung> tempPool = new List<Meldung>();
                        tempPool.AddRange(GetMeldungen(key));
                        tempPool.AddRange(rueckgabe);
                        meldung.von = GetBeginnDerMeldung(tempPool.ToArray(), zeitraum, meldung, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                        meldung.bgs = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].bgs;
                        meldung.pgs = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].pgs;
                        meldung.kkasse = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].kkasse;
                        meldung.bWest = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].bWest;
                        meldung.Gleitzone = zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].Gleitzone;
                        meldung.entgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                        meldung.uventgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
                        tempPool = null;
                        rueckgabe.Add(meldung);
                        // Only one such Meldung per month, taken from the latest qualifying day.
                        break;
                    }
                }
            }
            // Every exit day yields a deregistration, preceded by an absence Meldung when the
            // interruption at that day maps to 51, 52 or 53.
            for (int i = 1; i <= System.DateTime.DaysInMonth(Jahr, Monat); i++)
            {
                if (zeitraum[i, Monat, Jahr].austritt)
                {
                    int t, r;
                    DateTime nachGlasStueckzeitpunkt;
                    zeitraum.GetUnterbrechungsinformationen(i, Monat, Jahr, out t, out r, out nachGlasStueckzeitpunkt);
                    int meldegrundDerFehlzeit = Renverio.GetMeldegrundDerFehlzeit(r);
                    Meldung meldungGS = new Meldung();
                    List<Meldung> tempPool = new List<Meldung>();
                    // The absence Meldung ends the day before nachGlasStueckzeitpunkt and is added
                    // before the deregistration, so GetBeginnDerMeldung for the deregistration
                    // sees it in the pool.
                    if (meldegrundDerFehlzeit == 51 || meldegrundDerFehlzeit == 52 || meldegrundDerFehlzeit == 53)
                    {
                        meldungGS = new Meldung();
                        meldungGS.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                        meldungGS.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                        meldungGS.grund = meldegrundDerFehlzeit;
                        meldungGS.bis = nachGlasStueckzeitpunkt.AddDays(-1);
                        tempPool = new List<Meldung>();
                        tempPool.AddRange(GetMeldungen(key));
                        tempPool.AddRange(rueckgabe);
                        meldungGS.von = GetBeginnDerMeldung(tempPool.ToArray(), zeitraum, meldungGS, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                        meldungGS.bgs = zeitraum[meldungGS.bis.Day, meldungGS.bis.Month, meldungGS.bis.Year].bgs;
                        meldungGS.pgs = zeitraum[meldungGS.bis.Day, meldungGS.bis.Month, meldungGS.bis.Year].pgs;
                        meldungGS.kkasse = zeitraum[meldungGS.bis.Day, meldungGS.bis.Month, meldungGS.bis.Year].kkasse;
                        // The legal area is taken from the month's first day, the other data from
                        // the day at bis.
                        meldungGS.bWest = zeitraum[1, Monat, Jahr].bWest;
                        meldungGS.Gleitzone = zeitraum[meldungGS.bis.Day, meldungGS.bis.Month, meldungGS.bis.Year].Gleitzone;
                        meldungGS.entgelt = GetEntgelt(key, rueckgabe, meldungGS.grund, meldungGS.von, meldungGS.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                        meldungGS.uventgelt = GetEntgelt(key, rueckgabe, meldungGS.grund, meldungGS.von, meldungGS.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldungGS.Unfallversicherung);
                        tempPool = null;
                        rueckgabe.Add(meldungGS);
                    }
                    //Abmeldung
                    meldungGS = new Meldung();
                    // The deregistration takes its data from the month's first day, not from the
                    // exit day.
                    meldungGS.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                    meldungGS.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                    meldungGS.bgs = zeitraum[1, Monat, Jahr].bgs;
                    meldungGS.pgs = zeitraum[1, Monat, Jahr].pgs;
                    meldungGS.kkasse = zeitraum[1, Monat, Jahr].kkasse;
                    meldungGS.bWest = zeitraum[1, Monat, Jahr].bWest;
                    meldungGS.Gleitzone = zeitraum[1, Monat, Jahr].Gleitzone;
                    meldungGS.grund = 30;
                    // An austrittsgrund of 1 to 3 gives 31 to 33 (2 gives 32); 4 gives 49, 5 gives
                    // 36, anything else keeps 30.
                    if (zeitraum[i, Monat, Jahr].austrittsgrund >= 1 && zeitraum[i, Monat, Jahr].austrittsgrund <= 3)
                        meldungGS.grund = 30 + zeitraum[i, Monat, Jahr].austrittsgrund;
                    else if (zeitraum[i, Monat, Jahr].austrittsgrund == 4) meldungGS.grund = 49;
                    else if (zeitraum[i, Monat, Jahr].austrittsgrund == 5) meldungGS.grund = 36;
                    // The deregistration ends on the exit day itself.
                    meldungGS.bis = new DateTime(Jahr, Monat, i);
                    tempPool = new List<Meldung>();
                    tempPool.AddRange(GetMeldungen(key));
                    tempPool.AddRange(rueckgabe);
                    // The pool holds the absence Meldung added just above, so the start can move
                    // past it.
                    meldungGS.von = GetBeginnDerMeldung(tempPool.ToArray(), zeitraum, meldungGS, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                    meldungGS.entgelt = GetEntgelt(key, rueckgabe, meldungGS.grund, meldungGS.von, meldungGS.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                    meldungGS.uventgelt = GetEntgelt(key, rueckgabe, meldungGS.grund, meldungGS.von, meldungGS.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldungGS.Unfallversicherung);
                    tempPool = null;
                    rueckgabe.Add(meldungGS);
                }
            }
            #endregion
            // Only when closing January: a grund 50 Meldung for the previous year is added when no
            // generated Meldung (other than grund 54 or a cancellation) already ends on 31
            // December and the person is registered on that day.
            if (Monat == 1)
            {
                bool AllesAusgemeldet = true;
                foreach (Meldung item in rueckgabe)
                {
                    // Any generated non-cancelled Meldung ending on 31 December, other than grund
                    // 54, already reports the old year.
                    if (item.bis == new DateTime(Jahr, Monat, 1).AddDays(-1) && !item.storno && item.grund != 54) AllesAusgemeldet = false;
                }
                List<Meldung> temporaererMeldepool = new List<Meldung>(); foreach (Meldung item in rueckgabe) temporaererMeldepool.Add(item);
                // Runs on a copy of the generated list, but GeneriereStornierungen may still
                // remove entries from the archive itself.
                GeneriereStornierungen(ref temporaererMeldepool, key, Monat, Jahr, Abrechnungszeitpunkt, fst);
                List<Meldung> tempPool = new List<Meldung>();
                tempPool.AddRange(GetMeldungen(key));
                tempPool.AddRange(temporaererMeldepool);
                Meldung[] Meldepool = tempPool.ToArray();
                // Judged on the archive plus the reconciled copy, for 31 December of the previous
                // year.
                if (!IstAngemeldet(Meldepool, zeitraum, new DateTime(Jahr, Monat, 1).AddDays(-1))) AllesAusgemeldet = false;
                // Example: closing January 2013 gives a Meldung until 2012-12-31 whose start comes
                // from GetBeginnDerMeldung.
                if (AllesAusgemeldet)
                {
                    Meldung meldung = new Meldung();
                    meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                    meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                    meldung.bgs = zeitraum[1, Monat, Jahr].bgs;
                    meldung.pgs = zeitraum[1, Monat, Jahr].pgs;
                    meldung.kkasse = zeitraum[1, Monat, Jahr].kkasse;
                    meldung.Gleitzone = zeitraum[1, Monat, Jahr].Gleitzone;
                    meldung.grund = 50;
                    meldung.bis = new DateTime(Jahr, Monat, 1).AddDays(-1);
                    meldung.von = GetBeginnDerMeldung(Meldepool, zeitraum, meldung, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                    meldung.entgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                    meldung.uventgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
                    // Only added with non-zero pension pay and when 31 December is not an exit
                    // day; a day outside the Zeitraum makes the indexer throw, which is caught and
                    // leaves it out.
                    if (meldung.entgelt != 0)
                    {
                        try
                        {
                            if (!zeitraum[meldung.bis.Day, meldung.bis.Month, meldung.bis.Year].austritt) rueckgabe.Add(meldung);
                        }
                        catch { }
                    }
                }
                Meldepool = null;tempPool = null;
            }
            //Geringfügig beschäftigt-Hinweis
            if (an.svp_sonst != 0 && an.svtage == 0 && !an.mk)
            {
                // Grund 54 (the Geringfügig beschäftigt-Hinweis) covers the whole month, with pay
                // for that month computed before any shift of the period below.
                Meldung meldung = new Meldung();
                meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                meldung.bgs = zeitraum[1, Monat, Jahr].bgs;
                meldung.pgs = zeitraum[1, Monat, Jahr].pgs;
                meldung.kkasse = zeitraum[1, Monat, Jahr].kkasse;
                meldung.bWest = zeitraum[1, Monat, Jahr].bWest;
                meldung.Gleitzone = zeitraum[1, Monat, Jahr].Gleitzone;
                meldung.grund = 54;
                // Default period is the closed month from the 1st to its last day.
                meldung.von = new DateTime(Jahr, Monat, 1);
                meldung.bis = new DateTime(Jahr, Monat, DateTime.DaysInMonth(Jahr, Monat));
                List<Meldung> tempPool = new List<Meldung>();
                tempPool.AddRange(GetMeldungen(key));
                tempPool.AddRange(rueckgabe);
                meldung.entgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                meldung.uventgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
                // When the person is not employed at month end, the period moves to the last
                // employed month of Jahr; Jahr + 1 is passed because the helper looks at the year
                // before the one it receives.
                if (!IstInArbeitsrechtlicherBeschaeftigung(tempPool.ToArray(), zeitraum, meldung.bis))
                {
                    DateTime LetztenBeschaeftigterImVorjahr = GetLetztenArbeitsrechtlichenBeschaeftigungsmonatImVorjahr(Jahr + 1, ref tempPool, ref zeitraum, Abrechnungszeitpunkt);
                    // A default result means no such month was found, and the period stays on the
                    // closed month.
                    if (LetztenBeschaeftigterImVorjahr != new DateTime())
                    {
                        meldung.von = new DateTime(LetztenBeschaeftigterImVorjahr.Year, LetztenBeschaeftigterImVorjahr.Month, 1);
                        meldung.bis = new DateTime(LetztenBeschaeftigterImVorjahr.Year, LetztenBeschaeftigterImVorjahr.Month, DateTime.DaysInMonth(LetztenBeschaeftigterImVorjahr.Year, LetztenBeschaeftigterImVorjahr.Month));
                    }
                }
                tempPool = null;
                rueckgabe.Add(meldung);
            }
            else if (an.mk)//Geringfügig beschäftigt-Hinweis Monatsfrist
            {
                // Monthly variant for mk: pay comes from the January to March Ans of the year, and
                // the period is the last employed month of the previous year.
                Meldung meldung = new Meldung();
                meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                meldung.kkasse = zeitraum[1, Monat, Jahr].kkasse;
                meldung.bWest = zeitraum[1, Monat, Jahr].bWest;
                meldung.Gleitzone = zeitraum[1, Monat, Jahr].Gleitzone;
                meldung.grund = 54;
                Renverio l = (Renverio)parent;
                // Ans valid from 1 January to 1 March of Jahr, one per loaded month in that range.
                List<An> Ans = GetGueltigeAns(ref l, key, new DateTime(Jahr, 1, 1), new DateTime(Jahr, 3, 1), Abrechnungszeitpunkt);
                meldung.entgelt = 0;
                foreach (An item in Ans)//Nur bei MK
                    if (item.mk) meldung.entgelt += item.rvp_sons;
                // Converts hundredths to whole units with rounding: 12345 gives 123, 12350 gives
                // 124.
                meldung.entgelt = (meldung.entgelt + 50) / 100;
                #region für Monatsablehnung muss im Vorjahr angemeldet sein

                List<Meldung> tempPool = new List<Meldung>();
                tempPool.AddRange(GetMeldungen(key));
                // Returns the default date when no employed month exists in the previous year; the
                // indexers below then throw and the closed month's bgs and pgs are used.
                DateTime LetztenBeschaeftigterImVorjahr = GetLetztenArbeitsrechtlichenBeschaeftigungsmonatImVorjahr(Jahr, ref tempPool, ref zeitraum, Abrechnungszeitpunkt);
                // Takes bgs and pgs from the first day of that month when it lies in the Zeitraum.
                try { meldung.bgs = zeitraum[1, LetztenBeschaeftigterImVorjahr.Month, LetztenBeschaeftigterImVorjahr.Year].bgs; }
                catch { meldung.bgs = zeitraum[1, Monat, Jahr].bgs; }
                try { meldung.pgs = zeitraum[1, LetztenBeschaeftigterImVorjahr.Month, LetztenBeschaeftigterImVorjahr.Year].pgs; }
                catch { meldung.pgs = zeitraum[1, Monat, Jahr].pgs; }
                // With the default date the period becomes 0001-01-01 to 0001-01-31.
                meldung.von = new DateTime(LetztenBeschaeftigterImVorjahr.Year, LetztenBeschaeftigterImVorjahr.Month, 1);
                meldung.bis = new DateTime(LetztenBeschaeftigterImVorjahr.Year, LetztenBeschaeftigterImVorjahr.Month, DateTime.DaysInMonth(LetztenBeschaeftigterImVorjahr.Year, LetztenBeschaeftigterImVorjahr.Month));
                meldung.mk = true;
                tempPool.AddRange(rueckgabe);
                // The pool now holds the archive plus everything generated, so the search sees
                // this month's Meldungen too.
                Meldung MonatsablehnungGrundlage = GetLetzteEntgeltmeldungImVorjahr(Jahr, ref tempPool, Abrechnungszeitpunkt);
                // Added unless the last previous-year Entgeltmeldung agrees on pgs, bgs, health
                // fund and abrechnungszeitpunkt.
                if (MonatsablehnungGrundlage == new Meldung() || MonatsablehnungGrundlage.pgs != meldung.pgs || MonatsablehnungGrundlage.bgs != meldung.bgs || MonatsablehnungGrundlage.kkasse != meldung.kkasse || MonatsablehnungGrundlage.abrechnungszeitpunkt != meldung.abrechnungszeitpunkt) rueckgabe.Add(meldung);
                tempPool = null;
                #endregion
                // Cancellations are computed on a copy only to judge employment before the current
                // month; the archive can still lose entries in this call.
                List<Meldung> temporaererMeldepool = new List<Meldung>(); foreach (Meldung item in rueckgabe) temporaererMeldepool.Add(item);
                GeneriereStornierungen(ref temporaererMeldepool, key, Monat, Jahr, Abrechnungszeitpunkt, fst);
                tempPool = new List<Meldung>();
                tempPool.AddRange(GetMeldungen(key));
                tempPool.AddRange(temporaererMeldepool);
                Meldung[] Meldepool = tempPool.ToArray();
                // Not employed at the end of the previous month: a second grund 54 copy for the
                // closed month carries accident insurance data with zero pension pay.
                if (!IstInArbeitsrechtlicherBeschaeftigung(Meldepool, zeitraum, new DateTime(Jahr, Monat, 1).AddDays(-1)))
                {
                    // A fresh copy, so the Meldung already added above keeps its own period and
                    // pay.
                    meldung = new Meldung(meldung);//Für Unfallversicherungsdinge
                    meldung.von = new DateTime(Jahr, Monat, 1);
                    meldung.bis = new DateTime(Jahr, Monat, DateTime.DaysInMonth(Jahr, Monat));
                    meldung.entgelt = 0;
                    meldung.uventgelt = GetEntgelt(key, rueckgabe, meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
                    rueckgabe.Add(meldung);
                }
            }
            // Reissues an archived, non-cancelled grund 57 Meldung of this person for this month
            // when recomputed data differs in a way GleicheMeldeinformationen detects; only the
            // first such case per call is handled.
            for (int i = 0; i < BereinigeMeldepoolVonStornierungen(meldungen.ToArray()).Count; i++)
            {
                Meldung item_ = BereinigeMeldepoolVonStornierungen(meldungen.ToArray())[i];
                // The cleaned archive holds every key, so the key test picks this person; entries
                // already stamped with this Abrechnungszeitpunkt are skipped.
                if (item_.grund == 57 && item_.key == p.key && item_.abrechnungszeitpunkt != Abrechnungszeitpunkt && !item_.storno && item_.bedingtDurchMonat == new DateTime(Jahr, Monat, 1))
                {
                    Meldung Neu = new Meldung(item_);
                    Neu.key = p.key;
                    Neu.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                    Neu.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                    // Data comes from the current An instead of the archived entry; only bis is
                    // kept from it.
                    Neu.bgs = an.bgs; Neu.pgs = an.pgs; Neu.kkasse = an.kkasse; Neu.grund = 57;
                    Neu.bis = item_.bis;
                    List<Meldung> tempPool = new List<Meldung>();
                    tempPool.AddRange(BereinigeMeldepoolVonStornierungen(GetMeldungen(p.key).ToArray()));
                    // The start is computed from the person's archive only, with cancelled pairs
                    // removed.
                    Neu.von = GetBeginnDerMeldung(tempPool.ToArray(), zeitraum, Neu, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
                    Neu.entgelt = GetEntgelt(p.key, new List<Meldung>(), Neu.grund, Neu.von, Neu.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
                    Neu.uventgelt = GetEntgelt(p.key, new List<Meldung>(), Neu.grund, Neu.von, Neu.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out Neu.Unfallversicherung);
                    tempPool = null;
                    // A reissue requires a match under the flags (false, true) and a mismatch
                    // under (true, true); the old entry is cancelled and the new one added with
                    // the same Abrechnungszeitpunkt.
                    if (Meldung.GleicheMeldeinformationen(item_, Neu, false, true) && !Meldung.GleicheMeldeinformationen(item_, Neu, true, true))
                    {
                        Meldung StornoMeldung = new Meldung(item_);
                        StornoMeldung.storno = true;
                        StornoMeldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                        Neu.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                        rueckgabe.Add(StornoMeldung);
                        rueckgabe.Add(Neu);
                        break;
                    }
                }
            }

            // For multiple employment from 2012 on, one grund 58 Meldung is added when the person
            // is registered on any day of the month.
            if (an.mehrfach && Jahr >= 2012)
            {
                bool bNachlagemeldungNoetig = false;
                // Stops at the first registered day; a new pool is built per day but its content
                // does not change within the loop.
                for (int i = 1; i <= DateTime.DaysInMonth(Jahr, Monat); i++)
                {
                    List<Meldung> tempPool = new List<Meldung>();
                    tempPool.AddRange(GetMeldungen(key));
                    tempPool.AddRange(rueckgabe);
                    if (IstAngemeldet(tempPool.ToArray(), zeitraum, new DateTime(Jahr, Monat, i))) { bNachlagemeldungNoetig = true; break; }
                }
                if (bNachlagemeldungNoetig)
                {
                    // Grund 58 carries no pay of its own; GetEntgelt also returns 0 for it.
                    Meldung meldung = new Meldung();
                    meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                    meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
                    meldung.bgs = zeitraum[1, Monat, Jahr].bgs;
                    meldung.pgs = zeitraum[1, Monat, Jahr].pgs;
                    meldung.kkasse = zeitraum[1, Monat, Jahr].kkasse;
                    meldung.bWest = zeitraum[1, Monat, Jahr].bWest;
                    meldung.grund = 58;
                    meldung.von = new DateTime(Jahr, Monat, 1);
                    meldung.bis = new DateTime(Jahr, Monat, DateTime.DaysInMonth(Jahr, Monat));
                    meldung.entgelt = 0;
                    meldung.Gleitzone = zeitraum[1, Monat, Jahr].Gleitzone;
                    // The one-off part is svp_sonst and the running part the remainder: svp 250000
                    // with svp_sonst 50000 gives 200000 and 50000.
                    meldung.GKVMM_EGAEntgelt = an.svp_sonst;
                    meldung.GKVMM_lfdEntgelt = an.svp - an.svp_sonst;
                    meldung.GKVMM_Elterneigenschaft = an.eltern;
                    meldung.GKVMM_Grund = 0;
                    meldung.GKVMM_GZ = 0;
                    meldung.GKVMM_PVSachsen = (an.bundesland == Fst.Bundesland.Sachsen);
                    meldung.SVTage = an.svtage;
                    rueckgabe.Add(meldung);
                }

            }
            // An exit day with austrittsgrund 6 replaces everything generated with cancellation
            // copies of all active archived Meldungen of this person.
            for (int i = 1; i <= DateTime.DaysInMonth(Jahr, Monat); i++)
            {
                if (zeitraum[i, Monat, Jahr].austritt && zeitraum[i, Monat, Jahr].austrittsgrund == 6)
                {
                    // Clearing first means only cancellations remain, whatever was built above.
                    rueckgabe.Clear();
                    foreach (Meldung meldung in BereinigeMeldepoolVonStornierungen(GetMeldungen(key).ToArray()))
                    {
                        if (!meldung.storno)
                        {
                            Meldung neu = new Meldung(meldung);
                            neu.storno = true;
                            neu.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                            rueckgabe.Add(neu);
                        }
                    }
                }
            }
            // Reconciliation runs on the final list: cancellations of archived entries, duplicate
            // removal and pay adjustment.
            GeneriereStornierungen(ref rueckgabe, key, Monat, Jahr, Abrechnungszeitpunkt, fst);
            // Empty method, so this call has no effect.
            BereinigeSondermeldungen(ref rueckgabe, key, Monat, Jahr, Abrechnungszeitpunkt);
            // Cancellations keep the data of the entry they cancel; all other Meldungen get
            // person, employer and insurance details.
            for (int i = 0; i < rueckgabe.Count; i++)
            {
                Meldung m = rueckgabe[i];
                if (!m.storno)
                {
                    Renverio l = (Renverio)parent;
                    List<An> Ans = GetGueltigeAns(ref l, key, m.bis, m.bis, Abrechnungszeitpunkt);
                    An curr_an = an;
                    // The An valid at the Meldung's end is used when exactly one is found;
                    // otherwise the An passed in for the month is used.
                    if (Ans.Count == 1) curr_an = Ans[0];
                    ErgaenzeMeldeinformationen(ref m, Monat, Jahr, ref l, ref p, ref curr_an, ref fst);
                    rueckgabe[i] = m;
                }
            }
            // For the first non-cancelled Meldung with grund 15 or higher, the address and name
            // are compared with those of the last archived Meldung of the person, and differences
            // set bDBAN and bDBNA.
            for (int i = 0; i < rueckgabe.Count; i++)
            {
                Meldung m = rueckgabe[i];
                if (m.grund >= 15 && !m.storno)
                {
                    try
                    {
                        // An empty archive for the key makes the index -1 and throws; continue
                        // then tries the next candidate, so no flags are set.
                        Meldung letztAbgemeldete = new Meldung(GetMeldungen(key)[GetMeldungen(key).Count - 1]);
                        if (Meldung.BuildDBAN(letztAbgemeldete.Land, letztAbgemeldete.Plz, letztAbgemeldete.Ort, letztAbgemeldete.Strasse) != Meldung.BuildDBAN(m.Land, m.Plz, m.Ort, m.Strasse)) m.bDBAN = true;
                        if (Meldung.BuildDBNA(letztAbgemeldete.name, letztAbgemeldete.Vorname, letztAbgemeldete.Vorsatz, letztAbgemeldete.Zusatz, letztAbgemeldete.Titel, letztAbgemeldete.grund) != Meldung.BuildDBNA(m.name, m.Vorname, m.Vorsatz, m.Zusatz, m.Titel, m.grund)) m.bDBNA = true;
                    }
                    catch { continue; }
                    // Only one Meldung gets the flags; the loop ends after the first one compared
                    // without an exception.
                    break;
                }
            }
            return rueckgabe.ToArray();
        }
        /// <summary>
        /// Has no body; calling it changes nothing.
        /// </summary>
        void BereinigeSondermeldungen(ref List<Meldung> rueckgabe, string key, int Monat, int Jahr, DateTime Abrechnungszeitpunkt)
        {
        }
        #endregion
        #region PasseEntgeltAn
        /// <summary>
        /// Recomputes pay for each non-cancelled Meldung in rueckgabe other than grund 54: pension
        /// pay when bRV is set (only for Meldungen with non-zero pension pay), accident insurance
        /// pay otherwise. The span is shortened first so that months already covered by other
        /// Meldungen are not counted twice.
        /// </summary>
        public void PasseEntgeltAn(string key, ref List<Meldung> rueckgabe, int Monat, int Jahr, DateTime Abrechnungszeitpunkt, Fst fst, bool bRV)
        {
            List<Meldung> temporaererMeldepool = new List<Meldung>();
            temporaererMeldepool.AddRange(rueckgabe);
            temporaererMeldepool.AddRange(GetMeldungen(key));
            // The pool holds the generated and the archived Meldungen with cancelled pairs
            // removed.
            temporaererMeldepool = BereinigeMeldepoolVonStornierungen(temporaererMeldepool.ToArray());
            Renverio renverio = (Renverio)parent;
            foreach (Meldung m in rueckgabe)
            {
                // In the pension pass, Meldungen with zero pay keep it; in the accident pass all
                // of them are recomputed.
                if ((bRV && m.entgelt != 0) || !bRV)
                {
                    if (m.grund != 54 && !m.storno)
                    {
                        DateTime von = m.von, bis = m.bis;
                        // A 34/35 Meldung ending mid-month drops its last, partial month when the
                        // An at bis has running pension pay: bis 2013-03-20 becomes 2013-02-28.
                        if (m.grund == 34 || m.grund == 35)
                        {
                            if (m.bis.Day != DateTime.DaysInMonth(m.bis.Year, m.bis.Month))
                            {
                                List<An> Ans = GetGueltigeAns(ref renverio, key, m.bis, m.bis, Abrechnungszeitpunkt);
                                if (Ans.Count >= 1 && Ans[0].rvp - Ans[0].rvp_sons != 0)
                                {
                                    bis = new DateTime(m.bis.Year, m.bis.Month, 1).AddDays(-1);
                                }
                            }
                        }
                        // Pay from grund 54 cases that is taken out of the pension figure.
                        long WegenGGW = 0;
                        foreach (Meldung item in temporaererMeldepool)//Überschuss-Entfernung  Anmeldung/-ändernde Meldungen
                        {
                            // Any other pool Meldung with different data whose months cover von
                            // pushes von past it.
                            if (!Meldung.GleicheMeldeinformationen(m, item, false, true) && m != item)
                                if (von >= new DateTime(item.von.Year, item.von.Month, 1) && von <= new DateTime(item.bis.Year, item.bis.Month, DateTime.DaysInMonth(item.bis.Year, item.bis.Month)))
                                    if (item.grund != 54)
                                    {
                                        // von moves to the 1st of the month after that Meldung
                                        // ends: a Meldung ending 2013-02-14 moves von from
                                        // 2013-02-01 to 2013-03-01.
                                        von = new DateTime(item.bis.Year, item.bis.Month, DateTime.DaysInMonth(item.bis.Year, item.bis.Month)).AddDays(1);
                                        // For 34/35, or a Meldung ending on a day equal to the
                                        // length of m's end month, with running pension pay in the
                                        // An at its end, von goes back to the 1st of that end
                                        // month.
                                        if (item.grund == 34 || item.grund == 35 || item.bis.Day == DateTime.DaysInMonth(m.bis.Year, m.bis.Month))
                                        {
                                            List<An> Ans = GetGueltigeAns(ref renverio, key, item.bis, item.bis, Abrechnungszeitpunkt);
                                            if (Ans.Count >= 1 && Ans[0].rvp - Ans[0].rvp_sons != 0) von = new DateTime(item.bis.Year, item.bis.Month, 1);
                                        }

                                    }
                        }
                        if (bRV)
                        {
                            foreach (An an in GetGueltigeAns(ref renverio, key, m.von, m.bis, Abrechnungszeitpunkt))
                            {
                                // Every An in the span of the mk kind, or with one-off pay and no
                                // SV days, contributes its rounded one-off pension pay: rvp_sons
                                // 12349 gives 123.
                                if (an.mk || (an.svp_sonst != 0 && an.svtage == 0 && !an.mk)) WegenGGW += (an.rvp_sons + 50) / 100;
                            }
                        }
                        // GetLetzteEntgeltmeldungImVorjahr also replaces the pool with its cleaned
                        // version through ref.
                        Meldung AbsichtlicherUeberschuss = GetLetzteEntgeltmeldungImVorjahr(Abrechnungszeitpunkt.Year, ref temporaererMeldepool, Abrechnungszeitpunkt);
                        // For the last previous-year Entgeltmeldung, mk one-off pay from January
                        // to March with matching pgs, bgs and fund is given back, so that pay
                        // stays in it.
                        if (AbsichtlicherUeberschuss == m)
                        {
                            foreach (An an in GetGueltigeAns(ref renverio, key, new DateTime(Abrechnungszeitpunkt.Year, 1, 1), new DateTime(Abrechnungszeitpunkt.Year, 3, 1), Abrechnungszeitpunkt))
                            {
                                if (an.mk && an.pgs == AbsichtlicherUeberschuss.pgs && an.bgs == AbsichtlicherUeberschuss.bgs && an.kkasse == AbsichtlicherUeberschuss.kkasse
                                    && AbsichtlicherUeberschuss.abrechnungszeitpunkt == Abrechnungszeitpunkt)
                                    WegenGGW -= (an.rvp_sons + 50) / 100;
                            }
                        }
                        // The pension figure is recomputed over the shortened span, minus the
                        // grund 54 share; the accident branch also replaces the per-tariff list.
                        if (bRV) m.entgelt = (GetEntgelt(key, rueckgabe, m.grund, von, bis, Monat, Jahr, Abrechnungszeitpunkt, fst) - WegenGGW);
                        else if (!bRV) m.uventgelt = GetEntgelt(key, rueckgabe, m.grund, von, bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out m.Unfallversicherung);
                    }
                }
            }
        }
        public void PasseEntgeltAn(string key, ref List<Meldung> rueckgabe, int Monat, int Jahr, DateTime Abrechnungszeitpunkt, Fst fst)
        {
            // The pension pass runs first; the accident pass follows on the same list.
            PasseEntgeltAn(key, ref rueckgabe, Monat, Jahr, Abrechnungszeitpunkt, fst, true);
            PasseEntgeltAn(key, ref rueckgabe, Monat, Jahr, Abrechnungszeitpunkt, fst, false);
        }
        /// <summary>
        /// Reconciles generated Meldungen with the archive: marks archived entries for
        /// cancellation, appends cancellation copies, drops duplicates inside the list and
        /// duplicates of archived entries, recomputes pay, and finally removes unsent zero-pay end
        /// Meldungen of this Abrechnungszeitpunkt from the archive.
        /// </summary>
        public void GeneriereStornierungen(ref List<Meldung> rueckgabe, string key, int Monat, int Jahr, DateTime Abrechnungszeitpunkt, Fst fst)
        {
            #region Stornierung ausgewählter Meldungen
            List<Meldung> StorniereAeltere = new List<Meldung>();
            List<Meldung> BereinigeMeldepool = new List<Meldung>();
            // Only this person's archived Meldungen are checked.
            foreach (Meldung m in GetMeldungen(key))
            {
                if (m.grund != 57)
                {
                    // An archived Meldung of the same month stays unless a generated one of that
                    // month carries the same data under (true, true).
                    if (m.bedingtDurchMonat == new DateTime(Jahr, Monat, 1))
                    {
                        bool bDarfEntfernen = false;
                        foreach (Meldung n in rueckgabe)
                        {
                            if (m.bedingtDurchMonat == n.bedingtDurchMonat) //meldung im Rohling und im Meldearchiv beziehen sich auf den gleichen Monat
                            {
                                if (Meldung.GleicheMeldeinformationen(m, n, true, true))
                                {
                                    bDarfEntfernen = true;
                                }
                            }
                        }
                        // Without a matching new Meldung the archived one is cancelled.
                        if (!bDarfEntfernen) StorniereAeltere.Add(m);
                    }
                }
                else if (m.grund == 57)
                {
                    // For grund 57 the first generated Meldung that matches in any of three ways
                    // decides, and the loop stops there.
                    foreach (Meldung n in rueckgabe)
                    {
                        // A full match with the same Abrechnungszeitpunkt notes the generated
                        // entry for removal from the archive instead of a cancellation.
                        if (Meldung.GleicheMeldeinformationen(m, n, true, true) && m.abrechnungszeitpunkt == n.abrechnungszeitpunkt)
                        {
                            BereinigeMeldepool.Add(n);
                            break;
                        }
                        // A partial match under (true, false) or (false, true) cancels the
                        // archived entry.
                        if (Meldung.GleicheMeldeinformationen(m, n, true, false))
                        {
                            StorniereAeltere.Add(m);
                            break;
                        }
                        if (Meldung.GleicheMeldeinformationen(m, n, false, true))
                        {
                            StorniereAeltere.Add(m);
                            break;
                        }
                    }

                }
            }
            // List.Remove does nothing when the entry is not in the archive; sent entries and
            // entries from other Abrechnungszeitpunkte stay.
            foreach (Meldung item in BereinigeMeldepool)
            {
                if (!item.bVersendet && item.abrechnungszeitpunkt == Abrechnungszeitpunkt)
                    meldungen.Remove(item);
            }
            BereinigeMeldepool = new List<Meldung>();
            // Cancellations are copies stamped with the current Abrechnungszeitpunkt, so the
            // archived originals keep their own time.
            foreach (Meldung item in StorniereAeltere)
            {
                Meldung Neu = new Meldung(item);
                Neu.storno = true;
                Neu.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                rueckgabe.Add(Neu);
            }
            StorniereAeltere = new List<Meldung>();
            // A new non-cancelled grund 54 Meldung with the same von and bis as an archived grund
            // 54 cancels that archived one.
            foreach (Meldung item in BereinigeMeldepoolVonStornierungen(rueckgabe.ToArray()))
            {
                foreach (Meldung _item in GetMeldungen(key))
                {
                    // Every archived grund 54 with the same period is cancelled, whatever its
                    // other data.
                    if (!item.storno && item.grund == 54 && _item.grund == 54
                        && item.von == _item.von && item.bis == _item.bis)
                    {
                        Meldung x = new Meldung(_item);
                        x.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                        StorniereAeltere.Add(x);
                    }
                }
            }
            foreach (Meldung item in StorniereAeltere)
            {
                Meldung Neu = new Meldung(item);
                Neu.storno = true;
                Neu.abrechnungszeitpunkt = Abrechnungszeitpunkt;
                rueckgabe.Add(Neu);
            }
            StorniereAeltere = new List<Meldung>();
            #endregion
            #region Bereinigung
            // Compares each Meldung with every earlier one that has the same cancellation state;
            // each duplicate is marked for removal.
            for (int i = 0; i < rueckgabe.Count; i++)
            {
                for (int ii = 0; ii < i; ii++)
                {
                    Meldung a = rueckgabe[i];
                    Meldung b = rueckgabe[ii];
                    // A full match drops the earlier entry.
                    if (Meldung.GleicheMeldeinformationen(a, b, true, true) && a.storno == b.storno) BereinigeMeldepool.Add(b);
                    else if (Meldung.GleicheMeldeinformationen(a, b, true, false) && a.storno == b.storno)
                    {//Regel: Bis-Meldungen überschreiben die von-Meldungen
                        // A match under (true, false): an earlier Meldung with grund 30 to 35 wins
                        // and the later one is dropped, otherwise the earlier one is dropped.
                        if (b.grund >= 30
                            && b.grund <= 35) BereinigeMeldepool.Add(a);
                        else BereinigeMeldepool.Add(b);//Wird entfernt
                    }
                }
            }
            // Remove takes the first occurrence, and an entry noted twice is removed twice.
            foreach (Meldung item in BereinigeMeldepool) rueckgabe.Remove(item);
            BereinigeMeldepool = new List<Meldung>();
            #endregion
            #region bereinigung
            // Generated Meldungen identical to an archived one, with the same cancellation state,
            // are dropped so they are not reported twice.
            for (int i = 0; i < rueckgabe.Count; i++)
            {
                foreach (Meldung item in GetMeldungen(key))
                {
                    if (Meldung.GleicheMeldeinformationen(rueckgabe[i], item, true, true) && rueckgabe[i].storno == item.storno)
                    {
                        BereinigeMeldepool.Add(rueckgabe[i]);
                    }
                }
            }
            foreach (Meldung item in BereinigeMeldepool)
            {
                rueckgabe.Remove(item);
            }
            BereinigeMeldepool = new List<Meldung>();
            StorniereAeltere = new List<Meldung>();
            #endregion
            // Pay is recomputed only after duplicates are gone, because the span adjustment looks
            // at the remaining Meldungen.
            PasseEntgeltAn(key, ref rueckgabe, Monat, Jahr, Abrechnungszeitpunkt, fst);
            BereinigeMeldepool = new List<Meldung>();
            // End Meldungen without pension pay are collected: grund 30 to 35, 50, 51 to 53, and
            // grund 54 without mk.
            foreach (Meldung item in rueckgabe)
            {
                if (item.entgelt == 0)
                {
                    if ((item.grund >= 30 && item.grund <= 35)
                    || item.grund == 50
                    || (item.grund >= 51 && item.grund <= 53)
                    || (item.grund == 54 && !item.mk))
                        BereinigeMeldepool.Add(item);
                }
            }
            // They are removed from the archive list when present there, unsent and stamped with
            // this Abrechnungszeitpunkt.
            foreach (Meldung item in BereinigeMeldepool)
            {
                if (!item.bVersendet && item.abrechnungszeitpunkt == Abrechnungszeitpunkt) meldungen.Remove(item);
            }
        }
        #endregion
        #region manuelleMeldung
        /// <summary>
        /// Adds a user-chosen Meldung for one person and month, built from the An, with start, pay
        /// and details computed like generated ones; the new Meldung is added unless a matching
        /// grund 57 entry is already archived.
        /// </summary>
        public void ManuelleMeldungHinzufuegen(int Meldegrund, int Monat, int Jahr, Person p, An an, Fst fst, DateTime Abrechnungszeitpunkt)
        {
            Zeitraum temporaererZeitraum = new Zeitraum();
            // Same lookup-or-create step as MonatAbschliessen, keeping keys and zeitraum aligned.
            if (keys.Contains(p.key))//wenn der Schlüssel vorhanden ist
            {
                for (int i = 0; i < keys.Count; i++)
                    if (keys[i] == p.key) temporaererZeitraum = zeitraum[i];
            }
            else//Wenn der Schlüssel nicht vorhanden ist.
            {
                temporaererZeitraum = new Zeitraum();
                zeitraum.Add(temporaererZeitraum);
                keys.Add(p.key);
            }
            Meldung meldung = new Meldung();
            meldung.key = p.key;
            meldung.abrechnungszeitpunkt = Abrechnungszeitpunkt;
            meldung.bedingtDurchMonat = new DateTime(Jahr, Monat, 1);
            meldung.bgs = an.bgs;meldung.pgs = an.pgs;meldung.kkasse = an.kkasse;
            meldung.grund = Meldegrund;
            // Only grund 57 gets an end date, the month's last day; other grund values keep the
            // open-end default.
            if (Meldegrund == 57) meldung.bis = new DateTime(Jahr, Monat, DateTime.DaysInMonth(Jahr, Monat));
            // The start is computed from the archive alone; nothing generated this month is
            // considered.
            meldung.von = GetBeginnDerMeldung(GetMeldungen(p.key).ToArray(), temporaererZeitraum, meldung, new DateTime(Jahr, Monat, 1), Abrechnungszeitpunkt);
            List<Meldung> Temporaerpool = new List<Meldung>();
            Temporaerpool.AddRange(GetMeldungen(p.key));
            // Pay is computed with an empty generated list, so only the An data counts.
            meldung.entgelt = GetEntgelt(p.key, new List<Meldung>(), meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst);
            meldung.uventgelt = GetEntgelt(p.key, new List<Meldung>(), meldung.grund, meldung.von, meldung.bis, Monat, Jahr, Abrechnungszeitpunkt, fst, false, out meldung.Unfallversicherung);
            Renverio renverio = (Renverio)parent;
            ErgaenzeMeldeinformationen(ref meldung, Monat, Jahr, ref renverio, ref p, ref an, ref fst);
            // The duplicate test compares key, bis, bgs, fund, pgs and month against archived
            // grund 57 entries only.
            bool already = false;
            foreach(var m in meldungen) {
                if (m.grund == 57 && m.key == meldung.key && m.bis == meldung.bis && m.bgs == meldung.bgs && m.kkasse == meldung.kkasse && m.pgs == meldung.pgs && m.bedingtDurchMonat == meldung.bedingtDurchMonat) {
                    already = true;
                    break;
                }
            }
            if (!already)
                meldungen.Add(meldung);
        }
        #endregion
        #region Hilfsfunktionen
        /// <summary>
        /// Fills a Meldung with person, employer, contact, birth and accident insurance data for
        /// its period; Gleitzone is recomputed for non-cancelled Meldungen with an end date, and
        /// accident insurance entries are merged by tariff.
        /// </summary>
        public void ErgaenzeMeldeinformationen(ref Meldung meldung, int Monat, int Jahr, ref Renverio renverio, ref Person p, ref An an, ref Fst fst)
        {
            #region 1.-Invariant
            // The key is set first because the Gleitzone step below finds the Ans through it.
            meldung.key = p.key;
            //1.2Versichertendaten
            meldung.Nachname = p.anschrift.name1;
            meldung.Vorname = p.anschrift.vorname;
            meldung.Vorsatz = p.anschrift.vorsatz;
            meldung.Zusatz = p.anschrift.zusatz;
            meldung.Titel = p.anschrift.titel;
            meldung.Strasse = p.anschrift.strasse; meldung.Plz = p.anschrift.plz; meldung.Ort = p.anschrift.ort; meldung.Land = p.anschrift.land;
            // Any value other than male gives 'W'.
            meldung.Geschlecht = p.maennlich ? 'M' : 'W';
            // First character of the status text; the Status is set again further down.
            meldung.Status = p.an.status.ToString()[0];
            meldung.Personalnummer = p.nr;
            meldung.Staat = p.an.nationalitaet;
            meldung.EUVersNr = p.euvs;
            // The insurance number is copied only when the check returns an empty string;
            // otherwise the field is left empty.
            if (Pruefroutinen.CheckRentenversicherungsnummer(p.rvsnr) == "") meldung.Rentenversicherungsnummer = p.rvsnr;
            else meldung.Rentenversicherungsnummer = "";
            #region TTSC-Verwendung
            try
            {
                // Three-character codes, or codes with a space at index 2, take the first three
                // characters plus b1 and b2: "123" gives "123" followed by b1 and b2.
                if (an.taetigkeit.Length == 3 || an.taetigkeit.IndexOf(" ") == 2)
                {
                    meldung.ttsc = an.taetigkeit.Substring(0, 3) + an.b1 + an.b2;
                    meldung.ttsc_text = an.taetigkeit;
                }
                else
                {
                    // Longer codes take five characters plus b1 to b4; a shorter or null code
                    // throws, and the catch leaves ttsc empty.
                    meldung.ttsc = an.taetigkeit.Substring(0, 5) + an.b1 + an.b2 + an.b3 + an.b4;
                    meldung.ttsc_text = an.taetigkeit;
                }
            }
            catch { meldung.ttsc = ""; }
            #endregion
            #region 1.5Firmendaten               
            // Fixed values, set the same way for every Meldung.
            meldung.AbsenderBN = "38033970";
            meldung.DSKOName = "Beispielanbieter";
            meldung.DSKOName2 = "";
            meldung.DSKOOrt = "Musterstadt";
            meldung.DSKOPLZ = "12345";
            meldung.DSKOStrasse = "Musterweg 1";

            // Without fst.ma all company fields become empty strings.
            meldung.FirmaName = fst.ma == null ? "" : fst.ma.name1;
            meldung.FirmaName2 = fst.ma == null ? "" : fst.ma.name2;
            meldung.FirmaOrt = fst.ma == null ? "" : fst.ma.ort;
            meldung.FirmaPlz = fst.ma == null ? "" : fst.ma.plz;
            meldung.FirmaStrasse = fst.ma == null ? "" : fst.ma.strasse;
            meldung.bMehrfach = an.mehrfach;
            // Recomputed from the An, replacing the legal area copied from the Zeitraum day.
            meldung.bWest = an.rechtskreisAbw ? !renverio.isWest() : renverio.isWest();
            #region GLZ
            // Cancellations and open-ended Meldungen keep their Gleitzone as it is.
            if (!meldung.storno)
            {
                if (meldung.bis != new DateTime())
                {
                    Int16 GLZ = -1;
                    bool rveigen = false;
                    // One An per loaded month in the period; GLZ collects their codes, and -1
                    // means none has been seen.
                    foreach (An _an in GetGueltigeAns(ref renverio, meldung.key, meldung.von, meldung.bis, meldung.abrechnungszeitpunkt))
                    {
                        Int16 CurrGLZInfo = -1;
                        // Ständig with a false Renverio.isGleitzone check gives 2, ständig
                        // otherwise 1, anything else 0.
                        if (_an.gleitzone == An.Gleitzone.staendig && !renverio.isGleitzone(_an, 0)) CurrGLZInfo = 0x2;
                        else if (_an.gleitzone == An.Gleitzone.staendig) CurrGLZInfo = 0x1;
                        else CurrGLZInfo = 0;
                        rveigen = _an.rveigenanteil;
                        // A period within one month and svp below 40000 forces 0 and ends the
                        // loop.
                        if (meldung.von.Year == meldung.bis.Year && meldung.von.Month == meldung.bis.Month && _an.svp < 40000)
                        {
                            int GZKeine = 0;
                            CurrGLZInfo = (Int16)GZKeine;
                            GLZ = (Int16)GZKeine;
                            break;
                        }
                        // The first code is taken; a differing later one sets 2 and stops. Codes
                        // 1, 1, 0 give 2.
                        if (GLZ == -1) GLZ = CurrGLZInfo;
                        else if (GLZ != CurrGLZInfo)
                        {
                            GLZ = 2;
                            break;
                        }
                    }
                    // 2 (or 0x0A) gives Gleitzone 2 and 1 gives 1; everything else, including -1
                    // when no An was found, gives 0.
                    if (GLZ == 0x0A || GLZ == 0x2) meldung.Gleitzone = 2;
                    else if (GLZ == 0x1) meldung.Gleitzone = 1;
                    else meldung.Gleitzone = 0;
                    // rveigen holds the value of the last An processed and overrides the result
                    // with 0.
                    if (rveigen) meldung.Gleitzone = 0;//Gleitzone = 0 Pflichtfeld bei RV-Eigenanteil
                }
            }
            #endregion
            #endregion
            #endregion
            #region 2.-Invariant
            
            try
            {
                // A fund that is missing from kkassen throws, and the catch leaves both fields
                // unchanged.
                meldung.DateiannahmestelleBN = renverio.kkassen[meldung.kkasse].wtl;
                meldung.kkasseName = renverio.kkassen[meldung.kkasse].name;
            }
            catch { }
            meldung.KomServer = 'K';
            // Overwrites the Status set earlier; appending "0" keeps the index valid for an empty
            // status text, and a resulting '0' becomes a blank.
            meldung.Status = (p.an.status.ToString() + "0")[0];
            if (meldung.Status == '0') meldung.Status = ' ';
            #endregion
            #region 3.-Invariant
            #region Absender
            // Sender and contact data come from the Fst.
            meldung.AbsenderLogischBN = fst.bnr;
            meldung.AnsprechpartnerFax = fst.ber.fax;
            meldung.AnsprechpartnerGeschlecht = fst.ber.maennlich ? 'M' : 'W';
            meldung.AnsprechpartnerMail = fst.ber.email;
            meldung.AnsprechpartnerName = fst.ber.name1;
            meldung.AnsprechpartnerTelefon = fst.ber.telefon;
            #endregion
            #region 3.2Versichertendaten
            //Rentenversicherungsnummer ist schon vorhanden. (Invariant 1.2)
            meldung.Geburtsname = p.gebname != "" ? p.gebname : p.anschrift.name1;
            meldung.Geburtsdatum = p.geburtstag;
            meldung.Geburtsort = p.gebort;
            meldung.Geburtsland = p.gebland;
            meldung.Geburtsvorsatz = p.gebvorsatz;
            meldung.Geburtszusatz = p.gebzusatz;
            #endregion
            #region 3.3 Unfallversicherung
            // Employer accident insurance data from the Fst; the per-tariff entries follow.
            meldung.UnfallVersBN = fst.uvBnr;
            meldung.UnfallVersNr = fst.uvMitglied;
            meldung.UnfallStandardGTS = fst.uvTarif;
            #region Unfallversicherung Feld 1202-1206
            //DBUV konsolidieren
            List<UVInfo> ListUVInfo = new List<UVInfo>();
            // Merges entries with the same Gefahrtarifstelle by adding pay and hours: "A" with
            // 1000 and 10 plus "A" with 500 and 5 gives one entry with 1500 and 15.
            foreach (UVInfo item in meldung.Unfallversicherung)
            {
                bool gefunden = false;
                for (int i = 0; i < ListUVInfo.Count; i++)
                {
                    // The merged list holds each tariff once, so at most one entry matches.
                    if (ListUVInfo[i].Gefahrtarifstelle == item.Gefahrtarifstelle)
                    {
                        UVInfo Temp = ListUVInfo[i];
                        Temp.Entgelt += item.Entgelt;
                        Temp.Stunden += item.Stunden;
                        ListUVInfo[i] = Temp;
                        gefunden = true;
                    }
                }
                if (!gefunden)
                {
                    // A new tariff enters only with non-zero hours or pay, so empty slots from
                    // GetEntgelt disappear here.
                    if (item.Stunden != 0 || item.Entgelt != 0) ListUVInfo.Add(item);
                }
            }
            // Replaces the list the Meldung came with.
            meldung.Unfallversicherung = ListUVInfo;
            // An empty list gets one zero entry, with the tariff of the latest An in the period
            // that has uvtarif1 set, and the Fst's BN.
            if (meldung.Unfallversicherung.Count == 0)
            {
                UVInfo neu = new UVInfo();
                neu.Stunden = 0;
                neu.Entgelt = 0;
                neu.Gefahrtarifstelle = GetGefahrtarifstelleFuerLeerenDBUV(ref renverio, p.key, meldung.von, meldung.bis, meldung.abrechnungszeitpunkt);
                neu.BNGefahrtarifstelle = fst.uvBnr;
                meldung.Unfallversicherung.Add(neu);
            }
            #region Invarianz
            // Sums the entry pay in hundredths and compares its rounded value with uventgelt:
            // 12340 plus 10 gives 12350, then 124; a mismatch is only printed.
            long Komp = 0;
            foreach (UVInfo item in meldung.Unfallversicherung)
            {
                Komp += item.Entgelt;
            }
            if ((Komp + 50) / 100 != meldung.uventgelt)
            {
                Console.WriteLine("Ungleiches UV-Entgelt!");
            }
            #endregion
            #endregion
            #endregion
            #endregion
        }
        /// <summary>
        /// Methode, die die doppelten Stornierungen aus einem Meldepool rausnimmt
        /// </summary>
        /// <param name="Meldepool"></param>
        /// <returns></returns>
        public static List<Meldung> BereinigeMeldepoolVonStornierungen(Meldung[] Meldepool)
        {
            // Returns a new list; the input array is left as it is.
            List<Meldung> rueckgabe = new List<Meldung>();
            foreach (Meldung item in Meldepool) rueckgabe.Add(item);
            // Each cancellation removes itself together with the first non-cancelled Meldung that
            // matches it under (true, true); a cancellation without a match stays in the result.
            foreach (Meldung item in Meldepool)
            {
                if (item.storno)
                {
                    foreach (Meldung _item in Meldepool)
                    {
                        if (!_item.storno && Meldung.GleicheMeldeinformationen(item, _item, true, true))
                        {
                            // Remove takes the first equal element of the list, so one
                            // cancellation takes out one original.
                            rueckgabe.Remove(_item);
                            rueckgabe.Remove(item);
                            break;
                        }
                    }
                }
            }
            // Example: A, B and a cancellation of A give just B.
            return rueckgabe;
        }
        /// <summary>
        /// Finds the start of a Meldung from the pool: the latest relevant registration date or the
        /// day after the latest earlier end, then a later restart day from the Zeitraum, capped at
        /// 1 January of the calling month's year when that result lies in an earlier year than bis.
        /// </summary>
        public static DateTime GetBeginnDerMeldung(Meldung[] Meldepool, Zeitraum zeitraum, Meldung meldung, DateTime aufrufenderMonat, DateTime Abrechnungszeitpunkt)
        {
            // Cancelled pairs are removed first, so cancelled entries never set the start.
            Meldepool = BereinigeMeldepoolVonStornierungen(Meldepool).ToArray();
            // Starts at the default date; with nothing found it stays there and the year rule
            // below decides.
            DateTime AnSpaetestens = new DateTime();
            foreach (Meldung item in Meldepool)
            {
                // Registrations stamped at or before Abrechnungszeitpunkt count with their von;
                // one stamped later falls to the else branch and is judged by its bis.
                if (item.IstAnmeldung && item.abrechnungszeitpunkt <= Abrechnungszeitpunkt)
                {
                    if (item.von >= AnSpaetestens && item.von <= aufrufenderMonat)
                    {
                        // When bis carries a real date (year after 2000), only registrations
                        // starting before it count; open-ended Meldungen skip this filter.
                        if (meldung.bis.Year > 2000 ? item.von < meldung.bis : true)
                        {
                            AnSpaetestens = item.von;
                        }
                    }
                }
                else if (item.grund != 54 && item.bis >= AnSpaetestens && item.bis <= aufrufenderMonat)
                {
                    // Other Meldungen (not grund 54) ending no later than the calling month and
                    // before bis push the start to the day after their end.
                    if (meldung.bis.Year > 2000 ? item.von < meldung.bis : true)
                    {
                        if (meldung.bis.Year > 2000 ? item.bis < meldung.bis : true)
                        {
                            // Example: an earlier Meldung ending 2013-02-14 sets the start to
                            // 2013-02-15.
                            AnSpaetestens = item.bis;
                            AnSpaetestens = AnSpaetestens.AddDays(1);
                        }
                    }
                }
            }
            // A Tag converts to its date when compared with or assigned to a DateTime here.
            for (int i = 0; i < zeitraum.laenge; i++)
            {
                // A restart day up to the calling month, not before the current start and not
                // after bis becomes the new start; with an open-ended bis (year 1) no day
                // qualifies.
                if (zeitraum[i].wiederbeginn && new DateTime(zeitraum[i].jahr, zeitraum[i].monat, 1) <= new DateTime(aufrufenderMonat.Year, aufrufenderMonat.Month, 1) && zeitraum[i] >= AnSpaetestens && new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag) <= meldung.bis)
                {
                    AnSpaetestens = zeitraum[i];
                }
            }
            // Example: start 2012-11-15, bis 2013-02-28 and calling month February 2013 give
            // 2013-01-01; with an open-ended bis this never applies.
            if (AnSpaetestens.Year < meldung.bis.Year)
            {
                return new DateTime(aufrufenderMonat.Year, 1, 1);
            }
            return AnSpaetestens;
        }
        /// <summary>
        /// Wird verwendet um festzustellen, ob ein Beschäftigter angemeldet ist.
        /// </summary>
        /// <param name="Meldepool"></param>
        /// <param name="zeitraum"></param>
        /// <param name="Abfragezeitpunkt">Es reicht fast der erste Tag. (Effizienter)(außer letzte Abfrage im Jahr...)</param>
        /// <returns>True, wenn angemeldet. False, sonst.</returns>
        public static bool IstAngemeldet(Meldung[] Meldepool, Zeitraum zeitraum, DateTime Abfragezeitpunkt)
        {
            // Compares the latest start and the latest end up to the query date; registered means
            // the start lies strictly after the end, so on the end day of a deregistration the
            // result is already false.
            Meldepool = BereinigeMeldepoolVonStornierungen(Meldepool).ToArray();
            // Latest start from registrations (10–13), grund 50 end dates and Zeitraum entry or
            // restart days.
            DateTime Letzte = new DateTime();
            DateTime LetzteAb = new DateTime();
            foreach (Meldung item in Meldepool)//Meldung gilt für ganzen Monat.
            {
                // Example: a registration from 2013-01-01 and a grund 30 ending 2013-03-31 give
                // false for 2013-03-31 and for any later query.
                if (item.grund >= 10 && item.grund <= 13)
                {
                    if (item.von > Letzte && new DateTime(Letzte.Year, Letzte.Month, 1) <= Abfragezeitpunkt && item.von <= Abfragezeitpunkt)
                        Letzte = item.von;
                }
                // A grund 50 end counts as a start date, so the person stays registered after it.
                if (item.grund == 50 && item.bis > Letzte && new DateTime(Letzte.Year, Letzte.Month, 1) <= Abfragezeitpunkt && item.bis <= Abfragezeitpunkt)
                    Letzte = item.bis;
                // Ends come from grund 30 to 35 and 51 to 53.
                if ((item.grund >= 30 && item.grund <= 35) || (item.grund >= 51 && item.grund <= 53))
                {
                    if (item.bis > LetzteAb && new DateTime(LetzteAb.Year, LetzteAb.Month, 1) <= Abfragezeitpunkt && item.bis <= Abfragezeitpunkt)
                        LetzteAb = item.bis;
                }
            }
            // The Zeitraum is read in stored order and the loop stops at the first day after the
            // query date, which assumes ascending days.
            for (int i = 0; i < zeitraum.laenge; i++)
            {
                // Days after the query date are never considered.
                if (zeitraum[i] > Abfragezeitpunkt) break;
                if (zeitraum[i].wiederbeginn || zeitraum[i].eintritt)
                {
                    if (zeitraum[i] >= Letzte)
                    {
                        // An interrupted entry or restart day counts only with reason 13 when the
                        // previous day has reason 1; all other interrupted days are skipped.
                        if (zeitraum[i].unterbrechnung)
                        {
                            if (zeitraum[i].unterbrechungsgrund != 13) continue;
                            if (!(i > 0 ? zeitraum[i - 1].unterbrechungsgrund == 1 : false)) continue;//Mutterschutz (Elternzeit ist auf jeden Fall Grund für Abmeldung)
                        }
                        Letzte = zeitraum[i];
                    }
                }
            }
            // A tie between start and end counts as not registered.
            if (Letzte > LetzteAb) return true;
            return false;
        }
        /// <summary>
        /// Wird verwendet um festzustellen, ob ein Beschäftigter in einer Beschäftigung, bei der die Abmeldung für
        /// die Versandterminierung zuständig/relevant ist.
        /// </summary>
        /// <param name="Meldepool"></param>
        /// <param name="zeitraum"></param>
        /// <param name="Abfragezeitpunkt">Es reicht fast der erste Tag. (Effizienter)(außer letzte Abfrage im Jahr...)</param>
        /// <returns>True, wenn in Beschäftigung. False, sonst.</returns>
        public static bool IstInArbeitsrechtlicherBeschaeftigung(Meldung[] Meldepool, Zeitraum zeitraum, DateTime Abfragezeitpunkt)
        {
            // Same scheme as IstAngemeldet, but only grund 30 ends count and grund 50 does not
            // start, so grund 31 to 35 and 51 to 53 end nothing here.
            Meldepool = BereinigeMeldepoolVonStornierungen(Meldepool).ToArray();
            DateTime Letzte = new DateTime();
            DateTime LetzteAb = new DateTime();
            foreach (Meldung item in Meldepool)//Meldung gilt für ganzen Monat.
            {
                if (item.grund >= 10 && item.grund <= 13)
                {
                    if (item.von > Letzte && new DateTime(Letzte.Year, Letzte.Month, 1) <= Abfragezeitpunkt && item.von <= Abfragezeitpunkt)
                        Letzte = item.von;
                }
                // Only a plain grund 30 ends the employment in this test.
                if (item.grund == 30 && item.bis > LetzteAb && new DateTime(LetzteAb.Year, LetzteAb.Month, 1) <= Abfragezeitpunkt && item.bis <= Abfragezeitpunkt)
                    LetzteAb = item.bis;
            }
            for (int i = 0; i < zeitraum.laenge; i++)
            {
                if (zeitraum[i] > Abfragezeitpunkt) break;
                if (zeitraum[i].wiederbeginn || zeitraum[i].eintritt)
                {
                    if (zeitraum[i] >= Letzte)
                    {
                        if (zeitraum[i].unterbrechnung)
                        {
                            if (zeitraum[i].unterbrechungsgrund != 13) continue;//Falls unterbrochen, ist die Person nicht mehr im Beschäftigungsverhältnis
                            if (!(i > 0 ? zeitraum[i - 1].unterbrechungsgrund == 1 : false)) continue;//Mutterschutz (Elternzeit ist auf jeden Fall Grund für Abmeldung)
                        }
                        Letzte = zeitraum[i];
                    }
                }
            }
            // A tie counts as not employed.
            if (Letzte > LetzteAb) return true;
            return false;
        }
        /// <summary>
        /// Liefert den Abmeldezeitpunkt von der Kasse
        /// </summary>
        /// <param name="Meldepool"></param>
        /// <param name="Abfragezeitpunkt"></param>
        /// <returns>An- oder Abmeldezeitpunkt (default: Abmeldung)</returns>
        [Obsolete]
        public static DateTime GetNeuestenAnAbmeldezeitpunkt(Meldung[] Meldepool, DateTime Abfragezeitpunkt, bool Anmeldung)
        {
            // Pool-only version without Zeitraum: returns the latest registration or grund 50
            // date, or the latest grund 30 to 35 end date, up to the query date.
            Meldepool = BereinigeMeldepoolVonStornierungen(Meldepool).ToArray();
            DateTime Letzte = new DateTime();
            DateTime LetzteAb = new DateTime();
            foreach (Meldung item in Meldepool)//Meldung gilt für ganzen Monat.
            {
                if (item.grund >= 10 && item.grund <= 13)
                {
                    if (item.von > Letzte && new DateTime(Letzte.Year, Letzte.Month, 1) <= Abfragezeitpunkt && item.von <= Abfragezeitpunkt)
                        Letzte = item.von;
                }
                if (item.grund == 50 && item.bis > Letzte && new DateTime(Letzte.Year, Letzte.Month, 1) <= Abfragezeitpunkt && item.bis <= Abfragezeitpunkt)
                    Letzte = item.bis;
                if (item.grund >= 30 && item.grund <= 35)
                {
                    if (item.bis > LetzteAb && new DateTime(LetzteAb.Year, LetzteAb.Month, 1) <= Abfragezeitpunkt && item.bis <= Abfragezeitpunkt)
                        LetzteAb = item.bis;
                }
            }
            // The default date means nothing was found.
            if (Anmeldung) return Letzte;
            else return LetzteAb;
        }
        /// <summary>
        /// Collects, for each loaded month overlapping von to bis, the latest An of the person that
        /// is not dated after Abrechnungszeitpunkt, so the list has at most one An per month, in
        /// month order.
        /// </summary>
        public static List<An> GetGueltigeAns(ref Renverio renverio, string key, DateTime von, DateTime bis, DateTime Abrechnungszeitpunkt)
        {
            List<An> Ans = new List<An>();
            // An open-ended bis makes the range a single point at von.
            if (bis == new DateTime()) bis = von;
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                // Example: with January to March loaded, von 02-10 and bis 03-05 select February
                // and March.
                if (new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, DateTime.DaysInMonth(renverio.monate[i].jahr, renverio.monate[i].monat)) >= von
                    && new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1) <= bis)
                {
                    Person p = renverio.monate[i].personen[key];
                    if (p != null)
                    {
                        // Scans from the last An backwards and stops at the first one dated no
                        // later than Abrechnungszeitpunkt.
                        for (int j = p.countAns() - 1; j >= 0; j--)
                        {
                            try
                            {
                                // Failures for a single An are skipped, and the scan moves on to
                                // the earlier ones.
                                if (new DateTime(p.getAn(j).jahr, p.getAn(j).monat, 1) <= Abrechnungszeitpunkt)
                                {
                                    Ans.Add(p.getAn(j));
                                    break;
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            return Ans;
        }
        /// <summary>
        /// Scans the valid Ans from the last month backwards and returns the first non-empty
        /// uvtarif1, or an empty string.
        /// </summary>
        public static string GetGefahrtarifstelleFuerLeerenDBUV(ref Renverio renverio, string key, DateTime von, DateTime bis, DateTime Abrechnungszeitpunkt)
        {
            List<An> Ans = GetGueltigeAns(ref renverio, key, von, bis, Abrechnungszeitpunkt);
            for (int i = Ans.Count - 1; i >= 0; i--)
            {
                if (Ans[i].uvtarif1 != "")
                    return Ans[i].uvtarif1;
            }
            return "";
        }
        /// <summary>
        /// Scans the Zeitraum from its last day backwards for a day in year jahr minus one with pgs
        /// other than 109 on which the person is employed; the result is the 1st of that month, or
        /// the default date. Example: jahr 2013 and employment until 2012-10-15 give 2012-10-01.
        /// </summary>
        public static DateTime GetLetztenArbeitsrechtlichenBeschaeftigungsmonatImVorjahr(int jahr, ref List<Meldung> Meldepool, ref Zeitraum zeitraum, DateTime Abrechnungszeitpunkt)
        {
            // The ref pool is replaced with its cleaned version, so the caller's list changes too.
            Meldepool = BereinigeMeldepoolVonStornierungen(Meldepool.ToArray());
            int vormonatImJahr = jahr - 1;
            for (int i = zeitraum.laenge - 1; i >= 0; i--)
            {
                if (zeitraum[i].jahr == vormonatImJahr && zeitraum[i].pgs != 109 && IstInArbeitsrechtlicherBeschaeftigung(Meldepool.ToArray(), zeitraum, zeitraum[i])) return new DateTime(zeitraum[i].jahr, zeitraum[i].monat, 1);
            }
            return new DateTime();
        }
        /// <summary>
        /// Returns the previous-year Meldung with grund above 15, not 54, pgs other than 109 and
        /// the latest bis; without one it returns a new, empty Meldung. On equal bis the first one
        /// found stays.
        /// </summary>
        public static Meldung GetLetzteEntgeltmeldungImVorjahr(int jahr, ref List<Meldung> Meldepool, DateTime Abrechnungszeitpunkt)
        {
            Meldepool = BereinigeMeldepoolVonStornierungen(Meldepool.ToArray());
            int vormonatImJahr = jahr - 1;
            Meldung rueckgabe = new Meldung();
            foreach (Meldung item in Meldepool)
            {
                // Only the year of bis counts, so a Meldung starting in an earlier year still
                // qualifies.
                if (item.bis.Year == vormonatImJahr) if (item.grund > 15 && item.grund != 54 && item.pgs != 109 && item.bis > rueckgabe.bis) rueckgabe = item;
            }
            return rueckgabe;
        }
        /// <summary>
        /// Sums pay over every loaded month that overlaps von to bis, using per month the data of
        /// the last An not dated after Abrechnungszeitpunkt: pension pay from rvp when bRV is set,
        /// otherwise per-tariff accident insurance entries. Both results are rounded from
        /// hundredths to whole units.
        /// </summary>
        public long GetEntgelt(string key, List<Meldung> rueckgabe, int grund, DateTime von, DateTime bis, int Monat, int Jahr, DateTime Abrechnungszeitpunkt, Fst fst, bool bRV, out List<UVInfo> unfall)
        {
            Renverio renverio = (parent as Renverio);
            unfall = new List<UVInfo>();
            // Grund 58 carries no pay, and the accident list stays empty.
            if (grund == 58) return 0;
            long AngemeldetesEntgeltInMonaten = 0;
            // Months that end before von or begin after bis are skipped.
            for (int m = 0; m < renverio.monate.Count; m++)
            {
                if (new DateTime(renverio.monate[m].jahr, renverio.monate[m].monat, DateTime.DaysInMonth(renverio.monate[m].jahr, renverio.monate[m].monat)) < von) continue;
                if (new DateTime(renverio.monate[m].jahr, renverio.monate[m].monat, 1) > bis) continue;
                Person CurrPersonInMonat = renverio.monate[m].personen[key];
                if (CurrPersonInMonat != null)
                {
                    long CurrAng = 0;
                    List<UVInfo> CurrUvList = new List<UVInfo>();
                    // CurrAng and CurrUvList are overwritten for each An, so the last An that
                    // qualifies decides the month's values.
                    for (int j = 0; j < CurrPersonInMonat.countAns(); j++)
                    {
                        if (new DateTime(CurrPersonInMonat.getAn(j).jahr, CurrPersonInMonat.getAn(j).monat, 1) > Abrechnungszeitpunkt) continue;
                        CurrUvList = new List<UVInfo>();
                        An an = CurrPersonInMonat.getAn(j);
                        if (bRV)
                        {
                            // With pgs 190 the pension pay of this An is not taken; CurrAng keeps
                            // the value of an earlier An or 0.
                            if (an.pgs != 190) CurrAng = an.rvp;
                        }
                        else if (!bRV)
                        {
                            // Monthly hours come from the An, or else from the yearly reference
                            // value divided by 12, halved first when b4 is "2" or "4".
                            long GesamtStunden = an.arbeitsstunden;
                            if (an.arbeitsstunden == 0)
                            {
                                try
                                {
                                    ProgrammDaten PD = new ProgrammDaten(renverio, renverio.monate[m]);
                                    // A failure while reading the reference value leaves the hours
                                    // at 0.
                                    if (an.b4 == "2" || an.b4 == "4") GesamtStunden = PD.vollarbeiterrichtwert / 2;
                                    else GesamtStunden = PD.vollarbeiterrichtwert;
                                    GesamtStunden /= 12;
                                }
                                catch { }
                            }
                            int SVTage = an.svtage;
                            // Counts the days of the month that lie in none of the three
                            // interruption slots of the An.
                            int temporaererSVTag = DateTime.DaysInMonth(renverio.monate[m].jahr, renverio.monate[m].monat);
                            for (int k = 1; k <= DateTime.DaysInMonth(renverio.monate[m].jahr, renverio.monate[m].monat); k++)
                            {
                                bool bBetreffenderTagUnterbrochen = false;
                                // A slot start of 0 becomes day 1 for the first slot when its
                                // third value is non-zero and day 32 (never reached) otherwise; an
                                // end of 0 becomes 31. Slot {0, 10, non-zero} interrupts days 1 to
                                // 10.
                                for (int l = 0; l < 3; l++)
                                    if (k >= (an.ub[l][0] == 0 ? (l == 0 && an.ub[0][2] != 0) ? 1 : 32 : an.ub[l][0]) && k <= (an.ub[l][1] != 0 ? an.ub[l][1] : 31))
                                        bBetreffenderTagUnterbrochen = true;
                                if (bBetreffenderTagUnterbrochen) temporaererSVTag--;
                            }
                            SVTage = temporaererSVTag;
                            // A count equal to the full length of the month becomes 30, and the
                            // An's own SV days then cap it.
                            if (von.Month == renverio.monate[m].monat && SVTage == DateTime.DaysInMonth(von.Year, von.Month) || (bis.Month == renverio.monate[m].monat && SVTage == DateTime.DaysInMonth(bis.Year, bis.Month) || SVTage == DateTime.DaysInMonth(renverio.monate[m].jahr, renverio.monate[m].monat)))
                                SVTage = 30;
                            SVTage = Math.Min(SVTage, an.svtage);
                            // Hours scale by SV days over sttage: 160 hours, 30 SV days and 20
                            // sttage give 240; sttage of 0 gives 0 hours.
                            if (an.sttage > 0)
                                GesamtStunden = GesamtStunden * SVTage / an.sttage;
                            else GesamtStunden = 0;
                            for (int t = 1; t <= 4; t++)
                            {
                                UVInfo NeueUVInfo = new UVInfo();
                                // A first slot share of 0 is stored as 100 in the An itself, so
                                // the first tariff then takes the full pay.
                                if (an.uvprz1 == 0) an.uvprz1 = 100;
                                long prz;
                                string tarif;
                                switch (t)
                                {
                                    case 1: prz = an.uvprz1; tarif = an.uvtarif1; break;
                                    case 2: prz = an.uvprz2; tarif = an.uvtarif2; break;
                                    case 3: prz = an.uvprz3; tarif = an.uvtarif3; break;
                                    case 4: prz = an.uvprz4; tarif = an.uvtarif4; break;
                                    default: prz = 0; tarif = ""; break;
                                }
                                // Entries are built unless the An has one-off pay, no SV days and
                                // no mk, with the exception of grund 54 or 91 covering exactly one
                                // whole calendar month.
                                if (an.svp_sonst == 0 || an.svtage != 0 || an.mk || ((grund == 54 || grund == 91) && (von.Day == 1 && von.Month == bis.Month && von.Year == bis.Year && bis.Day == DateTime.DaysInMonth(bis.Year, bis.Month))))
                                {
                                    NeueUVInfo.BNGefahrtarifstelle = fst.uvBnr;
                                    // The share is a percentage of uvp: 60 with 250000 gives
                                    // 150000, computed in float.
                                    NeueUVInfo.Entgelt = (long)(prz / 100.0f * an.uvp);
                                    // Hours are split by the same share, but an entry without pay
                                    // gets no hours.
                                    NeueUVInfo.Stunden = NeueUVInfo.Entgelt == 0 ? 0 : (long)(prz / 100.0f * GesamtStunden);
                                    NeueUVInfo.Gefahrtarifstelle = tarif;
                                    CurrUvList.Add(NeueUVInfo);
                                }
                            }
                            CurrAng = an.uvp;
                        }
                    }
                    // Each month adds the last qualifying An's value, or 0 when no An qualifies.
                    AngemeldetesEntgeltInMonaten += CurrAng;
                    // Only the entries of the month's last An are kept; the merge in
                    // ErgaenzeMeldeinformationen later combines equal tariffs.
                    unfall.AddRange(CurrUvList);
                }
            }
            // Pension pay in hundredths is rounded to whole units: 123456 plus 100000 gives
            // 223456, then 2235.
            if (bRV) return (AngemeldetesEntgeltInMonaten + 50) / 100;
            else
            {
                long Komp = 0;
                foreach (UVInfo item in unfall)
                {
                    Komp += item.Entgelt;
                }
                // The accident result is the rounded sum of the entry pay, not CurrAng, so it
                // matches the check in ErgaenzeMeldeinformationen.
                return (Komp + 50) / 100;
            }
        }
        /// <summary>
        /// Pension pay only; the accident list is discarded.
        /// </summary>
        public long GetEntgelt(string key, List<Meldung> rueckgabe, int grund, DateTime von, DateTime bis, int Monat, int Jahr, DateTime Abrechnungszeitpunkt, Fst fst)
        {
            List<UVInfo> unfall;
            return GetEntgelt(key, rueckgabe, grund, von, bis, Monat, Jahr, Abrechnungszeitpunkt, fst, true, out unfall);
        }
        /// <summary>
        /// Returns the key plus every older or newer personnel number linked to it, found
        /// repeatedly until a pass adds nothing.
        /// </summary>
        public List<string> GetKeylistForKey(String key_, ref Renverio renverio, DateTime Abrechnungszeitpunkt)
        {
            List<string> rueckgabe = new List<String>();
            try
            {
                // Keys are added only when absent, so the loop ends once no pass finds a new one.
                rueckgabe.Add(key_);
                bool neueGefunden = true;
                // Each pass works from the keys known at its start. Example: A links to B and B to
                // C; the first pass adds B, the second adds C, the third adds nothing.
                while (neueGefunden)
                {
                    neueGefunden = false;
                    List<string> temp = new List<string>();
                    temp.AddRange(rueckgabe);
                    for (int i = 0; i < renverio.monate.Count; i++)
                    {
                        // Months after Abrechnungszeitpunkt are ignored.
                        if (new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1) > Abrechnungszeitpunkt) continue;
                        foreach (string item in temp)
                        {
                            try
                            {
                                Person currPerson = renverio.monate[i].personen[item];
                                // Starts from an0 and moves to each later An not dated after
                                // Abrechnungszeitpunkt, so the last of them is used.
                                An curran = currPerson.an0;
                                for (int j = 0; j < currPerson.countAns(); j++)
                                {
                                    if (new DateTime(currPerson.getAn(j).jahr, currPerson.getAn(j).monat, 1) > Abrechnungszeitpunkt) continue;
                                    curran = currPerson.getAn(j);
                                }
                                // A change is linked only when its date falls within the month
                                // being looked at.
                                if (curran.PNrAlt != "" && curran.PNrAltBis >= new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1) && curran.PNrAltBis <= new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, DateTime.DaysInMonth(renverio.monate[i].jahr, renverio.monate[i].monat)) && !rueckgabe.Contains(curran.PNrAlt))
                                    rueckgabe.Add(curran.PNrAlt);
                                if (curran.PNrNeu != "" && curran.PNrNeuAb >= new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1) && curran.PNrNeuAb <= new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, DateTime.DaysInMonth(renverio.monate[i].jahr, renverio.monate[i].monat)) && !rueckgabe.Contains(curran.PNrNeu))
                                    rueckgabe.Add(curran.PNrNeu);
                            }
                            catch { }
                        }
                    }
                    // The list only grows, so a changed count means new keys were found.
                    if (temp.Count != rueckgabe.Count) neueGefunden = true;
                }
            }
            catch { }
            return rueckgabe;
        }
        /// <summary>
        /// Replays one person's history: the Zeitraum is reset, and for each loaded month the
        /// stored months up to it that hold An data for that month are closed again in order, with
        /// that month's 1st as Abrechnungszeitpunkt. Archived Meldungen of the person are kept, and
        /// the replay compares against them.
        /// </summary>
        public void RekonstruiereMeldearchiv(string key, DateTime Startdatum)
        {
            Zeitraum temporaererZeitraum = new Zeitraum();
            // A known key gets a fresh Zeitraum at its index; an unknown key is appended to both
            // lists.
            if (keys.Contains(key))//wenn der Schlüssel vorhanden ist
            {
                for (int i = 0; i < keys.Count; i++)
                    if (keys[i] == key) { zeitraum[i] = new Zeitraum(); temporaererZeitraum = zeitraum[i]; }
            }
            else//Wenn der Schlüssel nicht vorhanden ist.
            {
                temporaererZeitraum = new Zeitraum();
                zeitraum.Add(temporaererZeitraum);
                keys.Add(key);
            }
            string Zwischenprotokoll = "";
            // For each month i, stored months j up to i are checked to see whether they hold data
            // that belongs to month i.
            for (int i_Monat = 0; i_Monat < ((Renverio)parent).monate.Count; i_Monat++)
            {
                Monat Monat = ((Renverio)parent).monate[i_Monat];
                DateTime erstesMonatstagZuTestendesMonat = new DateTime(Monat.jahr, Monat.monat, 1);
                // Once a month j has data for month i, every following month j up to i is replayed
                // as well.
                bool bDummy = false;
                // Failures for a single month j are swallowed.
                for (int j = 0; j <= i_Monat; j++)
                {
                    try
                    {
                        // Months before Startdatum are skipped.
                        if ((((Renverio)parent).monate[j].jahr > Startdatum.Year) || (((Renverio)parent).monate[j].jahr == Startdatum.Year && ((Renverio)parent).monate[j].monat >= Startdatum.Month))
                        {
                            Person temporaererPersonAusZuTestendemMonat = ((Renverio)parent).monate[j].personen[key];
                            An temporaererAnAusZuTestendemMonat = temporaererPersonAusZuTestendemMonat.an;
                            for (int k = 0; k < temporaererPersonAusZuTestendemMonat.countAns(); k++)//Test: Gibt es ein An im Monat j, was den Monat i betrifft?
                            {
                                // Takes the last An of month j's person not dated after the 1st of
                                // month i.
                                if (new DateTime(temporaererPersonAusZuTestendemMonat.getAn(k).jahr, temporaererPersonAusZuTestendemMonat.getAn(k).monat, 1) > erstesMonatstagZuTestendesMonat) break;
                                temporaererAnAusZuTestendemMonat = temporaererPersonAusZuTestendemMonat.getAn(k);
                            }
                            // Example: for month i March, when the January person holds an An
                            // dated March, January is closed with 1 March, February follows
                            // because bDummy is set, and March resets it.
                            if ((temporaererAnAusZuTestendemMonat.monat == erstesMonatstagZuTestendesMonat.Month && temporaererAnAusZuTestendemMonat.jahr == erstesMonatstagZuTestendesMonat.Year) | bDummy)
                            {
                                // Reaching month i itself clears the flag.
                                if (((Renverio)parent).monate[j].monat == erstesMonatstagZuTestendesMonat.Month && ((Renverio)parent).monate[j].jahr == erstesMonatstagZuTestendesMonat.Year) bDummy = false;
                                else bDummy = true;                               
                                Zwischenprotokoll += (((Renverio)parent).monate[j].monat.ToString() + " aus " + erstesMonatstagZuTestendesMonat.Month.ToString() + "\r\n");
                                if (((Renverio)parent).monate[j].jahr == Startdatum.Year && ((Renverio)parent).monate[j].monat < Startdatum.Month) temporaererAnAusZuTestendemMonat.eintritt = Startdatum;
                                // Closes stored month j with the 1st of month i as
                                // Abrechnungszeitpunkt, which appends Meldungen to the archive.
                                MonatAbschliessen(temporaererPersonAusZuTestendemMonat, ((Renverio)parent).monate[j].monat, ((Renverio)parent).monate[j].jahr, erstesMonatstagZuTestendesMonat, temporaererAnAusZuTestendemMonat, ((Renverio)parent).fst);
                            }
                        }
                    }
                    catch { }
                }
            }
            // Prints which months were replayed for which.
            System.Console.WriteLine(Zwischenprotokoll);
        }
        /// <summary>
        /// Replays from year 1, so every loaded month is included.
        /// </summary>
        public void RekonstruiereMeldearchiv(string key)
        {
            RekonstruiereMeldearchiv(key, new DateTime(1, 1, 1));
        }
        /// <summary>
        /// Clears all Meldungen, keys and Zeiträume and replays every person of the given month;
        /// counters and Beitragsnachweise stay.
        /// </summary>
        public void RekonstruiereMeldearchiv(Monat aktMonat)
        {
            meldungen.Clear();
            zeitraum = new List<Zeitraum>();
            keys = new List<string>();
            foreach (string item in aktMonat.personen.Keys) { RekonstruiereMeldearchiv(item); }
        }
        #endregion
    }
}
