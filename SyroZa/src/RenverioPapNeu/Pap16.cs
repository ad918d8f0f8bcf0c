/*
 * Computes a wage tax for one pay period from integer cent inputs, along with a 5.5 percent
 * surcharge on it and several derived amounts. Period amounts are converted to yearly euro
 * figures, allowances and deductions are subtracted, a piecewise tax curve is applied, and yearly
 * results are scaled back to the period. calc_lohnsteuer_2016 copies its arguments into instance
 * fields, resets intermediates and runs lst2016, whose private steps exchange data only through
 * those shared fields, so their call order matters. Since all state is per instance, one object
 * cannot serve two calls at once, and fields this entry point never resets keep their values
 * between calls.
 */
using System;

namespace RenverioPapNeu
{
   public class Pap16
   {

      /// <summary>
      /// Rate applied to vbezb in mre4, indexed by j from 0 to 36 (vjahr before 2006 gives 1, 2006
      /// to 2039 give vjahr minus 2004, later years 36); it falls by 0.016 per step up to index 16,
      /// then by 0.008 down to zero.
      /// </summary>
      public decimal[] tab1 =
      {
        new decimal(0.400),          //; 0
        new decimal(0.400),          //; 1
        new decimal(0.384),          //; 2
        new decimal(0.368),          //; 3
        new decimal(0.352),          //; 4
        new decimal(0.336),          //; 5
        new decimal(0.320),          //; 6
        new decimal(0.304),          //; 7
        new decimal(0.288),          //; 8
        new decimal(0.272),          //; 9
        new decimal(0.256),          //; 10
        new decimal(0.240),          //; 11
        new decimal(0.224),          //; 12
        new decimal(0.208),          //; 13
        new decimal(0.192),          //; 14
        new decimal(0.176),          //; 15
        new decimal(0.160),          //; 16
        new decimal(0.152),          //; 17
        new decimal(0.144),          //; 18
        new decimal(0.136),          //; 19
        new decimal(0.128),          //; 20
        new decimal(0.120),          //; 21
        new decimal(0.112),          //; 22
        new decimal(0.104),          //; 23
        new decimal(0.096),          //; 24
        new decimal(0.088),          //; 25
        new decimal(0.080),          //; 26
        new decimal(0.072),          //; 27
        new decimal(0.064),          //; 28
        new decimal(0.056),          //; 29
        new decimal(0.048),          //; 30
        new decimal(0.040),          //; 31
        new decimal(0.032),          //; 32
        new decimal(0.024),          //; 33
        new decimal(0.016),          //; 34
        new decimal(0.008),          //; 35
        new decimal(0.000),          //; 36
      };
      /// <summary>
      /// Yearly cap for fvb and fvbso in mre4, same index j; for example vjahr 2010 gives j = 6 and
      /// a cap of 2400.
      /// </summary>
      public Int64[] tab2 =
      {
        3000,                    //; 0
        3000,                    //; 1
        2880,                    //; 2
        2760,                    //; 3
        2640,                    //; 4
        2520,                    //; 5
        2400,                    //; 6
        2280,                    //; 7
        2160,                    //; 8
        2040,                    //; 9
        1920,                    //; 10
        1800,                    //; 11
        1680,                    //; 12
        1560,                    //; 13
        1440,                    //; 14
        1320,                    //; 15
        1200,                    //; 16
        1140,                    //; 17
        1080,                    //; 18
        1020,                    //; 19
        960,                     //; 20
        900,                     //; 21
        840,                     //; 22
        780,                     //; 23
        720,                     //; 24
        660,                     //; 25
        600,                     //; 26
        540,                     //; 27
        480,                     //; 28
        420,                     //; 29
        360,                     //; 30
        300,                     //; 31
        240,                     //; 32
        180,                     //; 33
        120,                     //; 34
        60,                      //; 35
        0,                       //; 36
      };
      /// <summary>
      /// Fixed yearly addition fvbz read by mre4 with index j; in the year branch it is prorated by
      /// zmvb months, e.g. 720 / 12 * 6 = 360.
      /// </summary>
      public Int64[] tab3 =
      {
        900,                     //; 0
        900,                     //; 1
        864,                     //; 2
        828,                     //; 3
        792,                     //; 4
        756,                     //; 5
        720,                     //; 6
        684,                     //; 7
        648,                     //; 8
        612,                     //; 9
        576,                     //; 10
        540,                     //; 11
        504,                     //; 12
        468,                     //; 13
        432,                     //; 14
        396,                     //; 15
        360,                     //; 16
        342,                     //; 17
        324,                     //; 18
        306,                     //; 19
        288,                     //; 20
        270,                     //; 21
        252,                     //; 22
        234,                     //; 23
        216,                     //; 24
        198,                     //; 25
        180,                     //; 26
        162,                     //; 27
        144,                     //; 28
        126,                     //; 29
        108,                     //; 30
         90,                     //; 31
         72,                     //; 32
         54,                     //; 33
         36,                     //; 34
         18,                     //; 35
          0,                      //; 36
      };
      /// <summary>
      /// Rate applied to bmg in mre4alte, indexed by k, which is derived from ajahr in the same way
      /// j is derived from vjahr.
      /// </summary>
      public decimal[]tab4 =
      {
        new decimal(0.400),          //; 0
        new decimal(0.400),          //; 1
        new decimal(0.384),          //; 2
        new decimal(0.368),          //; 3
        new decimal(0.352),          //; 4
        new decimal(0.336),          //; 5
        new decimal(0.320),          //; 6
        new decimal(0.304),          //; 7
        new decimal(0.288),          //; 8
        new decimal(0.272),          //; 9
        new decimal(0.256),          //; 10
        new decimal(0.240),          //; 11
        new decimal(0.224),          //; 12
        new decimal(0.208),          //; 13
        new decimal(0.192),          //; 14
        new decimal(0.176),          //; 15
        new decimal(0.160),          //; 16
        new decimal(0.152),          //; 17
        new decimal(0.144),          //; 18
        new decimal(0.136),          //; 19
        new decimal(0.128),          //; 20
        new decimal(0.120),          //; 21
        new decimal(0.112),          //; 22
        new decimal(0.104),          //; 23
        new decimal(0.096),          //; 24
        new decimal(0.088),          //; 25
        new decimal(0.080),          //; 26
        new decimal(0.072),          //; 27
        new decimal(0.064),          //; 28
        new decimal(0.056),          //; 29
        new decimal(0.048),          //; 30
        new decimal(0.040),          //; 31
        new decimal(0.032),          //; 32
        new decimal(0.024),          //; 33
        new decimal(0.016),          //; 34
        new decimal(0.008),          //; 35
        new decimal(0.000),          //; 36
      };
      /// <summary>
      /// Cap on alte in mre4alte, same index k; with ajahr 2010, k = 6 and alte can be at most
      /// 1520.
      /// </summary>
      public Int64[] tab5 =
      {
        1900,                    //; 0
        1900,                    //; 1
        1824,                    //; 2
        1748,                    //; 3
        1672,                    //; 4
        1596,                    //; 5
        1520,                    //; 6
        1444,                    //; 7
        1368,                    //; 8
        1292,                    //; 9
        1216,                    //; 10
        1140,                    //; 11
        1064,                    //; 12
        988,                     //; 13
        912,                     //; 14
        836,                     //; 15
        760,                     //; 16
        722,                     //; 17
        684,                     //; 18
        646,                     //; 19
        608,                     //; 20
        570,                     //; 21
        532,                     //; 22
        494,                     //; 23
        456,                     //; 24
        418,                     //; 25
        380,                     //; 26
        342,                     //; 27
        304,                     //; 28
        266,                     //; 29
        228,                     //; 30
        190,                     //; 31
        152,                     //; 32
        114,                     //; 33
         76,                     //; 34
         38,                     //; 35
          0,                     //; 36
      };
      /// <summary>
      /// Results returned through the out parameters as cents, plus the values that produce them;
      /// vfrbs1, vfrbs2, wvfrbo and wvfrbm are zeroed only here and in msonst, not in the entry
      /// point.
      /// </summary>
      long bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv, vkvlzz, vkvsonst, vfrb, vfrbs1 = 0, vfrbs2 = 0, wvfrb, wvfrbo = 0, wvfrbm = 0;
      /// <summary>
      /// Copies of the call arguments; all of them except f and kvz are long, so money inputs are
      /// whole cents per pay period or per year.
      /// </summary>
      long af, ajahr, alter1, entsch, jfreib, jhinzu, jre4, jre4ent, jvbez, krv, lzz, lzzfreib, lzzhinzu,
             pkpv, pkv, pvs, pvz, r, re4, sonstb, sonstent, sterbe, stkl, vbez, vbezm, vbezs, vbs, vjahr, vkapa,
             vmt, zmvb;
      /// <summary>
      /// f scales every yearly tax result, and is forced to 1 in mre4jl when af is 0.
      /// </summary>
      decimal f, kvz, zkf;
      /// <summary>
      /// Working amounts in euros with fractions, mostly yearly values derived from the cent
      /// inputs.
      /// </summary>
      decimal alte, bmg, fvb, fvbso, hfvbz, hfvbzso, jlfreib, jlhinzu, solzj, solzmin, vhb, vsp, vsp1, vsp2, x, y,
             zre4, zre4j, zre4vp, ztabfb, zvbez, zvbezj, zve;
      /// <summary>
      /// Intermediate longs shared between the steps, including st, the tax from the latest upmlst
      /// run, which later steps overwrite.
      /// </summary>
      long anp, anteil1 = 0, diff = 0, efa = 0, fvbz = 0, fvbzso = 0,
         gfb, hbalte, hfvb, hoch = 0, j = 0, jbmg, jw, k = 0, kennvmt = 0,
         kfb, kztab = 0, lstjahr, lst1 = 0, lst2 = 0, lst3 = 0, lstoso, lstso = 0, mist,
         sap = 0, solzfrei, st, st1 = 0, st2 = 0, stovmt = 0,
         vbezb = 0, vbezbso = 0, vergl, vkv, w1stkl5, w2stkl5, w3stkl5, zx, zzx;
      /// <summary>
      /// Caps applied to zre4vp in upevp and mvsp; bbgrv is only assigned in mpara when krv is
      /// below 2.
      /// </summary>
      long bbgkvpv, bbgrv;
      /// <summary>
      /// Contribution rates and scratch values for the deduction steps; rw holds the rounded
      /// polynomial term in uptab16.
      /// </summary>
      decimal kvsatzag, kvsatzan, rvsatzan, pvsatzag, pvsatzan, rw, vsp3, vspn;
      /// <summary>
      /// Share of zre4vp used for vsp1 in upevp; like bbgrv, it is only assigned when krv is below
      /// 2.
      /// </summary>
      public decimal tbsvorv;
      // ************** Lohnsteuer
      // x = verfügbarer Jahresbetrag auf volle € nach unten abgerundet
      // y = verfügbarer Jahresbetrag mit den zwei Dezimalstellen nach dem Komma

