/*
 * Computes yearly amounts in euros from cent inputs, derives a yearly tax and two percentage
 * charges from them, and scales the results back to a pay period in cents. calc_lohnsteuer_2011
 * copies every argument into fields, zeroes the double working fields, runs lst2011 and narrows
 * nine results to Int32. The helpers take no parameters and return nothing; they pass data only
 * through shared fields, so each one reads what an earlier call left behind and the call order in
 * lst2011, msonst and mvmt matters. The path runs from period-to-year conversion (mre4jl) through
 * allowances (mre4, mre4alte), taxable income (mre4abz, mztabfb, upevp, mvsp) and the piecewise
 * tariff (uptab10, mst5_6) to the per-period, separate-payment and spread-payment results.
 */
using System;

namespace RenverioPapNeu {
    /// <summary>
    /// All inputs, intermediates and outputs are instance fields, so concurrent calls on one
    /// instance would overwrite each other's values.
    /// </summary>
    public class Pap11 {

        /// <summary>
        /// These fields mirror the parameters of calc_lohnsteuer_2011. Amounts among them are in
        /// cents, as the divisions by 100 in mre4jl, msonst and mosonst show.
        /// </summary>
        private Boolean bDezember;
        private Int64 af;
        private Int64 ajahr;
        private Int64 alter1;
        private Int64 entsch;
        private Int64 jfreib;
        private Int64 jhinzu;
        private Int64 jre4;
        private Int64 jre4ent;
        private Int64 jvbez;
        private Int64 krv;
        private Int64 lzz;
        private Int64 lzzfreib;
        private Int64 lzzhinzu;
        private Int64 pkpv;
        private Int64 pkv;
        private Int64 pvs;
        private Int64 pvz;
        private Int64 r;
        private Int64 re4;
        private Int64 sonstb;
        private Int64 sonstent;
        private Int64 sterbe;
        private Int64 stkl;
        private Int64 vbez;
        private Int64 vbezm;
        private Int64 vbezs;
        private Int64 vbs;
        private Int64 vjahr;
        private Int64 vkapa;
        private Int64 vmt;
        private Int64 zmvb;

        /// <summary>
        /// bk through stv are the cent results copied to the out parameters. The fields after them
        /// are working values shared by the helper methods.
        /// </summary>
        private Int64 bk;
        private Int64 bks;
        private Int64 bkv;
        private Int64 lstlzz;
        private Int64 solzlzz;
        private Int64 solzs;
        private Int64 solzv;
        private Int64 sts;
        private Int64 stv;
        private Double alte;
        private Int64 anp;
        private Int64 anteil1;
        private Int64 anteil2;
        private Double bmg;
        private Int64 diff;
        private Int64 efa;
        private Double f;
        private Double fvb;
        private Double fvbso;
        private Int64 fvbz;
        private Int64 fvbzso;
        private Int64 hbalte;
        private Int64 hfvb;
        private Double hfvbz;
        private Double hfvbzso;
        private Int64 hoch;
        private Int64 j;
        private Int64 jbmg;
        private Double jlfreib;
        private Double jlhinzu;
        private Int64 jw;
        private Int64 k;
        private Int64 kennvmt;
        private Int64 kfb;
        private Double kvsatzag;
        private Double kvsatzan;
        private Int64 kztab;
        private Int64 lstjahr;
        private Int64 lst1;
        private Int64 lst2;
        private Int64 lst3;
        private Int64 lstoso;
        private Int64 lstso;
        private Int64 mist;
        private Double pvsatzag;
        private Double pvsatzan;
        private Double rw;
        private Int64 sap;
        private Int64 solzfrei;
        private Double solzj;
        private Double solzmin;
        private Int64 st;
        private Int64 st1;
        private Int64 st2;
        private Int64 stovmt;
        private Int64 vbezb;
        private Int64 vbezbso;
        private Int64 vergl;
        private Double vhb;
        private Double vsp;
        private Double vspn;
        private Double vsp1;
        private Double vsp2;
        private Double x;
        private Double y;
        private Double zkf;
        private Double zre4;
        private Double zre4j;
        private Double zre4vp;
        private Double ztabfb;
        private Double zvbez;
        private Double zvbezj;
        private Double zve;
        private Int64 zx;
        private Int64 zzx;

