/*
 * Computes tax amounts in cents from pay inputs. calc_lohnsteuer_2015 copies its arguments into
 * fields, clears intermediates, runs lst2015 and casts the resulting fields to int out parameters.
 * lst2015 sets rates in mpara, annualises in mre4jl, deducts benefit and age allowances in mre4,
 * mre4alte and mre4abz, and adds fixed deductions in mztabfb or mztabfbn. mlstjahr and upmlst then
 * apply a piecewise tariff, and upanteil scales annual results back to the pay period. The helpers
 * talk only through shared fields, so call order matters: upanteil reads jw and lzz, and msonst
 * sets lzz to 1 for all later steps.
 */
using System;


namespace RenverioPapNeu
{
	/// <summary>
	/// Every call overwrites the fields, so one call's results are kept only in its out parameters.
	/// </summary>
	public class Pap15
	{
		/// <summary>
		/// Input fields copied from the parameters. Amounts such as re4, vbez, sonstb, vmt and
		/// vkapa are cents, as the /100 conversions in mre4jl, msonst and mvmt show.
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
		/// Result fields in cents. The per-period values come from upanteil.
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
		/// <summary>
		/// Intermediates: the decimal ones mostly hold euros, while jw holds annual cents for
		/// upanteil.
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
		private long st;
		private long st1;
		private long st2;
		private long stovmt;
		/// <summary>
		/// Set only in mpara when krv is below 2; upevp reads it only in that case.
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
		/// Selects mztabfbn and uptab15 instead of mztabfb and uptab14 wherever both exist.
		/// </summary>
		private bool dez15;

		/// <summary>
		/// Amount results are returned in cents. zre4, alte, zve, vsp, vsp1 to vsp3, sap, efa, anp
		/// and fvbz are euro intermediates, and the int casts truncate any decimal part toward
		/// zero.
		/// </summary>
		public void calc_lohnsteuer_2015(long _af,long _ajahr,long _alter1,long _entsch,decimal _f,long _jfreib,long _jhinzu,long _jre4,long _jre4ent,long _jvbez,long _krv,decimal _kvz,long _lzz,long _lzzfreib,long _lzzhinzu,long _pkpv,long _pkv,long _pvs,long _pvz,long _r,long _re4,long _sonstb,long _sonstent,long _sterbe,long _stkl,long _vbez,long _vbezm,long _vbezs,long _vbs,long _vjahr,long _vkapa,long _vmt,decimal _zkf,long _zmvb,bool _dez15,
			out int _bk, out int _bks, out int _bkv, out int _lstlzz, out int _solzlzz, out int _solzs, out int _solzv, out int _sts, out int _stv,
			out int _vkvlzz, out int _vkvsonst, out int _zre4, out int _alte,out int _zve,out int _vsp, out int _sap, out int _efa,out int _anp,out int _fvbz,out int _vsp1,out int _vsp2,out int _vsp3)



		{

			af=_af;
			ajahr=_ajahr;
			alter1=_alter1;
			entsch=_entsch;
			f=_f;
			jfreib=_jfreib;
			jhinzu=_jhinzu;
			jre4=_jre4;
			jre4ent=_jre4ent;
			jvbez=_jvbez;
			krv=_krv;
			kvz=_kvz;
			lzz=_lzz;
			lzzfreib=_lzzfreib;
			lzzhinzu=_lzzhinzu;
			pkpv=_pkpv;
			pkv=_pkv;
			pvs=_pvs;
			pvz=_pvz;
			r=_r;
			re4=_re4;
			sonstb=_sonstb;
			sonstent=_sonstent;
			sterbe=_sterbe;
			stkl=_stkl;
			vbez=_vbez;
			vbezm=_vbezm;
			vbezs=_vbezs;
			vbs=_vbs;
			vjahr=_vjahr;
			vkapa=_vkapa;
			vmt=_vmt;
			zkf=_zkf;
			zmvb=_zmvb;


			dez15=_dez15;

			// Starts each call at zero for values that are accumulated or assigned only on some
			// branches.
			alte=0;
			efa=0;
			sap=0;
			bmg=0;
			fvb=0;
			fvbso=0;
			hfvbz=0;
			hfvbzso=0;
			jlfreib=0;
			jlhinzu=0;
			solzj=0;
			solzmin=0;
			vhb=0;
			vsp=0;
			vspn=0;
			vsp1=0;
			vsp2=0;
			x=0;
			y=0;
			zre4=0;
			zre4j=0;
			zre4vp=0;
			ztabfb=0;
			zvbez=0;
			zvbezj=0;
			zve=0;

			lst2015();
			_bkv=(int)bkv;
			_lstlzz=(int)lstlzz;
			_solzlzz=(int)solzlzz;
			_bk=(int)bk;
			_sts=(int)sts;
			_solzs=(int)solzs;
			_bks=(int)bks;
			_solzv=(int)solzv;
			_stv=(int)stv;
			_vkvlzz=(int)vkvlzz;
			_vkvsonst=(int)vkvsonst;
			_zre4=(int)zre4;
			_alte=(int)alte;
			_vsp=(int)vsp;
			_vsp1=(int)vsp1;
			_vsp2=(int)vsp2;
			_vsp3=(int)vsp3;
			_efa=(int)efa;
			_anp=(int)anp;
			_sap=(int)sap;
			_fvbz=(int)fvbz;
			_zve=(int)zve;

		}
		
