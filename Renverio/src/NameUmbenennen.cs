using System;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Fragt einen neuen Namen (und bei Personen die Nummer) ab. Titel und Beschriftungen geben die
	/// Aufrufer vor; das Ergebnis steht nach OK in name und nr.
	/// </summary>
	public partial class NameUmbenennen : System.Windows.Forms.Form
	{
		public string name;
		public string nr;

		public NameUmbenennen(SyroZa.Renverio renverio, string old, string nr, string title, string label1, string label2)
		{
			InitializeComponent();
			this.name = old;
			this.nr = nr;
			Text = title;
			lblAlt.Text = label1;
			lblNeu.Text = label2;
			txtAlt.Text = old;
			txtNeu.Text = old;
			txtNr.Text = nr;
			// Callers without a number (wage types) pass "" and get no number field.
			lblNr.Visible = txtNr.Visible = nr != null && nr != "";
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			if (txtNeu.Text.Trim() == "")
			{
				MessageBox.Show("Bitte einen Namen eingeben.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			name = txtNeu.Text.Trim();
			nr = txtNr.Text.Trim();
			DialogResult = DialogResult.OK;
		}
	}
}
