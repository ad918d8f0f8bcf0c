using System;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Setzt, ändert oder entfernt das Kennwort des geöffneten Mandanten. Es wird verschlüsselt in
	/// fst.passwort gespeichert, so wie MandantOeffnen es beim Öffnen prüft.
	/// </summary>
	public partial class PasswordAendern : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;

		public PasswordAendern(SyroZa.Renverio renverio)
		{
			this.renverio = renverio;
			InitializeComponent();
			// Without a stored password there is nothing to confirm.
			txtAlt.Enabled = hatKennwort;
		}

		private bool hatKennwort
		{
			get { return renverio.fst.passwort != null && renverio.fst.passwort != ""; }
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			if (hatKennwort && txtAlt.Text != Erp.Encryption.decrypt(renverio.fst.passwort))
			{
				MessageBox.Show("Das bisherige Kennwort ist nicht richtig.", "Kennwort falsch", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (txtNeu.Text != txtWdh.Text)
			{
				MessageBox.Show("Das neue Kennwort und die Wiederholung stimmen nicht überein.", "Kennwort ändern", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			renverio.fst.passwort = txtNeu.Text == "" ? "" : Erp.Encryption.encrypt(txtNeu.Text);
			renverio.save();
			MessageBox.Show(txtNeu.Text == "" ? "Der Kennwortschutz des Mandanten ist aufgehoben." : "Das Kennwort des Mandanten ist geändert.", "Kennwort ändern", MessageBoxButtons.OK, MessageBoxIcon.Information);
			DialogResult = DialogResult.OK;
		}
	}
}
