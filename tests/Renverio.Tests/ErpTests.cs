using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

public class ErpTests
{
    // Connect stores the password encrypted in Connect.ini and connects with it to the stand-in
    // server; ServerUtilities then uploads a template and a document in a date folder and deletes
    // the local copies. ServerUtilities joins its paths with backslashes: run with MONO_IOMAP=all.
    [Fact, Trait("Umgebung", "MONO_IOMAP")]
    public async Task UploadReachesTheServerThroughConnectsConnection()
    {
        string store = Path.Combine(Path.GetTempPath(), "erp-" + Guid.NewGuid().ToString("N"));
        string startup = System.Windows.Forms.Application.StartupPath;
        ErpServer stand = ErpServer.Start(0, store, "lohn:geheim");
        try
        {
            BC.Connect.saveConnectionParameters("127.0.0.1:" + stand.Port, "lohn", Erp.Encryption.encrypt("geheim"));
            // On failure Connect and the upload show a message box, which would wait for ever.
            Task<Erp.Server> connect = Task.Run(() => BC.Connect.connectToServer("Tests", true));
            Assert.Same(connect, await Task.WhenAny(connect, Task.Delay(20000)));
            Erp.Server server = await connect;
            Assert.NotNull(server);

            string docs = server.getDocPath();
            Directory.CreateDirectory(Path.Combine(docs, "Vorlagen"));
            File.WriteAllText(Path.Combine(docs, "Vorlagen", "Brief.rtf"), "{\\rtf1 Brief}");
            Directory.CreateDirectory(Path.Combine(docs, "MU", "20240115"));
            File.WriteAllText(Path.Combine(docs, "MU", "20240115", "Rechnung.rtf"), "{\\rtf1 Rechnung}");

            Task upload = Task.Run(() => BC.ServerUtilities.uploadLocalFiles(server));
            Assert.Same(upload, await Task.WhenAny(upload, Task.Delay(20000)));
            server.disconnect();

            Assert.Equal("{\\rtf1 Brief}", File.ReadAllText(Path.Combine(store, "files", "Vorlagen", "Brief.rtf")));
            Assert.Equal("{\\rtf1 Rechnung}", File.ReadAllText(Path.Combine(store, "files", "MU", "20240115", "Rechnung.rtf")));
            Assert.False(File.Exists(Path.Combine(docs, "Vorlagen", "Brief.rtf")));
            Assert.False(Directory.Exists(Path.Combine(docs, "MU")));
        }
        finally
        {
            stand.Stop();
            Directory.Delete(store, true);
            // The test host's folder is the program folder here: leave it as it was.
            File.Delete(Path.Combine(startup, "Connect.ini"));
            if (Directory.Exists(Path.Combine(startup, "Dokumente")))
                Directory.Delete(Path.Combine(startup, "Dokumente"), true);
        }
    }
}
