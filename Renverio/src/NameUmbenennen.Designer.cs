namespace Renverio
{
	partial class NameUmbenennen
	{
		private System.Windows.Forms.Label lblAlt;
		private System.Windows.Forms.TextBox txtAlt;
		private System.Windows.Forms.Label lblNeu;
		private System.Windows.Forms.TextBox txtNeu;
		private System.Windows.Forms.Label lblNr;
		private System.Windows.Forms.TextBox txtNr;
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
			this.lblAlt = new System.Windows.Forms.Label();
			this.txtAlt = new System.Windows.Forms.TextBox();
			this.lblNeu = new System.Windows.Forms.Label();
			this.txtNeu = new System.Windows.Forms.TextBox();
			this.lblNr = new System.Windows.Forms.Label();
			this.txtNr = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAlt
			// 
			this.lblAlt.Location = new System.Drawing.Point(12, 17);
			this.lblAlt.Name = "lblAlt";
			this.lblAlt.Size = new System.Drawing.Size(110, 16);
			this.lblAlt.TabIndex = 0;
			this.lblAlt.Text = "";
			// 
			// txtAlt
			// 
			this.txtAlt.ReadOnly = true;
			this.txtAlt.Location = new System.Drawing.Point(122, 14);
			this.txtAlt.Name = "txtAlt";
			this.txtAlt.Size = new System.Drawing.Size(230, 20);
			this.txtAlt.TabIndex = 1;
			// 
			// lblNeu
			// 
			this.lblNeu.Location = new System.Drawing.Point(12, 43);
			this.lblNeu.Name = "lblNeu";
			this.lblNeu.Size = new System.Drawing.Size(110, 16);
			this.lblNeu.TabIndex = 2;
			this.lblNeu.Text = "";
			// 
			// txtNeu
			// 
			this.txtNeu.Location = new System.Drawing.Point(122, 40);
			this.txtNeu.Name = "txtNeu";
			this.txtNeu.Size = new System.Drawing.Size(230, 20);
			this.txtNeu.TabIndex = 3;
			// 
			// lblNr
			// 
			this.lblNr.Location = new System.Drawing.Point(12, 69);
			this.lblNr.Name = "lblNr";
			this.lblNr.Size = new System.Drawing.Size(110, 16);
			this.lblNr.TabIndex = 4;
			this.lblNr.Text = "&Nr.:";
			// 
			// txtNr
			// 
			this.txtNr.Location = new System.Drawing.Point(122, 66);
			this.txtNr.Name = "txtNr";
			this.txtNr.Size = new System.Drawing.Size(80, 20);
			this.txtNr.TabIndex = 5;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(166, 100);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 6;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(262, 100);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 7;
			this.Cancel.Text = "&Abbrechen";
			// 
			// NameUmbenennen
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(364, 132);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.txtNr);
			this.Controls.Add(this.lblNr);
			this.Controls.Add(this.txtNeu);
			this.Controls.Add(this.lblNeu);
			this.Controls.Add(this.txtAlt);
			this.Controls.Add(this.lblAlt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NameUmbenennen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Umbenennen";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
