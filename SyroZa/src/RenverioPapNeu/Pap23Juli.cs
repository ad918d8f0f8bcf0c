/*
 * Computes period and one-off tax amounts in cents. Inputs are earnings, pension-type amounts,
 * allowances and contribution data given for a pay period. calc_lohnsteuer_2023_juli copies its
 * arguments into fields, clears intermediates and runs lst2023P, which calls mpara, mre4jl, mre4,
 * mre4abz, mberech, msonst and mvmt in that order. Every step reads and writes shared fields
 * rather than passing values, so that order is required. The regular run annualizes the amounts,
 * subtracts allowances and deductions, applies the tariff and splits the annual results back to
 * the period with upanteil. msonst and mvmt then price sonstb, mbv, vmt and vkapa as differences
 * between annual runs with and without them.
 */
using System;

namespace RenverioPapNeu
{
    public class Pap23Juli
    {
        /// <summary>
        /// Input fields mirror the parameters of calc_lohnsteuer_2023_juli. Money inputs are in
        /// cents, as the divisions by 100 throughout show. lzz and zmvb are overwritten by msonst,
        /// f by mre4jl and vkapa by mvmt.
        /// </summary>
        private long af;
        private long ajahr;
        private long alter1;
        private long entsch;
        /// <summary>
        /// Factor applied to each annual tax result (lstjahr, jbmg, sts, stv, solzsbmg); mre4jl
        /// forces it to 1 when af is 0.
        /// </summary>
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
        /// <summary>
        /// Output fields in cents. bk, lstlzz, solzlzz and vkvlzz are period shares from upanteil.
        /// sts, solzs, bks, stv, solzv, bkv and vkvsonst are annual, because msonst sets lzz to 1
        /// before they are computed.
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
        private long vkvlzz;
        private long vkvsonst;
        private long vfrb;
        private long vfrbs1;
        private long vfrbs2;
        private long wvfrb;
        private long wvfrbo;
        private long wvfrbm;
        /// <summary>
        /// Intermediates, mostly in euros, shared between the steps. Later passes overwrite many of
        /// them, so a value read after msonst or mvmt reflects the last pass that wrote it.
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
        /// <summary>
        /// Table index from ajahr, clamped to 1..36 like j; used by mre4alte.
        /// </summary>
        private long k;
        private long kennvmt;
        private long kfb;
        private decimal kvsatzag;
        private decimal kvsatzan;
        /// <summary>
        /// 1, or 2 for stkl 3. The tariff is applied to zve divided by kztab and the result
        /// multiplied back by kztab, and msolz scales solzfrei by it.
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
        /// Set in mpara and multiplied in place by kztab in msolz; msolzsts and mvmt compare
        /// against that scaled value, so msolz must run first.
        /// </summary>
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
        /// <summary>
        /// Only assigned when krv is below 2; otherwise it keeps whatever value it already held,
        /// and upevp then does not read it.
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
        /// Entry point. lzz selects how period amounts are annualized: 1 as is, 2 times 12, 3 times
        /// 360/7, 4 times 360. Results are long cent values cast to int into the out parameters.
        /// </summary>
        public void calc_lohnsteuer_2023_juli(
            long _af, 
            long _ajahr, 
            long _alter1, 
            long _entsch,
            decimal _f, 
            long _jfreib, 
            long _jhinzu, 
            long _jre4, 
            long _jre4ent, 
            long _jvbez, 
            long _krv, 
            decimal _kvz, 
            long _lzz, 
            long _lzzfreib, 
            long _lzzhinzu, 
            long _mbv, 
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
            decimal _zkf, 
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
            out int _vfrb, 
            out int _vfrbs1, 
            out int _vfrbs2, 
            out int _wvfrb, 
            out int _wvfrbo, 
            out int _wvfrbm)
        {
            this.af = _af;
            this.ajahr = _ajahr;
            this.alter1 = _alter1;
            this.entsch = _entsch;
            this.f = _f;
            this.jfreib = _jfreib;
            this.jhinzu = _jhinzu;
            this.jre4 = _jre4;
            this.jre4ent = _jre4ent;
            this.jvbez = _jvbez;
            this.krv = _krv;
            this.kvz = _kvz;
            this.lzz = _lzz;
            this.lzzfreib = _lzzfreib;
            this.lzzhinzu = _lzzhinzu;
            this.mbv = _mbv;
            this.pkpv = _pkpv;
            this.pkv = _pkv;
            this.pvs = _pvs;
            this.pvz = _pvz;
            this.r = _r;
            this.re4 = _re4;
            this.sonstb = _sonstb;
            this.sonstent = _sonstent;
            this.sterbe = _sterbe;
            this.stkl = _stkl;
            this.vbez = _vbez;
            this.vbezm = _vbezm;
            this.vbezs = _vbezs;
            this.vbs = _vbs;
            this.vjahr = _vjahr;
            this.vkapa = _vkapa;
            this.vmt = _vmt;
            this.zkf = _zkf;
            this.zmvb = _zmvb;
            // Intermediates are reset so an earlier call on the same instance does not leak into
            // this one; fields not listed here are recomputed before use.
            this.alte = 0.0M;
            this.bmg = 0.0M;
            this.fvb = 0.0M;
            this.fvbso = 0.0M;
            this.gfb = 0L;
            this.hfvbz = 0.0M;
            this.hfvbzso = 0.0M;
            this.jlfreib = 0.0M;
            this.jlhinzu = 0.0M;
            this.solzj = 0.0M;
            this.solzmin = 0.0M;
            this.vhb = 0.0M;
            this.vsp = 0.0M;
            this.vspn = 0.0M;
            this.vsp1 = 0.0M;
            this.vsp2 = 0.0M;
            this.x = 0.0M;
            this.y = 0.0M;
            this.zre4 = 0.0M;
            this.zre4j = 0.0M;
            this.zre4vp = 0.0M;
            this.ztabfb = 0.0M;
            this.zvbez = 0.0M;
            this.zvbezj = 0.0M;
            this.zve = 0.0M;
            this.vsp3 = 0.0M;
            // efa is only assigned for stkl 2 and sap is not assigned for stkl 6 or other classes
            // in mztabfb, so both rely on these resets to be 0 there.
            this.efa = 0L;
            this.anp = 0L;
            this.sap = 0L;
            this.fvbz = 0L;
            // All computation happens through fields; the out values are copied only after the
            // whole chain, including msonst and mvmt, has finished.
            this.lst2023P();
            _bkv = (int)this.bkv;
            _lstlzz = (int)this.lstlzz;
            _solzlzz = (int)this.solzlzz;
            _bk = (int)this.bk;
            _sts = (int)this.sts;
            _solzs = (int)this.solzs;
            _bks = (int)this.bks;
            _solzv = (int)this.solzv;
            _stv = (int)this.stv;
            _vkvlzz = (int)this.vkvlzz;
            _vkvsonst = (int)this.vkvsonst;
            _vfrb = (int)this.vfrb;
            _vfrbs1 = (int)this.vfrbs1;
            _vfrbs2 = (int)this.vfrbs2;
            _wvfrb = (int)this.wvfrb;
            _wvfrbo = (int)this.wvfrbo;
            _wvfrbm = (int)this.wvfrbm;
        }

