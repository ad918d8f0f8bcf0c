/*
 * Computes a tax on wage amounts given in cents, together with a surcharge, a base amount and
 * several allowance values, and returns each result in cents. calc_lohnsteuer_2022 copies the
 * inputs into fields, clears intermediates and runs lst2022. lst2022 runs the steps in a fixed
 * sequence: parameters, annualising of period amounts, relief on vbez and by age, the taxable
 * base, and the regular tax split onto the pay period. It then taxes sonstb/mbv and vmt/vkapa.
 * Methods pass data only through instance fields, and helpers such as mre4, mre4abz, mztabfb and
 * mlstjahr are rerun with other inputs, so each step relies on what earlier steps left behind.
 */
using System;

namespace RenverioPapNeu
{
    public class Pap22
    {
        /// <summary>
        /// When 0, mre4jl forces the factor f to 1, so the input f only takes effect for a nonzero
        /// af.
        /// </summary>
        private long af;
        private long ajahr;
        private long alter1;
        private long entsch;
        /// <summary>
        /// Factor applied to every computed yearly tax (lstjahr, jbmg, sts, stv) before truncation
        /// to whole units.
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
        /// Selects how period amounts are scaled to a year in mre4jl and back in upanteil; msonst
        /// overwrites it with 1, so every later step works on yearly values.
        /// </summary>
        private long lzz;
        private long lzzfreib;
        private long lzzhinzu;
        private long mbv;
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
        /// <summary>
        /// Index into tab4 and tab5, clamped by mre4alte to 1..36 in the same way j is clamped for
        /// tab1 to tab3.
        /// </summary>
        private long k;
        private long kennvmt;
        private long kfb;
        private decimal kvsatzag;
        private decimal kvsatzan;
        /// <summary>
        /// Either 1 or 2 (2 only for stkl 3); upmlst and msolzsts divide the base by it, and
        /// uptab22 multiplies the tax back.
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
        private long solzsbmg;
        private decimal solzszve;
        private long solzvbmg;
        /// <summary>
        /// Shared result slot: uptab22, up5_6 and mst5_6 all write it, and callers read it right
        /// after the call that produced it.
        /// </summary>
        private long st;
        private long st1;
        private long st2;
        private long stovmt;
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

