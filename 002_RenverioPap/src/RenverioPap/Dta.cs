using System;
using System.Collections;

namespace RenverioPap
{
    /// <summary>
    /// Payment files (DTAUS, SEPA) and German IBANs.
    /// </summary>
    public class Dta
    {
        /// <summary>
        /// German IBAN: "DE", two check digits (ISO 7064 MOD 97-10), the bank code (8 digits) and
        /// the account number left-padded to 10 digits.
        /// </summary>
        public static void makeIban(long konto, long blz, out string iban)
        {
            string bban = blz.ToString("00000000") + konto.ToString("0000000000");
            int rest = 0;
            foreach (char c in bban + "131400")
                rest = (rest * 10 + (c - '0')) % 97;
            iban = "DE" + (98 - rest).ToString("00") + bban;
        }

        /// <summary>
        /// Builds the DTAUS file, the SEPA credit-transfer file and their lists from the payments.
        /// Not written yet (the printed-output issue); the caller shows the message.
        /// </summary>
        public static void write(ref string dtaus, ref string sepaDatei, ArrayList zahlungen, ref string text,
            ref string textSepa, bool testSuite, string auftraggeberOrt, int isolok)
        {
            throw new NotSupportedException("Die Erstellung der DTAUS- und SEPA-Datei fehlt noch.");
        }
    }
}
