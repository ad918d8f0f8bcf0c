/*
 * Supplies fixed display texts for contribution group keys, DEÜV notification fields and
 * ABAS-Schlüssel. The four Gruppen methods each build one string of lines, with a newline after
 * every entry including the last. The other methods return a new string array on every call, so a
 * caller can change an array without affecting later calls. Nine of the ten arrays start with an
 * empty entry; Grund does not. Non-empty entries start with their key followed by a space and the
 * text, except in Land, which holds codes only.
 */
namespace SyroZa
{
    /// <summary>
    /// Has no fields or state, so every method returns the same content each time and the methods
    /// can be called in any order.
    /// </summary>
    public static class ProgrammTexte
    {
        /// <summary>
        /// Gruppenschlüssel für SV Beiträge
        /// </summary>
        /// <returns></returns>
        public static string GruppenKV()
        {
            // The keys skip 7 and 8 and jump from 6 to 9, so code that parses this text cannot
            // assume consecutive keys. Key and text are separated by two spaces, unlike the single
            // space in the array entries.
            string stKV = "";
            stKV += "0  kein Beitrag\n";
            stKV += "1  allgemeiner Beitrag\n";
            stKV += "2  erhöhter Beitrag\n";
            stKV += "3  ermäßigter Beitrag\n";
            stKV += "4  Beitrag zur landwirtschaftlichen KV\n";
            stKV += "5  Arbeitgeberbeitrag zur landwirtschaftlichen KV\n";
            stKV += "6  Pauschalbeitrag für geringfügig Beschäftigte\n";
            stKV += "9  Firmenzahler (freiwillige Krankenversicherung)\n";
            return stKV;
        }

        /// <summary>
        /// Only keys 0, 1, 3 and 5 appear. Because the last of the four lines also ends in a
        /// newline, splitting the result on the newline yields a fifth, empty element.
        /// </summary>
        public static string GruppenRV()
        {
            string stRV = "";
            stRV += "0  kein Beitrag\n";
            stRV += "1  voller Beitrag zur RV\n";
            stRV += "3  halber Beitrag zur RV\n";
            stRV += "5  Pauschalbeitrag zur RV (Minijob)\n";
            return stRV;
        }

        /// <summary>
        /// Same layout as GruppenRV, with the consecutive keys 0, 1 and 2.
        /// </summary>
        public static string GruppenAV()
        {
            string stAV = "";
            stAV += "0  kein Beitrag\n";
            stAV += "1  voller Beitrag zur AV\n";
            stAV += "2  halber Beitrag zur AV\n";
            return stAV;
        }

        /// <summary>
        /// Same three keys and wording as GruppenAV, with PV in place of AV in each line.
        /// </summary>
        public static string GruppenPV()
        {
            string stAV = "";
            stAV += "0  kein Beitrag\n";
            stAV += "1  voller Beitrag zur PV\n";
            stAV += "2  halber Beitrag zur PV\n";
            return stAV;
        }


        /// <summary>
        /// Befüllt die Combobox für die DEÜV Personenstatus
        /// </summary>
        /// <returns></returns>
        public static string[] Status()
        {
            // Index 0 is the empty entry, so combobox index 1 maps to key 1 and index 2 to key 2.
            return new string[] { "", "1 Verwandter", "2 Geschäftsführer" };
        }

