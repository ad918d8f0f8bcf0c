namespace Renverio
{
	partial class Optionen
	{
		private System.Windows.Forms.CheckBox chkLstja;
		private System.Windows.Forms.Label lblKistrk;
		private BC.XTextBox txtKistrk;
		private System.Windows.Forms.Label lblUmlagestufe;
		private System.Windows.Forms.ComboBox cmbUmlagestufe;
		private System.Windows.Forms.Button Ok;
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
			this.chkLstja = new System.Windows.Forms.CheckBox();
			this.lblKistrk = new System.Windows.Forms.Label();
			this.txtKistrk = new BC.XTextBox();
			this.lblUmlagestufe = new System.Windows.Forms.Label();
			this.cmbUmlagestufe = new System.Windows.Forms.ComboBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkLstja
			// 
			this.chkLstja.Location = new System.Drawing.Point(12, 14);
			this.chkLstja.Name = "chkLstja";
			this.chkLstja.Size = new System.Drawing.Size(380, 20);
			this.chkLstja.TabIndex = 0;
			this.chkLstja.Text = "Lohnsteuer-&Jahresausgleich durch den Arbeitgeber (Dezember)";
			// 
			// lblKistrk
			// 
			this.lblKistrk.Location = new System.Drawing.Point(12, 43);
			this.lblKistrk.Name = "lblKistrk";
			this.lblKistrk.Size = new System.Drawing.Size(180, 16);
			this.lblKistrk.TabIndex = 1;
			this.lblKistrk.Text = "Kirchensteueranteil &rk in %:";
			// 
			// txtKistrk
			// 
			this.txtKistrk.Digits = 2;
			this.txtKistrk.Location = new System.Drawing.Point(192, 40);
			this.txtKistrk.Mode = BC.TextBoxModes.Money;
			this.txtKistrk.Name = "txtKistrk";
			this.txtKistrk.Size = new System.Drawing.Size(60, 20);
			this.txtKistrk.TabIndex = 2;
			// 
			// lblUmlagestufe
			// 
			this.lblUmlagestufe.Location = new System.Drawing.Point(12, 69);
			this.lblUmlagestufe.Name = "lblUmlagestufe";
			this.lblUmlagestufe.Size = new System.Drawing.Size(180, 16);
			this.lblUmlagestufe.TabIndex = 3;
			this.lblUmlagestufe.Text = "&Umlagestufe U1 (Vorgabe):";
			// 
			// cmbUmlagestufe
			// 
			this.cmbUmlagestufe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUmlagestufe.Items.AddRange(new object[] {
			"Stufe 1",
			"Stufe 2",
			"Stufe 3",
			"Stufe 4"
			});
			this.cmbUmlagestufe.Location = new System.Drawing.Point(192, 66);
			this.cmbUmlagestufe.Name = "cmbUmlagestufe";
			this.cmbUmlagestufe.Size = new System.Drawing.Size(100, 20);
			this.cmbUmlagestufe.TabIndex = 4;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(222, 100);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 5;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(318, 100);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 6;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Optionen
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(420, 132);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.cmbUmlagestufe);
			this.Controls.Add(this.lblUmlagestufe);
			this.Controls.Add(this.txtKistrk);
			this.Controls.Add(this.lblKistrk);
			this.Controls.Add(this.chkLstja);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Optionen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Optionen";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
