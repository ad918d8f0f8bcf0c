/*
 * Computes German wage tax for 2009 following the numbered chapters of the program flowchart
 * (PAP), together with the solidarity surcharge and the church-tax base. It does this for one
 * payment period, for other benefits and for multi-year pay. calc_lohnsteuer_2009 copies its
 * arguments into fields, clears the double intermediates and runs lst2009, which chains the steps
 * through shared fields. mre4jl annualises the pay; mre4, mre4alte and mre4abz subtract
 * allowances; mztabfb builds the table allowances; mlstjahr derives taxable income and calls the
 * tariff in uptab09 or mst5_6; upanteil splits yearly cents back to the period. Each step reads
 * what the previous one left in fields, so the call order inside lst2009, msonst and mvmt matters.
 * Money enters in cents, is turned into whole euros by integer division, and the taxes leave as
 * cents.
 */
namespace RenverioPapNeu
{
    /// <summary>
    /// Every input, intermediate and result is an instance field shared by all steps, so calls on
    /// one instance must not overlap, and each call to calc_lohnsteuer_2009 overwrites all nine
    /// previous results.
    /// </summary>
    public class Pap09
    {

        #region Private Members

        private int ajahr;

        private int alter1;

        private int jfreib;

        private int jhinzu;

        private int jre4;

        private int jvbez;

        private int krv;

        /// <summary>
        /// Payment period code; msonst overwrites it with 1 near the end of every call, so after a
        /// call the field no longer holds the caller's value.
        /// </summary>
        private int lzz;

        private int lzzfreib;

        private int lzzhinzu;

        private int r;

        private int re4;

        private int sonstb;

        private int sterbe;

        private int stkl;

        private int vbez;

        private int vbezm;

        private int vbezs;

        private int vbs;

        private int vjahr;

        private int vkapa;

        private int vmt;

        private double zkf;

        private int zmvb;

        private int bk;

        private int bks;

        private int bkv;

        private int lstlzz;

        private int solzlzz;

        private int solzs;

        private int solzv;

        private int sts;

        private int stv;

        private double alte;

        private int anp;

        private int anteil1;

        private int anteil2;

        private double bmg;

        private int diff;

        private int efa;

        private double fvb;

        private double fvbso;

        private int fvbz;

        private int fvbzso;

        private int hbalte;

        private int hfvb;

        private double hfvbz;

        private double hfvbzso;

        private int hoch;

        private int j;

        private int jbmg;

        private double jlfreib;

        private double jlhinzu;

        /// <summary>
        /// Yearly amount in cents handed to upanteil, which turns it into the per-period share in
        /// anteil1.
        /// </summary>
        private int jw;

        private int k;

        /// <summary>
        /// Switch read by mlstjahr: 0 taxes zve as it stands, 1 applies the one-fifth spreading of
        /// vmt and vkapa; mvmt leaves it at 1 and lst2009 resets it to 0 before its first mlstjahr.
        /// </summary>
        private int kennvmt;

        private int kfb;

        /// <summary>
        /// Table factor, 2 for tax class 3 and 1 otherwise; it halves income before the tariff,
        /// doubles the tariff result and scales several caps and limits.
        /// </summary>
        private int kztab;

        private int lstjahr;

        private int lst1;

        private int lst2;

        private int lst3;

        private int lstoso;

        private int lstso;

        private int mist;

        private double rw;

        private int sap;

        private int solzfrei;

        private double solzj;

        private double solzmin;

        /// <summary>
        /// Result register of the tariff: uptab09, neuup5_6, neumst5_6 and mlstjahr all write the
        /// yearly tax in whole euros here, so callers copy it out before the next tariff call
        /// replaces it.
        /// </summary>
        private int st;

        private int st1;

        private int st2;

        private int stovmt;

        private int vbezb;

        /// <summary>
        /// Pension-type pay within other benefits, in cents; lst2009 sets it to 0 so the regular
        /// run's fvbso and fvbzso reflect only regular pension pay, and msonst and mvmt set it
        /// before mre4sonst.
        /// </summary>
        private int vbezbso;

        private int vergl;

        private double vhb;

        private double vsp;

        private double vspn;

        private double vsp1;

        private double vsp2;

        private int vspkurz;

        private int vspmax1;

        private int vspmax2;

        private double vspo;

        private double vsprest;

        private double vspvor;

        /// <summary>
        /// Whole-euro income fed to uptab09; neuup5_6 overwrites it with scaled values.
        /// </summary>
        private double x;

        private double y;

        private double zre4;

        private double zre4j;

        private double zre4vp;

