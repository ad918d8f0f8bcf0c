/*
 * Lets the user choose a directory, prefilled from the path of the renverio object, and on OK
 * writes it into the local-machine registry. The dialog closes with OK only after the directory
 * exists and the write has succeeded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Renverio
{
	/// <summary>
	/// Wählt das Mandantenverzeichnis. Es wird in HKLM\Software\Microlobu\Mandantenverzeichnis
	/// eingetragen, wo MainForm es beim Start liest.
	/// </summary>
	public partial class Datenpfad : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;

		public Datenpfad(SyroZa.Renverio renverio)
		{
			this.renverio = renverio;
			InitializeComponent();
			txtPfad.Text = renverio.path;
		}

		private void btnDurchsuchen_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Mandantenverzeichnis wählen";
			dlg.SelectedPath = txtPfad.Text;
			if (dlg.ShowDialog() == DialogResult.OK) txtPfad.Text = dlg.SelectedPath;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			string pfad = txtPfad.Text.Trim();
			// An empty entry after trimming also fails this check, so the dialog stays open with a
			// message.
			if (!Directory.Exists(pfad))
			{
				MessageBox.Show("Das Verzeichnis \"" + pfad + "\" existiert nicht.", "Datenpfad", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				// Writing under HKEY_LOCAL_MACHINE can throw without administrator rights; the
				// error is shown and the dialog stays open.
				RegistryKey reg = Registry.LocalMachine.CreateSubKey(@"Software\Microlobu");
				reg.SetValue("Mandantenverzeichnis", pfad);
				reg.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Der Datenpfad konnte nicht in die Registry eingetragen werden (Administratorrechte erforderlich).\n\n" + ex.Message, "Datenpfad", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// The Ok button has no DialogResult of its own, so the dialog closes with OK only
			// here.
			DialogResult = DialogResult.OK;
		}
	}
}