        /// <summary>
        /// Befüllt die Combobox für DEÜV Staatsangehörigkeit
        /// </summary>
        /// <returns></returns>
        public static string[] Nationalitaet()
        {
            // Keys are neither unique nor sorted. 000 deutsch, 126 dänisch and 368 amerikanisch
            // each appear twice, and keys such as 395, 399 and 599 label several territories. The
            // same text can also carry different keys, as chinesisch with 479 and 465,
            // kongolesisch with 245 and 246, and koreanisch with 434 and 467. A lookup by key or
            // by text must therefore expect more than one match, and the array index cannot serve
            // as a code.
            return new string[] {"", "000 deutsch", "998 ungekl. (s.u. nach 'z')", "423 afghanisch", "287 ägyptisch", "121 albanisch", "221 algerisch",
"368 amerikanisch", "399 Amerik.-Jungferninseln", "599 Amerik.-Samoa", "123 andorranisch", "223 angolanisch", "395 Anguilla",
"395 Antarktis-Territorium", "320 antiguanisch", "274 äquatorialguineisch", "323 argentinisch", "422 armenisch", "425 aserbeidschanisch",
"225 äthiopisch", "523 australisch", "324 bahamaisch", "424 bahrainisch", "460 bangladeschisch", "322 barbadisch", "124 belgisch", "330 belizisch",
"229 beninisch", "395 Bermuda", "426 bhutanisch", "326 bolivianisch", "122 bosnisch-herzegowinisch", "227 botsuanisch", "327 brasilianisch",
"395 Brit.-Jungferninseln", "429 bruneiisch", "125 bulgarisch", "258 burkinisch", "291 burundisch", "599 Canton und Enderbury", "332 chilenisch",
"479 chinesisch", "527 von den Cookinseln", "334 costaricanisch", "231 ivorisch", "126 dänisch", "000 deutsch", "333 dominicanisch", "335 dominikanisch",
"230 dschibutisch", "336 ecuadorianisch", "337 salvadorianisch", "224 eritreisch", "127 estnisch", "395 Falklandinseln", "126 dänisch", "526 fidschianisch",
"128 finnisch", "129 französisch", "399 Franz.-Guayana", "599 Franz.-Polynesien", "236 gabunisch", "237 gambisch", "430 georgisch", "238 ghanaisch", "195 Gibraltar",
"340 grenadisch", "134 griechisch", "399 Grönland", "168 britisch", "399 Guadeloupe", "599 Guam", "345 guatemaltekisch", "261 guineisch",
"259 guinea-bissauisch", "328 guyanisch", "346 haitianisch", "347 honduranisch", "495 Hongkong", "436 indisch", "437 indonesisch", "195 Insel Man",
"438 irakisch", "439 iranisch", "135 irisch", "136 isländisch", "441 israelisch", "137 italienisch", "355 jamaikanisch", "442 japanisch",
"421 jemenitisch", "445 jordanisch", "138 jugoslawisch", "395 Kaimaninseln", "446 kambodschanisch", "262 kamerunisch", "348 kanadisch",
"195 Kanalinseln", "242 kapverdisch", "444 kasachisch", "447 katarisch", "243 kenianisch", "450 kirgisisch", "530 kiribatisch", "349 kolumbianisch",
"244 komorisch", "245 kongolesisch", "246 kongolesisch", "434 koreanisch", "467 koreanisch", "130 kroatisch", "351 kubanisch", "448 kuwaitisch",
"449 laotisch", "226 lesothisch", "139 lettisch", "451 libanesisch", "247 liberianisch", "248 libysch", "141 liechtensteinisch", "142 litauisch",
"143 luxemburgisch", "499 Macau", "249 madagassisch", "144 makedonisch", "256 malawisch", "482 malaysisch", "454 maledivisch", "251 malisch",
"145 maltesisch", "252 marokkanisch", "544 marshallisch", "399 Martinique", "239 mauretanisch", "253 mauritisch", "299 Mayotte", "353 mexikanisch",
"545 mikronesisch", "146 moldauisch", "147 monegassisch", "457 mongolisch", "395 Montserrat", "254 mosambikanisch", "427 myanmarisch", "267 namibisch",
"531 nauruisch", "458 nepalesisch", "599 Neukaledonien", "536 neuseeländisch", "354 nicaraguanisch", "148 niederländisch", "399 Niederl. Antillen",
"255 nigrisch", "232 nigerianisch", "533 niueanisch", "525 Nördl. Marianen", "149 norwegisch", "456 omanisch", "151 österreichisch", "461 pakistanisch",
"537 palauisch", "357 panamaisch", "538 papua-neuguineisch", "359 paraguayisch", "599 Pazif. Inseln", "361 peruanisch", "462 philippinisch",
"595 Pitcairn-Insel", "152 polnisch", "153 portugiesisch", "399 Puerto Rico", "299 Réunion", "265 ruandisch", "154 rumänisch", "160 russisch", "399 Saint Pierre",
"524 salomonisch", "257 sambisch", "543 samoanisch", "156 sanmarinesisch", "268 santomeisch", "472 saudiarabisch", "157 schwedisch", "158 schweizerisch", "269 senegalesisch",
"132 serbisch", "271 seychellisch", "272 sierraleonisch", "233 simbabwisch", "474 singapurisch", "155 slowakisch", "131 slowenisch", "273 somalisch",
"161 spanisch", "431 srilankisch", "295 St. Helena", "370 St. Kitts", "366 lucianisch", "369 vincentisch", "263 südafrikanisch", "276 sudanesisch",
"364 surinamisch", "281 swasiländisch", "475 syrisch", "470 tadschikisch", "465 chinesisch", "282 tansanisch", "476 thailändisch", "483 Timor-Leste",
"283 togoisch", "599 Tokelau-Inseln", "541 tongaisch", "371 Trinidad/Tobago", "284 tschadisch", "164 tschechisch", "285 tunesisch", "163 türkisch",
"471 turkmenisch", "395 Turks-/Caicosinseln", "540 tuvaluisch", "286 ugandisch", "166 ukrainisch", "165 ungarisch", "365 uruguayisch", "477 usbekisch",
"532 vanuatuisch", "167 vatikanisch", "367 venezolanisch", "469 Ver. Arab. Emirate", "368 amerikanisch", "432 vietnamesisch", "169 weißrussisch (belarussisch)",
"289 zentralafrikanisch", "181 zyprisch", "195 br. in Europa", "295 br. in Afrika", "395 br. in Amerika", "495 br. in Asien", "595 br. Australien", "199 übriges Europa", "299 übriges Afrika",
"399 übriges Amerika", "499 übriges Asien", "599 übriges Ozeanien", "996 unbek. Ausland", "997 staatenlos", "998 ungeklärt", "999 Ohne Angabe" };
        }