		/// <summary>
		/// Regular pay is computed first, then other payments in msonst and then vmt and vkapa in
		/// mvmt. vbezbso and kennvmt are cleared before mre4 and mre4abz because both read them.
		/// </summary>
		private void lst2015()
		{
			mpara();
			mre4jl();
			vbezbso=0;
			kennvmt=0;
			mre4();
			mre4abz();

			if(dez15)
				mztabfbn();
			else
				mztabfb();

			mlstjahr();
			// f was forced to 1 in mre4jl when af is 0.
			lstjahr=(long)(st*f);
			jw=lstjahr*100;
			uplstlzz();
			upvkvlzz();

			// With child allowances the tax is recomputed with kfb added. Example: stkl 1, zkf 1,
			// non-dez15 gives kfb 7008. jbmg then drives the surcharge and bk, while lstlzz keeps
			// the tax without kfb.
			if(zkf>0)
			{
				ztabfb+=kfb;
				mre4abz();
				mlstjahr();
				jbmg=(long)(st*f);
			}
			else
			{
				jbmg=lstjahr;
			}
			
			msolz();
			msonst();
			mvmt();
		}//lst2015

		/// <summary>
		/// Sets ceilings and rates for upevp and mvsp. When krv is 2 or more, rvsatzan, tbsvorv and
		/// bbgrv are not set, and upevp uses vsp1=0 without reading them.
		/// </summary>
		private void mpara()
		{
			if(krv<2)
			{
				if(krv==0)
					bbgrv=72600;
				else
					bbgrv=62400;
				rvsatzan=(decimal)9.35/100;
				tbsvorv=(decimal)0.6;
			}
			bbgkvpv=49500;
			// kvz is a percentage added on top of a 7 percent base. Example: kvz 0.9 gives 0.079.
			kvsatzan=kvz/100+(decimal)0.07;
			kvsatzag=(decimal)0.07;

			// pvs 1 shifts part of the care rate from the employer share to the employee share.
			if(pvs==1)
			{
				pvsatzan=(decimal)1.675/100;
				pvsatzag=(decimal)0.675/100;
			}
			else
			{
				pvsatzan=(decimal)1.175/100;
				pvsatzag=(decimal)1.175/100;		
			}
			if(pvz==1)
				pvsatzan+=(decimal)0.25/100;
		}//mpara

		/// <summary>
		/// Converts period inputs from cents to annual euros: lzz 1 unchanged, 2 times 12, 3 times
		/// 360/7, 4 times 360. Example: re4 300000 with lzz 2 gives 36000. Other lzz values leave
		/// the cleared zeros.
		/// </summary>
		private void mre4jl()
		{
			switch (lzz)
			{
				case 1:
					zre4j=(decimal)(re4)/100;
					zvbezj=(decimal)(vbez)/100;
					jlfreib=(decimal)(lzzfreib)/100;
					jlhinzu=(decimal)(lzzhinzu)/100;
					break;
				case 2:
					zre4j=(decimal)(re4*12)/100;
					zvbezj=(decimal)(vbez*12)/100;
					jlfreib=(decimal)(lzzfreib*12)/100;
					jlhinzu=(decimal)(lzzhinzu*12)/100;
					break;
				case 3:
					zre4j=(decimal)(re4*360)/7/100;
					zvbezj=(decimal)(vbez*360)/7/100;
					jlfreib=(decimal)(lzzfreib*360)/7/100;
					jlhinzu=(decimal)(lzzhinzu*360)/7/100;
					break;
				case 4:
					zre4j=(decimal)(re4*360)/100;
					zvbezj=(decimal)(vbez*360)/100;
					jlfreib=(decimal)(lzzfreib*360)/100;
					jlhinzu=(decimal)(lzzhinzu*360)/100;
					break;
			}//switch
			if(af==0)
				f=1;
		}//mre4jl

