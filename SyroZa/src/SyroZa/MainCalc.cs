using System;
using System.IO;

namespace SyroZa
{
    /// <summary>
    /// Berechnungsart für MainCalc.berechne: Lohnsteueranteil, Netto oder Brutto.
    /// </summary>
    public enum berechnenModes { lst, netto, brutto }

    /// <summary>
    /// Hilfsroutinen zum Schreiben und Lesen von Text in Streams
    /// sowie zur Berechnung von Vergleichswerten
    /// </summary>
    public class MainCalc
    {
        public MainCalc()
        {
        }
        /// <summary>
        /// Schreibt den übergebenen Text als Zeichen in den Stream
        /// </summary>
        /// <param name="bw">Zeiger auf in den Stream, der beschrieben werden soll</param>
        /// <param name="text">Zu schreibender Text</param>
        /// <returns>Anzahl der geschriebenen Bytes</returns>
        public static int writeTextToStream(ref BinaryWriter bw, string text)
        {
            // Writes a 4-byte length prefix followed by the characters in the writer's encoding.
            bw.Write(text.Length);
            bw.Write(text.ToCharArray());
            // Adds 4 for the prefix and one per character, which matches the bytes written only
            // when each character encodes to a single byte.
            return 4 + text.Length;
        }

        /// <summary>
        /// Lädt ein Text byteweise aus dem übergebenen Stream
        /// </summary>
        /// <param name="br">Zeiger auf den Lesestream</param>
        /// <returns>ausgelesener Text</returns>
        public static string loadTextFromStream(ref BinaryReader br)
        {
            // Reads the count written by writeTextToStream, so both sides must use the same
            // encoding.
            int n = br.ReadInt32();
            return new string(br.ReadChars(n));
        }

        /// <summary>
        /// errechnet aus einem String mit der Berechnungsart und WErten einen Vergleichswert
        /// zum LST-PAP.
        /// </summary>
        /// <param name="s">Zahl als String</param>
        /// <param name="prozent">Einflussgröße</param>
        /// <param name="mode">Berechnungsart</param>
        /// <returns></returns>
        public static float berechne(string s, float prozent, berechnenModes mode)
        {
            switch (mode)
            {
                case berechnenModes.lst:
                    // Dots are taken out as thousands separators before parsing, so "1.234"
                    // becomes 1234; the parse then uses the current culture.
                    s = s.Replace(".", "");
                    // prozent is a fraction, e.g. 1000 at 0.2 gives 200; netto gives the remaining
                    // 800.
                    return Convert.ToSingle(s) * prozent;
                case berechnenModes.netto:
                    s = s.Replace(".", "");
                    return Convert.ToSingle(s) * (1 - prozent);
                case berechnenModes.brutto:
                    s = s.Replace(".", "");
                    return Convert.ToSingle(s);
            }
            // Returns -1 for any mode without its own case.
            return -1;
        }
    }
}
