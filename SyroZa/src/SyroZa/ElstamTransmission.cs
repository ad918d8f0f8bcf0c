/*
 * Sends a data part to the server and returns the reply text, either through
 * Helpers.transmitViaERiCServerIxveto or by building the encrypted transfer itself. sendElstam
 * picks the message name and protocol from the Art value. It then either parses a code, a
 * description and an optional PDF out of the server reply, or compresses and encrypts the data
 * with one session key and calls Helpers.transmit. Both routes end by reading the TransferTicket
 * element out of the reply.
 */
using System;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace SyroZa
{
    public class ElstamTransmission
    {
        /// <summary>
        /// Selects the message name in sendElstam; Abholung is the only value that also switches
        /// the protocol.
        /// </summary>
        public enum Art { Anmeldung, Abmeldung, Abholung, Wechsel}

        public const int datenabholungVersion = 12;

        //erhält das XML des Datenteiles, den Datenteilnamen (für Name der message) und das Jahr, für das gemeldet werden soll
        //sendet über die DLL eine MMS an den ElsterIxvetoSServer
        //der gibt das Ergebnis wieder zurück
        public static bool sendElstamMMS(string datenteil, string datenart, string Jahr, out string ret,string testmerker,string KdNr, string RegNr, string StNr)
        {
            return Helpers.transmitViaERiCServerIxveto( datenteil, datenart, Jahr, out ret,testmerker,KdNr,RegNr,StNr);
        }

        /// <summary>
        /// On the server route, a code other than ok throws and a failed send leaves the result
        /// null; the out values start empty so every path assigns them.
        /// </summary>
        public static string sendElstam(string datenteil, Art art, out string publicKey, out string privateKey, out string ticket, string testmerker, int transferheaderVersion, int nutzdatenheaderVersion, bool bUseEricServer, string sJahr, string KdNr, string RegNr, string StNr)
        {
            string maName="DUeAnmelden";
            string protocol="ElsterLohn2";
            if (art==Art.Abmeldung) maName = "DUeAbmelden";
            if (art == Art.Abholung) {maName = "ElsterLohn2Daten";protocol = "ElsterDatenabholung";}
            if (art == Art.Wechsel) maName = "DUeUmmelden";

            ticket = publicKey = privateKey = "";
            string res = "";
            if (bUseEricServer)
            {
                if (sendElstamMMS(datenteil, maName,sJahr,out res,testmerker,KdNr,RegNr,StNr))
                {

                    int neu = 1;

                    string[] ss;
                    string c="";    //code
                    string d="";    //description
                    if (neu!=0)
                    {
                        // The reply is split on quote, comma, quote, and each value starts two
                        // characters after the first colon of its part, e.g. in {"k":"ok the colon
                        // sits at index 4, so Substring(6) yields ok.
                        ss = res.Split(new string[] { "\",\"" }, StringSplitOptions.RemoveEmptyEntries);
                        c = ss[0].Substring(ss[0].IndexOf(":")+2);
                        d = ss[1].Substring(ss[1].IndexOf(":")+2);
                        string e ="";
                        try
                        {
                            // A third part longer than ten characters loses its last two
                            // characters and is Base64-decoded into a time-stamped .pdf in the
                            // temp folder; without a third part the index error is caught and
                            // nothing is written.
                            if (ss[2].Length > 10)
                            {
                                e = ss[2].Substring(ss[2].IndexOf(":") + 2);
                                e = e.Substring(0, e.Length - 2);
                                File.WriteAllBytes(Path.GetTempPath()+"elstam"+DateTime.Now.ToString("yyyyMMddHHmmss")+".pdf", Helpers.StringToByte(Helpers.DecodeFrom64(e)));
                            } 
                            }
                            catch
                            {
                            }
                    }
                    else
                    {
                        ss = res.Split(';');
                        c = ss[0];
                        d = ss[1];
                    }
                    

                    if (c != "ok")      
                    {
                        throw new Exception("Fehler beim Versand: \r\nFehlercode: " + c + "\r\n" + d+"\r\n\r\n"+((ss.Length>2)?ss[2]:""));
                    }
                    res = d;
                }
                else {
                    res= null;
                }
            }
            else
            {

            string sessionKey=Helpers.GetSessionKey();
            
            // Both the DatenLieferant node and the whole data part are encrypted with the same
            // session key.
            string sn= Helpers.CompressAndCrypt(Helpers.GetXMLStringFromNode(datenteil, "<DatenLieferant>"), sessionKey, 24);
            string nd= Helpers.CompressAndCrypt(datenteil, sessionKey, 24);

            if (publicKey == "")
                    Helpers.makeOfflineKeyPair(ref publicKey, ref privateKey);

                             
                // The Base64 form of the exported certificate is encrypted with GetElsterKey and
                // passed to transmit as sternr.
                publicKey = Helpers.EncodeTo64( Helpers.ByteToString(Helpers.GetElsterFinalCert().Export(X509ContentType.Cert))); 
                string temp = Helpers.CompressAndCrypt(publicKey, Helpers.GetElsterKey(), 24);

                string ticket2="";
                string hersteller="send-Auth";
                string sternr=temp;
                string sm = "00513";
                res= Helpers.transmit(sn,nd,ref ticket2,protocol,maName,hersteller,sternr,sm,testmerker,transferheaderVersion,nutzdatenheaderVersion,true);

            }


            // Runs on both routes, so the ticket is read from whichever reply res holds.
            ticket = Helpers.GetXMLStringFromNode(res,"<TransferTicket>");
  
            return res;
        }

    }
}