        private double ztabfb;

        private double zvbez;

        private double zvbezj;

        /// <summary>
        /// Yearly taxable income in euros after table allowances and the provision allowance;
        /// upmlst clamps it to 0 below 1.
        /// </summary>
        private double zve;

        private int zx;

        private int zzx;

        #endregion

        #region Public Methods

        /// <summary>calculates 2009 tax</summary>
        /// <param name="_ajahr">year of birth of taxpayer</param>
        /// <param name="_alter1">(over 64 yrs.) reduced because of pension</param>
        /// <param name="_jfreib">exempt amount</param>
        /// <param name="_jhinzu">amount of additions to be taxed</param>
        /// <param name="_jre4">taxable income</param>
        /// <param name="_krv">taxpayer in a compulsory social insurance [1] or not [0] </param>
        /// <param name="_lzz">time of calc. 1=yearly, 2=monthly, 3=weekly, 4=daily</param>
        /// <param name="_lzzfreib">exempt amount per [lzz] = 0</param>
        /// <param name="_lzzhinzu">additions to be taxed per [lzz] = 0</param>
        /// <param name="_r">religion [0/1]</param>
        /// <param name="_re4">taxable income according to par.39,b Abs.3 </param>
        /// <param name="_sonstb">at yearly call : other income (for wages j_sonstb)</param>
        /// <param name="_sterbe">(only if vbs =2) items before death divided by number of months before death</param>
        /// <param name="_stkl">tax class (1-6)</param>
        /// <param name="_vbez">super wages per [lzz] = 2</param>
        /// <param name="_vbezm">super wages per month</param>
        /// <param name="_vbezs">super wages decayed month</param>
        /// <param name="_vbs">at yearly call other benefits (at wages sterbe) </param>
        /// <param name="_vjahr">year of super wages</param>
        /// <param name="_vkapa">an income for payment of personal income tax on a tax advantageous remuneration</param>
        /// <param name="_vmt">an income for an average tax rate</param>
        /// <param name="_zkf">number of child tax allowances (like LStSch)</param>
        /// <param name="_zmvb">number of months a super wages is payed</param>
        public void calc_lohnsteuer_2009(
            int _ajahr, int _alter1,
            int _jfreib, int _jhinzu, int _jre4, int _jvbez, int _krv,
            int _lzz, int _lzzfreib, int _lzzhinzu, int _r,
            int _re4, int _sonstb, int _sterbe, int _stkl, int _vbez, int _vbezm,
            int _vbezs, int _vbs, int _vjahr, int _vkapa,
            int _vmt,
            double _zkf, int _zmvb,
            out int _bk, out int _bks, out int _bkv, out int _lstlzz,
            out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv
            )
        {
            // input params
            ajahr = _ajahr;
            alter1 = _alter1;
            jfreib = _jfreib;
            jhinzu = _jhinzu;
            jre4 = _jre4;
            jvbez = _jvbez;
            krv = _krv;
            lzz = _lzz;
            lzzfreib = _lzzfreib;
            lzzhinzu = _lzzhinzu;
            r = _r;
            re4 = _re4;
            sonstb = _sonstb;
            sterbe = _sterbe;
            stkl = _stkl;
            vbez = _vbez;
            vbezm = _vbezm;
            vbezs = _vbezs;
            vbs = _vbs;
            vjahr = _vjahr;
            vkapa = _vkapa;
            vmt = _vmt;
            zkf = _zkf;
            zmvb = _zmvb;

            // Intermediate doubles are reset on every call because the sub-steps accumulate into
            // them, for example ztabfb += kfb and vsp = max(vsp, vspn).
            alte = 0;
            bmg = 0;
            fvb = 0;
            fvbso = 0;
            hfvbz = 0;
            hfvbzso = 0;
            jlfreib = 0;
            jlhinzu = 0;
            solzj = 0;
            solzmin = 0;
            vhb = 0;
            vsp = 0;
            vspn = 0;
            vsp1 = 0;
            vsp2 = 0;
            vspo = 0;
            vsprest = 0;
            vspvor = 0;
            x = 0;
            y = 0;
            zre4 = 0;
            zre4j = 0;
            zre4vp = 0;
            ztabfb = 0;
            zvbez = 0;
            zvbezj = 0;
            zve = 0;

            // Programmablaufplan (PAP)

            lst2009();

            // lstlzz, solzlzz and bk are per payment period; sts, solzs and bks belong to other
            // benefits and stv, solzv and bkv to multi-year pay, both as yearly cents.
            _bkv = bkv;
            _lstlzz = lstlzz;
            _solzlzz = solzlzz;
            _bk = bk;
            _sts = sts;
            _solzs = solzs;
            _bks = bks;
            _solzv = solzv;
            _stv = stv;
        }
        #endregion

