namespace RenverioPap
{
    /// <summary>
    /// Licence numbers. The decoder lived in the native half of this library, which is not part of
    /// this code, so no number decodes as valid here.
    /// </summary>
    public class Lizenz
    {
        /// <summary>
        /// Decodes a registration number into its key, year and status. Without the decoder every
        /// number comes back unregistered: key and year 0, status 7 (invalid).
        /// </summary>
        public static void decryptRegnr(string regnr, out int key, out int jahr, out int status)
        {
            key = 0;
            jahr = 0;
            status = 7;
        }
    }
}
