/*
 * Computes annual and per-period tax amounts in cents from period earnings, pension amounts,
 * allowances and insurance data, following the 2018 wage-tax scheme. calc_lohnsteuer_2018 copies
 * its inputs into fields, resets intermediates and runs lst2018, which calls the steps in a fixed
 * order: rate constants, annualising, pension and age allowances, the regular period tax, the tax
 * on an extra payment (sonstb), and the fifth rule for vmt and vkapa. Every step reads and writes
 * shared instance fields rather than passing values, so the call order matters and later steps
 * reuse results left by earlier ones.
 */
using System;

namespace RenverioPapNeu
{
	/// <summary>Berechnung Lohnsteuer ab Jahr 2018 nach dem Programmablaufplan (PAP) des BMF
	/// </summary>
	public class Pap18
	{

		/// <summary>
		/// Input copies; amounts such as re4, vbez and sonstb are in cents and are divided by 100
		/// to get euros, and lzz selects the period (1 yearly, 2 monthly, 3 weekly, 4 daily).
		/// </summary>
		private long af, ajahr, alter1, entsch, jfreib, jhinzu, jre4, jre4ent, jvbez, krv,
		   lzz, lzzfreib, lzzhinzu, pkpv, pkv, pvs, pvz, r, re4, sonstb, sonstent, sterbe, stkl, vbez,
		   vbezm, vbezs, vbs, vjahr, vkapa, vmt, zmvb;
		/// <summary>
		/// kvz is a percentage added to the 7% health rate, f multiplies the annual tax, and zkf is
		/// truncated to tenths when it scales kfb.
		/// </summary>
		private decimal f, kvz, zkf;

		/// <summary>Ausgabefeld in calc18()</summary>
		private long bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv,
		   vkvlzz, vkvsonst, vfrb, vfrbs1, vfrbs2, wvfrb, wvfrbo, wvfrbm;

