using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Renverio
{
	/// <summary>
	/// Programmupdate aus einem Update-Verzeichnis (Registry HKLM\Software\Microlobu\Updateverzeichnis).
	/// Die Programmdateien dort werden in den Unterordner "update" des Programms kopiert; die dortige
	/// Kopie wird mit "-copy_new" gestartet und kopiert sich über das Programm (Main in MainForm.Start.cs),
	/// das danach mit "-remove_tmp" die Kopie löscht.
	/// </summary>
	public partial class Update : System.Windows.Forms.Form
	{
		/// <summary>
		/// The files that make up the program, relative to its folder: every file there and below,
		/// except the folder "update" and debug symbols; none where the folder holds no Renverio.exe.
		/// Main copies and removes the same list.
		/// </summary>
		public static string[] filenames = programmdateien(AppDomain.CurrentDomain.BaseDirectory);

		private static string[] programmdateien(string ordner)
		{
			List<string> dateien = new List<string>();
			if (!File.Exists(ordner + Path.DirectorySeparatorChar + "Renverio.exe")) return dateien.ToArray();
			ordner = Path.GetFullPath(ordner).TrimEnd('\\', '/');
			foreach (string f in Directory.GetFiles(ordner, "*", SearchOption.AllDirectories))
			{
				string r = f.Substring(ordner.Length + 1);
				if (r.StartsWith("update" + Path.DirectorySeparatorChar) || r.EndsWith(".pdb")) continue;
				dateien.Add(r);
			}
			return dateien.ToArray();
		}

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
			string[] dateien = programmdateien(txtPfad.Text);
			if (dateien.Length == 0)
			{
				listDateien.Items.Add("Update-Verzeichnis nicht gefunden.");
				return;
			}
			foreach (string f in dateien)
			{
				string neu = Path.Combine(txtPfad.Text, f);
				string alt = Path.Combine(Application.StartupPath, f);
				listDateien.Items.Add(f.PadRight(40) + File.GetLastWriteTime(neu).ToString("dd.MM.yyyy HH:mm")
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
			string[] neu = programmdateien(von);
			if (Array.IndexOf(neu, "Renverio.exe") < 0)
			{
				MessageBox.Show("Das Update-Verzeichnis enthält kein Programm (Renverio.exe).", "Update nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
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
				foreach (string f in neu)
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
			// The copy in "update" replaces the program once this process has ended; from inside
			// this dialog Application.Exit closes the client but leaves the process running under Mono.
			Process.Start(Path.Combine(tmp, "Renverio.exe"), "-copy_new \"" + Application.StartupPath + "\"");
			Application.Exit();
			Environment.Exit(0);
		}
	}
}
