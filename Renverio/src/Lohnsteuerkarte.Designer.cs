namespace Renverio
{
	partial class Lohnsteuerkarte
	{
		private System.Windows.Forms.Label lblPerson;
		private System.Windows.Forms.Label lblIdNr;
		private System.Windows.Forms.TextBox txtIdNr;
		private System.Windows.Forms.Label lblGeburtstag;
		private System.Windows.Forms.TextBox txtGeburtstag;
		private System.Windows.Forms.Label lblRefDatum;
		private System.Windows.Forms.TextBox txtRefDatum;
		private System.Windows.Forms.Label lblArt;
		private System.Windows.Forms.ComboBox cmbArt;
		private System.Windows.Forms.CheckBox chkHauptAG;
		private System.Windows.Forms.CheckBox chkTest;
		private System.Windows.Forms.ListBox listErgebnis;
		private System.Windows.Forms.Button btnSenden;
		private System.Windows.Forms.Button btnUebernehmen;
		private System.Windows.Forms.Button Cancel;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPerson = new System.Windows.Forms.Label();
			this.lblIdNr = new System.Windows.Forms.Label();
			this.txtIdNr = new System.Windows.Forms.TextBox();
			this.lblGeburtstag = new System.Windows.Forms.Label();
			this.txtGeburtstag = new System.Windows.Forms.TextBox();
			this.lblRefDatum = new System.Windows.Forms.Label();
			this.txtRefDatum = new System.Windows.Forms.TextBox();
			this.lblArt = new System.Windows.Forms.Label();
			this.cmbArt = new System.Windows.Forms.ComboBox();
			this.chkHauptAG = new System.Windows.Forms.CheckBox();
			this.chkTest = new System.Windows.Forms.CheckBox();
			this.listErgebnis = new System.Windows.Forms.ListBox();
			this.btnSenden = new System.Windows.Forms.Button();
			this.btnUebernehmen = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPerson
			// 
			this.lblPerson.Location = new System.Drawing.Point(12, 12);
			this.lblPerson.Name = "lblPerson";
			this.lblPerson.Size = new System.Drawing.Size(596, 16);
			this.lblPerson.TabIndex = 0;
			this.lblPerson.Text = "";
			// 
			// lblIdNr
			// 
			this.lblIdNr.Location = new System.Drawing.Point(12, 39);
			this.lblIdNr.Name = "lblIdNr";
			this.lblIdNr.Size = new System.Drawing.Size(130, 16);
			this.lblIdNr.TabIndex = 1;
			this.lblIdNr.Text = "&IdNr:";
			// 
			// txtIdNr
			// 
			this.txtIdNr.Location = new System.Drawing.Point(142, 36);
			this.txtIdNr.Name = "txtIdNr";
			this.txtIdNr.Size = new System.Drawing.Size(120, 20);
			this.txtIdNr.TabIndex = 2;
			// 
			// lblGeburtstag
			// 
			this.lblGeburtstag.Location = new System.Drawing.Point(12, 65);
			this.lblGeburtstag.Name = "lblGeburtstag";
			this.lblGeburtstag.Size = new System.Drawing.Size(130, 16);
			this.lblGeburtstag.TabIndex = 3;
			this.lblGeburtstag.Text = "&Geburtsdatum:";
			// 
			// txtGeburtstag
			// 
			this.txtGeburtstag.Location = new System.Drawing.Point(142, 62);
			this.txtGeburtstag.Name = "txtGeburtstag";
			this.txtGeburtstag.Size = new System.Drawing.Size(90, 20);
			this.txtGeburtstag.TabIndex = 4;
			// 
			// lblRefDatum
			// 
			this.lblRefDatum.Location = new System.Drawing.Point(12, 91);
			this.lblRefDatum.Name = "lblRefDatum";
			this.lblRefDatum.Size = new System.Drawing.Size(130, 16);
			this.lblRefDatum.TabIndex = 5;
			this.lblRefDatum.Text = "&Referenzdatum AG:";
			// 
			// txtRefDatum
			// 
			this.txtRefDatum.Location = new System.Drawing.Point(142, 88);
			this.txtRefDatum.Name = "txtRefDatum";
			this.txtRefDatum.Size = new System.Drawing.Size(90, 20);
			this.txtRefDatum.TabIndex = 6;
			// 
			// lblArt
			// 
			this.lblArt.Location = new System.Drawing.Point(12, 117);
			this.lblArt.Name = "lblArt";
			this.lblArt.Size = new System.Drawing.Size(130, 16);
			this.lblArt.TabIndex = 7;
			this.lblArt.Text = "&Vorgang:";
			// 
			// cmbArt
			// 
			this.cmbArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbArt.Items.AddRange(new object[] {
			"Anmeldung",
			"Abmeldung",
			"Abholung",
			"Ummeldung"
			});
			this.cmbArt.Location = new System.Drawing.Point(142, 114);
			this.cmbArt.Name = "cmbArt";
			this.cmbArt.Size = new System.Drawing.Size(150, 20);
			this.cmbArt.TabIndex = 8;
			// 
			// chkHauptAG
			// 
			this.chkHauptAG.Location = new System.Drawing.Point(12, 140);
			this.chkHauptAG.Name = "chkHauptAG";
			this.chkHauptAG.Size = new System.Drawing.Size(330, 20);
			this.chkHauptAG.TabIndex = 9;
			this.chkHauptAG.Text = "&Hauptarbeitgeber (Steuerklasse I bis V)";
			// 
			// chkTest
			// 
			this.chkTest.Location = new System.Drawing.Point(12, 166);
			this.chkTest.Name = "chkTest";
			this.chkTest.Size = new System.Drawing.Size(330, 20);
			this.chkTest.TabIndex = 10;
			this.chkTest.Text = "&Testübertragung";
			// 
			// listErgebnis
			// 
			this.listErgebnis.Font = new System.Drawing.Font("Courier New", 9F);
			this.listErgebnis.Location = new System.Drawing.Point(12, 196);
			this.listErgebnis.Name = "listErgebnis";
			this.listErgebnis.Size = new System.Drawing.Size(596, 134);
			this.listErgebnis.TabIndex = 11;
			// 
			// btnSenden
			// 
			this.btnSenden.Location = new System.Drawing.Point(326, 338);
			this.btnSenden.Name = "btnSenden";
			this.btnSenden.Size = new System.Drawing.Size(90, 23);
			this.btnSenden.TabIndex = 12;
			this.btnSenden.Text = "&Senden";
			this.btnSenden.Click += new System.EventHandler(this.btnSenden_Click);
			// 
			// btnUebernehmen
			// 
			this.btnUebernehmen.Location = new System.Drawing.Point(422, 338);
			this.btnUebernehmen.Name = "btnUebernehmen";
			this.btnUebernehmen.Size = new System.Drawing.Size(90, 23);
			this.btnUebernehmen.TabIndex = 13;
			this.btnUebernehmen.Text = "&Übernehmen";
			this.btnUebernehmen.Click += new System.EventHandler(this.btnUebernehmen_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(518, 338);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 14;
			this.Cancel.Text = "&Schließen";
			// 
			// Lohnsteuerkarte
			// 
			this.AcceptButton = this.btnSenden;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(620, 372);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.btnUebernehmen);
			this.Controls.Add(this.btnSenden);
			this.Controls.Add(this.listErgebnis);
			this.Controls.Add(this.chkTest);
			this.Controls.Add(this.chkHauptAG);
			this.Controls.Add(this.cmbArt);
			this.Controls.Add(this.lblArt);
			this.Controls.Add(this.txtRefDatum);
			this.Controls.Add(this.lblRefDatum);
			this.Controls.Add(this.txtGeburtstag);
			this.Controls.Add(this.lblGeburtstag);
			this.Controls.Add(this.txtIdNr);
			this.Controls.Add(this.lblIdNr);
			this.Controls.Add(this.lblPerson);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Lohnsteuerkarte";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lohnsteuerkarte (ELStAM)";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