      public void calc_lohnsteuer_2016(
                      Int64 _af, Int64 _ajahr, Int64 _alter1, Int64 _entsch, decimal _f, Int64 _jfreib, Int64 _jhinzu, Int64 _jre4, Int64 _jre4ent, Int64 _jvbez, Int64 _krv,
                    decimal _kvz, Int64 _lzz, Int64 _lzzfreib, Int64 _lzzhinzu, Int64 _pkpv, Int64 _pkv, Int64 _pvs, Int64 _pvz, Int64 _r, Int64 _re4, Int64 _sonstb,
                    Int64 _sonstent, Int64 _sterbe, Int64 _stkl, Int64 _vbez, Int64 _vbezm, Int64 _vbezs, Int64 _vbs, Int64 _vjahr, Int64 _vkapa, Int64 _vmt,
             decimal _zkf, Int64 _zmvb,
             out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv,
                    out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1,
                    out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
      {
         // The later steps read only the fields, so every argument has to be copied before lst2016
         // runs.
         af = _af; ajahr = _ajahr; alter1 = _alter1; entsch = _entsch; f = _f; jfreib = _jfreib;
         jhinzu = _jhinzu; jre4 = _jre4; jre4ent = _jre4ent; jvbez = _jvbez; krv = _krv; kvz = _kvz;
         lzz = _lzz; lzzfreib = _lzzfreib; lzzhinzu = _lzzhinzu; pkpv = _pkpv; pkv = _pkv; pvs = _pvs;
         pvz = _pvz; r = _r; re4 = _re4; sonstb = _sonstb; sonstent = _sonstent; sterbe = _sterbe;
         stkl = _stkl; vbez = _vbez; vbezm = _vbezm; vbezs = _vbezs; vbs = _vbs; vjahr = _vjahr;
         vkapa = _vkapa; vmt = _vmt; zkf = _zkf; zmvb = _zmvb;

         // Zeroes the intermediates so that nothing from an earlier call on the same instance
         // feeds into this one.
         alte = 0M; bmg = 0M; fvb = 0M; fvbso = 0M; gfb = 0; hfvbz = 0M; hfvbzso = 0M; jlfreib = 0M;
         jlhinzu = 0M; solzj = 0M; solzmin = 0M; vhb = 0M; vsp = 0M; vspn = 0M; vsp1 = 0M;
         vsp2 = 0M; x = 0M; y = 0M; zre4 = 0M; zre4j = 0M; zre4vp = 0M; ztabfb = 0M; zvbez = 0M;
         zvbezj = 0M; zve = 0M; vsp3 = 0;   //; oben Reset

         // efa is only set for stkl 2 and sap is not set for stkl 6, so without this reset a value
         // from an earlier call would remain in ztabfb.
         efa = 0; anp = 0; sap = 0; fvbz = 0;

         // Every result is computed as a long and cast to int for the out parameters.
         lst2016();
         _bkv = (int)bkv; _lstlzz = (int)lstlzz; _solzlzz = (int)solzlzz; _bk = (int)bk; _sts = (int)sts;
         _solzs = (int)solzs; _bks = (int)bks; _solzv = (int)solzv; _stv = (int)stv;
         _vkvlzz = (int)vkvlzz; _vkvsonst = (int)vkvsonst; _vfrb = (int)vfrb; _vfrbs1 = (int)vfrbs1;
         _vfrbs2 = (int)vfrbs2; _wvfrb = (int)wvfrb; _wvfrbo = (int)wvfrbo; _wvfrbm = (int)wvfrbm;
      }

      /// <summary>
      /// Fixed pipeline: mpara sets the rates, mre4jl converts period inputs to yearly ones, mre4
      /// through mberech compute the regular tax and surcharge, msonst handles the one-off payment
      /// sonstb, and mvmt handles vmt and vkapa.
      /// </summary>
      private void lst2016()
      {
         mpara();
         mre4jl();

         // Clearing vbezbso and kennvmt makes the regular run ignore any one-off pension part and
         // take the plain path in mlstjahr and mre4abz.
         vbezbso = 0; kennvmt = 0;
         mre4();
         mre4abz();
         mberech();
         msonst();
         mvmt();
      }

      /// <summary>
      /// krv 0 and 1 choose different bbgrv caps; for krv of 2 or more, upevp sets vsp1 to zero, so
      /// bbgrv, rvsatzan and tbsvorv are not needed.
      /// </summary>
      private void mpara()
      {
         if (krv < 2)
         {
            if (krv == 0) bbgrv = 74400;
            else
               bbgrv = 64800;
            rvsatzan = new decimal(0.0935);
            tbsvorv = new decimal(0.64);
         }

         bbgkvpv = 50850;
         // kvz is a percentage, so kvz 1.1 gives 0.011 + 0.07 = 0.081 as the employee rate.
         kvsatzan = kvz / 100 + new decimal(0.07);
         kvsatzag = new decimal(0.07);
         // pvs 1 divides the rates unevenly between the two sides, and pvz adds 0.0025 to the
         // employee side only.
         if (pvs == 1)
         {
            pvsatzan = new decimal(0.01675);
            pvsatzag = new decimal(0.00675);
         }
         else
         {
            pvsatzan = new decimal(0.01175);
            pvsatzag = new decimal(0.01175);
         }
         if (pvz == 1) pvsatzan = pvsatzan + new decimal(0.0025);
         // Breakpoints used by mst5_6 for stkl 5 and 6.
         w1stkl5 = 10070;
         w2stkl5 = 26832;
         w3stkl5 = 203557;


         // x up to gfb yields zero tax in uptab16; solzfrei is multiplied by kztab in msolz and is
         // set again on each call, so that multiplication does not build up from call to call.
         gfb = 8652;
         solzfrei = 972;
      }

      /// <summary>
      /// Turns period cents into yearly euros: month times 12, week times 360/7, day times 360. For
      /// example re4 250000 with lzz 2 gives 30000.00. Any other lzz leaves the values at their
      /// reset zeros.
      /// </summary>
      private void mre4jl()
      {
         switch (lzz)
         {
            case 1:		//; year
               {
                  zre4j = (decimal)re4 / 100;
                  zvbezj = (decimal)vbez / 100;
                  jlfreib = (decimal)lzzfreib / 100;
                  jlhinzu = (decimal)lzzhinzu / 100;
                  break;
               }
            case 2:		//; month
               {
                  zre4j = (decimal)(re4 * 12) / 100;
                  zvbezj = (decimal)(vbez * 12) / 100;
                  jlfreib = (decimal)(lzzfreib * 12) / 100;
                  jlhinzu = (decimal)(lzzhinzu * 12) / 100;
                  break;
               }
            case 3:		//; week
               {
                  zre4j = (decimal)(re4 * 360) / 7 / 100;
                  zvbezj = (decimal)(vbez * 360) / 7 / 100;
                  jlfreib = (decimal)(lzzfreib * 360) / 7 / 100;
                  jlhinzu = (decimal)(lzzhinzu * 360) / 7 / 100;
                  break;
               }
            case 4:		//; day
               {
                  zre4j = (decimal)(re4 * 360) / 100;
                  zvbezj = (decimal)(vbez * 360) / 100;
                  jlfreib = (decimal)(lzzfreib * 360) / 100;
                  jlhinzu = (decimal)(lzzhinzu * 360) / 100;
                  break;
               }
         }
         // af 0 means the factor f is not used, so it is forced to 1 before it scales lstjahr, sts
         // and stv.
         if (af == 0) f = 1;
      }

      /// <summary>
      /// Computes fvb, a yearly allowance on vbezb capped by tab2[j] and by zvbezj, along with the
      /// fixed addition fvbz and the variants fvbso and fvbzso that include vbezbso. When zvbezj is
      /// 0, all four are zero.
      /// </summary>
      private void mre4()
      {
         if (zvbezj == 0)
         {
            fvbz = 0;
            fvb = 0.00M;
            fvbzso = 0;
            fvbso = 0.00M;
         }
         else
         {
            if (vjahr < 2006)
               j = 1;
            else if (vjahr < 2040)
               j = vjahr - 2004;
            else
               j = 36;

            // With yearly payment (lzz 1), the cap and the addition are prorated by zmvb months
            // using integer division: tab2[6] = 2400 gives 200 per month, so 1200 for 6 months.
            // Other periods use the full yearly values.
            if (lzz == 1)   //; year
            {
               vbezb = vbezm * zmvb + vbezs;
               hfvb = tab2[j] / 12 * zmvb;
               fvbz = rounddown(tab3[j] / 12 * zmvb);
            }
            else       //; month
            {
               vbezb = vbezm * 12 + vbezs;
               hfvb = tab2[j];
               fvbz = tab3[j];
            }
            // vbezb is in cents, so times rate times 100 then /10000 gives euros with two decimals,
            // truncated to whole cents.
            fvb = Math.Ceiling(Math.Floor(vbezb * tab1[j] * 100)) / 10000;
            // fvb may exceed neither the cap nor the yearly amount it is taken from.
            if (fvb > hfvb) fvb = hfvb;
            if (fvb > zvbezj) fvb = zvbezj;
            // The variant that includes the one-off part vbezbso is capped by the full yearly
            // tab2[j], without proration.
            fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[j] * 100)) / 10000;
            if (fvbso > tab2[j]) fvbso = tab2[j];
            // fvbzso is capped by what remains of vbezb plus vbezbso after fvbso, and by tab3[j].
            hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
            fvbzso = roundup(fvbz + vbezbso / 100);
            if (fvbzso > hfvbzso) fvbzso = roundup(hfvbzso);
            if (fvbzso > tab3[j]) fvbzso = tab3[j];
            // fvbz likewise may not exceed what remains of vbezb after fvb; roundup rounds that
            // remainder up to a whole euro.
            hfvbz = vbezb / 100 - fvb;
            if (fvbz > hfvbz) fvbz = roundup(hfvbz);
         }
         // mre4alte runs even when zvbezj is zero, because it depends on zre4j as well.
         mre4alte();
      }