        /// <summary>
        /// Fixed sequence. mpara and mre4jl set rates and annual amounts, mre4 through mberech
        /// produce the regular period results, msonst adds one-off amounts and mvmt handles vmt and
        /// vkapa.
        /// </summary>
        private void lst2023P()
        {
            this.mpara();
            this.mre4jl();
            // The regular run must exclude vbezbso from mre4 and take the plain branches of
            // mlstjahr and mre4abz. msonst and mvmt set these two fields later.
            this.vbezbso = 0L;
            this.kennvmt = 0L;
            this.mre4();
            this.mre4abz();
            this.mberech();
            this.msonst();
            this.mvmt();
        }

        /// <summary>
        /// Sets rates and thresholds read later by upevp, mvsp, mst5_6, uptab23 and msolz.
        /// </summary>
        private void mpara()
        {
            // krv 0 and 1 get different bbgrv values. krv of 2 or more leaves bbgrv, rvsatzan and
            // tbsvorv untouched, and upevp then sets vsp1 to 0 without reading them.
            if (this.krv < 2L)
            {
                if (this.krv != 0L)
                {
                    this.bbgrv = 85200L;
                }
                else
                {
                    this.bbgrv = 87600L;
                }
                this.rvsatzan = 0.0930M;
                this.tbsvorv = 1.00M;
            }
            this.bbgkvpv = 59850L;
            // Half of kvz, converted from percent, plus a fixed base. For example, kvz 1.6 gives
            // 0.008 + 0.07 = 0.078.
            this.kvsatzan = this.kvz / 2.0M / 100.0M + 0.0700M;
            this.kvsatzag = 0.0780M;
            // Annual runs (lzz 1) use different pv rates from the other periods. pvs shifts the
            // split between pvsatzan and pvsatzag, and pvz raises only pvsatzan.
            if (this.lzz == 1L)
            {
                if (this.pvs == 1L)
                {
                    this.pvsatzan = 0.021125M;
                    this.pvsatzag = 0.011125M;
                }
                else
                {
                    this.pvsatzan = 0.016125M;
                    this.pvsatzag = 0.016125M;
                }
                if (this.pvz == 1L)
                {
                    this.pvsatzan += 0.00475M;
                }
            }
            else
            {
                if (this.pvs == 1L)
                {
                    this.pvsatzan = 0.022M;
                    this.pvsatzag = 0.012M;
                }
                else
                {
                    this.pvsatzan = 0.017M;
                    this.pvsatzag = 0.017M;
                }
                if (this.pvz == 1L)
                {
                    this.pvsatzan += 0.006M;
                }
            }
            // w1stkl5 to w3stkl5 are the bands used by mst5_6, gfb is the zero zone of uptab23,
            // and solzfrei is the threshold in msolz.
            this.w1stkl5 = 12485;
            this.w2stkl5 = 31404;
            this.w3stkl5 = 222260;
            this.gfb = 10908;
            this.solzfrei = 17543;
        }

        /// <summary>
        /// Converts the period amounts from cents to annual euros by lzz. For any lzz outside 1..4
        /// the four fields keep their previous values, which are 0 after the reset in
        /// calc_lohnsteuer_2023_juli.
        /// </summary>
        private void mre4jl()
        {
            switch (this.lzz)
            {
                case 1L:
                    this.zre4j = this.re4 / 100.0M;
                    this.zvbezj = this.vbez / 100.0M;
                    this.jlfreib = this.lzzfreib / 100.0M;
                    this.jlhinzu = this.lzzhinzu / 100.0M;
                    break;
                case 2L:
                    // Monthly: for example, re4 300000 cents gives 300000 * 12 / 100 = 36000.00.
                    this.zre4j = this.re4 * 12L / 100.0M;
                    this.zvbezj = this.vbez * 12L / 100.0M;
                    this.jlfreib = this.lzzfreib * 12L / 100.0M;
                    this.jlhinzu = this.lzzhinzu * 12L / 100.0M;
                    break;
                case 3L:
                    // Weekly, using 360/7 weeks per year: 70000 cents gives 70000 * 360 / 7 / 100
                    // = 36000.00.
                    this.zre4j = this.re4 * 360.0M / 7.0M / 100.0M;
                    this.zvbezj = this.vbez * 360.0M / 7.0M / 100.0M;
                    this.jlfreib = this.lzzfreib * 360.0M / 7.0M / 100.0M;
                    this.jlhinzu = this.lzzhinzu * 360.0M / 7.0M / 100.0M;
                    break;
                case 4L:
                    this.zre4j = this.re4 * 360.0M / 100.0M;
                    this.zvbezj = this.vbez * 360.0M / 100.0M;
                    this.jlfreib = this.lzzfreib * 360.0M / 100.0M;
                    this.jlhinzu = this.lzzhinzu * 360.0M / 100.0M;
                    break;
            }
            // Without af, the factor is neutral, so the multiplications by f elsewhere leave
            // results unchanged.
            if (this.af == 0L)
            {
                this.f = 1.0M;
            }
        }