		/// <summary>Ab 2018: Neuer Rechenkern</summary>
		public void calc_lohnsteuer_2018(  // Calculation of the payroll tax ab 2018
			long _af, long _ajahr, long _alter1,
			 long _entsch, decimal _f, long _jfreib, long _jhinzu,
			 long _jre4, long _jre4ent, long _jvbez,
			 long _krv,                 // 2 = keine Beiträge zur RV, 1 = BBG 69.600 Euro, 0 = BBG 78.000 Euro
			 decimal _kvz,
			 long _lzz, long _lzzfreib, long _lzzhinzu, long _pkpv, long _pkv, long _pvs,
			 long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe,
			 long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa,
			 long _vmt, decimal _zkf, long _zmvb,
			 out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs,
			 out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb,
			 out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
		{
			// After the call these fields no longer all match the arguments: mre4jl may set f to
			// 1, msonst sets lzz to 1 and may set zmvb to 12, and mvmt may set vkapa to 0.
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
			// Initialisierung Felder
			alte = bmg = fvb = fvbso = 0M;
			gfb = 0L;
			efa = 0L; anp = 0L; sap = 0L; fvbz = 0L;
			hfvbz = hfvbzso = 0M;
			jlfreib = jlhinzu = 0M;
			solzj = solzmin = vhb = vsp = vspn = vsp1 = vsp2 = x = y = 0M;
			zre4 = zre4j = zre4vp = ztabfb = zvbez = zvbezj = zve = 0M;
			vsp3 = 0M;
			lst2018();
			// Results are cents narrowed to int; in the default unchecked context, values above
			// int.MaxValue wrap.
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

		private void lst2018()
		{
			mpara();
			mre4jl();
			// vbezbso must be 0 and kennvmt must not be 2 during the regular run, so mre4 leaves
			// the extra pension share out and mre4abz leaves entsch in.
			vbezbso = 0L; kennvmt = 0L;
			mre4();
			mre4abz();
			mberech();
			// msonst must run before mvmt because mvmt reads lstso and relies on lzz having been
			// set to 1.
			msonst();
			mvmt();
		}  // lst2018 end

		private void mpara()
		{
			// Rentenversicherung
			if (krv < 2)    // Arbeitnehmer und Arbeitgeber zahlen Beiträge zur Rentenversicherung
			{
				if (krv == 0)
				{
					bbgrv = 78000L;
				}
				else
				{
					bbgrv = 69600L;
				}
				rvsatzan = 9.3M / 100M;
				tbsvorv = 72M / 100M;
			}
			// Gesetzliche Krankenversicherung
			bbgkvpv = 53100L;
			// For example, kvz 1.0 gives 0.01 + 0.07 = 0.08.
			kvsatzan = kvz / 100M + (7M / 100M);
			kvsatzag = 7M / 100M;
			// Pflegeversicherung
			if (pvs == 1) // Besonderheiten des Landes Sachsen:
							  // - Arbeitgeber: Arbeitgeberanteil 0,775%
			{
				pvsatzan = 1.775M / 100M;
				pvsatzag = 0.775M / 100M;
			}
			else
			{
				pvsatzan = 1.275M / 100M;
				pvsatzag = 1.275M / 100M;
			}

			// Zuschlag für Kinderlose
			if (pvz == 1) pvsatzan += 0.25M / 100M;

			// Lohnsteuer
			w1stkl5 = 10440;
			w2stkl5 = 27475;
			w3stkl5 = 208426;
			gfb = 9000L;
			solzfrei = 972L;
		}  // mpara() end

		/// <summary>
		/// Turns period cents into annual euros; for example, a weekly re4 of 70000 gives 70000 *
		/// 360 / 7 / 100 = 36000. Any other lzz leaves the values at the zero they were reset to.
		/// </summary>
		private void mre4jl()
		{
			if (lzz == 1)   // jährlich
			{
				zre4j = ((decimal)re4) / 100M;
				zvbezj = ((decimal)vbez) / 100M;
				jlfreib = ((decimal)lzzfreib) / 100M;
				jlhinzu = ((decimal)lzzhinzu) / 100M;
			}
			else if (lzz == 2)  // monatlich
			{
				zre4j = (decimal)(re4 * 12) / 100M;
				zvbezj = (decimal)(vbez * 12) / 100M;
				jlfreib = (decimal)(lzzfreib * 12) / 100M;
				jlhinzu = (decimal)(lzzhinzu * 12) / 100M;
			}
			else if (lzz == 3)  // wöchentlich
			{
				zre4j = (decimal)(re4 * 360) / 7M / 100M;
				zvbezj = (decimal)(vbez * 360) / 7M / 100M;
				jlfreib = (decimal)(lzzfreib * 360) / 7M / 100M;
				jlhinzu = (decimal)(lzzhinzu * 360) / 7M / 100M;
			}
			else if (lzz == 4)  // täglich
			{
				zre4j = (decimal)(re4 * 360) / 100M;
				zvbezj = (decimal)(vbez * 360) / 100M;
				jlfreib = (decimal)(lzzfreib * 360) / 100M;
				jlhinzu = (decimal)(lzzhinzu * 360) / 100M;
			}
			// With af 0 the factor f becomes 1, so multiplying by f leaves the tax unchanged.
			if (af == 0) f = 1M;
		}  // mre4jl end

		/// <summary>
		/// Derives the pension allowance fvb and the supplement fvbz, plus the variants fvbso and
		/// fvbzso that also count vbezbso.
		/// </summary>
		private void mre4()
		{
			if (zvbezj == 0M)
			{
				fvbz = 0L; fvb = 0M;
				fvbzso = 0L; fvbso = 0M;
			}
			else
			{
				// The year index j is 1 before 2006, vjahr - 2004 up to 2039 (2006 gives 2, 2039
				// gives 35) and 36 after that, where every table holds 0.
				if (vjahr < 2006) j = 1;
				else if (vjahr < 2040) j = vjahr - 2004;
				else j = 36;
				// Yearly payroll prorates the caps by zmvb months; for example, j 1 and zmvb 6
				// give hfvb = 3000 / 12 * 6 = 1500 and fvbz = 900 / 12 * 6 = 450.
				if (lzz == 1)
				{
					vbezb = vbezm * zmvb + vbezs;
					hfvb = tab2[(int)j] / 12L * zmvb;
					fvbz = (long)Math.Ceiling((decimal)(tab3[(int)j] / 12L * zmvb));
				}
				else
				{
					vbezb = vbezm * 12 + vbezs;
					hfvb = tab2[(int)j];
					fvbz = (long)tab3[(int)j];
				}
				// vbezb is in cents, and the result is in euros with up to two decimals. For
				// example, 100000 cents at 0.400 gives 4000000/10000 = 400.
				fvb = Math.Ceiling(Math.Floor(vbezb * tab1[(int)j] * 100.0M)) / 10000.0M;
				// The allowance never exceeds its cap or the annual pension amount zvbezj.
				if (fvb > hfvb) fvb = hfvb;
				if (fvb > zvbezj) fvb = zvbezj;

				// fvbso adds the vbezbso share and is capped at the full tab2 value, not at the
				// prorated hfvb.
				fvbso = fvb + Math.Ceiling(Math.Floor(vbezbso * tab1[(int)j] * 100.0M)) / 10000.0M;
				if (fvbso > tab2[(int)j]) fvbso = tab2[(int)j];
				hfvbzso = (vbezb + vbezbso) / 100 - fvbso;

				fvbzso = (long)Math.Ceiling(((decimal)fvbz + (decimal)(vbezbso / 100)));
				if (fvbzso > hfvbzso) fvbzso = (long)Math.Ceiling(hfvbzso);
				if (fvbzso > tab3[(int)j]) fvbzso = tab3[(int)j];

				// The supplement is limited to what is left after fvb; for example, vbezb 100000
				// cents with fvb 400 leaves 600, so an fvbz of 900 becomes 600.
				hfvbz = vbezb / 100 - fvb;
				if (fvbz > hfvbz) fvbz = (long)Math.Ceiling(hfvbz);
			}
			// Each call of mre4 also recomputes the age allowance.
			mre4alte();
		}  // mre4() end

		/// <summary>
		/// With alter1 0 there is no age allowance.
		/// </summary>
		private void mre4alte()
		{
			if (alter1 == 0)
			{
				alte = 0M;

				return;
			}
			// k uses the same year-to-index scheme as j, based on ajahr.
			if (ajahr < 2006) k = 1;
			else if (ajahr < 2040) k = ajahr - 2004;
			else k = 36;
			// For example, k 1 and bmg 10000 give 10000 * 0.4 = 4000, capped at tab5[1] = 1900.
			bmg = zre4j - zvbezj;
			alte = (decimal)Math.Ceiling((decimal)(bmg * tab4[(int)k]));
			hbalte = tab5[(int)k];
			if (alte > hbalte) alte = hbalte;
		}  // mre4alte() end

		/// <summary>
		/// Subtracts the allowances and adds jlhinzu; a negative result becomes 0.
		/// </summary>
		private void mre4abz()
		{
			zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
			if (zre4 < 0M) zre4 = 0M;
			// zre4vp is the base for the insurance estimates in upevp and mvsp, which cap it in
			// place.
			zre4vp = zre4j;
			if (kennvmt == 2)
				zre4vp = zre4vp - (decimal)(entsch / 100);
			zvbez = zvbezj - fvb;
			if (zvbez < 0M) zvbez = 0M;
		}  // mre4abz() end

		/// <summary>
		/// Computes the regular annual tax, converts it to the period, and separately derives the
		/// base jbmg for msolz.
		/// </summary>
		private void mberech()
		{
			mztabfb();
			// vfrb and the wvfrb values are kept in cents for output.
			vfrb = (long)((anp + fvb + fvbz) * 100M);
			mlstjahr();
			wvfrb = (long)((zve - gfb) * 100M);
			if (wvfrb < 0)
			{
				wvfrb = 0;
			}
			// lstjahr is captured before the kfb rerun below overwrites st, zve and the vsp
			// values.
			lstjahr = (long)(st * f);
			uplstlzz();
			upvkvlzz();
			// The rerun keeps ztabfb raised by kfb because mre4abz does not touch ztabfb; only
			// jbmg takes the result.
			if (zkf > 0M)
			{
				ztabfb = ztabfb + kfb;
				mre4abz();
				mlstjahr();
				jbmg = (long)(st * f);
			}
			else
			{
				jbmg = lstjahr;
			}
			msolz();
		}  // mberech() end

		/// <summary>
		/// Builds ztabfb, the sum of deductions, from efa, anp, sap and fvbz.
		/// </summary>
		private void mztabfb()
		{
			anp = 0L;
			// fvbz cannot exceed the pension part, rounded down to whole euros.
			if (zvbez >= 0M)
			{
				if (zvbez < fvbz)
				{
					fvbz = (long)Math.Floor(zvbez);
				}
			}
			// In classes 1 to 5 the pension part gets up to 102 euros; class 6 gets neither
			// supplement.
			if (stkl < 6)
			{
				if (zvbez > 0M)
				{
					if ((zvbez - fvbz) < 102M)
					{
						anp = (long)Math.Ceiling(zvbez - fvbz);
					}
					else
					{
						anp = 102L;
					}
				}
			}
			else
			{
				fvbz = 0L;
				fvbzso = 0L;
			}
			// Wages beyond the pension part add up to 1000; for example, zre4 30000 with zvbez 0
			// adds 1000, while zre4 500 adds 500.
			if ((stkl < 6) && (zre4 > zvbez))
			{
				if ((zre4 - zvbez) < 1000M)
				{
					anp = (long)Math.Ceiling(anp + zre4 - zvbez);
				}
				else
				{
					anp = anp + 1000L;
				}
			}
			// kztab 2 (class 3 only) halves zve in upmlst and doubles the tax in uptab18.
			kztab = 1L;
			switch (stkl)
			{
				case 1:

					// For example, zkf 1.5 gives 15 * 7428 / 10 = 11142, and class 4 with 3714
					// gives 5571.
					sap = 36L; kfb = (long)(10M * zkf) * 7428 / 10;
					break;
				case 2:
					efa = 1908L; sap = 36L; kfb = (long)(10M * zkf) * 7428 / 10;
					break;
				case 3:
					kztab = 2; sap = 36L; kfb = (long)(10M * zkf) * 7428 / 10;
					break;
				case 4:
					sap = 36L; kfb = (long)(10M * zkf) * 3714 / 10;
					break;
				case 5:
					sap = 36L; kfb = 0L;
					break;
				default:
					kfb = 0L;
					break;
			}
			ztabfb = efa + anp + sap + fvbz;
		}  // mztabfb() end   Freibeträge fuer die Veranlagung

		/// <summary>
		/// Calls upevp to set vsp, then runs the tariff on zve; kennvmt 1 switches to the fifth
		/// rule.
		/// </summary>
		private void mlstjahr()
		{
			upevp();
			if (kennvmt != 1)  // Berechnung ohne Fünftelregelung
			{
				zve = zre4 - ztabfb - vsp;
				upmlst();
			}
			else  // Berechnung mit Fünftelregelung
			{
				// Under the fifth rule, vmt and vkapa are left out of zve and one fifth of them is
				// taxed, with the extra tax counted five times; if zve is negative, the whole
				// remainder is divided by 5 and its tax multiplied by 5.
				zve = zre4 - ztabfb - vsp - (decimal)(vmt / 100) - (decimal)(vkapa / 100);
				if (zve < 0M)
				{
					zve = (zve + (decimal)(vmt / 100) + (decimal)(vkapa / 100)) / 5M;
					upmlst();
					st = st * 5L;
				}
				else
				{
					// For example, st 1000 without the fifth and 1300 with it gives (1300 - 1000)
					// * 5 + 1000 = 2500.
					upmlst();
					stovmt = st;
					zve = zve + (decimal)((vmt + vkapa) / 500);
					upmlst();
					st = (st - stovmt) * 5L + stovmt;
				}
			}
		}  // mlstjahr() end

		/// <summary>
		/// Turns the annual vkv into the period share through upanteil.
		/// </summary>
		private void upvkvlzz()
		{
			upvkv();
			jw = vkv;
			upanteil();
			vkvlzz = anteil1;
		}  // upvkvlzz() end

		/// <summary>
		/// Only when pkv &gt; 0 does vkv become the larger of vsp2 and vsp3, in cents, otherwise 0;
		/// it reads the vsp values from the latest mlstjahr.
		/// </summary>
		private void upvkv()
		{
			if (pkv > 0)
			{
				if (vsp2 > vsp3)
				{
					vkv = (long)(vsp2 * 100M);
				}
				else
				{
					vkv = (long)(vsp3 * 100M);
				}
			}
			else
			{
				vkv = 0L;
			}
		}  // upvkv() end

		/// <summary>
		/// lstjahr is in euros, so it is multiplied by 100 before it is split.
		/// </summary>
		private void uplstlzz()
		{
			jw = lstjahr * 100;
			upanteil();
			lstlzz = anteil1;
		}  // uplstlzz() end

		/// <summary>
		/// A zve below 1 is set to 0, and classes 5 and 6 use mst5_6 instead of the plain tariff.
		/// </summary>
		private void upmlst()
		{
			if (zve < 1M)
			{
				zve = 0M; x = 0M;
			}
			else
			{
				// For example, class 3 with zve 40001 taxes x = 20000, and uptab18 then doubles
				// the tax.
				x = Math.Floor(zve / kztab);
			}
			if (stkl < 5L)
			{
				uptab18();
			}
			else
			{
				mst5_6();
			}
		}  // upmlst() end

		/// <summary>
		/// Sets vsp to the larger of two estimates: vspn from vsp1 + vsp2, and the one mvsp
		/// computes.
		/// </summary>
		private void upevp()
		{
			if (krv > 1)
			{
				vsp1 = 0M;
			}
			else
			{
				// For example, zre4vp 50000 gives 0.72 * 50000 * 0.093 = 3348.
				if (zre4vp > bbgrv) zre4vp = bbgrv;
				vsp1 = tbsvorv * zre4vp;
				vsp1 = vsp1 * rvsatzan;
			}
			// vsp2 is 12% of zre4vp, capped at 1900 or, in class 3, at 3000.
			vsp2 = 12M / 100M * zre4vp;
			if (stkl == 3)
			{
				vhb = 3000M;
			}
			else
			{
				vhb = 1900M;
			}
			if (vsp2 > vhb) vsp2 = vhb;
			vspn = (decimal)(Math.Ceiling(vsp1 + vsp2));
			mvsp();
			if (vspn > vsp) vsp = vspn;
		}  // upevp() end

		private void mvsp()
		{
			// This cap on zre4vp stays in place for the rest of the computation.
			if (zre4vp > bbgkvpv) zre4vp = bbgkvpv;
			if (pkv > 0)
			{
				if (stkl == 6)
				{
					vsp3 = 0M;
				}
				else
				{
					// pkpv is multiplied by 12 and divided by 100; with pkv 2 the employer shares
					// at the statutory rates are subtracted.
					vsp3 = (decimal)(pkpv * 12 / 100);
					if (pkv == 2)
						vsp3 = vsp3 - zre4vp * (kvsatzag + pvsatzag);
				}
			}
			else
			{
				// For example, zre4vp 40000 at 0.08 + 0.01275 gives 3710.
				vsp3 = zre4vp * (kvsatzan + pvsatzan);
			}
			vsp = (decimal)Math.Ceiling(vsp3 + vsp1);
		}  // mvsp() end

		/// <summary>
		/// Tax for classes 5 and 6: above w2stkl5 the tax of w2stkl5 grows by 42% up to w3stkl5 and
		/// by 45% beyond it.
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
					st = (long)(st + (w3stkl5 - w2stkl5) *
					   0.42);
					st = (long)Math.Floor(st + (zzx - w3stkl5) *
					   0.45);
				}
				else
				{
					st = (long)Math.Floor(st + (zzx - w2stkl5) *
					   0.42);
				}
			}
			else
			{
				zx = zzx;
				up5_6();
				// Between w1stkl5 and w2stkl5 the result is the smaller of the direct up5_6 value
				// and the w1stkl5 tax plus 42% of the excess.
				if (zzx > w1stkl5)
				{
					vergl = st;
					zx = w1stkl5;
					up5_6();
					hoch = (long)Math.Floor(st + (zzx - w1stkl5) *
					   0.42);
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
		}  // mst5_6() end

		/// <summary>
		/// For example, zx 10000 gives st1 = tariff(12500) = 612 and st2 = tariff(7500) = 0, so
		/// diff is 1224; mist is 1400, and the result is 1400.
		/// </summary>
		private void up5_6()
		{
			x = ((decimal)zx) * (125M / 100M);
			uptab18();
			st1 = st;
			x = ((decimal)zx) * (75M / 100M);
			uptab18();
			st2 = st;
			diff = (st1 - st2) * 2L;
			mist = (long)Math.Floor(zx * 0.14);
			if (mist > diff)
			{
				st = mist;
			}
			else
			{
				st = diff;
			}
		}  // up5_6() end

		/// <summary>
		/// solzj is 5.5% of jbmg, limited to 20% of the amount above solzfrei; for example, jbmg
		/// 1000 gives min(55.00, 5.60) = 5.60.
		/// </summary>
		private void msolz()
		{
			// For class 3 this doubles 972 to 1944; mpara resets it on the next call.
			solzfrei = solzfrei * kztab;
			if (jbmg > solzfrei)
			{
				solzj = (decimal)Math.Floor(jbmg *
				   5.5) / 100M;
				solzmin = (decimal)((jbmg - solzfrei) * 20) / 100M;
				if (solzmin < solzj)
				{
					solzj = solzmin;
				}
				jw = (long)(solzj * 100M);
				upanteil();
				solzlzz = anteil1;
			}
			else
			{
				solzlzz = 0L;
			}
			// With r > 0, bk is the period share of jbmg in cents.
			if (r > 0)
			{
				jw = jbmg * 100;
				upanteil();
				bk = anteil1;
			}
			else
			{
				bk = 0L;
			}
		}  // msolz() end

		/// <summary>
		/// Splits the annual cents jw into the lzz period; any other lzz leaves anteil1 as it was.
		/// </summary>
		private void upanteil()
		{
			switch (lzz)
			{
				case 1:
					anteil1 = jw;

					break;
				case 2:

					// For example, jw 100000 gives 10000000 / 12 = 833333 in long arithmetic, then
					// 8333.33, floored to 8333.
					anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / 100M);
					break;
				case 3:
					anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 7 * 100 / 360)) / 100M);
					break;
				case 4:
					anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / 100M);
					break;
			}
		}  // upanteil() end

		/// <summary>
		/// Taxes the extra payment sonstb as the difference between the annual tax with it and the
		/// tax without it (lstoso from mosonst).
		/// </summary>
		private void msonst()
		{
			// lzz 1 makes every later upanteil return annual amounts.
			lzz = 1L;
			if (zmvb == 0) zmvb = 12;
			// Without sonstb, lstso stays 0, so mvmt runs mosonst itself.
			if (sonstb == 0)
			{
				vkvsonst = 0L;
				lstso = 0L; sts = 0L; solzs = 0L; bks = 0L;
				vfrbs1 = 0L; vfrbs2 = 0L; wvfrbo = 0L; wvfrbm = 0L;
				return;
			}
			mosonst();
			upvkv();
			vkvsonst = vkv;
			zre4j = (decimal)((jre4 + sonstb) / 100);
			zvbezj = (decimal)((jvbez + vbs) / 100);
			vbezbso = sterbe;
			mre4sonst();
			mlstjahr();
			wvfrbm = (long)((zve - gfb) * 100M);
			if (wvfrbm < 0)
			{
				wvfrbm = 0L;
			}
			upvkv();
			vkvsonst = vkv - vkvsonst;
			lstso = st * 100L;
			// A negative difference becomes 0, and solzs is 5.5% of sts, rounded down.
			sts = (long)((lstso - lstoso) * f);
			if (sts < 0L)
			{
				sts = 0L;
			}
			solzs = (long)(Math.Floor(sts * 5.5)) / 100L;
			if (r > 0)
			{
				bks = sts;
			}
			else
			{
				bks = 0L;
			}
		}  // msonst() end

		/// <summary>
		/// Works out the extra tax on vmt and vkapa as the smaller of two increments over lst1:
		/// regular taxation (lst3) and the fifth rule (lst2).
		/// </summary>
		private void mvmt()
		{
			// A negative vkapa counts as 0.
			if (vkapa < 0L) vkapa = 0L;
			if ((vmt + vkapa) > 0L)
			{
				// lst1 reuses lstso when msonst produced it.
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
				zre4j = (decimal)((jre4 + sonstb + vmt + vkapa) / 100);
				zvbezj = (decimal)((jvbez + vbs + vkapa) / 100);
				// kennvmt 2 makes mre4abz subtract entsch from zre4vp for this run.
				kennvmt = 2;
				mre4sonst();
				mlstjahr();
				lst3 = st * 100L;
				mre4abz();
				zre4vp = zre4vp - (decimal)(jre4ent / 100) - (decimal)(sonstent / 100);
				// The second run keeps the same inputs and changes only kennvmt, so that lst2 and
				// lst3 differ only in how the tax is computed.
				kennvmt = 1L;
				mlstjahr();
				lst2 = st * 100L;
				// For example, lst1 1000, lst2 1500 and lst3 1800 give stv = min(500, 800) = 500,
				// which is then multiplied by f and floored.
				stv = lst2 - lst1;
				lst3 = lst3 - lst1;
				if (lst3 < stv)
				{
					stv = lst3;
				}
				if (stv < 0L)
				{
					stv = 0L;
				}
				else
				{
					stv = (long)Math.Floor((stv * f));
				}
				solzv = (long)(Math.Floor((decimal)(stv * 5.5))) / 100L;
				if (r > 0)
				{
					bkv = stv;
				}
				else
				{
					bkv = 0L;
				}
			}
			else
			{
				stv = 0L;
				solzv = 0L;
				bkv = 0L;
			}
		}  // mvmt() end

		/// <summary>Berechnung Vergleichs-LSt</summary>
		private void mosonst()
		{
			// Computes lstoso, the annual tax in cents without the extra payment, from the j
			// annual inputs; vbezbso is still 0 at both call sites.
			zre4j = (decimal)(jre4 / 100);
			zvbezj = (decimal)(jvbez / 100);
			jlfreib = (decimal)(jfreib / 100);
			jlhinzu = (decimal)(jhinzu / 100);
			mre4();
			mre4abz();
			zre4vp = zre4vp - (decimal)(jre4ent / 100);
			mztabfb();
			// vfrbs1 is the base that mre4sonst's vfrbs2 is measured against.
			vfrbs1 = (long)((anp + fvb + fvbz) * 100M);
			mlstjahr();
			wvfrbo = (long)((zve - gfb) * 100M);
			if (wvfrbo < 0)
			{
				wvfrbo = 0;
			}
			lstoso = st * 100L;
		}  // mosonst() end

		/// <summary>Berechnung mit sonstigen Bezügen</summary>
		private void mre4sonst()
		{
			// Includes vbezbso and sonstb; mosonst must have run first in the same call so vfrbs1
			// is current.
			mre4();
			// fvbso replaces fvb before mre4abz so that the deduction counts the vbezbso share.
			fvb = fvbso;
			mre4abz();
			zre4vp = zre4vp - (decimal)(jre4ent / 100) - (decimal)(sonstent / 100);
			// mztabfb may still lower fvbzso-based fvbz to the pension part.
			fvbz = fvbzso;
			mztabfb();
			vfrbs2 = (long)(((anp + fvb + fvbz) * 100M) - vfrbs1);
		}  // mre4sonst() end

		/// <summary>
		/// Annual tariff on x in euros, for kztab 1: zero up to gfb, two progressive zones, then
		/// 42% and 45%; for example, x 20000 gives y 0.6004, rw 132.166 + 2397, and floor(2529.166
		/// * 0.6004 + 948.49) = 2467.
		/// </summary>
		private void uptab18()
		{
			// With gfb 9000, x up to 9000 yields 0.
			if (x < gfb + 1L)
			{
				st = 0L;
			}
			else if (x < 13997M)
			{
				y = (x - gfb) / 10000M;
				rw = y * 997.80M;
				rw = Math.Floor(rw * 1000M) / 1000M;
				rw = rw + 1400M;
				st = (long)Math.Floor(rw * y);
			}
			else if (x < 54950M)
			{
				y = (x - 13996M) / 10000M;
				rw = y * 220.13M;
				rw = Math.Floor(rw * 1000M) / 1000M;
				rw = rw + 2397M;
				rw = rw * y;
				st = (long)Math.Floor(rw + 948.49M);
			}
			else if (x < 260533M)
			{
				st = (long)Math.Floor(x * 42M / 100M - 8621.75M);
			}
			else
			{
				// Reichensteuer
				st = (long)Math.Floor(x * 45M / 100M - 16437.70M);
			}
			st = st * kztab;
		}  // uptab18() end

		/// <summary>Alter Tarif</summary>
		private void uptab10_alt()
		{
			// Same zone scheme as uptab18 with its own fixed limits and its own zero limit of
			// 8004, also multiplied by kztab.
			if (x < 8005M)
			{
				st = 0L;
			}
			else if (x < 13470M)
			{
				y = (x - 8004M) / 10000M;
				rw = y * 912.17M;
				rw = Math.Floor(rw * 1000M) / 1000M;
				rw = rw + 1400M;
				st = (long)Math.Floor(rw * y);
			}
			else if (x < 52882M)
			{
				y = (x - 13469M) / 10000M;
				rw = y * 228.74M;
				rw = Math.Floor(rw * 1000M) / 1000M;
				rw = rw + 2397M;
				rw = rw * y;
				st = (long)Math.Floor(rw + 1038M);
			}
			else if (x < 250731M)
			{
				st = (long)Math.Floor(x * 42M / 100M - 8172.00M);
			}
			else
			{
				// Reichensteuer
				st = (long)Math.Floor(x * 45M / 100M - 15694.00M);
			}
			st = st * kztab;
		}  // uptab10_alt() end

		/// <summary>rundet kaufmännisch, ,5 wird abgerundet</summary>
		private long rounddown(decimal a)
		{
			// Truncates toward zero and adds 1 only for a fraction above 0.5: 2.5 gives 2 and 2.51
			// gives 3.
			long re;
			re = (long)a;
			if ((a - re) <= 0.5M)
			{
				return re;
			}
			else
			{
				return (re + 1);
			}
		}  // rounddown() end

		/// <summary>rundet auf</summary>
		private long roundup(decimal a)
		{
			// 2.1 gives 3 and 2.0 gives 2; for negatives, -2.7 truncates to -2 and stays -2.
			long re;
			re = (long)a;
			if ((a - re) > 0M)
			{
				return re + 1L;
			}
			else
			{
				return re;
			}
		}  // roundup() end

		private long RoundUpToWholeEuro(decimal a)
		{
			return roundup(a);
		}

		private long RoundDownToWholeEuro(decimal a)
		{
			// Truncates toward zero.
			return (long)a;
		}

		private long RoundUpToWholeCent(decimal p)
		{
			// Rounds the cents up, then divides as long, so 12.345 becomes 1235 and then 12.
			return roundup(p * 100M) / 100L;
		}

		private long RoundDownToWholeCent(decimal p)
		{
			return rounddown(p * 100M) / 100L;
		}

		#region Fields

		/// <summary>
		/// All five tables have 37 entries, indexed by j or k from 1 to 36; entry 0 repeats entry
		/// 1. tab1 gives the share of vbezb used for fvb.
		/// </summary>
		public decimal[] tab1 = new decimal[]{0.400M,0.400M,0.384M,0.368M,0.352M,0.336M,0.320M,0.304M,0.288M,
			  0.272M,0.256M,0.240M,0.224M,0.208M,0.192M,0.176M,0.160M,0.152M,0.144M,0.136M,0.128M,0.120M,
			  0.112M,0.104M,0.096M,0.088M,0.080M,0.072M,0.064M,0.056M,0.048M,0.040M,0.032M,0.024M,0.016M,
			  0.008M,0.000M};

		/// <summary>
		/// Full-year cap for fvb and fvbso.
		/// </summary>
		public long[] tab2 = new long[]{3000L,3000L,2880L,2760L,2640L,2520L,2400L,2280L,2160L,2040L,1920L,
			 1800L,1680L,1560L,1440L,1320L,1200L,1140L,1080L,1020L,960L,900L,840L,780L,720L,660L,600L,540L,
			 480L,420L,360L,300L,240L,180L,120L,60L,0L};

		/// <summary>
		/// Full-year value for fvbz and fvbzso.
		/// </summary>
		public long[] tab3 = new long[]{900L,900L,864L,828L,792L,756L,720L,684L,648L,612L,576L,540L,504L,468L,
			  432L,396L,360L,342L,324L,306L,288L,270L,252L,234L,216L,198L,180L,162L,144L,126L,108L,90L,72L,
			  54L,36L,18L,0L};

		/// <summary>
		/// Share of bmg used for the age allowance alte.
		/// </summary>
		public decimal[] tab4 = new decimal[]{0.400M,0.400M,0.384M,0.368M,0.352M,0.336M,0.320M,0.304M,0.288M,
			  0.272M,0.256M,0.240M,0.224M,0.208M,0.192M,0.176M,0.160M,0.152M,0.144M,0.136M,0.128M,0.120M,
			  0.112M,0.104M,0.096M,0.088M,0.080M,0.072M,0.064M,0.056M,0.048M,0.040M,0.032M,0.024M,0.016M,
			  0.008M,0.000M};

		/// <summary>
		/// Cap for alte.
		/// </summary>
		public long[] tab5 = new long[]{1900L,1900L,1824L,1748L,1672L,1596L,1520L,1444L,1368L,1292L,1216L,
			  1140L,1064L,988L,912L,836L,760L,722L,684L,646L,608L,570L,532L,494L,456L,418L,380L,342L,304L,
			  266L,228L,190L,152L,114L,76L,38L,0L};

		/// <summary>
		/// Set only in mpara, and only when krv is 0 or 1.
		/// </summary>
		public decimal tbsvorv;

		/// <summary>
		/// Cents; vbezbso is 0, sterbe, or sterbe + vkapa, depending on the step.
		/// </summary>
		private long vbezb, vbezbso;

		/// <summary>
		/// lst2 and lst3 are cents; the others are intermediates of mlstjahr and mst5_6.
		/// </summary>
		private long lst2, lst3, stovmt, vergl, hoch, mist;

		private decimal rw;

		/// <summary>
		/// Euro amounts, apart from x, which is the tariff input, and y, which is a tariff factor.
		/// </summary>
		private decimal alte, bmg, fvb, fvbso, hfvbz, hfvbzso, jlfreib, jlhinzu, solzj, solzmin,
			  vhb, vsp, vspn, vsp1, vsp2, vsp3, x, y, zre4, zre4j, zre4vp,
			  ztabfb, zvbez, zvbezj, zve;

		private long anp, anteil1, bbgkvpv, bbgrv, diff, efa, fvbz, fvbzso,
			 gfb, hbalte, hfvb, j, jbmg, jw, k, kennvmt, kfb,
			 kztab, lstjahr, lst1, lstoso, lstso,
			 sap, solzfrei, st, st1, st2, vkv,
			 w1stkl5, w2stkl5, w3stkl5,
			 zx, zzx;

		/// <summary>
		/// Rates as fractions, for example 0.07 for 7%.
		/// </summary>
		decimal
			 kvsatzag, kvsatzan,
			 pvsatzag, pvsatzan, rvsatzan;

		#endregion Fields
	}  // Pap18 end
}  // namespace RenverioPapNeu end
