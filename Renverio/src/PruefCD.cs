using System;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Wählt den Zeitraum (von/bis Jahr) für die Prüfungsdaten (DLS). Die Aufrufer füllen und lesen
	/// die Felder "von" und "bis" über Controls.Find.
	/// </summary>
	public partial class PruefCD : System.Windows.Forms.Form
	{
		public PruefCD(SyroZa.Renverio renverio, Monat monat, Person person)
		{
			InitializeComponent();
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			int v, b;
			if (!int.TryParse(von.Text.Trim(), out v) || !int.TryParse(bis.Text.Trim(), out b) || v > b)
			{
				MessageBox.Show("Bitte zwei Jahreszahlen eingeben, \"von\" nicht nach \"bis\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
