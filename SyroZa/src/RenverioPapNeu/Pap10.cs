/*
 * Computes yearly and per-period tax amounts from wage, pension and deduction inputs, keeping all
 * working values in instance fields rather than locals. calc_lohnsteuer_2010 copies its arguments
 * into fields, resets some working doubles and calls lst2010. lst2010 annualises the period
 * inputs, derives allowances and flat deductions, applies the tariff in uptab10 or mst5_6, and
 * splits the yearly result back to the pay period. msonst and mvmt rerun the same helpers with
 * other inputs and price one-off payments as the difference between two yearly runs. Each step
 * reads fields that the previous step set, so the order of calls matters.
 */
using System;

namespace RenverioPapNeu
{
    public class Pap10
    {
        /// <summary>
        /// Money inputs are in cents: they are divided by 100 before the tariff, and results are
        /// multiplied by 100 before being split to the period. lzz selects the period from 1 to 4,
        /// and f scales every tax amount unless af is 0. The out values are copied from long fields
        /// after lst2010 has run.
        /// </summary>
        public void calc_lohnsteuer_2010(
            long _af,
            long _ajahr,
            long _alter1,
            long _entsch,
            double _f,
            long _jfreib,
            long _jhinzu,
            long _jre4,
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
            out int _stv
        )
        {
            // Helpers read only these fields, never the parameters. Later steps also overwrite
            // some of them: mre4jl may set f to 1, msonst sets lzz to 1 and may set zmvb to 12,
            // and mvmt clamps vkapa at 0.
            af = _af;
            ajahr = _ajahr;
            alter1 = _alter1;
            entsch = _entsch;
            f = _f;
            jfreib = _jfreib;
            jhinzu = _jhinzu;
            jre4 = _jre4;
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

            // Only these doubles are reset here. The long working fields and vsp keep their values
            // from an earlier call until a step assigns them again.
            alte = 0d;
            bmg = 0d;
            fvb = 0d;
            fvbso = 0d;
            hfvbz = 0d;
            hfvbzso = 0d;
            jlfreib = 0d;
            jlhinzu = 0d;
            solzj = 0d;
            solzmin = 0d;
            vhb = 0d;
            vsp = 0d;
            vspn = 0d;
            vsp1 = 0d;
            vsp2 = 0d;
            x = 0d;
            y = 0d;
            zre4 = 0d;
            zre4j = 0d;
            zre4vp = 0d;
            ztabfb = 0d;
            zvbez = 0d;
            zvbezj = 0d;
            zve = 0d;

            lst2010();

            // Each output is already a whole number in the same cent scale as the inputs. The int
            // cast keeps only that whole value.
            _bkv = (int)bkv;
            _lstlzz = (int)lstlzz;
            _solzlzz = (int)solzlzz;
            _bk = (int)bk;
            _sts = (int)sts;
            _solzs = (int)solzs;
            _bks = (int)bks;
            _solzv = (int)solzv;
            _stv = (int)stv;
        }  // methode calc_lohnsteuer_2010( long af, long ajahr, long alter1, long entsch, double f, long jfreib, long jhinzu, long jre4, long jvbez, long krv, long lzz, long lzzfreib, long lzzhinzu, long pkpv, long pkv, long pvs, long pvz, long r, long re4, long sonstb, long sterbe, long stkl, long vbez, long vbezm, long vbezs, long vbs, long vjahr, long vkapa, long vmt, double zkf, long zmvb, out int bk, out int bks, out int bkv, out int lstlzz, out int solzlzz, out int solzs, out int solzv, out int sts, out int stv )

