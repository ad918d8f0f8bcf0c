using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Renverio
{
	/// <summary>
	/// Programmupdate aus einem Update-Verzeichnis (Registry HKLM\Software\Microlobu\Updateverzeichnis).
	/// Die Dateien aus filenames werden in den Unterordner "update" des Programms kopiert; die dortige
	/// Kopie wird mit "-copy_new" gestartet und kopiert sich über das Programm (Main in MainForm.2.cs),
	/// das danach mit "-remove_tmp" die Kopie löscht.
	/// </summary>
	public partial class Update : System.Windows.Forms.Form
	{
		/// <summary>The files that make up the program, relative to its folder.</summary>
		public static string[] filenames = { "Renverio.exe", "SyroZa.dll", "RenverioPap.dll", "BC.dll", "ICSharpCode.SharpZipLib.dll",
			"WebDriver.dll", "WebDriver.Support.dll" };

		private const string regKey = @"Software\Microlobu";
		private const string regWert = "Updateverzeichnis";

		public Update(SyroZa.Renverio renverio)
		{
			InitializeComponent();
			lblVersion.Text = "Installierte Version vom " + RenverioPap.Pap.compilationdate();
			RegistryKey reg = Registry.LocalMachine.OpenSubKey(regKey);
			txtPfad.Text = reg == null ? "" : (string)reg.GetValue(regWert, "");
			listeAktualisieren();
		}

		/// <summary>
		/// Lists each program file with its date in the update folder and in the installed program.
		/// </summary>
		private void listeAktualisieren()
		{
			listDateien.Items.Clear();
			if (!Directory.Exists(txtPfad.Text))
			{
				listDateien.Items.Add("Update-Verzeichnis nicht gefunden.");
				return;
			}
			foreach (string f in filenames)
			{
				string neu = Path.Combine(txtPfad.Text, f);
				string alt = Path.Combine(Application.StartupPath, f);
				listDateien.Items.Add(f.PadRight(32) + (File.Exists(neu) ? File.GetLastWriteTime(neu).ToString("dd.MM.yyyy HH:mm") : "fehlt")
					+ "   (installiert: " + (File.Exists(alt) ? File.GetLastWriteTime(alt).ToString("dd.MM.yyyy HH:mm") : "-") + ")");
			}
		}

		private void txtPfad_TextChanged(object sender, System.EventArgs e)
		{
			listeAktualisieren();
		}

		private void btnDurchsuchen_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Verzeichnis mit der neuen Programmversion wählen";
			dlg.SelectedPath = txtPfad.Text;
			if (dlg.ShowDialog() == DialogResult.OK) txtPfad.Text = dlg.SelectedPath;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			string von = txtPfad.Text;
			foreach (string f in filenames)
			{
				if (!File.Exists(Path.Combine(von, f)))
				{
					MessageBox.Show("Im Update-Verzeichnis fehlt die Datei \"" + f + "\".", "Update nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			try
			{
				RegistryKey reg = Registry.LocalMachine.CreateSubKey(regKey);
				reg.SetValue(regWert, von);
				reg.Close();
			}
			catch
			{
				// Without write access to HKLM the folder just is not remembered.
			}
			string tmp = Path.Combine(Application.StartupPath, "update");
			try
			{
				foreach (string f in filenames)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(tmp, f)));
					File.Copy(Path.Combine(von, f), Path.Combine(tmp, f), true);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Die neue Version konnte nicht bereitgestellt werden:\n\n" + ex.Message, "Fehler bei Update", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// The copy in "update" replaces the program once this instance has ended.
			Process.Start(Path.Combine(tmp, "Renverio.exe"), "-copy_new \"" + Application.StartupPath + "\"");
			Application.Exit();
		}
	}
}
