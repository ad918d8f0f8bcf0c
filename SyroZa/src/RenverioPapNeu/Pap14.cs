/*
 * Computes an annual tax under a piecewise income tariff from per-period pay and pension figures,
 * then derives per-period shares, a 5.5 percent surcharge and extra tax for one-off payments.
 * calc_lohnsteuer_2014 copies its arguments into instance fields, zeroes the double working fields
 * and calls lst2014. lst2014 runs the private steps in a fixed order, and each step reads and
 * overwrites the same fields, so reordering calls changes results. Inputs and jw are in
 * hundredths, while zre4j, zve, st and the deduction fields hold whole units.
 */
using System;

namespace RenverioPapNeu
{
    public class Pap14
    {
        /// <summary>
        /// Index tables read with j (tab1 to tab3) or k (tab4, tab5); each has 37 entries, this
        /// code never reads index 0, and index 36 is zero in every table.
        /// </summary>
        public double[] tab1 = { 0.4, 0.4, 0.384, 0.368, 0.352, 0.336, 0.32, 0.304, 0.288, 0.272, 0.256, 0.24, 0.224, 0.208, 0.192, 0.176, 0.16, 0.152, 0.144, 0.136, 0.128, 0.12, 0.112, 0.104, 0.096, 0.088, 0.08, 0.072, 0.064, 0.056, 0.048, 0.04, 0.032, 0.024, 0.016, 0.008, 0.0 };
        public long[] tab2 = { 3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        public long[] tab3 = { 900, 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252, 234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        public double[] tab4 = { 0.4, 0.4, 0.384, 0.368, 0.352, 0.336, 0.32, 0.304, 0.288, 0.272, 0.256, 0.24, 0.224, 0.208, 0.192, 0.176, 0.16, 0.152, 0.144, 0.136, 0.128, 0.12, 0.112, 0.104, 0.096, 0.088, 0.08, 0.072, 0.064, 0.056, 0.048, 0.04, 0.032, 0.024, 0.016, 0.008, 0.0 };
        public long[] tab5 = { 1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646, 608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };


        /// <summary>
        /// Working state shared by all private methods; a step relies on what earlier steps left
        /// here, and these fields keep their values between calls on the same instance.
        /// </summary>
        long af;
        long ajahr;
        double alte;
        long alter1;
        long anp;
        long anteil1;
        double bmg;
        long bk;
        long bks;
        long bkv;
        long diff;
        long efa;
        long entsch;
        double f;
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
        long jfreib;
        double jlfreib;
        double jlhinzu;
        long jhinzu;
        long jre4;
        long jre4ent;
        long jvbez;
        long jw;
        long k;
        long kennvmt;
        long kfb;
        double kvsatzag;
        double kvsatzan;
        long kztab;
        long krv;
        long lstjahr;
        long lst1;
        long lst2;
        long lst3;
        long lstlzz;
        long lstoso;
        long lstso;
        long lzz;
        long lzzfreib;
        long lzzhinzu;
        long mist;
        long pkpv;
        long pkv;
        double pvsatzag;
        long pvs;
        double pvsatzan;
        long pvz;
        double rw;
        long r;
        long re4;
        long sap;
        long solzfrei;
        long solzlzz;
        double solzj;
        double solzmin;
        long solzs;
        long solzv;
        long sonstb;
        long sonstent;
        long st;
        long st1;
        long st2;
        long sts;
        long sterbe;
        long stkl;
        long stovmt;
        long stv;
        long vbezb;
        long vbezbso;
        long vergl;
        long vkvlzz;
        long vkv;
        long vkvsonst;
        long vkapa;
        long vmt;
        long vbez;
        long vbezm;
        long vbezs;
        long vbs;
        double vhb;
        long vjahr;
        double vsp;
        double vspn;
        double vsp1;
        double vsp2;
        double vsp3;
        double x;
        double y;
        double zkf;
        long zmvb;
        double zre4;
        double zre4j;
        double zre4vp;
        double ztabfb;
        double zvbez;
        double zvbezj;
        double zve;
        long zzx;
        long zx;

        /// <summary>
        /// Returns mixed units: lstlzz, solzlzz, bk and vkvlzz are period shares in hundredths;
        /// sts, solzs, bks, stv, solzv, bkv and vkvsonst are annual hundredths; the rest are whole
        /// units.
        /// </summary>
        public void calc_lohnsteuer_2014(long _af,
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
                out int _bk,
                out int _bks,
                out int _bkv,
                out int _lstlzz,
                out int _solzlzz,
                out int _solzs,
                out int _solzv,
                out int _sts,
                out int _stv,
                out int _vkvlzz,
                out int _vkvsonst,
                out int _zre4,
                out int _alte,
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
            // result zero values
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
            x = 0;
            y = 0;
            zre4 = 0;
            zre4j = 0;
            zre4vp = 0;
            ztabfb = 0;
            zvbez = 0;
            zvbezj = 0;
            zve = 0;


            lst2014();

            // The casts truncate double fields such as vsp and zre4 toward zero. Outputs like
            // zre4, zve, vsp, anp and fvbz hold whatever the last pass left: mvmt's pass, else
            // msonst's, else the child-allowance rerun when zkf is above zero.
            _bkv = (int) bkv;
            _lstlzz = (int) lstlzz;
            _solzlzz = (int) solzlzz;
            _bk = (int) bk;
            _sts = (int) sts;
            _solzs = (int) solzs;
            _bks = (int) bks;
            _solzv = (int) solzv;
            _stv = (int) stv;
            _vkvlzz = (int) vkvlzz;
            _vkvsonst = (int) vkvsonst;
            _zre4 = (int) zre4;
            _alte = (int) alte;
            _vsp = (int) vsp;
            _vsp1 = (int) vsp1;
            _vsp2 = (int) vsp2;
            _vsp3 = (int) vsp3;
            _efa = (int) efa;
            _anp = (int) anp;
            _sap = (int) sap;
            _fvbz = (int) fvbz;
            _zve = (int) zve;


        }
        

        /// <summary>
        /// Regular pay is taxed first, then per-period shares are taken, then the surcharge base,
        /// one-off payments (msonst) and the extra amounts (mvmt); msonst must run before mvmt
        /// because mvmt reads lstso.
        /// </summary>
        private void lst2014()
        {
            mre4jl();
            // Both must be zero for the regular-pay pass; msonst later sets vbezbso and mvmt sets
            // kennvmt to 2 and then 1.
            vbezbso = 0;
            kennvmt = 0;
            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();
            // f only scales when af is nonzero, because mre4jl forces f to 1 when af is 0.
            lstjahr = (long)(st * f);
            jw = lstjahr * 100;
            // uplstlzz runs before upvkvlzz because both pass values through jw and anteil1;
            // upvkvlzz reads the vsp2 and vsp3 left by the mlstjahr just run, before the child
            // rerun changes them.
            uplstlzz();
            upvkvlzz();
            // kfb only lowers the base used for jbmg; lstjahr keeps the tax without it. mre4abz is
            // rerun because it resets zre4vp, which upevp and mvsp cap in place.
            if (zkf > 0)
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
            // msolz relies on kztab set by mztabfb.
            msolz();
            msonst();
            mvmt();
        }


        /// <summary>
        /// Formel 3129 auf Seite 92 - Jahresbeträge für laufenden Arbeitslohn berechnen
        /// </summary>
        private void mre4jl()
        {
            // Scales period amounts in hundredths to whole-unit yearly values, e.g. lzz 2 with re4
            // 250000 gives zre4j 30000; lzz 3 uses 360/7 and lzz 4 uses 360. Any other lzz leaves
            // the fields at their previous values.
            switch (lzz)
            {
                case 1:
                    {
                        zre4j = re4 / 100.0;
                        zvbezj = vbez / 100.0;
                        jlfreib = lzzfreib / 100.0;
                        jlhinzu = lzzhinzu / 100.0;
                        break;
                    }
                case 2:
                    {
                        zre4j = re4 * 12L / 100.0;
                        zvbezj = vbez * 12L / 100.0;
                        jlfreib = lzzfreib * 12L / 100.0;
                        jlhinzu = lzzhinzu * 12L / 100.0;
                        break;
                    }
                case 3:
                    {
                        zre4j = re4 * 360L / 7.0 / 100.0;
                        zvbezj = vbez * 360L / 7.0 / 100.0;
                        jlfreib = lzzfreib * 360L / 7.0 / 100.0;
                        jlhinzu = lzzhinzu * 360L / 7.0 / 100.0;
                        break;
                    }
                case 4:
                    {
                        zre4j = re4 * 360L / 100.0;
                        zvbezj = vbez * 360L / 100.0;
                        jlfreib = lzzfreib * 360L / 100.0;
                        jlhinzu = lzzhinzu * 360L / 100.0;
                        break;
                    }
            }

            if (af == 0)
            {
                f = 1;
            }

        }


        /// <summary>
        /// Formel 3493 auf Seite 105 - Freibeträge für Versorgungsbezüge berechnen
        /// </summary>
        private void mre4()
        {
            // With no yearly pension amount every allowance is zero, but mre4alte below still
            // runs.
            if (zvbezj == 0)
            {
                fvbz = 0;
                fvb = 0;
                fvbzso = 0;
                fvbso = 0;
            }
            else
            {
                // j picks the table row: 1 below the lower bound, vjahr minus 2004 in between, 36
                // (all zeros) at or above the upper bound; j 6 reads 0.32, 2400 and 720.
                if (vjahr < 2006)
                {
                    j = 1;
                }
                else
                {
                    if (vjahr < 2040)
                    {
                        j = vjahr - 2004;
                    }
                    else
                    {
                        j = 36;
                    }
                }
                // msonst sets lzz to 1 and defaults zmvb to 12, so the one-off passes always take
                // this branch.
                if (lzz == 1)
                {
                    vbezb = vbezm * zmvb + vbezs;
                    // Long division before the multiply, e.g. 2400 / 12 = 200, times zmvb.
                    hfvb = tab2[(int)j] / 12 * zmvb;
                    fvbz = RoundUpToWholeEuro(tab3[(int)j] / 12 * zmvb);
                }
                else
                {
                    vbezb = vbezm * 12 + vbezs;
                    hfvb = tab2[(int)j];
                    fvbz = tab3[(int)j];
                }
                // vbezb is in cents. Multiplying by 100 and dividing by 10000 turns it into euros,
                // and the floor drops any sub-cent remainder.
                fvb = Math.Ceiling(Math.Floor(vbezb * tab1[(int)j] * 100)) / 10000;
                // Example: vbezb 1200000 with rate 0.32 gives fvb 3840, capped here to hfvb 2400
                // for j 6.
                if (fvb > hfvb)
                {
                    fvb = hfvb;
                }
                // fvbso adds the same rate applied to vbezbso, with the combined amount capped by
                // tab2[j].
                fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[(int)j] * 100)) / 10000;
                if (fvbso > tab2[(int)j])
                {
                    fvbso = tab2[(int)j];
                }
                //hier kommt es darauf an, dass die Summe der einzelnen freibeträge nicht gerundet wird. Man muss erst die integer endwerte runden.
                hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                // vbezbso / 100 is long division, so fractional units are gone before roundup sees
                // the value.
                fvbzso = RoundUpToWholeEuro(fvbz + vbezbso / 100);
                if (fvbzso > hfvbzso)
                {
                    fvbzso = roundup(hfvbzso);
                }
                if (fvbzso > tab3[(int)j])
                {
                    fvbzso = tab3[(int)j];
                }
                // vbezb / 100 truncates to whole units; fvbz may not exceed what remains after
                // fvb.
                hfvbz = vbezb / 100 - fvb;
                if (fvbz > hfvbz)
                {
                    fvbz = (long) roundup(hfvbz);
                }
            }
            // Runs on both branches, so alte is recomputed every time mre4 runs.
            mre4alte();
        }