        /// <summary>
        /// _f is a multiplier on every tax result, but mre4jl replaces it with 1 when _af is 0. For
        /// an _lzz outside 1 to 4, mre4jl leaves the yearly values at the zero set below.
        /// </summary>
        public void calc_lohnsteuer_2011(Boolean _bDezember, Int64 _af, Int64 _ajahr, Int64 _alter1, Int64 _entsch, Double _f, Int64 _jfreib, Int64 _jhinzu, Int64 _jre4, Int64 _jre4ent, Int64 _jvbez, Int64 _krv, Int64 _lzz, Int64 _lzzfreib, Int64 _lzzhinzu, Int64 _pkpv, Int64 _pkv, Int64 _pvs, Int64 _pvz, Int64 _r, Int64 _re4, Int64 _sonstb, Int64 _sonstent, Int64 _sterbe, Int64 _stkl, Int64 _vbez, Int64 _vbezm, Int64 _vbezs, Int64 _vbs, Int64 _vjahr, Int64 _vkapa, Int64 _vmt, Double _zkf, Int64 _zmvb,
                                          out Int32 _bk, out Int32 _bks, out Int32 _bkv, out Int32 _lstlzz, out Int32 _solzlzz, out Int32 _solzs, out Int32 _solzv, out Int32 _sts, out Int32 _stv) {

            bDezember = _bDezember;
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

            // Double working values are reset so a reused instance does not start from the
            // previous call's values.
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

            lst2011();

            // The results are cents held in Int64 and are narrowed to Int32 for the caller.
            _bkv = (Int32)bkv;
            _lstlzz = (Int32)lstlzz;
            _solzlzz = (Int32)solzlzz;
            _bk = (Int32)bk;
            _sts = (Int32)sts;
            _solzs = (Int32)solzs;
            _bks = (Int32)bks;
            _solzv = (Int32)solzv;
            _stv = (Int32)stv;
        }
        /// <summary>
        /// vbezbso and kennvmt are zeroed before mre4 and mre4abz read them, because msonst and
        /// mvmt set them later in this run.
        /// </summary>
        private void lst2011() {

            mre4jl();
            vbezbso = 0;
            kennvmt = 0;
            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();
            // st is in whole euros and the factor result is truncated. For example, st 5000 and f
            // 0.95 give 4750.
            lstjahr = (Int64)(st * f);

            // jw is in cents, and upanteil turns it into the period share that becomes lstlzz.
            jw = lstjahr * 100L;
            upanteil();
            lstlzz = anteil1;

            // lstlzz above was computed without kfb. jbmg, the base for msolz, is computed again
            // with kfb added to ztabfb when zkf is positive.
            if (zkf > 0) {
                ztabfb += kfb;
                mre4abz();
                mlstjahr();
                jbmg = (Int64)(st * f);
            } else {
                jbmg = lstjahr;
            }
            // msonst must run before mvmt, because mvmt reads lstso and the lzz of 1 that msonst
            // sets.
            msolz();
            msonst();
            mvmt();
        }
        /// <summary>
        /// Converts period amounts in cents to yearly euros. lzz 1 is already yearly, 2 is
        /// multiplied by 12, 3 by 360/7 and 4 by 360. For example, 300000 cents monthly gives 36000
        /// euros, and 70000 cents weekly gives 70000*360/7/100 = 36000.
        /// </summary>
        private void mre4jl() {
            Int64 zeitraum = lzz;
            {
                if (zeitraum == 1) {

                    zre4j = re4 / 100d;
                    zvbezj = vbez / 100d;
                    jlfreib = lzzfreib / 100d;
                    jlhinzu = lzzhinzu / 100d;

                } else
                    if (zeitraum == 2) {

                        zre4j = (re4 * 12L) / 100d;
                        zvbezj = (vbez * 12L) / 100d;
                        jlfreib = (lzzfreib * 12L) / 100d;
                        jlhinzu = (lzzhinzu * 12L) / 100d;

                    } else
                        if (zeitraum == 3) {

                            zre4j = (re4 * 360L / 7d) / 100d;
                            zvbezj = (vbez * 360L / 7d) / 100d;
                            jlfreib = (lzzfreib * 360L / 7d) / 100d;
                            jlhinzu = (lzzhinzu * 360L / 7d) / 100d;

                        } else
                            if (zeitraum == 4) {

                                zre4j = (re4 * 360L) / 100d;
                                zvbezj = (vbez * 360L) / 100d;
                                jlfreib = (lzzfreib * 360L) / 100d;
                                jlhinzu = (lzzhinzu * 360L) / 100d;
                            }
            }

            // An af of 0 overrides the caller's factor, so the results are not scaled.
            if (af == 0L) {
                f = 1d;
            }
        }
        /// <summary>
        /// When zvbezj is 0, all four allowance values become zero. Otherwise j picks a row of tab1
        /// to tab3 from vjahr, clamped to 1 to 36, so 2006 gives 2 and 2039 gives 35.
        /// </summary>
        private void mre4() {
            if (zvbezj == 0d) {
                fvbz = 0;
                fvb = 0d;
                fvbzso = 0;
                fvbso = 0d;
            } else {

                if (vjahr < 2006L) {
                    j = 1L;
                } else
                    if (vjahr < 2040L) {
                        j = vjahr - 2004L;
                    } else {
                        j = 36L;
                    }
                // For lzz 1, the cap and the additional amount are prorated over zmvb months. For
                // example, tab2[j] 3000 and zmvb 6 give hfvb = 250*6 = 1500.
                if (lzz == 1L) {
                    vbezb = (vbezm * zmvb) + vbezs;
                    hfvb = (tab2[j] / 12L) * zmvb;
                    fvbz = (Int64)(Math.Ceiling((Double)(tab3[j] / 12L * zmvb)));
                } else {
                    vbezb = (vbezm * 12L) + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // vbezb is still in cents, so multiplying by 100 and dividing by 10000 yields
                // euros. For example, 1000000 cents at rate 0.4 gives 4000 euros before the cap.
                fvb = Math.Ceiling(Math.Floor(vbezb * tab1[j] * 100d)) / 10000d;

                // The percentage allowance never exceeds the prorated or full cap hfvb.
                if (fvb > hfvb) {
                    fvb = hfvb;
                }
                // fvbso adds the rate applied to the separate amount vbezbso, but it is limited by
                // the full-year tab2[j] rather than by hfvb.
                fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[j] * 100d)) / 10000d;

                if (fvbso > tab2[j]) {
                    fvbso = tab2[j];
                }
                // hfvbzso is what remains of both amounts in euros after fvbso. fvbzso is then
                // limited first by that remainder and then by tab3[j].
                hfvbzso = (vbezb + vbezbso) / 100L - fvbso;
                fvbzso = (Int64)(Math.Ceiling((Double)(fvbz + vbezbso / 100L)));
                if (fvbzso > hfvbzso) {
                    fvbzso = (Int64)(Math.Ceiling(hfvbzso));
                }
                if (fvbzso > tab3[j]) {
                    fvbzso = tab3[j];
                }
                // The additional amount fvbz cannot exceed what is left of vbezb in euros after
                // fvb.
                hfvbz = vbezb / 100L - fvb;
                if (fvbz > hfvbz) {
                    fvbz = (Int64)(Math.Ceiling(hfvbz));
                }
            }
            // mre4alte runs on both branches, so alte is recomputed on every mre4 call.
            mre4alte();
        }
        /// <summary>
        /// With alter1 0 there is no age allowance. Otherwise k picks a row of tab4 and tab5 from
        /// ajahr, clamped to 1 to 36.
        /// </summary>
        private void mre4alte() {
            if (alter1 == 0L) {
                alte = 0d;
                return;
            }

            if (ajahr < 2006L) {
                k = 1L;
            } else
                if (ajahr < 2040L) {
                    k = ajahr - 2004L;
                } else {
                    k = 36L;
                }
            // The base is the yearly wage minus its zvbezj part, rounded up after applying the
            // rate and capped by tab5[k]. For example, bmg 20000 with k 5 gives ceil(20000*0.336)
            // = 6720, which is capped to 1596.
            bmg = zre4j - zvbezj;
            alte = Math.Ceiling(bmg * tab4[k]);
            hbalte = tab5[k];
            if (alte > hbalte) {
                alte = hbalte;
            }

        }
        /// <summary>
        /// Each term is truncated to whole euros before it is combined, and a negative result is
        /// floored at 0.
        /// </summary>
        private void mre4abz() {
            zre4 = (Int64)zre4j - (Int64)fvb - (Int64)alte - (Int64)jlfreib + (Int64)jlhinzu;
            if (zre4 < 0d) {
                zre4 = 0d;
            }
            // zre4vp is the base for upevp and mvsp, and those two cap it in place. Every mre4abz
            // call restores it from zre4j, and entsch is subtracted only when mvmt has set kennvmt
            // to 2.
            zre4vp = zre4j;
            if (kennvmt == 2L) {
                zre4vp = zre4vp - entsch / 100L;
            }
            zvbez = zvbezj - fvb;
            if (zvbez < 0d) {
                zvbez = 0d;
            }

        }
        /// <summary>
        /// Builds ztabfb from efa, anp, sap and fvbz. For example, zre4 30000, zvbez 0, stkl 1 and
        /// no December flag give anp 920, sap 36 and ztabfb 956.
        /// </summary>
        private void mztabfb() {
            anp = 0;
            // fvbz is lowered to the whole euros of zvbez so that it does not exceed that amount.
            if (zvbez >= 0d && zvbez < fvbz) {
                fvbz = (Int64)(Math.Floor(zvbez));
            }
            // For stkl below 6, anp starts with up to 102 from the zvbez part. For stkl 6 and any
            // higher value, both additional amounts are zeroed instead.
            if (stkl < 6L) {
                if (zvbez > 0d) {
                    if ((zvbez - fvbz) < 102d) {
                        anp = (Int64)(Math.Ceiling(zvbez - fvbz));
                    } else {
                        anp = 102L;
                    }
                }
            } else {
                fvbz = 0;
                fvbzso = 0;
            }
            // When bDezember is false, the wage part of anp is capped at 920. In December upan12
            // applies the higher cap instead.
            if (!(bDezember)) {
                if (stkl < 6L && zre4 > zvbez) {
                    if ((zre4 - zvbez) < 920d) {
                        anp = (Int64)(Math.Ceiling(anp + zre4 - zvbez));
                    } else {
                        anp = anp + 920L;
                    }
                }
            } else {
                if (stkl < 6L && zre4 > zvbez) {
                    upan12();
                }
            }

            // kztab 2 for stkl 3 halves x in upmlst, doubles st in uptab10 and doubles solzfrei in
            // msolz. kfb scales with zkf, so stkl 4 with zkf 1.5 gives 15*3504/10 = 5256.
            kztab = 1L;
            efa = 0L;
            sap = 36L;
            Int64 klasse = stkl;
            {
                if (klasse == 1) {

                    kfb = (Int64)(10D * zkf) * 7008L / 10L;

                } else
                    if (klasse == 2) {

                        efa = 1308L;
                        kfb = (Int64)(10D * zkf) * 7008L / 10L;

                    } else
                        if (klasse == 3) {

                            kztab = 2L;
                            kfb = (Int64)(10D * zkf) * 7008L / 10L;

                        } else
                            if (klasse == 4) {

                                kfb = (Int64)(10D * zkf) * 3504L / 10L;

                            } else
                                if (klasse == 5) {

                                    kfb = 0L;

                                } else {
                                    anp = 0L;
                                    sap = 0L;
                                    kfb = 0L;
                                }
            }
            ztabfb = efa + anp + sap + fvbz;
        }
        /// <summary>
        /// Applies a higher cap on the wage part of anp. It uses 1000 when lzz is 1, which msonst
        /// forces for the later passes, and 1880 otherwise.
        /// </summary>
        private void upan12() {
            if (lzz == 1L) {
                if ((zre4 - zvbez) < 1000d) {
                    anp = (Int64)(Math.Ceiling(anp + zre4 - zvbez));
                } else {
                    anp = anp + 1000L;
                }
            } else {
                if ((zre4 - zvbez) < 1880d) {
                    anp = (Int64)(Math.Ceiling(anp + zre4 - zvbez));
                } else {
                    anp = anp + 1880L;
                }
            }

        }
        /// <summary>
        /// upevp sets vsp first. With kennvmt 1, vmt and vkapa are removed from zve and taxed at
        /// five times the tax on one fifth of them.
        /// </summary>
        private void mlstjahr() {

            upevp();
            if (kennvmt != 1L) {
                zve = (((zre4 - (Double)ztabfb) - vsp));
                upmlst();
            } else {
                zve = zre4 - ztabfb - vsp - (vmt / 100L) - (vkapa / 100L);
                if (zve < 0d) {
                    // If zve is negative without those amounts, one fifth of the total is taxed
                    // and st is multiplied by 5.
                    zve = ((zve + vmt / 100L + vkapa / 100L) / 5d);
                    upmlst();
                    st = st * 5L;
                } else {
                    // Otherwise the tax difference that one fifth adds is multiplied by 5 and
                    // added to the base tax. For example, stovmt 5000 and a second st of 5400 give
                    // 400*5+5000 = 7000. (vmt+vkapa)/500 converts cents to euros and divides by 5,
                    // with integer division.
                    upmlst();
                    stovmt = st;
                    zve = zve + (vmt + vkapa) / 500L;
                    upmlst();
                    st = ((st - stovmt) * 5L) + stovmt;
                }
            }

        }
        /// <summary>
        /// zve below 1 gives no tax. x is zve per kztab share in whole euros. stkl below 5 use the
        /// tariff directly, and the others go through mst5_6.
        /// </summary>
        private void upmlst() {
            if (zve < 1d) {
                zve = 0d;
                x = 0d;
            } else {
                x = Math.Floor(zve / kztab);
            }

            if (stkl < 5L) {
                uptab10();
            } else {
                mst5_6();
            }

        }
        /// <summary>
        /// vsp1 is 0.44 times 0.0995 of zre4vp, which is first capped in place at 66000 for krv 0
        /// and at 57600 for krv 1. For krv above 1, vsp1 is 0.
        /// </summary>
        private void upevp() {
            if (krv > 1L) {
                vsp1 = 0d;
            } else {
                if (krv == 0L) {
                    if (zre4vp > 66000d) {
                        zre4vp = 66000d;
                    }
                } else {
                    if (zre4vp > 57600d) {
                        zre4vp = 57600d;
                    }
                }
                vsp1 = (0.44 * zre4vp);
                vsp1 = (vsp1 * 0.0995);
            }
            // vsp2 is 12 percent of zre4vp, capped at vhb. The larger of vspn and the vsp from
            // mvsp wins. For example, zre4vp 30000 with krv, pkv, pvs and pvz all 0 gives vspn =
            // ceil(1313.4+1900) = 3214 and vsp = ceil(2662.5+1313.4) = 3976, so vsp stays 3976.
            vsp2 = (0.12 * zre4vp);

            if (stkl == 3L) {
                vhb = 3000d;
            } else {
                vhb = 1900d;
            }
            if (vsp2 > vhb) {
                vsp2 = vhb;
            }
            vspn = (Math.Ceiling(vsp1 + vsp2));
            mvsp();
            if (vspn > vsp) {
                vsp = vspn;
            }

        }
        /// <summary>
        /// zre4vp is capped in place at 44550 here, after upevp has already used its own cap for
        /// vsp1 and vsp2.
        /// </summary>
        private void mvsp() {

            if (zre4vp > 44550d) {
                zre4vp = 44550d;
            }
            if (pkv > 0L) {
                if (stkl == 6L) {
                    vsp = 0d;
                } else {
                    // pkpv is taken as a monthly cent amount and turned into yearly euros with
                    // integer division. For pkv 2, the kvsatzag and pvsatzag rates on zre4vp are
                    // subtracted.
                    vsp = ((pkpv * 12L) / 100L);
                    if (pkv == 2L) {
                        kvsatzag = 0.07;
                        if (pvs == 1L) {
                            pvsatzag = 0.00475;
                        } else {
                            pvsatzag = 0.00975;
                        }
                        vsp = vsp - zre4vp * (kvsatzag + pvsatzag);
                    }
                }
            } else {
                kvsatzan = 0.079;
                if (pvs == 1L) {
                    pvsatzan = 0.01475;
                } else {
                    pvsatzan = 0.00975;
                }
                if (pvz == 1L) {
                    pvsatzan = pvsatzan + 0.0025;
                }
                vsp = zre4vp * (kvsatzan + pvsatzan);
            }
            // vsp1 is always added and the sum is rounded up, so stkl 6 with pkv above 0 ends with
            // ceil(vsp1).
            vsp = (Math.Ceiling(vsp + vsp1));
        }
        /// <summary>
        /// Above 26441, the up5_6 result at 26441 is extended by 42 percent of the excess. Above
        /// 200584, st instead gets the fixed 73140.06 added and 45 percent of the excess over
        /// 200584.
        /// </summary>
        private void mst5_6() {

            zzx = (Int64)x;
            if (zzx > 26441L) {
                zx = 26441L;
                up5_6();
                if (zzx > 200584L) {
                    st = (Int64)(st + 73140.06d);
                    st = (Int64)(Math.Floor(st + (zzx - 200584L) * 0.45D));

                } else {
                    st = (Int64)(Math.Floor(st + (zzx - 26441L) * 0.42D));

                }
            } else {
                // At or below 26441, the up5_6 result at zzx is kept unless the result at 9429
                // plus 42 percent of the excess is smaller. vergl holds the first result.
                zx = zzx;
                up5_6();
                if (zzx > 9429L) {
                    vergl = st;
                    zx = 9429L;
                    up5_6();
                    hoch = (Int64)(Math.Floor(st + (zzx - 9429L) * 0.42D));

                    if (hoch < vergl) {
                        st = hoch;

                    } else {
                        st = vergl;
                    }
                }
            }

        }
        /// <summary>
        /// Taxes 1.25 and 0.75 times zx with uptab10 and doubles the difference, with
        /// floor(zx*0.14) as a lower bound. kztab is 1 for stkl 5 and 6, so uptab10 does not scale
        /// st here.
        /// </summary>
        private void up5_6() {
            x = zx * 1.25d;
            uptab10();
            st1 = st;

            x = zx * 0.75d;
            uptab10();
            st2 = st;

            diff = (st1 - st2) * 2L;
            mist = (Int64)(Math.Floor(zx * 0.14d));
            if (mist > diff) {
                st = mist;
            } else {
                st = diff;
            }

        }
        /// <summary>
        /// Nothing is charged up to solzfrei. Above it, 5.5 percent of jbmg is limited to 20
        /// percent of the excess. For example, jbmg 1000 gives 55 against 28*0.2 = 5.6, so jw is
        /// 560 cents.
        /// </summary>
        private void msolz() {
            solzfrei = (972L * kztab);
            if (jbmg > solzfrei) {
                solzj = Math.Floor(jbmg * 5.5) / 100.0;
                solzmin = (jbmg - solzfrei) * 20d / 100d;
                if (solzmin < solzj) {
                    solzj = solzmin;
                }
                jw = (Int64)(solzj * 100d);
                upanteil();
                solzlzz = anteil1;
            } else {
                solzlzz = 0L;
            }

            // bk is jbmg converted to cents and split per period, but only when r is positive.
            if (r > 0L) {
                jw = jbmg * 100L;
                upanteil();
                bk = anteil1;
            } else {
                bk = 0L;
            }

        }
        /// <summary>
        /// anteil1 is the yearly cent amount jw split into a month (1/12), a week (7/360) or a day
        /// (1/360), rounded down to whole cents. For example, jw 100000 monthly gives 8333. For lzz
        /// outside 1 to 4, neither field is assigned.
        /// </summary>
        private void upanteil() {
            Int64 zeitraum = lzz;
            {
                if (zeitraum == 1) {
                    anteil1 = jw;
                    anteil2 = jw;
                } else
                    if (zeitraum == 2) {

                        anteil1 = (Int64)(Math.Floor(Math.Round((Double)(jw * 100L / 12L)) / 100D));
                        anteil2 = (Int64)(Math.Ceiling((Double)(jw / 12L)));

                    } else
                        if (zeitraum == 3) {

                            anteil1 = (Int64)(Math.Floor(Math.Round((Double)(jw * 700L / 360L)) / 100d));
                            anteil2 = (Int64)(Math.Ceiling((Double)(jw * 7L / 360L)));

                        } else
                            if (zeitraum == 4) {

                                anteil1 = (Int64)(Math.Floor(Math.Round((Double)(jw * 100L / 360L)) / 100d));
                                anteil2 = (Int64)(Math.Ceiling((Double)(jw / 360L)));
                            }
            }
        }
        /// <summary>
        /// Setting lzz to 1 makes upanteil, upan12 and mre4 treat every later step of this run as
        /// yearly. A zmvb of 0 becomes 12 months.
        /// </summary>
        private void msonst() {
            lzz = 1L;
            if (zmvb == 0L) {
                zmvb = 12L;
            }
            if (sonstb == 0L) {
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
            } else {
                // mosonst gives lstoso, the tax without the separate payment. The yearly values
                // are then rebuilt with sonstb and vbs, and the difference is scaled by f and
                // floored at 0.
                mosonst();
                zre4j = (jre4 + sonstb) / 100L;
                zvbezj = (jvbez + vbs) / 100L;
                vbezbso = sterbe;
                mre4sonst();
                mlstjahr();

                lstso = st * 100L;
                sts = ((Int64)((lstso - lstoso) * f));
                if (sts < 0L) {
                    sts = 0;
                }
                // Integer division keeps the result in cents. For example, sts 10000 gives
                // floor(55000)/100 = 550.
                solzs = ((Int64)(Math.Floor(sts * 5.5d)) / 100L);
                if (r > 0L) {
                    bks = sts;
                } else {
                    bks = 0;
                }
            }

        }
        /// <summary>
        /// A negative vkapa is treated as 0. lst1 is the baseline: lstso when it is nonzero,
        /// otherwise a fresh run of mosonst.
        /// </summary>
        private void mvmt() {
            if (vkapa < 0L) {
                vkapa = 0;
            }
            if (vmt + vkapa > 0L) {
                if (lstso == 0L) {
                    mosonst();
                    lst1 = lstoso;
                } else {
                    lst1 = lstso;
                }
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100L;
                zvbezj = (jvbez + vbs + vkapa) / 100L;
                // With kennvmt 2, mre4abz subtracts entsch from zre4vp. lst3 is the tax on the
                // full amounts without spreading.
                kennvmt = 2;
                mre4sonst();
                mlstjahr();

                lst3 = st * 100L;
                // mre4abz restores zre4vp from zre4j before the entsch-type amounts are
                // subtracted, while ztabfb from mre4sonst is kept. With kennvmt 1, mlstjahr then
                // spreads vmt and vkapa to give lst2.
                mre4abz();
                zre4vp = zre4vp - jre4ent / 100L - sonstent / 100L;
                kennvmt = 1;
                mlstjahr();

                lst2 = st * 100L;
                // The smaller of the two increases over lst1 is used. For example, lst1 100000,
                // lst2 130000 and lst3 150000 give stv 30000, which is then scaled by f.
                stv = (lst2 - lst1);
                lst3 = (lst3 - lst1);
                if (lst3 < stv) {
                    stv = lst3;
                }
                if (stv < 0L) {
                    stv = 0;
                } else {
                    stv = ((Int64)(Math.Floor((double)(stv * f))));
                }
                solzv = (Int64)(Math.Floor(stv * 5.5d)) / 100L;
                if (r > 0L) {
                    bkv = stv;
                } else {
                    bkv = 0;
                }
            } else {
                stv = 0;
                solzv = 0;
                bkv = 0;
            }

        }
        /// <summary>
        /// jre4, jvbez, jfreib and jhinzu are already yearly, so they are only converted to euros,
        /// with integer division that drops the cents. lstoso is the resulting tax in cents.
        /// </summary>
        private void mosonst() {
            zre4j = jre4 / 100L;
            zvbezj = jvbez / 100L;
            jlfreib = jfreib / 100L;
            jlhinzu = jhinzu / 100L;
            mre4();
            mre4abz();
            zre4vp = zre4vp - jre4ent / 100L;
            mztabfb();
            mlstjahr();

            lstoso = st * 100L;
        }
        /// <summary>
        /// After mre4, fvb is replaced with fvbso so that mre4abz uses the allowance that includes
        /// vbezbso. fvbz is replaced with fvbzso before mztabfb reads it.
        /// </summary>
        private void mre4sonst() {
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - jre4ent / 100L - sonstent / 100L;
            fvbz = fvbzso;
            mztabfb();
        }
        /// <summary>
        /// Rows are indexed by j (tab1 to tab3) and k (tab4 and tab5), each clamped to 1 to 36, so
        /// index 0 is never selected. tab1 and tab4 hold rates, and the other tables hold caps in
        /// whole euros.
        /// </summary>
        public Double[] tab1 = new double[] { 0.40, 0.400, 0.38400, 0.36800, 0.35200, 0.33600, 0.32000, 0.30400, 0.28800, 0.27200, 0.2560, 0.24000, 0.22400, 0.20800, 0.19200, 0.17600, 0.16000000, 0.15200, 0.14400, 0.13600, 0.12800, 0.12000, 0.11200, 0.10400, 0.09600, 0.08800, 0.08000, 0.0720, 0.06400, 0.05600, 0.04800, 0.04000, 0.03200, 0.02400, 0.01600, 0.00800, 0.00000 };
        public Int64[] tab2 = new Int64[] { 3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        public Int64[] tab3 = new Int64[] { 900, 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252, 234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        public Double[] tab4 = new double[] { 0.40, 0.400, 0.38400, 0.36800, 0.35200, 0.33600, 0.32000, 0.30400, 0.28800, 0.27200, 0.2560, 0.24000, 0.22400, 0.20800, 0.19200, 0.17600, 0.16000000, 0.15200, 0.14400, 0.13600, 0.12800, 0.12000, 0.11200, 0.10400, 0.09600, 0.08800, 0.08000, 0.0720, 0.06400, 0.05600, 0.04800, 0.04000, 0.03200, 0.02400, 0.01600, 0.00800, 0.00000 };
        public Int64[] tab5 = new Int64[] { 1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646, 608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };

        /// <summary>
        /// A piecewise tariff on x in euros. Below 8005 the result is zero. Two zones with y in
        /// steps of 10000 above the zone start follow, where rw is truncated to three decimals.
        /// Linear 42 and 45 percent zones come last. For example, x 18469 gives y 0.5 and
        /// floor(0.5*2511.37+1038) = 2293. The final multiplication by kztab undoes the split made
        /// in upmlst.
        /// </summary>
        private void uptab10() {
            if (x < 8005d) {
                st = 0L;
            } else
                if (x < 13470d) {
                    y = (x - 8004d) / 10000d;

                    rw = y * 912.17D;
                    rw = Math.Floor(rw * 1000 ) / 1000;
                    rw = rw + 1400D;
                    st = (Int64)Math.Floor(y * rw);

                } else
                    if (x < 52882d) {
                        y = (x - 13469d) / 10000d;

                        rw = y * 228.74D;
                        rw = Math.Floor(rw * 1000) / 1000;
                        rw = rw + 2397D;
                        rw = rw * y;
                        st = (Int64)Math.Floor(rw + 1038.0D);

                    } else
                        if (x < 250731d) {
                            st = (Int64)Math.Floor((double)(x * 0.42D - 8172.0D));
                        } else {
                            st = (Int64)Math.Floor((double)(x * 0.45D - 15694.0D));
                        }

            st = st * kztab;
        }
        /// <summary>
        /// Truncates and then adds 1 only when the fraction exceeds 0.5, so 2.5 gives 2 and 2.51
        /// gives 3.
        /// </summary>
        private Int64 rounddown(Double a) {
            var int_a = (Int64)a;
            if (a - int_a <= 0.5) {
                return int_a;
            }
            return int_a + 1;
        }
        /// <summary>
        /// Adds 1 whenever a fraction remains after truncation, so 2.01 gives 3.
        /// </summary>
        private Int64 roundup(Double a) {
            Int64 b = (Int64)a;
            if (a - b > 0d) {
                return b + 1;
            }
            return b;
        }
        private Int64 RoundUpToWholeEuro(Double a) {
            return roundup(a);
        }
        private Int64 RoundDownToWholeEuro(Double a) {
            return (Int64)a;
        }
        /// <summary>
        /// Integer division follows the rounding, so 12.341 becomes roundup(1234.1) = 1235, which
        /// then gives 12.
        /// </summary>
        private Int64 RoundUpToWholeCent(Double p) {
            return roundup(p * 100d) / 100L;
        }
        private Int64 RoundDownToWholeCent(Double p) {
            return (rounddown(p * 100d) / 100L);
        }

    }

}