        /// <summary>
        /// Derives fvb and fvbz from the pension amounts, plus fvbso and fvbzso, which also include
        /// vbezbso. Always ends in mre4alte.
        /// </summary>
        private void mre4()
        {
            // No pension amount means all four allowances are 0, so later subtractions and vfrb
            // sums carry no pension part.
            if (this.zvbezj == 0.0M)
            {
                this.fvbz = 0L;
                this.fvb = 0.0M;
                this.fvbzso = 0L;
                this.fvbso = 0.0M;
            }
            else
            {
                // j indexes tab1 to tab3. vjahr before 2006 maps to 1, 2006 to 2039 maps to 2..35,
                // and later years map to 36, so index 0 is never read here.
                if (this.vjahr >= 2006L)
                {
                    if (this.vjahr < 2040L)
                    {
                        this.j = this.vjahr - 2004;
                    }
                    else
                    {
                        this.j = 36L;
                    }
                }
                else
                {
                    this.j = 1L;
                }
                // For an annual run, the caps are reduced to the zmvb months that were paid. For
                // example, tab2 3000 / 12 * 7 = 1750. For hfvb the integer division truncates
                // before the multiplication.
                if (this.lzz == 1L)
                {
                    this.vbezb = this.vbezm * this.zmvb + this.vbezs;
                    this.hfvb = this.tab2[this.j] / 12L * this.zmvb;
                    this.fvbz = (long)Math.Ceiling((decimal)this.tab3[this.j] / 12.0M * this.zmvb);
                }
                else
                {
                    this.vbezb = this.vbezm * 12L + this.vbezs;
                    this.hfvb = this.tab2[this.j];
                    this.fvbz = this.tab3[this.j];
                }
                // vbezb is in cents. Multiplying by 100 and dividing by 10000 gives euros with two
                // decimals. For example, 100000 * 0.4 * 100 / 10000 = 400.00.
                this.fvb = Math.Ceiling(Math.Floor(this.vbezb * this.tab1[this.j] * 100.0M)) / 10000.0M;
                // fvb is capped by hfvb and then by the annual pension zvbezj itself, so it can
                // never exceed the amount it is taken from.
                if (this.fvb > this.hfvb)
                {
                    this.fvb = this.hfvb;
                }
                if (this.fvb > this.zvbezj)
                {
                    this.fvb = this.zvbezj;
                }
                // fvbso adds the vbezbso share at the same tab1 rate, capped by the full-year tab2
                // value rather than the prorated hfvb.
                this.fvbso = this.fvb + Math.Ceiling(Math.Floor(this.vbezbso * this.tab1[this.j] * 100.0M)) / 10000.0M;
                if (this.fvbso > this.tab2[this.j])
                {
                    this.fvbso = this.tab2[this.j];
                }
                // The long division truncates cents before subtracting. For example, 123456 + 0
                // cents becomes 1234 euros.
                this.hfvbzso = (decimal)((this.vbezb + this.vbezbso) / 100L) - this.fvbso;
                // vbezbso / 100L is whole euros, so Ceiling has nothing to round. fvbzso is then
                // capped by the remaining pension hfvbzso and by tab3[j].
                this.fvbzso = (long)Math.Ceiling((decimal)this.fvbz + (decimal)(this.vbezbso / 100L));
                if ((decimal)this.fvbzso > this.hfvbzso)
                {
                    this.fvbzso = (long)Math.Ceiling(this.hfvbzso);
                }
                if (this.fvbzso > this.tab3[this.j])
                {
                    this.fvbzso = this.tab3[this.j];
                }
                // fvbz may not exceed the pension left after fvb; Ceiling rounds a fractional
                // remainder up to whole euros.
                this.hfvbz = (decimal)(this.vbezb / 100L) - this.fvb;
                if ((decimal)this.fvbz > this.hfvbz)
                {
                    this.fvbz = (long)Math.Ceiling(this.hfvbz);
                }
            }
            // mre4alte runs even without pension amounts, because alte depends only on alter1,
            // ajahr and the earnings.
            this.mre4alte();
        }

        /// <summary>
        /// Computes alte from the earnings that are not pension (zre4j minus zvbezj). The rate
        /// comes from tab4 and the cap from tab5, both indexed by k.
        /// </summary>
        private void mre4alte()
        {
            if (this.alter1 != 0L)
            {
                if (this.ajahr >= 2006L)
                {
                    if (this.ajahr < 2040L)
                    {
                        this.k = this.ajahr - 2004;
                    }
                    else
                    {
                        this.k = 36L;
                    }
                }
                else
                {
                    this.k = 1L;
                }
                // Example: ajahr 2010 gives k 6, tab4[6] 0.320 and tab5[6] 1520. A bmg of 10000
                // gives 3200, which the cap below reduces to 1520.
                this.bmg = this.zre4j - this.zvbezj;
                this.alte = Math.Ceiling(this.bmg * this.tab4[this.k]);
                this.hbalte = this.tab5[this.k];
                if (this.alte > this.hbalte)
                {
                    this.alte = this.hbalte;
                }
            }
            else
            {
                this.alte = 0.0M;
            }
        }

        /// <summary>
        /// Recomputes zre4, zre4vp and zvbez from the current zre4j, zvbezj, fvb and alte. Every
        /// later pass calls it again after changing those inputs.
        /// </summary>
        private void mre4abz()
        {
            // Deducted allowances and the added jlhinzu give the taxable earnings, floored at 0
            // below.
            this.zre4 = this.zre4j - this.fvb - this.alte - this.jlfreib + this.jlhinzu;
            if (this.zre4 < 0.0M)
            {
                this.zre4 = 0.0M;
            }
            // zre4vp starts from gross earnings and is lowered in place by upevp and mvsp.
            // Rerunning this method restores it before another mlstjahr.
            this.zre4vp = this.zre4j;
            // Only the vmt pass in mvmt sets kennvmt to 2, removing entsch in whole euros from the
            // contribution base.
            if (this.kennvmt == 2L)
            {
                this.zre4vp -= (decimal)(this.entsch / 100L);
            }
            this.zvbez = this.zvbezj - this.fvb;
            if (this.zvbez < 0.0M)
            {
                this.zvbez = 0.0M;
            }
        }