        #region Private Methods

        /* PAP Kapitel 3.1 */
        private void lst2009()
        {
            mre4jl();
            vbezbso = 0;
            mre4();
            mre4abz();
            mztabfb();
            kennvmt = 0;
            mlstjahr();
            lstjahr = st;
            // Euros become cents: for example, 2759 euros give 275900 cents, and upanteil with lzz
            // = 2 yields 275900 / 12 = 22991 cents per month.
            jw = (lstjahr * 100);
            upanteil();
            lstlzz = anteil1; /* Lohnsteuer pro Zahlungszeitraum */

            // Child allowances do not reduce wage tax itself. They only enter jbmg, the base for
            // the solidarity surcharge and church tax, so the tax is recomputed with ztabfb raised
            // by kfb.
            if (zkf > 0)
            {
                ztabfb += kfb;
                mlstjahr();
                jbmg = st;
            }
            else
                jbmg = lstjahr;

            // msolz reads jbmg and kztab; msonst and mvmt then overwrite the wage fields, kztab
            // and lzz, so they must run last.
            msolz();
            msonst();
            mvmt();
        }


        /* PAP Kapitel 3.3 */
        private void mre4jl()
        {
            // Converts period amounts in cents to yearly whole euros; the int arithmetic finishes
            // before the assignment, so cents are dropped. For example, a monthly re4 of 300099
            // gives 3601188 / 100 = 36011. An lzz outside 1 to 4 leaves all four at the 0 set by
            // the caller.
            switch (lzz)
            {
                case 1:     /* Jahreslohnzahlungszeitraum */
                    zre4j = re4 / 100;
                    zvbezj = vbez / 100;
                    jlfreib = (lzzfreib / 100);
                    jlhinzu = (lzzhinzu) / 100;
                    break;

                case 2:     /* Monatslohnzahlungszeitraum */
                    zre4j = re4 * 12 / 100;
                    zvbezj = vbez * 12 / 100;
                    jlfreib = (lzzfreib * 12 / 100);
                    jlhinzu = (lzzhinzu * 12 / 100);
                    break;

                case 3:     /* Wochenlohnzahlungszeitraum */
                    zre4j = ((re4 * 360) / 7) / 100;
                    zvbezj = ((vbez * 360) / 7) / 100;
                    jlfreib = ((lzzfreib * 360) / 7 / 100);
                    jlhinzu = ((lzzhinzu * 360) / 7) / 100;
                    break;

                case 4:     /* Tageslohnzahlungszeitraum */
                    zre4j = (re4 * 360) / 100;
                    zvbezj = (vbez * 360) / 100;
                    jlfreib = (lzzfreib * 360) / 100;
                    jlhinzu = (lzzhinzu * 360) / 100;
                    break;
            }
        }



        /// <summary>
        /// Rate column read at j - 1 by mre4, 36 entries stepping down to 0.0; mre4 multiplies
        /// pension pay in cents by it and divides by 100 to get euros. tab4 holds the same values
        /// but is read with k.
        /// </summary>
        public double[] tab1 = {
						 0.4,0.384,0.368,0.352,0.336,0.32,0.304,0.288,0.272,0.256,
						 0.24,0.224,0.208,0.192,0.176,0.16,0.152,0.144,0.136,0.128,
						 0.12,0.112,0.104,0.096,0.088,0.08,0.072,0.064,0.056,0.048,
						 0.04,0.032,0.024,0.016,0.008,0.0
					 };

        /// <summary>
        /// Euro cap for fvb and fvbso, indexed like tab1.
        /// </summary>
        public int[] tab2 = {
					   3000,2880,2760,2640,2520,2400,2280,2160,2040,1920,
					   1800,1680,1560,1440,1320,1200,1140,1080,1020,960,
					   900, 840, 780, 720, 660, 600, 540, 480, 420, 360,
					   300, 240, 180, 120, 60, 0
				   };

        /// <summary>
        /// Euro cap for fvbz and fvbzso, indexed like tab1; in a yearly run mre4 prorates it over
        /// zmvb months.
        /// </summary>
        public int[] tab3 = {
					   900,864,828,792,756,720,684,648,612,576,
					   540,504,468,432,396,360,342,324,306,288,
					   270,252,234,216,198,180,162,144,126,108,
					   90, 72, 54, 36, 18, 0
				   };
        /// <summary>
        /// Rate for alte, read at k - 1 where k comes from ajahr.
        /// </summary>
        public double[] tab4 = {
						 0.4,0.384,0.368,0.352,0.336,0.32,0.304,0.288,0.272,0.256,
						 0.24,0.224,0.208,0.192,0.176,0.16,0.152,0.144,0.136,0.128,
						 0.12,0.112,0.104,0.096,0.088,0.08,0.072,0.064,0.056,0.048,
						 0.04,0.032,0.024,0.016,0.008,0.0
					 };

