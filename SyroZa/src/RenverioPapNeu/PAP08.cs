/*
 * Computes a yearly amount from wage inputs through a tiered schedule, then splits it and derived
 * percentage amounts into period shares, all inside one object whose fields carry every
 * intermediate. calc_lohnsteuer08_csharp copies its arguments into fields, clears working state,
 * then runs mre4lzz, mre4, mztabfb and mlstjahr in that order, each reading fields the one before
 * wrote. mre4lzz derives two capped deductions, mre4 scales the period amount to a year, mztabfb
 * sets the factor kztab and the flat deduction ztabfb, and mlstjahr subtracts these and the upevp
 * result before applying uptab07 or the mst5_6 variant. upanteil, fed through the shared jw field
 * and the lzz code, turns yearly figures into period shares. msolz and msonst derive further
 * amounts, and the results go to ref parameters before the input fields are zeroed; because all
 * steps share fields, one instance cannot serve two calls at once.
 */
namespace RenverioPapNeu
{
    public class Pap08
    {
        private uint alter1;

        private uint vjahr;

        private uint ajahr;

        private long hinzur;

        private Fixed jvbez_2 = (Fixed)0L;

        private uint krv;

        /// <summary>
        /// Period code read by mre4 and upanteil: 1 leaves amounts as they are, 2 scales by 12, 3
        /// by 360/7 and any other value by 360; msonst and mvmt force it to 1.
        /// </summary>
        private int lzz;

        private uint m_tab_z;

        private int r;

        private long re4;

        private int stkl;

        private long vbez;

        private long vbezm;

        private long vbezs;

        private long wfundf;

        /// <summary>
        /// Starts as the _zkf argument times ten, truncated (1.5 becomes 15); mztabfb then rescales
        /// it by kf into the kfb amount, and calc_lohnsteuer08_csharp tests it for a positive value
        /// afterwards.
        /// </summary>
        private Fixed zkf_1;

        private long zmvb;

        private long kf;

        private long bk;

        private long lstlzz;

        private long lzalog;

        private long lzalug;

        private long solzlzz;

        private uint tab_z;

        private long jbmg;

        private long alte;

        /// <summary>
        /// anteil1 and anteil2 are the rounded-down and rounded-up period shares that upanteil
        /// writes.
        /// </summary>
        private long anteil1;

        private long anteil2;

        private long anp;

        private long bmg;

        private long diff;

        private long efa;

        private long fvb;

        private long fvbz;

        private long hfb;

        /// <summary>
        /// Shared input of upanteil: callers store a yearly figure here and read the period share
        /// from anteil1 or anteil2.
        /// </summary>
        private long jw;

        private long kennz;

        private long kfb;

        private long kiabz;

        /// <summary>
        /// mztabfb sets it to 2 for stkl 3 and 1 otherwise; mlstjahr divides the taxable amount by
        /// it and uptab07 multiplies the result back. clear_static_variables sets it to 0, and zve
        /// / kztab is long division, so mztabfb must run before mlstjahr.
        /// </summary>
        private int kztab;

        private long lstjahr;

        private long lst_d3;

        private long lst_son;

        private long lst_zwi;

        private long mist;

        private long rb;

        private long re4lzz;

        private long re4lzzv;

        private double rw;

        private long re4o;

        private long re4u;

        private long rund;

        private long sap;

        private long solzfrei;

        private Fixed solzj_2;

        private Fixed solzmin_2;

        /// <summary>
        /// Result of uptab07, mst5_6, up5_6 and mlstjahr; each overwrites it, so callers copy it
        /// out right away.
        /// </summary>
        private long st;

        private long st1;

        private long st2;

        private long vbezb;

        private Fixed vhb_2;

        private Fixed vsp_2;

        private Fixed vspn_2;

        private Fixed vsp1_2;

        private Fixed vsp2_2;

        private long vspkurz;

        private long vspmax1;

        private Fixed vspmax2_2;

        private Fixed vspo_2;

        private Fixed vsprest_2;

        private Fixed vspvor_2;

        /// <summary>
        /// Input of uptab07: the yearly amount times 100.
        /// </summary>
        private Fixed x_2;

        private Fixed y_6;

        private Fixed zre4_2;

        private Fixed zre4vp_2;

        private Fixed zre4vp1_2;

        private long ztabfb;

        private long zve;

        private long zx;

        private long zzx;

