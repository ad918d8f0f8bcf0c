/*
 * Computes German wage tax, solidarity surcharge and church-tax base for one pay period, for other
 * payments and for multi-year payments, from inputs given in cents. calc_lohnsteuer_2017 copies
 * its arguments into fields, resets intermediate values and runs lst2017, which calls the steps in
 * a fixed order. The steps pass nothing as arguments: each reads and writes shared instance
 * fields, so every step depends on what earlier ones left behind. The regular-wage pass runs
 * first; msonst and mvmt then reuse the same helpers on annual figures, switching lzz to 1 and
 * using kennvmt to change how mre4abz and mlstjahr behave.
 */
using System;

namespace RenverioPapNeu
{
    /// <summary>
    /// Holds one calculation's inputs, intermediates and results as instance fields, so one
    /// instance cannot serve two calculations at the same time.
    /// </summary>
    public class Pap17
    {
        //Übergabeparameter
        private long af;
        /// <summary>
        /// When 0, mre4jl sets the factor f to 1, so f has no effect.
        /// </summary>
        private long ajahr;
        private long alter1;
        private long entsch;
        /// <summary>
        /// Factor applied to the annual tax in mberech, msonst and mvmt.
        /// </summary>
        private decimal f;
        private long jfreib;
        private long jhinzu;
        private long jre4;
        private long jre4ent;
        private long jvbez;
        private long krv;
        /// <summary>
        /// Percentage added to the base health rate of 7%, e.g. 1.1 gives 0.081.
        /// </summary>
        private decimal kvz;
        /// <summary>
        /// Pay-period code 1 to 4; mre4jl annualizes by factors 1, 12, 360/7 and 360, and upanteil
        /// divides back by the same factors.
        /// </summary>
        private long lzz;
        private long lzzfreib;
        private long lzzhinzu;
        /// <summary>
        /// Monthly private premium in cents; mvsp converts it to euros per year.
        /// </summary>
        private long pkpv;
        /// <summary>
        /// 0 selects statutory insurance rates in mvsp; any value above 0 uses pkpv instead, and 2
        /// also deducts an employer share.
        /// </summary>
        private long pkv;
        private long pvs;
        private long pvz;
        /// <summary>
        /// When above 0, bk, bks and bkv receive the church-tax base; otherwise they stay 0.
        /// </summary>
        private long r;
        private long re4;
        private long sonstb;
        private long sonstent;
        private long sterbe;
        /// <summary>
        /// Classes below 5 use uptab17 directly; 5 and 6 go through mst5_6; 3 switches to splitting
        /// through kztab.
        /// </summary>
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

        //Rückgabeparameter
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
        /// <summary>
        /// Pension allowances plus the lump sum anp, in cents, from the regular-wage pass.
        /// </summary>
        private long vfrb;
        private long vfrbs1;
        private long vfrbs2;
        private long wvfrb;
        private long wvfrbo;
        private long wvfrbm;

