/*
 * Builds one person's annual wage-tax certificate data from a Renverio's monthly records. Each
 * included month is folded into a shared accumulator An, and its lohnart amounts are added to the
 * annual Lstform's totals. Whenever tax class, child count, religion, allowance or add-back amount
 * changes from the previous month, the code appends an ELStAM XML block to elstam and a matching
 * Zeitraum row to zeitraum. Each of these comparisons uses the values held from the month before,
 * so months must be processed in the order of renverio.monate.
 */
using System.Collections;

namespace SyroZa
{
	public class Lstform
	{
		/// <summary>
		/// Day digits followed by month digits, e.g. "0503" for 5 March, built the same way as
		/// ende.
		/// </summary>
		public string anfang = "";
		public string ende = "";
		public string jahr = "";
		public string s_stkl = "";
		public string s_kifb = "";
		public string s_rel = "";
		public string s_fb = "";
		public string s_hinzu = "";

		/// <summary>
		/// Stays "--" until a religion string longer than one character other than "--" is seen.
		/// </summary>
		public string s_konf = "--";
		public string s_konfEheg = "--";
		/// <summary>
		/// Accumulates ELStAM XML blocks, one per month in which a tracked value changed.
		/// </summary>
		public string elstam = "";

		public ArrayList zeitraum = new ArrayList();
		public string familienname;

		public An anj;
		public string trt;
		public string faktor;

		/// <summary>
		/// Filled from the accumulated An only outside Bayern, Niedersachsen and Bremen.
		/// </summary>
		public long kisteheg;
		public long dba;
		public long kug;
		public long ate;
		public long lstfr;
		public long pausch;
		public long spesen;
		public long dopp;
		public long frwKV;
		public int stkl;

		public long kifb;
		public long fb_jahr;
		public long hinzu;

		/// <summary>
		/// Hat die Person im Anwendungsfall "unbeschränkte Lohnsteuerpflicht"
		/// steuerlich relevante, auf dem Lohnkonto zu bescheinigende
		/// Unterbrechungstage (siehe R 41b.3 Absatz 3 Satz 3 Nummern 1 bis 5 LStR 2013)?
		/// </summary>
		public long buchstabeU;

		/// <summary>
		/// Buchstabe E (Energiepreispauschale)
		/// </summary>
		public string buchstabeE;

		public long versBez;
		public long versBezBmg;

		public long versBezBeginn;
		public long versBezM1;
		public long versBezM2;

		/// <summary>
		/// Beitragszuschuss (Steuerfreibetrag): privat Krankenversicherter oder Pflegeversicherter höchstens 
		/// soweit ihm für seine Krankenversicherung und Pflegeversicherung keine ungekürzten Vorsorgepauschalen 
		/// zustehen. (BMF vom 19.10.2010)
		/// </summary>
		public long privkv;

		public long ankv;
		public long anpv;
		public long anav;
		public long zugekv;
		public long zuprkv;
		public long zugepv;

		public long privkvPAP;

