/*
 * Builds an ELStAM request for one person, sends it through ElstamTransmission.sendElstam and
 * shows each ELStAM element of the reply as one line; the take-over button then writes the chosen
 * entry into the person's An record and recalculates the month. The send handler validates the
 * dates and IdNr, builds the data part with datenteil, parses the reply with lesen and fills the
 * list with zeile. The list lines and ergebnis share one order, so the list's SelectedIndex
 * indexes ergebnis directly. Sending must therefore happen before anything can be taken over.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Elektronische Lohnsteuerkarte (ELStAM) einer Person: An- und Abmeldung beim Bundeszentralamt,
	/// Ummeldung und Abholung der Merkmale über SyroZa.ElstamTransmission. Die Antwort wird in
	/// sLohnsteuerkarte-Einträge gelesen; "Übernehmen" setzt Steuerklasse, Faktor, Kinderfreibeträge,
	/// Konfession und Freibeträge der Person im Monat.
	/// </summary>
	public partial class Lohnsteuerkarte : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;
		private Monat monat;
		private Person person;
		/// <summary>
		/// Replaced as a whole only after a reply is read without error, so a failed send keeps the
		/// previous entries and list lines in step.
		/// </summary>
		private List<sLohnsteuerkarte> ergebnis = new List<sLohnsteuerkarte>();

		public Lohnsteuerkarte(SyroZa.Renverio renverio, Monat monat, Person person)
		{
			this.renverio = renverio;
			this.monat = monat;
			this.person = person;
			InitializeComponent();
			// Index 0 is Anmeldung; btnSenden_Click casts the index to ElstamTransmission.Art, so
			// the item order must match that enum.
			cmbArt.SelectedIndex = 0;
			chkHauptAG.Checked = true;
			if (person == null)
			{
				lblPerson.Text = "Keine Person gewählt.";
				// btnUebernehmen_Click dereferences person, so with no person both actions stay
				// disabled and the fields stay empty.
				btnSenden.Enabled = btnUebernehmen.Enabled = false;
				return;
			}
			lblPerson.Text = person.ToString() + ", " + monat.ToString();
			txtIdNr.Text = person.IdNr;
			txtGeburtstag.Text = person.geburtstag.ToString("dd.MM.yyyy");
			// An entry date with year 1900 or earlier counts as unset; the first day of the shown
			// month is used instead.
			txtRefDatum.Text = (person.an.eintritt.Year > 1900 ? person.an.eintritt : new DateTime(monat.jahr, monat.monat, 1)).ToString("dd.MM.yyyy");
		}

		private static string iso(string ddmmyyyy)
		{
			// Input must be exactly two-digit day, two-digit month and four-digit year with dots
			// after trimming; anything else throws, and btnSenden_Click turns that into the format
			// hint.
			return DateTime.ParseExact(ddmmyyyy.Trim(), "dd.MM.yyyy", null).ToString("yyyyMMdd");
		}

		/// <summary>
		/// The data part of the request: header as for the wage-tax return, then the employer's
		/// ELSTER tax number and either the employee (registration, deregistration, change) or a
		/// retrieval request for new features.
		/// </summary>
		private static string datenteil(SyroZa.Renverio renverio, ElstamTransmission.Art art, string idNr, string geburtsdatum, string refDatum, bool hauptAG)
		{
			string stnr;
			Lstb.checkElsterSteuerNr(renverio, "", out stnr);
			StringBuilder x = new StringBuilder();
			x.Append("<Nutzdatenblock>\n<NutzdatenHeader version=\"" + SyroZa.Renverio.nutzdatenheaderVersion + "\">\n");
			x.Append("  <NutzdatenTicket>1</NutzdatenTicket>\n");
			x.Append("  <Empfaenger id=\"F\">" + StrFn.convertXml(renverio.fst.fanr) + "</Empfaenger>\n");
			x.Append("  <Hersteller>\n    <ProduktName>Microlobu</ProduktName>\n    <ProduktVersion>100000</ProduktVersion>\n  </Hersteller>\n");
			x.Append("  <DatenLieferant>" + StrFn.convertXml(renverio.fst.ma.name1) + "\n" + StrFn.convertXml(renverio.fst.ma.strasse) + "\n"
				+ StrFn.convertXml(renverio.fst.ma.plz) + " " + StrFn.convertXml(renverio.fst.ma.ort) + "\n</DatenLieferant>\n");
			x.Append("</NutzdatenHeader>\n<Nutzdaten>\n");
			// Retrieval sends no employee data and asks only for new features for the employer tax
			// number, up to 9999 entries, which is why btnSenden_Click skips the IdNr check for
			// it.
			if (art == ElstamTransmission.Art.Abholung)
			{
				x.Append("  <Datenabholung version=\"" + ElstamTransmission.datenabholungVersion + "\">\n");
				x.Append("    <Anfrage einschraenkung=\"neue\" agstnr=\"" + stnr + "\" max=\"9999\"/>\n");
				x.Append("  </Datenabholung>\n");
			}
			else
			{
				// Any kind other than Anmeldung and Abmeldung, here Ummeldung, becomes an
				// Ummeldung element.
				string vorgang = art == ElstamTransmission.Art.Anmeldung ? "Anmeldung" : art == ElstamTransmission.Art.Abmeldung ? "Abmeldung" : "Ummeldung";
				x.Append("  <ElsterLohn2>\n    <" + vorgang + ">\n");
				x.Append("      <Arbeitgeber><Steuernummer>" + stnr + "</Steuernummer></Arbeitgeber>\n");
				x.Append("      <Arbeitnehmer>\n");
				x.Append("        <IdNr>" + StrFn.convertXml(idNr) + "</IdNr>\n");
				x.Append("        <Geburtsdatum>" + geburtsdatum + "</Geburtsdatum>\n");
				x.Append("        <RefDatumAG>" + refDatum + "</RefDatumAG>\n");
				// The main-employer flag goes with registration and change only, never with
				// deregistration.
				if (art != ElstamTransmission.Art.Abmeldung)
					x.Append("        <Hauptarbeitgeber>" + (hauptAG ? "1" : "0") + "</Hauptarbeitgeber>\n");
				x.Append("      </Arbeitnehmer>\n    </" + vorgang + ">\n  </ElsterLohn2>\n");
			}
			x.Append("</Nutzdaten>\n</Nutzdatenblock>\n");
			return x.ToString();
		}

		/// <summary>
		/// Only direct children count, matched by local name so a namespace prefix does not matter;
		/// null means absent, as opposed to an empty text.
		/// </summary>
		private static string text(XmlElement e, string name)
		{
			foreach (XmlNode n in e.ChildNodes)
				if (n.LocalName == name) return n.InnerText.Trim();
			return null;
		}

		/// <summary>
		/// Converts an amount to cents with a dot as decimal separator: "1234.5" gives 123450. Null
		/// for a missing attribute, since GetAttribute returns "" then.
		/// </summary>
		private static long? betrag(string s)
		{
			if (s == null || s == "") return null;
			return (long)Math.Round(decimal.Parse(s, System.Globalization.CultureInfo.InvariantCulture) * 100);
		}

		/// <summary>
		/// Reads the answer: every element ELStAM, in the form the wage-tax certificate writes it
		/// (attribute gueltig_ab; Steuerklasse with attribute faktor; Kinder; Kirchensteuerabzug with
		/// konfession and ehegkonfession; Steuerfreibetrag with jahr, monat, woche, tag), plus idnr
		/// (attribute of itself or of its parent) and an optional Fehler text.
		/// </summary>
		private static List<sLohnsteuerkarte> lesen(string antwort)
		{
			List<sLohnsteuerkarte> liste = new List<sLohnsteuerkarte>();
			// Text before the first '<' is dropped so a prefixed reply still parses; a null reply
			// or one without '<' yields an empty list, while malformed XML throws.
			int i = antwort == null ? -1 : antwort.IndexOf('<');
			if (i < 0) return liste;
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(antwort.Substring(i));
			// Walks every element in document order, so ELStAM elements at any depth each give one
			// entry, in the order they appear.
			foreach (XmlNode n in doc.GetElementsByTagName("*"))
			{
				XmlElement e = n as XmlElement;
				if (e == null || e.LocalName != "ELStAM") continue;
				sLohnsteuerkarte k = new sLohnsteuerkarte();
				k.IdNr = e.GetAttribute("idnr");
				// Falls back to the parent's idnr when the element has none of its own.
				if (k.IdNr == "" && e.ParentNode is XmlElement) k.IdNr = ((XmlElement)e.ParentNode).GetAttribute("idnr");
				if (e.GetAttribute("gueltig_ab") != "") k.gueltigAb = DateTime.ParseExact(e.GetAttribute("gueltig_ab"), "yyyy-MM-dd", null);
				k.Fehlermeldung = text(e, "Fehler");
				foreach (XmlNode c in e.ChildNodes)
				{
					XmlElement m = c as XmlElement;
					if (m == null) continue;
					switch (m.LocalName)
					{
						case "Steuerklasse":
							k.Steuerklasse = int.Parse(m.InnerText.Trim());
							// Factor is stored in thousandths: "0.912" gives 912, which zeile
							// prints as "F 0,912".
							if (m.GetAttribute("faktor") != "") k.Faktor = (long)Math.Round(decimal.Parse(m.GetAttribute("faktor"), System.Globalization.CultureInfo.InvariantCulture) * 1000);
							break;
						case "Kinder":
							// Child allowances are stored in tenths: "1.5" gives 15.
							k.Kinderfreibetrag = (int)Math.Round(decimal.Parse(m.InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture) * 10);
							break;
						case "Kirchensteuerabzug":
							// Missing attributes give "", so Konfession is never null for an entry
							// built here.
							k.Konfession = m.GetAttribute("konfession");
							k.KonfessionPartner = m.GetAttribute("ehegkonfession");
							break;
						case "Steuerfreibetrag":
							k.FreibetragJahr = betrag(m.GetAttribute("jahr"));
							k.FreibetragMonat = betrag(m.GetAttribute("monat"));
							k.FreibetragWoche = betrag(m.GetAttribute("woche"));
							k.FreibetragTag = betrag(m.GetAttribute("tag"));
							break;
					}
				}
				liste.Add(k);
			}
			return liste;
		}

		private static string zeile(sLohnsteuerkarte k)
		{
			// Error entries show only the IdNr and the error text.
			if (k.Fehlermeldung != null && k.Fehlermeldung != "") return k.IdNr + "  Fehler: " + k.Fehlermeldung;
			return String.Format("{0,-12} ab {1,-10} StKl {2}{3}  Kinder {4}  KiSt {5}{6}{7}", k.IdNr,
				k.gueltigAb.HasValue ? k.gueltigAb.Value.ToString("dd.MM.yyyy") : "",
				k.Steuerklasse, k.Faktor.HasValue ? " F 0," + k.Faktor.Value.ToString("000") : "",
				k.Kinderfreibetrag.HasValue ? (k.Kinderfreibetrag.Value / 10.0).ToString("0.0") : "0",
				k.Konfession, k.KonfessionPartner != null && k.KonfessionPartner != "" ? "/" + k.KonfessionPartner : "",
				k.FreibetragJahr.HasValue ? "  Freibetrag " + StrFn.CurrencyString(k.FreibetragJahr.Value) + " jährl." : "");
		}

		private void btnSenden_Click(object sender, System.EventArgs e)
		{
			ElstamTransmission.Art art = (ElstamTransmission.Art)cmbArt.SelectedIndex;
			string geb, refDatum;
			try
			{
				geb = iso(txtGeburtstag.Text);
				refDatum = iso(txtRefDatum.Text);
			}
			catch
			{
				MessageBox.Show("Bitte die Daten im Format TT.MM.JJJJ eingeben.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// An IdNr must have 11 characters after trimming, except for retrieval.
			if (art != ElstamTransmission.Art.Abholung && txtIdNr.Text.Trim().Length != 11)
			{
				MessageBox.Show("Die IdNr ist elfstellig.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string pub, priv, ticket, antwort;
			try
			{
				antwort = ElstamTransmission.sendElstam(datenteil(renverio, art, txtIdNr.Text.Trim(), geb, refDatum, chkHauptAG.Checked), art,
					out pub, out priv, out ticket, chkTest.Checked ? "700000004" : "", SyroZa.Renverio.transferheaderVersion,
					SyroZa.Renverio.nutzdatenheaderVersion, true, monat.jahr.ToString(), "", renverio.GetRegistriernummer(), renverio.fst.stnr);
				// A null reply is raised as an exception so it reaches the same error message as a
				// failed transmission.
				if (antwort == null) throw new Exception("Keine Antwort der Annahmestelle.");
				ergebnis = lesen(antwort);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Senden fehlgeschlagen. Meldung:\n\n" + ex.Message, "Fehler");
				return;
			}
			listErgebnis.Items.Clear();
			foreach (sLohnsteuerkarte k in ergebnis) listErgebnis.Items.Add(zeile(k));
			// Preselects the first entry so take-over works without a click.
			if (ergebnis.Count > 0) listErgebnis.SelectedIndex = 0;
			MessageBox.Show(cmbArt.Text + " übermittelt" + (ticket != null && ticket != "" ? " (Transferticket " + ticket + ")" : "")
				+ ".\n" + ergebnis.Count + " Lohnsteuerabzugsmerkmal(e) erhalten.", Text);
		}

		private void btnUebernehmen_Click(object sender, System.EventArgs e)
		{
			if (listErgebnis.SelectedIndex < 0)
			{
				MessageBox.Show("Bitte einen Eintrag der Liste auswählen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			sLohnsteuerkarte k = ergebnis[listErgebnis.SelectedIndex];
			// An error entry is ignored without a message and the dialog stays open.
			if (k.Fehlermeldung != null && k.Fehlermeldung != "") return;
			An a = person.an;
			// The IdNr comes from the text box, not from the reply entry.
			person.IdNr = txtIdNr.Text.Trim();
			// Class 0 stands for class VII (no card), as in the wage-tax certificate.
			if (k.Steuerklasse.HasValue) a.stkl = k.Steuerklasse.Value == 0 ? 7 : k.Steuerklasse.Value;
			// Unlike class and child allowances, which keep their old values when absent, the
			// factor is reset to 0 when the reply has none.
			a.faktor = k.Faktor.HasValue ? k.Faktor.Value : 0;
			if (k.Kinderfreibetrag.HasValue) a.kifb = k.Kinderfreibetrag.Value;
			for (int i = 0; i < An.ReligionCount(); i++)
			{
				An.Religion r = An.ReligionFromIndex(i);
				// An empty confession is compared as "--"; the loop checks every religion, a later
				// match overrides an earlier one, and with no match the old religion is kept.
				if (An.ReligionElsterString(r) == (k.Konfession == "" ? "--" : k.Konfession)) a.religion = r;
				if (An.ReligionElsterString(r) == (k.KonfessionPartner == null || k.KonfessionPartner == "" ? "--" : k.KonfessionPartner)) a.religionEhegatte = r;
			}
			// Yearly and monthly allowances are reset to 0 when absent; weekly and daily amounts
			// are not taken over.
			a.fb_jahr = k.FreibetragJahr.HasValue ? k.FreibetragJahr.Value : 0;
			a.fb = k.FreibetragMonat.HasValue ? k.FreibetragMonat.Value : 0;
			person.letzterElstamWechsel = k.gueltigAb.HasValue ? k.gueltigAb.Value : DateTime.Today;
			// Runs after every field is set so the month's figures use the new features; OK then
			// closes the dialog.
			renverio.monatNeuberechnen(monat);
			MessageBox.Show("Die Lohnsteuerabzugsmerkmale sind übernommen.", Text);
			DialogResult = DialogResult.OK;
		}
	}
}
