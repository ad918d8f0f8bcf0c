namespace Renverio
{
	partial class Programmdatenanzeige
	{
		private System.Windows.Forms.TextBox txtDaten;
		private System.Windows.Forms.Button Ok;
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
			this.txtDaten = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtDaten
			// 
			this.txtDaten.Multiline = true;
			this.txtDaten.ReadOnly = true;
			this.txtDaten.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDaten.WordWrap = false;
			this.txtDaten.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtDaten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDaten.Location = new System.Drawing.Point(12, 12);
			this.txtDaten.Name = "txtDaten";
			this.txtDaten.Size = new System.Drawing.Size(416, 366);
			this.txtDaten.TabIndex = 0;
			this.txtDaten.Text = "";
			// 
			// Ok
			// 
			this.Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(338, 386);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "&Schließen";
			// 
			// Programmdatenanzeige
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Ok;
			this.ClientSize = new System.Drawing.Size(440, 420);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.txtDaten);
			this.Name = "Programmdatenanzeige";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Programmdaten";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
