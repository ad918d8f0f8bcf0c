/*
 * Holds a set of numeric parameters for one payroll month as public long fields, chosen once in
 * the constructor from the year and month of aktMonat. The values are set in three layers: the
 * field initializers, then a preamble in the constructor, then exactly one year branch. Each later
 * layer overwrites only what it assigns, so a field a branch leaves out keeps the value from the
 * layer before. The pension ceiling is kept as private west and east values. The rvgrenze and
 * rvgrenzeAbw properties pick between them on every read through the stored Renverio instance, so
 * that instance must not be null when they are read.
 */
namespace SyroZa
{
    /// <summary>
    /// Gesetzliche gültige Programm-Variablen
    /// </summary>
    public class ProgrammDaten
    {
        /// <summary>
        /// Stays 0 for the years 2005 to 2009, whose branches never assign it; every branch from
        /// 2010 on, including the final else, sets 8400000.
        /// </summary>
        public long uvgrenze = 0;

        // Pauschalen unter Berücksichtigung der Kilometerpauschale, aber bereinigt um die pauschale steuerfreie Übernachtung
        // Ergänzt um Verpflegungsmehraufwendungen Alle 12 Monate Überprüfen und ggf Ändern!!!

        public long unterkunft;

        // Alle 12 Monate Überprüfen und ggf Ändern!!!
        public long verpflegung;

        /// <summary>
        /// Read on every access to rvgrenze and rvgrenzeAbw, so the west/east choice follows the
        /// current state of renverio rather than its state at construction.
        /// </summary>
        private Renverio renverio;

        /// <summary>
        /// Die Versicherungsgrenze im Monat ohne Sonderzuschlag
        /// </summary>
        long rvgrenze_west = 520000;
        /// <summary>
        /// Both halves of the pair are assigned by every year branch, so these initializers never
        /// reach a caller. They are read only through rvgrenze and rvgrenzeAbw.
        /// </summary>
        long rvgrenze_ost = 440000;
        /// <summary>
        /// Also assigned by every year branch; in 2010 and 2011 this happens through the inner year
        /// test.
        /// </summary>
        public long kvgrenze = 352500;
        /// <summary>
        /// The preamble resets avprz, rvprz, pvprz, rv_pauschprz and kv_pauschprz to exactly these
        /// initializer numbers, so for those five fields the year branch alone decides whether
        /// another value applies.
        /// </summary>
        public long avprz = 650;
        public long rvprz = 1950;
        public long pvprz = 170;
        /// <summary>
        /// The branches for 2005 to 2009 do not assign pvprz_an, so they use 1475; from 2010 on
        /// every branch sets it.
        /// </summary>
        public long pvprz_an = 1475;
        /// <summary>
        /// The years 2005 to 2008 keep 1460 and 1400 for kvall and kverm, and 2011 ends up with the
        /// same pair. 2009 chooses by month, and 2010 uses 1400 and 1340.
        /// </summary>
        public long kvall = 1460;
        public long kverm = 1400;
        /// <summary>
        /// Kept at 10 for 2005 to 2008; 2009 writes 10 again, and later branches set it per year,
        /// in 2011 to 0.
        /// </summary>
        public long iu = 10;
        /// <summary>
        /// The years 2005 to 2008 leave kvauf at 90, and 2005 to 2009 leave pvauf at 25.
        /// </summary>
        public long kvauf = 90;
        public long pvauf = 25;
        public long rv_pauschprz = 1500;
        public long kv_pauschprz = 1300;
        /// <summary>
        /// Replaced by the preamble value 7605 before any branch runs, so 7160 is never the
        /// effective initial value.
        /// </summary>
        public long gleitF = 7160;
        /// <summary>
        /// Wert von 2 ¼ Vollarbeiterrichtwert nach der Vollarbeiterrichtwertverordnung.
        /// </summary>
        public long vollarbeiterrichtwert = 161000;
        /// <summary>
        /// Every branch from 2010 on writes these same two numbers again, so sg_grenze and
        /// gv_grenze hold for every year.
        /// </summary>
        public long sg_grenze = 95000;
        public long gv_grenze = 32500;
        /// <summary>
        /// The preamble in the constructor overwrites this with the Minijob limit of the month
        /// before any year branch runs.
        /// So the 45000 here is never the effective value.
        /// </summary>
        public long gf_grenze = 45000;// Geringverdienergrenze Bereich Aufzeichnungspflicht
        /// <summary>
        /// After the constructor, glz_beginn is always exactly one above gf_grenze, whether both
        /// come from the preamble or from the 2012 to 2014 branches.
        /// </summary>
        public long glz_beginn = 45001;// Bereich Aufstockungspflicht zum reinen Midi-Job
        public long glz_ende = 85000;// Ende Midi-Job-Grenze
        /// <summary>
        /// The years 2005 to 2009 keep 17500. The branches for 2010 to 2012 lower it to 15500, and
        /// later branches return to 17500.
        /// </summary>
        public long min_bbg = 17500;
        public long pst_mini = 200;

