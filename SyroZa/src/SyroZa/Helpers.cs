/*
 * Builds, encrypts, sends and decrypts the request and reply of a payroll tax protocol or data
 * retrieval exchange, and supplies the gzip, RSA key parsing and HTTP helpers that exchange uses.
 * getResponseLstb assembles the XML DatenTeil as one string and compresses and encrypts the
 * header, the block and the public key separately through CompressAndCrypt. It hands them to
 * transmit and then passes the reply to DecryptLstbRueckmeldung, which replaces the encrypted
 * parts of that reply in place. The key pair used for decryption must be the one whose public key
 * went into the request; an empty public key makes both request builders generate a fresh pair
 * first. Compress and DeCompress are the gzip pair the encryption path relies on, and buffer_size
 * is the shared chunk size used by the stream test helpers.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Web.Services;
using System.Security.Permissions;

namespace SyroZa
{
    public partial class Helpers
    {
        #region verpacken / entpacken

        #region LOGIN 11 / Authentifizierung

        /// <summary>
        /// Builds the DatenTeil XML for nutzdatenheaderVersion 10 or 11, encrypts it and sends it
        /// with the transfer header variant chosen by transferheaderVersion, then returns the reply
        /// with its encrypted parts decrypted. Anfrage only matters for version 11, where it
        /// chooses between asking about a delivery ticket and fetching a package by id.
        /// </summary>
        public static string getResponseLstb(string publicKey, string privateKey, string ticket, ref Renverio renverio, int transferheaderVersion, int nutzdatenheaderVersion, bool Anfrage)
        {
            string version = "1.0";
            // The pair is generated before the payload is built, so the payload carries the key
            // that is sent.
            if (publicKey == "")
                makeOfflineKeyPair(ref publicKey, ref privateKey);
            // The version 10 defaults are a NutzdatenHeader with version 10 and a
            // ProtokollAnforderung that carries both the ticket and the public key; version 11
            // overwrites both strings below.
            string nodeNutzdatenHeader = "\t\t\t"
                + "<NutzdatenHeader version=\"10\">";
            string nodeProtokollAnforderung = "\t\t\t\t"
                + "<ProtokollAnforderung version=\"2\" protokollVersion=\"3\">"
                + "\t\t\t\t\t"
                + "<!-- das Transferticket das bei der Lieferung der Daten zurückgegeben wurde 19stellig num. -->"
                + "\t\t\t\t\t"
                + "<TransferTicket>" + ticket + "</TransferTicket>"
                + "\t\t\t\t\t"
                + "<!-- Hier muss der selbe PublicKey geliefert werden, mit der auch bei der Datenlieferung mitgeliefert wurde ( im Base 64 Format nicht verschlüssel - Verschlüsselung erfolgt auf den gesamten DatenTeil )-->"
                + "\t\t\t\t\t"
                + "<PublicKey>" + publicKey + "</PublicKey>"
                + "\t\t\t\t"
                + "</ProtokollAnforderung>";
            // For version 11 the Datenabholung element replaces ProtokollAnforderung. With Anfrage
            // true the ticket goes into the lieferticket attribute of an Anfrage element;
            // otherwise it becomes the id of an Abholung element. The public key is not part of
            // this element.
            if (nutzdatenheaderVersion == 11)
            {
                nodeNutzdatenHeader = "\t\t\t"
                + "<NutzdatenHeader version=\"11\">";
                nodeProtokollAnforderung = "\t\t\t\t"
                + "<Datenabholung version=\"7\">"
                + (Anfrage ? "\t\t\t\t\t"
                + "<Anfrage lieferticket=\"" + ticket + "\"/>"
                :
                "\t\t\t\t\t"
                + "<Abholung id=\"" + ticket + "\"/>")
                + "\t\t\t\t"
                + "</Datenabholung>";
            }

            string empfaenger = renverio.fst.bundeslandElstername;
            // The code NI is rewritten to ND only for header versions below 11. With version 10 a
            // state code NI is sent as ND, while with version 11 it stays NI.
            if (nutzdatenheaderVersion < 11 && empfaenger == "NI")
            {
                empfaenger = "ND";
            }

            // The block is one concatenated string with tab indents and no line breaks; it is
            // encrypted as a whole below, so the element order written here is the order the
            // receiver sees.
            string nodeNutzdatenblock =
                // DatenTeil = ProtokollAnforderung mit allen Datendaten
                "\t"
                + "<DatenTeil>"
                + "\t\t"
                + "<Nutzdatenblock>"
                + "" + nodeNutzdatenHeader
                + "\t\t\t\t"
                // kann vom Datenlieferanten wahlfrei vergeben werden; es muss nur innerhalb einer Datenlieferung eindeutig sein und darf nicht aus mehr als 20 Zeichen bestehen
                + "<!-- kann vom Datenlieferanten wahlfrei vergeben werden; es muss nur innerhalb einer Datenlieferung eindeutig sein und darf nicht aus mehr als 20 Zeichen bestehen -->"
                + "\t\t\t\t"
                + "<NutzdatenTicket>1</NutzdatenTicket>"
                + "\t\t\t\t"
                // für das ElsterLohn Verfahren ist die id zwingend mit "L" (für Land) zu besetzen; der Empfaenger muss durch eines der in den Schemata (allg_Version.xsd) definierten  Bundelandkürzel bestimmt werden
                + "<!-- für das ElsterLohn Verfahren ist die id zwingend mit \"L\" (für Land) zu besetzen; der Empfaenger muss durch eines der in den Schemata (allg_Version.xsd) definierten  Bundelandkürzel bestimmt"
                + "\t\t\t\t       werden -->"
                + "\t\t\t\t"
                + "<Empfaenger id=\"L\">" + empfaenger + "</Empfaenger>"
                + "\t\t\t\t"
                + "<Hersteller>"
                + "\t\t\t\t\t"
                + "<!-- ProduktName :  max 50-stelliger String -->"
                + "\t\t\t\t\t"
                + "<ProduktName>RENVATEC Lohn und Gehalt</ProduktName>"
                + "\t\t\t\t\t"
                + "<!-- ProduktVersion : max 50-stelliger String -->"
                + "\t\t\t\t\t"
                + "<ProduktVersion>" + version + "</ProduktVersion>"
                + "\t\t\t\t"
                + "</Hersteller>"
                + "\t\t\t\t"
                + "<!-- Datenlieferant : max 256-stelliger String -->"
                + "\t\t\t\t"
                + "<DatenLieferant>RENVATEC Lohn und Gehalt</DatenLieferant>"
                + "\t\t\t"
                + "</NutzdatenHeader>"
                + "\t\t\t"
                + "<Nutzdaten>"
                + "\t\t\t\t"
                // Achtung ! Die Reihenfolge der Parameterschlüssel ist zwingend einzuhalten (schemaimmanent - xsd 1.0 based)
                + "<!--die ProtokollAnforderung hat 2 Attribute 1. \"version\" = die Version der ProtokollAnforderung -->"
                + "\t\t\t\t"
                + "<!--und 2. die \"protokollVersion\" (optinonal) die die Version des angeforderten Protokolls bestimmt - zulässige Versionen z.Zt nur 3 ; 3 = default-->"
                + "\t\t\t\t"
                + "<!--ohne dieses Attribut wird die für das angewendete Verfahren  aktuellste Protokollversion verwendet-->"
                + "" + nodeProtokollAnforderung
                + "\t\t\t"
                + "</Nutzdaten>" + "\t\t"
                + "</Nutzdatenblock>" + "\t"
                + "</DatenTeil>";

            // One session key value is fetched per request and passed to each CompressAndCrypt
            // call for the header and the block.
            string encrSessionKey = GetSessionKey();
            // The header part is whatever GetXMLStringFromNode yields for the DatenLieferant tag
            // in the plain block; it is compressed and encrypted separately from the full block.
            var nutzdatenheader = GetXMLStringFromNode(nodeNutzdatenblock, "<DatenLieferant>");
            string sNodeNutzdatenheader = CompressAndCrypt(nutzdatenheader, encrSessionKey, 24);
            string sNodeNutzdatenblock = CompressAndCrypt(nodeNutzdatenblock, encrSessionKey, 24);
            // The public key itself is also compressed and encrypted and travels as the transport
            // key part of the request.
            string sNodeTransportSchluessel = CompressAndCrypt(publicKey, GetElsterKey(), 24);

            // Wenn nur status oder später gewünscht wird, deswegen hier ein Durchlauf mit dem Ticket Leer.
            string transferTicket = "";
            // These values apply to every transfer header version other than 11.
            string datenart = "ProtokollAnforderung";
            string verfahren = "ElsterLohn";
            string vorgang = "send-NoSig";
            string herstellerId = "00513";
            // Version 11 changes the data type, procedure and operation; the producer id and the
            // remaining transmit arguments stay the same.
            if (transferheaderVersion == 11)
            {
                datenart = "ElsterLohnDaten";
                verfahren = "ElsterDatenabholung";
                vorgang = "send-Auth";
            }
            string result = "";
            // transferTicket starts empty and is passed by ref, so transmit can hand a ticket back
            // through it; the reply text is returned as result.
            result = transmit(sNodeNutzdatenheader, sNodeNutzdatenblock, ref transferTicket, verfahren, datenart, vorgang, sNodeTransportSchluessel, herstellerId, "00000000", transferheaderVersion, nutzdatenheaderVersion, true);
            string fehler;
            // result is replaced in place. If decryption fails before any substitution, it still
            // holds the raw reply; the error text in fehler stays local to this method.
            DecryptLstbRueckmeldung(publicKey, privateKey, ref result, out fehler);
            return result;
        }

        /// <summary>
        /// Decrypts a reply in place. The DatenTeil, the Nutzdaten or Datenpaket inside it, the
        /// TransportSchluessel and the DatenLieferant are each decrypted, decompressed and written
        /// back into ret. Errors are reported only through fehler, which is "" on success.
        /// </summary>
        public static void DecryptLstbRueckmeldung(string publicKey, string privateKey, ref string ret, out string fehler)
        {
            string sNodeNutzdatenblock;
            // Line breaks are removed from the encrypted parts so the base64 text decodes as one
            // string.
            var sNodeSessionKey = GetXMLStringFromNode(ret, "<TransportSchluessel>").Replace("\r\n", "");
            var c = GetXMLStringFromNode(ret, "<DatenTeil>").Replace("\r\n", "");
            fehler = "";
            try
            {
                // publicKey here is the base64 text of a certificate, and privateKey is an RSA key
                // in the XML form read by FromXmlString. Both must belong to the pair whose public
                // key was sent in the request.
                X509Certificate2 theCert = new X509Certificate2(StringToByte(DecodeFrom64(publicKey)));
                // A new GUID key container name gives each call its own CSP container; the finally
                // block below removes it again.
                RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = Guid.NewGuid().ToString() });
                rsaProvider.FromXmlString(privateKey);
                theCert.PrivateKey = rsaProvider;
                Cryptography crypt = new Cryptography();

                // Both the own certificate with its private key and the certificate from
                // GetElsterFinalCertDecrypt are offered to Decrypt as candidate recipients.
                X509Certificate2Collection certCollection = new X509Certificate2Collection(new X509Certificate2[] { theCert, GetElsterFinalCertDecrypt() });
                try
                {
                    // The DatenTeil is base64-decoded, decrypted, gunzipped and turned back into
                    // text.
                    sNodeNutzdatenblock = ByteToString(DeCompress(crypt.Decrypt(StringToByte(DecodeFrom64(c)), certCollection)));

                    // A damaged closing sequence at the end of the decompressed block is replaced
                    // by a proper Nutzdatenblock end tag, so later tag lookups on the text find a
                    // complete element.
                    sNodeNutzdatenblock = sNodeNutzdatenblock.Replace("</Nutzdatenblockýÿ", "</Nutzdatenblock>");
                    // vId holds the Nutzdaten content; when it is empty, the inner decryption is
                    // skipped and only the outer parts are substituted.
                    string vId = GetXMLStringFromNode(sNodeNutzdatenblock, "<Nutzdaten>");
                    if (vId != "")
                    {
                        string datenpaket = "";
                        // Spaces are removed before the search so that TransferHeader version="11"
                        // written with a space still matches the attribute text.
                        if (ret.Replace(" ", "").Contains("<TransferHeaderversion=\"11\">"))
                        {
                            // In version 11 replies only the Datenpaket content is encrypted a
                            // second time. A failure here is swallowed, and the block keeps the
                            // still encrypted Datenpaket.
                            if (vId.Contains("<Datenpaket>"))
                            {
                                try
                                {
                                    datenpaket = ByteToString(DeCompress(crypt.Decrypt(StringToByte(DecodeFrom64(GetXMLStringFromNode(vId, "<Datenpaket>"))), certCollection)));
                                    datenpaket = datenpaket.Replace("</Protokollýÿ", "</Protokoll>");
                                    sNodeNutzdatenblock = sNodeNutzdatenblock.Replace(
                                        GetXMLStringFromNode(vId, "<Datenpaket>"), datenpaket);
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            // In older replies the whole Nutzdaten content is the encrypted
                            // payload. A failure here jumps to the catch below before ret is
                            // touched.
                            datenpaket = ByteToString(DeCompress(crypt.Decrypt(StringToByte(DecodeFrom64(vId)), certCollection)));
                            datenpaket = datenpaket.Replace("</Protokollýÿ", "</Protokoll>");
                            try { sNodeNutzdatenblock = sNodeNutzdatenblock.Replace(vId, datenpaket); } catch { }
                        }
                    }
                    // The transport key is decrypted with the same certificate collection.
                    var transportSchluessel = ByteToString(DeCompress(crypt.Decrypt(StringToByte(DecodeFrom64(sNodeSessionKey)), certCollection)));
                    // The substitutions run in sequence on the updated ret, so each lookup sees
                    // the text produced by the previous replacement.
                    ret = ret.Replace(GetXMLStringFromNode(ret, "<DatenTeil>"), sNodeNutzdatenblock);
                    ret = ret.Replace(GetXMLStringFromNode(ret, "<TransportSchluessel>"), transportSchluessel);
                    // The DatenLieferant content is decrypted with the own certificate alone, not
                    // with the combined collection.
                    ret = ret.Replace(GetXMLStringFromNode(ret, "<DatenLieferant>"), ByteToString(DeCompress(crypt.Decrypt(StringToByte(DecodeFrom64(GetXMLStringFromNode(ret, "<DatenLieferant>"))), new X509Certificate2Collection(theCert)))));
                }
                catch (Exception e)
                {
                    // If this step fails after the DatenTeil and TransportSchluessel replacements,
                    // ret keeps those replacements and fehler still reports the error.
                    fehler = "Beim Entschlüsseln der Rückmeldung ist ein Fehler aufgetreten: " + e.ToString();
                }
                finally
                {
                    // Runs on success and failure alike, so the temporary key container is not
                    // kept in the CSP.
                    rsaProvider.PersistKeyInCsp = false;
                    rsaProvider.Clear();
                }
            }
            catch (Exception e)
            {
                // Catches failures while building the certificate or loading the private key; ret
                // is unchanged in that case.
                fehler = "Beim Entschlüsseln der Rückmeldung ist ein Fehler aufgetreten: " + e.ToString();
            }
        }
        #endregion

        #region LOGIN 10 / Authentifizierung

        /// <summary>
        /// Parses a DER encoded PKCS#1 RSAPrivateKey into an RSACryptoServiceProvider. Any
        /// unexpected header byte or read error yields null instead of an exception.
        /// </summary>
        public static RSACryptoServiceProvider DecodeRSAPrivateKey(byte[] privkey)
        {
            byte[] MODULUS, E, D, IC, P, Q, DP, DQ;

            // ---------  Set up stream to decode the asn.1 encoded RSA private key  ------
            BinaryReader binr = new BinaryReader(new MemoryStream(privkey));

            ushort twobytes = 0;
            int elems = 0;
            try
            {
                // ReadUInt16 reads little-endian, so the bytes 30 81 arrive as 0x8130: a SEQUENCE
                // with one length byte, which is skipped. 30 82 means two length bytes, which are
                // skipped as well. Any other form, including a short one-byte length, returns
                // null.
                twobytes = binr.ReadUInt16();
                if (twobytes == 0x8130)
                    binr.ReadByte();
                else if (twobytes == 0x8230)
                    binr.ReadInt16();
                else
                    return null;

                // The version field must be INTEGER of length one (bytes 02 01, read as 0x0102)
                // with value 00.
                twobytes = binr.ReadUInt16();
                if (twobytes != 0x0102)
                    return null;
                if (binr.ReadByte() != 0x00)
                    return null;

                // The eight integers follow in the fixed PKCS#1 order: modulus, public exponent,
                // private exponent, the two primes, the two exponents and the coefficient.
                // GetIntegerSize drops leading zero bytes, so each array holds the unsigned
                // big-endian value RSAParameters takes.
                elems = GetIntegerSize(binr);
                MODULUS = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                E = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                D = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                P = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                Q = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                DP = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                DQ = binr.ReadBytes(elems);

                elems = GetIntegerSize(binr);
                IC = binr.ReadBytes(elems);

                Console.WriteLine("showing components ..");

                // ------- create RSACryptoServiceProvider instance and initialize with the private key -----
                RSACryptoServiceProvider RSA = new RSACryptoServiceProvider();
                // ImportParameters throws if the component sizes do not fit together; the catch
                // turns that into null.
                RSA.ImportParameters(new RSAParameters { Modulus = MODULUS, Exponent = E, D = D, P = P, Q = Q, DP = DP, DQ = DQ, InverseQ = IC });
                return RSA;
            }
            catch (Exception)
            {
                return null;
            }
            finally { binr.Close(); }
        }

        /// <summary>
        /// Reads one DER INTEGER header and returns the content length without leading zero bytes,
        /// leaving the stream at the first significant byte. If the tag is not 0x02 it returns 0
        /// after consuming only the tag byte.
        /// </summary>
        private static int GetIntegerSize(BinaryReader binr)
        {
            byte bt = 0;
            byte lowbyte = 0x00;
            byte highbyte = 0x00;
            int count = 0;
            bt = binr.ReadByte();
            if (bt != 0x02)
                return 0;
            bt = binr.ReadByte();

            // 0x81 means one following length byte, for example 02 81 81 gives 129. 0x82 means two
            // bytes, and any other value is itself the length.
            if (bt == 0x81)
                count = binr.ReadByte();
            else
            if (bt == 0x82)
            {
                highbyte = binr.ReadByte();
                lowbyte = binr.ReadByte();
                // The two length bytes are big-endian and are reversed into a little-endian array
                // for BitConverter; 02 82 01 01 gives 257.
                byte[] modint = { lowbyte, highbyte, 0x00, 0x00 };
                count = BitConverter.ToInt32(modint, 0);
            }
            else
            {
                count = bt;
            }

            // Each leading 0x00 is skipped and removed from the count. A 129-byte integer that
            // starts with one zero byte yields 128. The loop always reads one non-zero byte too
            // many, which the Seek then steps back over.
            while (binr.ReadByte() == 0x00)
            {
                count -= 1;
            }
            binr.BaseStream.Seek(-1, SeekOrigin.Current);
            return count;
        }

        /// <summary>
        /// Sends a version 10 ProtokollAnforderung through transmitNoSig and decrypts the reply
        /// with decryptLstb. The header version check here reads the static
        /// Renverio.nutzdatenheaderVersion, not a parameter.
        /// </summary>
        [Obsolete]
        public static string getResponseLstb2(ref Renverio renverio, string publicKey, string ticket, string privateKey)
        {
            string version = "1.0";
            // As in getResponseLstb, the pair is generated before the request carries the key.
            if (publicKey == "")
                makeOfflineKeyPair(ref publicKey, ref privateKey);
            string empfaenger = renverio.fst.bundeslandElstername;
            if (Renverio.nutzdatenheaderVersion < 11 && empfaenger == "NI")
            {
                empfaenger = "ND";
            }
            // The request uses single spaces instead of tab indents and always writes a version 10
            // NutzdatenHeader.
            string data =
                // DatenTeil = ProtokollAnforderung mit allen Datendaten
                " <DatenTeil> <Nutzdatenblock> " +
                "<NutzdatenHeader version=\"10\">" +
                " <NutzdatenTicket>1</NutzdatenTicket>" +
                " <Empfaenger id=\"L\">" + renverio.fst.bundeslandElstername + "</Empfaenger>" +
                " <Hersteller> <ProduktName>RENVATEC Lohn und Gehalt</ProduktName>" +
                " <ProduktVersion>" + version + "</ProduktVersion>" +
                " </Hersteller>" +
                " <DatenLieferant>RENVATEC Lohn und Gehalt</DatenLieferant>" +
                " </NutzdatenHeader>" +
                " <Nutzdaten>" +
                // Achtung ! Die Reihenfolge der Parameterschlüssel ist zwingend einzuhalten (schemaimmanent - xsd 1.0 based)
                " <!--die ProtokollAnforderung hat 2 Attribute 1. \"version\" = die Version der ProtokollAnforderung -->" +
                " <!--und 2. die \"protokollVersion\" (optional) die die Version des angeforderten Protokolls bestimmt - zulässige Versionen z.Zt nur 3 ; 3 = default-->" +
                " <!--ohne dieses Attribut wird die für das angewendete Verfahren aktuellste Protokollversion verwendet-->" +
                " <ProtokollAnforderung version=\"2\" protokollVersion=\"3\">" +
                // das Transferticket das bei der Lieferung der Daten zurückgegeben wurde 19stellig num.
                " <!-- das Transferticket das bei der Lieferung der Daten zurückgegeben wurde 19stellig num. -->" +
                " <TransferTicket>" + ticket + "</TransferTicket>" +
                // Hier muss der selbe PublicKey geliefert werden, mit der auch bei der Datenlieferung mitgeliefert wurde ( im Base 64 Format nicht verschlüsselt - Verschlüsselung erfolgt auf den gesamten DatenTeil )
                " <!-- Hier muss der selbe PublicKey geliefert werden, mit der auch bei der Datenlieferung mitgeliefert wurde ( im Base 64 Format nicht verschlüsselt - Verschlüsselung erfolgt auf den gesamten DatenTeil )-->" +
                " <PublicKey>" + publicKey + "</PublicKey>" +
                " </ProtokollAnforderung>" + " </Nutzdaten>" + " </Nutzdatenblock>" + " </DatenTeil>";

            // Wenn nur status oder später gewünscht wird, deswegen hier ein Durchlauf mit dem Ticket Leer.
            string s0 = "";

            string encrSessionKey = GetSessionKey();
            string nodeNutzdatenblock = GetXMLStringFromNode(data, "<DatenLieferant>");
            string sNodeNutzdatenheader = CompressAndCrypt(nodeNutzdatenblock, encrSessionKey, 24);
            // CompressSignAndCrypt returns "" when compression yields no data, and that ends the
            // request before anything is sent.
            if (sNodeNutzdatenheader == "")
            {
                return "";
            }
            string sNodeNutzdatenblock = CompressAndCrypt(data, encrSessionKey, 24);
            string sNodeSessionKey = CompressAndCrypt(publicKey, GetElsterKey(), 24);

            // s0 starts empty and is passed by ref into transmitNoSig.
            string retur = transmitNoSig(sNodeNutzdatenheader, sNodeNutzdatenblock, ref s0 /*laenderAnzahl*/, "ElsterLohn", "ProtokollAnforderung", "send-NoSig", sNodeSessionKey, "00513", "");
            // The public key string is handed to decryptLstb as the certificate text.
            return decryptLstb(retur, publicKey, privateKey);
        }

        /// <summary>
        /// Base64-decodes the input and tries to decrypt it with the private key held by cert,
        /// returning "" when decryption fails.
        /// </summary>
        private static string decryptLstb2(string encryptedBase64, X509Certificate2 cert, string privateKeyBase64)
        {
            string encrypted = DecodeFrom64(encryptedBase64);
            string priv = DecodeFrom64(privateKeyBase64);

            X509Certificate2Collection certCollection = new X509Certificate2Collection(cert);
            RSACryptoServiceProvider rwd = (RSACryptoServiceProvider)cert.PrivateKey;
            try
            {
                int i2 = 0;
                byte[] buffer = new byte[128];
                // Only full 128-byte blocks that are followed by at least one more byte are
                // processed. A 300-byte input gives blocks at 0 and 128, a 256-byte input only the
                // block at 0. Exceptions in this loop are ignored.
                while (i2 + 128 < StringToByte(encrypted).Length)
                {
                    for (int i = i2; i < i2 + 128; i++)
                    {
                        buffer[i - i2] = StringToByte(encrypted)[i];
                    }
                    rwd.Decrypt(buffer, false);
                    i2 += 128;
                }
            }
            catch { }
            Cryptography crypt = new Cryptography();
            var ret = "";
            try
            {
                // The whole decoded input is decrypted against the single certificate; any failure
                // leaves ret as "".
                ret = ByteToString(crypt.Decrypt(StringToByte(encrypted), certCollection));
            }
            catch { }
            return ret;
        }

        /// <summary>
        /// Builds a certificate from certBase64, attaches an RSA key assembled from its public
        /// parameters plus the given private exponent, and uses it to decrypt the
        /// TransportSchluessel of the reply.
        /// </summary>
        private static string decryptLstb(string encryptedBase64, string certBase64, string privateKeyBase64)
        {
            string sNodeNutzdatenblock;
            string key = GetXMLStringFromNode(encryptedBase64, "<TransportSchluessel>");
            string transport = key;
            Cryptography crypt = new Cryptography();
            X509Certificate2 cert2 = new X509Certificate2(StringToByte(certBase64));
            X509Certificate2Collection certCollection = new X509Certificate2Collection();
            string x509 = cert2.PublicKey.Key.ToXmlString(false);
            // Inserting a D element right after the opening RSAKeyValue tag makes FromXmlString
            // read the key as one with a private exponent taken from privateKeyBase64.
            x509 = x509.Replace("<RSAKeyValue>", "<RSAKeyValue><D>privateKEY</D>");
            x509 = x509.Replace("privateKEY", privateKeyBase64);
            RSACryptoServiceProvider rsa1 = new RSACryptoServiceProvider();
            rsa1.FromXmlString(x509);
            cert2.PrivateKey = rsa1;
            certCollection.Add(cert2);
            string res = ByteToString(crypt.Decrypt(StringToByte(DecodeFrom64(transport)), certCollection)); //encrypted with servers public key, decrypted by own private key

            sNodeNutzdatenblock = "";
            string publ = "";
            string priv = "";
            makeOfflineKeyPair(ref publ, ref priv);
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters());
            rsa.FromXmlString("<RSAKeyValue><Modulus>" + publ + "</Modulus><D>" + priv + "</D></RSAKeyValue>");
            cert2.PrivateKey = rsa;
            CspParameters cspParams = new CspParameters();
            DESCryptoServiceProvider simpleDes = new DESCryptoServiceProvider();

            rsa.ImportCspBlob(Helpers.GetSessionKeyAsByte());
            simpleDes.KeySize = Helpers.GetSessionKey().Length;
            simpleDes.Key = Helpers.GetSessionKeyAsByte();
            simpleDes.IV = simpleDes.Key;
            return ByteToString(crypt.Decrypt(StringToByte(sNodeNutzdatenblock)));
        }
        #endregion

        /// <summary>
        /// Splits inputString into base64 chunks of one RSA block each and decrypts every chunk
        /// with OAEP padding (the true argument).
        /// </summary>
        public static string DecryptString(string inputString, int dwKeySize, string xmlString)
        {
            System.Security.Cryptography.RSACryptoServiceProvider rsaCryptoServiceProvider
                = new System.Security.Cryptography.RSACryptoServiceProvider(dwKeySize);
            rsaCryptoServiceProvider.FromXmlString(xmlString);
            // The chunk length is the base64 length of one key-sized block. With 1024 bits: 128
            // bytes, 128 % 3 = 2, so (42 * 4) + 4 = 172 characters. With 1536 bits: 192 bytes
            // divide by 3, so 64 * 4 = 256 characters.
            int base64BlockSize = ((dwKeySize / 8) % 3 != 0) ?
              (((dwKeySize / 8) / 3) * 4) + 4 : ((dwKeySize / 8) / 3) * 4;
            // Integer division drops trailing characters that do not fill a whole chunk.
            int iterations = inputString.Length / base64BlockSize;
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < iterations; i++)
            {
                byte[] encryptedBytes = System.Convert.FromBase64String(
                     inputString.Substring(base64BlockSize * i, base64BlockSize));
                arrayList.AddRange(rsaCryptoServiceProvider.Decrypt(encryptedBytes,
                     true));
            }
            return "";
        }

        /// <summary>
        /// Same chunking as DecryptString, but each chunk is reversed before decryption and the
        /// collected plaintext is decoded as UTF-32.
        /// </summary>
        public static string DecryptString2(string inputString, int dwKeySize, string xmlString)
        {
            System.Security.Cryptography.RSACryptoServiceProvider rsaCryptoServiceProvider
                = new System.Security.Cryptography.RSACryptoServiceProvider(dwKeySize);
            rsaCryptoServiceProvider.FromXmlString(xmlString);
            int base64BlockSize = ((dwKeySize / 8) % 3 != 0) ?
              (((dwKeySize / 8) / 3) * 4) + 4 : ((dwKeySize / 8) / 3) * 4;
            int iterations = inputString.Length / base64BlockSize;
            ArrayList arrayList = new ArrayList();
            for (int i = 0; i < iterations; i++)
            {
                byte[] encryptedBytes = System.Convert.FromBase64String(
                     inputString.Substring(base64BlockSize * i, base64BlockSize));
                // Be aware the RSACryptoServiceProvider reverses the order of 
                // encrypted bytes. It does this after encryption and before 
                // decryption. If you do not require compatibility with Microsoft Cryptographic 
                // API (CAPI) and/or other vendors. Comment out the next line and the corresponding
                // one in the EncryptString function.
                Array.Reverse(encryptedBytes);
                arrayList.AddRange(rsaCryptoServiceProvider.Decrypt(encryptedBytes,
                     true));
            }
            // The plaintext bytes of all chunks are joined in order; UTF-32 reads four bytes per
            // character, so the total should be a multiple of four.
            return System.Text.Encoding.UTF32.GetString((byte[])arrayList.ToArray(Type.GetType("System.Byte")));
        }

        /// <summary>
        /// Calls CompressSignAndCrypt with sign false, so the result is the gzip-compressed data
        /// encrypted for the certificate from GetElsterCert and base64-encoded, and the signature
        /// output is dropped.
        /// </summary>
        public static string CompressAndCrypt(string data, string key, int keylen)
        {
            string testsig;
            // no sig for our purpose
            return CompressSignAndCrypt(data, key, false, out testsig);
        }

        /// <summary>
        /// Has three paths. Unsigned data is compressed, encrypted for GetElsterCert and
        /// base64-encoded. Signed data with a non-empty key is signed, then compressed and
        /// encrypted. Signed data with an empty key gets a detached signature and is returned as
        /// plain text.
        /// </summary>
        public static string CompressSignAndCrypt(string data, string key, bool sign, out string signature)
        {
            string compressed_data = "";
            string cnclear = "";
            signature = "";
            if (!sign)
            {
                // use Compress
                compressed_data = ByteToString(Compress(StringToByte(data)));
                // If compression produced empty text, cnclear stays "" and the method returns "".
                if (compressed_data != "")
                {
                    Cryptography crypt = new Cryptography();
                    cnclear = EncodeTo64(ByteToString(crypt.Encrypt(StringToByte(compressed_data), GetElsterCert())));
                }
            }
            else if ((key.Length > 0) && (sign != false))
            {
                // sign and compress 
                Cryptography crypt = new Cryptography();
                //for crypt we need an certificate
                byte[] edata = (StringToByte(data));
                byte[] sdata = (StringToByte(data));
                byte[] compressed_signed_datas;
                try
                {
                    // The signing certificate is loaded from a fixed .pfx path; if it is missing
                    // or rejected, a message box is shown and "" is returned.
                    var cert = new X509Certificate2("D:\\Programmierung\\private\\crypt\\crypt\\HerstellerTest_Elster.pfx", "<pfx-password>");
                    // signed message
                    sdata = (crypt.Sign(edata, cert));
                }
                catch { System.Windows.Forms.MessageBox.Show("Zertifikat nicht gefunden / ungültig"); return ""; }
                //sign-> then compress

                compressed_signed_datas = Compress(sdata);
                // Signing comes before compression, so the receiver must decrypt, decompress and
                // then verify.
                cnclear = EncodeTo64(ByteToString(crypt.Encrypt(compressed_signed_datas, GetElsterCert())));
            }
            else
            {
                Cryptography crypt = new Cryptography();
                //for crypt we need an certificate
                byte[] edata = (StringToByte(data));
                byte[] sdata = (StringToByte(data));
                try
                {
                    // As in the branch above, a certificate failure shows a message box and
                    // returns "".
                    var cert = new X509Certificate2("D:\\Programmierung\\private\\crypt\\crypt\\HerstellerTest_Elster.pfx", "<pfx-password>");
                    // signed message
                    sdata = crypt.SignDetached(edata, cert);
                }
                catch { System.Windows.Forms.MessageBox.Show("Zertifikat nicht gefunden / ungültig"); return ""; }
                // In this path data is returned unencrypted and uncompressed, and the detached
                // signature is passed out separately as text.
                cnclear = data;
                signature = ByteToString(sdata);
            }
            return cnclear;
        }

        /// <summary>
        /// Returns true only when Zip produced text that differs from the input. Any exception
        /// gives an empty output and false.
        /// </summary>
        public static bool gzip(string uncompressed, out string compressed)
        {
            try
            {
                compressed = Zip(uncompressed);
                if (compressed != uncompressed)
                    return true;
                return false;
            }
            catch
            {
                compressed = "";
                return false;
            }
        }

        /// <summary>
        /// output receives the path of the gzip file, which the caller keeps. The return value is
        /// that file read back as text, one char per byte.
        /// </summary>
        public static string CompressStringToString(string value, out string output)
        {
            // The text goes through a temporary file so that the bytes compressed are those
            // File.WriteAllText writes, which by default is UTF-8 without a byte order mark.
            var tempFile = System.IO.Path.GetTempFileName();

            System.IO.File.WriteAllText(tempFile, value);

            byte[] buffer;
            using (FileStream fs = new FileStream(tempFile, FileMode.Open))
            {
                buffer = new byte[fs.Length];
                // A single Read call is used to fill the whole buffer with the file contents.
                fs.Read(buffer, 0, (int)fs.Length);
            }
            System.IO.File.Delete(tempFile);

            tempFile = System.IO.Path.GetTempFileName();

            using (FileStream fs = new FileStream(tempFile, FileMode.Create))
            {
                using (GZipStream stream = new GZipStream(fs, CompressionMode.Compress))
                {
                    stream.Write(buffer, 0, buffer.Length);
                }
            }
            // The second temporary file is kept so its path can be handed to the caller through
            // output.
            output = tempFile;
            return ByteToString(System.IO.File.ReadAllBytes(tempFile));

        }

        // Read all the data in the given stream into a byte buffer.
        public static int ReadAllBytesFromStream(Stream stream, byte[] buffer)
        {
            // Use this method is used to read all bytes from a stream.
            int offset = 0;
            int totalCount = 0;
            while (true)
            {
                // Each call asks for up to buffer_size bytes at the current offset, so the buffer
                // needs room for the total plus buffer_size. GZipCompressDecompress sizes it as
                // the original length plus buffer_size for this reason. A Read that returns 0 ends
                // the loop.
                int bytesRead = stream.Read(buffer, offset, buffer_size);
                if (bytesRead == 0)
                {
                    break;
                }
                offset += bytesRead;
                totalCount += bytesRead;
            }
            return totalCount;
        }

        // This is a very simple compare for this example.
        // Compare all bytes in two buffers.
        // A more complex compare would produce more information.
        public static bool CompareData(byte[] buf1, int len1, byte[] buf2, int len2)
        {

            // Different lengths fail at once; otherwise the first differing index is logged and
            // false is returned. Two zero-length buffers compare as equal.
            if (len1 != len2)
            {
                Console.WriteLine("Number of bytes in two buffer are different {0}:{1}",
                        len1, len2);
                return false;
            }
            for (int i = 0; i < len1; i++)
            {
                if (buf1[i] != buf2[i])
                {
                    Console.WriteLine("byte {0} is different {1}|{2}",
                            i, buf1[i], buf2[i]);
                    return false;
                }
            }
            Console.WriteLine("All bytes compare.");
            return true;
        }


        // open an filestream and test the compression
        //erpmms => GZIP
        //lohnsteuerdaten => gzip
        public static string GZipCompressDecompress(string data)
        {
            // The input is written as text to a temporary file, so the compressed bytes are the
            // file's encoded bytes rather than the string's characters.
            string realFileName = Path.GetTempFileName();
            File.WriteAllText(realFileName, data);
            Console.WriteLine("Test compression and decompression on file {0}", realFileName);
            // Open an existing file for reading.
            try
            {
                FileStream infile = new FileStream(realFileName, FileMode.Open,
                                FileAccess.Read, FileShare.Read);

                // Norammly you would not read the whole stream in one read.
                // It is just done this way to make the example simple.
                byte[] buffer = new byte[infile.Length];
                if (infile.Read(buffer, 0, buffer.Length) != buffer.Length)
                {
                    // Should not happen
                    infile.Close();
                    Console.WriteLine("Test Failed: Unable to read data from file");
                    return "";
                }
                infile.Close();

                // Create a memory stream, and a GZip stream.
                // I use a memory stream to avoid having to deal with a second file.
                // The gzip stream writes the compressed data to the memory stream.
                MemoryStream compressStream = new MemoryStream();
                // leaveOpen true lets Close flush the gzip footer while the memory stream stays
                // open for reading its Length and rewinding it.
                GZipStream gzipCompressStream = new GZipStream(compressStream,
                                        CompressionMode.Compress, true);


                Console.WriteLine("Compression");
                gzipCompressStream.Write(buffer, 0, buffer.Length);
                gzipCompressStream.Close();
                Console.WriteLine("Original size: {0}, Compressed size: {1}",
                                buffer.Length, compressStream.Length);

                // Reset the memory stream position to begin decompression.
                compressStream.Position = 0;

                GZipStream zipStream = new GZipStream(compressStream, CompressionMode.Decompress);

                Console.WriteLine("Decompression");

                // The extra buffer_size bytes give ReadAllBytesFromStream room for its last
                // request past the data.
                byte[] decompressedBuffer = new byte[buffer.Length + buffer_size];

                int nRead = ReadAllBytesFromStream(zipStream, decompressedBuffer);
                Console.WriteLine("Decompressed {0} bytes", nRead);
                // A mismatch is only logged; the compressed bytes are returned either way.
                if (!CompareData(buffer, buffer.Length, decompressedBuffer, nRead))
                {
                    Console.WriteLine("Error. The two buffers did not compare.");
                }
                zipStream.Close();
                // ToArray returns the whole compressed content regardless of the stream position
                // left by decompression.
                return ByteToString(compressStream.ToArray());
            }
            catch (System.IO.InvalidDataException)
            {
                Console.WriteLine("Error: The file being read contains invalid data.");
            }
            catch (System.IO.FileNotFoundException)
            {
                Console.WriteLine("Error:The file specified was not found.");

            }
            catch (System.ArgumentException)
            {
                Console.WriteLine("Error: path is a zero-length string, contains only white space, or contains one or more invalid characters");
            }
            catch (System.IO.PathTooLongException)
            {
                Console.WriteLine("Error: The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.");
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                Console.WriteLine("Error: The specified path is invalid, such as being on an unmapped drive.");
            }
            catch (System.IO.IOException)
            {
                Console.WriteLine("Error: An I/O error occurred while opening the file.");
            }
            catch (UnauthorizedAccessException)
            {
                Console.WriteLine("Error: path specified a file that is read-only, the path is a directory, or caller does not have the required permissions.");
            }
            catch (IndexOutOfRangeException)
            {
                Console.WriteLine("Error: You must provide parameters for MyGZIP.");
            }
            // Reached only after one of the caught exceptions, which are logged and answered with
            // "".
            return "";

        }

        // open an filestream and test the compression
        //erpmms => GZIP
        //lohnsteuerdaten => gzip
        public static string GZipDecompress(string data)
        {
            string realFileName = Path.GetTempFileName();
            File.WriteAllText(realFileName, data);
            Console.WriteLine("Test compression and decompression on file {0}", realFileName);
            // Open an existing file for reading.
            try
            {
                FileStream infile = new FileStream(realFileName, FileMode.Open,
                                FileAccess.Read, FileShare.Read);

                // Norammly you would not read the whole stream in one read.
                // It is just done this way to make the example simple.
                byte[] buffer = new byte[infile.Length];
                if (infile.Read(buffer, 0, buffer.Length) != buffer.Length)
                {
                    // Should not happen
                    infile.Close();
                    Console.WriteLine("Test Failed: Unable to read data from file");
                    return "";
                }
                infile.Close();

                // Create a memory stream, and a GZip stream.
                // I use a memory stream to avoid having to deal with a second file.
                // The gzip stream writes the compressed data to the memory stream.
                MemoryStream compressStream = new MemoryStream();
                // This compression only feeds the size log line, because compressStream is
                // replaced before decompression starts.
                GZipStream gzipCompressStream = new GZipStream(compressStream,
                                        CompressionMode.Compress, true);


                Console.WriteLine("Compression");
                gzipCompressStream.Write(buffer, 0, buffer.Length);
                gzipCompressStream.Close();
                Console.WriteLine("Original size: {0}, Compressed size: {1}",
                                buffer.Length, compressStream.Length);

                // Reset the memory stream position to begin decompression.
                compressStream.Position = 0;

                // The input string, turned into bytes, is treated as the gzip data to decompress.
                compressStream = new MemoryStream(StringToByte(data));
                GZipStream zipStream = new GZipStream(compressStream, CompressionMode.Decompress);

                Console.WriteLine("Decompression");

                MemoryStream decompressedStream = new MemoryStream();
                // CopyTo reads to the end of the stream, so no size has to be known in advance.
                zipStream.CopyTo(decompressedStream);
                byte[] decompressedBuffer = decompressedStream.ToArray();

                int nRead = decompressedBuffer.Length;
                Console.WriteLine("Decompressed {0} bytes", nRead);
                // The decompressed bytes are compared with the bytes of the input written as a
                // file; a mismatch is logged and the result is returned anyway.
                if (!CompareData(buffer, buffer.Length, decompressedBuffer, nRead))
                {
                    Console.WriteLine("Error. The two buffers did not compare.");
                }
                zipStream.Close();
                // The buffer holds exactly the nRead decompressed bytes.
                return ByteToString(decompressedBuffer);
            }
            catch (System.IO.InvalidDataException)
            {
                Console.WriteLine("Error: The file being read contains invalid data.");
            }
            catch (System.IO.FileNotFoundException)
            {
                Console.WriteLine("Error:The file specified was not found.");

            }
            catch (System.ArgumentException)
            {
                Console.WriteLine("Error: path is a zero-length string, contains only white space, or contains one or more invalid characters");
            }
            catch (System.IO.PathTooLongException)
            {
                Console.WriteLine("Error: The specified path, file name, or both exceed the system-defined maximum length. For example, on Windows-based platforms, paths must be less than 248 characters, and file names must be less than 260 characters.");
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                Console.WriteLine("Error: The specified path is invalid, such as being on an unmapped drive.");
            }
            catch (System.IO.IOException)
            {
                Console.WriteLine("Error: An I/O error occurred while opening the file.");
            }
            catch (UnauthorizedAccessException)
            {
                Console.WriteLine("Error: path specified a file that is read-only, the path is a directory, or caller does not have the required permissions.");
            }
            catch (IndexOutOfRangeException)
            {
                Console.WriteLine("Error: You must provide parameters for MyGZIP.");
            }
            // Input that is not valid gzip raises InvalidDataException, which is logged and ends
            // here with "".
            return "";

        }


        /// <summary>
        /// Gunzips bytInput in chunks of at most 4096 bytes.
        /// </summary>
        public static byte[] DeCompress(byte[] bytInput)
        {
            string strUncompressed = "";
            int Count = 0;
            byte[] bytData = new byte[4096];
            Stream gZipStream = new GZipStream(new MemoryStream(bytInput),
            CompressionMode.Decompress);
            while (true)
            {
                Count = gZipStream.Read(bytData, 0, bytData.Length);
                if (Count <= 0)
                {
                    break;
                }
                // Each chunk is decoded as UTF-16 and appended to a string, which is encoded back
                // to UTF-16 bytes at the end.
                strUncompressed += Encoding.Unicode.GetString(bytData, 0, Count);
            }
            gZipStream.Close();
            return Encoding.Unicode.GetBytes(strUncompressed);

        }

        //compress text
        //erpmms => SharpZipLib
        //lohnsteuerdaten => gzip
        public static byte[] Compress(byte[] bytData)
        {
            // gzip-compresses the bytes in memory and returns null on any exception.
            try
            {
                MemoryStream ms = new MemoryStream();
                GZipStream gzipCompressStream = new GZipStream(ms, CompressionMode.Compress);
                gzipCompressStream.Write(bytData, 0, bytData.Length);
                // Close must come before ToArray so the gzip footer is written; a MemoryStream
                // still allows ToArray after it is closed.
                gzipCompressStream.Close();
                return ms.ToArray();
            }
            catch
            {
                return null;
            }
        }
        #region https

        /// <summary>
        /// POSTs data over HTTPS with a client certificate attached and returns the response body
        /// decoded as UTF-8.
        /// </summary>
        public static string SendViaHttps(string url, string data)
        {
            string postData = data;
            System.Net.HttpWebRequest HttpWReq = null;
            try
            {
                HttpWReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(url));
                HttpWReq.Method = "POST";
                HttpWReq.ContentType = "text/xml;charset=ISO-8859-15";
                // ContentLength is the UTF-8 byte count, which matches the UTF-8 bytes written to
                // the request stream.
                HttpWReq.ContentLength = Encoding.UTF8.GetByteCount(postData);
                // The client certificate comes from GetEricClientCertificate2019 and is sent
                // during the TLS handshake.
                HttpWReq.ClientCertificates.Add(GetEricClientCertificate2019());
                using (System.IO.Stream s = HttpWReq.GetRequestStream())
                {
                    UTF8Encoding enc = new UTF8Encoding();
                    byte[] b = enc.GetBytes(postData);
                    b = enc.GetBytes(postData);
                    s.Write(b, 0, b.Length);
                    s.Close();
                }
            }
            catch
            {
                // Any failure while creating the request or writing the body becomes this one
                // message, and the original exception is not kept.
                throw new Exception("Verbindung mit Server kann nicht aufgebaut werden.");
            }
            string strResult = string.Empty;
            // Errors raised by GetResponse, such as HTTP error statuses, are not caught here and
            // reach the caller.
            using (var response = (System.Net.HttpWebResponse)HttpWReq.GetResponse())
            {
                using (System.IO.Stream ss = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(ss, System.Text.Encoding.UTF8))
                    {
                        var result = reader.ReadToEnd();
                        reader.Close();
                        ss.Close();
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the text of a raw HTTP/1.1 POST request with data as a form-encoded body.
        /// </summary>
        public static string CreateHttpPost(Uri uri, string data)
        {
            string hostname = uri.Host;
            string path = uri.PathAndQuery;
            // Line breaks are removed before the length is taken, so Content-Length counts the
            // body that is actually appended.
            data = data.Replace("\r\n", "").Replace("\n", ""); ;
            // The length counts characters, so it equals the byte count only when every character
            // is sent as one byte; "a=1" gives 3.
            int dataLength = data.Length;
            return "POST " + path + " HTTP/1.1\r\n" +
                           "User-Agent: curl/7.37.0\r\n" +
                           "Host: " + hostname + "\r\n" +
                           "Accept: */*\r\n" +
                           "Content-Length: " + dataLength.ToString() + "\r\n" +
                           "Content-Type: application/x-www-form-urlencoded\r\n" +
                           "Connection: close\r\n\r\n" +
                           data;
        }

        /// <summary>
        /// Returns "" for any input.
        /// </summary>
        [Obsolete]
        public static string SendViaHttpsBouncyCastle(Uri uri, string data)
        {
            return "";
        }
        #endregion

        /// <summary>
        /// POSTs data as form-encoded text with five-second timeouts and returns the response body
        /// decoded as UTF-8.
        /// </summary>
        public static string SendViaHttp(string url, string data)
        {
            string postData = data;

            // With inthttps set to 1 the POST branch is taken; the GET branch would append data to
            // the URL as a query string.
            int inthttps = 1;
            System.Net.HttpWebRequest HttpWReq = null;
            if (inthttps == 1)
            {
                HttpWReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(url));
                HttpWReq.Method = "POST";
                HttpWReq.ContentType = "application/x-www-form-urlencoded";
                HttpWReq.ContentLength = Encoding.UTF8.GetByteCount(postData);
                // Both the connection and each read or write are limited to 5000 milliseconds.
                HttpWReq.Timeout = 5000;
                HttpWReq.ReadWriteTimeout = 5000;

                using (System.IO.Stream s = HttpWReq.GetRequestStream())
                {
                    UTF8Encoding enc = new UTF8Encoding();
                    byte[] b = enc.GetBytes(postData);
                    b = enc.GetBytes(postData);
                    s.Write(b, 0, b.Length);
                    s.Close();
                }
            }
            else
            {
                HttpWReq = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(url + "?" + postData));
                HttpWReq.Method = "GET";
            }
            string strResult = string.Empty;
            using (var response = (System.Net.HttpWebResponse)HttpWReq.GetResponse())
            {
                using (System.IO.Stream ss = response.GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(ss, System.Text.Encoding.UTF8))
                    {
                        var result = reader.ReadToEnd();
                        reader.Close();
                        ss.Close();
                        return result;
                    }
                }
            }
        }
        #endregion
    }
}
