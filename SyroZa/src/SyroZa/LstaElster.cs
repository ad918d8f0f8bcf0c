/*
 * Builds an ELSTER wage tax return (Lohnsteueranmeldung) for one filing period from the payroll
 * data held by a Renverio instance, and sends it over one of two transmission paths. versende
 * calls erstelleXml, which totals the period through Berechnen, BerechnenMonat and
 * BerechnenMonatEpp. erstelleXml then formats the amounts into Kz elements and stores a plain-text
 * protocol in the protokoll field. versende passes the XML either to sendLstaRENVATEC or to
 * sendLsta, and puts the transfer ticket from the reply into the protocol's [TRANSFERTICKET]
 * placeholder. Berechnen writes the §37b share into the static lst_agP37b, which erstelleXml reads
 * after its own Berechnen call, so those amounts are only correct in that order.
 */
using System;
using RenverioPap;
using BC;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace SyroZa {
	/// <summary>
	/// Erstellt und versendet die Lohnsteueranmeldung per ELSTER.
	/// </summary>
	public class LstaElster {
		private Renverio renverio;
		private Monat monat;
		private string protokoll;
		/// <summary>
		/// Static, so every instance shares it, and each Berechnen call overwrites it. erstelleXml
		/// reads it right after calling Berechnen for the same period, so another call to Berechnen
		/// between those two steps would change the §37b figures in the XML and the protocol.
		/// </summary>
		public static long lst_agP37b;
		private string pgmptr;

		// ------------------------------------------------------------------------
		public LstaElster(Renverio renverio, Monat monat, string pgmptr) {
			this.renverio=renverio; this.monat=monat; this.pgmptr=pgmptr;
		}
		// ------------------------------------------------------------------------
		public string versende(bool isTest, bool ericServer, string KdNr, string RegNr, string StNr) {
			string quittung = "";
			string ret;
			protokoll=null;

			// Erstellen der Nutzdaten
			string datenteil=erstelleXml(isTest);

			// Eric - Paketdatei anlegen
			RenverioPap.Lsta lsta=new RenverioPap.Lsta(pgmptr);
			quittung = "";

			string testmerker="";
			// The marker is only set for test runs. Both send paths receive it, and for a live
			// return it stays an empty string.
			if(isTest) testmerker="700000004";

			// ericServer selects the web service path with its reply parsing. Otherwise the return
			// goes through sendLsta, which fills ret with the reply ticket.
			if(ericServer) {
				bool cut=true;

				// ggfs per NaNy Webservice versenden
				if(sendLstaRENVATEC(datenteil, out ret, testmerker, KdNr, RegNr, StNr)) {
					string[] r;

					string antwort, stat;
					string antwort2="";

					if(cut) {
						// The reply is split on the three-character sequence quote-comma-quote.
						// For a part such as {"status":"ok, IndexOf(":")+2 skips the colon and the
						// opening quote, which leaves ok. The second part becomes the status text,
						// with backslashes removed.
						r=ret.Split(new string[]{"\",\""}, StringSplitOptions.RemoveEmptyEntries);
						antwort=(r[0].Substring(r[0].IndexOf(":")+2));
						stat=(r[1].Substring(r[1].IndexOf(":")+2)).Replace("\\","");

						try {
							// A third part is optional. Its last two characters, the closing quote
							// and brace, are cut off, and the remaining Base64 text is written to
							// the temp folder as a PDF. If the part is missing or cannot be
							// decoded, the empty catch skips the file.
							antwort2=(r[2].Substring(r[2].IndexOf(":")+2));
							antwort2=antwort2.Substring(0,antwort2.Length-2);

							// Ergebnis ausgeben
							File.WriteAllBytes(Path.GetTempPath()+"lsta"+DateTime.Now.ToString("yyyymmddhhMMss")+".pdf", Helpers.StringToByte(Helpers.DecodeFrom64(antwort2)));
						} catch {
						}
					} else {
						r=ret.Split(';');

						antwort=r[0];
						stat=r[1];
					}

					// Any answer other than the exact string ok shows an error dialog, but
					// processing continues. The status text still becomes the result.
					if(antwort!="ok") {
						MessageBox.Show("Fehler beim Versand: \r\nFehlercode: " + antwort + "\r\n" + stat + "\r\n\r\n" + ((r.Length>2)?r[2]:""), "Fehler bei Eric-Versand", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					ret=stat;

				} else {
					// A null result flows on to the ticket extraction and to the protocol
					// replacement below.
					ret=null;
				}
			} else {

				// Versenden per "alter" ELSTER-Schnittstelle.
				sendLsta(datenteil, out ret, testmerker);
			}

			string quittung2=ret;

			// The ticket is taken from the TransferTicket node of the reply. It replaces the
			// placeholder that erstelleXml put into the protocol of a live run, while a test
			// protocol has no placeholder to replace.
			quittung = Helpers.GetXMLStringFromNode(quittung2, "<TransferTicket>");
			protokoll=protokoll.Replace("[TRANSFERTICKET]",quittung);

			return(quittung2);
		}

		// ------------------------------------------------------------------------
		public string getProtokollRtf() {
			// This is the text built by the last erstelleXml call, with the ticket inserted by
			// versende. It stays null until versende has run.
			return(protokoll);
		}
		// ------------------------------------------------------------------------
		private string format_elster(long zahl) {
			// Zero is returned directly as 0.00. For other values, if CurrencyString produces
			// German grouping such as 1.234,56, removing the dots and turning the comma into a dot
			// gives 1234.56.
			if(zahl==0) return("0.00");
			return(StrFn.CurrencyString(zahl).Replace(".","").Replace(",","."));
		}

		// ------------------------------------------------------------------------
		private string zahl(long z) {
			return(StrFn.CurrencyString(z));
		}

		// ------------------------------------------------------------------------
		public static An Berechnen(Renverio renverio, Monat monat) {
			// Periods are compared as month indexes jahr*12+monat, with the requested month as the
			// upper end. Each Monat in renverio.monate whose index falls inside the range is added
			// in. The default case throws for any unknown Zeitraum value.
			An summe=new An(renverio.fst.kistrk);
			An summeP37b=new An(renverio.fst.kistrk);

			int von=0;
			int bis=0;

			switch(renverio.fst.zeitraum) {
				case Fst.Zeitraum.Monat:
					von=bis=monat.jahr*12+monat.monat;
					break;
				// For a quarter the start is rounded down to the first month of the quarter. For
				// May 2023, bis=24281 and von=24280; subtracting 24280%3=1 gives 24279, and adding
				// 1 gives 24280, which is April. This works because jahr*12 is always divisible by
				// 3, and the year case rounds the same way modulo 12 to January.
				case Fst.Zeitraum.Quartal:
					von=bis=monat.jahr*12+monat.monat;
					von-=1;
					von-=von%3;
					von+=1;

					break;
				case Fst.Zeitraum.Jahr:
					von=bis=monat.jahr*12+monat.monat;
					von-=1;
					von-=von%12;
					von+=1;
					break;

				default:
					throw(new Exception("Lohnsteuer.Berechnen : Ungültiger Wert für Anmeldungszeitraum."));
			}

			// BerechnenMonat runs twice for each month in the range, once for the normal sum and
			// once for the sum of the §37b share. Both sums start from the same church tax
			// setting.
			for(int i=0; i<renverio.monate.Count; i++) {
				int index=renverio.monate[i].monat+renverio.monate[i].jahr*12;
				if(index>=von && index<=bis) {
					//An addieren
					summe.muladd(BerechnenMonat(renverio, renverio.monate[i]), 1);
					summeP37b.muladdPar37b(BerechnenMonat(renverio, renverio.monate[i]), 1);
				}
			}
			// The §37b part is taken out of the flat-rate wage tax and kept separately in the
			// static field, so that erstelleXml can report it as Kz44.
			summe.lst_ag=summe.lst_ag-summeP37b.lst_ag;
			lst_agP37b=summeP37b.lst_ag;

			// Energiepreispauschale
			long epp=0;
			// The Energiepreispauschale is only totalled for 2022, and only when the requested
			// month closes its period: August for monthly, September for quarterly, December for
			// yearly filers. It then covers months 8 to 12 of 2022; in every other case it stays
			// 0.
			if(monat.jahr==2022) {
				if((monat.monat==8 && renverio.fst.zeitraum==Fst.Zeitraum.Monat) ||
					(monat.monat==9 && renverio.fst.zeitraum==Fst.Zeitraum.Quartal) ||
					(monat.monat==12 && renverio.fst.zeitraum==Fst.Zeitraum.Jahr)) {

					// abgeschlossesner Zeitraum
					von=monat.jahr*12+8;
					bis=monat.jahr*12+12;

					for(int i=0; i<renverio.monate.Count; i++) {
						int index=renverio.monate[i].monat+renverio.monate[i].jahr*12;
						if(index>=von && index<=bis) {
							epp+=BerechnenMonatEpp(renverio, renverio.monate[i]);
						}
					}
				}
			}
			summe.energiepreispauschale=epp;

			return(summe);
		}
		// ------------------------------------------------------------------------
		private static An BerechnenMonat(Renverio renverio, Monat monat) {
			// For each person in the month, getRueckAn supplies an An as rueck, and all of them
			// are added into one An. The ak and grund outputs are not used here.
			string person;
			string grund;
			An an=new An(renverio.fst.kistrk);
			An ak, rueck;

			foreach(string i in monat.personen.Keys) {
				person=i;

				renverio.getRueckAn(renverio, monat.personen[person], monat, out ak, out rueck, out grund);
				an.muladd(rueck, 1);
			}
			return(an);
		}

		// ------------------------------------------------------------------------
		private static long BerechnenMonatEpp(Renverio renverio, Monat monat) {
			// Adds up the amounts of every Gehaltsposten whose wage type has the name
			// Energiepreispauschale, spelled exactly like that. Wage type 0 and wage types with no
			// entry in renverio.lohnarten are skipped.
			string person;
			string grund;
			long epp=0;
			An ak, rueck;

			foreach(string i in monat.personen.Keys) {
				person=i;

				renverio.getRueckAn(renverio, monat.personen[person], monat, out ak, out rueck, out grund);

				// der Personenbezug geht hier verloren, aber wir brauchen ja nur alle epps auf als Gesamtsumme
				for(int n=0; n<rueck.gehaltsposten.Count; n++) {
					// The loop works on a copy made with the Gehaltsposten copy constructor and
					// only reads betrag and lohnart from it.
					Gehaltsposten gp=new Gehaltsposten((Gehaltsposten) rueck.gehaltsposten[n]);
					if(gp.lohnart!=0) {
						if(renverio.lohnarten[gp.lohnart]!=null) {
							if(renverio.lohnarten[gp.lohnart].name=="Energiepreispauschale") {
								epp+=gp.betrag;
							}
						}
					}
				}
			}
			return(epp);
		}

		// ------------------------------------------------------------------------
		private string erstelleXml(bool isTest) {
			// Computes the period totals first. The Berechnen call also refreshes lst_agP37b,
			// which later steps read. The XML text is returned, and the protocol is left in the
			// protokoll field as a side effect.
			An betragGesamt=Berechnen(renverio, monat);

			int an=0;
			int anzahlKz90=0;

			// Kz86 counts only the persons with a gross pay above zero in the requested month, not
			// across the whole period.
			foreach(string person in monat.personen.Keys) {
				if(monat.personen[person].an.calcBrutto>0)
					an++;
			}

			// Werte für das Protokoll
			string berAendAnzeige="";
			string lstPauschal37b="";
			string evlststKirche="";
			string rklststKirche="";
			string aklststKirche="";
			string jdlststKirche="";
			string fmlststKirche="";
			string fslststKirche="";
			string frlststKirche="";
			string kammerbeitrag1="";
			string sklststKirche="";
			string illststKirche="";
			string evlststKirche1="";
			string rklststKirche1="";
			string gesamtZahl;
			string lst_an;

			// XML - Elemente
			string kz35="";
			string kz41="";
			string kz42="";
			string kz42lfdJahr="";
			string kindergeldXml="";
			string kz44="";
			string kz45="";
			string bergmannXml="";
			string kz48="";
			string kz49="";
			string kz49lfdJahr="";
			string kz61="";
			string kz61lfdJahr="";
			string kz62="";
			string kz62lfdJahr="";
			string akXml="";
			string jdXml="";
			string fmXml="";
			string fsXml="";
			string sonstKirchXml="";
			string kz68="";
			string kz70="";
			string faXml="";
			string sonstKirch2Xml="";
			string ilXml="";
			string kz76="";
			string kz76lfdJahr="";
			string kz77="";
			string kz77lfdJahr="";
			string weitereKirchXml="";
			string gesamt;
			string kz86;
			string kz90;

			string berAendMarker;
			string steuerschluessel;
			string anwendungsschluessel;

			// Beträge
			long epp=0;
			long lstP37b=0;
			long kindergeld=0;
			long bergmannspraemie=0;
			long evlststKirch=0;
			long rklststKirch=0;
			long aklststKirch=0;
			long jdlststKirch=0;
			long fmlststKirch=0;
			long fslststKirch=0;
			long sonstKirch=0;
			long frlststKirch=0;
			long kammerbeitragSaar=0;
			long sklststKirch=0;
			long sonstKirch2=0;
			long illststKirch=0;
			long evlststKirchNds=0;
			long rklststKirchNds=0;
			long weitereKirch=0;
			long gesamtBetrag=0;
			long kammerbeitrag;

			string heute=DateTime.Today.ToString("yyyyMMdd");
			string jahr=monat.jahr.ToString();

			string zeitraum;
			// Month filers send 01 to 12. Quarter filers send 41 to 44, so May gives
			// (5-1)/3+41=42. Yearly filers send 19, which the protocol later shows as JJ.
			switch(renverio.fst.zeitraum) {
				case Fst.Zeitraum.Monat:
					zeitraum=monat.monat.ToString("00");
					break;

				case Fst.Zeitraum.Quartal:
					zeitraum=((monat.monat-1)/3+41).ToString("00");
					break;

				case Fst.Zeitraum.Jahr:
					zeitraum="19";
					break;

				default:
					throw(new Exception("LstaElstser.erstelleXml : Ungültiger Anmeldezeitraum angegeben."));
			}

			// The corrected-return marker comes from kklisteEinzelseite. Because the two keys
			// below are fixed at 0, only Kz10 can ever be written among these three.
			if(renverio.fst.kklisteEinzelseite) berAendMarker="1"; else berAendMarker="0";
			steuerschluessel="0";
			anwendungsschluessel="0";

			// -------------------------------------------------------------------
			// Beträge im ELSTER-Format
			epp=betragGesamt.energiepreispauschale;
			lstP37b=lst_agP37b;

			kz35=format_elster(epp);
			kz41=format_elster(betragGesamt.lst_ag);
			kz42=format_elster(betragGesamt.lst);
			kz44=format_elster(lstP37b);
			kz45=format_elster(0);
			// The total Lohnsteuer includes the §37b part, which was taken out of lst_ag in
			// Berechnen, and subtracts the Energiepreispauschale. lstGesamt below uses the same
			// formula for the printout.
			kz48=format_elster(betragGesamt.lst_gesamt+lst_agP37b-betragGesamt.energiepreispauschale);
			kz49=format_elster(betragGesamt.solz_gesamt);

			// Beträge für das Protokoll
			string lstPauschal=zahl(betragGesamt.lst_ag);
			string lstTariflich=zahl(betragGesamt.lst);
			lstPauschal37b=zahl(lst_agP37b);
			string Epp=zahl(betragGesamt.energiepreispauschale);
			string lstGesamt=zahl(betragGesamt.lst_gesamt+lst_agP37b-betragGesamt.energiepreispauschale);
			string lststSoli1=zahl(betragGesamt.solz_gesamt);

			// Protocol amounts are padded to 11 characters so that the values line up in one
			// column.
			lstPauschal=StrFn.RightAligned(lstPauschal, 11);
			lstTariflich=StrFn.RightAligned(lstTariflich, 11);
			lstPauschal37b=StrFn.RightAligned(lstPauschal37b, 11);
			Epp=StrFn.RightAligned(Epp, 11);
			lstGesamt=StrFn.RightAligned(lstGesamt, 11);
			lststSoli1=StrFn.RightAligned(lststSoli1, 11);

			// For Niedersachsen before 2012, the church taxes go into Kz76 and Kz77 instead of
			// Kz61 and Kz62. Kz77 sums rk and ak, but the protocol's Catholic line shows rk only.
			if(monat.jahr<2012 && renverio.fst.bundesland==Fst.Bundesland.Niedersachsen) { // für Niedersachsen bis einschließlich 2011
				evlststKirchNds=betragGesamt.kist_speziell(An.Religion.ev);
				rklststKirchNds=betragGesamt.kist_speziell(An.Religion.rk)+betragGesamt.kist_speziell(An.Religion.ak);
				kz76=format_elster(evlststKirchNds);
				kz77=format_elster(rklststKirchNds);
				evlststKirche1=zahl(betragGesamt.kist_speziell(An.Religion.ev));
				rklststKirche1=zahl(betragGesamt.kist_speziell(An.Religion.rk));
				evlststKirche1=StrFn.RightAligned(evlststKirche1, 11);
				rklststKirche1=StrFn.RightAligned(rklststKirche1, 11);
			} else {
				evlststKirch=betragGesamt.kist_speziell(An.Religion.ev);
				rklststKirch=betragGesamt.kist_speziell(An.Religion.rk);
				kz61=format_elster(evlststKirch);
				kz62=format_elster(rklststKirch);
				evlststKirche=zahl(betragGesamt.kist_speziell(An.Religion.ev));
				rklststKirche=zahl(betragGesamt.kist_speziell(An.Religion.rk));
				evlststKirche=StrFn.RightAligned(evlststKirche, 11);
				rklststKirche=StrFn.RightAligned(rklststKirche, 11);
			}

			// Each state block fills the long amount, the XML fragment and the protocol text for
			// its religious communities. The long amount alone decides later whether the fragment
			// and the protocol line are written. For Bayern and Rheinland-Pfalz, jdXml and akXml
			// are the bare formatted value, with no Kz tag around it.
			if(renverio.fst.bundesland==Fst.Bundesland.Bayern) {
				jdlststKirch=betragGesamt.kist_speziell(An.Religion.iS);
				aklststKirch=betragGesamt.kist_speziell(An.Religion.ak);
				jdXml=format_elster(jdlststKirch);
				akXml=format_elster(aklststKirch);
				jdlststKirche=StrFn.RightAligned(zahl(jdlststKirch), 11);
				aklststKirche=StrFn.RightAligned(zahl(aklststKirch), 11);
			}
			if(renverio.fst.bundesland==Fst.Bundesland.Berlin) {
				aklststKirch=betragGesamt.kist_speziell(An.Religion.ak);
				akXml=format_elster(aklststKirch);
				aklststKirche=StrFn.RightAligned(zahl(aklststKirch), 11);
			}
			if(renverio.fst.bundesland==Fst.Bundesland.Hamburg) {
				jdlststKirch=betragGesamt.kist_speziell(An.Religion.jh);
				jdXml=format_elster(jdlststKirch);
				jdlststKirche=StrFn.RightAligned(zahl(jdlststKirch), 11);
			}
			if(renverio.fst.bundesland==Fst.Bundesland.Hessen) {
				fslststKirch=betragGesamt.kist_speziell(An.Religion.fs);
				fmlststKirch=betragGesamt.kist_speziell(An.Religion.fm);
				jdlststKirch=betragGesamt.kist_speziell(An.Religion.iS);
				illststKirch=betragGesamt.kist_speziell(An.Religion.il);
				aklststKirch=betragGesamt.kist_speziell(An.Religion.ak);
				fsXml=format_elster(fslststKirch);
				fmXml=format_elster(fmlststKirch);
				jdXml=format_elster(jdlststKirch);
				ilXml=format_elster(illststKirch);
				akXml=format_elster(aklststKirch);
				fslststKirche=StrFn.RightAligned(zahl(fslststKirch), 11);
				fmlststKirche=StrFn.RightAligned(zahl(fmlststKirch), 11);
				jdlststKirche=StrFn.RightAligned(zahl(jdlststKirch), 11);
				illststKirche=StrFn.RightAligned(zahl(illststKirch), 11);
				aklststKirche=StrFn.RightAligned(zahl(aklststKirch), 11);
			}
			if(renverio.fst.bundesland==Fst.Bundesland.NordrheinWestfalen) {
				jdlststKirch=betragGesamt.kist_speziell(An.Religion.jd);
				aklststKirch=betragGesamt.kist_speziell(An.Religion.ak);
				jdXml=format_elster(jdlststKirch);
				akXml=format_elster(aklststKirch);
				jdlststKirche=StrFn.RightAligned(zahl(jdlststKirch), 11);
				aklststKirche=StrFn.RightAligned(zahl(aklststKirch), 11);
			}
			if(renverio.fst.bundesland==Fst.Bundesland.RheinlandPfalz) {
				jdlststKirch=betragGesamt.kist_speziell(An.Religion.iS);
				frlststKirch=betragGesamt.kist_speziell(An.Religion.fg);
				fmlststKirch=betragGesamt.kist_speziell(An.Religion.fm);
				sklststKirch=betragGesamt.kist_speziell(An.Religion.fa);
				aklststKirch=betragGesamt.kist_speziell(An.Religion.ak);
				jdXml=format_elster(jdlststKirch);
				kz68=format_elster(frlststKirch);
				fmXml=format_elster(fmlststKirch);
				faXml=format_elster(sklststKirch);
				akXml=format_elster(aklststKirch);
				jdlststKirche=StrFn.RightAligned(zahl(jdlststKirch), 11);
				frlststKirche=StrFn.RightAligned(zahl(frlststKirch), 11);
				fmlststKirche=StrFn.RightAligned(zahl(fmlststKirch), 11);
				sklststKirche=StrFn.RightAligned(zahl(sklststKirch), 11);
				aklststKirche=StrFn.RightAligned(zahl(aklststKirch), 11);
			}
			if(renverio.fst.bundesland==Fst.Bundesland.Saarland) {
				jdlststKirch=betragGesamt.kist_speziell(An.Religion.iS);
				aklststKirch=betragGesamt.kist_speziell(An.Religion.ak);
				jdXml=format_elster(jdlststKirch);
				akXml=format_elster(aklststKirch);
				jdlststKirche=StrFn.RightAligned(zahl(jdlststKirch), 11);
				aklststKirche=StrFn.RightAligned(zahl(aklststKirch), 11);
			}

			// Kammerbeitrag
			kammerbeitrag=0;
			// For Bremen the chamber fee goes into frlststKirch, so it is written as Kz68. The
			// protocol prints it as Kammerbeitrag rather than as the Pfalz community line.
			if(renverio.fst.bundesland==Fst.Bundesland.Bremen) {
				kammerbeitrag=betragGesamt.kammer;
				frlststKirch=betragGesamt.kammer;
				kz68=format_elster(betragGesamt.kammer);
				frlststKirche=zahl(kammerbeitrag);
				frlststKirche=StrFn.RightAligned(frlststKirche, 11);
			}
			// Saarland reports the chamber fee as Kz70. Its church amounts, set above, still use
			// the jd and ak fields.
			if(renverio.fst.bundesland==Fst.Bundesland.Saarland) {
				kammerbeitrag=betragGesamt.kammer;
				kammerbeitragSaar=betragGesamt.kammer;
				kz70=format_elster(betragGesamt.kammer);
				kammerbeitrag1=zahl(kammerbeitrag);
				kammerbeitrag1=StrFn.RightAligned(kammerbeitrag1, 11);
			}

			// The total adds wage tax, solidarity surcharge, church tax and chamber fee, adds back
			// the §37b share and subtracts the Energiepreispauschale. For example,
			// 500+20+40+0+30-100 gives 490.
			gesamtBetrag=betragGesamt.lst_gesamt+betragGesamt.solz_gesamt+betragGesamt.kist_gesamt+kammerbeitrag+lst_agP37b-betragGesamt.energiepreispauschale;
			gesamt=format_elster(gesamtBetrag);
			gesamtZahl=zahl(gesamtBetrag);
			gesamtZahl=StrFn.RightAligned(gesamtZahl, 11);

			// -------------------------------------------------------------------
			// Alle Berechnungen der XML - Elemente fertig; jetzt alles zusammenpacken
			berAendAnzeige=(berAendMarker=="1"?"1":"");

			// A key of 0 produces no element, so Kz10, Kz26 and Kz29 appear only when their value
			// is not 0.
			if(berAendMarker!="0") berAendMarker="        <Kz10>"+berAendMarker+"</Kz10>\n"; else berAendMarker="";
			if(anwendungsschluessel!="0") anwendungsschluessel="        <Kz26>"+anwendungsschluessel+"</Kz26>\n"; else anwendungsschluessel="";
			if(steuerschluessel!="0") steuerschluessel="        <Kz29>"+steuerschluessel+"</Kz29>\n"; else steuerschluessel="";

			// Up to 2020, each amount gets a single Kz element. From 2021, Kz42, Kz49, Kz61, Kz62,
			// Kz76 and Kz77 also get a _lfdJahr twin carrying the same value, and Kz35 is wrapped.
			if(monat.jahr<=2020) {
				kz41="        <Kz41>"+kz41+"</Kz41>\n";
				kz42="        <Kz42>"+kz42+"</Kz42>\n";
				kz44="        <Kz44>"+kz44+"</Kz44>\n";
				kz45="        <Kz45>"+kz45+"</Kz45>\n";
				kz48="        <Kz48>"+kz48+"</Kz48>\n";
				kz49="        <Kz49>"+kz49+"</Kz49>\n";
				kz61="        <Kz61>"+kz61+"</Kz61>\n";
				kz62="        <Kz62>"+kz62+"</Kz62>\n";
				kz76="        <Kz76>"+kz76+"</Kz76>\n";
				kz77="        <Kz77>"+kz77+"</Kz77>\n";
				kz68="        <Kz68>"+kz68+"</Kz68>\n";
				kz70="        <Kz70>"+kz70+"</Kz70>\n";
				gesamt="        <Kz83>"+gesamt+"</Kz83>\n";
			} else {
				kz35="        <Kz35>"+kz35+"</Kz35>\n";
				kz41="        <Kz41>"+kz41+"</Kz41>\n";
				// The _lfdJahr element must be built before kz42 is overwritten with its wrapped
				// form. In the other order, the twin would contain a nested Kz42 element.
				kz42lfdJahr="        <Kz42_lfdJahr>"+kz42+"</Kz42_lfdJahr>\n";
				kz42="        <Kz42>"+kz42+"</Kz42>\n";
				kz44="        <Kz44>"+kz44+"</Kz44>\n";
				kz45="        <Kz45>"+kz45+"</Kz45>\n";
				kz48="        <Kz48>"+kz48+"</Kz48>\n";
				kz49lfdJahr="        <Kz49_lfdJahr>"+kz49+"</Kz49_lfdJahr>\n";
				kz49="        <Kz49>"+kz49+"</Kz49>\n";
				kz61lfdJahr="        <Kz61_lfdJahr>"+kz61+"</Kz61_lfdJahr>\n";
				kz61="        <Kz61>"+kz61+"</Kz61>\n";
				kz62lfdJahr="        <Kz62_lfdJahr>"+kz62+"</Kz62_lfdJahr>\n";
				kz62="        <Kz62>"+kz62+"</Kz62>\n";
				kz76lfdJahr="        <Kz76_lfdJahr>"+kz76+"</Kz76_lfdJahr>\n";
				kz76="        <Kz76>"+kz76+"</Kz76>\n";
				kz77lfdJahr="        <Kz77_lfdJahr>"+kz77+"</Kz77_lfdJahr>\n";
				kz77="        <Kz77>"+kz77+"</Kz77>\n";
				kz68="        <Kz68>"+kz68+"</Kz68>\n";
				kz70="        <Kz70>"+kz70+"</Kz70>\n";
				gesamt="        <Kz83>"+gesamt+"</Kz83>\n";
			}

			// Zahl der Arbeitnehmer
			lst_an=kz86=an.ToString();
			kz90=anzahlKz90.ToString();
			kz86="        <Kz86>"+kz86+"</Kz86>\n";
			kz90="        <Kz90>"+kz90+"</Kz90>\n";

			// ------------------------------------------------------------------
			string stnrKomplett=renverio.fst.stnr;
			string stnrKomplettAnzeige=stnrKomplett;
			RenverioPap.Lsta.getElsterFinanzamtdaten(ref stnrKomplett, renverio.fst.fanr, "");
			StrFn.removeAllBut(stnrKomplett, "0123456789 /-");

			// arbeitgeber
			string listname;
			// An empty or null list name falls back to renverio.maName. It is used only in the
			// protocol heading.
			if((renverio.fst.listname==null) || (renverio.fst.listname=="")) listname=renverio.maName;
			else listname=renverio.fst.listname;

			// The fields are cut to 45, 30, 12 and 30 characters before convertXml runs, so the
			// converted text can be longer than those limits.
			string ma_name_xml = StrFn.convertXml(StrFn.Left(renverio.fst.ma.name1,45));
			string ma_str_xml = StrFn.convertXml(StrFn.Left(renverio.fst.ma.strasse,30));
			string ma_plz_xml = StrFn.convertXml(StrFn.Left(renverio.fst.ma.plz,12));
			string ma_ort_xml = StrFn.convertXml(StrFn.Left(renverio.fst.ma.ort,30));

			string regNr5zeichen=StrFn.Left(renverio.GetRegistriernummer(),5);

			string datenLieferantStr=
				ma_name_xml + " " + regNr5zeichen + "\n"
				+ ma_str_xml + "\n"
				+ ma_plz_xml+ma_ort_xml +"\n";

			string lstaVersion="100000"; // Version

			// The header version follows Renverio.nutzdatenheaderVersion, and only the value 11
			// changes it from 10.
			string nutzdatenHeader="<NutzdatenHeader version=\"10\">\n";
			// The header version follows Renverio.nutzdatenheaderVersion, and only 11 is handled
			// specially. Any other value produces version 10.
			if(Renverio.nutzdatenheaderVersion==11)
				nutzdatenHeader="<NutzdatenHeader version=\"11\">\n";

			string lstaXML = "<Nutzdatenblock>\n\n"
				+ nutzdatenHeader
				+ "  <NutzdatenTicket>1</NutzdatenTicket>\n"
				+ "  <Empfaenger id=\"F\">" + renverio.fst.fanr + "</Empfaenger>\n"
				+ "  <Hersteller>\n"
				+ "    <ProduktName>Microlobu</ProduktName>\n"
				+ "    <!-- Als Produktversion wird hier die Seriennummer angegeben. -->\n"
				+ "    <ProduktVersion>" + lstaVersion + "</ProduktVersion>\n"
				+ "  </Hersteller>\n"
				+ "  <DatenLieferant>" + datenLieferantStr + "</DatenLieferant>\n"
				+ "</NutzdatenHeader>\n\n"
				+ "<Nutzdaten>\n"
				+ "  <!-- Die Version gibt Jahr und derzeit gültige Versionsnr. an. -->\n";

			// Up to 2020, the element carries art LStA and version jahr followed by 01. From 2021
			// it carries a year-specific namespace and the plain year as version.
			if(monat.jahr<=2020)
				lstaXML+="  <Anmeldungssteuern art=\"LStA\" version=\""+jahr+"01\">\n";
			else
				lstaXML+="  <Anmeldungssteuern xmlns=\"http://finkonsens.de/elster/elsteranmeldung/lsta/v"+jahr+"\" version=\""+jahr+"\">\n";
			lstaXML+="    <Erstellungsdatum>";
			lstaXML+=heute;
			lstaXML+="</Erstellungsdatum>\n";
			lstaXML+= "    <!-- Beim Datenlieferanten handelt es sich um denjenigen,\n"
				+ "         der die Daten übermittelt (\"auf den Knopf drückt\").\n"
				+ "         Die Übermittlung steht einer Botentätigkeit gleich. Einschränkungen\n"
				+ "         nach dem Steuerberatungsgesetz existieren nicht.  -->\n"
				+ "    <DatenLieferant>\n"
				+ "      <Name>"+ma_name_xml+"</Name>\n"
				+ "      <Strasse>"+ma_str_xml+"</Strasse>\n"
				+ "      <PLZ>"+ma_plz_xml+"</PLZ>\n"
				+ "      <Ort>"+ma_ort_xml+"</Ort>\n"
				+ "    </DatenLieferant>\n";
			lstaXML+="    <Steuerfall>\n      <Lohnsteueranmeldung>\n";
			lstaXML+="        <Jahr>";
			lstaXML+=jahr;
			lstaXML+="</Jahr>\n";
			lstaXML+="        <Zeitraum>";
			lstaXML+=zeitraum;
			lstaXML+="</Zeitraum>\n";
			lstaXML+="        <Steuernummer>";
			lstaXML+=stnrKomplett;
			lstaXML+="</Steuernummer>\n";
			string kz09="00513";
			// Kz09 is the fixed five-digit value followed by five asterisks.
			lstaXML+=	"        <Kz09>" + kz09+ "*****</Kz09>\n";
			lstaXML+=berAendMarker;
			lstaXML+=anwendungsschluessel;
			lstaXML+=steuerschluessel;

			// Kz35 is written under the same 2022 closing-period condition that Berechnen uses to
			// compute the amount. It also needs a positive amount.
			if((epp>0) && (monat.jahr==2022)) {
				// abgeschlossesner Zeitraum
				if(
					(monat.monat==8 && renverio.fst.zeitraum==Fst.Zeitraum.Monat) ||
					(monat.monat==9 && renverio.fst.zeitraum==Fst.Zeitraum.Quartal) ||
					(monat.monat==12 && renverio.fst.zeitraum==Fst.Zeitraum.Jahr)
					)
					lstaXML+=kz35;
			}
			lstaXML+=kz41;
			if(monat.jahr<=2020) {
				lstaXML+=kz42;
				if(kindergeld>0) lstaXML+=kindergeldXml;
				lstaXML+=kz44;
				if(monat.jahr>=2018) lstaXML+=kz45;
				if(bergmannspraemie>0) lstaXML+=bergmannXml;
				lstaXML+=kz48;
				lstaXML+=kz49lfdJahr;
				lstaXML+=kz49;
				// Church tax elements are written only when their amount is nonzero. Some checks
				// use !=0 and others >0, so a negative value is written for some communities and
				// skipped for others.
				if(evlststKirch!=0) lstaXML+=kz61;
				if(rklststKirch!=0) lstaXML+=kz62;
				if(aklststKirch!=0) lstaXML+=akXml;
				if(jdlststKirch!=0) lstaXML+=jdXml;
				if(fmlststKirch!=0) lstaXML+=fmXml;
				if(fslststKirch!=0) lstaXML+=fsXml;
				if(sonstKirch>0) lstaXML+=sonstKirchXml;
				if(frlststKirch>0) lstaXML+=kz68;
				if(kammerbeitragSaar>0) lstaXML+=kz70;
				if(sklststKirch>0) lstaXML+=faXml;
				if(sonstKirch2>0) lstaXML+=sonstKirch2Xml;
				if(illststKirch>0) lstaXML+=ilXml;
				if(evlststKirchNds>0) lstaXML+=kz76;
				if(rklststKirchNds>0) lstaXML+=kz77;
				if(weitereKirch>0) lstaXML+=weitereKirchXml;
			} else {
				lstaXML+=kz42lfdJahr;
				lstaXML+=kz42;
				if(kindergeld>0) lstaXML+=kindergeldXml;
				lstaXML+=kz44;
				if(monat.jahr>=2018) lstaXML+=kz45;
				if(bergmannspraemie>0) lstaXML+=bergmannXml;
				lstaXML+=kz48;
				lstaXML+=kz49lfdJahr;
				lstaXML+=kz49;
				if(evlststKirch!=0) {
					lstaXML+=kz61lfdJahr;
					lstaXML+=kz61;
				}
				if(rklststKirch!=0) {
					lstaXML+=kz62lfdJahr;
					lstaXML+=kz62;
				}
				if(aklststKirch!=0) lstaXML+=akXml;
				if(jdlststKirch!=0) lstaXML+=jdXml;
				if(fmlststKirch!=0) lstaXML+=fmXml;
				if(fslststKirch!=0) lstaXML+=fsXml;
				if(sonstKirch>0) lstaXML+=sonstKirchXml;
				if(frlststKirch>0) lstaXML+=kz68;
				if(kammerbeitragSaar>0) lstaXML+=kz70;
				if(sklststKirch>0) lstaXML+=faXml;
				if(sonstKirch2>0) lstaXML+=sonstKirch2Xml;
				if(illststKirch>0) lstaXML+=ilXml;
				if(evlststKirchNds>0) {
					lstaXML+=kz76lfdJahr;
					lstaXML+=kz76;
				}
				if(rklststKirchNds>0) {
					lstaXML+=kz77lfdJahr;
					lstaXML+=kz77;
				}
				if(weitereKirch>0) lstaXML+=weitereKirchXml;
			}
			lstaXML+=gesamt;
			lstaXML+=kz86;
			// Kz90 is only written for 2018 and later. Its value comes from anzahlKz90.
			if(monat.jahr>=2018)
				lstaXML+=kz90;
			lstaXML+= "      </Lohnsteueranmeldung>\n    </Steuerfall>\n  </Anmeldungssteuern>\n</Nutzdaten>\n\n</Nutzdatenblock>\n";

			// Only the protocol uses JJ. The XML above has already been completed with 19.
			if(zeitraum=="19")
				zeitraum="JJ";

			// -----------------------------------------------------------------
			// Erstelle Protokoll
			string ma_name=StrFn.Left(renverio.fst.ma.name1,45);

			// The protocol is fixed-width text. Its labels are padded with spaces so that the
			// right-aligned 11-character amounts form one column.
			string protokoll_metrox="";
			protokoll_metrox+="\n\n\n\n";
			protokoll_metrox+="            ";
			protokoll_metrox+=listname;
			protokoll_metrox+="     Lohnsteueranmeldung            ";
			protokoll_metrox+=zeitraum;
			protokoll_metrox+="/";
			protokoll_metrox+=jahr;
			protokoll_metrox+="\n";
			protokoll_metrox+="            ---------------------------------------------------------------\n";
			protokoll_metrox+="            Tarifliche Lohnsteuer                               ";
			protokoll_metrox+=lstTariflich;
			protokoll_metrox+="\n";
			// Without a §37b share there is a single flat-rate line. Otherwise the amount without
			// §37b and the §37b amount are listed separately.
			if(lstP37b==0) {
				protokoll_metrox+="            Pauschale Lohnsteuer                                ";
				protokoll_metrox+=lstPauschal;
				protokoll_metrox+="\n";
			} else {
				protokoll_metrox+="            Pauschale Lohnsteuer ohne § 37b EStG                ";
				protokoll_metrox+=lstPauschal;
				protokoll_metrox+="\n";
				protokoll_metrox+="            Pauschale Lohnsteuer nach § 37b EStG                ";
				protokoll_metrox+=lstPauschal37b;
				protokoll_metrox+="\n";
			}

			if(kindergeld>0) {
				protokoll_metrox+="            abzüglich Kindergeld                                ";
				protokoll_metrox+=kindergeldXml;
				protokoll_metrox+="\n";
			}

			if(bergmannspraemie>0) {
				protokoll_metrox+="            abzüglich Bergmannsprämien                          ";
				protokoll_metrox+=bergmannXml;
				protokoll_metrox+="\n";
			}

			if(epp>0) {
				protokoll_metrox+="            abzüglich Energiepreispauschale                     ";
				protokoll_metrox+=Epp;
				protokoll_metrox+="\n";
			}

			protokoll_metrox+="            Lohnsteuer                                          ";
			protokoll_metrox+=lstGesamt;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Solidaritätszuschlag                                ";
			protokoll_metrox+=lststSoli1;
			protokoll_metrox+="\n";

			if(evlststKirch!=0) {
				protokoll_metrox+="            Evangelische Kirchensteuer                          ";
				protokoll_metrox+=evlststKirche;
				protokoll_metrox+="\n";
			}
			if(rklststKirch!=0) {
				protokoll_metrox+="            Katholische Kirchensteuer                           ";
				protokoll_metrox+=rklststKirche;
				protokoll_metrox+="\n";
			}
			if(evlststKirchNds!=0) {
				protokoll_metrox+="            Evangelische Kirchensteuer                          ";
				protokoll_metrox+=evlststKirche1;
				protokoll_metrox+="\n";
			}
			if(rklststKirchNds!=0) {
				protokoll_metrox+="            Katholische Kirchensteuer                           ";
				protokoll_metrox+=rklststKirche1;
				protokoll_metrox+="\n";
			}

			if(aklststKirch!=0) {
				protokoll_metrox+="            Altkatholische Kirchensteuer - ak                   ";
				protokoll_metrox+=aklststKirche;
				protokoll_metrox+="\n";
			}
			if(jdlststKirch!=0) {
				protokoll_metrox+="            Jüdische Kultussteuer - jd                          ";
				protokoll_metrox+=jdlststKirche;
				protokoll_metrox+="\n";
			}
			if(fmlststKirch!=0) {
				protokoll_metrox+="            Freireligiöse Gemeinde Mainz - fm                   ";
				protokoll_metrox+=fmlststKirche;
				protokoll_metrox+="\n";
			}
			if(fslststKirch!=0) {
				protokoll_metrox+="            Freireligiöse Gemeinde Offenbach - fs               ";
				protokoll_metrox+=fslststKirche;
				protokoll_metrox+="\n";
			}
			if(sonstKirch!=0) {
				protokoll_metrox+="            Sonstige Kirchensteuer                              ";
				protokoll_metrox+=sonstKirchXml;
				protokoll_metrox+="\n";
			}
			if(renverio.fst.bundesland==Fst.Bundesland.Bremen) {
				if(frlststKirch>0) {
					protokoll_metrox+="            Kammerbeitrag                                       ";
					protokoll_metrox+=frlststKirche;
					protokoll_metrox+="\n";
				}
			} else {
				if(frlststKirch>0) {
					protokoll_metrox+="            Freireligiöse Gemeinde Pfalz - fg                   ";
					protokoll_metrox+=frlststKirche;
					protokoll_metrox+="\n";
				}
			}
			if(kammerbeitragSaar>0) {
				protokoll_metrox+="           Kammerbeitrag                                        ";
				protokoll_metrox+=kammerbeitrag1;
				protokoll_metrox+="\n";
			}
			if(sklststKirch>0) {
				protokoll_metrox+="           Freie Religionsgemeinschaft Alzey - fa               ";
				protokoll_metrox+=sklststKirche;
				protokoll_metrox+="\n";
			}
			if(sonstKirch2>0) {
				protokoll_metrox+="           Sonstige Kirchensteuer                               ";
				protokoll_metrox+=sonstKirch2Xml;
				protokoll_metrox+="\n";
			}
			if(illststKirch>0) {
				protokoll_metrox+="           Israelitische Kultussteuer - il                      ";
				protokoll_metrox+=illststKirche;
				protokoll_metrox+="\n";
			}

			protokoll_metrox+="            ---------------------------------------------------------------\n";
			protokoll_metrox+="            Gesamtbetrag                                        ";
			protokoll_metrox+=gesamtZahl;
			protokoll_metrox+="\n";
			protokoll_metrox+="            ---------------------------------------------------------------\n\n";
			protokoll_metrox+="            Unternehmen:            ";
			protokoll_metrox+=ma_name;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Steuernummer:           ";
			protokoll_metrox+=stnrKomplettAnzeige;
			protokoll_metrox+="\n";
			protokoll_metrox+="            StNr. im Elster-Format: ";
			protokoll_metrox+=stnrKomplett;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Zahl der Arbeitnehmer:  ";
			protokoll_metrox+=lst_an;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Anmeldungszeitraum:     ";
			protokoll_metrox+=zeitraum;
			protokoll_metrox+="/";
			protokoll_metrox+=jahr;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Berichtigte Anmeldung:  ";
			protokoll_metrox+=berAendAnzeige;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Finanzamt:              ";
			protokoll_metrox+=renverio.fst.fa.name1;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Datenlieferant:         ";
			protokoll_metrox+=ma_name;
			protokoll_metrox+="\n";
			protokoll_metrox+="            Programm-Version:       ";
			protokoll_metrox+=lstaVersion;
			protokoll_metrox+="\n";
			// A live protocol contains the [TRANSFERTICKET] placeholder that versende replaces. A
			// test protocol instead carries a warning that no data was transmitted.
			if(!isTest)  {
				protokoll_metrox+="            Versendet am:           ";
				protokoll_metrox+=heute;
				protokoll_metrox+="\n";
				protokoll_metrox+="            Mit Signatur:           ";
				protokoll_metrox+="ja";
				protokoll_metrox+="\n";
				protokoll_metrox+="            Transferticket:         ";
				protokoll_metrox+="[TRANSFERTICKET]";
				protokoll_metrox+="\n\n";
			} else {
				protokoll_metrox+="            Testprotokoll vom:      ";
				protokoll_metrox+=heute;
				protokoll_metrox+="\n\n\n";
				protokoll_metrox+="            Achtung: dies ist ein Testprotokoll - keine Datenübertragung";
				protokoll_metrox+="\n\n\n";
			}
			// The protocol is stored in the field, where versende edits it and getProtokollRtf
			// returns it.
			protokoll=protokoll_metrox;

			return(lstaXML);
		}

		// ------------------------------------------------------------------------
		// Lohnsteueranmeldung mit ELSTER versenden
		// ------------------------------------------------------------------------
		public void sendLsta(string datenteil, out string ret, string testmerker) {
			// A new session key is used for this one transmission. It encrypts both the
			// DatenLieferant part and the whole data block.
			string quitt = "";

			string uId="";

			string pub="", priv="";
			string ticket;

			string sessKey = Helpers.GetSessionKey();

			// Lohnsteueranmeldung verpacken...
			string buffer2 = Helpers.CompressAndCrypt(Helpers.GetXMLStringFromNode(datenteil, "<DatenLieferant>"), sessKey, 24);
			datenteil = Helpers.CompressAndCrypt(datenteil, sessKey, 24);

			// Verpacken des sessKey mit dem öffentlichen Schlüssel.
			// Schlüsselpaar ggf. erstellen
			if(pub=="") {
				// pub starts empty, so every call creates a new key pair. The public part goes
				// into the transport key, and the private part is kept for decrypting the reply.
				Helpers.makeOfflineKeyPair2(ref pub, ref priv);
			}

			// The public key is compressed and encrypted with the key from Helpers.GetElsterKey,
			// and the server receives it as the transport key.
			string transportschluessel = Helpers.CompressAndCrypt(pub, Helpers.GetElsterKey(), 24);

			// -------------------------------------------------------------------
			// Datei ans FA senden und Ticket abholen
			// -------------------------------------------------------------------
			uId = "";


			// Passes both encrypted blocks, the transport key, the test marker and the header
			// versions to Helpers.transmit. The ticket string it returns is the reply parsed
			// below.
			ticket=Helpers.transmit(buffer2, datenteil, ref uId, "ElsterAnmeldung", "LStA", "send-Auth", transportschluessel, "00513", testmerker, Renverio.transferheaderVersion, Renverio.nutzdatenheaderVersion, true);

			string dummy = Helpers.GetXMLStringFromNode(ticket, "<TransferTicket>");
			quitt = dummy;

			// Transportschlüssel und Datenteil aus der Antwort herauslesen
			transportschluessel=Helpers.GetXMLStringFromNode(ticket, "<TransportSchluessel>");

			// Line breaks are removed so that the Base64 text from the reply can be decoded in one
			// piece.
			transportschluessel=transportschluessel.Replace("\r\n", "");

			datenteil=Helpers.GetXMLStringFromNode(ticket, "<DatenTeil>");
			datenteil=datenteil.Replace("\r\n", "");

			try {
				// The certificate is rebuilt from pub, and the matching private key is attached
				// from priv, so that Cryptography.Decrypt can open data encrypted for this key
				// pair.
				X509Certificate2 personalCert2=new X509Certificate2(Helpers.StringToByte(Helpers.DecodeFrom64(pub)));
				RSACryptoServiceProvider RSA=new RSACryptoServiceProvider();
				RSA.FromXmlString(priv);
				personalCert2.PrivateKey=RSA;
				Cryptography crypto = new Cryptography();

				// Decrypts and decompresses the reply's DatenTeil, TransportSchluessel and
				// DatenLieferant and puts the plain text back into the ticket. Before the
				// Nutzdaten node is taken, a closing Nutzdatenblock tag that has trailing
				// characters is replaced with the proper tag. If any step throws, the empty
				// catches leave the ticket as received.
				try {
					// Neuen Nutzdatenblock entschlüsseln
					string NDB=Helpers.GetXMLStringFromNode
						(
						Helpers.ByteToString
						(
						Helpers.DeCompress
						(
						crypto.Decrypt
						(
						Helpers.StringToByte(Helpers.DecodeFrom64(datenteil)),
						new X509Certificate2Collection(personalCert2)
						)
						)
						).Replace("</Nutzdatenblockýÿ", "</Nutzdatenblock>"), "<Nutzdaten>");

					// Neuen Transportblock entschlüsseln
					string TSB=Helpers.ByteToString
						(
						Helpers.DeCompress
						(
						crypto.Decrypt
						(
						Helpers.StringToByte(Helpers.DecodeFrom64(transportschluessel)),
						new X509Certificate2Collection(personalCert2))));

					// Neuen Datenblock einbauen
					ticket = ticket.Replace
						(
						Helpers.GetXMLStringFromNode(ticket, "<DatenTeil>"),
						NDB
						);
					// Neuen Transportblock einbauen
					ticket = ticket.Replace
						(
						Helpers.GetXMLStringFromNode(ticket, "<TransportSchluessel>"),
						TSB
						);

					// Rückgabedatenblock einbauen
					ticket = ticket.Replace
						(
						Helpers.GetXMLStringFromNode(ticket, "<DatenLieferant>"),
						Helpers.ByteToString
						(
						Helpers.DeCompress
						(
						crypto.Decrypt
						(
						Helpers.StringToByte(Helpers.DecodeFrom64(Helpers.GetXMLStringFromNode(ticket, "<DatenLieferant>"))),
						new X509Certificate2Collection(personalCert2))
						)
						)
						);

				} catch {}
			} catch {}

			// The caller receives the ticket, in decrypted form if all steps above succeeded.
			ret=ticket;

			//
			// Statistikdaten sammeln
			//
			string interneSchluessel;
			// If the registration number cannot be read, a dialog is shown and the log line is
			// sent without that prefix. The return itself is not affected.
			try {
				interneSchluessel=renverio.GetRegistriernummer();
				interneSchluessel+=" ";
				interneSchluessel=interneSchluessel+renverio.fst.stnr+";";
			} catch {
				MessageBox.Show("Registriernummer konnte nicht ermittelt werden:\n\n","Registriernummer konnte nicht ermittelt werden.",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				interneSchluessel="";
			}

			interneSchluessel=interneSchluessel+quitt;

			// The log line, made of registration number, tax number and transfer ticket, is
			// appended as a query string to the address from Helpers.Adresse. Any network error is
			// ignored.
			try {
				// Webserverkontakt
				System.Net.WebClient wc=new System.Net.WebClient();
				wc.DownloadString(Helpers.Adresse("ElsterServer", "https://log.example/cgi-bin/elsterlog.cgi?")+interneSchluessel).ToString();
			} catch {} // wenn Webserver nicht erreichbar
		}

		/// <summary>
		/// Elster-Versand der LSTA mittels NaNy WebService.
		/// </summary>
		public static bool sendLstaRENVATEC(string datenteil, out string ret, string testmerker, string KdNr, string RegNr, string StNr) {
			// The year is read from the Jahr node of the XML. If it cannot be read, ret becomes
			// "-1;" plus a message and the method returns false without contacting the server.
			ret="";
			string jahr;

			jahr ="";
			try {
				jahr = Helpers.GetXMLStringFromNode(datenteil, "<Jahr>");
			} catch {
				ret="-1;Jahr kann nicht bestimmt werden";
				return(false);
			}

			// Everything else, including the result in ret and the return value, comes from
			// Helpers.transmitViaERiCServerNany.
			return(Helpers.transmitViaERiCServerNany(datenteil, "LStA", jahr, out ret, testmerker, KdNr, RegNr, StNr));
		}

		/// <summary>
		/// Sends the XML over a plain TCP socket as a DatenTeil element, followed by the text
		/// LStA;year;flag and an &lt;EOF&gt; terminator. The reply bytes are collected into ret.
		/// </summary>
		public static bool sendLstaRENVATECOld(string datenteil, out string ret, string testmerker) {
			string datensat="<DatenTeil>" + datenteil + "</DatenTeil>";

			string jahr="";
			try {
				jahr = Helpers.GetXMLStringFromNode(datenteil, "<Jahr>");
			} catch {
				ret="-1;Jahr kann nicht bestimmt werden";
				return(false);
			}

			// Bei TestmerkerSet wird Vorkommazahl zur Unterscheidung von echten Datensätzen geändert
			if(testmerker=="0" || testmerker.Length<1 || testmerker=="000000000") testmerker="0"; else  testmerker="1";

			datensat+="LStA;"+jahr+";"+testmerker;

			datensat+="<EOF>";

			//socket erstellen und zum (eingetragenen) Port verbinden
			TcpClient socket=new TcpClient();
			// Connects to a fixed host on port 11000. A failed connection throws out of this
			// method, because there is no catch here.
			socket.Connect(IPAddress.Parse("203.0.113.10"), 11000);

			// daten senden
			NetworkStream nwStream = socket.GetStream();
			nwStream.Write(Helpers.StringToByte(datensat), 0, Helpers.StringToByte(datensat).Length);

			// antwort empfangen...
			while(!nwStream.DataAvailable) ;

			ret="";
			// Socket leeren falls Daten noch nicht angekommen sind
			while(socket.Available>0) {
				// Reads whatever is available, then waits 100 ms so that more bytes can arrive.
				// The loop ends once nothing more is pending.
				byte[] bEmpf=new byte[socket.Available];
				nwStream.Read(bEmpf, 0, bEmpf.Length);
				ret=ret+Helpers.ByteToString(bEmpf);

				System.Threading.Thread.Sleep(100);
			}

			// Returns true whenever the exchange completes. The server's status text is only in
			// ret.
			return(true);
		}

	}
}