      private void mre4alte()
      {
         // alter1 0 disables the amount. Otherwise it is bmg times tab4[k], rounded up and capped
         // by tab5[k]. For ajahr 2010 and bmg 10000: 10000 * 0.320 = 3200, capped to 1520.
         if (alter1 == 0)
         {
            alte = 0;
            return;
         }
         if (ajahr < 2006)
            k = 1;
         else if (ajahr < 2040)
            k = ajahr - 2004;
         else
            k = 36;
         bmg = zre4j - zvbezj;
         alte = RoundUpToWholeEuro(bmg * tab4[k]);
         hbalte = tab5[k];
         if (alte > hbalte) alte = hbalte;
      }

      private void mre4abz()
      {
         // The taxable yearly wage is clamped at 0, so allowances above the wage cannot make it
         // negative.
         zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
         if (zre4 < 0) zre4 = 0;
         // zre4vp, the base for the deductions in upevp and mvsp, starts from the gross yearly
         // wage. In mvmt's first pass (kennvmt 2), entsch is removed from it, converted from cents
         // to euros by integer division.
         zre4vp = zre4j;
         if (kennvmt == 2) zre4vp = zre4vp - entsch / 100;
         zvbez = zvbezj - fvb;
         if (zvbez < 0) zvbez = 0;
      }

