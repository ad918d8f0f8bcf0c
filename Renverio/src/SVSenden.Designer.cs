namespace Renverio
{
	partial class SVSenden
	{
		private System.Windows.Forms.Label lblHinweis;
		private System.Windows.Forms.ListBox listDaten;
		private System.Windows.Forms.Button btnAnmelden;
		private System.Windows.Forms.Button btnAusfuellen;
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
			this.lblHinweis = new System.Windows.Forms.Label();
			this.listDaten = new System.Windows.Forms.ListBox();
			this.btnAnmelden = new System.Windows.Forms.Button();
			this.btnAusfuellen = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHinweis
			// 
			this.lblHinweis.Location = new System.Drawing.Point(12, 12);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(536, 44);
			this.lblHinweis.TabIndex = 0;
			this.lblHinweis.Text = "";
			// 
			// listDaten
			// 
			this.listDaten.Location = new System.Drawing.Point(12, 60);
			this.listDaten.Name = "listDaten";
			this.listDaten.Size = new System.Drawing.Size(536, 212);
			this.listDaten.TabIndex = 1;
			// 
			// btnAnmelden
			// 
			this.btnAnmelden.Location = new System.Drawing.Point(264, 286);
			this.btnAnmelden.Name = "btnAnmelden";
			this.btnAnmelden.Size = new System.Drawing.Size(90, 23);
			this.btnAnmelden.TabIndex = 2;
			this.btnAnmelden.Text = "&Anmelden";
			this.btnAnmelden.Click += new System.EventHandler(this.btnAnmelden_Click);
			// 
			// btnAusfuellen
			// 
			this.btnAusfuellen.Location = new System.Drawing.Point(360, 286);
			this.btnAusfuellen.Name = "btnAusfuellen";
			this.btnAusfuellen.Size = new System.Drawing.Size(90, 23);
			this.btnAusfuellen.TabIndex = 3;
			this.btnAusfuellen.Text = "&Ausfüllen";
			this.btnAusfuellen.Click += new System.EventHandler(this.btnAusfuellen_Click);
			// 
			// Cancel
			// 
			this.Cancel.Location = new System.Drawing.Point(456, 286);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 4;
			this.Cancel.Text = "&Schließen";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// SVSenden
			// 
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(560, 320);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.btnAusfuellen);
			this.Controls.Add(this.btnAnmelden);
			this.Controls.Add(this.listDaten);
			this.Controls.Add(this.lblHinweis);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SVSenden_FormClosing);
			this.Name = "SVSenden";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SV-Meldeportal";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