        private long hoch;

        private long vergl;

        private long sonstb_2;

        private Fixed sts_2;

        private Fixed solzs_2;

        private Fixed bks_2;

        private Fixed jfreib_2;

        private Fixed jhinzu_2;

        private long jre4_2;

        private Fixed lst1_2;

        private Fixed lst2_2;

        private Fixed lst3_2;

        private Fixed vbs_2;

        private Fixed vmt_2;

        private Fixed stv_2;

        private Fixed solzv_2;

        private Fixed bkv_2;

        private static readonly long[] k_ogr = new long[5] { -1L, 1892L, 1892L, 3784L, 1892L };

        /// <summary>
        /// The int arguments are widened into long fields, and the long results are narrowed back
        /// into the ref outputs with (int) casts.
        /// </summary>
        public void calc_lohnsteuer08_csharp(uint _alter1, uint _vjahr, uint _ajahr, int _hinzur, uint _krv, int _lzz, uint _m_tab_z, int _r, int _re4, int _stkl, int _vbez, int _vbezm, int _vbezs, int _wfundf, double _zkf, int _zmvb, int _kf, int _soza_lst, ref int _bk, ref int _lstlzz, ref int _lzalog, ref int _lzalug, ref int _solzlzz, int _jre4, int _sonstb_2, ref int _bksons, ref int _lstsons, ref int _solzsons, ref int _alte, ref int _fvb, ref int _fvbz, int jahr_nr)
        {
            // An _re4 above 300000000 returns at once, leaving every ref argument as the caller
            // passed it.
            if (_re4 > 300000000)
            {
                return;
            }
            papo("*** PAP - Start ***");
            alter1 = _alter1;
            vjahr = _vjahr;
            ajahr = _ajahr;
            krv = _krv;
            lzz = _lzz;
            m_tab_z = _m_tab_z;
            r = _r;
            re4 = _re4;
            jre4_2 = _jre4;
            stkl = _stkl;
            vbez = _vbez;
            vbezm = _vbezm;
            vbezs = _vbezs;
            wfundf = _wfundf;
            hinzur = _hinzur;
            sonstb_2 = _sonstb_2;
            // Truncates to tenths: a _zkf of 1.5 gives 15 and 2.25 gives 22.
            zkf_1 = (Fixed)(long)(int)(_zkf * 10.0);
            kf = _kf;
            zmvb = _zmvb;
            // Runs after the inputs are copied because it zeroes only working fields; it also sets
            // kztab to 0, which mztabfb must replace before mlstjahr divides by it.
            clear_static_variables();
            // mre4lzz produces fvb and alte, which the next two lines subtract, and mre4 then
            // reads re4lzz and re4lzzv.
            mre4lzz();
            re4lzz = re4 - fvb - alte - wfundf + (long)hinzur;
            // re4lzzv leaves out wfundf and hinzur; mre4 scales it into zre4vp_2, the base for the
            // upevp deduction.
            re4lzzv = re4 - fvb - alte;
            mre4();
            mztabfb();
            mlstjahr();
            lstjahr = st;
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
            // A positive zkf_1 reruns the schedule with kfb added to ztabfb, and that result
            // becomes jbmg, the base for msolz; for stkl 5 and above kfb is 0, so the rerun
            // repeats lstjahr.
            if (zkf_1 > 0)
            {
                ztabfb += kfb;
                mlstjahr();
                jbmg = st;
            }
            else
            {
                jbmg = lstjahr;
            }
            msolz();
            // Copied before msonst, which can rerun mre4lzz in yearly mode and overwrite alte, fvb
            // and fvbz.
            _alte = (int)alte;
            _fvb = (int)fvb;
            _fvbz = (int)fvbz;
            msonst();
            mvmt();
            _bk = (int)bk;
            _lstlzz = (int)lstlzz;
            _lzalog = (int)lzalog;
            _lzalug = (int)lzalug;
            _solzlzz = (int)solzlzz;
            // Tests the argument rather than the field because msonst may have set lzz to 1; the
            // monthly case turns the yearly fvbz into a twelfth by integer division.
            if (_lzz == 2)
            {
                _fvbz /= 12;
            }
            // These three msonst results are 0 when _sonstb_2 is not positive.
            _lstsons = (int)sts_2.getInt64();
            _solzsons = (int)solzs_2.getInt64();
            _bksons = (int)bks_2.getInt64();
            clear_input_variables();
            papo("*** PAP - Ende ***");
        }

