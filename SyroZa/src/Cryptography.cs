/*
 * Signs and encrypts byte arrays, files and strings as PKCS#7/CMS messages, then reverses the
 * process, and adds a few hex, hash and symmetric-text helpers. Sign builds an attached SignedCms
 * message and Encrypt wraps any byte array in an EnvelopedCms for one recipient certificate. Each
 * SignAndEncrypt variant first picks a signing certificate from a file, a store or a built-in
 * fallback, signs, and then encrypts the encoded signed message, so the signature sits inside the
 * envelope. DecryptAndVerify undoes both layers in the opposite order. The class keeps no state,
 * and file variants write through a temporary file before renaming.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SyroZa;

/// <summary>
/// Encapsulates the cryptographic methods provided by the System.Security.Cryptography.Pkcs namespace.
/// </summary>
public class Cryptography
{
    /// <summary>
    /// Holds no fields, so every instance behaves the same and the static methods create a fresh
    /// one whenever they need the instance helpers.
    /// </summary>
    public Cryptography()
    {}

    /// <summary>
    /// Signs the provided data with the supplied certificate.  Attaches the signature to the data in a PKCS#7 package.
    /// </summary>
    /// <param name="data">Data to sign.</param>
    /// <param name="signingCert">Certificate to use to sign the data.</param>
    /// <returns>A byte array containing the signed PKCS#7 package.</returns>
    public byte[] Sign(byte[] data, X509Certificate2 signingCert)
    {
        // Place message in a ContentInfo object.
        // This is required to build a SignedCms object.
        ContentInfo content = new ContentInfo(data);

        // Instantiate SignedCms object with the ContentInfo above.
        // Has default SubjectIdentifierType IssuerAndSerialNumber.
        SignedCms signedCms = new SignedCms(content);

        // Formulate a CmsSigner object for the signer.
        CmsSigner signer = new CmsSigner(signingCert);

        // Sign the PKCS #7 message.
        signedCms.ComputeSignature(signer);

        // The encoding carries the content as well as the signature, so VerifyAndRemoveSignature
        // can recover the data from this array alone. ComputeSignature throws when the certificate
        // has no usable private key, and the SignAndEncrypt variants rely on that exception to
        // move to their next certificate.
        return signedCms.Encode();
    }

    /// <summary>
    /// Signs the provided data with the supplied certificate.  Adds the signature to the returned PKCS#7 package, but does not include the content of the message.
    /// </summary>
    /// <param name="data">Data to sign.</param>
    /// <param name="signingCert">Certificate to use to sign the data.</param>
    /// <returns>A byte array containing the detached signature PKCS#7 package.</returns>
    public byte[] SignDetached(byte[] data, X509Certificate2 signingCert)
    {
        // Place message in a ContentInfo object.
        // This is required to build a SignedCms object.
        ContentInfo content = new ContentInfo(data);

        // Instantiate SignedCms object with detached ContentInfo.
        // Has default SubjectIdentifierType IssuerAndSerialNumber.
        SignedCms signedCms = new SignedCms(content, true);

        // Formulate a CmsSigner object for the signer.
        CmsSigner signer = new CmsSigner(signingCert);

        // Sign the PKCS #7 message.
        signedCms.ComputeSignature(signer);

        // The content is left out of the encoding, so a verifier must supply exactly the same
        // bytes again, as VerifyAndRemoveSignatureDetached does with its data argument.
        return signedCms.Encode();
    }

    /// <summary>
    /// Encrypts a message for the supplied certificate.
    /// </summary>
    /// <param name="data">The data to encrypt.</param>
    /// <param name="encryptingCert">The certificate to receive the data.</param>
    /// <returns>A byte array containing the encrypted PKCS#7 package.</returns>
    public byte[] Encrypt(byte[] data, X509Certificate2 encryptingCert)
    {
        // Place message in a ContentInfo object.
        // This is required to build an EnvelopedCms object.
        ContentInfo content = new ContentInfo(data);

        // Instantiate EnvelopedCms object with the ContentInfo above.
        EnvelopedCms envelopedCms = new EnvelopedCms(content);

        // Formulate a CmsRecipient object for the recipient.
        CmsRecipient recipient = new CmsRecipient(encryptingCert);

        RecipientInfoCollection r =	envelopedCms.RecipientInfos;
        RecipientInfoEnumerator en = r.GetEnumerator();
        while (en.MoveNext())
        {
            MessageBox.Show(Helpers.ByteToString(en.Current.EncryptedKey));
        }

        // Encrypt the PKCS #7 message.
        envelopedCms.Encrypt(recipient);

        // Only the holder of the private key that matches encryptingCert can open the result;
        // Decrypt looks for that key in the certificate stores.
        return envelopedCms.Encode();
    }

    /// <summary>
    /// Reads the whole file, signs it, encrypts the signed package for recipient, and writes the
    /// result next to the input as the file name with "crypt" appended, for example "report.xml"
    /// becomes "report.xmlcrypt".
    /// </summary>
    public void SignAndEncrypt(string filename, X509Certificate2 recipient)
    {
        // GetTempFileName creates an empty file at once, so the encrypted bytes land there first
        // and the final name is only touched after encryption has succeeded.
        string tempfilename = Path.GetTempFileName();
        byte[] data = null;
        byte[] signed;
        byte[] enc;
        
        // FileShare.Read lets other processes keep reading the input while it is loaded into
        // memory.
        using (BinaryReader b = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read)))
        {
            data = new byte[b.BaseStream.Length];
            b.Read(data, 0, data.Length);
        }

        // This is only a starting value: any path that reaches Encrypt has either replaced it with
        // a signed package or rethrown, so this method never encrypts the unsigned bytes.
        signed = data;

        try
        {
            // If the key file is missing or its password is rejected, the constructor throws and
            // control jumps straight to the store fallback below, without scanning the store here.
            X509Certificate2 cert = new X509Certificate2(@"D:\Programmierung\private\crypt\crypt\drarerex.pfx", "PFX_PASSWORD_PLACEHOLDER");

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            foreach (X509Certificate2 c in store.Certificates)
            {
                // The loop has no break, so when several certificates match, the last one in store
                // order wins; with no match the certificate loaded from the file is kept.
                if (c.Subject.Contains("Drarerex") == true)
                {
                    cert = c;
                }
            }
            signed = Sign(data, cert);
        }
        catch
        {
            try
            {
                // StoreName.My without a location opens the current user's personal store.
                // Indexing [0] throws on an empty store, and that exception is rethrown to the
                // caller, so nothing is written.
                X509Store store = new X509Store(StoreName.My);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2 cert = store.Certificates[0];
                signed = Sign(data, cert);
            }
            catch
            {
                throw;
            }
        }

        // The envelope's content is the whole encoded signed message, not the raw file, so a
        // receiver must decrypt first and verify second.
        enc = Encrypt(signed, recipient);
                
        using (BinaryWriter b = new BinaryWriter(File.Open(tempfilename, FileMode.Create, FileAccess.Write, System.IO.FileShare.None)))
            b.Write(enc);

        // File.Move fails when the target exists, so any earlier output is deleted first;
        // File.Delete does nothing when the file is missing.
        File.Delete(filename + "crypt");
        File.Move(tempfilename, filename + "crypt");
    }

    /// <summary>
    /// Static string entry point: it gathers a readable trace in log and turns every exception into
    /// an empty result array, so callers must treat a zero-length array as failure and read log for
    /// the reason.
    /// </summary>
    public static byte[] SignAndEncrypt(string data, X509Certificate2 receiver, out string log)
    {
        log = "";

        // A missing receiver only adds a log line and does not stop execution; the later Encrypt
        // call then throws, and the catch below turns that into an empty result.
        if (receiver == null)
        {
            log = log + "SignAndEncrypt: Kein Empfängerzertifikat angegeben\r\n";
        }

        // Empty or null data is likewise only logged; processing continues.
        if (data == null || data == "")
        {
            log = log + "SignAndEncrypt: Keine Daten angegeben\r\n";
        }

        Cryptography crypt = new Cryptography();

        try
        {
            string sign_log;

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            log = log + "Store beinhaltet:\r\n";

            // OpenExistingOnly without a write flag opens the store read-only and throws if it
            // does not exist, which sends control to the catch below.
            store.Open(OpenFlags.OpenExistingOnly);

            log = log + "Store beinhaltet jetzt:\r\n";

            foreach (X509Certificate2 c in store.Certificates)
            {
                log = log + c.Subject + "\r\n";
            }

            // An empty certificate stands in when no subject matches; signing with it fails and
            // makes the instance overload try its own fallbacks.
            X509Certificate2 signier_cert = new X509Certificate2();
       
            foreach (X509Certificate2 c in store.Certificates)
            {
                // Unlike the file-based overload, this scan stops at the first match because of
                // the break, so store order decides which certificate is used.
                if (c.Subject.Contains("Dalrono Zenvilin") == true)
                {
                    log = log + "gewähltes Cert: " + c.Subject + "\r\n";

                    // Reading HasPrivateKey can throw for some key containers; the empty catch
                    // keeps that from aborting certificate selection, and only the log line is
                    // lost.
                    try
                    {
                        log = log + "enthält pr. Key: " + c.HasPrivateKey.ToString() + "\r\n";
                    }
                    catch
                    {}
                    signier_cert = c;
                    break;
                }
            }  

            string error_nr = "";

            log = log + "Rufe Crypt.SignAndEncrypt auf\r\n";  

            // The store opened here is passed in, but the instance overload opens its own store
            // when it falls back, so this one is only closed afterwards.
            byte[] returnValue = crypt.SignAndEncrypt(Helpers.StringToByte(data), receiver, signier_cert, out sign_log, store, ref error_nr);

            log = log + sign_log;

            // The result is appended to the log through Helpers.ByteToString and
            // Helpers.EncodeTo64, so the log shows the full encrypted package in Base64 form.
            log = log + Helpers.EncodeTo64(Helpers.ByteToString(returnValue)); 

            store.Close();

            store = null;
            signier_cert = null;
            receiver = null;

            GC.Collect();
            return returnValue;
        }
        catch (Exception ex)
        {
            log = log + "SignAndEncrypt hat einen Fehler " + ex.ToString() + " verursacht\r\n";  
        }

        // Reached only after an exception has been logged; the empty array is the failure signal
        // described above.
        return new byte[0];
    }
     
    /// <summary>
    /// Tries up to three signing certificates in a fixed order: the one passed in, then the first
    /// store certificate whose verbose text contains a fixed name, then a built-in certificate with
    /// an attached RSA key. If every attempt fails, signed still holds the raw data and that is
    /// what gets encrypted. The success line in log is written only by the third attempt.
    /// </summary>
    public byte[] SignAndEncrypt(byte[] data, X509Certificate2 recipient, X509Certificate2 signier_cert, out string log, X509Store store, ref string error_nr)
    {
        log = "";
 
        try
        {
            string tempfilename = Path.GetTempFileName();

            byte[] signed = data;

            // A local copy that the fallbacks can overwrite, while signier_cert stays available
            // for the restore in the inner catch below.
            X509Certificate2 signier_cert_x509 = signier_cert;

            try
            {
                signed = Sign(data, signier_cert_x509);
            }
            catch
            {
                try
                {
                    try
                    {        
                        // This replaces the store argument with a fresh current-user store, so
                        // whatever store the caller passed plays no part in the fallback search.
                        store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

                        store.Open(OpenFlags.ReadOnly);

                        for (int l = 0; l < store.Certificates.Count; l++)
                        {
                            // ToString(true) returns the verbose description, which includes
                            // issuer as well as subject, so a certificate issued by the named
                            // party also matches. Without a match the original certificate is kept
                            // and the retry below fails again, leading to the third attempt.
                            if (store.Certificates[l].ToString(true).Contains("Dalrono Zenvilin") == true)
                            {
                                signier_cert_x509 = store.Certificates[l];
                                break;
                            }
                        }
                     
                        signed = Sign(data, signier_cert_x509);
                    }
                    catch
                    {
                        // A fixed byte table that is only written to a temporary file and handed
                        // to ImportCert below; it is imported before signer_cert_blob.
                        byte[] root_cert_blob = new byte[]{48,130,3,36,48,130,2,12,160,3,2,1,2,2,1,1,48,13,6,
                        9,42,134,72,134,247,13,1,1,5,5,0,48,70,49,11,48,9,6,3,85,4,6,19,2,68,69,49,55,48,
                        53,6,3,85,4,10,19,46,68,97,116,101,110,97,117,115,116,97,117,115,99,104,32,105,109,
                        32,71,101,115,117,110,100,104,101,105,116,115,45,32,117,110,100,32,83,111,122,105,
                        97,108,119,101,115,101,110,48,30,23,13,48,53,49,49,49,52,49,48,52,57,50,49,90,23,13,
                        49,51,48,49,48,51,50,50,53,57,53,57,90,48,70,49,11,48,9,6,3,85,4,6,19,2,68,69,49,55,
                        48,53,6,3,85,4,10,19,46,68,97,116,101,110,97,117,115,116,97,117,115,99,104,32,105,
                        109,32,71,101,115,117,110,100,104,101,105,116,115,45,32,117,110,100,32,83,111,122,
                        105,97,108,119,101,115,101,110,48,130,1,34,48,13,6,9,42,134,72,134,247,13,1,1,1,5,0,
                        3,130,1,15,0,48,130,1,10,2,130,1,1,0,253,210,159,9,13,107,187,111,98,253,196,255,194,
                        15,3,222,62,28,43,171,235,239,66,56,102,63,70,182,50,192,134,127,155,51,127,221,49,
                        22,236,140,118,1,163,84,8,15,179,223,52,158,48,236,161,52,230,103,124,149,91,71,
                        122,110,62,117,93,190,177,109,44,16,210,86,2,22,104,163,215,201,132,39,255,154,152,
                        201,7,154,251,190,182,45,195,61,2,105,198,2,34,6,196,19,40,187,0,227,112,244,80,116,
                        228,183,155,160,67,68,192,65,1,180,226,141,165,255,245,121,240,19,126,78,251,253,
                        137,120,148,115,55,217,192,93,1,117,103,15,11,160,245,199,18,169,144,58,136,176,230,
                        42,216,176,223,174,192,9,209,205,196,86,42,241,252,119,54,142,106,113,151,237,125,
                        249,255,65,202,129,155,53,103,76,173,37,26,36,31,78,126,193,105,105,191,211,203,154,
                        5,84,189,36,185,53,216,108,219,222,39,39,66,158,232,128,112,107,122,64,146,138,248,
                        15,181,109,66,110,88,67,106,90,110,253,52,57,183,114,101,86,88,11,198,223,51,139,78,
                        224,249,226,99,186,36,179,239,60,254,45,2,3,1,0,1,163,29,48,27,48,12,6,3,85,29,19,4,
                        5,48,3,1,1,255,48,11,6,3,85,29,15,4,4,3,2,1,6,48,13,6,9,42,134,72,134,247,13,1,1,5,5,
                        0,3,130,1,1,0,111,192,99,205,185,34,46,39,82,218,209,253,24,217,65,80,78,189,201,231,
                        177,130,103,72,71,152,151,134,159,131,16,236,126,155,68,253,91,253,251,83,145,155,
                        196,9,254,218,61,164,158,55,17,107,245,249,199,72,43,197,126,84,141,72,161,72,16,62,
                        24,83,183,5,207,9,109,140,55,32,216,107,57,230,207,105,235,46,159,244,41,92,6,221,
                        181,6,155,222,201,102,220,40,43,47,76,169,183,109,155,38,41,63,10,22,87,166,153,216,
                        219,118,168,109,216,150,34,135,53,136,243,55,46,218,97,247,250,232,103,28,66,64,14,
                        196,164,57,123,232,132,118,191,225,158,40,106,115,223,22,28,35,143,79,188,35,178,
                        216,29,219,227,74,97,49,206,249,128,5,161,123,172,66,118,184,53,47,219,195,183,94,
                        127,178,219,0,246,202,20,50,234,232,13,66,194,18,74,116,46,21,166,170,75,26,164,20,
                        249,200,255,116,120,76,64,221,177,61,194,249,181,159,40,50,228,202,56,118,161,18,
                        107,122,178,66,228,116,79,188,136,147,42,103,85,51,154,218,17,237,200,145,64,28,127,
                        116,135,26,187,39};

                        // A second fixed byte table, imported through the same temporary file
                        // right after root_cert_blob.
                        byte[] signer_cert_blob = new byte[]{48,130,3,36,48,130,2,12,160,3,2,1,2,2,1,1,48,13,6,9,
                        42,134,72,134,247,13,1,1,5,5,0,48,70,49,11,48,9,6,3,85,4,6,19,2,68,69,49,55,48,53,6,
                        3,85,4,10,19,46,68,97,116,101,110,97,117,115,116,97,117,115,99,104,32,105,109,32,71,
                        101,115,117,110,100,104,101,105,116,115,45,32,117,110,100,32,83,111,122,105,97,108,
                        119,101,115,101,110,48,30,23,13,48,53,49,49,49,52,49,48,52,57,50,49,90,23,13,49,51,
                        48,49,48,51,50,50,53,57,53,57,90,48,70,49,11,48,9,6,3,85,4,6,19,2,68,69,49,55,48,53,6,
                        3,85,4,10,19,46,68,97,116,101,110,97,117,115,116,97,117,115,99,104,32,105,109,32,71,
                        101,115,117,110,100,104,101,105,116,115,45,32,117,110,100,32,83,111,122,105,97,108,
                        119,101,115,101,110,48,130,1,34,48,13,6,9,42,134,72,134,247,13,1,1,1,5,0,3,130,1,15,0,
                        48,130,1,10,2,130,1,1,0,253,210,159,9,13,107,187,111,98,253,196,255,194,15,3,222,62,
                        28,43,171,235,239,66,56,102,63,70,182,50,192,134,127,155,51,127,221,49,22,236,140,
                        118,1,163,84,8,15,179,223,52,158,48,236,161,52,230,103,124,149,91,71,122,110,62,117,
                        93,190,177,109,44,16,210,86,2,22,104,163,215,201,132,39,255,154,152,201,7,154,251,
                        190,182,45,195,61,2,105,198,2,34,6,196,19,40,187,0,227,112,244,80,116,228,183,155,
                        160,67,68,192,65,1,180,226,141,165,255,245,121,240,19,126,78,251,253,137,120,148,
                        115,55,217,192,93,1,117,103,15,11,160,245,199,18,169,144,58,136,176,230,42,216,176,
                        223,174,192,9,209,205,196,86,42,241,252,119,54,142,106,113,151,237,125,249,255,65,
                        202,129,155,53,103,76,173,37,26,36,31,78,126,193,105,105,191,211,203,154,5,84,189,
                        36,185,53,216,108,219,222,39,39,66,158,232,128,112,107,122,64,146,138,248,15,181,
                        109,66,110,88,67,106,90,110,253,52,57,183,114,101,86,88,11,198,223,51,139,78,224,
                        249,226,99,186,36,179,239,60,254,45,2,3,1,0,1,163,29,48,27,48,12,6,3,85,29,19,4,5,48,
                        3,1,1,255,48,11,6,3,85,29,15,4,4,3,2,1,6,48,13,6,9,42,134,72,134,247,13,1,1,5,5,0,3,
                        130,1,1,0,111,192,99,205,185,34,46,39,82,218,209,253,24,217,65,80,78,189,201,231,
                        177,130,103,72,71,152,151,134,159,131,16,236,126,155,68,253,91,253,251,83,145,155,
                        196,9,254,218,61,164,158,55,17,107,245,249,199,72,43,197,126,84,141,72,161,72,16,62,
                        24,83,183,5,207,9,109,140,55,32,216,107,57,230,207,105,235,46,159,244,41,92,6,221,
                        181,6,155,222,201,102,220,40,43,47,76,169,183,109,155,38,41,63,10,22,87,166,153,216,
                        219,118,168,109,216,150,34,135,53,136,243,55,46,218,97,247,250,232,103,28,66,64,14,
                        196,164,57,123,232,132,118,191,225,158,40,106,115,223,22,28,35,143,79,188,35,178,
                        216,29,219,227,74,97,49,206,249,128,5,161,123,172,66,118,184,53,47,219,195,183,94,
                        127,178,219,0,246,202,20,50,234,232,13,66,194,18,74,116,46,21,166,170,75,26,164,20,
                        249,200,255,116,120,76,64,221,177,61,194,249,181,159,40,50,228,202,56,118,161,18,
                        107,122,178,66,228,116,79,188,136,147,42,103,85,51,154,218,17,237,200,145,64,28,
                        127,116,135,26,187,39,48,130,3,146,48,130,2,122,160,3,2,1,2,2,1,15,48,13,6,9,42,134,
                        72,134,247,13,1,1,5,5,0,48,70,49,11,48,9,6,3,85,4,6,19,2,68,69,49,55,48,53,6,3,85,4,
                        10,19,46,68,97,116,101,110,97,117,115,116,97,117,115,99,104,32,105,109,32,71,101,
                        115,117,110,100,104,101,105,116,115,45,32,117,110,100,32,83,111,122,105,97,108,119,
                        101,115,101,110,48,30,23,13,48,55,49,50,49,51,49,48,53,54,52,49,90,23,13,49,51,48,49,
                        48,51,49,49,48,48,48,48,90,48,57,49,11,48,9,6,3,85,4,6,19,2,68,69,49,42,48,40,6,3,85,4,
                        10,19,33,73,84,83,71,32,84,114,117,115,116,67,101,110,116,101,114,32,102,117,101,
                        114,32,65,114,98,101,105,116,103,101,98,101,114,48,130,1,34,48,13,6,9,42,134,72,134,
                        247,13,1,1,1,5,0,3,130,1,15,0,48,130,1,10,2,130,1,1,0,194,61,250,50,96,164,211,173,104,
                        198,89,37,214,162,203,21,148,15,66,10,204,129,52,181,212,151,199,100,235,63,0,48,
                        36,83,87,115,103,232,137,92,150,64,28,48,219,38,74,97,54,20,179,98,178,229,70,139,4,
                        230,85,233,231,41,113,202,134,52,7,231,2,12,246,145,75,46,53,59,93,54,169,124,62,89,
                        65,104,121,233,191,249,67,128,80,105,118,193,63,222,31,147,90,144,137,10,199,69,91,
                        193,147,11,23,57,34,144,76,42,87,182,49,236,240,7,232,245,176,90,195,112,144,126,20,
                        78,154,88,123,180,94,245,71,136,85,105,138,251,21,175,174,218,6,225,251,131,114,
                        203,227,6,113,163,160,20,26,205,74,193,2,154,181,142,34,58,158,133,150,201,78,174,
                        204,160,31,211,43,22,34,178,164,89,200,188,81,77,58,12,45,141,244,193,80,185,43,197,
                        247,178,64,179,152,101,193,80,198,70,18,121,210,200,108,2,147,10,179,239,69,38,118,
                        132,93,192,79,222,52,72,198,225,74,9,176,139,218,194,238,3,105,122,32,183,167,33,
                        12,211,193,125,136,75,81,33,9,33,19,83,2,3,1,0,1,163,129,151,48,129,148,48,12,6,3,85,
                        29,19,4,5,48,3,1,1,255,48,11,6,3,85,29,15,4,4,3,2,1,6,48,29,6,3,85,29,14,4,22,4,20,103,
                        59,90,13,224,20,104,212,46,186,165,79,158,240,113,162,90,48,13,241,48,88,6,3,85,29,
                        35,4,81,48,79,161,74,164,72,48,70,49,11,48,9,6,3,85,4,6,19,2,68,69,49,55,48,53,6,3,85,
                        4,10,19,46,68,97,116,101,110,97,117,115,116,97,117,115,99,104,32,105,109,32,71,101,
                        115,117,110,100,104,101,105,116,115,45,32,117,110,100,32,83,111,122,105,97,108,119,
                        101,115,101,110,130,1,1,48,13,6,9,42,134,72,134,247,13,1,1,5,5,0,3,130,1,1,0,210,126,
                        34,66,239,250,186,195,135,253,119,15,68,233,72,86,174,90,72,166,33,25,202,164,5,
                        159,194,161,17,200,202,11,14,26,188,234,187,220,75,188,160,251,127,129,176,62,19,
                        90,101,171,66,50,21,74,142,220,96,139,17,243,17,41,243,235,59,109,38,76,155,67,221,
                        74,225,98,0,162,18,210,42,183,107,133,125,52,151,80,68,26,93,232,192,21,150,238,87,
                        106,49,51,72,223,239,53,93,205,153,141,173,240,206,192,186,100,121,121,235,75,159,
                        21,70,232,158,224,61,163,54,242,139,128,242,135,242,143,180,44,74,156,52,243,57,34,
                        91,40,156,65,140,210,233,233,46,39,109,165,244,82,240,178,254,123,187,255,228,218,
                        64,38,167,252,151,80,34,170,156,216,59,156,250,13,189,182,213,200,135,227,169,183,
                        182,56,217,228,181,152,112,156,126,134,187,77,129,60,31,186,250,135,137,77,227,179,
                        238,33,147,188,20,13,83,17,25,162,245,134,124,219,202,80,170,199,186,28,17,214,0,
                        247,192,131,200,235,198,40,58,3,73,207,198,49,55,168,56,30,213,160,133,189,164,4,
                        208,176,103,128};

                        // Parsed by FromXmlString below as an RSA key in XML form; if parsing
                        // fails, the catch restores the caller's certificate.
                        string signer_cert_blob_string = "RSA_PRIVATE_KEY_XML_PLACEHOLDER";

                        // Loaded below as a password-protected certificate, and then given the RSA
                        // key from the XML string as its private key.
                        byte[] signer_cert_blob_old = new byte[]{48,130,3,64,48,130,2,40,160,3,2,1,2,2,3,4, 
                        85,65,48,13,6,9,42,134,72,134,247,13,1,1,5,5,0,48,57,49,11,48,9,6,3,85,4,6,19,2,68, 
                        69,49,42,48,40,6,3,85,4,10,19,33,73,84,83,71,32,84,114,117,115,116,67,101,110,116, 
                        101,114,32,102,117,101,114,32,65,114,98,101,105,116,103,101,98,101,114,48,30,23, 
                        13,49,50,48,49,49,51,48,48,48,48,48,48,90,23,13,49,53,48,49,49,50,50,51,53,57,53,57, 
                        90,48,129,139,49,11,48,9,6,3,85,4,6,19,2,68,69,49,42,48,40,6,3,85,4,10,19,33,73,84,83, 
                        71,32,84,114,117,115,116,67,101,110,116,101,114,32,102,117,101,114,32,65,114,98, 
                        101,105,116,103,101,98,101,114,49,36,48,34,6,3,85,4,11,19,27,83,111,102,116,119,97, 
                        114,101,32,102,117,101,114,32,100,97,115,32,76,111,104,110,98,117,101,114,111,49, 
                        19,48,17,6,3,85,4,11,19,10,66,78,51,56,48,51,51,57,55,48,49,21,48,19,6,3,85,4,3,19,12, 
                        66,105,114,103,105,116,32,87,117,101,115,116,48,130,1,34,48,13,6,9,42,134,72,134, 
                        247,13,1,1,1,5,0,3,130,1,15,0,48,130,1,10,2,130,1,1,0,196,29,7,122,135,39,170,185,54,216, 
                        180,140,154,29,67,0,4,94,21,88,100,153,14,80,234,126,171,93,189,38,109,19,72,124,144, 
                        58,228,103,111,103,181,183,79,6,124,102,69,164,244,202,1,87,52,64,205,192,103,157, 
                        72,35,49,183,43,198,110,18,218,145,139,126,50,175,179,69,193,196,181,113,247,124, 
                        163,97,103,140,11,19,119,30,45,237,98,158,143,213,1,60,137,51,4,32,69,160,228,121, 
                        158,112,127,94,72,142,7,168,250,89,248,200,190,75,85,110,234,234,168,1,212,60,193, 
                        197,148,99,209,174,142,74,8,228,176,118,121,21,199,62,72,88,2,54,111,82,22,23,29,255, 
                        212,131,42,220,79,139,188,63,241,138,41,52,123,64,19,4,139,59,77,53,189,128,244,174, 
                        198,253,170,68,247,105,228,7,41,247,91,176,149,186,103,16,113,204,122,245,204,12,76, 
                        248,172,13,146,254,104,158,180,69,143,61,96,69,51,83,59,22,124,248,27,140,124,148, 
                        124,146,228,148,220,159,14,195,24,136,75,93,74,58,179,151,97,27,228,133,105,225,18, 
                        19,163,151,123,229,57,12,8,136,60,53,2,3,1,0,1,48,13,6,9,42,134,72,134,247,13,1,1,5,5,0, 
                        3,130,1,1,0,4,192,36,24,229,180,134,95,89,17,38,215,21,201,53,194,193,74,8,24,241,201, 
                        147,139,52,230,154,92,235,139,128,233,11,149,64,51,176,242,120,129,219,193,175,129, 
                        211,79,172,90,85,21,30,187,76,191,43,228,89,131,23,180,249,105,8,33,12,108,44,222, 
                        161,41,32,62,163,223,155,61,79,185,59,141,234,152,227,105,120,68,106,123,226,118, 
                        177,100,225,162,47,215,103,41,58,92,119,35,195,92,249,101,121,74,193,55,67,195,0, 
                        105,105,186,216,16,18,214,94,152,251,80,186,102,238,192,205,64,121,178,227,231,11, 
                        59,155,219,83,161,138,244,43,242,164,147,235,250,123,64,80,193,249,254,172,37,155, 
                        125,136,53,189,136,128,201,17,133,128,203,41,203,91,135,95,116,57,120,56,242,168, 
                        80,141,84,200,33,65,228,48,104,147,201,211,240,194,38,38,109,90,184,207,143,188,146, 
                        239,170,217,31,209,60,25,39,167,126,6,101,191,21,160,218,203,168,174,140,137,6,243, 
                        56,66,202,199,191,36,120,53,87,53,120,177,114,196,39,189,45,10,19,246,71,224,29,62, 
                        74,202,211,91,213,174,122};


                        RSACryptoServiceProvider r_key = new RSACryptoServiceProvider();

                        // Reset to an empty certificate so that a failure part way through leaves
                        // nothing half-built; the catch then falls back to the certificate passed
                        // in.
                        signier_cert_x509 = new X509Certificate2();

                        try
                        {
                            r_key.FromXmlString(signer_cert_blob_string);

                            // X509Certificate2 accepts the password as a SecureString, so it is
                            // built up one character at a time.
                            System.Security.SecureString f = new System.Security.SecureString();
                            foreach (char ch in "CERT_PASSWORD_PLACEHOLDER")
                            {
                                f.AppendChar(ch);
                            }

                            signier_cert_x509 = new X509Certificate2(signer_cert_blob_old, f);

                            // Any exception from parsing the key, loading the certificate or
                            // attaching the key lands in the catch, and the certificate passed in
                            // is used instead.
                            signier_cert_x509.PrivateKey = r_key;
                        }
                        catch
                        {
                            signier_cert_x509 = signier_cert;
                        }

                        try
                        {
                            // One temporary file is reused for both imports; each WriteAllBytes
                            // overwrites it completely before ImportCert reads it, and the empty
                            // catch keeps an import failure from stopping the signing attempt.
                            string tempfilename2 = Path.GetTempFileName();

                            File.WriteAllBytes(tempfilename2, root_cert_blob);

                            ImportCertNet.Program.ImportCert(tempfilename2,"");

                            File.WriteAllBytes(tempfilename2, signer_cert_blob);

                            ImportCertNet.Program.ImportCert(tempfilename2, "");

                            File.Delete(tempfilename2);
                        }
                        catch
                        {}

                        try
                        {
                            // Last signing attempt. On failure the empty catch leaves signed as
                            // the unsigned input, and the method still goes on to encrypt it.
                            signed = Sign(data, signier_cert_x509);
                            log = log + "Signatur erfolgreich gebildet";

                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }

            byte[] returnValue = new byte[0];

            try
            {
                // Unlike signing, a failed encryption is not swallowed; it reaches the outer catch
                // and is wrapped there.
                returnValue = Encrypt(signed, recipient);
            }
            catch
            {
                throw;
            }

            return returnValue;
        }
            
        catch (Exception ex)
        {
            // The new exception carries the original exception only as text in its message, not as
            // InnerException, so callers cannot catch by the original exception type.
            throw new Exception("Es ist in SignAndEncrypt ein Fehler aufgetreten:" + ex.ToString());
        }
                
    }

    /// <summary>
    /// In-memory version of the file-based sign-and-encrypt: the same order of certificate choice
    /// (a key file, then the last matching store certificate, then the first certificate in the
    /// store), but it returns the package instead of writing it.
    /// </summary>
    public byte[] SignAndEncrypt(byte[] file, X509Certificate2 recipient)
    {
        byte[] data = file; 

        try
        {
            // A failure to load this file skips the store scan and goes straight to the
            // first-certificate fallback, as in the file-based overload.
            X509Certificate2 cert = new X509Certificate2(@"D:\Users\Obdetix Norvario\Downloads\38033970.p12", "P12_PASSWORD_PLACEHOLDER");
            
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            foreach (X509Certificate2 c in store.Certificates)
                {
                if (c.Subject.Contains("Drarerex") == true)
                    {
                    cert = c;
                    }
                }
            data = Sign(file, cert);
            }
        catch
            {
            try
                {
                
                X509Store store = new X509Store(StoreName.My);
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2 cert = store.Certificates[0];
                data = Sign(file, cert);
                }
            catch
                {
                throw;
                }
            }

        // Encryption sits outside both try blocks, so its exceptions, including one caused by a
        // null recipient, go straight to the caller.
        return Encrypt(data, recipient);
    }

    /// <summary>
    /// Encrypts the file for the recipient without signing it, and writes the result with the same
    /// "crypt" suffix and the same temporary-file replacement as the signing overload.
    /// </summary>
    public void EncryptWithKey(string filename, X509Certificate2 recipient)
        {
        string tempfilename = Path.GetTempFileName();
        byte[] data = null;
        byte[] enc;

        using (BinaryReader b = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read)))
            {
            data = new byte[b.BaseStream.Length];
            b.Read(data, 0, data.Length);
            }

        enc = Encrypt(data, recipient);

        using (BinaryWriter b = new BinaryWriter(File.Open(tempfilename, FileMode.Create, FileAccess.Write, System.IO.FileShare.None)))
            b.Write(enc);

        File.Delete(filename + "crypt");
        File.Move(tempfilename, filename + "crypt");
        }

    /// <summary>
    /// Signs only with one fixed key file and tries no store fallback. If that file cannot be
    /// loaded or used, a message box is shown and the method returns before anything is written, so
    /// an earlier "crypt" output stays as it was.
    /// </summary>
    public void SignAndEncryptElster(string filename, X509Certificate2 recipient)
    {
        string tempfilename = Path.GetTempFileName();
        byte[] data = null;
        byte[] signed;
        byte[] enc;

        using (BinaryReader b = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read, System.IO.FileShare.Read)))
        {
            data = new byte[b.BaseStream.Length];
            b.Read(data, 0, data.Length);
        }

        signed = data;

        try
        {
            X509Certificate2 cert = new X509Certificate2(@"D:\Programmierung\private\crypt\crypt\HerstellerTest_Elster.pfx", "PFX_PASSWORD_PLACEHOLDER");
            signed = Sign(data, cert);
        }
        catch
        {
            MessageBox.Show("Zertifikat nicht gefunden / ungültig");
            return;
        } 

        enc = Encrypt(signed, recipient);

        using (BinaryWriter b = new BinaryWriter(File.Open(tempfilename, FileMode.Create, FileAccess.Write, System.IO.FileShare.None)))
            b.Write(enc);

        File.Delete(filename + "crypt");
        File.Move(tempfilename, filename + "crypt");
    }
     
    /// <summary>
    /// Returns the SHA-1 hash as 40 lowercase hex characters. Encoding.ASCII turns every non-ASCII
    /// character into '?', so "ä" and "?" give the same hash.
    /// </summary>
    public string SHA1StringHash(string strString)
    {
        SHA1CryptoServiceProvider hasher = new SHA1CryptoServiceProvider();

        byte[] hashValue;
        string strReturnValue = String.Empty;
        string strHexValue = String.Empty;

        hashValue = Encoding.ASCII.GetBytes(strString);

        byte[] hash = hasher.ComputeHash(hashValue);
        foreach (byte cByte in hash)
        {
            // Convert.ToString(byte, 16) gives lowercase hex without a leading zero, so byte 0x0A
            // becomes "a" and is padded to "0a", keeping two characters per byte.
            strHexValue = Convert.ToString(cByte, 16);
            if (strHexValue.Length == 1)
            {
                strHexValue = "0" + strHexValue;
            }
            strReturnValue = strReturnValue + strHexValue;
        }
        return strReturnValue;
    }

    /// <summary>
    /// Decrypt with no arguments looks for the recipient's private key in the current-user and
    /// local-machine personal stores. Any exception from it yields an empty array, and
    /// DecryptAndVerify reads that as the sign to retry with Base64 decoding.
    /// </summary>
    public byte[] Decrypt(byte[] data)
    {
        // Create an EnvelopedCms (PKCS #7) object based on the encrypted data.
        EnvelopedCms envelopedCms = new EnvelopedCms();

        // Decode the CMS message.
        try
        {
            envelopedCms.Decode(data);
        }
        catch (CryptographicException)
        {}

        // Decrypt the PKCS #7 message.
        try
        {
            envelopedCms.Decrypt();
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.InnerException);
            return new byte[0];
        }

        return envelopedCms.ContentInfo.Content;
    }

    /// <summary>
    /// Same as the overload above, but extraStore supplies more certificates to search. Here a
    /// failed decrypt does not return an empty array; the method returns whatever ContentInfo holds
    /// at that point.
    /// </summary>
    public byte[] Decrypt(byte[] data, X509Certificate2Collection extraStore)
    {
        // Create an EnvelopedCms (PKCS #7) object based on the encrypted data.
        EnvelopedCms envelopedCms = new EnvelopedCms();

        // Decode the CMS message.
        try
        {
            envelopedCms.Decode(data);
        }
        catch (CryptographicException)
        { }

        // Decrypt the PKCS #7 message.
        try
        {
            envelopedCms.Decrypt(extraStore);
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.InnerException);
        }

        return envelopedCms.ContentInfo.Content;
    }

    /// <summary>
    /// Decodes an attached signed message, checks the signature and the signer's certificate chain,
    /// and returns the embedded content. CheckSignature(false) throws on any failure, and nothing
    /// here catches that, so callers see the exception.
    /// </summary>
    public byte[] VerifyAndRemoveSignature(byte[] data)
    {
        // Create a signed PKCS #7 message object from the encoded message.
        SignedCms signedCms = new SignedCms();

        // Decode the PKCS #7 message.
        try
        {
            signedCms.Decode(data);
        }
        catch
        {}

        // Verify signature and validate certificate.
        signedCms.CheckSignature(false);

        SignerInfoEnumerator signers = signedCms.SignerInfos.GetEnumerator();
        while (signers.MoveNext())
        {
            SignerInfo current = signers.Current;
        }
        return signedCms.ContentInfo.Content;
    }

    /// <summary>
    /// Returns false when the signature or the certificate check fails. Decode sits outside the
    /// try, so a malformed signature array throws instead of returning false.
    /// </summary>
    public bool VerifyAndRemoveSignatureDetached(byte[] data, byte[] signature)
    {
        // Create a signed PKCS #7 message object from the encoded message.
        SignedCms signedCms = new SignedCms(new ContentInfo(data), true);

        // Decode the signature.
        signedCms.Decode(signature);

        try
        {
            // Verify signature and validate certificate.
            signedCms.CheckSignature(false);
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reverses sign-and-encrypt for a file: decrypt, verify and strip the signature, then
    /// overwrite the same file with the plain content. FileShare.None keeps other processes away
    /// while it is read.
    /// </summary>
    public void DecryptAndVerify(string filename)
    {
        byte[] data = null;
        string tempfilename = Path.GetTempFileName();
        byte[] cleardata;

        using (BinaryReader b = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read, System.IO.FileShare.None)))
        {
            data = new byte[b.BaseStream.Length];
            b.Read(data, 0, data.Length);
        }

        // Dekodiert die eigentlichen Daten
        cleardata = Decrypt(data);

        // Falls der Zugriff fehlschlägt versuche die Daten in Base64 zu dekodieren und erneut zu Dekodieren
        if (cleardata.Length == 0)
            {
            // The raw bytes are turned into a string, Base64-decoded and turned back into bytes
            // through Helpers, which handles packages that were stored as Base64 text.
            cleardata = Decrypt(Helpers.StringToByte(Helpers.DecodeFrom64(Helpers.ByteToString(data))));
            }

        // If verification throws, the exception escapes before the file is touched, so the
        // original encrypted file stays in place.
        byte[] verifieddata = VerifyAndRemoveSignature(cleardata);

        using (BinaryWriter b = new BinaryWriter(File.Open(tempfilename, FileMode.Create, FileAccess.Write)))
            b.Write(verifieddata);

        // The original is deleted only after the verified data has been fully written to the
        // temporary file, then the temporary file takes its name.
        File.Delete(filename);
        File.Move(tempfilename, filename);
    }

    /// <summary>
    /// ASCII encoding gives one byte per character and maps every non-ASCII character to '?'.
    /// </summary>
    public static byte[] StrToByteArray(string str)
    {
        System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
        return encoding.GetBytes(str);
    }

    /// <summary>
    /// Parses hex text leniently: every non-hex character is dropped and counted in discarded, and
    /// an odd trailing digit is dropped as well. Example: "1F-A" keeps "1FA" (discarded 1), drops
    /// the odd 'A' (discarded 2) and returns { 0x1F }. A "0x" prefix loses only the 'x', so the '0'
    /// shifts every following pair.
    /// </summary>
    public static byte[] HexStrToByteArray(string hexString, out int discarded)
    {
        discarded = 0;
        string newString = "";
        char c;
        // remove all none A-F, 0-9, characters
        for (int i = 0; i < hexString.Length; i++)
        {
            c = hexString[i];
            if (IsHexDigit(c))
                newString += c;
            else
                discarded++;
        }
        // if odd number of characters, discard last character
        if (newString.Length % 2 != 0)
        {
            discarded++;
            newString = newString.Substring(0, newString.Length - 1);
        }

        // The length is even at this point, so each byte takes exactly the two characters at j and
        // j + 1.
        int byteLength = newString.Length / 2;
        byte[] bytes = new byte[byteLength];
        string hex;
        int j = 0;
        for (int i = 0; i < bytes.Length; i++)
        {
            hex = new String(new Char[] { newString[j], newString[j + 1] });
            bytes[i] = HexToByte(hex);
            j = j + 2;
        }
        return bytes;
    }

    /// <summary>
    /// Accepts 0-9 and A-F after upper-casing, so lowercase a-f count too; everything else,
    /// including 'x' and spaces, is rejected.
    /// </summary>
    public static bool IsHexDigit(Char c)
    {
        int numChar;
        int numA = Convert.ToInt32('A');
        int num0 = Convert.ToInt32('0');
        c = Char.ToUpper(c);
        numChar = Convert.ToInt32(c);
        if (numChar >= numA && numChar < (numA + 6))
            return true;
        if (numChar >= num0 && numChar < (num0 + 10))
            return true;
        return false;
    }

    /// <summary>
    /// Only ever receives two characters from HexStrToByteArray; byte.Parse with HexNumber turns
    /// "1F" into 31.
    /// </summary>
    private static byte HexToByte(string hex)
    {
        if (hex.Length > 2 || hex.Length <= 0)
            throw new ArgumentException("hex must be 1 or 2 characters in length");
        byte newByte = byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        return newByte;
    }

    /// <summary>
    /// Encrypts text with Rijndael. The IV comes from the username and the key from the password's
    /// SHA-1 hex string, so the same username and password always give the same ciphertext for the
    /// same text, and DecryptDataSymmetric needs both to match.
    /// </summary>
    public static string EncryptDataSymmetric(string data, string username, string password)
    {
        Cryptography crypt = new Cryptography();

        RijndaelManaged r = new RijndaelManaged();

        r.GenerateIV();
        r.GenerateKey();

        // The IV and Key setters throw unless the arrays have a size Rijndael accepts (16 bytes
        // for the IV at the default block size; 16, 24 or 32 for the key), so the Helpers
        // conversions must produce those lengths.
        r.IV = Helpers.StringToByte(Helpers.TrimStringLeft(username,16));
        r.Key = Helpers.StringToByte(Helpers.TrimStringLeft(crypt.SHA1StringHash(password), 32));

        MemoryStream m = new MemoryStream();
        CryptoStream c = new CryptoStream(m, r.CreateEncryptor(), CryptoStreamMode.Write);
        c.Write(Helpers.StringToByte(data), 0, Helpers.StringToByte(data).Length);
        // FlushFinalBlock writes the padded last block; without it the final partial block would
        // never reach the memory stream.
        c.FlushFinalBlock();
        // The ciphertext bytes are turned into a string and then into Base64 through Helpers, so
        // the result can be stored as text.
        return Helpers.EncodeTo64(Helpers.ByteToString(m.ToArray())); 
    }

    /// <summary>
    /// Reverses EncryptDataSymmetric with the same derivation of IV and key. A wrong password, a
    /// wrong username or bad Base64 input makes decryption throw, and the method then returns an
    /// empty string.
    /// </summary>
    public static string DecryptDataSymmetric(string data, string username, string password)
    {
        Cryptography crypt = new Cryptography();

        string cryptedData  = data;

        RijndaelManaged r = new RijndaelManaged(); 

        r.IV = Helpers.StringToByte(Helpers.TrimStringLeft(username, 16));
        r.Key = Helpers.StringToByte(Helpers.TrimStringLeft(crypt.SHA1StringHash(password), 32));

        try
        {
            // The plaintext bytes are read back as text with Encoding.Default, so a round trip
            // only gives back the original string when Helpers.StringToByte encodes text in a
            // matching way.
            StreamReader s = new StreamReader(new CryptoStream(new MemoryStream(Helpers.StringToByte(Helpers.DecodeFrom64(cryptedData)),
            0, Helpers.StringToByte(Helpers.DecodeFrom64(cryptedData)).Length), r.CreateDecryptor(), CryptoStreamMode.Read), Encoding.Default);

            return s.ReadToEnd();
        }
        catch
        {
            ;
        }

        return "";
    }
}
