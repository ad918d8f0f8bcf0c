/*
 * Computes a set of yearly and per-period tax amounts from money inputs given mostly in cents.
 * calc_lohnsteuer_2020 copies its arguments into fields, resets intermediate values, runs lst2020,
 * and narrows the resulting long fields to int out parameters. lst2020 runs the steps in a fixed
 * order: constants, conversion of period amounts to yearly euros, allowances, the regular yearly
 * tax, then the tax on the amount passed as sonstb, then on vmt and vkapa. Every step shares state
 * through instance fields, and helpers such as mre4abz, mztabfb and mlstjahr are rerun with
 * changed inputs, so one instance must not run two calculations at once.
 */
using System;
namespace RenverioPapNeu
{
    // 'Leiteg 2020	S 8-8 
    public class Pap20
    {
        /// <summary>
        /// Yearly euro base after fvb, alte and the yearly freib/hinzu amounts, set by mre4abz and
        /// never below zero.
        /// </summary>
        private decimal zre4;
        private decimal zvbez;
        /// <summary>
        /// Yearly euro allowance from tab1/tab2 set by mre4; mre4sonst replaces it with fvbso for
        /// the later runs.
        /// </summary>
        private decimal fvb;
        private decimal fvbso;
        /// <summary>
        /// Flat deduction built in mztabfb: at most 102 from the zvbez part plus at most 1000 from
        /// the remaining zre4 part.
        /// </summary>
        private long anp;
        private long fvbz;
        private long fvbzso;
        private long sap;
        private long efa;
        /// <summary>
        /// Base passed to upmlst; mlstjahr derives it from zre4 minus ztabfb and vsp.
        /// </summary>
        private decimal zve;
        private decimal x;
        private long zx;
        private long zzx;
        private long w1stkl5;
        private long w2stkl5;
        private long w3stkl5;
        /// <summary>
        /// Rates indexed by j, which mre4 keeps between 1 and 36, so index 0 is not read by this
        /// class. From 0.4 at index 1 they fall by 0.016 per step to 0.16 at index 16, then by
        /// 0.008 to 0 at index 36.
        /// </summary>
        public decimal[] tab1 = new decimal[] { 0.4M, 0.4M, 0.384M, 0.368M, 0.352M, 0.336M, 0.32M, 0.304M, 0.288M, 0.272M, 0.256M, 0.24M, 0.224M, 0.208M, 0.192M, 0.176M, 0.16M, 0.152M, 0.144M, 0.136M, 0.128M, 0.12M, 0.112M, 0.104M, 0.096M, 0.088M, 0.08M, 0.072M, 0.064M, 0.056M, 0.048M, 0.04M, 0.032M, 0.024M, 0.016M, 0.008M, 0.0M };
        /// <summary>
        /// Caps matching tab1 times 7500, e.g. 0.16 at index 16 gives 1200.
        /// </summary>
        public long[] tab2 = new long[] { 3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        /// <summary>
        /// Caps equal to 30 percent of tab2, e.g. 1200 gives 360 at index 16.
        /// </summary>
        public long[] tab3 = new long[] { 900, 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252, 234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        /// <summary>
        /// Same rates as tab1, indexed by k from mre4alte.
        /// </summary>
        public decimal[] tab4 = new decimal[] { 0.4M, 0.4M, 0.384M, 0.368M, 0.352M, 0.336M, 0.32M, 0.304M, 0.288M, 0.272M, 0.256M, 0.24M, 0.224M, 0.208M, 0.192M, 0.176M, 0.16M, 0.152M, 0.144M, 0.136M, 0.128M, 0.12M, 0.112M, 0.104M, 0.096M, 0.088M, 0.08M, 0.072M, 0.064M, 0.056M, 0.048M, 0.04M, 0.032M, 0.024M, 0.016M, 0.008M, 0 };
        /// <summary>
        /// Caps matching tab4 times 4750, e.g. 0.16 gives 760.
        /// </summary>
        public long[] tab5 = new long[] { 1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646, 608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };
        private decimal alte;
        private decimal bmg;
        private long ajahr;
        private long alter1;
        private long hbalte;
        private long gfb;
        private decimal zkf;
        private decimal jlfreib;
        private decimal jlhinzu;
        private long jfreib;
        private long jhinzu;
        private long j;
        private decimal y;
        private long kfb;
        /// <summary>
        /// Share of zre4vp that upevp multiplies by rvsatzan; mpara sets it only when krv is below
        /// 2.
        /// </summary>
        public decimal tbsvorv;
        private decimal rvsatzan;
        private decimal kvz;
        private long pvs;
        private long pvz;
        private long bbgrv;
        private decimal vsp1;
        private decimal vsp2;
        private decimal vhb;
        private decimal vspn;
        private decimal vsp;
        /// <summary>
        /// Cap applied to zre4vp in mvsp.
        /// </summary>
        private long bbgkvpv;
        private decimal vsp3;
        private long stkl;
        private decimal kvsatzag;
        private decimal kvsatzan;
        private decimal pvsatzan;
        private decimal pvsatzag;
        private long mist;
        /// <summary>
        /// 1, or 2 for stkl 3; upmlst divides the base by it and uptab20 multiplies the tax by it,
        /// and msolz scales solzfrei by it.
        /// </summary>
        private long kztab;
        /// <summary>
        /// Yearly tax in whole euros left by the last uptab20, mst5_6 or mlstjahr run; each later
        /// step reads it right after the call that set it.
        /// </summary>
        private long st;
        private long solzfrei;
        private decimal solzj;
        private decimal solzmin;
        private long anteil1;
        private decimal rw;
        private decimal zre4vp;
        private long af;
        private long vmt;
        private long lzz;
        private long zmvb;
        private long entsch;
        private long krv;
        private long lzzfreib;
        private long lzzhinzu;
        private long pkpv;
        private long pkv;
        private long re4;
        private long vbez;
        private long vbezm;
        private long vbezs;
        private long vjahr;
        private decimal zvbezj;
        private decimal zre4j;
        private decimal f;
        private long jvbez;
        private long jre4;
        private long vkapa;
        private decimal ztabfb;
        private long vfrb;
        private long hfvb;
        private long vkv;
        private long vergl;
        private long diff;
        private long st1;
        private long st2;
        private long hoch;
        private decimal hfvbz;
        private decimal hfvbzso;
        private long wvfrb;
        private long kennvmt;
        private long lstjahr;
        private long vkvlzz;
        private long jw;
        private long lstlzz;
        private long jbmg;
        private long solzlzz;
        private long k;
        private long jre4ent;
        private long sonstent;
        private long sonstb;
        private long sterbe;
        private long vbs;
        private long stv;
        private long vbezb;
        private long vbezbso;
        private long solzv;
        private long solzs;
        private long lstso;
        private long lstoso;
        private long stovmt;
        private long sts;
        private long bkv;
        private long bks;
        private long vkvsonst;
        private long r;
        private long bk;
        private long vfrbs1;
        private long vfrbs2;
        private long wvfrbo;
        private long wvfrbm;
        private long lst1;
        private long lst2;
        private long lst3;
        /// <summary>
        /// Inputs are cents unless decimal (f, kvz, zkf); outputs such as lstlzz, bk, sts and stv
        /// are cents. lzz selects the period the per-period outputs refer to.
        /// </summary>
        public void calc_lohnsteuer_2020(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
        {
            this.af = _af;
            this.ajahr = _ajahr;
            this.alter1 = _alter1;
            this.entsch = _entsch;
            this.f = _f;
            this.jfreib = _jfreib;
            this.jhinzu = _jhinzu;
            this.jre4 = _jre4;
            this.jre4ent = _jre4ent;
            this.jvbez = _jvbez;
            this.krv = _krv;
            this.kvz = _kvz;
            this.lzz = _lzz;
            this.lzzfreib = _lzzfreib;
            this.lzzhinzu = _lzzhinzu;
            this.pkpv = _pkpv;
            this.pkv = _pkv;
            this.pvs = _pvs;
            this.pvz = _pvz;
            this.r = _r;
            this.re4 = _re4;
            this.sonstb = _sonstb;
            this.sonstent = _sonstent;
            this.sterbe = _sterbe;
            this.stkl = _stkl;
            this.vbez = _vbez;
            this.vbezm = _vbezm;
            this.vbezs = _vbezs;
            this.vbs = _vbs;
            this.vjahr = _vjahr;
            this.vkapa = _vkapa;
            this.vmt = _vmt;
            this.zkf = _zkf;
            this.zmvb = _zmvb;
            // Intermediate values are cleared so a previous call on the same instance cannot leak
            // into this one.
            this.alte = 0;
            this.bmg = 0;
            this.fvb = 0;
            this.fvbso = 0M;
            this.gfb = 0;
            this.hfvbz = 0;
            this.hfvbzso = 0;
            this.jlfreib = 0;
            this.jlhinzu = 0;
            this.solzj = 0;
            this.solzmin = 0;
            this.vhb = 0;
            this.vsp = 0;
            this.vspn = 0;
            this.vsp1 = 0;
            this.vsp2 = 0;
            this.x = 0;
            this.y = 0;
            this.zre4 = 0;
            this.zre4j = 0;
            this.zre4vp = 0;
            this.ztabfb = 0;
            this.zvbez = 0;
            this.zvbezj = 0;
            this.zve = 0;
            this.vsp3 = 0;
            // efa is set only for stkl 2 in mztabfb, so without this reset a stkl 2 run would
            // carry 1908 into a later run with another stkl.
            this.efa = 0;
            this.anp = 0;
            this.sap = 0;
            this.fvbz = 0;
            // All results are written to fields by lst2020 and read back below.
            this.lst2020();
            // Fields are long; each result is narrowed to int for the caller.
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
            _vfrb = (int)this.vfrb;
            _vfrbs1 = (int)this.vfrbs1;
            _vfrbs2 = (int)this.vfrbs2;
            _wvfrb = (int)this.wvfrb;
            _wvfrbo = (int)this.wvfrbo;
            _wvfrbm = (int)this.wvfrbm;
            return;
        }

        private void lst2020()
        {
            // mpara must run first because every later step reads its rates and limits.
            mpara();
            mre4jl();
            // mre4 reads vbezbso and mre4abz reads kennvmt; msonst and mvmt set them later, so
            // they start at zero for the regular run.
            vbezbso = 0;
            kennvmt = 0;
            mre4();
            // mre4abz needs fvb and alte from mre4, and mberech then needs zre4 and zvbez from
            // mre4abz.
            mre4abz();
            mberech();
            // msonst sets lzz to 1, so it must follow mberech, whose period conversions still use
            // the caller's lzz.
            msonst();
            mvmt();
            return;
        }
        private void mpara()
        {
            // For krv of 2 or more bbgrv, rvsatzan and tbsvorv are not set, and upevp then sets
            // vsp1 to zero without reading them.
            if (krv < 2L)
            {
                if (krv == 0)
                {
                    bbgrv = 82800L;
                }
                else
                {
                    bbgrv = 77400L;
                }
                rvsatzan = 0.0930M;
                tbsvorv = 0.80M;
            }
            bbgkvpv = 56250L;

            // Half of kvz as a percentage added to 0.07: kvz 1.1 gives 0.0055 + 0.07 = 0.0755.
            kvsatzan = kvz / 2M / 100M + 0.07M;
            kvsatzag = 0.0755M;
            // pvs 1 moves part of the rate from the employer share to the employee share; pvz 1
            // adds 0.0025 to the employee share only.
            if (pvs == 1)
            {
                pvsatzan = 0.02025M;
                pvsatzag = 0.01025M;
            }
            else
            {
                pvsatzan = 0.01525M;
                pvsatzag = 0.01525M;
            }
            if (pvz == 1)
            {
                pvsatzan = pvsatzan + 0.0025M;
            }
            // Zone limits for mst5_6, compared against the truncated base zzx.
            w1stkl5 = 10898;
            w2stkl5 = 28526;
            w3stkl5 = 216400;
            // Upper limit of the zero zone in uptab20: a base up to 9408 yields no tax.
            gfb = 9408L;
            // msolz multiplies this by kztab, and mpara restores 972 at the start of each
            // calculation, so the product is taken once per call.
            solzfrei = 972L;
            return;
        }

        /// <summary>
        /// Turns period amounts in cents into yearly euros by lzz: 1 as is, 2 times 12, 3 times
        /// 360/7, 4 times 360. Example: re4 300000 with lzz 2 gives 3600000 / 100 = 36000. Any
        /// other lzz leaves the fields at their reset value of zero.
        /// </summary>
        private void mre4jl()
        {
            if (lzz == 1M)
            {
                zre4j = re4 / 100.00M;
                zvbezj = vbez / 100.00M;
                jlfreib = lzzfreib / 100.00M;
                jlhinzu = lzzhinzu / 100.00M;
            }
            else
            {
                if (lzz == 2M)
                {
                    zre4j = re4 * 12L / 100.00M;
                    zvbezj = vbez * 12L / 100.00M;
                    jlfreib = lzzfreib * 12L / 100.00M;
                    jlhinzu = lzzhinzu * 12L / 100.00M;

                }
                else
                {
                    if (lzz == 3M)
                    {
                        zre4j = re4 * 360L / 7M / 100.00M;
                        zvbezj = vbez * 360L / 7M / 100.00M;
                        jlfreib = lzzfreib * 360L / 7M / 100.00M;
                        jlhinzu = lzzhinzu * 360L / 7M / 100.00M;

                    }
                    else
                    {
                        if (lzz == 4M)
                        {
                            zre4j = re4 * 360L / 100.00M;
                            zvbezj = vbez * 360L / 100.00M;
                            jlfreib = lzzfreib * 360L / 100.00M;
                            jlhinzu = lzzhinzu * 360L / 100.00M;
                        }
                    }
                }
            }
            // With af 0 the factor f is forced to 1, so the st * f steps leave the tax unchanged.
            if (af == 0)
            {
                f = 1.00M;
            }
            return;
        }
        /// <summary>
        /// With no zvbezj every allowance is cleared and only mre4alte still runs.
        /// </summary>
        private void mre4()
        {
            if (zvbezj == 0)
            {
                fvbz = 0;
                this.fvb = 0;
                this.fvbzso = 0;
                this.fvbso = 0M;
                mre4alte();
                return;
            }

            // Year index from vjahr: before 2006 it is 1, up to 2039 it is vjahr - 2004 (2020
            // gives 16), later 36.
            if (vjahr < 2006)
            {
                j = 1;
            }
            else
            {
                if (vjahr < 2040M)
                {
                    j = vjahr - 2004L;
                }
                else
                {
                    j = 36;
                }
            }
            // lzz 1 prorates the yearly caps by zmvb months with long division first: tab2[16]
            // 1200 / 12 = 100 per month, so zmvb 6 gives 600. msonst sets lzz to 1, so its reruns
            // always take this branch.
            if (lzz == 1L)
            {
                vbezb = vbezm * zmvb + vbezs;
                hfvb = tab2[j] / 12L * zmvb;
                fvbz = (long)Math.Ceiling((decimal)(tab3[j] / 12L * zmvb));
            }
            else
            {
                // Other periods treat vbezm as a monthly amount and use the full yearly caps.
                vbezb = vbezm * 12L + vbezs;
                hfvb = tab2[j];
                fvbz = tab3[j];
            }
            // tab1 holds a rate, so vbezb * rate gives cents, rounded up to a whole cent, and
            // dividing by 100 returns euros; vbezb is the yearly base in cents. Example: vbezb
            // 1000000 (10000 euros) with rate 0.4 gives 4000.00. In fvbso the Ceiling outside
            // Floor has no effect once Floor has run.
            fvb = Math.Ceiling(vbezb * tab1[j]) / 100M;
            // fvb is capped both by hfvb and by the zvbezj amount itself, so it never exceeds the
            // yearly base it is taken from.
            if (fvb > hfvb)
            {
                fvb = hfvb;
            }
            if (fvb > zvbezj)
            {
                fvb = zvbezj;
            }
            // Adds the tab1 rate applied to vbezbso, rounded down to a cent: vbezbso 50000 with
            // rate 0.16 gives 800000 / 10000 = 80. The cap uses the unprorated tab2[j].
            fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[j] * 100M)) / 10000M;
            if (fvbso > tab2[j])
            {
                fvbso = tab2[j];
            }
            // The long division turns the cents into whole euros before fvbso is subtracted.
            hfvbzso = (vbezb + vbezbso) / 100L - fvbso;
            // fvbzso adds the whole euros of vbezbso to fvbz, then is capped by what is left after
            // fvbso and by tab3[j].
            fvbzso = (long)Math.Ceiling((decimal)(fvbz + vbezbso / 100L));
            if (fvbzso > hfvbzso)
            {
                fvbzso = (long)Math.Ceiling(hfvbzso);
            }
            if (fvbzso > tab3[j])
            {
                fvbzso = tab3[j];
            }
            // fvbz may not exceed the part of vbezb left after fvb; the cap is rounded up to whole
            // euros.
            hfvbz = vbezb / 100L - fvb;
            if (fvbz > hfvbz)
            {
                fvbz = (long)Math.Ceiling(hfvbz);
            }
            mre4alte();
            return;
        }
        /// <summary>
        /// alter1 0 means no alte. Otherwise k is derived from ajahr like j from vjahr, and alte is
        /// tab4[k] times the part of zre4j that is not zvbezj, rounded up and capped at tab5[k].
        /// Example: ajahr 2020 gives k 16; bmg 10000 gives 1600, capped to 760.
        /// </summary>
        private void mre4alte()
        {
            if (this.alter1 == 0)
            {
                alte = 0M;
                return;
            }
            if (ajahr < 2006L)
            {
                k = 1L;
            }
            else
            {
                if (ajahr < 2040M)
                {
                    k = ajahr - 2004L;
                }
                else
                {
                    k = 36L;
                }
            }
            bmg = zre4j - zvbezj;
            alte = Math.Ceiling(bmg * tab4[k]);
            hbalte = tab5[k];
            if (alte > hbalte)
            {
                alte = hbalte;
            }
            return;
        }
        /// <summary>
        /// Builds zre4, zre4vp and zvbez from the current yearly fields; it is rerun after any step
        /// that changes zre4j, fvb or alte.
        /// </summary>
        private void mre4abz()
        {
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < 0M)
            {
                zre4 = 0M;
            }
            // zre4vp restarts from zre4j on every call, which undoes the caps upevp and mvsp apply
            // to it in place.
            zre4vp = zre4j;
            // kennvmt 2 is set only inside mvmt, where entsch in whole euros is removed from the
            // base.
            if (kennvmt == 2)
            {
                zre4vp = zre4vp - entsch / 100L;
            }
            // zvbez is the yearly zvbezj part left after fvb, never below zero.
            zvbez = zvbezj - fvb;
            if (zvbez < 0M)
            {
                zvbez = 0M;
            }
            return;
        }
        /// <summary>
        /// Runs the regular yearly tax: deductions from mztabfb, tax from mlstjahr, then period
        /// shares through upanteil, which uses the caller's lzz.
        /// </summary>
        private void mberech()
        {
            mztabfb();
            // vfrb and wvfrb are euro amounts scaled to cents; wvfrb is how far zve lies above
            // gfb, never below zero.
            vfrb = (long)((this.anp + this.fvb + this.fvbz) * 100M);
            mlstjahr();
            wvfrb = (long)((zve - gfb) * 100M);
            if (wvfrb < 0)
            {
                wvfrb = 0;
            }
            // The decimal product with f is truncated to whole euros.
            lstjahr = (long)(st * f);
            uplstlzz();
            upvkvlzz();
            // kfb only enters the base for jbmg, not lstjahr. mre4abz is rerun to restore zre4vp,
            // which the first mlstjahr lowered to bbgkvpv in place; otherwise the second upevp
            // would compute vsp1 and vsp2 on the lowered value.
            if (zkf > 0M)
            {
                ztabfb = ztabfb + kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else
            {
                jbmg = lstjahr;
            }
            // msolz needs jbmg from either branch above.
            msolz();
            return;
        }
        /// <summary>
        /// Builds ztabfb, the sum of efa, anp, sap and fvbz, and sets kztab and kfb from stkl;
        /// mberech, mosonst and mre4sonst call it after mre4abz so zvbez and zre4 are current.
        /// </summary>
        private void mztabfb()
        {
            this.anp = 0;
            // fvbz is lowered to the whole euros of zvbez when zvbez is smaller.
            if (zvbez >= 0M && zvbez < fvbz)
            {
                fvbz = (long)Math.Floor(zvbez);
            }
            // stkl 6 gets no anp from zvbez and loses fvbz and fvbzso; stkl 1 to 5 get up to 102
            // from the zvbez part left after fvbz.
            if (stkl < 6L)
            {
                if (zvbez > 0M)
                {
                    if (zvbez - fvbz < 102L)
                    {
                        anp = (long)Math.Ceiling(zvbez - fvbz);
                    }
                    else
                    {
                        anp = 102L;
                    }
                }
            }
            else
            {
                fvbz = 0;
                fvbzso = 0;
            }
            // The wage part adds up to 1000: zre4 30000 with zvbez 0 gives anp 1000; zre4 500
            // gives 500.
            if (stkl < 6M && zre4 > zvbez)
            {
                if (zre4 - zvbez < 1000L)
                {
                    anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                }
                else
                {
                    anp = anp + 1000L;
                }
            }
            kztab = 1;
            if (stkl == 1L)
            {
                sap = 36L;
                // zkf is truncated to tenths before scaling: zkf 1.5 gives 15 * 7812 / 10 = 11718.
                // stkl 4 uses half the factor, so zkf 1 gives 3906.
                kfb = (long)(10 * zkf) * 7812 / 10;
            }
            else
            {
                if (stkl == 2L)
                {
                    efa = 1908;
                    sap = 36L;
                    kfb = (long)(10 * zkf) * 7812 / 10;
                }
                else
                {
                    if (stkl == 3L)
                    {
                        kztab = 2;
                        sap = 36L;
                        kfb = (long)(10 * zkf) * 7812 / 10;
                    }
                    else
                    {
                        if (stkl == 4L)
                        {
                            sap = 36L;
                            kfb = (long)(10 * zkf) * 3906 / 10;
                        }
                        else
                        {
                            if (stkl == 5L)
                            {
                                sap = 36L;
                                kfb = 0;
                            }
                            else
                            {
                                kfb = 0;
                            }
                        }
                    }
                }
            }
            ztabfb = (long)(efa + anp + sap + fvbz);
            return;
        }

        /// <summary>
        /// Sets zve and st. For kennvmt other than 1 the tax is taken on the plain base. For
        /// kennvmt 1, vmt and vkapa in whole euros are left out of the base and taxed by one fifth:
        /// the tax on base plus a fifth, minus the tax on base, times five, is added. Example: 1000
        /// on the base and 1300 with the fifth gives 300 * 5 + 1000 = 2500.
        /// </summary>
        private void mlstjahr()
        {
            upevp();
            if (kennvmt != 1M)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
            else
            {
                zve = zre4 - ztabfb - vsp - this.vmt / 100L - vkapa / 100L;
                // When the base without the extra amounts is negative, the tax is taken on a fifth
                // of the whole sum and multiplied by five.
                if (zve < 0M)
                {
                    zve = (zve + vmt / 100L + vkapa / 100L) / 5M;
                    upmlst();
                    st = st * 5L;
                }
                else
                {
                    upmlst();
                    stovmt = st;
                    // The long division gives whole euros of one fifth: 1000000 cents gives 2000.
                    zve = zve + (vmt + vkapa) / 500L;
                    upmlst();
                    st = (st - stovmt) * 5L + stovmt;
                }
            }
            return;
        }
        /// <summary>
        /// Turns the yearly vkv in cents into the share for the current lzz.
        /// </summary>
        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
            return;
        }
        /// <summary>
        /// Only pkv above zero yields a value: the larger of vsp2 and vsp3 in cents, truncated.
        /// </summary>
        private void upvkv()
        {
            if (pkv > 0L)
            {
                if (vsp2 > vsp3)
                {
                    vkv = (long)(vsp2 * 100M);
                }
                else
                {
                    vkv = (long)(vsp3 * 100M);
                }
            }
            else
            {
                vkv = 0;
            }
            return;
        }
        /// <summary>
        /// lstjahr is whole euros, so it is scaled to cents before the period split.
        /// </summary>
        private void uplstlzz()
        {
            jw = lstjahr * 100L;
            upanteil();
            lstlzz = anteil1;
            return;
        }
        /// <summary>
        /// A base below 1 is taxed as zero. kztab 2 halves the base before the tax step, and
        /// uptab20 doubles the tax again. stkl 5 and 6 use mst5_6.
        /// </summary>
        private void upmlst()
        {
            if (zve < 1M)
            {
                zve = 0M;
                x = 0M;
            }
            else
            {
                x = Math.Floor(zve / kztab);
            }
            if (stkl < 5L)
            {
                uptab20();
            }
            else
            {
                mst5_6();
            }
            return;
        }
        /// <summary>
        /// Computes vsp as the larger of vspn and mvsp's result; the order matters because both cap
        /// zre4vp in place.
        /// </summary>
        private void upevp()
        {
            if (krv > 1L)
            {
                vsp1 = 0M;
            }
            else
            {
                // Example: zre4vp 40000 gives 0.8 * 40000 * 0.093 = 2976 for vsp1.
                if (zre4vp > bbgrv)
                {
                    zre4vp = bbgrv;
                }
                vsp1 = tbsvorv * zre4vp;
                vsp1 = vsp1 * rvsatzan;
            }
            // vsp2 is 12 percent of the base capped at 3000 for stkl 3 and 1900 otherwise; it is
            // taken before mvsp lowers zre4vp to bbgkvpv.
            vsp2 = 0.12M * zre4vp;
            if (stkl == 3L)
            {
                vhb = 3000L;
            }
            else
            {
                vhb = 1900L;
            }
            if (vsp2 > vhb)
            {
                vsp2 = vhb;
            }
            vspn = Math.Ceiling(vsp1 + vsp2);
            mvsp();
            if (vspn > vsp)
            {
                vsp = vspn;
            }
            return;
        }
        /// <summary>
        /// Caps zre4vp at bbgkvpv and sets vsp3 and vsp, both in euros.
        /// </summary>
        private void mvsp()
        {
            if (zre4vp > bbgkvpv)
            {
                zre4vp = bbgkvpv;
            }
            if (pkv > 0L)
            {
                if (stkl == 6L)
                {
                    vsp3 = 0M;
                }
                else
                {
                    // pkpv in cents is made yearly and truncated to whole euros; pkv 2 subtracts
                    // the employer rates on the base.
                    vsp3 = (long)(pkpv * 12L / 100M);
                    if (pkv == 2L)
                    {
                        vsp3 = vsp3 - zre4vp * (kvsatzag + pvsatzag);
                    }
                }
            }
            else
            {
                // Example: 40000 * (0.0755 + 0.01525) = 3630, plus vsp1 2976 gives vsp 6606.
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            }
            vsp = Math.Ceiling(vsp3 + vsp1);
            return;
        }
        /// <summary>
        /// Tax for stkl 5 and 6 in three zones of the truncated base zzx. Above w2stkl5 the up5_6
        /// result at w2stkl5 is extended at 42 percent up to w3stkl5 and 45 percent beyond.
        /// </summary>
        private void mst5_6()
        {
            zzx = (long)x;
            if (zzx > w2stkl5)
            {
                zx = w2stkl5;
                up5_6();
                if (zzx > w3stkl5)
                {
                    // The full zone from w2stkl5 to w3stkl5 adds 187874 * 0.42 = 78907.08,
                    // truncated by the cast.
                    st = (long)(st + (w3stkl5 - w2stkl5) * 0.42);
                    st = (long)Math.Floor(st + (zzx - w3stkl5) * 0.45);
                }
                else
                {
                    st = (long)Math.Floor(st + (zzx - w2stkl5) * 0.42);
                }
            }
            else
            {
                // Between w1stkl5 and w2stkl5 the smaller of up5_6 at zzx and up5_6 at w1stkl5
                // plus 42 percent of the excess is kept.
                zx = zzx;
                up5_6();
                if (zzx > w1stkl5)
                {
                    vergl = st;
                    zx = w1stkl5;
                    up5_6();
                    hoch = (long)Math.Floor(st + (zzx - w1stkl5) * 0.42);
                    if (hoch < vergl)
                    {
                        st = hoch;
                    }
                    else
                    {
                        st = vergl;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Takes twice the difference between the uptab20 tax at 1.25 zx and at 0.75 zx, but at
        /// least 14 percent of zx rounded down: zx 10000 gives at least 1400.
        /// </summary>
        private void up5_6()
        {
            x = zx * 1.25M;
            uptab20();
            st1 = st;
            x = zx * 0.75M;
            uptab20();
            st2 = st;
            diff = (st1 - st2) * 2L;
            mist = (long)Math.Floor(zx * 0.14);
            if (mist > diff)
            {
                st = mist;
            }
            else
            {
                st = diff;
            }
            return;
        }
        /// <summary>
        /// solzj is 5.5 percent of jbmg rounded down to a cent, limited to 20 percent of the excess
        /// over solzfrei. Example: jbmg 1000 with kztab 1 gives 55.00 against 28 * 0.2 = 5.60, so
        /// 5.60.
        /// </summary>
        private void msolz()
        {
            solzfrei = solzfrei * kztab;
            if (jbmg > solzfrei)
            {
                solzj = (decimal)Math.Floor(jbmg * 5.5) / 100M;
                solzmin = (jbmg - solzfrei) * 20M / 100M;
                if (solzmin < solzj)
                {
                    solzj = solzmin;
                }
                jw = (long)(solzj * 100M);
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0;
            }
            // With r above zero bk is jbmg in cents for the period; otherwise zero.
            if (r > 0M)
            {
                jw = jbmg * 100L;
                upanteil();
                bk = anteil1;
            }
            else
            {
                bk = 0;
            }
            return;
        }
        /// <summary>
        /// Splits the yearly cents in jw into the lzz share: 1 the whole year, 2 a twelfth, 3 seven
        /// 360ths, 4 one 360th. The long division truncates first: jw 123456 with lzz 2 gives
        /// 12345600 / 12 = 1028800, then 10288.
        /// </summary>
        private void upanteil()
        {

            if (lzz == 1M)
            {
                anteil1 = jw;
            }
            else
            {
                if (lzz == 2M)
                {
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100L / 12L))/ 100M);
                }
                else
                {
                    if (lzz == 3M)
                    {
                        anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 7L * 100L / 360L))/ 100M);
                    }
                    else
                    {
                        if (lzz == 4M)
                        {
                            anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100L / 360L))/ 100M);
                        }
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Computes the tax on the amount passed as sonstb as the difference between a run with and
        /// one without it. lzz 1 makes mre4 prorate by zmvb, and zmvb 0 is read as 12 months.
        /// </summary>
        private void msonst()
        {
            lzz = 1L;
            if (zmvb == 0M)
            {
                zmvb = 12L;
            }
            // Without that amount every related output is zero.
            if (sonstb == 0M)
            {
                vkvsonst = 0L;
                lstso = 0L;
                sts = 0L;
                solzs = 0L;
                bks = 0L;
                vfrbs1 = 0L; vfrbs2 = 0L; wvfrbo = 0L; wvfrbm = 0L;
            }
            else
            {
                // mosonst leaves lstoso, vfrbs1 and wvfrbo from the run without it; vkvsonst first
                // holds the vkv of that run.
                mosonst();
                upvkv();
                vkvsonst = vkv;
                zre4j = ((jre4 + sonstb) / 100L);
                zvbezj = ((jvbez + vbs) / 100L);
                // sterbe enters through vbezbso, which mre4 uses for fvbso and fvbzso.
                vbezbso = sterbe;
                mre4sonst();
                mlstjahr();
                wvfrbm = (long)((zve - gfb) * 100M);
                if (wvfrbm < 0)
                {
                    wvfrbm = 0;
                }
                upvkv();
                // vkvsonst ends as the rise in vkv caused by the extra amount.
                vkvsonst = vkv - vkvsonst;
                lstso = (long)(st * 100L);
                // Both taxes are cents; the difference is scaled by f, truncated and kept at zero
                // or above.
                sts = (long)((lstso - lstoso) * f);
                if (sts < 0)
                {
                    sts = 0;
                }
                // sts is cents, so 10000 gives 55000 / 100 = 550 cents, 5.5 percent rounded down.
                solzs = (long)(Math.Floor(sts * 5.5)) / 100L;
                if (r > 0M)
                {
                    bks = sts;
                }
                else
                {
                    bks = 0;
                }
            }
            return;
        }
        /// <summary>
        /// Computes the tax on vmt and vkapa; negative vkapa counts as zero.
        /// </summary>
        private void mvmt()
        {
            if (vkapa < 0M)
            {
                vkapa = 0;
            }
            if (vmt + vkapa > 0)
            {
                // lst1 is the tax without vmt and vkapa, taken from msonst when it found one,
                // otherwise from a fresh mosonst run.
                if (lstso == 0M)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                {
                    lst1 = lstso;
                }
                vbezbso = sterbe + vkapa;
                zre4j = ((jre4 + sonstb + vmt + vkapa) / 100L);
                zvbezj = ((jvbez + vbs + vkapa) / 100L);
                // kennvmt 2 makes mre4abz subtract entsch, while mlstjahr still taxes the full
                // amount normally, giving lst3.
                kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = (long)(st * 100L);
                // mre4abz restores zre4vp before the further subtractions, and kennvmt 1 then
                // switches mlstjahr to the one-fifth method for lst2.
                mre4abz();
                zre4vp = zre4vp - jre4ent / 100L - sonstent / 100L;
                kennvmt = 1;
                mlstjahr();
                lst2 = (long)(st * 100L);
                // The smaller of the two rises over lst1 is kept, never negative, and scaled by f.
                stv = lst2 - lst1;
                lst3 = lst3 - lst1;
                if (lst3 < stv)
                {
                    stv = lst3;
                }
                if (stv < 0M)
                {
                    stv = 0;
                }
                else
                {
                    stv = (long)(Math.Floor(stv * f));
                }
                // stv is cents, so this is 5.5 percent rounded down, as for solzs.
                solzv = (long)(Math.Floor((decimal)(stv * 5.5))) / 100L;
                if (r > 0M)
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
            return;
        }
        /// <summary>
        /// Runs the full-year calculation without the extra amounts and stores its tax in lstoso
        /// and its allowances in vfrbs1 and wvfrbo. The long divisions drop partial euros: jre4
        /// 123456 gives 1234.
        /// </summary>
        private void mosonst()
        {
            zre4j = jre4 / 100L;
            zvbezj = jvbez / 100L;
            jlfreib = jfreib / 100L;
            jlhinzu = jhinzu / 100L;
            mre4();
            mre4abz();
            // jre4ent in whole euros is removed from the base used for vsp.
            zre4vp = zre4vp - jre4ent / 100L;
            mztabfb();
            vfrbs1 = (long)((this.anp + fvb + fvbz) * 100M);
            mlstjahr();
            wvfrbo = (long)((zve - gfb) * 100M);
            if (wvfrbo < 0)
            {
                wvfrbo = 0;
            }
            lstoso = (long)(st * 100M);
            return;
        }
        /// <summary>
        /// Reruns mre4 and replaces fvb and fvbz with fvbso and fvbzso, which include vbezbso. fvb
        /// is swapped before mre4abz so zre4 uses it, and fvbz before mztabfb so ztabfb uses it.
        /// </summary>
        private void mre4sonst()
        { 
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - jre4ent / 100L - sonstent / 100L;
            fvbz = fvbzso;
            mztabfb();
            // vfrbs2 is the extra allowance in cents over vfrbs1, so mosonst must have run first.
            vfrbs2 = (long)((this.anp + fvb + fvbz) * 100M - vfrbs1) ;
            return;
        }
        /// <summary>
        /// Tax in whole euros for base x in five zones: zero up to gfb, two quadratic zones up to
        /// 14532 and 57051, then 42 and 45 percent less fixed amounts. Example: x 20000 gives y
        /// 0.5468, rw 115.932 + 2397 = 2512.932, times y 1374.07, plus 972.79, so 2346.
        /// </summary>
        private void uptab20()
        {
            if (x < (gfb + 1L))
            {
                st = 0L;
            }
            else
            {
                if (x < 14533M)
                {
                    y = (x - gfb) / 10000M;
                    rw = y * 972.87M;
                    // The inner product is rounded down to three decimals before the constant is
                    // added.
                    rw = Math.Floor(rw * 1000M) / 1000M;
                    rw = rw + 1400;
                    st = (long)Math.Floor(rw * y);
                }
                else
                {
                    if (x < 57052M)
                    {
                        y = (x - 14532M) / 10000M;
                        rw = y * 212.02M;
                        rw = Math.Floor(rw * 1000M) / 1000M;
                        rw = rw + 2397;
                        rw = rw * y;
                        st = (long)(Math.Floor(rw + 972.79M));
                    }
                    else
                    {
                        if (x < 270501M)
                        {
                            st = (long)Math.Floor(x * 0.42M - 8963.74M);
                        }
                        else
                        {
                            st = (long)Math.Floor(x * 0.45M - 17078.74M);
                        }
                    }
                }
            }
            // Undoes the halving by kztab in upmlst, so kztab 2 doubles the tax on half the base.
            st = st * kztab;
            return;
        }
        /// <summary>
        /// Same zone scheme as uptab20 with other limits and factors: zero up to 8004, quadratic
        /// zones up to 13469 and 52881, then 42 and 45 percent.
        /// </summary>
        private void uptab10_alt()
        {
            if (x < 8005M)
            {
                st = 0;
            }
            else
            {
                if (x < 13470M)
                {
                    y = (x - 8004M) / 10000M;
                    rw = y * 912.17M;
                    rw = Math.Floor(rw * 1000M) / 1000M;
                    rw = rw + 1400M;
                    st = (long)Math.Floor(rw * y);
                }
                else
                {
                    if (x < 52882M)
                    {
                        y = (x - 13469M) / 10000M;
                        rw = y * 228.74M;
                        rw = Math.Floor(rw * 1000M) / 1000M;
                        rw = rw + 2397M;
                        rw = rw * y;
                        st = (long)Math.Floor(rw + 1038M);
                    }
                    else
                    {
                        if (x < 250731M)
                        {
                            st = (long)Math.Floor(x * 0.42M - 8172);
                        }
                        else
                        {
                            st = (long)Math.Floor(x * 0.45M - 15694M);
                        }
                    }
                }
            }
            st = st * kztab;
            return;
        }

        /// <summary>
        /// For non-negative a, adds one to the truncated value only when the fraction exceeds 0.5:
        /// 2.5 gives 2, 2.51 gives 3.
        /// </summary>
        private long rounddown(decimal a)
        {
            Int64 hgb_erg;
            long rounddown;

            hgb_erg = (long)a;

            if (a - hgb_erg <= 0.5M)
            {
                rounddown = hgb_erg;
            }
            else
            {
                rounddown = hgb_erg + 1;
            }

            return rounddown;
        }

        /// <summary>
        /// For non-negative a, any fraction above zero adds one: 2.01 gives 3, 2.0 gives 2.
        /// </summary>
        private long roundup(decimal a)
        {
            long roundup;
            long hgb_erg;
            hgb_erg = (long)a;

            if (a - hgb_erg > 0)
            {
                roundup = hgb_erg + 1;
            }
            else
            {
                roundup = hgb_erg;
            }

            return roundup;
        }
        private long RoundUpToWholeEuro(decimal a)
        {
            long result;

            result = roundup(a);
            return result;
        }

        /// <summary>
        /// The cast truncates toward zero.
        /// </summary>
        private long RoundDownToWholeEuro(decimal a)
        {
            long result;

            result = (long)a;
            return result;
        }

        /// <summary>
        /// roundup returns a long, so dividing by 100 truncates: p 2.345 gives 235, then 2.
        /// </summary>
        private long RoundUpToWholeCent(decimal p)
        {
            long result;

            result = roundup(p * 100) / 100;
            return result;
        }

        /// <summary>
        /// Same scheme with rounddown: p 2.346 gives 235, then 2.
        /// </summary>
        private long RoundDownToWholeCent(decimal p)
        {
            long result;

            result = rounddown(p * 100) / 100;
            return result;
        }
    }
}
