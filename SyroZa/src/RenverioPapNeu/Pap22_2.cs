/*
 * Computes annual and per-period wage tax figures from wage amounts given in cents, passing values
 * between steps through instance fields rather than parameters. calc_lohnsteuer_2022 copies the
 * inputs into fields, resets intermediate values and runs lst2022. lst2022 sets rates, converts
 * the period wages to annual euros and subtracts allowances. It then applies the tariff to the
 * regular wage, then to other payments, and last to payments taxed under the one-fifth rule. Steps
 * such as mre4, mre4abz, mztabfb and mlstjahr run several times with different field contents, so
 * the fields set before each call decide its result. Results are returned as cents in Int32 out
 * parameters.
 */
using System;


namespace RenverioPapNeu {
    public class Pap22_2 {
        /// <summary>
        /// Input fields copied from the arguments. Money inputs are in cents, lzz selects the pay
        /// period (1 year, 2 month, 3 week, 4 day as the comments in mre4jl name them), and stkl
        /// drives the switches in mztabfb and upmlst.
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
        /// <summary>
        /// Result fields in cents, narrowed to Int32 when the entry method returns them.
        /// </summary>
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
        /// Intermediate values, mostly annual euro amounts held as decimal; steps share them and
        /// overwrite them each time a step is rerun.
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
        long zx;
        long zzx;

        /// <summary>
        /// Entry point: all money arguments and results are in cents, and results are only valid
        /// after lst2022 has run through every stage.
        /// </summary>
        public void calc_lohnsteuer_2022(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, 
                                         long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, 
                                         long _mbv, long _pkpv, long _pkv, long _pvs, long _pvz,
                                         long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, 
                                         long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb,
                                         out Int32 _bk, out Int32 _bks, out Int32 _bkv, out Int32 _lstlzz, out Int32 _solzlzz, out Int32 _solzs, 
                                         out Int32 _solzv, out Int32 _sts, out Int32 _stv, out Int32 _vkvlzz, out Int32 _vkvsonst, out Int32 _vfrb, 
                                         out Int32 _vfrbs1, out Int32 _vfrbs2, out Int32 _wvfrb, out Int32 _wvfrbo, out Int32 _wvfrbm ) {
          
            //Kopie der Variablen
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

            //Initialisieren der Variablen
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

            // lst2022 leaves every result in the fields that are read back below.
            lst2022();

            // Each output field holds cents; the cast narrows long to Int32.
            _bkv = (Int32)bkv;
            _lstlzz = (Int32)lstlzz;
            _solzlzz = (Int32)solzlzz;
            _bk = (Int32)bk;
            _sts = (Int32)sts;
            _solzs = (Int32)solzs;
            _bks = (Int32)bks;
            _solzv = (Int32)solzv;
            _stv = (Int32)stv;
            _vkvlzz = (Int32)vkvlzz;
            _vkvsonst = (Int32)vkvsonst;
            _vfrb = (Int32)vfrb;
            _vfrbs1 = (Int32)vfrbs1;
            _vfrbs2 = (Int32)vfrbs2;
            _wvfrb = (Int32)wvfrb;
            _wvfrbo = (Int32)wvfrbo;
            _wvfrbm = (Int32)wvfrbm;
        }

