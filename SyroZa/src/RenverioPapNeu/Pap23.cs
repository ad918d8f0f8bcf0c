/*
 * Computes a set of yearly tax-style amounts from about three dozen inputs, then turns each yearly
 * figure into a share for the pay period given by lzz. The public entry copies its parameters into
 * fields, zeroes a list of intermediate values, runs lst2023, and casts the result fields to the
 * int out parameters. lst2023 runs private steps in a fixed order: constants, annualising,
 * allowance lookups in the tab arrays, deductions, the regular amount, the one-off amount (msonst)
 * and the vmt/vkapa amount (mvmt). Every step reads and writes the class fields rather than
 * passing values, so each one depends on what the earlier steps left behind. The tax itself comes
 * from the five-zone formula in uptab23, or from mst5_6 when stkl is 5 or more.
 */
namespace RenverioPapNeu
{
    public class Pap23
    {
        /// <summary>
        /// Factor table indexed by j (1 to 36) in mre4. Index 0 repeats index 1, the values fall in
        /// steps to 0 at index 36, and mre4 multiplies vbezb and vbezbso by the entry.
        /// </summary>
        public decimal[] tab1 = new decimal[37]
   {
      0.4m, 0.4m, 0.384m, 0.368m, 0.352m, 0.336m, 0.32m, 0.304m, 0.288m, 0.272m,
      0.256m, 0.24m, 0.224m, 0.208m, 0.192m, 0.176m, 0.16m, 0.152m, 0.144m, 0.136m,
      0.128m, 0.12m, 0.112m, 0.104m, 0.096m, 0.088m, 0.08m, 0.072m, 0.064m, 0.056m,
      0.048m, 0.04m, 0.032m, 0.024m, 0.016m, 0.008m, 0.0m
   };
        /// <summary>
        /// Upper limit for fvb and fvbso, indexed by the same j as tab1. When lzz is 1, mre4
        /// prorates it by zmvb months.
        /// </summary>
        public long[] tab2 = new long[37]
   {
      3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040,
      1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020,
      960, 900, 840, 780, 720, 660, 600, 540, 480, 420,
      360, 300, 240, 180, 120, 60, 0
   };
        /// <summary>
        /// Upper limit for fvbz and fvbzso, indexed by j like tab2 and prorated the same way when
        /// lzz is 1.
        /// </summary>
        public long[] tab3 = new long[37]
   {
      900, 900, 864, 828, 792, 756, 720, 684, 648, 612,
      576, 540, 504, 468, 432, 396, 360, 342, 324, 306,
      288, 270, 252, 234, 216, 198, 180, 162, 144, 126,
      108, 90, 72, 54, 36, 18, 0
   };
        /// <summary>
        /// Factor that mre4alte applies to bmg, indexed by k, which is derived from ajahr.
        /// </summary>
        public decimal[] tab4 = new decimal[37]
   {
      0.4m, 0.4m, 0.384m, 0.368m, 0.352m, 0.336m, 0.32m, 0.304m, 0.288m, 0.272m,
      0.256m, 0.24m, 0.224m, 0.208m, 0.192m, 0.176m, 0.16m, 0.152m, 0.144m, 0.136m,
      0.128m, 0.12m, 0.112m, 0.104m, 0.096m, 0.088m, 0.08m, 0.072m, 0.064m, 0.056m,
      0.048m, 0.04m, 0.032m, 0.024m, 0.016m, 0.008m, 0.0m
   };
        /// <summary>
        /// Upper limit hbalte for alte, indexed by k like tab4.
        /// </summary>
        public long[] tab5 = new long[37]
   {
      1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292,
      1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646,
      608, 570, 532, 494, 456, 418, 380, 342, 304, 266,
      228, 190, 152, 114, 76, 38, 0
   };
        /// <summary>
        /// Input fields, filled from the same-named parameters of calc_lohnsteuer_2023 on every
        /// call.
        /// </summary>
        long af, ajahr, alter1, entsch;
        decimal f;
        long jfreib, jhinzu, jre4, jre4ent, jvbez, krv;
        decimal kvz;
        long lzz, lzzfreib, lzzhinzu, mbv, pkpv, pkv, pvs, pvz, r, re4, sonstb, sonstent, sterbe, stkl, vbez, vbezm, vbezs, vbs, vjahr,
         vkapa, vmt;
        decimal zkf;
        long zmvb;
        /// <summary>
        /// Result fields that the steps fill in. They are copied to the out parameters after
        /// lst2023 returns.
        /// </summary>
        long bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv, vkvlzz, vkvsonst,
         vfrb, vfrbs1, vfrbs2, wvfrb, wvfrbo, wvfrbm;
        decimal alte, bmg, fvb, fvbso;
        long anp, anteil1;
        long bbgkvpv;
        long bbgrv, diff,
         efa;
        long fvbz, fvbzso;
        long gfb, hbalte, hfvb;
        decimal hfvbz, hfvbzso;
        long hoch, j, jbmg;
        decimal jlfreib, jlhinzu;
        long jw, k, kennvmt, kfb;
        decimal kvsatzag, kvsatzan;
        long kztab, lstjahr, lst1, lst2, lst3, lstoso, lstso, mist;
        decimal pvsatzag, pvsatzan, rvsatzan, rw;
        long sap, solzfrei;
        decimal solzj, solzmin;
        long solzsbmg;
        decimal solzszve;
        long solzvbmg, st, st1, st2, stovmt;
        /// <summary>
        /// Only set, to 1, when krv is below 2. upevp reads it only in that same case.
        /// </summary>
        public decimal tbsvorv;
        long vbezb, vbezbso;
        long vergl;
        decimal vhb;
        long vkv;
        decimal vsp, vspn, vsp1, vsp2, vsp3;
        long w1stkl5,
         w2stkl5, w3stkl5;
        decimal x, y, zre4, zre4j, zre4vp,
         ztabfb, zvbez, zvbezj, zve;
        long zx, zzx;
        /// <summary>
        /// Amounts with a scale of 100 come in as long and are divided by 100 inside. The results
        /// are returned as int casts of the long result fields.
        /// </summary>
        public void calc_lohnsteuer_2023(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu,
         long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _mbv, long _pkpv,
         long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm,
         long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz,
         out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1,
         out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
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
            mbv = _mbv;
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

            // Intermediates that are zeroed so values from an earlier call on the same instance do
            // not carry over. Fields that are not listed here keep their old value until a step
            // overwrites them.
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

            // The result fields are read only after the whole chain has finished, because msonst
            // and stsmin can still change lstlzz, solzlzz and bk after mberech has set them.
            lst2023();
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

        void lst2023()
        {
            // The order matters. mpara sets the rates and limits that later steps read. vbezbso
            // and kennvmt must be zero before the regular pass. msonst sets lzz to 1 and fills
            // lstso, and mvmt then uses both.
            mpara();
            mre4jl();
            vbezbso = 0;
            kennvmt = 0;
            mre4();
            mre4abz();
            mberech();
            msonst();
            mvmt();
        }

        void mpara()
        {
            // bbgrv and rvsatzan are set only when krv is 0 or 1. When krv is above 1, upevp never
            // reads them.
            if (krv < 2)
            {
                if (krv == 0)
                    bbgrv = 87600;
                else
                    bbgrv = 85200;
                rvsatzan = 0.093m;
                tbsvorv = 1m;
            }
            bbgkvpv = 59850;
            // Example: kvz 1.6 gives 1.6 / 2 / 100 + 0.07 = 0.078.
            kvsatzan = (kvz / 2 / 100) + 0.07m;
            kvsatzag = 0.078m;
            if (pvs == 1)
            {
                pvsatzan = 0.02025m;
                pvsatzag = 0.01025m;
            }
            else
            {
                pvsatzan = 0.01525m;
                pvsatzag = 0.01525m;
            }
            // pvz equal to 1 adds 0.0035 to the employee rate only, on top of whichever pvs branch
            // was taken.
            if (pvz == 1) pvsatzan = pvsatzan + 0.0035m;
            // w1stkl5, w2stkl5 and w3stkl5 are the zone edges used by mst5_6. gfb is the zero-tax
            // edge in uptab23, and solzfrei is the limit used in msolz.
            w1stkl5 = 12485;
            w2stkl5 = 31404;
            w3stkl5 = 222260;
            gfb = 10908;
            solzfrei = 17543;
        }

        void mre4jl()
        {
            // Converts the period amounts to yearly amounts and removes the 100 scale: lzz 1
            // leaves them as they are, 2 multiplies by 12, 3 by 360/7, and 4 by 360. Example: lzz
            // 2 and re4 300000 give zre4j 36000. Any other lzz leaves the four values at the zero
            // they were reset to.
            switch (lzz)
            {
                case 1:
                    zre4j = (decimal)re4 / 100;
                    zvbezj = (decimal)vbez / 100;
                    jlfreib = (decimal)lzzfreib / 100;
                    jlhinzu = (decimal)lzzhinzu / 100;
                    break;
                case 2:
                    zre4j = (decimal)re4 * 12 / 100;
                    zvbezj = (decimal)vbez * 12 / 100;
                    jlfreib = (decimal)lzzfreib * 12 / 100;
                    jlhinzu = (decimal)lzzhinzu * 12 / 100;
                    break;
                case 3:
                    zre4j = (decimal)re4 * 360 / 7 / 100;
                    zvbezj = (decimal)vbez * 360 / 7 / 100;
                    jlfreib = (decimal)lzzfreib * 360 / 7 / 100;
                    jlhinzu = (decimal)lzzhinzu * 360 / 7 / 100;
                    break;
                case 4:
                    zre4j = (decimal)re4 * 360 / 100;
                    zvbezj = (decimal)vbez * 360 / 100;
                    jlfreib = (decimal)lzzfreib * 360 / 100;
                    jlhinzu = (decimal)lzzhinzu * 360 / 100;
                    break;
            }
            // When af is 0, f becomes 1, so every later multiplication by f leaves the result
            // unchanged.
            if (af == 0) f = 1;
        }

        void mre4()
        {
            // With no yearly vbez amount, all four allowances are zero and mre4alte is still run.
            if (zvbezj == 0)
            {
                fvbz = 0;
                fvb = 0;
                fvbzso = 0;
                fvbso = 0;
            }
            else
            {
                // j picks the table row: vjahr before 2006 gives 1, vjahr 2006 to 2039 gives vjahr
                // minus 2004 (2023 gives 19), and 2040 or later gives 36.
                if (vjahr < 2006)
                    j = 1;
                else if (vjahr < 2040)
                    j = vjahr - 2004;
                else
                    j = 36;

                // With lzz 1, the caps are prorated by zmvb months. For j 19 and zmvb 6, hfvb is
                // 1020 / 12 = 85 (integer division) times 6 = 510, and fvbz is the ceiling of 306
                // / 12 × 6 = 153.
                if (lzz == 1)
                {
                    vbezb = (vbezm * zmvb) + vbezs;
                    hfvb = tab2[j] / 12 * zmvb;
                    fvbz = (long)(System.Math.Ceiling(tab3[j] / 12.0m * zmvb));
                }
                else
                {
                    vbezb = (vbezm * 12) + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // Example: vbezb 2000000 with tab1[19] = 0.136 gives 2000000 × 0.136 × 100 / 10000
                // = 2720. This is then capped at hfvb (1020 when lzz is not 1) and then at zvbezj.
                fvb = System.Math.Ceiling(System.Math.Floor((vbezb * tab1[j]) * 100)) / 10000;
                if (fvb > hfvb)
                    fvb = hfvb;
                if (fvb > zvbezj)
                    fvb = zvbezj;
                // fvbso adds the same factor applied to vbezbso. It is capped at the full-year
                // tab2[j] rather than at the prorated hfvb.
                fvbso = fvb + (System.Math.Ceiling(System.Math.Floor((vbezbso * tab1[j]) * 100)) / 10000);
                if (fvbso > tab2[j])
                    fvbso = tab2[j];
                // hfvbzso is what is left of vbezb plus vbezbso after fvbso. fvbzso may not exceed
                // it, and may not exceed tab3[j].
                hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                fvbzso = (long)System.Math.Ceiling((decimal)(fvbz + (vbezbso / 100)));
                if (fvbzso > hfvbzso)
                    fvbzso = (long)System.Math.Ceiling(hfvbzso);
                if (fvbzso > tab3[j]) fvbzso = tab3[j];
                // fvbz may not exceed the part of vbezb that is left after fvb.
                hfvbz = vbezb / 100 - fvb;
                if (fvbz > hfvbz)
                    fvbz = (long)System.Math.Ceiling(hfvbz);
            }
            mre4alte();
        }

        void mre4alte()
        {
            // With alter1 equal to 0, alte stays 0 and k is not computed.
            if (alter1 == 0)
            {
                alte = 0;
                return;
            }
            // k follows the same three-way rule as j, but is based on ajahr.
            if (ajahr < 2006)
                k = 1;
            else if (ajahr < 2040)
                k = ajahr - 2004;
            else
                k = 36;
            // Example: k 19 (tab4 0.136, tab5 646) and bmg 10000 give 1360, which is capped to
            // 646.
            bmg = zre4j - zvbezj;
            alte = System.Math.Ceiling(bmg * tab4[k]);
            hbalte = tab5[k];
            if (alte > hbalte)
                alte = hbalte;
        }

        void mre4abz()
        {
            // The yearly base is reduced by the allowances and jlfreib, increased by jlhinzu, and
            // never goes below 0.
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < 0) zre4 = 0;
            // zre4vp is the base that upevp and mvsp use. When kennvmt is 2, entsch/100 is taken
            // off it.
            zre4vp = zre4j;
            if (kennvmt == 2)
                zre4vp = zre4vp - (entsch / 100);
            zvbez = zvbezj - fvb;
            if (zvbez < 0) zvbez = 0;
        }

        void mberech()
        {
            // mztabfb must run first, because it sets anp, kfb and ztabfb, which vfrb and mlstjahr
            // then read.
            mztabfb();
            vfrb = (long)((anp + fvb + fvbz) * 100);
            mlstjahr();
            wvfrb = (long)((zve - gfb) * 100);
            if (wvfrb < 0) wvfrb = 0;
            // The yearly amount is st multiplied by f and truncated to a long.
            lstjahr = (long)(st * f);
            uplstlzz();
            upvkvlzz();
            // With zkf above 0, kfb is added to ztabfb and the amount is computed again. The
            // resulting jbmg feeds msolz and bk only, while lstlzz keeps the amount without kfb.
            if (zkf > 0)
            {
                ztabfb = ztabfb + kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else
                jbmg = lstjahr;
            msolz();
        }

        void mztabfb()
        {
            anp = 0;
            // fvbz is lowered to the floor of zvbez when zvbez is smaller than it.
            if (zvbez >= 0 && zvbez < fvbz)
                fvbz = (long)System.Math.Floor(zvbez);
            if (stkl < 6)
            {
                // Part of anp comes from zvbez: the ceiling of zvbez minus fvbz, at most 102.
                if (zvbez > 0)
                {
                    decimal diff = zvbez - fvbz;
                    if (diff < 102)
                        anp = (long)System.Math.Ceiling(diff);
                    else anp = 102;
                }

            }
            else
            {
                fvbz = 0;
                fvbzso = 0;
            }
            // The wage part is added to anp: zre4 minus zvbez, at most 1230. Example: zvbez 0 and
            // zre4 800 give anp 800, while zre4 40000 gives anp 1230.
            if (stkl < 6 && zre4 > zvbez)
            {
                decimal diff = zre4 - zvbez;
                if (diff < 1230)
                    anp = (long)System.Math.Ceiling(anp + diff);
                else
                    anp = anp + 1230;
            }
            // kztab is 2 only for stkl 3. upmlst then divides the base by 2, and uptab23 doubles
            // the tax.
            kztab = 1;
            switch (stkl)
            {
                case 1:
                    sap = 36;
                    // (long)(10 × zkf) keeps only tenths of zkf. Example: zkf 1.5 gives 15 × 8952
                    // / 10 = 13428, and zkf 0.55 gives 5 × 8952 / 10 = 4476.
                    kfb = (long)(10 * zkf) * 8952 / 10;
                    break;
                case 2:
                    efa = 4008;
                    sap = 36;
                    kfb = (long)(10 * zkf) * 8952 / 10;
                    break;
                case 3:
                    kztab = 2;
                    sap = 36;
                    kfb = (long)(10 * zkf) * 8952 / 10;
                    break;
                case 4:
                    sap = 36;
                    // stkl 4 uses half the per-unit amount. Example: zkf 1 gives 4476.
                    kfb = (long)(10 * zkf) * 4476 / 10;
                    break;
                case 5:
                    sap = 36;
                    kfb = 0;
                    break;
                default:
                    kfb = 0;
                    break;
            }
            // efa is set only for stkl 2. For stkl 6 and above, sap is not set here, so it keeps
            // its last value, which is zero after the reset at the start of each call.
            ztabfb = efa + anp + sap + fvbz;
        }

        void mlstjahr()
        {
            upevp();
            // When kennvmt is not 1, the tax is computed on zve directly.
            if (kennvmt != 1)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
                return;
            }
            // When kennvmt is 1, vmt and vkapa are first taken out of zve.
            zve = zre4 - ztabfb - vsp - (vmt / 100) - (vkapa / 100);
            // If that makes zve negative, the tax is computed on one fifth of the amount before
            // vmt and vkapa were taken out, and then multiplied by 5.
            if (zve < 0)
            {
                zve = (zve + (vmt / 100) + (vkapa / 100)) / 5;
                upmlst();
                st = st * 5;
                return;
            }
            // Otherwise the tax without vmt and vkapa is kept as stovmt, then one fifth of vmt
            // plus vkapa is added and the tax computed again. Five times the increase is added to
            // stovmt. Example: stovmt 1000 and a second result of 1300 give 1000 + 5 × 300 = 2500.
            upmlst();
            stovmt = st;
            zve = zve + ((vmt + vkapa) / 500);
            upmlst();
            st = ((st - stovmt) * 5) + stovmt;
        }

        void upvkvlzz()
        {
            // Gives vkvlzz, the period share of vkv, using the current lzz.
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        void upvkv()
        {
            // When pkv is above 0, vkv is the larger of vsp2 and vsp3, multiplied by 100 and
            // truncated. Otherwise it is 0.
            if (pkv > 0)
            {
                if (vsp2 > vsp3)
                    vkv = (long)(vsp2 * 100);
                else
                    vkv = (long)(vsp3 * 100);
                return;
            }
            vkv = 0;
        }

        void uplstlzz()
        {
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
        }

        void upmlst()
        {
            // A zve below 1 is set to 0, so the tax formulas never receive a negative base.
            if (zve < 1)
            {
                zve = 0;
                x = 0;
            }
            else
                x = System.Math.Floor(zve / (decimal)kztab);
            if (stkl < 5)
            {
                uptab23();
                return;
            }
            mst5_6();
        }

        void upevp()
        {
            // When krv is above 1, vsp1 is 0. Otherwise zre4vp is first capped at bbgrv, and this
            // cap stays in place for mvsp.
            if (krv > 1)
                vsp1 = 0;
            else
            {
                if (zre4vp > bbgrv)
                    zre4vp = bbgrv;
                vsp1 = tbsvorv * zre4vp;
                vsp1 = vsp1 * rvsatzan;
            }
            // vsp2 is 12 percent of zre4vp, capped at 3000 for stkl 3 and at 1900 for all other
            // values.
            vsp2 = 0.12m * zre4vp;
            if (stkl == 3)
                vhb = 3000;
            else
                vhb = 1900;
            if (vsp2 > vhb)
                vsp2 = vhb;
            // vsp ends up as the larger of two totals. Example: zre4vp 40000, krv 0, kvz 1.6, pvs
            // 0 and pvz 0 give vsp1 3720 and vsp2 1900, so vspn is 5620. mvsp gives vsp3 = 40000 ×
            // 0.09325 = 3730, and vsp is the ceiling of 3730 + 3720 = 7450, which wins.
            vspn = System.Math.Ceiling(vsp1 + vsp2);
            mvsp();
            if (vspn > vsp)
                vsp = vspn;
        }

        void mvsp()
        {
            // This changes zre4vp in place, after upevp has already used the higher value for vsp1
            // and vsp2.
            if (zre4vp > bbgkvpv)
                zre4vp = bbgkvpv;
            if (pkv > 0)
            {
                // When pkv is above 0, vsp3 comes from pkpv × 12 / 100 in long arithmetic. stkl 6
                // gets 0, and pkv 2 subtracts zre4vp multiplied by the two ag rates.
                if (stkl == 6)
                    vsp3 = 0;
                else
                {
                    vsp3 = pkpv * 12 / 100;
                    if (pkv == 2)
                        vsp3 = vsp3 - (zre4vp * (kvsatzag + pvsatzag));
                }
            }
            else
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            vsp = System.Math.Ceiling(vsp3 + vsp1);
        }

        void mst5_6()
        {
            // Above w2stkl5, the base up to w2stkl5 is taxed by up5_6, the part up to w3stkl5 at
            // 0.42, and the part above w3stkl5 at 0.45.
            zzx = (long)x;
            if (zzx > w2stkl5)
            {
                zx = w2stkl5;
                up5_6();
                if (zzx > w3stkl5)
                {
                    st = (long)(st + ((w3stkl5 - w2stkl5) * 0.42));
                    st = (long)System.Math.Floor(st + ((zzx - w3stkl5) * 0.45));
                    return;
                }
                st = (long)System.Math.Floor(st + ((zzx - w2stkl5) * 0.42));
                return;
            }
            // At or below w2stkl5, up5_6 is applied to the whole base. Above w1stkl5, the result
            // is compared with up5_6 at w1stkl5 plus 0.42 on the excess, and the smaller one is
            // kept.
            zx = zzx;
            up5_6();
            if (zzx > w1stkl5)
            {
                vergl = st;
                zx = w1stkl5;
                up5_6();
                hoch = (long)System.Math.Floor(st + ((zzx - w1stkl5) * 0.42));
                if (hoch < vergl)
                    st = hoch;
                else
                    st = (long)vergl;
            }
        }

        void up5_6()
        {
            // Runs uptab23 at 1.25 and at 0.75 times zx and takes the larger of twice the
            // difference and 14 percent of zx. Example: zx 12000 gives 736 at 15000 and 0 at 9000,
            // so diff is 1472. mist is 1680, and st is 1680.
            x = (decimal)(zx * 1.25);
            uptab23();
            st1 = st;
            x = (decimal)(zx * 0.75);
            uptab23();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)System.Math.Floor(zx * 0.14);
            if (mist > diff)
                st = mist;
            else
                st = diff;
        }

        void msolz()
        {
            // solzfrei is multiplied by kztab in place. msolzsts and mvmt later compare against
            // this multiplied value, and mpara resets it on the next call.
            solzfrei = solzfrei * kztab;
            if (jbmg > solzfrei)
            {
                // The yearly amount is 5.5 percent of jbmg, but no more than 11.9 percent of the
                // excess over solzfrei. Example: with kztab 1 and jbmg 18000, 990 is replaced by
                // (18000 − 17543) × 0.119 = 54.383, so jw is 5438.
                solzj = (decimal)System.Math.Floor((jbmg * 5.5m)) / 100;
                solzmin = ((jbmg - (decimal)solzfrei) * 119) / 1000;
                if (solzmin < solzj)
                    solzj = solzmin;
                jw = (long)(solzj * 100);
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0;
            }
            // bk is the period share of jbmg when r is above 0, and 0 otherwise.
            if (r > 0)
            {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            }
            else
                bk = 0;
        }

        void upanteil()
        {
            // Divides a yearly jw by the period: lzz 1 keeps it, 2 divides by 12, 3 multiplies by
            // 7/360, and 4 divides by 360. The result is truncated after removing the extra 100
            // scale. Example: lzz 2 and jw 5438 give 543800 / 12 = 45316 (long division), then
            // 453.16, then 453. Any other lzz leaves anteil1 unchanged.
            switch (lzz)
            {
                case 1:
                    anteil1 = jw;
                    break;
                case 2:
                    anteil1 = (long)System.Math.Floor(System.Math.Round((decimal)(jw * 100 / 12)) / 100);
                    break;
                case 3:
                    anteil1 = (long)System.Math.Floor(System.Math.Round((decimal)(jw * 7 * 100 / 360)) / 100);
                    break;
                case 4:
                    anteil1 = (long)System.Math.Floor(System.Math.Round((decimal)(jw * 100 / 360)) / 100);
                    break;
            }
        }

        void msonst()
        {
            // From here on, the steps treat all amounts as yearly. mre4 prorates by zmvb, and a
            // zmvb of 0 is read as 12.
            lzz = 1;
            if (zmvb == 0)
                zmvb = 12;
            // With no sonstb and no mbv, every one-off result is zeroed and lstso stays 0. mvmt
            // then runs mosonst itself.
            if (sonstb == 0 && mbv == 0)
            {
                vkvsonst = 0;
                lstso = 0;
                vfrbs1 = 0;
                vfrbs2 = 0;
                wvfrbo = 0;
                wvfrbm = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
                return;
            }
            // mosonst computes the amount without the one-off payment. vkvsonst keeps the vkv of
            // that pass so the difference can be taken afterwards.
            mosonst();
            upvkv();
            vkvsonst = vkv;
            // The yearly figures are rebuilt with sonstb and vbs, and sterbe becomes vbezbso for
            // the fvbso and fvbzso limits.
            zre4j = (jre4 + sonstb) / 100;
            zvbezj = (jvbez + vbs) / 100;
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();
            wvfrbm = (long)((zve - gfb) * 100);
            if (wvfrbm < 0)
                wvfrbm = 0;
            upvkv();
            vkvsonst = vkv - vkvsonst;
            lstso = st * 100;
            // sts is the increase over the amount without the one-off payment, multiplied by f.
            // stsmin handles a negative increase.
            sts = (long)((lstso - lstoso) * f);
            stsmin();
        }

        void stsmin()
        {
            // A negative sts with mbv set is taken off lstlzz, solzlzz and bk, each clamped at 0.
            // Then sts and solzs are set to 0.
            if (sts < 0)
            {
                if (mbv != 0)
                {
                    lstlzz = lstlzz + sts;
                    if (lstlzz < 0)
                        lstlzz = 0;
                    solzlzz += (long)System.Math.Floor(sts * 5.5m) / 100;
                    if (solzlzz < 0)
                        solzlzz = 0;
                    bk = bk + sts;
                    if (bk < 0)
                        bk = 0;
                }
                sts = 0;
                solzs = 0;
            }
            else
                msolzsts();
            if (r > 0)
                bks = sts;
            else
                bks = 0;
        }

        void msolzsts()
        {
            // Recomputes the tax on zve minus kfb only to compare it with solzfrei. This
            // overwrites x and st.
            if (zkf > 0)
                solzszve = zve - kfb;
            else
                solzszve = zve;
            if (solzszve < 1)
            {
                solzszve = 0;
                x = 0;
            }
            else
                x = (long)System.Math.Floor(solzszve / (decimal)kztab);
            if (stkl < 5)
                uptab23();
            else
                mst5_6();
            solzsbmg = (long)(st * f);
            if (solzsbmg > solzfrei)
            {
                // solzs is 5.5 percent of sts, floored.
                solzs = (long)System.Math.Floor(sts * 5.5m) / 100;
                return;
            }
            solzs = 0;
        }

        void mvmt()
        {
            if (vkapa < 0)
                vkapa = 0;
            // lst1 is the amount without vmt and vkapa: lstso if msonst produced one, otherwise
            // the result of mosonst.
            if ((vmt + vkapa) > 0)
            {
                if (lstso == 0)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                    lst1 = lstso;
                // The first pass, with kennvmt 2, treats vmt and vkapa as ordinary yearly income,
                // and mre4abz takes entsch off zre4vp. The result is lst3.
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                // The second pass rebuilds zre4vp without mbv and uses the fifth method in
                // mlstjahr, with kennvmt 1. The result is lst2.
                mre4abz();
                zre4vp = zre4vp - (jre4ent / 100) - (sonstent / 100);
                kennvmt = 1;
                mlstjahr();
                lst2 = st * 100;
                // stv is the smaller of the two increases over lst1, clamped at 0 and multiplied
                // by f.
                stv = lst2 - lst1;
                lst3 = lst3 - lst1;
                if (lst3 < stv)
                    stv = lst3;
                if (stv < 0)
                    stv = 0;
                else
                    stv = (long)System.Math.Floor(stv * f);
                // The limit test uses stv/100 plus jbmg from the regular pass.
                solzvbmg = (stv / 100) + jbmg;
                if (solzvbmg > solzfrei)
                {
                    solzv = (long)System.Math.Floor(stv * 5.5m) / 100;
                }
                else
                    solzv = 0;
                if (r > 0)
                    bkv = stv;
                else
                    bkv = 0;
                return;
            }
            stv = 0;
            solzv = 0;
            bkv = 0;
        }

        void mosonst()
        {
            // Builds the yearly figures from jre4, jvbez, jfreib and jhinzu alone, without any
            // one-off payment, using long division by 100.
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;
            mre4();
            mre4abz();
            zre4vp = zre4vp - (jre4ent / 100);
            mztabfb();
            // vfrbs1, wvfrbo and lstoso hold this baseline. mre4sonst subtracts vfrbs1 to get
            // vfrbs2, and msonst and mvmt subtract lstoso.
            vfrbs1 = (long)((anp + fvb + fvbz) * 100);
            mlstjahr();
            wvfrbo = (long)((zve - gfb) * 100);
            if (wvfrbo < 0)
                wvfrbo = 0;
            lstoso = st * 100;
        }

        void mre4sonst()
        {
            // mre4 is run first so that fvbso and fvbzso exist. They then replace fvb and fvbz
            // before mre4abz and mztabfb use them.
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp + (mbv / 100) - (jre4ent / 100) - (sonstent / 100);
            fvbz = fvbzso;
            mztabfb();
            // vfrbs2 is the amount added compared with the vfrbs1 baseline.
            vfrbs2 = (long)(((anp + fvb + fvbz) * 100) - vfrbs1);
        }
        /// <summary>
        /// Five zones: up to gfb, 0; below 16000 and below 62810, two polynomial zones in y, with
        /// rw truncated to three decimals; then 0.42 and 0.45 linear zones. Example: x 20000 gives
        /// y 0.4001, rw 77.055 + 2397 = 2474.055, times y is about 989.87, plus 966.53 gives st
        /// 1956.
        /// </summary>
        void uptab23()
        {
            if (x < (gfb + 1))
                st = 0;
            else if (x < 16000)
            {
                y = (x - gfb) / 10000;
                rw = y * 979.18m;
                rw = System.Math.Floor(rw * 1000) / 1000;
                rw = rw + 1400;
                st = (long)System.Math.Floor(rw * y);
            }
            else if (x < 62810)
            {
                y = (x - 15999) / 10000;
                rw = y * 192.59m;
                rw = System.Math.Floor(rw * 1000) / 1000;
                rw = rw + 2397;
                rw = rw * y;
                st = (long)System.Math.Floor(rw + 966.53m);
            }
            else if (x < 277826)
                st = (long)System.Math.Floor((x * 0.42m) - 9972.98m);
            else
                st = (long)System.Math.Floor((x * 0.45m) - 18307.73m);
            // With kztab 2, the tax on the halved base is doubled.
            st = st * kztab;
        }

        /// <summary>
        /// Has the same five-zone shape as uptab23, with its own edges and coefficients and a zero
        /// zone that ends at 8004 instead of gfb. It writes y, rw and st in the same way.
        /// </summary>
        void uptab10_alt()
        {
            if (x < 8005)
                st = 0;
            else if (x < 13470)
            {
                y = (x - 8004) / 10000;
                rw = y * 912.17m;
                rw = System.Math.Floor(rw * 1000) / 1000;
                rw = rw + 1400;
                st = (long)System.Math.Floor(rw * y);
            }
            else if (x < 52882)
            {
                y = (x - 13469) / 10000;
                rw = y * 228.74m;
                rw = System.Math.Floor(rw * 1000) / 1000;
                rw = rw + 2397;
                rw = rw * y;
                st = (long)System.Math.Floor(rw + 1038.0m);
            }
            else if (x < 250731)
                st = (long)System.Math.Floor((x * 0.42m) - 8172.00m);
            else
                st = (long)System.Math.Floor((x * 0.45m) - 15694.00m);
            st = st * kztab;
        }
        /// <summary>
        /// Rounds to the nearest whole number, with an exact .5 going down. Example: 2.5 gives 2,
        /// and 2.51 gives 3.
        /// </summary>
        long rounddown(decimal a)
        {
            long fa = (long)a;

            if ((a - fa) <= 0.5m)
                return fa;
            else
                return fa + 1;
        }

        long roundup(decimal a) // like 'ceil'
        {
            long fa = (long)a;
            if ((a - fa) > 0)
                return fa + 1;
            return fa;
        }

        long RoundUpToWholeEuro(decimal a)
        {
            return roundup(a);
        }

        long RoundDownToWholeEuro(decimal a)
        {
            return (long)a;
        }

        /// <summary>
        /// Example: 3.456 becomes roundup(345.6) = 346, and 346 / 100 in long arithmetic gives 3.
        /// </summary>
        long RoundUpToWholeCent(decimal p)
        {
            return roundup(p * 100) / 100;
        }

        long RoundDownToWholeCent(decimal p)
        {
            return rounddown(p * 100) / 100;
        }

    }
}