        /// <summary>
        /// Regular annual run. It yields the allowance total, the tax, the period shares of tax and
        /// contributions, jbmg and then the msolz results.
        /// </summary>
        private void mberech()
        {
            this.mztabfb();
            // Sum of anp, fvb and fvbz converted to cents. For example, anp 1230 with no pension
            // gives 123000.
            this.vfrb = (long)(((decimal)this.anp + this.fvb + (decimal)this.fvbz) * 100.0M);
            this.mlstjahr();
            // Taxable amount above gfb, in cents: zve 30000 gives (30000 - 10908) * 100 = 1909200,
            // and negatives become 0.
            this.wvfrb = (long)((this.zve - (decimal)this.gfb) * 100.0M);
            if (this.wvfrb < 0L)
            {
                this.wvfrb = 0L;
            }
            this.lstjahr = (long)((decimal)this.st * this.f);
            // lstlzz and vkvlzz are split off before kfb is added, so the child amount affects
            // only jbmg and what derives from it.
            this.uplstlzz();
            this.upvkvlzz();
            // mre4abz is rerun because mvsp lowered zre4vp in place to bbgkvpv during the first
            // mlstjahr. Without the rerun, the second upevp would compute vsp1 from that lowered
            // value.
            if (this.zkf > 0.0M)
            {
                this.ztabfb += (decimal)this.kfb;
                this.mre4abz();
                this.mlstjahr();
                this.jbmg = (long)((decimal)this.st * this.f);
            }
            else
            {
                this.jbmg = this.lstjahr;
            }
            this.msolz();
        }

        /// <summary>
        /// Builds ztabfb from efa, anp, sap and fvbz, and sets kztab and kfb from stkl.
        /// </summary>
        private void mztabfb()
        {
            this.anp = 0L;
            // fvbz is cut to the whole euros of the remaining pension zvbez. For example, zvbez
            // 500.60 with fvbz 900 gives 500.
            if (this.zvbez >= 0.0M && this.zvbez < (decimal)this.fvbz)
            {
                this.fvbz = (long)Math.Floor(this.zvbez);
            }
            if (this.stkl < 6L)
            {
                if (this.zvbez > 0.0M)
                {
                    // The pension part of anp is capped at 102. Continuing the example, 500.60 -
                    // 500 = 0.60 rounds up to anp 1.
                    if (this.zvbez - (decimal)this.fvbz < 102.0M)
                    {
                        this.anp = (long)Math.Ceiling(this.zvbez - (decimal)this.fvbz);
                    }
                    else
                    {
                        this.anp = 102L;
                    }
                }
            }
            else
            {
                this.fvbz = 0L;
                this.fvbzso = 0L;
            }
            // The earnings part adds up to 1230 more. For example, zre4 40000 and zvbez 0 give anp
            // = 0 + 1230.
            if (this.stkl < 6L && this.zre4 > this.zvbez)
            {
                if (this.zre4 - this.zvbez < 1230.0M)
                {
                    this.anp = (long)Math.Ceiling((decimal)this.anp + this.zre4 - this.zvbez);
                }
                else
                {
                    this.anp += 1230L;
                }
            }
            this.kztab = 1L;
            switch (this.stkl)
            {
                case 1L:
                    this.sap = 36L;
                    // zkf is scaled by 10 and truncated before the multiplication. For example,
                    // zkf 1.5 gives 15 * 8952 / 10 = 13428, and a fraction below 0.1 is dropped.
                    this.kfb = (long)(10.0M * this.zkf) * 8952L / 10L;
                    break;
                case 2L:
                    this.efa = 4260L;
                    this.sap = 36L;
                    this.kfb = (long)(10.0M * this.zkf) * 8952L / 10L;
                    break;
                case 3L:
                    this.kztab = 2L;
                    this.sap = 36L;
                    this.kfb = (long)(10.0M * this.zkf) * 8952L / 10L;
                    break;
                case 4L:
                    this.sap = 36L;
                    // stkl 4 uses half the rate: zkf 1.5 gives 15 * 4476 / 10 = 6714.
                    this.kfb = (long)(10.0M * this.zkf) * 4476L / 10L;
                    break;
                case 5L:
                    this.sap = 36L;
                    this.kfb = 0L;
                    break;
                default:
                    this.kfb = 0L;
                    break;
            }
            this.ztabfb = (decimal)(this.efa + this.anp + this.sap + this.fvbz);
        }

        /// <summary>
        /// Computes zve and the annual tax st via upmlst. kennvmt 1 spreads vmt and vkapa over
        /// five, taxing a fifth and multiplying the extra tax by 5.
        /// </summary>
        private void mlstjahr()
        {
            this.upevp();
            // Any kennvmt other than 1, including the 2 used by mvmt's first run, takes this plain
            // path.
            if (this.kennvmt != 1L)
            {
                this.zve = this.zre4 - this.ztabfb - this.vsp;
                this.upmlst();
                return;
            }
            this.zve = this.zre4 - this.ztabfb - this.vsp - (decimal)(this.vmt / 100L) - (decimal)(this.vkapa / 100L);
            if (this.zve < 0.0M)
            {
                // If the base without vmt and vkapa is already negative, the whole sum is taxed at
                // one fifth and the tax multiplied by 5.
                this.zve = (this.zve + (decimal)(this.vmt / 100L) + (decimal)(this.vkapa / 100L)) / 5.0M;
                this.upmlst();
                this.st *= 5L;
                return;
            }
            this.upmlst();
            this.stovmt = this.st;
            // The cent sum divided by 500 is one fifth in whole euros. For example, 1000000 cents
            // adds 2000.
            this.zve += (decimal)((this.vmt + this.vkapa) / 500L);
            this.upmlst();
            // Only the extra tax is multiplied. A base tax of 5000 and 5300 with the fifth gives
            // 300 * 5 + 5000 = 6500.
            this.st = (this.st - this.stovmt) * 5L + this.stovmt;
        }

        /// <summary>
        /// Splits the annual contribution vkv, in cents, to the period through upanteil.
        /// </summary>
        private void upvkvlzz()
        {
            this.upvkv();
            this.jw = this.vkv;
            this.upanteil();
            this.vkvlzz = this.anteil1;
        }

        /// <summary>
        /// vkv is the larger of vsp2 and vsp3 from the last upevp, in cents, and 0 when pkv is 0 or
        /// negative.
        /// </summary>
        private void upvkv()
        {
            if (this.pkv > 0L)
            {
                if (this.vsp2 > this.vsp3)
                {
                    this.vkv = (long)(this.vsp2 * 100.0M);
                    return;
                }
                this.vkv = (long)(this.vsp3 * 100.0M);
                return;
            }
            this.vkv = 0L;
        }