        /// <summary>
        /// The order is required: mpara sets rates before any use, mre4jl annualises the period
        /// inputs, and clearing vbezbso and kennvmt makes the regular run ignore other-payment
        /// pensions and the one-fifth mode. msonst and mvmt then reuse lstso, lstoso, jbmg and
        /// solzfrei left by the earlier steps.
        /// </summary>
        private void lst2022(){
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

        
        /// <summary>
        /// bbgrv, rvsatzan and tbsvorv are only set when krv is 0 or 1, which matches upevp reading
        /// them only in that case.
        /// </summary>
        private void mpara() {

            //Eckwerte 2022
            if (krv < 2) {
                if (krv == 0) {
                    bbgrv = 84600;
                } else {
                    bbgrv = 81000;
                }
                rvsatzan = 0.093m;
                tbsvorv = 0.88m;
            }
           
            bbgkvpv = 58050;
            // Example: kvz = 1.3 gives 1.3 / 2 / 100 + 0.07 = 0.0765.
            kvsatzan = (kvz / 2 / 100) + 0.07m;
            kvsatzag = 0.0765m; 
               
            if (pvs == 1) {
                pvsatzan = 0.02025m;
                pvsatzag = 0.01025m; 
            } else {
                pvsatzan = 0.01525m;
                pvsatzag = 0.01525m; 
            }

            // pvz raises only the employee rate pvsatzan, which mvsp uses in the statutory branch.
            if (pvz == 1) {
                pvsatzan += 0.0035m;
            }
                     
            // Bounds used by mst5_6 for stkl 5 and 6.
            w1stkl5 = 11793;
            w2stkl5 = 29298;
            w3stkl5 = 222260;

            // gfb is the top of the zero-tax zone in uptab22 and is subtracted in the wvfrb
            // values; solzfrei is multiplied by kztab in msolz, so resetting it here keeps that
            // doubling from compounding across calls.
            gfb = 10347;
            solzfrei = 16956;
            
        }

        private void mre4jl() {
            
            // Converts period inputs to annual euros; an lzz outside 1 to 4 matches no case and
            // leaves these fields at the zero set by the entry method.
            switch (lzz) {
                case 1: //Jahreslohnzahlungszeitraum
                    zre4j = re4 / 100m;
                    zvbezj = vbez / 100m;
                    jlfreib = lzzfreib / 100m;
                    jlhinzu = lzzhinzu / 100m;
                    break;
                case 2: //Monatslohnzahlungszeitraum
                    // Monthly example: re4 = 300000 gives 300000 * 12 / 100 = 36000 euros a year.
                    zre4j = re4 * 12 / 100m;
                    zvbezj = vbez * 12 / 100m;
                    jlfreib = lzzfreib * 12 / 100m;
                    jlhinzu = lzzhinzu * 12 / 100m;
                    break;
                case 3: //Wochenlohnzahlungszeitraum
                    // Weekly example: re4 = 70000 gives 70000 * 360 / 7 / 100 = 36000 euros a
                    // year.
                    zre4j = re4 * 360 / 7m / 100;
                    zvbezj = vbez * 360 / 7m / 100;
                    jlfreib = lzzfreib * 360 / 7m / 100;
                    jlhinzu = lzzhinzu * 360 / 7m / 100;
                    break;
                case 4: //Tageslohnzahlungszeitraum
                    zre4j = re4 * 360 / 100m;
                    zvbezj = vbez * 360 / 100m;
                    jlfreib = lzzfreib * 360 / 100m;
                    jlhinzu = lzzhinzu * 360 / 100m;
                    break;
            }

            // With af = 0 the factor f becomes 1, so multiplying the annual tax by f leaves it
            // unchanged.
            if (af == 0) {
                f = 1;
            }
            
        }

        /// <summary>
        /// Derives fvb and fvbz from the pension amounts, plus fvbso and fvbzso, which also include
        /// vbezbso for the other-payment run; everything is zero when there is no annual pension.
        /// </summary>
        private void mre4() {
            if (zvbezj == 0) {
                fvbz = 0;
                fvb = 0;
                fvbzso = 0;
                fvbso = 0;
            }
            else { 
                // j clamps to 1..36 to index the 37-entry tables, so vjahr 2010 gives j = 6 and
                // any year from 2040 gives 36.
                if (vjahr < 2006) {
                    j = 1;
                } else if (vjahr < 2040) {
                    j = vjahr - 2004;
                } else {
                    j = 36;
                }
                // For a yearly period the caps are prorated by zmvb months; tab2 holds longs, so
                // tab2[j] / 12 is integer division: j = 6, zmvb = 6 gives 2400 / 12 * 6 = 1200,
                // and fvbz becomes ceiling(720 / 12 * 6) = 360.
                if (lzz == 1) { //Jahreslohnzahlungszeitraum
                    vbezb = vbezm * zmvb + vbezs;
                    hfvb = (long)(tab2[j] / 12 * zmvb); //2012.1 Int(Long)
                    fvbz = (long)Math.Ceiling((decimal)tab3[j] / 12 * zmvb); 
                }
                else {
                    vbezb = vbezm * 12 + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // vbezb is in cents, and tab1[j] is a percentage written as a fraction. Scaling by
                // 100 and then dividing by 10000 turns the result into whole euros with two
                // decimals, truncated.
                fvb = Math.Ceiling(Math.Floor(vbezb * tab1[j] * 100)) / 10000;
                
                // Example: vbezb = 1200000 with tab1[6] = 0.32 gives fvb = 3840, cut to hfvb =
                // 2400 and then to zvbezj if the annual pension is smaller.
                if (fvb > hfvb) {
                    fvb = hfvb;
                }
                
                if (fvb > zvbezj) {
                    fvb = zvbezj;
                }

                // fvbso adds the share from vbezbso and is capped by the full table value tab2[j],
                // not by the prorated hfvb.
                fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[j] * 100)) / 10000;

                if (fvbso > tab2[j]) {
                    fvbso = tab2[j];
                }

                //Nicht gerundet: ????hfvbzso=int(vbezb+vbezbso)-fvbso
                hfvbzso = (long)((vbezb + vbezbso) / 100) - fvbso;
                // vbezbso / 100 is long division, so cents below a whole euro are dropped before
                // adding.
                fvbzso = (long)Math.Ceiling((decimal)(fvbz + vbezbso / 100));
                if (fvbzso > hfvbzso) {
                    fvbzso = (long)Math.Ceiling(hfvbzso);
                }

                if (fvbzso > tab3[j]) {
                    fvbzso = tab3[j];
                }
                //2014.3 nicht gerundet: ???? hfvbz=(vbezb)/100-fvb
                hfvbz = vbezb / 100 - fvb;
                // fvbz may not exceed what remains of the pension after fvb; the remainder is
                // rounded up.
                if (fvbz > hfvbz) {
                    fvbz = (long)Math.Ceiling(hfvbz);
                }

            }

             // mre4alte runs whether or not there is a pension, because alte depends on alter1 and
             // the non-pension wage.
             mre4alte();
        }

