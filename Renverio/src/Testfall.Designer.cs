namespace Renverio
{
	partial class Testfall
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listFaelle;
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
			this.listFaelle = new System.Windows.Forms.ListBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Pflicht-Testfälle für den aktuellen Monat:";
			// 
			// listFaelle
			// 
			this.listFaelle.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listFaelle.Location = new System.Drawing.Point(12, 32);
			this.listFaelle.Name = "listFaelle";
			this.listFaelle.Size = new System.Drawing.Size(296, 251);
			this.listFaelle.TabIndex = 1;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(122, 296);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 2;
			this.Ok.Text = "&Einrichten";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(218, 296);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 3;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Testfall
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(320, 330);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.listFaelle);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Testfall";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Testfall einrichten";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