		/// <summary>
		/// Derives the benefit allowance fvb and supplement fvbz, plus fvbso and fvbzso, which also
		/// include vbezbso. j maps vjahr to a table index: before 2006 it is 1, from 2006 to 2039
		/// it is vjahr-2004, and later it is 36. Example: 2015 gives j=11, rate 0.240, cap 1800,
		/// supplement 540.
		/// </summary>
		private void mre4()
		{
			if(zvbezj==0)
			{
				fvbz=0;
				fvb=0;
				fvbzso=0;
				fvbso=0;
			}//if
			else
			{
				if(vjahr<2006)
					j=1;
				else
				{
					if(vjahr<2040)
						j=vjahr-2004;
					else 
						j=36;
				}//else
				// For lzz 1 the caps are prorated by zmvb months with long division. Example: j=11
				// and zmvb 6 give hfvb 1800/12*6=900 and fvbz 45*6=270.
				if(lzz==1)
				{
					vbezb=vbezm*zmvb+vbezs;
					hfvb=tab2[j]/12*zmvb;
					fvbz=(long)Math.Ceiling((decimal)(tab3[j]/12*zmvb));
				}//if
				else
				{
					vbezb=vbezm*12+vbezs;
					hfvb=tab2[j];
					fvbz=tab3[j];

				}//else
				// vbezb is the annual benefit in cents. Multiplying by the rate and by 100 and then
				// dividing by 10000 gives euros with two decimals. Example: 500000 cents at 0.24 gives
				// 12000000/10000, which is 1200.
				fvb=Math.Ceiling(Math.Floor((vbezb*tab1[j]*100)))/10000;
				if(fvb>hfvb)
					fvb=hfvb;
				// The allowance including vbezbso is capped at the full-year tab2 value, not the
				// prorated hfvb.
				fvbso=fvb+Math.Ceiling(Math.Floor((vbezbso*tab1[j]*100)))/10000;
				if(fvbso>tab2[j])
					fvbso=tab2[j];
				// The supplement may not exceed the benefits left after the allowance; fvbzso is
				// also capped at tab3.
				hfvbzso=(vbezb+vbezbso)/100-fvbso;
				fvbzso=(long)Math.Ceiling((decimal)(fvbz+vbezbso/100));
				if(fvbzso>hfvbzso)
					fvbzso=(long)Math.Ceiling(hfvbzso);
				if(fvbzso>tab3[j])
					fvbzso=tab3[j];
				hfvbz=(decimal)(vbezb/100)-fvb;
				if(fvbz>hfvbz)
					fvbz=(long)Math.Ceiling( hfvbz);
			}//else
			// Runs whether or not there are benefits, so alte is always refreshed.
			mre4alte();
		}//mre4

		/// <summary>
		/// Age relief on income excluding benefits. k comes from ajahr the same way j comes from
		/// vjahr. Example: k=11 and bmg 10000 give 2400, capped at tab5[11]=1140.
		/// </summary>
		private void mre4alte()
		{
			if(alter1==0)
				alte=0;
			else
			{
				if(ajahr<2006)
					k=1;
				else
				{
					if(ajahr<2040)
						k=ajahr-2004;
					else 
						k=36;
				}//else

				bmg=zre4j-zvbezj;
				alte=Math.Ceiling(bmg*tab4[k]);
				hbalte=tab5[k];
				if(alte>hbalte)
					alte=hbalte;

			}//else
		}//mre4alte

		private void mre4abz()
		{
			// Each term is truncated to whole euros before subtracting; the result never goes
			// below 0.
			zre4=(long)zre4j-(long)fvb-(long)alte-(long)jlfreib+(long)jlhinzu;
			if(zre4<0)
				zre4=0;
			// zre4vp is the base for contributions in upevp and mvsp, which cap it in place.
			zre4vp=zre4j;
			if(kennvmt==2)
				zre4vp-=(entsch/100);
			zvbez=zvbezj-fvb;
			if(zvbez<0)
				zvbez=0;
		}//mre4abz

