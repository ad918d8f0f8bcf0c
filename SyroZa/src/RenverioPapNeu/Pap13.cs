/*
 * Computes annual and per-period tax amounts from pay figures given in cents. calc_lohnsteuer_2013
 * copies its arguments into fields, runs lst2013 and casts the results back out as ints. lst2013
 * drives a fixed chain of private steps that share no parameters and pass everything through
 * instance fields. mre4jl annualises the inputs, then mre4, mre4alte, mre4abz and mztabfb derive
 * allowances. upevp and mvsp derive provisions, mlstjahr, upmlst, uptab and mst5_6 apply the
 * tariff, and upanteil splits annual cents back to the pay period. msonst and mvmt then rerun the
 * same chain with altered inputs for one-off and multi-year payments, so the order of calls
 * decides which field values each step sees.
 */
using System;
using System.Dynamic;

namespace RenverioPapNeu
{
    public class Pap13
    {
        #region private Felder - params von calc_lohnsteuer_2013
        /// <summary>
        /// Inputs copied from the parameters of calc_lohnsteuer_2013, with amounts in cents. lzz,
        /// zmvb, vkapa and f can be overwritten during the calculation: msonst forces lzz to 1,
        /// zmvb 0 becomes 12, a negative vkapa becomes 0, and af 0 forces f to 1.
        /// </summary>
        long af;
        long ajahr;
        long alter1;
        long entsch;
        double f;
        long jfreib;
        long jhinzu;
        long jre4;
        long jre4ent;
        long jvbez;
        long krv;
        long lzz;
        long lzzfreib;
        long lzzhinzu;
        long pkpv;
        long pkv;
        long pvs;
        long pvz;
        long r;
        long re4;
        long sonstb;
        long sonstent;
        long sterbe;
        long stkl;
        long vbez;
        long vbezm;
        long vbezs;
        long vbs;
        long vjahr;
        long vkapa;
        long vmt;
        long vkvlzz;
        long vkvsonst;
        double zkf;
        long zmvb;

        /// <summary>
        /// Results in cents. bk, lstlzz and solzlzz are per pay period, the s-suffixed ones belong
        /// to the one-off part and the v-suffixed ones to the multi-year part.
        /// </summary>
        long bk;
        long bks;
        long bkv;
        long lstlzz;
        long solzlzz;
        long solzs;
        long solzv;
        long sts;
        long stv;