        /// <summary>
        /// Euro cap for alte, indexed like tab4.
        /// </summary>
        public int[] tab5 = {
						1900,1824,1748,1672,1596,1520,1444,1368,1292,1216,
						1140,1064,988, 912, 836, 760, 722, 684, 646, 608,
						570, 532, 494, 456, 418, 380, 342, 304, 266, 228,
						190, 152, 114, 76, 38, 0
					};



        /* PAP Kapitel 3.4.1 */
        private void mre4()
        {
            /* Ermittlung des Versorgungsfreibetrag + Zuschlag zum Versorgungsfreibetrag */
            if (zvbezj == 0)
            {
                fvbz = 0;
                fvb = 0;
                fvbzso = 0;
                fvbso = 0;
            }
            else
            {
                // j picks the row from vjahr: before 2006 row 1, 2006 to 2039 row vjahr - 2004,
                // from 2040 row 36 whose rate and caps are 0, so j - 1 stays within 0..35. For
                // example, vjahr 2010 gives j = 6: 32 %, caps 2400 and 720.
                if (vjahr < 2006)
                    j = 1;
                else
                    if (vjahr < 2040)
                    j = vjahr - 2004;
                else
                    j = 36;
                // A yearly run prorates the caps to zmvb months, dividing by 12 first: j = 6 and
                // zmvb = 6 give hfvb = 200 * 6 = 1200 and fvbz = 60 * 6 = 360. Other periods
                // annualise vbezm to 12 months and use the full caps.
                if (lzz == 1)       /* Jahreslohnzahlungszeitraum */
                {
                    vbezb = (vbezm * zmvb) + vbezs;
                    hfvb = (tab2[j - 1] / 12) * zmvb;
                    fvbz = RoundUpToWholeEuro((tab3[j - 1] / 12) * zmvb);
                }
                else
                {
                    vbezb = (vbezm * 12) + vbezs;
                    hfvb = tab2[j - 1];
                    fvbz = tab3[j - 1];
                }
                // For example, vbezb = 1200000 cents with j = 6 gives 1200000 * 0.32 / 100 = 3840,
                // capped to the 1200 above.
                fvb = RoundUpToWholeCent(((vbezb * tab1[j - 1]) / 100));
                if (fvb > hfvb)
                    fvb = hfvb;

                // The so variants add vbezbso to the same sums but are capped at the full-year
                // table values, and fvbzso also may not exceed the pension euros left after fvbso.
                fvbso = RoundUpToWholeCent((fvb) +
                                 ((double)(vbezbso * tab1[j - 1]) / 100));
                if (fvbso > tab2[j - 1])
                    fvbso = tab2[j - 1];
                hfvbzso = ((vbezb + vbezbso) / 100 - fvbso);
                fvbzso = RoundUpToWholeEuro(fvbz + vbezbso / 100);
                if (fvbzso > hfvbzso)
                    fvbzso = RoundUpToWholeEuro(hfvbzso);
                if (fvbzso > tab3[j - 1])
                    fvbzso = tab3[j - 1];

                // fvbz may not exceed the pension euros left after fvb.
                hfvbz = (vbezb) / 100 - fvb;
                if (fvbz > hfvbz)
                    fvbz = RoundUpToWholeEuro(hfvbz);
            }
            // Runs on both paths, including when there is no pension pay.
            mre4alte();
        }


        /* PAP Kapitel 3.4.2 */
        private void mre4alte()
        {
            // alter1 == 0 disables this allowance. k picks a row from ajahr just as j does from
            // vjahr, and the base excludes pension pay. For example, ajahr 2005 gives k = 1: 40 %
            // of bmg = 10000 is 4000, capped at 1900.
            if (alter1 == 0)
            {
                alte = 0;
                return;
            }
            if (ajahr < 2006)
                k = 1;
            else
                if (ajahr < 2040)
                k = ajahr - 2004;
            else
                k = 36;
            bmg = zre4j - zvbezj;
            alte = RoundUpToWholeCent((bmg * tab4[k - 1]));
            hbalte = (int)tab5[k - 1];
            if (alte > hbalte) alte = ((int)hbalte);
        }


