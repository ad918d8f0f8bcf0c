/*
 * Shows and edits the registration number held by the SyroZa.Renverio object, and offers a static
 * check of that number for a given year. The constructor and isRegistered both read the number
 * through GetRegistriernummer and pass it to RenverioPap.Lizenz.decryptRegnr, which yields a key,
 * a year and a status. A status whose low three bits are below 4 counts as valid. Pruefen turns
 * that result into label texts, and Change_Click toggles between a read-only label and an edit
 * box, validating the entry with Pruefen before storing or deleting it.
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
	public class Registrierung : System.Windows.Forms.Form
	{
		/// <summary>
		/// Backing object that reads, stores and deletes the registration number; set once in the
		/// constructor.
		/// </summary>
		private SyroZa.Renverio renverio;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Label RegText;
		private System.Windows.Forms.Label Label;
		private System.Windows.Forms.Label RegLabel;
		private System.Windows.Forms.Button Change;
		private System.Windows.Forms.TextBox RegTextbox;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Registrierung(SyroZa.Renverio renverio)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			this.renverio = renverio;

			string r = "";
			try 
			{
				// Any failure while reading is treated as no number, so Pruefen shows the
				// unregistered text.
				r = renverio.GetRegistriernummer();
			} catch 
			{
				r = "";
			}
			// Must follow InitializeComponent, because Pruefen writes to the labels and the Change
			// button.
			Pruefen(r);
			
		}

		/// <summary>
		/// Returns true only when the number decrypts to a valid status and a year at or after
		/// fuerJahr. Any exception inside the try, for example from Remove(5) on a number shorter
		/// than five characters, yields false.
		/// </summary>
		public static bool isRegistered(SyroZa.Renverio renverio, int fuerJahr)
		{
			try 
			{
				string r = renverio.GetRegistriernummer();
				int key;
				int jahr;
				int status;
				// Numbers starting with this five-character prefix are rejected before any
				// decryption.
				if (r.Remove(5) == "62345") 
				{
					return false;
				}
				if (r == null) 
				{
					r = "";
				}
				RenverioPap.Lizenz.decryptRegnr(r, out key, out jahr, out status);
				// Masking with 7 keeps the lowest three bits, so status 11 counts as 3 and is
				// valid, while status 12 counts as 4 and is not. With status 3, jahr 2006 and
				// fuerJahr 2005 the result is true; with jahr 2004 it is false.
				if (((status & 7) < 4) && (jahr >= fuerJahr))
				{
					return true;
				}
				return false;
			} catch
			{
				return false;
			}
		}

		/// <summary>
		/// Decrypts regnr, writes the outcome to RegText, Label and RegLabel, and returns true only
		/// for a valid status with a year of 2005 or later.
		/// </summary>
		private bool Pruefen(string regnr)
		{
			try 
			{
				RegLabel.Text = regnr;
				int key;
				int jahr;
				int status;
				RenverioPap.Lizenz.decryptRegnr (regnr, out key, out jahr, out status);
				bool valid =  ((status & 7) < 4);
				// A zero year or key counts as no number; the throw jumps to the catch, which
				// clears the labels.
				if ((jahr == 0) || (key == 0))
				{
					throw new Exception ("Keine Reg.-Nr.");
				}
				Label.Text = "Registriernummer:";

				if  (valid)
				{
					if (jahr >= 2005)
					{
						RegText.Text = "Dieses Programm ist registriert für das Jahr " + jahr.ToString() + ".";
						return true;
					}
					else
					{
						RegText.Text = "Dieses Programm ist mit der angegebenen Registriernummer nicht freigeschaltet. Die Registriernummer ist alt, bitte geben Sie die aktuelle Registriernummer ein (siehe Rechnung für das lfd. Jahr).";
						return false;
					}
				}
				// Reached when the masked status bits are 4 or above.
				RegText.Text = "Dieses Programm ist für die angegebene Registriernummer nicht freigeschaltet.";

				return false;
			} catch 
			{
				Label.Text = "";
				RegLabel.Text = "";
				RegText.Text = "Keine Registriernummer angegeben.";		
				// Only this path changes the button caption; the other paths leave it as it was.
				Change.Text =  "&Reg.-Nr. eingeben";
				return false;
			}

		}
		/// <summary>
		/// Two-state toggle keyed on RegLabel visibility: the first click swaps the label for the
		/// edit box, and the second click validates and saves the entry.
		/// </summary>
		private void Change_Click(object sender, System.EventArgs e)
		{
			if (RegLabel.Visible == true) // Can change now
			{
				RegTextbox.Text = RegLabel.Text;
				RegTextbox.Visible = true;
				RegLabel.Visible = false;
				Change.Text = "Reg.-Nr. übe&rnehmen";
				RegTextbox.Focus();
				// While editing, Enter triggers this handler instead of the dialog's default.
				AcceptButton = Change;
			}
			else // Change back 
			{
				bool valid = false;
				// An empty entry is accepted and means the stored number is deleted.
				if  (RegTextbox.Text == "") 
				{
					valid = true;
				}
				else if (Pruefen(RegTextbox.Text))
				{
					valid = true;
				}
				if (valid == true) 
				{
					try 
					{
						if (RegTextbox.Text == "") 
						{
							// Resets the labels to the no-number state before deleting.
							Pruefen(RegTextbox.Text);
							renverio.DeleteRegistriernummer();
						}
						else 
						{
							// For this one specific number, a message box appears before and after
							// it is stored.
							if (RegTextbox.Text == "4515330141") 
							{
								MessageBox.Show ("Die Reg.-Nr. wird jetzt in die Registry des Computers eingetragen.", "Registriernummer wird eingetragen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							renverio.SetRegistriernummer (RegTextbox.Text);
							if (RegTextbox.Text == "4515330141") 
							{
								MessageBox.Show ("Die Reg.-Nr. wurde eingetragen.", "Registriernummer wird eingetragen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
						}

					} catch (Exception e2) 
					{
						MessageBox.Show ("Fehler bei Eintragen der Registriernummer aufgetreten: " + e2.Message.ToString ()
							, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);	
						// On a store or delete failure the form stays in edit mode, so the user
						// can retry.
						return;
					}
					RegLabel.Text = RegTextbox.Text;					
					RegTextbox.Visible = false;
					RegLabel.Visible = true;
					Change.Text = "Reg.-N&r. ändern";
					// Restores default Enter handling once editing ends.
					AcceptButton = null;
				}
				else
				{
					// A rejected number leaves the edit box open with the entered text.
					MessageBox.Show ("Die angegebene Registriernummer schaltet das Produkt nicht frei und wird daher nicht übernommen. Bitte überprüfen Sie die Nummer nochmal anhand der letzten Rechnung.", "Registriernummer nicht akzeptiert", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Registrierung));
			this.Ok = new System.Windows.Forms.Button();
			this.RegText = new System.Windows.Forms.Label();
			this.Label = new System.Windows.Forms.Label();
			this.RegLabel = new System.Windows.Forms.Label();
			this.Change = new System.Windows.Forms.Button();
			this.RegTextbox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(272, 101);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(75, 23);
			this.Ok.TabIndex = 4;
			this.Ok.Text = "&Schließen";
			this.Ok.UseVisualStyleBackColor = true;
			// 
			// RegText
			// 
			this.RegText.Location = new System.Drawing.Point(21, 9);
			this.RegText.Name = "RegText";
			this.RegText.Size = new System.Drawing.Size(336, 50);
			this.RegText.TabIndex = 0;
			this.RegText.Text = "Dieses Programm ist nicht registriert. aslöfdja sfdjasfldkja sflj a" +
				"sfj aslfjk aslfkj öasfd";
			// 
			// Label
			// 
			this.Label.AutoSize = true;
			this.Label.Location = new System.Drawing.Point(21, 65);
			this.Label.Name = "Label";
			this.Label.Size = new System.Drawing.Size(91, 13);
			this.Label.TabIndex = 2;
			this.Label.Text = "Registriernummer:";
			// 
			// RegLabel
			// 
			this.RegLabel.AutoSize = true;
			this.RegLabel.Location = new System.Drawing.Point(118, 65);
			this.RegLabel.Name = "RegLabel";
			this.RegLabel.Size = new System.Drawing.Size(67, 13);
			this.RegLabel.TabIndex = 2;
			this.RegLabel.Text = "1234567890";
			// 
			// Change
			// 
			this.Change.Location = new System.Drawing.Point(209, 60);
			this.Change.Name = "Change";
			this.Change.Size = new System.Drawing.Size(138, 23);
			this.Change.TabIndex = 3;
			this.Change.Text = "Reg.-N&r. ändern";
			this.Change.UseVisualStyleBackColor = true;
			this.Change.Click += new System.EventHandler(this.Change_Click);
			// 
			// RegTextbox
			// 
			this.RegTextbox.Location = new System.Drawing.Point(118, 62);
			this.RegTextbox.Name = "RegTextbox";
			this.RegTextbox.Size = new System.Drawing.Size(85, 20);
			this.RegTextbox.TabIndex = 1;
			this.RegTextbox.Visible = false;
			// 
			// Registrierung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Ok;
			this.ClientSize = new System.Drawing.Size(369, 142);
			this.Controls.Add(this.RegTextbox);
			this.Controls.Add(this.Change);
			this.Controls.Add(this.RegLabel);
			this.Controls.Add(this.Label);
			this.Controls.Add(this.RegText);
			this.Controls.Add(this.Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Registrierung";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Registrierung";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