        //globale Variablen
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
        /// 0 for the normal pass, 1 makes mlstjahr apply the one-fifth rule to vmt and vkapa, 2
        /// makes mre4abz deduct entsch.
        /// </summary>
        private long kennvmt;
        private long kfb;
        private decimal kvsatzag;
        private decimal kvsatzan;
        /// <summary>
        /// 1 normally, 2 for class 3; upmlst divides income by it and uptab17 multiplies the tax by
        /// it.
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
        /// <summary>
        /// Exemption for the surcharge in euros of annual tax; msolz multiplies it by kztab, and
        /// mpara resets it on every run.
        /// </summary>
        private long solzfrei;
        private decimal solzj;
        private decimal solzmin;
        private long st;
        private long st1;
        private long st2;
        private long stovmt;
        /// <summary>
        /// Set only when krv is below 2; otherwise upevp does not read it.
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
        /// <summary>
        /// Income limits in euros that mst5_6 uses for classes 5 and 6.
        /// </summary>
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
        /// Each out value is the matching long field narrowed to int, in cents.
        /// </summary>
        public void calc_lohnsteuer_2017(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, 
                                        long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, 
                                        long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, 
                                        long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, 
                                        out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, 
                                        out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, 
                                        out int _wvfrbo, out int _wvfrbm)
        {
            //Übernahme der Übergabeparameter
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

            //Zwischenwerte initialisieren
            alte = new Decimal(0);
            bmg = new Decimal(0);
            fvb = new Decimal(0);
            fvbso = new Decimal(0);
            gfb = (long)0;
            hfvbz = new Decimal(0);
            hfvbzso = new Decimal(0);
            jlfreib = new Decimal(0);
            jlhinzu = new Decimal(0);
            solzj = new Decimal(0);
            solzmin = new Decimal(0);
            vhb = new Decimal(0);
            vsp = new Decimal(0);
            vspn = new Decimal(0);
            vsp1 = new Decimal(0);
            vsp2 = new Decimal(0);
            x = new Decimal(0);
            y = new Decimal(0);
            zre4 = new Decimal(0);
            zre4j = new Decimal(0);
            zre4vp = new Decimal(0);
            ztabfb = new Decimal(0);
            zvbez = new Decimal(0);
            zvbezj = new Decimal(0);
            zve = new Decimal(0);
            vsp3 = new Decimal(0);
            efa = (long)0;
            anp = (long)0;
            sap = (long)0;
            fvbz = (long)0;
            lst2017();

            //Konvertierung in Rückgabe-Parameter (int)
            _bkv = (int)bkv; _lstlzz = (int)lstlzz; _solzlzz = (int)solzlzz; _bk = (int)bk; _sts = (int)sts; _solzs = (int)solzs; _bks = (int)bks;
            _solzv = (int)solzv; _stv = (int)stv; _vkvlzz = (int)vkvlzz; _vkvsonst = (int)vkvsonst; _vfrb = (int)vfrb; _vfrbs1 = (int)vfrbs1;
            _vfrbs2 = (int)vfrbs2; _wvfrb = (int)wvfrb; _wvfrbo = (int)wvfrbo; _wvfrbm = (int)wvfrbm;

        }

        private void lst2017()
        {
            // mpara must set the rates and limits before any later step reads them; vbezbso and
            // kennvmt are cleared so the regular pass ignores death benefits and multi-year
            // income.
            mpara(); mre4jl(); vbezbso = 0; kennvmt = 0;
            // mre4 computes the pension allowances and the age relief, mre4abz the taxable wage,
            // mberech the period tax, msonst the tax on other payments and mvmt the multi-year
            // tax; msonst sets lzz to 1, so mvmt works on annual values.
            mre4(); mre4abz(); mberech(); msonst(); mvmt();
        }

        private void mpara()
        {
            // krv 0 and 1 choose the pension contribution ceiling; at 2 or more the rates stay
            // unset and upevp uses 0 for vsp1.
            if (krv < 2)
            {
                if (krv == 0)  bbgrv = 76200; else bbgrv = 68400;
                rvsatzan = new decimal(0.0935);
                tbsvorv = new Decimal(0.68);
            }
            bbgkvpv = 52200;
            kvsatzan = kvz / new decimal(100) + new decimal(0.07);
            kvsatzag = new decimal(0.07);

            // With pvs set to 1 the employee pays a larger share of care insurance than the
            // employer.
            if (pvs == 1)
            {
                pvsatzan = new decimal(0.01775);
                pvsatzag = new decimal(0.00775);            
            }
            else
            {
                pvsatzan = new decimal(0.01275);
                pvsatzag = new decimal(0.01275);            
            }
            // Adds 0.25 points, e.g. 0.01275 becomes 0.01525.
            if (pvz == 1) pvsatzan += new decimal(0.0025);
            w1stkl5 = 10240; w2stkl5 = 27029; w3stkl5 = 205043;
            // Basic allowance in euros, read by uptab17 and by the wvfrb family of results.
            gfb = 8820;
            solzfrei = 972;
        }
        
        private void mre4jl()
        {
            // Converts period cents to annual euros, e.g. lzz 2 with re4 250000 gives 250000 × 12
            // / 100 = 30000; any other lzz leaves the values at their reset zero.
            switch((int)lzz)
            {
                case 1:
                    zre4j = (decimal)re4 / new decimal(100);
                    zvbezj = (decimal)vbez / new decimal(100);
                    jlfreib = (decimal)lzzfreib / new decimal(100);
                    jlhinzu = (decimal)lzzhinzu / new decimal(100);
                    break;
                case 2:
                    zre4j = (decimal)re4 * 12 / new decimal(100);
                    zvbezj = (decimal)vbez * 12 / new decimal(100);
                    jlfreib = (decimal)lzzfreib * 12 / new decimal(100);
                    jlhinzu = (decimal)lzzhinzu * 12 / new decimal(100);
                    break;
                case 3:
                    zre4j = (decimal)re4 * 360 / new decimal(7) / new decimal(100);
                    zvbezj = (decimal)vbez * 360 / new decimal(7) / new decimal(100);
                    jlfreib = (decimal)lzzfreib * 360 / new decimal(7) / new decimal(100);
                    jlhinzu = (decimal)lzzhinzu * 360 / new decimal(7) / new decimal(100);
                    break;
                case 4:
                    zre4j = (decimal)re4 * 360 / new decimal(100);
                    zvbezj = (decimal)vbez * 360 / new decimal(100);
                    jlfreib = (decimal)lzzfreib * 360 / new decimal(100);
                    jlhinzu = (decimal)lzzhinzu * 360 / new decimal(100);
                    break;
            }
            if (af == 0) f = new decimal(1);
        }