		/// <summary>
		/// Walks all months of renverio and sums the chosen person's records into one annual Lstform;
		/// each included month is also added to ar as its own Lstform. With vonjahr 0 only months
		/// between entry and exit in monat's year count, otherwise vonjahr..bisjahr, though only
		/// months of monat.jahr are ever reached.
		/// </summary>
		public static Lstform buildWerte(Renverio renverio, Monat monat, Person person, out ArrayList ar, int vonjahr, int bisjahr)
		{
			Lstform lstform = new Lstform();
			Lstform lstform2 = new Lstform();
			ar = new ArrayList();
			long monat_ende = 0; long monat_anfang = 0;

			An personAn = person.an;

			lstform.elstam = "";

			string colmonat_anfang;
			string colmonat_ende;
			// Entry before the year makes the period start at 1 January; otherwise the entry date
			// and month are used.
			if (personAn.eintritt.Year < monat.jahr)
			{
				colmonat_anfang = "0101"; monat_anfang = 1;
			}
			else
			{
				colmonat_anfang = BC.StrFn.RightAligned("00" + personAn.eintritt.Day.ToString(), 2) + BC.StrFn.RightAligned("00" + personAn.eintritt.Month.ToString(), 2);
				monat_anfang = personAn.eintritt.Month;
			}

			// Without an exit in the year, the period ends at the last day of monat's month, so
			// with vonjahr 0 months after monat.monat are not counted.
			if (personAn.austritt.Year == monat.jahr)
			{
				colmonat_ende = BC.StrFn.RightAligned("00" + personAn.austritt.Day.ToString(), 2) + BC.StrFn.RightAligned("00" + personAn.austritt.Month.ToString(), 2);
				monat_ende = personAn.austritt.Month;
			}
			else
			{
				colmonat_ende = BC.StrFn.convertDateTimeToString(BC.XDate.GetLastOfMonth(monat.monat, monat.jahr), "dd.MM.yy");
				// Cuts the "dd.MM.yy" text down to day plus month, giving the same shape as the
				// entry-date branch.
				string tmp1 = BC.StrFn.Left(colmonat_ende, 2);
				string tmp2 = BC.StrFn.Left(colmonat_ende, 5);
				tmp2 = BC.StrFn.RightAligned(tmp2, 2);
				colmonat_ende = tmp1 + tmp2;
				monat_ende = monat.monat;
			}

			lstform.anfang = colmonat_anfang;
			lstform.ende = colmonat_ende;
			lstform.jahr = monat.jahr.ToString();

			// The -1 starting values never match a real value, so the first included month always
			// writes an ELStAM block.
			int altstkl = -1;
			int altkifb = -1, altkfbeitrBezug = -1;

			long altfb = -1;
			long althinzu = -1;

			An.Religion lastReli = An.Religion.keine;
			An.Religion lastReliEheg = An.Religion.keine;

			An tmpAn;

			// s_an sums all included months and is shared as lstform.anj; months skipped by the
			// filter keep it in lf.anj.
			An s_an = new An(renverio.fst.kistrk);
			lstform.anj = s_an; tmpAn = new An(renverio.fst.kistrk);
			bool first = true;

			lstform.frwKV = lstform.dopp = lstform.lstfr = lstform.spesen = lstform.pausch = lstform.kug = lstform.versBezBmg = lstform.versBez = lstform.anav = lstform.anpv = lstform.ankv = lstform.privkv = 0;
			lstform.s_hinzu = lstform.s_fb = "";
			// Each string holds the last XML element written for its field and is reused in later
			// blocks, so every block repeats all current values, not only the changed one.
			string s_stkl = "", s_kifb = "", s_rel = "", s_fb = "", s_hinzu = "";
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				Lstform lf = new Lstform();
				lf.anj = s_an;
				lf.jahr = monat.jahr.ToString();
				bool bMonat = false;
				Monat m = renverio.monate[i];

				if (m.jahr == monat.jahr)
				{
					if (vonjahr == 0)
					{
						if (m.jahr == monat.jahr)
							if (m.monat >= monat_anfang && m.monat <= monat_ende)
								bMonat = true;
					}
					else
						if (m.jahr >= vonjahr && m.jahr <= bisjahr)
						bMonat = true;
					// Months without a record for this person are skipped.
					if (m.personen[person.key] != null)
					{
						//---------------------------------------------------
						//--------- zu Zeiträumen gehören Monate... ---------
						//---------------------------------------------------
						if (bMonat)
						{
							Person p = m.personen[person.key];
							// If the month's an cannot be cast to An, the month is skipped
							// entirely.
							try
							{
								An tmpan = (An)m.personen[person.key].an;
							}
							catch
							{
								continue;
							}
							if (!(p == null && first))
							{
								first = false;
								An an = p.an;

								// colmonat "01MM" feeds Zeitraum.von, and colmonat2 "yyyy-MM-01"
								// becomes the gueltig_ab attribute.
								string colmonat = "01" + BC.StrFn.RightAligned("00" + m.monat.ToString(), 2);
								string colmonat2 = monat.jahr.ToString() + "-" + BC.StrFn.RightAligned("00" + m.monat.ToString(), 2) + "-01";

								if (an.stkl != altstkl || an.kifb != altkifb || an.religion != lastReli || an.religionEhegatte != lastReliEheg || altstkl == -1 || an.fb_jahr != altfb || an.hinzu != althinzu)
								{
									int stkl = 0;
									// Class 7 is written as 0 in the XML, while Zeitraum.stkl
									// keeps the raw 7.
									if (an.stkl == 7)
										stkl = 0;
									else
										stkl = an.stkl;

									lstform.elstam += "  <ELStAM gueltig_ab=\"" + colmonat2 + "\">\n";

									if (an.stkl != altstkl)
									{
										s_stkl = "     <Steuerklasse";
										// A factor of 912 is written as faktor="0.912"; other
										// classes and factors outside 1..999 get no attribute.
										if (an.stkl == 4 && an.faktor > 0 && an.faktor < 1000)
										{
											s_stkl += " faktor=\"0." + (an.faktor % 1000);
											s_stkl += "\"";
										}
										s_stkl += ">" + stkl;
										s_stkl += "</Steuerklasse>\n";
										altstkl = an.stkl;
									}
									if (an.kifb != altkifb)
									{
										// kifb is held in tenths, so 15 becomes "1.5".
										s_kifb = "     <Kinder>" + (an.kifb / 10) + "." + (an.kifb % 10) + "</Kinder>\n";
										altkifb = an.kifb;
									}
									// The empty check forces a religion element into the first
									// block even when both religions are still keine.
									if (an.religion != lastReli || an.religionEhegatte != lastReliEheg || s_rel == "")
									{
										lastReli = an.religion;
										lastReliEheg = an.religionEhegatte;
										string tmp = An.ReligionElsterString(an.religion);
										if (tmp != "--" && tmp.Length > 1)
											lstform.s_konf = tmp;
										s_rel = "     <Kirchensteuerabzug konfession=\"" + tmp + "\"";
										lstform.s_rel = s_rel;
										// altstkl was already set to the current class above, so
										// the spouse's denomination is added only in class 3 and
										// only when it differs from the employee's.
										if (altstkl == 3 && lstform.s_konf != "--" && An.ReligionElsterString(an.religionEhegatte) != "--" && An.ReligionElsterString(an.religionEhegatte) != lstform.s_konf)
										{
											lstform.s_konfEheg = An.ReligionElsterString(an.religionEhegatte);
											s_rel += " ehegkonfession=\"" + An.ReligionElsterString(an.religionEhegatte) + "\"";
											lstform.s_rel = s_rel;
										}
										s_rel += "/>\n";
									}
									if (an.fb_jahr != altfb)
									{
										altfb = an.fb_jahr;
										// A change back to zero clears the previous s_fb, so no
										// allowance is written from then on.
										if (an.fb_jahr != 0)
										{
											// fb_jahr is divided by 100 for output, e.g. 120000
											// becomes 1200.
											s_fb = "<Steuerfreibetrag jahr=\"" + (an.fb_jahr / 100) + "\"/>\n";
											lstform.s_fb = (an.fb_jahr / 100).ToString();
										}
										else
										{
											s_fb = "";
											lstform.s_fb = "";
										}
									}
									if (an.hinzu != althinzu)
									{
										althinzu = an.hinzu;
										if (an.hinzu != 0)
										{
											// The add-back amount is multiplied by 12, e.g. 50
											// becomes 600.
											s_hinzu = "<Hinzurechnungsbetrag jahr=\"" + (an.hinzu * 12) + "\"/>\n";
											lstform.s_hinzu = (an.hinzu * 12).ToString();
										}
										else
										{
											s_hinzu = "";
											lstform.s_hinzu = "";
										}
									}

									Zeitraum zeitraum = new Zeitraum();
									zeitraum.von = colmonat.Substring(0, 2) + "." + colmonat.Substring(2, 2);
									zeitraum.stkl = an.stkl.ToString();
									if (an.stkl == 4 && an.faktor > 0 && an.faktor < 1000)
										zeitraum.stkl += "/0." + (an.faktor % 1000);
									// Unlike the XML, Zeitraum uses a comma, so 15 becomes "1,5".
									zeitraum.kifb = (an.kifb / 10) + "," + (an.kifb % 10);
									zeitraum.rel = An.ReligionElsterString(an.religion) + "/" + An.ReligionElsterString(an.religionEhegatte);
									zeitraum.tabelle = an.tabelleB ? "B" : "A";
									zeitraum.fb = lstform.s_fb;
									zeitraum.zu = lstform.s_hinzu;
									lstform.zeitraum.Add(zeitraum);

									lstform.elstam += s_stkl;
									lstform.elstam += s_kifb;
									lstform.elstam += s_rel;
									lstform.elstam += s_fb;
									lstform.elstam += s_hinzu;
									lstform.elstam += "</ELStAM>\n";
								}

								// Sets stpfl from pausch2 on the month's An before it is folded
								// into s_an.
								if (an.stkl < 7 && an.stpfl == 0 && an.pausch2 > 0 && an.pgs == 109)
									an.stpfl = an.pausch2;

								// Folds the month's values into s_an. From here on, lf.anj points
								// at the month's own An, not the accumulator.
								s_an.muladd(an, 1);
								lstform.anj = s_an;
								lf.anj = an;

								if (renverio.fst.bundesland != Fst.Bundesland.Bayern && renverio.fst.bundesland != Fst.Bundesland.Niedersachsen &&
									renverio.fst.bundesland != Fst.Bundesland.Bremen)
									lstform.kisteheg = s_an.kist_ehegatte;

								// Counts each run of interrupted months once: a month without an
								// interruption reason resets the run. A new run is counted only in
								// January or when unterbr lies after 2000. Interruptions in
								// March–April and again in July count as 2.
								if (an.unterbrgrund < 1)
								{
									altkfbeitrBezug = -1;
								}
								else if (an.unterbrgrund > 0 && altkfbeitrBezug < 0)
								{
									if (m.monat == 1 || an.unterbr.Year > 2000)
									{
										lstform.buchstabeU++;
										altkfbeitrBezug = 1;
									}
								}

								//Buchstabe E: Energiepreispauschale
								if (m.jahr == 2022 && m.monat >= 8)
								{
									// Scans the positions accumulated in s_an so far, which
									// include earlier months, for a copy named
									// Energiepreispauschale with betrag 30000.
									for (int ig = 0; ig < s_an.gehaltsposten.Count; ig++)
									{
										Gehaltsposten gehpo1 = new Gehaltsposten((Gehaltsposten)s_an.gehaltsposten[ig]);
										if (gehpo1.lohnart != 0 && renverio.lohnarten[gehpo1.lohnart].name == "Energiepreispauschale" && gehpo1.betrag == 30000)
											lstform.buchstabeE = "E";
									}
								}

								long versBez = 0;
								long kug = 0;
								long lfr = 0;
								long pausch = 0;
								long spesen = 0;
								long dopp = 0;
								long frwKV = 0;

								// Splits the month's amounts by lohnart. Each value is stored in
								// the month's lf and added to the annual total.
								renverio.getLohnartTags(an, out versBez, out kug, out lfr, out pausch, out spesen, out dopp, out frwKV);
								long tmpv = lstform.versBez;
								lf.versBez = versBez;
								lstform.versBez = tmpv + versBez;

								tmpv = lstform.versBezBmg;
								// versBezBmg ends up with the same running sum as versBez.
								lstform.versBezBmg = versBez;
								lstform.versBezBmg = tmpv + versBez;

								tmpv = lstform.kug;
								lf.kug = kug;
								lstform.kug = tmpv + kug;

								tmpv = lstform.pausch;
								lf.pausch = pausch;
								lstform.pausch = tmpv + pausch;

								tmpv = lstform.spesen;
								lf.spesen = spesen;
								lstform.spesen = tmpv + spesen;

								tmpv = lstform.lstfr;
								lf.lstfr = lfr;
								lstform.lstfr = tmpv + lfr;

								tmpv = lstform.dopp;
								lf.dopp = dopp;
								lstform.dopp = tmpv + dopp;

								tmpv = lstform.ankv;
								lf.ankv = an.kv;
								lstform.ankv = tmpv + an.kv;

								tmpv = lstform.anav;
								lf.anav = an.av;
								lstform.anav = tmpv + an.av;


								tmpv = lstform.anpv;
								lf.anpv = an.pv;
								lstform.anpv = tmpv + an.pv;


								// Because lf.anj is the month's An here, its kv and pv are
								// replaced by the employer shares, while s_an has those shares
								// added on top of what the fold already summed.
								if (an.bgs[0] == '9')  /* geringfügig beschäftigt mit KV */
								{
									long tmpAnj = s_an.kv;
									lf.anj.kv = an.kv_ag;
									s_an.kv = tmpAnj + an.kv_ag;

									tmpAnj = s_an.pv;
									lf.anj.pv = an.pv_ag;
									s_an.pv = tmpAnj + an.pv_ag;
								}
								if (an.bgs[0] == '9')  /* geringfügig beschäftigt mit KV */
								{
									tmpv = lstform.zugekv;
									lf.zugekv = an.kv_ag;
									lstform.zugekv = tmpv + an.kv_ag;

									tmpv = lstform.zugepv;
									lf.zugepv = an.pv_ag;
									lstform.zugepv = tmpv + an.pv_ag;
								}

								// For these bgs codes, frwKV counts as a voluntary contribution
								// when privkv exceeds 100; otherwise it is added to zugekv.
								if (an.bgs[0] == ' ' || an.bgs[0] == '0')    /* kvpflichtig */
								{
									if (an.privkv > 100)
									{
										tmpv = lstform.frwKV;
										lf.frwKV = frwKV;
										lstform.frwKV = tmpv + frwKV;
									}
									else
									{ // Versicherer
										tmpv = lstform.zugekv;
										lf.zugekv = frwKV;
										lstform.zugekv = tmpv + frwKV;
									}
								}

								//KVPMA zahlt keine PKV
								if (an.bgs[0] == ' ' || an.bgs[0] == '0')
								{
									// Only for pgs 101. Up to 2017 the annual privkv is the latest
									// month's privkvPAP; from 2018 monthly values are summed.
									if (an.pgs == 101)
									{
										if (an.jahr <= 2017)
											lf.privkv = lstform.privkv = an.privkvPAP;
										else
										{
											tmpv = lstform.privkv;
											lf.privkv = an.privkvPAP;
											lstform.privkv = tmpv + an.privkvPAP;
										}
									}
								}
								lf.anj.jahr = an.jahr;
								lf.anj.monat = an.monat;
								// ar receives one Lstform per included month, in the order of
								// renverio.monate.
								ar.Add(lf);
							}
						}
					}
				}
			}
			return lstform;
		}
		/// <summary>
		/// One row per ELStAM change, already formatted for display: von as "01.MM", stkl with an
		/// optional "/0.fff" factor, rel as own/spouse denomination, tabelle "B" or "A", and fb and
		/// zu as the allowance strings current at that month.
		/// </summary>
		public struct Zeitraum
		{
			public string von, stkl, kifb, rel, fb, zu, tabelle;
		};
	}
}
