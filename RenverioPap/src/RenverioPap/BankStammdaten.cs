using System.IO;

namespace RenverioPap
{
    /// <summary>
    /// Bank master data: the BIC of a German bank code, from the table Bankleitzahlen.csv beside
    /// the program (lines "BLZ;BIC"). Without the table, or for an unknown code, the BIC is empty.
    /// </summary>
    public class BankStammdaten
    {
        public static string getBicFromBlz(string blz)
        {
            string datei = Path.Combine(Path.GetDirectoryName(typeof(BankStammdaten).Assembly.Location), "Bankleitzahlen.csv");
            if (File.Exists(datei))
            {
                foreach (string zeile in File.ReadAllLines(datei))
                {
                    string[] f = zeile.Split(';');
                    if (f.Length > 1 && f[0].Trim() == blz.Trim())
                        return f[1].Trim();
                }
            }
            return "";
        }
    }
}