        private void mre4()
        {
            // Without pension income, all pension allowances are zero.
            if (zvbezj == new decimal(0))
            {
                fvbz = 0;
                fvb = new Decimal(0);
                fvbzso = 0;
                fvbso = new Decimal(0);
            }
            else 
            { 
                // Index into tab1 to tab3 chosen from the year the pension started, clamped to
                // 1..36; e.g. vjahr 2010 gives j = 6, so rate 0.32, maximum 2400 and supplement
                // 720.
                if (vjahr < 2006) j = 1; else if (vjahr < 2040) j = vjahr - 2004; else j = 36;            
                if (lzz == 1) 
                {
                    // For annual payroll the pension is monthly amount × months plus special
                    // payments, and both caps are prorated by months, e.g. with j = 6 and zmvb 12:
                    // 2400 / 12 × 12 = 2400 and 720 / 12 × 12 = 720.
                    vbezb = vbezm * zmvb + vbezs; hfvb = tab2[j] / 12 * zmvb; fvbz = (long)Math.Ceiling((decimal)(tab3[j] / 12 * zmvb));
                }
                else
                {
                    // Other periods assume twelve monthly payments plus special payments and take
                    // the full caps.
                    vbezb = vbezm * 12 + vbezs; hfvb = tab2[j]; fvbz = tab3[j];
                }

                // vbezb is in cents. Multiplying by the rate, rounding up to whole cents, then
                // dividing by 100 yields euros with at most two decimals. Example: 1000000 × 0.4
                // / 100 = 4000.
                fvb = Math.Ceiling((decimal)vbezb * tab1[j]) / new decimal(100);
                // The allowance is capped first at the table maximum, then at the annual pension
                // itself.
                if (fvb > (decimal)hfvb) fvb = (decimal)hfvb;
                if (fvb > zvbezj) fvb = zvbezj;
                
                // The variant used for other payments adds the share for vbezbso to fvb and is
                // capped at the full table maximum.
                fvbso = fvb + Math.Ceiling(Math.Floor((decimal)vbezbso * tab1[j] * new decimal(100))) / new decimal(10000);
                if (fvbso > (decimal)tab2[j]) fvbso = (decimal)tab2[j];

                // Pension remaining after fvbso; fvbzso may not exceed it, rounded up, nor the
                // table supplement.
                hfvbzso = (decimal)((vbezb + vbezbso) / 100) - fvbso;
                fvbzso = (long)Math.Ceiling((decimal)(fvbz + vbezbso / 100));
                if ((decimal)fvbzso > hfvbzso) fvbzso = (long)Math.Ceiling(hfvbzso);
                if (fvbzso > tab3[j])  fvbzso = tab3[j];

                // The supplement fvbz may not exceed the pension left after fvb.
                hfvbz = (decimal)(vbezb / 100) - fvb;
                if ((decimal)fvbz > hfvbz) fvbz = (long)Math.Ceiling(hfvbz);
            }
            // Age relief is computed in both branches.
            mre4alte();
        }

        private void mre4alte()
        {
            // alter1 of 0 means no age relief.
            if (alter1 == 0) {alte = new decimal(0); return;}
            // Index into tab4 and tab5 from ajahr, clamped to 1..36; e.g. 2010 gives 6.
            if(ajahr<2006) k=1; else if (ajahr < 2040)  k = ajahr - 2004; else k = 36;
            bmg = zre4j - zvbezj;
            // Relief is a share of wage excluding pensions, rounded up and capped; e.g. bmg 10000
            // at k = 6 gives 3200, capped to 1520.
            alte = Math.Ceiling(bmg * tab4[k]);
            hbalte = tab5[k];
            if (alte > (decimal)hbalte) alte = (decimal)hbalte;
        } 