		/// <summary>
		/// Builds ztabfb, the fixed deductions: the supplement fvbz, anp (up to 102 for benefits
		/// plus up to 1000 for other pay), sap and efa. For stkl 6 and above, anp stays 0 and fvbz
		/// is cleared.
		/// </summary>
		private void mztabfb()
		{
			anp=0;

			// The supplement cannot exceed the remaining benefits.
			if(zvbez>=0 && zvbez<fvbz)
				fvbz=(long)Math.Floor(zvbez);
			if(stkl<6)
			{

				if(zvbez>0)
				{
					if((zvbez-fvbz)<102)
						anp=(long)Math.Ceiling(zvbez-fvbz);
					else
						anp=102;
				}
			}
			else
			{
				fvbz=0;
				fvbzso=0;
			}
			// Example: zre4 800 and zvbez 0 add 800; zre4 30000 adds the full 1000.
			if(stkl<6 && zre4>zvbez)
			{
				if((zre4-zvbez)<1000)
					anp=(long)Math.Ceiling(anp+zre4-zvbez);
				else 
					anp+=1000;
			}//if
			// kztab 2 for class 3 makes upmlst halve x and the tariff double st.
			kztab=1;
			switch(stkl)
			{
				case 1:
					sap=36;
					// zkf is truncated to tenths first. Example: zkf 1.5 gives 15*7008/10=10512.
					kfb=(long)((10*zkf))*7008/10;
					
					break;

				case 2:
					efa=1308;
					sap=36;
					kfb=(long)((10*zkf))*7008/10;

					break;
				case 3:
					kztab=2;
					sap=36;
					kfb=(long)((10*zkf))*7008/10;

					break;
				case 4:
					sap=36;
					kfb=(long)((10*zkf))*3504/10;

					break;
				case 5:
					sap=36;
					kfb=0;
					break;

				default:
					kfb=0;
					break;

			}//switch

			// efa is assigned only for tax class 2 here; efa and sap are reset to 0 at the start
			// of each calculation, so no value from an earlier call is carried into ztabfb.
			ztabfb=efa+anp+sap+fvbz;
		}//mztabfb
		/// <summary>
		/// Same steps as mztabfb with higher efa and kfb amounts (1908, 7152, 3576); used when
		/// dez15 is set.
		/// </summary>
		private void mztabfbn()
		{
			anp=0;

			if(zvbez>=0 && zvbez<fvbz)
				fvbz=(long)zvbez;
			if(stkl<6)
			{

				if(zvbez>0)
				{
					if((zvbez-fvbz)<102)
						anp=(long)Math.Ceiling(zvbez)-fvbz;
					else
						anp=102;
				}
			}
			else
			{
				fvbz=0;
				fvbzso=0;
			}
			if(stkl<6 && zre4>zvbez)
			{
				if((zre4-zvbez)<1000)
					anp+=(long)Math.Ceiling(zre4-zvbez);
				else 
					anp+=1000;
			}//if
			kztab=1;
			switch(stkl)
			{
				case 1:
					sap=36;
					kfb=(long)((10*zkf))*7152/10;
					
					break;

				case 2:
					efa=1908;
					sap=36;
					kfb=(long)((10*zkf))*7152/10;

					break;
				case 3:
					kztab=2;
					sap=36;
					kfb=(long)((10*zkf))*7152/10;

					break;
				case 4:
					sap=36;
					kfb=(long)((10*zkf))*3576/10;

					break;
				case 5:
					sap=36;
					kfb=0;
					break;

				case 6:
					kfb=0;
					break;

			}//switch

			ztabfb=efa+anp+sap+fvbz;
		}//mztabfbn

		/// <summary>
		/// upevp first sets vsp. With kennvmt 1, extra income vmt plus vkapa is spread: the tax on
		/// one fifth of it is added and multiplied by five. Example: 5000 without it and 5600 with
		/// the fifth give (600*5)+5000=8000.
		/// </summary>
		private void mlstjahr()
		{
			upevp();
			if(kennvmt==1)
			{
				zve=zre4-ztabfb-vsp-(vmt/100)-(vkapa/100);
				if(zve<0)
				{
					// If the base is negative, the whole sum including the extra is divided by
					// five and the tax is multiplied by five.
					zve=(zve+(vmt/100)+(vkapa/100))/5;
					upmlst();
					st*=5;
				}//if
				else
				{
					upmlst();
					stovmt=st;
					// Dividing the cents by 500 converts to euros and takes one fifth in one long
					// division.
					zve+=((vmt+vkapa)/500);
					upmlst();
					st=(st-stovmt)*5+stovmt;
				}//else
			}//if
				
			else
			{
				zve=zre4-ztabfb-vsp;
				upmlst();
			}//else
		}//mlstjahr

		private void upvkvlzz()
		{
			upvkv();
			jw=vkv;
			upanteil();
			vkvlzz=anteil1;
		}//upvkvlzz

		/// <summary>
		/// Uses the vsp2 and vsp3 left by the last upevp, taking the larger one in cents when pkv
		/// is above 0.
		/// </summary>
		private void upvkv()
		{
			if(pkv>0)
			{
				if(vsp2>vsp3)
					vkv=(long)(vsp2*100);
				else
					vkv=(long)(vsp3*100);
			}//if
			else
				vkv=0;	

		}//upvkv