        /// <summary>
        /// Reads only jahr and monat of aktMonat, which is dereferenced at once. Years 2005 to 2023
        /// are matched exactly. Any other year, earlier or later, falls into the final else and
        /// takes its values.
        /// </summary>
        public ProgrammDaten(Renverio renverio, Monat aktMonat)
        {
            // Stored without a null check. The constructor never calls this instance, so a null
            // value only fails on the first read of rvgrenze or rvgrenzeAbw.
            this.renverio = renverio;

            // This preamble applies to every year and is then partly overwritten by the year
            // branch. A branch that omits gf_grenze, glz_beginn or glz_ende therefore inherits
            // its value from here, not the initializers: the limits of the month that the payroll
            // calculation uses, e.g. 40000, 40001 and 80000 for 2005 to 2011.
            avprz    = 650;
            rvprz    = 1950;
            pvprz    = 170;
            rv_pauschprz = 1500;
            kv_pauschprz = 1300;
            // These are static calls on the Renverio type, independent of the instance passed in;
            // both receive the year and month of aktMonat.
            gf_grenze  = Renverio.gleitzonenUntergrenze(aktMonat.jahr, aktMonat.monat);
            // Derived rather than fetched: if gf_grenze comes back as 45000, glz_beginn becomes
            // 45001.
            glz_beginn = gf_grenze + 1;
            glz_ende   = Renverio.gleitzonenObergrenze(aktMonat.jahr, aktMonat.monat);
            // Every year branch below assigns gleitF again, so 7605 never survives the
            // constructor.
            gleitF = 7605;

            // 2005 assigns only the ceilings and gleitF. Its avprz 650, rvprz 1950, pvprz 170 and
            // both pauschprz values come from the preamble.
            if (aktMonat.jahr == 2005)
            {
                rvgrenze_west = 520000;
                rvgrenze_ost = 440000;
                kvgrenze = 352500;
                gleitF = 5952;
            }
            else if (aktMonat.jahr == 2006)
            {
                rvgrenze_west = 525000;
                rvgrenze_ost = 440000;
                kvgrenze = 356250;
                // The first-half values are set first, and the month test below replaces them from
                // July on. For example, monat 8 gives 1500, 1300 and gleitF 7160, while monat 6
                // keeps 1200, 1100 and 5967.
                rv_pauschprz = 1200;
                kv_pauschprz = 1100;
                gleitF = 5967;

                if (aktMonat.monat > 6)
                {
                    rv_pauschprz = 1500;
                    kv_pauschprz = 1300;
                    gleitF = 7160;
                }
            }
            else if (aktMonat.jahr == 2007)
            {
                rvgrenze_west = 525000;
                rvgrenze_ost = 455000;
                kvgrenze = 356250;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7673;
                // 2007 is the first year whose branch moves avprz and rvprz away from the preamble
                // values.
                avprz = 420;
                rvprz = 1990;
                pvprz = 170;
            }
            else if (aktMonat.jahr == 2008)
            {
                rvgrenze_west = 530000;
                rvgrenze_ost = 450000;
                kvgrenze = 360000;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7732;

                // Months 1 to 6 give pvprz 170; months 7 to 12 give 195.
                if (aktMonat.monat <= 6)
                    pvprz = 170;
                else
                    pvprz = 195;

                avprz = 330;
                rvprz = 1990;
            }
            else if (aktMonat.jahr == 2009)
            {
                rvgrenze_west = 540000;
                rvgrenze_ost = 455000;
                kvgrenze = 367500;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7472;
                rvprz = 1990;
                avprz = 280;
                pvprz = 195;

                // Months 7 to 12 of 2009 take kvall 1400 and kverm 1340; months 1 to 6 keep 1460
                // and 1400.
                if (aktMonat.monat >= 7)
                {
                    kvall = 1400;
                    kverm = 1340;
                }
                else
                {
                    kvall = 1460;
                    kverm = 1400;
                }
                kvauf = 90;
                iu = 10;
            }
            else if ((aktMonat.jahr == 2010) || (aktMonat.jahr == 2011))
            {
                // 2010 and 2011 share this branch. Each value that differs between them is chosen
                // by a separate year test; for example, 2011 gives rvgrenze_ost 480000, kvgrenze
                // 371250, gleitF 7435, avprz 300, vollarbeiterrichtwert 157000 and iu 0.
                uvgrenze = 8400000;
                rvgrenze_west = 550000;

                if (aktMonat.jahr == 2010)
                {
                    rvgrenze_ost = 465000;
                    kvgrenze = 375000;
                }
                else
                {
                    rvgrenze_ost = 480000;
                    kvgrenze = 371250;
                }

                rv_pauschprz = 1500;
                kv_pauschprz = 1300;

                if (aktMonat.jahr == 2010)
                    gleitF = 7585;
                else
                    gleitF = 7435;

                rvprz = 1990;

                if (aktMonat.jahr == 2010)
                    avprz = 280;
                else
                    avprz = 300;

                pvprz = 195;
                pvprz_an = 1475;

                if (aktMonat.jahr == 2010)
                {
                    kvall = 1400;
                    kverm = 1340;
                }
                else
                {
                    kvall = 1460;
                    kverm = 1400;
                }

                kvauf = 90;
                pvauf = 25;

                if (aktMonat.jahr == 2010)
                    vollarbeiterrichtwert = 161000;
                else
                    vollarbeiterrichtwert = 157000;

                if (aktMonat.jahr == 2010)
                    iu = 41;
                else
                    iu = 0;

                sg_grenze = 95000;
                gv_grenze = 32500;
                // First branch to set min_bbg below the initializer 17500.
                min_bbg = 15500;
                pst_mini = 200;
            }
            else if (aktMonat.jahr == 2012)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 560000;
                rvgrenze_ost = 480000;
                kvgrenze = 382500;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7491;
                rvprz = 1960;
                avprz = 300;
                pvprz = 195;
                pvprz_an = 1475;
                kvall = 1460;
                kverm = 1400;
                kvauf = 90;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 4;
                sg_grenze = 95000;
                gv_grenze = 32500;
                // 2012 to 2014 set gf_grenze, glz_beginn and glz_ende explicitly. From 2015 on
                // they are not set, and the preamble values of the month apply.
                gf_grenze = 40000;
                glz_beginn = 40001;
                glz_ende = 80000;
                min_bbg = 15500;
                pst_mini = 200;
                // The 2012 branch is the first to assign unterkunft and verpflegung; for 2005 to
                // 2011 both stay at the default 0.
                unterkunft = 21200;
                verpflegung = 21900;
            }
            else if (aktMonat.jahr == 2013)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 580000;
                rvgrenze_ost = 490000;
                kvgrenze = 393750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7605;
                rvprz = 1890;
                avprz = 300;
                pvprz = 205;
                pvprz_an = 1525;
                kvall = 1460;
                kverm = 1400;
                kvauf = 90;
                pvauf = 25;
                vollarbeiterrichtwert = 159000;
                iu = 15;
                sg_grenze = 95000;
                gv_grenze = 32500;
                // These numbers equal the field initializers, but writing them still replaces the
                // month value the preamble set.
                gf_grenze = 45000;
                glz_beginn = 45001;
                glz_ende = 85000;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 22400;
                verpflegung = 21600;
            }
            else if (aktMonat.jahr == 2014)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 595000;
                rvgrenze_ost = 500000;
                kvgrenze = 405000;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7702;
                rvprz = 1890;
                avprz = 300;
                pvprz = 205;
                pvprz_an = 1525;
                kvall = 1460;
                kverm = 1400;
                kvauf = 90;
                pvauf = 25;
                vollarbeiterrichtwert = 158000;
                iu = 15;
                sg_grenze = 95000;
                gv_grenze = 32500;
                gf_grenze = 45000;
                glz_beginn = 45001;
                glz_ende = 85000;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 22200;
                verpflegung = 22900;
            }
            else if (aktMonat.jahr == 2015)
            {
                // The branches from 2015 to 2022 assign the same list of fields with per-year
                // values, and none of them tests the month.
                uvgrenze = 8400000;
                rvgrenze_west = 605000;
                rvgrenze_ost = 520000;
                kvgrenze = 412500;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7585;
                rvprz = 1870;
                avprz = 300;
                pvprz = 235;
                pvprz_an = 1675;
                kvall = 1460;
                kverm = 1400;
                kvauf = 90;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 15;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 22300;
                verpflegung = 22900;
            }
            else if (aktMonat.jahr == 2016)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 620000;
                rvgrenze_ost = 540000;
                kvgrenze = 423750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7547;
                rvprz = 1870;
                avprz = 300;
                pvprz = 235;
                pvprz_an = 1675;
                kvall = 1460;
                kverm = 1400;
                kvauf = 110;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 12;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 22300;
                verpflegung = 23600;
            }
            else if (aktMonat.jahr == 2017)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 635000;
                rvgrenze_ost = 570000;
                kvgrenze = 435000;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7509;
                rvprz = 1870;
                avprz = 300;
                pvprz = 255;
                pvprz_an = 1775;
                kvall = 1460;
                kverm = 1400;
                kvauf = 110;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 9;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 22300;
                verpflegung = 24100;
            }
            else if (aktMonat.jahr == 2018)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 650000;
                rvgrenze_ost = 580000;
                kvgrenze = 442500;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7547;
                rvprz = 1860;
                avprz = 300;
                pvprz = 255;
                pvprz_an = 1775;
                kvall = 1460;
                kverm = 1400;
                kvauf = 100;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 6;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 22600;
                verpflegung = 24600;
            }
            else if (aktMonat.jahr == 2019)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 670000;
                rvgrenze_ost = 615000;
                kvgrenze = 453750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7566;
                rvprz = 1860;
                avprz = 250;
                pvprz = 305;
                pvprz_an = 2025;
                kvall = 1460;
                kverm = 1400;
                kvauf = 90;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 6;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 23100;
                verpflegung = 25100;
            }
            else if (aktMonat.jahr == 2020)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 690000;
                rvgrenze_ost = 645000;
                kvgrenze = 468750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7547;
                rvprz = 1860;
                avprz = 240;
                pvprz = 305;
                pvprz_an = 2025;
                kvall = 1460;
                kverm = 1400;
                kvauf = 110;
                pvauf = 25;
                vollarbeiterrichtwert = 157000;
                iu = 6;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 23500;
                verpflegung = 25800;
            }
            else if (aktMonat.jahr == 2021)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 710000;
                rvgrenze_ost = 670000;
                kvgrenze = 483750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7509;
                rvprz = 1860;
                avprz = 240;
                pvprz = 305;
                pvprz_an = 2025;
                kvall = 1460;
                kverm = 1400;
                kvauf = 130;
                pvauf = 25;
                vollarbeiterrichtwert = 155000;
                iu = 12;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 23700;
                verpflegung = 26300;
            }
            else if (aktMonat.jahr == 2022)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 705000;
                rvgrenze_ost = 675000;
                kvgrenze = 483750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 7509;
                rvprz = 1860;
                avprz = 240;
                pvprz = 305;
                pvprz_an = 2025;
                kvall = 1460;
                kverm = 1400;
                kvauf = 130;
                // 2022 raises pvauf to 35, which 2023 keeps for months 1 to 6.
                pvauf = 35;
                vollarbeiterrichtwert = 152000;
                iu = 9;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 23700;
                verpflegung = 26300;
            }
            else if (aktMonat.jahr == 2023)
            {
                uvgrenze = 8400000;
                rvgrenze_west = 730000;
                rvgrenze_ost = 710000;
                kvgrenze = 498750;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 6922;
                rvprz = 1860;
                avprz = 260;
                // Half-year split: months 1 to 6 keep the 2022 values 305, 35 and 2025. From July,
                // pvprz, pvauf and pvprz_an become 340, 60 and 2200, which are also the final
                // branch's values.
                if (aktMonat.monat < 7) { pvprz = 305; pvauf = 35; pvprz_an = 2025; }
                else { pvprz = 340; pvauf = 60; pvprz_an = 2200; }
                kvall = 1460;
                kverm = 1400;
                kvauf = 160;
                vollarbeiterrichtwert = 154000;
                iu = 6;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 23700;
                verpflegung = 26300;
            }
            else
            {
                // Catch-all for every year not matched above, both before 2005 and after 2023. It
                // has no month test, so every month of such a year gets the same values.
                uvgrenze = 8400000;
                rvgrenze_west = 755000;
                rvgrenze_ost = 745000;
                kvgrenze = 517500;
                rv_pauschprz = 1500;
                kv_pauschprz = 1300;
                gleitF = 6846;
                rvprz = 1860;
                avprz = 260;
                pvprz = 340;
                pvprz_an = 2200;
                kvall = 1460;
                kverm = 1400;
                kvauf = 170;
                pvauf = 60;
                vollarbeiterrichtwert = 157000;
                iu = 6;
                sg_grenze = 95000;
                gv_grenze = 32500;
                min_bbg = 17500;
                pst_mini = 200;
                unterkunft = 27800;
                verpflegung = 31300;
            }
        }

        /// <summary>
        /// Abhängig vom Arbeitsort
        /// </summary>
        public long rvgrenze
        {
            // Evaluated again on every read, so a change in renverio shows up at once. With the
            // final branch's values, isWest returning true gives 755000, otherwise 745000.
            get
            {
                if (renverio.isWest())
                    return rvgrenze_west;
                else
                    return rvgrenze_ost;
            }
        }

        /// <summary>
        /// Abhängig vom Arbeitsort
        /// </summary>
        public long rvgrenzeAbw
        {
            // Mirror of rvgrenze, returning the other region's value. As long as isWest answers
            // the same for both reads, rvgrenze and rvgrenzeAbw together return both stored
            // values, one each.
            get
            {
                if (renverio.isWest())
                    return rvgrenze_ost;
                else
                    return rvgrenze_west;
            }
        }
    }
}
