/*
 * Edits the data of further employments: the constructor shows the passed values in the text
 * boxes, and Ok_Click checks them, writes them back to the public fields and closes with OK;
 * Cancel leaves the fields unchanged.
 */
using System;
using System.Windows.Forms;
using BC;

namespace Renverio
{
	/// <summary>
	/// Angaben zu weiteren Beschäftigungen einer Person: Entgelte (in Cent) sowie Personen- und
	/// Beitragsgruppe. Personen übernimmt die Felder nach OK in An.mehrfach*.
	/// </summary>
	public partial class Mehrfach : System.Windows.Forms.Form
	{
		public long sv;
		public long ega;
		public int pgs;
		public string bgs;

		public Mehrfach(long sv, long ega, int pgs, string bgs)
		{
			this.sv = sv;
			this.ega = ega;
			this.pgs = pgs;
			this.bgs = bgs;
			InitializeComponent();
			txtSv.Text = StrFn.CurrencyString(sv);
			txtEga.Text = StrFn.CurrencyString(ega);
			// A zero group shows an empty box, and an empty box yields 0 again in Ok_Click.
			txtPgs.Text = pgs == 0 ? "" : pgs.ToString();
			txtBgs.Text = bgs;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			int p = 0;
			// Empty stays 0; otherwise only 100 to 999 passes.
			if (txtPgs.Text.Trim() != "" && (!int.TryParse(txtPgs.Text.Trim(), out p) || p < 100 || p > 999))
			{
				MessageBox.Show("Die Personengruppe ist dreistellig (z.B. 101).", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string b = txtBgs.Text.Trim();
			// Only the length is checked, so "1111" passes.
			if (b != "" && b.Length != 4)
			{
				MessageBox.Show("Die Beitragsgruppe ist vierstellig (z.B. 1111).", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Fields change only after both checks pass.
			sv = StrFn.CurrencyInt(txtSv.Text);
			ega = StrFn.CurrencyInt(txtEga.Text);
			pgs = p;
			bgs = b;
			DialogResult = DialogResult.OK;
		}
	}
}
