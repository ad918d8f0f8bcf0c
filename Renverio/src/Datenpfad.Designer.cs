namespace Renverio
{
	partial class Datenpfad
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPfad;
		private System.Windows.Forms.Button btnDurchsuchen;
		private System.Windows.Forms.Label lblHinweis;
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtPfad = new System.Windows.Forms.TextBox();
			this.btnDurchsuchen = new System.Windows.Forms.Button();
			this.lblHinweis = new System.Windows.Forms.Label();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(300, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Mandantenverzeichnis:";
			// 
			// txtPfad
			// 
			this.txtPfad.Location = new System.Drawing.Point(12, 32);
			this.txtPfad.Name = "txtPfad";
			this.txtPfad.Size = new System.Drawing.Size(360, 20);
			this.txtPfad.TabIndex = 1;
			this.txtPfad.Text = "";
			// 
			// btnDurchsuchen
			// 
			this.btnDurchsuchen.Location = new System.Drawing.Point(378, 30);
			this.btnDurchsuchen.Name = "btnDurchsuchen";
			this.btnDurchsuchen.Size = new System.Drawing.Size(90, 23);
			this.btnDurchsuchen.TabIndex = 2;
			this.btnDurchsuchen.Text = "&Durchsuchen...";
			this.btnDurchsuchen.Click += new System.EventHandler(this.btnDurchsuchen_Click);
			// 
			// lblHinweis
			// 
			this.lblHinweis.Location = new System.Drawing.Point(12, 60);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(456, 16);
			this.lblHinweis.TabIndex = 3;
			this.lblHinweis.Text = "Die Änderung wird beim nächsten Programmstart wirksam.";
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(282, 88);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 4;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(378, 88);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 5;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Datenpfad
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(480, 124);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.lblHinweis);
			this.Controls.Add(this.btnDurchsuchen);
			this.Controls.Add(this.txtPfad);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Datenpfad";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Datenpfad";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
