using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Xml;
using SyroZa;
using Xunit;

public class HelpersTests
{
    // Text with umlauts and letters beyond Latin-1 comes back whole from Zip and UnZip, and the
    // gzip text of CompressStringToString holds every byte of its file, which alone is left.
    [Fact]
    public void CompressionKeepsEveryCharacter()
    {
        string text = "Müller, Łódź: 1.000 € " + System.Guid.NewGuid() + new string('x', 300);
        Assert.Equal(text, Helpers.UnZip(Helpers.Zip(text)));

        string datei;
        string[] vorher = Directory.GetFiles(Path.GetTempPath(), "*.tmp");
        string gzip = Helpers.CompressStringToString(text, out datei);
        Assert.Equal(File.ReadAllBytes(datei), Helpers.StringToByte(gzip));
        using (var entpackt = new StreamReader(new GZipStream(new MemoryStream(Helpers.StringToByte(gzip)), CompressionMode.Decompress)))
            Assert.Equal(text, entpackt.ReadToEnd());
        // Only the files made meanwhile are read; one that another test removed first is not ours.
        Assert.DoesNotContain(Directory.GetFiles(Path.GetTempPath(), "*.tmp").Except(vorher), f =>
        {
            try { return File.ReadAllText(f) == text; } catch (IOException) { return false; }
        });
    }

    // The caller's key serves a second element, and a missing element is an error, not a value.
    [Fact]
    public void XmlEncryptionLeavesTheKeyAndReportsFailures()
    {
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            string xml = "<Daten><Name>Mustermann</Name></Daten>";
            string erste = Helpers.EncryptXMLNodeWithKey(xml, "Name", rsa);
            string zweite = Helpers.EncryptXMLNodeWithKey(xml, "Name", rsa);
            Assert.Equal(erste.Length, zweite.Length);
            Assert.DoesNotContain("Exception", zweite);
            Assert.Throws<XmlException>(() => Helpers.EncryptXMLNodeWithKey(xml, "Ort", rsa));
        }
    }

    // Only the start that all three share is cut, not text up to a later common character.
    [Fact]
    public void RemoveHeaderCutsTheCommonStart()
    {
        string a = "HEAD1xyz", b = "HEAD2xyz", c = "HEAD3xyz";
        Assert.True(Helpers.RemoveHeader(ref a, ref b, ref c));
        Assert.Equal(new[] { "1xyz", "2xyz", "3xyz" }, new[] { a, b, c });
    }
}
