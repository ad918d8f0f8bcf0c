/*
 * Computes annual and per-period tax amounts from wage, pension and allowance inputs. Amounts come
 * in as cents and go out as cents. calc_lohnsteuer_2019 copies its arguments into fields and
 * clears intermediate values, then runs lst2019. lst2019 fixes the rate parameters and then
 * computes three results in order: the regular per-period tax and its surcharges, the tax on other
 * payments (sonstb), and the tax on vmt and vkapa. Every step reads and writes shared instance
 * fields rather than passing values, so the call order inside lst2019 carries the data, and a
 * later step can change a field that an earlier step set. The same instance must not run two
 * calculations at once.
 */
using System;

namespace RenverioPapNeu
{
    /// <summary>
    /// Holds all inputs, intermediates and results as fields, so one calculation's state stays on
    /// the instance until the next call overwrites it.
    /// </summary>
    public class Pap19
    {
        private long af;

        private long ajahr;

        private long alter1;

        private long entsch;

        /// <summary>
        /// Multiplier applied to every tax result; mre4jl forces it to 1 when af is 0.
        /// </summary>
        private decimal f;

        private long jfreib;

        private long jhinzu;

        private long jre4;

        private long jre4ent;

        private long jvbez;

        private long krv;

        private decimal kvz;

        /// <summary>
        /// Pay-period code. 1 is yearly, 2 monthly, 3 weekly and 4 daily; mre4jl annualizes with it
        /// and upanteil divides back. msonst overwrites it with 1 partway through a run.
        /// </summary>
        private long lzz;

        private long lzzfreib;

        private long lzzhinzu;

        private long pkpv;

        private long pkv;

        private long pvs;

        private long pvz;

        private long r;

        private long re4;

        private long sonstb;

        private long sonstent;

        private long sterbe;

        private long stkl;

        private long vbez;

        private long vbezm;

        private long vbezs;

        private long vbs;

        private long vjahr;

        private long vkapa;

        private long vmt;

        private decimal zkf;

        /// <summary>
        /// Month count used to prorate the pension caps when lzz is 1; msonst replaces 0 with 12.
        /// </summary>
        private long zmvb;

        private long bk;

        private long bks;

        private long bkv;

        private long lstlzz;

        private long solzlzz;

        private long solzs;

        private long solzv;

        private long sts;

        private long stv;

        private long vkvlzz;

        private long vkvsonst;

        private long vfrb;

        private long vfrbs1;

        private long vfrbs2;

        private long wvfrb;

        private long wvfrbo;

        private long wvfrbm;

        private decimal alte;

        private long anp;

        private long anteil1;

        private decimal bmg;

        private long bbgkvpv;

        private long bbgrv;

        private long diff;

        private long efa;

        private decimal fvb;

        private decimal fvbso;

        private long fvbz;

        private long fvbzso;

        private long gfb;

        private long hbalte;

        private long hfvb;

        private decimal hfvbz;

        private decimal hfvbzso;

        private long hoch;

        private long j;

        private long jbmg;

        private decimal jlfreib;

        private decimal jlhinzu;

        private long jw;

        private long k;

        /// <summary>
        /// Mode flag for mlstjahr and mre4abz. 0 is the plain computation, 1 applies the one-fifth
        /// spreading of vmt and vkapa, and 2 deducts entsch from zre4vp.
        /// </summary>
        private long kennvmt;

        private long kfb;

        private decimal kvsatzag;

        private decimal kvsatzan;

        /// <summary>
        /// Divisor and multiplier for the taxable amount, 1 normally and 2 for stkl 3; uptab19 and
        /// msolz scale by it.
        /// </summary>
        private long kztab;

        private long lstjahr;

        private long lst1;

        private long lst2;

        private long lst3;

        private long lstoso;

        private long lstso;

        private long mist;

        private decimal pvsatzag;

        private decimal pvsatzan;

        private decimal rvsatzan;

        private decimal rw;

        private long sap;

        private long solzfrei;

        private decimal solzj;

        private decimal solzmin;

        private long st;

        private long st1;

        private long st2;

        private long stovmt;

        /// <summary>
        /// Share of zre4vp taken as the base for vsp1; set in mpara only when krv is below 2.
        /// </summary>
        public decimal tbsvorv;

        private long vbezb;

        private long vbezbso;

        private long vergl;

        private decimal vhb;

        private long vkv;

        private decimal vsp;

        private decimal vspn;

        private decimal vsp1;

        private decimal vsp2;

        private decimal vsp3;

        private long w1stkl5;

        private long w2stkl5;

        private long w3stkl5;

        private decimal x;

        private decimal y;

        private decimal zre4;

        private decimal zre4j;

        /// <summary>
        /// Base for the social contribution estimates. upevp and mvsp cap it in place, so mre4abz
        /// must recompute it before each new mlstjahr pass.
        /// </summary>
        private decimal zre4vp;

        private decimal ztabfb;

        private decimal zvbez;

        private decimal zvbezj;

        private decimal zve;

        private long zx;

        private long zzx;