		private void uplstlzz()
		{
			jw=lstjahr*100;
			upanteil();
			lstlzz=anteil1;
		}//uplstlzz

		/// <summary>
		/// Classes below 5 use the tariff directly on x; classes 5 and 6 go through mst5_6.
		/// </summary>
		private void upmlst()
		{
			if(zve<1)
			{
				zve=0;
				x=0;
			}//if
			else
				x=Math.Floor(zve/kztab);
			if(stkl<5)
			{
				if(dez15)
					uptab15();
				else
					uptab14();
			}//if
			else
				mst5_6();
		}//upmlst

		/// <summary>
		/// vsp1 is the capped base times tbsvorv times rvsatzan. Example: 40000*0.6*0.0935 = 2244.
		/// vsp2 is 12 percent, capped at 1900, or 3000 for class 3. The larger of vspn and mvsp's
		/// vsp is kept.
		/// </summary>
		private void upevp()
		{
			if(krv>1)
				vsp1=0;
			else
			{
				if(zre4vp>bbgrv)
					zre4vp=bbgrv;
				vsp1=tbsvorv*zre4vp;
				vsp1=vsp1*rvsatzan;
			}//else
			vsp2=(decimal)0.12*zre4vp;
			if(stkl==3)
				vhb=3000;
			else
				vhb=(decimal)1900;

			if(vsp2>vhb)
				vsp2=vhb;
			vspn=Math.Ceiling(vsp1+vsp2);
			mvsp();
			if(vspn>vsp)
				vsp=vspn;
		}//upevp

		/// <summary>
		/// zre4vp is capped here too, after vsp2 was taken. pkv above 0 uses pkpv monthly cents
		/// times 12; pkv 2 subtracts the employer share. Example statutory: 40000*(0.079+0.01175) =
		/// 3630.
		/// </summary>
		private void mvsp()
		{
			if(zre4vp>bbgkvpv)
				zre4vp=bbgkvpv;
			if(pkv>0)
			{
				if(stkl==6)
					vsp3=0;
				else
				{
					vsp3=(decimal)(pkpv*12/100);
					if(pkv==2)
					{		
						vsp3-=zre4vp*(kvsatzag+pvsatzag);
					}
				}
			}
			else
				vsp3=zre4vp*(kvsatzan+pvsatzan);
			vsp=Math.Ceiling(vsp3+vsp1);
		}//mvsp

		/// <summary>
		/// For zzx above 26441, the tax at 26441 is taken and each euro above adds 42 percent.
		/// 73140.06 equals (200584-26441)*0.42, so above 200584 the rate is 45 percent.
		/// </summary>
		private void mst5_6()
		{
			zzx=(long)x;
			if(zzx>26441)
			{
				zx=26441;
				up5_6();
				if(zzx>200584)
				{
					st=(long)(st+73140.06);
					st=(long)(Math.Floor(st+(zzx-200584)*0.45));
				}
				else
					st=(long)(Math.Floor(st+(zzx-26441)*0.42));

			}//if
			else
			{
				// Between 9763 and 26441 the result is the smaller of the direct value and the
				// value at 9763 plus 42 percent on the excess.
				zx=zzx;
				up5_6();			
				if(zzx>9763)
				{
					vergl=st;
					zx=9763;
					up5_6();
					hoch=(long)Math.Floor(st+(zzx-9763)*0.42);
					if(hoch<vergl)
						st=hoch;
					else 
						st=vergl;
				}
			}
		}//mst5_6

		/// <summary>
		/// Gives the larger of 14 percent of zx and twice the gap between the tariff at 1.25 and
		/// 0.75 times zx. kztab is 1 here because only class 3 sets 2. Example: zx 10000 gives mist
		/// 1400.
		/// </summary>
		private void up5_6()
		{
			x=(decimal)(zx*1.25);
			if(dez15)
				uptab15();
			else
				uptab14();
			st1=st;
			x=(decimal)zx*0.75M;
			if(dez15)
				uptab15();
			else
				uptab14();

			st2=st;
			diff=(st1-st2)*2;
			mist=(long)Math.Floor(zx*0.14);
			if(mist>diff)
				st=mist;
			else
				st=diff;
		}//up5_6

