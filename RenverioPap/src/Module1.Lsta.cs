/// <summary>
/// The two tax-office routines of the former native module that Lsta calls, working on the table
/// Lsta.finanzaemter (Module1.cs itself stays out of the build).
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Anzahl der Finanzämter.
    /// </summary>
    internal static int getNFinanzaemter()
    {
        return RenverioPap.Lsta.finanzaemter.Length;
    }

    /// <summary>
    /// Index des Finanzamts, dessen Nummer auf die Finanzamtsziffern der Steuernummer endet (gibt
    /// es keines, jedes Amt), mit der PLZ, die der angegebenen am nächsten liegt; -1 ohne Ämter.
    /// </summary>
    internal static int getFinanzamtHeuristisch(int fanrAusStnr, int plz)
    {
        string[][] aemter = RenverioPap.Lsta.finanzaemter;
        int teiler = fanrAusStnr >= 100 ? 1000 : 100;
        bool nurPassende = false;
        foreach (string[] amt in aemter)
            nurPassende |= int.Parse(amt[0]) % teiler == fanrAusStnr;
        int beste = -1;
        int abstand = int.MaxValue;
        for (int i = 0; i < aemter.Length; i++)
        {
            if (nurPassende && int.Parse(aemter[i][0]) % teiler != fanrAusStnr)
                continue;
            int d = System.Math.Abs(int.Parse(aemter[i][2]) - plz);
            if (d < abstand)
            {
                abstand = d;
                beste = i;
            }
        }
        return beste;
    }
}
