using System;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Stammdaten der Unfallversicherung des Mandanten (Betriebsnummer des UV-Trägers,
	/// Mitgliedsnummer, Gefahrtarif); OK schreibt sie in renverio.fst.
	/// </summary>
	public partial class UVStamm : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;

		public UVStamm(string uvBnr, string uvMitglied, SyroZa.Renverio renverio)
		{
			this.renverio = renverio;
			InitializeComponent();
			txtUvBnr.Text = uvBnr;
			txtUvMitglied.Text = uvMitglied;
			txtUvTarif.Text = renverio.fst.uvTarif;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			renverio.fst.uvBnr = txtUvBnr.Text.Trim();
			renverio.fst.uvMitglied = txtUvMitglied.Text.Trim();
			renverio.fst.uvTarif = txtUvTarif.Text.Trim();
			DialogResult = DialogResult.OK;
		}
	}
}
