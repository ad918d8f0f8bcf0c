namespace Renverio
{
	partial class PersonBeruf
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSuche;
		private System.Windows.Forms.ListBox listBeruf;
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
			this.txtSuche = new System.Windows.Forms.TextBox();
			this.listBeruf = new System.Windows.Forms.ListBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(60, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Suche:";
			// 
			// txtSuche
			// 
			this.txtSuche.Location = new System.Drawing.Point(72, 12);
			this.txtSuche.Name = "txtSuche";
			this.txtSuche.Size = new System.Drawing.Size(336, 20);
			this.txtSuche.TabIndex = 1;
			this.txtSuche.Text = "";
			this.txtSuche.TextChanged += new System.EventHandler(this.txtSuche_TextChanged);
			// 
			// listBeruf
			// 
			this.listBeruf.Location = new System.Drawing.Point(12, 40);
			this.listBeruf.Name = "listBeruf";
			this.listBeruf.Size = new System.Drawing.Size(396, 251);
			this.listBeruf.TabIndex = 2;
			this.listBeruf.DoubleClick += new System.EventHandler(this.Ok_Click);
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(222, 304);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 3;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(318, 304);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 4;
			this.Cancel.Text = "&Abbrechen";
			// 
			// PersonBeruf
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(420, 340);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.listBeruf);
			this.Controls.Add(this.txtSuche);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PersonBeruf";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tätigkeit auswählen";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
