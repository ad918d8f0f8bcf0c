/*
 * Computes an annual income-tax amount from wage inputs given in cents, splits it into per-period
 * and one-off shares, and returns every result as int cents. calc_lohnsteuer_2021 copies its
 * arguments into fields, clears the intermediate fields and calls lst2021. The helpers pass all
 * values through shared instance fields rather than parameters, so each one depends on what
 * earlier calls left behind. The order is fixed: parameters, annualised inputs, deductions, the
 * regular tax with its surcharge, then a pass for sonstb and a pass for vmt and vkapa. Each of the
 * last two recomputes the annual tax on raised income and takes the difference, using the tariff
 * in uptab21 and the year-indexed tables tab1 to tab5.
 */
namespace RenverioPapNeu
{
    public class Pap21
    {
        /// <summary>
        /// Fields from af to zmvb hold the caller's inputs; amount inputs are in cents and are
        /// divided by 100 where they enter the euro-based calculation.
        /// </summary>
        private long af;
        private long ajahr;
        private long alter1;
        private long entsch;
        private decimal f;
        private long jfreib;
        private long jhinzu;
        private long jre4;
        private long jre4ent;
        private long jvbez;
        private long krv;
        private decimal kvz;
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
        private long zmvb;
        /// <summary>
        /// bk through wvfrbm are the results, held as long cents until calc_lohnsteuer_2021 narrows
        /// them to int.
        /// </summary>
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
        /// <summary>
        /// The remaining fields are scratch values shared between the helpers; st, x, jw and
        /// anteil1 act as the argument and return slots of uptab21, mst5_6 and upanteil.
        /// </summary>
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
        private long kennvmt;
        private long kfb;
        private decimal kvsatzag;
        private decimal kvsatzan;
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
        private long solzsbmg;
        private decimal solzszve;
        private long solzvbmg;
        private long st;
        private long st1;
        private long st2;
        private long stovmt;
        /// <summary>
        /// tbsvorv is set in mpara only when krv is below 2, and upevp reads it only in that case.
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
        private decimal zre4vp;
        private decimal ztabfb;
        private decimal zvbez;
        private decimal zvbezj;
        private decimal zve;
        private long zx;
        private long zzx;
        /// <summary>
        /// Each out value is cast from long with (int), so unless the build enables overflow
        /// checking, a value beyond int range would wrap.
        /// </summary>
        public void calc_lohnsteuer_2021(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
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
            // Intermediates are reset so a reused instance starts clean; efa, for instance, is
            // only assigned for stkl 2 in mztabfb, so without this a later call with another stkl
            // would keep the old amount.
            alte = 0;
            bmg = 0;
            fvb = 0;
            fvbso = 0;
            gfb = 0;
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
            x = 0;
            y = 0;
            zre4 = 0;
            zre4j = 0;
            zre4vp = 0;
            ztabfb = 0;
            zvbez = 0;
            zvbezj = 0;
            zve = 0;
            vsp3 = 0;
            efa = 0;
            anp = 0;
            sap = 0;
            fvbz = 0;
            lst2021();
            // Results are read after the whole run; later passes such as msonst change lzz, zmvb
            // and zre4j, but by then the per-period results are already stored in lstlzz, solzlzz
            // and vkvlzz.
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
        /// Runs the passes in the order they depend on: mpara sets rates and limits, and mre4jl
        /// annualises the period inputs. mre4 through mberech then compute the regular annual tax
        /// and its per-period share, msonst handles sonstb, and mvmt handles vmt and vkapa.
        /// </summary>
        private void lst2021()
        {
            mpara();
            mre4jl();
            // vbezbso and kennvmt are cleared before the regular pass so mre4 adds nothing for
            // sterbe and mlstjahr and mre4abz take their ordinary branch; msonst and mvmt set them
            // later.
            vbezbso = 0L;
            kennvmt = 0L;
            mre4();
            mre4abz();
            mberech();
            msonst();
            mvmt();
        }
        private void mpara()
        {
            // krv 0 and 1 pick different bbgrv ceilings; for krv 2 or more these three stay unset,
            // and upevp then skips the vsp1 share that uses them.
            if (krv < 2L)
            {
                if (krv == 0L)
                {
                    bbgrv = 85200L;
                }
                else
                {
                    bbgrv = 80400L;
                }
                rvsatzan = 0.093m;
                tbsvorv = 0.84m;
            }
            bbgkvpv = 58050L;
            // kvz is a percentage, so half of it becomes a fraction added to 0.07. Example: kvz
            // 1.3 gives 1.3 / 2 / 100 = 0.0065, so kvsatzan is 0.0765, equal to kvsatzag.
            kvsatzan = kvz / 2 / 100 + 0.07m;
            kvsatzag = 0.0765m;
            // pvs 1 moves part of the pvsatzag share onto pvsatzan (0.02025 against 0.01025);
            // otherwise both are 0.01525, and pvz 1 adds another 0.0025 to pvsatzan only.
            if (pvs == 1L)
            {
                pvsatzan = 0.02025m;
                pvsatzag = 0.01025m;
            }
            else
            {
                pvsatzan = 0.01525m;
                pvsatzag = 0.01525m;
            }
            if (pvz == 1L)
            {
                pvsatzan += 0.0025m;
            }
            // w1stkl5 to w3stkl5 are the zzx thresholds used by mst5_6. gfb is the zero-tax limit
            // in uptab21, and solzfrei is the jbmg limit in msolz, doubled there when kztab is 2.
            w1stkl5 = 11237L;
            w2stkl5 = 28959L;
            w3stkl5 = 219690L;
            gfb = 9744L;
            solzfrei = 16956L;
        }
        /// <summary>
        /// Converts period amounts in cents to annual euros: lzz 1 uses them as they are, 2
        /// multiplies by 12, 3 by 360/7 and 4 by 360. Example: re4 250000 with lzz 2 gives 250000 *
        /// 12 / 100 = 30000. Any other lzz leaves the four targets at the zero set by
        /// calc_lohnsteuer_2021.
        /// </summary>
        private void mre4jl()
        {
            switch (lzz)
            {
                case 1:
                    zre4j = re4 / 100m;
                    zvbezj = vbez / 100m;
                    jlfreib = lzzfreib / 100m;
                    jlhinzu = lzzhinzu / 100m;
                    break;
                case 2:
                    zre4j = re4 * 12 / 100m;
                    zvbezj = vbez * 12 / 100m;
                    jlfreib = lzzfreib * 12 / 100m;
                    jlhinzu = lzzhinzu * 12 / 100m;
                    break;
                case 3:
                    // re4 * 360 is long multiplication, and dividing by 7m switches to decimal;
                    // re4 700 gives 252000 / 7 = 36000, then 360.
                    zre4j = re4 * 360 / 7m / 100m;
                    zvbezj = vbez * 360 / 7m / 100m;
                    jlfreib = lzzfreib * 360 / 7m / 100m;
                    jlhinzu = lzzhinzu * 360 / 7m / 100m;
                    break;
                case 4:
                    zre4j = re4 * 360 / 100m;
                    zvbezj = vbez * 360 / 100m;
                    jlfreib = lzzfreib * 360 / 100m;
                    jlhinzu = lzzhinzu * 360 / 100m;
                    break;
            }
            // With af 0, f is forced to 1, so the later multiplications by f leave lstjahr, sts
            // and stv unchanged; otherwise the caller's f applies.
            if (af == 0L)
            {
                f = 1;
            }
        }
        /// <summary>
        /// Computes the allowance fvb and the extra amount fvbz for vbez income, plus fvbso and
        /// fvbzso, which also include vbezbso. Each is capped by tab2, tab3 and the income itself,
        /// and mre4alte follows on both paths.
        /// </summary>
        private void mre4()
        {
            // zvbezj of 0 means no vbez income in the year, so all four amounts are zero and j is
            // not needed.
            if (zvbezj == 0)
            {
                fvbz = 0L;
                fvb = 0;
                fvbzso = 0L;
                fvbso = 0;
            }
            else
            {
                // vjahr picks the table row: years before 2006 use 1, years from 2040 use 36, and
                // in between j = vjahr - 2004. So 2021 gives 17, where tab1 is 0.152, tab2 is 1140
                // and tab3 is 342; index 0 is never reached.
                if (vjahr < 2006L)
                {
                    j = 1L;
                }
                else if (vjahr < 2040L)
                {
                    j = vjahr - 2004;
                }
                else
                {
                    j = 36L;
                }
                // For lzz 1, zmvb is taken as a count of months, so vbezb and hfvb cover only
                // those months; other lzz values use twelve. Example with j 17 and zmvb 5: hfvb =
                // 1140 / 12 * 5 = 475.
                if (lzz == 1L)
                {
                    vbezb = (vbezm * zmvb) + vbezs;
                    hfvb = tab2[j] / 12 * zmvb;
                    // tab3[j] / 12 is decimal division before the multiplication. 342/12 = 28.5, so 5
                    // months give 142.5, which the Ceiling rounds up to 143.
                    fvbz = (long)System.Math.Ceiling((decimal)tab3[j] / 12 * zmvb);
                }
                else
                {
                    vbezb = (vbezm * 12) + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // vbezb is in cents while tab1 is a fraction, so multiplying by 100 and dividing by
                // 10000 yields euros. Example: vbez 100000 cents with tab1 0.4 gives 40000000
                // after scaling, which is 4000 euros.
                fvb = System.Math.Ceiling(System.Math.Floor(vbezb * tab1[j] * 100)) / 10000;
                // fvb is cut first to hfvb and then to zvbezj, so it never exceeds the year's vbez
                // income.
                if (fvb > hfvb)
                {
                    fvb = hfvb;
                }
                if (fvb > zvbezj)
                {
                    fvb = zvbezj;
                }
                // fvbso adds the share of vbezbso at the same rate and is capped by the full-year
                // tab2 value, not by hfvb.
                fvbso = fvb + (System.Math.Ceiling(System.Math.Floor(vbezbso * tab1[j] * 100)) / 10000);
                if (fvbso > tab2[j])
                {
                    fvbso = tab2[j];
                }
                // hfvbzso is what remains of the combined vbez amount after fvbso, and it caps
                // fvbzso together with tab3[j].
                hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                fvbzso = (long)System.Math.Ceiling((decimal)(fvbz + (vbezbso / 100)));
                if (fvbzso > hfvbzso)
                {
                    fvbzso = (long)System.Math.Ceiling(hfvbzso);
                }
                if (fvbzso > tab3[j])
                {
                    fvbzso = tab3[j];
                }
                // fvbz may not exceed what remains of vbezb after fvb; Ceiling rounds a fractional
                // remainder up, so 120.40 becomes 121.
                hfvbz = vbezb / 100 - fvb;
                if (fvbz > hfvbz)
                {
                    fvbz = (long)System.Math.Ceiling(hfvbz);
                }
            }
            mre4alte();
        }
        /// <summary>
        /// Computes alte from the non-vbez part of zre4j using tab4 and caps it at tab5, choosing k
        /// from ajahr the same way j is chosen from vjahr. Example: ajahr 2021 gives k 17, so bmg
        /// 20000 gives 20000 * 0.152 = 3040, capped to tab5[17] = 722.
        /// </summary>
        private void mre4alte()
        {
            if (alter1 == 0L)
            {
                alte = 0;
                return;
            }
            if (ajahr < 2006L)
            {
                k = 1L;
            }
            else if (ajahr < 2040L)
            {
                k = ajahr - 2004;
            }
            else
            {
                k = 36L;
            }
            // zvbezj is subtracted because vbez income gets its own allowance in mre4.
            bmg = zre4j - zvbezj;
            alte = System.Math.Ceiling((bmg * tab4[k]));
            hbalte = tab5[k];
            if (alte > hbalte)
            {
                alte = hbalte;
            }
        }
        /// <summary>
        /// zre4 is zre4j less fvb, alte and jlfreib, plus jlhinzu, floored at zero. zre4vp keeps
        /// the gross zre4j as the base for upevp and mvsp, and it is reduced by entsch only when
        /// kennvmt is 2.
        /// </summary>
        private void mre4abz()
        {
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < 0)
            {
                zre4 = 0;
            }
            zre4vp = zre4j;
            if (kennvmt == 2L)
            {
                zre4vp -= (entsch / 100);
            }
            // zvbez is the vbez income after fvb, floored at zero, and feeds mztabfb.
            zvbez = zvbezj - fvb;
            if (zvbez < 0)
            {
                zvbez = 0;
            }
        }
        /// <summary>
        /// Builds the regular annual tax: mztabfb sets ztabfb, mlstjahr computes st, lstjahr
        /// applies f, and uplstlzz and upvkvlzz convert the results to the lzz period. When zkf is
        /// above zero, the tax is recomputed with kfb added only to get jbmg for msolz; lstjahr and
        /// lstlzz keep the value without it.
        /// </summary>
        private void mberech()
        {
            mztabfb();
            // vfrb is taken after mztabfb because anp and a possibly reduced fvbz are final only
            // then.
            vfrb = (long)((anp + fvb + fvbz) * 100);
            mlstjahr();
            // wvfrb is zve above gfb in cents, and zero when zve is below gfb.
            wvfrb = (long)((zve - gfb) * 100);
            if (wvfrb < 0L)
            {
                wvfrb = 0L;
            }
            lstjahr = (long)(st * f);
            uplstlzz();
            upvkvlzz();
            if (zkf > 0)
            {
                ztabfb += kfb;
                // mre4abz runs again before mlstjahr because upevp and mvsp cap zre4vp in place;
                // recomputing restores it from zre4j.
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else
            {
                jbmg = lstjahr;
            }
            msolz();
        }
        /// <summary>
        /// Sums the fixed deductions into ztabfb and sets kztab and kfb from stkl.
        /// </summary>
        private void mztabfb()
        {
            anp = 0L;
            // fvbz is limited to the remaining zvbez; the single & evaluates both comparisons.
            if (zvbez >= 0 & zvbez < fvbz)
            {
                fvbz = (long)System.Math.Floor(zvbez);
            }
            // For stkl below 6, anp starts with the part of zvbez above fvbz, rounded up and
            // capped at 102. stkl 6 and above get no anp here and lose fvbz and fvbzso.
            if (stkl < 6L)
            {
                if (zvbez > 0)
                {
                    if (zvbez - fvbz < 102)
                    {
                        anp = (long)System.Math.Ceiling((zvbez - fvbz));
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
            // Wage income above zvbez adds up to 1000 more to anp. Example: stkl 1 with zre4 30000
            // and zvbez 0 gives anp 1000; with zre4 600 instead, anp becomes 600.
            if (stkl < 6L & zre4 > zvbez)
            {
                if (zre4 - zvbez < 1000)
                {
                    anp = (long)System.Math.Ceiling(anp + zre4 - zvbez);
                }
                else
                {
                    anp += 1000L;
                }
            }
            // kztab is 2 only for stkl 3, which makes upmlst halve x and uptab21 double st.
            kztab = 1L;
            switch (stkl)
            {
                case 1:
                    sap = 36L;
                    // zkf may hold halves, so it is scaled by 10 and truncated to long, then
                    // multiplied and divided by 10 in long arithmetic. Example: zkf 1.5 gives 15 *
                    // 8388 / 10 = 12582, while stkl 4 uses 4194 and gives 6291.
                    kfb = decimal.ToInt64(10 * zkf) * 8388L / 10L;
                    break;
                case 2:
                    efa = 1908L;
                    sap = 36L;
                    kfb = decimal.ToInt64(10 * zkf) * 8388L / 10L;
                    break;
                case 3:
                    kztab = 2L;
                    sap = 36L;
                    kfb = decimal.ToInt64(10 * zkf) * 8388L / 10L;
                    break;
                case 4:
                    sap = 36L;
                    kfb = decimal.ToInt64(10 * zkf) * 4194L / 10L;
                    break;
                case 5:
                    sap = 36L;
                    kfb = 0L;
                    break;
                default:
                    kfb = 0L;
                    break;
            }
            // efa is nonzero only for stkl 2, and sap is set only for stkl 1 to 5; kfb stays out
            // of ztabfb until mberech adds it.
            ztabfb = efa + anp + sap + fvbz;
        }
        /// <summary>
        /// Computes zve and calls upmlst to set st. With kennvmt 1, vmt and vkapa are taxed at one
        /// fifth: the tax on zve plus a fifth of them, minus the tax without them, is multiplied by
        /// 5 and added back.
        /// </summary>
        private void mlstjahr()
        {
            upevp();
            if (kennvmt != 1L)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
            else
            {
                zve = zre4 - ztabfb - vsp - (vmt / 100) - (vkapa / 100);
                if (zve < 0)
                {
                    // If removing vmt and vkapa makes zve negative, the amount before removing
                    // them is divided by 5 and taxed, and st is multiplied by 5. Example: zve
                    // -10000 after removing 30000 gives (-10000 + 30000) / 5 = 4000 as the taxed
                    // amount.
                    zve = ((zve + (vmt / 100) + (vkapa / 100)) / 5);
                    upmlst();
                    st *= 5L;
                }
                else
                {
                    upmlst();
                    stovmt = st;
                    // (vmt + vkapa) / 500 divides cents by 500 in long arithmetic, which is a
                    // fifth of the euro amount; 3000000 cents add 6000.
                    zve += ((vmt + vkapa) / 500);
                    upmlst();
                    // Example: stovmt 5000 and st 6200 give (6200 - 5000) * 5 + 5000 = 11000.
                    st = ((st - stovmt) * 5L) + stovmt;
                }
            }
        }
        /// <summary>
        /// Converts the annual vkv from upvkv into the lzz period through jw and upanteil.
        /// </summary>
        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }
        /// <summary>
        /// When pkv is above zero, vkv is the larger of vsp2 and vsp3 in cents, and otherwise zero;
        /// it relies on upevp having set both in the preceding mlstjahr.
        /// </summary>
        private void upvkv()
        {
            if (pkv > 0L)
            {
                if (vsp2 > vsp3)
                {
                    vkv = (long)(vsp2 * 100);
                }
                else
                {
                    vkv = (long)(vsp3 * 100);
                }
            }
            else
            {
                vkv = 0L;
            }
        }
        private void uplstlzz()
        {
            // lstjahr is in euros, so it is scaled to cents before upanteil splits it.
            jw = lstjahr * 100L;
            upanteil();
            lstlzz = anteil1;
        }
        /// <summary>
        /// x is zero when zve is below 1; otherwise it is floored after dividing by kztab. stkl
        /// below 5 then uses uptab21, and stkl 5 or more uses mst5_6.
        /// </summary>
        private void upmlst()
        {
            if (zve < 1)
            {
                zve = 0;
                x = 0;
            }
            else
            {
                x = System.Math.Floor(zve / kztab);
            }
            if (stkl < 5L)
            {
                uptab21();
            }
            else
            {
                mst5_6();
            }
        }
        /// <summary>
        /// vsp ends as the larger of vspn, from vsp1 plus vsp2, and the mvsp result, from vsp3 plus
        /// vsp1. vsp2 is 12 percent of zre4vp, capped at vhb: 3000 for stkl 3 and 1900 otherwise.
        /// </summary>
        private void upevp()
        {
            if (krv > 1L)
            {
                vsp1 = 0;
            }
            else
            {
                // The cap changes zre4vp in place and mvsp caps it further at bbgkvpv, so vsp2
                // sees only this first cap. Example: zre4vp 40000 with krv 0 gives vsp1 = 0.84 *
                // 40000 * 0.093 = 3124.8, and vsp2 = 4800 is capped to 1900.
                if (zre4vp > bbgrv)
                {
                    zre4vp = bbgrv;
                }
                vsp1 = tbsvorv * zre4vp;
                vsp1 *= rvsatzan;
            }
            vsp2 = 0.12m * zre4vp;
            if (stkl == 3L)
            {
                vhb = 3000m;
            }
            else
            {
                vhb = 1900m;
            }
            if (vsp2 > vhb)
            {
                vsp2 = vhb;
            }
            // Ceiling makes vspn whole euros; with the numbers above, 3124.8 + 1900 gives 5025.
            vspn = System.Math.Ceiling((vsp1 + vsp2));
            mvsp();
            if (vspn > vsp)
            {
                vsp = vspn;
            }
        }
        /// <summary>
        /// With pkv above zero, vsp3 is pkpv scaled by 12 and from cents to euros, less the
        /// kvsatzag and pvsatzag share of zre4vp when pkv is 2; stkl 6 gets none. Otherwise vsp3 is
        /// zre4vp at kvsatzan plus pvsatzan, so 40000 at 0.0765 + 0.01525 gives 3670.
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
                    vsp3 = 0;
                }
                else
                {
                    vsp3 = (pkpv * 12L / 100);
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
            vsp = System.Math.Ceiling((vsp3 + vsp1));
        }
        /// <summary>
        /// For stkl 5 and above, up5_6 taxes zx, and the part of zzx above w2stkl5 adds 0.42 while
        /// the part above w3stkl5 adds 0.45. Below w2stkl5 the result is the smaller of up5_6 on
        /// zzx and up5_6 on w1stkl5 plus 42 percent of the excess.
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
                    // 0.42 is a double literal, so this adds 190731 * 0.42 for the whole span
                    // between the thresholds in double arithmetic, and the cast truncates.
                    st = (long)(st + ((w3stkl5 - w2stkl5) * 0.42));
                    st = (long)System.Math.Floor((st + ((zzx - w3stkl5) * 0.45)));
                }
                else
                {
                    st = (long)System.Math.Floor((st + ((zzx - w2stkl5) * 0.42)));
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
                    hoch = (long)System.Math.Floor((st + ((zzx - w1stkl5) * 0.42)));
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
        /// Taxes 1.25 and 0.75 times zx with uptab21 and takes twice the difference, but at least
        /// 14 percent of zx. Example: zx 10000 gives st1 461 for 12500 and st2 0 for 7500, so diff
        /// is 922, and floor(10000 * 0.14) = 1400 wins.
        /// </summary>
        private void up5_6()
        {
            x = zx * 1.25m;
            uptab21();
            st1 = st;
            x = zx * 0.75m;
            uptab21();
            st2 = st;
            diff = (st1 - st2) * 2L;
            mist = (long)System.Math.Floor((zx * 0.14));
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
        /// Once jbmg exceeds solzfrei, solzj is 5.5 percent of jbmg but at most 11.9 percent of the
        /// excess. Example with kztab 1: jbmg 20000 gives solzj 1100 and solzmin (20000 - 16956) *
        /// 0.119 = 362.236, so 362.236 is kept and jw becomes 36223 cents.
        /// </summary>
        private void msolz()
        {
            // solzfrei is doubled in place for kztab 2; mpara resets it on each call, and msolzsts
            // and mvmt later compare against this scaled value.
            solzfrei *= kztab;
            if (jbmg > solzfrei)
            {
                solzj = (decimal)System.Math.Floor((jbmg * 5.5)) / 100;
                solzmin = (decimal)((jbmg - solzfrei) * 0.119m);
                if (solzmin < solzj)
                {
                    solzj = solzmin;
                }
                jw = (long)(solzj * 100);
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0L;
            }
            // With r above zero, bk is jbmg in cents split over the period; otherwise it is zero.
            if (r > 0L)
            {
                jw = jbmg * 100L;
                upanteil();
                bk = anteil1;
            }
            else
            {
                bk = 0L;
            }
        }
        /// <summary>
        /// Splits the annual cents in jw into the lzz period: lzz 3 takes 7/360 of the year and lzz
        /// 4 takes 1/360, and other values leave anteil1 unchanged. Example for lzz 2: jw 100000
        /// gives 10000000 / 12 = 833333 in long arithmetic, then 8333.33, floored to 8333 cents.
        /// </summary>
        private void upanteil()
        {
            switch (lzz)
            {
                case 1:
                    anteil1 = jw;
                    break;
                case 2:
                    anteil1 = (long)System.Math.Floor((System.Math.Round((decimal)(jw * 100L / 12L)) / 100m));
                    break;
                case 3:
                    anteil1 = (long)System.Math.Floor((System.Math.Round((decimal)(jw * 7L * 100L / 360L)) / 100m));
                    break;
                case 4:
                    anteil1 = (long)System.Math.Floor((System.Math.Round((decimal)(jw * 100L / 360L)) / 100m));
                    break;
            }
        }
        /// <summary>
        /// With sonstb 0, all sonstb results are zeroed and the method returns. Otherwise mosonst
        /// computes the tax without sonstb into lstoso, and the tax is computed again with sonstb
        /// and vbs added; sts is the difference times f, never below zero.
        /// </summary>
        private void msonst()
        {
            // Setting lzz to 1 makes later mre4 calls here and in mvmt use zmvb as months, and a
            // zmvb of 0 then means twelve.
            lzz = 1L;
            if (zmvb == 0L)
            {
                zmvb = 12L;
            }
            if (sonstb == 0L)
            {
                vkvsonst = 0L;
                lstso = 0L;
                sts = 0L;
                solzs = 0L;
                bks = 0L;
                vfrbs1 = 0L; vfrbs2 = 0L; wvfrbo = 0L; wvfrbm = 0L;
                return;
            }
            mosonst();
            // upvkv runs twice, once on the mosonst figures and again after mlstjahr with sonstb,
            // so vkvsonst ends as the increase in vkv.
            upvkv();
            vkvsonst = vkv;
            zre4j = (jre4 + sonstb) / 100;
            zvbezj = (jvbez + vbs) / 100;
            // sterbe becomes vbezbso, so mre4 includes it in fvbso and fvbzso.
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();
            wvfrbm = (long)((zve - gfb) * 100);
            if (wvfrbm < 0L)
            {
                wvfrbm = 0L;
            }
            upvkv();
            vkvsonst = vkv - vkvsonst;
            lstso = st * 100L;
            // Example: lstso 500000 and lstoso 420000 with f 1 give sts 80000.
            sts = (long)((lstso - lstoso) * f);
            if (sts < 0L)
            {
                sts = 0L;
            }
            msolzsts();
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
        /// Recomputes the tax on zve less kfb to get solzsbmg; when that exceeds solzfrei, solzs is
        /// 5.5 percent of sts itself, so sts 80000 gives 4400.
        /// </summary>
        private void msolzsts()
        {
            if (zkf > 0)
            {
                solzszve = zve - kfb;
            }
            else
            {
                solzszve = zve;
            }
            if (solzszve < 1)
            {
                solzszve = 0;
                x = 0;
            }
            else
            {
                x = (long)System.Math.Floor((solzszve / kztab));
            }
            if (stkl < 5L)
            {
                uptab21();
            }
            else
            {
                mst5_6();
            }
            solzsbmg = (long)(st * f);
            if (solzsbmg > solzfrei)
            {
                solzs = (long)System.Math.Floor((decimal)(sts * 5.5)) / 100;
            }
            else
            {
                solzs = 0L;
            }
        }
        /// <summary>
        /// lst1 is the tax without vmt and vkapa, taken from lstso or recomputed by mosonst when
        /// lstso is zero. lst3 adds them at full value and lst2 uses the fifth rule in mlstjahr.
        /// stv is the smaller increase over lst1, floored at zero and scaled by f.
        /// </summary>
        private void mvmt()
        {
            // Negative vkapa counts as zero before the sum test.
            if (vkapa < 0L)
            {
                vkapa = 0L;
            }
            if (vmt + vkapa > 0L)
            {
                if (lstso == 0L)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                {
                    lst1 = lstso;
                }
                // vkapa enters vbezbso and zvbezj as well as zre4j, so mre4 treats it like vbez
                // income when computing fvbso and fvbzso.
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                kennvmt = 2L;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100L;
                // mre4abz is repeated to restore zre4vp, which the previous mlstjahr capped in
                // place, before jre4ent and sonstent are taken off for the kennvmt 1 pass.
                mre4abz();
                zre4vp = zre4vp - (jre4ent / 100) - (sonstent / 100);
                kennvmt = 1L;
                mlstjahr();
                lst2 = st * 100L;
                stv = lst2 - lst1;
                lst3 -= lst1;
                // Example: lst1 400000, lst2 460000 and lst3 520000 give stv 60000, because the
                // fifth-rule increase is smaller than the full increase of 120000.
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
                    stv = (long)System.Math.Floor((stv * f));
                }
                // solzvbmg adds the euro value of stv to jbmg; once it exceeds solzfrei, solzv is
                // 5.5 percent of stv.
                solzvbmg = stv / 100 + jbmg;
                if (solzvbmg > solzfrei)
                {
                    solzv = (long)System.Math.Floor((decimal)(stv * 5.5)) / 100;
                }
                else
                {
                    solzv = 0L;
                }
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
        /// Recomputes the annual tax from jre4, jvbez, jfreib and jhinzu without sonstb and stores
        /// vfrbs1, wvfrbo and lstoso in cents. It reruns mre4, mre4abz and mztabfb because earlier
        /// passes changed the shared fields.
        /// </summary>
        private void mosonst()
        {
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;
            mre4();
            mre4abz();
            // jre4ent is taken from zre4vp only, so it lowers the base for vsp but not zre4.
            zre4vp -= (jre4ent / 100);
            mztabfb();
            vfrbs1 = (long)((anp + fvb + fvbz) * 100);
            mlstjahr();
            wvfrbo = (long)((zve - gfb) * 100);
            if (wvfrbo < 0L)
            {
                wvfrbo = 0L;
            }
            lstoso = st * 100L;
        }
        /// <summary>
        /// Reruns mre4 and switches to fvbso and fvbzso, which include vbezbso, before mre4abz and
        /// mztabfb. vfrbs2 is the growth of the allowance sum over vfrbs1.
        /// </summary>
        private void mre4sonst()
        {
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - (jre4ent / 100) - (sonstent / 100);
            fvbz = fvbzso;
            mztabfb();
            vfrbs2 = (long)((anp + fvb + fvbz) * 100 - vfrbs1);
        }
        //Datensatz Tarif ESt 2021
		private void uptab21()
        {
            if (x < (gfb + 1))
            {
                st = 0L;
            }
            else
            {
                if (x < 14754)
                {
                    y = (x - gfb) / 10000m;
                    rw = y * 995.21m;
                    rw = System.Math.Floor((rw * 1000)) / 1000;
                    rw += 1400m;
                    st = (long)System.Math.Floor((rw * y));
                }
                else
                {
                    if (x < 57919)
                    {
                        // Example: x 24753 gives y 1, rw 208.85 + 2397 = 2605.85, and st =
                        // floor(2605.85 + 950.96) = 3556.
                        y = (x - 14753) / 10000m;
                        rw = y * 208.85m;
                        rw = System.Math.Floor((rw * 1000)) / 1000;
                        rw += 2397m;
                        rw *= y;
                        st = (long)System.Math.Floor((rw + 950.96m));
                    }
                    else
                    {
                        if (x < 274613)
                        {
                            // Example: x 60000 gives 25200 - 9136.63 = 16063.37, floored to 16063.
                            st = (long)System.Math.Floor((x * 0.42m) - 9136.63m);
                        }
                        else
                        {
                            st = (long)System.Math.Floor((x * 0.45m) - 17374.99m);
                        }
                    }
                }
            }
            st *= kztab;
        }
		/// <summary>
		/// tab1 to tab5 have 37 entries each, indexed by j or k from 1 to 36, so entry 0 is unused.
		/// tab1 and tab4 are rates, and tab2, tab3 and tab5 are euro caps.
		/// </summary>
		public decimal[] tab1 = new decimal[] { 0.400m, 0.400m, 0.384m, 0.368m, 0.352m, 0.336m, 0.320m, 0.304m, 0.288m, 0.272m, 0.256m, 0.240m, 0.224m, 0.208m, 0.192m, 0.176m, 0.160m, 0.152m, 0.144m, 0.136m, 0.128m, 0.120m, 0.112m, 0.104m, 0.096m, 0.088m, 0.080m, 0.072m, 0.064m, 0.056m, 0.048m, 0.040m, 0.032m, 0.024m, 0.016m, 0.008m, 0m };
        public long[] tab2 = new long[] { 3000L, 3000L, 2880L, 2760L, 2640L, 2520L, 2400L, 2280L, 2160L, 2040L, 1920L, 1800L, 1680L, 1560L, 1440L, 1320L, 1200L, 1140L, 1080L, 1020L, 960L, 900L, 840L, 780L, 720L, 660L, 600L, 540L, 480L, 420L, 360L, 300L, 240L, 180L, 120L, 60L, 0L };
        public long[] tab3 = new long[] { 900L, 900L, 864L, 828L, 792L, 756L, 720L, 684L, 648L, 612L, 576L, 540L, 504L, 468L, 432L, 396L, 360L, 342L, 324L, 306L, 288L, 270L, 252L, 234L, 216L, 198L, 180L, 162L, 144L, 126L, 108L, 90L, 72L, 54L, 36L, 18L, 0L };
        public decimal[] tab4 = new decimal[] { 0.400m, 0.400m, 0.384m, 0.368m, 0.352m, 0.336m, 0.320m, 0.304m, 0.288m, 0.272m, 0.256m, 0.240m, 0.224m, 0.208m, 0.192m, 0.176m, 0.160m, 0.152m, 0.144m, 0.136m, 0.128m, 0.120m, 0.112m, 0.104m, 0.096m, 0.088m, 0.080m, 0.072m, 0.064m, 0.056m, 0.048m, 0.040m, 0.032m, 0.024m, 0.016m, 0.008m, 0m };
        public long[] tab5 = new long[] { 1900L, 1900L, 1824L, 1748L, 1672L, 1596L, 1520L, 1444L, 1368L, 1292L, 1216L, 1140L, 1064L, 988L, 912L, 836L, 760L, 722L, 684L, 646L, 608L, 570L, 532L, 494L, 456L, 418L, 380L, 342L, 304L, 266L, 228L, 190L, 152L, 114L, 76L, 38L, 0L };
    }
}