        /// <summary>
        /// Empty body, so the labels passed here and the values passed to papolong have no effect.
        /// </summary>
        private void papo(string s)
        {
        }

        private void papolong(long xyz)
        {
        }

        /// <summary>
        /// Subtracts ztabfb times 100 and, for stkl below 5, the upevp result vsp_2 from zre4_2,
        /// and divides by 100 to get zve. Example: zre4_2 3,000,000, ztabfb 1,000 and vsp_2 400,000
        /// give (3,000,000 − 100,000 − 400,000) / 100 = 25,000.
        /// </summary>
        private void mlstjahr()
        {
            if (stkl < 5)
            {
                upevp();
            }
            else
            {
                vsp_2 = (Fixed)0L;
            }
            zve = (long)((zre4_2 - (Fixed)ztabfb * 100 - vsp_2) / 100);
            // A zero or negative remainder gives zve 0 and x_2 0, which uptab07 maps to st 0.
            if (zve < 1)
            {
                x_2 = (Fixed)0L;
                zve = 0L;
            }
            else
            {
                // zve / kztab is long division, so with kztab 2 an odd zve loses one unit before
                // uptab07 doubles the result.
                x_2 = (Fixed)(zve / kztab) * 100;
            }
            if (stkl < 5)
            {
                uptab07();
                return;
            }
            // stkl 7 yields 0; every other stkl of 5 or more takes the mst5_6 path.
            if (stkl == 7)
            {
                st = 0L;
                return;
            }
            mst5_6();
        }

        /// <summary>
        /// Derives fvb from vbez and alte from re4 less vbez; each is capped by a limit that
        /// shrinks with vjahr or ajahr, and each is turned into a period share by upanteil.
        /// </summary>
        private void mre4lzz()
        {
            long num = 0L;
            double num4;
            // A vjahr outside 2006 to 2040 or a vbez of 0 or less gives fvb and fvbz 0.
            if (vjahr < 2006 || vjahr > 2040 || vbez <= 0)
            {
                fvb = 0L;
                fvbz = 0L;
            }
            else
            {
                // Example: vjahr 2007 gives num2 2, a rate of 368 per thousand, a cap of 276000
                // and fvbz 82800; vbez 100000 with lzz 2 becomes 1200000, giving 441600, capped to
                // 276000, and the rounded-up twelfth makes fvb 23000.
                long num2 = vjahr - 1 - 2004;
                long num3 = 400 - num2 * 16;
                // Only lzz 2 scales vbez to a year here; other codes use vbez as given.
                long num5 = ((lzz == 2) ? (vbez * 12) : vbez);
                num4 = (double)num3 / 1000.0;
                // Adding 0.999999 before truncating rounds a positive product up to the next whole
                // unit.
                fvb = (long)((double)num5 * num4 + 0.999999);
                num = 300000 - num2 * 12000;
                if (fvb > num)
                {
                    fvb = num;
                }
                fvbz = 90000 - num2 * 3600;
                // fvb is read from anteil2 before the alte step below reuses jw and anteil2.
                jw = fvb;
                upanteil();
                fvb = anteil2;
            }
            if (alter1 == 0)
            {
                alte = 0L;
                return;
            }
            // bmg is the period wage less the period pension payments.
            bmg = re4 - vbez;
            // Example: ajahr 2006 gives a rate of 0.384 and a yearly cap of 182400; with bmg
            // 300000 and lzz 2, alte is 115200 before the cap and (182400 + 11) / 12 = 15200 after
            // it.
            num4 = (4000u - (ajahr - 2005u) * 160u) / 10000.0;
            jw = 190000u - (ajahr - 2005u) * 7600u;
            alte = (long)((double)bmg * num4 + 0.999999);
            upanteil();
            if (alte > anteil2)
            {
                alte = anteil2;
            }
        }

        /// <summary>
        /// Recomputes re4lzz and re4lzzv from fvb and alte alone, without wfundf and hinzur; msonst
        /// and mvmt call it after mre4lzz so that mre4 sees values built from the new fvb and alte.
        /// </summary>
        private void mre4lzz2()
        {
            jfreib_2 = (Fixed)0L;
            jhinzu_2 = (Fixed)0L;
            re4lzz = (long)((Fixed)(re4 - fvb - alte) - jfreib_2 + jhinzu_2);
            re4lzzv = re4 - fvb - alte;
        }