        /// <summary>
        /// alte is based on the wage without pension (zre4j - zvbezj); with k = 6 and bmg = 30000,
        /// 30000 * 0.32 = 9600 is cut to tab5[6] = 1520.
        /// </summary>
        private void mre4alte() {
            if (alter1 == 0) {
                alte = 0;
            }
            else { 
                // k is clamped to 1..36 from ajahr in the same way as j from vjahr in mre4.
                if (ajahr < 2006) {
                    k = 1;
                } else if (ajahr < 2040) {
                    k = ajahr - 2004;
                } else {
                    k = 36;
                }

                bmg = zre4j - zvbezj;
                alte = Math.Ceiling(bmg * tab4[k]);
                hbalte = tab5[k];
                if (alte > hbalte) {
                    alte = hbalte;
                }
            }
        }

        /// <summary>
        /// Recomputes zre4, zre4vp and zvbez from zre4j each time it runs, which also undoes the
        /// caps that upevp and mvsp write into zre4vp.
        /// </summary>
        private void mre4abz() {

            // The taxable wage, with fvb, alte and jlfreib subtracted, jlhinzu added and the
            // result clamped at zero.
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < 0) {
                zre4 = 0;
            }
            // zre4vp is the unreduced wage that upevp and mvsp use as their base.
            zre4vp = zre4j;
            if (kennvmt == 2) {
                // Only the kennvmt = 2 pass in mvmt takes this branch; entsch / 100 is long
                // division, so cents are dropped.
                zre4vp = zre4vp - (entsch / 100);
            }

            // zvbez is the pension after fvb, clamped at zero; mztabfb caps fvbz and anp by it.
            zvbez = zvbezj - fvb;
            if (zvbez < 0) {
                zvbez = 0;
            }
        }