        /// <summary>
        /// lstjahr is in euros, so it is scaled to cents before the period split.
        /// </summary>
        private void uplstlzz()
        {
            this.jw = this.lstjahr * 100L;
            this.upanteil();
            this.lstlzz = this.anteil1;
        }

        /// <summary>
        /// Sets x from zve and dispatches to the tariff: uptab23 for stkl below 5, mst5_6
        /// otherwise.
        /// </summary>
        private void upmlst()
        {
            if (this.zve < 1.0M)
            {
                this.zve = 0.0M;
                this.x = 0.0M;
            }
            else
            {
                // x is the zve share per kztab, truncated to whole euros; uptab23 multiplies the
                // result back by kztab.
                this.x = this.zve / this.kztab;
                this.x = Math.Floor(this.x);
            }
            if (this.stkl < 5L)
            {
                this.uptab23();
                return;
            }
            this.mst5_6();
        }

        /// <summary>
        /// Sets vsp to the larger of vspn and the amount from mvsp.
        /// </summary>
        private void upevp()
        {
            if (this.krv > 1L)
            {
                this.vsp1 = 0.0M;
            }
            else
            {
                // zre4vp is capped in place here and again, lower, in mvsp, so callers rerun
                // mre4abz before another mlstjahr.
                if (this.zre4vp > this.bbgrv)
                {
                    this.zre4vp = this.bbgrv;
                }
                this.vsp1 = this.tbsvorv * this.zre4vp;
                this.vsp1 *= this.rvsatzan;
            }
            // Example: zre4vp 40000 gives 4800, capped to 1900, or to 3000 for stkl 3.
            this.vsp2 = 0.12M * this.zre4vp;
            if (this.stkl == 3L)
            {
                this.vhb = 3000.0M;
            }
            else
            {
                this.vhb = 1900.0M;
            }
            if (this.vsp2 > this.vhb)
            {
                this.vsp2 = this.vhb;
            }
            // With krv 0 and zre4vp 40000, vsp1 is 3720 and vspn is ceil(3720 + 1900) = 5620.
            this.vspn = this.vsp1 + this.vsp2;
            this.vspn = Math.Ceiling(this.vspn);
            this.mvsp();
            // In the same example mvsp yields 7520, so vsp stays 7520.
            if (this.vspn > this.vsp)
            {
                this.vsp = this.vspn;
            }
        }

        /// <summary>
        /// Computes vsp3 and sets vsp to ceil(vsp3 + vsp1). zre4vp is capped at bbgkvpv first, and
        /// the cap persists for later readers.
        /// </summary>
        private void mvsp()
        {
            if (this.zre4vp > this.bbgkvpv)
            {
                this.zre4vp = this.bbgkvpv;
            }
            if (this.pkv > 0L)
            {
                if (this.stkl != 6L)
                {
                    // pkpv is multiplied by 12 and divided by 100 in long arithmetic, so cents are
                    // truncated to whole euros.
                    this.vsp3 = (decimal)(this.pkpv * 12L / 100L);
                    if (this.pkv == 2L)
                    {
                        // pkv 2 subtracts the pkpv share computed from zre4vp at the kvsatzag and
                        // pvsatzag rates.
                        this.vsp3 -= this.zre4vp * (this.kvsatzag + this.pvsatzag);
                    }
                }
                else
                {
                    this.vsp3 = 0.0M;
                }
            }
            else
            {
                // Example: zre4vp 40000, kvsatzan 0.078 and pvsatzan 0.017 give vsp3 3800.
                this.vsp3 = this.zre4vp * (this.kvsatzan + this.pvsatzan);
            }
            this.vsp = Math.Ceiling(this.vsp3 + this.vsp1);
        }

        /// <summary>
        /// Tax for stkl 5 and above. Up to w1stkl5 up5_6 is used directly. Above w2stkl5 up5_6 at
        /// w2stkl5 is extended linearly at 0.42, and at 0.45 beyond w3stkl5.
        /// </summary>
        private void mst5_6()
        {
            this.zzx = (long)this.x;
            if (this.zzx > this.w2stkl5)
            {
                this.zx = this.w2stkl5;
                this.up5_6();
                if (this.zzx > this.w3stkl5)
                {
                    // This step truncates by cast, while the final amount is floored.
                    this.st = (long)((double)this.st + (double)(this.w3stkl5 - this.w2stkl5) * 0.42);
                    this.st = (long)Math.Floor((double)this.st + (double)(this.zzx - this.w3stkl5) * 0.45);
                    return;
                }
                this.st = (long)Math.Floor((double)this.st + (double)(this.zzx - this.w2stkl5) * 0.42);
                return;
            }
            else
            {
                // Between w1stkl5 and w2stkl5 the result is the smaller of up5_6 at zzx and up5_6
                // at w1stkl5 plus 0.42 on the excess.
                this.zx = this.zzx;
                this.up5_6();
                if (this.zzx <= this.w1stkl5)
                {
                    return;
                }
                this.vergl = this.st;
                this.zx = this.w1stkl5;
                this.up5_6();
                this.hoch = (long)Math.Floor((double)this.st + (double)(this.zzx - this.w1stkl5) * 0.42);
                if (this.hoch < this.vergl)
                {
                    this.st = this.hoch;
                    return;
                }
                this.st = this.vergl;
                return;
            }
        }

        /// <summary>
        /// Evaluates uptab23 at 1.25 and 0.75 times zx and takes twice the gap, or 14% of zx if
        /// that is larger. For zx 10000 this gives 247 and 0, so diff is 494 and mist 1400 wins. x
        /// and st are overwritten.
        /// </summary>
        private void up5_6()
        {
            this.x = (decimal)this.zx * 1.25M;
            this.uptab23();
            this.st1 = this.st;
            this.x = (decimal)this.zx * 0.75M;
            this.uptab23();
            this.st2 = this.st;
            this.diff = (this.st1 - this.st2) * 2L;
            this.mist = (long)Math.Floor((double)this.zx * 0.14);
            if (this.mist > this.diff)
            {
                this.st = this.mist;
                return;
            }
            this.st = this.diff;
        }