        public void calc_lohnsteuer_2022(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _mbv, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
        {
            // Inputs are kept in fields because every step below reads them without parameters;
            // all money inputs are in cents.
            af = _af; ajahr = _ajahr; alter1 = _alter1; entsch = _entsch; f = _f; jfreib = _jfreib; jhinzu = _jhinzu; jre4 = _jre4; jre4ent = _jre4ent; jvbez = _jvbez; krv = _krv; kvz = _kvz; lzz = _lzz; lzzfreib = _lzzfreib; lzzhinzu = _lzzhinzu; mbv = _mbv; pkpv = _pkpv; pkv = _pkv; pvs = _pvs; pvz = _pvz; r = _r; re4 = _re4; sonstb = _sonstb; sonstent = _sonstent; sterbe = _sterbe; stkl = _stkl; vbez = _vbez; vbezm = _vbezm; vbezs = _vbezs; vbs = _vbs; vjahr = _vjahr; vkapa = _vkapa; vmt = _vmt; zkf = _zkf; zmvb = _zmvb;
            // Intermediates are cleared so that values from a previous call on the same instance
            // are not read by this one.
            alte = 0; bmg = 0; fvb = 0; fvbso = 0; gfb = 0; hfvbz = 0; hfvbzso = 0; jlfreib = 0; jlhinzu = 0; solzj = 0; solzmin = 0; vhb = 0; vsp = 0; vspn = 0; vsp1 = 0; vsp2 = 0; x = 0; y = 0; zre4 = 0; zre4j = 0; zre4vp = 0; ztabfb = 0; zvbez = 0; zvbezj = 0; zve = 0; vsp3 = 0; efa = 0; anp = 0; sap = 0; fvbz = 0;
            vfrbs1 = 0; vfrbs2 = 0; wvfrbo = 0; wvfrbm = 0;
            lst2022();
            // Results are in cents and narrowed to int by a plain cast.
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

        private void lst2022()
        {
            mpara();
            mre4jl();
            // mre4 reads vbezbso and mre4abz reads kennvmt; the regular pass needs both at zero,
            // while msonst and mvmt set them later in this call.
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
            // For krv 0 or 1 the cap bbgrv and the rates are set; for krv of 2 or more they stay
            // untouched, since upevp then sets vsp1 to 0 without reading them.
            if (krv < 2L)
            {
                if (krv == 0L)
                {
                    bbgrv = 84600L;
                }
                else
                {
                    bbgrv = 81000L;
                }

                rvsatzan = 0.0930M;
                tbsvorv = 0.88M;
            }

            bbgkvpv = 58050L;
            // kvz is a percentage and half of it is added; for example kvz 1.3 gives 0.013 / 2 +
            // 0.07 = 0.0765.
            kvsatzan = kvz / 2 / 100 + 0.07M;
            kvsatzag = 0.0765M;
            if (pvs == 1L)
            {
                pvsatzan = 0.02025M;
                pvsatzag = 0.01025M;
            }
            else
            {
                pvsatzan = 0.01525M;
                pvsatzag = 0.01525M;
            }

            // pvz adds a further 0.0035 to the employee share only, after the pvs choice.
            if (pvz == 1L)
            {
                pvsatzan += 0.0035M;
            }

            // Thresholds for mst5_6, the base threshold gfb for uptab22 and the limit solzfrei
            // that msolz scales by kztab.
            w1stkl5 = 11480L;
            w2stkl5 = 29298L;
            w3stkl5 = 222260L;
            gfb = 9984L;
            solzfrei = 16956L;
        }

        private void mre4jl()
        {
            // Scales period values in cents to yearly euros: lzz 1 takes them as they are, 2
            // multiplies by 12, 3 by 360/7 and 4 by 360. For example re4 = 300000 with lzz 2 gives
            // zre4j = 36000. Any other lzz leaves these four at the zeros set by
            // calc_lohnsteuer_2022.
            switch (lzz)
            {
                case 1:
                    zre4j = re4 / 100M;
                    zvbezj = vbez / 100M;
                    jlfreib = lzzfreib / 100M;
                    jlhinzu = lzzhinzu / 100M;
                    break;
                case 2:
                    zre4j = (re4 * 12) / 100M;
                    zvbezj = (vbez * 12) / 100M;
                    jlfreib = (lzzfreib * 12) / 100M;
                    jlhinzu = (lzzhinzu * 12) / 100M;
                    break;
                case 3:
                    zre4j = re4 * 360 / 7M / 100;
                    zvbezj = vbez * 360 / 7M / 100;
                    jlfreib = lzzfreib * 360 / 7M / 100;
                    jlhinzu = lzzhinzu * 360 / 7M / 100;
                    break;
                case 4:
                    zre4j = re4 * 360 / 100M;
                    zvbezj = vbez * 360 / 100M;
                    jlfreib = lzzfreib * 360 / 100M;
                    jlhinzu = lzzhinzu * 360 / 100M;
                    break;
            }

            if (af == 0L)
            {
                f = 1M;
            }
        }

        private void mre4()
        {
            if (zvbezj == 0M)
            {
                fvbz = 0L;
                fvb = 0M;
                fvbzso = 0L;
                fvbso = 0M;
            }
            else
            {
                // j indexes tab1 to tab3: years before 2006 use 1, 2006 to 2039 use vjahr - 2004
                // (2010 gives 6), later years use 36.
                if (vjahr < 2006L)
                {
                    j = 1L;
                }
                else if (vjahr < 2040L)
                {
                    j = vjahr - 2004L;
                }
                else
                {
                    j = 36L;
                }

                // With lzz 1 the caps are prorated by zmvb months; tab2 entries divide evenly by
                // 12. For j = 6 and zmvb = 6, hfvb = 2400 / 12 * 6 = 1200 and fvbz = 720 / 12 * 6
                // = 360.
                if (lzz == 1L)
                {
                    vbezb = vbezm * zmvb + vbezs;
                    hfvb = tab2[j] / 12 * zmvb;
                    fvbz = (long)Math.Ceiling((decimal)tab3[j] / 12 * zmvb);
                }
                else
                {
                    vbezb = vbezm * 12 + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }

                // Percentage of the annual pension base vbezb in cents, converted to euros with the
                // fraction kept to the cent. It is then capped first by hfvb and then by the
                // annual pension amount itself.
                fvb = Math.Ceiling(Math.Floor(vbezb * tab1[j] * 100M)) / 10000M;
                if (fvb > hfvb)
                {
                    fvb = hfvb;
                }

                if (fvb > zvbezj)
                {
                    fvb = zvbezj;
                }

                // fvbso adds the same percentage for vbezbso on top of fvb and is capped by the
                // full tab2 value, not by a prorated one.
                fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[j] * 100M)) / 10000M;
                if (fvbso > tab2[j])
                {
                    fvbso = tab2[j];
                }

                // vbezb and vbezbso are longs, so /100 drops the cents before fvbso is subtracted.
                hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                // vbezbso / 100 is long division, so only whole euros of vbezbso raise fvbzso.
                fvbzso = (long)Math.Ceiling((decimal)(fvbz + vbezbso / 100));
                if (fvbzso > hfvbzso)
                {
                    fvbzso = (long)Math.Ceiling(hfvbzso);
                }

                if (fvbzso > tab3[j])
                {
                    fvbzso = tab3[j];
                }

                // fvbz may not exceed what remains of vbezb after fvb. For example vbezb = 2400000
                // and fvb = 2400 leave 21600, so 720 stays.
                hfvbz = vbezb / 100 - fvb;
                if (fvbz > hfvbz)
                {
                    fvbz = (long)Math.Ceiling(hfvbz);
                }
            }

            mre4alte();
        }