        /* PAP Kapitel 3.4.3 */
        private void mre4abz()
        {
            // Each term is truncated to whole euros through long. zre4 feeds the tariff, zre4vp
            // leaves out jlfreib and jlhinzu and is the base for upevp and mvsp, and zvbez is
            // pension pay after fvb; all three are floored at 0.
            zre4 = (long)zre4j - (long)fvb - (long)alte - (long)jlfreib + (long)jlhinzu;
            if (zre4 < 0)
                zre4 = 0;
            zre4vp = zre4j - fvb - alte;
            if (zre4vp < 0)
                zre4vp = 0;
            zvbez = zvbezj - fvb;
            if (zvbez < 0)
                zvbez = 0;
        }


        /* PAP Kapitel 3.4.4 */
        private void mztabfb()
        {
            // anp has two parts: pension pay adds up to 102 euros but no more than what remains
            // after fvbz, and other income adds up to 920 or its own size if smaller. For example,
            // class 1 with no pension and zre4 = 30000 gives anp 920, sap 36 and ztabfb 956. Class
            // 6 gets no anp and no sap, and loses fvbz and fvbzso.
            anp = 0;
            // Lowers fvbz to the pension pay when that is smaller, so the allowance never exceeds
            // it.
            if (zvbez >= 0 && zvbez < fvbz)
                fvbz = (int)zvbez;
            if (stkl < 6)
            {
                if (zvbez > 0)
                {
                    if ((zvbez - (double)fvbz) < (double)102)
                        anp = (int)(zvbez - fvbz);
                    else
                        anp = 102;
                }
            }
            else
            {
                fvbz = 0;
                fvbzso = 0;
            }
            if (stkl < 6 && zre4 > zvbez)
            {
                if ((zre4 - zvbez) < (double)920)
                    anp = RoundUpToWholeEuro((anp + zre4 - zvbez));
                else
                    anp += (920);
            }
            kztab = 1;
            efa = 0;
            sap = 0;
            // stkl 2 sets efa. efa is reset on every call, so a prior class-2 run does not leave
            // 1308 in place for later calls. Class 3 doubles the table through kztab = 2.
            switch (stkl)
            {
                // kfb is only stored here and lst2009 adds it to ztabfb later; class 4 gets half
                // the per-child amount, and classes 5 and 6 get none.
                case 1:
                    sap = 36;
                    kfb = (int)(zkf * 6024);
                    break;

                case 2:
                    efa = 1308;
                    sap = 36;
                    kfb = (int)(zkf * 6024);
                    break;

                case 3:
                    kztab = 2;
                    sap = 72;
                    kfb = (int)(zkf * 6024);
                    break;

                case 4:
                    sap = 36;
                    kfb = (int)(zkf * 3012);
                    break;

                case 5:
                    sap = 36;
                    kfb = 0;
                    break;

                default:
                    kfb = 0;
                    break;
            }
            ztabfb = efa + anp + sap + fvbz;
        }


        /* PAP Kapitel 3.4.5 */
        private void mlstjahr()
        {
            // Only classes 1 to 4 get the provision allowance from upevp.
            if (stkl < 5)       /* Steuerklasse 1 bis 4 */
                upevp();
            else
                vsp = 0;
            if (kennvmt == 0)   /* Verguetungen fuer mehrjaehrige Taetkeit werden NICHT beruecksichtigt */
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
            else
            {
                // vmt and vkapa, in cents, are removed; one fifth of them is taxed on top of the
                // rest and the extra tax is multiplied by 5. For example, stovmt = 5000 and st =
                // 5600 give 600 * 5 + 5000 = 8000. If the rest is negative, zve + vmt/100 +
                // vkapa/100 restores the full base, a fifth of it is taxed, and the tax is
                // multiplied by 5.
                zve = zre4 - ztabfb - vsp
                    - (vmt / 100) - (vkapa / 100);
                if (zve < 0)
                {
                    zve = (zve + (vmt / 100) + (vkapa / 100)) / 5;
                    upmlst();
                    st = st * 5;
                }
                else
                {
                    upmlst();
                    stovmt = st;           /* Steuer ohne Verguetungen fuer mehrj. Taetigkeit */
                    zve = zve + (vmt + vkapa) / 500;
                    upmlst();
                    st = (st - stovmt) * 5 + stovmt;
                }
            }
        }