        /// <summary>
        /// Computes solzj from jbmg and the period share solzlzz, plus bk. Scales solzfrei by kztab
        /// in place first.
        /// </summary>
        private void msolz()
        {
            this.solzfrei *= this.kztab;
            if (this.jbmg > this.solzfrei)
            {
                // 5.5% of jbmg, truncated to cents.
                this.solzj = (decimal)Math.Floor((double)this.jbmg * 5.5) / 100M;
                // The amount above solzfrei times 0.119 limits solzj. jbmg 20000 with solzfrei
                // 17543 gives 2457 * 0.119 = 292.383, below 1100, so jw is 29238 cents.
                this.solzmin = (decimal)(this.jbmg - this.solzfrei) * 0.119M;
                if (this.solzmin < this.solzj)
                {
                    this.solzj = this.solzmin;
                }
                this.jw = (long)(this.solzj * 100.0M);
                this.upanteil();
                this.solzlzz = this.anteil1;
            }
            else
            {
                this.solzlzz = 0L;
            }
            // With r above 0, bk is jbmg in cents split to the period.
            if (this.r > 0L)
            {
                this.jw = this.jbmg * 100L;
                this.upanteil();
                this.bk = this.anteil1;
                return;
            }
            this.bk = 0L;
        }

        /// <summary>
        /// Splits the annual cent amount jw into anteil1 for the period. Integer division runs
        /// first, so the result is jw divided and floored. For example, jw 100000 with lzz 2 gives
        /// 833333 / 100 = 8333.
        /// </summary>
        private void upanteil()
        {
            switch (this.lzz)
            {
                case 1L:
                    this.anteil1 = this.jw;
                    break;
                case 2L:
                    this.anteil1 = (long)Math.Floor(Math.Round((decimal)(this.jw * 100L / 12L)) / 100M);
                    break;
                case 3L:
                    this.anteil1 = (long)Math.Floor(Math.Round((decimal)(this.jw * 7L * 100L / 360L)) / 100M);
                    break;
                case 4L:
                    this.anteil1 = (long)Math.Floor(Math.Round((decimal)(this.jw * 100L / 360L)) / 100M);
                    break;
            }
        }

        /// <summary>
        /// Prices sonstb and mbv as the tax difference between an annual run without them (mosonst)
        /// and with them.
        /// </summary>
        private void msonst()
        {
            // From here on upanteil returns annual values and mre4 takes the zmvb branch. A zmvb
            // of 0 is treated as 12 months.
            this.lzz = 1L;
            if (this.zmvb == 0L)
            {
                this.zmvb = 12L;
            }
            if (this.sonstb == 0L && this.mbv == 0L)
            {
                this.vkvsonst = 0L;
                this.lstso = 0L;
                this.sts = 0L;
                this.solzs = 0L;
                this.bks = 0L;
                this.vfrbs1 = 0L; this.vfrbs2 = 0L; this.wvfrbo = 0L; this.wvfrbm = 0L;
                return;
            }
            // mosonst leaves lstoso, vfrbs1 and wvfrbo, and its upevp leaves the vsp2 and vsp3
            // that upvkv reads as the baseline.
            this.mosonst();
            this.upvkv();
            this.vkvsonst = this.vkv;
            // Whole-euro annual values including the one-off amounts; the long division truncates
            // cents.
            this.zre4j = (decimal)((this.jre4 + this.sonstb) / 100L);
            this.zvbezj = (decimal)((this.jvbez + this.vbs) / 100L);
            // sterbe enters the pension-allowance calculation through vbezbso in mre4.
            this.vbezbso = this.sterbe;
            this.mre4sonst();
            this.mlstjahr();
            this.wvfrbm = (long)((this.zve - (decimal)this.gfb) * 100.0M);
            if (this.wvfrbm < 0L)
            {
                this.wvfrbm = 0L;
            }
            this.upvkv();
            // vkvsonst becomes the extra contribution caused by the one-off amounts.
            this.vkvsonst = this.vkv - this.vkvsonst;
            this.lstso = this.st * 100L;
            // Both tax values are in cents; f applies to the difference only.
            this.sts = (long)((decimal)(this.lstso - this.lstoso) * this.f);
            this.stsmin();
        }

        /// <summary>
        /// A negative sts is clamped to 0. A nonzero mbv first pushes the negative value into
        /// lstlzz, solzlzz and bk, each floored at 0. Otherwise msolzsts runs. bks copies the final
        /// sts when r is above 0.
        /// </summary>
        private void stsmin()
        {
            if (this.sts < 0L)
            {
                if (this.mbv != 0L)
                {
                    this.lstlzz += this.sts;
                    if (this.lstlzz < 0L)
                    {
                        this.lstlzz = 0L;
                    }
                    // sts * 5.5 is floored and then divided by 100 in long arithmetic, which
                    // truncates toward zero. For example, -1001 gives -5506 / 100 = -55.
                    this.solzlzz += (long)Math.Floor((decimal)(this.sts * 5.5)) / 100L;
                    if (this.solzlzz < 0L)
                    {
                        this.solzlzz = 0L;
                    }
                    this.bk += this.sts;
                    if (this.bk < 0L)
                    {
                        this.bk = 0L;
                    }
                }
                this.sts = 0L;
                this.solzs = 0L;
            }
            else
            {
                this.msolzsts();
            }
            if (this.r > 0L)
            {
                this.bks = this.sts;
                return;
            }
            this.bks = 0L;
        }

        /// <summary>
        /// Decides solzs: recomputes the tax on zve minus kfb and compares st * f with the scaled
        /// solzfrei. solzs is 5.5% of sts, truncated.
        /// </summary>
        private void msolzsts()
        {
            if (this.zkf > 0.0M)
            {
                this.solzszve = this.zve - (decimal)this.kfb;
            }
            else
            {
                this.solzszve = this.zve;
            }
            if (this.solzszve < 1.0M)
            {
                this.solzszve = 0.0M;
                this.x = 0.0M;
            }
            else
            {
                // x is rebuilt here because msolzsts runs after mlstjahr has already left its own
                // x.
                this.x = (long)Math.Floor(this.solzszve / this.kztab);
            }
            if (this.stkl < 5L)
            {
                this.uptab23();
            }
            else
            {
                this.mst5_6();
            }
            this.solzsbmg = (long)((decimal)this.st * this.f);
            if (this.solzsbmg > this.solzfrei)
            {
                // For example, sts 10000 cents gives 55000 / 100 = 550.
                this.solzs = (long)Math.Floor((decimal)(this.sts * 5.5)) / 100L;
                return;
            }
            this.solzs = 0L;
        }

