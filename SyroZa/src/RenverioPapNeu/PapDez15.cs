/*
 * Computes periodic and annual income tax, a 5.5 % surcharge (solz*) and an r-dependent base (bk*)
 * from period pay given in cents. Every input and intermediate is kept in instance fields, and the
 * private steps read and write those fields in a fixed order. An entry method copies its arguments
 * into the fields, resets the decimal intermediates, runs one driver (lst2015 or lst1215) and
 * casts selected fields to int outputs. The drivers first turn the period pay into annual euros
 * and subtract allowances. They then apply a piecewise tariff and prorate the annual results back
 * to the pay period with upanteil. Tax on sonstb and on vmt/vkapa is worked out afterwards as the
 * difference between the tax with and without them, so calls on one instance must not overlap.
 */
using System;

namespace RenverioPapNeu
{
   /// <summary>
   /// Holds year-indexed lookup tables and the whole calculation state as fields, so each call
   /// overwrites the results of the previous one.
   /// </summary>
   public class PapDez15
   {
        /// <summary>
        /// Rate applied to vbezb in mre4, read at index j = vjahr - 2004 clamped to 1..36. Index 0
        /// is never read. Example: vjahr 2010 gives j = 6 and rate 0.32.
        /// </summary>
        public decimal[] tab1 = new decimal[]
{
0.4M,
0.4M,
0.384M,
0.368M,
0.352M,
0.336M,
0.32M,
0.304M,
0.288M,
0.272M,
0.256M,
0.24M,
0.224M,
0.208M,
0.192M,
0.176M,
0.16M,
0.152M,
0.144M,
0.136M,
0.128M,
0.12M,
0.112M,
0.104M,
0.096M,
0.088M,
0.08M,
0.072M,
0.064M,
0.056M,
0.048M,
0.04M,
0.032M,
0.024M,
0.016M,
0.008M,
0.000M
};
        /// <summary>
        /// Upper limit for fvb and fvbso in mre4, indexed like tab1. With lzz 1 it is prorated as
        /// tab2[j] / 12 * zmvb using long division, e.g. 2400 / 12 * 6 = 1200.
        /// </summary>
        public long[] tab2 = new long[]
{
3000L,
3000L,
2880L,
2760L,
2640L,
2520L,
2400L,
2280L,
2160L,
2040L,
1920L,
1800L,
1680L,
1560L,
1440L,
1320L,
1200L,
1140L,
1080L,
1020L,
960L,
900L,
840L,
780L,
720L,
660L,
600L,
540L,
480L,
420L,
360L,
300L,
240L,
180L,
120L,
60L,
0L
};
        /// <summary>
        /// Amount that fvbz starts from in mre4, and the upper limit for fvbzso. Example: j = 2
        /// gives 864, and with lzz 1 and zmvb 12 that is 864 / 12 * 12 = 864.
        /// </summary>
        public long[] tab3 = new long[]
{
900L,
900L,
864L,
828L,
792L,
756L,
720L,
684L,
648L,
612L,
576L,
540L,
504L,
468L,
432L,
396L,
360L,
342L,
324L,
306L,
288L,
270L,
252L,
234L,
216L,
198L,
180L,
162L,
144L,
126L,
108L,
90L,
72L,
54L,
36L,
18L,
0L
};
        /// <summary>
        /// Rate applied to bmg in mre4alte, indexed by k = ajahr - 2004 clamped to 1..36.
        /// </summary>
        public decimal[] tab4 = new decimal[] {
0.4M,
0.4M,
0.384M,
0.368M,
0.352M,
0.336M,
0.32M,
0.304M,
0.288M,
0.272M,
0.256M,
0.24M,
0.224M,
0.208M,
0.192M,
0.176M,
0.16M,
0.152M,
0.144M,
0.136M,
0.128M,
0.12M,
0.112M,
0.104M,
0.096M,
0.088M,
0.08M,
0.072M,
0.064M,
0.056M,
0.048M,
0.04M,
0.032M,
0.024M,
0.016M,
0.008M,
0.000M
};
        /// <summary>
        /// Upper limit for alte in mre4alte, indexed like tab4. Example: k = 6 caps alte at 1520.
        /// </summary>
        public long[] tab5 = new long[]
{
1900L,
1900L,
1824L,
1748L,
1672L,
1596L,
1520L,
1444L,
1368L,
1292L,
1216L,
1140L,
1064L,
988L,
912L,
836L,
760L,
722L,
684L,
646L,
608L,
570L,
532L,
494L,
456L,
418L,
380L,
342L,
304L,
266L,
228L,
190L,
152L,
114L,
76L,
38L,
0L
};
        /// <summary>
        /// Inputs copied from the entry method arguments. Amounts such as re4, vbez, jre4, sonstb,
        /// vmt, vkapa and entsch are in cents and are divided by 100 where they are used.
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
        private long vkvlzz;
        private long vkvsonst;
        private decimal zkf;
        private long zmvb;
        /// <summary>
        /// Results. bk, lstlzz, solzlzz, sts, stv and their siblings hold cents, because they come
        /// from jw values built as euros * 100.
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
        private long hbalte;
        private long hfvb;
        private decimal hfvbz;
        private decimal hfvbzso;
        private long hoch;
        private long j;
        private long jbmg;
        private decimal jlfreib;
        private decimal jlhinzu;
        /// <summary>
        /// Shared working value: each caller sets jw to an annual amount in cents, and upanteil
        /// reads it to produce anteil1.
        /// </summary>
        private long jw;
        /// <summary>
        /// Annual cent amounts saved per pass by uplstlzz and msolz. The ...a fields are set while
        /// schleifz is 1 and the ...n fields otherwise, and mlst1215 combines them.
        /// </summary>
        private long jwlsta;
        private long jwlstn;
        private long jwsolza;
        private long jwsolzn;
        private long jwbka;
        private long jwbkn;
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
        /// <summary>
        /// Selects the pass: 1 uses mztabfba and uptab14, any other value uses mztabfbn and
        /// uptab15. Only lst1215 sets it, so lst2015 sees whatever the field already holds (0 on a
        /// new instance).
        /// </summary>
        private int schleifz;
        private long solzfrei;
        private decimal solzj;
        private decimal solzmin;
        private long st;
        private long st1;
        private long st2;
        private long stovmt;
        /// <summary>
        /// Factor applied to the capped zre4vp in upevp. It is set only by mpara when krv &lt; 2.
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
        /// Thresholds on the whole-euro base in mst5_6. mpara sets them, and lst1215 raises w1stkl5
        /// before its second pass.
        /// </summary>
        private long w1stkl5;
        private long w2stkl5;
        private long w3stkl5;
        private decimal x;
        private decimal y;
        private decimal zre4;
        private decimal zre4j;
        private decimal zre4vp;
        private decimal zre4vpm;
        private decimal ztabfb;
        private decimal zvbez;
        private decimal zvbezj;
        private decimal zve;
        private long zx;
        private long zzx;


      
        /// <summary>
        /// Entry method for the single-pass driver lst2015. It has the same arguments and outputs
        /// as calc_lohnsteuer_Dez2015. The outputs are explicit int casts of long and decimal
        /// fields, and the decimal ones (zre4, alte, zve, vsp...) are truncated toward zero.
        /// </summary>
        [Obsolete]
        public void calc_lohnsteuer_2015(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _zre4, out int _alte, out int _zve, out int _vsp, out int _sap, out int _efa, out int _anp, out int _fvbz, out int _vsp1, out int _vsp2, out int _vsp3)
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
            // Resets the decimal intermediates so that values from an earlier call on this
            // instance do not feed into the sums below.
            alte = 0.0M;
            bmg = 0.0M;
            fvb = 0.0M;
            fvbso = 0.0M;
            hfvbz = 0.0M;
            hfvbzso = 0.0M;
            jlfreib = 0.0M;
            jlhinzu = 0.0M;
            solzj = 0.0M;
            solzmin = 0.0M;
            vhb = 0.0M;
            vsp = 0.0M;
            vspn = 0.0M;
            vsp1 = 0.0M;
            vsp2 = 0.0M;
            x = 0.0M;
            y = 0.0M;
            zre4 = 0.0M;
            zre4j = 0.0M;
            zre4vp = 0.0M;
            ztabfb = 0.0M;
            zvbez = 0.0M;
            zvbezj = 0.0M;
            zve = 0.0M;
            // Fills all result fields. msonst inside it overwrites lzz with 1.
            lst2015();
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
            _zre4 = (int)zre4;
            _alte = (int)alte;
            _vsp = (int)vsp;
            _vsp1 = (int)vsp1;
            _vsp2 = (int)vsp2;
            _vsp3 = (int)vsp3;
            _efa = (int)efa;
            _anp = (int)anp;
            _sap = (int)sap;
            _fvbz = (int)fvbz;
            _zve = (int)zve;
        }

