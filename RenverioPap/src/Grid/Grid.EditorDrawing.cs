using System;
using System.Drawing;

namespace Grid
{
	public partial class Editor
	{
		public Editor()
		{
			font = new Font("Arial", 9);
			brush = new SolidBrush(SystemColors.WindowText);
			format = new StringFormat(StringFormatFlags.NoWrap);
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
		}

		/// <summary>
		/// Draws the cell's text into the device context, inside the cell and aligned like its
		/// column. The row's background is already painted by the grid.
		/// </summary>
		public virtual void render(IntPtr dc, int x, int y, int w, int h)
		{
			using(Graphics graphics = Graphics.FromHdc(dc))
			{
				if(align == Column.Alignment.alignRight)
					format.Alignment = StringAlignment.Far;
				else if(align == Column.Alignment.alignMid)
					format.Alignment = StringAlignment.Center;
				else
					format.Alignment = StringAlignment.Near;

				graphics.DrawString(cell.content, font, brush, new RectangleF(x + 3, y, w - 6, h), format);
			}
		}
	}
}
