/*
 * Dialog for entering the name of a new Lohnart in a group. The constructor offers existing
 * Bezug-art entries of one type as suggestions in the name combo. Ok_Click checks the typed or
 * built-in name and may resolve a built-in Lohnart, while Anzeigen_Click lists standard and
 * self-defined gross entries in two message boxes. Results go back through the public fields name
 * and la, which callers read after the dialog closes.
 */
namespace Renverio
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using BC;
	using SyroZa;
	public class LohnartNeu:System.Windows.Forms.Form
	{   private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Abbrechen;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Gruppe;
		private System.Windows.Forms.ComboBox NameCombo;
		/// <summary>
		/// Set only by Ok_Click or Anzeigen_Click; the constructor's name parameter shadows it and
		/// fills only the combo text.
		/// </summary>
		public string name;
		/// <summary>
		/// Reset to null by the constructor and assigned only in Ok_Click through programmLA.
		/// </summary>
		public Lohnart la;
		private System.Windows.Forms.Button Anzeigen;
        private LinkLabel linkLabel1;
        private ComboBox PrgLaCombo;
        /// <summary>
        /// Shared source of lohnarten for all three methods; the constructor enumerates it at once,
        /// so it must not be null.
        /// </summary>
        private Renverio renverio;

		/// <summary>
		/// typ filters the suggestions, titel becomes the window caption and gruppe is shown in a
		/// disabled box. Ok_Click later reads that group text to decide whether the duplicate check
		/// applies.
		/// </summary>
		public LohnartNeu(Renverio renverio, Lohnart.Typ typ, string name, string titel, string gruppe)
		{ this.renverio =  renverio; 
			// Must run before the lines below, which use NameCombo and Gruppe, fields that this
			// call creates.
			InitializeComponent();
            la  = null;
            Text = titel;
            // The passed name is only the initial editable text; the items added below are Lohnart
            // objects shown through ToString, the same text Ok_Click compares against.
            NameCombo.Text = name;
            Gruppe.Text = gruppe;
            // Only entries of the requested type with art Bezug are offered as suggestions.
            foreach (int key in renverio.lohnarten.Keys)
			{ Lohnart fa = renverio.lohnarten[key];
				if (fa.typ == typ && fa.art==Lohnart.Art.Bezug)
					NameCombo.Items.Add(renverio.lohnarten[key]);
			}

		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(LohnartNeu));
            this.label1 = new System.Windows.Forms.Label();
            this.Ok = new System.Windows.Forms.Button();
            this.Abbrechen = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.Gruppe = new System.Windows.Forms.TextBox();
            this.NameCombo = new System.Windows.Forms.ComboBox();
            this.Anzeigen = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.PrgLaCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "&Bezeichnung (eigene):";
            // 
            // Ok
            // 
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(168, 108);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 4;
            this.Ok.Text = "&OK";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // Abbrechen
            // 
            this.Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Abbrechen.Location = new System.Drawing.Point(249, 108);
            this.Abbrechen.Name = "Abbrechen";
            this.Abbrechen.Size = new System.Drawing.Size(75, 23);
            this.Abbrechen.TabIndex = 5;
            this.Abbrechen.Text = "&Abbrechen";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(26, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Neue Lohnart der &Gruppe: ";
            // 
            // Gruppe
            // 
            this.Gruppe.Enabled = false;
            this.Gruppe.Location = new System.Drawing.Point(168, 16);
            this.Gruppe.Name = "Gruppe";
            this.Gruppe.Size = new System.Drawing.Size(88, 20);
            this.Gruppe.TabIndex = 1;
            // 
            // NameCombo
            // 
            this.NameCombo.FormattingEnabled = true;
            this.NameCombo.Location = new System.Drawing.Point(168, 45);
            this.NameCombo.Name = "NameCombo";
            this.NameCombo.Size = new System.Drawing.Size(156, 21);
            this.NameCombo.TabIndex = 3;
            // 
            // Anzeigen
            // 
            this.Anzeigen.Location = new System.Drawing.Point(29, 108);
            this.Anzeigen.Name = "Anzeigen";
            this.Anzeigen.Size = new System.Drawing.Size(75, 23);
            this.Anzeigen.TabIndex = 7;
            this.Anzeigen.Text = "&Anzeigen";
            this.Anzeigen.UseVisualStyleBackColor = true;
            this.Anzeigen.Click += new System.EventHandler(this.Anzeigen_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(29, 76);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(86, 13);
            this.linkLabel1.TabIndex = 8;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Programmlohnart";
            // 
            // PrgLaCombo
            // 
            this.PrgLaCombo.FormattingEnabled = true;
            this.PrgLaCombo.Items.AddRange(new object[] {
            "",
            "Direktversicherung"});
            this.PrgLaCombo.Location = new System.Drawing.Point(169, 72);
            this.PrgLaCombo.Name = "PrgLaCombo";
            this.PrgLaCombo.Size = new System.Drawing.Size(156, 21);
            this.PrgLaCombo.TabIndex = 9;
            // 
            // LohnartNeu
            // 
            this.AcceptButton = this.Ok;
            this.CancelButton = this.Abbrechen;
            this.ClientSize = new System.Drawing.Size(366, 160);
            this.Controls.Add(this.PrgLaCombo);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.Anzeigen);
            this.Controls.Add(this.NameCombo);
            this.Controls.Add(this.Gruppe);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Abbrechen);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LohnartNeu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Neue Lohnart";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion

        private void Ok_Click(object sender, System.EventArgs e)
        {   Lohnart fa = null;
            // A built-in type is only taken when an item is selected and its text is longer than
            // two characters, so the empty first entry never overrides the typed name.
            if (PrgLaCombo.SelectedIndex >= 0 && PrgLaCombo.Text.Trim().Length >2)
                NameCombo.Text = PrgLaCombo.SelectedItem.ToString();
            // The text is captured before a rejection can clear the field, so the message shows
            // the rejected text and the duplicate loop still compares this value; for example,
            // "<Neuer Bezug>" is cleared but still looked up below.
            string name = NameCombo.Text;
            // An empty or placeholder name only clears the field; the handler keeps going, and the
            // dialog still closes with OK because the button's DialogResult is fixed.
            if (NameCombo.Text == "<Neuer Bezug>" || NameCombo.Text == "<Neuer Abzug>" || NameCombo.Text.Trim() == "")
            {   MessageBox.Show("Die Lohnart " + name + " kann nicht:\nangelegt werden.", "Bezeichnung nicht zulässig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                NameCombo.Text = "";
            }
            // fa keeps the last entry visited and is not read after the loop.
            foreach (int key in renverio.lohnarten.Keys)
            {   fa = renverio.lohnarten[key];
                // Duplicates are checked only against gross types and only when the group is
                // "Bezüge"; the loop stops at the first match.
                if (fa.ToString() == name && Gruppe.Text == "Bezüge" && fa.typ == Lohnart.Typ.Bezug)
                {   MessageBox.Show("Die Lohnart mit der Bezeichnung " + name + " existiert bereits.\n" +
                        "Bezeichnung nicht zulässig.", "Bezeichnung nicht zulässig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    NameCombo.Text = "";
                    break;
                }
            }
            // The field is empty here after any rejection above, so a rejected name never gets a
            // built-in type attached.
            if (NameCombo.Text != "" && PrgLaCombo.SelectedIndex >= 0 && PrgLaCombo.Text.Trim().Length >2)
                la = renverio.lohnarten.programmLA(PrgLaCombo.SelectedItem.ToString());
            // Callers read the result from name (empty means rejected) and la (null unless a
            // built-in type was chosen).
            this.name = NameCombo.Text;
        }

        /// <summary>
        /// Builds two key/name lists from the gross entries, one with art Std and one with art
        /// Eigen, in the order the keys enumerate.
        /// </summary>
        private void Anzeigen_Click(object sender, System.EventArgs e)
        {   string text = "Standardbezüge\n";
            foreach (int key in  renverio.lohnarten.Keys)
            {   Lohnart la = renverio.lohnarten[key] ;
                if (la.typ == Lohnart.Typ.Bezug && la.art == Lohnart.Art.Std)
                {   string s = "  ";
                    s = s + la.key;
                    // The key is prefixed with two spaces before right alignment to width 4,
                    // giving a fixed-width key column.
                    s = StrFn.RightAligned(s, 4);
                    text = text + s + " " + la.name + "\n";
                }
            }
            // The box is modal, so the second list appears only after this one is closed.
            MessageBox.Show(text);
            // Resetting text keeps the first list out of the second message.
            text = "Selbstdefinierte Lohnarten\n";
            foreach (int key in renverio.lohnarten.Keys)
            {   Lohnart la = renverio.lohnarten[key];
                if (la.typ == Lohnart.Typ.Bezug && la.art == Lohnart.Art.Eigen)
                {   string s = "  ";
                    s = s + la.key;
                    s = StrFn.RightAligned(s, 4);
                    text = text + s + " " + la.name + "\n";
                }
            }
            MessageBox.Show(text);
            // This overwrites the public result field, so after using this button name no longer
            // holds the initial value.
            name = "Fehllohnart";
        }
	}
}
