namespace Renverio
{
	partial class Mehrfach
	{
		private System.Windows.Forms.Label lblSv;
		private System.Windows.Forms.TextBox txtSv;
		private System.Windows.Forms.Label lblEga;
		private System.Windows.Forms.TextBox txtEga;
		private System.Windows.Forms.Label lblPgs;
		private System.Windows.Forms.TextBox txtPgs;
		private System.Windows.Forms.Label lblBgs;
		private System.Windows.Forms.TextBox txtBgs;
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
			this.lblSv = new System.Windows.Forms.Label();
			this.txtSv = new System.Windows.Forms.TextBox();
			this.lblEga = new System.Windows.Forms.Label();
			this.txtEga = new System.Windows.Forms.TextBox();
			this.lblPgs = new System.Windows.Forms.Label();
			this.txtPgs = new System.Windows.Forms.TextBox();
			this.lblBgs = new System.Windows.Forms.Label();
			this.txtBgs = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSv
			// 
			this.lblSv.Location = new System.Drawing.Point(12, 17);
			this.lblSv.Name = "lblSv";
			this.lblSv.Size = new System.Drawing.Size(170, 16);
			this.lblSv.TabIndex = 0;
			this.lblSv.Text = "&SV-Entgelt weitere Besch.:";
			// 
			// txtSv
			// 
			this.txtSv.Location = new System.Drawing.Point(182, 14);
			this.txtSv.Name = "txtSv";
			this.txtSv.Size = new System.Drawing.Size(110, 20);
			this.txtSv.TabIndex = 1;
			// 
			// lblEga
			// 
			this.lblEga.Location = new System.Drawing.Point(12, 43);
			this.lblEga.Name = "lblEga";
			this.lblEga.Size = new System.Drawing.Size(170, 16);
			this.lblEga.TabIndex = 2;
			this.lblEga.Text = "&Gesamtentgelt (EGA):";
			// 
			// txtEga
			// 
			this.txtEga.Location = new System.Drawing.Point(182, 40);
			this.txtEga.Name = "txtEga";
			this.txtEga.Size = new System.Drawing.Size(110, 20);
			this.txtEga.TabIndex = 3;
			// 
			// lblPgs
			// 
			this.lblPgs.Location = new System.Drawing.Point(12, 69);
			this.lblPgs.Name = "lblPgs";
			this.lblPgs.Size = new System.Drawing.Size(170, 16);
			this.lblPgs.TabIndex = 4;
			this.lblPgs.Text = "&Personengruppe:";
			// 
			// txtPgs
			// 
			this.txtPgs.Location = new System.Drawing.Point(182, 66);
			this.txtPgs.Name = "txtPgs";
			this.txtPgs.Size = new System.Drawing.Size(50, 20);
			this.txtPgs.TabIndex = 5;
			// 
			// lblBgs
			// 
			this.lblBgs.Location = new System.Drawing.Point(12, 95);
			this.lblBgs.Name = "lblBgs";
			this.lblBgs.Size = new System.Drawing.Size(170, 16);
			this.lblBgs.TabIndex = 6;
			this.lblBgs.Text = "&Beitragsgruppe:";
			// 
			// txtBgs
			// 
			this.txtBgs.Location = new System.Drawing.Point(182, 92);
			this.txtBgs.Name = "txtBgs";
			this.txtBgs.Size = new System.Drawing.Size(50, 20);
			this.txtBgs.TabIndex = 7;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(102, 126);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 8;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(198, 126);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 9;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Mehrfach
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(300, 158);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.txtBgs);
			this.Controls.Add(this.lblBgs);
			this.Controls.Add(this.txtPgs);
			this.Controls.Add(this.lblPgs);
			this.Controls.Add(this.txtEga);
			this.Controls.Add(this.lblEga);
			this.Controls.Add(this.txtSv);
			this.Controls.Add(this.lblSv);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Mehrfach";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mehrfachbeschäftigung";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
