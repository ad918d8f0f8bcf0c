namespace Renverio
{
	partial class UVStamm
	{
		private System.Windows.Forms.Label lblUvBnr;
		private System.Windows.Forms.TextBox txtUvBnr;
		private System.Windows.Forms.Label lblUvMitglied;
		private System.Windows.Forms.TextBox txtUvMitglied;
		private System.Windows.Forms.Label lblUvTarif;
		private System.Windows.Forms.TextBox txtUvTarif;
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
			this.lblUvBnr = new System.Windows.Forms.Label();
			this.txtUvBnr = new System.Windows.Forms.TextBox();
			this.lblUvMitglied = new System.Windows.Forms.Label();
			this.txtUvMitglied = new System.Windows.Forms.TextBox();
			this.lblUvTarif = new System.Windows.Forms.Label();
			this.txtUvTarif = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUvBnr
			// 
			this.lblUvBnr.Location = new System.Drawing.Point(12, 17);
			this.lblUvBnr.Name = "lblUvBnr";
			this.lblUvBnr.Size = new System.Drawing.Size(130, 16);
			this.lblUvBnr.TabIndex = 0;
			this.lblUvBnr.Text = "&UV-Betriebsnummer:";
			// 
			// txtUvBnr
			// 
			this.txtUvBnr.Location = new System.Drawing.Point(142, 14);
			this.txtUvBnr.Name = "txtUvBnr";
			this.txtUvBnr.Size = new System.Drawing.Size(200, 20);
			this.txtUvBnr.TabIndex = 1;
			// 
			// lblUvMitglied
			// 
			this.lblUvMitglied.Location = new System.Drawing.Point(12, 43);
			this.lblUvMitglied.Name = "lblUvMitglied";
			this.lblUvMitglied.Size = new System.Drawing.Size(130, 16);
			this.lblUvMitglied.TabIndex = 2;
			this.lblUvMitglied.Text = "&Mitgliedsnummer:";
			// 
			// txtUvMitglied
			// 
			this.txtUvMitglied.Location = new System.Drawing.Point(142, 40);
			this.txtUvMitglied.Name = "txtUvMitglied";
			this.txtUvMitglied.Size = new System.Drawing.Size(200, 20);
			this.txtUvMitglied.TabIndex = 3;
			// 
			// lblUvTarif
			// 
			this.lblUvTarif.Location = new System.Drawing.Point(12, 69);
			this.lblUvTarif.Name = "lblUvTarif";
			this.lblUvTarif.Size = new System.Drawing.Size(130, 16);
			this.lblUvTarif.TabIndex = 4;
			this.lblUvTarif.Text = "&Gefahrtarif:";
			// 
			// txtUvTarif
			// 
			this.txtUvTarif.Location = new System.Drawing.Point(142, 66);
			this.txtUvTarif.Name = "txtUvTarif";
			this.txtUvTarif.Size = new System.Drawing.Size(60, 20);
			this.txtUvTarif.TabIndex = 5;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(146, 100);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 6;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(242, 100);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 7;
			this.Cancel.Text = "&Abbrechen";
			// 
			// UVStamm
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(344, 132);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.txtUvTarif);
			this.Controls.Add(this.lblUvTarif);
			this.Controls.Add(this.txtUvMitglied);
			this.Controls.Add(this.lblUvMitglied);
			this.Controls.Add(this.txtUvBnr);
			this.Controls.Add(this.lblUvBnr);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UVStamm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unfallversicherung: Stammdaten";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