        /// <summary>
        /// Prices vmt and vkapa. lst1 is the tax without them, lst3 includes them fully and lst2
        /// uses the fifth method. stv takes the smaller of the two increases over lst1, floored at
        /// 0.
        /// </summary>
        private void mvmt()
        {
            // A negative vkapa is set to 0 in the field, so later sums in this method cannot
            // reduce the amounts.
            if (this.vkapa < 0L)
            {
                this.vkapa = 0L;
            }
            if (this.vmt + this.vkapa > 0L)
            {
                // lstso is 0 when msonst returned early, so the base is computed fresh by mosonst;
                // otherwise the lstso from msonst is reused.
                if (this.lstso == 0L)
                {
                    this.mosonst();
                    this.lst1 = this.lstoso;
                }
                else
                {
                    this.lst1 = this.lstso;
                }
                // vkapa counts as earnings, as pension in zvbezj and as one-off pension in
                // vbezbso.
                this.vbezbso = this.sterbe + this.vkapa;
                this.zre4j = (decimal)((this.jre4 + this.sonstb + this.vmt + this.vkapa) / 100L);
                this.zvbezj = (decimal)((this.jvbez + this.vbs + this.vkapa) / 100L);
                // kennvmt 2 makes mre4abz subtract entsch while mlstjahr takes its plain path, so
                // lst3 taxes everything at once.
                this.kennvmt = 2L;
                this.mre4sonst();
                this.mlstjahr();
                this.lst3 = this.st * 100L;
                // Restores zre4 and zre4vp, which the previous mlstjahr lowered in place, before
                // the fifth-method run.
                this.mre4abz();
                this.zre4vp = this.zre4vp - (decimal)(this.jre4ent / 100L) - (decimal)(this.sonstent / 100L);
                this.kennvmt = 1L;
                this.mlstjahr();
                this.lst2 = this.st * 100L;
                // Example: lst1 100000, lst2 130000 and lst3 150000 give stv = min(30000, 50000) =
                // 30000 before f.
                this.stv = this.lst2 - this.lst1;
                this.lst3 -= this.lst1;
                if (this.lst3 < this.stv)
                {
                    this.stv = this.lst3;
                }
                if (this.stv < 0L)
                {
                    this.stv = 0L;
                }
                else
                {
                    this.stv = (long)Math.Floor((decimal)this.stv * this.f);
                }
                // stv is in cents and jbmg in euros, so stv is converted before comparing with the
                // scaled solzfrei.
                this.solzvbmg = this.stv / 100L + this.jbmg;
                if (this.solzvbmg > this.solzfrei)
                {
                    this.solzv = (long)Math.Floor((decimal)(this.stv * 5.5)) / 100L;
                }
                else
                {
                    this.solzv = 0L;
                }
                if (this.r > 0L)
                {
                    this.bkv = this.stv;
                    return;
                }
                this.bkv = 0L;
                return;
            }
            else
            {
                this.stv = 0L;
                this.solzv = 0L;
                this.bkv = 0L;
                return;
            }
        }

        /// <summary>
        /// Annual run without the one-off amounts, from whole-euro values of jre4, jvbez, jfreib
        /// and jhinzu. Results go to lstoso in cents, vfrbs1 and wvfrbo.
        /// </summary>
        private void mosonst()
        {
            this.zre4j = (decimal)(this.jre4 / 100L);
            this.zvbezj = (decimal)(this.jvbez / 100L);
            this.jlfreib = (decimal)(this.jfreib / 100L);
            this.jlhinzu = (decimal)(this.jhinzu / 100L);
            this.mre4();
            this.mre4abz();
            // jre4ent is removed from the contribution base only; zre4 keeps it.
            this.zre4vp -= (decimal)(this.jre4ent / 100L);
            this.mztabfb();
            this.vfrbs1 = (long)(((decimal)this.anp + this.fvb + (decimal)this.fvbz) * 100.0M);
            this.mlstjahr();
            this.wvfrbo = (long)((this.zve - (decimal)this.gfb) * 100.0M);
            if (this.wvfrbo < 0L)
            {
                this.wvfrbo = 0L;
            }
            this.lstoso = this.st * 100L;
        }

        /// <summary>
        /// Recomputes allowances including vbezbso. fvb and fvbz are replaced by fvbso and fvbzso
        /// before the deductions. vfrbs2 is the increase over vfrbs1, so mosonst must have run
        /// first.
        /// </summary>
        private void mre4sonst()
        {
            this.mre4();
            this.fvb = this.fvbso;
            this.mre4abz();
            // mbv raises the contribution base, while jre4ent and sonstent are removed from it.
            this.zre4vp = this.zre4vp + (decimal)(this.mbv / 100L) - (decimal)(this.jre4ent / 100L) - (decimal)(this.sonstent / 100L);
            this.fvbz = this.fvbzso;
            this.mztabfb();
            this.vfrbs2 = (long)(((decimal)this.anp + this.fvb + (decimal)this.fvbz) * 100.0M - (decimal)this.vfrbs1);
        }

        /// <summary>
        /// Five-zone annual tariff on x, returning whole euros in st, scaled by kztab. x up to gfb
        /// is 0, then two quadratic zones, then linear zones at 0.42 and 0.45.
        /// </summary>
        private void uptab23()
        {
            // Values between gfb and gfb + 1 (for example 10908.5 from up5_6) still give 0.
            if (this.x < (decimal)(this.gfb + 1L))
            {
                this.st = 0L;
            }
            else if (this.x < 16000.0M)
            {
                // rw is floored to three decimals before the last multiplication.
                this.y = (this.x - this.gfb) / 10000.0M;
                this.rw = this.y * 979.18M;
                this.rw = Math.Floor(this.rw * 1000.0M) / 1000.0M;
                this.rw += 1400.0M;
                this.st = (long)Math.Floor(this.rw * this.y);
            }
            else if (this.x < 62810.0M)
            {
                // Example: x 30000 gives y 1.4001, rw 269.645 + 2397 = 2666.645, and st =
                // floor(3733.5697 + 966.53) = 4700.
                this.y = (this.x - 15999.0M) / 10000.0M;
                this.rw = this.y * 192.59M;
                this.rw = Math.Floor(this.rw * 1000.0M) / 1000.0M;
                this.rw += 2397.0M;
                this.rw *= this.y;
                this.st = (long)Math.Floor(this.rw + 966.53M);
            }
            else if (this.x < 277826.0M)
            {
                this.st = (long)Math.Floor(this.x * 0.42M - 9972.98M);
            }
            else
            {
                this.st = (long)Math.Floor(this.x * 0.45M - 18307.73M);
            }
            // Applied after every zone, so with kztab 2 the tax on half of zve is doubled.
            this.st *= this.kztab;
        }