        /// <summary>
        /// Intermediate values, mostly whole euros held as double or long. Only those zeroed in
        /// calc_lohnsteuer_2013, plus vbezbso and kennvmt in lst2013, are reset per call. The rest
        /// keep their last value until a step overwrites them.
        /// </summary>
        double alte;
        long anp;
        long anteil1;
        double bmg;
        long diff;
        long efa;
        double fvb;
        double fvbso;
        long fvbz;
        long fvbzso;
        long hbalte;
        long hfvb;
        double hfvbz;
        double hfvbzso;
        long hoch;
        long j;
        long jbmg;
        double jlfreib;
        double jlhinzu;
        long jw;
        long k;
        long kennvmt;
        long kfb;
        double kvsatzag;
        double kvsatzan;
        long kztab;
        long lstjahr;
        long lst1;
        long lst2;
        long lst3;
        long lstoso;
        long lstso;
        long mist;
        double pvsatzag;
        double pvsatzan;
        double rw;
        long sap;
        long solzfrei;
        double solzj;
        double solzmin;
        long st;
        long st1;
        long st2;
        long stovmt;
        long vbezb;
        long vbezbso;
        long vergl;
        double vhb;
        long vkv;
        double vsp;
        double vspn;
        double vsp1;
        double vsp2;
        double vsp3;
        double x;
        double y;
        double zre4;
        double zre4j;
        double zre4vp;
        double ztabfb;
        double zvbez;
        double zvbezj;
        double zve;
        long zx;
        long zzx;
        #endregion
        #region Methode calc_lohnsteuer_2013
        /// <summary>
        /// Runs one complete calculation on this instance. Every out value is a field cast to int,
        /// which truncates doubles toward zero, so a zve of 12345.67 is returned as 12345.
        /// </summary>
        public void calc_lohnsteuer_2013(
                long _af,
                long _ajahr,
                long _alter1,
                long _entsch,
                double _f,
                long _jfreib,
                long _jhinzu,
                long _jre4,
                long _jre4ent,
                long _jvbez,
                long _krv,
                long _lzz,
                long _lzzfreib,
                long _lzzhinzu,
                long _pkpv,
                long _pkv,
                long _pvs,
                long _pvz,
                long _r,
                long _re4,
                long _sonstb,
                long _sonstent,
                long _sterbe,
                long _stkl,
                long _vbez,
                long _vbezm,
                long _vbezs,
                long _vbs,
                long _vjahr,
                long _vkapa,
                long _vmt,
                double _zkf,
                long _zmvb,

                out Int32 _bk,
                out Int32 _bks,
                out int _bkv,
                out Int32 _lstlzz,
                out Int32 _solzlzz,
                out Int32 _solzs,
                out Int32 _solzv,
                out Int32 _sts,
                out Int32 _stv,
                out Int32 _vkvlzz,
                out Int32 _vkvsonst,
                out Int32 _zre4,

                out Int32 _alte,
                out int _zve,
                out int _vsp,
                out int _sap,
                out int _efa,
                out int _anp,
                out int _fvbz,
                out int _vsp1,
                out int _vsp2,
                out int _vsp3)
        {

            // Set parameters of this class object

            af = _af;
            ajahr = _ajahr;
            alter1 = _alter1;
            entsch = _entsch;
            f = _f;
            jfreib = _jfreib;
            jhinzu = _jhinzu;
            jre4 = _jre4;
            jre4ent = _jre4ent;
            jvbez = _jvbez;
            krv = _krv;
            lzz = _lzz;
            lzzfreib = _lzzfreib;
            lzzhinzu = _lzzhinzu;
            pkpv = _pkpv;
            pkv = _pkv;
            pvs = _pvs;
            pvz = _pvz;
            r = _r;
            re4 = _re4;
            sonstb = _sonstb;
            sonstent = _sonstent;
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

            // Zeroes the double intermediates so that values left by an earlier call on the same
            // instance are not read before a step assigns them.
            alte = 0.0;
            bmg = 0.0;
            fvb = 0.0;
            fvbso = 0.0;
            hfvbz = 0.0;
            hfvbzso = 0.0;
            jlfreib = 0.0;
            jlhinzu = 0.0;
            solzj = 0;
            solzmin = 0.0;
            vhb = 0.0;
            vsp = 0.0;
            vspn = 0.0;
            vsp1 = 0.0;
            vsp2 = 0.0;
            x = 0.0;
            y = 0.0;
            zre4 = 0.0;
            zre4j = 0.0;
            zre4vp = 0.0;
            ztabfb = 0.0;
            zvbez = 0.0;
            zvbezj = 0.0;
            zve = 0.0;

            // Every result is written into fields by this call, and the out parameters below are
            // only read from those fields afterwards.
            lst2013();

            // Set output parameters (with (Int) casting)

            _bkv = (int)this.bkv;
            _lstlzz = (int)this.lstlzz;
            _solzlzz = (int)this.solzlzz;

            _bk = (int)this.bk;
            _sts = (int)this.sts;
            _solzs = (int)this.solzs;
            _bks = (int)this.bks;
            _solzv = (int)this.solzv;
            _stv = (int)this.stv;
            _vkvlzz = (int)this.vkvlzz;
            _vkvsonst = (int)this.vkvsonst;
            _zre4 = (int)this.zre4;

            _alte = (int)this.alte;
            _vsp = (int)this.vsp;
            _vsp1 = (int)this.vsp1;
            _vsp2 = (int)this.vsp2;
            _vsp3 = (int)this.vsp3;
            _efa = (int)this.efa;
            _anp = (int)this.anp;
            _sap = (int)this.sap;
            _fvbz = (int)this.fvbz;
            _zve = (int)this.zve;


        }