        /// <summary>
        /// Grund für die Meldung
        /// </summary>
        /// <returns></returns>
        public static string[] Grund()
        {
            // Entries are not in key order: 40 follows 72, and 20 sits near the end. Code that
            // needs the key must read the leading digits of the entry rather than rely on the
            // index. With no empty first entry, index 0 holds key 10.
            return new string[] {"10 Beginn der Beschäftigung", "11 Krankenkassenwechsel", "12 Beitragsgruppenwechsel", "13 Änderung im Beschäftigungsverhältnis",
"30 Ende der Beschäftigung", "31 Krankenkassenwechsel", "32 Beitragsgruppenwechsel", "33 Änderung im Beschäftigungsverhältnis",
"34 Ende SV-pfl. Besch. nach Unterbr. von mehr als 1 Monat", "35 Arbeitskampf von länger als einem Monat", "36 Wechsel des Entgeltabrechnungssystems", "49 Tod",
"71 Meldung des Vortages der Insolvenz / der Freistellung", "72 Entgeltmeldung zum rechtlichen Ende der Beschäftigung",
"40 Gleichzeitige An- und Abmeldung wegen Ende der Beschäftigung", "50 Jahresmeldung", "70 Jahresmeldung für freigestellte Arbeitnehmer",
"51 Unterbrechungsmeldung wegen Bezug von Entgeltersatzleistungen", "52 Unterbrechungsmeldung wegen Elternzeit", "53 Unterbrechungsmeldung wegen gesetzlicher Dienstpflicht",
"56 Meldung des Unterschiedsbetrags bei Entgeltersatzleistungen Altersteilzeit", "60 Änderung des Namens", "61 Änderung der Anschrift", "63 Änderung der Staatsangehörigkeit",
"54 Meldung eines einmalig gez. Arbeitsentgelts (Sondermeldung)",
"55 Meldung von nicht vereinbarungsgemäß verwendetem Wertguthaben",
"57 Gesonderte Meldung nach § 194 Abs. 1 SGB VI", "20 Sofortmeldung", "58 GKV-Monatsmeldung" };
        }

        /// <summary>
        /// ABAS-Schlüssel zur Schulbildung/Vorbildung
        /// </summary>
        /// <returns></returns>
        public static string[] B1Schule()
        {
            // For keys 1 to 4 the array index equals the key, but key 9 sits at index 5.
            return new string[] {"", "1 Ohne Schulabschluss",
"2 Haupt-/Volksschule",
"3 Mittlere Reife o. gleichw.",
"4 Abitur / Fachabitur",
"9 Abschluss unbekannt"};
        }

        public static string[] B2Ausbildung()
        {
            // Index and key match for 1 to 6; key 9 is at index 7.
            return new string[] {"", "1 ohne Berufsausbdg.",
"2 mit Berufsausbdg.",
"3 Meister o. Fachschule",
"4 Bachelor",
"5 Dipl./Master/Staatsex.",
"6 Promotion",
"9 Abschluss unbek."};
        }

        public static string[] B3Leiharbeit()
        {
            // After the empty entry only keys 1 and 2 follow, at indexes 1 and 2.
            return new string[] {"", "1 Kein Leiharbeiter",
"2 Leiharb. UN u. Leiharb."};
        }