        /// <summary>
        /// Entry method that runs lst1215, which computes with two tariff passes and combines them
        /// for periods shorter than a year. Outputs are cast to int as in calc_lohnsteuer_2015.
        /// </summary>
        public void calc_lohnsteuer_Dez2015(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _zre4, out int _alte, out int _zve, out int _vsp, out int _sap, out int _efa, out int _anp, out int _fvbz, out int _vsp1, out int _vsp2, out int _vsp3)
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
            // Same reset as in the other entry method. The long intermediates and schleifz keep
            // their previous values.
            alte = 0.0M;
            bmg = 0.0M;
            fvb = 0.0M;
            fvbso = 0.0M;
            hfvbz = 0.0M;
            hfvbzso = 0.0M;
            jlfreib = 0.0M;
            jlhinzu = 0.0M;
            solzj = 0.0M;
            solzmin = 0.0M;
            vhb = 0.0M;
            vsp = 0.0M;
            vspn = 0.0M;
            vsp1 = 0.0M;
            vsp2 = 0.0M;
            x = 0.0M;
            y = 0.0M;
            zre4 = 0.0M;
            zre4j = 0.0M;
            zre4vp = 0.0M;
            ztabfb = 0.0M;
            zvbez = 0.0M;
            zvbezj = 0.0M;
            zve = 0.0M;
            lst1215();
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
            _zre4 = (int)zre4;
            _alte = (int)alte;
            _vsp = (int)vsp;
            _vsp1 = (int)vsp1;
            _vsp2 = (int)vsp2;
            _vsp3 = (int)vsp3;
            _efa = (int)efa;
            _anp = (int)anp;
            _sap = (int)sap;
            _fvbz = (int)fvbz;
            _zve = (int)zve;
        }

        /// <summary>
        /// Single-pass calculation. mpara must come first because every later step reads its rates
        /// and limits. vbezbso and kennvmt are cleared before mre4 and mre4abz read them.
        /// </summary>
        private void lst2015()
        {
            mpara();
            mre4jl();
            vbezbso = 0L;
            kennvmt = 0L;
            mre4();
            mre4abz();
            mztabfb();
            mlstjahr();
            // Annual tax in euros, scaled by f and truncated. f stays as passed in unless af is 0,
            // in which case mre4jl sets it to 1.
            lstjahr = (long)((decimal)((decimal)st * f));
            jw = lstjahr * 100L;
            uplstlzz();
            upvkvlzz();
            // When zkf > 0, the tax is recomputed with kfb added to ztabfb, and that second result
            // becomes jbmg, the base for msolz. lstlzz has already been derived from the first
            // result, which does not include kfb.
            if (zkf > 0)
            {
                ztabfb = ztabfb + (decimal)kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)((decimal)((decimal)st * f));
            }
            else
            {
                jbmg = lstjahr;
            }
            // This order is required: msonst sets lzz to 1, so every step that prorates by the
            // original pay period has to run before it.
            msolz();
            msonst();
            mvmt();
        }

        /// <summary>
        /// Two-pass calculation. Each mberech pass computes annual tax, surcharge and bk and stores
        /// them in the jw*a or jw*n fields. mlst1215 then combines the two passes into the period
        /// amounts.
        /// </summary>
        private void lst1215()
        {
            mpara();
            mre4jl();
            vbezbso = 0L;
            kennvmt = 0L;
            mre4();
            mre4abz();
            // zre4vp is saved here because upevp and mvsp cap it in place during pass 1. It is
            // restored before pass 2 so that both passes start from the same value.
            zre4vpm = zre4vp;
            schleifz = 1;
            mberech();
            schleifz = 2;
            // Only pass 2 uses this higher threshold. mpara had set it to 9763.
            w1stkl5 = 9873;
            zre4vp = zre4vpm;
            mberech();
            mlst1215();
            // schleifz is still 2 at this point, so msonst and mvmt use mztabfbn and uptab15.
            msonst();
            mvmt();
        }

        /// <summary>
        /// Sets the rates and limits used by upevp and mvsp. When krv &gt;= 2, bbgrv, rvsatzan and
        /// tbsvorv are left as they are; upevp then sets vsp1 to 0 and does not read them.
        /// </summary>
        private void mpara()
        {
            if (krv < 2L)
            {
                if (krv == 0L)
                {
                    bbgrv = 72600L;
                }
                else
                {
                    bbgrv = 62400L;
                }
                rvsatzan = 0.0935M;
                tbsvorv = 0.60M;
            }
            else
            {
            }
            bbgkvpv = 49500L;
            // Employee rate is half of kvz plus 0.07. Example: kvz 0.9 gives 0.009 + 0.07 = 0.079.
            kvsatzan = (kvz / 100.00M) + 0.07M;
            kvsatzag = 0.07M;
            // pvs 1 splits the rate unevenly between employee and employer. Any other value gives
            // both sides 0.01175.
            if (pvs == 1L)
            {
                pvsatzan = 0.01675M;
                pvsatzag = 0.00675M;
            }
            else
            {
                pvsatzan = 0.01175M;
                pvsatzag = 0.01175M;
            }
            if (pvz == 1L)
            {
                // The pvz surcharge is added to the employee rate only.
                pvsatzan = pvsatzan + 0.0025M;
            }
            else
            {
            }
            w1stkl5 = 9763;
            w2stkl5 = 26441;
            w3stkl5 = 200584;
        }

        /// <summary>
        /// Converts period amounts in cents to annual euros. lzz 1 is already annual, 2 is
        /// multiplied by 12, 3 by 360/7, and 4 by 360. Example: re4 300000 with lzz 2 gives 3600000
        /// / 100 = 36000.00. Any other lzz leaves the four fields at the 0 set by the entry method.
        /// </summary>
        private void mre4jl()
        {
            switch (lzz)
            {
                case 1L:
                    zre4j = (decimal)re4 / 100.0M;
                    zvbezj = (decimal)vbez / 100.0M;
                    jlfreib = (decimal)lzzfreib / 100.0M;
                    jlhinzu = (decimal)lzzhinzu / 100.0M;
                    break;
                case 2L:
                    zre4j = (decimal)(re4 * 12L) / 100.0M;
                    zvbezj = (decimal)(vbez * 12L) / 100.0M;
                    jlfreib = (decimal)(lzzfreib * 12L) / 100.0M;
                    jlhinzu = (decimal)(lzzhinzu * 12L) / 100.0M;
                    break;
                case 3L:
                    zre4j = (decimal)(re4 * 360L) / 7.0M / 100.0M;
                    zvbezj = (decimal)(vbez * 360L) / 7.0M / 100.0M;
                    jlfreib = (decimal)(lzzfreib * 360L) / 7.0M / 100.0M;
                    jlhinzu = (decimal)(lzzhinzu * 360L) / 7.0M / 100.0M;
                    break;
                case 4L:
                    zre4j = (decimal)(re4 * 360L) / 100.0M;
                    zvbezj = (decimal)(vbez * 360L) / 100.0M;
                    jlfreib = (decimal)(lzzfreib * 360L) / 100.0M;
                    jlhinzu = (decimal)(lzzhinzu * 360L) / 100.0M;
                    break;
                default:
                    break;
            }
            // af 0 forces the factor f to 1. Any other af keeps the f that was passed in.
            if (af == 0L)
            {
                f = 1.0M;
            }
            else
            {
            }
        }

        /// <summary>
        /// Computes the allowances on the vbez amounts: fvb (a rate on vbezb, capped), the amount
        /// fvbz, and fvbso/fvbzso, which also cover vbezbso. When zvbezj is zero, all four are
        /// cleared. mre4alte runs in either case.
        /// </summary>
        private void mre4()
        {
            if (zvbezj == 0.0M)
            {
                fvbz = 0L;
                fvb = 0.0M;
                fvbzso = 0L;
                fvbso = 0.0M;
            }
            else
            {
                // j = vjahr - 2004, clamped so that years before 2006 give 1 and years from 2040
                // on give 36.
                if (vjahr < 2006L)
                {
                    j = 1L;
                }
                else
                {
                    if (vjahr < 2040L)
                    {
                        j = vjahr - 2004L;
                    }
                    else
                    {
                        j = 36L;
                    }
                }
                // For lzz 1, vbezb counts only zmvb months and both table amounts are prorated
                // with long division. Example: tab3[j] 720 / 12 * 5 = 300. The Ceiling has no
                // effect because its input is already a whole number.
                if (lzz == 1L)
                {
                    vbezb = (vbezm * zmvb) + vbezs;
                    hfvb = (tab2[j] / 12L) * zmvb;
                    fvbz = (long)Math.Ceiling((decimal)((tab3[j] / 12L) * zmvb));
                }
                else
                {
                    // For the other period lengths, vbezb is annualised as twelve times vbezm plus
                    // vbezs.
                    vbezb = (vbezm * 12L) + vbezs;
                    hfvb = tab2[j];
                    fvbz = tab3[j];
                }
                // Percentage allowance on vbezb in cents. Floor then Ceiling on an integer-valued
                // number gives the floor, and /10000 converts to euros.
                fvb = Math.Ceiling(Math.Floor(vbezb * tab1[j] * 100.00M)) / 10000.00M;
                // fvb is capped at hfvb, the tab2 amount prorated for lzz 1. Example: vbezb
                // 1200000 at rate 0.32 gives 3840, which is cut to 2400.
                if (fvb > hfvb)
                {
                    fvb = hfvb;
                }
                else
                {
                }
                // fvbso adds the same rate applied to vbezbso and is capped at the full tab2[j],
                // not at the prorated hfvb.
                fvbso = fvb + (Math.Ceiling(Math.Floor(vbezbso * tab1[j] * 100.00M)) / 10000.00M);
                if (fvbso > tab2[j])
                {
                    fvbso = tab2[j];
                }
                else
                {
                }
                // (vbezb + vbezbso) / 100L is long division, so cents are dropped before fvbso is
                // subtracted. fvbzso is then capped at this remainder and at tab3[j].
                hfvbzso = ((vbezb + vbezbso) / 100L) - fvbso;
                fvbzso = (long)Math.Ceiling((decimal)(fvbz + (vbezbso / 100L)));
                if (fvbzso > hfvbzso)
                {
                    fvbzso = (long)Math.Ceiling(hfvbzso);
                }
                else
                {
                }
                if (fvbzso > tab3[j])
                {
                    fvbzso = tab3[j];
                }
                else
                {
                }
                // fvbz may not exceed what is left of vbezb in whole euros after fvb, so the two
                // allowances together stay within vbezb.
                hfvbz = (vbezb / 100L) - fvb;
                if (fvbz > hfvbz)
                {
                    fvbz = (long)Math.Ceiling(hfvbz);
                }
                else
                {
                }
            }
            mre4alte();
        }

        /// <summary>
        /// alte is zero when alter1 is 0. Otherwise it is the tab4[k] share of zre4j minus zvbezj,
        /// rounded up and capped at tab5[k]. Example: k 6 and bmg 10000 give 3200, which is capped
        /// to 1520.
        /// </summary>
        private void mre4alte()
        {
            if (alter1 == 0L)
            {
                alte = 0.0M;
            }
            else
            {
                // k is derived from ajahr with the same clamping as j in mre4.
                if (ajahr < 2006L)
                {
                    k = 1L;
                }
                else
                {
                    if (ajahr < 2040L)
                    {
                        k = ajahr - 2004L;
                    }
                    else
                    {
                        k = 36L;
                    }
                }
                bmg = zre4j - zvbezj;
                alte = Math.Ceiling(bmg * tab4[k]);
                hbalte = tab5[k];
                if (alte > hbalte)
                {
                    alte = hbalte;
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Each term is truncated to whole euros before they are combined. Example: zre4j 36000.75
        /// and jlfreib 1200.50 give 36000 - 1200 = 34800. A negative result is raised to 0.
        /// </summary>
        private void mre4abz()
        {
            zre4 = (long)zre4j - (long)fvb - (long)alte - (long)jlfreib + (long)jlhinzu;
            if (zre4 < 0.0M)
            {
                zre4 = 0.0M;
            }
            else
            {
            }
            // zre4vp starts from the full annual pay, without the allowances. For kennvmt 2 only,
            // it is reduced by entsch in whole euros.
            zre4vp = zre4j;
            if (kennvmt == 2L)
            {
                zre4vp = zre4vp - (entsch / 100L);
            }
            else
            {
            }
            // zvbez is the vbez part after fvb, floored at zero. mztabfb* compare it with fvbz and
            // zre4.
            zvbez = zvbezj - fvb;
            if (zvbez < 0.0M)
            {
                zvbez = 0.0M;
            }
            else
            {
            }
        }

        /// <summary>
        /// One tariff pass. schleifz chooses which deduction builder and tariff are used. The steps
        /// mirror the middle of lst2015, and uplstlzz and msolz store this pass's annual amounts in
        /// their jw*a or jw*n fields.
        /// </summary>
        private void mberech()
        {
            if (schleifz == 1)
            {
                mztabfba();
            }
            else
            {
                mztabfbn();
            }
            mlstjahr();
            lstjahr = (long)((decimal)((decimal)st * f));
            uplstlzz();
            upvkvlzz();
            // As in lst2015, the kfb-adjusted recomputation only changes jbmg, the base for msolz.
            // lstjahr keeps the value computed without kfb.
            if (zkf > 0.0M)
            {
                ztabfb = ztabfb + (decimal)kfb;
                mre4abz();
                mlstjahr();
                jbmg = (long)((decimal)((decimal)st * f));
            }
            else
            {
                jbmg = lstjahr;
            }
            msolz();
        }

        /// <summary>
        /// Builds ztabfb = efa + anp + sap + fvbz for pass 1. It also sets kztab and kfb, which
        /// upmlst and mberech use next.
        /// </summary>
        private void mztabfba()
        {
            anp = 0L;
            // fvbz is capped at zvbez, truncated to whole euros.
            if (zvbez >= 0.0M && zvbez < fvbz)
                fvbz = (long)zvbez;
            // For classes below 6, anp first covers the zvbez part beyond fvbz, up to 102.
            // Example: zvbez 50.4 with fvbz 0 gives ceil(50.4) - 0 = 51. Classes 6 and above get
            // no fvbz or fvbzso.
            if (stkl < 6L)
            {
                if (zvbez > 0.0M)
                {
                    if ((zvbez - fvbz) < 102L)
                    {
                        anp = (long)Math.Ceiling(zvbez) - fvbz;
                    }
                    else
                    {
                        anp = 102L;
                    }
                }
                else
                {
                }
            }
            else
            {
                fvbz = 0L;
                fvbzso = 0L;
            }
            // Then the part of zre4 above zvbez adds up to 1000 more. Example: zre4 30000 and
            // zvbez 0 add the full 1000.
            if (stkl < 6L)
            {
                if (zre4 > zvbez)
                {
                    if ((zre4 - zvbez) < 1000L)
                    {
                        anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                    }
                    else
                    {
                        anp = anp + 1000L;
                    }
                }
                else
                {
                }
            }
            else
            {
            }
            // kztab 2, used only for class 3, halves the base in upmlst and doubles the tariff
            // result.
            kztab = 1L;
            switch (stkl)
            {
                case 1L:
                    sap = 36L;
                    // kfb = (long)(10 * zkf) * 7008 / 10. Truncating 10 * zkf keeps one decimal of
                    // zkf. Example: zkf 1.5 gives 15 * 7008 / 10 = 10512.
                    kfb = (long)(10.00M * zkf) * 7008L / 10L;
                    break;
                case 2L:
                    efa = 1308L;
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7008L / 10L;
                    break;
                case 3L:
                    kztab = 2L;
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7008L / 10L;
                    break;
                case 4L:
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 3504L / 10L;
                    break;
                case 5L:
                    sap = 36L;
                    kfb = 0L;
                    break;
                case 6L:
                    kfb = 0L;
                    break;
                default:
                    break;
            }
            ztabfb = efa + anp + sap + fvbz;
        }

        /// <summary>
        /// Pass-2 version of mztabfba. It differs in efa and in the kfb factors (7152 and 3576).
        /// </summary>
        private void mztabfbn()
        {
            anp = 0L;
            if (zvbez >= 0.0M && (zvbez < fvbz))
                fvbz = (long)zvbez;
            if (stkl < 6L)
            {
                if (zvbez > 0.0M)
                {
                    if ((zvbez - fvbz) < 102L)
                    {
                        anp = (long)Math.Ceiling(zvbez) - fvbz;
                    }
                    else
                    {
                        anp = 102L;
                    }
                }
                else
                {
                }
            }
            else
            {
                fvbz = 0L;
                fvbzso = 0L;
            }
            if (stkl < 6L)
            {
                if (zre4 > zvbez)
                {
                    if ((zre4 - zvbez) < 1000L)
                    {
                        anp = anp + (long)Math.Ceiling(zre4 - zvbez);
                    }
                    else
                    {
                        anp = anp + 1000L;
                    }
                }
                else
                {
                }
            }
            else
            {
            }
            kztab = 1L;
            switch (stkl)
            {
                case 1L:
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7152L / 10L;
                    break;
                case 2L:
                    efa = 1908L;
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7152L / 10L;
                    break;
                case 3L:
                    kztab = 2L;
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7152L / 10L;
                    break;
                case 4L:
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 3576L / 10L;
                    break;
                case 5L:
                    sap = 36L;
                    kfb = 0L;
                    break;
                case 6L:
                    kfb = 0L;
                    break;
                default:
                    break;
            }
            ztabfb = efa + anp + sap + fvbz;
        }

        /// <summary>
        /// Builds ztabfb for lst2015 and mosonst. The logic is the same as mztabfba, but the cap on
        /// fvbz uses Floor, anp rounds zvbez - fvbz up as a whole, and the default branch clears
        /// kfb for class 6 and any other class.
        /// </summary>
        private void mztabfb()
        {
            anp = 0L;
            if (zvbez >= 0.0M && zvbez < fvbz)
                fvbz = (long)Math.Floor(zvbez);
            if (stkl < 6L)
            {
                if (zvbez > 0.0M)
                {
                    if ((zvbez - fvbz) < 102L)
                    {
                        anp = (long)Math.Ceiling(zvbez - fvbz);
                    }
                    else
                    {
                        anp = 102L;
                    }
                }
                else
                {
                }
            }
            else
            {
                fvbz = 0L;
                fvbzso = 0L;
            }
            if (stkl < 6L)
            {
                if (zre4 > zvbez)
                {
                    if ((zre4 - zvbez) < 1000L)
                    {
                        anp = (long)Math.Ceiling(anp + zre4 - zvbez);
                    }
                    else
                    {
                        anp = anp + 1000L;
                    }
                }
                else
                {
                }
            }
            else
            {
            }
            kztab = 1L;
            switch (stkl)
            {
                case 1L:
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7008L / 10L;
                    break;
                case 2L:
                    efa = 1308L;
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7008L / 10L;
                    break;
                case 3L:
                    kztab = 2L;
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 7008L / 10L;
                    break;
                case 4L:
                    sap = 36L;
                    kfb = (long)(10.00M * zkf) * 3504L / 10L;
                    break;
                case 5L:
                    sap = 36L;
                    kfb = 0L;
                    break;
                default:
                    kfb = 0L;
                    break;
            }
            ztabfb = efa + anp + sap + fvbz;
        }

        /// <summary>
        /// Computes st for the current zre4, ztabfb and vsp. upevp must run first because it sets
        /// vsp.
        /// </summary>
        private void mlstjahr()
        {
            upevp();
            // For kennvmt 1, the tax on vmt and vkapa (in whole euros) uses a fifth method.
            // Example: st 5000 on the base and 5600 with one fifth added gives (5600 - 5000) * 5 +
            // 5000 = 8000.
            if (kennvmt == 1L)
            {
                zve = zre4 - ztabfb - vsp - (vmt / 100L) - (vkapa / 100L);
                if (zve < 0.0M)
                {
                    // If the base without those amounts is negative, one fifth of the full amount
                    // is taxed and the result is multiplied by 5.
                    zve = (zve + (vmt / 100L) + (vkapa / 100L)) / 5;
                    upmlst();
                    st = st * 5L;
                }
                else
                {
                    upmlst();
                    stovmt = st;
                    // (vmt + vkapa) / 500L is one fifth in whole euros, computed with long
                    // division.
                    zve = zve + ((vmt + vkapa) / 500L);
                    upmlst();
                    st = ((st - stovmt) * 5L) + stovmt;
                }
            }
            else
            {
                zve = zre4 - ztabfb - vsp;
                upmlst();
            }
        }

        /// <summary>
        /// Converts the annual vkv in cents to a period amount with upanteil.
        /// </summary>
        private void upvkvlzz()
        {
            upvkv();
            jw = vkv;
            upanteil();
            vkvlzz = anteil1;
        }

        /// <summary>
        /// With pkv &gt; 0, vkv is the larger of vsp2 and vsp3 in cents, truncated. Otherwise it is
        /// 0.
        /// </summary>
        private void upvkv()
        {
            if (pkv > 0L)
            {
                if (vsp2 > vsp3)
                    vkv = (long)(vsp2 * 100.00M);
                else
                    vkv = (long)(vsp3 * 100.00M);
            }
            else
            {
                vkv = 0L;
            }
        }

        /// <summary>
        /// Stores the annual tax in cents for the current pass, then prorates it to lstlzz.
        /// </summary>
        private void uplstlzz()
        {
            jw = lstjahr * 100L;
            if (schleifz == 1)
                jwlsta = jw;
            else
                jwlstn = jw;
            upanteil();
            lstlzz = anteil1;
        }

        /// <summary>
        /// Bases below 1 euro are treated as zero. kztab 2 halves the base before the tariff.
        /// Classes below 5 use the tariff chosen by schleifz, and classes 5 and above use mst5_6.
        /// </summary>
        private void upmlst()
        {
            if (zve < 1.00M)
            {
                zve = 0.0M;
                x = 0.0M;
            }
            else
            {
                x = Math.Floor(zve / kztab);
            }
            if (stkl < 5L)
            {
                if (schleifz == 1)
                {
                    uptab14();
                }
                else
                {
                    uptab15();
                }
            }
            else
            {
                mst5_6();
            }
        }

        /// <summary>
        /// Computes vsp1 and vsp2 and sets vsp to the larger of their rounded-up sum and mvsp's
        /// result. zre4vp is capped in place here and in mvsp, which is why lst1215 saves and
        /// restores it.
        /// </summary>
        private void upevp()
        {
            if (krv > 1L)
            {
                vsp1 = 0.0M;
            }
            else
            {
                // Example: zre4vp 40000 gives vsp1 = 40000 * 0.60 * 0.0935 = 2244.
                if (zre4vp > bbgrv)
                    zre4vp = bbgrv;
                vsp1 = tbsvorv * zre4vp;
                vsp1 = vsp1 * rvsatzan;
            }
            // vsp2 is 12 % of zre4vp, limited to 3000 for class 3 and to 1900 for the other
            // classes.
            vsp2 = 0.12M * zre4vp;
            if (stkl == 3L)
                vhb = 3000.00M;
            else
                vhb = 1900.00M;
            if (vsp2 > vhb)
                vsp2 = vhb;
            vspn = Math.Ceiling(vsp1 + vsp2);
            mvsp();
            if (vspn > vsp)
                vsp = vspn;
        }

        /// <summary>
        /// Computes vsp3 and then vsp = ceil(vsp3 + vsp1). Example with pkv 0: zre4vp 40000 *
        /// (0.079 + 0.01175) = 3630, and adding vsp1 2244 gives 5874.
        /// </summary>
        private void mvsp()
        {
            if (zre4vp > bbgkvpv)
                zre4vp = bbgkvpv;
            if (pkv > 0L)
            {
                if (stkl == 6L)
                {
                    vsp3 = 0.0M;
                }
                else
                {
                    // pkpv * 12 / 100 uses long division, so a monthly cent amount becomes annual
                    // whole euros. For pkv 2, the employer-rate share of zre4vp is then
                    // subtracted.
                    vsp3 = (decimal)(pkpv * 12L / 100L);
                    if (pkv == 2L)
                    {
                        vsp3 = vsp3 - (zre4vp * (kvsatzag + pvsatzag));
                    }
                }
            }
            else
            {
                vsp3 = (zre4vp * (kvsatzan + pvsatzan));
            }
            vsp = Math.Ceiling(vsp3 + vsp1);
        }

        /// <summary>
        /// Classes 5 and 6 tariff on the whole-euro base zzx. Above w2stkl5, the tax at w2stkl5 is
        /// extended linearly at 0.42, and at 0.45 beyond w3stkl5. At or below w2stkl5, the tax at
        /// zzx is compared with the tax at w1stkl5 plus 42 % of the excess, and the smaller one is
        /// kept.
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
                    // This step is computed in double and truncated by the cast. The next step
                    // floors again after adding the 0.45 part.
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
                    // Example: zzx 20000 with w1stkl5 9763 gives hoch = tax at 9763 + floor(10237
                    // * 0.42 = 4299.54).
                    hoch = (long)Math.Floor(st + (zzx - w1stkl5) * 0.42);
                    if (hoch < vergl)
                        st = hoch;
                    else
                        st = vergl;
                }
            }
        }


        /// <summary>
        /// Takes twice the gap between the tariff at 1.25 * zx and at 0.75 * zx, but at least
        /// floor(14 % of zx). Example: zx 10000 gives mist = 1400. x is overwritten here.
        /// </summary>
        private void up5_6()
        {
            x = zx * 1.25M;
            if (schleifz == 1)
            {
                uptab14();
            }
            else
            {
                uptab15();
            }
            st1 = st;
            x = zx * 0.75M;
            if (schleifz == 1)
            {
                uptab14();
            }
            else
            {
                uptab15();
            }
            st2 = st;
            diff = (st1 - st2) * 2;
            mist = (long)Math.Floor(zx * 0.14);
            if (mist > diff)
                st = mist;
            else
                st = diff;
        }

        /// <summary>
        /// The surcharge is 5.5 % of jbmg, limited to 20 % of the amount above 972 * kztab.
        /// Example: jbmg 1000 and kztab 1 give min(55.00, 5.60) = 5.60, i.e. jw 560 cents. At or
        /// below the limit, solzlzz is 0.
        /// </summary>
        private void msolz()
        {
            solzfrei = 972 * kztab;
            if (jbmg > solzfrei)
            {
                // jbmg * 5.5 is computed in double. The floor and the division by 100 keep full
                // cents.
                solzj = ((decimal)Math.Floor(jbmg * 5.5) / 100.00M);
                solzmin = (decimal)((jbmg - solzfrei) * 20 / 100.00M);
                if (solzmin < solzj)
                    solzj = solzmin;
                jw = (long)(solzj * 100.00M);
                if (schleifz == 1)
                    jwsolza = jw;
                else
                    jwsolzn = jw;
                upanteil();
                solzlzz = anteil1;
            }
            else
            {
                solzlzz = 0L;
            }
            // When r > 0, bk is jbmg in cents prorated to the period. Otherwise bk is 0.
            if (r > 0L)
            {
                jw = jbmg * 100L;
                if (schleifz == 1)
                    jwbka = jw;
                else
                    jwbkn = jw;
                upanteil();
                bk = anteil1;
            }
            else
            {
                bk = 0L;
            }
        }

        /// <summary>
        /// For periods shorter than a year, the results of both passes are combined as n - 11 * (a
        /// - n). Example: jwlsta 500000 and jwlstn 480000 give 480000 - 220000 = 260000. Negative
        /// results become 0. For lzz 1, the pass-2 values already stored by mberech are kept.
        /// </summary>
        private void mlst1215()
        {
            if (lzz > 1L)
            {
                jw = jwlstn - (11 * (jwlsta - jwlstn));
                if (jw < 0L)
                {
                    anteil1 = 0L;
                }
                else
                {
                    upanteil();
                }
                lstlzz = anteil1;
                jw = jwsolzn - (11 * (jwsolza - jwsolzn));
                if (jw < 0L)
                {
                    anteil1 = 0L;
                }
                else
                {
                    upanteil();
                }
                solzlzz = anteil1;
                jw = jwbkn - (11 * (jwbka - jwbkn));
                if (jw < 0L)
                {
                    anteil1 = 0L;
                }
                else
                {
                    upanteil();
                }
                bk = (anteil1);
            }
            else
            {
            }
        }

        /// <summary>
        /// Prorates the annual cent amount jw to the period. Month: jw * 100 / 12 with long
        /// division, then rounded, divided by 100 and floored. Example: jw 1000000 gives 8333333,
        /// which becomes 83333. Week uses 7/360 and day uses 1/360. For any other lzz, anteil1
        /// keeps its previous value.
        /// </summary>
        private void upanteil()
        {
            switch (lzz)
            {
                case 1L:
                    anteil1 = jw;
                    break;
                case 2L:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / 100.00M);
                    break;
                case 3L:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 700 / 360)) / 100.00M);
                    break;
                case 4L:
                    anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / 100.00M);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Computes the tax on sonstb as the difference in annual tax with and without it. lzz is
        /// forced to 1 so that any later upanteil treats amounts as annual. zmvb 0 is taken to mean
        /// 12 months.
        /// </summary>
        private void msonst()
        {
            lzz = 1L;
            if (zmvb == 0L)
                zmvb = 12L;
            if (sonstb == 0L)
            {
                vkvsonst = 0L;
                lstso = 0L;
                sts = 0L;
                solzs = 0L;
                bks = 0L;
            }
            else
            {
                // mosonst gives lstoso (the tax without sonstb) and the vsp values it is based on.
                // vkv from this state is the baseline for the vkvsonst difference.
                mosonst();
                upvkv();
                vkvsonst = vkv;
                // Long division drops cents before the value is stored in the decimal field.
                zre4j = ((jre4 + sonstb) / 100L);
                zvbezj = ((jvbez + vbs) / 100L);
                vbezbso = sterbe;
                mre4sonst();
                mlstjahr();
                upvkv();
                vkvsonst = vkv - vkvsonst;
                lstso = st * 100L;
                // The difference is in cents, scaled by f and truncated. A negative difference
                // becomes 0, and the surcharge is 5.5 % of sts, floored.
                sts = (long)((decimal)((lstso - lstoso) * f));
                if (sts < 0L)
                    sts = 0L;
                solzs = (long)Math.Floor(sts * 5.5M / 100.00M);
                if (r > 0L)
                    bks = sts;
                else
                    bks = 0L;
            }
        }

        /// <summary>
        /// Taxes vmt and vkapa (negative vkapa counts as 0). lst1 is the tax without them, taken
        /// from msonst's lstso when that is nonzero and otherwise from mosonst. lst3 is the normal
        /// tax with them included, and lst2 is the fifth-method tax. stv is the smaller difference,
        /// at least 0, scaled by f.
        /// </summary>
        private void mvmt()
        {
            if (vkapa < 0L)
                vkapa = 0L;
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
                vbezbso = sterbe + vkapa;
                zre4j = (jre4 + sonstb + vmt + vkapa) / 100L;
                zvbezj = (jvbez + vbs + vkapa) / 100L;
                // kennvmt 2 makes mre4abz subtract entsch from zre4vp during mre4sonst.
                kennvmt = 2L;
                mre4sonst();
                mlstjahr();
                lst3 = st * 100L;
                // mre4abz runs again to restore zre4vp from zre4j, because mlstjahr capped it.
                // kennvmt 1 then switches mlstjahr to the fifth method.
                mre4abz();
                kennvmt = 1L;
                mlstjahr();
                lst2 = (st * 100L);
                stv = lst2 - lst1;
                lst3 = lst3 - lst1;
                if (lst3 < stv)
                    stv = lst3;
                if (stv < 0L)
                    stv = 0L;
                else
                    stv = (long)Math.Floor((decimal)stv * f);
                // The cast applies before the division, so this is long division. Example: stv
                // 12345 gives floor(67897.5) = 67897, and 67897 / 100 = 678.
                solzv = (long)Math.Floor(stv * 5.5M) / 100L;
                if (r > 0L)
                    bkv = stv;
                else
                    bkv = 0L;
            }
            else
            {
                stv = 0L;
                solzv = 0L;
                bkv = 0L;
            }
        }

        /// <summary>
        /// Recomputes the annual tax without sonstb, vmt and vkapa, using the annual inputs
        /// converted to whole euros, and stores it in lstoso in cents. mztabfbn runs after mztabfb,
        /// so its efa, anp, kfb and ztabfb are the ones that stay.
        /// </summary>
        private void mosonst()
        {
            zre4j = (jre4 / 100L);
            zvbezj = (jvbez / 100L);
            jlfreib = (jfreib / 100L);
            jlhinzu = (jhinzu / 100L);
            mre4();
            mre4abz();
            zre4vp = zre4vp - (jre4ent / 100L);
            mztabfb();
            mztabfbn();
            mlstjahr();
            lstoso = (st * 100L);
        }

        /// <summary>
        /// Like mre4 plus mre4abz, but with the allowances that include vbezbso (fvbso and fvbzso).
        /// zre4vp is also reduced by jre4ent and sonstent in whole euros.
        /// </summary>
        private void mre4sonst()
        {
            mre4();
            fvb = fvbso;
            mre4abz();
            zre4vp = zre4vp - (jre4ent / 100L) - (sonstent / 100L);
            fvbz = fvbzso;
            mztabfbn();
        }

        /// <summary>
        /// Pass-1 tariff on the whole-euro base x: a zero band, two bands where st grows with the
        /// square of y, and two linear bands. The result is multiplied by kztab. Example: x 20000
        /// gives y 0.6531, rw 149.390 + 2397 = 2546.390, times y = 1663.047, plus 971 = 2634.
        /// </summary>
        private void uptab14()
        {
            if (x < 8355.00M)
            {
                st = 0L;
            }
            else if (x < 13470.00M)
            {
                y = (x - 8354.00M) / 10000.00M;
                rw = y * 974.58M;
                // rw is truncated to three decimals before it is used further.
                rw = Math.Floor(rw * 1000.00M) / 1000.00M;
                rw = (rw + 1400.00M);
                st = (long)Math.Floor(rw * y);
            }
            else if (x < 52882.00M)
            {
                y = (x - 13469.00M) / 10000.00M;
                rw = y * 228.74M;
                rw = Math.Floor(rw * 1000.00M) / 1000.00M;
                rw = rw + 2397.00M;
                rw = rw * y;
                st = (long)Math.Floor(rw + 971.00M);
            }
            else if (x < 250731.00M)
            {
                st = (long)Math.Floor(x * 0.42M - 8239.00M);
            }
            else
            {
                st = (long)Math.Floor(x * 0.45M - 15761.00M);
            }
            st = (st * kztab);
        }

        /// <summary>
        /// Pass-2 tariff with the same structure as uptab14. It has its own lower threshold, factor
        /// and constants, some of them written as cents divided by 100 (826129 / 100 = 8261.29).
        /// </summary>
        private void uptab15()
        {
            if (x < 8473.00M)
            {
                st = 0L;
            }
            else if (x < 13470.00M)
            {
                y = (x - 8472.00M) / 10000.00M;
                rw = y * 997.6M;
                rw = Math.Floor(rw * 1000.00M) / 1000.00M;
                rw = (rw + 1400.00M);
                st = (long)Math.Floor(rw * y);
            }
            else if (x < 52882.00M)
            {
                y = (x - 13469.00M) / 10000.00M;
                rw = y * 228.74M;
                rw = Math.Floor(rw * 1000.00M) / 1000.00M;
                rw = (rw + 2397.00M);
                rw = rw * y;
                st = (long)Math.Floor(rw + 948.68M);
            }
            else if (x < 250731.00M)
            {
                st = (long)Math.Floor(x * 0.42M - 826129.00M / 100.00M);
            }
            else
            {
                st = (long)Math.Floor(x * 0.45M - 1578319.00M / 100.00M);
            }
            st = st * kztab;
        }

        /// <summary>
        /// Third tariff with the same structure and its own thresholds and constants.
        /// </summary>
        private void uptab10_alt()
        {
            if (x < 8005.00M)
            {
                st = 0L;
            }
            else if (x < 13470.00M)
            {
                y = (x - 8004.00M) / 10000.00M;
                rw = y * 912.17M;
                rw = Math.Floor(rw * 1000.00M) / 1000.00M;
                rw = (rw + 1400.00M);
                st = (long)Math.Floor(rw * y);
            }
            else if (x < 52882.00M)
            {
                y = (x - 13469.00M) / 10000.00M;
                rw = y * 228.74M;
                rw = Math.Floor(rw * 1000.00M) / 1000.00M;
                rw = (rw + 2397.00M);
                rw = rw * y;
                st = (long)Math.Floor(rw + 1038.00M);
            }
            else if (x < 250731.00M)
            {
                st = (long)Math.Floor(x * 0.42M - 8172.00M);
            }
            else
            {
                st = (long)Math.Floor(x * 0.45M - 15694.00M);
            }
            st = (st * kztab);
        }

    /// <summary>
    /// Truncates toward zero and adds 1 only when the fractional part is above 0.5. Examples: 2.5
    /// gives 2, 2.51 gives 3, and negative inputs are only truncated (-2.7 gives -2).
    /// </summary>
    private   long rounddown(decimal a)
        {
            long ai = (long)a;
            if (a - ai <= 0.5M)
                return ai;
            return ai + 1;
        }

        /// <summary>
        /// Ceiling: adds 1 when a positive fraction remains. Examples: 2.01 gives 3, 2.0 stays 2,
        /// and -2.7 gives -2.
        /// </summary>
        private  long roundup(decimal a)
        {
            long ai = (long)a;
            if (a - ai > 0)
                return ai + 1;
            
                return ai ;
            
        }

        private long RoundUpToWholeEuro(decimal a)
        {
            return roundup(a);
        }

        /// <summary>
        /// The cast truncates toward zero.
        /// </summary>
        private long RoundDownToWholeEuro(decimal a)
        {
            return (long)a;
        }

        /// <summary>
        /// Scales by 100, applies roundup and divides the long by 100 with integer division.
        /// Example: p 12.341 gives 1235 and then 12.
        /// </summary>
        private long RoundUpToWholeCent(decimal p)
        {
            return roundup(p * 100) / 100;
        }

        /// <summary>
        /// Same steps with rounddown. Example: p 12.346 gives 1235 and then 12.
        /// </summary>
        private long RoundDownToWholeCent(decimal p)
        {
            return rounddown(p * 100) / 100;
        }

    }
}
