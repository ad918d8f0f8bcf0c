namespace Renverio
{
	partial class SVZusatzPerson
	{
		private System.Windows.Forms.Label lblPerson;
		private System.Windows.Forms.ComboBox cmbPerson;
		private System.Windows.Forms.Label lblGrund;
		private System.Windows.Forms.ComboBox cmbGrund;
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
			this.lblPerson = new System.Windows.Forms.Label();
			this.cmbPerson = new System.Windows.Forms.ComboBox();
			this.lblGrund = new System.Windows.Forms.Label();
			this.cmbGrund = new System.Windows.Forms.ComboBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPerson
			// 
			this.lblPerson.Location = new System.Drawing.Point(12, 17);
			this.lblPerson.Name = "lblPerson";
			this.lblPerson.Size = new System.Drawing.Size(100, 16);
			this.lblPerson.TabIndex = 0;
			this.lblPerson.Text = "&Arbeitnehmer:";
			// 
			// cmbPerson
			// 
			this.cmbPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPerson.Location = new System.Drawing.Point(112, 14);
			this.cmbPerson.Name = "cmbPerson";
			this.cmbPerson.Size = new System.Drawing.Size(330, 20);
			this.cmbPerson.TabIndex = 1;
			// 
			// lblGrund
			// 
			this.lblGrund.Location = new System.Drawing.Point(12, 43);
			this.lblGrund.Name = "lblGrund";
			this.lblGrund.Size = new System.Drawing.Size(100, 16);
			this.lblGrund.TabIndex = 2;
			this.lblGrund.Text = "&Meldegrund:";
			// 
			// cmbGrund
			// 
			this.cmbGrund.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGrund.Location = new System.Drawing.Point(112, 40);
			this.cmbGrund.Name = "cmbGrund";
			this.cmbGrund.Size = new System.Drawing.Size(330, 20);
			this.cmbGrund.TabIndex = 3;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(258, 74);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 4;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(354, 74);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 5;
			this.Cancel.Text = "&Abbrechen";
			// 
			// SVZusatzPerson
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(456, 106);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.cmbGrund);
			this.Controls.Add(this.lblGrund);
			this.Controls.Add(this.cmbPerson);
			this.Controls.Add(this.lblPerson);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SVZusatzPerson";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Meldegrund hinzufügen";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