		/// <summary>
		/// The surcharge is 5.5 percent of jbmg, limited to 20 percent of the excess over 972 per
		/// kztab. Example: jbmg 1000 gives min(55, 5.6) = 5.6, so jw is 560.
		/// </summary>
		private void msolz()
		{
			solzfrei=kztab*972;
			if(jbmg>solzfrei)
			{
				solzj=(decimal)Math.Floor(jbmg*5.5)/100;
				solzmin=(decimal)((jbmg-solzfrei)*20)/100;
				if(solzmin<solzj)
					solzj=solzmin;
				jw=(long)(solzj*100);
				upanteil();
				solzlzz=anteil1;
			}//if
			else
				solzlzz=0;
			// bk is the annual tax base in cents scaled to the period, and only when r is above 0.
			if(r>0)
			{
				jw=jbmg*100;
				upanteil();
				bk=anteil1;
			}//if
			else
				bk=0;
		}//msolz

		/// <summary>
		/// Scales annual cents jw to the period with long division, then /100 and floor. Example:
		/// lzz 2 with 120000 gives 12000000/12 = 1000000, then 10000. Other lzz values leave
		/// anteil1 as it was.
		/// </summary>
		private void upanteil()
		{
			switch (lzz)
			{
				case 1:
					anteil1=jw;
					break;
				case 2:
					anteil1=(long)Math.Floor((decimal)Math.Round((decimal)(jw*100/12))/100);
					break;
				case 3:
					anteil1=(long)Math.Floor((decimal)Math.Round((decimal)(jw*700/360))/100);
					break;
				case 4:
					anteil1=(long)Math.Floor((decimal)Math.Round((decimal)(jw*100/360))/100);
					break;
			}//switch
		}//upanteil

		/// <summary>
		/// With lzz 1 from here on, upanteil passes values through and mre4 prorates by zmvb, so
		/// zmvb 0 is treated as 12 to keep the allowance whole.
		/// </summary>
		private void msonst()
		{
			lzz=1;
			if(zmvb==0)
				zmvb=12;
			if(sonstb==0)
			{
				vkvsonst=0;
				lstso=0;
				sts=0;
				solzs=0;
				bks=0;
			}//if
			else
			{
				// mosonst gives lstoso, the tax without the payment; the run below includes
				// sonstb, vbs and sterbe.
				mosonst();
				upvkv();
				vkvsonst=vkv;
				// The cents are summed and divided as long, so the cent part is dropped before the
				// decimal cast.
				zre4j=(decimal)((jre4+sonstb)/100);
				zvbezj=(decimal)((jvbez+vbs)/100);
				vbezbso=sterbe;
				mre4sonst();
				mlstjahr();
				upvkv();
				vkvsonst=vkv-vkvsonst;
				lstso=st*100;
				sts=(long)((lstso-lstoso)*f);
				if(sts<0)
					sts=0;
			
				// Example: sts 10000 gives floor(55000)/100 = 550.
				solzs=((long)(Math.Floor(sts*5.5)))/100;
				if(r>0)
					bks=sts;
				else
					bks=0;
			}//else
		}//msonst

		/// <summary>
		/// lst1 is the tax without vmt and vkapa, reused from msonst when available. lst3 adds them
		/// in full and lst2 uses the fifth method. stv is the smaller increase, floored at 0 and
		/// then scaled by f.
		/// </summary>
		private void mvmt()
		{
			if(vkapa<0)
				vkapa=0;
			if(vmt+vkapa>0)
			{
				if(lstso==0)
				{
					mosonst();
					lst1=lstoso;
				}//if
				else
				{
					lst1=lstso;
				}//else
				vbezbso=sterbe+vkapa;
				zre4j=(decimal)((jre4+sonstb+vmt+vkapa)/100);
				zvbezj=(jvbez+vbs+vkapa)/100;
				kennvmt=2;
				mre4sonst();
				mlstjahr();
				lst3=st*100;
				// mlstjahr capped zre4vp in place, so mre4abz rebuilds it before the kennvmt 1
				// run.
				mre4abz();
				zre4vp=zre4vp-(decimal)(jre4ent/100)-(decimal)(sonstent/100);
				kennvmt=1;
				mlstjahr();
				lst2=st*100;
				stv=lst2-lst1;
				lst3=lst3-lst1;
				if(lst3<stv)
					stv=lst3;
				if(stv<0)
					stv=0;
				else
					stv=(long)Math.Floor(stv*f);
				solzv=(long)Math.Floor((decimal)(stv*5.5))/100;
				if(r>0)
					bkv=stv;
				else
					bkv=0;
			}//if
			else
			{
				stv=0;
				solzv=0;
				bkv=0;
			}
		}//mvmt

