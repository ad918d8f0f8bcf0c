/*
 * Supplies fixed client credentials: a certificate from embedded PFX bytes with its RSA private
 * key attached from embedded XML, plus fixed offline key strings.
 */
namespace SyroZa
{
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    public partial class Helpers
    {

        public static X509Certificate2 GetEricClientCertificate2019()
        {
            string rsaKeyContainerXmlKey =
              "<RSA_PRIVATE_KEY_XML_PLACEHOLDER>";

            var cert = new X509Certificate2(new byte[] { /* PFX placeholder */ }, "<PFX_PASSWORD_PLACEHOLDER>");

            // A named container persists the key in the CSP store, and every call shares it.
            RSACryptoServiceProvider key = new RSACryptoServiceProvider(new CspParameters() { KeyContainerName = "containername" }); // cannot be exportable at ERIC
            key.FromXmlString(rsaKeyContainerXmlKey);

            cert.PrivateKey = key;

            return cert;
        }

        /// <summary>
        /// Overwrites both ref arguments and ignores their incoming values.
        /// </summary>
        public static void makeOfflineKeyPair(ref string publicKey, ref string staticKey)
        {
            staticKey = "<OFFLINE_PRIVATE_KEY_PLACEHOLDER>";

            publicKey = "<OFFLINE_PUBLIC_CERTIFICATE_PLACEHOLDER>";
        }

    }
}
