/*
 * Builds, encrypts and sends wage-tax (LStB) transfers and their follow-up queries, either
 * directly through Helpers.transmit or through Helpers.transmitViaERiCServerNany. The direct path
 * runs in a fixed order: make or take an RSA key pair, compress-and-encrypt the DatenLieferant
 * text and the data part with a fresh session key, encrypt the public key with GetElsterKey as the
 * transport key, transmit, then decrypt the reply with that key pair. Request XML is assembled by
 * string concatenation, with caller values inserted unescaped. All methods are static and share no
 * state.
 */
#region using
using System;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.GZip;
#endregion


namespace SyroZa
{
    public class LstbTransmission
    {
        /// <summary>
        /// Sends a prepared data part and hands back the transfer ticket plus the key pair
        /// generated for it; with bUseEricServer the ERiC-server route is taken and both keys stay
        /// empty. sJahr, KdNr, RegNr and StNr are used only on that route, transferheaderVersion
        /// and nutzdatenheaderVersion only on the direct route, testmerker on both.
        /// </summary>
        public static void sendLstb(string datenteil, out string publicKey, out string privateKey, out string ticket, string sJahr, string testmerker, int transferheaderVersion, int nutzdatenheaderVersion, bool bUseEricServer, string KdNr,string RegNr,string StNr)
        {
            ticket = "";
            // The outputs are set first so the early return and every swallowed exception still
            // leave them assigned, as out parameters require.
            publicKey = privateKey = "";


            string response = "";
            string handle = "";
            string datenart = "LStB";
            string verfahren = "ElsterLohn";

            if (bUseEricServer)
            {
                Helpers.transmitViaERiCServerNany(datenteil,datenart, sJahr, out response,testmerker,KdNr, RegNr, StNr);
                // Only the TransferTicket node is taken from the server reply; nothing is
                // decrypted on this route.
                ticket = Helpers.GetXMLStringFromNode(response, "<TransferTicket>");
                return;
            }


            // The same session key is used for both encryptions below; the 24 passed alongside is
            // the same in every CompressAndCrypt call in this class.
            string sessionkey = Helpers.GetSessionKey();

            // The DatenLieferant text is cut out of the caller's XML and encrypted on its own; it
            // becomes the first argument of transmit.
            string datenlieferant = Helpers.GetXMLStringFromNode(datenteil, "<DatenLieferant>");
            string payload = Helpers.CompressAndCrypt(datenlieferant, sessionkey, 24);

            string nutzdaten = Helpers.CompressAndCrypt(datenteil, sessionkey, 24);


            // EKS
            if (publicKey == "")
                Helpers.makeOfflineKeyPair2(ref publicKey, ref privateKey);
            // publicKey is always empty at this point because it was reset above, so
            // makeOfflineKeyPair2 runs on every direct send and each send gets a new pair. That
            // public key, encrypted with GetElsterKey, travels as the transport key in art.
            string eks = Helpers.CompressAndCrypt(publicKey, Helpers.GetElsterKey(), 24);


            // Example: transferheaderVersion 11 yields "send-Auth"; any other value, such as 8,
            // yields "send-Auth-Offline".
            string vorgang = "send-Auth-Offline";
            if (transferheaderVersion == 11) vorgang = "send-Auth";


            string art = eks;
            string herstellerId = "00513";

            response = Helpers.transmit(payload, nutzdaten, ref handle, verfahren, datenart, vorgang, art, herstellerId, testmerker, transferheaderVersion, nutzdatenheaderVersion, true);

            // The ticket is read before any decryption, so it is returned even when the later
            // steps fail.
            ticket = Helpers.GetXMLStringFromNode(response, "<TransferTicket>");

            // A numeric non-zero Code shows the server's Text in a message box; a missing or
            // non-numeric Code, or any exception from the lookups, is ignored and processing goes
            // on.
            try
            {
                int iTest;
                if (int.TryParse(Helpers.GetXMLStringFromNode(response, "<Code>"), out iTest))
                    if (iTest != 0)
                        MessageBox.Show("Rückgabe lautet: " + Helpers.GetXMLStringFromNode(response, "<Text>"));
            }
            catch
            { }


            // Line breaks are stripped from the Base64 transport key and data part before they are
            // decoded.
            art = Helpers.GetXMLStringFromNode(response, "<TransportSchluessel>").Replace("\r\n", "");
            datenteil = Helpers.GetXMLStringFromNode(response, "<DatenTeil>").Replace("\r\n", "");



            string datenteil_uncompressed = "";
            try
            {
                // The certificate is rebuilt from the Base64 public key generated above, and the
                // RSA private key is loaded from its XML form and attached to it for
                // Cryptography.Decrypt.
                X509Certificate2 cert = new X509Certificate2(Helpers.StringToByte(Helpers.DecodeFrom64(publicKey)));

                // A new GUID as container name keeps each call's imported key in its own CSP
                // container; the finally block below removes it again.
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = Guid.NewGuid().ToString() });
                rsa.FromXmlString(privateKey);
                cert.PrivateKey = rsa;
                Cryptography crypto = new Cryptography();