		/// <summary>
		/// Annual tax on jre4 and jvbez alone, using fvb and fvbz rather than the vbezbso variants;
		/// the result lstoso is in cents.
		/// </summary>
		private void mosonst()
		{
			zre4j=(decimal)(jre4/100);
			zvbezj=(decimal)(jvbez/100);
			jlfreib=(decimal)(jfreib/100);
			jlhinzu=(decimal)(jhinzu/100);
			mre4();
			mre4abz();
			zre4vp-=jre4ent/100;
			if(dez15)
				mztabfbn();
			else
				mztabfb();
			mlstjahr();
			lstoso=st*100;
		}//mosonst

		/// <summary>
		/// fvbso replaces fvb before mre4abz, and fvbzso replaces fvbz before mztabfb, because each
		/// of those reads the replaced field.
		/// </summary>
		private void mre4sonst()
		{
			mre4();
			fvb=fvbso;
			mre4abz();
			zre4vp=zre4vp-(decimal)(jre4ent/100)-(decimal)(sonstent/100);
			fvbz=fvbzso;

			if(dez15)
				mztabfbn();
			else
				mztabfb();

		}//mre4sonst

		/// <summary>
		/// Tariff on x in euros: zero below 8355, two quadratic zones with y in ten-thousands and
		/// rw floored to three decimals, then 42 and 45 percent linear zones. Example: x 10000
		/// gives y 0.1646, rw 1560.415, st 256.
		/// </summary>
		private void uptab14()
		{
			if(x<8355)
				st=0;
			else
			{
				if(x<13470)
				{
					y=(x-(decimal)8354)/10000;
					rw=y*(decimal)974.58;
					rw=Math.Floor(rw*(decimal)1000)/(decimal)1000;
					rw=rw+(decimal)1400;
					st=(long)Math.Floor(rw*y);
				}//if
				else
				{
					if(x<52882)
					{
						y=(x-(decimal)13469)/10000;
						rw=y*(decimal)228.74;
						rw=Math.Floor(rw*(decimal)1000)/(decimal)1000;
						rw=rw+(decimal)2397;
						rw=rw*y;
						st=(long)Math.Floor(rw+(decimal)971);
					}//if
					else
					{
						if(x<250731)
							st=(long)Math.Floor(x*(decimal)0.42-(decimal)8239);
						else
							st=(long)Math.Floor(x*(decimal)0.45-(decimal)15761);
					}//else

				}//else
			}//else
			// Multiplying by kztab undoes the halving of x in upmlst.
			st*=kztab;
		}//uptab14

		/// <summary>
		/// Same zones with other constants. The middle zone works in cents (times 100 plus 94868,
		/// then long division by 100), so the constant keeps its cents.
		/// </summary>
		private void uptab15()
		{
			if(x<8473)
				st=0;
			else
			{
				if(x<13470)
				{
					y=(x-(decimal)8472)/10000;
					rw=y*(decimal)997.6;
					rw=Math.Floor(rw*(decimal)1000)/(decimal)1000;
					rw=rw+(decimal)1400;
					st=(long)Math.Floor(rw*y);
				}//if
				else
				{
					if(x<52882)
					{
						y=(x-(decimal)13469)/10000;
						rw=y*(decimal)228.74;
						rw=Math.Floor(rw*(decimal)1000)/(decimal)1000;
						rw=rw+(decimal)2397;
						rw=rw*y;
						st=(long)Math.Floor(rw*(decimal)100+(decimal)94868);
						st/=(long)100;
					}//if
					else
					{
						if(x<250731)
							st=(long)Math.Floor(x*(decimal)0.42-(decimal)8261.29);
						else
							st=(long)Math.Floor(x*(decimal)0.45-(decimal)15783.19);
					}//else

				}//else
			}//else
			st*=kztab;
		}//uptab15

		/// <summary>
		/// Same structure as uptab14 with its own thresholds and constants.
		/// </summary>
		private void uptab10_alt()
		{
			if(x<8005)
				st=0;
			else
			{
				if(x<13470)
				{
					y=(x-(decimal)8004)/10000;
					rw=y*(decimal)912.17;
					rw=Math.Floor(rw*(decimal)1000)/(decimal)1000;
					rw=rw+(decimal)1400;
					st=(long)Math.Floor(rw*y);
				}//if
				else
				{
					if(x<52882)
					{
						y=(x-(decimal)13469)/10000;
						rw=y*(decimal)228.74;
						rw=Math.Floor(rw*(decimal)1000)/(decimal)1000;
						rw=rw+(decimal)2397;
						rw=rw*y;
						st=(long)Math.Floor(rw+(decimal)1038);
					}//if
					else
					{
						if(x<250731)
							st=(long)Math.Floor(x*(decimal)0.42-(decimal)8172);
						else
							st=(long)Math.Floor(x*(decimal)0.45-(decimal)15694);
					}//else

				}//else
			}//else
			st*=kztab;
		}//uptab10_alt