        /* PAP Kapitel 3.4.6 */
        private void upmlst()
        {
            // x is zve divided by kztab and truncated, so class 3 is taxed on half the income and
            // uptab09 doubles the result; classes 5 and 6 go to mst5_6.
            if (zve < 1)
            {
                zve = 0;
                x = 0;
            }
            else
            {
                x = RoundDownToWholeEuro(zve / kztab);
            }

            if (stkl < 5)
            {
                uptab07();
            }
            else
            {
                mst5_6();
            }
        }


        /* PAP Kapitel 3.4.7 */
        private void upevp()
        {
            // Works in cents. vsp1 is 36 % of zre4vp times 0.0995, and it is skipped when krv > 0.
            // vsp2 is 11 % of zre4vp, capped at 1500 euros per kztab. Adding 99 before dividing by
            // 100 rounds up to euros. Capping writes back into zre4vp, so mvsp sees the capped
            // value. Example: krv = 0 and zre4vp = 40000 give vsp1 143280, vsp2 150000 and vspn
            // 2933, which replaces mvsp's result when larger.
            if (krv > 0)
            {
                vsp1 = 0;
            }
            else
            {
                if (zre4vp > 64800)
                    zre4vp = 64800;
                vsp1 = (long)(0.36 * zre4vp * 100);
                vsp1 = (long)(vsp1 * 0.0995);
            }
            vsp2 = (int)(long)(0.11 * zre4vp * 100);
            vhb = 1500 * kztab * 100;
            if (vsp2 > vhb)
                vsp2 = vhb;
            vspn = (int)(long)(vsp1 + vsp2);
            vspn = vspn + 99;
            vspn = (int)(long)(vspn / 100);
            mvsp();
            if (vspn > vsp)
                vsp = vspn;
        }


        /* PAP Kapitel 3.4.8 */
        private void mvsp()
        {
            // vspo is 20 % of zre4vp, and the limits scale with kztab. With krv == 1, vsp is vspo
            // capped at vspkurz; any other krv goes through umvsp.
            vspo = (int)(long)(zre4vp * 0.2);
            vspvor = 3068 * kztab;
            vspmax1 = 1334 * kztab;
            vspmax2 = 667 * kztab;
            vspkurz = 1134 * kztab;

            if (krv == 1)
            {
                if (vspo > vspkurz)
                    vsp = vspkurz;
                else
                    vsp = RoundDownToWholeEuro(vspo);
            }
            else
            {
                umvsp();
            }
        }


        /* PAP Kapitel 3.4.9 */
        private void umvsp()
        {
            // vspvor shrinks by 16 % of zre4vp. vspo fills it first, then up to vspmax1 of the
            // rest, then half of the remainder up to vspmax2. Example, kztab 1 and zre4vp 40000:
            // vspvor 0, vsp = 1334 + min(3333, 667) = 2001. With zre4vp 10000: vspvor 1468, vsp =
            // 1468 + 532 = 2000.
            vspvor = (int)(long)(vspvor - zre4vp * 0.16);
            if (vspvor < 0)
                vspvor = 0;
            if (vspo > vspvor)
            {
                vsp = vspvor;
                vsprest = vspo - vspvor;
                if (vsprest > vspmax1)
                {
                    vsp = vsp + vspmax1;
                    vsprest = RoundUpToWholeCent(vsprest - vspmax1) / 2;
                    if (vsprest > vspmax2)
                        vsp = RoundDownToWholeEuro(vsp + vspmax2);
                    else
                        vsp = RoundDownToWholeEuro(vsp + vsprest);
                }
                else
                    vsp = RoundDownToWholeEuro(vsp + vsprest);
            }
            else
                vsp = RoundDownToWholeEuro(vspo);
        }


        /* Kapitel 3.4.10 */
        private void mst5_6()
        {
            neumst5_6();
        }

        private void neumst5_6()
        {
            // Above 26276, neuup5_6 runs at 26276, then 42 % of the excess up to 200320 and 45 %
            // beyond are added. 73098.48 equals 0.42 × (200320 − 26276), the full 42 % band. Up to
            // 26276, neuup5_6 runs on the income itself, and above 9225 the result is held to the
            // value at 9225 plus 42 % of the excess.
            zzx = (int)(long)x;
            if (zzx > 26276)
            {
                zx = 26276;
                neuup5_6();
                if (zzx > 200320)
                {
                    st = (int)(st + 73098.48);
                    st = RoundDownToWholeEuro(st + (zzx - 200320) * 0.45);
                }
                else
                {
                    st = RoundDownToWholeEuro(st + (zzx - 26276) * 0.42);
                }
            }
            else
            {
                zx = zzx;
                neuup5_6();
                if (zzx > 9225)
                {
                    vergl = st;
                    zx = 9225;
                    neuup5_6();
                    hoch = RoundDownToWholeEuro(st + (zzx - 9225) * 0.42);
                    if (hoch < vergl)
                        st = hoch;
                    else
                        st = vergl;
                }
            }
        }