      private void mberech()
      {
         // mztabfb has to come first, because it fills anp and ztabfb, which vfrb and mlstjahr
         // read.
         mztabfb();

         vfrb = (long)((anp + fvb + fvbz) * 100);
         mlstjahr();
         wvfrb = (long)((zve - gfb) * 100);
         if (wvfrb < 0) wvfrb = 0;

         // lstjahr keeps the regular tax before the child step below overwrites st.
         lstjahr = (long)(st * f);
         uplstlzz();
         upvkvlzz();

         // With zkf above zero, the tax is recomputed with kfb added to ztabfb. The result goes
         // only to jbmg, the base for msolz and bk, so lstlzz still reflects the tax without kfb.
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

      private void mztabfb()
      {
         anp = 0;

         // fvbz is lowered to the floor of zvbez when zvbez is smaller.
         if ((zvbez >= 0) && (zvbez < fvbz))
            fvbz = (Int64)Math.Floor(zvbez);

         // For stkl below 6, anp receives up to 102 from zvbez beyond fvbz, plus up to 1000 from
         // zre4 beyond zvbez. For example, zre4 30000 with zvbez 0 gives anp 1000, and zre4 500
         // gives 500. stkl 6 gets no anp and loses fvbz and fvbzso.
         if (stkl < 6)
         {
            if (zvbez > 0)
               if (zvbez - fvbz < 102)
                  anp = (Int64)Math.Ceiling(zvbez - fvbz);
               else
                  anp = 102;
         }
         else
         {
            fvbz = 0;
            fvbzso = 0;
         }

         if ((stkl < 6) && (zre4 > zvbez))
         {
            if (zre4 - zvbez < 1000)
               anp = (Int64)Math.Ceiling(anp + zre4 - zvbez);
            else
               anp = anp + 1000;
         }

         // kztab 2 (stkl 3 only) makes upmlst halve x and uptab16 double st, and msolz doubles
         // solzfrei.
         kztab = 1;
         switch (stkl)
         {
            case 1:
               {
                  sap = 36;
                  // kfb is zkf times 7248, truncated to a long; zkf 0.5 gives 3624. stkl 4 uses
                  // half that rate, and stkl 5 and 6 use zero.
                  kfb = (Int64)((10 * zkf) * 7248 / 10);
                  break;
               }
            case 2:
               {
                  sap = 36;
                  kfb = (Int64)((10 * zkf) * 7248 / 10);
                  efa = 1908;
                  break;
               }
            case 3:
               {
                  kztab = 2;
                  sap = 36;
                  kfb = (Int64)((10 * zkf) * 7248 / 10);
                  break;
               }
            case 4:
               {
                  sap = 36;
                  kfb = (Int64)((10 * zkf) * 3624 / 10);
                  break;
               }
            case 5:
               {
                  sap = 36;
                  kfb = 0;
                  break;
               }
            default:
               kfb = 0;
               break;
         }
         // efa only becomes nonzero for stkl 2; for stkl 6, sap keeps the zero set in the entry
         // point.
         ztabfb = efa + anp + sap + fvbz;
      }

      private void mlstjahr()
      {
         // upevp runs on every pass, so vsp always follows the current zre4vp.
         upevp();
         // kennvmt 1 is set only by mvmt's second pass. Outside that pass, the tax is simply
         // computed on zve.
         if (kennvmt != 1)
         {
            zve = zre4 - ztabfb - vsp;
            upmlst();
         }
         else
         {
            // Takes vmt and vkapa out of zve. When the rest is negative, a fifth of the full base
            // is taxed and the result multiplied by five. Otherwise the tax on one fifth of vmt
            // plus vkapa is spread: base tax 1000 and 1200 with the fifth added give (1200 - 1000)
            // * 5 + 1000 = 2000.
            zve = zre4 - ztabfb - vsp - vmt / 100 - vkapa / 100;
            if (zve < 0)
            {
               zve = (zve + vmt / 100 + vkapa / 100) / 5;
               upmlst();
               st = st * 5;
            }
            else
            {
               upmlst();
               stovmt = st;
               zve = zve + (vmt + vkapa) / 500;
               upmlst();
               st = (st - stovmt) * 5 + stovmt;
            }
         }
      }

      /// <summary>
      /// vkv is converted to the pay period like the tax; upvkv is zero unless pkv is positive, in
      /// which case it takes the larger of vsp2 and vsp3, in cents.
      /// </summary>
      private void upvkvlzz()
      {
         upvkv();
         jw = vkv;
         upanteil();
         vkvlzz = anteil1;
      }

      private void upvkv()
      {
         if (pkv > 0)
         {
            if (vsp2 > vsp3)
               vkv = (long)(vsp2 * 100);
            else
               vkv = (long)(vsp3 * 100);
         }
         else
            vkv = 0;
      }

      private void uplstlzz()
      {
         // lstjahr is in euros, so multiplying by 100 gives the cents that upanteil expects.
         jw = lstjahr * 100;
         upanteil();
         lstlzz = anteil1;
      }

      private void upmlst()
      {
         // zve below 1 is taxed as zero. stkl 5 and 6 use mst5_6, which itself uses uptab16.
         if (zve < 1)
         {
            zve = 0;
            x = 0;
         }
         else
            x = Math.Floor(zve / kztab);

         if (stkl < 5)
            uptab16();
         else
            mst5_6();
      }

      private void upevp()
      {
         // With krv 2 or above, there is no vsp1. Otherwise zre4vp (the field, which mvsp then
         // sees) is capped at bbgrv, and vsp1 = zre4vp * tbsvorv * rvsatzan; 30000 gives 19200 *
         // 0.0935 = 1795.2.
         if (krv > 1)
            vsp1 = 0;
         else
         {
            if (zre4vp > bbgrv) zre4vp = bbgrv;
            vsp1 = tbsvorv * zre4vp;
            vsp1 = vsp1 * rvsatzan;
         }
         // vsp2 is 12 percent capped at 1900, or 3000 for stkl 3; upvkv reads it later.
         vsp2 = new decimal(0.12) * zre4vp;
         if (stkl == 3) vhb = new decimal(3000);
         else vhb = new decimal(1900);
         if (vsp2 > vhb) vsp2 = vhb;
         // mvsp sets vsp, and the larger of the two totals is kept.
         vspn = Math.Ceiling(vsp1 + vsp2);
         mvsp();
         if (vspn > vsp) vsp = vspn;
      }

      private void mvsp()
      {
         // For the statutory case (pkv 0), the capped zre4vp times the employee rates: 30000 with
         // kvz 1.1 and pvs 0 gives 30000 * 0.09275 = 2782.5.
         if (zre4vp > bbgkvpv) zre4vp = bbgkvpv;
         if (pkv > 0)
            if (stkl == 6)
               vsp3 = 0;
            else
            {
               // Private case: pkpv is taken as monthly cents, times 12 and divided by 100 in long
               // arithmetic; pkv 2 deducts the employer-rate share.
               vsp3 = pkpv * 12 / 100;
               if (pkv == 2) vsp3 = vsp3 - zre4vp * (kvsatzag + pvsatzag);
            }
         else
            vsp3 = zre4vp * (kvsatzan + pvsatzan);
         vsp = Math.Ceiling(vsp3 + vsp1);
      }

      //-----------------------------------------------------------
      //; Formeln nach Par. 39b EStG
      //;**************** Steuerklasse differenziert rechnen
      //; Ermittlung des Steuerbetrags fuer SK V,VI 
      //;                        (unterer Steuersatz, oberer Steuersatz)
      //; Ermittlung des Steuerbetrags fuer SK I-IV

      private void mst5_6()
      {
         // Above w2stkl5, st is the amount at w2stkl5 plus 42 percent up to w3stkl5 and 45 percent
         // beyond. Below it, st is the smaller of up5_6 at zzx and up5_6 at w1stkl5 plus 42
         // percent of the excess over w1stkl5.
         zzx = (long)x;

         if (zzx > w2stkl5)
         {
            zx = w2stkl5;
            up5_6();
            if (zzx > w3stkl5)
            {
               st = (long)(st + ((w3stkl5 - w2stkl5) * 0.42));
               st = (long)Math.Floor(st + ((zzx - w3stkl5) * 0.45));
            }
            else
            {
               st = (long)Math.Floor(st + ((zzx - w2stkl5) * 0.42));
            }
         }
         else
         {
            zx = zzx;
            up5_6();

            if (zzx > w1stkl5)
            {
               vergl = st; zx = w1stkl5;
               up5_6();
               hoch = (Int64)Math.Floor(st + ((zzx - w1stkl5) * 0.42));

               if (hoch < vergl)
                  st = hoch;
               else
                  st = vergl;
            }
         }
      }

      private void up5_6()
      {
         // st is twice the difference between the taxes at 1.25 and 0.75 times zx, and at least 14
         // percent of zx. For zx 10000: 685 at 12500 and 0 at 7500 give 1370, so the 1400 minimum
         // applies.
         x = zx * 1.25M;
         uptab16();
         st1 = st;
         x = zx * 0.75M;
         uptab16();
         st2 = st;
         diff = (st1 - st2) * 2;
         mist = (long)Math.Floor(zx * 0.14);
         if (mist > diff)
            st = mist;
         else
            st = diff;
      }

      private void msolz()
      {
         //; ********************** Verbesserter Solzausstieg
         solzfrei = solzfrei * kztab;
         // Surcharge is the smaller of 5.5 percent of jbmg and 20 percent of its excess over
         // solzfrei. jbmg 1100 with kztab 1 gives 60.5 against 25.6, so 25.6 is used, which is
         // 2560 cents.
         if (jbmg > solzfrei)
         {
            solzj = (decimal)Math.Floor(jbmg * 5.5) / 100;
            solzmin = (decimal)(jbmg - solzfrei) * 20 / 100;
            if (solzmin < solzj) solzj = solzmin;
            jw = (Int64)(solzj * 100);
            upanteil();
            solzlzz = anteil1;
         }
         else
            solzlzz = 0;

         // bk is jbmg itself in cents, converted to the period, and set only when r is positive.
         if (r > 0)
         {
            jw = jbmg * 100;
            upanteil();
            bk = anteil1;
         }
         else
            bk = 0;
      }

      /// <summary>
      /// Turns a yearly cent amount jw into the period amount in anteil1, e.g. month 123456 gives
      /// 10288. For lzz outside 1 to 4, anteil1 stays unchanged.
      /// </summary>
      private void upanteil()
      {
         switch (lzz)
         {
            case 1:		//; year
               anteil1 = jw;
               break;
            case 2:		//; month
               anteil1 = (Int64)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / 100);
               break;
            case 3:		//; week
               anteil1 = (Int64)Math.Floor(Math.Round((decimal)(jw * 7 * 100 / 360)) / 100);
               break;
            case 4:		//; day
               anteil1 = (Int64)Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / 100);
               break;
         }
      }

      //; End of upanteil

      private void msonst()
      {
         // From here on, lzz is 1, so the one-off amounts stay yearly; mvmt relies on this as
         // well. zmvb 0 becomes 12 for the yearly proration in mre4.
         lzz = 1;
         if (zmvb == 0) zmvb = 12;

         if (sonstb == 0)
         {
            vkvsonst = 0;
            lstso = 0;
            sts = 0;
            solzs = 0;
            bks = 0;
            vfrbs1 = 0; vfrbs2 = 0; wvfrbo = 0; wvfrbm = 0;
         }
         else
         {
            // mosonst gives the tax without sonstb in lstoso, and vkv is read before and after
            // sonstb is added so that vkvsonst holds the difference.
            mosonst();
            upvkv();
            vkvsonst = vkv;
            // The yearly inputs are rebuilt with sonstb and vbs included, and sterbe is passed
            // into the fvbso computation through vbezbso.
            zre4j = (decimal)((jre4 + sonstb) / 100); zvbezj = (decimal)((jvbez + vbs) / 100);
            vbezbso = sterbe;
            mre4sonst();
            mlstjahr();
            wvfrbm = (long)((zve - gfb) * 100); if (wvfrbm < 0) wvfrbm = 0;

            upvkv();

            vkvsonst = vkv - vkvsonst;

            lstso = st * 100;
            // sts is the extra yearly tax in cents caused by sonstb, times f, and never negative.
            sts = (long)((lstso - lstoso) * f); if (sts < 0) sts = 0;
            solzs = (Int64)Math.Floor(sts * 5.5) / 100;
            if (r > 0) bks = sts; else bks = 0;
         }
      }

      private void mvmt()
      {
         // Runs only when vmt plus vkapa is positive. lst1 is the tax without them, taken from
         // msonst when that set lstso, and otherwise from a fresh mosonst.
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
            vbezbso = sterbe + vkapa;
            zre4j = (decimal)((jre4 + sonstb + vmt + vkapa) / 100);
            zvbezj = (decimal)((jvbez + vbs + vkapa) / 100);
            // First pass with kennvmt 2: the full sum is taxed normally, giving lst3. The second
            // pass, kennvmt 1, spreads it through the fifth method, giving lst2. Both passes
            // reduce zre4vp by jre4ent and sonstent.
            kennvmt = 2;
            mre4sonst();
            mlstjahr();
            lst3 = st * 100; mre4abz(); zre4vp = zre4vp - jre4ent / 100 - sonstent / 100;
            kennvmt = 1;
            mlstjahr();
            lst2 = st * 100;

            // stv is the smaller of the two increases over lst1, clamped at zero and otherwise
            // scaled by f.
            stv = lst2 - lst1; lst3 -= lst1; if (lst3 < stv) stv = lst3;
            if (stv < 0) stv = 0; else stv = (long)Math.Floor(stv * f);
            solzv = (Int64)Math.Floor(stv * 5.5) / 100;
            if (r > 0) bkv = stv; else bkv = 0;
         }
         else
         {
            stv = 0; solzv = 0; bkv = 0;
         }
      }

      private void mosonst()
      {
         // Rebuilds the yearly wage from the j* inputs, which are already yearly cents, and runs
         // the regular chain without the one-off payment. lstoso holds the resulting tax in cents
         // as the reference for msonst and mvmt.
         zre4j = (decimal)(jre4 / 100);
         zvbezj = (decimal)(jvbez / 100);
         jlfreib = (decimal)(jfreib / 100);
         jlhinzu = (decimal)(jhinzu / 100);
         mre4();
         mre4abz();
         zre4vp = zre4vp - jre4ent / 100;
         mztabfb();
         vfrbs1 = (Int64)((anp + fvb + fvbz) * 100);
         mlstjahr(); wvfrbo = (long)((zve - gfb) * 100); if (wvfrbo < 0) wvfrbo = 0;
         lstoso = st * 100;
      }

      /// <summary>
      /// Like the regular chain, except that fvb and fvbz are replaced by the variants including
      /// vbezbso. vfrbs2 records how far the resulting allowances exceed vfrbs1.
      /// </summary>
      private void mre4sonst()
      {
         mre4();
         fvb = fvbso;
         mre4abz();
         zre4vp = zre4vp - jre4ent / 100 - sonstent / 100;
         fvbz = fvbzso;
         mztabfb();
         vfrbs2 = (Int64)((anp + fvb + fvbz) * 100 - vfrbs1);
      }

      /// <summary>
      /// Piecewise yearly tax on x. It is zero up to gfb, then follows two quadratic zones in y
      /// with rw floored to three decimals, then becomes linear. For example, x 30000 gives y
      /// 1.6331, rw 2765.100, and st 5468. The result is multiplied by kztab.
      /// </summary>
      private void uptab16()
      {
         if (x < gfb + 1)
            st = 0;
         else
         {
            if (x < 13670)
            {
               y = (x - gfb) / 10000;
               rw = y * 993.62M;
               rw = Math.Floor(rw * 1000) / 1000;
               rw = rw + 1400;
               st = (long)Math.Floor(rw * y);
            }
            else
            {
               if (x < 53666)
               {
                  y = (x - 13669) / 10000;
                  rw = y * 225.40M;
                  rw = Math.Floor(rw * 1000) / 1000;
                  rw = rw + 2397;
                  rw = rw * y;
                  st = (long)Math.Floor(rw + 952.48M);
               }
               else
               {
                  if (x < 254447)
                     st = (long)Math.Floor(x * 0.42M - 8394.14M);
                  else
                     st = (long)Math.Floor(x * 0.45M - 16027.52M);
               }
            }
         }
         st = st * kztab;
      }

      /// <summary>
      /// Same piecewise shape as uptab16 with other breakpoints and coefficients; it also writes st
      /// and multiplies by kztab.
      /// </summary>
      private void uptab10_alt()
      {
         if (x < 8005)
            st = 0;
         else
         {
            if (x < 13470)
            {
               y = (x - 8004) / 10000;
               rw = y * 912.17M;
               rw = Math.Floor(rw * 1000) / 1000;
               rw = rw + 1400;
               st = (long)Math.Floor(rw * y);
            }
            else
            {
               if (x < 52882)
               {
                  y = (x - 13469) / 10000;
                  rw = y * 228.74M;
                  rw = Math.Floor(rw * 1000) / 1000;
                  rw = rw + 2397;
                  rw = rw * y;
                  st = (long)Math.Floor(rw + 1038);
               }
               else
               {
                  if (x < 250731)
                     st = (long)Math.Floor(x * 0.42M - 8172);
                  else
                     st = (long)Math.Floor(x * 0.45M - 15694);
               }
            }
         }
         st = st * kztab;
      }

      //;---------------------------
      //;   Abrundungsroutinen
      //;---------------------------

      private Int64 rounddown(decimal a)
      {
         // Truncates toward zero and moves up only when the fraction exceeds 0.5: 2.5 gives 2,
         // 2.51 gives 3, and -2.7 gives -2.
         Int64 b = (Int64)a;
         if (a - b <= 0.5M)
            return b;
         else
            return b + 1;
      }

      private Int64 roundup(decimal a)
      {
         // Acts as a ceiling for any sign: 2.01 gives 3, and -2.7 gives -2, since the truncation
         // is already above the value.
         Int64 b = (Int64)a;
         if (a - b > 0)
            return b + 1;
         else
            return b;
      }

      private Int64 RoundUpToWholeEuro(decimal a)
      {
         return roundup(a);
      }

      private Int64 RoundDownToWholeEuro(decimal a)
      {
         // The cast truncates toward zero, so -2.7 gives -2.
         return (Int64)a;
      }
      /* ---------------------------------------------------------------
       * runde auf volle Cent auf
       * 
       * ---------------------------------------------------------------
       */
      private Int64 RoundUpToWholeCent(decimal p)
      {
         // The return type is a long, so the cent result is divided back with integer division:
         // 12.341 gives 1235, then 12.
         return (roundup(p * 100) / 100);
      }

      private Int64 RoundDownToWholeCent(decimal p)
      {
         // Uses rounddown's half-down rule on cents, then integer division: 12.345 gives 1234,
         // then 12.
         return (rounddown(p * 100) / 100);
      }

      // ------------------------
      //; Ende
   }
}
