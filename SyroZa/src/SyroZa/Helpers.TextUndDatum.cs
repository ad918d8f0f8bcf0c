/*
 * Provides static helpers for fixed-width text, character-class tests, dd.mm.yyyy and MM/YYYY
 * dates, an eight-digit check-digit test and amounts written with two implied decimals. The
 * methods keep no state between calls and can be called in any order. The validators build on
 * IsNumber, IsCharacter and IsSchaltjahr. CalcNumberOfDays and CalcNumberOfMonths parse only after
 * CheckDate accepts both inputs, and PlaceComma formats the cent string that
 * ConvertToCommafreeString produces. Case folding in IsCharacter and GetKeyNumber, and number
 * parsing and printing in ConvertToCommafreeString, follow the current culture.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SyroZa
{
    public partial class Helpers
    {
        private static readonly int buffer_size = 100;

        /// <summary>
        /// Assigns three literal string pairs to the ref parameters one after another. Each
        /// assignment replaces the one before, so the caller ends up with only the third pair.
        /// </summary>
        public static void makeOfflineKeyPair2(ref string publicKey, ref string staticKey)
        {
            publicKey = "MIIClDCCAf2gAwIBAgIJALgXhtWcBn2jMA0GCSqGSIb3DQEBBQUAMGIxCzAJBgNVBAYTAkRFMQwwCgYDVQQIDANOUlcxDTALBgNVBAcMBEJvbm4xEjAQBgNVBAoMCW1pa3JvbG9idTEVMBMGA1UECwwMc29mdHdhcmUgZGV2MQswCQYDVQQDDAJMSzAgFw0xMjExMTgwMDM4NTdaGA80NzUwMTAxNjAwMzg1N1owYjELMAkGA1UEBhMCREUxDDAKBgNVBAgMA05SVzENMAsGA1UEBwwEQm9ubjESMBAGA1UECgwJbWlrcm9sb2J1MRUwEwYDVQQLDAxzb2Z0d2FyZSBkZXYxCzAJBgNVBAMMAkxLMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDO36fPdVTeF/hsoCPG4Wkd76cW8LA2dEwjw/UiOww903aUURfmmX4G03Cr44xspS6T7xm0IMXDzgs9BcEbl8P0j3NA3P5F3BA/S3B/nv7reUqhfHV2cbEA5UfmCfndTF0aU9QtugYkxdBLF6xAS/+w66b+qkfACKFTnHfv0yXk0QIDAQABo1AwTjAdBgNVHQ4EFgQUQYvH/xcnfWQylGhDs1VDUm15WDYwHwYDVR0jBBgwFoAUQYvH/xcnfWQylGhDs1VDUm15WDYwDAYDVR0TBAUwAwEB/zANBgkqhkiG9w0BAQUFAAOBgQClHFc65rj1CPNFPGI8uvh8Rm+YjgtN0UwSj36kxN/YrRNCxTbPdCl5/wuEY8TIoyTme+2pAEOgO+w384wQ6xsr/R0em3ktm2qHslpWyct9wn0T0nwrkN3ep8fgJVj6gwW4acblDOPRN+rlFYCg0OHUOAAcPiAyvv/nL2l2OYsI4A==";
            staticKey = "<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER_1</RSAKeyValue>";
            publicKey = "MIICfTCCAeagAwIBAgIJAIYhgDpEL1ROMA0GCSqGSIb3DQEBBQUAMDQxFDASBgNVBAoTC2NlcnQtaG9sZGVyMQwwCgYDVQQLEwNkZXYxDjAMBgNVBAMTBUx1a2FzMB4XDTEwMDQyNTE5MDkyOVoXDTEzMDQyOTE5MDkyOVowNDEUMBIGA1UEChMLY2VydC1ob2xkZXIxDDAKBgNVBAsTA2RldjEOMAwGA1UEAxMFTHVrYXMwgZ8wDQYJKoZIhvcNAQEBBQADgY0AMIGJAoGBAK7LQFMdu7Eqhb5KMkk+XuXiYCiKG568tgZmuxIv6XJmgZjzzFuvBkVJppnSnaiOE9TrA2T2fYXd9N9bd2fSp6OX1yu+QZuGGA5WETHmHUoCO5I+yRB7TXLwgKygkUfl+zpUPABefD7OYplK2fGPmDjibzKfIlKSm/tJmaiZnrQFAgMBAAGjgZYwgZMwHQYDVR0OBBYEFAHGds3FZyKXpkRCfxHNQpJnrnsFMGQGA1UdIwRdMFuAFAHGds3FZyKXpkRCfxHNQpJnrnsFoTikNjA0MRQwEgYDVQQKEwtjZXJ0LWhvbGRlcjEMMAoGA1UECxMDZGV2MQ4wDAYDVQQDEwVMdWthc4IJAIYhgDpEL1ROMAwGA1UdEwQFMAMBAf8wDQYJKoZIhvcNAQEFBQADgYEABnH6XlowpijFe5EG5HIemYKHL2gtJEEuxyU3fRhrwVWjHfNNAZgMWAnhPfLylKuYt5zg2CENQmEHqwx6MiEtutGAj2/wg32n0Naafjha1Z2nZ30/kTFaR4BqU/trbQV6yBwjXJVNiFOUorMeJsZKo7GC0G3PUHJXl01QwlJDI7c=";
            staticKey = "<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER_2</RSAKeyValue>";
            publicKey = "MIIERTCCAvmgAwIBAgIEPA7bXjBBBgkqhkiG9w0BAQowNKAPMA0GCWCGSAFlAwQCAQUAoRwwGgYJKoZIhvcNAQEIMA0GCWCGSAFlAwQCAQUAogMCASAwRTELMAkGA1UEBhMCREUxDzANBgNVBAoTBkVsc3RlcjELMAkGA1UECxMCQ0ExGDAWBgNVBAMTD0Vsc3RlclNvZnRPcmdDQTAeFw0xNzA2MzAxNjA4MzNaFw0yMDA2MzAxNjA4MzNaMCsxFDASBgNVBAUTCzEwMTc0MjU1MThBMRMwEQYDVQQDEwoxMDE3NDI1NTE4MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAvx/uBBvlEgWkFk/xxRjjTGqWaSBP262iZiDPZ1BqNxIH+fdvgdv6wE0nGQEltYxsudRtCOepvbLilHZ6n141TsA9s1twLLMHcQLqPpMAbrTLA4BsBskWwp9QeNaETXs2IBDyWOPiKWQGlugT23hVH0+QiZEotLTVynfF1z9h5SCTkK2/fyMKvMl/nsGbYjiLzaul4Xg3YwELJVDtW5bvoqQCojbx+vCgf0hpQwZ74L2jYF8GiVI2CpTcda2r3wgKecksDr/Ii4NQqcpNnj1icsAhyhiB7UzpFdKMhAJ1HAqUwDCnwxM2rOi1hJHheMXbYHm2mzDxlpAUySaImU1NTQIDAQABo4HuMIHrMA4GA1UdDwEB/wQEAwIHgDAMBgNVHRMBAf8EAjAAMDkGA1UdHwQyMDAwLqAsoCqGKGh0dHA6Ly9jcmwuZWxzdGVyLmRlL0Vsc3RlclNvZnRPcmdDQS5jcmwwHQYDVR0OBBYEFG7FgfLSiTq4WUccEkBC7oNi8gJaMHEGA1UdIwRqMGiAFNMY12UqIMVRIbwbiU8rSNK7Dpi3oUqkSDBGMQswCQYDVQQGEwJERTEPMA0GA1UEChMGRWxzdGVyMQ8wDQYDVQQLEwZSb290Q0ExFTATBgNVBAMTDEVsc3RlclJvb3RDQYIEO5rLWDBBBgkqhkiG9w0BAQowNKAPMA0GCWCGSAFlAwQCAQUAoRwwGgYJKoZIhvcNAQEIMA0GCWCGSAFlAwQCAQUAogMCASADggEBAB/5kVke/Uo6gCJnWRnH4iWOLpAVknBRmh4UmlBHYsdna/37W/vf0JFkkTgH9ewAUxd5UVyAEzfeUQuTgMh5wRC610HAAk0eIeMJ756yc/2GyHc7pW7oHC4IxBROF9anBtajDGR9p7CTecSg+aH/fNrLWleKXpXqQBnB4pEWxvWO9xcyJqw648RJcLrhC0GYf444ugs9H11vDaZx5KvoNB2icY6rkuWnNpjVwXw1K+y6o05lrtayc6mmXFn1gYN3pjQzOoIOx8nozrPuYkIKEBxXPE2KD9O3Ijm3S5sewVnJwjOKtnTkX5ktVqqATxR5dlk8JvVejeasDb3d2D6o51s=";
            staticKey = "<RSAKeyValue>PRIVATE_KEY_PLACEHOLDER_3</RSAKeyValue>";
        }

        #region Helpers
        public static bool RemoveHeader(ref string datenlieferant, ref string transportkey, ref string datenteil)
        {
            int n = 0;
            // Keeps the last index of the start that all three strings share; the scan ends at the
            // first position where they differ.
            for (int i = 0; i < Math.Min(datenlieferant.Length, Math.Min(transportkey.Length, datenteil.Length)); i++)
            {
                if (datenlieferant[i] == transportkey[i] && transportkey[i] == datenteil[i])
                {
                    n = i;
                }
                else break;
            }

            // The prefix is cut only when at least the first two characters match in all three
            // strings. A match at index 0 alone leaves n at 0, so nothing is removed and false is
            // returned.
            if (n > 0)
            {
                // n is the index of the last shared character, so the cut length is n+1. For
                // example, "ABC1", "ABD2" and "ABE3" give n=1 and become "C1", "D2" and "E3".
                // Three identical strings become three empty strings.
                n++;
                datenlieferant = datenlieferant.Substring(n);
                transportkey = transportkey.Substring(n);
                datenteil = datenteil.Substring(n);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps at most the first length characters. A negative length makes Substring throw.
        /// </summary>
        public static string ShortStringLeft(string s, int length)
        {
            if (s.Length <= length)
            {
                return s;
            }
            else
            {
                return s.Substring(0, length);
            }
        }

        /// <summary>
        /// Fits s to exactly length characters. A longer string keeps its rightmost characters, so
        /// "123456" with length 4 gives "3456". A shorter one is padded with leading zeros, so "42"
        /// with length 5 gives "00042".
        /// </summary>
        public static string TrimStringRight(string s, int length)
        {
            StringBuilder sb = new StringBuilder(s);
            if (sb.Length > length)
            {
                sb.Remove(0, sb.Length - length);
            }
            else
            {
                // An empty input returns length zeros, which is the same result the general
                // padding path would produce.
                if (s == "")
                {
                    string back = "";
                    for (int i = 0; i < length; i++)
                    {
                        back += "0";
                    }
                    return back;
                }
                // diff is the number of missing characters, the negated difference of the lengths.
                int diff = sb.Length - length;
                diff *= -1;
                string work = sb.ToString();
                sb = new StringBuilder("");
                for (int i = 0; i < diff; i++)
                {
                    sb.Append("0");
                }
                sb.Append(work);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Macht einen numerischen string aus eine gegebenen
        /// </summary>
        /// <param name="sb">Wörtlicher String</param>
        /// <returns>Numerischer String</returns>
        public static string MakeNumeric(string sb)
        {
            // Keeps only the ASCII digits and drops everything else, so "12.345,6" becomes
            // "123456" and a string without digits becomes "".
            StringBuilder work = new StringBuilder(sb);
            StringBuilder back = new StringBuilder("");
            for (int i = 0; i < work.Length; i++)
            {
                if (Helpers.IsNumber(work[i]))
                {
                    back.Append(work[i]);
                }
            }
            return back.ToString();
        }

        /// <summary>
        /// The mirror of TrimStringRight. A longer string keeps its first length characters, and a
        /// shorter one is padded on the right with spaces, so "ab" with length 4 gives "ab  ".
        /// </summary>
        public static string TrimStringLeft(string s, int length)
        {
            StringBuilder sb = new StringBuilder(s);
            if (sb.Length > length)
            {
                sb.Remove(length, (sb.Length - length));
            }
            else
            {
                int diff = sb.Length - length;
                diff *= -1;
                for (int i = 0; i < diff; i++)
                {
                    sb.Append(" ");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cuts like TrimStringRight, keeping the rightmost characters. Padding appends two spaces
        /// per missing character, so "ab" with length 4 gives six characters: four spaces followed
        /// by "ab".
        /// </summary>
        public static string AlignRight(string s, int length)
        {
            StringBuilder sb = new StringBuilder(s);
            if (sb.Length > length)
            {
                sb.Remove(0, (sb.Length - length));
            }
            else
            {
                if (s == "")
                {
                    string back = "";
                    for (int i = 0; i < length; i++)
                    {
                        back += "  ";
                    }
                    return back;
                }
                int diff = sb.Length - length;
                diff *= -1;
                string work = sb.ToString();
                sb = new StringBuilder("");
                for (int i = 0; i < diff; i++)
                {
                    sb.Append("  ");
                }
                sb.Append(work);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns a ten-character day-month-year date into the digits yyyymmdd, for example
        /// "24.12.2023" into "20231224", and returns "fehler" otherwise.
        /// </summary>
        public static string dateToYearFirst(string dt)
        {
            string day;
            string month;
            string year;
            if (dt.Length != 10)
            {
                return "fehler";
            }
            day = dt.Substring(0, 2);
            // Separators are stripped before slicing, so the fixed offsets 0, 2 and 4 address day,
            // month and year. At least eight characters must remain, or Substring throws.
            dt = dt.Replace(".", "");
            dt = dt.Replace(",", "");
            dt = dt.Replace("-", "");
            day = dt.Substring(0, 2);
            month = dt.Substring(2, 2);
            year = dt.Substring(4, 4);
            // A field of all zeros or all blanks is rejected, for example "00.05.2020" or a date
            // with a blank year.
            if (year == "0000" || month == "00" || day == "00" || year == "    " || month == "  " || day == "  ")
            {
                return "fehler";
            }
            return (year + month + day);
        }
        /// <summary>
        /// Uberprueft ein Datum auf Gültigkeit 
        /// </summary>
        /// <param name="s">Das zu überprüfende Datum</param>
        /// <returns>True. wenn das Datum gueltig ist, sonst false</returns>
        public static bool CheckDate(string s)
        {
            // Accepts only the exact shape dd.mm.yyyy with ASCII digits, a year from 1001 to 2999,
            // a month from 1 to 12 and a day that exists in that month.
            if (s.Length != 10)
            {
                return false;
            }
            if (s[2] != '.' || s[5] != '.')
            {
                return false;
            }
            if (!IsNumber(s[0]) || !IsNumber(s[1]) || !IsNumber(s[3]) || !IsNumber(s[4]) || !IsNumber(s[6]) || !IsNumber(s[7]) || !IsNumber(s[8]) || !IsNumber(s[9]))
            {
                return false;
            }
            // These range checks run only after every position has been confirmed as a digit, so
            // int.Parse cannot fail here.
            if (int.Parse(s.Substring(6, 4)) <= 1000 || int.Parse(s.Substring(6, 4)) >= 3000 || int.Parse(s.Substring(3, 2)) > 12 || int.Parse(s.Substring(3, 2)) == 0)
            {
                return false;
            }
            // In leap years February allows days 1 to 29 (below 30). Otherwise it allows 1 to 28,
            // so "29.02.2024" is valid and "29.02.2023" is not.
            if (IsSchaltjahr(int.Parse(s.Substring(6, 4))))
            {
                if (s.Substring(0, 2) != "00" && int.Parse(s.Substring(0, 2)) < 30 && s.Substring(3, 2) == "02")
                {
                    return true;
                }
                else if (s.Substring(0, 2) != "00" && int.Parse(s.Substring(0, 2)) < 32 &&
                    (s.Substring(3, 2) == "01" || s.Substring(3, 2) == "03" || s.Substring(3, 2) == "05" || s.Substring(3, 2) == "07" || s.Substring(3, 2) == "08" || s.Substring(3, 2) == "10" || s.Substring(3, 2) == "12"))
                {
                    return true;
                }
                else if (s.Substring(0, 2) != "00" && int.Parse(s.Substring(0, 2)) < 31 &&
                    (s.Substring(3, 2) == "04" || s.Substring(3, 2) == "06" || s.Substring(3, 2) == "09" || s.Substring(3, 2) == "11"))
                {
                    return true;
                }
                else if (s.Substring(0, 2) == "00")
                // fehlender Tag
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // This branch repeats the leap-year branch, but with the February limit lowered to
                // below 29.
                if (s.Substring(0, 2) != "00" && int.Parse(s.Substring(0, 2)) < 29 && s.Substring(3, 2) == "02")
                {
                    return true;
                }
                else if (s.Substring(0, 2) != "00" && int.Parse(s.Substring(0, 2)) < 32 &&
                    (s.Substring(3, 2) == "01" || s.Substring(3, 2) == "03" || s.Substring(3, 2) == "05" || s.Substring(3, 2) == "07" || s.Substring(3, 2) == "08" || s.Substring(3, 2) == "10" || s.Substring(3, 2) == "12"))
                {
                    return true;
                }
                else if (s.Substring(0, 2) != "00" && int.Parse(s.Substring(0, 2)) < 31 &&
                    (s.Substring(3, 2) == "04" || s.Substring(3, 2) == "06" || s.Substring(3, 2) == "09" || s.Substring(3, 2) == "11"))
                {
                    return true;
                }
                else if (s.Substring(0, 2) == "00")
                // fehlender Tag
                {
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Ueberprueft ob der uebergebene char ein Ziffer ist
        /// </summary>
        /// <param name="s">Zu ueberpruefendes Char</param>
        public static bool IsNumber(char s)
        {
            // Only the ASCII digits '0' to '9' count, unlike char.IsDigit, which also accepts
            // digits from other scripts.
            if (s == '0' || s == '1' || s == '2' || s == '3' || s == '4' || s == '5' || s == '6' || s == '7' || s == '8' || s == '9')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Wandelt uebergebenen char in numerischen Wert (1= A, 2 = B, ...)
        /// </summary>
        /// <param name="s">Gegebener char</param>
        /// <returns>Numerischen Wert zurück</returns>
        public static int GetKeyNumber(char s)
        {
            // Lowercases the character and subtracts 96, the code of 'a' minus one, so 'a' and 'A'
            // give 1 and 'z' gives 26. Non-letters are not rejected: '0' gives -48.
            return (Convert.ToInt32(s.ToString().ToLower()[0]) - 96);
        }
        /// <summary>
        /// Ueberprueft ob ein Char ein Buchstabe ist
        /// </summary>
        /// <param name="s">Gegebener char</param>
        /// <returns>true, falls er ein Buchstabe ist, sonst false</returns>
        public static bool IsCharacter(char s)
        {
            // Lowercasing first lets one list of lowercase letters cover both cases. The list is a
            // to z, ß, the umlauts ä, ö and ü, and grave, acute and circumflex forms of a, e, i, o
            // and u. Letters such as 'ç' or 'ñ' return false.
            s = s.ToString().ToLower()[0];
            if (s == 'a' || s == 'b' || s == 'c' || s == 'd' || s == 'e' || s == 'f' || s == 'g' || s == 'h' || s == 'i' || s == 'j' || s == 'k' || s == 'l' || s == 'm' || s == 'n' || s == 'o' || s == 'p' || s == 'q' || s == 'r' || s == 's' || s == 't' || s == 'u' || s == 'v' || s == 'w' || s == 'x' || s == 'y' || s == 'z' || s == 'ß' || s == 'ä' || s == 'ö' || s == 'ü' || s == 'è' || s == 'é' || s == 'ê' || s == 'à' || s == 'á' || s == 'â' || s == 'ì' || s == 'í' || s == 'î' || s == 'ò' || s == 'ó' || s == 'ô' || s == 'ù' || s == 'ú' || s == 'û')
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Ueberprueft ob ein Jahr ein Schaltjahr ist
        /// </summary>
        /// <param name="iYear">Gegebenes Jahr</param>
        /// <returns>true wenn es ein Schaltjahr ist, sonst false</returns>
        public static bool IsSchaltjahr(int iYear)
        {
            // Vorgabe: nur nach Jahreszahl
            if ((iYear % 4) == 0)
            {
                // This is the Gregorian rule. A year divisible by 4 is a leap year unless it is
                // divisible by 100 and not by 400, so 2024 and 2000 are leap years and 1900 is
                // not.
                if ((iYear % 100) == 0)
                {
                    if ((iYear % 400) == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "-" only when the first character is '-'. An empty string, a leading '+' or any
        /// other first character gives "+".
        /// </summary>
        public static string Sign(string s)
        {
            if (s != "")
            {
                if (s[0] == '+')
                {
                    return "+";
                }
                else if (s[0] == '-')
                {
                    return "-";
                }
                return "+";
            }
            else
            {
                return "+";
            }
        }

        public static string Sign(long l)
        {
            // Zero counts as positive and gives "+".
            if (l >= 0)
            {
                return "+";
            }
            return "-";
        }

        /// <summary>
        /// Formats the millisecond part of the current local time, 0 to 999, as exactly three
        /// digits: 7 becomes "007" and 45 becomes "045".
        /// </summary>
        public static string GetMillisecs()
        {
            int i = DateTime.Now.Millisecond;
            string x = i.ToString();
            if (x.Length == 1)
            {
                return ("00" + x);
            }
            else if (x.Length == 2)
            {
                return ("0" + x);
            }
            else if (x.Length == 3)
            {
                return x;
            }
            return "000";
        }
        /// <summary>
        /// Gibt zurueck ob der String aus den Zeichen '0'-'9' besteht.
        /// </summary>
        public static bool IsNumeric(string s)
        {
            // An empty string passes because the loop never runs. The same holds for
            // IsAlphanumeric, IsAlpha and both HasAllowedChars variants.
            foreach (Char c in s)
            {
                if (!IsNumber(c))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsAlphanumeric(string s)
        {
            foreach (Char c in s)
            {
                // Accepts digits, the letters IsCharacter knows and the plain space. Any other
                // whitespace, such as a tab, fails.
                if (!IsNumber(c) && !IsCharacter(c) && c != ' ')
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsAlpha(string s)
        {
            foreach (Char c in s)
            {
                if (!IsCharacter(c) && c != ' ')
                {
                    return false;
                }
            }
            return true;
        }

        public static bool HasAllowedChars(string s)
        {
            foreach (Char c in s)
            {
                // Name-style text: letters, digits, space, hyphen, apostrophe and period.
                if (!IsCharacter(c) && c != '-' && c != ' ' && c != '\'' && c != '.' && !IsNumber(c))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool HasAllowedCharsDLSAlphaNumeric(string s)
        {
            foreach (char c in s)
            {
                // Extends the HasAllowedChars set with plus, slash, backslash, comma, at sign and
                // question mark.
                if (!IsCharacter(c) && c != '-' && c != '+' && c != ' ' && c != '\'' && c != '/' && c != '\\' && c != '.' && c != ',' && c != '@' && c != '?' && !IsNumber(c))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Gibt die Anzahl von Tagen zwischen den gegebenen Daten zurueck
        /// </summary>
        /// <param name="von">Das erste Datum</param>
        /// <param name="bis">Das zweite Datum</param>
        public static int CalcNumberOfDays(string von, string bis)
        {
            // Counts every month as 30 days and adds the end day without subtracting the start
            // day. For example, "15.01.2020" to "10.03.2020" gives 2*30+10 = 70. An end date
            // before the start date can give a negative count, and an invalid input gives -1.
            if (CheckDate(von) && CheckDate(bis))
            {
                DateTime fromDate = new DateTime(int.Parse(von.Substring(6)), int.Parse(von.Substring(3, 2)), int.Parse(von.Substring(0, 2)));
                DateTime toDate = new DateTime(int.Parse(bis.Substring(6)), int.Parse(bis.Substring(3, 2)), int.Parse(bis.Substring(0, 2)));
                return (((toDate.Year - fromDate.Year) * 12 + toDate.Month - fromDate.Month) * 30) + toDate.Day;
            }
            return -1;
        }
        /// <summary>
        /// Berechnet die Anzahl von Monaten zwischen den beiden Daten
        /// </summary>
        /// <param name="von">Erstes Datum</param>
        /// <param name="bis">Zweites Datum</param>
        /// <returns>Rückgabe der Anzahl von Monaten, -1 wenn ein ungültiges Datum uebergeben worden ist</returns>
        public static int CalcNumberOfMonths(string von, string bis)
        {
            // The year and month fields are combined, so the result counts calendar months; -1
            // marks an invalid date.
            if (CheckDate(von) && CheckDate(bis))
            {
                DateTime fromDate = new DateTime(int.Parse(von.Substring(6)), int.Parse(von.Substring(3, 2)), int.Parse(von.Substring(0, 2)));
                DateTime toDate = new DateTime(int.Parse(bis.Substring(6)), int.Parse(bis.Substring(3, 2)), int.Parse(bis.Substring(0, 2)));
                // Days are ignored, so "31.01.2020" to "01.02.2020" gives 1, while "01.02.2020" to
                // "28.02.2020" gives 0.
                return ((toDate.Year - fromDate.Year) * 12 + toDate.Month - fromDate.Month);
            }
            return -1;
        }

        public static int GetLastOfMonth(int Month)
        {
            // The fixed year 2005 is not a leap year, so February gives 28 with this overload.
            return (GetLastOfMonth(Month, 2005));
        }

        public static int GetLastOfMonth(int Month, int Year)
        {
            int res = 0;
            // Any month outside 1 to 12, including 0 and negatives, falls to the default and gives
            // 31.
            switch (Month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    {
                        res = 31;
                        break;
                    }
                case 4:
                case 6:
                case 9:
                case 11:
                    {
                        res = 30;
                        break;
                    }
                case 2:
                    {
                        // February follows the framework's DateTime.IsLeapYear rule. Unlike
                        // IsSchaltjahr, that call throws for years outside 1 to 9999.
                        if (DateTime.IsLeapYear(Year))
                        {
                            res = 29;
                        }
                        else
                        {
                            res = 28;
                        }
                        break;
                    }
                default:
                    {
                        res = 31;
                        break;
                    }
            }
            return res;
        }

        public static int GetQuersumme(int i)
        {
            // Adds the decimal digits, so 18 gives 9. A negative argument makes int.Parse fail on
            // the '-' character. In CheckBetriebsnummer the argument is never negative and never
            // above 18.
            string work = i.ToString();
            int n = work.Length;
            int back = 0;
            for (int j = 0; j < n; j++)
            {
                back += int.Parse(work[j].ToString());
            }
            return back;
        }

        public static bool CheckBetriebsnummer(string s)
        {
            if (s.Length != 8)
            {
                return false;
            }
            if (!IsNumeric(s))
            {
                return false;
            }
            // Together with the check below, this rejects the prefixes 000 and 100 to 109. A
            // leading '0' followed by 01 to 99 passes straight through, and any other first digit
            // passes when the first three digits are 110 or more.
            if (s[0] != '0' || int.Parse(s.Substring(1, 2)) < 1 || int.Parse(s.Substring(1, 2)) > 99)
            {
                if (int.Parse(s.Substring(0, 3)) < 110)
                {
                    return false;
                }
            }
            // der letzte char ist die Prüfsumme
            int[] vi = new int[7];
            int isum = 0;
            int pri;
            for (int i = 0; i < 7; i++)
            {
                vi[i] = int.Parse(s[i].ToString());
            }

            // The digits at positions 1, 3 and 5 are doubled before their digit sums are taken, so
            // a doubled 7 (14) adds 5.
            vi[1] *= 2;
            vi[3] *= 2;
            vi[5] *= 2;

            isum += GetQuersumme(vi[0]);
            isum += GetQuersumme(vi[1]);
            isum += GetQuersumme(vi[2]);
            isum += GetQuersumme(vi[3]);
            isum += GetQuersumme(vi[4]);
            isum += GetQuersumme(vi[5]);
            isum += GetQuersumme(vi[6]);

            // Either the sum modulo 10 or that value plus 5 (wrapping past 9) is accepted as the
            // eighth digit. For "0123456x" the values are 0,2,2,6,4,10,6, their digit sums total
            // 21, and so x may be 1 or 6.
            pri = isum % 10;
            int alt;
            alt = pri + 5;
            if (alt > 9)
            {
                alt = alt - 10;
            }
            if (s[7].ToString() == pri.ToString() || s[7].ToString() == alt.ToString())
            {
                return true;
            }
            return false;
        }

        public static int CalculateAge(DateTime born)
        {
            // Measures against the current local time.
            return CalculateAge(born, DateTime.Now);
        }

        public static int CalculateAge(DateTime born, DateTime today)
        {
            TimeSpan ts = today - born;

            // Starts from the difference of the calendar years and subtracts one if the birthday
            // has not yet come around this year. A birth date after today gives a negative age.
            int years = today.Year - born.Year;

            // Both month and day pairs are placed in the leap year 2000 so that they compare
            // within one year. The leap year also lets a 29 February birthday build a valid
            // DateTime, and it counts as not yet reached on 28 February.
            DateTime bornDay = new DateTime(2000, born.Month, born.Day);
            DateTime thisDay = new DateTime(2000, today.Month, today.Day);

            if (bornDay > thisDay)
            {
                years -= 1;
            }

            return years;
        }

        public static string Link(string url, string name)
        {
            // Builds an HTML anchor with a fixed inline colour, font and size. url and name are
            // inserted exactly as given.
            return "<a href=\"" + url + "\" style=\"color:#0505C0;font-family:Verdana;font-size:12pt;\">" + name + "</a>";
        }

        public static string GetDescription(string text, object key, char separator1, char separator2)
        {
            // Looks up a value in text of the form "1;Eins|2;Zwei". With key 2 the entries are
            // split on '|', the part before the first ';' of each entry is compared with
            // key.ToString(), and "Zwei" is returned. The result is "" when no entry matches.
            string[] arr = text.Split(separator1);
            int n = arr.Length;
            for (int i = 0; i < n; ++i)
            {
                // Every entry checked before a match must contain separator2. Otherwise IndexOf
                // returns -1 and Substring throws.
                if (arr[i].Substring(0, arr[i].IndexOf(separator2)) == key.ToString())
                {
                    return (arr[i].Substring(arr[i].IndexOf(separator2) + 1));
                }
            }
            return "";
        }

        public static string GetDescription(string text, object key)
        {
            return GetDescription(text, key, '|', ';');
        }

        public static bool ErlaubteBeitragsgruppe(string s)
        {
            // An empty string is allowed. Otherwise one leading sign is dropped and all commas are
            // removed, so "+12,5" passes as "125". A lone sign leaves "", which IsNumeric accepts.
            string work = s;
            if (work.Length > 0)
            {
                if (work[0] == '-' || work[0] == '+')
                {
                    work = work.Substring(1);
                }
                if (work.Contains(","))
                {
                    work = work.Replace(",", "");
                }
                if (!IsNumeric(work))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Compares two dates written as MM/YYYY by year first and then by month. For example,
        /// "03/2021" against "11/2020" gives 1. The month is only checked for digits, not for the
        /// range 1 to 12.
        /// </summary>
        public static int GetNewerDate(string date1, string date2)
        {//Modus: 0 date1 ist gleich date2, 1 date1 ist neuer, 2 date2 ist neuer, -1 fehler
            if (date1.Length != 7 || date2.Length != 7)
            {
                return (-1);
            }
            if (date1[2] != '/' || date2[2] != '/')
            {
                return (-1);
            }

            if (!IsNumeric(date1.Substring(0, 2)) || !IsNumeric(date2.Substring(0, 2)) || !IsNumeric(date1.Substring(3)) || !IsNumeric(date2.Substring(3)))
            {
                return (-1);
            }
            int date1Year = int.Parse(date1.Substring(3));
            int date2Year = int.Parse(date2.Substring(3));
            int date1Month = int.Parse(date1.Substring(0, 2));
            int date2Month = int.Parse(date2.Substring(0, 2));

            if (date1Year > date2Year)
            {
                return (1);
            }
            if (date2Year > date1Year)
            {
                return (2);
            }
            if (date1Year == date2Year)
            {
                if (date1Month > date2Month)
                {
                    return (1);
                }
                if (date2Month > date1Month)
                {
                    return (2);
                }
                if (date1Month == date2Month)
                {
                    return (0);
                }
            }

            return (-1);
        }

        public static string ConvertToCommafreeString(string s)
        {
            double d = 0;
            if (s == "")
            {
                s = "0";
            }
            try
            {
                // double.Parse uses the current culture, so in a German culture "12,345" reads as
                // 12.345. Unparsable text leaves d at 0 and gives "0".
                d = double.Parse(s);
            }
            catch (Exception)
            {
            }
            // Scales to hundredths through decimal. A value beyond the decimal range throws
            // OverflowException here.
            d = (double)((decimal)d * 100);

            // The printed form is cut at its decimal separator, whether '.' or ','. This truncates
            // toward zero, so 12.345 becomes 1234.5 and then "1234".
            string ds = d.ToString();
            if (ds.Contains("."))
            {
                ds = ds.Substring(0, ds.IndexOf('.'));
            }
            if (ds.Contains(","))
            {
                ds = ds.Substring(0, ds.IndexOf(','));
            }
            return ds;
        }

        public static string PlaceComma(string s)
        {
            // Works on the hundredths string: "5" becomes "500" and then "5,00", and in a German
            // culture "0,05" becomes "5" and then "0,05".
            string s_ = ConvertToCommafreeString(s);

            if (s_.Length == 0)
            {
                return "0,00";
            }
            if (s_.Length == 1)
            {
                return "0,0" + s_;
            }
            if (s_.Length == 2)
            {
                return "0," + s_;
            }
            return (s_.Insert(s_.Length - 2, ","));
        }

        public static string Replace(string ToReplace, string ReplaceWhere, string ReplaceWithWhat)
        {
            string back = "";
            // An empty replacement, or one made only of '=' and spaces, inserts "(nicht
            // angegeben)" in place of each occurrence. An empty ReplaceWhere makes string.Replace
            // throw.
            if (ReplaceWithWhat == "" || ReplaceWithWhat == "=" || ReplaceWithWhat == " = " || ReplaceWithWhat.Replace("=", "").Replace(" ", "").Length == 0)
            {
                back = ToReplace;
                back = back.Replace(ReplaceWhere, "(nicht angegeben)");
            }
            else
            {
                back = ToReplace;
                back = back.Replace(ReplaceWhere, ReplaceWithWhat);
            }
            return back;
        }

        public static bool IsEmpty(string s)
        {
            // These literal forms count as empty without parsing. The int.Parse path below also
            // catches "000", "-0" and " 0 ".
            if (s == "0" || s == "" || s == "0,00" || s == "0,0")
            {
                return true;
            }
            try
            {
                // Any parse failure, including on null, is swallowed and leads to false. So "0.0"
                // and "0,000" are not empty.
                if (int.Parse(s) == 0)
                {
                    return true;
                }
            }
            catch { }
            return false;
        }


        #endregion
    }
}
