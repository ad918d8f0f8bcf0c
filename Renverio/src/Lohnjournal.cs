using System;
using System.Text;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Erstellt das Lohnjournal des Monats: je Person mit Bezügen eine Zeile mit Brutto, Steuern,
	/// SV-Anteilen des AN, Netto und Auszahlung, darunter die Summen. Die Datei schreibt SyroZa.Rtf;
	/// ihr Name steht nach OK in filename.
	/// </summary>
	public partial class Lohnjournal : System.Windows.Forms.Form
	{
		public string filename;
		private SyroZa.Renverio renverio;
		private Monat monat;

		public Lohnjournal(SyroZa.Renverio renverio, Monat monat)
		{
			this.renverio = renverio;
			this.monat = monat;
			InitializeComponent();
			lblMonat.Text = "Lohnjournal für " + monat.ToString();
			lblPersonen.Text = "Mandant: " + renverio.ToString().Trim();
		}

		/// <summary>
		/// The journal text; persons without gross pay and payout are left out, as on the payslips.
		/// </summary>
		public static string journal(SyroZa.Renverio renverio, Monat monat)
		{
			StringBuilder s = new StringBuilder();
			s.Append("Lohnjournal " + monat.ToString() + "    " + renverio.ToString().Trim() + "\r\n\r\n");
			s.AppendFormat("{0,-24}", "Name");
			foreach (string k in new string[] { "Brutto", "St.-pfl.", "LSt", "SolZ", "KiSt", "KV", "RV", "AV", "PV", "Netto", "Auszahlung" })
				s.AppendFormat("{0,12}", k);
			s.Append("\r\n" + new string('-', 24 + 11 * 12) + "\r\n");
			long[] summe = new long[11];
			foreach (string key in monat.personen.Keys)
			{
				Person p = monat.personen[key];
				if (p == null || (p.an.calcBrutto == 0 && p.an.calcAuszahlung == 0)) continue;
				An a = p.an;
				long[] w = { a.calcBrutto, a.stpfl, a.lst, a.solz, a.kist, a.kv, a.rv, a.av, a.pv, a.calcNetto, a.calcAuszahlung };
				string name = p.ToString();
				s.AppendFormat("{0,-24}", name.Length > 23 ? name.Substring(0, 23) : name);
				for (int i = 0; i < w.Length; i++)
				{
					s.AppendFormat("{0,12}", StrFn.CurrencyString(w[i]));
					summe[i] += w[i];
				}
				s.Append("\r\n");
			}
			s.Append(new string('-', 24 + 11 * 12) + "\r\n");
			s.AppendFormat("{0,-24}", "Summe");
			foreach (long v in summe) s.AppendFormat("{0,12}", StrFn.CurrencyString(v));
			s.Append("\r\n");
			return s.ToString();
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			filename = Rtf.writeExt(journal(renverio, monat), "txt");
			DialogResult = DialogResult.OK;
		}
	}
}
