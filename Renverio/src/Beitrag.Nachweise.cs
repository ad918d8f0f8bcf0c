/*
 * Builds the contribution statements (Beitragsnachweise) for a month, one per health-insurance
 * key, either as one merged RTF document for printing or as data records that are handed to the
 * message archive for sending. The RTF path copies a template and fills its bracketed placeholders
 * from the employer data, the insurer address and the Bdaten amounts that buildwerte returns. The
 * send path feeds the same amounts into SyroZa.Beitragsnachweis. Both paths share one step: the
 * key "98000006" is duplicated in the list so that it yields two statements. The form part fills
 * up to twenty insurer rows on load and decides whether the send controls are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Summary description for Beitrag.
	/// </summary>
	public partial class Beitrag : Form
	{
		/// <summary>
		/// Fills one template copy per entry of kks and concatenates them into rtf; zahlbetrag ends
		/// up holding the total of the last entry only, because each pass overwrites it. kks must
		/// hold at least one entry, since rtf starts null and is only set inside the loop before
		/// the final Replace.
		/// </summary>
		static public void beitragAusgabe(ArrayList kks,SyroZa.Renverio renverio,SyroZa.Monat monat,out string text,out string rtf,out long zahlbetrag)
		{ zahlbetrag=0;
			rtf=text=null;
			string rtfTemplate=Rtf.readTemplate("beitrag.rtf");
			string rtfBeitrag="";

			// Appends a second "98000006" to kks when a qualifying person is found, so the print
			// loop below visits that key twice. The list passed in is changed for the caller too.
			for( int j=0;j<kks.Count;++j)
			{ string kasse=(string)kks[j];
				if(kasse=="98000006")
					foreach(string s in monat.personen.Keys)
				{	Person p=monat.personen[s];
					// A person qualifies when insured with this key, with a pgs other than 109 and
					// 110, and with a bgs that does not start with '6'.
					if(p.an.kkasse=="98000006" && p.an.pgs!=109 && p.an.pgs!=110 && p.an.bgs[0]!='6')
					{ kks.Add("98000006");
						// Setting j past the end stops the outer loop after the break, so at most
						// one extra entry is ever appended, even if kks holds the key more than
						// once.
						j=kks.Count+10;
						break;
					}
				}
			}

			// Cleared after the first "98000006" entry, so only that first visit gets the reduced
			// layout (notKnapp false). The appended duplicate is rendered with the full layout.
			bool useTemplate1=true;

			for(int i=0;i<kks.Count;++i)
			{ Bdaten k=default(Bdaten),kk1,kk2;
				string kasse=(string)kks[i];
				bool notKnapp=true;
				// Every other key always uses the full layout and calls buildwerte with false.
				if(kasse=="98000006")
				{ if(useTemplate1)
					{	notKnapp=false;
						buildwerte(renverio,monat,kasse,out k,out kk1,out kk2,useTemplate1);
						useTemplate1=false;
					}
					else
					{ buildwerte(renverio,monat,kasse,out k,out kk1,out kk2,useTemplate1);
					}
				}
				else
				  buildwerte(renverio,monat,kasse,out k,out kk1,out kk2,false); 


				// Each entry starts again from the untouched template, because Replace returns a
				// new string and the previous page must not leak its values into this one.
				rtfBeitrag=rtfTemplate;
				// The tax number label and value are printed only in the reduced layout and are
				// blanked otherwise.
				if(notKnapp)
				{ rtfBeitrag=rtfBeitrag.Replace("[KStNr]","");
					rtfBeitrag=rtfBeitrag.Replace("[StNr]","");
				}
				else
				{ rtfBeitrag=rtfBeitrag.Replace("[KStNr]","StNr:");
					rtfBeitrag=rtfBeitrag.Replace("[StNr]",renverio.fst.stnr);
				}
				// Exactly one of the two boxes gets an "X", depending on renverio.isWest().
				rtfBeitrag=rtfBeitrag.Replace("[ro]",renverio.isWest()?"":"X");
				rtfBeitrag=rtfBeitrag.Replace("[rw]",renverio.isWest()?"X":"");
				
				string clsDatum = BC.StrFn.convertDateTimeToString(System.DateTime.Today,"dd.MM.yy");
				rtfBeitrag=rtfBeitrag.Replace("[BtrNr]",renverio.fst.bnr);
				rtfBeitrag=rtfBeitrag.Replace("[AGName]",renverio.fst.ma.name1);
				rtfBeitrag=rtfBeitrag.Replace("[AGStrasse]",renverio.fst.ma.strasse);
				rtfBeitrag=rtfBeitrag.Replace("[Zeitraum]",vonbis(monat.monat,monat.jahr));

				string adr=renverio.fst.ma.plz;
				adr+="  ";
				adr+=renverio.fst.ma.ort;
				rtfBeitrag=rtfBeitrag.Replace("[AGOrt]",adr);

				adr=renverio.kkassen[kasse].name;
				string adr1="";

				// For these three insurer numbers the recipient address is taken from the first
				// person whose vsw.bn matches. If no person matches, [Name] and [Strasse] stay in
				// the text unreplaced and [Ort] becomes empty.
				if(renverio.kkassen[kasse].bn=="99990009" || renverio.kkassen[kasse].bn=="99990001" || renverio.kkassen[kasse].bn=="34219242")
				{ foreach(string k1 in monat.personen.Keys)
					{ Person p=monat.personen[k1];
						if(p.vsw!=null && p.vsw.bn==renverio.kkassen[kasse].bn)
						{ rtfBeitrag=rtfBeitrag.Replace("[Name]",p.vsw.anschrift.name1);
							rtfBeitrag=rtfBeitrag.Replace("[Strasse]",p.vsw.anschrift.strasse);
							adr1=p.vsw.anschrift.plz+" ";
							adr1+=p.vsw.anschrift.ort;
							break;
						}
					}
				}
				else if(notKnapp)
				{ rtfBeitrag=rtfBeitrag.Replace("[Name]",renverio.kkassen[kasse].adresse.name);
					rtfBeitrag=rtfBeitrag.Replace("[Strasse]",renverio.kkassen[kasse].adresse.strasse);
					adr1=renverio.kkassen[kasse].adresse.plz+" ";
					adr1=adr1+renverio.kkassen[kasse].adresse.ort+" ";
				}
				else
				{	rtfBeitrag=rtfBeitrag.Replace("[Name]","");
					rtfBeitrag=rtfBeitrag.Replace("[Strasse]","Minijobzentrale");
					adr1=renverio.kkassen[kasse].adresse.plz+" ";
					adr1+=renverio.kkassen[kasse].adresse.ort;
				}
				rtfBeitrag=rtfBeitrag.Replace("[Ort]",adr1);
				// From 2015 on, the health rows use the Ne amounts and the extra [KVZB] row.
				// Earlier years fill [KV1] to [KV3] from the plain amounts and leave [KVZB]
				// untouched.
				if(monat.jahr>=2015)
				{	rtfBeitrag=rtfBeitrag.Replace("[KV1]",notKnapp?Gehalt.zahl10(k.bg1000Ne):Gehalt.zahl10(k.bg6000));
					rtfBeitrag=rtfBeitrag.Replace("[KV2]",Gehalt.zahl10(k.bg2000Ne));
					rtfBeitrag=rtfBeitrag.Replace("[KV3]",Gehalt.zahl10(k.bg3000Ne));
					rtfBeitrag=rtfBeitrag.Replace("[KVZB]",Gehalt.zahl10(k.bgKvZb));
				}
				else
				{ rtfBeitrag=rtfBeitrag.Replace("[KV1]",notKnapp?Gehalt.zahl10(k.bg1000):Gehalt.zahl10(k.bg6000));
					rtfBeitrag=rtfBeitrag.Replace("[KV2]",Gehalt.zahl10(k.bg2000));
					rtfBeitrag=rtfBeitrag.Replace("[KV3]",Gehalt.zahl10(k.bg3000));
					rtfBeitrag=rtfBeitrag.Replace("[KV3]",Gehalt.zahl10(k.bg3000));
				}
				rtfBeitrag=rtfBeitrag.Replace("[RV1]",Gehalt.zahl10(k.bg0100));
				rtfBeitrag=rtfBeitrag.Replace("[RV2]",notKnapp?Gehalt.zahl10(k.bg0300):Gehalt.zahl10(k.bg0500));
				rtfBeitrag=rtfBeitrag.Replace("[AV1]",Gehalt.zahl10(k.bg0010));
				rtfBeitrag=rtfBeitrag.Replace("[AV2]",Gehalt.zahl10(k.bg0020));

				// In the reduced layout the values move up one row. [PV] shows bgU1, [U1] shows
				// bgU2, [U2] shows bgIU and [INSO] shows st, which matches the label and code
				// swaps further down.
				if(notKnapp)
				{ rtfBeitrag=rtfBeitrag.Replace("[PV]",Gehalt.zahl10(k.bg0001));
					rtfBeitrag=rtfBeitrag.Replace("[U1]",Gehalt.zahl10(k.bgU1));
					rtfBeitrag=rtfBeitrag.Replace("[U2]",Gehalt.zahl10(k.bgU2));
					rtfBeitrag=rtfBeitrag.Replace("[INSO]",Gehalt.zahl10(k.bgIU));
				}
				else
				{ rtfBeitrag=rtfBeitrag.Replace("[PV]",Gehalt.zahl10(k.bgU1));
					rtfBeitrag=rtfBeitrag.Replace("[U1]",Gehalt.zahl10(k.bgU2));
					rtfBeitrag=rtfBeitrag.Replace("[U2]",Gehalt.zahl10(k.bgIU));
					rtfBeitrag=rtfBeitrag.Replace("[INSO]",Gehalt.zahl10(k.st));
				}
				// [GG] is the sum of all group amounts. For 2015 and later it also includes bgKvZb
				// and uses the Ne health amounts. The sum is stored in zahlbetrag for the later
				// [SUMME].
				if(monat.jahr>=2015)
				{	rtfBeitrag=rtfBeitrag.Replace("[GG]",Gehalt.zahl10(zahlbetrag=
					k.bg1000Ne+k.bg2000Ne+k.bg3000Ne+k.bg6000+k.bg0100+k.bg0300+k.bg0500+k.bg0010+k.bg0020+k.bg0001+k.bgU1+k.bgU2+k.st+k.bgIU+k.bgKvZb));
					rtfBeitrag=rtfBeitrag.Replace("[KVP]",Gehalt.zahl10(k.fKvKvNe));
					rtfBeitrag=rtfBeitrag.Replace("[KVPZB]",Gehalt.zahl10(k.fKvZb));
					rtfBeitrag=rtfBeitrag.Replace("[PVP]",Gehalt.zahl10(k.fKvPv));
				}
				else
				{ rtfBeitrag=rtfBeitrag.Replace("[GG]",Gehalt.zahl10(zahlbetrag=
							k.bg1000+k.bg2000+k.bg3000+k.bg6000+k.bg0100+k.bg0300+k.bg0500+k.bg0010+k.bg0020+k.bg0001+k.bgU1+k.bgU2+k.st+k.bgIU));
					rtfBeitrag=rtfBeitrag.Replace("[KVP]",Gehalt.zahl10(k.fKvKv));
					rtfBeitrag=rtfBeitrag.Replace("[KVPZB]",Gehalt.zahl10(0));
					rtfBeitrag=rtfBeitrag.Replace("[PVP]",Gehalt.zahl10(k.fKvPv));
				}

				SyroZa.Kkassen.KK2 kk=renverio.kkassen[kasse];
				// getErst returns a rate for this insurer, and the refund is scaled as
				// k.erst*erst/10000 with integer division. For example, k.erst 5000 with erst 8000
				// gives 4000; erst 0 gives 0.
				int erst=getErst(renverio,monat,kk);
				k.erst=k.erst*erst/10000;
				rtfBeitrag=rtfBeitrag.Replace("[ERST]",Gehalt.zahl10(k.erst));
				// [SUMME] is the [GG] total plus fKvKv and fKvPv minus the scaled refund. It adds
				// fKvKv even in the 2015+ branch, where [KVP] shows fKvKvNe.
				rtfBeitrag=rtfBeitrag.Replace("[SUMME]",Gehalt.zahl10(zahlbetrag=zahlbetrag+k.fKvKv+k.fKvPv-k.erst));
				// In the reduced layout these labels are renamed or blanked so that the shifted
				// value rows above read correctly.
				rtfBeitrag=rtfBeitrag.Replace("[allgemeiner Beitrag]",notKnapp?"allgemeiner Beitrag":"für ger. Beschäftigte");
				rtfBeitrag=rtfBeitrag.Replace("[erhhter Beitrag]",notKnapp?"erhöhter Beitrag":"");
				rtfBeitrag=rtfBeitrag.Replace("[ermigter Beitrag]",notKnapp?"ermäßigter Beitrag":"");

				rtfBeitrag=rtfBeitrag.Replace("[RVvoller Beitrag]",notKnapp?"voller Beitrag":"");
				rtfBeitrag=rtfBeitrag.Replace("[RVhalber Beitrag]",notKnapp?"halber Beitrag":"für ger. Beschäftigte");
				rtfBeitrag=rtfBeitrag.Replace("[voller Beitrag]",notKnapp?"voller Beitrag":"");
				rtfBeitrag=rtfBeitrag.Replace("[halber Beitrag]",notKnapp?"halber Beitrag":"");
				rtfBeitrag=rtfBeitrag.Replace("[Beitrge zur Arbeitsfrderung]",notKnapp?"Beiträge zur Arbeitsförderung":"");
				rtfBeitrag=rtfBeitrag.Replace("[Beitrge zur Pflegeversicherung]",notKnapp?"Beiträge zur Pflegeversicherung":"Umlage für Krankheitsaufwendungen");
				rtfBeitrag=rtfBeitrag.Replace("[Umlage fr Krankheitsaufwendungen]",notKnapp?"Umlage für Krankheitsaufwendungen":"Umlage für Mutterschaftsaufwendungen");
				rtfBeitrag=rtfBeitrag.Replace("[Umlage fr Mutterschaftsaufwendungen]",notKnapp?"Umlage für Mutterschaftsaufwendungen":"Umlage zur Insolvenzversicherung");
				rtfBeitrag=rtfBeitrag.Replace("[Umlage zur Insolvenzversicherung]",notKnapp?"Umlage zur Insolvenzversicherung":"Pauschale Lohnsteuer");

				// The group codes printed next to each row follow the same notKnapp switch. For
				// example, [1000] becomes "6000" and [0001] becomes "U1" in the reduced layout.
				rtfBeitrag=rtfBeitrag.Replace("[1000]",notKnapp?"1000":"6000");
				rtfBeitrag=rtfBeitrag.Replace("[2000]",notKnapp?"2000":"");
				rtfBeitrag=rtfBeitrag.Replace("[3000]",notKnapp?"3000":"");
				rtfBeitrag=rtfBeitrag.Replace("[0300]",notKnapp?"0300":"0500");
				rtfBeitrag=rtfBeitrag.Replace("[0400]",notKnapp?"0400":"");
				rtfBeitrag=rtfBeitrag.Replace("[0010]",notKnapp?"0010":"");
				rtfBeitrag=rtfBeitrag.Replace("[0020]",notKnapp?"0020":"");

				rtfBeitrag=rtfBeitrag.Replace("[0001]",notKnapp?"0001":"U1");
				rtfBeitrag=rtfBeitrag.Replace("[KU1]",notKnapp?"U1":"U2");
				rtfBeitrag=rtfBeitrag.Replace("[KU2]",notKnapp?"U2":"INSO");
				rtfBeitrag=rtfBeitrag.Replace("[KINSO]",notKnapp?"INSO":"St");
				// The printed statement has no date or TAN; only beitragAusgabe_cert fills these.
				rtfBeitrag=rtfBeitrag.Replace("[Datum]","");
				rtfBeitrag=rtfBeitrag.Replace("[TAN]","");

				// rtf starts null, and += on a null string yields just rtfBeitrag, so the first
				// page needs no special case.
				rtf+=rtfBeitrag;
			}
			// Each page is a complete RTF document. Replacing the seam "}{\rtf1" between two of
			// them with \page joins them into one document with page breaks.
			rtf=rtf.Replace("}{\\rtf1","\\page");
		}

		/// <summary>
		/// Renders a single statement for insurer bn from a Bdaten the caller already computed,
		/// with the layout chosen by isNotKnapp. Unlike beitragAusgabe, it fills in today's date
		/// and the TAN.
		/// </summary>
		static public void beitragAusgabe_cert(string bn,SyroZa.Renverio renverio,SyroZa.Monat monat,int tan,out string text,out string rtf,out long zahlbetrag,Bdaten k,bool isNotKnapp)
		{ zahlbetrag=0;rtf=text=null;
			string rtfTemplate=Rtf.readTemplate("beitrag.rtf");
			string rtfBeitrag="";

			rtfBeitrag=rtfTemplate;
			if(isNotKnapp)
			{ rtfBeitrag=rtfBeitrag.Replace("[KStNr]","");
				rtfBeitrag=rtfBeitrag.Replace("[StNr]","");
			}
			else
			{ rtfBeitrag=rtfBeitrag.Replace("[KStNr]","StNr:");
				rtfBeitrag=rtfBeitrag.Replace("[StNr]",renverio.fst.stnr);
			}
			rtfBeitrag=rtfBeitrag.Replace("[ro]",renverio.isWest()?"":"X");
			rtfBeitrag=rtfBeitrag.Replace("[rw]",renverio.isWest()?"X":"");
			string clsDatum = BC.StrFn.convertDateTimeToString(System.DateTime.Today,"dd.MM.yy");
			// Today's date is formatted as dd.MM.yy.
			rtfBeitrag=rtfBeitrag.Replace("[Datum]",clsDatum);
			// The TAN is turned into text and passed through TrimStringRight with length 6.
			rtfBeitrag=rtfBeitrag.Replace("[TAN]",SyroZa.Helpers.TrimStringRight(tan.ToString(),6));
			rtfBeitrag=rtfBeitrag.Replace("[BtrNr]",renverio.fst.bnr);
			rtfBeitrag=rtfBeitrag.Replace("[AGName]",renverio.fst.ma.name1);
			rtfBeitrag=rtfBeitrag.Replace("[AGStrasse]",renverio.fst.ma.strasse);
			rtfBeitrag=rtfBeitrag.Replace("[Zeitraum]",vonbis(monat.monat,monat.jahr));

			string adr=renverio.fst.ma.plz;
			adr+="  ";
			adr+=renverio.fst.ma.ort;
			rtfBeitrag=rtfBeitrag.Replace("[AGOrt]",adr);

			adr=renverio.kkassen[bn].name;
			string adr1="";
			if(renverio.kkassen[bn].bn=="99990009" || renverio.kkassen[bn].bn=="99990001" || renverio.kkassen[bn].bn=="34219242")
			{ foreach(string k1 in monat.personen.Keys)
				{ Person p=monat.personen[k1];
					if(p.vsw!=null && p.vsw.bn==renverio.kkassen[bn].bn)
					{ rtfBeitrag=rtfBeitrag.Replace("[Name]",p.vsw.anschrift.name1);
						rtfBeitrag=rtfBeitrag.Replace("[Strasse]",p.vsw.anschrift.strasse);
						adr1=p.vsw.anschrift.plz+" ";
						adr1+=p.vsw.anschrift.ort;
						break;
					}
				}
			}
			else if(isNotKnapp)
			{ rtfBeitrag=rtfBeitrag.Replace("[Name]",renverio.kkassen[bn].adresse.name);
				rtfBeitrag=rtfBeitrag.Replace("[Strasse]",renverio.kkassen[bn].adresse.strasse);
				adr1=renverio.kkassen[bn].adresse.plz+" ";
				adr1=adr1+renverio.kkassen[bn].adresse.ort+" ";
			}
			else
			{	rtfBeitrag=rtfBeitrag.Replace("[Name]","");
				rtfBeitrag=rtfBeitrag.Replace("[Strasse]","Minijobzentrale");
				adr1=renverio.kkassen[bn].adresse.plz+" ";
				adr1+=renverio.kkassen[bn].adresse.ort;
			}
			rtfBeitrag=rtfBeitrag.Replace("[Ort]",adr1);
			// This variant always uses the plain bg1000 to bg3000 amounts, whatever the year, and
			// fills neither [KVZB] nor [KVPZB].
			rtfBeitrag=rtfBeitrag.Replace("[KV1]",isNotKnapp?Gehalt.zahl10(k.bg1000):Gehalt.zahl10(k.bg6000));
			rtfBeitrag=rtfBeitrag.Replace("[KV2]",Gehalt.zahl10(k.bg2000));
			rtfBeitrag=rtfBeitrag.Replace("[KV3]",Gehalt.zahl10(k.bg3000));
			rtfBeitrag=rtfBeitrag.Replace("[RV1]",Gehalt.zahl10(k.bg0100));
			rtfBeitrag=rtfBeitrag.Replace("[RV2]",isNotKnapp?Gehalt.zahl10(k.bg0300):Gehalt.zahl10(k.bg0500));
			rtfBeitrag=rtfBeitrag.Replace("[AV1]",Gehalt.zahl10(k.bg0010));
			rtfBeitrag=rtfBeitrag.Replace("[AV2]",Gehalt.zahl10(k.bg0020));
			if(isNotKnapp)
			{ rtfBeitrag=rtfBeitrag.Replace("[PV]",Gehalt.zahl10(k.bg0001));
				rtfBeitrag=rtfBeitrag.Replace("[U1]",Gehalt.zahl10(k.bgU1));
				rtfBeitrag=rtfBeitrag.Replace("[U2]",Gehalt.zahl10(k.bgU2));
				rtfBeitrag=rtfBeitrag.Replace("[INSO]",Gehalt.zahl10(k.bgIU));
			}
			else
			{ rtfBeitrag=rtfBeitrag.Replace("[PV]",Gehalt.zahl10(k.bgU1));
				rtfBeitrag=rtfBeitrag.Replace("[U1]",Gehalt.zahl10(k.bgU2));
				rtfBeitrag=rtfBeitrag.Replace("[U2]",Gehalt.zahl10(k.bgIU));
				rtfBeitrag=rtfBeitrag.Replace("[INSO]",Gehalt.zahl10(k.st));
			}
			// Same total as the pre-2015 branch of beitragAusgabe; it is stored in zahlbetrag for
			// [SUMME].
			rtfBeitrag=rtfBeitrag.Replace("[GG]",Gehalt.zahl10(zahlbetrag=k.bg1000+k.bg2000+k.bg3000+k.bg6000+k.bg0100+k.bg0300+k.bg0500+k.bg0010+k.bg0020+k.bg0001+k.bgU1+k.bgU2+k.st+k.bgIU));

			rtfBeitrag=rtfBeitrag.Replace("[KVP]",Gehalt.zahl10(k.fKvKv));
			rtfBeitrag=rtfBeitrag.Replace("[PVP]",Gehalt.zahl10(k.fKvPv));
			SyroZa.Kkassen.KK2 kk=renverio.kkassen[bn];
			int erst=getErst(renverio,monat,kk);
			// Same scaling as above, k.erst*erst/10000, applied to the caller's Bdaten value.
			k.erst=k.erst*erst/10000;
			rtfBeitrag=rtfBeitrag.Replace("[ERST]",Gehalt.zahl10(k.erst));
			rtfBeitrag=rtfBeitrag.Replace("[SUMME]",Gehalt.zahl10(zahlbetrag=zahlbetrag+k.fKvKv+k.fKvPv-k.erst));

			rtfBeitrag=rtfBeitrag.Replace("[allgemeiner Beitrag]",isNotKnapp?"allgemeiner Beitrag":"für ger. Beschäftigte");
			rtfBeitrag=rtfBeitrag.Replace("[erhhter Beitrag]",isNotKnapp?"erhöhter Beitrag":"");
			rtfBeitrag=rtfBeitrag.Replace("[ermigter Beitrag]",isNotKnapp?"ermäßigter Beitrag":"");

			rtfBeitrag=rtfBeitrag.Replace("[RVvoller Beitrag]",isNotKnapp?"voller Beitrag":"");
			rtfBeitrag=rtfBeitrag.Replace("[RVhalber Beitrag]",isNotKnapp?"halber Beitrag":"für ger. Beschäftigte");
			rtfBeitrag=rtfBeitrag.Replace("[voller Beitrag]",isNotKnapp?"voller Beitrag":"");
			rtfBeitrag=rtfBeitrag.Replace("[halber Beitrag]",isNotKnapp?"halber Beitrag":"");
			rtfBeitrag=rtfBeitrag.Replace("[Beitrge zur Arbeitsfrderung]",isNotKnapp?"Beiträge zur Arbeitsförderung":"");
			rtfBeitrag=rtfBeitrag.Replace("[Beitrge zur Pflegeversicherung]",isNotKnapp?"Beiträge zur Pflegeversicherung":"Umlage für Krankheitsaufwendungen");
			rtfBeitrag=rtfBeitrag.Replace("[Umlage fr Krankheitsaufwendungen]",isNotKnapp?"Umlage für Krankheitsaufwendungen":"Umlage für Mutterschaftsaufwendungen");
			rtfBeitrag=rtfBeitrag.Replace("[Umlage fr Mutterschaftsaufwendungen]",isNotKnapp?"Umlage für Mutterschaftsaufwendungen":"Umlage zur Insolvenzversicherung");
			rtfBeitrag=rtfBeitrag.Replace("[Umlage zur Insolvenzversicherung]",isNotKnapp?"Umlage zur Insolvenzversicherung":"Pauschale Lohnsteuer");

			rtfBeitrag=rtfBeitrag.Replace("[1000]",isNotKnapp?"1000":"6000");
			rtfBeitrag=rtfBeitrag.Replace("[2000]",isNotKnapp?"2000":"");
			rtfBeitrag=rtfBeitrag.Replace("[3000]",isNotKnapp?"3000":"");
			rtfBeitrag=rtfBeitrag.Replace("[0300]",isNotKnapp?"0300":"0500");

			rtfBeitrag=rtfBeitrag.Replace("[0400]",isNotKnapp?"0400":"");
			rtfBeitrag=rtfBeitrag.Replace("[0010]",isNotKnapp?"0010":"");
			rtfBeitrag=rtfBeitrag.Replace("[0020]",isNotKnapp?"0020":"");

			rtfBeitrag=rtfBeitrag.Replace("[0001]",isNotKnapp?"0001":"U1");
			rtfBeitrag=rtfBeitrag.Replace("[KU1]",isNotKnapp?"U1":"U2");
			rtfBeitrag=rtfBeitrag.Replace("[KU2]",isNotKnapp?"U2":"INSO");
			rtfBeitrag=rtfBeitrag.Replace("[KINSO]",isNotKnapp?"INSO":"St");

			rtf+=rtfBeitrag;
			// With a single document the seam replacement only has an effect if the template
			// itself contains that sequence.
			rtf=rtf.Replace("}{\\rtf1","\\page");
		}

		/// <summary>
		/// Builds a data record per insurer key and passes each record with a non-zero amount block
		/// to meldearchiv.VersendeBeitragsnachweis. Datensatz receives every record that is sent.
		/// kks is passed by ref, so the appended "98000006" stays in the caller's list.
		/// </summary>
		public static void BWNACErstellenUndVersenden(ref ArrayList kks, ref SyroZa.Renverio renverio, ref SyroZa.Monat monat, out  List<string> Datensatz)
		{
			Datensatz = new List<string>();
			int j;
			bool useTemplate1 = true;
			// Same duplication rule for "98000006" as in beitragAusgabe, including the early loop
			// exit after one append.
			for (j = 0; j < kks.Count; ++j)
			{ string kasse=(string)kks[j];
				if(kasse=="98000006")
					foreach(string s in monat.personen.Keys)
					{	Person p=monat.personen[s];
					if(p.an.kkasse=="98000006" && p.an.pgs!=109 && p.an.pgs!=110 && p.an.bgs[0]!='6')
					{ kks.Add("98000006");
						j=kks.Count+10;
						break;
					}
					}
			}
			// The first "98000006" entry calls buildwerte with true and later ones with false,
			// matching the print path so the amounts sent agree with the printed pages.
			for (int i = 0; i < kks.Count; ++i)
			{
				Bdaten k = default(Bdaten), kk1, kk2;
				string kasse = (string)kks[i];
				if (kasse == "98000006")
				{
					if (useTemplate1)
					{
						buildwerte(renverio, monat, kasse, out k, out kk1, out kk2, useTemplate1);
						useTemplate1 = false;
					}
					else
					{
						buildwerte(renverio, monat, kasse, out k, out kk1, out kk2, useTemplate1);
					}
				}
				else
					buildwerte(renverio, monat, kasse, out k, out kk1, out kk2, false);

				//Dauer

				char dauer = ' ';
				// The flag passed to WriteBWNAC is 'D' when k.dauer is 1, otherwise a space.
				if (k.dauer == 1)
					dauer = 'D';

				bool echtdaten = false;

				// The reporting period runs from the first to the last day of the month. For
				// February 2024, DaysInMonth gives 29, so the range is 1.2.2024 to 29.2.2024. The
				// three rates come from the insurer's satz for the same month.
				string text = SyroZa.Beitragsnachweis.WriteBWNAC("38033970", renverio.kkassen[kasse].wtl, renverio.meldearchiv.GetDateifolgenummer(false, renverio.kkassen[kasse].wtl).ToString(), "Beispiel Systeme GmbH", "38033970", 0, 
					"1798167", "80432000", "Beispiel Systeme GmbH", "", "Musterstraße 1", "Mustermann", "12345", "Musterstadt","0123456789","kontakt@firma.example",
					"M", "J", "", renverio.fst.bnr, kasse, dauer, new DateTime(monat.jahr, monat.monat, 1), new DateTime(monat.jahr, monat.monat, DateTime.DaysInMonth(monat.jahr, monat.monat)), k.bg1000, k.bg2000, k.bg3000, k.bg0001, k.bg0100, k.bg0300, k.bg0010, k.bg0020, k.bgIU, k.bgU1, k.bgU2, k.bg6000, k.bg0500, k.fKvKv, k.fKvPv, 0, k.st,
					renverio.fst.ma.name1, renverio.fst.ma.name2, renverio.fst.ma.strasse, renverio.fst.ma.plz, renverio.fst.ma.ort, true, renverio.kkassen[kasse].satz(monat.monat, monat.jahr).allg, renverio.kkassen[kasse].satz(monat.monat, monat.jahr).erh, renverio.kkassen[kasse].satz(monat.monat, monat.jahr).erm, 0,renverio.fst.stnr);

				// A record whose text contains this run of zero-valued signed amount fields is
				// neither stored in Datensatz nor sent.
				if (!text.Contains("+00000000000+00000000000+00000000000+00000000000"
									 + "+00000000000+00000000000+00000000000+00000000000"
									 + "+00000000000+00000000000+00000000000+00000000000"
									 + "+00000000000+00000000000+00000000000+00000000000"
									 + "+00000000000+00000000000-00000000000+00000000000"
									 + "+00000000000+00000000000+00000000000"
									 )
					)
				{
					// Ist kein Testdatensatz enthalten
					Datensatz.Add(text); //für Ausgabe jeder einzelnen BN Datensatz mit speichern
					// The file sequence number is fetched here for the order record and the send
					// call. It is requested with the same arguments as the one written into the
					// record text.
					int iDateiNummer=renverio.meldearchiv.GetDateifolgenummer(false, renverio.kkassen[kasse].wtl);
					// The order record needs the byte length of the data record, so the text is
					// converted with StringToByte before measuring it.
					string AuftragsSatz=SyroZa.Beitragsnachweis.CreateAuftragssatzDatei(echtdaten,"BNA", kasse, 
						renverio.kkassen[kasse].wtl, renverio.kkassen[kasse].physEmpf, renverio.fst.ma.email
						, iDateiNummer,SyroZa.Helpers.StringToByte(text).Length,0);

					// echtdaten is false here and is passed to both the order record and the send
					// call.
					renverio.meldearchiv.VersendeBeitragsnachweis(echtdaten
                                                            , renverio.kkassen[kasse].name
                                                            , kasse
                                                            , renverio.kkassen[kasse].mail
                                                            , renverio.kkassen[kasse].wtl
                                                            , renverio.fst.bnr
                                                            , "APP_ID"
                                                            , renverio.fst.ma.email
															, true
                                                            , true
                                                            , iDateiNummer
                                                            , -1,AuftragsSatz,text,monat);

				}


			}
		}


		/// <summary>
		/// Returns the refund rate for one insurer and month, chosen by the umlagestufe of the
		/// first person whose umlagekasse equals kk.bn. It returns 0 for type "VSW", when no person
		/// matches, for a level outside 1 to 4, or when reading the umlage table throws.
		/// </summary>
		private static int getErst(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Kkassen.KK2 kk)
		{ int erst=0;int erst1 = 0;int erst2 = 0;int erst3 = 0;
			int umlage = 0;
			if(kk.type=="VSW")
				return erst;
			try
			{
				// erst1 to erst3 default to e12 to e14 and fall back step by step when a value is
				// zero.
				erst1 = kk.umlage(monat.monat,monat.jahr).e12;
				erst2 = kk.umlage(monat.monat,monat.jahr).e13;
				erst3 = kk.umlage(monat.monat,monat.jahr).e14;
				// Example: e11=8000, e12=0, e13=6500, e14=0 gives erst1=8000, erst2=6500 and
				// erst3=6500, so level 4 yields 6500.
				if(kk.umlage(monat.monat,monat.jahr).e12 == 0) { erst1 = kk.umlage(monat.monat,monat.jahr).e11; }
				if(kk.umlage(monat.monat,monat.jahr).e13 == 0) { erst2 = erst1; }
				if(kk.umlage(monat.monat,monat.jahr).e14 == 0) { erst3 = erst2; }
				// Only the first matching person in the dictionary's enumeration order decides the
				// level.
				foreach(string s in monat.personen.Keys)
				{
					Person p=monat.personen[s];
					if(p.an.umlagekasse == kk.bn)
					{
						umlage = (int) p.an.umlagestufe;
						break;
					}
				}
				// Level 1 reads e11 directly; levels 2 to 4 use the fallback chain built above.
				switch(umlage)
				{
					case 1: erst = kk.umlage(monat.monat,monat.jahr).e11; break;
					case 2: erst = erst1; break;
					case 3: erst = erst2; break;
					case 4: erst = erst3; break;
					default: erst = 0; break;
				}
			}
			catch{}
			// Any exception inside the try is swallowed, and erst keeps the 0 it had before the
			// switch.
			return erst;
		}

		/// <summary>
		/// Shows the send tab, the link label and the login check only when the registration allows
		/// it. It never hides them.
		/// </summary>
		private void EnableSenden()
		{
			string s;
			// A failing registration lookup is treated as an empty number, which then passes the
			// prefix test below.
			try
			{ s = renverio.GetRegistriernummer();
			}catch{ s=""; }
			// Registration numbers starting with "34084" return before any send control is made
			// visible.
			if(s.StartsWith("34084")) { return; }

			// Requires registration for the statement year and renverio.cert being false.
			if(Registrierung.isRegistered(renverio,monat.jahr) && !renverio.cert)
			{ tabSendeControl.Visible=true;
				linkLabel.Visible=true;
				pruefeLogin.Visible=true;
			}
		}

		/// <summary>
		/// Collects the insurer keys for the month, adds keys of earlier insurers found in
		/// retroactive months, and fills the twenty rows of the form.
		/// </summary>
		private void Beitrag_Load(object sender, System.EventArgs e)
		{ ArrayList kks=renverio.kkassen.UsedKeys(monat);
			Svormonat.Checked=renverio.fst.svvormonat;
			Einzelseite.Checked=renverio.fst.kklisteEinzelseite;
			// Without cert, the help and history buttons are hidden and three controls move down
			// by 29 pixels.
			if (renverio.cert)
			{ btnHilfe.Visible=true;
				btnHistory.Visible=true;
			}
			else
			{ btnHilfe.Visible=false;
				btnHistory.Visible=false;
				Nachweise.Top+=29;
				Listen.Top+=29;
				Einzelseite.Top+=29;
			}
			// Runs over every month in renverio.monate and every person of the current month, but
			// only months that isRueckZeitraum accepts are looked at.
			for(int i=0;i<renverio.monate.Count;++i)
				foreach(string s in monat.personen.Keys)
			{ SyroZa.Person p=monat.personen[s];
				SyroZa.Monat m=renverio.monate[i];
				if(renverio.isRueckZeitraum(renverio,monat,m))
				{ SyroZa.Person p1=m.personen[p.key];
					if(p1!=null)
					{ SyroZa.An an=default(SyroZa.An),an1=default(SyroZa.An);
						// When sucheAn succeeds and the two returned records name different
						// insurers, the insurer from an1 is added as an extra row.
						if(p1.sucheAn(monat.monat,monat.jahr,out an,out an1))
							if(an1.kkasse!=an.kkasse)
						{ int j;
							for(j=0;j<kks.Count;++j)
							{ if(((string)kks[j])==an1.kkasse)
								break;
							}
							// j equals kks.Count only when the loop found no match, which keeps
							// kks free of duplicates.
							if(j==kks.Count)
								kks.Add(an1.kkasse);
						}
					}
				}
			}
			// The form has exactly twenty rows. Keys beyond the twentieth get no row.
			for(int i=0;i<20;++i)
			{ TextBox name,bn;
				Button einzel,liste;
				CheckBox send,kor,dauer;
				getLine(i,out name,out bn,out einzel,out liste,out send,out kor,out dauer);
				if(kks.Count>i)
				{ bn.Text=(string)kks[i];
					name.Text=renverio.kkassen[bn.Text].name;
					// The send box starts checked only when EinzelZahlung for this insurer is
					// non-zero.
					if(EinzelZahlung(renverio,monat,bn.Text)!=0)
						send.Checked=true;
					else
						send.Checked=false;
					kor.Checked=false;
					dauer.Checked=false;
				}
				else
				{ name.Text="";
					// Unused rows have their name cleared and all their controls disabled.
					name.Enabled=false;
					einzel.Enabled=false;
					liste.Enabled=false;
					send.Enabled=false;
					kor.Enabled=false;
					dauer.Enabled=false;
				}
			}
			// Stored credentials and certificate settings are copied into the text boxes before
			// EnableSenden checks the registration.
			Ausgabeart.SelectedIndex=0;
			Kennwort.Text=renverio.fst.kennwort;
			Benutzername.Text=renverio.fst.benutzername;
			ZugangsBnr.Text=renverio.fst.zugangsBnr;
			txtElsterPfx.Text=renverio.fst.pfxpfad;
			txtElsterPwd.Text=renverio.fst.pfxpasswort;
			EnableSenden();
			// Gives a hint when the previous year is registered but the statement year is not.
			if(!Registrierung.isRegistered(renverio,monat.jahr) && Registrierung.isRegistered(renverio,monat.jahr-1))
			{ MessageBox.Show("\nHinweis zur Registrierung:\n\n  Regristriernummer für Vorjahr vorhanden aber\n  keine Registriernummer für das lfd. Jahr.\n  \n  Die Funktionalität ist eingeschränkt.\n\n",
					"Hinweis zur Registrierung für das lfd. Jahr",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Maps a row index from 0 to 19 to that row's seven designer controls. Any other index
		/// returns null for all of them, so callers must stay within 0 to 19, as the load loop
		/// does.
		/// </summary>
		void getLine(int i,out TextBox name,out TextBox bn,out Button einzel,out Button liste,out CheckBox send,out CheckBox kor,out CheckBox dauer)
		{ switch (i)
			{ case 0:
					name=Name1;
					bn=Bn1;
					einzel=Einzel1;
					liste=Liste1;
					send=Send1;
					kor=Kor1;
					dauer=Dauer1;
					break;
				case 1:
					name=Name2;
					bn=Bn2;
					einzel=Einzel2;
					liste=Liste2;
					send=Send2;
					kor=Kor2;
					dauer=Dauer2;
					break;
				case 2:
					bn=Bn3;
					name=Name3;
					einzel=Einzel3;
					liste=Liste3;
					send=Send3;
					kor=Kor3;
					dauer=Dauer3;
					break;
				case 3:
					name=Name4;
					bn=Bn4;
					einzel=Einzel4;
					liste=Liste4;
					send=Send4;
					kor=Kor4;
					dauer=Dauer4;
					break;
				case 4:
					name=Name5;
					bn=Bn5;
					einzel=Einzel5;
					liste=Liste5;
					send=Send5;
					kor=Kor5;
					dauer=Dauer5;
					break;
				case 5:
					name=Name6;
					bn=Bn6;
					einzel=Einzel6;
					liste=Liste6;
					send=Send6;
					kor=Kor6;
					dauer=Dauer6;
					break;
				case 6:
					name=Name7;
					bn=Bn7;
					einzel=Einzel7;
					liste=Liste7;
					send=Send7;
					kor=Kor7;
					dauer=Dauer7;
					break;
				case 7:
					bn=Bn8;
					name=Name8;
					einzel=Einzel8;
					liste=Liste8;
					send=Send8;
					kor=Kor8;
					dauer=Dauer8;
					break;
				case 8:
					bn=Bn9;
					name=Name9;
					einzel=Einzel9;
					liste=Liste9;
					send=Send9;
					kor=Kor9;
					dauer=Dauer9;
					break;
				case 9:
					name=Name10;
					bn=Bn10;
					einzel=Einzel10;
					liste=Liste10;
					send=Send10;
					kor=Kor10;
					dauer=Dauer10;
					break;
				case 10:
					name=Name11;
					bn=Bn11;
					einzel=Einzel11;
					liste=Liste11;
					send=Send11;
					kor=Kor11;
					dauer=Dauer11;
					break;
				case 11:
					name=Name12;
					bn=Bn12;
					einzel=Einzel12;
					liste=Liste12;
					send=Send12;
					kor=Kor12;
					dauer=Dauer12;
					break;
				case 12:
					name=Name13;
					bn=Bn13;
					einzel=Einzel13;
					liste=Liste13;
					send=Send13;
					kor=Kor13;
					dauer=Dauer13;
					break;
				case 13:
					name=Name14;
					bn=Bn14;
					einzel=Einzel14;
					liste=Liste14;
					send=Send14;
					kor=Kor14;
					dauer=Dauer14;
					break;
				case 14:
					name=Name15;
					bn=Bn15;
					einzel=Einzel15;
					liste=Liste15;
					send=Send15;
					kor=Kor15;
					dauer=Dauer15;
					break;
				case 15:
					name=Name16;
					bn=Bn16;
					einzel=Einzel16;
					liste=Liste16;
					send=Send16;
					kor=Kor16;
					dauer=Dauer16;
					break;
				case 16:
					name=Name17;
					bn=Bn17;
					einzel=Einzel17;
					liste=Liste17;
					send=Send17;
					kor=Kor17;
					dauer=Dauer17;
					break;
				case 17:
					name=Name18;
					bn=Bn18;
					einzel=Einzel18;
					liste=Liste18;
					send=Send18;
					kor=Kor18;
					dauer=Dauer18;
					break;
				case 18:
					name=Name19;
					bn=Bn19;
					einzel=Einzel19;
					liste=Liste19;
					send=Send19;
					kor=Kor19;
					dauer=Dauer19;
					break;
				case 19:
					name=Name20;
					bn=Bn20;
					einzel=Einzel20;
					liste=Liste20;
					send=Send20;
					kor=Kor20;
					dauer=Dauer20;
					break;
				// Out-of-range indexes yield nulls rather than an exception; using them will fail
				// at the caller.
				default:
					bn=null;
					name=null;
					einzel=null;
					liste=null;
					send=null;
					kor=null;
					dauer=null;
					break;
			}
		}
	}
}