        /// <summary>
        /// Same five-zone shape as uptab23, with other thresholds and coefficients, also scaled by
        /// kztab.
        /// </summary>
        private void uptab10_alt()
        {
            if (this.x < 8005.0M)
            {
                this.st = 0L;
            }
            else if (this.x < 13470.0M)
            {
                this.y = (this.x - 8004.0M) / 10000.0M;
                this.rw = this.y * 912.17M;
                this.rw = Math.Floor(this.rw * 1000.0M) / 1000.0M;
                this.rw += 1400.0M;
                this.st = (long)Math.Floor(this.rw * this.y);
            }
            else if (this.x < 52882.0M)
            {
                this.y = (this.x - 13469.0M) / 10000.0M;
                this.rw = this.y * 228.74M;
                this.rw = Math.Floor(this.rw * 1000.0M) / 1000.0M;
                this.rw += 2397.0M;
                this.rw *= this.y;
                this.st = (long)Math.Floor(this.rw + 1038.0M);
            }
            else if (this.x < 250731.0M)
            {
                this.st = (long)Math.Floor(this.x * 0.42M - 8172.0M);
            }
            else
            {
                this.st = (long)Math.Floor(this.x * 0.45M - 15694.0M);
            }
            this.st *= this.kztab;
        }

        /// <summary>
        /// Truncates toward zero and adds 1 only when the remaining fraction exceeds 0.5. So 2.5
        /// gives 2, 2.6 gives 3, and a negative value like -2.7 gives -2.
        /// </summary>
        private long rounddown(decimal a)
        {
            long num = (long)a;
            if (a - num <= 0.5m)
            {
                return num;
            }
            return num + 1L;
        }

        /// <summary>
        /// Adds 1 after truncation when a positive fraction remains. 2.1 gives 3 and 2.0 stays 2;
        /// for negatives the fraction is not positive, so -2.5 gives -2.
        /// </summary>
        private long roundup(decimal a)
        {
            long num = (long)a;
            if (a - num > 0.0m)
            {
                return num + 1L;
            }
            return num;
        }

        private long RoundUpToWholeEuro(decimal a)
        {
            return this.roundup(a);
        }

        private long RoundDownToWholeEuro(decimal a)
        {
            return (long)a;
        }

        /// <summary>
        /// The long division by 100 drops the cents again. For example, 1.234 gives roundup(123.4)
        /// = 124, and 124 / 100 = 1.
        /// </summary>
        private long RoundUpToWholeCent(decimal p)
        {
            return this.roundup(p * 100.0m) / 100L;
        }

        /// <summary>
        /// Same pattern using rounddown: 1.236 gives 124, and 124 / 100 = 1.
        /// </summary>
        private long RoundDownToWholeCent(decimal p)
        {
            return this.rounddown(p * 100.0m) / 100L;
        }

        /************* ZAHLEN **************/
        public decimal[] tab1 = {
            0.400m,0.400m,0.384m,0.368m,0.352m,0.336m,0.320m,0.304m,0.288m,0.272m,0.256m,0.240m,0.224m,0.208m,0.192m,0.176m,0.160m,0.152m,0.144m,0.136m,0.128m,0.120m,0.112m,0.104m,0.096m,0.088m,0.080m,0.072m,0.064m,0.056m,0.048m,0.040m,0.032m,0.024m,0.016m,0.008m,0.000m };

        /// <summary>
        /// Caps for fvb and fvbso indexed by j. Entries 0 and 1 are equal, and entry 36 is 0.
        /// </summary>
        public long[] tab2 = {
            3000L,3000L,2880L,2760L,2640L,2520L,2400L,2280L,2160L,2040L,1920L,1800L,1680L,1560L,1440L,1320L,1200L,1140L,1080L,1020L,960L,900L,840L,780L,720L,660L,600L,540L,480L,420L,360L,300L,240L,180L,120L,60L,0L };

        /// <summary>
        /// Caps for fvbz and fvbzso indexed by j. Each entry is 0.3 times the tab2 entry at the
        /// same index, for example 2880 and 864.
        /// </summary>
        public long[] tab3 = {
            900L,900L,864L,828L,792L,756L,720L,684L,648L,612L,576L,540L,504L,468L,432L,396L,360L,342L,324L,306L,288L,270L,252L,234L,216L,198L,180L,162L,144L,126L,108L,90L,72L,54L,36L,18L,0L };

        /// <summary>
        /// Rates for alte indexed by k. The values are identical to tab1.
        /// </summary>
        public decimal[] tab4 = {
            0.400m,0.400m,0.384m,0.368m,0.352m,0.336m,0.320m,0.304m,0.288m,0.272m,0.256m,0.240m,0.224m,0.208m,0.192m,0.176m,0.160m,0.152m,0.144m,0.136m,0.128m,0.120m,0.112m,0.104m,0.096m,0.088m,0.080m,0.072m,0.064m,0.056m,0.048m,0.040m,0.032m,0.024m,0.016m,0.008m,0.000m };

        /// <summary>
        /// Caps for alte indexed by k, falling to 0 at index 36.
        /// </summary>
        public long[] tab5 = {
            1900L,1900L,1824L,1748L,1672L,1596L,1520L,1444L,1368L,1292L,1216L,1140L,1064L,988L,912L,836L,760L,722L,684L,646L,608L,570L,532L,494L,456L,418L,380L,342L,304L,266L,228L,190L,152L,114L,76L,38L,0L };
    }
}
