// Stand-in for the outside assembly ImportCertNet (a small certificate import tool that
// Cryptography.cs calls): imports a certificate file, or a PFX with its password, into the
// current user's personal store (CurrentUser\My). Compiled into SyroZa.dll.
namespace ImportCertNet
{
    using System.Security.Cryptography.X509Certificates;

    public class Program
    {
        public static void ImportCert(string file, string password)
        {
            X509Certificate2 cert = new X509Certificate2(file, password, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.UserKeySet);
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
        }
    }
}