        /// <summary>
        /// Scales re4lzz and re4lzzv into the yearly zre4_2 and zre4vp_2: code 1 copies them, while
        /// the other codes multiply by 100, add a per-code constant, apply the lzz factor and
        /// divide by 100.
        /// </summary>
        private void mre4()
        {
            switch (lzz)
            {
                case 1:
                    zre4_2 = (Fixed)re4lzz;
                    zre4vp_2 = (Fixed)re4lzzv;
                    break;
                default:
                    zre4_2 = ((Fixed)re4lzz * 100 + 56) * 360 / 100;
                    zre4vp_2 = ((Fixed)re4lzzv * 100 + 56) * 360 / 100;
                    break;
                case 2:
                    zre4_2 = ((Fixed)re4lzz * 100 + 67) * 12 / 100;
                    zre4vp_2 = ((Fixed)re4lzzv * 100 + 67) * 12 / 100;
                    break;
                case 3:
                    zre4_2 = ((Fixed)re4lzz * 100 + 89) * 360 / 7 / 100;
                    zre4vp_2 = ((Fixed)re4lzzv * 100 + 89) * 360 / 7 / 100;
                    break;
            }
            papo("zre4*100 in mre4:");
            papolong(zre4_2.getInt64());
            // A negative zre4_2 is raised to 0 so mlstjahr starts from an amount of at least 0.
            if (zre4_2 < 0)
            {
                zre4_2 = (Fixed)0L;
            }
        }

        private void buildfvb()
        {
        }

        /// <summary>
        /// Builds ztabfb as efa + anp + sap + fvbz / 100 and sets kztab and kfb from stkl. anp is
        /// 102 when vbez is positive, plus 920 when re4 exceeds vbez / 100, and 0 for stkl 6 and
        /// above; efa is set only for stkl 2 and otherwise keeps the 0 from clear_static_variables.
        /// </summary>
        private void mztabfb()
        {
            kztab = 1;
            if (stkl < 6)
            {
                anp = 0L;
                if (vbez > 0)
                {
                    anp = 102L;
                }
                if (re4 > vbez / 100)
                {
                    anp += 920;
                }
            }
            else
            {
                anp = 0L;
            }
            switch (stkl)
            {
                case 1:
                    sap = 36L;
                    zkf_1 = zkf_1 * (Fixed)kf / (Fixed)1000L;
                    kfb = (long)zkf_1;
                    break;
                case 2:
                    efa = 1308L;
                    sap = 36L;
                    zkf_1 = zkf_1 * (Fixed)kf / (Fixed)1000L;
                    kfb = (long)zkf_1;
                    break;
                case 3:
                    kztab = 2;
                    sap = 72L;
                    zkf_1 = zkf_1 * (Fixed)kf / (Fixed)1000L;
                    kfb = (long)zkf_1;
                    break;
                case 4:
                    sap = 36L;
                    // Dividing by 2000 instead of 1000 makes kfb half of what classes 1 to 3 get
                    // for the same zkf_1 and kf.
                    zkf_1 = zkf_1 * (Fixed)kf / (Fixed)2000L;
                    kfb = (long)zkf_1;
                    break;
                // stkl 5 and above get no kfb, and kztab stays 1 and sap stays 0.
                default:
                    kfb = 0L;
                    break;
            }
            ztabfb = efa + anp + sap + fvbz / 100;
            kennz = 0L;
            papo("ztabfb am Ende von mztabfb:");
            papolong(ztabfb);
        }

        /// <summary>
        /// solzlzz is the period share of the lesser of jbmg × 5.5 and (jbmg − solzfrei) × 20.
        /// Example with kztab 1: jbmg 1000 gives 5500 against 28 × 20 = 560, so 560 is split; jbmg
        /// 5000 gives 27500 against 80560, so 27500.
        /// </summary>
        private void msolz()
        {
            solzfrei = 972 * kztab;
            // At or below solzfrei, 972 per kztab unit, solzlzz is 0.
            if (jbmg > solzfrei)
            {
                solzj_2 = (Fixed)jbmg * 55 / 10;
                solzmin_2 = ((Fixed)jbmg - (Fixed)solzfrei) * 20;
                if (solzmin_2 < solzj_2)
                {
                    solzj_2 = solzmin_2;
                }
                jw = (long)solzj_2;
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0L;
            }
            // bk is the period share of jbmg times 100 and is set even when solzlzz is 0.
            jw = jbmg * 100;
            upanteil();
            bk = anteil1;
        }

