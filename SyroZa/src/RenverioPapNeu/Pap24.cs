/*
 * Computes German wage tax for 2024 for one payment period, plus the solidarity surcharge and the
 * amounts the code passes on as bk, bks and bkv. calc_lohnsteuer_2024 copies its arguments into
 * fields, and lst2024 then runs a fixed chain of private steps that all read and overwrite those
 * shared fields. The regular wage is turned into a yearly figure, reduced by allowances and
 * social-security deductions, taxed through uptab24 or mst5_6, and shared back out to the period.
 * One-off payments (msonst) and multi-year payments (mvmt) are then taxed as the difference
 * between the tax with and without them. Later steps re-run mre4, mztabfb and mlstjahr and
 * overwrite earlier values, and msonst sets lzz to 1, so the order of calls matters.
 */
using System;

namespace RenverioPapNeu
{
	/// <summary>
	/// LSt-Papier auf der Basis von LStJ2024.xls (Stand 25.11.2022) umgesetzt
	/// </summary>
	public class Pap24
	{
		/// <summary>
		/// Fields from here down to zmvb hold the inputs, copied on every call; the long amounts
		/// among them are in cents, as the divisions by 100 in mre4jl and mosonst show.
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
		/// <summary>
		/// Output fields down to wvfrbm hold cents: each is filled from a euro value times 100 or
		/// from upanteil applied to such a value.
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
		/// Working values shared between the steps, mostly in euros; many are overwritten several
		/// times during one run of lst2024.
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
		/// LST2024
		/// </summary>
		public void calc_lohnsteuer_2024(long _af, long _ajahr, long _alter1, long _entsch, decimal _f, long _jfreib, long _jhinzu, long _jre4, long _jre4ent, long _jvbez, long _krv, decimal _kvz, long _lzz, long _lzzfreib, long _lzzhinzu, long _mbv, long _pkpv, long _pkv, long _pvs, long _pvz, long _r, long _re4, long _sonstb, long _sonstent, long _sterbe, long _stkl, long _vbez, long _vbezm, long _vbezs, long _vbs, long _vjahr, long _vkapa, long _vmt, decimal _zkf, long _zmvb, out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv, out int _vkvlzz, out int _vkvsonst, out int _vfrb, out int _vfrbs1, out int _vfrbs2, out int _wvfrb, out int _wvfrbo, out int _wvfrbm)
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
			// Intermediates are reset so that a second call on the same instance does not start
			// from the previous run's values.
			alte = bmg = fvb = fvbso = hfvbz = hfvbzso = jlfreib = jlhinzu = solzj = solzmin = vhb = vsp = vspn = vsp1 = vsp2 = x = y = zre4 = zre4j = zre4vp = ztabfb = zvbez = zvbezj = zve = vsp3 = 0;
			// efa and sap are assigned only for some tax classes in mztabfb, so without this reset
			// a previous call's value would carry over into, for example, tax class 6.
			gfb = efa = anp = sap = fvbz = 0; //LaAll24
			// These four are written only when mosonst or mre4sonst runs, so they need this reset
			// to read zero when there is no one-off payment.
			vfrbs1 = vfrbs2 = wvfrbo = wvfrbm = 0;
			lst2024();
			// Each result is narrowed from long to int on the way out.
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
		/// <summary>
		/// The order is fixed: the rates come first, the regular wage is handled before the one-off
		/// payment, and the multi-year payment comes last, because msonst and mvmt reuse the fields
		/// that the earlier steps leave behind.
		/// </summary>
		private void lst2024() 
		{
			mpara();
			mre4jl();
			// These are zeroed before the regular-wage pass so that mre4 and mre4abz add no
			// one-off or multi-year share; msonst and mvmt set them later.
			vbezbso = 0; //LaAll24
			kennvmt = 0; //LaAll24
			mre4();
			mre4abz();
			mberech();
			msonst();
			mvmt();
		}
		private void mpara()
		{
			if (krv < 2)
			{
				// bbgrv is assigned only when krv is 0 or 1; upevp reads it only in that case and
				// otherwise sets vsp1 to 0.
				if (krv == 0) bbgrv = 90600; else bbgrv = 89400;
				rvsatzan = 0.0930m;
			}
			bbgkvpv = 62100;
			// Half of kvz, given in percent, is added to the base employee rate; for example kvz
			// 1.7 gives 0.0085 + 0.07 = 0.0785.
			kvsatzan = kvz / 2m / 100m + 0.0700m;
			kvsatzag = 0.0785m;
			if (pvs == 1)
			{
				pvsatzan = 0.022m;
				pvsatzag = 0.012m;
			}
			else
			{
				pvsatzan = pvsatzag = 0.017m;
			}
			if (pvz == 1) pvsatzan += 0.006m;
			w1stkl5 = 13279;
			w2stkl5 = 33380;
			w3stkl5 = 222260;
			gfb = 11604;
			solzfrei = 18130;
		}
		/// <summary>
		/// Turns the period amounts (in cents) into yearly euros. For example, with lzz 2 a re4 of
		/// 300000 gives 300000 * 12 / 100 = 36000; with lzz 3 a re4 of 70000 gives 70000 * 360 / 7
		/// / 100 = 36000.
		/// </summary>
		private void mre4jl()
		{
			switch (lzz)
			{
				case 1: // Jahreslohnzahlungszeitraum  
					zre4j = re4 / 100m;
					zvbezj = vbez / 100m;
					jlfreib = lzzfreib / 100m;
					jlhinzu = lzzhinzu / 100m;
					break;
				case 2: // Monat
					zre4j = re4 * 12 / 100m;
					zvbezj = vbez * 12 / 100m;
					jlfreib = lzzfreib * 12 / 100m;
					jlhinzu = lzzhinzu * 12 / 100m;
					break;
				case 3: // Woche
					zre4j = re4 * 360 / 7m / 100m;
					zvbezj = vbez * 360 / 7m / 100m;
					jlfreib = lzzfreib * 360 / 7m / 100m;
					jlhinzu = lzzhinzu * 360 / 7m / 100m;
					break;
				case 4: //Tag
					zre4j = re4 * 360 / 100m;
					zvbezj = vbez * 360 / 100m;
					jlfreib = lzzfreib * 360 / 100m;
					jlhinzu = lzzhinzu * 360 / 100m;
					break;
			}
			// With af 0, f becomes 1, so the later multiplications by f leave the tax unchanged.
			if (af == 0) f = 1m;
		}
		/// <summary>
		/// Works out fvb and fvbz (and the fvbso and fvbzso variants that include vbezbso) from
		/// vbezb, the tables and the year index j; mre4alte is then always run.
		/// </summary>
		private void mre4()
		{
			if (zvbezj == 0)
			{
				fvbz = fvbzso = 0; //LaAll24
				fvb = fvbso = 0; //LaAll24
			}
			else
			{
				// The year is mapped onto a table index: a year before 2006 gives 1, 2006 to 2039
				// give year minus 2004 (2 to 35), and anything later gives 36; index 0 is never
				// used.
				if (vjahr < 2006) j = 1;
				else if (vjahr < 2040) j = vjahr - 2004;
				else j = 36;
				if (lzz == 1)
				{
					vbezb = vbezm * zmvb + vbezs;
					// For a yearly period the caps are prorated by zmvb months; tab2 is divided as
					// a long, for example 2400 / 12 * 5 = 1000, while tab3 is divided as a decimal
					// and rounded up.
					hfvb = tab2[j] / 12 * zmvb;
					fvbz = (long)Math.Ceiling((decimal)tab3[j] / 12 * zmvb);
				}
				else
				{
					vbezb = vbezm * 12 + vbezs;
					hfvb = tab2[j];
					fvbz = tab3[j];
				}
				// vbezb is in cents. Example: 100000 * 0.400 * 100 = 4000000, and / 10000 = 400
				// euros.
				fvb = (decimal)Math.Ceiling((decimal)Math.Floor((decimal)vbezb * tab1[j] * 100)) / 10000;
				// fvb is capped first by hfvb and then by the yearly zvbezj, so it can never
				// exceed the amount it reduces.
				if (fvb > hfvb) fvb = hfvb;
				if (fvb > zvbezj) fvb = zvbezj;   //2057
				// fvbso adds the share of vbezbso to fvb and is capped by the full-year tab2
				// value, not by the prorated hfvb.
				fvbso = fvb + (decimal)Math.Ceiling((decimal)Math.Floor((decimal)vbezbso * tab1[j] * 100)) / 10000;
				if (fvbso > tab2[j]) fvbso = tab2[j];
				// hfvbzso and hfvbz are the remaining amounts in euros, using long division of
				// vbezb; fvbzso and fvbz are cut back to them so that they never exceed what is
				// left.
				hfvbzso = (vbezb + vbezbso) / 100 - fvbso;
				fvbzso = (long)Math.Ceiling((decimal)(fvbz + vbezbso / 100));
				if (fvbzso > hfvbzso) fvbzso = (long)Math.Ceiling(hfvbzso);
				if (fvbzso > tab3[j]) fvbzso = tab3[j];
				hfvbz = vbezb / 100 - fvb;
				if (fvbz > hfvbz) fvbz = (long)Math.Ceiling(hfvbz);
			}
			mre4alte();
		}
		/// <summary>
		/// Computes alte as a table share of the wage minus zvbezj, rounded up and capped. For
		/// example, ajahr 2010 gives k 6, and bmg 10000 gives 10000 * 0.320 = 3200, which is capped
		/// at tab5[6] = 1520.
		/// </summary>
		private void mre4alte()
		{
			if (alter1 == 0) alte = 0;
			else
			{
				if (ajahr < 2006) k = 1;
				else if (ajahr < 2040) k = ajahr - 2004;
				else k = 36;
				bmg = zre4j - zvbezj;
				alte = (decimal)Math.Ceiling(bmg * tab4[k]);
				hbalte = tab5[k];
				if (alte > hbalte) alte = hbalte;
			}
		}
		/// <summary>
		/// zre4 is floored at 0; zre4vp keeps the gross yearly wage for upevp and mvsp, which cap
		/// it in place, so every call here restores it.
		/// </summary>
		private void mre4abz()
		{
			zre4 = zre4j - fvb - alte - jlfreib + jlhinzu;
			if (zre4 < 0) zre4 = 0;
			zre4vp = zre4j;
			// kennvmt is 2 only while mvmt is running, so entsch reduces the deduction basis only
			// for the multi-year computation.
			if (kennvmt == 2) zre4vp -= entsch / 100;
			zvbez = zvbezj - fvb;
			if (zvbez < 0) zvbez = 0;
		}
		/// <summary>
		/// vfrb and wvfrb are stored in cents, and lstjahr is shared out to the period before the
		/// zkf branch changes ztabfb, so lstlzz and vkvlzz do not depend on zkf.
		/// </summary>
		private void mberech()
		{
			mztabfb();
			vfrb = (long)((anp + fvb + fvbz) * 100);
			mlstjahr();
			wvfrb = (long)((zve - gfb) * 100);
			if (wvfrb < 0) wvfrb = 0;
			lstjahr = (long)(st * f);
			uplstlzz();
			upvkvlzz();
			// When zkf is above 0, the tax is worked out again with kfb added to ztabfb; mre4abz
			// restores zre4vp first. The result, jbmg, feeds only msolz, and it is equal to
			// lstjahr when zkf is 0.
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
			msolz();
		}
		/// <summary>
		/// Builds ztabfb from efa, anp, sap and fvbz, sets kztab (2 only for tax class 3) and sets
		/// kfb.
		/// </summary>
		private void mztabfb()
		{
			anp = 0;
			// fvbz is cut down to whole euros of zvbez when zvbez is smaller, so that it cannot
			// exceed the pension amount.
			if (zvbez >= 0 && zvbez < fvbz) fvbz = (long)Math.Floor(zvbez);
			if (stkl < 6)
			{
				if (zvbez > 0)
				{
					// anp is up to 102 for the pension part plus up to 1230 for the remaining
					// wage; for example, zvbez 0 and zre4 36000 give anp = 1230.
					if ((zvbez - fvbz) < 102) anp = (long)Math.Ceiling(zvbez - fvbz);
					else anp = 102;
				}
			}
			else
			{
				fvbz = fvbzso = 0;
			}
			if (stkl < 6 && zre4 > zvbez)
			{
				if ((zre4 - zvbez) < 1230) anp = (long)Math.Ceiling((decimal)(anp + zre4 - zvbez));
				else anp += 1230;
			}
			kztab = 1;
			switch (stkl)
			{
				case 1:
					// kfb uses tenths of zkf; zkf 1.5 gives 15 * 9312 / 10 = 13968, while tax
					// class 4 uses the half rate, so zkf 1.0 gives 4656.
					sap = 36; kfb = (long)(10 * zkf) * 9312 / 10;
					break;
				case 2:
					efa = 4260; sap = 36; kfb = (long)(10 * zkf) * 9312 / 10;
					break;
				case 3:
					kztab = 2; sap = 36; kfb = (long)(10 * zkf) * 9312 / 10;
					break;
				case 4:
					sap = 36; kfb = (long)(10 * zkf) * 4656 / 10;
					break;
				case 5:
					sap = 36; kfb = 0;
					break;
				default:
					kfb = 0;
					break;
			}
			ztabfb = efa + anp + sap + fvbz;
		}
		/// <summary>
		/// upevp always sets vsp first; kennvmt 1 selects the spreading computation used by mvmt,
		/// and every other value taxes zve directly.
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
				// vmt and vkapa are cents and are divided as longs into whole euros before they
				// are subtracted.
				zve = zre4 - ztabfb - vsp - vmt / 100 - vkapa / 100;
				if (zve < 0)
				{
					// If the base without the extra income is negative, the total is divided by 5,
					// taxed, and multiplied by 5.
					zve = (zve + vmt / 100 + vkapa / 100) / 5;
					upmlst();
					st *= 5;
				}
				else
				{
					upmlst();
					stovmt = st;
					zve += (vmt + vkapa) / 500;
					upmlst();
					// Otherwise the extra tax from one fifth of the extra income is multiplied by
					// 5; for example, stovmt 5000 and st 5400 give 400 * 5 + 5000 = 7000.
					st = (st - stovmt) * 5 + stovmt;
				}
			}
		}
		/// <summary>
		/// Shares the yearly vkv out to the period through upanteil.
		/// </summary>
		private void upvkvlzz()
		{
			upvkv();
			jw = vkv;
			upanteil();
			vkvlzz = anteil1;
		}
		/// <summary>
		/// vkv, in cents, is the larger of vsp2 and vsp3 when pkv is above 0, and 0 otherwise.
		/// </summary>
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
			{
				vkv = 0;  //LaAll24
			}
		}
		private void uplstlzz()
		{
			jw = lstjahr * 100;
			upanteil();
			lstlzz = anteil1;
		}
		/// <summary>
		/// zve below 1 is set to 0; for kztab 2 the tariff is applied to half of zve, and uptab24
		/// then doubles the result.
		/// </summary>
		private void upmlst()
		{
			if (zve < 1) //LaAll24
			{
				zve = 0; //LaAll24
				x = 0; //LaAll24
			}
			else
			{
				x = Math.Floor(zve / kztab);
			}
			if (stkl < 5) uptab24();
			else
			{
				mst5_6();
			}
		}
		/// <summary>
		/// EVP
		/// </summary>
		private void upevp()
		{
			// vsp1 is the pension share on zre4vp capped at bbgrv; krv above 1 gives 0.
			if (krv > 1)
				vsp1 = 0; //LaAll24
			else
			{
				if (zre4vp > bbgrv) zre4vp = bbgrv;
				vsp1 = zre4vp * rvsatzan;
			}
			// For example, zre4vp 36000 gives vsp2 = 4320, capped at 1900, and with krv 0 vsp1 =
			// 3348, so vspn = 5248.
			vsp2 = zre4vp * 0.12m;
			if (stkl == 3)
				vhb = 3000m;
			else
				vhb = 1900m;
			if (vsp2 > vhb) vsp2 = vhb;
			vspn = (decimal)Math.Ceiling(vsp1 + vsp2);
			mvsp();
			// mvsp sets vsp, and the larger of the two totals is kept.
			if (vspn > vsp) vsp = vspn;
		}
		/// <summary>
		/// MVSP
		/// </summary>
		private void mvsp()
		{
			// This cap changes zre4vp in place after upevp has already used the value capped at
			// bbgrv.
			if (zre4vp > bbgkvpv) zre4vp = bbgkvpv;
			if (pkv > 0)
			{
				if (stkl == 6)
					vsp3 = 0; //LaAll24
				else
				{
					// pkpv is divided as a long before the conversion, so the yearly amount is in
					// whole euros; pkv 2 then subtracts the employer share.
					vsp3 = (decimal)(pkpv * 12 / 100);
					if (pkv == 2) vsp3 -= zre4vp * (kvsatzag + pvsatzag);
				}
			}
			else
			{
				// For example, zre4vp 36000 at 0.0785 + 0.017 gives vsp3 = 3438, and with vsp1
				// 3348 this gives vsp = 6786, which beats vspn 5248.
				vsp3 = zre4vp * (kvsatzan + pvsatzan);
			}
			vsp = (decimal)Math.Ceiling(vsp3 + vsp1);
		}
		/// <summary>
		/// Used for tax classes 5 and 6. Up to w2stkl5 the result is the lower of up5_6 at zzx and
		/// up5_6 at w1stkl5 plus 42% of the excess; above w2stkl5 it is up5_6 at w2stkl5 plus 42%
		/// up to w3stkl5 and 45% beyond.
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
					// The 42% band is truncated by the cast before the 45% part is added and
					// rounded down.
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
					hoch = (long)Math.Floor(st + (zzx - w1stkl5) * 0.42);
					if (hoch < vergl) st = hoch;
					else st = vergl;
				}
			}
		}
		/// <summary>
		/// The tax is the larger of 14% of zx (rounded down) and twice the difference between the
		/// tariff at 1.25 * zx and at 0.75 * zx; kztab is 1 here, so uptab24 does not double.
		/// </summary>
		private void up5_6()
		{
			x = zx * 1.25m;
			uptab24();
			st1 = st;
			x = zx * 0.75m;
			uptab24();
			st2 = st;
			diff = (st1 - st2) * 2;
			mist = (long)Math.Floor(zx * 0.14);
			if (mist > diff) st = mist;
			else st = diff;
		}
		/// <summary>
		/// For example, jbmg 20000 against solzfrei 18130 gives solzj 1100 and solzmin 1870 * 0.119
		/// = 222.53; the lower value becomes 22253 cents before being shared out.
		/// </summary>
		private void msolz()
		{
			// solzfrei is set again by mpara on every call, so this doubling for tax class 3 does
			// not build up across calls.
			solzfrei *= kztab;
			if (jbmg > solzfrei)
			{
				solzj = (decimal)Math.Floor((decimal)jbmg * 5.5m) / 100;
				solzmin = (jbmg - solzfrei) * 119 / 1000m;
				if (solzmin < solzj) solzj = solzmin;
				jw = (long)(solzj * 100);
				upanteil();
				solzlzz = anteil1;
			}
			else
			{
				solzlzz = 0; //LaAll24
			}
			// bk is jbmg in cents, shared out to the period, and only when r is above 0.
			if (r > 0) //LaAll24
			{
				jw = jbmg * 100;
				upanteil();
				bk = anteil1;
			}
			else
			{
				bk = 0; //LaAll24
			}
		}
		/// <summary>
		/// ANTEIL
		/// </summary>
		private void upanteil()
		{
			// Turns the yearly cents in jw into period cents, rounding down. For lzz 2, jw 100000
			// gives 10000000 / 12 = 833333 as a long, then 8333.33, then 8333. Any lzz other than
			// 1 to 4 leaves anteil1 unchanged.
			switch (lzz)
			{
				case 1:
					anteil1 = jw;
					break;
				case 2:
					anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 12)) / 100);
					break;
				case 3:
					anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 7 * 100 / 360)) / 100);
					break;
				case 4:
					anteil1 = (long)Math.Floor(Math.Round((decimal)(jw * 100 / 360)) / 100);
					break;
			}
		}
		/// <summary>
		/// SONST
		/// </summary>
		private void msonst()
		{
			// From here on upanteil returns yearly values unchanged, so the one-off and multi-year
			// results stay yearly amounts.
			lzz = 1;
			if (zmvb == 0) zmvb = 12;
			if (sonstb == 0 && mbv == 0)
			{
				vkvsonst = 0; lstso = 0; sts =  0; solzs = 0; bks = 0; //LaAll24
				return;
			}
			// mosonst first sets lstoso, the tax without the one-off payment, and the vkv worked
			// out on that state is kept so that only the increase is returned.
			mosonst();
			upvkv();
			vkvsonst = vkv;
			// The sum is divided as a long, so cents are cut off before the conversion to decimal.
			zre4j = (decimal)((jre4 + sonstb) / 100);
			zvbezj = (decimal)((jvbez + vbs) / 100);  //2440
			vbezbso = sterbe;
			mre4sonst();
			mlstjahr();
			wvfrbm = (long)((zve - gfb) * 100);
			if (wvfrbm < 0) wvfrbm = 0;
			upvkv();
			vkvsonst = vkv - vkvsonst;
			lstso = st * 100;
			// The one-off tax is the difference between the tax with and without the payment, both
			// in cents, times f.
			sts = (long)((lstso - lstoso) * f);
			stsmin();
		}
		/// <summary>
		/// Minimierung der Lohnsteuer (ohne Versorgungsbezüge)
		/// </summary>
		private void stsmin()
		{
			// A negative difference is taken off lstlzz, solzlzz and bk (each floored at 0) only
			// when mbv is nonzero; sts and solzs are always set to 0.
			if (sts < 0)
			{
				if (mbv != 0)
				{
					lstlzz += sts;
					if (lstlzz < 0) lstlzz = 0;
					// For example, sts -1000 gives -5500 / 100 = -55 subtracted from solzlzz.
					solzlzz += (long)Math.Floor((decimal)(sts * 5.5)) / 100;
					if (solzlzz < 0) solzlzz = 0;
					bk += sts;
					if (bk < 0) bk = 0;
				}
				sts = 0;
				solzs = 0;
			}
			else
			{
				msolzsts();
			}
			if (r > 0) bks = sts; else bks = 0; //LaAll24
		}
		/// <summary>
		/// ST3BE1
		/// </summary>
		private void msolzsts()
		{
			// The tariff is run again on zve minus kfb, and this result only decides whether solzs
			// is charged; the amount itself comes from sts.
			if (zkf > 0)
			{
				solzszve = zve - kfb;
			}
			else
			{
				solzszve = zve;
			}
			if (solzszve < 1) //LaAll24
			{
				solzszve = 0; //LaAll24
				x =  0; //LaAll24
			}
			else
			{
				x = (long)Math.Floor(solzszve / kztab);
			}
			if (stkl < 5) uptab24();
			else
			{
				mst5_6();
			}
			solzsbmg = (long)(st * f);
			if (solzsbmg > solzfrei)
			{
				// For example, sts 10000 cents gives 55000 / 100 = 550 cents.
				solzs = (long)Math.Floor((decimal)(sts * 5.5)) / 100;
			}
			else
			{
				solzs = 0; //LaAll24
			}
		}
		/// <summary>
		/// MVMT
		/// </summary>
		private void mvmt()
		{
			// lst1 is the tax before the multi-year payment: lstso if msonst produced one,
			// otherwise lstoso from a new run of mosonst.
			if (vkapa < 0) vkapa = 0; //LaAll24
			if ((vmt + vkapa) > 0 )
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
				vbezbso = sterbe + vkapa; // LaAll24
				zre4j = (decimal)((jre4 + sonstb + vmt + vkapa) / 100); //2525
				zvbezj = (decimal)((jvbez + vbs + vkapa) / 100);  //2526
				// With kennvmt 2, mlstjahr taxes the full amount directly (lst3), and mre4abz
				// subtracts entsch from zre4vp.
				kennvmt = 2;
				mre4sonst();
				mlstjahr();
				lst3 = st * 100;
				mre4abz();
				zre4vp = zre4vp - jre4ent / 100 - sonstent / 100;
				// With kennvmt 1, mlstjahr applies the spreading to vmt and vkapa (lst2).
				kennvmt = 1;
				mlstjahr();
				lst2 = st * 100;
				stv = lst2 - lst1;
				lst3 -= lst1;
				// stv is the smaller of the two extra amounts, floored at 0, and multiplied by f
				// only when positive.
				if (lst3 < stv) stv = lst3;
				if (stv < 0) stv = 0;
				else stv = (long)Math.Floor((decimal)(stv * f));
				// jbmg is added to stv in euros to decide the surcharge, which is 5.5% of stv in
				// cents.
				solzvbmg = stv / 100 + jbmg;
				if (solzvbmg > solzfrei)
				{
					solzv = (long)Math.Floor((decimal)(stv * 5.5)) / 100;
				}
				else
				{
					solzv = 0; //LaAll24
				}
				if (r > 0) bkv = stv; //Laall24
				else bkv = 0;  //LaAll24
			}
			else //LaAll24
			{
				stv = 0; //Laall24
				solzv =  0;//Laall24
				bkv = 0; //Laall24
			}
		}
		/// <summary>
		/// Mosonst
		/// </summary>
		private void mosonst()
		{
			// Each amount is divided as a long, so it is taken in whole euros; the result leaves
			// vfrbs1, wvfrbo and lstoso set for msonst and mvmt.
			zre4j = (decimal)(jre4 / 100);
			zvbezj = (decimal)(jvbez / 100);
			jlfreib = (decimal)(jfreib / 100);
			jlhinzu = (decimal)(jhinzu / 100);
			mre4();
			mre4abz();
			zre4vp -= jre4ent / 100;
			mztabfb();
			vfrbs1 = (long)((anp + fvb + fvbz) * 100);
			mlstjahr();
			wvfrbo = (long)((zve - gfb) * 100);
			if (wvfrbo < 0) wvfrbo = 0;
			lstoso = st * 100;
		}
		/// <summary>
		/// fvb is replaced by fvbso before mre4abz, and fvbz by fvbzso before mztabfb, so the
		/// one-off pension share is included; vfrbs2 holds only the increase over vfrbs1.
		/// </summary>
		private void mre4sonst()
		{
			mre4();
			fvb = fvbso;
			mre4abz();
			zre4vp = zre4vp + mbv / 100 - jre4ent / 100 - sonstent / 100;
			fvbz = fvbzso;
			mztabfb(); // t1453
			vfrbs2 = (long)((anp + fvb + fvbz) * 100 - vfrbs1);
		}
		/// <summary>
		/// UPTab24
		/// </summary>
		private void uptab24()
		{
			// Piecewise tariff on x. For example, x 15000 gives y 0.3396, rw 1713.444 and st 581;
			// at or above 66761, x 100000 gives 42000 - 10602.13, rounded down to 31397.
			if (x < ((long)gfb + 1))
				st = 0; //LaAll24
			else
				if (x < 17006)
				{
					y = (x - gfb) / 10000m;
					rw = y * 922.98m;
					rw = Math.Floor(rw * 1000) / 1000; //LaEst24
					rw += 1400;
					st = (long)Math.Floor(rw * y);
				}
				else
					if (x < 66761)
					{
						y = (x - 17005) / 10000m;
						rw = y * 181.19m;
						rw = Math.Floor(rw * 1000) / 1000; //LaEst24
						rw += 2397;
						rw *= y;
						st = (long)Math.Floor(rw + 1025.38m);
					}
					else if (x < 277826) st = (long)Math.Floor(x * 0.42m - 10602.13m);
					else st = (long)Math.Floor(x * 0.45m - 18936.88m);
			// For kztab 2, x was half of zve; for example, zve 60000 gives x 30000, st 4446 and
			// then 8892.
			st *= kztab;
		}
		/// <summary>
		/// UPTab_24Alt
		/// </summary>
		private void uptab10_alt()
		{
			if (x < 8005)
				st = 0;  //LaAll24
			else
				if (x < 13470)
				{
					y = (x - 8004) / 10000m;
					rw = y * 912.17m;
					rw = Math.Floor(rw * 1000) / 1000; //LaEst24
					rw += 1400;
					st = (long)Math.Floor(rw * y);
				}
				else
					if (x < 52882)
					{
						y = (x - 13469) / 10000m;
						rw = y * 228.74m;
						rw = Math.Floor(rw * 1000) / 1000; //LaEst24
						rw += 2397;
						rw *= y;
						st = (long)Math.Floor(rw + 1038m);
					}
					else
						if (x < 250731) st = (long)Math.Floor(x * 0.42m - 8172m);
						else
							st = (long)Math.Floor(x * 0.45m - 15694m);
			st *= kztab;
		}
		/// <summary>
		/// Divisionsergebnis kaufmännisch auf volle Euro runden
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		private long rounddown(decimal a)
		{
			long b = (long)a;
			if ((a - b) <= 0.5m) return b; else return (b + 1);
		}
		/// <summary>
		/// Divisionsergebnis auf volle Cent aufrunden
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		private long roundup(decimal a)
		{
			long b = (long)a;

				if ((a - b) > 0)
					return (b + 1);
				else
					return b;
		}

		/// <summary>
		/// Aufrundung auf ganze Euro
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		private long RoundUpToWholeEuro(decimal a)
		{
			return roundup(a);
		}

		/// <summary>
		/// Abrundung auf ganze Euro
		/// </summary>
		/// <param name="a"></param>
		/// <returns></returns>
		private long RoundDownToWholeEuro(decimal a)
		{
			return (long)a;
		}

		/// <summary>
		/// Aufrundung auf den vollen Cent
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private long RoundUpToWholeCent(decimal p)
		{
			return roundup(p * 100) / 100;
		}

		/// <summary>
		/// Abrundung auf den vollen Cent
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private long RoundDownToWholeCent(decimal p)
		{
			return rounddown(p * 100) / 100;
		}

		/// <summary>
		/// Indexed by j in mre4: tab1 gives the share of vbezb, tab2 its cap and tab3 the value for
		/// fvbz; entries 0 and 1 are equal.
		/// </summary>
		public decimal[] tab1 = new decimal[]
		{
			0.400m, 0.400m, 0.384m, 0.368m, 0.352m, 0.336m, 0.320m, 0.304m, 0.288m, 0.272m,
			0.256m, 0.240m, 0.224m, 0.208m, 0.192m, 0.176m, 0.160m, 0.152m, 0.144m, 0.136m,
			0.128m, 0.120m, 0.112m, 0.104m, 0.096m, 0.088m, 0.080m, 0.072m, 0.064m, 0.056m,
			0.048m, 0.040m, 0.032m, 0.024m, 0.016m, 0.008m, 0.000m
		};

		public long[] tab2 = new long[]
		{
			3000, 3000, 2880, 2760, 2640, 2520, 2400, 2280, 2160, 2040,
			1920, 1800, 1680, 1560, 1440, 1320, 1200, 1140, 1080, 1020,
			960,  900,  840,  780,  720,  660,  600,  540,  480,  420,
			360,  300,  240,  180,  120,   60,    0
		};

		public long[] tab3 = new long[]
		{
			  900,  900,  864, 828, 792, 756, 720, 684, 648, 612,
			  576,  540,  504, 468, 432, 396, 360, 342, 324, 306,
			  288,  270,  252, 234, 216, 198, 180, 162, 144, 126,
			  108,   90,   72,  54,  36,  18,   0
		};

		/// <summary>
		/// Indexed by k in mre4alte: tab4 gives the share of the wage excluding zvbezj, and tab5
		/// gives the cap on alte.
		/// </summary>
		public decimal[] tab4 = new decimal[]
		{
			0.400m, 0.400m, 0.384m, 0.368m, 0.352m, 0.336m, 0.320m, 0.304m, 0.288m, 0.272m,
			0.256m, 0.240m, 0.224m, 0.208m, 0.192m, 0.176m, 0.160m, 0.152m, 0.144m, 0.136m,
			0.128m, 0.120m, 0.112m, 0.104m, 0.096m, 0.088m, 0.080m, 0.072m, 0.064m, 0.056m,
			0.048m, 0.040m, 0.032m, 0.024m, 0.016m, 0.008m, 0.000m
		};

		public long[] tab5 = new long[]
		{
			1900, 1900, 1824, 1748, 1672, 1596, 1520, 1444, 1368, 1292,
			1216, 1140, 1064,  988,  912,  836,  760,  722,  684,  646,
			 608,  570,  532,  494,  456,  418,  380,  342,  304,  266,
			 228,  190,  152,  114,   76,   38,    0
		};
	}
}
