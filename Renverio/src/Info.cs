/*
 * About dialog that shows a heading, a build stamp and a web link. The constructor replaces the
 * designer text of label8 with "Stand:" plus Pap.compilationdate(). When cert is true, it also
 * sets the heading and window title to "Lohn und Gehalt".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using RenverioPap;

namespace Renverio
{
	/// <summary>
	/// Summary description for Info.
	/// </summary>
	public class Info : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel link;
		private System.ComponentModel.Container components = null;
		private bool cert;

		public Info(bool cert)
		{
			InitializeComponent();
			// Must follow InitializeComponent, which would otherwise overwrite this text with its
			// designer value.
			label8.Text = "Stand: " + Pap.compilationdate();
			this.cert = cert;
			if (cert)
			{
				this.label3.Text="Lohn und Gehalt";
				this.Text="Lohn und Gehalt";
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Info));
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.link = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(263, 162);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 24);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(26, 106);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Informationen zu diesem Programm finden Sie unter:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(26, 168);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(312, 16);
			this.label8.TabIndex = 9;
			this.label8.Text = "DEBUG-NUMMER: 501810";
			// 
			// label9
			// 
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label9.Location = new System.Drawing.Point(-1, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(355, 130);
			this.label9.TabIndex = 10;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(-2, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(354, 72);
			this.label10.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.White;
			this.label3.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(23, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 29);
			this.label3.TabIndex = 12;
			this.label3.Text = "Selvara";
			// 
			// link
			// 
			this.link.AutoSize = true;
			this.link.Location = new System.Drawing.Point(26, 122);
			this.link.Name = "link";
			this.link.Size = new System.Drawing.Size(125, 13);
			this.link.TabIndex = 13;
			this.link.TabStop = true;
			this.link.Text = "http://www.selvara.example";
			this.link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
			// 
			// Info
			// 
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(352, 200);
			this.Controls.Add(this.link);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label10);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Info";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Selvara";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Sets the result to OK, replacing the Cancel value that InitializeComponent assigns to
		/// this button.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.OK;
		}

		/// <summary>
		/// Opens the address with the shell or xdg-open, which normally start the default browser.
		/// </summary>
		private void link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			SyroZa.Rtf.open("http://www.selvara.example");
		}
	}
}
