namespace Renverio
{
	partial class PasswordAendern
	{
		private System.Windows.Forms.Label lblAlt;
		private System.Windows.Forms.TextBox txtAlt;
		private System.Windows.Forms.Label lblNeu;
		private System.Windows.Forms.TextBox txtNeu;
		private System.Windows.Forms.Label lblWdh;
		private System.Windows.Forms.TextBox txtWdh;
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
			this.lblAlt = new System.Windows.Forms.Label();
			this.txtAlt = new System.Windows.Forms.TextBox();
			this.lblNeu = new System.Windows.Forms.Label();
			this.txtNeu = new System.Windows.Forms.TextBox();
			this.lblWdh = new System.Windows.Forms.Label();
			this.txtWdh = new System.Windows.Forms.TextBox();
			this.lblHinweis = new System.Windows.Forms.Label();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAlt
			// 
			this.lblAlt.Location = new System.Drawing.Point(12, 17);
			this.lblAlt.Name = "lblAlt";
			this.lblAlt.Size = new System.Drawing.Size(140, 16);
			this.lblAlt.TabIndex = 0;
			this.lblAlt.Text = "&Bisheriges Kennwort:";
			// 
			// txtAlt
			// 
			this.txtAlt.PasswordChar = '*';
			this.txtAlt.Location = new System.Drawing.Point(152, 14);
			this.txtAlt.Name = "txtAlt";
			this.txtAlt.Size = new System.Drawing.Size(180, 20);
			this.txtAlt.TabIndex = 1;
			// 
			// lblNeu
			// 
			this.lblNeu.Location = new System.Drawing.Point(12, 43);
			this.lblNeu.Name = "lblNeu";
			this.lblNeu.Size = new System.Drawing.Size(140, 16);
			this.lblNeu.TabIndex = 2;
			this.lblNeu.Text = "&Neues Kennwort:";
			// 
			// txtNeu
			// 
			this.txtNeu.PasswordChar = '*';
			this.txtNeu.Location = new System.Drawing.Point(152, 40);
			this.txtNeu.Name = "txtNeu";
			this.txtNeu.Size = new System.Drawing.Size(180, 20);
			this.txtNeu.TabIndex = 3;
			// 
			// lblWdh
			// 
			this.lblWdh.Location = new System.Drawing.Point(12, 69);
			this.lblWdh.Name = "lblWdh";
			this.lblWdh.Size = new System.Drawing.Size(140, 16);
			this.lblWdh.TabIndex = 4;
			this.lblWdh.Text = "Kennwort &wiederholen:";
			// 
			// txtWdh
			// 
			this.txtWdh.PasswordChar = '*';
			this.txtWdh.Location = new System.Drawing.Point(152, 66);
			this.txtWdh.Name = "txtWdh";
			this.txtWdh.Size = new System.Drawing.Size(180, 20);
			this.txtWdh.TabIndex = 5;
			// 
			// lblHinweis
			// 
			this.lblHinweis.Location = new System.Drawing.Point(12, 96);
			this.lblHinweis.Name = "lblHinweis";
			this.lblHinweis.Size = new System.Drawing.Size(320, 16);
			this.lblHinweis.TabIndex = 6;
			this.lblHinweis.Text = "Ein leeres neues Kennwort hebt den Kennwortschutz auf.";
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(146, 120);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 7;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(242, 120);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 8;
			this.Cancel.Text = "&Abbrechen";
			// 
			// PasswordAendern
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(344, 152);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.lblHinweis);
			this.Controls.Add(this.txtWdh);
			this.Controls.Add(this.lblWdh);
			this.Controls.Add(this.txtNeu);
			this.Controls.Add(this.lblNeu);
			this.Controls.Add(this.txtAlt);
			this.Controls.Add(this.lblAlt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordAendern";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kennwort ändern";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
