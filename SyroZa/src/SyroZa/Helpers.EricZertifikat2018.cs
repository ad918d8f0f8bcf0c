/*
 * Builds a client certificate from an embedded base64 PFX and its password, then attaches an RSA
 * private key imported from an embedded XML string and returns it.
 */
namespace SyroZa
{
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    public partial class Helpers
    {
        public static X509Certificate2 GetEricClientCertificate2018()
        {
            var privKeyRsaStr = @"RSA_PRIVATE_KEY_XML_PLACEHOLDER";

            var cert = new X509Certificate2(System.Convert.FromBase64String(@"CLIENT_CERTIFICATE_PFX_BASE64_PLACEHOLDER"), "PFX_PASSWORD_PLACEHOLDER");
            // Every call opens the same named key container.
            var key_params = new CspParameters { KeyContainerName = "containername" };
            var rsa_privkey = new RSACryptoServiceProvider(key_params);
            rsa_privkey.FromXmlString(privKeyRsaStr);
            // The imported key replaces the certificate's private key.
            cert.PrivateKey = rsa_privkey;
            return cert;
        }
    }
}
