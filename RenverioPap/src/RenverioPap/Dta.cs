/*
 * Builds German payment output from a list of payments in one pass: a fixed-width DTAUS file, a
 * SEPA pain.001 credit-transfer XML file and two plain-text lists to go with them. The payer's
 * name and bank come from the first payment only. Every free text passes through zeichen to fit
 * the format's character set, and feld, kurz and ziffern bring it to the field widths. Amounts
 * stay whole cents in long until they are written out. The IBAN helper builds an IBAN with
 * makeIban when the stored one is missing or too short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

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
            // The BBAN always has 18 digits, e.g. bank code 12345678 and account 1234 give
            // 123456780000001234.
            string bban = blz.ToString("00000000") + konto.ToString("0000000000");
            int rest = 0;
            // Appending 131400 (DE as 13 and 14, plus 00 for the check digits) and reducing digit
            // by digit keeps the remainder below 97, so the 24-digit number never needs a big
            // integer.
            foreach (char c in bban + "131400")
                rest = (rest * 10 + (c - '0')) % 97;
            // 98 minus a remainder of 0 to 96 gives check digits 02 to 98, always two places.
            iban = "DE" + (98 - rest).ToString("00") + bban;
        }

        /// <summary>
        /// Builds from the payments (RenverioPap.Zahlung, all from the same payer) the DTAUS file
        /// (A record, one C record per payment, E record with the control sums), the SEPA
        /// credit-transfer file (pain.001.001.09) and a printable list for each. Names and
        /// purposes are reduced to the character set of each format. testSuite and isolok are
        /// taken as the caller hands them and change nothing here.
        /// </summary>
        public static void write(ref string dtaus, ref string sepaDatei, ArrayList zahlungen, ref string text,
            ref string textSepa, bool testSuite, string auftraggeberOrt, int isolok)
        {
            if (zahlungen == null || zahlungen.Count == 0)
                throw new ArgumentException("Es ist keine fehlerfreie Zahlung ausgewählt.");
            Zahlung erste = (Zahlung)zahlungen[0];
            Bank auftr = erste.auftrBank;
            DateTime jetzt = DateTime.Now;
            string datum = jetzt.ToString("dd.MM.yyyy");
            string auftrIban = iban(auftr);

            // A record: its parts add up to exactly 128 bytes (4+1+2+8+8+27+6+4+10+10+47+1), the
            // length its first four digits state.
            dtaus = "0128AGK" + ziffern(auftr.bankcode, 8) + "00000000" + feld(zeichen(erste.auftr, false), 27)
                + jetzt.ToString("ddMMyy") + new string(' ', 4) + ziffern(auftr.account, 10) + "0000000000"
                + new string(' ', 47) + "1";

            XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09";
            // CtrlSum is created empty so it keeps its place in the schema's element order. It is
            // filled with the total after the loop.
            XElement pmtInf = new XElement(ns + "PmtInf",
                new XElement(ns + "PmtInfId", "RENVERIO-" + jetzt.ToString("yyyyMMddHHmmss")),
                new XElement(ns + "PmtMtd", "TRF"),
                new XElement(ns + "NbOfTxs", zahlungen.Count),
                new XElement(ns + "CtrlSum", ""),
                new XElement(ns + "PmtTpInf", new XElement(ns + "SvcLvl", new XElement(ns + "Cd", "SEPA"))),
                new XElement(ns + "ReqdExctnDt", new XElement(ns + "Dt", jetzt.ToString("yyyy-MM-dd"))),
                new XElement(ns + "Dbtr", new XElement(ns + "Nm", kurz(zeichen(erste.auftr, true), 70))),
                new XElement(ns + "DbtrAcct", new XElement(ns + "Id", new XElement(ns + "IBAN", auftrIban))),
                new XElement(ns + "DbtrAgt", new XElement(ns + "FinInstnId", string.IsNullOrEmpty(auftr.bic)
                    ? new XElement(ns + "Othr", new XElement(ns + "Id", "NOTPROVIDED"))
                    : new XElement(ns + "BICFI", auftr.bic))),
                new XElement(ns + "ChrgBr", "SLEV"));

            string kopf = "Auftraggeber: " + erste.auftr + "\r\n";
            text = "Datenträger-Begleitzettel Sammelüberweisung (DTAUS)\r\n\r\n" + kopf
                + "Konto " + auftr.account + ", BLZ " + auftr.bankcode + "\r\n\r\n"
                + zeile("Empfänger", "Konto", "BLZ", "Betrag EUR", "Verwendungszweck");
            textSepa = "SEPA-Überweisungen\r\n\r\n" + kopf + "IBAN " + auftrIban + ", BIC " + auftr.bic + "\r\n\r\n"
                + zeile("Empfänger", "IBAN", "BIC", "Betrag EUR", "Verwendungszweck");

            // summe is in cents. summeKonten and summeBlz add the account numbers and bank codes
            // as numbers for the E record's control fields.
            long summe = 0, summeKonten = 0, summeBlz = 0;
            foreach (Zahlung z in zahlungen)
            {
                // These reduced forms feed only the DTAUS record; the text lists below print the
                // unreduced strings.
                string empf = zeichen(z.empf, false), vzw = zeichen(z.verwendung, false), auf = zeichen(z.auftr, false);
                List<string> erw = new List<string>();
                // Name and payer get one 27-character continuation each, so characters past 54 are
                // cut. The purpose continues in 27-character chunks while there are fewer than 13
                // extensions in total.
                if (empf.Length > 27)
                    erw.Add("01" + feld(empf.Substring(27), 27));
                for (int p = 27; p < vzw.Length && erw.Count < 13; p += 27)
                    erw.Add("02" + feld(vzw.Substring(p), 27));
                if (auf.Length > 27)
                    erw.Add("03" + feld(auf.Substring(27), 27));
                // The fixed part is 187 bytes and each extension 29 (type plus 27 characters), so
                // the length field reads 0245 for two extensions.
                string c = (187 + 29 * erw.Count).ToString("0000") + "C00000000" + ziffern(z.empfBank.bankcode, 8)
                    + ziffern(z.empfBank.account, 10) + new string('0', 13) + ziffern(z.art, 2) + "000 " + new string('0', 11)
                    + ziffern(auftr.bankcode, 8) + ziffern(auftr.account, 10) + z.betrag.ToString("00000000000") + "   "
                    + feld(empf, 27) + new string(' ', 8) + feld(auf, 27) + feld(vzw, 27) + "1  " + erw.Count.ToString("00");
                // Two extensions fit into the second 128-byte block, each further block takes four.
                for (int e = 0; e < erw.Count; e++)
                {
                    // Extension indexes 2, 6 and 10 start a new block. With two extensions, 245
                    // bytes are padded to 256 before the third is added.
                    if (e >= 2 && (e - 2) % 4 == 0)
                        c = c.PadRight((c.Length + 127) / 128 * 128);
                    c += erw[e];
                }
                // Each C record is padded to whole 128-byte blocks, e.g. 187 bytes without
                // extensions become 256.
                dtaus += c.PadRight((c.Length + 127) / 128 * 128);
                summe += z.betrag;
                summeKonten += long.Parse(ziffern(z.empfBank.account, 10));
                summeBlz += long.Parse(ziffern(z.empfBank.bankcode, 8));

                string empfIban = iban(z.empfBank);
                // LINQ to XML skips null children, so CdtrAgt appears only with a BIC and Purp
                // SALA only for payment type 53.
                pmtInf.Add(new XElement(ns + "CdtTrfTxInf",
                    new XElement(ns + "PmtId", new XElement(ns + "EndToEndId", "NOTPROVIDED")),
                    new XElement(ns + "Amt", new XElement(ns + "InstdAmt", new XAttribute("Ccy", "EUR"), betrag(z.betrag))),
                    string.IsNullOrEmpty(z.empfBank.bic) ? null
                        : new XElement(ns + "CdtrAgt", new XElement(ns + "FinInstnId", new XElement(ns + "BICFI", z.empfBank.bic))),
                    new XElement(ns + "Cdtr", new XElement(ns + "Nm", kurz(zeichen(z.empf, true), 70))),
                    new XElement(ns + "CdtrAcct", new XElement(ns + "Id", new XElement(ns + "IBAN", empfIban))),
                    z.art == "53" ? new XElement(ns + "Purp", new XElement(ns + "Cd", "SALA")) : null,
                    new XElement(ns + "RmtInf", new XElement(ns + "Ustrd", kurz(zeichen(z.verwendung, true), 140)))));

                text += zeile(z.empf, z.empfBank.account, z.empfBank.bankcode, euro(z.betrag), z.verwendung);
                textSepa += zeile(z.empf, empfIban, z.empfBank.bic, euro(z.betrag), z.verwendung);
            }
            // E record: 5+5+7+13+17+17+13+51 makes 128 bytes, with the sums zero-padded to their
            // field widths.
            dtaus += "0128E     " + zahlungen.Count.ToString("0000000") + new string('0', 13) + summeKonten.ToString("00000000000000000")
                + summeBlz.ToString("00000000000000000") + summe.ToString("0000000000000") + new string(' ', 51);

            pmtInf.Element(ns + "CtrlSum").Value = betrag(summe);
            // XElement.ToString writes no XML declaration, so the declaration is prepended by
            // hand.
            sepaDatei = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" + new XElement(ns + "Document",
                new XElement(ns + "CstmrCdtTrfInitn",
                    new XElement(ns + "GrpHdr",
                        new XElement(ns + "MsgId", "RENVERIO-" + jetzt.ToString("yyyyMMddHHmmss")),
                        new XElement(ns + "CreDtTm", jetzt.ToString("yyyy-MM-ddTHH:mm:ss")),
                        new XElement(ns + "NbOfTxs", zahlungen.Count),
                        new XElement(ns + "CtrlSum", betrag(summe)),
                        new XElement(ns + "InitgPty", new XElement(ns + "Nm", kurz(zeichen(erste.auftr, true), 70)))),
                    pmtInf));

            string fuss = new string('-', 100) + "\r\n" + zeile("Summe", "", "", euro(summe), "")
                + "Anzahl der Zahlungen: " + zahlungen.Count + "\r\n";
            // Only the DTAUS list shows the two control sums. Both lists end with place, date and
            // a signature line.
            text += fuss + "Kontrollsumme Kontonummern: " + summeKonten + "\r\nKontrollsumme Bankleitzahlen: " + summeBlz + "\r\n";
            string unterschrift = "\r\n\r\n" + auftraggeberOrt + ", " + datum + "          ______________________________ (Unterschrift)\r\n";
            text += unterschrift;
            textSepa += fuss + unterschrift;
        }

        static string iban(Bank bank)
        {
            // A null IBAN becomes empty. Anything shorter than 20 characters once blanks are
            // removed is rebuilt from account and bank code.
            string iban = (bank.iban ?? "").Replace(" ", "").ToUpper();
            if (iban.Length < 20)
                makeIban(long.Parse(ziffern(bank.account, 10)), long.Parse(ziffern(bank.bankcode, 8)), out iban);
            return iban;
        }

        /// <summary>
        /// The digits of s, right-aligned with leading zeros in n places.
        /// </summary>
        static string ziffern(string s, int n)
        {
            string z = "";
            foreach (char c in s ?? "")
                if (c >= '0' && c <= '9')
                    z += c;
            // Leading zeros are stripped and padded back so the width is exact. A longer input
            // keeps its rightmost n digits, e.g. 1234567890 with n 8 gives 34567890. Null or no
            // digits give n zeros.
            z = z.TrimStart('0').PadLeft(n, '0');
            return z.Substring(z.Length - n);
        }

        /// <summary>
        /// Umlauts spelled out, then every character outside the format's set made a blank: DTAUS
        /// takes capitals, digits and " .,&amp;-/+*$%", SEPA letters, digits and " /-?:().,'+".
        /// </summary>
        static string zeichen(string s, bool sepa)
        {
            // Umlauts are spelled out before the filter so they survive. Müller & Söhne becomes
            // MUELLER & SOEHNE for DTAUS and Mueller   Soehne for SEPA, since & is outside the
            // SEPA set.
            s = (s ?? "").Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue").Replace("ä", "ae").Replace("ö", "oe")
                .Replace("ü", "ue").Replace("ß", "ss").Trim();
            // DTAUS allows only capitals, so lowercase is raised before filtering; SEPA keeps the
            // case.
            if (!sepa)
                s = s.ToUpper();
            char[] r = s.ToCharArray();
            for (int i = 0; i < r.Length; i++)
                if (!(r[i] >= '0' && r[i] <= '9' || r[i] >= 'A' && r[i] <= 'Z' || sepa && r[i] >= 'a' && r[i] <= 'z'
                    || (sepa ? " /-?:().,'+" : " .,&-/+*$%").IndexOf(r[i]) >= 0))
                    r[i] = ' ';
            return new string(r);
        }

        static string feld(string s, int n)
        {
            // Pads or cuts to exactly n characters, as the fixed-width records need; s must not be
            // null.
            return s.PadRight(n).Substring(0, n);
        }

        static string kurz(string s, int n)
        {
            // Only shortens, for SEPA maximum lengths such as 70 for names and 140 for the
            // purpose.
            return s.Length > n ? s.Substring(0, n) : s;
        }

        static string betrag(long cent)
        {
            // Invariant culture gives a point as decimal separator, e.g. 123450 cents become
            // 1234.50 for the XML amounts.
            return (cent / 100m).ToString("0.00", CultureInfo.InvariantCulture);
        }

        static string euro(long cent)
        {
            // German grouping for the printed lists, e.g. 123450 cents become 1.234,50.
            return (cent / 100m).ToString("#,##0.00", CultureInfo.GetCultureInfo("de-DE"));
        }

        static string zeile(string empf, string konto, string blz, string betrag, string verwendung)
        {
            // Columns of 28, 22 and 11 characters, then a right-aligned 12-wide amount; the
            // purpose is appended in full.
            return feld(empf ?? "", 28) + " " + feld(konto ?? "", 22) + " " + feld(blz ?? "", 11) + " "
                + (betrag ?? "").PadLeft(12) + "  " + verwendung + "\r\n";
        }
    }
}
