namespace RenverioPap
{
    public class Pap
    {
        /// <summary>
        /// Stand des Programms: Erstellungsdatum der Programmbibliothek als dd.MM.yyyy.
        /// </summary>
        public static string compilationdate()
        {
            return System.IO.File.GetLastWriteTime(typeof(Pap).Assembly.Location).ToString("dd.MM.yyyy");
        }
    }
}
