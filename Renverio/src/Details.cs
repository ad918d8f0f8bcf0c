/*
 * Builds a fixed-width text report of one person's monthly calculation from the person's An record
 * and shows it read-only. With no person, it shows a short notice instead. Each row has a
 * 32-character left-aligned label followed by 14-character right-aligned amounts from
 * StrFn.CurrencyString. The columns line up because the text box uses a monospaced font.
 */
using System;
using System.Text;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Zeigt die Einzelwerte der Berechnung einer Person im Monat: Bezüge, Steuern mit den
	/// Grundlagen der Lohnsteuer, Sozialversicherung (AN/AG), Umlagen, Netto und Auszahlung.
	/// </summary>
	public partial class Details : System.Windows.Forms.Form
	{
		public Details(SyroZa.Renverio renverio, Person person, Monat monat)
		{
			InitializeComponent();
			// The check comes before any use of person, so the form still opens and shows only the
			// notice.
			if (person == null)
			{
				txtDetails.Text = "Keine Person gewählt.";
				return;
			}
			Text = "Details " + person.ToString() + ", " + monat.ToString();
			An a = person.an;
			StringBuilder s = new StringBuilder();
			s.Append("Bezüge\r\n");
			zeile(s, "Bruttobezüge", a.calcBrutto);
			zeile(s, "  steuerfrei", a.calcStfr);
			zeile(s, "  pauschal versteuert", a.calcPausch);
			zeile(s, "  steuerpflichtig", a.stpfl);
			zeile(s, "    davon laufend", a.lfd);
			zeile(s, "    davon sonstige Bezüge", a.sonst);
			s.Append("\r\nLohnsteuer (Steuerklasse " + a.stkl + ")\r\n");
			// The bases of the wage tax are whole euros, as Personen ▸ LSt-Berechnung shows them;
			// the PAP classes of most years give none.
			if (a.zre4 != 0 || a.alte != 0 || a.vsp != 0 || a.vsp1 != 0 || a.vsp2 != 0 || a.vsp3 != 0 || a.efa != 0 || a.anp != 0 || a.sap != 0 || a.zve != 0)
			{
				// Multiplying by 100 puts the whole-euro bases on the same hundredth scale as the
				// other amounts passed to zeile. For example, a ZRE4 of 30000 is passed as
				// 3000000.
				zeile(s, "Jahresarbeitslohn (ZRE4)", a.zre4 * 100);
				zeile(s, "Altersentlastungsbetrag", a.alte * 100);
				zeile(s, "Vorsorgepauschale", a.vsp * 100);
				zeile(s, "  Teilbetrag RV", a.vsp1 * 100);
				zeile(s, "  Mindestvorsorgepauschale", a.vsp2 * 100);
				zeile(s, "  Teilbetrag KV/PV", a.vsp3 * 100);
				zeile(s, "Entlastungsbetrag Alleinerz.", a.efa * 100);
				zeile(s, "AN-Pauschbetrag", a.anp * 100);
				zeile(s, "Sonderausgabenpauschale", a.sap * 100);
				zeile(s, "Zu versteuerndes Einkommen", a.zve * 100);
			}
			zeile(s, "Lohnsteuer", a.lst);
			zeile(s, "  davon sonstige Bezüge", a.lst_sonst);
			zeile(s, "Solidaritätszuschlag", a.solz);
			zeile(s, "Kirchensteuer", a.kist);
			zeile(s, "Pauschale Lohnsteuer (AG)", a.lst_ag);
			s.Append("\r\nSozialversicherung (Beitragsgruppe " + a.bgs + ", PGS " + a.pgs + ")\r\n");
			zeile(s, "SV-Entgelt KV", a.kvp);
			zeile(s, "SV-Entgelt RV", a.rvp);
			zeile(s, "SV-Entgelt AV", a.avp);
			zeile(s, "SV-Entgelt PV", a.pvp);
			zeile(s, "UV-Entgelt", a.uvp);
			// This header row uses the same widths as zeile2, so AN and AG stand above their
			// amount columns.
			s.AppendFormat("{0,-32}{1,14}{2,14}\r\n", "", "AN", "AG");
			zeile2(s, "KV", a.kv, a.kv_ag);
			zeile2(s, "RV", a.rv, a.rv_ag);
			zeile2(s, "AV", a.av, a.av_ag);
			zeile2(s, "PV", a.pv, a.pv_ag);
			zeile(s, "Umlage U1", a.u1);
			zeile(s, "Umlage U2", a.u2);
			zeile(s, "Insolvenzgeldumlage", a.iu);
			s.Append("\r\nAuszahlung\r\n");
			zeile(s, "Steuern und SV (AN)", a.calcSvSteuer);
			zeile(s, "Netto", a.calcNetto);
			zeile(s, "Nettoabzüge", a.calcSummeNettoabzuege);
			zeile(s, "Auszahlung", a.calcAuszahlung);
			txtDetails.Text = s.ToString();
			// Select(0, 0) leaves the caret at the start with nothing selected, so the report is
			// not shown highlighted.
			txtDetails.Select(0, 0);
		}

		/// <summary>
		/// A label longer than 32 characters is padded by nothing and not cut, so it pushes its
		/// amount out of the column.
		/// </summary>
		private static void zeile(StringBuilder s, string name, long wert)
		{
			s.AppendFormat("{0,-32}{1,14}\r\n", name, StrFn.CurrencyString(wert));
		}

		/// <summary>
		/// Uses the same layout as zeile with a second 14-character amount column, for the AN and
		/// AG shares of one insurance branch.
		/// </summary>
		private static void zeile2(StringBuilder s, string name, long an, long ag)
		{
			s.AppendFormat("{0,-32}{1,14}{2,14}\r\n", name, StrFn.CurrencyString(an), StrFn.CurrencyString(ag));
		}
	}
}
