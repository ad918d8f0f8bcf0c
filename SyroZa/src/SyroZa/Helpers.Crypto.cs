using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;

namespace SyroZa
{
    public partial class Helpers
    {
        public static string SendViaHttpAuth(String url, String data)
        {

            string value = data;

            bool post = true;
            System.Net.HttpWebRequest objRequest = null;
            if (post)
            {

                objRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(
                    new Uri(url));
                objRequest.Method = "POST";
                objRequest.ContentType = "application/x-www-form-urlencoded";
                objRequest.ClientCertificates.Add(new System.Security.Cryptography.X509Certificates.X509Certificate("D:\\dv\\cert\\mms\\32038790.crt"));
                
                objRequest.PreAuthenticate = true;
                

                objRequest.AuthenticationLevel = System.Net.Security.AuthenticationLevel.MutualAuthRequested;
                
                

                objRequest.ContentLength = new UTF8Encoding().GetByteCount(value);
                using (Stream oStreamOut = objRequest.GetRequestStream())
                {
                    UTF8Encoding oRequestEncoding = new UTF8Encoding();
                    Byte[] oBytes = oRequestEncoding.GetBytes(value);
                    oBytes = oRequestEncoding.GetBytes(value);
                    oStreamOut.Write(oBytes, 0, oBytes.Length);
                }
            }
            else
            {
                objRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(
                   new Uri(url + "?" + value));
                objRequest.Method = "GET";

            }

            string sResponse = string.Empty;
            using (System.Net.HttpWebResponse objResponse = (System.Net.HttpWebResponse)objRequest.GetResponse())
            {
                using (Stream oStreamIn = objResponse.GetResponseStream())
                {
                    using (StreamReader oReader = new StreamReader(oStreamIn, System.Text.Encoding.UTF8))
                    {
                        sResponse = oReader.ReadToEnd();
                        return sResponse;
                    }

                }
            }

            
        }


        public static String Zip(string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value);
            MemoryStream stream = new MemoryStream();
            GZipStream oGZipStream = new GZipStream(stream, CompressionMode.Compress);
            oGZipStream.Write(data, 0, data.Length);
            oGZipStream.Close();
            data = stream.ToArray();
            StringBuilder builder = new StringBuilder(data.Length);
            foreach (byte b in data)
                builder.Append((char)b);
            stream.Close();
            oGZipStream.Dispose();
            stream.Dispose();
            return builder.ToString();
        }
        public static String UnZip(string value)
        {
            UTF8Encoding enc = new UTF8Encoding();
            // Zip gives one char per byte of the gzip data; the text inside is UTF-8.
            using (GZipStream oGzip = new GZipStream(new MemoryStream(
                Encoding.GetEncoding(28591).GetBytes(value)), CompressionMode.Decompress))
            {
                byte[] unzip = ReadAllBytes(oGzip);
                return enc.GetString(unzip);
            }
        }
        public static byte[] ReadAllBytes(Stream stream)
        {
            byte[] buffer = new byte[4096];
            using (var ms = new MemoryStream())
            {
                int read;
                do
                {
                    read = stream.Read(buffer, 0, buffer.Length);
                    if (read > 0)
                        ms.Write(buffer, 0, read);
                } while (read > 0);
                return ms.ToArray();
            }
        }

        public static string encryptWithSessionKey(string data,string sessionkey)
        {
            string input = data;
            string key = "password";
            string salt = "salt";

            string output = Helpers.EncryptRijndael(input, key, salt, "SHA1", 1, "0123456789123456", 256);
            output = output.Replace("+", "_");
            output = output.Replace("=", "-");
            return output;
        }

