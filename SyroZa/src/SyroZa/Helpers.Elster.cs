namespace SyroZa
{
    using System;
    using System.Net;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// XML-Knoten lesen und ELSTER-Übertragung. Der Server steht in der Einstellung
    /// HKLM\Software\Microlobu, Wert ElsterServer (ohne Eintrag dieser Rechner).
    /// </summary>
    public partial class Helpers
    {
        /// <summary>
        /// Der Inhalt des ersten Knotens mit dem Tag (z.B. "&lt;TransferTicket&gt;"), auch wenn er
        /// Attribute hat; "" wenn es ihn nicht gibt.
        /// </summary>
        public static string GetXMLStringFromNode(string xml, string nodeTag)
        {
            string name = nodeTag.Trim('<', '>');
            int start = xml.IndexOf("<" + name + ">");
            if (start < 0)
                start = xml.IndexOf("<" + name + " ");
            if (start < 0)
                return "";
            start = xml.IndexOf('>', start) + 1;
            int ende = xml.IndexOf("</" + name + ">", start);
            return ende < 0 ? "" : xml.Substring(start, ende - start);
        }

        /// <summary>
        /// Einstellung name aus HKLM\Software\Microlobu; vorgabe, wenn sie fehlt.
        /// </summary>
        public static string Einstellung(string name, string vorgabe)
        {
            return Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Microlobu", name, null) as string ?? vorgabe;
        }

        /// <summary>
        /// Die Adresse url, bei gesetzter Einstellung name auf deren Server umgelenkt (Schema,
        /// Rechner und Port von dort; Pfad und Abfrage bleiben).
        /// </summary>
        public static string Adresse(string name, string url)
        {
            string server = Einstellung(name, null);
            return server == null ? url : new Uri(new Uri(server), new Uri(url).PathAndQuery).ToString();
        }

        static string ElsterServer
        {
            get { return Einstellung("ElsterServer", "http://127.0.0.1:8081/"); }
        }

        /// <summary>
        /// Sendet Datenlieferant und Datenteil (beide schon verschlüsselt) mit einem TransferHeader
        /// an den ELSTER-Server und gibt dessen Antwort zurück; ticket wird das TransferTicket der
        /// Antwort.
        /// </summary>
        public static string transmit(string datenlieferant, string datenteil, ref string ticket, string verfahren, string datenart, string vorgang, string transportschluessel, string herstellerId, string testmerker, int transferheaderVersion, int nutzdatenheaderVersion, bool signiert)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + "<Elster xmlns=\"http://www.elster.de/elsterxml/schema/v11\">"
                + "<TransferHeader version=\"" + transferheaderVersion + "\">"
                + "<Verfahren>" + verfahren + "</Verfahren>"
                + "<DatenArt>" + datenart + "</DatenArt>"
                + "<Vorgang>" + vorgang + "</Vorgang>"
                + (ticket != "" ? "<TransferTicket>" + ticket + "</TransferTicket>" : "")
                + (testmerker != "" ? "<Testmerker>" + testmerker + "</Testmerker>" : "")
                + "<HerstellerID>" + herstellerId + "</HerstellerID>"
                + "<DatenLieferant>" + datenlieferant + "</DatenLieferant>"
                + "<Datei><Verschluesselung>CMSEncryptedData</Verschluesselung><Kompression>GZIP</Kompression>"
                + "<TransportSchluessel>" + transportschluessel + "</TransportSchluessel></Datei>"
                + "</TransferHeader>"
                + "<DatenTeil>" + datenteil + "</DatenTeil>"
                + "</Elster>";
            string antwort = SendViaHttp(ElsterServer, xml);
            ticket = GetXMLStringFromNode(antwort, "<TransferTicket>");
            return antwort;
        }

        public static string transmitNoSig(string datenlieferant, string datenteil, ref string ticket, string verfahren, string datenart, string vorgang, string transportschluessel, string herstellerId, string testmerker)
        {
            return transmit(datenlieferant, datenteil, ref ticket, verfahren, datenart, vorgang, transportschluessel, herstellerId, testmerker, 8, 10, false);
        }

        /// <summary>
        /// Versand des unverschlüsselten Datenteils über den ERiC-Server (Dienst nany).
        /// </summary>
        public static bool transmitViaERiCServerNany(string datenteil, string verfahren, string jahr, out string response, string testmerker, string kdNr, string regNr, string stNr)
        {
            return transmitViaERiCServer("nany", datenteil, verfahren, jahr, out response, testmerker, kdNr, regNr, stNr);
        }

        /// <summary>
        /// Versand des unverschlüsselten Datenteils über den ERiC-Server (Dienst ixveto, ELStAM).
        /// </summary>
        public static bool transmitViaERiCServerIxveto(string datenteil, string verfahren, string jahr, out string response, string testmerker, string kdNr, string regNr, string stNr)
        {
            return transmitViaERiCServer("ixveto", datenteil, verfahren, jahr, out response, testmerker, kdNr, regNr, stNr);
        }

        static bool transmitViaERiCServer(string dienst, string datenteil, string verfahren, string jahr, out string response, string testmerker, string kdNr, string regNr, string stNr)
        {
            Func<string, string> f = wert => Uri.EscapeDataString(wert ?? "");
            string daten = "verfahren=" + f(verfahren) + "&jahr=" + f(jahr) + "&testmerker=" + f(testmerker)
                + "&kdnr=" + f(kdNr) + "&regnr=" + f(regNr) + "&stnr=" + f(stNr) + "&datenteil=" + f(datenteil);
            try
            {
                response = SendViaHttp(new Uri(new Uri(ElsterServer), dienst).ToString(), daten);
                return true;
            }
            catch (Exception e)
            {
                response = "-1;" + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Zertifikat des ELSTER-Servers, an das verschlüsselt wird.
        /// </summary>
        public static X509Certificate2 GetElsterFinalCert()
        {
            return GetElsterCert();
        }

        /// <summary>
        /// Zertifikat, mit dem Antworten des ELSTER-Servers entschlüsselt werden.
        /// </summary>
        public static X509Certificate2 GetElsterFinalCertDecrypt()
        {
            return GetElsterCert();
        }

        /// <summary>
        /// Adressen des ELSTER-Servers (für Firewall-Freigaben).
        /// </summary>
        public static string[] GetElsterIPAddresses()
        {
            string host = new Uri(ElsterServer).Host;
            try
            {
                return Array.ConvertAll(Dns.GetHostAddresses(host), a => a.ToString());
            }
            catch
            {
                return new string[] { host };
            }
        }
    }
}
