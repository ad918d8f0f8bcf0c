namespace Renverio
{
	partial class Vsw
	{
		private System.Windows.Forms.Label lblBn;
		private System.Windows.Forms.TextBox txtBn;
		private System.Windows.Forms.Label lblMitgliedsnr;
		private System.Windows.Forms.TextBox txtMitgliedsnr;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblStrasse;
		private System.Windows.Forms.TextBox txtStrasse;
		private System.Windows.Forms.Label lblPlz;
		private System.Windows.Forms.TextBox txtPlz;
		private System.Windows.Forms.Label lblOrt;
		private System.Windows.Forms.TextBox txtOrt;
		private System.Windows.Forms.CheckBox chkSelbstzahler;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Entfernen;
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
			this.lblBn = new System.Windows.Forms.Label();
			this.txtBn = new System.Windows.Forms.TextBox();
			this.lblMitgliedsnr = new System.Windows.Forms.Label();
			this.txtMitgliedsnr = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblStrasse = new System.Windows.Forms.Label();
			this.txtStrasse = new System.Windows.Forms.TextBox();
			this.lblPlz = new System.Windows.Forms.Label();
			this.txtPlz = new System.Windows.Forms.TextBox();
			this.lblOrt = new System.Windows.Forms.Label();
			this.txtOrt = new System.Windows.Forms.TextBox();
			this.chkSelbstzahler = new System.Windows.Forms.CheckBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Entfernen = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblBn
			// 
			this.lblBn.Location = new System.Drawing.Point(12, 17);
			this.lblBn.Name = "lblBn";
			this.lblBn.Size = new System.Drawing.Size(120, 16);
			this.lblBn.TabIndex = 0;
			this.lblBn.Text = "&Betriebsnummer:";
			// 
			// txtBn
			// 
			this.txtBn.Location = new System.Drawing.Point(132, 14);
			this.txtBn.Name = "txtBn";
			this.txtBn.Size = new System.Drawing.Size(100, 20);
			this.txtBn.TabIndex = 1;
			// 
			// lblMitgliedsnr
			// 
			this.lblMitgliedsnr.Location = new System.Drawing.Point(12, 43);
			this.lblMitgliedsnr.Name = "lblMitgliedsnr";
			this.lblMitgliedsnr.Size = new System.Drawing.Size(120, 16);
			this.lblMitgliedsnr.TabIndex = 2;
			this.lblMitgliedsnr.Text = "&Mitgliedsnummer:";
			// 
			// txtMitgliedsnr
			// 
			this.txtMitgliedsnr.Location = new System.Drawing.Point(132, 40);
			this.txtMitgliedsnr.Name = "txtMitgliedsnr";
			this.txtMitgliedsnr.Size = new System.Drawing.Size(150, 20);
			this.txtMitgliedsnr.TabIndex = 3;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 69);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(120, 16);
			this.lblName.TabIndex = 4;
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(132, 66);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 20);
			this.txtName.TabIndex = 5;
			// 
			// lblStrasse
			// 
			this.lblStrasse.Location = new System.Drawing.Point(12, 95);
			this.lblStrasse.Name = "lblStrasse";
			this.lblStrasse.Size = new System.Drawing.Size(120, 16);
			this.lblStrasse.TabIndex = 6;
			this.lblStrasse.Text = "&Straße:";
			// 
			// txtStrasse
			// 
			this.txtStrasse.Location = new System.Drawing.Point(132, 92);
			this.txtStrasse.Name = "txtStrasse";
			this.txtStrasse.Size = new System.Drawing.Size(220, 20);
			this.txtStrasse.TabIndex = 7;
			// 
			// lblPlz
			// 
			this.lblPlz.Location = new System.Drawing.Point(12, 121);
			this.lblPlz.Name = "lblPlz";
			this.lblPlz.Size = new System.Drawing.Size(120, 16);
			this.lblPlz.TabIndex = 8;
			this.lblPlz.Text = "&PLZ:";
			// 
			// txtPlz
			// 
			this.txtPlz.Location = new System.Drawing.Point(132, 118);
			this.txtPlz.Name = "txtPlz";
			this.txtPlz.Size = new System.Drawing.Size(60, 20);
			this.txtPlz.TabIndex = 9;
			// 
			// lblOrt
			// 
			this.lblOrt.Location = new System.Drawing.Point(12, 147);
			this.lblOrt.Name = "lblOrt";
			this.lblOrt.Size = new System.Drawing.Size(120, 16);
			this.lblOrt.TabIndex = 10;
			this.lblOrt.Text = "&Ort:";
			// 
			// txtOrt
			// 
			this.txtOrt.Location = new System.Drawing.Point(132, 144);
			this.txtOrt.Name = "txtOrt";
			this.txtOrt.Size = new System.Drawing.Size(220, 20);
			this.txtOrt.TabIndex = 11;
			// 
			// chkSelbstzahler
			// 
			this.chkSelbstzahler.Location = new System.Drawing.Point(12, 170);
			this.chkSelbstzahler.Name = "chkSelbstzahler";
			this.chkSelbstzahler.Size = new System.Drawing.Size(340, 20);
			this.chkSelbstzahler.TabIndex = 12;
			this.chkSelbstzahler.Text = "Selbst&zahler (Beiträge zahlt der AN)";
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(66, 204);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 13;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Entfernen
			// 
			this.Entfernen.Location = new System.Drawing.Point(162, 204);
			this.Entfernen.Name = "Entfernen";
			this.Entfernen.Size = new System.Drawing.Size(90, 23);
			this.Entfernen.TabIndex = 14;
			this.Entfernen.Text = "&Entfernen";
			this.Entfernen.Click += new System.EventHandler(this.Entfernen_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(258, 204);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 15;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Vsw
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(360, 236);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Entfernen);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.chkSelbstzahler);
			this.Controls.Add(this.txtOrt);
			this.Controls.Add(this.lblOrt);
			this.Controls.Add(this.txtPlz);
			this.Controls.Add(this.lblPlz);
			this.Controls.Add(this.txtStrasse);
			this.Controls.Add(this.lblStrasse);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtMitgliedsnr);
			this.Controls.Add(this.lblMitgliedsnr);
			this.Controls.Add(this.txtBn);
			this.Controls.Add(this.lblBn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Vsw";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Versorgungswerk";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