        private void mberech() {

            // mztabfb must run first, because vfrb reads anp and fvbz and mlstjahr reads ztabfb.
            mztabfb();
            // VFRB = (ANP + FVB + FVBZ) * 100
            vfrb = (long) (( anp + fvb + fvbz) * 100);
            mlstjahr();
            // wvfrb is the part of zve above gfb, in cents, clamped at zero.
            wvfrb = (long) ((zve - gfb) * 100);
            if (wvfrb < 0) {
                wvfrb = 0;
            }

            // lstjahr is stored before the child-allowance rerun below, so it holds the tax
            // without kfb; uplstlzz and upvkvlzz also run before that rerun and read its vsp2 and
            // vsp3.
            lstjahr = (long)(st * f);
            uplstlzz();
            upvkvlzz();

            //db (1?2021)  If zkf > 0 Then ztabfb = ztabfb + kfb
            if (zkf > 0) {
                // The rerun with kfb added lowers zve; its tax becomes jbmg, the base msolz uses
                // for the surcharge and bk.
                ztabfb = ztabfb + kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else {
                jbmg = lstjahr;
            }

            msolz();
        }

        /// <summary>
        /// Builds ztabfb from efa, anp, sap and fvbz; the values depend on stkl and on zvbez and
        /// zre4 from mre4abz.
        /// </summary>
        private void mztabfb() {

            anp = 0;
            // fvbz may not exceed the remaining pension zvbez.
            if (zvbez >= 0 && zvbez < fvbz) {
                fvbz = (long)Math.Floor(zvbez);
            }

            //db (1?2022) ??abs(stkl-6) < 0.5 then => If(stkl < 6) Then
            if (stkl < 6) { 
                // The pension part of anp is the remaining pension up to 102.
                if (zvbez > 0) {
                    if (zvbez - fvbz < 102) {
                        anp = (long)Math.Ceiling(zvbez - (decimal)fvbz);
                    } else {
                        anp = 102; // phbsv
                    }
                }
            } else {
                // For stkl 6 and above, no fvbz or fvbzso is allowed.
                fvbz = 0;
                fvbzso = 0;
            }

            //db (12?2022) ??abs(stkl-6) < 0.5 then => If(stkl < 6) Then
            if (stkl <6  && zre4 > zvbez) { 
                // The wage part of anp is the non-pension wage up to 1200: zre4 = 800 with zvbez =
                // 0 gives 800, while zre4 = 40000 gives 1200.
                if (zre4 - zvbez < 1200) {
                    anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                } else {
                    anp = anp + 1200; // zrest
                }
            }

            // kztab is 1 except for stkl 3, where 2 makes upmlst halve the base and uptab22 double
            // the tax.
            kztab = 1;

            switch (stkl) {
                case 1: {
                    sap = 36;
                    // kfb = (long)(10 * zkf) * 8388 / 10 in long arithmetic: zkf = 1.5 gives 15 *
                    // 8388 / 10 = 12582.
                    kfb = (long)(10 * zkf) * 8388 / 10;
                    break;
                }
                case 2: {
                    efa = 4008;
                    sap = 36;
                    kfb = (long)(10 * zkf) * 8388 / 10;
                    break;
                }
                case 3: {
                    kztab = 2;
                    sap = 36;
                    kfb = (long)(10 * zkf) * 8388 / 10;
                    break;
                }
                case 4: {
                    sap = 36;
                    // stkl 4 uses half the per-child amount of classes 1 to 3.
                    kfb = (long)(10 * zkf) * 4194 / 10;
                    break;
                }
                case 5: {
                    sap = 36;
                    kfb = 0;
                    break;
                }
                // Any stkl not listed keeps sap and efa at the zero set by the entry method.
                default: {
                    kfb = 0;
                    break;
                }
            }
                     

            ztabfb = efa + anp + sap + fvbz;          
        }

        /// <summary>
        /// upevp sets vsp before each use of zve, so every rerun picks up the current zre4vp.
        /// </summary>
        private void mlstjahr() {
            
            upevp();

            // Outside the one-fifth mode, zve is the taxable wage minus ztabfb and vsp.
            if (kennvmt !=1) {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
            else {
                // One-fifth rule: the tax on the base without vmt and vkapa is kept, then one
                // fifth of them is added and the difference in tax is multiplied by 5; (vmt +
                // vkapa) / 500 is long division turning cents into a fifth in whole euros, so
                // 1000000 cents adds 2000.
                zve = zre4 - ztabfb - vsp - (vmt / 100) - (vkapa / 100);
                if (zve < 0) {
                    // If the base without the extra amounts is negative, a fifth of whatever
                    // remains with them is taxed and the tax multiplied by 5.
                    zve = (zve + (vmt / 100) + (vkapa / 100)) / 5;
                    upmlst();
                    st = st * 5;
                }
                else { 
                    upmlst();
                    stovmt = st;
                    zve = zve + ((vmt + vkapa) / 500);
                    upmlst();
                    st = (st - stovmt) * 5 + stovmt;
                }
            }
        }

        /// <summary>
        /// Converts the annual vkv to the pay period through upanteil.
        /// </summary>
        private void upvkvlzz() {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        /// <summary>
        /// For pkv &gt; 0, vkv is the larger of vsp2 and vsp3 in cents; otherwise it is zero.
        /// </summary>
        private void upvkv() {
            if (pkv > 0) {
                if (vsp2 > vsp3) {
                    vkv = (long)(vsp2*100);
                }
                else {
                    vkv = (long)(vsp3 * 100);
                }
            }
            else {
                vkv = 0;
            }
        }
         
        /// <summary>
        /// lstjahr is in euros; jw takes cents so upanteil returns cents.
        /// </summary>
        private void uplstlzz() { 
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
        }

        private void upmlst() {

            // A zve below 1 is set to 0 so the tariff sees no negative base.
            if (zve < 1) {
                //2012.1 db int(zvx) --> zvx
                zve = 0;
                x = 0;
            } else {
                //2014.3 db neu up - ausgrenzen aus der beiden tabellen (ZvetRU1)
                x = Math.Floor(zve / kztab);
            }

            // stkl below 5 uses the plain tariff; 5 and above go through mst5_6.
            if (stkl < 5) {
                uptab22();
            } else {
                mst5_6();
            }
        }

        /// <summary>
        /// vsp ends as the larger of vspn (vsp1 + vsp2, rounded up) and the result of mvsp.
        /// </summary>
        private void upevp() {
            // krv above 1 leaves out the vsp1 part, which is also the only case where mpara skips
            // setting its rates.
            if (krv > 1) {
                vsp1 = 0;
            } else {
                if (zre4vp > bbgrv){
                    zre4vp = bbgrv;
                }
                // Example: zre4vp = 40000 gives 40000 * 0.88 * 0.093 = 3273.6.
                vsp1 = tbsvorv * zre4vp;
                vsp1 = vsp1 * rvsatzan;
            }
                                    
            // vsp2 is 12% of zre4vp, capped at 1900, or 3000 for stkl 3; it is computed before
            // mvsp caps zre4vp at bbgkvpv.
            vsp2 = 0.12m * zre4vp;
            if (stkl == 3) {
                vhb = 3000;
            } else {
                vhb = 1900;
            }

            if (vsp2 > vhb) {
                vsp2 = vhb;
            }

            vspn = Math.Ceiling(vsp1 + vsp2);
            mvsp();
            if (vspn > vsp) {
                vsp = vspn;
            }
        }

        /// <summary>
        /// Writes the capped wage back into zre4vp, so later reads in the same pass see the capped
        /// value until mre4abz runs again.
        /// </summary>
        private void mvsp() {
            if (zre4vp > bbgkvpv) {
                zre4vp = bbgkvpv;
            }

            if (pkv > 0) {
                if (stkl == 6) {
                    vsp3 = 0;
                } else {
                    // pkpv * 12 / 100 is long division, turning monthly cents into annual euros:
                    // 50000 gives 6000.
                    vsp3 = (pkpv * 12 / 100);
                    if (pkv == 2) {
                        // With pkv = 2, the employer-rate share of the capped wage is subtracted.
                        vsp3 -= (zre4vp * (kvsatzag + pvsatzag));
                    }
                }
            } else {
                // Otherwise vsp3 is the employee rates applied to the capped wage.
                vsp3 = zre4vp * (kvsatzan + pvsatzan);
            }

            vsp = Math.Ceiling(vsp3 + vsp1);
        }

        /// <summary>
        /// Tax for stkl 5 and 6 from the bounds w1stkl5 to w3stkl5; above w2stkl5, the value at
        /// w2stkl5 is extended at 0.42 up to w3stkl5 and at 0.45 beyond.
        /// </summary>
        private void mst5_6() {
            
            zzx = (long) x;
            if (zzx > w2stkl5) {
                zx = w2stkl5;
                up5_6();
                if (zzx > w3stkl5) {
                    //'db st = st + int((w3stkl5 - w2stkl5) * 0.42) --> st + int(long int)
                    st = (long)(st + Math.Floor((decimal)((w3stkl5 - w2stkl5) * 0.42)));
                    st = (long)(Math.Floor((decimal)(st + (zzx - w3stkl5) * 0.45)));
                } else {
                    st =(long) (Math.Floor((decimal)(st + (zzx - w2stkl5) * 0.42)));
                }
            } else {
                zx = zzx;
                up5_6();
                // Between w1stkl5 and w2stkl5, the tax at the real base is compared with the value
                // at w1stkl5 plus 42% of the excess, and the smaller is kept.
                if (zzx > w1stkl5) {
                    vergl = st;
                    zx = w1stkl5;
                    up5_6();
                    hoch = (long)(Math.Floor((decimal)(st + (zzx - w1stkl5) * 0.42))); //2012.1 Int
                    if (hoch < vergl) {
                        st = hoch;
                    } else {
                        st = vergl;
                    }
                }
            }
        }

        /// <summary>
        /// Sets st to twice the tariff difference between 1.25 and 0.75 times zx, but at least 14%
        /// of zx; uptab22 sees kztab = 1 here, because mztabfb sets 2 only for stkl 3.
        /// </summary>
        private void up5_6() {
            
            x = zx * 1.25m; //(1.5 * 5 /6)
            uptab22();
            st1 = st;
            x = zx * 0.75m; //(1.5 * 1 / 6)
            uptab22();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)(Math.Floor(zx * 0.14));

            if (mist > diff) {
                st = mist;
            } else {
                st = diff;
            }
        }

        private void msolz() {
            // The threshold doubles when kztab is 2; mpara resets solzfrei on each call.
            solzfrei = solzfrei * kztab;

            // 2021 JBMG>gkv (statt solzfr) Then 
            if (jbmg > solzfrei) {
                // Example: jbmg = 20000 with solzfrei = 16956 gives solzj = 1100 and solzmin =
                // 3044 * 0.119 = 362.236, so jw = 36223 cents.
                solzj = Math.Floor(jbmg * 5.5m) / 100;
                solzmin = (jbmg - solzfrei) * 119m / 1000;
                if (solzmin < solzj) {
                    solzj = solzmin;
                }
                jw = (long)(solzj * 100);
                upanteil(); //'db Int
                solzlzz = anteil1;
            }
            else {
               solzlzz = 0;
            }

            // bk is the period share of jbmg in cents when r is positive.
            if (r > 0) {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            } else {
                bk = 0;
            }
        }

        /// <summary>
        /// Takes annual cents in jw and returns the pay-period share in anteil1; monthly: jw =
        /// 250000 gives 25000000 / 12 = 2083333 in long division, then / 100 and floor give 20833.
        /// For an lzz outside 1 to 4, anteil1 keeps its previous value.
        /// </summary>
        private void upanteil() {

            switch (lzz) {
                case 1: { 
                    anteil1 = jw;
                    break;
                }
                case 2: { 
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / 100); //2012.1 Int (Zeile 6914 lt Beispiel mit 3062)
                    break;
                }
                case 3: {
                    anteil1 = (long) (Math.Floor(Math.Round((decimal)(jw * 7 * 100 / 360)) / 100)); //2012.1 Int
                    break;
                }
                case 4:{
                    anteil1 = (long)(Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / 100)); //2012.1 Int
                    break;
                }
            }
        }

