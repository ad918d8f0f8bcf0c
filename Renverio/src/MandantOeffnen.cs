/*
 * A dialog for working with the client files (Mandanten) in renverio's data directory: it lists
 * them and can open, create, delete or import one. The constructor loads mlist, and every rebuild
 * of Liste walks mlist in order, so Liste.SelectedIndex also indexes mlist. Opening goes through
 * ManOeffnen, which closes the current client, opens the chosen one and then calls
 * PasswortAbfrage, which can fall back to the previous file. Delete and import change the
 * directory and then reload mlist and Liste from renverio.path.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renverio {
	/// <summary>Mandant öffnen resp. anlegen oder löschen</summary>
	public class MandantOeffnen : System.Windows.Forms.Form {
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button Oeffnen;
		private System.Windows.Forms.Button Loeschen;
		private System.Windows.Forms.Button Neu;
		private System.Windows.Forms.ListBox Liste;
		/// <summary>
		/// This is the shared object whose open, close and fst settings this form changes, so the
		/// state it leaves behind outlasts the dialog.
		/// </summary>
		SyroZa.Renverio renverio ;
		/// <summary>
		/// Must be reloaded whenever Liste is rebuilt, because a list index is used directly as an
		/// index into this array.
		/// </summary>
		SyroZa.Renverio.Mandantenliste.Mandant[] mlist ;
		private System.Windows.Forms.TextBox Datenpfad;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button Pfad;
		private System.Windows.Forms.Button Aendern;
		private System.Windows.Forms.Button Import;
		private System.ComponentModel.Container components = null;

	/// <summary>
	/// Konstruktor für Mandanten öffnen
    /// </summary>
		public MandantOeffnen(SyroZa.Renverio renverio) {
			this.renverio = renverio ;
			// Loaded before InitializeComponent so that the Load handler can fill Liste from it.
			mlist = SyroZa.Renverio.Mandantenliste.getListe(renverio.path) ;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MandantOeffnen));
            this.Cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Oeffnen = new System.Windows.Forms.Button();
            this.Loeschen = new System.Windows.Forms.Button();
            this.Neu = new System.Windows.Forms.Button();
            this.Liste = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Datenpfad = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Pfad = new System.Windows.Forms.Button();
            this.Aendern = new System.Windows.Forms.Button();
            this.Import = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(395, 331);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(64, 23);
            this.Cancel.TabIndex = 1;
            this.Cancel.Text = "&OK";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Import);
            this.groupBox1.Controls.Add(this.Oeffnen);
            this.groupBox1.Controls.Add(this.Loeschen);
            this.groupBox1.Controls.Add(this.Neu);
            this.groupBox1.Controls.Add(this.Liste);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(24, 54);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(454, 264);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // Oeffnen
            // 
            this.Oeffnen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Oeffnen.Location = new System.Drawing.Point(371, 229);
            this.Oeffnen.Name = "Oeffnen";
            this.Oeffnen.Size = new System.Drawing.Size(64, 23);
            this.Oeffnen.TabIndex = 4;
            this.Oeffnen.Text = "Öffn&en";
            this.Oeffnen.Click += new System.EventHandler(this.Oeffnen_Click);
            // 
            // Loeschen
            // 
            this.Loeschen.Location = new System.Drawing.Point(371, 40);
            this.Loeschen.Name = "Loeschen";
            this.Loeschen.Size = new System.Drawing.Size(64, 23);
            this.Loeschen.TabIndex = 3;
            this.Loeschen.Text = "&Löschen";
            this.Loeschen.Click += new System.EventHandler(this.Loeschen_Click);
            // 
            // Neu
            // 
            this.Neu.Location = new System.Drawing.Point(264, 229);
            this.Neu.Name = "Neu";
            this.Neu.Size = new System.Drawing.Size(64, 23);
            this.Neu.TabIndex = 2;
            this.Neu.Text = "&Neu";
            this.Neu.Click += new System.EventHandler(this.Neu_Click);
            // 
            // Liste
            // 
            this.Liste.FormattingEnabled = true;
            this.Liste.Location = new System.Drawing.Point(16, 40);
            this.Liste.Name = "Liste";
            this.Liste.Size = new System.Drawing.Size(206, 212);
            this.Liste.TabIndex = 1;
            this.Liste.DoubleClick += new System.EventHandler(this.Liste_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mandantenliste:";
            // 
            // Datenpfad
            // 
            this.Datenpfad.Enabled = false;
            this.Datenpfad.Location = new System.Drawing.Point(24, 29);
            this.Datenpfad.Name = "Datenpfad";
            this.Datenpfad.Size = new System.Drawing.Size(454, 20);
            this.Datenpfad.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Datenpfad:";
            // 
            // Pfad
            // 
            this.Pfad.Location = new System.Drawing.Point(86, 4);
            this.Pfad.Name = "Pfad";
            this.Pfad.Size = new System.Drawing.Size(28, 22);
            this.Pfad.TabIndex = 4;
            this.Pfad.Text = "?";
            this.Pfad.UseVisualStyleBackColor = true;
            this.Pfad.Click += new System.EventHandler(this.Pfad_Click);
            // 
            // Aendern
            // 
            this.Aendern.Location = new System.Drawing.Point(125, 4);
            this.Aendern.Name = "Aendern";
            this.Aendern.Size = new System.Drawing.Size(63, 23);
            this.Aendern.TabIndex = 5;
            this.Aendern.Text = "Ändern";
            this.Aendern.UseVisualStyleBackColor = true;
            this.Aendern.Click += new System.EventHandler(this.Aendern_Click);
            // 
            // Import
            // 
            this.Import.Location = new System.Drawing.Point(264, 200);
            this.Import.Name = "Import";
            this.Import.Size = new System.Drawing.Size(64, 23);
            this.Import.TabIndex = 5;
            this.Import.Text = "&Import";
            this.Import.Click += new System.EventHandler(this.Import_Click);
            // 
            // MandantOeffnen
            // 
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(508, 366);
            this.Controls.Add(this.Aendern);
            this.Controls.Add(this.Pfad);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Datenpfad);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MandantOeffnen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mandant öffnen";
            this.Load += new System.EventHandler(this.MandantOeffnen_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Each entry shows name and listname separated by a tab. The entry whose name equals the
		/// open client's maName is preselected, and if several match, the last one wins.
		/// </summary>
		private void MandantOeffnen_Load(object sender, System.EventArgs e) {
			string akt = renverio.path ;
			Datenpfad.Text = "Text" ;
			Datenpfad.Text = akt ;
			foreach (SyroZa.Renverio.Mandantenliste.Mandant m in mlist) {
				Liste.Items.Add(m.name+"\t"+m.listname) ;
				if (m.name==renverio.maName) Liste.SelectedIndex=Liste.Items.Count-1 ;
			}
		}

		private void Oeffnen_Click(object sender, System.EventArgs e) {
			// The button's DialogResult is OK, so a modal dialog still closes after this returns,
			// even when nothing was opened.
			if (Liste.SelectedIndex < 0) return ;
			try {
				ManOeffnen(mlist[Liste.SelectedIndex].filename) ;
			} catch (Exception ex) {
				// Errors from ManOeffnen, including the wrong-password exception thrown by
				// PasswortAbfrage, are shown here and not passed on.
				MainForm.showException(ex) ;
			}
		}

        #region ManOeffnen
        /// <summary>
        /// Öffnet einen Mandanten
        /// </summary>
        /// <param name="filename">Dateiname des zu öffnenden Mandanten</param>
        public void ManOeffnen(string filename) {
            string prevFilename = renverio.filename;
            // A failed key check only sets dontsave and reports the error. The close() that
            // follows still runs.
            try { renverio.checkKeys(); } catch (Exception ex) { renverio.dontsave = true; MainForm.showException(ex); }
            renverio.close();
            try {
                // If open fails, the method returns without reopening the previous file, so
                // renverio is left closed.
                renverio.open(filename);
            } catch (Exception ex) {
                MainForm.showException(ex);
                return;
            }
            // The previous file name is captured before close(), because afterwards renverio.filename
            // no longer refers to the client that was open.
            PasswortAbfrage(prevFilename);
        }
        /// <summary>
        /// Asks for a password only when fst.passwort is non-empty. The stored value is decrypted
        /// and compared with the typed text. A mismatch asks again, and cancelling ends the loop.
        /// After a cancel the new client is closed and prevFilename is reopened. If prevFilename is
        /// empty, an exception is thrown instead.
        /// </summary>
        public void PasswortAbfrage(string prevFilename) {
            // Kennwort abfragen bis OK, ggf. schließen
            if (renverio.fst.passwort != null && renverio.fst.passwort != "") {
                while (true) {
                    Password pw = new Password();
                    if (pw.ShowDialog() != DialogResult.OK) break;
                    // A matching password returns and keeps the newly opened client.
                    if (pw.passwort == Erp.Encryption.decrypt(renverio.fst.passwort)) return;
                    MessageBox.Show("Das eingegebene Kennwort stimmt nicht mit\ndem Mandantenkennwort überein.", "Kennwort falsch", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);    //11.9.09
                }
                renverio.close();
                // ggf. letztes wieder öffnen:
                if (prevFilename.Length > 0) renverio.open(prevFilename);
                else throw new Exception("Falsches Kennwort angegeben. Mandant kann nicht geöffnet werden.");
            }
        }
        #endregion

        private void Liste_DoubleClick(object sender, System.EventArgs e) {
			Oeffnen_Click(sender, e) ;
			// Close runs whether or not the open succeeded.
			Close() ;
		}

		private void Neu_Click(object sender, System.EventArgs e) {
			// neuer Mandant
			MandantNeu dlg = new MandantNeu(renverio) ;
			// If the new-client dialog is cancelled, this form stays open and Liste is not
			// refreshed.
			if (dlg.ShowDialog()==DialogResult.OK) Close() ;
		}

		private void Loeschen_Click(object sender, System.EventArgs e) {
			// Hinweis zu möglicher Unwiderruflichkeit
			if (Liste.SelectedIndex < 0) return ;
			// Read before the confirmation so that the file of the entry the user saw is the one
			// deleted.
			String filename = mlist[Liste.SelectedIndex].filename ;
			if (MessageBox.Show("Mandant \""+Liste.SelectedItem?.ToString()+"\" löschen?", "Löschen bestätigen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.Yes) {
				// Deleting the open client first switches to its list neighbour (next entry, or
				// the one before when it is the last), since the open file cannot simply be
				// removed underneath renverio.
				if (filename==renverio.filename) {
					renverio.close() ;
					// erst Datei öffnen, wenn gelöschte Datei gerade geöffnet war:
					int index = Liste.SelectedIndex+1 ;
					// With one entry, index becomes -1 and no other client is opened.
					if (index>=Liste.Items.Count) index = Liste.SelectedIndex-1 ;
					// Example: with three entries and index 2 selected, index becomes 3, which is
					// not below Count 3, so it is set to 1 and the entry before is opened.
					if (index>=0) {
						try {
							renverio.open(mlist[index].filename) ;
							// The password loop from PasswortAbfrage is repeated here because a
							// refusal must reach the catch below, which reopens the file being
							// deleted, not some earlier one.
							if (renverio.fst.passwort != null && renverio.fst.passwort != "") {
								bool ok = false;
								while (true) {
									Password pw = new Password();
									if (pw.ShowDialog() != DialogResult.OK) break;
									if (pw.passwort == Erp.Encryption.decrypt(renverio.fst.passwort)) { ok = true; break; }
									MessageBox.Show("Das eingegebene Kennwort stimmt nicht mit\ndem Mandantenkennwort überein.", "Kennwort falsch", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);    //11.9.09
								}
								if (!ok) {
									renverio.close();
									throw new Exception("Falsches Kennwort angegeben. Mandant kann nicht geöffnet werden.");
								}
							}
						} catch (Exception) {
							// Any failure to open the neighbour, including a refused password,
							// cancels the deletion and reopens the client that was to be deleted.
							MessageBox.Show("Der zu löschende Mandant ist gerade geöffnet.\nBitte öffnen Sie zuerst einen anderen Mandanten.", "Mandant ist geöffnet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);    //11.9.09
							renverio.open(filename) ;
							return ;
						}
					}
				}

				// Reached when the file is not the open one, or after the switch. With a single
				// entry, renverio stays closed here.
				File.Delete(filename) ;
				mlist = SyroZa.Renverio.Mandantenliste.getListe(renverio.path) ;
				Liste.Items.Clear() ;
				foreach (SyroZa.Renverio.Mandantenliste.Mandant m in mlist) {
					Liste.Items.Add(m.name+"\t"+m.listname) ;
					if (m.name==renverio.maName) Liste.SelectedIndex=Liste.Items.Count-1 ;
				}
			}
		}

		private void Pfad_Click(object sender, System.EventArgs e) {
			MessageBox.Show(
				"Der Datenpfad wird bei Installation und beim Verlassen des\n" +
				"Programms in der Registry gespeichert. Bei Einzelplatzanwendungen sind\n" +
				"Änderungen durch gelegentlich greifbare 'Administratoren' unangebracht\n" +
				"und führen zu Ärger, teuren Hotlinekosten und Kündigung der Zusammenarbeit\n" +
				"unsererseits.\n\n" +
				"Nur im Netzwerk ist 'Ändern' ggf. angebracht, wenn ein verständiger\n" +
				"Softwarepartner jederzeit verfügbar ist.\n",
				"Datenpfadeinstellung", MessageBoxButtons.OK) ;
		}

		private void Aendern_Click(object sender, System.EventArgs e) {
			Datenpfad dlg = new Datenpfad(renverio) ;
            dlg.ShowDialog();
		}

		/// <summary>
		/// How the import is handled depends on the chosen file. If its base name equals the open
		/// client, its file is replaced. If it lies in the data directory, it is refused. Anything
		/// else is test-opened and then copied in.
		/// </summary>
		private void Import_Click(object sender, System.EventArgs e)
		{
			// backups vorher
			// sicherstellen, daß Datei korrekt eingelesen werden kann
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Mandantendatei auswählen";
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.DefaultExt = "sal";
			dlg.Filter = "Mandant (*.sal)|*.sal";
			dlg.FilterIndex = 1;
			if (Directory.Exists(renverio.fst.pfadImport))
				dlg.InitialDirectory = renverio.fst.pfadImport;
			else dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            try {
				if (dlg.ShowDialog()==DialogResult.OK) {
					string filename = Path.GetFileNameWithoutExtension(dlg.FileName) ;

					// letzter Pfad für Import-Dialog merken
					renverio.fst.pfadImport = Path.GetDirectoryName(dlg.FileName) ;

					//backup alter und evtl. neuer mandant
					string prevFilename = renverio.filename ; // ganzer Pfad inkl. *.sal
					// Names are compared case-insensitively. For example, choosing "firma.sal"
					// while "FIRMA" is open takes this branch.
					if (renverio.maName.ToUpper()==filename.ToUpper()) {
						if (!File.Exists(Path.Combine(renverio.path, filename+".sal"))) {
							MessageBox.Show("Fehler bei Import. Datei zu geöffnetem Mandanten nicht vorhanden.", "Fehler bei Import", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return ;
						}
						// close() must come before the copies so the open client file is not
						// overwritten while renverio still holds it.
						renverio.close() ;
						// Keeps a .bak copy so the old file can be restored if the imported one
						// does not open.
						File.Copy(Path.Combine(renverio.path, filename+".sal"), Path.Combine(renverio.path, filename+".bak"), true);
						File.Copy(dlg.FileName, Path.Combine(renverio.path, filename+".sal"), true) ;
						try {
							renverio.open(prevFilename) ;
						} catch {
							renverio.close() ;
							// Restores the .bak copy, reopens the previous file, then rethrows so
							// the outer catch reports the error.
							File.Copy(Path.Combine(renverio.path, filename+".bak"), Path.Combine(renverio.path, filename+".sal"), true);
							renverio.open(prevFilename) ;
							throw ;
						}
					} else if (renverio.fst.pfadImport.ToLower()==Datenpfad.Text.ToLower()) {
						MessageBox.Show("Ausgewählte Datei konnte nicht geöffnet werden. Import fehlgeschlagen. Öffnen Sie Mandanten aus dem Mandantenverzeichnis mithilfe der Öffnenfunktion.", "Import fehlgeschlagen");
						return ;
					} else {
						renverio.close() ;
						try {
							// Opens the chosen file where it lies, to check that it can be read
							// before anything is copied.
							renverio.open(dlg.FileName) ;
						} catch {
							renverio.close() ;
							MessageBox.Show("Ausgewählte Datei konnte nicht geöffnet werden. Import fehlgeschlagen.", "Prüfung der importierten Datei");
							renverio.open(prevFilename) ;
							return ;
						}
						// The file is copied into the data directory only after a successful open,
						// overwriting a file of the same name. renverio stays open on the file at
						// its import location.
						File.Copy(dlg.FileName, Path.Combine(renverio.path, filename+".sal"), true) ;
						mlist = null ;
						mlist = SyroZa.Renverio.Mandantenliste.getListe(renverio.path) ;
						Liste.Items.Clear() ;
						foreach (SyroZa.Renverio.Mandantenliste.Mandant m in mlist) {
							Liste.Items.Add(m.name+"\t"+m.listname) ;
							if (m.name==renverio.maName) Liste.SelectedIndex=Liste.Items.Count-1 ;
						}
					}
					MessageBox.Show("Importierung erfolgreich abgeschlossen.", "Mandant importiert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			} catch (Exception ex)
			{
				// Also receives the exception rethrown after a restore in the first branch.
				MessageBox.Show("Fehler beim Importieren des Mandanten:\n\n"+ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) ;
			}
		}
	}
}
