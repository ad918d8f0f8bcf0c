namespace Renverio
{
	partial class Lstb
	{
		private System.Windows.Forms.Label lblFinanzamt;
		private System.Windows.Forms.ComboBox cmbFinanzamt;
		private System.Windows.Forms.Label lblStnr;
		private System.Windows.Forms.TextBox txtStnr;
		private System.Windows.Forms.Label lblArbeitnehmer;
		private System.Windows.Forms.ComboBox cmbArbeitnehmer;
		private System.Windows.Forms.CheckBox chkTest;
		private System.Windows.Forms.Label lblHinweis;
		private System.Windows.Forms.Button btnSenden;
		private System.Windows.Forms.Button btnAnzeigen;
		private System.Windows.Forms.Button btnHilfe;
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
			this.lblFinanzamt = new System.Windows.Forms.Label();
			this.cmbFinanzamt = new System.Windows.Forms.ComboBox();
			this.lblStnr = new System.Windows.Forms.Label();
			this.txtStnr = new System.Windows.Forms.TextBox();
			this.lblArbeitnehmer = new System.Windows.Forms.Label();
			this.cmbArbeitnehmer = new System.Windows.Forms.ComboBox();
			this.chkTest = new System.Windows.Forms.CheckBox();
			this.lblHinweis = new System.Windows.Forms.Label();
			this.btnSenden = new System.Windows.Forms.Button();
			this.btnAnzeigen = new System.Windows.Forms.Button();
			this.btnHilfe = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblFinanzamt
			// 
			this.lblFinanzamt.Location = new System.Drawing.Point(12, 17);
			this.lblFinanzamt.Name = "lblFinanzamt";
			this.lblFinanzamt.Size = new System.Drawing.Size(100, 16);
			this.lblFinanzamt.TabIndex = 0;
			this.lblFinanzamt.Text = "&Finanzamt:";
			// 
			// cmbFinanzamt
			// 
			this.cmbFinanzamt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFinanzamt.Location = new System.Drawing.Point(112, 14);
			this.cmbFinanzamt.Name = "cmbFinanzamt";
			this.cmbFinanzamt.Size = new System.Drawing.Size(320, 20);
			this.cmbFinanzamt.TabIndex = 1;
			// 
			// lblStnr
			// 
			this.lblStnr.Location = new System.Drawing.Point(12, 43);
			this.lblStnr.Name = "lblStnr";
			this.lblStnr.Size = new System.Drawing.Size(100, 16);
			this.lblStnr.TabIndex = 2;
			this.lblStnr.Text = "St&nr.:";
			// 
			// txtStnr
			// 
			this.txtStnr.Location = new System.Drawing.Point(112, 40);
			this.txtStnr.Name = "txtStnr";
			this.txtStnr.Size = new System.Drawing.Size(160, 20);
			this.txtStnr.TabIndex = 3;
			// 
			// lblArbeitnehmer
			// 
			this.lblArbeitnehmer.Location = new System.Drawing.Point(12, 69);
			this.lblArbeitnehmer.Name = "lblArbeitnehmer";
			this.lblArbeitnehmer.Size = new System.Drawing.Size(100, 16);
			this.lblArbeitnehmer.TabIndex = 4;
			this.lblArbeitnehmer.Text = "Arbeit&nehmer:";
			// 
			// cmbArbeitnehmer
			// 
			this.cmbArbeitnehmer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbArbeitnehmer.Location = new System.Drawing.Point(112, 66);
			this.cmbArbeitnehmer.Name = "cmbArbeitnehmer";
			this.cmbArbeitnehmer.Size = new System.Drawing.Size(320, 20);
			this.cmbArbeitnehmer.TabIndex = 5;
			this.cmbArbeitnehmer.SelectedIndexChanged += new System.EventHandler(this.cmbArbeitnehmer_SelectedIndexChanged);
			// 
			// chkTest
			// 
			this.chkTest.Location = new System.Drawing.Point(12, 92);
			this.chkTest.Name = "chkTest";
			this.chkTest.Size = new System.Drawing.Size(300, 20);
			this.chkTest.TabIndex = 6;
			this.chkTest.Text = "&Testversand (Testmerker, keine Bescheinigung)";
			// 
			// lblHinweis
			// 
			this.lblHinweis.Location = new System.Drawing.Point(12, 122);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(416, 32);
			this.lblHinweis.TabIndex = 7;
			this.lblHinweis.Text = "";
			// 
			// btnSenden
			// 
			this.btnSenden.Location = new System.Drawing.Point(50, 162);
			this.btnSenden.Name = "btnSenden";
			this.btnSenden.Size = new System.Drawing.Size(90, 23);
			this.btnSenden.TabIndex = 8;
			this.btnSenden.Text = "&Senden";
			this.btnSenden.Click += new System.EventHandler(this.btnSenden_Click);
			// 
			// btnAnzeigen
			// 
			this.btnAnzeigen.Location = new System.Drawing.Point(146, 162);
			this.btnAnzeigen.Name = "btnAnzeigen";
			this.btnAnzeigen.Size = new System.Drawing.Size(90, 23);
			this.btnAnzeigen.TabIndex = 9;
			this.btnAnzeigen.Text = "&Anzeigen";
			this.btnAnzeigen.Click += new System.EventHandler(this.btnAnzeigen_Click);
			// 
			// btnHilfe
			// 
			this.btnHilfe.Location = new System.Drawing.Point(242, 162);
			this.btnHilfe.Name = "btnHilfe";
			this.btnHilfe.Size = new System.Drawing.Size(90, 23);
			this.btnHilfe.TabIndex = 10;
			this.btnHilfe.Text = "Hilfe";
			this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(338, 162);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 11;
			this.Cancel.Text = "&Zurück";
			// 
			// Lstb
			// 
			this.AcceptButton = this.btnSenden;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(440, 194);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.btnHilfe);
			this.Controls.Add(this.btnAnzeigen);
			this.Controls.Add(this.btnSenden);
			this.Controls.Add(this.lblHinweis);
			this.Controls.Add(this.chkTest);
			this.Controls.Add(this.cmbArbeitnehmer);
			this.Controls.Add(this.lblArbeitnehmer);
			this.Controls.Add(this.txtStnr);
			this.Controls.Add(this.lblStnr);
			this.Controls.Add(this.cmbFinanzamt);
			this.Controls.Add(this.lblFinanzamt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Lstb";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lohnsteuerbescheinigung senden";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
