using System;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Auswahl einer Tätigkeit aus der Liste SyroZa.Berufsgruppen; mode wählt die Liste. Die Wahl
	/// steht nach OK in beruf.
	/// </summary>
	public partial class PersonBeruf : System.Windows.Forms.Form
	{
		public string beruf;
		private SyroZa.Berufsgruppen berufsgruppen;

		public PersonBeruf(string beruf, int mode)
		{
			this.beruf = beruf;
			berufsgruppen = new SyroZa.Berufsgruppen(mode);
			InitializeComponent();
			fuelleListe();
		}

		/// <summary>
		/// Lists the entries that contain the search text, ignoring case; empty entries are left out.
		/// </summary>
		private void fuelleListe()
		{
			string suche = txtSuche.Text.Trim().ToLower();
			listBeruf.BeginUpdate();
			listBeruf.Items.Clear();
			for (int i = 0; i < berufsgruppen.count(); i++)
			{
				string s = berufsgruppen.get(i);
				if (s == "" || !s.ToLower().Contains(suche)) continue;
				int idx = listBeruf.Items.Add(s);
				if (s == beruf) listBeruf.SelectedIndex = idx;
			}
			listBeruf.EndUpdate();
		}

		private void txtSuche_TextChanged(object sender, System.EventArgs e)
		{
			fuelleListe();
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			if (listBeruf.SelectedItem == null)
			{
				MessageBox.Show("Bitte eine Tätigkeit auswählen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			beruf = (string)listBeruf.SelectedItem;
			DialogResult = DialogResult.OK;
		}
	}
}
