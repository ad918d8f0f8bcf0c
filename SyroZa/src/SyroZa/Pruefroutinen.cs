/*
 * Validates the fields of an employee report and its addresses against fixed rule sets, and hands
 * whole records to an external checking program or a native routine. Each Check method tests its
 * input in a fixed order and mostly stops at the first broken rule. On a failure it shows the
 * message through Fehler, appends a short rule code to the shared static sProtokollfehler and
 * returns the message text; an empty string means the input passed. Several methods decide their
 * result by whether sProtokollfehler is non-empty, so PrepareChecking must run before a round of
 * checks. Kernpruefung, GetFehlertexte and CheckFehler run the outside checks and pull the
 * DBFE-marked error texts out of their output.
 */
namespace SyroZa
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Holds only static members, so every caller in the process shares one sProtokollfehler;
    /// checks running at the same time on different threads would write their codes into the same
    /// string.
    /// </summary>
    public class Pruefroutinen
    {
        /// <summary>
        /// Concatenation of the rule codes of every failed check since the last PrepareChecking,
        /// with no separator, for example "DBAN020DBME111". CheckRechtskreis, CheckEntgeltInGZ and
        /// CheckGebAngaben return their failure text whenever this is non-empty, and that includes
        /// codes left by other methods.
        /// </summary>
        private static string sProtokollfehler = "";

        /// <summary>
        /// Native checking routine used by CheckFehler. With default DllImport marshalling the
        /// strings go out as ANSI text, and each StringBuilder is passed as a buffer of its current
        /// capacity that the routine can write back into.
        /// </summary>
        [DllImport(@"D:\dv\ERP\SyroZa\kernpruef.dll")]
        public static extern void plausi(string Verfahrensmerkmal, StringBuilder Datensatz, string datum, StringBuilder rcp, StringBuilder ver);
        /// <summary>
        /// Clears the collected rule codes; call it before each round of checks so that codes from
        /// an earlier person or record do not make the next checks report failure.
        /// </summary>
        public static void PrepareChecking()
        {
            sProtokollfehler = "";
        }

        /// <summary>
        /// Checks an address in a fixed order: company name, street characters, postcode by
        /// country, town, and for a foreign address the country code. The first broken rule shows
        /// its message, appends its code and returns that message. A null street, postcode or town
        /// makes the rules throw a NullReferenceException instead of reporting a message.
        /// </summary>
        public static string CheckAnschrift(Anschrift anschrift)
        {
            string Strasse = anschrift.strasse;
            string Hausnr = "";
            string PLZ = anschrift.plz;
            string Ort = anschrift.ort;
            string Land = anschrift.land;
            // The company name is checked even when no other field is given; with street, postcode
            // and town all empty this is the only rule applied, and the method returns an empty
            // string.
            if (anschrift.name1 == "")
            {
                Fehler(102, "Firmenname muss angegeben sein");
                sProtokollfehler += "DSBD240";
                return "Firmenname muss angegeben sein";
            }
            char c = ' ';
            // All further rules run only when at least one of street, postcode or town is given.
            // Once inside, the town must have at least two characters, so an address with only a
            // street or only a postcode fails with the town message.
            if ((((Strasse != "") || (PLZ != "")) || (Ort != "")))
            {
                if (Strasse != "" || (Land != "D" && Land != ""))
                {
                    if ((Strasse.Length < 2) && (Strasse.Length == 1) && (Strasse.ToUpper() != Strasse))
                    {
                        Fehler(102, "Anschrift Person: Die Straße muss mindestens aus zwei Zeichen bestehen");
                        sProtokollfehler += ("DBAN158");
                        return "Anschrift Person: Die Straße muss mindestens aus zwei Zeichen bestehen";
                    }
                }
                // The last character is examined only for streets longer than two characters; it
                // may be what Helpers.IsCharacter or Helpers.IsNumber accepts, a period or a
                // closing parenthesis.
                if (Strasse.Length > 2)
                {
                    c = Strasse[Strasse.Length - 1];
                    if (!(Helpers.IsCharacter(c) || Helpers.IsNumber(c) || c == '.' || c == ')'))
                    {
                        Fehler(102, "Anschrift Person: In der letzten Stelle der Straße ist nur ein Buchstabe, eine Ziffer, ein Punkt oder ) zulässig.");
                        sProtokollfehler += ("DBAN168");
                        return "Anschrift Person: In der letzten Stelle der Straße ist nur ein Buchstabe, eine Ziffer, ein Punkt oder ) zulässig.";
                    }
                }
                // Every street character must be a letter or digit as the Helpers judge them, or
                // one of space , - / ' ( ) . and the double quote; the first other character ends
                // the check with code DBAN156.
                foreach (char c2 in Strasse)
                {
                    if (!(Helpers.IsCharacter(c2) || Helpers.IsNumber(c2) || (((((((c2 == ' ') || (c2 == ',')) || (c2 == '-')) || (c2 == '/')) || (c2 == '\'')) || (c2 == '(')) || (c2 == ')') || (c2 == '.') || (c2 == '"'))))
                    {
                        Fehler(102, "Anschrift Person: In der Straße sind nur Buchstaben, Ziffern, Leerzeichen und .,-/'() zulässig");
                        sProtokollfehler += ("DBAN156");
                        return "Anschrift Person: In der Straße sind nur Buchstaben, Ziffern, Leerzeichen und .,-/'() zulässig";
                    }
                }
                // The lowered text makes the triple test ignore case. It fires for more than three
                // characters whose first three are equal; a triple l is let through when the
                // street is longer than four characters and its fourth is not a period, and text
                // starting with "MMM-Str" in its original case is exempt. Example: "Aaaweg" fails,
                // while "Aaa" passes because it has only three characters.
                string s = Strasse.ToLower();
                if ((s.Length > 3) && (s[0] == s[1]) && (s[1] == s[2]) && ((s[0] != 'l') || (s.Length <= 4) || (s[3] == '.')) && !Strasse.StartsWith("MMM-Str"))
                {
                    sProtokollfehler += ("DBAN151");
                    return Fehler(102, "Ein Straßenname darf nicht mit drei oder mehr gleichen Buchstaben beginnen");
                }
                if (Hausnr != "")
                {
                    foreach (char c3 in Hausnr)
                    {
                        if (!(Helpers.IsCharacter(c3) || Helpers.IsNumber(c3) || (((c3 == ' ') || (c3 == ',')) || (((c3 == '-') || (c3 == '/')) || (c3 == '.')))))
                        {
                            Fehler(102, "Anschrift Person: In der Hausnummer sind nur Buchstaben, Ziffern, Leerzeichen und ,-/. zulässig");
                            sProtokollfehler += ("DBAN174");
                            return "Anschrift Person: In der Hausnummer sind nur Buchstaben, Ziffern, Leerzeichen und ,-/. zulässig";
                        }
                    }
                    if (Hausnr.Length > 2)
                    {
                        if ((!Helpers.IsCharacter(Hausnr[0]) && !Helpers.IsNumber(Hausnr[0])) || (!Helpers.IsCharacter(Hausnr[Hausnr.Length - 1]) && !Helpers.IsNumber(Hausnr[Hausnr.Length - 1])))
                        {
                            Fehler(102, "Anschrift Person: Das erste und das letzte Zeichen einer Hausnummer müssen eine Ziffer oder ein Buchstabe sein");
                            sProtokollfehler += ("DBAN176");
                            return "Anschrift Person: Das erste und das letzte Zeichen einer Hausnummer müssen eine Ziffer oder ein Buchstabe sein";
                        }
                    }
                    if ((Hausnr.Contains("-")) || (Hausnr.Contains(",")) || (Hausnr.Contains(@"\")) || (Hausnr.Contains(@" ")))
                    {
                        for (int i = 0; i < (Hausnr.Length - 2); i++)
                        {
                            if ((((Hausnr[i] == '-') || (Hausnr[i] == ',')) || (Hausnr[i] == '/')) || (Hausnr[i] == ' '))
                            {
                                if (Hausnr[i] == Hausnr[i + 1])
                                {
                                    Fehler(102, "Anschrift Person: Zwei gleiche Sonderzeichen einer Hausnummer dürfen nicht aufeinander folgen");
                                    sProtokollfehler += ("DBGB010");
                                    return "Anschrift Person: Zwei gleiche Sonderzeichen einer Hausnummer dürfen nicht aufeinander folgen";
                                }
                            }
                        }
                    }
                }
                // Collects only the characters Helpers.IsNumber accepts, for example "D-12345"
                // gives "12345"; whether this digit string is empty decides if the number and
                // country format checks below run at all.
                string ziffern = "";
                for (int i = 0; i < PLZ.Length; i++)
                {
                    char c4 = PLZ[i];
                    if (Helpers.IsNumber(c4))
                    {
                        ziffern += c4.ToString();
                    }
                }
                // Allowed postcode characters are those for which Helpers.IsAlphanumeric accepts
                // the lowered character, plus space and hyphen; this runs before the digits are
                // parsed.
                foreach (char c5 in PLZ)
                {
                    if (!((Helpers.IsAlphanumeric(c5.ToString().ToLower()) || (c5 == ' ')) || (c5 == '-')))
                    {
                        Fehler(102, "Die Postleitzahl darf nur aus Buchstaben, Ziffern, Leerzeichen und Bindestrichen bestehen");
                        sProtokollfehler += ("DBAN022");
                        return "Die Postleitzahl darf nur aus Buchstaben, Ziffern, Leerzeichen und Bindestrichen bestehen";
                    }
                }
                // A postcode without any digit skips every format check below. Otherwise the
                // digits are read as an int, and more digits than an int can hold make int.Parse
                // throw an OverflowException, which this method does not catch.
                if (ziffern != "")
                {
                    int plzZahl = int.Parse(ziffern);
                    // An empty Land or "D" counts as a domestic address here and in the town rules
                    // below.
                    if (!(Land != "" && Land != "D"))
                    {
                        // The test runs on the parsed number, so leading zeros drop out and a
                        // four-digit result is accepted: "01234" parses to 1234, whose text has
                        // length 4, and passes; "123" gives 123, below 1000 and of length 3, and
                        // fails with DBAN020.
                        if ((((plzZahl < 1000) || (plzZahl >= 99999)) || (plzZahl.ToString().Length != 5)) && (plzZahl.ToString().Length != 4))
                        {
                            Fehler(102, "Postleitzahl Person: Bei Inlandsanschriften ist für die Postleitzahl nur 01000 - 99999 zulässig");
                            sProtokollfehler += ("DBAN020");
                            return "Postleitzahl Person: Bei Inlandsanschriften ist für die Postleitzahl nur 01000 - 99999 zulässig";
                        }
                    }
                    else if ((((Land.ToUpper() == "A") || (Land.ToUpper() == "B")) || (Land.ToUpper() == "CH")) || (Land.ToUpper() == "DK") || (Land.ToUpper() == "L"))
                    {
                        // For A, B, CH, DK and L, compared in upper case, the whole postcode, not
                        // just its digits, must be numeric and exactly four characters long.
                        if (!Helpers.IsNumeric(PLZ) || (PLZ.Length != 4))
                        {
                            Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNNN");
                            sProtokollfehler += ("DBAN026");
                            return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNNN";
                        }
                    }
                    else if (Land == "F")
                    {
                        // F, PL, CZ and NL are matched case-sensitively, unlike the group above;
                        // for F the raw postcode must be five numeric characters.
                        if (!Helpers.IsNumeric(PLZ) || (PLZ.Length != 5))
                        {
                            Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNNNN");
                            sProtokollfehler += ("DBAN026");
                            return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNNNN";
                        }
                    }
                    else if (Land == "PL")
                    {
                        // PL needs six characters laid out as two digits, a hyphen at index 2 and
                        // three digits, for example "00-950"; any other length fails at once
                        // through the else branch.
                        if (PLZ.Length == 6)
                        {
                            if ((!Helpers.IsNumeric(PLZ.Substring(0, 2)) || !Helpers.IsNumeric(PLZ.Substring(3))) || PLZ[2] != '-')
                            {
                                Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NN-NNN");
                                sProtokollfehler += ("DBAN026");
                                return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NN-NNN";
                            }
                        }
                        else
                        {
                            Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NN-NNN");
                            sProtokollfehler += ("DBAN026");
                            return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NN-NNN";
                        }
                    }
                    else if (Land == "CZ")
                    {
                        // CZ needs six characters: three digits, a space at index 3 and two more
                        // digits, for example "110 00"; other lengths fail through the else
                        // branch.
                        if (PLZ.Length == 6)
                        {
                            if ((!Helpers.IsNumeric(PLZ.Substring(0, 3)) || !Helpers.IsNumeric(PLZ.Substring(4))) || ((PLZ.Length != 6) || (PLZ[3] != ' ')))
                            {
                                Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNN NN");
                                sProtokollfehler += ("DBAN026");
                                return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNN NN";
                            }
                        }
                        else
                        {
                            Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNN NN");
                            sProtokollfehler += ("DBAN026");
                            return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer): NNN NN";
                        }
                    }
                    else if (Land == "NL")
                    {
                        // NL needs seven characters: four digits, a space at index 4 and two
                        // characters accepted by Helpers.IsAlpha, for example "1234 AB";
                        // Substring(5, 2) covers both trailing characters.
                        if (PLZ.Length == 7)
                        {
                            if ((((!Helpers.IsNumeric(PLZ.Substring(0, 4)) || !Helpers.IsAlpha(PLZ.Substring(6))) || (PLZ[4] != ' ')) || (!Helpers.IsNumeric(PLZ.Substring(0, 4)) || !Helpers.IsAlpha(PLZ.Substring(5, 2)))))
                            {
                                Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer, A = Großbuchstabe): NNNN AA");
                                sProtokollfehler += ("DBAN026");
                                return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer, A = Großbuchstabe): NNNN AA";
                            }
                        }
                        else
                        {
                            Fehler(102, $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer, A = Großbuchstabe): NNNN AA");
                            sProtokollfehler += ("DBAN026");
                            return $"Postleitzahl bei Land mit Kennung {Land} hat folgende Form zu haben (N = Ziffer, A = Großbuchstabe): NNNN AA";
                        }
                    }
                }
                // Country codes not listed above get no postcode format check and continue here. A
                // town of at least two characters is what keeps the first- and last-character
                // reads below in range.
                if (Ort.Length < 2)
                {
                    Fehler(102, "Ort Person: Der Wohnort muss aus mindestens zwei Buchstaben bestehen");
                    sProtokollfehler += ("DBAN130");
                    return "Ort Person: Der Wohnort muss aus mindestens zwei Buchstaben bestehen";
                }
                // Domestic towns allow letters, space and , - / . ( ); foreign towns in the else
                // branch additionally allow digits and the apostrophe and report with DBAN140
                // instead of DBAN126.
                if (Land == "" || (Land == "D"))
                {
                    foreach (char c6 in Ort)
                    {
                        if ((((!Helpers.IsCharacter(c6) && c6 != ' ') && c6 != ',') && c6 != '-') && c6 != '/' && c6 != '.' && c6 != '(' && c6 != ')')
                        {
                            Fehler(102, "Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. (Bei Auslandsanschriften sind auch Ziffern und ' erlaubt)");
                            sProtokollfehler += ("DBAN126");
                            return "Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. (Bei Auslandsanschriften sind auch Ziffern und ' erlaubt)";
                        }
                    }
                }
                else
                {
                    foreach (char c7 in Ort)
                    {
                        if ((((((((!Helpers.IsCharacter(c7) && c7 != ' ') && c7 != ',') && c7 != '-') && c7 != '/') && c7 != '.') && c7 != '(') && c7 != ')') && !Helpers.IsNumber(c7) && c7 != '\'')
                        {
                            Fehler(102, "Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. Bei Auslandsanschriften sind auch Ziffern und ' erlaubt");
                            sProtokollfehler += ("DBAN140");
                            return "Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. Bei Auslandsanschriften sind auch Ziffern und ' erlaubt";
                        }
                    }
                }
                // The last-character rule follows the same split: a domestic town ends in a
                // letter, a period or a closing parenthesis, a foreign one may also end in a
                // digit.
                c = Ort[Ort.Length - 1];
                if (Land == "" || (Land == "D"))
                {
                    if (!Helpers.IsCharacter(c) && (c != '.') && (c != ')'))
                    {
                        Fehler(102, "Ort Person: In der letzten Stelle des Wohnortes ist nur ein Buchstabe oder .) zulässig");
                        sProtokollfehler += ("DBAN132");
                        return "Ort Person: In der letzten Stelle des Wohnortes ist nur ein Buchstabe oder .) zulässig";
                    }
                }
                else if ((!Helpers.IsCharacter(c) && (c != '.') && (c != ')') && !Helpers.IsNumber(c)))
                {
                    Fehler(102, "Ort Person: In der letzten Stelle des Wohnortes ist nur ein Buchstabe, eine Ziffer oder .) zulässig");
                    sProtokollfehler += ("DBAN144");
                    return "Ort Person: In der letzten Stelle des Wohnortes ist nur ein Buchstabe, eine Ziffer oder .) zulässig";
                }
                // The first town character must be a letter for domestic and foreign addresses
                // alike.
                if (!Helpers.IsCharacter(Ort[0]))
                {
                    Fehler(102, "Ort Person: Der Wohnort muss mit einem Buchstaben beginnen");
                    sProtokollfehler += ("DBAN124");
                    return "Ort Person: Der Wohnort muss mit einem Buchstaben beginnen";
                }
                if ((Helpers.IsCharacter(Ort[0]) && (Ort.Length > 2)) && Ort[0].ToString().ToLower() == Ort[1].ToString().ToLower() && Ort[1].ToString().ToLower() == Ort[2].ToString().ToLower() && Ort[0].ToString().ToUpper() != "I")
                {
                    Fehler(102, "Ort : Der Betriebsort darf nicht mit drei gleichen Buchstaben beginnen");
                    sProtokollfehler += ("DSBD324");
                    return "Ort : Der Betriebsort darf nicht mit drei gleichen Buchstaben beginnen";
                }
                var found = false;
                // A foreign country code must equal the third ';'-separated field of one
                // '|'-separated entry in the list below. Entries with fewer than three fields are
                // skipped, and the match is case-sensitive, so "nl" is unknown while "NL" is
                // found.
                if (Land != "" && Land != "D")
                {
                    string liste = "afghanisch;423;AFG|ägyptisch;287;ET|albanisch;121;AL|algerisch;221;DZ|Amerik.-Jungferninseln;399;AJ|Amerik.-Samoa;599;AS|andorranisch;123;AND|angolanisch;223;AGO|Anguilla;395;ANG|Antarktis-Territorium;395;AT|antiguanisch;320;ANT|äquatorialguineisch;274;AQU|argentinisch;323;RA|armenisch;422;ARM|aserbeidschanisch;425;ASE|äthiopisch;225;ETH|australisch;523;AUS|bahamaisch;324;BS|bahrainisch;424;BRN|bangladeschisch;460;BD|barbadisch;322;BDS|belgisch;124;B|belizisch;330;BH|beninisch;229;DY|Bermuda;395;BER|bhutanisch;426;BHT|bolivianisch;326;BOL|bosnischherzegowinisch;122;BIH|botsuanisch;227;RB|brasilianisch;327;BR|Brit.-Jungferninseln;395;BJ|bruneiisch;429;BRU|bulgarisch;125;BG|burkinisch;258;HV|burundisch;291;RU|Enderbury;599;CUE|chilenisch;332;RCH|chinesisch;479;TJ|Cookinseln;527;COI|costaricanisch;334;CR|ivorisch;231;CI|dänisch;126;DK|deutsch;000;D|dominicanisch;333;WD|dominikanisch;335;DOM|dschibutisch;230;DSC|ecuadorianisch;336;EC|salvadorianisch;337;ES|eritreisch;224;ERI|estnisch;127;EST|Falklandinseln;395;FAL|dänisch;126;FR|fidschianisch;526;FJI|finnisch;128;FIN|französisch;129;F|Franz.-Guayana;399;FG|Franz.-Polynesien;599;FP|gabunisch;236;GAB|gambisch;237;WAG|georgisch;430;GEO|ghanaisch;238;GH|Gibraltar;195;GIB|grenadisch;340;WG|griechisch;134;GR|Grönland;399;GRO|britisch;168;GB|Guadeloupe;399;GUA|Guam;599;GUM|guatemaltekisch;345;GCA|guineisch;261;RG|guinea-bissauisch;259;GUB|guyanisch;328;GUY|haitianisch;346;RH|honduranisch;347;HCA|Hongkong;495;HOK|indisch;436;IND|indonesisch;437;RI|Man;195;MAN|irakisch;438;IRQ|iranisch;439;IR|irisch;135;IRL|isländisch;136;IS|israelisch;441;IL|italienisch;137;I|jamaikanisch;355;JA|japanisch;442;J|jemenitisch;421;YEM|jordanisch;445;JOR|jugoslawisch;138;YU|Kaimaninseln;395;KAI|kambodschanisch;446;K|kamerunisch;262;CAM|kanadisch;348;CDN|Kanalinseln;195;KAN|kapverdisch;242;CV|kasachisch;444;KAS|katarisch;447;QAT|kenianisch;243;EAK|kirgisisch;450;KIS|kiribatisch;530;KIB|kolumbianisch;349;CO|komorisch;244;KOM|kongolesisch;245;RCB|kongolesisch;246;ZRE|koreanisch;434;KOR|koreanisch;467;ROK|kroatisch;130;HR|kubanisch;351;C|kuwaitisch;448;KWT|laotisch;449;LAO|lesothisch;226;LS|lettisch;139;LV|libanesisch;451;RL|liberianisch;247;LB|libysch;248;LAR|liechtensteinisch;141;FL|litauisch;142;LT|luxemburgisch;143;L|Macau;499;MAC|madagassisch;249;RM|mazedonisch;144;MK|malawisch;256;MW|malaysisch;482;MAL|maledivisch;454;BIO|malisch;251;RMM|maltesisch;145;M|marokkanisch;252;MA|marshallisch;544;MAR|Martinique;399;MAT|mauretanisch;239;RIM|mauritisch;253;MS|Mayotte;299;MAY|mexikanisch;353;MEX|mikronesisch;545;MIK|Föderierte;Staaten;von|moldauisch;146;MD|monegassisch;147;MC|mongolisch;457;MON|montenegrinisch;140;MNE|Montserrat;395;MOT|mosambikanisch;254;MOZ|myanmarisch;427;MYA|namibisch;267;SWA|nauruisch;531;NAU|nepalesisch;458;NEP|Neukaledonien;599;NKA|neuseeländisch;536;NZ|nicaraguanisch;354;NIC|niederländisch;148;NL|Antillen;399;NLA|nigrisch;255;RN|nigerianisch;232;WAN|niueanisch;533;NIU|Marianen;525;NMA|norwegisch;149;N|omanisch;456;MAO|österreichisch;151;A|pakistanisch;461;PK|palauisch;537;PAL|panamaisch;357;PA|papua-neuguineisch;538;PNG|paraguayisch;359;PY|Inseln;599;PIN|peruanisch;361;PE|philippinisch;462;RP|Pitcairn-Insel;595;PIT|polnisch;152;PL|portugiesisch;153;P|Rico;399;PRI|Réunion;299;REU|ruandisch;265;RWA|rumänisch;154;RO|russisch;160;RUS|Miquelon;399;PIE|salomonisch;524;SOL|sambisch;257;Z|samoanisch;543;WS|sanmarinesisch;156;RSM|santomeisch;268;STP|saudiarabisch;472;SAU|schwedisch;157;S|schweizerisch;158;CH|senegalesisch;269;SN|serbisch;133;SRB|132;SCG;(serbisch-montenegrisch)|seychellisch;271;SY|sierraleonisch;272;WAL|simbabwisch;233;ZW|singapurisch;474;SGP|slowakisch;155;SK|slowenisch;131;SLO|somalisch;273;SP|spanisch;161;E|srilankisch;431;CL|einschl.;295;HEL|Nevis;370;SCN|lucianisch;366;WL|vincentisch;369;WV|südafrikanisch;263;ZA|sudanesisch;276;SUD|surinamisch;364;SME|swasiländisch;281;SD|syrisch;475;SYR|tadschikisch;470;TAD|chinesisch;465;RC|tansanisch;282;EAT|thailändisch;476;T|Timor-Leste;483;OTI|togoisch;283;TG|Tokelau-Inseln;599;TOK|tongaisch;541;TON|Tobago;371;TT|tschadisch;284;CHD|tschechisch;164;CZ|tunesisch;285;TN|türkisch;163;TR|turkmenisch;471;TUR|Caicosinseln;395;TUC|tuvaluisch;540;TUV|ugandisch;286;EAU|ukrainisch;166;UA|ungarisch;165;H|uruguayisch;365;ROU|usbekisch;477;USB|vanuatuisch;532;VAN|vatikanisch;167;V|venezolanisch;367;YV|Emirate;469;UAE|amerikanisch;368;USA|vietnamesisch;432;VN|(belarussisch);169;BY|zentralafrikanisch;289;RCA|zyprisch;181;CY";
                    // The loop keeps scanning after a match; found only records that at least one
                    // entry matched.
                    foreach ( var staat in liste.Split('|')) {
                        string[] staat_kl = staat.Split(';');
                        if (((staat_kl.Length > 2) && (Land == staat_kl[2])))
                        {
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        Fehler(102, "Länderkennung unbekannt");
                        sProtokollfehler += ("DBAN012");
                        return "Länderkennung unbekannt";
                    }
                }
                // Runs for domestic codes too, but a foreign code reaches it only after passing
                // the lookup; an uppercase "YU" passes the lookup, since one entry has YU as its
                // third field, and is rejected here with DBAN013.
                if ((Land.ToLower() == "yu") || (Land.ToLower() == "scg"))
                {
                    Fehler(102, "Die Angabe des Länderkennzeichens für Jugoslawien (\"YU\") oder Serbien-Montenegro (\"SCG\") ist unzulässig.");
                    sProtokollfehler += ("DBAN013");
                    return "Die Angabe des Länderkennzeichens für Jugoslawien (\"YU\") oder Serbien-Montenegro (\"SCG\") ist unzulässig.";
                }
            }
            // Reached when every rule passed or when street, postcode and town were all empty.
            return "";
        }

        /// <summary>
        /// Checks a contact person: name and mail must be given, and the mail must pass a set of
        /// character rules. Empty name or mail returns at once without appending a rule code; every
        /// mail rule only sets seemsnotsogood, so all mail problems end in one message with code
        /// DSKO612.
        /// </summary>
        public static string CheckAnsprechpartner(string name,
                                                  string titel,
                                                  string strasse,
                                                  string plz,
                                                  string ort,
                                                  string mail)
        {
            if (name == "")
            {
                return Fehler(102, "Name Ansprechpartner muss angegeben werden");
            }
            if (mail == "")
            {
                return Fehler(102, "Mail Ansprechpartner muss angegeben werden");
            }
            var seemsnotsogood = false;
            // § counts the same as @ in each mail rule; this flags a mail that starts or ends with
            // either of them or contains neither.
            if (mail.StartsWith("§") || mail.StartsWith("@")
                || mail.EndsWith("§") || mail.EndsWith("@")
                || !mail.Contains("@") && !mail.Contains("§"))
            {
                seemsnotsogood = true;
            }
            var anzahlAt = 0;
            foreach (char c in mail)
            {
                if (c == '§' || c == '@')
                {
                    anzahlAt++;
                }
                else if (!Helpers.IsCharacter(c) && !Helpers.IsNumber(c) &&
                         c != '!' && c != '"' && c != '#' && c != '$' &&
                         c != '%' && c != '&' && c != '\'' && c != '(' &&
                         c != ')' && c != '*' && c != '+' && c != ',' &&
                         c != '-' && c != '.' && c != '/' && c != ':' &&
                         c != '<' && c != '>' && c != '=' && c != '?' &&
                         c != '^' && c != '`' && c != '_' && c != '@' &&
                         c != '§')
                {
                    seemsnotsogood = true;
                }
            }
            if (anzahlAt != 1)
            {
                seemsnotsogood = true;
            }
            if (seemsnotsogood)
            {
                var return1 = "Mail Ansprechpartner nicht korrekt";
                Fehler(102, return1);
                sProtokollfehler += ("DSKO612");
                return return1;
            }
            return "";
        }

        /// <summary>
        /// Checks the pay amount for a report reason grund and a person, then compares it with a
        /// pro-rata limit built from a yearly ceiling. Dates come from the person's entry and exit
        /// formatted as dd.MM.yyyy, so month and year are read with Substring(3, 2) and
        /// Substring(6). Any exception inside, such as int.Parse of a non-numeric grund, ends in
        /// the general processing message without a rule code.
        /// </summary>
        public static string CheckEntgelt(string grund, Person p)
        {
            var merkmaleingabe = "0";
            var merkmaleingabe_personengruppe = p.an.pgs.ToString();
            var merkmaleingabe_eintrittsdatum = p.an.eintritt.ToString("dd.MM.yyyy");
            var merkmaleingabe_enddatum = p.an.austritt.ToString("dd.MM.yyyy");
            var merkmaleingabe_grenzwertart = "W";//W oder O für Ost
            var storno = false;
            try
            {
                // Reason 50 rejects an empty or "0" amount before any other rule runs.
                if ((grund == "50") && ((merkmaleingabe == "") || (merkmaleingabe == "0")))
                {
                    Fehler(102, "Meldegrund 50: Entgeltfeld darf nicht leer bleiben");
                    sProtokollfehler += ("DBME094");
                    return "Meldegrund 50: Entgeltfeld darf nicht leer bleiben";
                }
                // An amount with a comma as third-last character is rounded to whole units: with
                // cents of 50 or more the part before the comma goes up by one, so "12,50" becomes
                // "13". A parse failure in this block returns its own message without a code.
                if (merkmaleingabe.Contains(",") && merkmaleingabe[merkmaleingabe.Length - 3] == ',')
                {
                    try
                    {
                        var s_left = merkmaleingabe.Substring(0, merkmaleingabe.Length - 3);
                        var cents = int.Parse(merkmaleingabe.Substring(merkmaleingabe.Length - 2, 2));
                        if (cents < 50)
                        {
                            cents = 0;
                        }
                        if (cents > 49)
                        {
                            // Aufrunden
                            var vorne = int.Parse(s_left);
                            vorne++;
                            merkmaleingabe = vorne.ToString();
                        }
                    }
                    catch
                    {
                        Fehler(102, "Bei der Verarbeitung des eingegebenen Entgelts ist ein Fehler aufgetreten.");
                        return "Bei der Verarbeitung des eingegebenen Entgelts ist ein Fehler aufgetreten.";
                    }
                }
                // From here on the amount must be numeric as Helpers.IsNumeric judges it, with
                // code DBME090 otherwise.
                if (!Helpers.IsNumeric(merkmaleingabe))
                {
                    Fehler(102, "Entgeltfeld ungültig: Nur Ziffern erlaubt");
                    sProtokollfehler += ("DBME090");
                    return "Entgeltfeld ungültig: Nur Ziffern erlaubt";
                }
                if (merkmaleingabe == "")
                {
                    Fehler(102, "Arbeitsentgelt muss angegeben werden");
                    sProtokollfehler += ("DBME094");
                    return "Arbeitsentgelt muss angegeben werden";
                }
                // Reasons 50 to 53 allow a zero amount only when entry and exit fall in the same
                // month; only the two month characters are compared, not the year. Months 03 and
                // 03 pass, months 03 and 04 fail with DBME093.
                if ((((int.Parse(grund) >= 50) && (int.Parse(grund) <= 53)) && (int.Parse(merkmaleingabe) == 0)) && (merkmaleingabe_eintrittsdatum.Substring(3, 2) != merkmaleingabe_enddatum.Substring(3, 2)))
                {
                    Fehler(102, "Entgelt 0 ist nur zulässig, wenn Beginn und Ende im gleichen Monat liegen");
                    sProtokollfehler += ("DBME093");
                    return "Entgelt 0 ist nur zulässig, wenn Beginn und Ende im gleichen Monat liegen";
                }
                // For reasons 00, 01, 10 to 13, 94 and 95, and for person groups 110, 202, 210,
                // 301, 303 and 304, any non-zero amount is rejected with DBME092.
                if (((grund == "00") || (grund == "01") || (grund == "10") || (grund == "11") || (grund == "12") || (grund == "13") || (grund == "94") || (grund == "95") || (merkmaleingabe_personengruppe == "110") || (merkmaleingabe_personengruppe == "202") || ((merkmaleingabe_personengruppe == "210") || (merkmaleingabe_personengruppe == "301"))) || ((merkmaleingabe_personengruppe == "303") || (merkmaleingabe_personengruppe == "304")))
                {
                    if ((merkmaleingabe != "") && (int.Parse(merkmaleingabe) != 0))
                    {
                        Fehler(102, "Bei gewähltem Meldegrund oder gewählter Personengruppe darf kein Arbeitsentgelt angegeben werden");
                        sProtokollfehler += ("DBME092");
                        return "Bei gewähltem Meldegrund oder gewählter Personengruppe darf kein Arbeitsentgelt angegeben werden";
                    }
                }
                // Person group 302 with an entry year before 1990 rejects a non-zero amount, using
                // code DBME091 with the same text as the rule above.
                if (((merkmaleingabe_personengruppe == "302") && (int.Parse(merkmaleingabe_eintrittsdatum.Substring(6, 4)) < 1990)) && ((merkmaleingabe != "") && (int.Parse(merkmaleingabe) != 0)))
                {
                    Fehler(102, "Bei gewähltem Meldegrund oder gewählter Personengruppe darf kein Arbeitsentgelt angegeben werden");
                    sProtokollfehler += ("DBME091");
                    return "Bei gewähltem Meldegrund oder gewählter Personengruppe darf kein Arbeitsentgelt angegeben werden";
                }
                // Outside groups 110, 120, 140, 202, 203 and 210, reasons 51 to 53 with an empty
                // or zero amount also need entry and exit in the same month.
                if (((((merkmaleingabe_personengruppe != "110") && (merkmaleingabe_personengruppe != "120")) && (merkmaleingabe_personengruppe != "140")) && ((merkmaleingabe_personengruppe != "203") && (merkmaleingabe_personengruppe != "202"))) && (merkmaleingabe_personengruppe != "210"))
                {
                    if (((grund == "51") || (grund == "52")) || (grund == "53"))
                    {
                        if (((merkmaleingabe == "") || (int.Parse(merkmaleingabe) == 0)) && (merkmaleingabe_eintrittsdatum.Substring(3, 2) != merkmaleingabe_enddatum.Substring(3, 2)))
                        {
                            Fehler(102, "Bei der gewählten Personengruppe kann bei gewähltem Meldegrund kein Arbeitsentgelt in Grundstellung angenommen werden, wenn der Zeitraum nicht innerhalb eines Monats liegt");
                            sProtokollfehler += ("DBME093");
                            return "Bei der gewählten Personengruppe kann bei gewähltem Meldegrund kein Arbeitsentgelt in Grundstellung angenommen werden, wenn der Zeitraum nicht innerhalb eines Monats liegt";
                        }
                    }
                    if (((((grund == "03") || (grund == "05")) || ((grund == "50") || (grund == "51"))) || (((grund == "52") || (grund == "53")) || ((grund == "54") || (grund == "59")))) || (grund == "70"))
                    {
                        if ((merkmaleingabe == "") && (int.Parse(merkmaleingabe) != 0))
                        {
                            Fehler(102, "Es darf kein leeres Arbeitsentgelt für gewählte Personengruppe & gewählten Meldegrund angegeben werden");
                            sProtokollfehler += ("DBME094");
                            return "Es darf kein leeres Arbeitsentgelt für gewählte Personengruppe & gewählten Meldegrund angegeben werden";
                        }
                    }
                }
                // An amount that parses to exactly 1 is allowed only for a cancellation, which
                // here is the local storno flag set at the start of the method.
                if ((merkmaleingabe != "") && ((int)double.Parse(merkmaleingabe) == 1) && (storno == false))
                {
                    Fehler(102, "Das Arbeitsentgelt 1 DM/Euro darf nur bei Stornierungen angegeben werden");
                    sProtokollfehler += ("DBME097");
                    return "Das Arbeitsentgelt 1 DM/Euro darf nur bei Stornierungen angegeben werden";
                }
                if (merkmaleingabe.Length == 0)
                {
                    return "";
                }
                // The limit calculation needs both dates as ten-character dd.MM.yyyy text; a wrong
                // length returns a message without a code.
                if (merkmaleingabe_enddatum.Length != 10 || merkmaleingabe_eintrittsdatum.Length != 10)
                {
                    Fehler(102, "Anteiliges Arbeitsentgelt kann nicht bestimmt werden, da mindestens ein Datum falsch eingegeben ist.");
                    return "Anteiliges Arbeitsentgelt kann nicht bestimmt werden, da mindestens ein Datum falsch eingegeben ist.";
                }
                // Yearly ceilings as "year;W value;O value" entries. Each entry whose text
                // contains the entry year sets y from field 1 for limit type "W" or field 2 for
                // "O"; a year found in no entry keeps the default 5300, and a parse failure also
                // resets y to 5300. Example: entry year 2003 with type W gives y = 5100.
                string years = "2000;8600;7300|2001;8700;7300|2002;4500;3750|2003;5100;4250|2004;5150;4350|2005;5200;4400|2006;5250;4400|2007;5250;4550|2008;5300;4500";
                var y = 5300d;
                try
                {
                    foreach (var year in years.Split('|'))
                    {
                        var liste = year.Split(';');
                        if (year.Contains(merkmaleingabe_eintrittsdatum.Substring(6)))
                        {
                            if (merkmaleingabe_grenzwertart == "W")
                            {
                                y = double.Parse(liste[1]);
                            }
                            else if (merkmaleingabe_grenzwertart == "O")
                            {
                                y = double.Parse(liste[2]);
                            }

                        }
                    }
                }
                catch
                {
                    y = 5300;
                }

                // months comes from Helpers.CalcNumberOfMonths between the first of January of the
                // entry year and the exit date; the limit counts each of these months as 30 days.
                var months = Helpers.CalcNumberOfMonths("01.01." + merkmaleingabe_eintrittsdatum.Substring(6), merkmaleingabe_enddatum);

                // z is the period length in days on a 30-day-month basis plus the exit day.
                // Example: months 2 and exit day 15 give z = 75.
                var z = months * 30 + int.Parse(merkmaleingabe_enddatum.Substring(0, 2));

                var merkmaleingabe_tag = int.Parse(merkmaleingabe_enddatum.Substring(0, 2));
                var merkmaleingabe_letzter = Helpers.GetLastOfMonth(int.Parse(merkmaleingabe_enddatum.Substring(3, 2)), int.Parse(merkmaleingabe_enddatum.Substring(6)));
                // When the exit day is the last day of its month, or beyond 30, the partial month
                // counts as a full 30 days: months 2 ending on the last day of the month gives z =
                // 90.
                if ((merkmaleingabe_tag >= merkmaleingabe_letzter) || (merkmaleingabe_tag > 30))
                {
                    z = (months + 1) * 30;
                }

                // Scales the ceiling per 30 days to z days and by 31/30, then rounds half up by
                // hand. Example: y = 5300 and z = 75 give 5300 / 30 * 75 = 13250, times 31 / 30 =
                // 13691.67, so limit = 13692.
                var x = (y / 30 * z) * 31 / 30;
                var limit = 0;
                if (x - (int)x >= .5)
                {
                    // Aufrunden
                    limit = (int)x + 1;
                }
                else
                {
                    // Abrunden
                    limit = (int)x;
                }
                if (merkmaleingabe == "")
                {
                    merkmaleingabe = "0";
                }
                // Every amount character must be a digit for Helpers.IsNumber; this failure
                // appends no rule code.
                foreach (var c in merkmaleingabe)
                {
                    if (!Helpers.IsNumber(c))
                    {
                        Fehler(102, "Für das Entgelt sind ausschließlich Ziffern einzugeben");
                        sProtokollfehler = sProtokollfehler ?? "";
                        return "Für das Entgelt sind ausschließlich Ziffern einzugeben";
                    }
                }
                // The amount as a whole number must not exceed the rounded limit; an amount equal
                // to the limit passes.
                if (int.Parse(merkmaleingabe) > limit)
                {
                    Fehler(102, "Entgelt liegt über dem anteiligen Grenzwert");
                    sProtokollfehler += ("DBME096");
                    return "Entgelt liegt über dem anteiligen Grenzwert";
                }
            }
            catch
            {
                Fehler(102, "Es trat ein Fehler bei der Verarbeitung des Arbeitsentgeltes auf");
                return "Es trat ein Fehler bei der Verarbeitung des Arbeitsentgeltes auf";
            }
            return "";
        }

        /// <summary>
        /// Checks a company: name, a four- to six-character numeric postcode and a town of at least
        /// two characters, each appending its own code, and then the full address rules of
        /// CheckAnschrift with the street. The returned text comes from CheckAnschrift alone; the
        /// three checks before it add only their codes and show no message.
        /// </summary>
        public static string CheckFirma(string name,
                                        string strasse,
                                        string plz,
                                        string ort)
        {
            var x = "";
            if (name == "")
            {
                x = "Der Name der Firma muss angegeben werden";
                sProtokollfehler += "DSKO500";
            }
            // The postcode must be numeric and four to six characters long: "1234" passes, "123"
            // and "12a45" append DSKO530.
            if ((plz.Length < 4) || (plz.Length > 6) || !Helpers.IsNumeric(plz))
            {
                x = "Feld Postleitzahl der Firma muss angegeben werden";
                sProtokollfehler += "DSKO530";
            }
            if (ort.Length < 2)
            {
                x = "Feld Ort der Firma muss angegeben werden";
                sProtokollfehler += "DSKO540";
            }
            x = CheckAnschrift(new Anschrift { name1 = name, strasse = strasse, plz = plz, ort = ort});
            if (x != "")
            {
                Fehler(102, x);
                return x;
            }
            return "";
        }

        /// <summary>
        /// Turns the result of Helpers.CheckDate into this class's convention of an empty string
        /// for valid input; it shows no message box and appends no code.
        /// </summary>
        public static string CheckDate(string date)
        {
            if (Helpers.CheckDate(date))
            {
                return "";
            }
            return "Das Datum entspricht nicht dem geforderten Aufbau";
        }

        /// <summary>
        /// Checks a person's employment period and its limits per person group. Dates are built
        /// from DateTime values as dd.MM.yyyy, so day, month and year sit at indexes 0, 3 and 6.
        /// The order is validity of both dates, same calendar year, end not before start, then
        /// group-specific earliest starts, age at start, and finally rules on the end date.
        /// </summary>
        public static string CheckDate(Person p)
        {
            bool bAltersteilzeit = false;

            var merkmaleingabe_geburtsdatum = p.geburtstag.ToString("dd.MM.yyyy");
            var merkmaleingabe_zeitraumbeginn = p.an.eintritt.ToString("dd.MM.yyyy");
            var merkmaleingabe_zeitraumende = p.an.austritt.ToString("dd.MM.yyyy");
            var merkmaleingabe_pgs = p.an.pgs.ToString();
            var merkmaleingabe_beschaeftigungsstatus = p.an.status.ToString();
            var merkmaleeingabe_gleitzone = p.an.gleitzone.ToString();
            var bBeginnOK = Helpers.CheckDate(merkmaleingabe_zeitraumbeginn);
            var bEndeOK = Helpers.CheckDate(merkmaleingabe_zeitraumende);
            var bAbbruch = false;
            var iZREB_Tag = 31;
            var iZREN_Tag = 31;
            var iZREB_Monat = 12;
            var iZREN_Monat = 12;
            if ((merkmaleingabe_zeitraumbeginn.Trim().Length > 0) && (merkmaleingabe_zeitraumbeginn.Trim().Length != 10))
            {
                Fehler(102, "ungültiges Von-Datum");
                sProtokollfehler += ("DBME034");
                bAbbruch = true;
            }
            if ((merkmaleingabe_zeitraumende.Trim().Length > 0) && (merkmaleingabe_zeitraumende.Trim().Length != 10))
            {
                Fehler(102, "ungültiges Bis-Datum");
                sProtokollfehler += ("DBME052");
                bAbbruch = true;
            }
            if (bAbbruch == true)
            {
                return "ungültiges Datum";
            }
            if (merkmaleingabe_zeitraumbeginn.Trim().Length == 0)
            {
                merkmaleingabe_zeitraumbeginn = "01.01.1900";
            }
            if (merkmaleingabe_zeitraumende.Trim().Length == 0)
            {
                merkmaleingabe_zeitraumende = "01.01.1900";
            }
            iZREN_Monat = int.Parse(merkmaleingabe_zeitraumende.Substring(3, 2));
            iZREN_Tag = int.Parse(merkmaleingabe_zeitraumende.Substring(0, 2));
            iZREB_Monat = int.Parse(merkmaleingabe_zeitraumbeginn.Substring(3, 2));
            iZREB_Tag = int.Parse(merkmaleingabe_zeitraumbeginn.Substring(0, 2));
            // The results of Helpers.CheckDate taken above are acted on only now, after the day
            // and month numbers are parsed; an invalid start is reported before an invalid end.
            if (!bBeginnOK)
            {
                Fehler(102, "ungültiges Von-Datum");
                sProtokollfehler += ("DBME034");
                return "ungültiges Von-Datum";
            }
            if (!bEndeOK)
            {
                Fehler(102, "ungültiges Bis-Datum");
                sProtokollfehler += ("DBME052");
                return "ungültiges Bis-Datum";
            }
            // Start and end must have the same year text; because of this the comparisons below
            // only need month and day.
            if (merkmaleingabe_zeitraumbeginn.Substring(6) != merkmaleingabe_zeitraumende.Substring(6))
            {
                Fehler(102, "Zeitraum nicht im selben Kalenderjahr");
                sProtokollfehler += ("DBME057");
                return "Zeitraum nicht im selben Kalenderjahr";
            }
            // Within the same month an earlier end day fails, for example start day 20 and end day
            // 10 in month 05; an earlier end month fails regardless of the days.
            if ((iZREN_Monat == iZREB_Monat) && (iZREN_Tag < iZREB_Tag))
            {
                Fehler(102, "Bis-Datum darf nicht vor Von-Datum liegen");
                sProtokollfehler += ("DBME056");
                return "Bis-Datum darf nicht vor Von-Datum liegen";
            }
            if (iZREN_Monat < iZREB_Monat)
            {
                Fehler(102, "Bis-Datum darf nicht vor Von-Datum liegen");
                sProtokollfehler += ("DBME056");
                return "Bis-Datum darf nicht vor Von-Datum liegen";
            }
            // Start years before 1973 are rejected; the Length test guards the Substring(6) read.
            if ((merkmaleingabe_zeitraumbeginn.Length > 6) && (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6)) < 1973))
            {
                Fehler(102, "Datum Von vor 1973 nicht zulässig");
                sProtokollfehler += ("DBME036");
                return "Datum Von vor 1973 nicht zulässig";
            }
            // Groups 109 and 110: start years before 1999 fail, and in 1999 only months from 4
            // onward pass.
            if ((merkmaleingabe_pgs == "109") || (merkmaleingabe_pgs == "110"))
            {
                if (merkmaleingabe_zeitraumbeginn.Length > 6)
                {
                    if (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6)) < 1999)
                    {
                        Fehler(102, "Datum Von darf für die Personengruppen 109 und 110 nicht kleiner sein als der 01.04.1999");
                        sProtokollfehler += ("DBME041");
                        return "Datum Von darf für die Personengruppen 109 und 110 nicht kleiner sein als der 01.04.1999";
                    }
                    if ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6)) == 1999) && (iZREB_Monat < 4))
                    {
                        Fehler(102, "Datum Von darf für die Personengruppen 109 und 110 nicht kleiner sein als der 01.04.1999");
                        sProtokollfehler += ("DBME041");
                        return "Datum Von darf für die Personengruppen 109 und 110 nicht kleiner sein als der 01.04.1999";
                    }
                }
            }
            if (merkmaleingabe_zeitraumbeginn.Length > 6)
            {
                // The same month-4-of-1999 bound applies to groups 109, 110, 202, 209 and 210
                // under code DBME041; for 109 and 110 the block above has already returned on any
                // failure.
                if ((((merkmaleingabe_pgs == "109") || (merkmaleingabe_pgs == "110")) || (merkmaleingabe_pgs == "202") || (merkmaleingabe_pgs == "209") || (merkmaleingabe_pgs == "210")) && ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) < 1999) || ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) == 1999) && (iZREB_Monat < 4))))
                {
                    Fehler(102, "Bei Meldungen für geringfügig Beschäftigte darf der Zeitraum nicht vor dem 01.04.1999 beginnen");
                    sProtokollfehler += ("DBME041");
                    return "Bei Meldungen für geringfügig Beschäftigte darf der Zeitraum nicht vor dem 01.04.1999 beginnen";
                }
                // Group 120 rejects start years before 1999 with code DBME045.
                if ((merkmaleingabe_pgs == "120") && (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) < 1999))
                {
                    Fehler(102, "Bei gewählter Personengruppe darf das Von-Datum nicht vor dem 01.01.1999 liegen");
                    sProtokollfehler += ("DBME045");
                    return "Bei gewählter Personengruppe darf das Von-Datum nicht vor dem 01.01.1999 liegen";
                }
                // Groups 207 and 208 fail for start years before 1995 and for months 1 to 3 of
                // 1995.
                if (((merkmaleingabe_pgs == "207") || (merkmaleingabe_pgs == "208")) && ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) < 1995) || ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) == 1995) && (iZREB_Monat < 4))))
                {
                    Fehler(102, "Bei gewählter Personengruppe muss das Von-Datum vor dem 01.04.1995 liegen");
                    sProtokollfehler += ("DBME046");
                    return "Bei gewählter Personengruppe muss das Von-Datum vor dem 01.04.1995 liegen";
                }
                // Group 206 rejects start years before 1989 with code DBMEe10.
                if ((merkmaleingabe_pgs == "206") && (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) < 1989))
                {
                    Fehler(102, "Meldungen für Künstler/Publizisten sind erst ab dem 01.01.1989 erlaubt");
                    sProtokollfehler += ("DBMEe10");
                    return "Meldungen für Künstler/Publizisten sind erst ab dem 01.01.1989 erlaubt";
                }
                // Groups 103 and 142 reject start years before 1989 unless bAltersteilzeit is set.
                if ((merkmaleingabe_pgs == "103") || (merkmaleingabe_pgs == "142"))
                {
                    if (!bAltersteilzeit && (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) < 1989))
                    {
                        Fehler(102, "Meldungen für Beschäftigte oder Seeleute in Altersteilzeit sind erst ab dem 01.01.1989 erlaubt");
                        sProtokollfehler += ("DBME053");
                        return "Meldungen für Beschäftigte oder Seeleute in Altersteilzeit sind erst ab dem 01.01.1989 erlaubt";
                    }
                }
                // For groups 301 and 302 birth and start dates are rebuilt as DateTime from their
                // text and passed to Helpers.CalculateAge; an age below 17 at the start fails.
                if ((merkmaleingabe_pgs == "301") || (merkmaleingabe_pgs == "302"))
                {
                    var geburtsdatum = new DateTime(int.Parse(merkmaleingabe_geburtsdatum.Substring(6, 4)), int.Parse(merkmaleingabe_geburtsdatum.Substring(3, 2)), int.Parse(merkmaleingabe_geburtsdatum.Substring(0, 2)));
                    var zeitraumbeginn = new DateTime(int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)), int.Parse(merkmaleingabe_zeitraumbeginn.Substring(3, 2)), int.Parse(merkmaleingabe_zeitraumbeginn.Substring(0, 2)));
                    if (Helpers.CalculateAge(geburtsdatum, zeitraumbeginn) < 17)
                    {
                        Fehler(102, "Bei Meldungen für Grundwehrdienstleistende oder für Wehrübungsleistende muss der Zeitraumbeginn nach der Vollendung des 17. Lebensjahres liegen");
                        sProtokollfehler += ("DBME047");
                        return "Bei Meldungen für Grundwehrdienstleistende oder für Wehrübungsleistende muss der Zeitraumbeginn nach der Vollendung des 17. Lebensjahres liegen";
                    }
                }
                // Groups 303 and 304 use the same age test with a bound of 16.
                if ((merkmaleingabe_pgs == "303") || (merkmaleingabe_pgs == "304"))
                {
                    var geburtsdatum = new DateTime(int.Parse(merkmaleingabe_geburtsdatum.Substring(6, 4)), int.Parse(merkmaleingabe_geburtsdatum.Substring(3, 2)), int.Parse(merkmaleingabe_geburtsdatum.Substring(0, 2)));
                    var zeitraumbeginn = new DateTime(int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)), int.Parse(merkmaleingabe_zeitraumbeginn.Substring(3, 2)), int.Parse(merkmaleingabe_zeitraumbeginn.Substring(0, 2)));
                    if (Helpers.CalculateAge(geburtsdatum, zeitraumbeginn) < 16)
                    {
                        Fehler(102, "Bei Meldungen für Zivildienstleistende oder für Personen, die ein freiwilliges soziales oder ökologisches Jahr leisten, muss der Zeitraumbeginn nach der Vollendung des 16. Lebensjahres liegen");
                        sProtokollfehler += ("DBME035");
                        return "Bei Meldungen für Zivildienstleistende oder für Personen, die ein freiwilliges soziales oder ökologisches Jahr leisten, muss der Zeitraumbeginn nach der Vollendung des 16. Lebensjahres liegen";
                    }
                }
                // Groups 103 and 142 need an age of at least 55 at the start unless
                // bAltersteilzeit is set; a failure appends code DBME035.
                if ((merkmaleingabe_pgs == "103") || (merkmaleingabe_pgs == "142"))
                {
                    if (!bAltersteilzeit && (merkmaleingabe_geburtsdatum.Length > 8))
                    {
                        var geburtsdatum = new DateTime(int.Parse(merkmaleingabe_geburtsdatum.Substring(6, 4)), int.Parse(merkmaleingabe_geburtsdatum.Substring(3, 2)), int.Parse(merkmaleingabe_geburtsdatum.Substring(0, 2)));
                        var zeitraumbeginn = new DateTime(int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)), int.Parse(merkmaleingabe_zeitraumbeginn.Substring(3, 2)), int.Parse(merkmaleingabe_zeitraumbeginn.Substring(0, 2)));
                        if (Helpers.CalculateAge(geburtsdatum, zeitraumbeginn) < 55)
                        {
                            Fehler(102, "Bei Meldungen für Zivildienstleistende oder für Personen, die ein freiwilliges soziales oder ökologisches Jahr leisten, muss der Zeitraumbeginn nach der Vollendung des 16. Lebensjahres liegen");
                            sProtokollfehler += ("DBME035");
                            return "Bei Meldungen für Zivildienstleistende oder für Personen, die ein freiwilliges soziales oder ökologisches Jahr leisten, muss der Zeitraumbeginn nach der Vollendung des 16. Lebensjahres liegen";
                        }
                    }
                }
                // Group 304: any start year before 2002 fails, and in 2002 months 1 to 7 fail, so
                // the earliest passing start lies in month 8 of 2002.
                if ((merkmaleingabe_pgs == "304") && (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) <= 2002) && ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) != 2002) || (iZREB_Monat <= 7)))
                {
                    Fehler(102, "Bei Meldungen für Personen, die ein freiwilliges soziales oder ökologisches Jahr leisten (PERSGR im DSME = „304“), muss der Zeitraumbeginn (ZRBG) nach dem 31.07.2002 liegen");
                    sProtokollfehler += ("DBME051");
                    return "Bei Meldungen für Personen, die ein freiwilliges soziales oder ökologisches Jahr leisten (PERSGR im DSME = „304“), muss der Zeitraumbeginn (ZRBG) nach dem 31.07.2002 liegen";
                }
                // Group 201 passes only for start years 1997 to 2002 and for months 1 to 3 of
                // 2003.
                if ((merkmaleingabe_pgs == "201") && !bAltersteilzeit && ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) < 1997) || (int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) > 2003) || ((int.Parse(merkmaleingabe_zeitraumbeginn.Substring(6, 4)) == 2003) && (iZREB_Monat > 3))))
                {
                    Fehler(102, "Bei Meldungen ungleich Stornierungen für Beschäftigte im Haushaltsscheckverfahren darf der ZRBG nicht vor dem 01.01.1997 und nach dem 31.03.2003 liegen");
                    sProtokollfehler += ("DBME048");
                    return "Bei Meldungen ungleich Stornierungen für Beschäftigte im Haushaltsscheckverfahren darf der ZRBG nicht vor dem 01.01.1997 und nach dem 31.03.2003 liegen";
                }
            }
            // iAbJahr is the end year; both end-date rules below compare it together with the end
            // month.
            var iAbJahr = int.Parse(merkmaleingabe_zeitraumende.Substring(6, 4));
            // Group 201 also fails when the end lies after month 3 of 2003.
            if ((merkmaleingabe_pgs == "201") && ((iAbJahr > 2003) || ((iAbJahr == 2003) && (iZREN_Monat > 3))))
            {
                Fehler(102, "Bei Meldungen ungleich Stornierungen für Beschäftigte im Haushaltsscheckverfahren darf das ZREN nicht nach dem 31.03.2003 liegen");
                sProtokollfehler += ("DBME037");
                return "Bei Meldungen ungleich Stornierungen für Beschäftigte im Haushaltsscheckverfahren darf das ZREN nicht nach dem 31.03.2003 liegen";
            }
            if (!bAltersteilzeit)
            {
                // A Gleitzone flag of "1" or "2" is rejected when the end lies before month 4 of
                // 2003.
                if (((merkmaleeingabe_gleitzone == "1") || (merkmaleeingabe_gleitzone == "2")) && ((iAbJahr < 2003) || ((iAbJahr == 2003) && (iZREN_Monat < 4))))
                {
                    Fehler(102, "Die Kennung, dass der Beschäftigte Arbeitsentgelt in Zusammenhang mit der Gleitzonenregelung erhalten hat, darf bei Meldungen ungleich Stornierungen mit einem ZREN vor dem 01.04.2003 nicht verwendet werden");
                    sProtokollfehler += ("DBME069");
                    return "Die Kennung, dass der Beschäftigte Arbeitsentgelt in Zusammenhang mit der Gleitzonenregelung erhalten hat, darf bei Meldungen ungleich Stornierungen mit einem ZREN vor dem 01.04.2003 nicht verwendet werden";
                }
            }
            return "";
        }

        /// <summary>
        /// Checks an eight-digit Betriebsnummer: length, digits, the allowed range of its first
        /// three digits, the check digit through Helpers.CheckBetriebsnummer, two fixed numbers
        /// that only person group 204 may use, and reserved prefixes. The first failure returns its
        /// message; the reserved-prefix case appends no code.
        /// </summary>
        public static string CheckBNAG(Person p, string bn)
        {
            var pgs = p.an.pgs.ToString();
            if (bn.Length != 8)
            {
                Fehler(102, "Betriebsnummer muss 8-stellig sein");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer muss 8-stellig sein";
            }
            if (!Helpers.IsNumeric(bn))
            {
                Fehler(102, "Betriebsnummer darf nur Ziffern enthalten");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer darf nur Ziffern enthalten";
            }
            // The first three digits pass when they are 001 to 099 or 110 and above; 000 and 100
            // to 109 fail. Example: "10512345" has prefix 105 and fails, "11012345" passes this
            // rule.
            if ((int.Parse(bn.Substring(0, 3)) < 1 || int.Parse(bn.Substring(0, 3)) > 99) && int.Parse(bn.Substring(0, 3)) < 110)
            {
                Fehler(102, "Betriebsnummer darf nur mit den Zahlen 001 bis 099 oder mit Zahlen größer 110 beginnen");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer darf nur mit den Zahlen 001 bis 099 oder mit Zahlen größer 110 beginnen";
            }
            if (!Helpers.CheckBetriebsnummer(bn))
            {
                Fehler(102, "Betriebsnummer hat falsche Prüfziffer");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer hat falsche Prüfziffer";
            }
            if (bn == "01085914" || bn == "28180427")
            {
                if (pgs != "204")
                {
                    Fehler(102, "Bei gegebener Betriebsnummer ist nur die Personengruppe 204 möglich");
                    sProtokollfehler += ("DSME212");
                    return "Bei gegebener Betriebsnummer ist nur die Personengruppe 204 möglich";
                }   
            }
            // The prefix is looked up with Contains in a comma list of three-digit groups; since
            // bn is all digits by now, only a whole group can match, so "571" matches and "157"
            // does not.
            if ("571,572,573,574,977,978,979,981,982,983,984".Contains(bn.Substring(0, 3)))
            {
                Fehler(102, "Die eingebene Betriebsnummer ist für das Haushaltsscheckverfahren reserviert");
                return "Die eingebene Betriebsnummer ist für das Haushaltsscheckverfahren reserviert";
            }
            return "";
        }

        /// <summary>
        /// Applies the same rules as the overload with a Person, except that without a person group
        /// the two fixed numbers are always rejected.
        /// </summary>
        public static string CheckBNAG(string bn)
        {
            if (bn.Length != 8)
            {
                Fehler(102, "Betriebsnummer muss 8-stellig sein");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer muss 8-stellig sein";
            }
            if (!Helpers.IsNumeric(bn))
            {
                Fehler(102, "Betriebsnummer darf nur Ziffern enthalten");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer darf nur Ziffern enthalten";
            }
            if ((int.Parse(bn.Substring(0, 3)) < 1 || int.Parse(bn.Substring(0, 3)) > 99) && int.Parse(bn.Substring(0, 3)) < 110)
            {
                Fehler(102, "Betriebsnummer darf nur mit den Zahlen 001 bis 099 oder mit Zahlen größer 110 beginnen");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer darf nur mit den Zahlen 001 bis 099 oder mit Zahlen größer 110 beginnen";
            }
            if (!Helpers.CheckBetriebsnummer(bn))
            {
                Fehler(102, "Betriebsnummer hat falsche Prüfziffer");
                sProtokollfehler += ("VOSZv20DSME020");
                return "Betriebsnummer hat falsche Prüfziffer";
            }
            if (bn == "01085914" || bn == "28180427")
            {
                Fehler(102, "Bei gegebener Betriebsnummer ist nur die Personengruppe 204 möglich");
                sProtokollfehler += ("DSME212");
                return "Bei gegebener Betriebsnummer ist nur die Personengruppe 204 möglich";
            }
            if ("571,572,573,574,977,978,979,981,982,983,984".Contains(bn.Substring(0, 3)))
            {
                Fehler(102, "Die eingebene Betriebsnummer ist für das Haushaltsscheckverfahren reserviert");
                return "Die eingebene Betriebsnummer ist für das Haushaltsscheckverfahren reserviert";
            }
            return "";
        }

        /// <summary>
        /// Checks the legal-area flag "W" or "O" against the start date von in dd.MM.yyyy form and
        /// the Betriebsnummer. The first rules only show messages and append codes; the result is
        /// then decided by whether sProtokollfehler is non-empty, which also counts codes from
        /// earlier checks since the last PrepareChecking.
        /// </summary>
        public static string CheckRechtskreis(string WestOst, string von, string bis, string bn)
        {
            if ((WestOst != "W") && (WestOst != "O"))
            {
                Fehler(102, "ungültiger Rechtskreis");
                sProtokollfehler += ("DBME163");
            }
            if (WestOst == "O")
            {
                // For "O" the start must not lie before month 7 of 1990; both the earlier-year and
                // the earlier-month case append DBMEe90.
                if (int.Parse(von.Substring(6)) < 1990)
                {
                    Fehler(102, "ungültiger Rechtskreis");
                    sProtokollfehler += ("DBMEe90");
                }
                else if ((int.Parse(von.Substring(6)) == 1990) && (int.Parse(von.Substring(3, 2)) < 7))
                {
                    Fehler(102, "ungültiger Rechtskreis");
                    sProtokollfehler += ("DBMEe90");
                }
                // For "O" with a start year before 1999 and a numeric bn, prefixes 000 and 988 and
                // above are rejected with DBME164 and an immediate return; all other prefixes
                // pass.
                if (int.Parse(von.Substring(6)) < 1999 && Helpers.IsNumeric(bn))
                {
                    if ((int.Parse(bn.Substring(0, 3)) > 99 && int.Parse(bn.Substring(0, 3)) > 987) || int.Parse(bn.Substring(0, 3)) == 0)
                    {
                        Fehler(102, "Rechtskreis Ost ist vor dem 01.01.1999 nur für Betriebsnummern 001x-099x oder 987x zulässig");
                        sProtokollfehler += ("DBME164");
                        return "Rechtskreis Ost ist vor dem 01.01.1999 nur für Betriebsnummern 001x-099x oder 987x zulässig";
                    }
                }
            }
            if (sProtokollfehler != "")
            {
                return "ungültiger Rechtskreis";
            }
            return "";
        }

        /// <summary>
        /// Wraps CheckRentenversicherungsnummer and shows any failure through Fehler; neither
        /// method appends to sProtokollfehler.
        /// </summary>
        public static string CheckVersicherungsnummer(string nr)
        {
            var result = CheckRentenversicherungsnummer(nr);
            if (result != "")
            {
                Fehler(0, result);
            }
            return result;
        }

        /// <summary>
        /// Checks a twelve-character pension insurance number without side effects: digit and
        /// letter positions, the two-digit area prefix, the date digits and the check digit. The
        /// checks stop at the first broken rule, and the check digit is tested before the date
        /// flags, so a number with a wrong check digit and an impossible date reports the check
        /// digit.
        /// </summary>
        public static string CheckRentenversicherungsnummer(string nr)
        {
            // Lengths below 3 get a message that also says the number is missing; any other wrong
            // length gets the plain length message.
            if (nr.Length != 12)
            {
                if (nr.Length < 3)
                {
                    return "Rentenversicherungsnummer muss 12 Zeichen lang sein / Rentenversicherungsnummer fehlt";
                }
                return "Rentenversicherungsnummer muss 12 Zeichen lang sein";
            }
            for (var i = 0; i <= 7; i++)
            {
                if (!Helpers.IsNumber(nr[i]))
                {
                    return "Rentenversicherungsnummer: Die ersten 8 Stellen sind Ziffern";
                }
            }
            // Index 7 is parsed below as the second digit of the year and is checked as a digit
            // in the loop above.
            if (!Helpers.IsCharacter(nr[8]))
            {
                return "9. Stelle der Rentenversicherungsnummer muss erster Buchstabe des Geburtsnamens sein";
            }
            if (nr[8].ToString().ToUpper() != nr[8].ToString())
            {
                return "Buchstabe in der Rentenversicherungsnummer muss Großbuchstabe sein";
            }
            if (!Helpers.IsNumber(nr[9]) || !Helpers.IsNumber(nr[10]))
            {
                return "Stellen 10 und 11 der Rentenversicherungsnummer müssen Ziffern sein";
            }
            // The area prefix from the first two digits is accepted for 02 to 04, 08 to 21, 23 to
            // 26, 28, 29, 38, 42, 48 to 61, 63 to 66, 68, 69, 78 to 82 and 89; every other value,
            // 22 among them, fails.
            var bereichsnummer = int.Parse(nr[0] + "" + nr[1]);
            if (bereichsnummer != 2 && bereichsnummer != 3 && bereichsnummer != 4 && (bereichsnummer < 8 || bereichsnummer > 26 || bereichsnummer == 22) && bereichsnummer != 26 &&
                bereichsnummer != 28 && bereichsnummer != 29 && bereichsnummer != 38 && bereichsnummer != 29 && bereichsnummer != 42 && bereichsnummer != 42 &&
                (bereichsnummer < 48 || bereichsnummer > 61) && (bereichsnummer < 63 || bereichsnummer > 66) && bereichsnummer != 68 && bereichsnummer != 69 &&
                (bereichsnummer < 78 || bereichsnummer > 82) && bereichsnummer != 89)
            {
                return "Stellen 1 und 2 der Rentenversicherungsnummer (Bereichsnummer) sind falsch";
            }
            // tag is the day from digits 3-4, monat the month from digits 5-6, and jahrKurz the
            // two-digit year from digits 7-8.
            var tag = int.Parse(nr[2] + "" + nr[3]);
            var monat = int.Parse(nr[4] + "" + nr[5]);
            var jahrKurz = int.Parse(nr[6] + "" + nr[7]);
            var bMonat = false;
            var bVonDatum = false;
            var bGebDatum = false;
            // bVonDatum starts true only for a month of 1 to 12; a month of 0 can still set it
            // through the encoded day rules below.
            if (monat >= 1 && monat <= 12)
            {
                bVonDatum = true;
            }
            // The century comes from the current year: in a year of the 2000s ijahr is 2000, so a
            // two-digit 10 becomes 2010 once the current year is past it, while 85 gives 2085,
            // which is not below the current year, and becomes 1985.
            var jahr = 0;
            var ijahr = DateTime.Now.Year;
            ijahr = ijahr / 100 * 100;
            if (ijahr + jahrKurz < DateTime.Now.Year)
            {
                jahr = ijahr + jahrKurz;
            }
            else
            {
                jahr = ijahr - 100 + jahrKurz;
            }
            // iLetzterMonat is the last day of that month from Helpers.GetLastOfMonth; a day from
            // 1 up to it sets bMonat.
            var iLetzterMonat = Helpers.GetLastOfMonth(monat, jahr);
            if (tag >= 1 && tag <= iLetzterMonat)
            {
                bMonat = true;
            }
            bGebDatum = true;
            // When the day is not a plain calendar day these encoded values are accepted: 0 to 95
            // with month 0; 0, 32 or 64 with month 1 to 12; 33 to last day + 32; 65 to last day +
            // 64; and 97, each with month 1 to 12. Example: day 45 in month 02 with a last day of
            // 28 lies in 33 to 60 and passes.
            if (!bMonat)
            {
                if ((tag >= 0 && tag <= 95) && monat == 0)
                {
                    bMonat = true;
                    bVonDatum = true;
                }
                if ((((tag == 0 || tag == 32) || tag == 64) && monat >= 1) && monat <= 12)
                {
                    bMonat = true;
                    bVonDatum = true;
                }
                if ((tag >= 33 && tag <= iLetzterMonat + 32) && (monat >= 1 && monat <= 12))
                {
                    bMonat = true;
                    bVonDatum = true;
                }
                if ((tag >= 65 && tag <= iLetzterMonat + 64) && (monat >= 1 && monat <= 12))
                {
                    bMonat = true;
                    bVonDatum = true;
                }
                if ((monat >= 1 && monat <= 12) && tag == 97)
                {
                    bMonat = true;
                    bVonDatum = true;
                }
            }
            // Builds twelve values for the check digit: the first eight digits, the tens and ones
            // of Helpers.GetKeyNumber for the letter, and digits 10 and 11. If GetKeyNumber
            // returns 13, slots 8 and 9 hold 1 and 3.
            var liste = new int[12];
            for (var iIndex = 0; iIndex <= 7; iIndex++)
            {
                liste[iIndex] = int.Parse(nr[iIndex] + "");
            }
            liste[8] = Helpers.GetKeyNumber(nr[8]) / 10;
            liste[9] = Helpers.GetKeyNumber(nr[8]) % 10;
            liste[10] = int.Parse(nr[9] + "");
            liste[11] = int.Parse(nr[10] + "");
            // Slot weights are 2, 1, 2, 5, 7, 1, 2, 1, 2, 1, 2, 1; for example a 7 in slot 4
            // becomes 49.
            liste[0] *= 2;
            liste[1] *= 1;
            liste[2] *= 2;
            liste[3] *= 5;
            liste[4] *= 7;
            liste[5] *= 1;
            liste[6] *= 2;
            liste[7] *= 1;
            liste[8] *= 2;
            liste[9] *= 1;
            liste[10] *= 2;
            liste[11] *= 1;
            var sollzif = new int[12];
            var merkmaleingabe_qsumme = 0;
            // Each weighted value is reduced by Helpers.GetQuersumme and the results are summed;
            // the total modulo 10 must equal the last digit, so a total of 47 needs a final digit
            // 7.
            for (var iIndex = 0; iIndex <= 11; iIndex++)
            {
                sollzif[iIndex] = Helpers.GetQuersumme(liste[iIndex]);
                merkmaleingabe_qsumme += sollzif[iIndex];
            }
            // The last character is checked as a digit only here, right before it is parsed for
            // the comparison.
            if (!Helpers.IsNumber(nr[11]))
            {
                return "Die letzte Stelle der Rentenversicherungsnummer muss eine Ziffer sein";
            }
            if (merkmaleingabe_qsumme % 10 != int.Parse(nr[11] + ""))
            {
                return "Die Prüfziffer der Rentenversicherungsnummer ist inkorrekt";
            }
            if (!bMonat)
            {
                return "Es gab einen Fehler beim Datum der Rentenversicherungsnummer";
            }
            if (!bVonDatum)
            {
                return "Es gab einen Fehler beim Datum der Rentenversicherungsnummer";
            }
            if (!bGebDatum)
            {
                return "Es gab einen Fehler beim Datum der Rentenversicherungsnummer";
            }
            return "";
        }

        /// <summary>
        /// Checks the Gleitzone flag entgeltInGZ against person group pg, start date von in
        /// dd.MM.yyyy form, reason grund and the cancellation flag. The values "1" and "2" trigger
        /// group and date rules, and an empty flag is rejected except for reasons 10 to 13,
        /// cancellations and groups 207 and 208. Like CheckRechtskreis, the final result depends on
        /// sProtokollfehler being non-empty.
        /// </summary>
        public static string CheckEntgeltInGZ(string entgeltInGZ, string pg, string von, string grund, bool bStorno)
        {
            if ((entgeltInGZ == "1") || (entgeltInGZ == "2"))
            {
                // For these groups a flag of 1 or 2 appends DBME024 without returning; the same
                // groups are also in the GZ list below, which then returns its own message.
                if ((pg == "102") || (pg == "103") || (pg == "105") || (pg == "107") || (pg == "109") || (pg == "110") || (pg == "111"))
                {
                    Fehler(15, "Falsches Entgelt in Gleitzone");
                    sProtokollfehler += ("DBME024");
                }
                // von must be dd.MM.yyyy text, or int.Parse throws. A flag before month 4 of 2003
                // shows a message but appends no code, so on its own it does not change the
                // returned result.
                var jahr = int.Parse(von.Substring(6));
                var monat = int.Parse(von.Substring(3, 2));
                if (jahr < 2003)
                {
                    Fehler(16, "Falsches Entgelt in Gleitzone");
                }
                else if ((jahr == 2003) && (monat < 4))
                {
                    Fehler(16, "Falsches Entgelt in Gleitzone");
                }
            }
            if (entgeltInGZ == "" && grund != "10" && grund != "11" && grund != "12" && grund != "13" && !bStorno && pg != "207" && pg != "208")
            {
                Fehler(102, "Feld Entgelt in Gleitzone muss angegeben werden");
                sProtokollfehler += ("DBME021");
                return "Feld Entgelt in Gleitzone muss angegeben werden";
            }
            bool bGZ;
            // Each comma-separated group is compared by string equality with pg; the loop keeps
            // going after a match.
            var GZ = "102,103,105,107,109,110,202,209,210,111,141,142,143,203,207,208,301,302,303,304";
            bGZ = false;
            foreach (var i in GZ.Split(','))
            {
                if (pg == i)
                {
                    bGZ = true;
                }
            }
            if (bGZ)
            {
                if (entgeltInGZ == "1" || entgeltInGZ == "2")
                {
                    Fehler(102, "Für gewählte Personengruppe ist Entgelt in Gleitzone ungültig");
                    return "Für gewählte Personengruppe ist Entgelt in Gleitzone ungültig";
                }
            }
            if (sProtokollfehler != "")
            {
                return "ungültiges Entgelt in Gleitzone";
            }
            return "";
        }

        /// <summary>
        /// Checks birth data: without a pension insurance number, birth name and place must be
        /// present; then birth name, birth place and birth date each run through their character
        /// and form rules. Most rules return at once, some only show a message and append a code,
        /// and the final return depends on sProtokollfehler being non-empty, including codes from
        /// earlier checks.
        /// </summary>
        public static string CheckGebAngaben(Person p)
        {
            var rentenversnr = p.rvsnr;
            string gebname, gebgeschlecht, gebort, gebland, gebdatum;

            gebdatum = p.geburtstag.ToString("dd.MM.yyyy");
            gebgeschlecht = p.maennlich ? "M" : "W";
            // gebland is set to "000" here, so the birth place takes the domestic character rules
            // below, while the person's birth country is kept in gebau.
            gebland = "000";
            gebort = "";
            var gebau = "000";
            gebname = "nichtbekannt";
            gebname = p.gebname;
            gebort = p.gebort;
            gebau = p.gebland;
            // An empty insurance number turns a missing birth name or place into an immediate
            // failure; the code DBGB??? is appended as written.
            if (rentenversnr == "")
            {
                if (gebname == "" || gebort == "" || gebdatum == "")
                {
                    sProtokollfehler += ("DBGB???");
                    return Fehler(102, "Bei fehlender Rentenversicherungsnummer sind vollständige Geburtsangaben erforderlich");
                }
            }
            if (gebgeschlecht != "M" && gebgeschlecht != "W")
            {
                Fehler(102, "Geschlecht muss ausgewählt werden");
                sProtokollfehler += ("DBGB120");
            }
            if (gebname != "")
            {
                // A birth name of at least two characters keeps the reads of index 1 below in
                // range.
                if (gebname.Length < 2)
                {
                    Fehler(102, "Geburtsname Person: Es müssen mindestens zwei Buchstaben im Namen vorhanden sein");
                    sProtokollfehler += ("DSKO570");
                    return "Geburtsname Person: Es müssen mindestens zwei Buchstaben im Namen vorhanden sein";
                }
                if (!Helpers.HasAllowedChars(gebname))
                {
                    Fehler(102, "Geburtsname Person: Im Namen sind nur Buchstaben, Ziffern, Leerzeichen und -'. zulässig");
                    sProtokollfehler += ("DBGB014");
                    return "Geburtsname Person: Im Namen sind nur Buchstaben, Ziffern, Leerzeichen und -'. zulässig";
                }
                // Only the first period is examined: it may not be the first character, and the
                // character before it must be a digit unless the name contains "St." anywhere.
                // Example: "Dr.Meier" fails, since the period follows r and there is no "St.".
                if (gebname.Contains("."))
                {
                    if (gebname[0] == '.' || (!Helpers.IsNumber(gebname[gebname.IndexOf(".") - 1]) && !gebname.Contains("St.")))
                    {
                        Fehler(102, "Geburtsname Person: Ein Punkt ist nur am Ende des Namens hinter einer Ziffer oder in der Zeichenfolge 'St.' zulässig");
                        sProtokollfehler += ("DBGB016");
                        return "Geburtsname Person: Ein Punkt ist nur am Ende des Namens hinter einer Ziffer oder in der Zeichenfolge 'St.' zulässig";
                    }
                }
                // Looks for a hyphen, apostrophe, period or space directly followed by the same
                // character and fails with DBGB010 on the first such pair.
                if (gebname.Contains("-") || gebname.Contains(".") || gebname.Contains("'") || gebname.Contains(" "))
                {
                    for (var i = 0; i < gebname.Length - 2; i++)
                    {
                        if (gebname[i] == '-' || gebname[i] == '\'' || gebname[i] == '.' || gebname[i] == ' ')
                        {
                            if (gebname[i] == gebname[i + 1])
                            {
                                Fehler(102, "Geburtsname Person: Zwei gleiche Sonderzeichen dürfen nicht aufeinander folgen");
                                sProtokollfehler += ("DBGB010");
                                return "Geburtsname Person: Zwei gleiche Sonderzeichen dürfen nicht aufeinander folgen";
                            }
                        }
                    }
                }
                // Three equal leading characters, ignoring case, fail: "Aaron" passes because only
                // two match, "AAAb" fails with DBGB011.
                if (gebname[0].ToString().ToLower() == gebname[1].ToString().ToLower() && gebname.Length > 2)
                {
                    if (gebname[2].ToString().ToLower() == gebname[0].ToString().ToLower())
                    {
                        Fehler(102, "Der Geburtsname darf nicht mit drei gleichen Buchstaben beginnen");
                        sProtokollfehler += ("DBGB011");
                        return "Der Geburtsname darf nicht mit drei gleichen Buchstaben beginnen";
                    }
                }
                // Besides being a letter for Helpers.IsCharacter, the first character may not be
                // the character with code 223 in its lowercase form.
                if (!Helpers.IsCharacter(gebname[0]) || gebname.ToLower()[0] == 223)
                {
                    Fehler(102, "Geburtsname Person: Die erste Stelle des Namens muss ein Buchstabe sein");
                    sProtokollfehler += ("DBGB020");
                    return "Geburtsname Person: Die erste Stelle des Namens muss ein Buchstabe sein";
                }
                // The last character of the birth name may be a letter, a digit or a period.
                if (!Helpers.IsCharacter(gebname[gebname.Length - 1]) && gebname[gebname.Length - 1] != '.' && !Helpers.IsNumber(gebname[gebname.Length - 1]))
                {
                    Fehler(102, "Geburtsname Person: Die letzte Stelle des Namens muss ein Buchstaben, eine Ziffer oder ein Punkt sein");
                    sProtokollfehler += ("DBGB022");
                    return "Geburtsname Person: Die letzte Stelle des Namens muss ein Buchstaben, eine Ziffer oder ein Punkt sein";
                }
                if (!Helpers.IsAlpha(gebname))
                {
                    var j = 0;
                    foreach (var c in gebname)
                    {
                        if (Helpers.IsNumber(c) && gebname[j - 1] != ' ')
                        {
                            Fehler(102, "Geburtsname Person: Vor einer Zahl ist im Namen nur ein Leerzeichen zugelassen");
                            sProtokollfehler += ("DBGB018");
                            return "Geburtsname Person: Vor einer Zahl ist im Namen nur ein Leerzeichen zugelassen";
                        }
                        j++;
                    }
                }
                // Only the first hyphen and the first space are compared, so "Meier- Lange" is
                // caught; the rule shows a message and appends DBNA012 but does not return.
                if (gebname.Contains("-") && gebname.Contains(" ") && gebname.IndexOf("-") == gebname.IndexOf(" ") - 1)
                {
                    Fehler(102, "Name Person: Auf einen Bindestrich darf kein Leerzeichen folgen");
                    sProtokollfehler += ("DBNA012");
                }
            }
            // The birth place takes the same character, first- and last-character and
            // triple-letter rules as a domestic town, plus a ban on the words "unbekannt" and
            // "ohne" in any case.
            if (gebort != "")
            {
                if (gebort.Length < 2)
                {
                    Fehler(102, "Geburtsort Person: Der Wohnort muss aus mindestens zwei Buchstaben bestehen");
                    sProtokollfehler += ("DBGB138");
                    return "Geburtsort Person: Der Wohnort muss aus mindestens zwei Buchstaben bestehen";
                }
                if (gebland == "000")
                {
                    foreach (var c in gebort)
                    {
                        if ((!Helpers.IsCharacter(c) && c != ' ') && c != ',' && c != '-' && c != '/' && c != '.' && c != '(' && c != ')')
                        {
                            Fehler(102, "Geburts-Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. Bei Auslandsanschriften sind auch Ziffern und ' erlaubt");
                            sProtokollfehler += ("DBGB134");
                            return "Geburts-Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. Bei Auslandsanschriften sind auch Ziffern und ' erlaubt";
                        }
                    }
                }
                else
                {
                    foreach (var t in gebort)
                    {
                        if ((((((!Helpers.IsCharacter(t) && t != ' ') && t != ',') && t != '-') && t != '/') && t != '.') && t != '(' && t != ')' && !Helpers.IsNumber(t) && t != '\'')
                        {
                            Fehler(102, "Geburts-Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. Bei Auslandsanschriften sind auch Ziffern und ' erlaubt");
                            sProtokollfehler += ("DBGB134");
                            return "Geburts-Ort Person: Im Wohnort sind nur Buchstaben, Leerzeichen und ,-/(.) zulässig. Bei Auslandsanschriften sind auch Ziffern und ' erlaubt";
                        }
                    }
                }
                var c_CharLast = gebort[gebort.Length - 1];
                if (!Helpers.IsCharacter(c_CharLast) && (c_CharLast != '.') && (c_CharLast != ')'))
                {
                    Fehler(102, "Geburts-Ort Person: In der letzten Stelle des Geburtsortes ist nur ein Buchstabe oder .) zulässig");
                    sProtokollfehler += ("DBGB142");
                    return "Geburts-Ort Person: In der letzten Stelle des Geburtsortes ist nur ein Buchstabe oder .) zulässig";
                }
                if (!Helpers.IsCharacter(gebort[0]))
                {
                    Fehler(102, "Geburts-Ort Person: Der Geburtsort muss mit einem Buchstaben beginnen");
                    sProtokollfehler += ("DBGB136");
                    return "Geburts-Ort Person: Der Geburtsort muss mit einem Buchstaben beginnen";
                }
                if (gebort.ToLower() == "unbekannt" || gebort.ToLower() == "ohne")
                {
                    Fehler(102, "Geburtsort darf nicht 'unbekannt' oder 'ohne' sein");
                    sProtokollfehler += ("DBGB140");
                    return "Geburtsort darf nicht 'unbekannt' oder 'ohne' sein";
                }
                if (gebort.Length >= 3 && gebort.ToLower()[0] == gebort.ToLower()[1] && gebort.ToLower()[0] == gebort.ToLower()[2])
                {
                    Fehler(102, "Der Geburtsort darf nicht mit drei gleichen Buchstaben beginnen");
                    sProtokollfehler += ("DBGB131");
                    return "Der Geburtsort darf nicht mit drei gleichen Buchstaben beginnen";
                }
            }
            if (gebdatum != "")
            {
                // A date that Helpers.CheckDate rejects fails here with DBGB100 when gebau or
                // gebland is "000".
                if (!Helpers.CheckDate(gebdatum))
                {
                    if (gebau == "000" || gebland == "000")
                    {
                        Fehler(102, "Das angegebene Geburtsdatum ist fehlerhaft");
                        sProtokollfehler += ("DBGB100");
                        return "Das angegebene Geburtsdatum ist fehlerhaft";
                    }
                }
                if ((gebau != "000") && !Helpers.CheckDate(gebdatum) && !Helpers.CheckDate("01.01." + gebdatum.Substring(6, 4)))
                {
                    Fehler(102, "Das angegebene Geburtsdatum ist fehlerhaft");
                    sProtokollfehler += ("DBGB104");
                    return "Das angegebene Geburtsdatum ist fehlerhaft";
                }
                if (gebau != "000" && !Helpers.CheckDate(gebdatum) && gebdatum.Substring(0, 2) != "00")
                {
                    Fehler(102, "Das angegebene Geburtsdatum ist fehlerhaft");
                    sProtokollfehler += ("DBGB102");
                }
                // Birth years more than 150 years before the current year show a message and
                // append DBDB106 without returning; a year that does not parse is ignored by the
                // empty catch.
                try
                {
                    if (int.Parse(gebdatum.Substring(6)) < DateTime.Now.Year - 150)
                    {
                        Fehler(102, "Das angegebene Geburtsdatum darf nicht mehr als 150 Jahre vor dem Verarbeitungsdatum liegen.");
                        sProtokollfehler += ("DBDB106");
                    }
                }
                catch
                {
                }
            }
            else if (rentenversnr == "")
            {
                if (gebdatum == "" || gebau == "" || gebort == "")
                {
                    Fehler(102, "Es sind Versicherungsnummer oder vollständige Geburtsangaben anzugeben");
                    sProtokollfehler += ("DSME932");
                    return "Es sind Versicherungsnummer oder vollständige Geburtsangaben anzugeben";
                }
            }
            // Even when every rule in this method passed, codes left by earlier checks make it
            // return the general birth-data message.
            if (sProtokollfehler == "")
            {
                return "";
            }
            return "Fehler in den Geburtsangaben";
        }

        /// <summary>
        /// Checks surname name1 and first name vorname from the person's address; every message
        /// starts with p.listname so the user can tell which person failed. Surname rules run
        /// first, then first-name rules; most return on the first failure, two surname rules only
        /// append a code and continue.
        /// </summary>
        public static string CheckName(Person p)
        {
            var name1 = p.anschrift.name1;
            var vorname = p.anschrift.vorname;
            if (name1 == "")
            {
                var s = p.listname + ": Familienname muss angegeben werden";
                Fehler(102, s);
                sProtokollfehler += ("DBNA005");
                return s;
            }
            if (vorname == "")
            {
                var g = p.listname + ": Vorname muss angegeben werden";
                Fehler(102, g);
                sProtokollfehler += ("DBNA028");
                return g;
            }
            if (name1.Length < 2)
            {
                var i = p.listname + ": Es müssen mindestens zwei Buchstaben im Namen vorhanden sein";
                Fehler(102, i);
                sProtokollfehler += ("DBNA007");
                return i;
            }
            if (!Helpers.HasAllowedChars(name1))
            {
                var j = p.listname + ": Im Namen sind nur Buchstaben, Ziffern, Leerzeichen und -'. zulässig";
                Fehler(102, j);
                sProtokollfehler += ("DBNA014");
                return j;
            }
            // The words "herr", "unbekannt" and "ohne" are rejected as first name in any case,
            // with code DBNA035.
            if (vorname.ToLower() == "herr" || vorname.ToLower() == "unbekannt" || vorname.ToLower() == "ohne")
            {
                var k = p.listname + ": Als Vorname sind keine fiktiven Namen (Herr, Unbekannt, Ohne, etc.) zulässig";
                Fehler(102, k);
                sProtokollfehler += ("DBNA035");
                return k;
            }
            // Counts the periods to size liste, which then receives their positions from the last
            // to the first.
            var anzahl = 0;
            foreach (var c in name1)
            {
                if (c == '.')
                {
                    anzahl++;
                }
            }
            // Finds each dot from the end: after each step the text is cut before the dot just
            // found, so the next LastIndexOf finds the dot before it.
            var liste = new int[anzahl];
            var temppos = name1;
            for (var i = 0; i < anzahl; i++)
            {
                liste[i] = temppos.LastIndexOf(".");
                temppos = temppos.Substring(0, liste[i]);
                // A period after a digit passes, and so does one after "st" in any case. Example:
                // "Dr.X" fails, since the period follows r. A period at index 0 makes name1[-1]
                // throw and the catch reports it; a period at index 1 after a t reaches index -1
                // for the s test, and the catch lets it pass.
                try
                {
                    if (!Helpers.IsNumber(name1[liste[i] - 1]))
                    {
                        var c = name1[liste[i] - 1];
                        if (c.ToString().ToLower() == "t")
                        {
                            c = name1[liste[i] - 2];
                            if (c.ToString().ToLower() == "s")
                            {
                                continue;
                            }
                        }
                        var s = p.listname + ": Ein Punkt ist nur am Ende des Namens hinter einer Ziffer zulässig";
                        Fehler(102, s);
                        sProtokollfehler += ("DBNA016");
                        return s;
                    }
                }
                catch
                {
                    if (liste[i] == 0)
                    {
                        var s = p.listname + ": Ein Punkt ist nur am Ende des Namens hinter einer Ziffer zulässig";
                        Fehler(102, s);
                        sProtokollfehler += ("DBNA016");
                        return s;
                    }
                    continue;
                }
            }
            // name1 has at least two characters here, so index 1 is in range; the triple test
            // ignores case.
            var c2 = name1[0];
            if (c2.ToString().ToLower() == name1[1].ToString().ToLower() && name1.Length > 2)
            {
                c2 = name1[2];
                if (c2.ToString().ToLower() == name1[0].ToString().ToLower())
                {
                    var s = p.listname + ": Der Name darf nicht mit drei gleichen Buchstaben beginnen";
                    Fehler(102, s);
                    sProtokollfehler += ("DBNA011");
                    return s;
                }
            }
            // The first surname character must be a letter; the next rule lets the last be a
            // letter, a digit or a period.
            if (!Helpers.IsCharacter(name1[0]))
            {
                var s = p.listname + ": Die erste Stelle des Namens muss ein Buchstabe sein";
                Fehler(102, s);
                sProtokollfehler += ("DBNA020");
                return s;
            }
            if (!Helpers.IsCharacter(name1[name1.Length - 1]) && name1[name1.Length - 1] != '.' && !Helpers.IsNumber(name1[name1.Length - 1]))
            {
                var s = p.listname + ": Die letzte Stelle des Namens muss ein Buchstaben, eine Ziffer oder ein Punkt sein";
                Fehler(102, s);
                sProtokollfehler += ("DBNA022");
                return s;
            }
            // Digits must follow a space; unlike the other surname rules this one shows a message
            // for each offending digit, appends DBNA018 each time and does not return.
            if (!Helpers.IsAlpha(name1))
            {
                var j = 0;
                foreach (var c in name1)
                {
                    if (Helpers.IsNumber(c) && name1[j - 1] != ' ')
                    {
                        var s = p.listname + ": Vor einer Zahl ist im Namen nur ein Blank zugelassen";
                        Fehler(102, s);
                        sProtokollfehler += ("DBNA018");
                    }
                    j++;
                }
            }
            // Same hyphen-then-space test as for the birth name; DBNA012 is appended without
            // returning.
            if (name1.Contains("-") && name1.Contains(" ") && name1.IndexOf("-") == name1.IndexOf(" ") - 1)
            {
                var s = p.listname + ": Auf einen Bindestrich darf kein Leerzeichen folgen";
                Fehler(102, s);
                sProtokollfehler += ("DBNA012");
            }
            // First-name rules start here: at least two characters, then only letters, spaces and
            // hyphens.
            if (vorname.Length < 2)
            {
                var s = p.listname + ": Es müssen mindestens zwei Buchstaben im Vornamen vorhanden sein";
                Fehler(102, s);
                sProtokollfehler += ("DBNA029");
                return s;
            }
            foreach (var c in vorname)
            {
                if ((!Helpers.IsCharacter(c) && c != ' ') && c != '-')
                {
                    var s = p.listname + ": Im Vornamen sind nur Buchstaben, Leerzeichen und - zulässig";
                    Fehler(102, s);
                    sProtokollfehler += ("DBNA034");
                    return s;
                }
            }
            // Only the first hyphen in the first name is checked; a hyphen at the start or end
            // is reported by the first and last character checks below.
            if (vorname.Contains("-"))
            {
                if (vorname.IndexOf("-") > 0 && vorname.IndexOf("-") < vorname.Length - 1 && (vorname[vorname.IndexOf("-") - 1] == ' ' || vorname[vorname.IndexOf("-") + 1] == ' '))
                {
                    var s = p.listname + ": Im Vornamen ist ein Leerzeichen vor oder hinter einem Bindestrich nicht zulässig";
                    Fehler(102, s);
                    sProtokollfehler += ("DBNA032");
                    return s;
                }
                // If the hyphen is the last character, reading the next index throws and the empty
                // catch skips the double-hyphen test.
                try
                {
                    if (vorname[vorname.IndexOf("-") + 1] == '-')
                    {
                        var s = p.listname + ": Gleiche Sonderzeichen dürfen im Vornamen nicht aufeinander folgen";
                        Fehler(102, s);
                        sProtokollfehler += ("DBNA030");
                        return s;
                    }
                }
                catch
                {
                }
            }
            // vorname has at least two characters here; unlike the surname rule this triple test
            // is case-sensitive, so "AAa" is not caught.
            if (vorname[0] == vorname[1] && vorname.Length > 2 && vorname[2] == vorname[0])
            {
                var s = p.listname + ": Der Vorname darf nicht mit drei gleichen Buchstaben beginnen";
                Fehler(102, s);
                sProtokollfehler += ("DBNA031");
                return s;
            }
            if (!Helpers.IsCharacter(vorname[0]))
            {
                var s = p.listname + ": Die erste Stelle des Vornamens muss ein Buchstabe sein";
                Fehler(102, s);
                sProtokollfehler += ("DBNA036");
                return s;
            }
            // The first name must end in a letter; this reuses code DBNA036 from the
            // first-character rule.
            if (!Helpers.IsCharacter(vorname[vorname.Length - 1]))
            {
                var s = p.listname + ": Die letzte Stelle des Namens muss ein Buchstaben sein";
                Fehler(102, s);
                sProtokollfehler += ("DBNA036");
                return s;
            }
            return "";
        }

        /// <summary>
        /// Checks occupation fields B1 and B2 and the activity key from the person's job data
        /// against the person group. B1 "0" is tied to groups 102 and 105 and required for group
        /// 102; B2 "0" needs B1 "8" with activity key "888". The first two rules return without
        /// appending a code.
        /// </summary>
        public static string CheckTaetigkeit(Person p)
        {
            var pgs = p.an.pgs.ToString();
            var B1 = p.an.b1.ToString();
            var B2 = p.an.b2.ToString();
            var txttaetigkeit = p.an.taetigkeit;
            if (B1 == "0" && pgs != "102" && pgs != "105")
            {
                return Fehler(102, "B1 Beruf: 0 nur bei Personengruppen 102 und 105 gültig");
            }
            if (pgs == "102" && B1 != "0")
            {
                return Fehler(102, "B1 Beruf: Bei Personengruppe 102 muss Berufsfeld B1 0 sein");
            }
            if (B2 == "0")
            {
                if (B1 != "8" || txttaetigkeit != "888")
                {
                    sProtokollfehler += ("DBME150");
                    return Fehler(102, p.anschrift.name1 + ": B2 Ausbildung: '0' nur erlaubt, wenn B1 = 8 u. Tätigkeitsschlüssel = 888");
                }
            }
            if (txttaetigkeit == "")
            {
                sProtokollfehler += ("DBME146");
                return Fehler(102, "Tätigkeitsschlüssel muss angegeben werden");
            }
            if (B1 == "")
            {
                sProtokollfehler += ("DBME148");
                return Fehler(102, "Feld Beruf B1 muss angegeben werden");
            }
            if (B2 == "")
            {
                sProtokollfehler += ("DBME150");
                return Fehler(102, "Feld Ausbildung B2 muss angegeben werden");
            }
            return "";
        }

        /// <summary>
        /// Checks the four-character contribution group key bgs against a table per person group,
        /// then date and health-insurance rules. The key is split by position into KV, RV, AV and
        /// PV digits. An error text is returned only for a wrong key length or an unknown group;
        /// other failures show messages, some append DBME111, and the method still returns an empty
        /// string.
        /// </summary>
        public static string CheckVersicherungen(string pg, string bgs, string kkasse, string datum)
        {
            if (bgs.Length != 4)
            {
                return Fehler(102, "Der Beitragsgruppenschlüssel ist nicht korrekt");
            }
            var KV = bgs[0].ToString();
            var RV = bgs[1].ToString();
            var AV = bgs[2].ToString();
            var PV = bgs[3].ToString();
            var KK = kkasse;
            var datum2 = datum;
            var gueltig = new bool[5];
            // Each '|' entry is "group;KV;RV;AV;PV" with comma lists of allowed digits. gueltig[0]
            // records that the group was found, gueltig[1] to gueltig[4] that each digit appears
            // in its list. Example: group "104" with key "0100" passes every position; "0200"
            // fails only RV, since 2 is not in "1,3".
            foreach (var i in "101;0,1,2,3,6,9;0,1,2,3,4;0,1,2;0,1,2|102;0,1,3,4,9;0,1,2;0,1;0,1,2|103;0,1,2,3,4,9;0,1,2;0,1,2;0,1,2|104;0;1,3;0;0|105;0,1,2,3;0,1,2;0,1;0,1,2|106;0,6;0,1,2,3,4;0;0|107;0,1,2,3;0,1,2;0,1;0,1,2|108;0,3,4,9;0,1,2;0;0,1,2|109;0,1,3,6;0,1,2,5,6;0,1,2;0,1,2|110;0;0;0;0|111;0,1,2,3;1,2;0,1;0,1,2|112;0,4;0,1,2,3,4;0,1,2;0,1,2|113;0,1,3,9;0,1,2,3,4;0,1,2;0,1,2|114;5;0,1,2,3,4;0,1,2;0|116;0,3;0,1,2;0;0,1,2|118;0,1,2,3,9;1,2,3,4;0;0,1,2|119;0,3,9;3,4;0,1,2;0,1,2|121;1,3;0,1;0,1;0,1,2|122;0,1,3,9;0,1;0,1;0,1,2|123;0,1,3,9;0,1;0,1;0,1,2|127;0,1,2,3;1,2,3,4;0,1;0,1,2|140;0,1,2,3,9;0,1,2,3,4;0,1,2;0,1,2|141;1;1,2;0,1;1,2|142;0,1,3,9;0,1,2;0,1;0,1,2|143;0;1,2;0;0|149;0,3,9;3,4;0,1,2;0,1,2|190;0;0;0;0".Split('|'))
            {
                var liste = i.Split(';');
                if (pg == liste[0])
                {
                    gueltig[0] = true;
                    for (var x = 1; x < 5; x++)
                    {
                        foreach (var liste_pos in liste[x].Split(','))
                        {
                            switch (x)
                            {
                                case 1:
                                    if (KV == liste_pos)
                                    {
                                        gueltig[x] = true;
                                    }
                                    break;
                                case 2:
                                    if (RV == liste_pos)
                                    {
                                        gueltig[x] = true;
                                    }
                                    break;
                                case 3:
                                    if (AV == liste_pos)
                                    {
                                        gueltig[x] = true;
                                    }
                                    break;
                                case 4:
                                    if (PV == liste_pos)
                                    {
                                        gueltig[x] = true;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            // An unknown group returns at once; the message box is skipped when pg is empty, but
            // the text is returned either way.
            if (!gueltig[0])
            {
                if (pg != "")
                {
                    Fehler(102, "Die Personengruppe ist inkorrekt");
                }
                return "Die Personengruppe ist inkorrekt";
            }
            if (!gueltig[1])
            {
                Fehler(102, "Der Krankenversicherungsschlüssel ist inkorrekt");
                sProtokollfehler += ("DBME111");
            }
            if (!gueltig[2])
            {
                Fehler(102, "Der Rentenversicherungsschlüssel ist inkorrekt");
                sProtokollfehler += ("DBME111");
            }
            if (!gueltig[3])
            {
                Fehler(102, "Der Arbeitslosenversicherungsschlüssel ist inkorrekt");
                sProtokollfehler += ("DBME111");
            }
            if (!gueltig[4])
            {
                Fehler(102, "Der Pflegeversicherungsschlüssel ist inkorrekt");
                sProtokollfehler += ("DBME111");
            }
            // datum2 is dd.MM.yyyy text; RV digit 6 after 2004 and KV digit 6 for group 109 before
            // month 4 of 1999 only show messages, without codes.
            if (RV == "6" && int.Parse(datum2.Substring(6)) > 2004)
            {
                Fehler(102, "Die Beitragsgruppe 6 in der Rentenversicherung ist für Zeiträume nach dem 31.12.2004 unzulässig");
            }
            if (KV == "6" && pg == "109")
            {
                if (int.Parse(datum2.Substring(6)) < 1999 || ((int.Parse(datum2.Substring(6)) == 1999) && (int.Parse(datum2.Substring(3, 2)) < 4)))
                {
                    Fehler(102, "Die Beitragsgruppe 6 in der Krankenversicherung ist nur nach dem 31.03.1999 zulässig");
                }
            }
            // KV 6 or RV 5 or 6 require the health-insurance number to equal the fixed value
            // shown; any other value shows a message.
            if (KV == "6" || RV == "5" || RV == "6")
            {
                if (KK != "98000006")
                {
                    Fehler(102, "Die Beitragsgruppe 6 in der Krankenversicherung und die Beitragsgruppen 5 und 6 in der Rentenversicherung dürfen nur an die Knappschaft übermittelt werden");
                }
            }
            return "";
        }

        /// <summary>
        /// Supplies group, key and health-insurance number from the person's job data, with the
        /// entry date as the reference date.
        /// </summary>
        public static string CheckVersicherungen(Person p)
        {
            var KK = p.an.kkasse;
            var datum2 = p.an.eintritt.ToString("dd.MM.yyyy");
            return CheckVersicherungen(p.an.pgs.ToString(), p.an.bgs, KK, datum2);
        }

        /// <summary>
        /// Runs the address, period, birth-data and insurance checks for one person in that order.
        /// Their returned texts are discarded, so failures reach the caller only through message
        /// boxes and the codes in sProtokollfehler, and a failure in one check does not stop the
        /// next. It does not call PrepareChecking itself.
        /// </summary>
        public static void DoChecks(Person p, int grund)
        {
            var grundszr = grund.ToString();
            CheckAnschrift(p.anschrift);
            CheckDate(p);
            CheckGebAngaben(p);
            CheckVersicherungen(p);
        }

        /// <summary>
        /// Shows the message in a modal box, which blocks until the user closes it, and returns the
        /// same text so callers can write return Fehler(...).
        /// </summary>
        public static string Fehler(int i, string a)
        {
            MessageBox.Show("Fehler: " + a);
            return a;
        }

        /// <summary>
        /// Runs the external check with the default program and passes the caller's pass count on
        /// unchanged.
        /// </summary>
        public static string Kernpruefung(string datensatz, int durchlauf)
        {
            return Kernpruefung(datensatz, durchlauf, 0);
        }

        /// <summary>
        /// Writes the record to eingabe.txt, runs the checking program with the input, output and
        /// error file names and a timestamp, waits for the error file and returns its text. The
        /// work files have fixed names in the current directory, so runs must not overlap. Jahr
        /// 2012 selects a second program; any other value uses the default.
        /// </summary>
        public static string Kernpruefung(string datensatz, int durchlauf, int Jahr)
        {
            var retData = "";
            try
            {
                if (durchlauf > 5)
                {
                    retData = "DBFEKernprüfung nicht ausgeführt";
                    return retData;
                }
                durchlauf++;
                var kernpruef_dll = "du055c.exe";
                // Für 2012
                if (Jahr == 2012)
                {
                    kernpruef_dll = "du055c2012.exe";
                }
                // FileInfo resolves the program name against the current directory, giving the
                // full path handed to the process start.
                var ossysfileinfo = new FileInfo(kernpruef_dll);
                var eingabe = "eingabe.txt";
                // The same Encoding.Default is used when the error file is read back below.
                File.WriteAllText(eingabe, datensatz, Encoding.Default);
                var fehler = "fehler.txt";
                var ausgabe = "ausgabe.txt";
                // Old error and output files are removed first so a leftover fehler.txt cannot end
                // the wait loop at once; File.Delete of a missing file does not throw, and other
                // failures such as a locked file are ignored.
                try
                {
                    File.Delete(fehler);
                    File.Delete(ausgabe);
                }
                catch
                {
                }
                var p = new Process();
                // The timestamp is tomorrow's date and time formatted yyyy.MM.dd.hh:mm:ss with the
                // periods then turned into slashes, so it reads yyyy/MM/dd/hh:mm:ss with a 12-hour
                // hour. A quote is inserted before any "C:" and after any ".tmp" in the whole
                // argument string.
                p.StartInfo = new ProcessStartInfo(ossysfileinfo.FullName, (eingabe + " " + ausgabe + " " + fehler + " " + (DateTime.Now.AddDays(1)).ToString("yyyy.MM.dd.hh:mm:ss").Replace(".", "/")).Replace("C:", "\"C:").Replace(".tmp", ".tmp\""));
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // A missing program makes Start throw a non-IO exception, which ends in the "nicht
                // durchgeführt" text of the last catch.
                p.Start();
                // Polls every 50 ms until the tool creates the error file or exits; a tool that
                // neither writes fehler.txt nor exits blocks the calling thread.
                do
                {
                    Thread.Sleep(50);
                } while (!File.Exists(fehler) && !p.HasExited);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                p.Close();
                // If the program exited without writing fehler.txt, or still holds it open,
                // reading throws FileNotFoundException or another IOException, and the catch below
                // starts the run again.
                var filestring = File.ReadAllText(fehler, Encoding.Default);
                File.Delete(eingabe);
                File.Delete(fehler);
                File.Delete(ausgabe);
                retData = filestring;
            }
            catch (IOException)
            {
                // Any IOException, for example a work file still locked, starts the whole run
                // again; durchlauf counts the retries and stops them after the sixth pass with
                // "DBFEKernprüfung nicht ausgeführt", which GetFehlertexte picks up as an error.
                retData = Kernpruefung(datensatz, durchlauf, Jahr);
            }
            catch
            {
                retData = "DBFEKernprüfung nicht durchgeführt";
            }
            return retData;
        }

        /// <summary>
        /// Splits checker output into error entries by putting a '|' before every DBFE, DSME, DSKO,
        /// VOSZ and NCSZ marker and splitting there; only pieces starting with DBFE are returned.
        /// Example: "xDBFE0001 TextDSME12" gives the pieces "x", "DBFE0001 Text" and "DSME12", and
        /// the result holds only "DBFE0001 Text". A '|' already in the input splits it too.
        /// </summary>
        public static string[] GetFehlertexte(string datensatz)
        {
            datensatz = datensatz.Replace("DBFE", "|DBFE");
            datensatz = datensatz.Replace("DSME", "|DSME").Replace("DSKO", "|DSKO").Replace("VOSZ", "|VOSZ").Replace("NCSZ", "|NCSZ");
            string[] retVal = datensatz.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            var retstring = new List<string>();
            foreach (string s in retVal)
            {
                if (s.StartsWith("DBFE"))
                {
                    retstring.Add(s);
                }
            }
            return retstring.ToArray();
        }

        /// <summary>
        /// Formats each DBFE entry longer than 11 characters as " - (" plus its first 11 characters
        /// plus "):" on one line, the rest on the next and a blank line after; shorter entries are
        /// dropped. Example: "DBFE1234567Text" yields " - (DBFE1234567):", then "Text".
        /// </summary>
        public static string GetFehlertexteFortlaufend(string datensatz)
        {
            var dimfehler = GetFehlertexte(datensatz);
            var fehlertexte = "";
            foreach (string t in dimfehler)
            {
                if (t.Length > 11)
                {
                    fehlertexte = fehlertexte + " - (" + t.Substring(0, 11) + "):\r\n" + t.Substring(11) + "\r\n\r\n";
                }
            }
            return fehlertexte;
        }

        /// <summary>
        /// Runs the native plausi routine on a record and shows each DBFE error it finds. The
        /// record goes in through sFehler, whose capacity is raised to the record length plus 1000
        /// so the routine has room to write. Everything from the first DBFE onward is split at each
        /// marker and every piece is shown in its own message box; that tail, markers included, is
        /// returned, or an empty string when no marker occurs.
        /// </summary>
        public static string CheckFehler(string text)
        {
            var sFehler = new StringBuilder();
            var rueckFehler = new StringBuilder();
            var rcp = new StringBuilder();
            sFehler.EnsureCapacity(text.Length + 1000);
            sFehler.Append(text);
            rueckFehler.EnsureCapacity(100);
            rcp.Capacity = 2;
            try
            {
                // The third argument is yyyyMMddHHmmss, the millisecond text as shaped by
                // Helpers.TrimStringRight to three places, and "000". rueckFehler goes in the rcp
                // position and rcp, with capacity 2, in the ver position.
                plausi("AGDEU", sFehler, DateTime.Now.ToString("yyyyMMddHHmmss") + Helpers.TrimStringRight(DateTime.Now.Millisecond.ToString(), 3) + "000", rueckFehler, rcp);
            }
            catch
            {
                // A failing native call, for example when the DLL cannot be loaded, appends a DBFE
                // marker so the split below still shows a message.
                sFehler.Append("DBFEKernprüfung nicht durchgeführt");
            }
            string[] dimerr = null;
            string sErrors = "";
            if (sFehler.ToString().Contains("DBFE"))
            {
                sErrors = sFehler.ToString().Substring(sFehler.ToString().IndexOf("DBFE"));
            }
            // With no DBFE, sErrors stays empty and the split yields no pieces, so no box is shown
            // and an empty string is returned.
            dimerr = sErrors.Split(new[] { "DBFE" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string t in dimerr)
            {
                MessageBox.Show(t);
            }
            return sErrors;
        }
    }
}