        /// <summary>
        /// Entry point. Arguments in cents are stored, derived decimals and a few counters are
        /// zeroed, and lst2019 runs. Then each result field is narrowed to int. A result beyond the
        /// int range is not checked.
        /// </summary>
        public void calc_lohnsteuer_2019(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
        {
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
            kvz = _kvz;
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
            alte = default(decimal);
            bmg = default(decimal);
            fvb = default(decimal);
            fvbso = default(decimal);
            // Zeroed here, then set to its real value by mpara inside lst2019.
            gfb = 0L;
            hfvbz = default(decimal);
            hfvbzso = default(decimal);
            jlfreib = default(decimal);
            jlhinzu = default(decimal);
            solzj = default(decimal);
            solzmin = default(decimal);
            vhb = default(decimal);
            vsp = default(decimal);
            vspn = default(decimal);
            vsp1 = default(decimal);
            vsp2 = default(decimal);
            x = default(decimal);
            y = default(decimal);
            zre4 = default(decimal);
            zre4j = default(decimal);
            zre4vp = default(decimal);
            ztabfb = default(decimal);
            zvbez = default(decimal);
            zvbezj = default(decimal);
            zve = default(decimal);
            vsp3 = default(decimal);
            efa = 0L;
            anp = 0L;
            sap = 0L;
            fvbz = 0L;
            // Every output field read below is assigned somewhere in lst2019's path, so nothing
            // from an earlier call leaks into the outputs.
            lst2019();
            _bkv = (int)bkv;
            _lstlzz = (int)lstlzz;
            _solzlzz = (int)solzlzz;
            _bk = (int)bk;
            _sts = (int)sts;
            _solzs = (int)solzs;
            _bks = (int)bks;
            _solzv = (int)solzv;
            _stv = (int)stv;
            _vkvlzz = (int)vkvlzz;
            _vkvsonst = (int)vkvsonst;
            _vfrb = (int)vfrb;
            _vfrbs1 = (int)vfrbs1;
            _vfrbs2 = (int)vfrbs2;
            _wvfrb = (int)wvfrb;
            _wvfrbo = (int)wvfrbo;
            _wvfrbm = (int)wvfrbm;
        }

        /// <summary>
        /// Runs the pipeline in a fixed order: parameters, annualized inputs, pension and age
        /// reliefs, deductions, regular tax, other payments, then vmt and vkapa.
        /// </summary>
        private void lst2019()
        {
            mpara();
            mre4jl();
            // vbezbso and kennvmt are left changed by a previous run's msonst or mvmt. mre4 reads
            // vbezbso and mre4abz reads kennvmt, so both must be cleared before the regular pass.
            vbezbso = 0L;
            kennvmt = 0L;
            mre4();
            mre4abz();
            mberech();
            // msonst must run before mvmt, because mvmt reuses lstso from it as its baseline.
            msonst();
            mvmt();
        }

        /// <summary>
        /// Sets the contribution ceilings, rates, wage-class bounds and allowances. Everything
        /// after it depends on these.
        /// </summary>
        private void mpara()
        {
            // For krv of 2 or more, bbgrv, rvsatzan and tbsvorv are not set here. This is harmless
            // only because upevp then skips vsp1 entirely.
            if (krv < 2L)
            {
                if (krv == 0L)
                {
                    bbgrv = 80400L;
                }
                else
                {
                    bbgrv = 73800L;
                }
                rvsatzan = new decimal(930, 0, 0, isNegative: false, 4);
                tbsvorv = new decimal(76, 0, 0, isNegative: false, 2);
            }
            bbgkvpv = 54450L;
            // Half of kvz as a percentage plus a base rate. For example, kvz 0.9 gives 0.9 / 2 /
            // 100 + 0.07 = 0.0745.
            kvsatzan = kvz / new decimal(2) / new decimal(100) + new decimal(7, 0, 0, isNegative: false, 2);
            kvsatzag = new decimal(745, 0, 0, isNegative: false, 4);
            if (pvs == 1L)
            {
                pvsatzan = new decimal(2025, 0, 0, isNegative: false, 5);
                pvsatzag = new decimal(1025, 0, 0, isNegative: false, 5);
            }
            else
            {
                pvsatzan = new decimal(1525, 0, 0, isNegative: false, 5);
                pvsatzag = new decimal(1525, 0, 0, isNegative: false, 5);
            }
            // pvz adds 0.0025 to the employee rate only; for pvs 0 that gives 0.01775.
            if (pvz == 1L)
            {
                pvsatzan += new decimal(25, 0, 0, isNegative: false, 4);
            }
            w1stkl5 = 10635L;
            w2stkl5 = 27980L;
            w3stkl5 = 212261L;
            gfb = 9168L;
            // solzfrei is reset here on every run because msolz multiplies it by kztab in place.
            solzfrei = 972L;
        }

        /// <summary>
        /// Converts the period's amounts into yearly euros. For example, monthly re4 of 300000
        /// cents gives 300000 × 12 / 100 = 36000. Weekly uses × 360 / 7 and daily uses × 360. Any
        /// other lzz leaves the yearly values at the zeros set by the caller.
        /// </summary>
        private void mre4jl()
        {
            switch (lzz)
            {
                case 1L:
                    zre4j = (decimal)re4 / new decimal(100);
                    zvbezj = (decimal)vbez / new decimal(100);
                    jlfreib = (decimal)lzzfreib / new decimal(100);
                    jlhinzu = (decimal)lzzhinzu / new decimal(100);
                    break;
                case 2L:
                    zre4j = (decimal)(re4 * 12) / new decimal(100);
                    zvbezj = (decimal)(vbez * 12) / new decimal(100);
                    jlfreib = (decimal)(lzzfreib * 12) / new decimal(100);
                    jlhinzu = (decimal)(lzzhinzu * 12) / new decimal(100);
                    break;
                case 3L:
                    zre4j = (decimal)(re4 * 360) / new decimal(7) / new decimal(100);
                    zvbezj = (decimal)(vbez * 360) / new decimal(7) / new decimal(100);
                    jlfreib = (decimal)(lzzfreib * 360) / new decimal(7) / new decimal(100);
                    jlhinzu = (decimal)(lzzhinzu * 360) / new decimal(7) / new decimal(100);
                    break;
                case 4L:
                    zre4j = (decimal)(re4 * 360) / new decimal(100);
                    zvbezj = (decimal)(vbez * 360) / new decimal(100);
                    jlfreib = (decimal)(lzzfreib * 360) / new decimal(100);
                    jlhinzu = (decimal)(lzzhinzu * 360) / new decimal(100);
                    break;
            }
            if (af == 0L)
            {
                f = decimal.One;
            }
        }

        /// <summary>
        /// Derives the pension relief fvb and its supplement fvbz, along with their variants fvbso
        /// and fvbzso that include vbezbso. It then chains into mre4alte, so each caller gets both
        /// reliefs from one call.
        /// </summary>
        private void mre4()
        {
            if (zvbezj == decimal.Zero)
            {
                fvbz = 0L;
                fvb = default(decimal);
                fvbzso = 0L;
                fvbso = default(decimal);
            }
            else
            {
                // Maps vjahr to an index from 1 to 36 into tab1, tab2 and tab3. Years before 2006
                // give 1, 2006 to 2039 give vjahr − 2004 (2006 → 2, 2039 → 35), and later years
                // give 36.
                if (vjahr < 2006)
                {
                    j = 1L;
                }
                else if (vjahr < 2040)
                {
                    j = (long)vjahr - 2004L;
                }
                else
                {
                    j = 36L;
                }
                // With lzz 1 the caps are prorated by zmvb months using whole-euro long division.
                // For example, tab2[j] = 3000 gives 3000 / 12 = 250 per month, so zmvb 6 gives
                // hfvb = 1500.
                if (lzz == 1)
                {
                    vbezb = vbezm * zmvb + vbezs;
                    hfvb = tab2[j] / 12L * zmvb;
                    fvbz = (long)Math.Ceiling((decimal)(tab3[j] / 12L * zmvb));
                }
                else
                {
                    vbezb = vbezm * 12 + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // vbezb is in cents, so × rate × 100 / 10000 yields euros to the cent. For
                // example, 1200000 cents × 0.400 gives 4800.00, which the next check caps to hfvb.
                fvb = Math.Ceiling(Math.Floor((decimal)vbezb * tab1[j] * new decimal(100))) / new decimal(10000);
                if (fvb > (decimal)hfvb)
                {
                    fvb = (decimal)hfvb;
                }
                if (fvb > zvbezj)
                {
                    fvb = zvbezj;
                }
                // Same calculation with vbezbso added. This variant is capped by the full-year
                // tab2[j] rather than by hfvb.
                fvbso = fvb + Math.Ceiling(Math.Floor((decimal)vbezbso * tab1[j] * new decimal(100))) / new decimal(10000);
                if (fvbso > (decimal)tab2[j])
                {
                    fvbso = (decimal)tab2[j];
                }
                // The long division by 100 drops the cents before the subtraction, so 123456 cents
                // counts as 1234.
                hfvbzso = (decimal)((vbezb + vbezbso) / 100) - fvbso;
                fvbzso = (long)Math.Ceiling((decimal)(fvbz + vbezbso / 100));
                if ((decimal)fvbzso > hfvbzso)
                {
                    fvbzso = (long)Math.Ceiling(hfvbzso);
                }
                if (fvbzso > tab3[j])
                {
                    fvbzso = tab3[j];
                }
                // fvbz may not exceed what remains of the pension after fvb; that remainder is
                // rounded up.
                hfvbz = (decimal)(vbezb / 100) - fvb;
                if ((decimal)fvbz > hfvbz)
                {
                    fvbz = (long)Math.Ceiling(hfvbz);
                }
            }
            mre4alte();
        }

        /// <summary>
        /// Computes the age relief alte as tab4[k] times the non-pension wage, rounded up and
        /// capped at tab5[k]. alter1 0 gives none.
        /// </summary>
        private void mre4alte()
        {
            if (alter1 == 0L)
            {
                alte = default(decimal);
                return;
            }
            // Same year-to-index mapping as for vjahr, applied to ajahr.
            if (ajahr < 2006)
            {
                k = 1L;
            }
            else if (ajahr < 2040)
            {
                k = (long)ajahr - 2004L;
            }
            else
            {
                k = 36L;
            }
            bmg = zre4j - zvbezj;
            // For example, bmg 10000 with tab4[1] = 0.400 gives 4000, which the cap tab5[1] = 1900
            // then reduces.
            alte = Math.Ceiling(bmg * tab4[k]);
            hbalte = tab5[k];
            if (alte > (decimal)hbalte)
            {
                alte = (decimal)hbalte;
            }
        }

        /// <summary>
        /// Builds the yearly wage after reliefs and allowances (zre4), the contribution base
        /// (zre4vp) and the pension after its relief (zvbez). Both zre4 and zvbez are floored at
        /// zero.
        /// </summary>
        private void mre4abz()
        {
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < decimal.Zero)
            {
                zre4 = default(decimal);
            }
            zre4vp = zre4j;
            if (kennvmt == 2L)
            {
                // entsch is cut to whole euros by long division before the subtraction.
                zre4vp -= (decimal)(entsch / 100);
            }
            zvbez = zvbezj - fvb;
            if (zvbez < decimal.Zero)
            {
                zvbez = default(decimal);
            }
        }

        /// <summary>
        /// Regular yearly tax. It sets the deduction amounts, computes the tax, and converts it to
        /// the period through upanteil. jbmg, the base for msolz and bk, is recomputed with the
        /// child amount kfb added. lstlzz is already set by then, so kfb never lowers it.
        /// </summary>
        private void mberech()
        {
            mztabfb();
            vfrb = (long)(((decimal)anp + fvb + (decimal)fvbz) * new decimal(100));
            mlstjahr();
            // Amount by which zve exceeds gfb, in cents, floored at zero.
            wvfrb = (long)((zve - (decimal)gfb) * new decimal(100));
            if (wvfrb < 0L)
            {
                wvfrb = 0L;
            }
            // The decimal product is truncated toward zero when cast to long.
            lstjahr = (long)((decimal)st * f);
            uplstlzz();
            upvkvlzz();
            if (zkf > decimal.Zero)
            {
                ztabfb += (decimal)kfb;
                // mre4abz restores zre4vp, which the previous mlstjahr pass capped, before the
                // second pass.
                mre4abz();
                mlstjahr();
                jbmg = (long)((decimal)st * f);
            }
            else
            {
                jbmg = lstjahr;
            }
            msolz();
        }

        /// <summary>
        /// Sets the flat deductions anp, efa, sap and the class data kztab and kfb. Their sum goes
        /// into ztabfb, and fvbz is trimmed so it never exceeds zvbez.
        /// </summary>
        private void mztabfb()
        {
            anp = 0L;
            if (zvbez >= decimal.Zero && zvbez < (decimal)fvbz)
            {
                fvbz = (long)Math.Floor(zvbez);
            }
            if (stkl < 6)
            {
                if (zvbez > decimal.Zero)
                {
                    // The pension part of anp is what zvbez has left over fvbz, capped at 102.
                    if (zvbez - (decimal)fvbz < new decimal(102))
                    {
                        anp = (long)Math.Ceiling(zvbez - (decimal)fvbz);
                    }
                    else
                    {
                        anp = 102L;
                    }
                }
            }
            else
            {
                fvbz = 0L;
                fvbzso = 0L;
            }
            // The wage part adds up to 1000 on top. For example, zre4 30000 and zvbez 0 give anp =
            // 1000.
            if (stkl < 6 && zre4 > zvbez)
            {
                if (zre4 - zvbez < new decimal(1000))
                {
                    anp = (long)Math.Ceiling((decimal)anp + zre4 - zvbez);
                }
                else
                {
                    anp += 1000L;
                }
            }
            kztab = 1L;
            switch (stkl)
            {
                case 1L:
                    sap = 36L;
                    // Half-steps of zkf are kept by scaling by 10 first. For example, zkf 1.5
                    // gives 15 × 7620 / 10 = 11430; the decimals of zkf beyond one place are
                    // dropped.
                    kfb = (long)(new decimal(10) * zkf) * 7620L / 10L;
                    break;
                case 2L:
                    efa = 1908L;
                    sap = 36L;
                    kfb = (long)(new decimal(10) * zkf) * 7620L / 10L;
                    break;
                case 3L:
                    kztab = 2L;
                    sap = 36L;
                    kfb = (long)(new decimal(10) * zkf) * 7620L / 10L;
                    break;
                case 4L:
                    sap = 36L;
                    kfb = (long)(new decimal(10) * zkf) * 3810L / 10L;
                    break;
                case 5L:
                    sap = 36L;
                    kfb = 0L;
                    break;
                // Classes outside 1 to 5 set no sap here, so sap keeps its earlier value, which is
                // 0 from the caller.
                default:
                    kfb = 0L;
                    break;
            }
            ztabfb = (decimal)(efa + anp + sap + fvbz);
        }

        /// <summary>
        /// Computes zve and then st. With kennvmt 1, vmt and vkapa enter at one fifth and the extra
        /// tax is multiplied by five. For example, st 5000 without them and 5600 with the fifth
        /// gives (5600 − 5000) × 5 + 5000 = 8000.
        /// </summary>
        private void mlstjahr()
        {
            upevp();
            if (kennvmt != 1)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
                return;
            }
            // vmt and vkapa are cut to whole euros before subtracting.
            zve = zre4 - ztabfb - vsp - (decimal)(vmt / 100) - (decimal)(vkapa / 100);
            if (zve < decimal.Zero)
            {
                // When the remaining income is negative, the whole amount is taxed at one fifth
                // and the tax multiplied by five.
                zve = (zve + (decimal)(vmt / 100) + (decimal)(vkapa / 100)) / new decimal(5);
                upmlst();
                st *= 5;
                return;
            }
            upmlst();
            stovmt = st;
            // Adds one fifth of vmt plus vkapa, in euros, using long division of the cent sum by
            // 500.
            zve += (decimal)((vmt + vkapa) / 500);
            upmlst();
            st = (st - stovmt) * 5 + stovmt;
        }

