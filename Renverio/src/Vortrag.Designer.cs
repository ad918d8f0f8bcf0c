namespace Renverio
{
	partial class Vortrag
	{
		private System.Windows.Forms.Label lblBrutto;
		private System.Windows.Forms.TextBox txtBrutto;
		private System.Windows.Forms.Label lblStpfl;
		private System.Windows.Forms.TextBox txtStpfl;
		private System.Windows.Forms.Label lblFb;
		private System.Windows.Forms.TextBox txtFb;
		private System.Windows.Forms.Label lblKvp;
		private System.Windows.Forms.TextBox txtKvp;
		private System.Windows.Forms.Label lblRvp;
		private System.Windows.Forms.TextBox txtRvp;
		private System.Windows.Forms.Label lblAvp;
		private System.Windows.Forms.TextBox txtAvp;
		private System.Windows.Forms.Label lblPvp;
		private System.Windows.Forms.TextBox txtPvp;
		private System.Windows.Forms.Label lblUvp;
		private System.Windows.Forms.TextBox txtUvp;
		private System.Windows.Forms.Label lblSvtKv;
		private System.Windows.Forms.TextBox txtSvtKv;
		private System.Windows.Forms.Label lblSvtRv;
		private System.Windows.Forms.TextBox txtSvtRv;
		private System.Windows.Forms.Label lblSvtAv;
		private System.Windows.Forms.TextBox txtSvtAv;
		private System.Windows.Forms.Label lblSvtPv;
		private System.Windows.Forms.TextBox txtSvtPv;
		private System.Windows.Forms.Label lblPgs;
		private System.Windows.Forms.TextBox txtPgs;
		private System.Windows.Forms.Label lblBgs;
		private System.Windows.Forms.TextBox txtBgs;
		private System.Windows.Forms.Label lblKkasse;
		private System.Windows.Forms.TextBox txtKkasse;
		private System.Windows.Forms.Label lblRk;
		private System.Windows.Forms.ComboBox cmbRk;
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
			this.lblBrutto = new System.Windows.Forms.Label();
			this.txtBrutto = new System.Windows.Forms.TextBox();
			this.lblStpfl = new System.Windows.Forms.Label();
			this.txtStpfl = new System.Windows.Forms.TextBox();
			this.lblFb = new System.Windows.Forms.Label();
			this.txtFb = new System.Windows.Forms.TextBox();
			this.lblKvp = new System.Windows.Forms.Label();
			this.txtKvp = new System.Windows.Forms.TextBox();
			this.lblRvp = new System.Windows.Forms.Label();
			this.txtRvp = new System.Windows.Forms.TextBox();
			this.lblAvp = new System.Windows.Forms.Label();
			this.txtAvp = new System.Windows.Forms.TextBox();
			this.lblPvp = new System.Windows.Forms.Label();
			this.txtPvp = new System.Windows.Forms.TextBox();
			this.lblUvp = new System.Windows.Forms.Label();
			this.txtUvp = new System.Windows.Forms.TextBox();
			this.lblSvtKv = new System.Windows.Forms.Label();
			this.txtSvtKv = new System.Windows.Forms.TextBox();
			this.lblSvtRv = new System.Windows.Forms.Label();
			this.txtSvtRv = new System.Windows.Forms.TextBox();
			this.lblSvtAv = new System.Windows.Forms.Label();
			this.txtSvtAv = new System.Windows.Forms.TextBox();
			this.lblSvtPv = new System.Windows.Forms.Label();
			this.txtSvtPv = new System.Windows.Forms.TextBox();
			this.lblPgs = new System.Windows.Forms.Label();
			this.txtPgs = new System.Windows.Forms.TextBox();
			this.lblBgs = new System.Windows.Forms.Label();
			this.txtBgs = new System.Windows.Forms.TextBox();
			this.lblKkasse = new System.Windows.Forms.Label();
			this.txtKkasse = new System.Windows.Forms.TextBox();
			this.lblRk = new System.Windows.Forms.Label();
			this.cmbRk = new System.Windows.Forms.ComboBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblBrutto
			// 
			this.lblBrutto.Location = new System.Drawing.Point(12, 17);
			this.lblBrutto.Name = "lblBrutto";
			this.lblBrutto.Size = new System.Drawing.Size(160, 16);
			this.lblBrutto.TabIndex = 0;
			this.lblBrutto.Text = "&Bruttoarbeitslohn:";
			// 
			// txtBrutto
			// 
			this.txtBrutto.Location = new System.Drawing.Point(172, 14);
			this.txtBrutto.Name = "txtBrutto";
			this.txtBrutto.Size = new System.Drawing.Size(100, 20);
			this.txtBrutto.TabIndex = 1;
			// 
			// lblStpfl
			// 
			this.lblStpfl.Location = new System.Drawing.Point(12, 43);
			this.lblStpfl.Name = "lblStpfl";
			this.lblStpfl.Size = new System.Drawing.Size(160, 16);
			this.lblStpfl.TabIndex = 2;
			this.lblStpfl.Text = "&Steuerpfl. Arbeitslohn:";
			// 
			// txtStpfl
			// 
			this.txtStpfl.Location = new System.Drawing.Point(172, 40);
			this.txtStpfl.Name = "txtStpfl";
			this.txtStpfl.Size = new System.Drawing.Size(100, 20);
			this.txtStpfl.TabIndex = 3;
			// 
			// lblFb
			// 
			this.lblFb.Location = new System.Drawing.Point(12, 69);
			this.lblFb.Name = "lblFb";
			this.lblFb.Size = new System.Drawing.Size(160, 16);
			this.lblFb.TabIndex = 4;
			this.lblFb.Text = "Nicht verbr. &Freibetrag:";
			// 
			// txtFb
			// 
			this.txtFb.Location = new System.Drawing.Point(172, 66);
			this.txtFb.Name = "txtFb";
			this.txtFb.Size = new System.Drawing.Size(100, 20);
			this.txtFb.TabIndex = 5;
			// 
			// lblKvp
			// 
			this.lblKvp.Location = new System.Drawing.Point(12, 95);
			this.lblKvp.Name = "lblKvp";
			this.lblKvp.Size = new System.Drawing.Size(160, 16);
			this.lblKvp.TabIndex = 6;
			this.lblKvp.Text = "SV-Entgelt &KV:";
			// 
			// txtKvp
			// 
			this.txtKvp.Location = new System.Drawing.Point(172, 92);
			this.txtKvp.Name = "txtKvp";
			this.txtKvp.Size = new System.Drawing.Size(100, 20);
			this.txtKvp.TabIndex = 7;
			// 
			// lblRvp
			// 
			this.lblRvp.Location = new System.Drawing.Point(12, 121);
			this.lblRvp.Name = "lblRvp";
			this.lblRvp.Size = new System.Drawing.Size(160, 16);
			this.lblRvp.TabIndex = 8;
			this.lblRvp.Text = "SV-Entgelt &RV:";
			// 
			// txtRvp
			// 
			this.txtRvp.Location = new System.Drawing.Point(172, 118);
			this.txtRvp.Name = "txtRvp";
			this.txtRvp.Size = new System.Drawing.Size(100, 20);
			this.txtRvp.TabIndex = 9;
			// 
			// lblAvp
			// 
			this.lblAvp.Location = new System.Drawing.Point(12, 147);
			this.lblAvp.Name = "lblAvp";
			this.lblAvp.Size = new System.Drawing.Size(160, 16);
			this.lblAvp.TabIndex = 10;
			this.lblAvp.Text = "SV-Entgelt &AV:";
			// 
			// txtAvp
			// 
			this.txtAvp.Location = new System.Drawing.Point(172, 144);
			this.txtAvp.Name = "txtAvp";
			this.txtAvp.Size = new System.Drawing.Size(100, 20);
			this.txtAvp.TabIndex = 11;
			// 
			// lblPvp
			// 
			this.lblPvp.Location = new System.Drawing.Point(12, 173);
			this.lblPvp.Name = "lblPvp";
			this.lblPvp.Size = new System.Drawing.Size(160, 16);
			this.lblPvp.TabIndex = 12;
			this.lblPvp.Text = "SV-Entgelt &PV:";
			// 
			// txtPvp
			// 
			this.txtPvp.Location = new System.Drawing.Point(172, 170);
			this.txtPvp.Name = "txtPvp";
			this.txtPvp.Size = new System.Drawing.Size(100, 20);
			this.txtPvp.TabIndex = 13;
			// 
			// lblUvp
			// 
			this.lblUvp.Location = new System.Drawing.Point(12, 199);
			this.lblUvp.Name = "lblUvp";
			this.lblUvp.Size = new System.Drawing.Size(160, 16);
			this.lblUvp.TabIndex = 14;
			this.lblUvp.Text = "&UV-Entgelt:";
			// 
			// txtUvp
			// 
			this.txtUvp.Location = new System.Drawing.Point(172, 196);
			this.txtUvp.Name = "txtUvp";
			this.txtUvp.Size = new System.Drawing.Size(100, 20);
			this.txtUvp.TabIndex = 15;
			// 
			// lblSvtKv
			// 
			this.lblSvtKv.Location = new System.Drawing.Point(12, 225);
			this.lblSvtKv.Name = "lblSvtKv";
			this.lblSvtKv.Size = new System.Drawing.Size(160, 16);
			this.lblSvtKv.TabIndex = 16;
			this.lblSvtKv.Text = "SV-Tage KV:";
			// 
			// txtSvtKv
			// 
			this.txtSvtKv.Location = new System.Drawing.Point(172, 222);
			this.txtSvtKv.Name = "txtSvtKv";
			this.txtSvtKv.Size = new System.Drawing.Size(50, 20);
			this.txtSvtKv.TabIndex = 17;
			// 
			// lblSvtRv
			// 
			this.lblSvtRv.Location = new System.Drawing.Point(12, 251);
			this.lblSvtRv.Name = "lblSvtRv";
			this.lblSvtRv.Size = new System.Drawing.Size(160, 16);
			this.lblSvtRv.TabIndex = 18;
			this.lblSvtRv.Text = "SV-Tage RV:";
			// 
			// txtSvtRv
			// 
			this.txtSvtRv.Location = new System.Drawing.Point(172, 248);
			this.txtSvtRv.Name = "txtSvtRv";
			this.txtSvtRv.Size = new System.Drawing.Size(50, 20);
			this.txtSvtRv.TabIndex = 19;
			// 
			// lblSvtAv
			// 
			this.lblSvtAv.Location = new System.Drawing.Point(12, 277);
			this.lblSvtAv.Name = "lblSvtAv";
			this.lblSvtAv.Size = new System.Drawing.Size(160, 16);
			this.lblSvtAv.TabIndex = 20;
			this.lblSvtAv.Text = "SV-Tage AV:";
			// 
			// txtSvtAv
			// 
			this.txtSvtAv.Location = new System.Drawing.Point(172, 274);
			this.txtSvtAv.Name = "txtSvtAv";
			this.txtSvtAv.Size = new System.Drawing.Size(50, 20);
			this.txtSvtAv.TabIndex = 21;
			// 
			// lblSvtPv
			// 
			this.lblSvtPv.Location = new System.Drawing.Point(12, 303);
			this.lblSvtPv.Name = "lblSvtPv";
			this.lblSvtPv.Size = new System.Drawing.Size(160, 16);
			this.lblSvtPv.TabIndex = 22;
			this.lblSvtPv.Text = "SV-Tage PV:";
			// 
			// txtSvtPv
			// 
			this.txtSvtPv.Location = new System.Drawing.Point(172, 300);
			this.txtSvtPv.Name = "txtSvtPv";
			this.txtSvtPv.Size = new System.Drawing.Size(50, 20);
			this.txtSvtPv.TabIndex = 23;
			// 
			// lblPgs
			// 
			this.lblPgs.Location = new System.Drawing.Point(12, 329);
			this.lblPgs.Name = "lblPgs";
			this.lblPgs.Size = new System.Drawing.Size(160, 16);
			this.lblPgs.TabIndex = 24;
			this.lblPgs.Text = "Personen&gruppe:";
			// 
			// txtPgs
			// 
			this.txtPgs.Location = new System.Drawing.Point(172, 326);
			this.txtPgs.Name = "txtPgs";
			this.txtPgs.Size = new System.Drawing.Size(50, 20);
			this.txtPgs.TabIndex = 25;
			// 
			// lblBgs
			// 
			this.lblBgs.Location = new System.Drawing.Point(12, 355);
			this.lblBgs.Name = "lblBgs";
			this.lblBgs.Size = new System.Drawing.Size(160, 16);
			this.lblBgs.TabIndex = 26;
			this.lblBgs.Text = "Beitragsgr&uppe:";
			// 
			// txtBgs
			// 
			this.txtBgs.Location = new System.Drawing.Point(172, 352);
			this.txtBgs.Name = "txtBgs";
			this.txtBgs.Size = new System.Drawing.Size(50, 20);
			this.txtBgs.TabIndex = 27;
			// 
			// lblKkasse
			// 
			this.lblKkasse.Location = new System.Drawing.Point(12, 381);
			this.lblKkasse.Name = "lblKkasse";
			this.lblKkasse.Size = new System.Drawing.Size(160, 16);
			this.lblKkasse.TabIndex = 28;
			this.lblKkasse.Text = "Kranken&kasse (BN):";
			// 
			// txtKkasse
			// 
			this.txtKkasse.Location = new System.Drawing.Point(172, 378);
			this.txtKkasse.Name = "txtKkasse";
			this.txtKkasse.Size = new System.Drawing.Size(100, 20);
			this.txtKkasse.TabIndex = 29;
			// 
			// lblRk
			// 
			this.lblRk.Location = new System.Drawing.Point(12, 407);
			this.lblRk.Name = "lblRk";
			this.lblRk.Size = new System.Drawing.Size(160, 16);
			this.lblRk.TabIndex = 30;
			this.lblRk.Text = "Rechts&kreis:";
			// 
			// cmbRk
			// 
			this.cmbRk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRk.Items.AddRange(new object[] {
			"West",
			"Ost"
			});
			this.cmbRk.Location = new System.Drawing.Point(172, 404);
			this.cmbRk.Name = "cmbRk";
			this.cmbRk.Size = new System.Drawing.Size(100, 20);
			this.cmbRk.TabIndex = 31;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(102, 438);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 32;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(198, 438);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 33;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Vortrag
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(300, 470);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.cmbRk);
			this.Controls.Add(this.lblRk);
			this.Controls.Add(this.txtKkasse);
			this.Controls.Add(this.lblKkasse);
			this.Controls.Add(this.txtBgs);
			this.Controls.Add(this.lblBgs);
			this.Controls.Add(this.txtPgs);
			this.Controls.Add(this.lblPgs);
			this.Controls.Add(this.txtSvtPv);
			this.Controls.Add(this.lblSvtPv);
			this.Controls.Add(this.txtSvtAv);
			this.Controls.Add(this.lblSvtAv);
			this.Controls.Add(this.txtSvtRv);
			this.Controls.Add(this.lblSvtRv);
			this.Controls.Add(this.txtSvtKv);
			this.Controls.Add(this.lblSvtKv);
			this.Controls.Add(this.txtUvp);
			this.Controls.Add(this.lblUvp);
			this.Controls.Add(this.txtPvp);
			this.Controls.Add(this.lblPvp);
			this.Controls.Add(this.txtAvp);
			this.Controls.Add(this.lblAvp);
			this.Controls.Add(this.txtRvp);
			this.Controls.Add(this.lblRvp);
			this.Controls.Add(this.txtKvp);
			this.Controls.Add(this.lblKvp);
			this.Controls.Add(this.txtFb);
			this.Controls.Add(this.lblFb);
			this.Controls.Add(this.txtStpfl);
			this.Controls.Add(this.lblStpfl);
			this.Controls.Add(this.txtBrutto);
			this.Controls.Add(this.lblBrutto);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Vortrag";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Vortragswerte";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
