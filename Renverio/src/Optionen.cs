using System;
using System.Windows.Forms;
using BC;

namespace Renverio
{
	/// <summary>
	/// Einstellungen des Mandanten, die keine Stammdaten sind: Lohnsteuer-Jahresausgleich durch den
	/// Arbeitgeber (fst.lstja, Gehaltsabrechnung Dezember), Aufteilung der Kirchensteuer auf rk
	/// (fst.kistrk, Vorgabe für neue Personen) und Vorgabe der Umlagestufe U1 (fst.umlagestufe).
	/// </summary>
	public partial class Optionen : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;

		public Optionen(SyroZa.Renverio renverio)
		{
			this.renverio = renverio;
			InitializeComponent();
			chkLstja.Checked = renverio.fst.lstja;
			// kistrk is held in hundredths of a percent, e.g. 5000 for 50 %.
			txtKistrk.Text = StrFn.CurrencyString(renverio.fst.kistrk);
			cmbUmlagestufe.SelectedIndex = Math.Min(Math.Max(renverio.fst.umlagestufe, 1), 4) - 1;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			long rk = StrFn.CurrencyInt(txtKistrk.Text);
			if (rk < 0 || rk > 10000)
			{
				MessageBox.Show("Der Kirchensteueranteil liegt zwischen 0 und 100 %.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			renverio.fst.lstja = chkLstja.Checked;
			renverio.fst.kistrk = (int)rk;
			renverio.fst.umlagestufe = cmbUmlagestufe.SelectedIndex + 1;
			DialogResult = DialogResult.OK;
		}
	}
}