        /// <summary>
        /// Fixed sequence: each step reads fields written by the earlier ones. msonst sets lzz to
        /// 1, so every per-period split (uplstlzz, upvkvlzz, msolz) must come before it. mvmt reads
        /// lstso from msonst, so it must come last.
        /// </summary>
        private void lst2013()
        {

            mre4jl();

            // Cleared before mre4 because mre4 adds the vbezbso share into fvbso. kennvmt 0
            // selects the plain paths in mlstjahr and mre4abz.
            vbezbso = 0;
            kennvmt = 0;

            mre4();

            mre4abz();

            mztabfb();

            mlstjahr();

            // st is the annual tax in whole euros, scaled by f and truncated. Example: st 1234
            // with f 1 gives lstjahr 1234 and jw 123400 cents, which upanteil turns into 10283 for
            // a monthly period.
            lstjahr = (long)(st * f);
            jw = lstjahr * 100;
            uplstlzz();

            upvkvlzz();

            // With zkf above 0, the surcharge base jbmg is recomputed with kfb added to ztabfb.
            // lstlzz has already been split from the earlier st and keeps that value.
            if (zkf > 0.0)
            {
                ztabfb = (double)ztabfb + kfb;
                // Reruns mre4abz so that mlstjahr starts from freshly derived zre4 and zre4vp,
                // because upevp caps zre4vp in place.
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else
            {
                jbmg = lstjahr;
            }
            // msolz reads jbmg and the kztab set by mztabfb.
            msolz();

            msonst();

            mvmt();
        }
        #endregion

        #region Methode mre4jl
        /// <summary>
        /// Converts period amounts in cents to annual euros. lzz 1 is yearly, 2 is multiplied by
        /// 12, 3 by 360/7 and 4 by 360. Example: monthly re4 300000 gives 300000*12/100 = 36000.0.
        /// Any other lzz leaves all four fields at the 0.0 set in calc_lohnsteuer_2013.
        /// </summary>
        private void mre4jl()
        {
            switch ((int)lzz)
            {
                case 1:// Jahreslohn
                    zre4j = (double)(re4) / 100.0;
                    zvbezj = (double)(vbez) / 100.0;
                    jlfreib = (double)(lzzfreib) / 100.0;
                    jlhinzu = (double)(lzzhinzu) / 100.0;
                    break;
                case 2:// Monatslohn
                    zre4j = (double)(re4) * 12.0 / 100.0;
                    zvbezj = (double)(vbez) * 12.0 / 100.0;
                    jlfreib = (double)(lzzfreib) * 12.0 / 100.0;
                    jlhinzu = (double)(lzzhinzu) * 12.0 / 100.0;
                    break;
                case 3:// Wochenlohn
                    zre4j = (double)(re4) * 360.0 / 7.0 / 100.0;
                    zvbezj = (double)(vbez) * 360.0 / 7.0 / 100.0;
                    jlfreib = (double)(lzzfreib) * 360.0 / 7.0 / 100.0;
                    jlhinzu = (double)(lzzhinzu) * 360.0 / 7.0 / 100.0;
                    break;
                case 4:// Taeglicher Teil vom Monatsarbeitslohn
                    zre4j = (double)(re4) * 360.0 / 100.0;
                    zvbezj = (double)(vbez) * 360.0 / 100.0;
                    jlfreib = (double)(lzzfreib) * 360.0 / 100.0;
                    jlhinzu = (double)(lzzhinzu) * 360.0 / 100.0;
                    break;
            }
            // With af 0, the factor passed in as f is replaced by 1. Any other af keeps f as
            // given.
            if (af == 0)
            {
                f = 1;
            }
        }
        #endregion

        #region Methode mre4

        /// <summary>
        /// Five parallel tables read with the same index, which is the year minus 2004 clamped to
        /// 1..36, so entry 0 is never selected. tab1 and tab4 are rates, while tab2, tab3 and tab5
        /// serve as upper limits in euros.
        /// </summary>
        public double[] tab1 = { 0.4, 0.4, 0.384, 0.368, 0.352, 0.336, 0.320, 0.304, 0.288, 0.272, 0.256, 0.240, 0.224, 0.208, 0.192, 0.176, 0.160, 0.152, 0.144, 0.136, 0.128, 0.120, 0.112, 0.104, 0.096, 0.088, 0.080, 0.072, 0.064, 0.056, 0.048, 0.040, 0.032, 0.024, 0.016, 0.008, 0.000 };
        public long[] tab2 = { 3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        public long[] tab3 = { 900, 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252, 234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        public double[] tab4 = { 0.4, 0.4, 0.384, 0.368, 0.352, 0.336, 0.320, 0.304, 0.288, 0.272, 0.256, 0.240, 0.224, 0.208, 0.192, 0.176, 0.160, 0.152, 0.144, 0.136, 0.128, 0.120, 0.112, 0.104, 0.096, 0.088, 0.080, 0.072, 0.064, 0.056, 0.048, 0.040, 0.032, 0.024, 0.016, 0.008, 0.000 };
        public long[] tab5 = { 1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646, 608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };



        /// <summary>
        /// Derives the rate-based amount fvb (capped at hfvb) and the fixed amount fvbz from the
        /// annual values, plus their one-off variants fvbso and fvbzso that include vbezbso. With
        /// zvbezj 0, all four are zero. Both branches end in mre4alte.
        /// </summary>
        private void mre4()
        {
            if (zvbezj == 0)
            {
                fvbz = 0;
                fvb = 0;
                fvbzso = 0;
                fvbso = 0;
            }
            else
            {
                // Index from vjahr: a year before 2006 gives 1, years 2006 to 2039 give the year
                // minus 2004 (2013 gives 9), and 2040 or later gives 36.
                if (this.vjahr < 2006)
                {
                    j = 1;
                }
                else if (this.vjahr < 2040)
                {
                    j = this.vjahr - 2004;
                }
                else
                {
                    j = 36;
                }

                // For lzz 1, the limits are prorated to zmvb months using integer division.
                // Example: j 9 and zmvb 7 give hfvb = 2040/12*7 = 1190 and fvbz = 612/12*7 = 357.
                // Other periods take twelve times vbezm plus vbezs and the full-year limits.
                if (this.lzz == 1)
                {
                    vbezb = vbezm * zmvb + vbezs;
                    hfvb = (long)tab2[j] / 12 * zmvb;
                    fvbz = (long)System.Math.Ceiling((double)((long)tab3[j] / 12 * zmvb));
                }
                else
                {
                    vbezb = vbezm * 12 + vbezs;
                    hfvb = (long)tab2[j];
                    fvbz = (long)tab3[j];
                }

                // vbezb is in cents. Multiplying by 100 and dividing by 10000 gives euros with two
                // decimals, cut off rather than rounded. Example: 1,000,000 cents at 0.272 gives
                // 2720.00.
                fvb = System.Math.Ceiling(System.Math.Floor(vbezb * tab1[j] * 100.0)) / 10000.0;

                // The rate-based part may not exceed the possibly prorated limit hfvb.
                if (fvb > hfvb)
                {
                    fvb = hfvb;
                }

                // The one-off variant adds the rate applied to vbezbso and is capped at the
                // full-year tab2[j], not at hfvb.
                fvbso = fvb + System.Math.Ceiling(System.Math.Floor(vbezbso * tab1[j] * 100.0)) / 10000.0;

                if (fvbso > tab2[j])
                {
                    fvbso = (double)tab2[j];
                }

                // fvbzso starts as fvbz plus vbezbso in whole euros. It is limited first by what
                // remains of the combined base after fvbso, then by tab3[j].
                hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                fvbzso = (long)System.Math.Ceiling((double)(fvbz + vbezbso / 100));
                if (fvbzso > hfvbzso)
                {
                    fvbzso = (long)System.Math.Ceiling(hfvbzso);
                }
                if (fvbzso > tab3[j])
                {
                    fvbzso = tab3[j];
                }
                // fvbz may not exceed what remains of vbezb, in whole euros, after fvb. Example:
                // vbezb 150000 and fvb 400 give hfvbz 1100, so an fvbz of 612 stays unchanged.
                hfvbz = (double)(vbezb / 100) - fvb;
                if (fvbz > hfvbz)
                {
                    fvbz = (long)System.Math.Ceiling(hfvbz);
                }
            }
            mre4alte();
        }
        #endregion

        #region Methode mre4alte

        /// <summary>
        /// An alter1 of 0 gives alte 0. Otherwise k is derived from ajahr with the same clamping as
        /// j, the rate tab4[k] is applied to zre4j minus zvbezj and rounded up, and the result is
        /// capped at tab5[k]. Example: k 9 and bmg 20000 give 20000*0.272 = 5440, which is capped
        /// to 1292.
        /// </summary>
        private void mre4alte()
        {
            if (alter1 == 0)
            {
                this.alte = 0.0;
                return;
            }
            if (ajahr < 2006)
            {
                k = 1;
            }
            else if (ajahr < 2040)
            {
                k = ajahr - 2004;
            }
            else
            {
                k = 36;
            }
            bmg = zre4j - zvbezj;
            alte = System.Math.Ceiling(bmg * tab4[k]);
            hbalte = tab5[k];
            if (alte > hbalte)
            {
                alte = (double)hbalte;
            }
        }
        #endregion

        #region Methode mre4abz

        /// <summary>
        /// Each term is truncated to whole euros before combining, and the result is floored at 0.
        /// Example: zre4j 36000.99 and jlfreib 1200.5 give 36000-1200 = 34800. zre4vp restarts from
        /// zre4j on every call, and entsch is removed only while mvmt has kennvmt at 2.
        /// </summary>
        private void mre4abz()
        {
            zre4 = (long)zre4j - (long)fvb - (long)alte - (long)jlfreib + (long)jlhinzu;
            if (zre4 < 0)
            {
                zre4 = 0.0;
            }
            zre4vp = zre4j;
            if (this.kennvmt == 2)
            {
                zre4vp -= (double)(entsch / 100);
            }
            zvbez = zvbezj - fvb;
            if (zvbez < 0)
            {
                zvbez = 0.0;
            }
        }
        #endregion

        #region Methode mztabfb

        /// <summary>
        /// Sets ztabfb to efa + anp + sap + fvbz and chooses kztab and kfb by stkl. fvbz is first
        /// lowered to the whole-euro zvbez when smaller. anp takes up to 102 from the zvbez part
        /// and up to 1000 from the rest of zre4, but only below stkl 6. Example: zre4 30000, zvbez
        /// 0 and stkl 1 give anp 1000 and ztabfb 1036.
        /// </summary>
        private void mztabfb()
        {
            this.anp = 0;
            this.efa = 0;
            this.sap = 0;
            if (zvbez >= 0.0 && zvbez < fvbz)
            {
                fvbz = (long)System.Math.Floor(this.zvbez);
            }
            if (this.stkl < 6)
            {
                if (zvbez > 0.0)
                {
                    if (zvbez - fvbz < 102)
                    {
                        this.anp = (long)System.Math.Ceiling(zvbez - (double)fvbz);
                    }
                    else
                    {
                        this.anp = 102;
                    }
                }
            }
            else
            {
                this.fvbz = 0;
                this.fvbzso = 0;
            }
            if (this.stkl < 6 && zre4 > zvbez)
            {
                if (zre4 - zvbez < 1000.0)
                {
                    this.anp = (long)System.Math.Ceiling((double)this.anp + zre4 - zvbez);
                }
                else
                {
                    this.anp += 1000;
                }
            }
            this.kztab = 1;
            // Only stkl 3 sets kztab 2, which makes upmlst halve the base and uptab double the
            // tax. kfb is zkf times 10, truncated, times 7008/10: zkf 1.5 gives 15*7008/10 =
            // 10512, and stkl 4 gives half that rate, 5256. stkl 6 and unknown values fall to
            // default with sap, efa and kfb at 0.
            switch (this.stkl)
            {
                case 1:
                    this.sap = 36;
                    this.kfb = (long)(this.zkf * 10.0) * 7008 / 10;
                    break;
                case 2:
                    this.efa = 1308;
                    this.sap = 36;
                    this.kfb = (long)(this.zkf * 10.0) * 7008 / 10;
                    break;
                case 3:
                    this.kztab = 2;
                    this.sap = 36;
                    this.kfb = (long)(this.zkf * 10.0) * 7008 / 10;
                    break;
                case 4:
                    this.sap = 36;
                    this.kfb = (long)(this.zkf * 10.0) * 3504 / 10;
                    break;
                case 5:
                    this.sap = 36;
                    this.kfb = 0;
                    break;
                default:
                    this.kfb = 0;
                    break;
            }
            this.ztabfb = efa + anp + sap + fvbz;
        }
        #endregion

        #region Methode mlstjahr

        /// <summary>
        /// Computes the annual tax st after upevp has filled vsp. Only kennvmt 1, which mvmt sets,
        /// takes the multi-year path. There the tax is taken on the base plus one fifth of
        /// vmt+vkapa, and the rise over the tax without it is multiplied by five.
        /// </summary>
        private void mlstjahr()
        {
            upevp();
            if (this.kennvmt != 1)
            {
                this.zve = this.zre4 - this.ztabfb - this.vsp;
                upmlst();
                return;
            }
            this.zve = this.zre4 - this.ztabfb - this.vsp - (double)(this.vmt / 100) - (double)(this.vkapa / 100);
            // If the base minus the payments is negative, one fifth of what remains after adding
            // them back is taxed and the tax is multiplied by five.
            if (this.zve < 0.0)
            {
                this.zve = ((double)(this.vmt / 100) + (double)(this.vkapa / 100) + this.zve) / 5.0;
                upmlst();
                this.st *= 5;
                return;
            }
            upmlst();
            stovmt = this.st;
            this.zve += (double)((this.vmt + this.vkapa) / 500);
            upmlst();
            this.st = (this.st - this.stovmt) * 5 + this.stovmt;
        }
        #endregion

        #region Methode upvkvlzz

        /// <summary>
        /// Splits the annual vkv, already in cents, into the pay period the same way the tax is
        /// split.
        /// </summary>
        private void upvkvlzz()
        {
            upvkv();
            this.jw = this.vkv;
            upanteil();
            this.vkvlzz = this.anteil1;
        }
        #endregion

        #region Methode upvkv

        /// <summary>
        /// Only applies when pkv is above 0. It then takes the larger of vsp2 and vsp3, converted
        /// from euros to cents and truncated. Otherwise the result is 0.
        /// </summary>
        private void upvkv()
        {
            if (pkv > 0)
            {
                if (vsp2 > vsp3)
                {
                    vkv = (long)(vsp2 * 100);
                    return;
                }
                vkv = (long)(vsp3 * 100.0);
                return;
            }
            vkv = 0;
        }
        #endregion

        #region Methode uplstlzz

        /// <summary>
        /// jw is rebuilt here from lstjahr, so the value left in jw by any earlier step does not
        /// matter.
        /// </summary>
        private void uplstlzz()
        {
            this.jw = lstjahr * 100;
            upanteil();
            this.lstlzz = this.anteil1;
        }

        #endregion

        #region Methode upmlst

        /// <summary>
        /// A base below 1 euro is set to 0. Otherwise x is zve divided by kztab, floored. stkl 1 to
        /// 4 use uptab directly, and any stkl of 5 or more goes through mst5_6.
        /// </summary>
        private void upmlst()
        {
            if (zve < 1)
            {
                this.zve = 0.0;
                this.x = 0.0;
            }
            else
            {
                this.x = System.Math.Floor(this.zve / this.kztab);
            }
            if (this.stkl < 5)
            {
                uptab();
                return;
            }
            mst5_6();
        }
        #endregion

        #region Methode upevp

        /// <summary>
        /// vsp1 is 0.0945 of 52% of zre4vp, and it is 0 when krv is above 1. vsp2 is 12% of zre4vp,
        /// capped by vhb. vspn is the ceiling of their sum, and the larger of vspn and the vsp from
        /// mvsp is kept. Example: krv 0 and zre4vp 40000 give vsp1 1965.6 and vsp2 1900, so vspn is
        /// 3866.
        /// </summary>
        private void upevp()
        {
            if (this.krv > 1)
            {
                this.vsp1 = 0.0;
            }
            else
            {
                if (this.krv == 0)
                {
                    // zre4vp is capped in place, so mvsp and the rest of this pass see the capped
                    // value until mre4abz resets it.
                    if (this.zre4vp > 69600)
                    {
                        this.zre4vp = 69600.0;
                    }
                }
                else if (this.zre4vp > 58800)
                {
                    this.zre4vp = 58800.0;
                }
                this.vsp1 = 0.52 * this.zre4vp;
                this.vsp1 = (double)(vsp1 * 0.0945);
            }
            this.vsp2 = (double)(0.12 * this.zre4vp);
            if (this.stkl == 3)
            {
                this.vhb = 3000.0;
            }
            else
            {
                this.vhb = 1900.0;
            }
            if (this.vsp2 > this.vhb)
            {
                this.vsp2 = this.vhb;
            }
            this.vspn = System.Math.Ceiling(this.vsp1 + this.vsp2);
            mvsp();
            if (this.vspn > this.vsp)
            {
                this.vsp = vspn;
            }
        }
        #endregion

        #region Methode mvsp

        /// <summary>
        /// Caps zre4vp at 47250 in place, then sets vsp3 and finally vsp as the ceiling of vsp3
        /// plus vsp1. Example: pkv 0, pvs 0, pvz 1 and zre4vp 40000 give a rate of 0.09175 and vsp3
        /// 3670. With vsp1 1965.6 this makes vsp 5636, which then replaces a vspn of 3866.
        /// </summary>
        private void mvsp()
        {
            if (zre4vp > 47250.0)
            {
                zre4vp = 47250.0;
            }
            if (pkv > 0)
            {
                if (stkl == 6)
                {
                    vsp3 = 0.0;
                }
                else
                {
                    // pkpv*12/100 is long arithmetic, turning monthly cents into annual whole
                    // euros before the conversion to double.
                    vsp3 = pkpv * 12 / 100;
                    if (pkv == 2)
                    {
                        kvsatzag = 0.07;
                        if (pvs == 1)
                        {
                            pvsatzag = 0.00525;
                        }
                        else
                        {
                            pvsatzag = 0.01025;
                        }
                        // For pkv 2, the amount zre4vp times kvsatzag plus pvsatzag is subtracted,
                        // and a negative result becomes 0.
                        vsp3 -= (zre4vp * (kvsatzag + pvsatzag));

                        if (vsp3 < 0.0)
                        {
                            vsp3 = 0.0;
                        }
                    }
                }
            }
            else
            {
                kvsatzan = 0.079;
                if (pvs == 1)
                {
                    pvsatzan = 0.01525;
                }
                else
                {
                    pvsatzan = 0.01025;
                }
                if (pvz == 1)
                {
                    pvsatzan += 0.0025;
                }
                vsp3 = (double)(zre4vp * (kvsatzan + pvsatzan));
            }
            this.vsp = System.Math.Ceiling(vsp3 + vsp1);
        }
        #endregion

        #region Methode mst5_6

        /// <summary>
        /// Tax for stkl 5 and above, computed from the truncated x. Above 26441 it takes up5_6 at
        /// 26441 plus 42% of the excess. Above 200584 it instead adds 73140, the cast dropping the
        /// fraction, and 45% of the excess over 200584. Up to 26441, bases above 9429 take the
        /// smaller of up5_6 at the full base and up5_6 at 9429 plus 42% of the excess.
        /// </summary>
        private void mst5_6()
        {
            this.zzx = (long)this.x;

            if (zzx > 26441)
            {
                this.zx = 26441;
                up5_6();
                if (zzx > 200584)
                {
                    this.st = (long)(st + 73140.06);
                    this.st = (long)System.Math.Floor(st + (zzx - 200584) * 0.45);
                }
                else
                {
                    this.st = (long)System.Math.Floor(this.st + (zzx - 26441) * 0.42);
                }
            }
            else
            {
                this.zx = zzx;
                up5_6();
                if (this.zzx > 9429)
                {
                    this.vergl = this.st;
                    this.zx = 9429;
                    up5_6();
                    hoch = (long)System.Math.Floor(st + (zzx - 9429) * 0.42);
                    if (hoch < vergl)
                    {
                        this.st = hoch;
                        return;
                    }
                    this.st = vergl;
                }
            }
        }
        #endregion

        #region Methode up5_6

        /// <summary>
        /// Takes the larger of twice the gap between the tariff at 1.25 and at 0.75 times zx, and
        /// 14% of zx floored. Example for the 14% part: zx 9429 gives floor(1320.06) = 1320. kztab
        /// is 1 here because only stkl 3 sets 2.
        /// </summary>
        private void up5_6()
        {
            this.x = this.zx * 1.25;
            uptab();
            this.st1 = this.st;
            this.x = (double)this.zx * 0.75;
            uptab();
            this.st2 = this.st;
            this.diff = 2 * (this.st1 - this.st2);
            this.mist = (long)System.Math.Floor((double)this.zx * 0.14);
            if (this.mist > this.diff)
            {
                this.st = this.mist;
                return;
            }
            this.st = this.diff;
        }
        #endregion

        #region Methode msolz

        /// <summary>
        /// solzfrei is 972 times kztab. Above it, the amount is the smaller of 5.5% of jbmg
        /// (floored to cents) and 20% of the excess. Example: jbmg 1222 and kztab 1 give 67.21
        /// against 50.0, so jw is 5000 cents, split by upanteil.
        /// </summary>
        private void msolz()
        {
            this.solzfrei = 972 * this.kztab;
            if (this.jbmg > this.solzfrei)
            {
                this.solzj = System.Math.Floor((double)this.jbmg * 5.5) / 100.0;
                this.solzmin = (double)(this.jbmg - this.solzfrei) * 20.0 / 100.0;
                if (this.solzmin < this.solzj)
                {
                    this.solzj = this.solzmin;
                }
                this.jw = (long)(this.solzj * 100.0);
                upanteil();
                this.solzlzz = this.anteil1;
            }
            else
            {
                this.solzlzz = 0;
            }
            // For r above 0, bk is jbmg converted to cents and split into the period. Otherwise bk
            // is 0.
            if (this.r > 0)
            {
                this.jw = this.jbmg * 100;
                upanteil();
                this.bk = this.anteil1;
                return;
            }
            this.bk = 0;
        }
        #endregion

        #region Methode upanteil

        /// <summary>
        /// Converts annual cents in jw to the period set by lzz. Integer division keeps two extra
        /// digits, which are then cut off. Example: lzz 3 and jw 100000 give 100000*700/360 =
        /// 194444, then 1944.44, then 1944. Any other lzz leaves anteil1 unchanged.
        /// </summary>
        private void upanteil()
        {

            switch (lzz)
            {
                case 1: // Jahreszahlung
                    anteil1 = jw;
                    break;

                case 2: //  Monatszahlung
                    anteil1 = (long)System.Math.Floor(System.Math.Round((double)(this.jw * 100 / 12)) / 100.0);
                    break;

                case 3: // Wochenzahlung
                    anteil1 = (long)System.Math.Floor(System.Math.Round((double)(this.jw * 700 / 360)) / 100.0);
                    break;

                case 4: // taegliche Zahlung
                    anteil1 = (long)System.Math.Floor(System.Math.Round((double)(this.jw * 100 / 360)) / 100.0);
                    break;
            }
        }
        #endregion

        #region Methode msonst

        /// <summary>
        /// lzz is forced to 1 here, so every later upanteil passes jw through unchanged and mre4
        /// prorates by zmvb. That is why zmvb 0 is replaced by 12, since 0 would zero the prorated
        /// limits. With no sonstb, all one-off results are 0 and lstso stays 0, which mvmt checks.
        /// </summary>
        private void msonst()
        {
            this.lzz = 1;

            if (zmvb == 0)
            {
                zmvb = 12;
            }
            if (sonstb == 0)
            {
                vkvsonst = 0;
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
                return;
            }
            mosonst();
            upvkv();
            // vkvsonst first holds vkv without the one-off payment and then becomes the increase
            // caused by it.
            vkvsonst = vkv;
            zre4j = (double)((jre4 + sonstb) / 100);
            zvbezj = (double)((jvbez + vbs) / 100);
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();
            upvkv();
            vkvsonst = vkv - vkvsonst;
            lstso = st * 100;
            // The one-off tax is the rise of the annual tax in cents over lstoso from mosonst,
            // scaled by f and floored at 0.
            sts = (long)((lstso - lstoso) * f);
            if (sts < 0)
            {
                sts = 0;
            }
            // Example: sts 10000 cents gives 55000/100 = 550 cents.
            solzs = (long)System.Math.Floor((double)(sts * 5.5)) / 100;
            if (r > 0)
            {
                bks = sts;
                return;
            }
            bks = 0;
        }
        #endregion

        #region Methode mvmt
        /// <summary>
        /// lst1 is the tax without multi-year payments. lst3 adds vmt and vkapa fully to the annual
        /// wage, with kennvmt 2 removing entsch in mre4abz. lst2 reruns with kennvmt 1 for the
        /// fifth-based path, reusing the ztabfb from mre4sonst. stv is the smaller rise, floored at
        /// 0 and scaled by f. Example: lst1 500000, lst2 560000 and lst3 620000 give stv 60000.
        /// </summary>
        private void mvmt()
        {
            if (vkapa < 0)
            {
                vkapa = 0;
            }
            if (vmt + vkapa > 0)
            {
                // When lstso is 0, the baseline is recomputed through mosonst instead of being
                // taken from msonst.
                if (lstso == 0)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                {
                    lst1 = lstso;
                }
                vbezbso = sterbe + vkapa;
                zre4j = (double)((jre4 + sonstb + vmt + vkapa) / 100);
                zvbezj = (double)((jvbez + vbs + vkapa) / 100);
                this.kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                // Rebuilds zre4vp, with entsch removed again since kennvmt is still 2, before the
                // kennvmt 1 pass subtracts jre4ent and sonstent.
                mre4abz();
                zre4vp = zre4vp - (double)(jre4ent / 100) - (double)(sonstent / 100);
                this.kennvmt = 1;
                mlstjahr();
                lst2 = st * 100;
                stv = lst2 - lst1;
                lst3 -= lst1;
                if (lst3 < stv)
                {
                    stv = lst3;
                }
                if (stv < 0)
                {
                    stv = 0;
                }
                else
                {
                    stv = (long)System.Math.Floor(stv * f);
                }
                solzv = (long)System.Math.Floor((double)(stv * 5.5)) / 100;
                if (r > 0)
                {
                    bkv = stv;
                    return;
                }
                bkv = 0;
                return;
            }
            else
            {
                stv = 0;
                solzv = 0;
                bkv = 0;
            }
        }
        #endregion
        #region Methode mosonst

        /// <summary>
        /// Tax on the annual wage without one-off payments. Annual fields are set from the annual
        /// inputs by long division, which drops cents. The allowance chain is rerun and st is
        /// stored in cents as lstoso.
        /// </summary>
        private void mosonst()
        {
            this.zre4j = (double)(this.jre4 / 100);
            this.zvbezj = (double)(this.jvbez / 100);
            this.jlfreib = (double)(this.jfreib / 100);
            this.jlhinzu = (double)(this.jhinzu / 100);
            this.mre4();
            this.mre4abz();
            this.zre4vp -= (double)(this.jre4ent / 100);
            this.mztabfb();
            this.mlstjahr();
            this.lstoso = this.st * 100;
        }
        #endregion
        #region Methode mre4sonst
        /// <summary>
        /// Same chain as the regular one, but fvbso and fvbzso from mre4, which include vbezbso,
        /// replace fvb and fvbz. Each replacement must follow mre4 and precede the step that reads
        /// it: mre4abz for fvb and mztabfb for fvbz.
        /// </summary>
        private void mre4sonst()
        {
            this.mre4();
            this.fvb = this.fvbso;
            this.mre4abz();
            this.zre4vp = this.zre4vp - (double)(this.jre4ent / 100) - (double)(this.sonstent / 100);
            this.fvbz = this.fvbzso;
            this.mztabfb();
        }
        #endregion

        /// <summary>
        /// Annual tariff on x, the base per kztab share. Below 8131 the tax is 0. Two progressive
        /// zones follow, with rw floored to three decimals, then linear 42% and 45% zones. Example:
        /// x 10000 gives y 0.187, rw 174.601 plus 1400, and floor(1574.601*0.187) = 294.
        /// </summary>
        void uptab()
        {
            if (x < 8131) { st = 0; }
            else if (x < 13470) {
                y = (x - 8130.0) / 10000.0;
                rw = y * 933.7;
                rw = System.Math.Floor(rw * 1000.0) / 1000.0;
                rw = rw + 1400.0;
                st = (long)System.Math.Floor((double)(rw * y));
            }
            else if (x < 52882.0) {
                y = (x - 13469.0) / 10000.0;
                rw = y * 228.74;
                rw = System.Math.Floor(rw * 1000.0) / 1000.0;
                rw = rw + 2397.0;
                rw *= y;
                st = (long)System.Math.Floor(rw + 1014.0);
            }
            else if (x < 250731.0) {
                st = (long)System.Math.Floor(x * 0.42 - 8196.0); }
            else { 
                st = (long)System.Math.Floor(x * 0.45 - 15718.0); }

            // With kztab 2, this doubles the tax on the halved base that upmlst computed.
            st *= kztab;

        }

        /// <summary>
        /// Same zone structure as uptab, with its own limits and coefficients. It also multiplies
        /// st by kztab.
        /// </summary>
        void uptab_alt()
        {
            if (x < 8005) { st = 0; }
            else if (x < 13470) {
                y = (x - 8004f) / 10000f;
                rw = y * 912.17;
                rw = System.Math.Floor(rw * 1000f) / 1000f;
                rw = rw + 1400f;
                st = (long)System.Math.Floor((double)(rw * y)); }
            else if (x < 52882) {
                y = (x - 13469f) / 10000f;
                rw = y * 228.74;
                rw = System.Math.Floor(rw * 1000f) / 1000f;
                rw = rw + 2397f;
                rw *= y;
                st = (long)System.Math.Floor(rw + 1038f); }
            else if (x < 250731) {
                st = (long)System.Math.Floor(x * 0.42 - 8172f); }
            else {
                st = (long)System.Math.Floor(x * 0.45 - 15694f); }

            st *= kztab;

        }

        /// <summary>
        /// Rounds half down: a fraction of 0.5 or less keeps the truncated value, so 2.5 gives 2
        /// and 2.51 gives 3. For negatives the fraction is not positive, so -2.7 gives -2.
        /// </summary>
        long rounddown(double a)
        {
            long _a = (long)a;

            if(a-_a <= 0.5)
            {
                return _a;
            }

            return _a + 1;
        }

        /// <summary>
        /// Returns the ceiling: any positive fraction adds one, so 2.01 gives 3. Negatives truncate
        /// toward zero, so -2.7 gives -2.
        /// </summary>
        long roundup (double a)
        {
            long _a = (long)a;

            if(a - _a > 0)
            {
                return _a + 1;
            }

            return _a;
        }

        long RoundUpToWholeEuro(double a)
        {
            return roundup(a);
        }

        /// <summary>
        /// The cast truncates toward zero, so 12.9 gives 12 and -12.9 gives -12.
        /// </summary>
        long RoundDownToWholeEuro(double a)
        {
            return (long)(a);
        }

        long RoundUpToWholeCent(double p)
        {
            return roundup(p* 100.0)/100;
        }

        long RoundDownToWholeCent(double p)
        {
            return rounddown(p*100)/100;
        }
    }
}
