namespace Renverio
{
	partial class PruefCD
	{
		private System.Windows.Forms.Label lblVon;
		private System.Windows.Forms.TextBox von;
		private System.Windows.Forms.Label lblBis;
		private System.Windows.Forms.TextBox bis;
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
			this.lblVon = new System.Windows.Forms.Label();
			this.von = new System.Windows.Forms.TextBox();
			this.lblBis = new System.Windows.Forms.Label();
			this.bis = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblVon
			// 
			this.lblVon.Location = new System.Drawing.Point(12, 17);
			this.lblVon.Name = "lblVon";
			this.lblVon.Size = new System.Drawing.Size(80, 16);
			this.lblVon.TabIndex = 0;
			this.lblVon.Text = "&Von Jahr:";
			// 
			// von
			// 
			this.von.Location = new System.Drawing.Point(92, 14);
			this.von.Name = "von";
			this.von.Size = new System.Drawing.Size(60, 20);
			this.von.TabIndex = 1;
			// 
			// lblBis
			// 
			this.lblBis.Location = new System.Drawing.Point(12, 43);
			this.lblBis.Name = "lblBis";
			this.lblBis.Size = new System.Drawing.Size(80, 16);
			this.lblBis.TabIndex = 2;
			this.lblBis.Text = "&Bis Jahr:";
			// 
			// bis
			// 
			this.bis.Location = new System.Drawing.Point(92, 40);
			this.bis.Name = "bis";
			this.bis.Size = new System.Drawing.Size(60, 20);
			this.bis.TabIndex = 3;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(12, 74);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 4;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(108, 74);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 5;
			this.Cancel.Text = "&Abbrechen";
			// 
			// PruefCD
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(210, 106);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.bis);
			this.Controls.Add(this.lblBis);
			this.Controls.Add(this.von);
			this.Controls.Add(this.lblVon);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PruefCD";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Prüfungsdaten: Zeitraum wählen";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
