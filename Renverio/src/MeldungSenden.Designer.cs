namespace Renverio
{
	partial class MeldungSenden
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox meldungen;
		private System.Windows.Forms.Button btnRestart;
		private System.Windows.Forms.Label lblHinweis;
		private System.Windows.Forms.WebBrowser browser;
		private System.Windows.Forms.Timer timPageIdentifier;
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
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.meldungen = new System.Windows.Forms.ComboBox();
			this.btnRestart = new System.Windows.Forms.Button();
			this.lblHinweis = new System.Windows.Forms.Label();
			this.browser = new System.Windows.Forms.WebBrowser();
			this.timPageIdentifier = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Controls.Add(this.meldungen);
			this.panel1.Controls.Add(this.btnRestart);
			this.panel1.Controls.Add(this.lblHinweis);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(900, 36);
			this.panel1.TabIndex = 0;
			// 
			// meldungen
			// 
			this.meldungen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.meldungen.Location = new System.Drawing.Point(8, 7);
			this.meldungen.Name = "meldungen";
			this.meldungen.Size = new System.Drawing.Size(360, 21);
			this.meldungen.TabIndex = 0;
			this.meldungen.SelectedIndexChanged += new System.EventHandler(this.meldungen_SelectedIndexChanged);
			// 
			// btnRestart
			// 
			this.btnRestart.Location = new System.Drawing.Point(376, 6);
			this.btnRestart.Name = "btnRestart";
			this.btnRestart.Size = new System.Drawing.Size(90, 23);
			this.btnRestart.TabIndex = 1;
			this.btnRestart.Text = "&Neu starten";
			this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
			// 
			// lblHinweis
			// 
			this.lblHinweis.Location = new System.Drawing.Point(476, 10);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(416, 16);
			this.lblHinweis.TabIndex = 2;
			this.lblHinweis.Text = "";
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Name = "browser";
			this.browser.TabIndex = 1;
			// 
			// timPageIdentifier
			// 
			this.timPageIdentifier.Interval = 1000;
			this.timPageIdentifier.Tick += new System.EventHandler(this.timPageIdentifier_Tick);
			// 
			// MeldungSenden
			// 
			this.ClientSize = new System.Drawing.Size(900, 640);
			this.Controls.Add(this.browser);
			this.Controls.Add(this.panel1);
			this.Load += new System.EventHandler(this.MeldungSenden_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MeldungSenden_FormClosing);
			this.Name = "MeldungSenden";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SV-Meldung senden";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