        /// <summary>
        /// Converts the yearly contribution amount from upvkv into the pay period.
        /// </summary>
        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        /// <summary>
        /// vkv is in cents and applies only when pkv is positive: the larger of vsp2 and vsp3.
        /// </summary>
        private void upvkv()
        {
            if (pkv > 0L)
            {
                if (vsp2 > vsp3)
                {
                    vkv = (long)(vsp2 * new decimal(100));
                }
                else
                {
                    vkv = (long)(vsp3 * new decimal(100));
                }
            }
            else
            {
                vkv = 0L;
            }
        }

        /// <summary>
        /// Converts lstjahr (euros) to cents and then to the pay period.
        /// </summary>
        private void uplstlzz()
        {
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
        }

        /// <summary>
        /// Income below 1 is treated as zero. For stkl 3, zve is halved here and the tariff result
        /// doubled in uptab19. Classes 5 and up use the mst5_6 path.
        /// </summary>
        private void upmlst()
        {
            if (zve < decimal.One)
            {
                zve = default(decimal);
                x = default(decimal);
            }
            else
            {
                x = Math.Floor(zve / (decimal)kztab);
            }
            if (stkl < 5)
            {
                uptab19();
            }
            else
            {
                mst5_6();
            }
        }

        /// <summary>
        /// Computes two contribution estimates and keeps the larger in vsp. vspn is vsp1 plus vsp2
        /// capped at vhb; mvsp gives vsp1 plus vsp3. Both are rounded up.
        /// </summary>
        private void upevp()
        {
            if (krv > 1L)
            {
                vsp1 = default(decimal);
            }
            else
            {
                if (zre4vp > (decimal)bbgrv)
                {
                    zre4vp = (decimal)bbgrv;
                }
                // For example, zre4vp 40000 gives 0.76 × 40000 × 0.0930 = 2827.20.
                vsp1 = tbsvorv * zre4vp;
                vsp1 *= rvsatzan;
            }
            // 12% of zre4vp, capped at 1900, or at 3000 for stkl 3. For example, 40000 gives 4800,
            // which the cap cuts to 1900.
            vsp2 = new decimal(12, 0, 0, isNegative: false, 2) * zre4vp;
            if (stkl == 3)
            {
                vhb = new decimal(3000);
            }
            else
            {
                vhb = new decimal(1900);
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
        }

        /// <summary>
        /// For example, zre4vp 40000 with kvsatzan 0.0745 and pvsatzan 0.01525 gives vsp3 = 3590.
        /// With vsp1 at 2827.20, vsp = 6418, which beats vspn = 4728.
        /// </summary>
        private void mvsp()
        {
            if (zre4vp > (decimal)bbgkvpv)
            {
                zre4vp = (decimal)bbgkvpv;
            }
            if (pkv > 0L)
            {
                if (stkl == 6)
                {
                    vsp3 = default(decimal);
                }
                else
                {
                    // pkpv is in cents; the yearly sum is cut to whole euros. pkv 2 then subtracts
                    // the share at kvsatzag and pvsatzag.
                    vsp3 = (decimal)(pkpv * 12 / 100);
                    if (pkv == 2L)
                    {
                        vsp3 -= zre4vp * (kvsatzag + pvsatzag);
                    }
                }
            }
            else
            {
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            }
            vsp = Math.Ceiling(vsp3 + vsp1);
        }

        /// <summary>
        /// Tariff for stkl 5 and 6, built from up5_6 at a bound plus a flat 42% or 45% on the part
        /// above it. Up to w2stkl5, the tax at zzx is limited to the tax at w1stkl5 plus 42% of the
        /// excess.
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
                    // The cast truncates the running total before the 45% part is added.
                    st = (long)((double)st + (double)(w3stkl5 - w2stkl5) * 0.42);
                    st = (long)Math.Floor((double)st + (double)(zzx - w3stkl5) * 0.45);
                }
                else
                {
                    st = (long)Math.Floor((double)st + (double)(zzx - w2stkl5) * 0.42);
                }
            }
            else
            {
                zx = zzx;
                up5_6();
                if (zzx > w1stkl5)
                {
                    vergl = st;
                    zx = w1stkl5;
                    up5_6();
                    hoch = (long)Math.Floor((double)st + (double)(zzx - w1stkl5) * 0.42);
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
        }

        /// <summary>
        /// Takes twice the difference between the tariff at 1.25 × zx and at 0.75 × zx, and sets st
        /// to the larger of that and 14% of zx.
        /// </summary>
        private void up5_6()
        {
            x = (decimal)zx * new decimal(125, 0, 0, isNegative: false, 2);
            uptab19();
            st1 = st;
            x = (decimal)zx * new decimal(75, 0, 0, isNegative: false, 2);
            uptab19();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)Math.Floor((double)zx * 0.14);
            if (mist > diff)
            {
                st = mist;
            }
            else
            {
                st = diff;
            }
        }