        private void mre4abz()
        {
            // Taxable annual wage after pension allowance, age relief, annual allowance and
            // addition, never below 0.
            zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
            if (zre4 < new decimal(0)) zre4 = new decimal(0);
            // zre4vp is the basis for estimated social contributions; upevp and mvsp cap it in
            // place, so callers rerun this method before computing again.
            zre4vp = zre4j;
            if (kennvmt == 2) zre4vp -= (decimal)(entsch / 100);
            // Pension left after its allowance, read by mztabfb for the supplement and lump sum.
            zvbez = zvbezj - fvb;
            if (zvbez < new decimal(0)) zvbez = new decimal(0);
        }       

        private void mberech()
        {
            mztabfb();
            // Recorded in cents before mlstjahr so that it reflects the regular allowances.
            vfrb = (long)((anp + fvb + fvbz) * new decimal(100));
            mlstjahr();
            // Income above the basic allowance in cents, never negative.
            wvfrb = (long)((zve - (decimal)gfb) * new decimal(100));
            if (wvfrb<0) wvfrb = 0;
            // The tax for the period comes from st × f, truncated to whole euros.
            lstjahr = (long)((decimal)st * f);
            uplstlzz();
            upvkvlzz();
            // With children, the child allowance is added and the tax recomputed only for jbmg,
            // the base of the surcharge and church tax; lstlzz has already been set. mre4abz
            // restores zre4vp, which the first mlstjahr capped.
            if (zkf > new decimal(0))
            {
                ztabfb += (decimal)kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)(st * f);
            }
            else jbmg = lstjahr;
            msolz();
        }

        private void mztabfb()
        {
            anp = 0;
            // The supplement cannot exceed the remaining pension, rounded down.
            if (zvbez >= new decimal(0) && zvbez < (decimal)fvbz) fvbz = (long)Math.Floor(zvbez);
            if (stkl<6)
            {
                // Pension lump sum of 102, or the smaller remainder after fvbz rounded up; e.g.
                // zvbez 500 and fvbz 450 give 50.
                if (zvbez > new decimal(0)) 
                {
                    if (zvbez - (decimal)fvbz < new decimal(102)) anp = (long)Math.Ceiling(zvbez - (decimal)fvbz);
                    else anp = 102;
                }
            }
            else
            {
                // From class 6 on, no pension supplement is allowed.
                fvbz = 0; fvbzso = 0;
            }
            // Adds the employee lump sum of 1000 for the active-wage part, or that part rounded up
            // if smaller; e.g. zre4 30000 and zvbez 0 give anp 1000.
            if (stkl<6 && zre4>zvbez)
            {
                if (zre4 - zvbez < new decimal(1000)) anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                else anp = anp + 1000;
            }
            kztab = 1;
            switch (stkl) 
	        {
                case 1:
                    sap = 36;
                    // Child allowance: zkf × 10 is truncated, then × 7356 / 10, e.g. zkf 1.5 gives
                    // 15 × 7356 / 10 = 11034; class 4 uses half the rate.
                    kfb = (long)(new decimal(10) * zkf) * 7356 / 10;
                    break;
                case 2:
                    // Relief for class 2; efa is reset only in calc_lohnsteuer_2017.
                    efa = 1908;
                    sap = 36;
                    kfb = (long)(new decimal(10) * zkf) * 7356 / 10;
                    break;
                case 3:
                    kztab = 2;
                    sap = 36;
                    kfb = (long)(new decimal(10) * zkf) * 7356 / 10;
                    break;
                case 4:
                    sap = 36;
                    kfb = (long)(new decimal(10) * zkf) * 3678 / 10;
                    break;
                case 5:
                    sap = 36;
                    kfb = 0;
                    break;
		        // Class 6 and unknown classes leave sap at the value from the reset.
		        default:
                    kfb = 0;
                    break;
	        }
            // Sum of the allowances built into the tax table, subtracted in mlstjahr.
            ztabfb = (decimal)(efa + anp + sap + fvbz);
        }