        private void msonst() {
            // From here on lzz is 1, so upanteil returns annual amounts unchanged.
            lzz = 1;
            if (zmvb == 0) { zmvb = 12; }
            // Without other payments (sonstb) or mbv, all other-payment results are zeroed and the
            // rest is skipped.
            if (sonstb == 0 && mbv == 0) {
                vkvsonst = 0;
                lstso = 0;
                sts = 0;
                solzs = 0;
                bks = 0;
                vfrbs1 = 0;
                vfrbs2 = 0;
                wvfrbo = 0;
                wvfrbm = 0;
                return;
            }

            // mosonst first computes the tax without other payments into lstoso, vfrbs1 and
            // wvfrbo; vkvsonst holds the vkv of that run as the baseline.
            mosonst();
            upvkv();
            vkvsonst = vkv;
            // The sum in cents is divided as long, so whole euros are stored.
            zre4j=(jre4 + sonstb) / 100;
            zvbezj = (jvbez + vbs) / 100;
            // vbezbso makes mre4 include sterbe in fvbso and fvbzso.
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();

            wvfrbm = (long) ((zve - gfb) * 100);
            if (wvfrbm < 0) {
                wvfrbm = 0;
            }

            upvkv();
            // vkvsonst becomes the increase in vkv caused by the other payments.
            vkvsonst = vkv - vkvsonst;

            lstso = st * 100;
            // sts is the tax increase in cents times f; for example lstso = 500000 and lstoso =
            // 400000 with f = 1 give 100000.
            sts = (long)((decimal)(lstso - lstoso) * f);
            stsmin();
        }

