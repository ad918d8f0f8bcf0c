/*
 * Shows one month as a grid of coloured day boxes, marking days that fall inside any of the three
 * ranges passed in ub. Each ub row holds start day, end day and reason code. Hovering over a box
 * shows the reason text from SyroZa.Renverio.GetFehlzeiten, or the bare code if that lookup fails.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using SyroZa;

namespace Renverio
{
	public class Fehlzeitenkalender : Form
	{
		private Button btnClose;
		private IContainer components = null;

		public Fehlzeitenkalender(DateTime month, Int32[][] ub)
		{
			InitializeComponent();

			Text = "Fehlzeiten in " + month.ToString("MMMM") + " " + month.Year;

			try
			{
				var tt = new ToolTip();

				var groupBoxes = new List<GroupBox>();

				for (Int32 i = 1; i <= DateTime.DaysInMonth(month.Year, month.Month); ++i)
				{
					var gb = new GroupBox();
					// The assignment inside the expression sets the box to 55 × 55 and lays boxes
					// six per row. For example, day 7 goes to row 1, column 0: Top 71, Left 6.
					gb.Top = 16 + ((i - 1) / 6) * (gb.Height = gb.Width = 55);
					gb.Left = 6 + ((i - 1) % 6) * gb.Width;

					var f = false;
					Int32 c = 0;
					foreach (var j in Enumerable.Range(0, 3))
					{
						// A start of 0 means day 1 only for range 0 with a non-zero reason;
						// otherwise 32 excludes every day. An end of 0 means 31. If ranges
						// overlap, the last matching one sets c.
						if (i >= (ub[j][0] == 0 ? j == 0 && ub[0][2] != 0 ? 1 : 32 : ub[j][0]))
							if (i <= (ub[j][1] != 0 ? ub[j][1] : 31))
							{
								f = true;
								c = ub[j][2];
							}
					}

					var gbLabel = new Label();
					if (f)
					{
						// Shading grows with c: c = 0 gives (150, 50, 120), and c = 17 would give
						// red 270, which is capped at 255.
						gb.BackColor = Color.FromArgb(Math.Min(255, (Int32)(150 + (Single)c / 17 * 120)), (Int32)(50 + (Single)c / 17 * 30), (Int32)(120 + (Single)c / 17 * 50));
						gbLabel.Text = "FZ";
						gbLabel.Font = new Font(gbLabel.Font.FontFamily, 12);
						gbLabel.Height = 20;
						gbLabel.Width = 30;
						gbLabel.BackColor = gb.BackColor;
						gbLabel.Top = gb.Top + gb.Height / 2 - 8;
						gbLabel.Left = gb.Left + gb.Width / 2 - 16;
						Controls.Add(gbLabel);
					}
					else
					{
						gb.BackColor = Color.White;
					}

					gb.Text = new DateTime(month.Year, month.Month, i).ToString("dd.MM.");

					if (f)
					{
						try
						{
							// If the reason lookup throws, only the box gets the fallback tooltip
							// showing the numeric code.
							tt.SetToolTip(gb, SyroZa.Renverio.GetFehlzeiten()[c]);
							tt.SetToolTip(gbLabel, SyroZa.Renverio.GetFehlzeiten()[c]);
						}
						catch
						{
							tt.SetToolTip(gb, "Unterbrechungsgrund: " + c);
						}
					}
					else tt.SetToolTip(gb, "Keine Unterbrechung");

					groupBoxes.Add(gb);
				}

				// The fixed size overrides the designer's ClientSize to fit up to six rows of
				// boxes.
				Height = 390;
				Width = 350;
				// Boxes are added only after the loop, so an exception leaves no day boxes, only
				// labels already placed, and the error message.
				Controls.AddRange(groupBoxes.ToArray());
			}
			catch
			{
				MessageBox.Show("Bei der kalendarischen Darstellung ist ein Fehler aufgetreten. Wir bitten darum, dies zu entschuldigen und verweisen auf die Fehlzeitenliste", "Fehler in kalendarischer Ansicht", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(197, 227);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Schließen";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// Fehlzeitenkalender
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "Fehlzeitenkalender";
			this.Text = "Fehlzeitenkalender";
			this.ResumeLayout(false);

		}
	}
}
