namespace fts
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP-Proxy des Dateiübertragungsdienstes (Webverweis fts), über den Meldearchiv2 Meldungen
    /// und Beitragsnachweise abgibt. Adresse: Einstellung HKLM\Software\Microlobu, Wert
    /// FileTransferService (ohne Eintrag dieser Rechner).
    /// </summary>
    [WebServiceBinding(Name = "FileTransferServiceSoap", Namespace = "http://tempuri.org/")]
    public class FileTransferService : SoapHttpClientProtocol
    {
        public FileTransferService()
        {
            Url = SyroZa.Helpers.Einstellung("FileTransferService", "http://127.0.0.1:8082/FileTransferService.asmx");
        }

        /// <summary>
        /// Legt das Dokument unter folder/docname ab.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/SaveDocument", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SaveDocument(byte[] docbinaryarray, string folder, string docname)
        {
            Invoke("SaveDocument", new object[] { docbinaryarray, folder, docname });
        }
    }
}
