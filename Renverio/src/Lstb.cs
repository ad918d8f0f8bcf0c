using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Versand der elektronischen Lohnsteuerbescheinigung eines Arbeitnehmers an die Annahmestelle
	/// (LstbTransmission.sendLstb). Der Versand wird als Ticket in renverio.lstb gespeichert; das
	/// Protokoll holt LstbProtokoll ab. Die statischen Methoden teilt sich der Dialog mit LstbStorno
	/// und LstbProtokoll. The name shadows SyroZa.Lstb inside namespace Renverio.
	/// </summary>
	public partial class Lstb : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;
		private Monat monat;
		private Person person;
		private Lstform lb;

		public Lstb(SyroZa.Renverio renverio, Monat monat, Person person)
		{
			this.renverio = renverio;
			this.monat = monat;
			this.person = person;
			InitializeComponent();
			Text = "Lohnsteuerbescheinigung " + monat.jahr + " senden";

			Finanzaemter fs = new Finanzaemter();
			string value, name;
			for (int i = 0; i < fs.getNFinanzaemter(); i++)
			{
				fs.getFinanzamtFromIdx(i, out value, out name);
				cmbFinanzamt.Items.Add(value + " " + name);
				if (renverio.fst.fanr == value) cmbFinanzamt.SelectedIndex = i;
			}
			txtStnr.Text = renverio.fst.stnr == null ? "" : renverio.fst.stnr;

			foreach (string key in monat.personen.Keys)
			{
				int index = cmbArbeitnehmer.Items.Add(monat.personen[key]);
				if (person != null && person.key == key) cmbArbeitnehmer.SelectedIndex = index;
			}
			hinweisAnzeigen();
		}

		private void cmbArbeitnehmer_SelectedIndexChanged(object sender, EventArgs e)
		{
			person = (Person)cmbArbeitnehmer.SelectedItem;
			lb = null;
			hinweisAnzeigen();
		}

		/// <summary>
		/// A KmId that LstbProtokoll kept from a rejected delivery of this employee makes the next
		/// send a correction of it.
		/// </summary>
		private string korrekturKmId
		{
			get
			{
				if (person == null || renverio.kmIdLStb == null || renverio.kmIdLStb == "") return "";
				return renverio.kmIdLStb.Contains("-LST-" + StrFn.convertXml(person.eTIN)) ? renverio.kmIdLStb : "";
			}
		}

		private void hinweisAnzeigen()
		{
			lblHinweis.Text = korrekturKmId == "" ? "" : "Wird als Korrektur zur KmId " + korrekturKmId + " gesendet.";
		}

		/// <summary>
		/// Takes the tax office and tax number into the client data and builds the annual values of
		/// the selected employee. False when no employee is selected.
		/// </summary>
		private bool datenAusDlg()
		{
			if (cmbFinanzamt.SelectedItem != null)
				renverio.fst.fanr = cmbFinanzamt.SelectedItem.ToString().Substring(0, cmbFinanzamt.SelectedItem.ToString().IndexOf(' '));
			renverio.fst.stnr = txtStnr.Text.Trim();
			if (person == null)
			{
				MessageBox.Show("Es ist kein Arbeitnehmer ausgewählt.", "Kein Arbeitnehmer");
				return false;
			}
			ArrayList eintraege;
			if (lb == null) lb = Lstform.buildWerte(renverio, monat, person, out eintraege, 0, 0);
			return true;
		}

		private void btnAnzeigen_Click(object sender, EventArgs e)
		{
			if (!datenAusDlg()) return;
			string kennwort = chkTest.Checked ? "test" : "";
			string daten = createDatenteil(renverio, monat, person, lb, kennwort, false, korrekturKmId, monat.jahr.ToString());
			if (daten == "") return;
			string ltb = lstbDruck(renverio, monat, person, daten, lb, true, kennwort, false);
			Rtf.open(Rtf.write(ltb.Replace("[DatumTransfer]", "").Replace("[DatumProtokoll]", "")));
		}

		private void btnSenden_Click(object sender, EventArgs e)
		{
			if (!datenAusDlg()) return;
			string kennwort = chkTest.Checked ? "test" : "";

			// The eleven-digit IdNr is only demanded from 2013 on.
			if ((person.IdNr == null || person.IdNr.Length != 11) && monat.jahr >= 2013)
			{
				MessageBox.Show("Die IdNr " + person.IdNr + " fehlt\noder ist nicht elfstellig. Die in den Stammdaten\neingetragene IdNr darf keine Leerzeichen enthalten."
					, "Fehler: Identifikationsnummer bzw. Ordnungsmerkmal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// An earlier delivery for an overlapping period needs a correction from 2016 on.
			string refKmId = korrekturKmId;
			if (refKmId == "")
			{
				List<string> alt = checkOldTicketsForLStB(renverio, person.eTIN, monat.jahr, lb.anfang, lb.ende, false);
				if (alt.Count > 0)
				{
					DialogResult dr = MessageBox.Show("Für den AN wurde für diesen Zeitraum bereits eine LStB übermittelt (KmId " + alt[alt.Count - 1] + ").\n"
						+ "Ab 2016 muss dann eine Korrektur gesendet werden.\n\nAls Korrektur dieser LStB senden?",
						"LStB bereits übermittelt", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel) return;
					if (dr == DialogResult.Yes) refKmId = alt[alt.Count - 1];
				}
			}

			if (!renverio.lstbwarnung)
			{
				if (MessageBox.Show("Die Lohnsteuerbescheinigung erfordert ab 1.01.09 eine elektronische Signatur.\n" +
					"Diese Signatur stellt als Übermittler die RENVATEC GmbH nach Auftrag zur Verfügung.\n" +
					"Es reicht ein Auftrag aus einem vergangenen Jahr.",
					"Lstb mit Signatur", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) != DialogResult.OK)
					return;
				renverio.lstbwarnung = true;
			}

			string daten = createDatenteil(renverio, monat, person, lb, kennwort, false, refKmId, monat.jahr.ToString());
			if (daten == "") return;

			string pubKey, privKey, transferticket;
			try
			{
				LstbTransmission.sendLstb(daten, out pubKey, out privKey, out transferticket, monat.jahr.ToString(),
					kennwort == "test" ? "700000004" : "0",
					SyroZa.Renverio.transferheaderVersion, SyroZa.Renverio.nutzdatenheaderVersion,
					true, "", renverio.GetRegistriernummer(), renverio.fst.stnr);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Senden fehlgeschlagen. Meldung:\n\n" + ex.Message, "Fehler");
				return;
			}
			if (transferticket == null || transferticket == "")
			{
				MessageBox.Show("Die Annahmestelle hat kein Transferticket zurückgegeben. Die LStB wurde nicht übernommen.", "Fehler");
				return;
			}

			SyroZa.Lstb.Ticket t = new SyroZa.Lstb.Ticket();
			t.transferticket = transferticket;
			t.publicKey = pubKey;
			t.privateKey = privKey;
			t.content = daten;
			t.sendDate = DateTime.Now;
			lb.trt = transferticket + "  vom " + t.sendDate.ToString("dd.MM.yyyy");

			string ltb = lstbDruck(renverio, monat, person, daten, lb, false, kennwort, false);
			t.rtf = ltb;
			renverio.lstb.tickets.Add(t);
			// The kept KmId has been answered by this correction.
			if (refKmId == renverio.kmIdLStb) renverio.kmIdLStb = "";

			MessageBox.Show("Daten an Annahmestelle versandt. Die Daten wurden "
				+ "unter dem Transferticket \"" + t.transferticket + "\" von der Annahmestelle gespeichert. "
				+ "Das Protokoll über die Datenverarbeitung kann später unter Angabe dieses "
				+ "Transfertickets angefordert werden (in der Regel nach einigen Minuten).", "Datenversand erfolgreich.");

			ltb = ltb.Replace("[DatumTransfer]", "Versand: " + t.sendDate.ToString());
			ltb = ltb.Replace("[DatumProtokoll]", "<Protokoll noch nicht abgeholt>");
			Rtf.open(Rtf.write(ltb));
			renverio.save();
			DialogResult = DialogResult.OK;
		}

		private void btnHilfe_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Die Lohnsteuerbescheinigung wird je Arbeitnehmer an die Annahmestelle gesendet.\n\n"
				+ "<Anzeigen> zeigt die Bescheinigung vor dem Versand.\n"
				+ "<Senden> übermittelt sie; das Protokoll wird danach unter\n"
				+ "<Auswertungen> <Lohnsteuerbescheinigung> abgeholt.\n\n"
				+ "Wurde für den Zeitraum schon eine LStB übermittelt, wird eine Korrektur gesendet.",
				"Hilfe zur Lohnsteuerbescheinigung");
		}

		#region statische Methoden (auch LstbStorno, LstbProtokoll)

		/// <summary>
		/// The client's tax number in the 13-digit ELSTER format, or "" when it cannot be converted.
		/// kennwort is the send mode of the caller ("", "test", "storno") and does not change the
		/// conversion.
		/// </summary>
		public static void checkElsterSteuerNr(SyroZa.Renverio renverio, string kennwort, out string elsterStNr)
		{
			elsterStNr = renverio.fst.stnr == null ? "" : renverio.fst.stnr;
			try
			{
				new Finanzaemter().getElsterFinanzamtdaten(ref elsterStNr, renverio.fst.fanr, renverio.fst.fa == null ? "" : renverio.fst.fa.plz);
			}
			catch
			{
				elsterStNr = "";
			}
			elsterStNr = StrFn.toNum(elsterStNr);
			if (elsterStNr.Length != 13) elsterStNr = "";
		}

		private static string betrag(long cent)
		{
			return (cent / 100).ToString() + "." + Math.Abs(cent % 100).ToString("00");
		}

		/// <summary>"ddMM" of Lstform to the ISO date of year jahr.</summary>
		private static string datum(string jahr, string ddmm)
		{
			return jahr + "-" + ddmm.Substring(2, 2) + "-" + ddmm.Substring(0, 2);
		}

		/// <summary>
		/// The amounts of the certificate with their numbers on the printed form, as (number, text,
		/// cent). createDatenteil writes those that are not zero (3 and 4 always), lstbDruck prints them.
		/// </summary>
		private static object[][] zeilen(Lstform lb)
		{
			return new object[][] {
				new object[] { "03", "Bruttoarbeitslohn einschl. Sachbezüge", lb.anj.stpfl },
				new object[] { "04", "Einbehaltene Lohnsteuer von 3.", lb.anj.lst },
				new object[] { "05", "Einbehaltener Solidaritätszuschlag von 3.", lb.anj.solz },
				new object[] { "06", "Einbehaltene Kirchensteuer des AN von 3.", lb.anj.kist - lb.kisteheg },
				new object[] { "07", "Einbehaltene Kirchensteuer des Ehegatten von 3.", lb.kisteheg },
				new object[] { "08", "In 3. enthaltene Versorgungsbezüge", lb.versBez },
				new object[] { "15", "Kurzarbeitergeld, Zuschuss zum Mutterschaftsgeld u.a.", lb.kug },
				new object[] { "16a", "Steuerfreier Arbeitslohn nach DBA", lb.dba },
				new object[] { "16b", "Steuerfreier Arbeitslohn nach ATE", lb.ate },
				new object[] { "17", "Steuerfreie AG-Leistungen Wohnung/Arbeitsstätte", lb.lstfr },
				new object[] { "18", "Pauschal besteuerte AG-Leistungen Wohnung/Arbeitsstätte", lb.pausch },
				new object[] { "20", "Steuerfreie Verpflegungszuschüsse", lb.spesen },
				new object[] { "21", "Steuerfreie AG-Leistungen doppelte Haushaltsführung", lb.dopp },
				new object[] { "22a", "Arbeitgeberanteil Rentenversicherung", lb.anj.rv_ag },
				new object[] { "23a", "Arbeitnehmeranteil Rentenversicherung", lb.anj.rv },
				new object[] { "24a", "Zuschüsse zur gesetzlichen Krankenversicherung", lb.zugekv },
				new object[] { "24b", "Zuschüsse zur privaten Krankenversicherung", lb.zuprkv },
				new object[] { "24c", "Zuschüsse zur gesetzlichen Pflegeversicherung", lb.zugepv },
				new object[] { "25", "Arbeitnehmerbeiträge Krankenversicherung", lb.ankv },
				new object[] { "26", "Arbeitnehmerbeiträge Pflegeversicherung", lb.anpv },
				new object[] { "27", "Arbeitnehmerbeiträge Arbeitslosenversicherung", lb.anav },
				new object[] { "28", "Beiträge zur privaten Kranken- und Pflegeversicherung", lb.privkv },
				new object[] { "29", "Bemessungsgrundlage Versorgungsfreibetrag", lb.versBezBmg },
			};
		}

		/// <summary>
		/// The data part of one certificate as sent to the tax office: header with the data supplier,
		/// then the certificate with KmId (year-LST-eTIN-ELSTER tax number-time), Anweisungsart
		/// (Neu, Korrektur with refKmId, Storno of refKmId), employer, employee, the ELStAM periods of
		/// Lstform and the amounts. "" after a message when the tax number is unusable.
		/// kennwort "test" sets the Testmerker.
		/// </summary>
		public static string createDatenteil(SyroZa.Renverio renverio, Monat monat, Person person, Lstform lb, string kennwort, bool storno, string refKmId, string zuflussjahr)
		{
			string stnr;
			checkElsterSteuerNr(renverio, kennwort, out stnr);
			if (stnr == "")
			{
				MessageBox.Show("Die Steuernummer kann nicht in das Elster-Format übertragen werden. Tragen Sie Ihre Steuernummer in die Mandantenstammdaten so ein, wie sie Ihnen vom Finanzamt mitgeteilt wurde, und prüfen Sie das Finanzamt.", "Steuernummer prüfen");
				return "";
			}
			string jahr = monat.jahr.ToString();
			string kmId = zuflussjahr + "-LST-" + StrFn.convertXml(person.eTIN) + "-" + stnr + "-" + DateTime.Now.ToString("yyyyMMddHHmmss");
			string anweisung = storno ? "Storno" : (refKmId != null && refKmId != "" ? "Korrektur" : "Neu");
			Anschrift ma = renverio.fst.ma;
			string regNr = renverio.GetRegistriernummer();
			if (regNr == null) regNr = "";

			StringBuilder x = new StringBuilder();
			x.Append("<Nutzdatenblock>\n");
			x.Append("<NutzdatenHeader version=\"" + SyroZa.Renverio.nutzdatenheaderVersion + "\">\n");
			x.Append("  <NutzdatenTicket>1</NutzdatenTicket>\n");
			x.Append("  <Empfaenger id=\"F\">" + StrFn.convertXml(renverio.fst.fanr) + "</Empfaenger>\n");
			x.Append("  <Hersteller>\n    <ProduktName>Microlobu</ProduktName>\n    <ProduktVersion>100000</ProduktVersion>\n  </Hersteller>\n");
			x.Append("  <DatenLieferant>" + StrFn.convertXml(StrFn.Left(ma.name1, 45)) + " " + StrFn.Left(regNr, 5) + "\n"
				+ StrFn.convertXml(ma.strasse) + "\n" + StrFn.convertXml(ma.plz) + " " + StrFn.convertXml(ma.ort) + "\n</DatenLieferant>\n");
			x.Append("</NutzdatenHeader>\n<Nutzdaten>\n");
			x.Append("<Lohnsteuerbescheinigung version=\"" + jahr + "\">\n");
			x.Append("  <Allgemein>\n");
			x.Append("    <KmId>" + kmId + "</KmId>\n");
			x.Append("    <Anweisungsart>" + anweisung + "</Anweisungsart>\n");
			if (anweisung != "Neu") x.Append("    <RefKmId>" + StrFn.convertXml(refKmId) + "</RefKmId>\n");
			x.Append("    <Zuflussjahr>" + zuflussjahr + "</Zuflussjahr>\n");
			if (kennwort == "test") x.Append("    <Testmerker>700000004</Testmerker>\n");
			x.Append("    <Arbeitgeber>\n");
			x.Append("      <Steuernummer>" + stnr + "</Steuernummer>\n");
			x.Append("      <Name>" + StrFn.convertXml(ma.name1) + "</Name>\n");
			x.Append("      <Strasse>" + StrFn.convertXml(ma.strasse) + "</Strasse>\n");
			x.Append("      <PLZ>" + StrFn.convertXml(ma.plz) + "</PLZ>\n");
			x.Append("      <Ort>" + StrFn.convertXml(ma.ort) + "</Ort>\n");
			x.Append("    </Arbeitgeber>\n");
			x.Append("    <Arbeitnehmer>\n");
			x.Append("      <IdNr>" + StrFn.convertXml(person.IdNr) + "</IdNr>\n");
			x.Append("      <eTIN>" + StrFn.convertXml(person.eTIN) + "</eTIN>\n");
			x.Append("      <Name>" + StrFn.convertXml(person.anschrift.name1) + "</Name>\n");
			x.Append("      <Vorname>" + StrFn.convertXml(person.anschrift.vorname) + "</Vorname>\n");
			x.Append("      <Geburtsdatum>" + person.geburtstag.ToString("yyyy-MM-dd") + "</Geburtsdatum>\n");
			x.Append("      <Strasse>" + StrFn.convertXml(person.anschrift.strasse) + "</Strasse>\n");
			x.Append("      <PLZ>" + StrFn.convertXml(person.anschrift.plz) + "</PLZ>\n");
			x.Append("      <Ort>" + StrFn.convertXml(person.anschrift.ort) + "</Ort>\n");
			x.Append("    </Arbeitnehmer>\n");
			x.Append("  </Allgemein>\n");
			x.Append("  <Dauer>\n    <Anfang>" + datum(jahr, lb.anfang) + "</Anfang>\n    <Ende>" + datum(jahr, lb.ende) + "</Ende>\n  </Dauer>\n");
			if (!storno)
			{
				x.Append(lb.elstam);
				x.Append("  <Besteuerung>\n");
				foreach (object[] z in zeilen(lb))
				{
					long v = (long)z[2];
					if (v != 0 || (string)z[0] == "03" || (string)z[0] == "04")
						x.Append("    <Kz" + z[0] + ">" + betrag(v) + "</Kz" + z[0] + ">\n");
				}
				if (lb.versBezBeginn != 0) x.Append("    <Kz30>" + lb.versBezBeginn + "</Kz30>\n");
				if (lb.versBezM1 != 0) x.Append("    <Kz31>" + lb.versBezM1 + "-" + lb.versBezM2 + "</Kz31>\n");
				if (lb.buchstabeU > 0) x.Append("    <BuchstabeU>" + lb.buchstabeU + "</BuchstabeU>\n");
				if (lb.buchstabeE != null && lb.buchstabeE != "") x.Append("    <BuchstabeE>" + StrFn.convertXml(lb.buchstabeE) + "</BuchstabeE>\n");
				x.Append("  </Besteuerung>\n");
			}
			x.Append("</Lohnsteuerbescheinigung>\n</Nutzdaten>\n</Nutzdatenblock>\n");
			return x.ToString();
		}

		/// <summary>Plain text as one RTF document in a fixed-width font, one paragraph per line.</summary>
		private static string rtf(string text)
		{
			StringBuilder r = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fmodern Courier New;}}\\f0\\fs18\r\n");
			foreach (char c in text.Replace("\r\n", "\n"))
			{
				if (c == '\n') r.Append("\\par\r\n");
				else if (c == '\\' || c == '{' || c == '}') r.Append("\\" + c);
				else if (c > 127) r.Append("\\u" + (int)c + "?");
				else r.Append(c);
			}
			r.Append("}");
			return r.ToString();
		}

		/// <summary>
		/// The printout of the certificate built from the data part and the annual values, as RTF.
		/// It holds the placeholder [DatumProtokoll] (before 2012 also [DatumTransfer]), which the callers fill
		/// after sending and after fetching the protocol. vorschau marks a print before sending.
		/// </summary>
		public static string lstbDruck(SyroZa.Renverio renverio, Monat monat, Person person, string daten, Lstform lb, bool vorschau, string kennwort, bool storno)
		{
			StringBuilder s = new StringBuilder();
			s.Append("Ausdruck der elektronischen Lohnsteuerbescheinigung für " + monat.jahr + "\n");
			if (storno) s.Append("STORNO der Bescheinigung " + Helpers.GetXMLStringFromNode(daten, "<RefKmId>") + "\n");
			else if (Helpers.GetXMLStringFromNode(daten, "<Anweisungsart>") == "Korrektur") s.Append("Korrektur der Bescheinigung " + Helpers.GetXMLStringFromNode(daten, "<RefKmId>") + "\n");
			if (kennwort == "test") s.Append("TESTFALL - keine Bescheinigung an das Finanzamt\n");
			if (vorschau) s.Append("ENTWURF - nicht übermittelt\n");
			s.Append("\nArbeitgeber:   " + renverio.fst.ma.name1 + ", " + renverio.fst.ma.strasse + ", " + renverio.fst.ma.plz + " " + renverio.fst.ma.ort + "\n");
			s.Append("Steuernummer:  " + renverio.fst.stnr + "\n");
			s.Append("\nArbeitnehmer:  " + person.anschrift.vorname + " " + person.anschrift.name1 + ", " + person.anschrift.strasse + ", " + person.anschrift.plz + " " + person.anschrift.ort + "\n");
			s.Append("Geburtsdatum:  " + person.geburtstag.ToString("dd.MM.yyyy") + "\n");
			s.Append("IdNr:          " + person.IdNr + "\n");
			s.Append("eTIN:          " + person.eTIN + "\n");
			s.Append("KmId:          " + Helpers.GetXMLStringFromNode(daten, "<KmId>") + "\n");
			s.Append("Transferticket: " + (lb.trt == null ? "" : lb.trt) + "\n\n");
			s.Append("1. Dauer des Dienstverhältnisses " + lb.anfang.Substring(0, 2) + "." + lb.anfang.Substring(2, 2) + ". - "
				+ lb.ende.Substring(0, 2) + "." + lb.ende.Substring(2, 2) + "." + monat.jahr + "\n");
			if (lb.buchstabeU > 0) s.Append("2. Zahl der Unterbrechungen (U): " + lb.buchstabeU + "\n");
			s.Append("\nBesteuerungsmerkmale\n");
			foreach (Lstform.Zeitraum z in lb.zeitraum)
				s.Append("  ab " + z.von + ".  StKl " + z.stkl + "  Kinderfb. " + z.kifb + "  KiSt " + z.rel
					+ (z.fb != null && z.fb != "" ? "  Freibetrag " + z.fb : "") + (z.zu != null && z.zu != "" ? "  Hinzurechnung " + z.zu : "") + "\n");
			s.Append("\n");
			if (!storno)
			{
				foreach (object[] z in zeilen(lb))
					s.Append(StrFn.LeftAligned(((string)z[0]).PadLeft(3) + ". " + z[1], 62) + StrFn.CurrencyString((long)z[2]).PadLeft(14) + "\n");
			}
			// From 2012 on the ticket line carries the send date, and LstbProtokoll fills only [DatumProtokoll].
			s.Append(monat.jahr < 2012 ? "\n[DatumTransfer]\n[DatumProtokoll]\n" : "\n[DatumProtokoll]\n");
			return rtf(s.ToString());
		}

		/// <summary>
		/// KmIds of sent certificates: with etin only that employee's, with jahr only that year's, and
		/// only those whose period overlaps von..bis (ddMM). alle also lists cancellations; without it
		/// a certificate cancelled by a Storno counts as not sent.
		/// </summary>
		public static List<string> checkOldTicketsForLStB(SyroZa.Renverio renverio, string etin, int jahr, string von, string bis, bool alle)
		{
			List<string> kmIds = new List<string>();
			string vonMMdd = von.Substring(2, 2) + von.Substring(0, 2);
			string bisMMdd = bis.Substring(2, 2) + bis.Substring(0, 2);
			List<string> storniert = new List<string>();
			foreach (SyroZa.Lstb.Ticket t in renverio.lstb.tickets)
				if (!alle && t.content != null && Helpers.GetXMLStringFromNode(t.content, "<Anweisungsart>") == "Storno")
					storniert.Add(Helpers.GetXMLStringFromNode(t.content, "<RefKmId>"));
			foreach (SyroZa.Lstb.Ticket t in renverio.lstb.tickets)
			{
				if (t.content == null) continue;
				string kmId = Helpers.GetXMLStringFromNode(t.content, "<KmId>");
				if (kmId == "" || kmIds.Contains(kmId) || storniert.Contains(kmId)) continue;
				if (!alle && Helpers.GetXMLStringFromNode(t.content, "<Anweisungsart>") == "Storno") continue;
				if (etin != "" && !kmId.Contains("-LST-" + StrFn.convertXml(etin) + "-")) continue;
				if (jahr != 0 && !kmId.StartsWith(jahr + "-LST-")) continue;
				string anfang = Helpers.GetXMLStringFromNode(t.content, "<Anfang>");
				string ende = Helpers.GetXMLStringFromNode(t.content, "<Ende>");
				// Dates are yyyy-MM-dd; comparing MMdd tells whether both periods overlap.
				if (anfang.Length == 10 && ende.Length == 10
					&& (string.CompareOrdinal(ende.Substring(5, 2) + ende.Substring(8, 2), vonMMdd) < 0
					|| string.CompareOrdinal(anfang.Substring(5, 2) + anfang.Substring(8, 2), bisMMdd) > 0)) continue;
				kmIds.Add(kmId);
			}
			return kmIds;
		}

		/// <summary>
		/// KmIds that the tax office named in a rejection of a new certificate ("Anweisungsart Neu"
		/// for a KM-Identifikation already on file): these must be cancelled or corrected.
		/// </summary>
		public static List<string> checkOldTicketsForLStBReqStorno(SyroZa.Renverio renverio)
		{
			List<string> kmIds = new List<string>();
			foreach (SyroZa.Lstb.Ticket t in renverio.lstb.tickets)
			{
				if (t.protocol == null || !t.protocol.Contains("Anweisungsart Neu") || !t.protocol.Contains("KM-Identifikation")) continue;
				string eigene = t.content == null ? "" : Helpers.GetXMLStringFromNode(t.content, "<KmId>");
				foreach (Match m in Regex.Matches(t.protocol, @"\d{4}-LST-[A-Za-z0-9\-]+"))
				{
					if (m.Value != eigene && !kmIds.Contains(m.Value)) kmIds.Add(m.Value);
				}
			}
			return kmIds;
		}

		#endregion
	}
}