        private void mre4alte()
        {
            // alter1 0 turns the age relief off; otherwise k is clamped like j, and ajahr 2010
            // gives k = 6.
            if (alter1 == 0L)
            {
                alte = 0M;
            }
            else
            {
                if (ajahr < 2006L)
                {
                    k = 1L;
                }
                else if (ajahr < 2040L)
                {
                    k = ajahr - 2004L;
                }
                else
                {
                    k = 36L;
                }

                // Relief applies to the yearly amount excluding zvbezj: ceiling of bmg * tab4[k],
                // capped by tab5[k]. With k = 6 and bmg = 10000, 3200 is capped to 1520.
                bmg = zre4j - zvbezj;
                alte = Math.Ceiling(bmg * tab4[k]);
                hbalte = tab5[k];
                if (alte > hbalte)
                {
                    alte = hbalte;
                }
            }
        }

        private void mre4abz()
        {
            // Taxable yearly amount after all reliefs, floored at 0; jlhinzu is the only addition.
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < 0M)
            {
                zre4 = 0M;
            }

            // zre4vp is rebuilt from zre4j here because upevp and mvsp cap it in place; callers
            // run mre4abz again to undo those caps before a new mlstjahr.
            zre4vp = zre4j;
            if (kennvmt == 2L)
            {
                // entsch is only removed in the kennvmt 2 pass of mvmt, in whole euros due to long
                // division.
                zre4vp -= entsch / 100;
            }

            zvbez = zvbezj - fvb;
            if (zvbez < 0M)
            {
                zvbez = 0M;
            }
        }