		/// <summary>
		/// Rounds to the nearest whole number, with an exact .5 going down. Example: 2.5 gives 2
		/// and 2.51 gives 3.
		/// </summary>
		private long rounddown(decimal a)
		{
			long b=(long)a;
			if((a-b)<=0.5M)
				return b;
			else
				return b+1;

		}//rounddown

		/// <summary>
		/// Rounds any positive fraction up. Example: 2.01 gives 3.
		/// </summary>
		private long roundup(decimal a)
		{
			long b=(long)a;
			if((a-b)>0)
				return b+1;
			else
				return b;

		}//roundup

		private long RoundUpToWholeEuro(decimal a)
        {
            return roundup(a);
		}
        private long RoundDownToWholeEuro(decimal a)
        {
            return (long)a;
		}
        private long RoundUpToWholeCent(decimal p)
        {
            return roundup(p * 100) / 100;
		}
        private long RoundDownToWholeCent(decimal p)
        {
            return rounddown(p * 100) / 100;
		}
 
		/// <summary>
		/// Indexed by j: 0.400 at indices 0 and 1, falling by 0.016 to 0.160 at 16, then by 0.008
		/// to 0 at 36.
		/// </summary>
		public decimal[] tab1=new decimal[]{(decimal)0.400,(decimal)0.400,(decimal)0.384,(decimal)0.368,(decimal)0.352,(decimal)0.336,(decimal)0.320,
										(decimal)0.304,(decimal)0.288,(decimal)0.272,(decimal)0.256,(decimal)0.240,(decimal)0.224,(decimal)0.208,
										(decimal)0.192,(decimal)0.176,(decimal)0.160,(decimal)0.152,(decimal)0.144,(decimal)0.136,(decimal)0.128,
										(decimal)0.120,(decimal)0.112,(decimal)0.104,(decimal)0.096,(decimal)0.088,(decimal)0.080,(decimal)0.072,
										(decimal)0.064,(decimal)0.056,(decimal)0.048,(decimal)0.040,(decimal)0.032,(decimal)0.024,(decimal)0.016,
										(decimal)0.008,(decimal)0.000};

		/// <summary>
		/// Caps fvb: 3000, falling by 120 to 1200 at index 16, then by 60 to 0.
		/// </summary>
		public long[] tab2=new long[]{3000,3000,2880,2760,2640,2520,2400,2280,2160,2040,1920,1800,1680,
										1560,1440,1320,1200,1140,1080,1020,960,900,840,780,720,660,600,540,480,
										420,360,300,240,180,120,60,0};
		/// <summary>
		/// Supplement by j: 900, falling by 36 to 360, then by 18 to 0.
		/// </summary>
		public long[] tab3=new long[]{900,900,864,828,792,756,720,684,648,612,576,540,504,468,432,396,360,342,324,306,288,270,252,234,216,198,180,162,144,126,108,90,72,54,36,18,0};
		/// <summary>
		/// Same values as tab1 but indexed by k from ajahr in mre4alte.
		/// </summary>
		public decimal[] tab4=new decimal[]{(decimal)0.400,(decimal)0.400,(decimal)0.384,(decimal)0.368,(decimal)0.352,(decimal)0.336,(decimal)0.320,
											(decimal)0.304,(decimal)0.288,(decimal)0.272,(decimal)0.256,(decimal)0.240,(decimal)0.224,(decimal)0.208,
											(decimal)0.192,(decimal)0.176,(decimal)0.160,(decimal)0.152,(decimal)0.144,(decimal)0.136,(decimal)0.128,
											(decimal)0.120,(decimal)0.112,(decimal)0.104,(decimal)0.096,(decimal)0.088,(decimal)0.080,(decimal)0.072,
											(decimal)0.064,(decimal)0.056,(decimal)0.048,(decimal)0.040,(decimal)0.032,(decimal)0.024,(decimal)0.016,
											(decimal)0.008,(decimal)0.000};

		/// <summary>
		/// Caps alte: 1900, falling by 76 to 760 at index 16, then by 38 to 0.
		/// </summary>
		public long[] tab5=new long[]{1900,1900,1824,1748,1672,1596,1520,1444,1368,1292,1216,1140,1064,988,912,836,760,722,
										684,646,608,570,532,494,456,418,380,342,304,266,228,190,152,114,76,38,0};
	}//class
}//namespace