        private void stsmin() {

            // A negative increase yields no other-payment tax; if mbv is set, the period tax,
            // surcharge and bk are reduced by it instead, each clamped at zero.
            if (sts < 0) {
                if (mbv != 0) {
                    lstlzz = lstlzz + sts;
                    if (lstlzz < 0) {
                        lstlzz = 0;
                    }

                    // With negative sts, floor makes the product more negative and long division
                    // by 100 truncates toward zero: sts = -1000 gives -55.
                    solzlzz = solzlzz + (long)(Math.Floor((decimal)(sts * 5.5))) / 100; //2012.1 int
                    if (solzlzz < 0) {
                        solzlzz = 0;
                    }

                    bk = bk + sts;
                    if (bk < 0) {
                        bk = 0;
                    }
                }

                sts = 0;
                solzs = 0;
            }
            else {
                msolzsts();
            }

            // bks is only set when r is positive.
            if (r > 0) {
                bks = sts;
            }
            else {
                bks = 0;
            }
        }

        /// <summary>
        /// Decides solzs by taxing zve less kfb and comparing that tax times f with solzfrei, which
        /// msolz has already multiplied by kztab.
        /// </summary>
        private void msolzsts() {
            if (zkf > 0) {
                solzszve = zve - kfb;
            }
            else {
                solzszve = zve;
            }
            if (solzszve < 1) {
                solzszve = 0;
                x = 0;
            }
            else {
                x = (long)(Math.Floor(solzszve / kztab)); //2012.1 int statt intr
            }

            if (stkl < 5) {
                uptab22();
            }
            else {
                mst5_6();
            }

            solzsbmg = (long)(st * f);
            if (solzsbmg > solzfrei) {
                // Example: sts = 100000 gives 550000 / 100 = 5500 cents.
                solzs = (long)(Math.Floor((decimal)(sts * 5.5))) / 100;
            } else {
                solzs = 0;
            }
            
        }