        /* Kapitel 3.4.11 */
        void up5_6()
        {
            neuup5_6();
        }


        void neuup5_6()
        {
            // Tax at zx is twice the tariff difference between 1.25 zx and 0.75 zx, but at least
            // 14 % of zx. kztab is 1 here, because only classes 5 and 6 arrive.
            x = (int)(long)(zx * 1.25);
            uptab09();
            st1 = st;
            x = (int)(long)(zx * 0.75);
            uptab09();
            st2 = st;
            diff = ((st1 - st2) * 2);
            mist = RoundDownToWholeEuro(zx * 0.14);
            if (mist > diff)
                st = mist;
            else
                st = diff;
        }


        /* PAP Kapitel 3.5.1 */
        private void msolz()
        {
            // The exemption limit is 972 per kztab. The yearly surcharge is 5.5 % of jbmg, kept to
            // cents, but no more than 20 % of the excess in whole euros. For example, jbmg 1000
            // gives min(55.00, 5) = 5 euros, jw 500, while jbmg 5000 gives min(275.00, 805) = 275.
            solzfrei = 972 * (int)kztab;
            if (jbmg > solzfrei)
            {
                solzj = (int)(jbmg * 5.5) / (double)100;
                solzmin = (jbmg - solzfrei) * 20 / 100;
                if (solzmin < solzj)
                    solzj = solzmin;
                jw = (int)(solzj * 100);
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0;
            }
            // The church base is jbmg itself in cents, split per period, and 0 when r is not above
            // 0.
            if (r > 0)
            {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            }
            else
            {
                bk = 0;
            }
        }


        /* PAP Kapitel 3.5.1.1 */
        private void upanteil()
        {
            // Splits the yearly cents jw into anteil1: unchanged for lzz 1, divided by 12 monthly,
            // times 7/360 weekly and divided by 360 daily. jw is int, so each division is integer
            // division. Other lzz values leave anteil1 as it was.
            switch (lzz)
            {
                case 1:     /* Jahreslohnzahlungszeitraum */
                    anteil1 = jw;
                    anteil2 = anteil1;
                    break;
                case 2:
                    anteil1 = rounddown(jw / 12);
                    anteil2 = roundup(jw / 12);
                    break;
                case 3:
                    anteil1 = rounddown(jw * 7 / 360);
                    anteil2 = roundup(jw * 7 / 360);
                    break;
                case 4:
                    anteil1 = rounddown(jw / 360);
                    anteil2 = roundup(jw / 360);
                    break;
                default:
                    break;
            }
        }


        /* PAP Kapitel 3.6 */
        private void msonst()
        {
            // Other benefits are taxed as a year, so lzz becomes 1 and zmvb defaults to 12 months.
            // With sonstb 0, lstso = 0 tells mvmt that lstoso still has to be computed.
            lzz = 1;
            if (zmvb == 0)
                zmvb = 12;
            if (sonstb == 0)
            {   /* sonstige Bezuege wurden in der Jahreslohnsteuerberechnung nicht beruecksichtigt*/
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
            }
            else
            {
                // mosonst yields lstoso, the tax without other benefits. The tax is then
                // recomputed with sonstb, vbs and sterbe added, and sts is the increase in cents,
                // floored at 0.
                mosonst();
                zre4j = ((jre4) + (sonstb)) / 100;
                zvbezj = ((jvbez) + (vbs)) / 100;
                vbezbso = sterbe;
                mre4sonst();
                mlstjahr();
                lstso = (st) * 100;
                sts = lstso - (int)lstoso;
                if (sts < 0)
                    sts = 0;
                solzs = RoundDownToWholeCent(sts * 5.5 / 100);
                if (r > 0)
                {
                    bks = sts;
                }
                else
                {
                    bks = 0;
                }
            }
        }


