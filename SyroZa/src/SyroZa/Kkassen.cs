/*
 * Holds health-insurer records keyed by their bn string and turns their text-valued rate tables
 * into integer values for a given month. loadFile resolves the data directory from the registry,
 * runs download when the rate files are missing, deserializes the XML into Intern.KK records and
 * then calls loadFile2015, which hands kassen to BeitragssatzdateiV5 and receives the
 * zusatzbeitraege list. Callers look up a record through the string indexer, which wraps it in a
 * KK2 and merges any stored address; KK2 then picks the rate entry in force for a month. Only the
 * version byte and the address table are serialized, so rate data must be loaded again after
 * deserialization.
 */
using System;
using System.IO;
using System.Collections;
using BC;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace SyroZa
{
    [Serializable()]
    public class Kkassen : Target, ISerializable
    {
        static string[] kkKurz = { "67329358 AOK BW", "87880235 AOK BY" };

        /// <summary>
        /// Lookup table for GetKurzbezeichnung: one record per line, a code, a semicolon, then a
        /// short name that may carry trailing spaces. Lines after the first begin with indentation
        /// whitespace, which GetKurzbezeichnung trims before matching.
        /// </summary>
        static string Kassenbezeichnung =
            @"67329358;AOK Bad
            87880235;AOK BY
            90235319;AOK B
            01000126;AOK BB
            20012084;AOK B
            15039702;AOK HB
            45118687;AOK H
            01000080;AOK MB
            29720865;AOK NS
            34364249;AOK RL
            51605725;AOK RP
            55420162;AOK SL
            05174740;AOK S 
            01029141;AOK SA
            13460004;AOK SH
            01000159;AOK TH
            33526082;AOK WL
            45168416;Ärz Hes
            18284142;Bay. Ar
            42938966;BEK    
            99990009;Benutzerdefiniert
            93994386;BKK 2000
            23709856;BKK 24
            15517437;BKK A.S
            41378433;BKK Ach
            52623109;BKK AV
            66458503;BKK AE
            13965709;BKK Ahl
            81576541;BKK AKS
            08672681;BKK At
            31701811;BKK At
            01085925;BKK Ak
            82740245;BKK Ak
            71579930;BKK Akz
            62782698;BKK Al
            87954655;BKK All
            11595126;BKK AAG
            36308586;BKK Alt
            30165364;BKK ANK
            20156113;BKK ATL
            88571250;BKK ATU
            82889062;BKK Aud
            88594725;BKK ACl
            49003443;BKK BHN
            45094246;BKK BNK
            42039606;BKK Bag
            32579095;BKK BS
            66775870;BKK BK
            75636535;BKK BV
            42064777;BKK BY
            16839984;BKK BD
            68204344;BKK BV
            42039708;BKK BG
            31323584;BKK BM
            41690170;BKK BJB
            15517277;BKK BlV
            87271125;BKK BMW
            32124062;BKK Bog
            67572593;BKK BSC
            30980327;BKK BPW
            20043172;BKK Bec
            47034975;BKK Bra
            45094199;BKK Bra
            21115148;BKK BS
            20156179;BKK Bre
            72885216;BKK Brs
            01083068;BKK BVM
            15166978;BKK BVM
            01083386;BKK Car
            29212461;BKK Con
            33865367;BKK Con
            60393294;BKK COM
            26203215;BKK Cur
            68216980;BKK Dai
            15054079;BKK DSA
            48676321;BKK DBV
            52156763;BKK Deb
            40770142;BKK Deg
            42954411;BKK DEL
            01086163;BKK Dag
            35087770;BKK Dag
            36308702;BKK Dem
            25934110;BKK DER
            34401277;BKK DB
            67573219;BKK Dt
            31323686;BKK Dia
            13780001;BKK Drä
            15517459;BKK BP
            15517299;BKK SHE
            31323799;BKK Dür
            31701822;BKK Eic
            29717581;BKK Ene
            69785429;BKK EVB
            44388738;BKK ENK
            46939789;BKK E&Y
            34369034;BKK Ess
            15517313;BKK ESO
            30168049;BKK EUR
            35087634;BKK EVS
            26515319;BKK EWE
            22178373;BKK Exk
            86772584;BKK Fab
            62782734;BKK FAH
            41690103;BKK Fal
            20156168;BKK Fir
            38029274;BKK Frd
            52360265;BKK FOR
            63922962;BKK FRB
            01083422;BKK FTE
            74705661;BKK FTE
            39426585;BKK Fut
            41690169;BKK FWB
            01086049;BKK G+H
            52360298;BKK G+H
            66105948;BKK Gae
            38032224;BKK GBK
            48698890;BKK Ges
            31323802;BKK Gil
            42064686;BKK Goe
            47034931;BKK Gth
            35087667;BKK Gri
            60393261;BKK Grz
            11602870;BKK G+J
            15517357;BKK H  
            44377871;BKK HEA
            33954979;BKK Hei
            01018182;BKK Hei
            36916946;BKK Hei
            47034920;BKK Hen
            36916980;BKK HER
            47034953;BKK Her
            63307405;BKK Hoc
            45094213;BKK Hoe
            33542550;BKK Hoe
            26203237;BKK Hüt
            89748921;BKK Hyp
            48698845;BKK IHV
            36308622;BKK INO
            24748081;BKK Mey
            39426632;BKK Kai
            05045203;BKK KBA
            51980490;BKK KEV
            94218839;BKK KM
            38036137;BKK Köl
            75925585;BKK Kön
            46967693;BKK KPM
            74157435;BKK Kro
            42039719;BKK Kru
            35430561;BKK Ktp
            48698889;BKK Lin
            63922871;BKK LOG
            38029285;BKK LV
            67572537;BKK MAH
            87954713;BKK MAN
            34411097;BKK Man
            66620394;BKK Mar
            48063096;BKK May
            44815763;BKK MED
            36916935;BKK Mel
            44377882;BKK Mer
            01085093;BKK MET
            38015917;BKK MET
            63494759;BKK Mhp
            31323700;BKK Mie
            94423554;BKK Mdt
            15517302;BKK MOB
            65710574;BKK MTU
            45094601;BKK Nec
            77305885;BKK N-E
            60052793;BKK Neu
            29717901;BKK NEU
            15517391;BKK Afi
            35134022;BKK NOV
            36308508;BKK O&K
            37416226;BKK FUC
            71163767;BKK Oec
            31209131;BKK Oet
            46661085;BKK Hes
            36916924;BKK OWL
            87954600;BKK PBK
            51588416;BKK PFA
            52598579;BKK Pfa
            32579108;BKK PfL
            16491031;BKK Phi
            15517368;BKK PHO
            15872672;BKK Pro
            76756082;BKK Pro
            21488086;BKK Pub
            47307817;BKK PwC
            01085890;BKK R+V
            48944809;BKK R+V
            42954308;BKK RhK
            52163363;BKK RhL
            38036466;BKK Rh
            64262233;BKK RhN
            32144033;BKK RhS
            29212508;BKK Rie
            66626976;BKK Rie
            73170441;BKK Rös
            35430071;BKK Ruh
            31701764;BKK Ruh
            35087703;BKK Rüt
            16665321;BKK RWE
            19108828;BKK SAG
            30168072;BKK SAI
            44953697;BKK Sal
            21203214;BKK Sal
            48533453;BKK San
            37416237;BKK Sl
            87954699;BKK SBK
            61232758;BKK Sch
            23208473;BKK Sch
            75144637;BKK SR
            60255652;BKK SZ
            38036444;BKK Sch
            64391962;BKK Sch
            66614249;BKK SW
            68659624;BKK SCH
            66458477;BKK Sch
            87954724;BKK Sch
            15517482;BKK SV
            67572560;BKK SEL
            41378558;BKK SIE
            97114808;BKK SIG
            74773896;BKK SKD
            66458547;BKK SKF
            16828873;BKK SPA
            81211334;BKK Abg
            13506907;BKK Lüb
            11576709;BKK Stb
            62332660;BKK SZ
            29189144;BKK SWH
            76756106;BKK TE
            23446040;BKK Tec
            73170269;BKK Tex
            01068979;BKK Thü
            29074470;BKK TUI
            64691000;BKK Ume
            01013939;BKK UPM
            81588135;BKK UPM
            42039582;BKK Vai
            92644250;BKK VBU
            37416328;BKK VDN
            34892226;BKK VIC
            48698834;BKK Vit
            52654083;BKK VIT
            01010219;BKK VOR
            40180080;BKK VOR
            97352653;BKK Vor
            42954331;BKK Vor
            41378536;BKK Wal
            72771151;BKK Wal
            44037562;BKK Wer
            39892579;BKK WL
            68659646;BKK Wie
            01085231;BKK WMF
            61232769;BKK WMF
            67161380;BKK Wür
            67572628;BKK Wür
            30980203;BKK Zan
            55721725;BKK ZF
            69753266;BKK ZF
            98000006;BKN   
            98000001;BKN   
            15035218;DAK   
            66761998;GEK   
            15046541;HaMü   
            15031806;HEK   
            20013461;HKK   
            15031281;HZK   
            63774343;IKK BW
            90397224;IKK BB
            20013109;IKK Bre
            05012943;IKK BIG
            97141402;IKK BIG
            01000455;IKK ges
            15039837;IKK Hb
            48742036;IKK Hes
            01005483;IKK MV
            29722834;IKK NS
            55811201;IKK SL
            01049203;IKK Sac
            14228571;IKK SH
            33461466;IKK Ver
            13230830;IKK-Dir
            48040793;KEH   
            29137937;KKH   
            72360029;LKK Fra
            47068420;LKK Hes
            34219242;NR Ärzte
            15027365;TK    
            99990001;unbek.";

        /// <summary>
        /// Maps a bn string to its record. loadFile stores Intern.KK objects here, while the
        /// indexer's setter can store KK2 objects, so readers have to handle both types.
        /// </summary>
        private Hashtable kassen = new Hashtable();
        /// <summary>
        /// Addresses keyed by bn; the indexer copies a matching entry onto the record each time it
        /// is read. Stays null when the parameterless constructor is used.
        /// </summary>
        private Hashtable adressen;
        /// <summary>
        /// Filled by loadFile2015 through an out parameter; stays null until then, and
        /// GetZusatzbeitrag returns 0 in that case.
        /// </summary>
        private List<Zusatzbeitraege> zusatzbeitraege;
        private const byte actVer = 1;
        /// <summary>
        /// Data directory; starts as the current directory and is replaced by getPathKK in loadFile
        /// and download, so loadFile2015 only finds the right file after one of those has run.
        /// </summary>
        private string path = ".";
        /// <summary>
        /// Cleared while loadFile or loadFile2015 trigger download, so download does not call
        /// loadFile again and start a loop of reloads.
        /// </summary>
        private bool neuladen = true;

        /// <summary>
        /// String-only mirror of the XML file layout, read by XmlSerializer in loadFile; numeric
        /// values stay as text until KK2 converts them.
        /// </summary>
        public class Intern
        {
            public class Adresse
            {
                public string name;
                public string strasse;
                public string plz;
                public string ort;
            }
            /// <summary>
            /// One rate entry as text; datum is expected as "MM/YYYY", and entries with any other
            /// shape are ignored by KK2.satz.
            /// </summary>
            public class Satz
            {
                public string datum;

                public string allg;
                public string erm;
                public string erh;
                public string kvauf;
            }
            /// <summary>
            /// Levy rates as text, with the same "MM/YYYY" datum rule as Satz.
            /// </summary>
            public class Umlage
            {
                public string datum;

                public string u11;
                public string u12;
                public string u13;
                public string u14;
                public string u2;

                public string e11;
                public string e12;
                public string e13;
                public string e14;
                public string e2;
            }
            public class Versorg
            {
                public string datum;

                public string west;
                public string ost;
            }

            /// <summary>
            /// One insurer record as deserialized; saetze, umlageSaetze and versorgSaetze may be
            /// null and are then treated as having no entries.
            /// </summary>
            public class KK
            {
                public string bn;
                public string name;
                public string intern;
                public Kkassen.Intern.Adresse adresse;
                public string type;
                public string physEmpf;
                public string wtl;
                public string mail;
                public Kkassen.Intern.Satz[] saetze;
                public Kkassen.Intern.Umlage[] umlageSaetze;
                public Kkassen.Intern.Versorg[] versorgSaetze;
                /// <summary>
                /// Returns intern as an int, 0 when it is null; a non-numeric value makes
                /// Convert.ToInt32 throw.
                /// </summary>
                public int getOrdNo()
                {
                    if (intern == null)
                    {
                        return 0;
                    }
                    return System.Convert.ToInt32(intern);
                }
                public void setOrdNo(int no)
                {
                    intern = no.ToString();
                }
                /// <summary>
                /// Same "bn name" text is shown by KK2.ToString.
                /// </summary>
                public override string ToString()
                {
                    return bn + " " + name;
                }
            }
        }

        /// <summary>
        /// Converted rate entry produced by KK2.satz: allg, erm and erh come through toInt, kvauf
        /// is the decimal text times 100 truncated.
        /// </summary>
        public class Satz
        {
            public string datum;
            public int allg;
            public int erm;
            public int erh;
            public int kvauf;
        }
        public class Umlage
        {
            public string datum;
            public int u11;
            public int u12;
            public int u13;
            public int u14;
            public int u2;
            public int e11;
            public int e12;
            public int e13;
            public int e14;
            public int e2;
        }
        public class Versorg
        {
            public string datum;
            public int west;
            public int ost;
        }
        /// <summary>
        /// One additional-contribution value and the date from which it applies; GetZusatzbeitrag
        /// scales zusatzbeitrag by 100 and truncates it.
        /// </summary>
        public class Zusatzbeitraege
        {
            public DateTime gueltigAb;
            public decimal zusatzbeitrag;
        }

        /// <summary>
        /// Read-only view over one Intern.KK that converts its text rates to ints. monat and jahr
        /// start at 0, so the parameterless satz, umlage and versorg return null until setMonat is
        /// called.
        /// </summary>
        public class KK2
        {
            private Kkassen.Intern.KK kk;
            private int monat, jahr;

            /// <summary>
            /// The indexer builds a fresh KK2 for each Intern.KK lookup, so a month set here is
            /// lost on the next lookup.
            /// </summary>
            public KK2(Kkassen.Intern.KK kk)
            {
                this.kk = kk;
            }
            public void setMonat(int monat, int jahr)
            {
                this.monat = monat;
                this.jahr = jahr;
            }
            public override string ToString()
            {
                return kk.ToString();
            }

            public string bn
            {
                get { return kk.bn; }
            }
            public string physEmpf
            {
                get { return kk.physEmpf; }
            }
            public string wtl
            {
                get { return kk.wtl; }
            }
            public string mail
            {
                get { return kk.mail; }
            }
            public string name
            {
                get { return kk.name; }
            }
            public string type
            {
                get { return kk.type; }
            }
            public Kkassen.Intern.Adresse adresse
            {
                get { return kk.adresse; }
            }
            public Kkassen.Satz satz()
            {
                if (monat == 0 || jahr == 0)
                {
                    return null;
                }
                else
                {
                    return satz(monat, jahr);
                }
            }
            /// <summary>
            /// Turns each well-formed datum into a month count (month + year*12) and keeps the last
            /// entry in array order whose count is at or before the requested one. Example:
            /// "07/2020" gives 24247 and a request for 3/2021 gives 24255, so that entry qualifies;
            /// a later qualifying entry in the array replaces it. Returns null when no entry
            /// qualifies or the record or array is null.
            /// </summary>
            public Kkassen.Satz satz(int monat, int jahr)
            {
                int i, gueltig;
                Kkassen.Satz satz = null;

                if (kk != null && kk.saetze != null)
                {
                    gueltig = -1;
                    for (i = 0; i < kk.saetze.Length; i++)
                    {
                        // The length and slash checks reject malformed dates, but a non-numeric
                        // month or year that passes them still makes Convert.ToInt32 throw out of
                        // this method.
                        if (kk.saetze[i].datum != null &&
                            kk.saetze[i].datum.Length == 7 &&
                            kk.saetze[i].datum[2] == '/')
                        {
                            int k_monat = Convert.ToInt32(kk.saetze[i].datum.Substring(0, 2));
                            int k_jahr = Convert.ToInt32(kk.saetze[i].datum.Substring(3, 4));

                            if (k_monat + k_jahr * 12 <=
                                monat + jahr * 12)
                            {
                                gueltig = i;
                            }
                        }
                    }
                    if (gueltig >= 0)
                    {
                        satz = new Kkassen.Satz();
                        satz.datum = kk.saetze[gueltig].datum;
                        satz.allg = Kkassen.toInt(kk.saetze[gueltig].allg);
                        satz.erh = Kkassen.toInt(kk.saetze[gueltig].erh);
                        satz.erm = Kkassen.toInt(kk.saetze[gueltig].erm);
                        try
                        {
                            // Decimal.Parse uses the current culture; any parse failure, including
                            // a null kvauf, leaves 0 instead of an error.
                            satz.kvauf = (int)(Decimal.Parse(kk.saetze[gueltig].kvauf) * 100);
                        }
                        catch
                        {
                            satz.kvauf = 0;
                        }
                    }
                }

                return satz;
            }

            public Kkassen.Umlage umlage()
            {
                if (monat == 0 || jahr == 0)
                {
                    return null;
                }
                else
                {
                    return umlage(monat, jahr);
                }
            }
            /// <summary>
            /// Same selection rule as satz(int, int), applied to umlageSaetze; all ten values go
            /// through toInt, so a missing value becomes 0.
            /// </summary>
            public Kkassen.Umlage umlage(int monat, int jahr)
            {
                int i, gueltig;
                Kkassen.Umlage umlage = null;

                if (kk != null && kk.umlageSaetze != null)
                {
                    gueltig = -1;
                    for (i = 0; i < kk.umlageSaetze.Length; i++)
                    {
                        if (kk.umlageSaetze[i].datum != null &&
                            kk.umlageSaetze[i].datum.Length == 7 &&
                            kk.umlageSaetze[i].datum[2] == '/')
                        {
                            int k_monat = Convert.ToInt32(kk.umlageSaetze[i].datum.Substring(0, 2));
                            int k_jahr = Convert.ToInt32(kk.umlageSaetze[i].datum.Substring(3, 4));

                            if (k_monat + k_jahr * 12 <=
                                monat + jahr * 12)
                            {
                                gueltig = i;
                            }
                        }
                    }
                    if (gueltig >= 0)
                    {
                        umlage = new Kkassen.Umlage();
                        umlage.datum = kk.umlageSaetze[gueltig].datum;
                        umlage.u11 = Kkassen.toInt(kk.umlageSaetze[gueltig].u11);
                        umlage.u12 = Kkassen.toInt(kk.umlageSaetze[gueltig].u12);
                        umlage.u13 = Kkassen.toInt(kk.umlageSaetze[gueltig].u13);
                        umlage.u14 = Kkassen.toInt(kk.umlageSaetze[gueltig].u14);
                        umlage.u2 = Kkassen.toInt(kk.umlageSaetze[gueltig].u2);
                        umlage.e11 = Kkassen.toInt(kk.umlageSaetze[gueltig].e11);
                        umlage.e12 = Kkassen.toInt(kk.umlageSaetze[gueltig].e12);
                        umlage.e13 = Kkassen.toInt(kk.umlageSaetze[gueltig].e13);
                        umlage.e14 = Kkassen.toInt(kk.umlageSaetze[gueltig].e14);
                        umlage.e2 = Kkassen.toInt(kk.umlageSaetze[gueltig].e2);
                    }
                }

                return umlage;
            }

            public Kkassen.Versorg versorg()
            {
                if (monat == 0 || jahr == 0)
                {
                    return null;
                }
                else
                {
                    return versorg(monat, jahr);
                }
            }
            /// <summary>
            /// Same selection rule as satz(int, int), applied to versorgSaetze.
            /// </summary>
            public Kkassen.Versorg versorg(int monat, int jahr)
            {
                int i, gueltig;
                Kkassen.Versorg versorg = null;

                if (kk != null && kk.versorgSaetze != null)
                {
                    gueltig = -1;
                    for (i = 0; i < kk.versorgSaetze.Length; i++)
                    {
                        if (kk.versorgSaetze[i].datum != null &&
                            kk.versorgSaetze[i].datum.Length == 7 &&
                            kk.versorgSaetze[i].datum[2] == '/')
                        {
                            int k_monat = Convert.ToInt32(kk.versorgSaetze[i].datum.Substring(0, 2));
                            int k_jahr = Convert.ToInt32(kk.versorgSaetze[i].datum.Substring(3, 4));

                            if (k_monat + k_jahr * 12 <=
                                monat + jahr * 12)
                            {
                                gueltig = i;
                            }
                        }
                    }
                    if (gueltig >= 0)
                    {
                        versorg = new Kkassen.Versorg();
                        versorg.datum = kk.versorgSaetze[gueltig].datum;
                        versorg.ost = Kkassen.toInt(kk.versorgSaetze[gueltig].ost);
                        versorg.west = Kkassen.toInt(kk.versorgSaetze[gueltig].west);
                    }
                }

                return versorg;
            }
        }

        /// <summary>
        /// Pads a comma-decimal string to at least two decimal digits before StrFn.CurrencyInt
        /// converts it: "14" becomes "14,00" and "7,5" becomes "7,50". A string with more decimals,
        /// such as "1,234", passes through unchanged. Null gives 0.
        /// </summary>
        private static int toInt(string satz)
        {
            if (satz == null)
            {
                return 0;
            }
            if (satz.IndexOf(",") < 0)
            {
                satz += ",00";
            }
            // The loop appends zeros while fewer than two characters follow the comma; for "7," it
            // runs twice to reach "7,00".
            while (satz.IndexOf(",") > (satz.Length - 3))
            {
                satz += "0";
            }
            return (int)StrFn.CurrencyInt(satz);
        }

        // Public Interface
        // ################
        public Kkassen()
        {
        }
        /// <summary>
        /// Only this constructor creates the address table and the contribution list; the
        /// parameterless one leaves both null, which makes the indexer fail on adressen.
        /// </summary>
        public Kkassen(Target parent)
        {
            this.parent = parent;
            adressen = new Hashtable();
            zusatzbeitraege = new List<Zusatzbeitraege>();
        }

        // Externer Zugriff
        // ################
        public override void enroll(Command command)
        {
        }
        /// <summary>
        /// Fills the nine shared out values through the shorter overload first, then replaces allg,
        /// erh and erm with the entry in force and sets kvauf to a fixed value whenever an entry is
        /// found. The e values come from the levy entry and are 0 when none applies; in the else
        /// branch kvauf keeps what the first call produced.
        /// </summary>
        public void getSaetze(
            int monat, int jahr, string bn,
            out int allg, out int erh, out int erm, out int kvauf,
            out int u11, out int u12, out int u13, out int u14, out int u2,
            out int e11, out int e12, out int e13, out int e14, out int e2)
        {
            Kkassen.Satz s = null;
            Kkassen.Umlage u = null;

            getSaetze(monat, jahr, bn,
                out allg, out erh, out erm, out kvauf,
                out u11, out u12, out u13, out u14, out u2);

            Kkassen.KK2 kk = this[bn];
            if (kk != null)
            {
                s = kk.satz(monat, jahr);
            }

            if (s != null)
            {
                allg = s.allg;
                erh = s.erh;
                erm = s.erm;
                kvauf = 90;
            }
            else
            {
                allg = erh = erm = 0;
            }

            if (kk != null)
            {
                u = kk.umlage(monat, jahr);
            }

            if (u != null)
            {
                e11 = u.e11;
                e12 = u.e12;
                e13 = u.e13;
                e14 = u.e14;
                e2 = u.e2;
            }
            else
            {
                e11 = e12 = e13 = e14 = e2 = 0;
            }
        }
        /// <summary>
        /// Missing bn, missing record and missing entries all give 0 for every out value, so
        /// callers cannot tell "no data" from a zero rate.
        /// </summary>
        public void getSaetze(
            int monat, int jahr, string bn,
            out  int allg, out int kvauf, out int erh, out int erm,
            out int u11, out int u12, out int u13, out int u14, out int u2)
        {
            Kkassen.KK2 kk = this[bn];
            Kkassen.Satz s = null;
            Kkassen.Umlage u = null;

            if (kk != null)
            {
                s = kk.satz(monat, jahr);
            }
            kvauf = 0;
            if (s != null)
            {
                allg = s.allg;
                erh = s.erh;
                erm = s.erm;
                kvauf = s.kvauf;
            }
            else
            {
                allg = erh = erm = kvauf = 0;
            }

            if (kk != null)
            {
                u = kk.umlage(monat, jahr);
            }

            if (u != null)
            {
                u11 = u.u11;
                u12 = u.u12;
                u13 = u.u13;
                u14 = u.u14;
                u2 = u.u2;
            }
            else
            {
                u11 = u12 = u13 = u14 = u2 = 0;
            }
        }

        /// <summary>
        /// Returns the kvauf of the rate entry in force for the month, or 0 when the bn is unknown
        /// or no entry applies.
        /// </summary>
        public void getZusatzBeitrag(int monat, int jahr, string bn, out int kvauf)
        {
            Kkassen.KK2 kk = this[bn];
            Kkassen.Satz s = kk != null ? kk.satz(monat, jahr) : null;
            kvauf = 0;
            if (s != null)
            {
                kvauf = s.kvauf;
                return;
            }
            kvauf = 0;
            return;
        }

        /// <summary>
        /// Null or empty bn returns null without touching the table. A stored KK2 is returned as
        /// is; a stored Intern.KK gets its address replaced from adressen when one exists for this
        /// bn and is wrapped in a new KK2. A missing key yields null because Hashtable returns null
        /// for absent keys.
        /// </summary>
        public Kkassen.KK2 this[string bn]
        {
            get
            {
                if (bn == null || bn == "")
                {
                    return null;
                }
                object stored = kassen[bn];
                if (stored is KK2)
                {
                    return (KK2)stored;
                }
                Kkassen.Intern.KK kasse = (Kkassen.Intern.KK)stored;
                if (kasse == null)
                {
                    return null;
                }
                if (adressen.ContainsKey(bn))
                {
                    // This writes into the shared record itself, so the address stays on it for
                    // later readers too.
                    kasse.adresse = (Kkassen.Intern.Adresse)adressen[bn];
                }
                KK2 bau = new KK2(kasse);
                return bau;
            }
            set
            {
                kassen[bn] = value;
            }
        }

        public ICollection Keys
        {
            get
            {
                return kassen.Keys;
            }
        }

        /// <summary>
        /// Collects each distinct non-empty bn used by the month's persons, from kkasse,
        /// umlagekasse and, when longer than three characters, vsw.bn, then sorts them as strings.
        /// A null month gives an empty list.
        /// </summary>
        public ArrayList UsedKeys(Monat monat)
        {
            ArrayList keys = new ArrayList();

            if (monat != null)
            {
                foreach (string key in monat.personen.Keys)
                {
                    Person pNow = monat.personen[key];
                    if (pNow.an.kkasse != null && pNow.an.kkasse != "" && !keys.Contains(pNow.an.kkasse))
                    {
                        keys.Add(pNow.an.kkasse);
                    }
                    if (pNow.an.umlagekasse != null && pNow.an.umlagekasse != "" && !keys.Contains(pNow.an.umlagekasse))
                    {
                        keys.Add(pNow.an.umlagekasse);
                    }
                    if (pNow.vsw != null &&
                        pNow.vsw.bn != null &&
                        !keys.Contains(pNow.vsw.bn) &&
                        (pNow.vsw.bn.Length > 3))
                    {
                        keys.Add(pNow.vsw.bn);
                    }
                }
                keys.Sort();
            }

            return keys;
        }

        /// <summary>
        /// Orders bn values by insurer name: each entry becomes "name@bn", the list is sorted, and
        /// everything up to and including the first "@" is cut off. Example: "AOK X@12345678"
        /// becomes "12345678". Every stored value is cast to Intern.KK here.
        /// </summary>
        public ArrayList SortedKeys
        {
            get
            {
                string sortKey;
                int pos;
                ArrayList keys = new ArrayList();
                Kkassen.Intern.KK kasse;

                foreach (string key in kassen.Keys)
                {
                    kasse = (Kkassen.Intern.KK)kassen[key];
                    keys.Add(kasse.name + "@" + kasse.bn);
                }
                keys.Sort();
                for (pos = 0; pos < keys.Count; pos++)
                {
                    sortKey = (string)keys[pos];
                    sortKey = sortKey.Substring(sortKey.IndexOf("@") + 1);
                    keys[pos] = sortKey;
                }
                return keys;
            }
        }
       


        /// <summary>
        /// Also updates the path field, which loadFile2015 and download build their file paths
        /// from.
        /// </summary>
        public string getPathKK()
        {
            // Mandantenverzeichnis evtl. angepasst
            path = GetPathKK();
            return this.path;
        }
        /// <summary>
        /// Reads the Mandantenverzeichnis value from the registry subkey below HKLM and falls back
        /// to a default directory when the key or value is missing, reading fails, or the path
        /// contains "PROGRAMM" in any case.
        /// </summary>
        public static string GetPathKK()
        {

            Microsoft.Win32.RegistryKey regSelvara =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                "Software\\Selvara");
            String path = "C:\\selvara\\mandant";

            if (regSelvara != null)
            {
                try
                {
                    path = (String)regSelvara.GetValue(
                        "Mandantenverzeichnis");
                    if (path.ToUpper().Contains("PROGRAMM"))
                    {
                        path = "C:\\selvara\\mandant";
                    }
                }
                catch
                {
                }
            }
            if (path == null)
                path = "C:\\selvara\\mandant";

            return path;
        }

        /// <summary>
        /// Runs two download stages in order. The first replaces KkSaetze.xml and throws a wrapped
        /// exception on any failure, so the second stage is not reached then. The second tries
        /// three addresses for KkSaetze_ges.xml, counts as done only if the zip exists afterwards,
        /// and throws only on errors outside those attempts. The result message names the stage
        /// that did not succeed.
        /// </summary>
        public void download()
        {
            MessageBox.Show(
                "Krankenkassensätze werden aus dem Internet runtergeladen.\n\n" +
                "Ohne Erfolgsmeldung nach einigen Sekunden\n" +
                "scheint der Internetzugang gesperrt.\n" +
                "Weitere Informationen: http://www.lohnprogramm.example/download_kksaetze.html",
                "Verbindung mit Internetserver wird aufgebaut",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);


            bool mms_ok = false;
            bool itsg_ok = false;
            string pathzip = this.path + ("/KkSaetze.xml.zip");
            string pathxml = this.path + ("/KkSaetze.xml");


            // The paths built above are overwritten here once the registry path is known.
            path = getPathKK();
            pathzip = path + "/KkSaetze.xml.zip";
            pathxml = path + "/KkSaetze.xml";
            string kkSaetze_ges = path + "/KkSaetze_ges.xml";

            Renverio.Log("KkSaetze-Pfad: " + pathxml + " sowie " + kkSaetze_ges);
            string itsgMsg =
                "Manueller Download der Beitragssatzdateien (ITSG):\r\n" +
                "https://beitragssatz.itsg.de/Downloads/Beitragssatzdatei.aspx?Version=90 \r\n" +
                "herunterladen, entpacken und unter Dateipfad " + kkSaetze_ges + " ablegen.\r\n";

            string mmsMsg =
                "Manueller Download der Beitragssatzdateien (MMS):\r\n" +
                "http://203.0.113.10/kksaetze.aspx?format=zip\r\n" +
                "herunterladen, entpacken und unter Dateipfad " + pathxml + " ablegen.";


            // Any exception from the fallback download, unzipping or file deletion ends up in the
            // catch blocks below and aborts the whole update.
            try
            {
                File.Delete(pathzip);
                System.Net.WebClient mmsClient = new System.Net.WebClient();
                try
                {
                    Renverio.Log("starte MMS-Download...");
                    // Helpers.Adresse is given the key "Downloadserver" together with this address
                    // as a second argument; the second catch below tries another address if this
                    // one throws.
                    mmsClient.DownloadFile(Helpers.Adresse("Downloadserver", "http://203.0.113.10/kksaetze.aspx?format=zip"), pathzip);
                    Renverio.Log("...erfolgreich");

                }
                catch (Exception exc)
                {
                    Renverio.Log("...fehlgeschlagen: " + exc.ToString());
                    Renverio.Log("Versuche MMS-Server 3");
                    mmsClient.DownloadFile(Helpers.Adresse("Downloadserver", "https://www.server3.mmsgmbh.de/cgi-bin/redirect.cgi?kksaetze_zip"), pathzip);
                    Renverio.Log("...erfolgreich");
                }
                File.Delete(pathxml);
                UnzipZipfile(pathzip, pathxml);
                File.Delete(pathzip);
                mms_ok = true;
            }
            catch (System.Net.WebException exc)
            {
                Renverio.Log("...fehlgeschlagen: " + exc.ToString());
                throw new Exception(
                    "Kkassen.download (MMS) : " +
                    "Fehler bei der Aktualisierung der Krankenkassensätze, " +
                    "vermutlich sind Sie vom Internet getrennt.\n" +
                    mmsMsg, exc);
            }
            catch (Exception exc)
            {
                Renverio.Log("...fehlgeschlagen: " + exc.ToString());
                throw new Exception(
                    "Kkassen.download (MMS) : " +
                    "Fehler bei Aktualisierung der Krankenkassensätze.\n" +
                    mmsMsg, exc);
            }

            try
            {
                System.Net.WebClient itsgClient = new System.Net.WebClient();
                try
                {
                    Renverio.Log("starte ITSG-Download...");
                    itsgClient.DownloadFile(Helpers.Adresse("Downloadserver", "https://beitragssatz.itsg.de/Downloads/Beitragssatzdatei.aspx?Version=90"), kkSaetze_ges + ".zip");
                    Renverio.Log("...erfolgreich");
                }
                catch (Exception exc)
                {
                    Renverio.Log("...fehlgeschlagen: " + exc.ToString());
                    Renverio.Log("Versuche ohne SSL");
                    try
                    {
                        itsgClient.DownloadFile(Helpers.Adresse("Downloadserver", "https://beitragssatz.itsg.de/Downloads/Beitragssatzdatei.aspx?Version=90"), kkSaetze_ges + ".zip");
                        Renverio.Log("...erfolgreich");
                    }
                    catch (Exception e2)
                    {
                        Renverio.Log("...fehlgeschlagen: " + e2.ToString());
                        Renverio.Log("nutze gespielte Datei");
                        // A failure of this last attempt is swallowed; the missing zip then leaves
                        // itsg_ok false and leads to the failure message.
                        try
                        {
                            itsgClient.DownloadFile(Helpers.Adresse("Downloadserver", "http://203.0.113.10:81/KkSaetze_Ges.zip"), kkSaetze_ges + ".zip");
                            Renverio.Log("...erfolgreich");
                        }
                        catch { }
                    }
                }

                if (File.Exists(kkSaetze_ges + ".zip"))
                {
                    File.Delete(kkSaetze_ges);
                    UnzipZipfile(kkSaetze_ges + ".zip", kkSaetze_ges);
                    File.Delete(kkSaetze_ges + ".zip");
                    itsg_ok = true;
                }
            }
            catch (System.Net.WebException exc)
            {
                Renverio.Log("...fehlgeschlagen: " + exc.ToString());
                throw new Exception(
                    "Kkassen.download (ITSG) : " +
                    "Fehler bei der Aktualisierung der Krankenkassensätze, " +
                    "vermutlich sind Sie vom Internet getrennt.\n" +
                    itsgMsg, exc);
            }
            catch (Exception exc)
            {
                Renverio.Log("...fehlgeschlagen: " + exc.ToString());
                throw new Exception(
                    "Kkassen.download (ITSG) : " +
                    "Fehler bei Aktualisierung der Krankenkassensätze.\n" +
                    itsgMsg, exc);
            }


            if (mms_ok && itsg_ok)
            {
                // Skipped when loadFile or loadFile2015 started this download, since they continue
                // loading on their own afterwards.
                if (neuladen)
                {
                    loadFile();
                    loadFile2015();
                }
                MessageBox.Show(
                    "Aktualisierung der Krankenkassensätze erfolgreich abgeschlossen.",
                    "Aktualisierung erfolgreich",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                string serverFehlt = "";
                string reminder = "Bei beständigem Problem: \r\n";
                if (!mms_ok && itsg_ok)
                {
                    serverFehlt = "MMS";
                    reminder += mmsMsg;
                }
                else if (mms_ok && !itsg_ok)
                {
                    serverFehlt = "ITSG";
                    reminder += itsgMsg;
                }
                else if (!mms_ok && !itsg_ok)
                {
                    serverFehlt = "MMS und ITSG";
                    reminder = reminder + "\r\n" + mmsMsg + "\r\n\r\naußerdem:\r\n\r\n" + itsgMsg.Replace("2.)", "3.)").Replace("1.)", "2.)");
                }

                MessageBox.Show("Aktualisierung der Krankenkassensätze vom " + serverFehlt +
                    "-Server fehlerhaft. " +
                    reminder,
                    "Aktualisierung (" + serverFehlt + ") gescheitert",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        const int BUFFER_SIZE = 2048;

        /// <summary>
        /// Copies every entry whose file name matches outfilename, ignoring case, or begins with
        /// "ebsd0-" and ends with ".xml" into outfilename, buffered in BUFFER_SIZE chunks.
        /// Directories inside the archive are ignored through GetFileName; if several entries
        /// match, the last one wins because each match recreates the file.
        /// </summary>
        public static void UnzipZipfile(string zipfilename, string outfilename)
        {
            ICSharpCode.SharpZipLib.Zip.ZipInputStream inStr =
                new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipfilename));
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
            string fnUnzip;
            FileStream fout;
            int len;
            byte[] buffer = new byte[BUFFER_SIZE];

            // Deleting first means a zip with no matching entry leaves no output file, which
            // callers detect with File.Exists.
            File.Delete(outfilename);
            while ((entry = inStr.GetNextEntry()) != null)
            {
                fnUnzip = System.IO.Path.GetFileName(entry.Name);
                if (fnUnzip.ToLower() == System.IO.Path.GetFileName(outfilename).ToLower() ||
                    fnUnzip.ToLower().StartsWith("ebsd0-") && fnUnzip.ToLower().EndsWith(".xml"))
                {
                    fout = System.IO.File.Create(outfilename);
                    len = BUFFER_SIZE;
                    while (len > 0)
                    {
                        len = inStr.Read(buffer, 0, buffer.Length);
                        if (len > 0)
                        {
                            fout.Write(buffer, 0, len);
                        }
                    }
                    fout.Close();
                }
            }
            inStr.Close();
        }

        /// <summary>
        /// Returns the contribution times 100, or 0 when the list was never loaded. The loop runs
        /// from the end toward index 0 and keeps overwriting value, so the index kept is the lowest
        /// one dated on or before the first of the month; if none is, index 0 is used. An invalid
        /// month or year makes the DateTime constructor throw.
        /// </summary>
        public long GetZusatzbeitrag(int monat, int jahr)
        {
            if (zusatzbeitraege == null)
            {
                return 0;
            }
            int value = 0;
            DateTime gueltigAb = new DateTime(jahr, monat, 1);

            for (int i = zusatzbeitraege.Count - 1; i >= 0; i--)
            {
                if (zusatzbeitraege[i].gueltigAb <= gueltigAb)
                {
                    value = i;
                }
            }

            return (long)(zusatzbeitraege[value].zusatzbeitrag * 100);
        }
        /// <summary>
        /// Reads the combined file from the current path field, downloading first if it is absent;
        /// the reader gets the same kassen table that loadFile just filled.
        /// </summary>
        public void loadFile2015()
        {

            string pathxml = path + @"/KkSaetze_ges.xml";
            if (!File.Exists(pathxml))
            {
                neuladen = false;
                download();
                neuladen = true;
            }

            BeitragssatzdateiV5 v = new BeitragssatzdateiV5();
            v.loadFile(pathxml, "",
                kassen, out zusatzbeitraege);
        }
        /// <summary>
        /// Unzips KkSaetze.xml from a zip beside it when only the zip exists, downloads when
        /// neither helps, then deserializes the file. The new table replaces kassen only after
        /// every record has been added, so a bad file or a duplicate bn, which makes Hashtable.Add
        /// throw, keeps the previous table and raises a wrapped exception. Ends by calling
        /// loadFile2015.
        /// </summary>
        public void loadFile()
        {
            path = getPathKK();
            string pathxml = this.path + ("/KkSaetze.xml");
            string pathzip = this.path + ("/KkSaetze.xml.zip");
            if (!File.Exists(pathxml))
            {
                if (File.Exists(pathxml + ".zip") || File.Exists(pathzip))
                {
                    if (File.Exists(pathxml + ".zip"))
                    {
                        UnzipZipfile(pathxml + ".zip", pathxml);
                    }
                    else
                    {
                        UnzipZipfile(pathzip, pathxml);
                    }
                }
            }
            if (!File.Exists(pathxml))
            {
                neuladen = false;
                download();
                neuladen = true;
            }

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(pathxml);
                XmlSerializer ser = new XmlSerializer(typeof(Kkassen.Intern.KK[]));
                Kkassen.Intern.KK[] intern =
                    (Kkassen.Intern.KK[])ser.Deserialize(sr);
                Hashtable kassenNeu = new Hashtable();
                for (int i = 0; i < intern.Length; i++)
                {
                    kassenNeu.Add(intern[i].bn, intern[i]);
                }
                sr.Close();
                kassen = kassenNeu;
            }
            catch (Exception fe)
            {
                throw new Exception(
                    "Kkassen.loadFile : " +
                    "Konnte Krankenkassensätze nicht aus " +
                    "Datei \"" + pathxml + "\" laden.", fe);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
            loadFile2015();
        }

        /// <summary>
        /// Returns the text after the semicolon on the first table line that starts with bn, with a
        /// trailing carriage return removed, or "???" when none matches. Matching is by prefix, so
        /// a shorter bn returns the first line that begins with it, and an empty bn matches the
        /// first line.
        /// </summary>
        public static string GetKurzbezeichnung(string bn)
        {
            foreach (string k in Kassenbezeichnung.Split('\n'))
            {
                string kk = k.Trim();
                if (kk.StartsWith(bn))
                {
                    return k.Split(';')[1].TrimEnd('\r');
                }
            }
            return "???";
        }

        /// <summary>
        /// Restores an object written by GetObjectData. A version above 1 throws; otherwise
        /// adressen is created empty. kassen starts from its field initializer and zusatzbeitraege
        /// stays null, so rates must be loaded through loadFile before lookups return data.
        /// </summary>
        private Kkassen(SerializationInfo s, StreamingContext c)
        {
            const byte actVer = 1;
            byte savedVer = s.GetByte("version");
            if (savedVer > actVer)
            {
                throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
            }
            else
            {
                if (savedVer >= 2)
                {
                    Hashtable empty = new Hashtable();
                    adressen = (Hashtable)s.GetValue("adressen", empty.GetType());
                }
                else
                {
                    adressen = new Hashtable();
                }
            }
        }

        /// <summary>
        /// Writes only the version byte and the address table; rate data is not part of the stream
        /// and comes from the XML files.
        /// </summary>
        public void GetObjectData(SerializationInfo s, StreamingContext c)
        {
            const byte actVer = 1;
            s.AddValue("version", actVer);
            s.AddValue("adressen", adressen);
        }
    }
}