        private void mvmt() {
            // A negative vkapa is treated as zero.
            if (vkapa < 0) {
                vkapa = 0;
            }

            if (vmt + vkapa > 0) {
                // lst1 is the tax without these payments: lstso when msonst ran, otherwise it is
                // computed here by mosonst.
                if (lstso == 0) {
                    mosonst();
                    lst1 = lstoso;
                }
                else { 
                    lst1 = lstso;
                }

                // The vmt and vkapa amounts are added to the annual wage and pension so both
                // passes below see them.
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100;
                zvbezj = (jvbez + vbs + vkapa) / 100;
                // kennvmt = 2 makes mre4abz subtract entsch, while mlstjahr still taxes the full
                // amount normally, giving lst3.
                kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100;
                // Rerunning mre4abz restores zre4vp before it is reduced and the one-fifth pass
                // (kennvmt = 1) gives lst2.
                mre4abz();
                zre4vp = zre4vp - (jre4ent / 100) - (sonstent / 100);
                kennvmt = 1;
                mlstjahr();
                lst2 = st * 100;
                stv = lst2 - lst1;
                lst3 = lst3 - lst1;
                // stv is the smaller of the two increments over lst1, clamped at zero and
                // multiplied by f.
                if (lst3 < stv) {
                    stv = lst3;
                }
                if (stv < 0) {
                    stv = 0;
                } else {
                    stv = (long)(Math.Floor((decimal)stv * f));
                }
                // stv / 100 is long division to whole euros added to the annual surcharge base
                // jbmg.
                solzvbmg = stv / 100 + jbmg;
                if (solzvbmg > solzfrei) {
                    //2012.1 solzv = int(stv * 5.5 /100) 
                    solzv = (long)(Math.Floor((decimal)(stv * 5.5))) / 100;
                }
                else {
                    solzv = 0;
                }

                // bkv equals stv only when r is positive.
                if (r > 0) {
                    bkv = stv;
                }
                else {
                    bkv = 0;
                }
            }
            else {
                stv = 0;
                solzv = 0;
                bkv = 0;
            }
        }

        /// <summary>
        /// Taxes the year-to-date totals without the current other payments; long division keeps
        /// whole euros.
        /// </summary>
        private void mosonst() {
            zre4j = jre4 / 100;
            zvbezj = jvbez / 100;
            jlfreib = jfreib / 100;
            jlhinzu = jhinzu / 100;

            mre4();
            mre4abz();

            //zre4 = zre4 + jre4ent / 100 --> zre4vp is used instead
            zre4vp -= (jre4ent / 100);
            mztabfb();
            // vfrbs1 holds the allowances of this pass in cents, which mre4sonst later subtracts.
            vfrbs1 = (long)(( anp + fvb + fvbz) * 100);
            mlstjahr();
            wvfrbo = (long)((zve - gfb) * 100);
            if (wvfrbo < 0) {
                wvfrbo = 0;
            }
            // lstoso is the baseline tax in cents for msonst and mvmt.
            lstoso = st * 100;
        }

        /// <summary>
        /// Uses the zre4j, zvbezj and vbezbso that the caller set; fvb is replaced by fvbso before
        /// mre4abz so zre4 includes the other-payment pension allowance.
        /// </summary>
        private void mre4sonst() {
            mre4();
            fvb = fvbso;
            mre4abz();
            // mbv is added to the base, and jre4ent and sonstent are subtracted, each as a
            // whole-euro long division.
            zre4vp = zre4vp + (mbv / 100) - (jre4ent / 100) - (sonstent / 100);
            // fvbzso must replace fvbz before mztabfb reads it.
            fvbz = fvbzso;
            mztabfb();
            // vfrbs2 is only the part of the allowances above vfrbs1.
            vfrbs2 = (long)(((anp + fvb + fvbz) *100) - vfrbs1);

        }
        