        public static string[] B4Vertrag()
        {
            // Keys 1 to 4 sit at the same indexes, so the selected index equals the key.
            return new string[] {"", "1 unbefr. Vollzeit",
"2 unbefr. TZ (<18h)",
"3 befr. Vollzeit",
"4 befr. TZ (<18h)"};
        }

        public static string[] B1Alt()
        {
            // Index and key differ throughout. Key 0 is at index 1, and after key 4 at index 5 the
            // keys jump to 7, 8 and 9 at indexes 6 to 8.
            return new string[] {"", "0 Auszubildender",
"1 Arbeiter (nicht Facharbeiter)",
"2 Arbeiter (Facharbeiter)",
"3 Meister",
"4 Angestellter",
"7 Heimarbeiter",
"8 Teilzeit unter 18 Std/Woche",
"9 Teilzeit ab 18 Std/Woche"
};
        }

        public static string[] B2Alt()
        {
            // Keys 1 to 7 sit at indexes 1 to 7. Keys 4 and 5 carry identical text, so the text
            // alone cannot tell them apart.
            return new string[] {"", "1 Hauptsch./mittl. Reife o. Berufsausbldg",
"2 Hauptsch./mittl. Reife m. Berufsausbldg",
"3 Abitur o. Berufsausbldg",
"4 Abitur m. Berufsausbldg",
"5 Abitur m. Berufsausbldg",
"6 Hochschulabschluss",
"7 Unbekannt/k.A."
};
        }

        /// <summary>
        /// Land des Geburtsortes
        /// </summary>
        /// <returns></returns>
        public static string[] Land()
        {
            // Holds codes only, without descriptions, and starts with two empty entries, so the
            // first code is at index 2. The order differs from Nationalitaet: index 2 holds AFG
            // here but 998 there, with 423 afghanisch at index 3. An index from one list therefore
            // cannot be used in the other.
            return new string[]{"", "", "AFG", "ET", "AL", "DZ", "AJ", "AS", "AND", "AGO", "ANG", "AT", "ANT", "AQU", "RA", "ARM", "ASE", "ETH", "AUS", "BS", "BRN", "BD", "BDS",
"B", "BH", "DY", "BER", "BHT", "BOL", "BIH", "RB", "BR", "BJ", "BRU", "BG", "HV", "RU", "CUE", "RCH", "TJ", "COI", "CR", "CI", "D", "DK", "WD", "DOM",
"DSC", "EC", "ES", "ERI", "EST", "FAL", "FR", "FJI", "FIN", "F", "FG", "FP", "GAB", "WAG", "GEO", "GH", "GIB", "WG", "GR", "GRO", "GB", "GUA",
"GUM", "GCA", "RG", "GUB", "GUY", "RH", "HCA", "HOK", "IND", "RI", "MAN", "IRQ", "IR", "IRL", "IS", "IL", "I", "JA", "J", "YEM", "JOR", "YU",
"KAI", "K", "CAM", "CDN", "KAN", "CV", "KAS", "QAT", "EAK", "KIS", "KIB", "CO", "KOM", "RCB", "ZRE", "KOR", "ROK", "HR", "C", "KWT", "LAO", "LS",
"LV", "RL", "LB", "LAR", "FL", "LT", "L", "MAC", "RM", "MK", "MW", "MAL", "BIO", "RMM", "M", "MA", "MAR", "MAT", "RIM", "MS", "MAY", "MEX", "MIK",
"MD", "MC", "MON", "MOT", "MOZ", "MYA", "SWA", "NAU", "NEP", "NKA", "NZ", "NIC", "NL", "NLA", "RN", "WAN", "NIU", "NMA", "N", "MAO", "A", "PK", "PAL", "PA",
"PNG", "PY", "PIN", "PE", "RP", "PIT", "PL", "P", "PRI", "REU", "RWA", "RO", "RUS", "PIE", "SOL", "Z", "WS", "RSM", "STP", "SAU", "S", "CH", "SN", "SCG",
"SY", "WAL", "ZW", "SGP", "SK", "SLO", "SP", "E", "CL", "HEL", "SCN", "WL", "WV", "ZA", "SUD", "SME", "SD", "SYR", "TAD", "RC", "EAT", "T", "OTI", "TG",
"TOK", "TON", "TT", "CHD", "CZ", "TN", "TR", "TUR", "TUC", "TUV", "EAU", "UA", "H", "ROU", "USB", "VAN", "V", "YV", "UAE", "USA", "VN", "BY", "RCA", "CY"};
        }
    }
}
