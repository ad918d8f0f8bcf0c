/*
 * Shows the statutory values that a ProgrammDaten built for the given month holds, read-only, as a
 * fixed-width table with one value per line. The constructor builds the whole text in a
 * StringBuilder and assigns it to the text box once. Most rows go through zeile; the two values
 * with other scaling are formatted inline.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Zeigt die gesetzlichen Werte (SyroZa.ProgrammDaten), mit denen der Monat gerechnet wird.
	/// Beträge in Euro, Sätze in Prozent.
	/// </summary>
	public partial class Programmdatenanzeige : System.Windows.Forms.Form
	{
		public Programmdatenanzeige(SyroZa.Renverio renverio, Monat monat)
		{
			InitializeComponent();
			// The month is added to the designer title, so each open dialog shows which month it
			// belongs to.
			Text = "Programmdaten " + monat.ToString();
			ProgrammDaten pd = new ProgrammDaten(renverio, monat);
			StringBuilder s = new StringBuilder();
			zeile(s, "BBG KV/PV (Monat)", pd.kvgrenze);
			zeile(s, "BBG RV/AV (Monat)", pd.rvgrenze);
			zeile(s, "BBG RV/AV abw. Rechtskreis", pd.rvgrenzeAbw);
			zeile(s, "KV allgemeiner Satz %", pd.kvall);
			zeile(s, "KV ermäßigter Satz %", pd.kverm);
			zeile(s, "KV Zusatzbeitrag %", pd.kvauf);
			zeile(s, "RV-Satz %", pd.rvprz);
			zeile(s, "AV-Satz %", pd.avprz);
			zeile(s, "PV-Satz %", pd.pvprz);
			// pvprz_an is the employee share in Saxony, in thousandths of a percent (2200 = 2,200 %).
			s.AppendFormat("{0,-30}{1,14}\r\n", "PV-Satz AN-Anteil Sachsen %", StrFn.CurrencyString(pd.pvprz_an, 3));
			zeile(s, "PV-Zuschlag Kinderlose %", pd.pvauf);
			zeile(s, "Insolvenzgeldumlage %", pd.iu);
			zeile(s, "Pauschalbeitrag RV %", pd.rv_pauschprz);
			zeile(s, "Pauschalbeitrag KV %", pd.kv_pauschprz);
			zeile(s, "Pauschsteuer Minijob %", pd.pst_mini);
			// gleitF is stored as an integer scaled by 10000 and shown with four decimals, so 7509
			// gives "0.7509".
			s.AppendFormat("{0,-30}{1,14}\r\n", "Faktor F Übergangsbereich", (pd.gleitF / 10000.0).ToString("0.0000"));
			zeile(s, "Geringfügigkeitsgrenze", pd.gf_grenze);
			zeile(s, "Übergangsbereich ab", pd.glz_beginn);
			zeile(s, "Übergangsbereich bis", pd.glz_ende);
			zeile(s, "Geringverdienergrenze", pd.gv_grenze);
			zeile(s, "SG-Grenze", pd.sg_grenze);
			zeile(s, "Mindestbemessungsgrundlage", pd.min_bbg);
			zeile(s, "UV-Höchstgrenze", pd.uvgrenze);
			zeile(s, "Vollarbeiterrichtwert", pd.vollarbeiterrichtwert);
			zeile(s, "Sachbezug Unterkunft", pd.unterkunft);
			zeile(s, "Sachbezug Verpflegung", pd.verpflegung);
			txtDaten.Text = s.ToString();
			// Puts the caret at the start with nothing selected, so the view opens at the top of
			// the text.
			txtDaten.Select(0, 0);
		}

		/// <summary>
		/// Writes one row: the name left-aligned and padded to 30 characters, the value
		/// right-aligned in 14. The CRLF ending is what a multiline Windows TextBox needs to break
		/// lines.
		/// </summary>
		private static void zeile(StringBuilder s, string name, long wert)
		{
			s.AppendFormat("{0,-30}{1,14}\r\n", name, StrFn.CurrencyString(wert));
		}
	}
}