        private void lst2010()
        {
            mre4jl();

            // These fields are cleared after annualising. The regular run then has no one-off
            // pension part in mre4, takes the kennvmt != 1 path in mlstjahr and makes no entsch
            // deduction in mre4abz.
            vbezbso = 0L;
            kennvmt = 0L;

            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();

            // st is in whole euros, so jw holds the f-scaled yearly amount in cents for upanteil.
            lstjahr = (long)(st * f);
            jw = (lstjahr * 100);
            upanteil();
            lstlzz = anteil1;

            // When zkf > 0, the tariff is rerun with kfb added to ztabfb. That lower result, jbmg,
            // is the base for msolz, while lstjahr and lstlzz stay without kfb. ztabfb keeps kfb
            // only until mosonst rebuilds it through mztabfb.
            if (zkf > 0d)
            {
                ztabfb += kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else jbmg = lstjahr;

            // This order is required. msonst sets lzz to 1 and fills lstso, and mvmt reads lstso
            // to decide whether it must compute its own baseline.
            msolz();
            msonst();
            mvmt();
        } // private void lst2010()

        /// <summary>
        /// Converts period amounts in cents to yearly euros: lzz 1 takes them as yearly, 2
        /// multiplies by 12, 3 by 360/7 and 4 by 360. Example: re4 250000 with lzz 2 gives zre4j
        /// 250000*12/100 = 30000. Any other lzz leaves the four fields at their reset value 0.
        /// </summary>
        private void mre4jl()
        {
            switch (lzz)
            {
                case 1:
                    zre4j = re4 / 100d;
                    zvbezj = vbez / 100d;
                    jlfreib = lzzfreib / 100d;
                    jlhinzu = lzzhinzu / 100d;
                    break;

                case 2:
                    zre4j = re4 * 12 / 100d;
                    zvbezj = vbez * 12 / 100d;
                    jlfreib = lzzfreib * 12 / 100d;
                    jlhinzu = lzzhinzu * 12 / 100d;
                    break;

                case 3:
                    zre4j = (re4 * 360 / 7d) / 100d;
                    zvbezj = (vbez * 360 / 7d) / 100d;
                    jlfreib = (lzzfreib * 360 / 7d) / 100d;
                    jlhinzu = (lzzhinzu * 360 / 7d) / 100d;
                    break;

                case 4:
                    zre4j = re4 * 360 / 100d;
                    zvbezj = vbez * 360 / 100d;
                    jlfreib = lzzfreib * 360 / 100d;
                    jlhinzu = lzzhinzu * 360 / 100d;
                    break;
            }
            // An af of 0 replaces the caller's f with 1, so results are not scaled.
            if (af == 0) f = 1d;
        } // private void mre4jl()

        private void mre4()
        {
            // With no yearly pension, all four allowances are zero. mre4alte still runs at the
            // end.
            if (zvbezj == 0)
            {
                fvbz = 0;
                fvb = 0d;
                fvbzso = 0;
                fvbso = 0d;
            }
            else
            {
                // The table index comes from the year pensions began: before 2006 gives 0, 2010
                // gives 5, and 2039 gives 34.
                if (vjahr < 2006) j = 0;
                else if (vjahr < 2040) j = vjahr - 2005;
                else j = 35;

                // For lzz 1 the caps are prorated by zmvb months, and tab2[j]/12 uses long
                // division. Example: j 5 gives 2400/12 = 200, so zmvb 6 gives hfvb 1200, and tab3
                // gives 720/12*6 = 360.
                if (lzz == 1)
                {
                    vbezb = vbezm * zmvb + vbezs;
                    hfvb = tab2[j] / 12 * zmvb;
                    fvbz = (long)System.Math.Ceiling((double)(tab3[j] / 12 * zmvb));
                }
                else
                {
                    // Other periods take twelve monthly amounts plus vbezs and use the full-year
                    // caps.
                    vbezb = (vbezm * 12 + vbezs);
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // vbezb is in cents. Multiplying by the rate and by 100, flooring, then dividing by
                // 10000 gives euros truncated to whole cents.
                fvb = System.Math.Ceiling(System.Math.Floor(vbezb * tab1[j] * 100d)) / 10000d;

                // Example: vbezb 1800000 cents with j 5 gives 5760 by rate, which is cut to the
                // cap of 2400.
                if (fvb > hfvb) fvb = hfvb;
                // fvbso adds the same rate applied to the one-off part vbezbso. It is capped at
                // the full-year tab2 value, not at the prorated hfvb.
                fvbso = fvb + System.Math.Ceiling(System.Math.Floor(vbezbso * Convert.ToDouble(tab1[j]) * 100d)) / 10000d;
                if (fvbso > tab2[j])  fvbso = tab2[j];
                
                // hfvbzso and hfvbz hold the pension that remains after the rate allowance, in
                // euros. fvbzso and fvbz are held to that remainder rounded up, and fvbzso also to
                // tab3[j]. vbezbso / 100 is long division and drops the cents.
                hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
                fvbzso = (long)System.Math.Ceiling((double)(fvbz + vbezbso / 100));
                if (fvbzso > hfvbzso) fvbzso = (long)System.Math.Ceiling(hfvbzso);
                if (fvbzso > tab3[j]) fvbzso = tab3[j];
                hfvbz = vbezb / 100 - fvb;
                if (fvbz > hfvbz)  fvbz = (long)System.Math.Ceiling(hfvbz);
            }
            // Runs in both branches, so the age allowance is set even when there is no pension.
            mre4alte();
        } // private void mre4()

        /// <summary>
        /// With alter1 nonzero, applies the rate tab4[k] to wage minus pension, rounds up and caps
        /// at tab5[k]. k comes from ajahr in the same way as j. Example: ajahr 2010 gives k 5, and
        /// bmg 30000 gives ceil(30000*0.32) = 9600, capped at 1520.
        /// </summary>
        private void mre4alte()
        {
            if (alter1 == 0)
            {
                alte = 0d;
                return;
            }
            if (ajahr < 2006) k = 0;
            else if (ajahr < 2040) k = ajahr - 2005;
            else k = 35;

            bmg = zre4j - zvbezj;
            alte = System.Math.Ceiling(Convert.ToDouble(bmg) * tab4[k]);
            hbalte = tab5[k];
            if ( alte > hbalte ) alte = hbalte;
        }

        /// <summary>
        /// Each term is truncated to whole euros before the sum, and a negative total clamps to 0.
        /// zre4vp keeps the untruncated yearly wage for upevp. Only in the kennvmt 2 run does it
        /// lose entsch, which is converted to euros by long division.
        /// </summary>
        private void mre4abz()
        {
            zre4 = (long)zre4j - (long)fvb - (long)alte - (long)jlfreib + (long)jlhinzu;
            if (zre4 < 0) zre4 = 0d;
            zre4vp = zre4j;
            if (kennvmt == 2) zre4vp -= entsch / 100;
            // zvbez is the yearly pension left after the rate allowance, never below 0. mztabfb
            // uses it to split deductions between pension and wage.
            zvbez = zvbezj - fvb;
            if (zvbez < 0) zvbez = 0d;
        }

        /// <summary>
        /// Builds ztabfb, the flat deductions subtracted in mlstjahr, and sets kztab and kfb for
        /// later steps.
        /// </summary>
        private void mztabfb()
        {
            anp = 0;
            // If the pension is smaller than fvbz, fvbz drops to the pension, floored. Below class
            // 6, anp is then the pension left after fvbz, rounded up and capped at 102.
            if (zvbez >= 0 && zvbez < fvbz) fvbz = (long)System.Math.Floor(zvbez);
            if (stkl < 6)
            {
                if (zvbez > 0)
                {
                    if (zvbez - fvbz < 102)
                        anp = (long)System.Math.Ceiling(zvbez - fvbz);
                    else
                        anp = 102;
                }
            }
            else
            {
                fvbz = 0;
                fvbzso = 0;
            }

            // Wage above the pension adds up to 920 more. Example: zre4 30000 and zvbez 0 add 920,
            // while zre4 500 adds only 500.
            if (stkl < 6 && zre4 > zvbez)
            {
                if (zre4 - zvbez < 920)
                    anp = (long)System.Math.Ceiling((double)(anp + zre4) - zvbez);
                else
                    anp += 920;
            }

            // kztab 2, set only for class 3, makes upmlst halve the income and uptab10 double the
            // tax.
            kztab = 1;
            efa = 0;
            sap = 36;

            switch (stkl)
            {
                case 1:
                    // (long)(10 * zkf) keeps one decimal of zkf. Example: zkf 1.5 gives 15*7008/10
                    // = 10512.
                    kfb = (long)(10 * zkf) * 7008 / 10l;
                    break;

                case 2:
                    efa = 1308;
                    kfb = (long)(10 * zkf) * 7008 / 10l;
                    break;

                case 3:
                    kztab = 2;
                    kfb = (long)(10 * zkf) * 7008 / 10l;
                    break;

                case 4:
                    // Class 4 uses half the per-unit amount, so zkf 1.5 gives 5256.
                    kfb = (long)(10 * zkf) * 3504 / 10l;
                    break;

                case 5:
                    kfb = 0;
                    break;

                // Covers class 6 and any other value: no anp, sap or kfb. fvbz and fvbzso were
                // already zeroed above.
                default:
                    anp = 0;
                    sap = 0;
                    kfb = 0;
                    break;
            }

            // efa is only set for class 2. Otherwise it is 0.
            ztabfb = efa + anp + sap + fvbz;
        } // private void mztabfb()

        /// <summary>
        /// Runs upevp first so that vsp is current, then applies the tariff to zre4 less ztabfb and
        /// vsp. With kennvmt 1, vmt and vkapa are priced at one fifth: st becomes (tax with the
        /// fifth − tax without) * 5 + tax without. Example: 5000 without and 5300 with gives 300*5
        /// + 5000 = 6500.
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

            zve = zre4 - ztabfb - vsp - vmt / 100 - vkapa / 100;

            // If the base without vmt and vkapa is negative, the whole amount including them is
            // divided by 5 and the resulting tax is multiplied by 5.
            if (zve < 0)
            {
                zve = (zve + vmt / 100 + vkapa / 100) / 5d;
                upmlst();
                st *= 5;
                return;
            }
            upmlst();
            stovmt = st;
            // One long division turns the cents into euros and takes the fifth, dropping any
            // remainder.
            zve += (vmt + vkapa) / 500;
            upmlst();
            st = (st - stovmt) * 5 + stovmt;
        }  // private void mlstjahr()

        /// <summary>
        /// zve below 1 taxes as zero. x is zve divided by kztab and floored. Classes 5 and above go
        /// through mst5_6, the others straight to uptab10.
        /// </summary>
        private void upmlst()
        {
            if(zve < 1)
            {
                zve = 0d;
                x = 0d;
            }
            else
                x = System.Math.Floor(zve / kztab);
            
            if (stkl < 5)
            {
                uptab10();
                return;
            }
            mst5_6();
        } // private void upmlst()

        private void upevp()
        {
            /*---------------
              Vorsorgepauschale
            ------------------*/

            if (krv > 1)
                vsp1 = 0d;
            else
            {
                // krv 0 caps zre4vp at 66000, krv 1 at 55800, and krv above 1 skips vsp1. The cap
                // writes the field itself, which mvsp then caps again at 45000. Example: zre4vp
                // 30000 gives vsp1 30000*0.4*0.0995 = 1194.
                if(krv == 0)
                {
                    if (zre4vp > 66000d)
                        zre4vp = 66000d;
                }
                else
                    if(zre4vp > 55800d)
                        zre4vp = 55800d;
                vsp1 = 0.4 * zre4vp;
                vsp1 = vsp1 * 0.0995;
            }

            // Example: 30000*0.12 = 3600 is capped at 1900 outside class 3, so vspn = ceil(1194 +
            // 1900) = 3094.
            vsp2 = 0.12 * zre4vp;

            if (stkl == 3)
                vhb = 3000d;
            else
                vhb = 1900d;
            
            if (vsp2 > vhb)
                vsp2 = vhb;        

            vspn = System.Math.Ceiling(vsp1 + vsp2);
            
            // mvsp computes its own vsp, and the larger of vsp and vspn is kept. In the running
            // example vsp 3767 beats 3094.
            mvsp();
            if (vspn > vsp)
                vsp = vspn;

        }  // private void upevp()

        /// <summary>
        /// pkv 0 applies the rate 0.076 plus a pvs/pvz-dependent rate to zre4vp, capped at 45000.
        /// pkv above 0 uses pkpv*12/100 by long division; for pkv 2 it subtracts zre4vp times two
        /// further rates, and class 6 gets 0. Example: pkv 0, pvs 0, pvz 0 and zre4vp 30000 give
        /// 2572.5, and adding vsp1 1194 rounds up to 3767.
        /// </summary>
        private void mvsp()
        {
            if (zre4vp > 45000d)
                zre4vp = 45000d;

            if (pkv > 0)
            {
                if (stkl == 6)
                    vsp = 0;
                else
                {
                    vsp = pkpv * 12 / 100;

                    if (pkv == 2)
                    {
                        kvsatzag = 0.067;
                        if (pvs == 1)
                            pvsatzag = 0.00475;
                        else 
                            pvsatzag = 0.00975;
                        vsp = vsp - zre4vp * (kvsatzag + pvsatzag);
                    }
                }
            }
            else
            {
                kvsatzan = 0.076;
                
                if(pvs == 1)
                    pvsatzan = 0.01475;
                else
                    pvsatzan = 0.00975;

                if(pvz == 1)
                    pvsatzan += 0.0025;
                vsp = zre4vp * (kvsatzan + pvsatzan);
            }
            // vsp1 is added in every branch before rounding up.
            vsp = System.Math.Ceiling(vsp + vsp1);
        }  // private void mvsp()

        /// <summary>
        /// Above 26441, st is up5_6 at 26441 plus 42 percent of the excess. Above 200584, 73140.06
        /// is added instead, truncated by the cast, plus 45 percent of the excess over 200584.
        /// </summary>
        private void mst5_6()
        {
            zzx = (long)x;

            if ( zzx > 26441 )
            {
                zx = 26441;
                up5_6();
                if (zzx > 200584)
                {
                    st = (long)(st + 73140.06);
                    st = (long)System.Math.Floor(st + Convert.ToDouble(zzx - 200584) * 0.45);
                }
                else
                    st = (long)System.Math.Floor(st + Convert.ToDouble(zzx - 26441) * 0.42);
                return;
            }
            zx = zzx;
            up5_6();
            
            // Between 9429 and 26441, the result is the lower of up5_6 at zzx and up5_6 at 9429
            // plus 42 percent of the excess.
            if(zzx > 9429)
            {
                vergl = st;
                zx = 9429;
                up5_6();
                hoch = (long)System.Math.Floor(st + Convert.ToDouble(zzx - 9429) * 0.42);
                
                if (hoch < vergl) 
                    st = hoch;
                else 
                    st = vergl;
            }
        } // private void mst5_6()

        /// <summary>
        /// Returns twice the difference between the tariff at 1.25*zx and at 0.75*zx, but at least
        /// 14 percent of zx floored. It overwrites x and st, so callers save st before calling
        /// again.
        /// </summary>
        private void up5_6()
        {
            x = zx * 1.25d;
            uptab10();
            st1 = st;
            x  =zx * 0.75d;
            uptab10();
            st2 = st;
            diff = ( st1 - st2 ) * 2;
            mist = (long)System.Math.Floor((double)zx * 0.14d);
            if (mist > diff) st = mist; else st = diff;
        }  // private void up5_6()

        /// <summary>
        /// No charge for jbmg up to 972*kztab. Above that, the charge is the smaller of 5.5 percent
        /// of jbmg and 20 percent of the excess. Example: jbmg 1022 with kztab 1 gives 56.21
        /// against 10, so 10 is kept and jw is 1000 cents.
        /// </summary>
        private void msolz()
        {
            solzfrei = 972 * kztab;
            if ( jbmg > solzfrei )
            {
                solzj = System.Math.Floor((double)jbmg * 5.5) / 100d;
                solzmin = (jbmg - solzfrei) * 20d / 100d;
                if ( solzmin < solzj ) solzj = solzmin;
                jw = (long)(solzj * 100d);
                upanteil();
                solzlzz = anteil1;
            }
            else
                solzlzz = 0;

            // bk is derived from jbmg in cents, split to the period, and only when r is above 0.
            if( r > 0 )
            {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            }
            else bk = 0;
        }  //  private void msolz()

        /// <summary>
        /// anteil1 splits yearly cents jw into the period and rounds down to whole cents. Example:
        /// jw 100000 with lzz 2 gives 10000000/12 = 833333 by long division, then 8333.33, floored
        /// to 8333. Any other lzz leaves anteil1 as last set.
        /// </summary>
        private void upanteil()
        {
            switch( lzz )
            {
                case 1:
                    anteil1 = jw;
                    anteil2 = jw;
                    break;

                case 2:
                    anteil1 = (long)System.Math.Floor((double)System.Math.Round((double)(jw * 100 / 12)) / 100d);
                    anteil2 = (long)System.Math.Ceiling((double)(jw / 12));
                    break;

                case 3:
                    anteil1 = (long)System.Math.Floor((double)System.Math.Round((double)(jw * 700 / 360)) / 100d);
                    anteil2 = (long)System.Math.Ceiling((double)(jw * 7 / 360));
                    break;

                case 4:
                    anteil1 = (long)System.Math.Floor((double)System.Math.Round((double)(jw * 100 / 360)) / 100d);
                    anteil2 = (long)System.Math.Ceiling((double)(jw / 360));
                    break;
            }  // switch( lzz )
        }   // private void upanteil()

        /// <summary>
        /// Setting lzz to 1 sends mre4 down its prorating branch for the one-off runs. zmvb 0 is
        /// replaced by 12 so the prorated caps are not zero.
        /// </summary>
        private void msonst()
        {
            lzz = 1;
            if (zmvb == 0) zmvb = 12;
            if (sonstb == 0)
            {
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
                return;
            }
            // mosonst first yields lstoso, the yearly tax without sonstb in cents. Then the run is
            // repeated with sonstb and vbs added, and sts is the difference times f, never below
            // 0.
            mosonst();

            zre4j = (jre4 + sonstb) / 100;
            zvbezj = (jvbez + vbs) / 100;
            // sterbe feeds the one-off allowances fvbso and fvbzso in mre4.
            vbezbso = sterbe;

            mre4sonst();
            mlstjahr();
            lstso = st * 100;
            sts = (long)((lstso - lstoso) * f);
            
            if(sts < 0) sts = 0;
            // floor(sts*5.5) is divided by 100 in long arithmetic. Example: sts 10000 gives 550.
            solzs = (long)System.Math.Floor(sts * 5.5) / 100L;
            if (r > 0) bks = sts; else bks = 0;
        }  //  private void msonst()

        /// <summary>
        /// Prices vmt and vkapa against lst1, the tax without them. lst1 is lstso when msonst
        /// produced one, otherwise a fresh mosonst run.
        /// </summary>
        private void mvmt()
        {
            if (vkapa < 0) vkapa = 0;
            if (vmt + vkapa > 0)
            {
                if (lstso == 0)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else
                    lst1 = lstso;

                // The kennvmt 2 run treats everything as ordinary yearly income, with entsch taken
                // off zre4vp, and yields lst3. mre4abz runs again while kennvmt is still 2, so the
                // following kennvmt 1 run keeps that reduced zre4vp and applies the fifth rule for
                // lst2.
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                kennvmt = 2;

                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                mre4abz();
                kennvmt = 1;
                mlstjahr();
                lst2 = st * 100;
                stv = lst2 - lst1;
                lst3 -= lst1;
                // stv is the smaller increase over lst1. Example: lst1 100000, lst2 130000 and
                // lst3 125000 give 30000 against 25000, so stv is 25000.
                if (lst3 < stv) stv = lst3;

                if (stv < 0)  stv = 0;
                else stv = (long)System.Math.Floor(stv * f);

                solzv = (long)System.Math.Floor(stv * 5.5) / 100L;
                
                if (r > 0) bkv = stv; else bkv = 0;
                return;
            }
            stv = 0;
            solzv = 0;
            bkv = 0;
        } // private void mvmt() 

        /// <summary>
        /// Rebuilds a full yearly run from the yearly inputs jre4, jvbez, jfreib and jhinzu,
        /// divided by 100 in long arithmetic. It leaves lstoso in cents and overwrites most working
        /// fields.
        /// </summary>
        private void mosonst()
        {
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;
            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();
            lstoso = st * 100;
        }

        /// <summary>
        /// Swaps in the one-off allowance variants: fvbso before mre4abz and fvbzso before mztabfb.
        /// mztabfb may still lower fvbz.
        /// </summary>
        private void mre4sonst()
        {
            mre4();
            fvb = fvbso;
            mre4abz();
            fvbz = fvbzso;
            mztabfb();
        }

        /// <summary>
        /// Applies a piecewise tariff to x in euros and returns st in whole euros times kztab. The
        /// second and third zones are quadratic in y, with the coefficient term truncated to three
        /// decimals. Example: x 20000 gives y 0.6531 and rw 149.39 + 2397 = 2546.39; times y this
        /// is 1663.047, and adding 1038 gives st 2701.
        /// </summary>
        private void uptab10()
        {
            if (x < 8005d) 
                st = 0;
            else if (x < 13470d)
            {
                y = (x - 8004d) / 10000d;
                rw = y * 912.17;
                rw = System.Math.Floor(rw * 1000d) / 1000d;
                rw += 1400d;
                st = (long)System.Math.Floor(rw * y);
            }
            else if (x < 52882d)
            {
                y = (x - 13469d) / 10000d;
                rw = y * 228.74;
                rw = System.Math.Floor(rw * 1000d) / 1000d;
                rw = rw + 2397d;
                rw *= y;
                st = (long)System.Math.Floor(rw + 1038d);
            }
            else if (x < 250731d)
                st = (long)System.Math.Floor(x * 0.42 - 8172d);
            else
                st = (long)System.Math.Floor(x * 0.45 - 15694d);
            st *= kztab;
        }  // private void uptab10()

        // inputs
        // ------
        private long af;
        private long ajahr;
        private long alter1;
        private long entsch;
        /// <summary>
        /// Multiplied into lstjahr, jbmg, sts and stv. It is forced to 1 when af is 0.
        /// </summary>
        private double f;
        private long jfreib;
        private long jhinzu;
        private long jre4;
        private long jvbez;
        private long krv;
        /// <summary>
        /// Read by mre4jl, mre4 and upanteil. msonst sets it to 1 for the rest of the call.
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
        private long sterbe;
        private long stkl;
        private long vbez;
        private long vbezm;
        private long vbezs;
        private long vbs;
        private long vjahr;
        private long vkapa;
        private long vmt;
        private double zkf;
        private long zmvb;

        // variables
        // ---------
        private double alte;
        private long anp;
        private long anteil1;
        private long anteil2;
        private double bmg;
        private long bk;
        private long bks;
        private long bkv;
        private long diff;
        private long efa;
        private double fvb;
        private double fvbso;
        private long fvbz;
        private long fvbzso;
        private long hbalte;
        private long hfvb;
        private double hfvbz;
        private double hfvbzso;
        private long hoch;
        private long j;
        private long jbmg;
        private double jlfreib;
        private double jlhinzu;
        private long jw;
        private long k;
        /// <summary>
        /// 0 during the regular run; mvmt sets it to 2 and then 1. Read by mre4abz and mlstjahr.
        /// </summary>
        private long kennvmt;
        private long kfb;
        private double kvsatzag;
        private double kvsatzan;
        /// <summary>
        /// 1, or 2 for class 3. Divides the income in upmlst and multiplies the tax in uptab10 and
        /// the free amount in msolz.
        /// </summary>
        private long kztab;
        private long lstjahr;
        private long lst1;
        private long lst2;
        private long lst3;
        private long lstlzz;
        private long lstoso;
        private long lstso;
        private long mist;
        private double pvsatzag;
        private double pvsatzan;
        private double rw;
        private long sap;
        private long solzfrei;
        private double solzj;
        private double solzmin;
        private long solzlzz;
        private long solzs;
        private long solzv;
        /// <summary>
        /// Shared tariff result in euros, overwritten by each run. Callers copy it, for example to
        /// stovmt, lstoso or lst2, before the next run.
        /// </summary>
        private long st;
        private long st1;
        private long st2;
        private long sts;
        private long stv;
        private long stovmt;
        private long vbezb;
        /// <summary>
        /// One-off pension part in cents. It is zero in the regular run and set from sterbe, or
        /// sterbe + vkapa, by msonst and mvmt.
        /// </summary>
        private long vbezbso;
        private long vergl;
        private double vhb;
        private double vsp;
        private double vspn;
        private double vsp1;
        private double vsp2;
        private double x;
        private double y;
        private double zre4;
        private double zre4j;
        private double zre4vp;
        private double ztabfb;
        private double zvbez;
        private double zvbezj;
        private double zve;
        private long zx;
        private long zzx;

        // tables
        // ------
        public double[] tab1 = { 0.4, 0.384, 0.368, 0.352, 0.336, 0.32, 0.304, 0.288, 0.272, 0.256, 0.24, 0.224, 0.208, 0.192, 0.176, 0.16, 0.152, 0.144, 0.136, 0.128, 0.12, 0.112, 0.104, 0.096, 0.088, 0.08, 0.072, 0.064, 0.056, 0.048, 0.04, 0.032, 0.024, 0.016, 0.008, 0d };
        /// <summary>
        /// Each table has 36 entries, indexed 0 to 35 by j or k. tab2 and tab3 cap the pension
        /// allowances in mre4, and tab5 caps alte in mre4alte.
        /// </summary>
        public long[] tab2 = { 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        public long[] tab3 = { 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252, 234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        public double[] tab4 = { 0.4, 0.384, 0.368, 0.352, 0.336, 0.32, 0.304, 0.288, 0.272, 0.256, 0.24, 0.224, 0.208, 0.192, 0.176, 0.16, 0.152, 0.144, 0.136, 0.128, 0.12, 0.112, 0.104, 0.096, 0.088, 0.08, 0.072, 0.064, 0.056, 0.048, 0.04, 0.032, 0.024, 0.016, 0.008, 0d };
        public long[] tab5 = { 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646, 608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };
    }  // public class Pap10
} // namespace RenverioPapNeu
