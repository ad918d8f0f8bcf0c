namespace Renverio
{
	partial class Password
	{
		private System.Windows.Forms.Label lblPasswort;
		private System.Windows.Forms.TextBox txtPasswort;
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
			this.lblPasswort = new System.Windows.Forms.Label();
			this.txtPasswort = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPasswort
			// 
			this.lblPasswort.Location = new System.Drawing.Point(12, 17);
			this.lblPasswort.Name = "lblPasswort";
			this.lblPasswort.Size = new System.Drawing.Size(80, 16);
			this.lblPasswort.TabIndex = 0;
			this.lblPasswort.Text = "&Kennwort:";
			// 
			// txtPasswort
			// 
			this.txtPasswort.PasswordChar = '*';
			this.txtPasswort.Location = new System.Drawing.Point(92, 14);
			this.txtPasswort.Name = "txtPasswort";
			this.txtPasswort.Size = new System.Drawing.Size(170, 20);
			this.txtPasswort.TabIndex = 1;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(84, 52);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 2;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(180, 52);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 3;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Password
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(290, 90);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.txtPasswort);
			this.Controls.Add(this.lblPasswort);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Password";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mandantenkennwort";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