                // Die decodierten UND dekomprimierten Daten sind wieder in datenteil gespeichert.
                try 
                {
                    // The data part is Base64-decoded, turned into bytes, decrypted with the
                    // certificate and decompressed, in that order.
                    datenteil_uncompressed = Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(datenteil)), new X509Certificate2Collection(cert))));
                    datenteil_uncompressed = datenteil_uncompressed.Replace("</Nutzdatenblockýÿ", "</Nutzdatenblock>"); // HACK
                    // When a Nutzdaten element is found only its content is kept; an empty lookup
                    // result leaves the whole decrypted block in place.
                    string nutzdatenblock = Helpers.GetXMLStringFromNode(datenteil_uncompressed, "<Nutzdaten>");
                    if (nutzdatenblock != "")
                        datenteil_uncompressed = nutzdatenblock;

                    // The transport key is decrypted by the same chain as the data part.
                    string transportschluessel = Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(art)), new X509Certificate2Collection(cert))));

                    // Each Replace swaps every occurrence of the encrypted node text in response,
                    // so identical text elsewhere in the reply changes too. The DatenLieferant
                    // step decrypts inline; if it throws, the first two replacements are already
                    // done.
                    response = response.Replace(Helpers.GetXMLStringFromNode(response, "<DatenTeil>"), datenteil_uncompressed);
                    response = response.Replace(Helpers.GetXMLStringFromNode(response, "<TransportSchluessel>"), transportschluessel);
                    response = response.Replace(Helpers.GetXMLStringFromNode(response, "<DatenLieferant>"), Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(Helpers.GetXMLStringFromNode(response, "<DatenLieferant>"))), new X509Certificate2Collection(cert)))));
                }
                catch { }
                finally
                {
                    // Setting PersistKeyInCsp to false before Clear deletes the temporary key
                    // container, whether decryption succeeded or not.
                    rsa.PersistKeyInCsp = false;
                    rsa.Clear();
                }
            }
            catch { } // DecodeMime/Decrypt failed somewhere

        }

        /// <summary>
        /// Fetches a protocol or data for a ticket through the ERiC server and returns the raw
        /// reply without decrypting it. Anfrage true sends an Anfrage carrying lieferticket, false
        /// an Abholung carrying id; renverio is only read.
        /// </summary>
        public static string getResponseLstbViaEricServer(string ticket, ref Renverio renverio, string sJahr, bool Anfrage,string KdNr,string RegNr, string StNr)
        {
            string ErLVersion = "1.0";
            string nutzdatenHeader = "			<NutzdatenHeader version=\"11\">";
            // 12.ToString() gives "12", so Datenabholung carries version 12 here, against 7 in
            // getResponseLstb.
            string datenabholung = "				<Datenabholung version=\"" + 12.ToString() + "\">" +
                           (Anfrage ? "					<Anfrage lieferticket=\"" + ticket + "\"/>" :
                                      "					<Abholung id=\"" + ticket + "\"/>") +
                           "				</Datenabholung>";
            // The state name from renverio.fst goes in unchanged, without the NI-to-ND mapping
            // that getResponseLstb applies to older headers.
            string empfaengerId = renverio.fst.bundeslandElstername;

            string nutzdaten =
                    "		<Nutzdatenblock>" +
                        nutzdatenHeader +
                            "				<!-- kann vom Datenlieferanten wahlfrei vergeben werden; es muss nur innerhalb einer Datenlieferung eindeutig sein und darf nicht aus mehr als 20 Zeichen bestehen -->" +
                            "				<NutzdatenTicket>1</NutzdatenTicket>" +
                            "				<!-- für das ElsterLohn Verfahren ist die id zwingend mit \"L\" (für Land) zu besetzen; der Empfaenger muss durch eines der in den Schemata (allg_Version.xsd) definierten " +
                            " Bundelandkürzel bestimmt\t\t\t\t       werden -->" +
                            "				<Empfaenger id=\"L\">" + empfaengerId + "</Empfaenger>" +
                            "				<Hersteller>" +
                            "					<!-- ProduktName :  max 50-stelliger String -->" +
                            "					<ProduktName>RENVATEC Lohn und Gehalt</ProduktName>" +
                            "					<!-- ProduktVersion : max 50-stelliger String -->" +
                            "					<ProduktVersion>" + ErLVersion + "</ProduktVersion>" +
                            "				</Hersteller>" +
                            "				<!-- Datenlieferant : max 256-stelliger String -->" +
                            "				<DatenLieferant>RENVATEC Lohn und Gehalt</DatenLieferant>" +
                            "			</NutzdatenHeader>" +
                            "			<Nutzdaten>" +
                            "				<!--die ProtokollAnforderung hat 2 Attribute 1. \"version\" = die Version der ProtokollAnforderung -->" +
                            "				<!--und 2. die \"protokollVersion\" (optinonal) die die Version des angeforderten Protokolls bestimmt - zulässige Versionen z.Zt nur 3 ; 3 = default-->" +
                            "				<!--ohne dieses Attribut wird die für das angewendete Verfahren  aktuellste Protokollversion verwendet-->" +
                            datenabholung +
                            "			</Nutzdaten>" +
                        "		</Nutzdatenblock>";



            string verfahren = "ElsterLohnDaten";
            string testmerkerx = "0";

            string response="";

            // The Nutzdatenblock is sent without a DatenTeil wrapper, with test flag "0", and
            // verfahren fills the argument position that sendLstb fills with its datenart.
            Helpers.transmitViaERiCServerNany(nutzdaten, verfahren, sJahr, out response, testmerkerx, KdNr,RegNr, StNr);

            return response;

        }

        /// <summary>
        /// Requests the protocol for a ticket on the direct route and returns the reply after
        /// Helpers.DecryptLstbRueckmeldung has worked on it with the key pair. A non-empty
        /// publicKey is used as given; an empty one gets a new pair from makeOfflineKeyPair, a
        /// different helper from the makeOfflineKeyPair2 used elsewhere in this class.
        /// </summary>
        public static string getResponseLstb(string publicKey, string privateKey, string ticket, ref Renverio renverio, int transferheaderVersion, int nutzdatenheaderVersion, bool Anfrage)
        {
            string ErLVersion = "1.0";
            // The pair is generated before the request is built, so the request carries the key
            // that is sent.
            if (publicKey == "")
                Helpers.makeOfflineKeyPair(ref publicKey, ref privateKey);
            // Default request: header version 10 with a ProtokollAnforderung carrying the ticket
            // and the public key in plain Base64.
            string nutzdatenHeader = "			<NutzdatenHeader version=\"10\">";
            string protokollAnforderung = "				<ProtokollAnforderung version=\"2\" protokollVersion=\"3\">" +
                           "					<!-- das Transferticket das bei der Lieferung der Daten zurückgegeben wurde 19stellig num. -->" +
                           "					<TransferTicket>" + ticket + "</TransferTicket>" +
                           "					<!-- Hier muss der selbe PublicKey geliefert werden, mit der auch bei der Datenlieferung mitgeliefert wurde ( im Base 64 Format nicht verschlüssel - Verschlüsselung erfolgt auf den gesamten DatenTeil )-->" +
                           "					<PublicKey>" + publicKey + "</PublicKey>" +
                           "				</ProtokollAnforderung>";
            // Header version 11 replaces that with a Datenabholung of version 7 holding either an
            // Anfrage or an Abholung for the ticket, so the public key is then not in the data
            // part.
            if (nutzdatenheaderVersion == 11)
            {
                nutzdatenHeader = "			<NutzdatenHeader version=\"11\">";
                protokollAnforderung = "				<Datenabholung version=\"" + 7.ToString() + "\">" +
                               (Anfrage ? "					<Anfrage lieferticket=\"" + ticket + "\"/>" :
                                          "					<Abholung id=\"" + ticket + "\"/>") +
                               "				</Datenabholung>";
            }

            string empfaengerId = renverio.fst.bundeslandElstername;
            // Example: nutzdatenheaderVersion 10 with state NI sends ND; with 11, NI is sent
            // unchanged; other states are never altered.
            if (nutzdatenheaderVersion < 11 && empfaengerId == "NI")
                empfaengerId = "ND";

            // Unlike the ERiC-server methods, this block is wrapped in a DatenTeil element before
            // it is encrypted.
            string datenteil =
            "	<DatenTeil>" +
                    "		<Nutzdatenblock>" +
                        nutzdatenHeader +
                            "				<!-- kann vom Datenlieferanten wahlfrei vergeben werden; es muss nur innerhalb einer Datenlieferung eindeutig sein und darf nicht aus mehr als 20 Zeichen bestehen -->" +
                            "				<NutzdatenTicket>1</NutzdatenTicket>" +
                            "				<!-- für das ElsterLohn Verfahren ist die id zwingend mit \"L\" (für Land) zu besetzen; der Empfaenger muss durch eines der in den Schemata (allg_Version.xsd) definierten " +
                            " Bundelandkürzel bestimmt\t\t\t\t       werden -->" +
                            "				<Empfaenger id=\"L\">" + empfaengerId + "</Empfaenger>" +
                            "				<Hersteller>" +
                            "					<!-- ProduktName :  max 50-stelliger String -->" +
                            "					<ProduktName>RENVATEC Lohn und Gehalt</ProduktName>" +
                            "					<!-- ProduktVersion : max 50-stelliger String -->" +
                            "					<ProduktVersion>" + ErLVersion + "</ProduktVersion>" +
                            "				</Hersteller>" +
                            "				<!-- Datenlieferant : max 256-stelliger String -->" +
                            "				<DatenLieferant>RENVATEC Lohn und Gehalt</DatenLieferant>" +
                            "			</NutzdatenHeader>" +
                            "			<Nutzdaten>" +
                            "				<!--die ProtokollAnforderung hat 2 Attribute 1. \"version\" = die Version der ProtokollAnforderung -->" +
                            "				<!--und 2. die \"protokollVersion\" (optinonal) die die Version des angeforderten Protokolls bestimmt - zulässige Versionen z.Zt nur 3 ; 3 = default-->" +
                            "				<!--ohne dieses Attribut wird die für das angewendete Verfahren  aktuellste Protokollversion verwendet-->" +
                            protokollAnforderung +
                            "			</Nutzdaten>" +
                        "		</Nutzdatenblock>" +
                    "	</DatenTeil>";


            string sessionkey = Helpers.GetSessionKey();

            // Session-Transport-Key-Verschlüsselung der Daten.  
            string datenlieferant = Helpers.GetXMLStringFromNode(datenteil, "<DatenLieferant>");
            string payload = Helpers.CompressAndCrypt(datenlieferant, sessionkey, 24);

            string datenteil_encrypted = Helpers.CompressAndCrypt(datenteil, sessionkey, 24);

            // EKS
            string eks = Helpers.CompressAndCrypt(publicKey, Helpers.GetElsterKey(), 24);

            // Es gibt 2 Versionen...
            string response = "";
            string handle = "";

            string datenart = "ProtokollAnforderung";
            string verfahren = "ElsterLohn";
            string vorgang2 = "send-NoSig";
            string art = eks;
            string herstellerId = "00513";
            // These settings follow transferheaderVersion alone, so a caller mixing versions gets
            // a header-10 body with version-11 transfer settings, or the reverse.
            if (transferheaderVersion == 11)
            {
                datenart = "ElsterLohnDaten";
                verfahren = "ElsterDatenabholung";
                vorgang2 = "send-Auth";
            }

            response = "";
            // The test flag is fixed to "00000000" here, whatever flag the original send used.
            response = Helpers.transmit(payload, datenteil_encrypted, ref handle, verfahren, datenart, vorgang2, art, herstellerId, "00000000",
                 transferheaderVersion, nutzdatenheaderVersion, true);

            string rtf;
            // response is passed by reference, so the returned string is whatever
            // DecryptLstbRueckmeldung leaves in it.
            Helpers.DecryptLstbRueckmeldung(publicKey, privateKey, ref response, out rtf);

            return response;
        }
        /// <summary>
        /// Sends caller-built Nutzdaten inside a version-11 header through the ERiC server and
        /// returns the raw reply. Both versions must be 11, otherwise an exception is thrown before
        /// anything is built. nutzdaten is inserted verbatim, so it has to be valid XML content for
        /// the Nutzdaten element.
        /// </summary>
        public static string getAnforderungLstbEricServer(string nutzdaten, ref Renverio renverio, string sJahr, int transferheaderVersion, int nutzdatenheaderVersion)
        {
            if (transferheaderVersion != 11 || nutzdatenheaderVersion != 11)
                throw new Exception("Anforderung nur mit transferheaderVersion und nutzdatenheaderVersion 11");

            string ErLVersion = "1.0";
            string datenteil =
                    "		<Nutzdatenblock>" +
                        "			<NutzdatenHeader version=\"11\">" +
                            "				<!-- kann vom Datenlieferanten wahlfrei vergeben werden; es muss nur innerhalb einer Datenlieferung eindeutig sein und darf nicht aus mehr als 20 Zeichen bestehen -->" +
                            "				<NutzdatenTicket>1</NutzdatenTicket>" +
                            "				<!-- für das ElsterLohn Verfahren ist die id zwingend mit \"L\" (für Land) zu besetzen; der Empfaenger muss durch eines der in den Schemata (allg_Version.xsd) definierten " +
                            "Bundelandkürzel bestimmt\t\t\t\t       werden -->" +
                            "				<Empfaenger id=\"L\">" + renverio.fst.bundeslandElstername + "</Empfaenger>" +
                            "				<Hersteller>" +
                            "					<!-- ProduktName :  max 50-stelliger String -->" +
                            "					<ProduktName>RENVATEC Lohn und Gehalt</ProduktName>" +
                            "					<!-- ProduktVersion : max 50-stelliger String -->" +
                            "					<ProduktVersion>" + ErLVersion + "</ProduktVersion>" +
                            "				</Hersteller>" +
                            "				<!-- Datenlieferant : max 256-stelliger String -->" +
                            "				<DatenLieferant>RENVATEC Lohn und Gehalt</DatenLieferant>" +
                            "			</NutzdatenHeader>" +
                            "			<Nutzdaten>" + nutzdaten +
                            "			</Nutzdaten>" +
                        "		</Nutzdatenblock>";

            string verfahren = "ElsterLohnDaten";
            string testmerkerx = "0";
            string response = "";

            // The customer-number argument is passed empty; registration number and tax number
            // come from renverio.
            Helpers.transmitViaERiCServerNany(datenteil, verfahren, sJahr, out response, testmerkerx,"", renverio.GetRegistriernummer(), renverio.fst.stnr);

            string ticket = Helpers.GetXMLStringFromNode(response, "<TransferTicket>");

            return response;

        }
        /// <summary>
        /// Direct-route counterpart of getAnforderungLstbEricServer: wraps caller Nutzdaten in a
        /// version-11 DatenTeil, sends it with a fresh key pair and returns the reply with its
        /// encrypted parts replaced by decrypted text. If any decryption step throws, the reply
        /// comes back raw or only partly replaced.
        /// </summary>
        public static string getAnforderungLstb(string nutzdaten, ref Renverio renverio, int transferheaderVersion, int nutzdatenheaderVersion)
        {
            string privateKey = "";
            string publicKey = "";
            // The pair is generated on every call, before the version check, so a call with wrong
            // versions still generates one before it throws.
            Helpers.makeOfflineKeyPair2(ref publicKey, ref privateKey);

            if (transferheaderVersion != 11 || nutzdatenheaderVersion != 11)
                throw new Exception("Anforderung nur mit transferheaderVersion und nutzdatenheaderVersion 11");

            string ErLVersion = "1.0";
            string datenteil =
            "	<DatenTeil>" +
                    "		<Nutzdatenblock>" +
                        "			<NutzdatenHeader version=\"11\">" +
                            "				<!-- kann vom Datenlieferanten wahlfrei vergeben werden; es muss nur innerhalb einer Datenlieferung eindeutig sein und darf nicht aus mehr als 20 Zeichen bestehen -->" +
                            "				<NutzdatenTicket>1</NutzdatenTicket>" +
                            "				<!-- für das ElsterLohn Verfahren ist die id zwingend mit \"L\" (für Land) zu besetzen; der Empfaenger muss durch eines der in den Schemata (allg_Version.xsd) definierten " +
                            " Bundelandkürzel bestimmt\t\t\t\t       werden -->" +
                            "				<Empfaenger id=\"L\">" + renverio.fst.bundeslandElstername + "</Empfaenger>" +
                            "				<Hersteller>" +
                            "					<!-- ProduktName :  max 50-stelliger String -->" +
                            "					<ProduktName>RENVATEC Lohn und Gehalt</ProduktName>" +
                            "					<!-- ProduktVersion : max 50-stelliger String -->" +
                            "					<ProduktVersion>" + ErLVersion + "</ProduktVersion>" +
                            "				</Hersteller>" +
                            "				<!-- Datenlieferant : max 256-stelliger String -->" +
                            "				<DatenLieferant>RENVATEC Lohn und Gehalt</DatenLieferant>" +
                            "			</NutzdatenHeader>" +
                            "			<Nutzdaten>" + nutzdaten +
                            "			</Nutzdaten>" +
                        "		</Nutzdatenblock>" +
                    "	</DatenTeil>";


            string sessionkey = Helpers.GetSessionKey();

            // Session-Transport-Key-Verschlüsselung der Daten.  
            string datenlieferant = Helpers.GetXMLStringFromNode(datenteil, "<DatenLieferant>");
            string payload = Helpers.CompressAndCrypt(datenlieferant, sessionkey, 24);

            string datenteil_encrypted = Helpers.CompressAndCrypt(datenteil, sessionkey, 24);

            // EKS
            string eks = Helpers.CompressAndCrypt(publicKey, Helpers.GetElsterKey(), 24);

            // Es gibt 2 Versionen...
            string response = "";
            string handle = "";

            // Transfer settings are fixed to the version-11 Datenabholung values, in line with the
            // version check above.
            string datenart = "ElsterLohnDaten";
            string verfahren = "ElsterDatenabholung";
            string vorgang2 = "send-Auth";
            string art = eks;
            string herstellerId = "00513";
            response = "";
            response = Helpers.transmit(payload, datenteil_encrypted, ref handle, verfahren, datenart, vorgang2, art, herstellerId, "00000000",
                 transferheaderVersion, nutzdatenheaderVersion, true);


            // Transportschlüssel entschlüsseln und in NutzDaten setzen
            art = Helpers.GetXMLStringFromNode(response, "<TransportSchluessel>").Replace("\r\n", "");
            datenteil = Helpers.GetXMLStringFromNode(response, "<DatenTeil>").Replace("\r\n", "");
            string datenteil_uncompressed = "";
            try
            {
                // Decryption follows the same steps as in sendLstb: certificate from the public
                // key, private key from its XML, temporary container removed in finally.
                X509Certificate2 cert = new X509Certificate2(Helpers.StringToByte(Helpers.DecodeFrom64(publicKey)));

                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = Guid.NewGuid().ToString() });
                rsa.FromXmlString(privateKey);
                cert.PrivateKey = rsa;
                Cryptography crypto = new Cryptography();

                // Die decodierten UND dekomprimierten Daten sind wieder in datenteil gespeichert
                try
                {
                    datenteil_uncompressed = Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(datenteil)), new X509Certificate2Collection(cert))));
                    datenteil_uncompressed = datenteil_uncompressed.Replace("</Nutzdatenblockýÿ", "</Nutzdatenblock>"); // HACK

                    string transportschluessel = Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(art)), new X509Certificate2Collection(cert))));
                    // When the decrypted block contains a Datenpaket, that element's content is
                    // Base64-decoded, decrypted with the same certificate, decompressed and
                    // substituted in place, giving a second layer of decryption.
                    if (datenteil_uncompressed.Contains("<Datenpaket>"))
                    {
                        string packet = Helpers.GetXMLStringFromNode(datenteil_uncompressed, "<Datenpaket>");
                        datenteil_uncompressed = datenteil_uncompressed.Replace(packet, Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(packet)), new X509Certificate2Collection(cert)))));

                    }
                    // Replace swaps every occurrence of each node's text; if the inline
                    // DatenLieferant decryption throws, the DatenTeil and TransportSchluessel
                    // replacements remain and the partly decrypted reply is returned.
                    response = response.Replace(Helpers.GetXMLStringFromNode(response, "<DatenTeil>"), datenteil_uncompressed);
                    response = response.Replace(Helpers.GetXMLStringFromNode(response, "<TransportSchluessel>"), transportschluessel);

                    response = response.Replace(Helpers.GetXMLStringFromNode(response, "<DatenLieferant>"), Helpers.ByteToString(Helpers.DeCompress(crypto.Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(Helpers.GetXMLStringFromNode(response, "<DatenLieferant>"))), new X509Certificate2Collection(cert)))));
                }
                catch { }
                finally
                {
                    rsa.PersistKeyInCsp = false;
                    rsa.Clear();
                }
            }
            catch { } // DecodeMime/Decrypt failed somewhere

            return response;
        }
    }
}