        /// <summary>
        /// Lowers vspvor_2 by 16 % of zre4vp_2, or of zre4vp1_2 when kennz is 1, floors it at 0,
        /// then takes vspo_2 in stages: in full up to vspvor_2, the next vspmax1 × 100 in full, and
        /// half the rest up to vspmax2_2. Example with kztab 1: zre4vp_2 2,000,000 gives vspo_2
        /// 400,000 and vspvor_2 0, so vsp_2 is 133,400 plus the capped 66,700, or 200,100.
        /// </summary>
        private void umvsp()
        {
            if (kennz == 1)
            {
                vspvor_2 -= zre4vp1_2 * 16 / 100;
            }
            else
            {
                vspvor_2 -= zre4vp_2 * 16 / 100;
            }
            if (vspvor_2 < 0)
            {
                vspvor_2 = (Fixed)0L;
            }
            if (vspo_2 > vspvor_2)
            {
                vsp_2 = vspvor_2;
                vsprest_2 = vspo_2 - vspvor_2;
                if (vsprest_2 > (Fixed)vspmax1 * 100)
                {
                    vsp_2 += (Fixed)vspmax1 * 100;
                    // Half of what exceeds vspmax1 × 100, with 1 added before halving.
                    vsprest_2 = (Fixed)((vsprest_2 - (Fixed)vspmax1 * 100 + 1) / 2);
                    if (vsprest_2 > vspmax2_2)
                    {
                        vsp_2 += vspmax2_2;
                    }
                    else
                    {
                        vsp_2 += vsprest_2;
                    }
                }
                else
                {
                    vsp_2 += vsprest_2;
                }
            }
            else
            {
                vsp_2 = vspo_2;
            }
            vsp_2 = vsp_2 / 100 * 100;
        }

        /// <summary>
        /// anteil1 rounds the share down and anteil2 rounds it up. Example: jw 1000 gives 83 and 84
        /// for lzz 2, 19 and 20 for lzz 3 (7000 / 360 = 19.4), and 2 and 3 for the 360 default.
        /// </summary>
        private void upanteil()
        {
            switch (lzz)
            {
                case 1:
                    anteil1 = jw;
                    anteil2 = jw;
                    break;
                case 2:
                    anteil1 = jw / 12;
                    anteil2 = (jw + 11) / 12;
                    break;
                case 3:
                    anteil1 = jw * 7 / 360;
                    anteil2 = (jw * 7 + 359) / 360;
                    break;
                default:
                    anteil1 = jw / 360;
                    anteil2 = (jw + 359) / 360;
                    break;
            }
        }

        /// <summary>
        /// vspo_2 is 20 % of zre4vp_2; any nonzero krv caps it at vspkurz × 100, and otherwise
        /// umvsp applies the staged caps. The limits are recomputed on each call, so umvsp's
        /// reduction of vspvor_2 does not carry into the next call.
        /// </summary>
        private void mvsp()
        {
            vspo_2 = zre4vp_2 * 2 / 10;
            vspvor_2 = (Fixed)(long)kztab * 3068 * 100;
            vspmax1 = 1334 * kztab;
            vspmax2_2 = (Fixed)667L * 100 * kztab;
            vspkurz = 1134 * kztab;
            if (krv != 0)
            {
                if (vspo_2 > (Fixed)vspkurz * 100)
                {
                    vsp_2 = (Fixed)vspkurz * 100;
                }
                else
                {
                    vsp_2 = vspo_2;
                    vsp_2 = vsp_2 / 100 * 100;
                }
            }
            else
            {
                umvsp();
            }
        }

