/*
 * Backs up selected client files (*.sal) to a folder the user chooses, and imports a .sal file
 * into the data folder of the SyroZa.Renverio object. The constructor loads the client list from
 * renverio.path, and the Load handler fills the checklist from it and restores the last backup
 * folder from the current user's registry. Sichern_Click copies the checked clients and saves the
 * folder back to the registry. Import_Click copies a chosen file in and keeps a .bak of any file
 * it replaces. updateRenverio tells the caller that the open client was replaced and reopened.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using SyroZa;

namespace Renverio
{
	public class SichernImport : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;
		/// <summary>
		/// Client list read from renverio.path; rebuilt after importing a client other than the
		/// open one.
		/// </summary>
		private SyroZa.Renverio.Mandantenliste.Mandant[] mlist;
		/// <summary>
		/// Set to true once an import of the open client begins; this form never resets it.
		/// </summary>
		public bool updateRenverio;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button Sichern;
		private System.Windows.Forms.CheckedListBox Mandanten;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Import;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Pfad;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SichernImport(SyroZa.Renverio renverio)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			this.renverio = renverio;
			// Loaded before InitializeComponent, so the list exists when the Load event fills the
			// checklist.
			mlist = SyroZa.Renverio.Mandantenliste.getListe (renverio.path);
			InitializeComponent();
		}

		private void SichernImport_Load(object sender, System.EventArgs e)
		{
			string UserPath = null;
			// Opened read-only; returns null when the subkey is absent, which leaves the fallback
			// path in place.
			RegistryKey ukey = Registry.CurrentUser.OpenSubKey(@"Software\Microlobu");

			if (ukey != null) 
			{
				UserPath = (string) ukey.GetValue("Sicherungsverzeichnis");
			}
			ukey = null;
			if ((UserPath == null) || (UserPath == "")) 
			{
				// Fallback when no folder was stored or the stored value is empty.
				UserPath = "A:\\";
			}
			Pfad.Text = UserPath;

			// Clearing first lets Import_Click rerun this handler after the list changes without
			// duplicating entries.
			Mandanten.Items.Clear ();
			foreach (SyroZa.Renverio.Mandantenliste.Mandant m in mlist) 
			{
				int i = Mandanten.Items.Add (m.name);
				// Pre-checks the client currently open in renverio.
				if (m.name == renverio.maName) 
				{
					Mandanten.SetItemChecked (i, true); 
				}
			}
		}
		private void Sichern_Click(object sender, System.EventArgs e)
		{
			string pfad = Pfad.Text;
			string gesichert = "";
			string nicht_gesichert = "";

			RegistryKey key2;

			// When the path does not exist, nothing is copied and the folder is not remembered.
			if (Directory.Exists (pfad))
			{
				foreach (string maname in Mandanten.CheckedItems)
				{
					// Overwrites existing backups; a failed copy throws out of the handler,
					// because there is no catch here.
					File.Copy (Path.Combine(renverio.path, maname + ".sal"), Path.Combine(pfad, maname + ".sal"), true);	
				}
				foreach (string maname in Mandanten.CheckedItems)
				{
					// This second pass only tests whether a file of that name is present at the
					// target.
					if (!File.Exists (Path.Combine(pfad, maname + ".sal")))
					{
						nicht_gesichert += maname + "; ";
					}
					else
					{
						gesichert += maname + "; ";
					}
				}
				// A length above 2 means at least one name followed by "; " was added.
				if (nicht_gesichert.Length > 2) 
				{
					nicht_gesichert = "Fehler: Mandanten " + nicht_gesichert + "konnten nicht gesichert werden. Bitte wiederholen."; 
				}
				MessageBox.Show ("Sicherungen der Mandanten " + gesichert + " in Verzeichnes " + pfad + " erfolgreich\n" + nicht_gesichert, "Sicherungsmeldung", MessageBoxButtons.OK);
			}
			else
			{
				MessageBox.Show ("Der Sicherungspfad ist ungültig\n", "Ungültiger Sicherungspfad.\n", MessageBoxButtons.OK);
				return; 
			}

			// Reopened writable, and created if absent, so the last successful backup folder is
			// offered next time.
			key2 = Registry.CurrentUser.OpenSubKey(@"Software\Microlobu", true);
			if (key2 == null) 
			{
				key2 = Registry.CurrentUser.CreateSubKey(@"Software\Microlobu");	
			}
			key2.SetValue("Sicherungsverzeichnis", pfad, RegistryValueKind.String); 

		}

		/// <summary>
		/// Replaces &lt;name&gt;.sal in renverio.path, where name is the chosen file's name without
		/// its extension.
		/// </summary>
		private void Import_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog savefile = new OpenFileDialog();
			savefile.Title = "Mandantendatei auswählen"; 
			savefile.CheckFileExists = true;
			savefile.CheckPathExists = true;
			savefile.DefaultExt = "sal";
			savefile.Filter = "Mandant (*.sal)|*.sal";
			savefile.FilterIndex = 1;
			savefile.InitialDirectory = Pfad.Text;
			try
			{ 
				if ( savefile.ShowDialog() == DialogResult.OK ) 
				{
					string importiert = Path.GetFileNameWithoutExtension (savefile.FileName);
					// Case-insensitive compare: importing FIRMA.sal while firma is open takes the
					// open-client path.
					bool Mandantvonlobu = (renverio.maName.ToUpper() == importiert.ToUpper());
					if (Mandantvonlobu) 
					{
						updateRenverio = true;
						string orgname = renverio.filename;
						if (!File.Exists(Path.Combine(renverio.path, importiert + ".sal")))
						{
							MessageBox.Show ("Fehler bei Import. Datei zu geöffnetem Mandanten nicht vorhanden.", "Fehler bei Import", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);	
							return;
						}
						// The open client is closed before its file is overwritten, then reopened
						// from orgname.
						renverio.close ();

						// Keeps the previous file as .bak so it can be restored if reopening
						// fails.
						File.Copy (Path.Combine(renverio.path, importiert + ".sal"), Path.Combine(renverio.path, importiert + ".bak"), true);
						File.Copy (savefile.FileName, Path.Combine(renverio.path, importiert + ".sal"), true);
						try 
						{						
							renverio.open (orgname);
						} 
						catch 
						{
							// Restores the .bak, reopens the old file and rethrows, so the outer
							// catch reports the error.
							renverio.close ();
							File.Copy (Path.Combine(renverio.path, importiert + ".bak"), Path.Combine(renverio.path, importiert + ".sal"), true);
							renverio.open (orgname);
							throw; 
						}
					}
					else
					{
						// For other clients, a .bak is made only if a file of that name already
						// exists.
						if (File.Exists(Path.Combine(renverio.path, importiert + ".sal"))) 
						{ 
							File.Copy (Path.Combine(renverio.path, importiert + ".sal"), Path.Combine(renverio.path, importiert + ".bak"), true);
						}
						File.Copy (savefile.FileName, Path.Combine(renverio.path, importiert + ".sal"), true);
						// Rebuilds the list and refreshes the checklist, since the import may have
						// added a new client.
						mlist = SyroZa.Renverio.Mandantenliste.getListe (renverio.path);
						SichernImport_Load (sender,e);
					}
					MessageBox.Show ("Importierung erfolgreich abgeschlossen.", "Mandant importiert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);	
				}
			}
			catch (Exception e2) 
			{
				// Any failure ends here, including a rethrown reopen error, and the success
				// message is skipped.
				MessageBox.Show ("Fehler beim Importieren des Mandanten:\n\n"
					+ e2.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SichernImport));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Sichern = new System.Windows.Forms.Button();
			this.Mandanten = new System.Windows.Forms.CheckedListBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.Import = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.Pfad = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.Sichern);
			this.groupBox1.Controls.Add(this.Mandanten);
			this.groupBox1.Location = new System.Drawing.Point(12, 44);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(493, 226);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sichern";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(166, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Zu sichernde Mandanten wählen:";
			// 
			// Sichern
			// 
			this.Sichern.Location = new System.Drawing.Point(266, 182);
			this.Sichern.Name = "Sichern";
			this.Sichern.Size = new System.Drawing.Size(75, 23);
			this.Sichern.TabIndex = 1;
			this.Sichern.Text = "&Sichern";
			this.Sichern.UseVisualStyleBackColor = true;
			this.Sichern.Click += new System.EventHandler(this.Sichern_Click);
			// 
			// Mandanten
			// 
			this.Mandanten.CheckOnClick = true;
			this.Mandanten.FormattingEnabled = true;
			this.Mandanten.Location = new System.Drawing.Point(23, 51);
			this.Mandanten.Name = "Mandanten";
			this.Mandanten.Size = new System.Drawing.Size(218, 154);
			this.Mandanten.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.Import);
			this.groupBox2.Location = new System.Drawing.Point(12, 276);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(493, 69);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Import";
			// 
			// Import
			// 
			this.Import.Location = new System.Drawing.Point(266, 28);
			this.Import.Name = "Import";
			this.Import.Size = new System.Drawing.Size(75, 23);
			this.Import.TabIndex = 0;
			this.Import.Text = "&Import";
			this.Import.UseVisualStyleBackColor = true;
			this.Import.Click += new System.EventHandler(this.Import_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(278, 372);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "Schließen";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(97, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Sicherungs&pfad ist:";
			// 
			// Pfad
			// 
			this.Pfad.Location = new System.Drawing.Point(126, 6);
			this.Pfad.Name = "Pfad";
			this.Pfad.Size = new System.Drawing.Size(379, 20);
			this.Pfad.TabIndex = 4;
			// 
			// SichernImport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(517, 406);
			this.Controls.Add(this.Pfad);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SichernImport";
			this.ShowInTaskbar = false;
			this.Text = "Sichern/Import";
			this.Load += new System.EventHandler(this.SichernImport_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
