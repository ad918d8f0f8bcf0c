namespace Renverio
{
	partial class LstaElster
	{
		private System.Windows.Forms.Label lblZeitraum;
		private System.Windows.Forms.TextBox txtWerte;
		private System.Windows.Forms.CheckBox chkTest;
		private System.Windows.Forms.CheckBox chkEricServer;
		private System.Windows.Forms.Button btnSenden;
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
			this.lblZeitraum = new System.Windows.Forms.Label();
			this.txtWerte = new System.Windows.Forms.TextBox();
			this.chkTest = new System.Windows.Forms.CheckBox();
			this.chkEricServer = new System.Windows.Forms.CheckBox();
			this.btnSenden = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblZeitraum
			// 
			this.lblZeitraum.Location = new System.Drawing.Point(12, 12);
			this.lblZeitraum.Name = "lblZeitraum";
			this.lblZeitraum.Size = new System.Drawing.Size(416, 16);
			this.lblZeitraum.TabIndex = 0;
			this.lblZeitraum.Text = "";
			// 
			// txtWerte
			// 
			this.txtWerte.Multiline = true;
			this.txtWerte.ReadOnly = true;
			this.txtWerte.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtWerte.WordWrap = false;
			this.txtWerte.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtWerte.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtWerte.Location = new System.Drawing.Point(12, 34);
			this.txtWerte.Name = "txtWerte";
			this.txtWerte.Size = new System.Drawing.Size(416, 160);
			this.txtWerte.TabIndex = 1;
			this.txtWerte.Text = "";
			// 
			// chkTest
			// 
			this.chkTest.Location = new System.Drawing.Point(12, 202);
			this.chkTest.Name = "chkTest";
			this.chkTest.Size = new System.Drawing.Size(416, 20);
			this.chkTest.TabIndex = 2;
			this.chkTest.Text = "&Testfall (Übermittlung mit Testmerker)";
			// 
			// chkEricServer
			// 
			this.chkEricServer.Checked = true;
			this.chkEricServer.Location = new System.Drawing.Point(12, 226);
			this.chkEricServer.Name = "chkEricServer";
			this.chkEricServer.Size = new System.Drawing.Size(416, 20);
			this.chkEricServer.TabIndex = 3;
			this.chkEricServer.Text = "Versand über den &ERiC-Server";
			// 
			// btnSenden
			// 
			this.btnSenden.Location = new System.Drawing.Point(242, 264);
			this.btnSenden.Name = "btnSenden";
			this.btnSenden.Size = new System.Drawing.Size(90, 23);
			this.btnSenden.TabIndex = 4;
			this.btnSenden.Text = "&Senden";
			this.btnSenden.Click += new System.EventHandler(this.btnSenden_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(338, 264);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 5;
			this.Cancel.Text = "&Abbrechen";
			// 
			// LstaElster
			// 
			this.AcceptButton = this.btnSenden;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(440, 300);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.btnSenden);
			this.Controls.Add(this.chkEricServer);
			this.Controls.Add(this.chkTest);
			this.Controls.Add(this.txtWerte);
			this.Controls.Add(this.lblZeitraum);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LstaElster";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lohnsteueranmeldung senden";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