        public static string DecryptWithSessionKey(string data, string sessionkey)
        {
            string input = data;
            input = input.Replace("_", "+");
            input = input.Replace("-", "=");
            string key = "password";
            string salt = "salt";

            string output = Helpers.DecryptRijndael(input, key, salt, "SHA1", 1, "0123456789123456", 256);
            return output;
        }
        public static string EncryptRijndael(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // Convert our plaintext into a byte array.
            // Let us assume that plaintext contains UTF8-encoded characters.
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and 
            // salt value. The password will be created using the specified hash 
            // algorithm. Password creation can be done in several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);





            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>
        /// Decrypt a string using Rijndael encryption algorithm.
        /// </summary>
        /// <param name="cipherText">
        /// Base64-formatted ciphertext value.
        /// </param>
        /// <param name="passPhrase">
        /// Passphrase from which a pseudo-random password will be derived. The
        /// derived password will be used to generate the encryption key.
        /// Passphrase can be any string. In this example we assume that this
        /// passphrase is an ASCII string.
        /// </param>
        /// <param name="saltValue">
        /// Salt value used along with passphrase to generate password. Salt can
        /// be any string. In this example we assume that salt is an ASCII string.
        /// </param>
        /// <param name="hashAlgorithm">
        /// Hash algorithm used to generate password. Allowed values are: "MD5" and
        /// "SHA1". SHA1 hashes are a bit slower, but more secure than MD5 hashes.
        /// </param>
        /// <param name="passwordIterations">
        /// Number of iterations used to generate password. One or two iterations
        /// should be enough.
        /// </param>
        /// <param name="initVector">
        /// Initialization vector (or IV). This value is required to encrypt the
        /// first block of plaintext data. For RijndaelManaged class IV must be 
        /// exactly 16 ASCII characters long.
        /// </param>
        /// <param name="keySize">
        /// Size of encryption key in bits. Allowed values are: 128, 192, and 256. 
        /// Longer keys are more secure than shorter keys.
        /// </param>
        /// <returns>
        /// Decrypted string value, or an empty string if decryption fails.
        /// </returns>
        /// <remarks>
        /// Most of the logic in this function is similar to the Encrypt
        /// logic. In order for decryption to work, all parameters of this function
        /// - except cipherText value - must match the corresponding parameters of
        /// the Encrypt function which was called to generate the
        /// ciphertext.
        /// </remarks>
        public static string DecryptRijndael(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            try
            {
                byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);
                byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

                // Convert our ciphertext into a byte array.
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

                // First, we must create a password, from which the key will be 
                // derived. This password will be generated from the specified 
                // passphrase and salt value. The password will be created using
                // the specified hash algorithm. Password creation can be done in
                // several iterations.
                PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

                // Use the password to generate pseudo-random bytes for the encryption
                // key. Specify the size of the key in bytes (instead of bits).
                byte[] keyBytes = password.GetBytes(keySize / 8);

                // Create uninitialized Rijndael encryption object.
                RijndaelManaged symmetricKey = new RijndaelManaged();

                // It is reasonable to set encryption mode to Cipher Block Chaining
                // (CBC). Use default options for other symmetric key parameters.
                symmetricKey.Mode = CipherMode.CBC;

                // Generate decryptor from the existing key bytes and initialization 
                // vector. Key size will be defined based on the number of the key
                // bytes.
                ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

                // Define memory stream which will be used to hold encrypted data.
                MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

                // Define cryptographic stream (always use Read mode for decryption).
                CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

                // Since at this point we don't know what the size of decrypted data
                // will be, allocate the buffer long enough to hold ciphertext;
                // plaintext is never longer than ciphertext.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                // Start decrypting.
                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                // Close both streams.
                memoryStream.Close();
                cryptoStream.Close();

                // Convert decrypted data into a string. 
                // Let us assume that the original plaintext string was UTF8-encoded.
                string plainText = System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

                // Return decrypted string.   
                return plainText;
            }
            catch
            {
                return "";
            } 
        }








        /// <summary>
        /// Symmetric key encryption
        /// </summary>
        /// <param name="text"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public static string Encrypt(string text, SymmetricAlgorithm Key)
        {
            // Check the arguments.  
            if (Key == null)
                throw new ArgumentNullException("Alg");

            EncryptedXml exml = new EncryptedXml();

            // Encrypt the UTF-8 bytes of the text.
            byte[] encryptedElement = exml.EncryptData(new UTF8Encoding().GetBytes(text), Key);

            StringBuilder sb = new StringBuilder(encryptedElement.Length);
            foreach (byte b in encryptedElement)
                sb.Append((char)b);

            return sb.ToString();
        }





