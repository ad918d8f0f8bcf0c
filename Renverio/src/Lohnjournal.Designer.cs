namespace Renverio
{
	partial class Lohnjournal
	{
		private System.Windows.Forms.Label lblMonat;
		private System.Windows.Forms.Label lblPersonen;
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
			this.lblMonat = new System.Windows.Forms.Label();
			this.lblPersonen = new System.Windows.Forms.Label();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMonat
			// 
			this.lblMonat.Location = new System.Drawing.Point(12, 12);
			this.lblMonat.Name = "lblMonat";
			this.lblMonat.Size = new System.Drawing.Size(336, 16);
			this.lblMonat.TabIndex = 0;
			this.lblMonat.Text = "";
			// 
			// lblPersonen
			// 
			this.lblPersonen.Location = new System.Drawing.Point(12, 36);
			this.lblPersonen.Name = "lblPersonen";
			this.lblPersonen.Size = new System.Drawing.Size(336, 16);
			this.lblPersonen.TabIndex = 1;
			this.lblPersonen.Text = "";
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(162, 72);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 2;
			this.Ok.Text = "&Erstellen";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(258, 72);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 3;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Lohnjournal
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(360, 110);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.lblPersonen);
			this.Controls.Add(this.lblMonat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Lohnjournal";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lohnjournal";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
