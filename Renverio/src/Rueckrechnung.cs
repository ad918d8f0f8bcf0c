/*
 * Lists the months of a SyroZa.Renverio object in a list box when the form loads. The public
 * selected field starts as the month the caller passes in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renverio
{
	public class Rueckrechnung : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;
		/// <summary>
		/// Public so the caller can read the month back after the dialog closes; it holds the
		/// constructor argument.
		/// </summary>
		public SyroZa.Monat selected;

		private System.Windows.Forms.Label Person;
		private System.Windows.Forms.Label labelPerson;
		private System.Windows.Forms.ListBox Liste;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button Cancel;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Rueckrechnung(SyroZa.Renverio renverio, SyroZa.Monat selected)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			this.renverio = renverio;
			// renverio must be set before the form is shown, because the Load handler that
			// InitializeComponent wires reads it.
			this.selected = selected;
			InitializeComponent();
		}

		private void Rückrechnung_Load(object sender, System.EventArgs e)
		{
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				// The list box displays each month through its ToString, in the same order as
				// renverio.monate.
				Liste.Items.Add (renverio.monate[i]);
			}
		}

		private void Liste_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components are disposed only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Person = new System.Windows.Forms.Label();
			this.labelPerson = new System.Windows.Forms.Label();
			this.Liste = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Person
			// 
			this.Person.Location = new System.Drawing.Point(50, 29);
			this.Person.Name = "Person";
			this.Person.Size = new System.Drawing.Size(192, 23);
			this.Person.TabIndex = 11;
			this.Person.Text = "label2";
			// 
			// labelPerson
			// 
			this.labelPerson.Location = new System.Drawing.Point(50, 13);
			this.labelPerson.Name = "labelPerson";
			this.labelPerson.Size = new System.Drawing.Size(100, 23);
			this.labelPerson.TabIndex = 10;
			this.labelPerson.Text = "Rückrechnung für:";
			// 
			// Liste
			// 
			this.Liste.FormattingEnabled = true;
			this.Liste.Location = new System.Drawing.Point(50, 85);
			this.Liste.Name = "Liste";
			this.Liste.Size = new System.Drawing.Size(160, 134);
			this.Liste.TabIndex = 9;
			this.Liste.SelectedIndexChanged += new System.EventHandler(this.Liste_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(50, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 8;
			this.label1.Text = "Monate:";
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(146, 237);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 7;
			this.Cancel.Text = "&Abbrechen";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Rueckrechnung
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(417, 273);
			this.Controls.Add(this.Person);
			this.Controls.Add(this.labelPerson);
			this.Controls.Add(this.Liste);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Cancel);
			this.Name = "Rückrechnung";
			this.Load += new System.EventHandler(this.Rückrechnung_Load);
			this.Text = "Rückrechnung";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