        /// <summary>
        /// Formel 3558 auf Seite 110 - Jahresbetrag des Altersentlastungsbet. bzw ALtersfreibetrag berechnen
        /// </summary>
        private void mre4alte()
        {
            // alter1 of 0 turns the amount off; k is chosen from ajahr the same way j is chosen
            // from vjahr.
            if (alter1 == 0)
            {
                alte = 0;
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
            // Example: bmg 10000 with k 6 gives 3200 after rounding up, capped to tab5[6] 1520.
            bmg = zre4j - zvbezj;
            alte = RoundUpToWholeEuro(bmg * tab4[(int)k]);
            hbalte = tab5[(int)k];
            if (alte > hbalte)
            {
                alte = hbalte;
            }
        }


        private void mre4abz()
        {
            // Each term is truncated separately before summing, e.g. zre4j 30000.9 minus fvb 100.7
            // gives 29900, not 29900.2.
            zre4 = (long)zre4j - (long)fvb - (long)alte - (long)jlfreib + (long)jlhinzu;
            if (zre4 < 0)
            {
                zre4 = 0;
            }
            zre4vp = zre4j;
            // Only mvmt sets kennvmt to 2; entsch / 100 is long division.
            if (kennvmt == 2)
            {
                zre4vp -= entsch / 100;
            }
            // zvbez is the pension part after fvb, never negative.
            zvbez = zvbezj - fvb;
            if (zvbez < 0)
            {
                zvbez = 0;
            }
        }


        private void mztabfb()
        {
            // anp is built from a pension part capped at 102 plus a pay part capped at 1000.
            anp = 0;
            // fvbz may not exceed the whole-unit pension remaining after fvb.
            if ((zvbez >= 0) && (zvbez < fvbz))
                fvbz = (long)Math.Floor((double)zvbez);
            if (stkl < 6)
            {
                if (zvbez > 0)
                {
                    // Example: zvbez 150 and fvbz 100 give anp 50; a difference of 200 gives 102.
                    if (zvbez - fvbz < 102)
                    {
                        anp = (long)Math.Ceiling((zvbez - fvbz));
                    }
                    else
                    {
                        anp = 102;
                    }
                }
            }
            else
            {
                fvbz = 0;
                fvbzso = 0;
            }
            // Example: zre4 800 and zvbez 0 add 800; zre4 30000 adds 1000.
            if (stkl < 6)
            {
                if (zre4 > zvbez)
                {
                    if (zre4 - zvbez < 1000)
                    {
                        anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                    }
                    else
                    {
                        anp = anp + 1000;
                    }
                }
            }
            // efa is reset here, so the 1308 applies only to class 2, also when the same
            // instance is reused.
            efa = 0;
            sap = 0;
            kztab = 1;
            // Only class 3 sets kztab to 2, which halves the base in upmlst and doubles the tax in
            // uptab14; classes above 5 get no sap and no kfb.
            switch (stkl)
            {
                case 1:
                    {
                        sap = 36;
                        // zkf is taken in tenths first, e.g. zkf 1.5 gives 15 * 7008 / 10 = 10512.
                        kfb = (long)(10 * zkf) * 7008 / 10;
                        break;
                    }
                case 2:
                    {
                        efa = 1308;
                        sap = 36;
                        kfb = (long)(10 * zkf) * 7008 / 10;
                        break;
                    }
                case 3:
                    {
                        kztab = 2;
                        sap = 36;
                        kfb = (long)(10 * zkf) * 7008 / 10;
                        break;
                    }
                case 4:
                    {
                        sap = 36;
                        kfb = (long)(10 * zkf) * 3504 / 10;
                        break;
                    }
                case 5:
                    {
                        sap = 36;
                        kfb = 0;
                        break;
                    }
                default:
                    {
                        kfb = 0;
                        break;
                    }
            }
            // lst2014 adds kfb to this value later when zkf is above zero.
            ztabfb = efa + anp + sap + fvbz;
        }


        /// <summary>
        /// upevp first sets vsp, so every run of this method recomputes deductions from the current
        /// zre4vp.
        /// </summary>
        private void mlstjahr()
        {
            upevp();
            if (kennvmt != 1)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
            else
            {
                // kennvmt 1 taxes vmt and vkapa at five times the tax on a fifth of them.
                zve = zre4 - ztabfb - vsp - vmt / 100 - vkapa / 100;
                if (zve < 0)
                {
                    // When the base without vmt and vkapa is negative, the whole remaining base is
                    // divided by five, taxed, and the tax multiplied by five.
                    zve = (zve + vmt / 100 + vkapa / 100) / 5;
                    upmlst();
                    st = st * 5;
                }
                else
                {
                    upmlst();
                    stovmt = st;
                    // (vmt + vkapa) / 500 converts hundredths to units and takes a fifth, e.g.
                    // 1000000 adds 2000.
                    zve = zve + (vmt + vkapa) / 500;
                    upmlst();
                    st = (st - stovmt) * 5 + stovmt;
                }
            }
        }


        /// <summary>
        /// Converts the yearly vkv in hundredths into the per-period share through upanteil.
        /// </summary>
        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }


        /// <summary>
        /// For pkv above zero, vkv is the larger of vsp2 and vsp3 in hundredths, taken from
        /// whatever the last upevp run left.
        /// </summary>
        private void upvkv()
        {
            if (pkv > 0)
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
                vkv = 0;
            }
        }


        /// <summary>
        /// Scales the yearly tax to hundredths before taking the period share.
        /// </summary>
        private void uplstlzz()
        {
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
        }


        /// <summary>
        /// Bases below 1 give zero tax; class 3 taxes half the base, and classes 5 and up use
        /// mst5_6.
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
                x = Math.Floor(zve / kztab);
            }
            if (stkl < 5)
            {
                uptab14();
            }
            else
            {
                mst5_6();
            }
        }


        /// <summary>
        /// Formel 4253 auf Seite 127 - Rentenversicherung als Sonderausgabe
        /// </summary>
        private void upevp()
        {
            // krv above 1 drops vsp1; krv 0 caps zre4vp at 71400 and other values cap it at 60000,
            // in place.
            if (krv > 1)
            {
                vsp1 = 0;
            }
            else
            {
                if (krv == 0)
                {
                    if (zre4vp > 71400)
                        zre4vp = 71400;
                }
                else if (zre4vp > 60000)
                    zre4vp = 60000;
                // Example: zre4vp 40000 gives 22400 * 0.0945 = 2116.8.
                vsp1 = 0.56 * zre4vp;
                vsp1 = (double)(vsp1 * 0.0945);
            }
            // Example: zre4vp 40000 gives 4800, capped to vhb 1900; vspn then becomes ceil(2116.8
            // + 1900) = 4017.
            vsp2 = (double)(0.12 * zre4vp);
            if (stkl == 3)
            {
                vhb = 3000;
            }
            else
            {
                vhb = 1900;
            }
            if (vsp2 > vhb)
                vsp2 = vhb;
            // vsp takes the larger of vspn and the mvsp result.
            vspn = Math.Ceiling((double)(vsp1 + vsp2));
            mvsp();
            if (vspn > vsp)
                vsp = vspn;
        }


        /// <summary>
        /// Berechnung von 3577 auf Seite 111
        /// </summary>
        private void mvsp()
        {
            // Caps zre4vp in place, after vsp2 was computed from the larger value.
            if (zre4vp > 48600)
                zre4vp = 48600;
            if (pkv > 0)
            {
                if (stkl == 6)
                {
                    vsp3 = 0;
                }
                else
                {
                    // pkpv * 12 / 100 is long division, turning a monthly amount in hundredths
                    // into whole yearly units.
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
                        // For pkv 2 an amount proportional to zre4vp is subtracted, floored at
                        // zero.
                        vsp3 = vsp3 - zre4vp * (kvsatzag + pvsatzag);
                        if (vsp3 < 0)
                        {
                            vsp3 = 0;
                        }
                    }
                }
            }
            else    // keine private kv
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
                    pvsatzan = pvsatzan + 0.0025;
                }
                // Example: zre4vp 40000 with pvs 0 and pvz 1 gives 40000 * 0.09175 = 3670, so vsp
                // = ceil(3670 + 2116.8) = 5787.
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            }
            vsp = Math.Ceiling((double)(vsp3 + vsp1));
        }


        /// <summary>
        /// Berechnung der Lohnsteuer für die Steuerklassen V und VI
        /// </summary>
        private void mst5_6()
        {
            // Tax for classes 5 and up is built from up5_6 at capped bases plus linear rates above
            // 9763, 26441 and 200584.
            zzx = (long)x;
            if (zzx > 26441)
            {
                zx = 26441;
                up5_6();
                if (zzx > 200584)
                {
                    // 73140.06 equals (200584 - 26441) * 0.42, the 42 percent slice up to the
                    // upper bound.
                    st = (long)(st + 73140.06);
                    st = (long)Math.Floor(st + (zzx - 200584) * 0.45);
                }
                else
                {
                    st = (long)Math.Floor(st + (zzx - 26441) * 0.42);
                }
            }
            else
            {
                zx = zzx;
                up5_6();
                // Above 9763 the result is the smaller of the direct value and the value at 9763
                // plus 42 percent of the excess.
                if (zzx > 9763)
                {
                    vergl = st;
                    zx = 9763;
                    up5_6();
                    hoch = (long)Math.Floor(st + (zzx - 9763) * 0.42);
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
            // Takes twice the tariff difference between 1.25 and 0.75 times zx, but at least 14
            // percent of zx.
            x = zx * 1.25;
            uptab14();
            st1 = st;
            x = zx * 0.75;
            uptab14();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)Math.Floor(zx * 0.14);
            if (mist > diff)
            {
                st = mist;
            }
            else
            {
                st =diff;
            }
        }


        private void msolz()
        {
            // Example: jbmg 1000 and kztab 1 give solzj 55.00 and solzmin 28 * 0.2 = 5.6; the
            // smaller, 5.6, becomes jw 560.
            solzfrei = 972 * kztab;
            if (jbmg > solzfrei)
            {
                solzj = (double)Math.Floor(jbmg * 5.5) / 100;
                solzmin = (jbmg - solzfrei) * 20 / 100.0;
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
                solzlzz = 0;
            }
            // bk is the period share of jbmg only when r is positive.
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


        private void upanteil()
        {
            // Example: lzz 2 and jw 100001: 10000100 / 12 = 833341 in long division, then / 100
            // and floor give 8333 hundredths.
            switch (lzz)
            {
                case 1:
                    {
                        anteil1 = jw;
                        break;
                    }
                case 2:
                    {
                        anteil1 = (long)(Math.Floor((double)(Math.Round((double)(jw * 100 / 12))) / 100));
                        break;
                    }
                case 3:
                    {
                        anteil1 = (long)(Math.Floor((double)(Math.Round((double)(jw * 700 / 360))) / 100));
                        break;
                    }
                case 4:
                    {
                        anteil1 = (long)(Math.Floor((double)(Math.Round((double)(jw * 100 / 360))) / 100));
                        break;
                    }
            }
        }


        /// <summary>
        /// jre4 fuer Jahresarbeitslohn
        /// jvbez fuer Jahresversorgungsbezug
        /// bis hier hat es Sinn diese Funktion anzupassen
        /// aber alles darunter ist in LZZ 1 ganz anders geregelt
        /// </summary>
        private void msonst()
        {
            // These assignments persist, so mvmt's later passes also use lzz 1 and zmvb 12.
            lzz = 1;
            if (zmvb == 0)
            {
                zmvb = 12;
            }
            // lstso is zeroed here so mvmt knows to compute lstoso itself.
            if (sonstb == 0)
            {
                vkvsonst = 0;
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
                return;
            }
            // mosonst must run while vbezbso is still zero, because it reads vbezbso through mre4.
            mosonst();
            // vkvsonst becomes the increase in vkv caused by the one-off payment.
            upvkv();
            vkvsonst = vkv;
            // Long division drops fractional units before the value enters zre4j.
            zre4j = (jre4 + sonstb) / 100;
            zvbezj = (jvbez + vbs) / 100;
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();
            upvkv();
            vkvsonst = vkv - vkvsonst;
            lstso = st * 100;
            // Tax on pay with the one-off payment minus tax without it, scaled by f and floored at
            // zero.
            sts = (long)((lstso - lstoso) * f);
            if (sts < 0)
            {
                sts = 0;
            }
            // The Floor result is converted to long before dividing by 100, so this division is
            // integer division.
            solzs = (long)Math.Floor(sts * 5.5) / 100;
            if (r > 0)
            {
                bks = sts;
            }
            else
            {
                bks = 0;
            }
        }


        private void mvmt()
        {
            // Runs only when vmt plus vkapa is positive; lst1 is the tax before them, with or
            // without sonstb.
            if (vkapa < 0)
                vkapa = 0;
            if (vmt + vkapa > 0)
            {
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
                // vmt and vkapa are included here because the kennvmt 1 pass subtracts them and
                // adds back a fifth.
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                // kennvmt 2 makes mre4abz subtract entsch, and this pass taxes everything at once,
                // giving lst3.
                kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                mre4abz();
                zre4vp = zre4vp - jre4ent / 100 - sonstent / 100;
                // Second pass with the fifth rule gives lst2; zre4vp is restored and reduced
                // first.
                kennvmt = 1;
                mlstjahr();
                lst2 = st * 100;
                // stv is the smaller of the two increases over lst1, floored at zero and scaled by
                // f.
                stv = lst2 - lst1;
                lst3 = lst3 - lst1;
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
                    stv = (long)Math.Floor((double)(stv * f));
                }
                solzv = (long)Math.Floor((double)(stv * 5.5)) / 100;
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


        private void mosonst()
        {
            // Taxes the yearly pay without one-off payments and stores it in hundredths as lstoso.
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;
            mre4();
            mre4abz();
            zre4vp = zre4vp - jre4ent / 100;
            mztabfb();
            mlstjahr();
            lstoso = st * 100;
        }


        private void mre4sonst()
        {
            // Same as the regular path but uses the allowances that include vbezbso.
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - jre4ent / 100 - sonstent / 100;
            fvbz = fvbzso;
            mztabfb();
        }


        /// <summary>
        /// Hier findet die eigentliche Berechnung statt
        /// (Einkommensteuer, Tarif 2014)
        /// </summary>
        private void uptab14()
        {
            // Example: x 10000 gives y 0.1646, rw 160.415 plus 1400, and st floor(1560.415 *
            // 0.1646) = 256; x below 8355 gives zero.
            if (x < 8355)
            {
                st = 0;
            }
            else
            {
                if (x < 13470)
                {
                    y = (x - 8354) / 10000.0;
                    rw = y * 974.58;
                    rw = Math.Floor(rw * 1000) / 1000;
                    rw = rw + 1400;
                    st = (long)Math.Floor(rw * y);
                }
                else
                {
                    if (x < 52882)
                    {
                        y = (x - 13469) / 10000.0;
                        rw = y * 228.74;
                        rw = Math.Floor(rw * 1000) / 1000;
                        rw = rw + 2397;
                        rw = rw * y;
                        st = (long)Math.Floor(rw + 971);
                    }
                    else
                    {
                        if (x < 250731)
                        {
                            st = (long)Math.Floor(x * 0.42 - 8239);
                        }
                        else
                        {
                            st = (long)Math.Floor(x * 0.45 - 15761);
                        }
                    }
                }
            }
            // Doubles the tax when kztab is 2, matching the halved base from upmlst.
            st = st * kztab;
        }

        /// <summary>
        /// Truncates toward zero and adds one for a positive fraction: 3.2 gives 4, 3.0 gives 3,
        /// and -2.5 gives -2.
        /// </summary>
        long roundup(double a)
        {
            long b = (long)a;
            if (a - b > 0)
                return (b + 1);
            else
                return (long)a;
        }
        
        /// <summary>
        /// Passes straight to roundup, so negative values round toward zero there too.
        /// </summary>
        long RoundUpToWholeEuro(double a)
        {
            return roundup(a);
        }
    }
}