        private void mberech()
        {
            mztabfb();
            // Sum of the allowances just set by mztabfb and mre4, converted to cents and
            // truncated.
            vfrb = (long)((anp + fvb + fvbz) * 100M);
            mlstjahr();
            // Amount of zve above gfb in cents, never negative.
            wvfrb = (long)((zve - gfb) * 100M);
            if (wvfrb < 0L)
            {
                wvfrb = 0L;
            }

            // lstjahr is the tax without the zkf allowance; it alone drives lstlzz.
            lstjahr = (long)(st * f);
            uplstlzz();
            upvkvlzz();
            // With zkf > 0, kfb is added to ztabfb and the base is recomputed; mre4abz first
            // restores zre4vp from the caps that upevp and mvsp applied. The result jbmg feeds
            // only msolz, not lstlzz.
            if (zkf > 0M)
            {
                ztabfb += kfb;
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

        private void mztabfb()
        {
            anp = 0L;
            // fvbz is cut down to the whole euros of zvbez when zvbez is smaller.
            if (zvbez >= 0M && zvbez < fvbz)
            {
                fvbz = (long)Math.Floor(zvbez);
            }

            // For stkl below 6, anp first gets min(ceiling(zvbez - fvbz), 102); for stkl 6 both
            // fvbz and fvbzso are zeroed, and anp stays 0.
            if (stkl < 6L)
            {
                if (zvbez > 0M)
                {
                    if (zvbez - fvbz < 102M)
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
                fvbz = 0L;
                fvbzso = 0L;
            }

            // anp then grows by min(zre4 - zvbez, 1000). For example zre4 600.40 with zvbez 0
            // gives anp = ceiling(600.40) = 601.
            if (stkl < 6L && zre4 > zvbez)
            {
                if (zre4 - zvbez < 1000M)
                {
                    anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                }
                else
                {
                    anp += 1000L;
                }
            }

            kztab = 1L;
            // kfb truncates zkf to tenths: zkf 1.5 gives 15 * 8388 / 10 = 12582 for stkl 1 to 3
            // and 15 * 4194 / 10 = 6291 for stkl 4. stkl 6 keeps sap at 0 from the reset, and efa
            // is only set for stkl 2.
            switch (stkl)
            {
                case 1:
                    sap = 36L;
                    kfb = (long)(10M * zkf) * 8388L / 10L;
                    break;
                case 2:
                    efa = 4008L;
                    sap = 36L;
                    kfb = (long)(10M * zkf) * 8388L / 10L;
                    break;
                case 3:
                    kztab = 2L;
                    sap = 36L;
                    kfb = (long)(10M * zkf) * 8388L / 10L;
                    break;
                case 4:
                    sap = 36L;
                    kfb = (long)(10M * zkf) * 4194L / 10L;
                    break;
                case 5:
                    sap = 36L;
                    kfb = 0L;
                    break;
                default:
                    kfb = 0L;
                    break;
            }

            // For example stkl 1 with anp 1000 and fvbz 0 gives 0 + 1000 + 36 + 0 = 1036.
            ztabfb = efa + anp + sap + fvbz;
        }

        private void mlstjahr()
        {
            upevp();
            // Only mvmt sets kennvmt to 1; every other pass taxes zve in full.
            if (kennvmt != 1L)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
            else
            {
                // vmt and vkapa are already in zre4 here (see mvmt), so they are taken out in
                // whole euros. A negative remainder puts the whole base back, takes a fifth of it,
                // and multiplies the tax by 5.
                zve = zre4 - ztabfb - vsp - vmt / 100 - vkapa / 100;
                if (zve < 0M)
                {
                    zve = (zve + vmt / 100 + vkapa / 100) / 5;
                    upmlst();
                    st *= 5L;
                }
                else
                {
                    // Otherwise the tax on the base without the extras is kept in stovmt, one
                    // fifth of the extras is added, and five times the extra tax is added back.
                    // For example stovmt 5000 and st 5400 give 400 * 5 + 5000 = 7000.
                    upmlst();
                    stovmt = st;
                    zve += (vmt + vkapa) / 500;
                    upmlst();
                    st = (st - stovmt) * 5 + stovmt;
                }
            }
        }

        private void upvkvlzz()
        {
            upvkv();
            // vkv is a yearly amount in cents; upanteil turns it into the share for the pay
            // period.
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        private void upvkv()
        {
            // For pkv > 0 the larger of vsp2 and vsp3 is taken, in cents and truncated; otherwise
            // it is 0.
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
                vkv = 0L;
            }
        }

        private void uplstlzz()
        {
            // jw is in cents, so upanteil returns cents as well.
            jw = lstjahr * 100L;
            upanteil();
            lstlzz = anteil1;
        }

        private void upmlst()
        {
            // A base below 1 euro taxes as 0; otherwise x is the whole euros of zve / kztab.
            if (zve < 1M)
            {
                zve = 0M;
                x = 0M;
            }
            else
            {
                x = Math.Floor(zve / kztab);
            }

            // stkl 1 to 4 use uptab22 directly, and stkl 5 and 6 go through mst5_6.
            if (stkl < 5L)
            {
                uptab22();
            }
            else
            {
                mst5_6();
            }
        }

        private void upevp()
        {
            // The zre4vp cap below is written back to the field, so it also holds for mvsp. For
            // example zre4vp 40000 gives vsp1 = 40000 * 0.88 * 0.0930 = 3273.6.
            if (krv > 1L)
            {
                vsp1 = 0M;
            }
            else
            {
                if (zre4vp > bbgrv)
                {
                    zre4vp = bbgrv;
                }

                vsp1 = tbsvorv * zre4vp;
                vsp1 *= rvsatzan;
            }

            // 12 % of zre4vp, capped at 3000 for stkl 3 and at 1900 otherwise; 40000 gives 4800,
            // capped to 1900, and vspn = ceiling(5173.6) = 5174.
            vsp2 = 0.12M * zre4vp;
            if (stkl == 3L)
            {
                vhb = 3000M;
            }
            else
            {
                vhb = 1900M;
            }

            if (vsp2 > vhb)
            {
                vsp2 = vhb;
            }

            vspn = Math.Ceiling(vsp1 + vsp2);
            mvsp();
            // mvsp sets vsp, and the larger of vsp and vspn is kept.
            if (vspn > vsp)
            {
                vsp = vspn;
            }
        }

        private void mvsp()
        {
            // A second, lower cap is written back into zre4vp.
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
                    // pkpv is in cents; long division leaves whole euros per year. pkv 2 then
                    // removes the shares computed with the kvsatzag and pvsatzag rates.
                    vsp3 = pkpv * 12L / 100L;
                    if (pkv == 2L)
                    {
                        vsp3 -= zre4vp * (kvsatzag + pvsatzag);
                    }
                }
            }
            else
            {
                // For example zre4vp 40000, kvz 1.3 and pvz 1 give 40000 * (0.0765 + 0.01875) =
                // 3810, so vsp = ceiling(3810 + 3273.6) = 7084, which beats vspn.
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            }

            vsp = Math.Ceiling(vsp3 + vsp1);
        }

        private void mst5_6()
        {
            // Bases above w2stkl5 take the up5_6 value at w2stkl5 plus 0.42 per euro up to w3stkl5
            // and 0.45 beyond. Lower bases above w1stkl5 take the smaller of the up5_6 value and
            // the value at w1stkl5 plus 0.42 per excess euro.
            zzx = (long)x;
            if (zzx > w2stkl5)
            {
                zx = w2stkl5;
                up5_6();
                if (zzx > w3stkl5)
                {
                    // (222260 - 29298) * 0.42 = 81044.04 is added as a double and truncated by the
                    // cast.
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
        }

        private void up5_6()
        {
            // The tax at 1.25 and at 0.75 times zx differs by a margin that is doubled; the result
            // is at least 14 % of zx. uptab22 multiplies by kztab, which is 1 for stkl 5 and 6.
            x = zx * 1.25M;
            uptab22();
            st1 = st;
            x = zx * 0.75M;
            uptab22();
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
        }

        private void msolz()
        {
            // The limit is scaled in place, so msolzsts and mvmt later compare against the scaled
            // value; mpara resets it on the next call.
            solzfrei *= kztab;
            if (jbmg > solzfrei)
            {
                // The smaller of 5.5 % of jbmg and 11.9 % of the excess over solzfrei wins. For
                // example jbmg 18000 with kztab 1 gives 990 against 1044 * 0.119 = 124.236, so jw
                // = 12423 cents.
                solzj = (decimal)Math.Floor(jbmg * 5.5) / 100M;
                solzmin = (jbmg - solzfrei) * 119 / 1000M;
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
                solzlzz = 0L;
            }

            // r > 0 turns on bk, which is jbmg in cents split onto the period.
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

        private void upanteil()
        {
            // The Math.Round is applied to a value that is already whole, so the result is jw
            // scaled by the period fraction and truncated. For example jw 12423 with lzz 2 gives
            // 1242300 / 12 = 103525, then 1035.25, then 1035.
            switch (lzz)
            {
                case 1:
                    anteil1 = jw;
                    break;
                case 2:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100L / 12L)) / 100);
                    break;
                case 3:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 7L * 100L / 360L)) / 100);
                    break;
                case 4:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100L / 360L)) / 100);
                    break;
            }
        }

        private void msonst()
        {
            // The following passes work on whole years: lzz 1 makes mre4 prorate by zmvb, and 0
            // months becomes 12.
            lzz = 1L;
            if (zmvb == 0L)
            {
                zmvb = 12L;
            }

            if (sonstb == 0L && mbv == 0L)
            {
                vkvsonst = 0L;
                lstso = 0L;
                sts = 0L;
                solzs = 0L;
                bks = 0L;
            }
            else
            {
                // mosonst yields the tax without the payment (lstoso) and vkv gives its vkv
                // baseline. The sums are then rebuilt in whole euros with sonstb and vbs, and the
                // tax is computed again. sts is the difference times f, and vkvsonst the increase
                // in vkv.
                mosonst();
                upvkv();
                vkvsonst = vkv;
                zre4j = (jre4 + sonstb) / 100;
                zvbezj = (jvbez + vbs) / 100;
                vbezbso = sterbe;
                mre4sonst();
                mlstjahr();
                wvfrbm = (long)((zve - gfb) * 100M);
                if (wvfrbm < 0L)
                {
                    wvfrbm = 0L;
                }

                upvkv();
                vkvsonst = vkv - vkvsonst;
                lstso = st * 100L;
                sts = (long)((lstso - lstoso) * f);
                stsmin();
            }
        }

        private void stsmin()
        {
            // A negative difference with nonzero mbv is taken off the period results, each floored
            // at 0; sts and solzs then become 0 either way.
            if (sts < 0L)
            {
                if (mbv != 0L)
                {
                    lstlzz += sts;
                    if (lstlzz < 0L)
                    {
                        lstlzz = 0L;
                    }

                    // The cast truncates a negative value toward zero: sts -1000 gives -5500 / 100
                    // = -55.
                    solzlzz += (long)Math.Floor((decimal)(sts * 5.5)) / 100L;
                    if (solzlzz < 0L)
                    {
                        solzlzz = 0L;
                    }

                    bk += sts;
                    if (bk < 0L)
                    {
                        bk = 0L;
                    }
                }

                sts = 0L;
                solzs = 0L;
            }
            else
            {
                msolzsts();
            }

            if (r > 0L)
            {
                bks = sts;
            }
            else
            {
                bks = 0L;
            }
        }

        private void msolzsts()
        {
            // kfb comes from the last mztabfb run and is taken off only for the solzs base, not
            // for sts.
            if (zkf > 0M)
            {
                solzszve = zve - kfb;
            }
            else
            {
                solzszve = zve;
            }

            if (solzszve < 1M)
            {
                solzszve = 0M;
                x = 0M;
            }
            else
            {
                x = (long)Math.Floor(solzszve / kztab);
            }

            if (stkl < 5L)
            {
                uptab22();
            }
            else
            {
                mst5_6();
            }

            // solzfrei was already scaled by kztab in msolz. Above it, solzs is 5.5 % of sts with
            // no 11.9 % limit; for example sts 10000 gives 550.
            solzsbmg = (long)(st * f);
            if (solzsbmg > solzfrei)
            {
                solzs = (long)Math.Floor((decimal)(sts * 5.5)) / 100L;
            }
            else
            {
                solzs = 0L;
            }
        }

        private void mvmt()
        {
            // A negative vkapa counts as 0 in both the guard and the sums below.
            if (vkapa < 0L)
            {
                vkapa = 0L;
            }

            if (vmt + vkapa > 0L)
            {
                // lst1 is the tax without vmt and vkapa: lstso if msonst computed one, else lstoso
                // from a new mosonst.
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
                // lst3 taxes all amounts in full with kennvmt 2, so mre4abz takes entsch off
                // zre4vp.
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                kennvmt = 2L;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100L;
                // mre4abz undoes the caps on zre4vp before the fifth-rule pass with kennvmt 1
                // yields lst2.
                mre4abz();
                zre4vp = zre4vp - jre4ent / 100 - sonstent / 100;
                kennvmt = 1L;
                mlstjahr();
                lst2 = st * 100L;
                // stv is the smaller of the two increases over lst1, floored at 0, with f applied
                // only when positive.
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

                // stv is added to jbmg in whole euros to test against solzfrei; solzv itself is
                // 5.5 % of stv, floored.
                solzvbmg = stv / 100L + jbmg;
                if (solzvbmg > solzfrei)
                {
                    solzv = (long)Math.Floor((decimal)(stv * 5.5)) / 100L;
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

        private void mosonst()
        {
            // Yearly amounts without the one-off items, in whole euros from long division; jre4ent
            // is removed from zre4vp.
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;
            mre4();
            mre4abz();
            zre4vp -= jre4ent / 100;
            mztabfb();
            vfrbs1 = (long)((anp + fvb + fvbz) * 100M);
            mlstjahr();
            wvfrbo = (long)((zve - gfb) * 100M);
            if (wvfrbo < 0L)
            {
                wvfrbo = 0L;
            }

            // lstoso keeps this tax in cents for msonst and mvmt.
            lstoso = st * 100L;
        }

        private void mre4sonst()
        {
            mre4();
            // fvbso and fvbzso, which include vbezbso, replace fvb and fvbz before the base is
            // rebuilt; mbv is added to zre4vp.
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp + (mbv / 100) - (jre4ent / 100) - (sonstent / 100);
            fvbz = fvbzso;
            mztabfb();
            // vfrbs2 is the rise in allowances over vfrbs1 from mosonst, in cents.
            vfrbs2 = (long)((anp + fvb + fvbz) * 100M - (decimal)vfrbs1);
        }

        private void uptab22()
        {
            // Bases up to gfb pay 0; the two lower zones are quadratic in y with rw cut to three
            // decimals. For example x = 20000: y = 0.5074, rw = 104.742 + 2397, st =
            // floor(2501.742 * 0.5074 + 938.24) = 2207.
            if (x < gfb + 1L)
            {
                st = 0L;
            }
            else
            {
                if (x < 14927M)
                {
                    y = (x - gfb) / 10000M;
                    rw = y * 1008.7M;
                    rw = Math.Floor(rw * 1000) / 1000;
                    rw += 1400M;
                    st = (long)Math.Floor(rw * y);
                }
                else
                {
                    if (x < 58597M)
                    {
                        y = (x - 14926M) / 10000M;
                        rw = y * 206.43M;
                        rw = Math.Floor(rw * 1000) / 1000;
                        rw += 2397M;
                        rw *= y;
                        st = (long)Math.Floor(rw + 938.24M);
                    }
                    else
                    {
                        // The upper zones are linear, at 0.42 and then 0.45 per euro minus a
                        // constant.
                        if (x < 277826M)
                        {
                            st = (long)Math.Floor((x * 0.42M) - 9267.53M);
                        }
                        else
                        {
                            st = (long)Math.Floor((x * 0.45M) - 17602.28M);
                        }
                    }
                }
            }

            st *= kztab;
        }

        private void uptab10_alt()
        {
            if (x < 8005M)
            {
                st = 0L;
            }
            else
            {
                if (x < 13470M)
                {
                    y = (x - 8004M) / 10000M;
                    rw = y * 912.17M;
                    rw = Math.Floor(rw * 1000) / 1000;
                    rw += 1400M;
                    st = (long)Math.Floor(rw * y);
                }
                else
                {
                    if (x < 52882M)
                    {
                        y = (x - 13469M) / 10000M;
                        rw = y * 228.74M;
                        rw = Math.Floor(rw * 1000) / 1000;
                        rw += 2397M;
                        rw *= y;
                        st = (long)Math.Floor(rw + 1038M);
                    }
                    else
                    {
                        if (x < 250731M)
                        {
                            st = (long)Math.Floor(x * 0.42M - 8172M);
                        }
                        else
                        {
                            st = (long)Math.Floor(x * 0.45M - 15694M);
                        }
                    }
                }
            }

            st *= kztab;
        }

        private long rounddown(decimal a)
        {
            long num = (long)a;
            if (a - num <= 0.5M)
            {
                return num;
            }
            return num + 1L;
        }

        private long roundup(decimal a)
        {
            long num = (long)a;
            if (a - num > 0M)
            {
                return num + 1L;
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

        private long RoundUpToWholeCent(decimal p)
        {
            return roundup(p * 100M) / 100L;
        }

        private long RoundDownToWholeCent(decimal p)
        {
            return rounddown(p * 100M) / 100L;
        }

        /// <summary>
        /// Indexed by j from mre4, which clamps to 1..36; index 0 equals index 1.
        /// </summary>
        public decimal[] tab1 = new decimal[]
        {
            0.400M, 0.400M, 0.384M, 0.368M, 0.352M, 0.336M, 0.320M, 0.304M, 0.288M, 0.272M, 0.256M, 0.240M, 0.224M,
            0.208M, 0.192M, 0.176M, 0.160M, 0.152M, 0.144M, 0.136M, 0.128M, 0.120M, 0.112M, 0.104M, 0.096M, 0.088M,
            0.080M, 0.072M, 0.064M, 0.056M, 0.048M, 0.040M, 0.032M, 0.024M, 0.016M, 0.008M, 0.000M
        };

        /// <summary>
        /// Yearly caps for fvb and fvbso, indexed by j.
        /// </summary>
        public long[] tab2 = new long[]
        {
            3000L, 3000L, 2880L, 2760L, 2640L, 2520L, 2400L, 2280L, 2160L, 2040L, 1920L, 1800L, 1680L, 1560L, 1440L, 1320L,
            1200L, 1140L, 1080L, 1020L, 960L, 900L, 840L, 780L, 720L, 660L, 600L, 540L, 480L, 420L, 360L, 300L, 240L, 180L, 120L,
            60L, 0L
        };

        /// <summary>
        /// Yearly values for fvbz and fvbzso, indexed by j.
        /// </summary>
        public long[] tab3 = new long[]
        {
            900L, 900L, 864L, 828L, 792L, 756L, 720L, 684L, 648L, 612L, 576L, 540L, 504L, 468L, 432L, 396L, 360L, 342L, 324L,
            306L, 288L, 270L, 252L, 234L, 216L, 198L, 180L, 162L, 144L, 126L, 108L, 90L, 72L, 54L, 36L, 18L, 0L
        };

        /// <summary>
        /// Indexed by k from mre4alte, clamped to 1..36.
        /// </summary>
        public decimal[] tab4 = new decimal[]
        {
            0.400M, 0.400M, 0.384M, 0.368M, 0.352M, 0.336M, 0.320M, 0.304M, 0.288M, 0.272M, 0.256M, 0.240M, 0.224M,
            0.208M, 0.192M, 0.176M, 0.160M, 0.152M, 0.144M, 0.136M, 0.128M, 0.120M, 0.112M, 0.104M, 0.096M, 0.088M,
            0.080M, 0.072M, 0.064M, 0.056M, 0.048M, 0.040M, 0.032M, 0.024M, 0.016M, 0.008M, 0.000M
        };

        /// <summary>
        /// Caps on alte, indexed by k.
        /// </summary>
        public long[] tab5 = new long[]
        {
            1900L, 1900L, 1824L, 1748L, 1672L, 1596L, 1520L, 1444L, 1368L, 1292L, 1216L, 1140L, 1064L, 988L, 912L, 836L, 760L,
            722L, 684L, 646L, 608L, 570L, 532L, 494L, 456L, 418L, 380L, 342L, 304L, 266L, 228L, 190L, 152L, 114L, 76L, 38L, 0L
        };
    }
}