        /// <summary>
        /// Tariff on x in five zones; example x = 20000: y = 0.5074, rw = 104.742 + 2397 =
        /// 2501.742, times y = 1269.38, plus 869.32 gives st = 2138.
        /// </summary>
        private void uptab22(){
            // x is a whole number, so any x up to gfb gives no tax.
            if (x < gfb + 1) {
                st = 0;
            }
            else if (x < 14927) {
                y = (x - gfb) / 10000;
                rw = y * 1088.67m;
                // rw is truncated to three decimals before the next step.
                rw = Math.Floor(rw * 1000) / 1000;
                rw = rw + 1400;
                st = (long)(Math.Floor(rw * y));
            }
            else if (x < 58597) {
                y = (x - 14926) / 10000;
                rw = y * 206.43m;
                rw = Math.Floor(rw * 1000) / 1000;
                rw = rw + 2397;
                rw = rw * y;
                st = (long)(Math.Floor(rw + 869.32m));
            }
            else if (x < 277826) {
                // From here on the tax is linear in x.
                st = (long)(Math.Floor((decimal)(x * 0.42m - 9336.45m)));
            }
            else {
                st = (long)(Math.Floor((decimal)(x * 0.45m - 17671.2m)));
            }

            // With kztab = 2, x was halved in upmlst, so the tax of the half is doubled.
            st = st * kztab;
        }

        private void uptab10_alt() {
            
            if (x < 8005) {
                st = 0;
            }
            else if (x < 13470) {
                y = (x - 8004) / 10000;
                rw = y * 912.17m;
                rw = Math.Floor(rw * 1000) / 1000;
                rw = rw + 1400;
                st = (long)(Math.Floor(rw * y));
            }
            else if (x < 52882) {
                y = (x - 13469) / 10000;
                rw = y * 228.74m;
                rw = Math.Floor(rw * 1000) / 1000;
                rw = rw + 2397;
                rw = rw * y;
                st = (long)(Math.Floor(rw + 1038m));
            }
            else if (x < 250731) {
                st = (long)(Math.Floor((decimal)(x * 0.42m - 8172)));
            }
            else {
                st = (long)(Math.Floor((decimal)(x * 0.45m - 15694)));
            }

            st = st * kztab;
        }

        //db Funktionen
        private long rounddown(decimal a) {
            long b;
            b = (long)(a);
            if (a - b <= 0.5m) { 
                return b;
            }
            else { 
                return b + 1;
            }
        }

        private long roundup(decimal a) {   
            long b;
            b = (long)(a);
            if (a - b > 0) { 
                return b + 1;
            }
            else {
                return b;
            }
        }

        private long RoundUpToWholeEuro(decimal a) {
            return roundup(a);
        }

        private long RoundDownToWholeEuro(decimal a) {
            return (long)(a);
        }

        private long RoundUpToWholeCent(decimal p) {
            return roundup(p * 100) / 100;
        }

        private long RoundDownToWholeCent(decimal p) {
            return rounddown(p * 100) / 100;
        }

        /// <summary>
        /// The five tables are indexed by j in mre4 or k in mre4alte (1 to 36, and index 0 equals
        /// index 1): tab1 and tab4 are rates, while tab2, tab3 and tab5 are euro caps for fvb, fvbz
        /// and alte.
        /// </summary>
        public decimal[] tab1 = new decimal[] { 0.4m, 0.4m, 0.384m, 0.368m, 0.352m, 0.336m, 0.32m, 0.304m, 0.288m, 0.272m, 0.256m, 0.24m, 0.224m, 0.208m, 0.192m, 0.176m, 0.16m, 0.152m, 0.144m, 0.136m, 0.128m, 0.12m, 0.112m, 0.104m, 0.096m, 0.088m, 0.08m, 0.072m, 0.064m, 0.056m, 0.048m, 0.04m, 0.032m, 0.024m, 0.016m, 0.008m, 0m };
        public long[] tab2 = new long[] { 3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        public long[] tab3 = new long[] { 900, 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252, 234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        public decimal[] tab4 = new decimal[] { 0.4m, 0.4m, 0.384m, 0.368m, 0.352m, 0.336m, 0.32m, 0.304m, 0.288m, 0.272m, 0.256m, 0.24m, 0.224m, 0.208m, 0.192m, 0.176m, 0.16m, 0.152m, 0.144m, 0.136m, 0.128m, 0.12m, 0.112m, 0.104m, 0.096m, 0.088m, 0.08m, 0.072m, 0.064m, 0.056m, 0.048m, 0.04m, 0.032m, 0.024m, 0.016m, 0.008m, 0m };
        public long[] tab5 = new long[] { 1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646, 608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };


    }
}