        /// <summary>
        /// Adds two parts of zre4vp_2 into vspn_2, runs mvsp, and keeps the larger of vspn_2 and
        /// vsp_2. With krv 1 the first part is 0; otherwise zre4vp_2 is capped at 6,360,000 first,
        /// and the cap stays in the field for mvsp and later reruns.
        /// </summary>
        private void upevp()
        {
            if (krv == 1)
            {
                vsp1_2 = (Fixed)0L;
            }
            else
            {
                if (zre4vp_2 > (Fixed)6360000L)
                {
                    zre4vp_2 = (Fixed)6360000L;
                }
                vsp1_2 = zre4vp_2 * 32 / 100;
                // Together the two steps take 0.32 × 0.0995, about 3.18 %, of zre4vp_2: 3,000,000
                // gives 960,000, then 95,520.
                vsp1_2 = vsp1_2 * 995 / 10000;
            }
            // 11 % of zre4vp_2, capped at 150000 per kztab unit.
            vsp2_2 = zre4vp_2 * 11 / 100;
            vhb_2 = (Fixed)(long)(kztab * 150000);
            if (vsp2_2 > vhb_2)
            {
                vsp2_2 = vhb_2;
            }
            vspn_2 = vsp1_2 + vsp2_2;
            vspn_2 = (vspn_2 + 99) / 100 * 100;
            mvsp();
            if (vspn_2 > vsp_2)
            {
                vsp_2 = vspn_2;
            }
        }

