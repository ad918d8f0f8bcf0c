/*
 * Computes annual, per-period, one-off and multi-year tax amounts and two 5.5% surcharge series
 * from wage, pension, allowance and contribution inputs, most given in cents. The only public
 * method copies its inputs into fields, resets working fields, runs lst2024 and casts the result
 * fields to int out parameters. Every private step reads and writes shared instance fields rather
 * than taking arguments, so the call order in lst2024 matters. mre4, mre4abz, mztabfb and mlstjahr
 * run again for each variant (regular pay, pay with one-off payments, multi-year pay), and each
 * variant recomputes the fields the next one reads. Tax per income comes from uptab24, with mst5_6
 * for classes 5 and 6, and the age-indexed tables tab1 to tab5 supply rates and caps.
 */
using System;
namespace RenverioPapNeu
{
	/// <summary>
	/// One object keeps all inputs, intermediate values and results of the latest calculation in
	/// its fields.
	/// </summary>
	public class Pap24April
	{
		/// <summary>
		/// Input fields, overwritten from the parameters on every call. Amounts among them are in
		/// cents, as the later divisions by 100 show.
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

		private long pva;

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
		/// Result fields in cents, copied to the out parameters after lst2024 has run.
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
		/// Working fields from here on. Most hold whole currency units as decimal, and many are
		/// rewritten on each repeated pass.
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

		/// <summary>
		/// Mode for mre4abz and mlstjahr: 0 is the normal pass, 2 subtracts entsch from zre4vp, and
		/// 1 applies the one-fifth spread to vmt and vkapa.
		/// </summary>
		private long kennvmt;

		private long kfb;

		private decimal kvsatzag;

		private decimal kvsatzan;

		/// <summary>
		/// Set to 1 or 2 by mztabfb. uptab24 divides the income by it and multiplies the tax by it,
		/// and msolz multiplies solzfrei by it.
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

		private long st;

		private long st1;

		private long st2;

		private long stovmt;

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

		/// <summary>
		/// Base for the contribution estimates. upevp and mvsp cap it in place, so mre4abz has to
		/// run again before it can be reused.
		/// </summary>
		private decimal zre4vp;

		private decimal ztabfb;

		private decimal zvbez;

		private decimal zvbezj;

		private decimal zve;

		private long zx;

		private long zzx;