        /// <summary>
        /// Asymmetric encryption
        /// </summary>
        /// <param name="Doc"></param>
        /// <param name="ElementToEncrypt"></param>
        /// <param name="EncryptionElementID"></param>
        /// <param name="Alg"></param>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        public static string Encrypt(System.Xml.XmlDocument Doc,
       string ElementToEncrypt,
       string EncryptionElementID,
       System.Security.Cryptography.RSA Alg, string KeyName)
        {
            string result = "";

            // Check the arguments.  
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            if (ElementToEncrypt == null)
                throw new ArgumentNullException("ElementToEncrypt");
            if (EncryptionElementID == null)
                throw new ArgumentNullException("EncryptionElementID");
            if (Alg == null)
                throw new ArgumentNullException("Alg");

            if (KeyName == null)
                throw new ArgumentNullException("KeyName");


            // Find the specified element in the XmlDocument
            // object and create a new XmlElemnt object.
            System.Xml.XmlElement elementToEncrypt = Doc.GetElementsByTagName(ElementToEncrypt)[0] as System.Xml.XmlElement;
  
            // Throw an XmlException if the element was not found.
            if (elementToEncrypt == null)
            {
                throw new System.Xml.XmlException("The specified element was not found");

            }



            RijndaelManaged sessionKey = null;

            try
            {
                // Create a new instance of the RijndaelManaged 
                // class.  This generates a new key and initialization   
                // vector (IV).
                sessionKey = new RijndaelManaged();
                sessionKey.KeySize = 256;

                // Encrypt the element with the session key.
                EncryptedXml eXml = new EncryptedXml();

                byte[] encryptedElement = eXml.EncryptData(elementToEncrypt,
                    sessionKey,
                    false);

                // Create an EncryptedData object and populate it.
                EncryptedData edElement = new EncryptedData();
                edElement.Type = EncryptedXml.XmlEncElementUrl;

                // Create an EncryptionMethod element so that the 
                // receiver knows which algorithm to use for decryption.
                edElement.EncryptionMethod =
                    new EncryptionMethod(EncryptedXml.XmlEncAES256Url);
                edElement.Id = EncryptionElementID;

                // Encrypt the session key and add it to an EncryptedKey element.
                EncryptedKey ek = new EncryptedKey();

                byte[] encryptedKey = EncryptedXml.EncryptKey(sessionKey.Key, Alg, false);

                ek.CipherData = new CipherData(encryptedKey);

                ek.EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncRSA15Url);


                DataReference dref = null;

                dref = new DataReference();
                // Specify the EncryptedData URI.
                dref.Uri = "#" + EncryptionElementID;

                // Add the DataReference to the EncryptedKey.
                ek.AddReference(dref);

                // Set the KeyInfo element to specify the name of the RSA key.
                edElement.KeyInfo = new KeyInfo();

                // Add the EncryptedKey to the EncryptedData object.
                edElement.KeyInfo.AddClause(new KeyInfoEncryptedKey(ek));

                // Create a new KeyInfoName element.
                KeyInfoName kin = new KeyInfoName();

                // Specify a name for the key.
                kin.Value = KeyName;

                // Add the KeyInfoName element to the
                // EncryptedKey object.
                ek.KeyInfo.AddClause(kin);

                // Set the CipherValue property to the encrypted element.
                edElement.CipherData.CipherValue = encryptedElement;

                
                StringBuilder sb = new StringBuilder();
                foreach (byte b in edElement.CipherData.CipherValue)
                    sb.Append(((char)b).ToString()); 

                result = sb.ToString();

                // Replace the element from the original XmlDocument
                // object with the EncryptedData element.
                EncryptedXml.ReplaceElement(elementToEncrypt, edElement, false);

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                // Clear the RijndaelManaged object.
                if (sessionKey != null)
                    sessionKey.Clear();
            }

            return result;
        }

        public static string EncryptXMLNodeWithKey(string xml,string node, RSACryptoServiceProvider rsaKey)
        {
            

            var xmlDoc = new XmlDocument();

            try
            {
               xmlDoc.PreserveWhitespace = true;
               MemoryStream oStream = new MemoryStream(new UTF8Encoding().GetBytes(xml));
               xmlDoc.Load(oStream);


               
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

                     

            CspParameters cspParams = new CspParameters();
            cspParams.KeyContainerName = "XML_ENC_RSA_KEY";
                       
            

            try
            {
                return Encrypt(xmlDoc, node, "EncryptedElement1", rsaKey, "rsaKey");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                throw;
            }

        }


        public static void Decrypt(string text, SymmetricAlgorithm Key)
        {
            // Check the arguments.  
            if (Key == null)
                throw new ArgumentNullException("Alg");

            EncryptedXml exml = new EncryptedXml();

            // Encrypt the UTF-8 bytes of the text.
            byte[] encryptedElement =exml.EncryptData(new UTF8Encoding().GetBytes(text), Key);

            StringBuilder sb = new StringBuilder(encryptedElement.Length);
            foreach (byte b in encryptedElement)
                sb.Append((char)b);

            MessageBox.Show(sb.ToString());




            // Create an EncryptedData object and populate it.
            EncryptedData edElement = new EncryptedData();
            edElement.Type = EncryptedXml.XmlEncElementUrl;

            // Create an EncryptionMethod element so that the 
            // receiver knows which algorithm to use for decryption.
            string symmetricAlgorithmUri = null;
            if (Key is TripleDES)
            {
                symmetricAlgorithmUri = EncryptedXml.XmlEncTripleDESUrl;
            }
            else if (Key is DES)
            {
                symmetricAlgorithmUri = EncryptedXml.XmlEncDESUrl;
            }
            else if (Key is Rijndael)
            {
                switch (Key.KeySize)
                {
                    case 128:
                        symmetricAlgorithmUri = EncryptedXml.XmlEncAES128Url;
                        break;
                    case 192:
                        symmetricAlgorithmUri = EncryptedXml.XmlEncAES192Url;
                        break;
                    case 256:
                        symmetricAlgorithmUri = EncryptedXml.XmlEncAES256Url;
                        break;
                }
            }
            else
            {
                // Throw an exception if the transform is not in the previous categories
                throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");
            }

            edElement.EncryptionMethod = new EncryptionMethod(symmetricAlgorithmUri);

            edElement.CipherData.CipherValue = encryptedElement;
        }
        private static string CertToXMLKey(X509Certificate cert)
        {
            byte[] modulus, exponent;
            BinaryReader encodedKeyStream = new BinaryReader(new MemoryStream(cert.GetPublicKey()));
            // Sequence + total length
            ushort num = 0;


            try
            {
                num = encodedKeyStream.ReadUInt16();
                //first expect sequence type 0x30
                if (num == 0x8130)
                    encodedKeyStream.ReadByte();
                else if (num == 0x8230)
                    encodedKeyStream.ReadInt16();
                else
                    return null;

                // Read the Modulus
                num = encodedKeyStream.ReadUInt16();
                byte lowbyte = 0;
                byte highbyte = 0;
                if (num == 0x8102) //unsigned integer
                    lowbyte = encodedKeyStream.ReadByte();
                else if (num == 0x8202)
                {
                    highbyte = encodedKeyStream.ReadByte();
                    lowbyte = encodedKeyStream.ReadByte();
                }
                else
                    return null;

                // Number of Bytes in key to read.
                int length = BitConverter.ToInt32(new byte[] { lowbyte, highbyte, 0x0, 0x0 }, 0);


                if (encodedKeyStream.PeekChar() == 0x00)
                {
                    // If not add one to your length - and skip 0x00.
                    encodedKeyStream.ReadByte();
                    length--;
                }

                // Fill modulus variable.
                modulus = encodedKeyStream.ReadBytes(length);
                if (encodedKeyStream.ReadByte() != 0x02) // Still part of unsigned integer
                    return null;

                int exponentLength = encodedKeyStream.ReadByte();
                // Fill exponent variable.
                exponent = encodedKeyStream.ReadBytes(exponentLength);

                if (encodedKeyStream.PeekChar() != -1)
                    return null;

                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                RSAParameters RSAKeyInfo = new RSAParameters();
                RSAKeyInfo.Modulus = modulus;
                RSAKeyInfo.Exponent = exponent;

                rsa.ImportParameters(RSAKeyInfo);
                return rsa.ToXmlString(false);

            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                //close file stream
                encodedKeyStream.Close();
            }
            
        }
    

        public static void EncryptData(string input, out string output, byte[] tdesKey, byte[] tdesIV)
        {
            MemoryStream oInputStream = new MemoryStream(Helpers.StringToByte(input));
            MemoryStream oOutputStream = new MemoryStream();
            oOutputStream.SetLength(0);

            byte[] bytBuffer = new byte[100];
            long lngBytesProcessed = 0;
            long lngFileLength = oInputStream.Length;
            int intBytesInCurrentBlock;
            TripleDESCryptoServiceProvider oTDES = new TripleDESCryptoServiceProvider();
            CryptoStream decStream = new CryptoStream(
            oOutputStream, oTDES.CreateEncryptor
            (tdesKey, tdesIV), CryptoStreamMode.Write);

            Console.WriteLine("Encrypting...");
            while (lngBytesProcessed < lngFileLength)
            {
                intBytesInCurrentBlock = oInputStream.Read(bytBuffer, 0, 100);
                decStream.Write(bytBuffer, 0, intBytesInCurrentBlock);
                lngBytesProcessed = lngBytesProcessed + intBytesInCurrentBlock;
                Console.WriteLine("{0} bytes processed", lngBytesProcessed);
            }
            decStream.Close();
            output = Helpers.ByteToString(oOutputStream.ToArray());
        }

        

        public static string EncryptTripleDES(string toEncrypt, string key, bool useHashing)
        {

            byte[] keyBytes;
            
                keyBytes = Helpers.StringToByte(key);
         
            
            byte[] data = System.Text.Encoding.UTF8.GetBytes(toEncrypt);
            
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyBytes;
            tdes.Mode = CipherMode.CBC;
            tdes.Padding = PaddingMode.PKCS7;
            ICryptoTransform cTransform = tdes.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(
                    data, 0, data.Length);
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }




    
        /// <summary>
        /// Die Windows-Codepage der Zielrechner (dort Encoding.Default): jedes Byte bleibt beim Weg
        /// über einen String erhalten, auch unter Mono, dessen Encoding.Default UTF-8 ist.
        /// </summary>
        static readonly System.Text.Encoding ansi = System.Text.Encoding.GetEncoding(1252);

        public static string EncodeTo64(string toEncode)
        {
            byte[] toEncodeAsBytes
                  = ansi.GetBytes(toEncode);
            string returnValue
                  = System.Convert.ToBase64String(toEncodeAsBytes);
            return returnValue;
        }
        public static string DecodeFrom64(string toDecode)
        {
            byte[] toEncodeAsBytes
                  = ansi.GetBytes(toDecode);
            byte[] toDecodeAsBytes = System.Convert.FromBase64String(
                Helpers.ByteToString(toEncodeAsBytes));

            string result = Helpers.ByteToString(toDecodeAsBytes);

            return result;
        }



        public static bool IsBase64Encoded(string base64String)
        {
            if (string.IsNullOrEmpty(base64String) || base64String.Length % 4 != 0
               || base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
                return false;

            try
            {
                Convert.FromBase64String(base64String);
                return true;
            }
            catch (Exception exception)
            {
            }
            return false;
        }


        public static string ByteToString(byte[] input)
        {
            return ansi.GetString(input);
        }

        public static byte[] StringToByte(string input)
        {
            return ansi.GetBytes(input);
        }


        public static X509Certificate2 GetElsterCert()
        {
            X509Certificate2 cert = new X509Certificate2(new byte[] { 48, 130, 4, 76, 48, 130, 3, 0, 160, 3, 2, 1, 2, 2, 4, 59, 154, 202, 0, 48, 65, 6, 9, 42, 134, 72, 134, 247, 13, 1, 1, 10, 48, 52, 160, 15, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 1, 5, 0, 161, 28, 48, 26, 6, 9, 42, 134, 72, 134, 247, 13, 1, 1, 8, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 1, 5, 0, 162, 3, 2, 1, 32, 48, 68, 49, 11, 48, 9, 6, 3, 85, 4, 6, 19, 2, 68, 69, 49, 15, 48, 13, 6, 3, 85, 4, 10, 19, 6, 69, 108, 115, 116, 101, 114, 49, 11, 48, 9, 6, 3, 85, 4, 11, 19, 2, 67, 65, 49, 23, 48, 21, 6, 3, 85, 4, 3, 19, 14, 69, 108, 115, 116, 101, 114, 75, 114, 121, 112, 116, 111, 67, 65, 48, 30, 23, 13, 49, 53, 48, 51, 50, 53, 49, 51, 48, 51, 48, 52, 90, 23, 13, 50, 48, 48, 57, 50, 53, 49, 51, 48, 51, 48, 52, 90, 48, 52, 49, 11, 48, 9, 6, 3, 85, 4, 6, 19, 2, 68, 69, 49, 15, 48, 13, 6, 3, 85, 4, 10, 19, 6, 69, 108, 115, 116, 101, 114, 49, 20, 48, 18, 6, 3, 85, 4, 3, 19, 11, 70, 114, 111, 110, 116, 101, 110, 100, 75, 101, 121, 48, 130, 1, 34, 48, 13, 6, 9, 42, 134, 72, 134, 247, 13, 1, 1, 1, 5, 0, 3, 130, 1, 15, 0, 48, 130, 1, 10, 2, 130, 1, 1, 0, 190, 248, 254, 229, 163, 220, 25, 233, 115, 169, 26, 21, 40, 229, 96, 112, 17, 19, 151, 172, 237, 33, 167, 138, 147, 161, 70, 205, 56, 31, 101, 60, 170, 142, 2, 64, 198, 76, 84, 92, 12, 191, 190, 225, 236, 157, 205, 140, 119, 131, 252, 191, 228, 208, 86, 36, 183, 158, 127, 14, 209, 87, 28, 99, 174, 29, 142, 12, 43, 48, 47, 242, 153, 45, 130, 231, 243, 210, 165, 46, 149, 135, 119, 179, 208, 149, 95, 113, 55, 78, 70, 69, 75, 251, 247, 133, 96, 135, 21, 40, 218, 205, 50, 208, 83, 115, 200, 133, 156, 117, 150, 13, 175, 140, 27, 163, 141, 64, 255, 151, 69, 66, 173, 77, 191, 249, 120, 80, 151, 67, 204, 219, 171, 72, 60, 255, 215, 37, 251, 238, 208, 133, 220, 252, 5, 161, 174, 209, 1, 137, 233, 253, 44, 226, 61, 24, 176, 15, 245, 134, 23, 157, 235, 141, 220, 157, 163, 111, 25, 25, 160, 210, 60, 188, 215, 135, 235, 189, 212, 126, 204, 204, 197, 27, 149, 251, 223, 230, 120, 0, 241, 115, 0, 30, 243, 195, 191, 14, 240, 150, 88, 54, 80, 41, 63, 204, 67, 207, 59, 16, 212, 12, 39, 106, 111, 168, 100, 131, 180, 7, 14, 56, 103, 214, 194, 15, 191, 207, 33, 12, 131, 245, 193, 39, 55, 185, 147, 242, 54, 97, 20, 15, 9, 144, 145, 33, 155, 202, 155, 221, 117, 50, 156, 129, 112, 75, 2, 3, 1, 0, 1, 163, 129, 237, 48, 129, 234, 48, 14, 6, 3, 85, 29, 15, 1, 1, 255, 4, 4, 3, 2, 5, 32, 48, 12, 6, 3, 85, 29, 19, 1, 1, 255, 4, 2, 48, 0, 48, 29, 6, 3, 85, 29, 14, 4, 22, 4, 20, 149, 246, 169, 80, 250, 2, 1, 123, 91, 180, 193, 135, 164, 140, 132, 199, 186, 149, 198, 63, 48, 56, 6, 3, 85, 29, 31, 4, 49, 48, 47, 48, 45, 160, 43, 160, 41, 134, 39, 104, 116, 116, 112, 58, 47, 47, 99, 114, 108, 46, 101, 108, 115, 116, 101, 114, 46, 100, 101, 47, 69, 108, 115, 116, 101, 114, 75, 114, 121, 112, 116, 111, 67, 65, 46, 99, 114, 108, 48, 113, 6, 3, 85, 29, 35, 4, 106, 48, 104, 128, 20, 85, 203, 136, 76, 111, 186, 55, 236, 255, 76, 23, 22, 213, 113, 39, 115, 200, 97, 194, 220, 161, 74, 164, 72, 48, 70, 49, 11, 48, 9, 6, 3, 85, 4, 6, 19, 2, 68, 69, 49, 15, 48, 13, 6, 3, 85, 4, 10, 19, 6, 69, 108, 115, 116, 101, 114, 49, 15, 48, 13, 6, 3, 85, 4, 11, 19, 6, 82, 111, 111, 116, 67, 65, 49, 21, 48, 19, 6, 3, 85, 4, 3, 19, 12, 69, 108, 115, 116, 101, 114, 82, 111, 111, 116, 67, 65, 130, 4, 59, 154, 203, 153, 48, 65, 6, 9, 42, 134, 72, 134, 247, 13, 1, 1, 10, 48, 52, 160, 15, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 1, 5, 0, 161, 28, 48, 26, 6, 9, 42, 134, 72, 134, 247, 13, 1, 1, 8, 48, 13, 6, 9, 96, 134, 72, 1, 101, 3, 4, 2, 1, 5, 0, 162, 3, 2, 1, 32, 3, 130, 1, 1, 0, 67, 184, 67, 200, 206, 173, 46, 6, 221, 65, 199, 171, 254, 246, 62, 226, 0, 36, 250, 92, 85, 164, 93, 52, 230, 45, 104, 192, 47, 120, 79, 193, 56, 146, 123, 144, 204, 102, 180, 219, 60, 8, 210, 72, 149, 49, 174, 214, 52, 1, 1, 5, 133, 208, 4, 235, 38, 24, 70, 10, 13, 124, 145, 136, 233, 67, 99, 85, 139, 33, 70, 67, 213, 80, 154, 244, 205, 49, 151, 2, 211, 213, 113, 97, 100, 204, 10, 134, 112, 193, 38, 55, 44, 149, 182, 29, 28, 126, 37, 154, 222, 21, 37, 119, 134, 245, 247, 136, 175, 116, 237, 104, 122, 152, 238, 220, 241, 215, 142, 102, 200, 42, 249, 54, 13, 135, 136, 223, 254, 8, 160, 78, 105, 60, 38, 209, 107, 29, 0, 234, 27, 126, 141, 218, 50, 169, 22, 92, 175, 191, 208, 130, 101, 16, 61, 71, 170, 140, 200, 103, 191, 161, 188, 104, 164, 244, 25, 41, 26, 173, 114, 48, 16, 47, 95, 13, 40, 61, 18, 81, 24, 122, 82, 221, 102, 200, 194, 112, 68, 22, 251, 3, 170, 36, 50, 203, 196, 144, 168, 155, 187, 251, 130, 202, 241, 123, 18, 237, 197, 175, 100, 89, 33, 213, 114, 96, 190, 81, 82, 234, 35, 252, 144, 167, 108, 72, 235, 162, 136, 44, 84, 82, 167, 215, 56, 5, 123, 142, 213, 93, 17, 110, 62, 184, 63, 246, 76, 65, 64, 197, 19, 209, 31, 219, 158, 161 });


            return cert;
        }

        public static string GetElsterCertRawString()
        {

            string cert = System.IO.File.ReadAllText("D:\\Programmierung\\private\\crypt\\crypt\\Elster2Cry.b64.cer").Substring(29, 1120).Replace("\r\n", "");


            return cert;
        }


        public static string GetSessionKey()
        {
            string key = "";

            return key;
        }

        public static string GetElsterKey()
        {
            string key = "ElsterKey";
            return key;
        }


        public static byte[] GetSessionKeyAsByte()
        {
            byte[] buffer = new UnicodeEncoding().GetBytes(GetSessionKey());
            byte[] sk = new byte[24];

            for (int i = 0; i < 24; ++i)
            {
                sk[i] = buffer[2 * i];
            }
            return sk;
        }

        public static void makeElsterTestCert(ref string publicKey, ref string staticKey)
        {

            var elsterTestCert = new X509Certificate2(@"D:\Programmierung\private\crypt\TestHerstellerZertifikat\Herstellertest_Elster.pfx", "123456");
            publicKey = elsterTestCert.GetPublicKeyString();

            string privateKey1 = "";
            makeOfflineKeyPair(ref privateKey1, ref staticKey);



        }

        public static X509Certificate2 GetElsterTestCert()
        {
            return new X509Certificate2(@"D:\Programmierung\private\crypt\TestHerstellerZertifikat\Herstellertest_Elster.pfx", "123456");
        }
    }



}