        /// <summary>
        /// Serves stkl of 5 or more other than 7. Above 25812 it adds 42 % of the excess to up5_6
        /// at 25812, and above 200000 it adds 73158 instead, which is 42 % of 200000 − 25812
        /// truncated, plus 45 % of the excess; between 9144 and 25812 it keeps the smaller of up5_6
        /// at zzx and up5_6 at 9144 plus 42 % of the excess.
        /// </summary>
        private void mst5_6()
        {
            // zzx keeps the amount because up5_6 overwrites x_2 and st.
            zzx = (long)(x_2 / 100);
            if (zzx > 25812)
            {
                zx = 25812L;
                up5_6();
                if (zzx > 200000)
                {
                    st += 73158;
                    st += (long)((double)(zzx - 200000) * 0.45);
                }
                else
                {
                    st += (long)((double)(zzx - 25812) * 0.42);
                }
            }
            else
            {
                zx = zzx;
                up5_6();
                if (zzx > 9144)
                {
                    vergl = st;
                    zx = 9144L;
                    up5_6();
                    hoch = st + (long)((double)(zzx - 9144) * 0.42);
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
        /// Maps x_2 to st in five zones: 0 below 7665, two quadratic zones in y_6, the distance
        /// above 7664 or 12739, then 42 % less 7914 and 45 % less 15414, which meet at 250000 with
        /// 97086 each. st is then multiplied by kztab, matching the division by kztab in mlstjahr.
        /// </summary>
        private void uptab07()
        {
            if (x_2 < (Fixed)7665L * 100)
            {
                st = 0L;
            }
            else if (x_2 < (Fixed)12740L * 100)
            {
                y_6 = x_2 - (Fixed)7664L * 100;
                rw = y_6.getInt64();
                rw /= 1000000.0;
                rw *= 883.74;
                rw += 1500.0;
                // The (long) cast truncates toward zero, as in every zone.
                st = (long)(rw * (double)y_6.getInt64() / 1000000.0);
            }
            else if (x_2 < (Fixed)52152L * 100)
            {
                y_6 = x_2 - (Fixed)12739L * 100;
                rw = y_6.getInt64();
                rw /= 1000000.0;
                rw *= 228.74;
                rw += 2397.0;
                rw = rw * (double)y_6.getInt64() / 1000000.0;
                st = (long)(rw + 989.0);
            }
            else if (x_2 < (Fixed)250001L * 100)
            {
                st = (long)(x_2 / 100);
                st = (long)((double)st * 0.42 - 7914.0);
            }
            else
            {
                st = (long)(x_2 / 100);
                st = (long)((double)st * 0.45 - 15414.0);
            }
            st *= kztab;
        }

        /// <summary>
        /// For a positive sonstb_2, runs the chain in yearly mode on jre4_2 and again on jre4_2
        /// plus sonstb_2; sts_2 is the difference of the two st values times 100, solzs_2 is 5.5 %
        /// of it, and bks_2 equals it when r is positive. It overwrites lzz, vbez and re4, so the
        /// caller copies its other results first.
        /// </summary>
        private void msonst()
        {
            if (sonstb_2 > 0)
            {
                lzz = 1;
                vbez = (long)jvbez_2;
                re4 = jre4_2;
                mre4lzz();
                mre4lzz2();
                mre4();
                mztabfb();
                mlstjahr();
                lst1_2 = (Fixed)st * 100;
                vbs_2 = (Fixed)0L;
                vbez = (long)(jvbez_2 + vbs_2);
                re4 = jre4_2 + sonstb_2;
                mre4lzz();
                mre4lzz2();
                mre4();
                // mztabfb is not rerun, so this pass uses the first pass's ztabfb and kztab, and
                // kfb is in neither.
                mlstjahr();
                lst2_2 = (Fixed)st * 100;
                sts_2 = lst2_2 - lst1_2;
                solzs_2 = sts_2 * 55 / 1000;
                if (r > 0)
                {
                    bks_2 = sts_2;
                }
                else
                {
                    bks_2 = (Fixed)0L;
                }
            }
            else
            {
                sts_2 = (Fixed)0L;
                solzs_2 = (Fixed)0L;
                bks_2 = (Fixed)0L;
            }
        }

        /// <summary>
        /// For a positive vmt_2, runs three yearly passes: the base as lst1_2, the base plus vmt_2
        /// as lst3_2, and the base plus a fifth of vmt_2 as lst2_2. stv_2 is five times the fifth's
        /// increase, capped by the full increase; solzv_2 is 5.5 % of it and bkv_2 equals it when r
        /// is positive.
        /// </summary>
        private void mvmt()
        {
            if (vmt_2 > 0)
            {
                lzz = 1;
                vbez = (long)(jvbez_2 + vbs_2);
                re4 = jre4_2 + sonstb_2;
                mre4lzz();
                mre4lzz2();
                mre4();
                mztabfb();
                mlstjahr();
                lst1_2 = (Fixed)(st * 100);
                re4 = (long)((Fixed)(jre4_2 + sonstb_2) + vmt_2);
                mre4lzz();
                mre4lzz2();
                mre4();
                // kennz 1 makes umvsp use zre4vp1_2, copied on the next line from the full-amount
                // pass, in this pass and the next.
                kennz = 1L;
                zre4vp1_2 = zre4vp_2;
                mlstjahr();
                lst3_2 = (Fixed)(st * 100);
                re4 = jre4_2 + sonstb_2;
                // fvb and alte come from the base re4, and only afterwards is re4 raised by a
                // fifth of vmt_2 for mre4lzz2.
                mre4lzz();
                re4 = (long)((Fixed)(jre4_2 + sonstb_2) + vmt_2 / 5);
                mre4lzz2();
                mre4();
                mlstjahr();
                lst2_2 = (Fixed)(st * 100);
                stv_2 = (lst2_2 - lst1_2) * 5;
                lst3_2 -= lst1_2;
                if (lst3_2 < stv_2)
                {
                    stv_2 = lst3_2;
                }
                solzv_2 = stv_2 * 55 / 1000;
                if (r > 0)
                {
                    bkv_2 = stv_2;
                }
                else
                {
                    bkv_2 = (Fixed)0L;
                }
            }
            else
            {
                stv_2 = (Fixed)0L;
                solzv_2 = (Fixed)0L;
                bkv_2 = (Fixed)0L;
            }
        }

        /// <summary>
        /// Sets st to the larger of twice the gap between uptab07 at 1.25 × zx and at 0.75 × zx,
        /// and 15 % of zx truncated. Example: zx 10000 feeds amounts 12500 and 7500, and 7500 is
        /// below 7665, so st2 is 0 and diff is twice st1; in the stkl 5 and 6 path kztab is 1, so
        /// uptab07's multiplication leaves st as computed.
        /// </summary>
        private void up5_6()
        {
            x_2 = (Fixed)zx * 125;
            uptab07();
            st1 = st;
            x_2 = (Fixed)zx * 75;
            uptab07();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)((double)zx * 0.15);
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
        /// Zeroes working fields, including kztab and vmt_2, and leaves inputs such as stkl, re4
        /// and vbez alone, so it can run after calc_lohnsteuer08_csharp has copied its arguments.
        /// </summary>
        private void clear_static_variables()
        {
            bk = 0L;
            lstlzz = 0L;
            lzalog = 0L;
            lzalug = 0L;
            solzlzz = 0L;
            tab_z = 0u;
            if (tab_z == 0)
            {
                tab_z = 0u;
            }
            alte = 0L;
            anteil1 = 0L;
            anteil2 = 0L;
            anp = 0L;
            bmg = 0L;
            diff = 0L;
            efa = 0L;
            fvb = 0L;
            fvbz = 0L;
            hfb = 0L;
            if (hfb == 0)
            {
                hfb = 0L;
            }
            jw = 0L;
            kennz = 0L;
            kfb = 0L;
            kiabz = 0L;
            if (kiabz == 0)
            {
                kiabz = 0L;
            }
            kztab = 0;
            lstjahr = 0L;
            lst_d3 = 0L;
            if (lst_d3 == 0)
            {
                lst_d3 = 0L;
            }
            lst_son = 0L;
            if (lst_son == 0)
            {
                lst_son = 0L;
            }
            lst_zwi = 0L;
            if (lst_zwi == 0)
            {
                lst_zwi = 0L;
            }
            mist = 0L;
            rb = 0L;
            if (rb == 0)
            {
                rb = 0L;
            }
            re4lzz = 0L;
            re4o = 0L;
            re4u = 0L;
            if (re4u == 0)
            {
                re4u = 0L;
            }
            rund = 0L;
            if (rund == 0)
            {
                rund = 0L;
            }
            rw = 0.0;
            sap = 0L;
            solzfrei = 0L;
            solzj_2 = (Fixed)0L;
            solzmin_2 = (Fixed)0L;
            st = 0L;
            st1 = 0L;
            st2 = 0L;
            vbezb = 0L;
            if (vbezb == 0)
            {
                vbezb = 0L;
            }
            vhb_2 = (Fixed)0L;
            vsp_2 = (Fixed)0L;
            vspn_2 = (Fixed)0L;
            vsp1_2 = (Fixed)0L;
            vsp2_2 = (Fixed)0L;
            vspkurz = 0L;
            vspmax1 = 0L;
            vspmax2_2 = (Fixed)0L;
            vspo_2 = (Fixed)0L;
            vsprest_2 = (Fixed)0L;
            vspvor_2 = (Fixed)0L;
            x_2 = (Fixed)0L;
            y_6 = (Fixed)0L;
            zre4_2 = (Fixed)0L;
            ztabfb = 0L;
            zve = 0L;
            zx = 0L;
            zzx = 0L;
            sts_2 = (Fixed)0L;
            solzs_2 = (Fixed)0L;
            bks_2 = (Fixed)0L;
            zre4vp_2 = (Fixed)0L;
            zre4vp1_2 = (Fixed)0L;
            vmt_2 = (Fixed)0L;
        }

        /// <summary>
        /// calc_lohnsteuer08_csharp calls it last; calc_est_08 and estVsp_08 call it before and
        /// after their work.
        /// </summary>
        private void clear_input_variables()
        {
            alter1 = 0u;
            krv = 0u;
            lzz = 0;
            m_tab_z = 0u;
            r = 0;
            re4 = 0L;
            stkl = 0;
            vbez = 0L;
            wfundf = 0L;
            zkf_1 = (Fixed)0L;
            kf = 0L;
            hinzur = 0L;
        }

        /// <summary>
        /// Applies uptab07 directly to bemessungsgrundlage with kztab tab in yearly mode and
        /// returns that st. bkist comes in as an amount to subtract and goes out as the st of the
        /// reduced amount, which also feeds msolz.
        /// </summary>
        private long calc_est_08(long bemessungsgrundlage, int tab, int kfb, ref long soli, ref long bkist, long sukf)
        {
            clear_input_variables();
            clear_static_variables();
            x_2 = (Fixed)bemessungsgrundlage * 100;
            kztab = tab;
            // lzz 1 makes upanteil pass jw through, so soli receives the yearly solzlzz.
            lzz = 1;
            r = 1;
            uptab07();
            long result = st;
            jbmg = st;
            x_2 = (Fixed)bemessungsgrundlage * 100 - (Fixed)bkist * 100;
            uptab07();
            bkist = st;
            jbmg = st;
            msolz();
            soli = solzlzz;
            clear_static_variables();
            clear_input_variables();
            return result;
        }

        /// <summary>
        /// Runs mvsp alone with krv 0, which takes the umvsp path, and kztab from tabelle, then
        /// returns vsp_2 as a 64-bit value after clearing the fields again.
        /// </summary>
        private long estVsp_08(long bemessung, int tabelle)
        {
            clear_input_variables();
            clear_static_variables();
            krv = 0u;
            kztab = tabelle;
            re4o = bemessung;
            mvsp();
            Fixed a = vsp_2;
            clear_static_variables();
            clear_input_variables();
            return a.getInt64();
        }
    }
}