        /// <summary>
        /// Each out value is a (long) field cast to int. In an unchecked context the cast keeps
        /// only the low 32 bits of a larger value.
        /// </summary>
        public void calc_lohnsteuer_2024(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _mbv, long _pkpv, long _pkv, long _pva, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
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
            this.pva = _pva;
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

            //Define and initialize all variables as used in lohnste24.
            this.alte = decimal.Zero;
            // These working fields are reset because mztabfb and mlstjahr add to or compare
            // against some of them.
            this.bmg = decimal.Zero;
            this.fvb = decimal.Zero;
            this.fvbso = decimal.Zero;
            this.gfb = 0L;
            this.hfvbz = decimal.Zero;
            this.hfvbzso = decimal.Zero;
            this.jlfreib = decimal.Zero;
            this.jlhinzu = decimal.Zero;
            this.solzj = decimal.Zero;
            this.solzmin = decimal.Zero;
            this.vhb = decimal.Zero;
            this.vsp = decimal.Zero;
            this.vspn = decimal.Zero;
            this.vsp1 = decimal.Zero;
            this.vsp2 = decimal.Zero;
            this.x = decimal.Zero;
            this.y = decimal.Zero;
            this.zre4 = decimal.Zero;
            this.zre4j = decimal.Zero;
            this.zre4vp = decimal.Zero;
            this.ztabfb = decimal.Zero;
            this.zvbez = decimal.Zero;
            this.zvbezj = decimal.Zero;
            this.zve = decimal.Zero;
            this.vsp3 = decimal.Zero;
            // mztabfb sets efa only for class 2, so without this reset a value from an earlier
            // class-2 call would stay in ztabfb.
            this.efa = 0L;
            this.anp = 0L;
            this.sap = 0L;

            // fvbz muss initialisiert werden, sonst Problem bei mehrfachen Sonderberechnungen (metallrente)
            this.fvbz = 0L;

            // lst2024 fills the result fields read below.
            lst2024();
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
		/// mpara must run first because every later step reads its constants. vbezbso and kennvmt
		/// are cleared so the regular pass ignores one-off pension and the fifth rule. mberech must
		/// run before msonst, because msonst forces lzz to 1 and so switches all later steps to
		/// annual mode.
		/// </summary>
		private void lst2024()
		{
			this.mpara();
			this.mre4jl();
			this.vbezbso = 0L;
			this.kennvmt = 0L;
			this.mre4();
			this.mre4abz();
			this.mberech();
			this.msonst();
			this.mvmt();
		}

		/// <summary>
		/// Sets rates and limits. When krv is 2 or more, bbgrv and rvsatzan are left unset, and
		/// upevp does not read them in that case.
		/// </summary>
		private void mpara()
		{
			if (this.krv < 2L)
			{
				if (this.krv == 0L)
				{
					this.bbgrv = 90600L;
				}
				else
				{
					this.bbgrv = 89400L;
				}
				this.rvsatzan = 0.0930M;
			}
			this.bbgkvpv = 62100L;
			// Employee health rate is half of kvz percent plus 0.07. For example, kvz 1.7 gives
			// 0.0085 + 0.07 = 0.0785.
			this.kvsatzan = this.kvz / 2M / 100M + 0.07M;
			this.kvsatzag = 0.0785M;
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
			// pvz 1 adds 0.006. Otherwise each unit of pva lowers the employee care rate by
			// 0.0025; for example, pvs 0 and pva 2 give 0.017 - 0.005 = 0.012.
			if (this.pvz == 1L)
			{
				this.pvsatzan += 0.006M;
			}
			else
			{
				this.pvsatzan -= (decimal)this.pva * 0.0025M;
			}
			// The three bounds are used only by mst5_6. gfb is the zero-tax limit in uptab24, and
			// solzfrei is the single-table surcharge threshold.
			this.w1stkl5 = 13279L;
			this.w2stkl5 = 33380L;
			this.w3stkl5 = 222260L;
			this.gfb = 11604L;
			this.solzfrei = 18130L;
		}

		/// <summary>
		/// Converts the period amounts in cents to annual currency units. For example, lzz 2 and
		/// re4 300000 give 300000 * 12 / 100 = 36000. Other lzz values leave the zeros set at
		/// entry.
		/// </summary>
		private void mre4jl()
		{
			switch (this.lzz)
			{
				case 1L:
					this.zre4j = (decimal)this.re4 / 100M;
					this.zvbezj = (decimal)this.vbez / 100M;
					this.jlfreib = (decimal)this.lzzfreib / 100M;
					this.jlhinzu = (decimal)this.lzzhinzu / 100M;
					break;
				case 2L:
					this.zre4j = (decimal)(this.re4 * 12L) / 100M;
					this.zvbezj = (decimal)(this.vbez * 12L) / 100M;
					this.jlfreib = (decimal)(this.lzzfreib * 12L) / 100M;
					this.jlhinzu = (decimal)(this.lzzhinzu * 12L) / 100M;
					break;
				case 3L:
					// lzz 3 scales by 360/7, and lzz 4 scales by 360.
					this.zre4j = (decimal)(this.re4 * 360L) / 7M / 100M;
					this.zvbezj = (decimal)(this.vbez * 360L) / 7M / 100M;
					this.jlfreib = (decimal)(this.lzzfreib * 360L) / 7M / 100M;
					this.jlhinzu = (decimal)(this.lzzhinzu * 360L) / 7M / 100M;
					break;
				case 4L:
					this.zre4j = (decimal)(this.re4 * 360L) / 100M;
					this.zvbezj = (decimal)(this.vbez * 360L) / 100M;
					this.jlfreib = (decimal)(this.lzzfreib * 360L) / 100M;
					this.jlhinzu = (decimal)(this.lzzhinzu * 360L) / 100M;
					break;
			}
			// When af is 0, f is forced to 1, so f changes the tax only when af is set.
			if (this.af == 0L)
			{
				this.f = 1M;
			}
		}

		/// <summary>
		/// Computes the pension allowance fvb and the supplement fvbz, and fvbso and fvbzso for the
		/// variant that includes one-off pension vbezbso. All results are zero when there is no
		/// pension.
		/// </summary>
		private void mre4()
		{
			if (this.zvbezj == 0M)
			{
				this.fvbz = 0L;
				this.fvb = decimal.Zero;
				this.fvbzso = 0L;
				this.fvbso = decimal.Zero;
			}
			else
			{
				// Maps vjahr to a table index from 1 to 36, so index 0 is never read. For example,
				// 2024 gives 20, which selects tab1 0.128, tab2 960 and tab3 288.
				if (this.vjahr < 2006L){
                    this.j = 1L;}
				else if (this.vjahr < 2040L){
                    this.j = this.vjahr - 2004L;}
				else{
                    this.j = 36L;}
				// In annual mode the caps are prorated to zmvb months, with integer division
				// first. For example, 960 / 12 * 6 = 480, and ceil(288 / 12 * 6) = 144.
				if (this.lzz == 1L)
				{
					this.vbezb = this.vbezm * this.zmvb + this.vbezs;
					this.hfvb = this.tab2[(int)this.j] / 12L * this.zmvb;
					this.fvbz = (long)Math.Ceiling((decimal)this.tab3[(int)this.j] / 12.0M * this.zmvb);
				}
				else
				{
					this.vbezb = this.vbezm * 12L + this.vbezs;
					this.hfvb = this.tab2[(int)this.j];
					this.fvbz = this.tab3[(int)this.j];
				}
				// vbezb is in cents, so vbezb * rate * 100 / 10000 gives currency units, cut to
				// whole cents. For example, 1200000 * 0.128 gives 1536, which is then capped at
				// hfvb.
				this.fvb = Math.Ceiling(Math.Floor((decimal)this.vbezb * this.tab1[(int)this.j] * 100M)) / 10000M;
				if (this.fvb > (decimal)this.hfvb)
				{
					this.fvb = (decimal)this.hfvb;
				}
				if (this.fvb > this.zvbezj)
				{
					this.fvb = this.zvbezj;
				}
				// The variant with one-off pension adds its share and is capped at the full-year
				// tab2 value, not the prorated one.
				this.fvbso = this.fvb + Math.Ceiling(Math.Floor((decimal)this.vbezbso * this.tab1[(int)this.j] * 100M)) / 10000M;
				if (this.fvbso > (decimal)this.tab2[(int)this.j])
				{
					this.fvbso = (decimal)this.tab2[(int)this.j];
				}
				// Integer division drops the cents of the pension before fvbso is subtracted.
				this.hfvbzso = (decimal)((this.vbezb + this.vbezbso) / 100L) - this.fvbso;
				// The supplement grows by the one-off pension in units. It is then capped at the
				// pension left over and at the full-year tab3 value.
				this.fvbzso = (long)Math.Ceiling((decimal)(this.fvbz + this.vbezbso / 100L));
				if ((decimal)this.fvbzso > this.hfvbzso)
				{
					this.fvbzso = (long)Math.Ceiling(this.hfvbzso);
				}
				if (this.fvbzso > this.tab3[(int)this.j])
				{
					this.fvbzso = this.tab3[(int)this.j];
				}
				// Keeps the supplement from exceeding the pension left after fvb.
				this.hfvbz = (decimal)(this.vbezb / 100L) - this.fvb;
				if ((decimal)this.fvbz > this.hfvbz)
				{
					this.fvbz = (long)Math.Ceiling(this.hfvbz);
				}
			}
			// Runs for every call, including calls without pension.
			this.mre4alte();
		}

		/// <summary>
		/// Computes the age relief alte as a tab4 share of the non-pension wage, capped by tab5.
		/// For example, ajahr 2010 gives k 6, so 10000 * 0.320 = 3200, which is capped to 1520.
		/// </summary>
		private void mre4alte()
		{
			if (this.alter1 == 0L)
			{
				this.alte = 0M;
				return;
			}
			if (this.ajahr < 2006L){
                this.k = 1L;}
			else if (this.ajahr < 2040L){
                this.k = this.ajahr - 2004L;}
			else{
                this.k = 36L;}
			this.bmg = this.zre4j - this.zvbezj;
			this.alte = Math.Ceiling(this.bmg * this.tab4[(int)this.k]);
			this.hbalte = this.tab5[(int)this.k];
			if (this.alte > (decimal)this.hbalte)
			{
				this.alte = (decimal)this.hbalte;
			}
		}

		/// <summary>
		/// Derives the taxable annual wage zre4 (not below 0), resets the contribution base zre4vp,
		/// and derives the net pension zvbez used by mztabfb.
		/// </summary>
		private void mre4abz()
		{
			this.zre4 = this.zre4j - this.fvb - this.alte - this.jlfreib + this.jlhinzu;
			if (this.zre4 < decimal.Zero)
			{
				this.zre4 = decimal.Zero;
			}
			this.zre4vp = this.zre4j;
			if (this.kennvmt == 2L)
			{
				this.zre4vp -= (decimal)(this.entsch / 100L);
			}
			this.zvbez = this.zvbezj - this.fvb;
			if (this.zvbez < decimal.Zero)
			{
				this.zvbez = decimal.Zero;
			}
		}

		/// <summary>
		/// Regular pass: computes the annual tax, converts it to the period, and computes a second
		/// tax with the child allowance to get the surcharge base jbmg.
		/// </summary>
		private void mberech()
		{
			this.mztabfb();
			// vfrb and wvfrb are reported in cents, so the unit values are multiplied by 100.
			// wvfrb is the part of zve above gfb, and never less than 0.
			this.vfrb = (long)(((decimal)this.anp + this.fvb + (decimal)this.fvbz) * 100M);
			this.mlstjahr();
			this.wvfrb = (long)((this.zve - (decimal)this.gfb) * 100M);
			if (this.wvfrb < 0L)
			{
				this.wvfrb = 0L;
			}
			// Truncates to whole units after applying f.
			this.lstjahr = (long)((decimal)this.st * this.f);
			this.uplstlzz();
			this.upvkvlzz();
			// The child allowance changes only the surcharge base, not lstjahr. mre4abz runs first
			// because the earlier mlstjahr capped zre4vp in place.
			if (this.zkf > decimal.Zero)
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
		/// Builds ztabfb, the fixed deductions taken off zre4: efa, the lump sum anp, sap and the
		/// pension supplement fvbz.
		/// </summary>
		private void mztabfb()
		{
			this.anp = 0L;
			// Shrinks the supplement to the whole net pension when the pension is smaller.
			if (this.zvbez >= decimal.Zero && this.zvbez < (decimal)this.fvbz)
			{
				this.fvbz = (long)Math.Floor(this.zvbez);
			}
			// Classes below 6 get a pension lump sum of the remaining pension, at most 102. Class
			// 6 instead loses both supplements.
			if (this.stkl < 6L)
			{
				if (this.zvbez > decimal.Zero)
				{
					if (this.zvbez - (decimal)this.fvbz < 102M)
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
			// zre4 minus zvbez is the non-pension wage. Its lump sum is that amount, at most 1230;
			// for example, zre4 20000 with no pension adds 1230.
			if (this.stkl < 6L && this.zre4 > this.zvbez)
			{
				if (this.zre4 - this.zvbez < 1230M)
				{
					this.anp = (long)Math.Ceiling((decimal)this.anp + this.zre4 - this.zvbez);
				}
				else
				{
					this.anp += 1230L;
				}
			}
			// Only class 3 uses kztab 2. Class 6 and other values keep sap at the zero set at
			// entry.
			this.kztab = 1L;
			switch (this.stkl)
			{
				case 1L: // Steuerklasse I
					this.sap = 36L; 
					// zkf is scaled by 10 so that halves count. For example, zkf 0.5 gives 5 *
					// 9312 / 10 = 4656, and 1.5 gives 13968. Class 4 uses half the rate.
					this.kfb = (long)(new decimal((long)10) * zkf) * 9312L / 10L;
					break;
				case 2L: // Steuerklasse II
					this.efa = (long)4260;
					this.sap = 36L;
					this.kfb = (long)(new decimal((long)10) * zkf) * 9312L / 10L;
					break;
				case 3L: // Steuerklasse III
					this.kztab = 2L;
					this.sap = 36L;
					this.kfb = (long)(new decimal((long)10) * zkf) * 9312L / 10L;
					break;
				case 4L: // Steuerklasse IV
					this.sap = 36L;
					this.kfb = (long)(new decimal((long)10) * zkf) * 4656L / 10L;
					break;
				case 5L: // Steuerklasse V
					this.sap = 36L;
					this.kfb = 0L;
					break;
				default:
					this.kfb = 0L;
					break;
			}
			this.ztabfb = this.efa + this.anp + this.sap + this.fvbz;
		}

		/// <summary>
		/// Computes zve from zre4 and the deductions, then st. With kennvmt 1, vmt and vkapa are
		/// taxed by the fifth rule: for example, 1000 without them and 1300 with one fifth give
		/// 1000 + 300 * 5 = 2500.
		/// </summary>
		private void mlstjahr()
		{
			this.upevp();
			if (this.kennvmt != 1L)
			{
				this.zve = this.zre4 - this.ztabfb - this.vsp;
				this.upmlst();
				return;
			}
			this.zve = this.zre4 - this.ztabfb - this.vsp - (decimal)(this.vmt / 100L) - (decimal)(this.vkapa / 100L);
			// When income without vmt and vkapa is negative, the tax is taken on one fifth of the
			// whole sum and multiplied by 5.
			if (this.zve < decimal.Zero)
			{
				this.zve = (this.zve + (decimal)(this.vmt / 100L) + (decimal)(this.vkapa / 100L)) / 5M;
				this.upmlst();
				this.st *= 5L;
				return;
			}
			this.upmlst();
			this.stovmt = this.st;
			// Integer division turns the cents into units and takes one fifth in a single step.
			this.zve += (decimal)((this.vmt + this.vkapa) / 500L);
			this.upmlst();
			this.st = (this.st - this.stovmt) * 5L + this.stovmt;
		}

		/// <summary>
		/// Converts the annual contribution figure from upvkv to the period share.
		/// </summary>
		private void upvkvlzz()
		{
			this.upvkv();
			this.jw = this.vkv;
			this.upanteil();
			this.vkvlzz = this.anteil1;
		}

		/// <summary>
		/// Only a pkv above 0 gives a value: the larger of vsp2 and vsp3 from the latest upevp, in
		/// cents.
		/// </summary>
		private void upvkv()
		{
			if (this.pkv > 0L)
			{
				if (this.vsp2 > this.vsp3)
				{
					this.vkv = (long)(this.vsp2 * 100M);
					return;
				}
				this.vkv = (long)(this.vsp3 * 100M);
				return;
			}
			else
			{
				this.vkv = 0L;
			}
		}

		/// <summary>
		/// lstjahr is in units, and jw must be in cents for upanteil.
		/// </summary>
		private void uplstlzz()
		{
			this.jw = this.lstjahr * 100L;
			this.upanteil();
			this.lstlzz = this.anteil1;
		}

		/// <summary>
		/// Incomes below 1 count as 0. Classes 1 to 4 use the plain tariff, and 5 and 6 use mst5_6.
		/// </summary>
		private void upmlst()
		{
			if (this.zve < 1M)
			{
				this.zve = decimal.Zero;
				this.x = decimal.Zero;
			}
			else
			{
				this.x = Math.Floor(this.zve / this.kztab);
			}
			if (this.stkl < 5L)
			{
				this.uptab24();
				return;
			}
			this.mst5_6();
		}

		/// <summary>
		/// Computes the deduction vsp as the larger of two estimates. For example, zre4vp 40000
		/// with krv 0 gives vsp1 3720 and vsp2 1900, so vspn is 5620; mvsp with rates 0.0785 and
		/// 0.017 gives ceil(3820 + 3720) = 7540, which wins.
		/// </summary>
		private void upevp()
		{
			if (this.krv > 1L)
			{
				this.vsp1 = decimal.Zero;
			}
			else
			{
				if (this.zre4vp > (decimal)this.bbgrv)
				{
					this.zre4vp = (decimal)this.bbgrv;
				}
				this.vsp1 = this.zre4vp * this.rvsatzan;
			}
			// vsp2 uses zre4vp after the bbgrv cap but before mvsp applies the bbgkvpv cap.
			this.vsp2 = 0.12M * this.zre4vp;
			if (this.stkl == 3L)
			{
				this.vhb = 3000L;
			}
			else
			{
				this.vhb = 1900L;
			}
			if (this.vsp2 > this.vhb)
			{
				this.vsp2 = this.vhb;
			}
			this.vspn = Math.Ceiling(this.vsp1 + this.vsp2);
			this.mvsp();
			if (this.vspn > this.vsp)
			{
				this.vsp = this.vspn;
			}
		}

		/// <summary>
		/// Sets vsp3, health and care contributions, and vsp. pkpv is monthly cents, so it is
		/// multiplied by 12 and divided by 100 with the cents truncated. pkv 2 subtracts the
		/// employer shares.
		/// </summary>
		private void mvsp()
		{
			if (this.zre4vp > (decimal)this.bbgkvpv)
			{
				this.zre4vp = (decimal)this.bbgkvpv;
			}
			if (this.pkv > 0L)
			{
				if (this.stkl == 6L)
				{
					this.vsp3 = decimal.Zero;
				}
				else
				{
					this.vsp3 = (decimal)(this.pkpv * 12L / 100L);
					if (this.pkv == 2L)
					{
						this.vsp3 -= this.zre4vp * (this.kvsatzag + this.pvsatzag);
					}
				}
			}
			else
			{
				this.vsp3 = this.zre4vp * (this.kvsatzan + this.pvsatzan);
			}
			this.vsp = Math.Ceiling(this.vsp3 + this.vsp1);
		}

		/// <summary>
		/// Tax for classes 5 and 6. Above w2stkl5 it takes up5_6 at w2stkl5, then 42% up to w3stkl5
		/// and 45% beyond. Otherwise it takes the smaller of up5_6 at the income and up5_6 at
		/// w1stkl5 plus 42% of the excess.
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
					// The rate products are double, and the cast cuts them to whole units.
					this.st = (long)(this.st + (this.w3stkl5 - this.w2stkl5) * 0.42);
					this.st = (long)Math.Floor(this.st + (this.zzx - this.w3stkl5) * 0.45);
					return;
				}
				this.st = (long)Math.Floor(this.st + (this.zzx - this.w2stkl5) * 0.42);
				return;
			}
			else
			{
				this.zx = this.zzx;
				this.up5_6();
				if (this.zzx > (long)this.w1stkl5)
				{
					this.vergl = (long)this.st;
					this.zx = (long)this.w1stkl5;
					this.up5_6();
					this.hoch = (long)Math.Floor(this.st + (this.zzx - (long)this.w1stkl5) * 0.42);
					if (this.hoch < this.vergl)
					{
						this.st = this.hoch;
						return;
					}
					this.st = this.vergl;
				}
				return;
			}
		}

		/// <summary>
		/// Takes twice the gap between the tariff at 1.25 and at 0.75 times zx, with 14% of zx as
		/// the floor. For example, zx 10000 gives 132 and 0, so diff is 264, mist is 1400, and st
		/// is 1400.
		/// </summary>
		private void up5_6()
		{
			this.x = (decimal)this.zx * 1.25M;
			this.uptab24();
			this.st1 = this.st;
			this.x = (decimal)this.zx * 0.75M;
			this.uptab24();
			this.st2 = this.st;
			this.diff = (this.st1 - this.st2) * 2L;
			this.mist = (long)Math.Floor(this.zx * 0.14);
			if (this.mist > this.diff)
			{
				this.st = this.mist;
				return;
			}
			this.st = (long)this.diff;
		}

		/// <summary>
		/// Surcharge for the regular pass. solzfrei is doubled in place for kztab 2, and msolzsts
		/// and mvmt later read the doubled value.
		/// </summary>
		private void msolz()
		{
			this.solzfrei *= this.kztab;
			if (this.jbmg > this.solzfrei)
			{
				// Takes 5.5% cut to cents, or 11.9% of the excess if that is smaller. For example,
				// jbmg 20000 gives min(1100, 0.119 * 1870 = 222.53), so jw is 22253.
				this.solzj = (decimal)Math.Floor(this.jbmg * 5.5M) / 100M;
				this.solzmin = (decimal)(this.jbmg - this.solzfrei) * 119M / 1000M;
				if (this.solzmin < this.solzj)
				{
					this.solzj = this.solzmin;
				}
				this.jw = (long)(this.solzj * 100M);
				this.upanteil();
				this.solzlzz = this.anteil1;
			}
			else
			{
				this.solzlzz = 0L;
			}
			// bk is the period share of jbmg in cents, and it is set only when r is above 0.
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
		/// Converts annual cents in jw to period cents in anteil1. For example, 22253 with lzz 2
		/// gives 2225300 / 12 = 185441, then 1854.41, which is floored to 1854.
		/// </summary>
		private void upanteil()
		{
			switch (this.lzz)
			{
				case 1L:
					this.anteil1 = this.jw;
					return;
				case 2L:
					this.anteil1 = (long)Math.Floor(Math.Round((decimal)(this.jw * 100L / 12L)) / 100M);
					return;
				case 3L:
					this.anteil1 = (long)Math.Floor(Math.Round((decimal)(this.jw * 7L * 100L / 360L)) / 100M);
					return;
				case 4L:
					this.anteil1 = (long)Math.Floor(Math.Round((decimal)(this.jw * 100L / 360L)) / 100M);
					return;
				default:
					return;
			}
		}

		/// <summary>
		/// One-off payments, always in annual mode. The tax without them (lstoso) is compared with
		/// the tax including sonstb and vbs, and the difference times f is sts.
		/// </summary>
		private void msonst()
		{
			this.lzz = 1L;
			// A zmvb of 0 is read as 12 months, so the prorating in mre4 uses the full year.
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
			this.mosonst();
			this.upvkv();
			this.vkvsonst = this.vkv;
			this.zre4j = (decimal)((this.jre4 + this.sonstb) / 100L);
			this.zvbezj = (decimal)((this.jvbez + this.vbs) / 100L);
			this.vbezbso = this.sterbe;
			this.mre4sonst();
			this.mlstjahr();
			this.wvfrbm = (long)((this.zve - (decimal)this.gfb) * 100M);
			if (this.wvfrbm < 0L)
			{
				this.wvfrbm = 0L;
			}
			this.upvkv();
			this.vkvsonst = this.vkv - this.vkvsonst;
			this.lstso = this.st * 100L;
			this.sts = (long)((decimal)(this.lstso - this.lstoso) * this.f);
			this.stsmin();
		}

		/// <summary>
		/// A negative sts is cleared. If mbv is set, the negative amount first lowers the period
		/// tax, the surcharge and bk, each kept at 0 or above.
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
					// Math.Floor on decimal rounds toward minus infinity and the long division
					// truncates toward zero. For example, -1001 gives -5506 / 100 = -55.
					this.solzlzz += (long)Math.Floor(this.sts * 5.5M) / 100L;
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
		/// Decides whether sts carries the surcharge. The tariff is run again on zve minus the
		/// child allowance, and only when that tax times f exceeds solzfrei is 5.5% of sts taken.
		/// </summary>
		private void msolzsts()
		{
			if (this.zkf > decimal.Zero)
			{
				this.solzszve = this.zve - (decimal)this.kfb;
			}
			else
			{
				this.solzszve = this.zve;
			}
			if (this.solzszve < 1M)
			{
				this.solzszve = decimal.Zero;
				this.x = decimal.Zero;
			}
			else
			{
				this.x = (long)Math.Floor(this.solzszve / this.kztab);
			}
			if (this.stkl < 5L)
			{
				this.uptab24();
			}
			else
			{
				this.mst5_6();
			}
			this.solzsbmg = (long)((decimal)this.st * this.f);
			if (this.solzsbmg > this.solzfrei)
			{
				this.solzs = (long)Math.Floor(this.sts * 5.5M) / 100L;
				return;
			}
			this.solzs = 0L;
		}

		/// <summary>
		/// Multi-year income vmt and vkapa. lst1 is the tax without it. lst3 is the full tax with
		/// it (kennvmt 2), and lst2 uses the fifth rule (kennvmt 1). stv is the smaller gain, not
		/// below 0, times f.
		/// </summary>
		private void mvmt()
		{
			if (this.vkapa < 0L)
			{
				this.vkapa = 0L;
			}
			if (this.vmt + this.vkapa > 0L)
			{
				// lstso is 0 when msonst skipped its run, so the run without one-off pay is done
				// here instead.
				if (this.lstso == 0L)
				{
					this.mosonst();
					this.lst1 = this.lstoso;
				}
				else
				{
					this.lst1 = this.lstso;
				}
				// vkapa counts both as one-off pension and as pension income.
				this.vbezbso = this.sterbe + this.vkapa;
				this.zre4j = (decimal)((this.jre4 + this.sonstb + this.vmt + this.vkapa) / 100L);
				this.zvbezj = (decimal)((this.jvbez + this.vbs + this.vkapa) / 100L);
				this.kennvmt = 2L;
				this.mre4sonst();
				this.mlstjahr();
				this.lst3 = this.st * 100L;
				this.mre4abz();
				this.zre4vp = this.zre4vp - (decimal)(this.jre4ent / 100L) - (decimal)(this.sonstent / 100L);
				this.kennvmt = 1L;
				this.mlstjahr();
				this.lst2 = this.st * 100L;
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
					this.stv = (long)Math.Floor(this.stv * this.f);
				}
				// The surcharge test adds the stv units to the regular base jbmg.
				this.solzvbmg = this.stv / 100L + (long)this.jbmg;
				if (this.solzvbmg > this.solzfrei)
				{
					this.solzv = (long)Math.Floor(this.stv * 5.5M) / 100L;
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
			}
		}

		/// <summary>
		/// Runs the annual pass from the yearly inputs, with cents truncated by the integer
		/// division. It leaves the tax in lstoso and the allowance and zve figures in vfrbs1 and
		/// wvfrbo, all in cents.
		/// </summary>
		private void mosonst()
		{
			this.zre4j = (decimal)((long)this.jre4 / 100L);
			this.zvbezj = (decimal)((long)this.jvbez / 100L);
			this.jlfreib = (decimal)((long)this.jfreib / 100L);
			this.jlhinzu = (decimal)((long)this.jhinzu / 100L);
			this.mre4();
			this.mre4abz();
			this.zre4vp -= (decimal)(this.jre4ent / 100L);
			this.mztabfb();
			this.vfrbs1 = (long)(((decimal)this.anp + this.fvb + (decimal)this.fvbz) * 100M);
			this.mlstjahr();
			this.wvfrbo = (long)((this.zve - (decimal)this.gfb) * 100M);
			if (this.wvfrbo < 0L)
			{
				this.wvfrbo = 0L;
			}
			this.lstoso = this.st * 100L;
		}

		/// <summary>
		/// Prepares the pass with one-off pay. fvb and fvbz are swapped for the variants that
		/// include vbezbso before mre4abz and mztabfb use them. vfrbs2 keeps only the allowances
		/// beyond vfrbs1.
		/// </summary>
		private void mre4sonst()
		{
			this.mre4();
			this.fvb = this.fvbso;
			this.mre4abz();
			this.zre4vp = (this.zre4vp + (decimal)(this.mbv / 100L) - (decimal)(this.jre4ent / 100L)) - (decimal)(this.sonstent / 100L);
			this.fvbz = this.fvbzso;
			this.mztabfb();
			this.vfrbs2 = (long)(((decimal)this.anp + this.fvb + (decimal)this.fvbz) * 100M - (decimal)this.vfrbs1);
		}

		/// <summary>
		/// Tariff on x. It is 0 up to gfb, then two quadratic zones, then 42% and 45% linear zones.
		/// For example, x 40000 gives y 2.2995, rw 416.646 + 2397, and 6469.979 + 1025.38, so st is
		/// 7495. The result is multiplied by kztab.
		/// </summary>
		private void uptab24()
		{
            if (this.x < this.gfb + 1L)
            {
                this.st = 0L;
            }
            else if (this.x < 17006M)
			{
				this.y = (this.x - (decimal)this.gfb) / 10000M;
				this.rw = this.y * 922.98M;
				this.rw = Math.Floor(this.rw * 1000M) / 1000M;
				this.rw += 1400M;
				this.st = (long)Math.Floor(this.rw * this.y);
			}
			else if (this.x < 66761M)
			{
				this.y = (this.x - 17005M) / 10000M;
				this.rw = this.y * 181.19M;
				this.rw = Math.Floor(this.rw * 1000M) / 1000M;
				this.rw += 2397M;
				this.rw *= this.y;
				this.st = (long)Math.Floor(this.rw + 1025.38M);
			}
			else if (this.x < 277826M)
			{
				this.st = (long)Math.Floor(this.x * 0.42M - 10602.13M);
			}
			else
			{
				this.st = (long)Math.Floor(this.x * 0.45M - 18936.88M);
			}
			this.st = this.st * this.kztab;
        }

		/// <summary>
		/// Allowance rates used by mre4 with index j. Entries 0 and 1 are equal, and index 36 is 0.
		/// </summary>
		public decimal[] tab1 = new decimal[]
		{
			0.400M,
			0.400M,
			0.384M,
			0.368M,
			0.352M,
			0.336M,
			0.320M,
			0.304M,
			0.288M,
			0.272M,
			0.256M,
			0.240M,
			0.224M,
			0.208M,
			0.192M,
			0.176M,
			0.160M,
			0.152M,
			0.144M,
			0.136M,
			0.128M,
			0.120M,
			0.112M,
			0.104M,
			0.096M,
			0.088M,
			0.080M,
			0.072M,
			0.064M,
			0.056M,
			0.048M,
			0.040M,
			0.032M,
			0.024M,
			0.016M,
			0.008M,
			0.000M
		};

		/// <summary>
		/// Annual caps for fvb and fvbso, indexed like tab1.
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
		/// Annual supplement amounts for fvbz and the cap for fvbzso, indexed like tab1.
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
		/// Relief rates used by mre4alte with index k derived from ajahr.
		/// </summary>
		public decimal[] tab4 = new decimal[]
		{
			0.400M,
			0.400M,
			0.384M,
			0.368M,
			0.352M,
			0.336M,
			0.320M,
			0.304M,
			0.288M,
			0.272M,
			0.256M,
			0.240M,
			0.224M,
			0.208M,
			0.192M,
			0.176M,
			0.160M,
			0.152M,
			0.144M,
			0.136M,
			0.128M,
			0.120M,
			0.112M,
			0.104M,
			0.096M,
			0.088M,
			0.080M,
			0.072M,
			0.064M,
			0.056M,
			0.048M,
			0.040M,
			0.032M,
			0.024M,
			0.016M,
			0.008M,
			0.000M
		};

		/// <summary>
		/// Annual caps for alte, indexed like tab4.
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
	}
}
