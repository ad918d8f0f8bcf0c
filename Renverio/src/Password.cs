using System;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Fragt das Kennwort eines Mandanten ab. MandantOeffnen vergleicht passwort mit dem
	/// entschlüsselten Kennwort des Mandanten.
	/// </summary>
	public partial class Password : System.Windows.Forms.Form
	{
		public string passwort = "";

		public Password()
		{
			InitializeComponent();
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			passwort = txtPasswort.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