        private void mlstjahr()
        {
            // upevp runs first because zve subtracts the vsp it computes.
            upevp();
            if (kennvmt != 1)
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
                return;
            }
            // One-fifth rule: tax the income without vmt and vkapa, then with one fifth of them,
            // and multiply the difference by 5; e.g. 5000 and 5600 give 600 × 5 + 5000 = 8000.
            zve = zre4 - ztabfb - vsp - (decimal)(vmt / 100) - (decimal)(vkapa / 100);
            // If the income without them is negative, a fifth of the remaining total is taxed and
            // the result multiplied by 5.
            if (zve < new decimal(0))
            {
                zve = (zve + (decimal)(vmt / 100) + (decimal)(vkapa / 100)) / new decimal(5);
                upmlst();
                st *= 5;
            }
            else
            {
                upmlst();
                stovmt = st;
                zve += (decimal)((vmt + vkapa) / 500);
                upmlst();
                st = (st - stovmt) * 5 + stovmt;
            }
        }

        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        private void upvkv()
        {
            // Only private insurance has a deductible amount; the larger of vsp2 and vsp3, in
            // cents.
            if (pkv > 0)
            {
                if (vsp2 > vsp3)
                    vkv = (long)(vsp2 * new decimal(100));
                else 
                    vkv = (long)(vsp3 * new decimal(100));
            }
            else vkv = 0;
        }

        private void uplstlzz()
        {
            // Annual tax in cents, converted by upanteil to the share for the period.
            jw = lstjahr * 100;
            upanteil();
            lstlzz = anteil1;
        }

        private void upmlst()
        {
            // Income below 1 euro is taxed as 0.
            if (zve < new decimal(1)) 
            { 
                zve = new decimal(0); x = new decimal(0); 
            }
            else x = Math.Floor(zve / (decimal)kztab);
            if (stkl < 5) uptab17();
            else mst5_6();
        }

        private void upevp()
        {
            // krv above 1 means no pension contribution is estimated.
            if (krv > 1) vsp1 = new decimal(0);
            else
            {
                // Caps zre4vp in place at the pension ceiling; e.g. 50000 × 0.68 × 0.0935 = 3179
                // for vsp1.
                if (zre4vp > (decimal)bbgrv) zre4vp = (decimal)bbgrv;
                vsp1 = tbsvorv * zre4vp;
                vsp1 *= rvsatzan;
            }
            // 12% of the wage, capped at 1900, or at 3000 in class 3.
            vsp2 = new decimal(0.12) * zre4vp;
            if (stkl == 3) vhb = new decimal(3000); else vhb = new decimal(1900);
            if (vsp2 > vhb) vsp2 = vhb;
            // Minimum deduction rounded up; mvsp computes the other amount, and the larger one is
            // kept in vsp.
            vspn = Math.Ceiling(vsp1 + vsp2);
            mvsp();
            if (vspn > vsp) vsp = vspn;
        }

        private void mvsp()
        {
            // Caps zre4vp in place again, at the health and care ceiling.
            if (zre4vp > (decimal)bbgkvpv) zre4vp = (decimal)bbgkvpv;
            if (pkv > 0)
            {
                if (stkl == 6) vsp3 = new decimal(0);
                else 
                {
                    // Converts the monthly premium in cents to annual euros.
                    vsp3 = (decimal)(pkpv * 12 / 100);
                    // Subtracts the estimated employer subsidy for health and care.
                    if (pkv == 2) vsp3 -= zre4vp * (kvsatzag + pvsatzag);
                }
            }
            else vsp3 = zre4vp * (kvsatzan + pvsatzan);
            vsp = Math.Ceiling(vsp3 + vsp1);
        }

        /// <summary>
        /// Tax for classes 5 and 6, with x in whole euros.
        /// </summary>
        private void mst5_6()
        {
            zzx = (long)x;
            // Above w2stkl5 the tax at w2stkl5 is taken and the excess is taxed at 42% up to
            // w3stkl5, with 45% above it.
            if (zzx > w2stkl5)
            {
                zx = w2stkl5;
                up5_6();
                if (zzx > w3stkl5)
                {
                    st = (long)(st + (w3stkl5 - w2stkl5) * 0.42);
                    st = (long)Math.Floor(st + (zzx - w3stkl5) * 0.45);
                }
                else st = (long)Math.Floor(st + (zzx - w2stkl5) * 0.42);
            }
            else
            {
                zx = zzx;
                up5_6();
                // Between w1stkl5 and w2stkl5 the lower of two values wins: the up5_6 tax at the
                // income, and the tax at w1stkl5 plus 42% of the excess.
                if (zzx > w1stkl5)
                {
                    vergl = st;
                    zx = w1stkl5;
                    up5_6();
                    hoch = (long)Math.Floor(st + (zzx - w1stkl5) * 0.42);
                    if (hoch < vergl) st = hoch; else st = vergl;
                }
            }
        }

        /// <summary>
        /// Twice the difference between the table tax at 1.25 × zx and at 0.75 × zx, but at least
        /// 14% of zx; e.g. 3000 and 1200 give 3600.
        /// </summary>
        private void up5_6()
        {
            x = (decimal)zx * new decimal(1.25);
            uptab17();
            st1 = st;
            x = (decimal)zx * new decimal(0.75);
            uptab17();
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)Math.Floor(zx * 0.14);
            if (mist > diff) st = mist; else st = diff;
        }      

        private void msolz()
        {
            // Doubled for splitting; safe to repeat only because mpara resets it on each run.
            solzfrei *= kztab;
            if (jbmg > solzfrei)
            {
                // 5.5% of the base, rounded down to cents; e.g. jbmg 10000 gives 550.
                solzj = (decimal)Math.Floor(jbmg * new decimal(5.5)) / new decimal(100);
                // Phase-in limit of 20% of the excess over the exemption; e.g. jbmg 1000 gives 55
                // against 5.6, and 5.6 wins.
                solzmin = (decimal)(jbmg-solzfrei) * new decimal(20) / new decimal(100);
                if (solzmin < solzj) solzj = solzmin;
                jw = (long) (solzj * new decimal(100));
                upanteil();
                solzlzz = anteil1;
            }
            else solzlzz = 0;
            // Church-tax base is the annual base in cents, converted to the share for the period.
            if (r > 0)
            {
                jw = jbmg * 100;
                upanteil();
                bk = anteil1;
            }
            else bk = 0;
        }

        private void upanteil()
        {
            // Converts annual cents jw into the period share; e.g. lzz 2 with 120050 gives
            // 1000416, then 10004.16, floored to 10004. An lzz outside 1..4 leaves anteil1
            // unchanged.
            switch ((int)lzz)
            {
                case 1:
                    anteil1 = jw;
                    break;
                case 2:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / new decimal(100));
                    break;
                case 3:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 7 * 100 / 360)) / new decimal(100));
                    break;
                case 4:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / new decimal(100));
                    break;
            }
        }

        private void msonst()
        {
            // From here on all values are annual: lzz becomes 1, and zmvb 0 is treated as 12
            // months.
            lzz = 1; if (zmvb == 0) zmvb = 12;
            if (sonstb == 0)
            {
                vkvsonst = 0; lstso = 0; sts = 0; solzs = 0;
                bks = 0;
                vfrbs1 = 0; vfrbs2 = 0; wvfrbo = 0; wvfrbm = 0;
            }
            else{
                    // mosonst computes the tax without the other payment (lstoso) and vfrbs1.
                    mosonst();
                    // The deductible amount before the other payment is kept so that vkvsonst
                    // becomes the increase.
                    upvkv();
                    vkvsonst = vkv;
                    // Annual wage and pension including the other payment, with death benefits in
                    // vbezbso.
                    zre4j = (decimal)((jre4 + sonstb) / 100);
                    zvbezj = (decimal)((jvbez + vbs) / 100);
                    vbezbso = sterbe;
                    mre4sonst();
                    mlstjahr();
                    wvfrbm = (long)((zve - (decimal)gfb) * new decimal(100));
                    if (wvfrbm<0) wvfrbm=0;
                    upvkv();
                    vkvsonst = vkv - vkvsonst;
                    lstso = st * 100;
                    // The tax on the other payment is the increase over lstoso times f, never
                    // negative.
                    sts = (long)((decimal)(lstso - lstoso) * f);
                    if (sts < 0) sts = 0;
                    // Surcharge is 5.5% with no phase-in; e.g. sts 10000 gives 550.
                    solzs = (long) (Math.Floor(sts * new decimal(5.5)) / 100);
                    if (r > 0) bks = sts; else bks = 0;
                }
        }

        private void mvmt()
        {
            // Negative vkapa is treated as 0.
            if (vkapa < 0) vkapa = 0;
            if (vmt + vkapa > 0)
            {
                // The base tax is lstso, or lstoso when lstso is 0.
                if (lstso == 0)
                {
                    mosonst();
                    lst1 = lstoso;
                }
                else lst1 = lstso;
                // vkapa counts as both wage and pension.
                vbezbso = sterbe + vkapa;
                zre4j = (decimal)((jre4 + sonstb + vmt + vkapa) / 100);
                zvbezj = (decimal)((jvbez + vbs + vkapa) / 100);
                // kennvmt 2 taxes the full income minus entsch, giving lst3.
                kennvmt = 2;
                mre4sonst();
                mlstjahr();
                lst3 = (long)(st * 100);
                // Recomputes the wage because mlstjahr capped zre4vp, then deducts the
                // compensation.
                mre4abz();
                zre4vp = zre4vp - (decimal)(jre4ent / 100) - (decimal)(sonstent / 100);
                // kennvmt 1 applies the one-fifth rule, giving lst2.
                kennvmt = 1;
                mlstjahr();
                lst2 = (long) (st * 100);
                // The smaller of the two increases over lst1 is kept; if negative it becomes 0,
                // otherwise it is multiplied by f and rounded down.
                stv = lst2 - lst1;
                lst3 -= lst1;
                if (lst3 < stv) stv = lst3;
                if (stv < 0) stv = 0;
                else stv = (long)Math.Floor((decimal)stv * f);
                solzv = (long)(Math.Floor((decimal)(stv * new decimal(5.5))) / 100);
                if (r > 0) bkv = stv; else bkv = 0;
            }
            else
            {
                stv = 0; solzv = 0; bkv = 0;
            }
        }
        
        private void mosonst()
        {
            // Annual values without the other payment, run through the same steps as the regular
            // pass.
            zre4j = (decimal)(jre4 / 100);
            zvbezj = (decimal)(jvbez / 100);
            jlfreib = (decimal)(jfreib / 100);
            jlhinzu = (decimal)(jhinzu / 100);
            mre4();
            mre4abz();
            zre4vp -= (decimal)(jre4ent / 100);
            mztabfb();
            // Kept in cents so that mre4sonst can report vfrbs2 as the increase.
            vfrbs1 = (long)((anp + fvb + fvbz) * new decimal(100));
            mlstjahr();
            wvfrbo = (long)((zve - (decimal)gfb) * new decimal(100));
            if (wvfrbo<0) wvfrbo=0;
            lstoso = st * 100;
        }

        private void mre4sonst()
        {
            // mre4 recomputes the allowances including vbezbso; fvbso must replace fvb before
            // mre4abz, and fvbzso must replace fvbz before mztabfb.
            mre4();
            fvb = fvbso; mre4abz();
            zre4vp = zre4vp - (decimal)(jre4ent / 100) - (decimal)(sonstent / 100);
            fvbz = fvbzso; mztabfb();
            // Depends on vfrbs1 set by a mosonst call earlier in the same run.
            vfrbs2 = (long)((anp + fvb + fvbz) * new decimal(100) - vfrbs1);
        }

        private void uptab17()
        {
            // Income up to gfb is untaxed.
            if (x < gfb+1) st = 0;
            else
                if (x < new decimal(13770))
                {
                    // First zone: y is the excess over gfb in units of 10000 and the tax is
                    // (1007.27y + 1400)y, with the rate cut to 3 decimals; e.g. x 10000 gives y
                    // 0.118 and tax 179.
                    y = (x-gfb)/ new decimal(10000);
                    rw = y * new decimal(1007.27);
                    rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                    rw += new decimal(1400);
                    st = (long)Math.Floor(rw * y);
                }
                else
                    if (x < new decimal(54058))
                    {
                        // Second zone: the same form from 13769, plus 939.57.
                        y = (x-new decimal(13769)) / new decimal(10000);
                        rw = y * new decimal(223.76);
                        rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                        rw += new decimal(2397);
                        rw *= y;
                        st = (long)Math.Floor(rw + new decimal(939.57));
                    }
                    else
                        if (x < new decimal(256304))
                            st = (long) (Math.Floor(x * new decimal(0.42) - new decimal(8475.44)));
                        else
                            st = (long) (Math.Floor(x * new decimal(0.45) - new decimal(16164.53)));
            // Multiplies by kztab to complete splitting.
            st = st * kztab;
        } 

        /// <summary>
        /// Has the same four-zone form as uptab17, with its own limits and coefficients.
        /// </summary>
        private void uptab10_alt()
        {
            if (x < new decimal(8005))
                st = 0;
            else
                if (x < new decimal(13470))
                {
                    y = (x - new decimal(8004)) / new decimal(10000);
                    rw = y * new decimal(912.17);
                    rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                    rw += new decimal(1400);
                    st = (long)Math.Floor(rw * y);
                }
                else
                    if (x < new decimal(52882))
                    {
                        y = (x - new decimal(13469)) / new decimal(10000);
                        rw = y * new decimal(228.74);
                        rw = Math.Floor(rw * new decimal(1000)) / new decimal(1000);
                        rw += new decimal(2397);
                        rw *= y;
                        st = (long)Math.Floor(rw + new decimal(1038));
                    }
                    else
                        if (x < new decimal(250731))
                            st = (long)(Math.Floor(x * new decimal(0.42) - new decimal(8172)));
                        else
                            st = (long)(Math.Floor(x * new decimal(0.45) - new decimal(15694)));
            st = st * kztab;
        }

        /// <summary>
        /// Rounds to the nearest integer with halves going down, e.g. 2.5 gives 2 and 2.6 gives 3.
        /// </summary>
        private long rounddown(decimal a)
        {
            long b = ((long)a);
            if (a - (decimal)b <= new decimal(0.5)) return b; else return b + 1;
        }
        
        /// <summary>
        /// Rounds a positive fraction up, e.g. 2.01 gives 3.
        /// </summary>
        private long roundup(decimal a)
        {
            long b = (long)a;
            if (a - (decimal)b > 0) return b + 1; else return b;
        }
        
        private long RoundUpToWholeEuro(decimal a)
        {
            return roundup(a);
        }

        /// <summary>
        /// Truncates toward zero.
        /// </summary>
        private long RoundDownToWholeEuro(decimal a)
        {
            return (long)a;
        }

        private long RoundUpToWholeCent(decimal p)
        {
            return roundup(p*100)/100;
        }

        private long RoundDownToWholeCent(decimal p)
        {
            return rounddown(p*100)/100;
        }

        /// <summary>
        /// Pension allowance rate by index j, 37 entries; j and k run from 1 to 36.
        /// </summary>
        public Decimal[] tab1 = new Decimal[] { 0.4M, 0.4M, 0.384M, 0.368M, 0.352M, 0.336M, 0.32M, 0.304M, 0.288M, 0.272M, 0.256M, 0.24M, 0.224M, 0.208M, 0.192M, 0.176M,
                                                0.16M, 0.152M, 0.144M, 0.136M, 0.128M, 0.12M, 0.112M, 0.104M, 0.096M, 0.088M, 0.08M, 0.072M, 0.064M, 0.056M,
                                                0.048M, 0.04M, 0.032M, 0.024M, 0.016M, 0.008M, 0M };
        /// <summary>
        /// Maximum pension allowance in euros by j.
        /// </summary>
        public long[] tab2 = new long[] { 3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040, 1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080,
                                           1020, 960, 900, 840, 780, 720, 660, 600, 540, 480, 420, 360, 300, 240, 180, 120, 60, 0 };
        /// <summary>
        /// Pension supplement in euros by j.
        /// </summary>
        public long[] tab3 = new long[] { 900, 900, 864, 828, 792, 756, 720, 684, 648, 612, 576, 540, 504, 468, 432, 396, 360, 342, 324, 306, 288, 270, 252,
                                            234, 216, 198, 180, 162, 144, 126, 108, 90, 72, 54, 36, 18, 0 };
        /// <summary>
        /// Age relief rate by k.
        /// </summary>
        public Decimal[] tab4 = new Decimal[] { 0.4M, 0.4M, 0.384M, 0.368M, 0.352M, 0.336M, 0.32M, 0.304M, 0.288M, 0.272M, 0.256M, 0.24M, 0.224M, 0.208M, 0.192M, 0.176M,
                                                  0.16M, 0.152M, 0.144M, 0.136M, 0.128M, 0.12M, 0.112M, 0.104M, 0.096M, 0.088M, 0.08M, 0.072M, 0.064M, 0.056M,
                                                  0.048M, 0.04M, 0.032M, 0.024M, 0.016M, 0.008M, 0M };
        /// <summary>
        /// Maximum age relief in euros by k.
        /// </summary>
        public long[] tab5 = new long[] { 1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292, 1216, 1140, 1064, 988, 912, 836, 760, 722, 684, 646,
                                           608, 570, 532, 494, 456, 418, 380, 342, 304, 266, 228, 190, 152, 114, 76, 38, 0 };
    } 
}
