/*
 * Checks, before an SV or ELSTER transmission, whether the program may send. It reads the
 * registration number from the Renverio object and builds a semicolon-separated record of
 * timestamp, build date, registration, machine, user, program year, employer, tax office and
 * adviser fields. It encrypts that record with Helpers.encryptWithSessionKey and requests a server
 * page with the result as the sid parameter. Only the exact reply "OK." yields true. Every other
 * outcome returns false with a German message in meldung, worded according to the Typ.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Net;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security;

namespace SyroZa
{
    public class SvNet
    {
        /// <summary>
        /// Selects which message texts are returned on failure; updatePruefung rejects any integer
        /// cast to Typ outside the explicit values 1 to 4.
        /// </summary>
        public enum Typ
        {
            SvMeldung = 1,
            Beitragsnachweis = 2,
            LstaElster = 3,
            LstbElster = 4
        }

        /// <summary>
        /// Maps null to an empty string, so every optional field still yields an empty slot
        /// followed by its separator and later fields keep their positions.
        /// </summary>
        private static string S(string s)
        {
            if (s == null)
            {
                return "";
            }
            return s;
        }
        /// <summary>
        /// On success meldung is null and the result is true. Every failure path fills meldung with
        /// a text for the user and returns false, so callers only need to show meldung when false
        /// comes back.
        /// </summary>
        public static Boolean updatePruefung(Renverio renverio, SvNet.Typ typ, out String meldung)
        {
            String computerName;
            string userDomainName;
            string userName;
            string zeitstempel;
            string compilationdate;
            string versionSv;
            string registriernummer;
            string sessionID;


            // Guards against out-of-range casts such as (SvNet.Typ)7, which would otherwise fall
            // through to the generic message texts further down.
            if (typ != SvNet.Typ.SvMeldung && typ != SvNet.Typ.Beitragsnachweis && typ != SvNet.Typ.LstaElster && typ != SvNet.Typ.LstbElster)
            {
                throw new Exception("SvNet.updatePruefung : Unzulässiger Parameter <info> angegeben.");
            }


            meldung = "";

            meldung = null;

            // A failing lookup is treated like an empty registration number, so the check stops
            // before any record is built or any request is made.
            try
            {
                registriernummer = renverio.GetRegistriernummer();
            }
            catch
            {
                registriernummer = "";
            }
            if (registriernummer.Trim() == "")
            {
                meldung = "Keine Registriernummer vorhanden. Bitte prüfen.";
                return false;
            }


            String ergebnis = "";
            bool fehler = false;
            try
            {
                try
                {
                    try
                    {
                        // Each system value is read in its own try, so one failure does not lose
                        // the others. The exception text takes the value's place, with ';'
                        // replaced by '?' so the record's field count stays unchanged.
                        computerName = SystemInformation.ComputerName;
                    }
                    catch (Exception ex)
                    {
                        computerName = ex.ToString().Replace(';', '?');
                    }

                    try
                    {
                        userDomainName = Environment.UserName;
                    }
                    catch (Exception ex)
                    {
                        userDomainName = ex.ToString().Replace(';', '?');
                    }

                    try
                    {
                        userName = SystemInformation.UserDomainName;
                    }
                    catch (Exception ex)
                    {
                        userName = ex.ToString().Replace(';', '?');
                    }

                    try
                    {
                        zeitstempel = System.DateTime.Now.ToString();
                    }
                    catch (Exception ex)
                    {
                        zeitstempel = ex.ToString().Replace(';', '?');
                    }
                    try
                    {
                        compilationdate = RenverioPap.Pap.compilationdate();
                    }
                    catch (Exception ex)
                    {
                        compilationdate = ex.ToString().Replace(';', '?');
                    }


                    // The record is positional: the empty slot after benutzername is fixed, and
                    // the person count and month of monate.letzter close this first part. A null
                    // monate.letzter or fst throws here and is caught below.
                    versionSv = zeitstempel + ";" + compilationdate + ";" + S(registriernummer) + ";" + S(renverio.fst.bnr) + ";" + S(renverio.fst.benutzername) + ";;"+S(typ.ToString())+";"
                      + S(computerName) + ";"
                      + S(userDomainName) + ";"
                      + S(userName) + ";"
                      + S(renverio.programmjahr.ToString()) + ";"// 10
                      + S(renverio.maName) + ";"
                      + renverio.monate.letzter.personen.Keys.Count.ToString() + ";"
                      + renverio.monate.letzter.ToString() + ";";
                    // When ma is missing, the else branch appends six empty fields, matching the
                    // six name and address fields written here.
                    if (renverio.fst.@ma != null) {
                        versionSv = versionSv
                     + S(renverio.fst.@ma.name1) + ";"
                     + S(renverio.fst.@ma.name2) + ";"
                     + S(renverio.fst.@ma.name3) + ";"
                     + S(renverio.fst.@ma.strasse) + ";"
                     + S(renverio.fst.@ma.plz) + ";"
                     + S(renverio.fst.@ma.ort) + ";";
                    }
                    else {
                        versionSv += ";;;;;;";
                    }

                    versionSv = versionSv
                     + S(renverio.fst.@stnr) + ";"
                     + S(renverio.fst.@fanr) + ";";
                    // Two empty fields stand in for the tax office name and postcode when fa is
                    // null, keeping the adviser fields at the same offsets.
                    if (renverio.fst.fa != null)
                    {
                        versionSv = versionSv + S(renverio.fst.fa.name1) + ";";
                        versionSv = versionSv + S(renverio.fst.fa.plz) + ";";
                    }
                    else
                    {
                        versionSv += ";;";
                    }

                    // Four empty fields replace the adviser's name, street, postcode and town when
                    // ber is null.
                    if (renverio.fst.ber != null)
                    {
                        versionSv = versionSv + S(renverio.fst.ber.name1) + ";";
                        versionSv = versionSv + S(renverio.fst.ber.strasse) + ";";
                        versionSv = versionSv + S(renverio.fst.ber.plz) + ";";
                        versionSv = versionSv + S(renverio.fst.ber.ort) + ";";
                    }
                    else
                    {
                        versionSv = versionSv + ";;;;";
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading Renverio data ends the check here, before the
                    // WebClient is created or anything is sent.
                    meldung = "Fehler bei Update-Prüfung: Keine Session-ID; " + ex.ToString();
                    return false;
                }

                var webClient = new WebClient();
                int r = 0;
                // Appends 0 to 4 spaces, chosen by the current tick count modulo 5; for example, a
                // tick count ending in 7 gives 7 % 5 = 2 spaces.
                while (r < System.DateTime.Now.Ticks % 5)
                {
                    versionSv += " "; //Fake-Anhaengsel. Damit sich das Ergebnis bei erneuter Uebertragung des selbigen Elster-Meldungsinhalts Aendert (crypto ist nicht deterministisch)
                    r++;
                }

                // A record longer than 10000 characters is never encrypted or sent and is treated
                // like a server refusal.
                if (versionSv.Length > 10000)
                {
                    fehler = true;
                }
                else
                {
                    // The encrypted text is appended directly after "sid=" in the request address
                    // without further encoding here.
                    sessionID = Helpers.encryptWithSessionKey(versionSv, "sessionkey");

                    bool istOK = true;
                    try
                    {
                        try
                        {
                            // If the first request throws, the same sid is requested from the
                            // second address; istOK turns false only when both requests throw.
                            ergebnis = webClient.DownloadString(Helpers.Adresse("Registrierserver", "http://203.0.113.10/elster.aspx?sid=") + sessionID);
                        }
                        catch
                        {
                            ergebnis = webClient.DownloadString(Helpers.Adresse("Registrierserver", "http://203.0.113.11/elster.aspx?sid=") + sessionID);
                        }

                    }
                    catch
                    {
                        istOK = false;
                    }

                    if (!istOK)
                    {
                        fehler = true; // Ein nicht erreichbarer Server gilt wie eine Ablehnung.
                    }
                    if (istOK)
                    {
                        // The comparison is exact and case-sensitive, so a reply of "OK" without
                        // the period, or with surrounding whitespace, counts as a refusal.
                        if (ergebnis != "OK.")
                        {
                            fehler = true;
                        }
                    }
                }
            }
            catch
            {
                // Reached only by exceptions that escape the inner handlers, for example from the
                // encryption or from creating the WebClient; the message names the connection
                // problem that fits the Typ.
                if (typ == SvNet.Typ.SvMeldung || typ == SvNet.Typ.Beitragsnachweis)
                {
                    meldung = "Die Internetseite von sv.net kann nicht aufgebaut werden.\n\nUrsache:\n1. Es besteht keine Verbindung. Prüfen Sie außerhalb des Programms den Zugang zu www.itsg.de\n\n2. Der 'Administrator' hat den Zugang zum Internet aus Programmen gesperrt. Im Netzwerk ist\n   das regelmäßig der Fall, bei Einzelplatzanwendungen häufig.\n\nDas Programm unternimmt einen zweiten Versuch.";
                }
                else if (typ == SvNet.Typ.LstaElster || typ == SvNet.Typ.LstbElster)
                {
                    meldung = "Meldung kann nicht versendet werden.\n\nUrsache:\n1. Es besteht keine Verbindung. Prüfen Sie außerhalb des Programms den Internetzugang.\n\n2. Der 'Administrator' hat den Zugang zum Internet aus Programmen gesperrt. Im Netzwerk ist\n   das regelmäßig der Fall, bei Einzelplatzanwendungen häufig.\n\nDas Programm unternimmt einen zweiten Versuch.";
                }
                else
                {
                    meldung = "Unbekannter Fehler bei Updateprüfung.";
                }
                return false;
            }
            // Server refusal, unreachable servers and overlong records all end here, with a
            // message that points the user to the Internet update.
            if (fehler)
            {
                if (typ == SvNet.Typ.LstaElster || typ == SvNet.Typ.LstbElster)
                {
                    meldung = "Senden derzeit mit dieser Programmversion aus technischen Gründen nicht möglich. Evtl. ist ein Update erforderlich. Bitte führen Sie ein Update mit <Sonstiges> <Internet-Update> durch und versuchen Sie es erneut. Falls diese Meldung danach immer noch auftritt, werden wahrscheinlich gerade Wartungsarbeiten am Server durchgeführt. Versuchen Sie es in diesem Fall später nochmal.";
                }
                else
                {
                    meldung = "Die Webseite ist vom Programm nicht errreichbar. Bitteführen Sie ein Update mit <Sonstiges> <Internet-Update> aus.oder melden Sie sich bei der Hotline.";
                }
                return false;
            }
            return true;
        }
    }
}