        /// <summary>
        /// Computes the surcharge as 5.5% of jbmg, limited to 20% of the amount over solzfrei, and
        /// converts it to the period. It also derives bk from jbmg when r is positive.
        /// </summary>
        private void msolz()
        {
            // Scales in place; this is correct only because mpara resets solzfrei before the
            // single call per run.
            solzfrei *= kztab;
            if (jbmg > solzfrei)
            {
                // For example, jbmg 1000 gives floor(5500) / 100 = 55.00, and solzmin gives (1000
                // − 972) × 0.2 = 5.60. The smaller, 5.60, becomes 560 cents.
                solzj = (decimal)Math.Floor((double)jbmg * 5.5) / new decimal(100);
                solzmin = (decimal)(jbmg - solzfrei) * new decimal(20) / new decimal(100);
                if (solzmin < solzj)
                {
                    solzj = solzmin;
                }
                jw = (long)(solzj * new decimal(100));
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0L;
            }
            if (r > 0L)
            {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            }
            else
            {
                bk = 0L;
            }
        }

        /// <summary>
        /// Divides a yearly cent amount jw by the period. For example, monthly 123456 cents gives
        /// 12345600 / 12 = 1028800, and then 10288 cents. Long division happens before rounding,
        /// and any other lzz leaves anteil1 unchanged.
        /// </summary>
        private void upanteil()
        {
            switch (lzz)
            {
                case 1L:
                    anteil1 = jw;
                    break;
                case 2L:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / new decimal(100));
                    break;
                case 3L:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 7 * 100 / 360)) / new decimal(100));
                    break;
                case 4L:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / new decimal(100));
                    break;
            }
        }

        /// <summary>
        /// Tax on other payments, computed as the difference between yearly tax with and without
        /// sonstb. The baseline comes from mosonst, and vkvsonst gets the same difference
        /// treatment.
        /// </summary>
        private void msonst()
        {
            // From here on all amounts are yearly. mre4 then prorates by zmvb, which is why a zero
            // zmvb is replaced by 12 rather than zeroing the caps.
            lzz = 1L;
            if (zmvb == 0L)
            {
                zmvb = 12L;
            }
            if (sonstb == 0L)
            {
                vkvsonst = 0L;
                vfrbs1 = 0L;
                vfrbs2 = 0L;
                wvfrbo = 0L;
                wvfrbm = 0L;
                lstso = 0L;
                sts = 0L;
                solzs = 0L;
                bks = 0L;
                return;
            }
            mosonst();
            upvkv();
            vkvsonst = vkv;
            zre4j = (decimal)((jre4 + sonstb) / 100);
            zvbezj = (decimal)((jvbez + vbs) / 100);
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();
            wvfrbm = (long)((zve - (decimal)gfb) * new decimal(100));
            if (wvfrbm < 0L)
            {
                wvfrbm = 0L;
            }
            upvkv();
            // vkvsonst held the baseline from mosonst; it now becomes the extra contribution.
            vkvsonst = vkv - vkvsonst;
            lstso = st * 100;
            sts = (long)((decimal)(lstso - lstoso) * f);
            if (sts < 0L)
            {
                sts = 0L;
            }
            // The long result of Math.Floor is divided by 100 with integer division. For example,
            // sts 1000 gives floor(5500) / 100 = 55.
            solzs = (long)Math.Floor((double)sts * 5.5) / 100;
            if (r > 0L)
            {
                bks = sts;
            }
            else
            {
                bks = 0L;
            }
        }

        /// <summary>
        /// Tax on vmt and vkapa. A full computation (lst3) and a one-fifth computation (lst2) are
        /// each measured against the baseline lst1, and the smaller difference, floored at 0, is
        /// scaled by f.
        /// </summary>
        private void mvmt()
        {
            if (vkapa < 0L)
            {
                vkapa = 0L;
            }
            if (vmt + vkapa > 0L)
            {
                // Without other payments the baseline is rebuilt by mosonst.
                if (lstso == 0L)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                {
                    lst1 = lstso;
                }
                vbezbso = sterbe + vkapa;
                zre4j = (decimal)((jre4 + sonstb + vmt + vkapa) / 100);
                zvbezj = (decimal)((jvbez + vbs + vkapa) / 100);
                // kennvmt 2 makes mre4abz deduct entsch, and mlstjahr then computes the tax
                // without the fifth rule.
                kennvmt = 2L;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                // mre4abz is repeated to reset zre4vp, which the last mlstjahr pass capped.
                // kennvmt is still 2, so entsch is deducted again from the fresh value.
                mre4abz();
                zre4vp = zre4vp - (decimal)(jre4ent / 100) - (decimal)(sonstent / 100);
                kennvmt = 1L;
                mlstjahr();
                lst2 = st * 100;
                stv = lst2 - lst1;
                lst3 -= lst1;
                if (lst3 < stv)
                {
                    stv = lst3;
                }
                if (stv < 0L)
                {
                    stv = 0L;
                }
                else
                {
                    stv = (long)Math.Floor((decimal)stv * f);
                }
                // stv × 5.5 is a double, converted to decimal and floored, then divided by 100
                // with long division.
                solzv = (long)Math.Floor((decimal)(stv * 5.5)) / 100;
                if (r > 0L)
                {
                    bkv = stv;
                }
                else
                {
                    bkv = 0L;
                }
            }
            else
            {
                stv = 0L;
                solzv = 0L;
                bkv = 0L;
            }
        }

        /// <summary>
        /// Yearly tax on the regular wage and pension alone (jre4, jvbez, jfreib, jhinzu). It
        /// leaves the baseline in lstoso, the allowance total in vfrbs1 and the remaining income in
        /// wvfrbo.
        /// </summary>
        private void mosonst()
        {
            zre4j = (decimal)(jre4 / 100);
            zvbezj = (decimal)(jvbez / 100);
            jlfreib = (decimal)(jfreib / 100);
            jlhinzu = (decimal)(jhinzu / 100);
            mre4();
            mre4abz();
            zre4vp -= (decimal)(jre4ent / 100);
            mztabfb();
            vfrbs1 = (long)(((decimal)anp + fvb + (decimal)fvbz) * new decimal(100));
            mlstjahr();
            wvfrbo = (long)((zve - (decimal)gfb) * new decimal(100));
            if (wvfrbo < 0L)
            {
                wvfrbo = 0L;
            }
            lstoso = st * 100;
        }

        /// <summary>
        /// Same as the regular deduction path, but fvb and fvbz are replaced by their sonstb
        /// variants fvbso and fvbzso. vfrbs2 is only the increase over vfrbs1.
        /// </summary>
        private void mre4sonst()
        {
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - (decimal)(jre4ent / 100) - (decimal)(sonstent / 100);
            fvbz = fvbzso;
            mztabfb();
            vfrbs2 = (long)(((decimal)anp + fvb + (decimal)fvbz) * new decimal(100) - (decimal)vfrbs1);
        }

        /// <summary>
        /// Five-zone tariff on x. It gives zero up to gfb, two quadratic zones, then 42% and 45%
        /// linear zones. For example, x 20000 gives y 0.5746, rw 124.205, then (124.205 + 2397) ×
        /// 0.5746 + 965.58 = 2414.26, so st = 2414.
        /// </summary>
        private void uptab19()
        {
            if (x < (decimal)(gfb + 1))
            {
                st = 0L;
            }
            else if (x < new decimal(14255))
            {
                y = (x - (decimal)gfb) / new decimal(10000);
                rw = y * new decimal(98014, 0, 0, isNegative: false, 2);
                // Truncates rw to three decimals before it is used further.
                rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                rw += new decimal(1400);
                st = (long)Math.Floor(rw * y);
            }
            else if (x < new decimal(55961))
            {
                y = (x - new decimal(14254)) / new decimal(10000);
                rw = y * new decimal(21616, 0, 0, isNegative: false, 2);
                rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                rw += new decimal(2397);
                rw *= y;
                st = (long)Math.Floor(rw + new decimal(96558, 0, 0, isNegative: false, 2));
            }
            else if (x < new decimal(265327))
            {
                st = (long)Math.Floor(x * new decimal(42, 0, 0, isNegative: false, 2) - new decimal(878090, 0, 0, isNegative: false, 2));
            }
            else
            {
                st = (long)Math.Floor(x * new decimal(45, 0, 0, isNegative: false, 2) - new decimal(1674068, 0, 0, isNegative: false, 2));
            }
            st *= kztab;
        }

        /// <summary>
        /// Same tariff shape as uptab19, with its own zone bounds and coefficients, and zero below
        /// 8005.
        /// </summary>
        private void uptab10_alt()
        {
            if (x < new decimal(8005))
            {
                st = 0L;
            }
            else if (x < new decimal(13470))
            {
                y = (x - new decimal(8004)) / new decimal(10000);
                rw = y * new decimal(91217, 0, 0, isNegative: false, 2);
                rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                rw += new decimal(1400);
                st = (long)Math.Floor(rw * y);
            }
            else if (x < new decimal(52882))
            {
                y = (x - new decimal(13469)) / new decimal(10000);
                rw = y * new decimal(22874, 0, 0, isNegative: false, 2);
                rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                rw += new decimal(2397);
                rw *= y;
                st = (long)Math.Floor(rw + new decimal(1038));
            }
            else if (x < new decimal(250731))
            {
                st = (long)Math.Floor(x * new decimal(42, 0, 0, isNegative: false, 2) - new decimal(8172));
            }
            else
            {
                st = (long)Math.Floor(x * new decimal(45, 0, 0, isNegative: false, 2) - new decimal(15694));
            }
            st *= kztab;
        }

        /// <summary>
        /// Truncates toward zero, then adds 1 only when the remaining fraction exceeds 0.5. So 2.5
        /// → 2 and 2.6 → 3.
        /// </summary>
        private long rounddown(decimal a)
        {
            long num = (long)a;
            if (a - (decimal)num <= new decimal(5, 0, 0, isNegative: false, 1))
            {
                return num;
            }
            return num + 1;
        }

        /// <summary>
        /// Truncates, then adds 1 for any positive fraction. So 2.01 → 3, while a negative value
        /// such as −2.3 becomes −2.
        /// </summary>
        private long roundup(decimal a)
        {
            long num = (long)a;
            if (a - (decimal)num > decimal.Zero)
            {
                return num + 1;
            }
            return num;
        }

        private long RoundUpToWholeEuro(decimal a)
        {
            return roundup(a);
        }

        private long RoundDownToWholeEuro(decimal a)
        {
            return (long)a;
        }

        /// <summary>
        /// The result of roundup is long-divided by 100. For example, 12.341 → roundup(1234.1) =
        /// 1235 → 12.
        /// </summary>
        private long RoundUpToWholeCent(decimal p)
        {
            return roundup(p * new decimal(100)) / 100;
        }

        private long RoundDownToWholeCent(decimal p)
        {
            return rounddown(p * new decimal(100)) / 100;
        }

        /// <summary>
        /// Relief rates indexed by j from mre4 (0 to 36, with entries 0 and 1 equal). The rates
        /// fall from 0.400 in steps of 0.016, then 0.008, down to 0.
        /// </summary>
        public decimal[] tab1 = new decimal[]
        {
            new decimal(400, 0, 0, isNegative: false, 3),
            new decimal(400, 0, 0, isNegative: false, 3),
            new decimal(384, 0, 0, isNegative: false, 3),
            new decimal(368, 0, 0, isNegative: false, 3),
            new decimal(352, 0, 0, isNegative: false, 3),
            new decimal(336, 0, 0, isNegative: false, 3),
            new decimal(320, 0, 0, isNegative: false, 3),
            new decimal(304, 0, 0, isNegative: false, 3),
            new decimal(288, 0, 0, isNegative: false, 3),
            new decimal(272, 0, 0, isNegative: false, 3),
            new decimal(256, 0, 0, isNegative: false, 3),
            new decimal(240, 0, 0, isNegative: false, 3),
            new decimal(224, 0, 0, isNegative: false, 3),
            new decimal(208, 0, 0, isNegative: false, 3),
            new decimal(192, 0, 0, isNegative: false, 3),
            new decimal(176, 0, 0, isNegative: false, 3),
            new decimal(160, 0, 0, isNegative: false, 3),
            new decimal(152, 0, 0, isNegative: false, 3),
            new decimal(144, 0, 0, isNegative: false, 3),
            new decimal(136, 0, 0, isNegative: false, 3),
            new decimal(128, 0, 0, isNegative: false, 3),
            new decimal(120, 0, 0, isNegative: false, 3),
            new decimal(112, 0, 0, isNegative: false, 3),
            new decimal(104, 0, 0, isNegative: false, 3),
            new decimal(96, 0, 0, isNegative: false, 3),
            new decimal(88, 0, 0, isNegative: false, 3),
            new decimal(80, 0, 0, isNegative: false, 3),
            new decimal(72, 0, 0, isNegative: false, 3),
            new decimal(64, 0, 0, isNegative: false, 3),
            new decimal(56, 0, 0, isNegative: false, 3),
            new decimal(48, 0, 0, isNegative: false, 3),
            new decimal(40, 0, 0, isNegative: false, 3),
            new decimal(32, 0, 0, isNegative: false, 3),
            new decimal(24, 0, 0, isNegative: false, 3),
            new decimal(16, 0, 0, isNegative: false, 3),
            new decimal(8, 0, 0, isNegative: false, 3),
            new decimal(0, 0, 0, isNegative: false, 3)
        };

        /// <summary>
        /// Yearly cap on fvb for each index j, matching tab1 row by row.
        /// </summary>
        public long[] tab2 = new long[]
        {
            3000L, 3000L, 2880L, 2760L, 2640L, 2520L, 2400L, 2280L, 2160L, 2040L,
            1920L, 1800L, 1680L, 1560L, 1440L, 1320L, 1200L, 1140L, 1080L, 1020L,
            960L, 900L, 840L, 780L, 720L, 660L, 600L, 540L, 480L, 420L,
            360L, 300L, 240L, 180L, 120L, 60L, 0L
        };

        /// <summary>
        /// Yearly supplement fvbz for each index j; mre4 prorates it when lzz is 1.
        /// </summary>
        public long[] tab3 = new long[]
        {
            900L, 900L, 864L, 828L, 792L, 756L, 720L, 684L, 648L, 612L,
            576L, 540L, 504L, 468L, 432L, 396L, 360L, 342L, 324L, 306L,
            288L, 270L, 252L, 234L, 216L, 198L, 180L, 162L, 144L, 126L,
            108L, 90L, 72L, 54L, 36L, 18L, 0L
        };

        /// <summary>
        /// Age relief rates indexed by k from mre4alte, with the same 37 steps as tab1.
        /// </summary>
        public decimal[] tab4 = new decimal[]
        {
            new decimal(400, 0, 0, isNegative: false, 3),
            new decimal(400, 0, 0, isNegative: false, 3),
            new decimal(384, 0, 0, isNegative: false, 3),
            new decimal(368, 0, 0, isNegative: false, 3),
            new decimal(352, 0, 0, isNegative: false, 3),
            new decimal(336, 0, 0, isNegative: false, 3),
            new decimal(320, 0, 0, isNegative: false, 3),
            new decimal(304, 0, 0, isNegative: false, 3),
            new decimal(288, 0, 0, isNegative: false, 3),
            new decimal(272, 0, 0, isNegative: false, 3),
            new decimal(256, 0, 0, isNegative: false, 3),
            new decimal(240, 0, 0, isNegative: false, 3),
            new decimal(224, 0, 0, isNegative: false, 3),
            new decimal(208, 0, 0, isNegative: false, 3),
            new decimal(192, 0, 0, isNegative: false, 3),
            new decimal(176, 0, 0, isNegative: false, 3),
            new decimal(160, 0, 0, isNegative: false, 3),
            new decimal(152, 0, 0, isNegative: false, 3),
            new decimal(144, 0, 0, isNegative: false, 3),
            new decimal(136, 0, 0, isNegative: false, 3),
            new decimal(128, 0, 0, isNegative: false, 3),
            new decimal(120, 0, 0, isNegative: false, 3),
            new decimal(112, 0, 0, isNegative: false, 3),
            new decimal(104, 0, 0, isNegative: false, 3),
            new decimal(96, 0, 0, isNegative: false, 3),
            new decimal(88, 0, 0, isNegative: false, 3),
            new decimal(80, 0, 0, isNegative: false, 3),
            new decimal(72, 0, 0, isNegative: false, 3),
            new decimal(64, 0, 0, isNegative: false, 3),
            new decimal(56, 0, 0, isNegative: false, 3),
            new decimal(48, 0, 0, isNegative: false, 3),
            new decimal(40, 0, 0, isNegative: false, 3),
            new decimal(32, 0, 0, isNegative: false, 3),
            new decimal(24, 0, 0, isNegative: false, 3),
            new decimal(16, 0, 0, isNegative: false, 3),
            new decimal(8, 0, 0, isNegative: false, 3),
            new decimal(0, 0, 0, isNegative: false, 3)
        };

        /// <summary>
        /// Yearly cap on alte for each index k.
        /// </summary>
        public long[] tab5 = new long[]
        {
            1900L, 1900L, 1824L, 1748L, 1672L, 1596L, 1520L, 1444L, 1368L, 1292L,
            1216L, 1140L, 1064L, 988L, 912L, 836L, 760L, 722L, 684L, 646L,
            608L, 570L, 532L, 494L, 456L, 418L, 380L, 342L, 304L, 266L,
            228L, 190L, 152L, 114L, 76L, 38L, 0L
        };
    }
}
