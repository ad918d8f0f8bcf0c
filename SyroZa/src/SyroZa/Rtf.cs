using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SyroZa
{
    /// <summary>
    /// Ausgabe von Listen und Formularen als Dateien (RTF, Text, PDF, CSV) im Ausgabeordner
    /// Renverio im Temp-Verzeichnis des Benutzers, Öffnen und Drucken mit dem Betriebssystem,
    /// Lesen der mitgelieferten RTF-Vorlagen. Text wird einbytig (Windows-1252) geschrieben, so
    /// dass Byte-Positionen in PDF-Text stimmen.
    /// </summary>
    public static class Rtf
    {
        static readonly Encoding ansi = Encoding.GetEncoding(1252);

        /// <summary>
        /// Ausgabeordner; wird bei Bedarf angelegt.
        /// </summary>
        static string ausgabeordner
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Renverio")).FullName; }
        }

        /// <summary>
        /// Schreibt RTF in eine neue Datei und gibt ihren Namen zurück; Text, der kein RTF ist
        /// (eine Meldung, ein leeres Lohnkonto), kommt in eine .txt-Datei.
        /// </summary>
        public static string write(string text)
        {
            return writeExt(text ?? "", text != null && text.StartsWith("{\\rtf") ? "rtf" : "txt");
        }

        public static void write(string text, string filename)
        {
            File.WriteAllText(filename, text, ansi);
        }

        public static string writeExt(string text, string ext)
        {
            return writeExt(ansi.GetBytes(text ?? ""), ext);
        }

        public static string writeExt(byte[] data, string ext)
        {
            string filename;
            int n = 0;
            do
                filename = Path.Combine(ausgabeordner, DateTime.Now.ToString("yyyyMMdd_HHmmss") + (n++ > 0 ? "_" + n : "") + "." + ext.ToLower());
            while (File.Exists(filename));
            File.WriteAllBytes(filename, data);
            return filename;
        }

        /// <summary>
        /// Öffnet die Datei mit dem Programm, das das System dafür vorsieht.
        /// </summary>
        public static void open(string filename)
        {
            try
            {
                Process.Start(new ProcessStartInfo(filename) { UseShellExecute = true });
                return;
            }
            catch
            {
            }
            if (!starte("xdg-open", filename))
                MessageBox.Show("Die Datei kann auf diesem Rechner nicht geöffnet werden. Sie liegt unter\n\n" + filename,
                    "Ausgabe", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void print(string filename)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix ? starte("lp", filename) : druckeWindows(filename))
                return;
            MessageBox.Show("Die Datei kann nicht gedruckt werden. Sie liegt unter\n\n" + filename,
                "Drucken", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        static bool druckeWindows(string filename)
        {
            try
            {
                Process.Start(new ProcessStartInfo(filename) { UseShellExecute = true, Verb = "print" });
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Startet ein Programm mit der Datei; false, wenn es fehlt oder mit einem Fehler endet.
        /// Läuft es nach drei Sekunden noch (ein Betrachter), gilt es als gestartet.
        /// </summary>
        static bool starte(string programm, string filename)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(programm) { UseShellExecute = false };
                info.Arguments = "\"" + filename + "\"";
                using (Process p = Process.Start(info))
                    return !p.WaitForExit(3000) || p.ExitCode == 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Liest eine RTF-Vorlage, die mit dem Programm ausgeliefert wird: aus dem Ordner
        /// Vorlagen neben SyroZa.dll (kkliste.rtf, beitrag.rtf, lohn.rtf, lohnkto.rtf,
        /// lstliste.rtf, lsta.rtf, plzliste.rtf).
        /// </summary>
        public static string readTemplate(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Rtf).Assembly.Location), "Vorlagen", name), ansi);
        }

        /// <summary>
        /// Liest eine Vorlage von der Platte (z.B. eine eigene GEHALT.RTF).
        /// </summary>
        public static string readDiskVorlage(string filename)
        {
            return File.ReadAllText(filename, ansi);
        }
    }
}