        /* PAP Kapitel 3.7 */
        private void mvmt()
        {
            // Negative vkapa counts as 0. lst1 is lstso when nonzero, else lstoso from mosonst.
            // lst3 taxes everything in full with kennvmt 0, and lst2 with the one-fifth rule. stv
            // is the smaller increase over lst1, floored at 0, and kennvmt stays 1 afterwards.
            if (vkapa < 0)
                vkapa = 0;
            if ((vmt + vkapa) > 0)
            {
                if (lstso == 0)
                {      /* sonstige Bezuege wurden in der Jahreslohnsteuerberechnung nicht beruecksichtigt */
                    mosonst();
                    lst1 = (int)lstoso;
                }
                else
                    lst1 = (int)lstso;  /* Lohnsteuer auf sonstige Bezuege */
                vbezbso = sterbe + vkapa;
                zre4j = ((jre4) + (sonstb) + (vmt) + (vkapa)) / 100;
                zvbezj = ((jvbez) + (vbs) + (vkapa)) / 100;
                mre4sonst();
                mlstjahr();
                lst3 = (st) * 100;
                kennvmt = 1;
                mlstjahr();
                lst2 = (st) * 100;
                stv = lst2 - (int)lst1;
                lst3 = lst3 - (int)lst1;
                if (lst3 < stv)
                    stv = lst3;
                if (stv < 0)
                    stv = 0;
                solzv = RoundDownToWholeCent(stv * 5.5 / 100);
                if (r > 0)
                {
                    bkv = stv;
                }
                else
                {
                    bkv = 0;
                }
            }
            else
            {
                stv = 0;
                solzv = 0;
                bkv = 0;
            }
        }


        /* PAP Kapitel 3.6.1 */
        private void mosonst()
        {
            // Yearly tax on jre4 and jvbez alone, with jfreib and jhinzu, stored in cents in
            // lstoso. It reruns mre4 through mlstjahr; kennvmt is 0 for both callers at this
            // point.
            zre4j = ((int)jre4) / 100;
            zvbezj = (jvbez) / 100;
            jlfreib = (jfreib) / 100;
            jlhinzu = (jhinzu) / 100;
            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();
            lstoso = (st) * 100;
        }


        /* PAP Kapitel 3.6.2 */
        private void mre4sonst()
        {
            // mre4 must run first to produce fvbso and fvbzso. fvb is swapped in before mre4abz
            // and fvbz before mztabfb, each of which reads it, and mztabfb may still lower fvbz or
            // zero it for class 6.
            mre4();
            fvb = fvbso;
            mre4abz();
            fvbz = fvbzso;
            mztabfb();
        }

        const int GRENZSTEUERSATZ = 45;

        private void uptab07()
        {
            uptab09();
        }


        private void uptab09()
        {

            // Yearly tariff on whole euros x: 0 below 7835, two quadratic zones up to 52551, then
            // 42 % minus 8064, and 45 % minus 15576 from 250401; the result is truncated and
            // multiplied by kztab. For example, x = 20000 gives y = 0.6861 and (0.6861 * 228.74 +
            // 2397) * 0.6861 + 1007 = 2759.26, so st = 2759.
            if (x < 7835)
            {
                st = 0;
            }
            else if (x < 13140)
            {
                y = ((x - 7834) / 10000);
                rw = y * 939.68;
                rw += (int)1400;
                st = RoundDownToWholeEuro((rw * y));
            }
            else if (x < 52552)
            {
                y = ((x - 13139) / 10000);
                rw = y * 228.74;
                rw += (int)2397;
                rw *= y;
                st = RoundDownToWholeEuro(rw + 1007);
            }
            else if (x < 250401)
            {
                st = RoundDownToWholeEuro(x * 0.42 - 8064);
            }
            else
            {
                st = RoundDownToWholeEuro(x * (GRENZSTEUERSATZ / 100.0) - 15576);
            }
            st *= kztab;
        }

        /// <summary>
        /// Rounds a positive value to nearest with an exact half going down: 2.5 gives 2 and 2.51
        /// gives 3.
        /// </summary>
        private int rounddown(double a)
        {
            int b;
            b = (int)a;
            if ((a - b) <= 0.5)
                return b;
            else
                return b + 1;
        }

        /// <summary>
        /// Ceiling for positive values: 2.01 gives 3 and 2.0 stays 2.
        /// </summary>
        private int roundup(double a)
        {
            int b = (int)a;
            if (a - b > 0)
                return b + 1;
            return b;
        }


        /// <summary>
        /// The euro helpers give ceiling and truncation toward zero. The cent helpers scale by 100,
        /// round, then integer-divide by 100 and return an int; for example,
        /// RoundUpToWholeCent(12.341) is 1235 / 100 = 12.
        /// </summary>
        private int RoundUpToWholeEuro(double a) { return roundup(a); }
        private int RoundDownToWholeEuro(double a) { return (int)(long)a; }
        private int RoundUpToWholeCent(double p) { return roundup(p * 100) / 100; }
        private int RoundDownToWholeCent(double p) { return rounddown(p * 100) / 100; }



        #endregion

    }
}
