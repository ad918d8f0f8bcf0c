namespace Renverio
{
	partial class Details
	{
		private System.Windows.Forms.TextBox txtDetails;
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
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtDetails
			// 
			this.txtDetails.Multiline = true;
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDetails.WordWrap = false;
			this.txtDetails.Font = new System.Drawing.Font("Courier New", 9F);
			this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtDetails.Location = new System.Drawing.Point(12, 12);
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.Size = new System.Drawing.Size(496, 466);
			this.txtDetails.TabIndex = 0;
			this.txtDetails.Text = "";
			// 
			// Ok
			// 
			this.Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(418, 486);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "&Schließen";
			// 
			// Details
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Ok;
			this.ClientSize = new System.Drawing.Size(520, 520);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.txtDetails);
			this.Name = "Details";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Details der Berechnung";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
