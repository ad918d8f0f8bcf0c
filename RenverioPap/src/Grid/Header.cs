/*
 * Draws the column header strip of a grid as an owner-painted WinForms control and tracks its
 * columns, hover, press, drag and menu state. Columns live in an ArrayList that is re-sorted after
 * each add, show, hide or move. OnPaint and getColumnsWidth walk the visible columns in list order
 * and store each one's left and right pixel edges, which getColumnIdxFromCoord and
 * getInsertIdxFromCoord later read for hit testing. State is held in integer fields where -1 means
 * no column, and the timer turns a held press into a drag whose cursor is an image of the pressed
 * header. Changes are reported through the OnColumn events.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Grid
{
	/***\ingroup Grid
	\brief This is the header part of a Grid displaying the column topics
	*/

	public class Header : Control
	{
		//! Bei Clicken zuerst den Selection Index setzen und dann diese Funktion aufrufen
		public delegate void OnColumnClickedHandler( int columnIdx );
		public delegate void OnColumnResizedHandler( int columnIdx, bool stillDragged );
		public delegate void OnColumnMovedHandler();
		public delegate void OnColumnHideHandler();
		public delegate void OnColumnShowHandler( int newColumnIdx );


		/// <summary>
		/// Every index field starts at -1, meaning no column. A columnsWidth of -1 marks the cached
		/// total width as stale, so the next getColumnsWidth call recomputes it.
		/// </summary>
		public Header()
		{
			columns = new ArrayList();
			isFixedLayout = false;
			scrollOffset = 0;
			highlightColumnIdx = -1;
			pressedColumnIdx = -1;
			columnsWidth = -1;
			resizingColumn = -1;
			draggedColumn = -1;
			insertIndex = -1;
			menuColumn = -1;
			bool created = false;

			// created becomes true only after every brush, pen, font and the timer exist. If any of
			// them throws, the finally block disposes the base control.
			try
			{
				// These styles avoid flicker. Opaque skips the background erase, so OnPaint must
				// cover the whole area itself, which is why it fills the space to the right of the
				// last column.
				SetStyle(ControlStyles.DoubleBuffer, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.Opaque, true);
				Color bgGreen = SystemColors.ControlDark;
				brushGreen = new SolidBrush(bgGreen);
				Color fgColor = SystemColors.ControlText;
				brushControlText = new SolidBrush(fgColor);
				Color bgDark = SystemColors.ControlDark;
				brushControlDark = new SolidBrush(bgDark);
				Color bgColor = Color.FromArgb(219, 216, 209);
				brushControl = new SolidBrush(bgColor);
				Color hlBgColor = Color.FromArgb(182, 189, 210);
				brushControlHighlight = new SolidBrush(hlBgColor);
				Color hlBgColorPressed = Color.FromArgb(172, 179, 200);
				brushControlPressed = new SolidBrush(hlBgColorPressed);
				Color inspBg = Color.Black;
				brushInsertPoint = new SolidBrush(inspBg);
				Color penbgColor = SystemColors.ControlDark;
				penControlDark = new Pen(penbgColor);
				font = new Font("Arial", 10);
				format = new StringFormat();
				timer = new Timer();
				// Each Tick runs OnTimer, which can start a column drag.
				timer.Tick += new EventHandler(this.OnTimer);
				ContextMenu = new ContextMenu();
				created = true;
			}
			finally
			{
				// base.Dispose is called rather than Dispose, so the override is bypassed; it
				// would dispose brushes that may still be unassigned.
				if (!created)
					base.Dispose(true);
			}

		}
		private static int timerIntervall = 200;
		public event OnColumnClickedHandler OnColumnClicked;
		/// <summary>
		/// Copying the delegate to a local keeps an unsubscribe between the null check and the call
		/// from causing a null call. Every raise_ helper below follows this pattern.
		/// </summary>
		protected void raise_OnColumnClicked(int value0)
		{
			var handler = OnColumnClicked;
			if (handler != null)
			{
				handler(value0);
			}
		}
		public event OnColumnResizedHandler OnColumnResized;
		protected void raise_OnColumnResized(int value0, bool value1)
		{
			var handler = OnColumnResized;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		public event OnColumnMovedHandler OnColumnMoved;
		protected void raise_OnColumnMoved()
		{
			var handler = OnColumnMoved;
			if (handler != null)
			{
				handler();
			}
		}
		public event OnColumnHideHandler OnColumnHide;
		protected void raise_OnColumnHide()
		{
			var handler = OnColumnHide;
			if (handler != null)
			{
				handler();
			}
		}
		public event OnColumnShowHandler OnColumnShow;
		protected void raise_OnColumnShow(int value0)
		{
			var handler = OnColumnShow;
			if (handler != null)
			{
				handler(value0);
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Only the drawing objects are released here; the finally block still runs
			// base.Dispose if one of them throws.
			try
			{
				if (disposing)
				{
					brushGreen.Dispose();
					brushControlText.Dispose();
					brushControlDark.Dispose();
					brushControl.Dispose();
					brushControlHighlight.Dispose();
					brushControlPressed.Dispose();
					brushInsertPoint.Dispose();
					penControlDark.Dispose();
					font.Dispose();
					format.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}

		}
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = null;
			Column column = null;
			int x;
			int firstColWidth;
			int col;
			System.Drawing.Drawing2D.GraphicsState state = null;
			state = null;
			column = null;
			graphics = null;
			graphics = e.Graphics;
			state = null;
			state = graphics.Save();
			column = null;
			// Columns are laid out from 0 in unscrolled coordinates and drawn shifted left by
			// scrollOffset. Example: widths 100 and 80 with scrollOffset 30 are drawn at -30 and
			// 70, and their edges are stored as 0..99 and 100..179.
			x = scrollOffset;
			firstColWidth = 0;
			col = 0;
			while (col < getNColumns())
			{
				column = getColumn(col);
				if (column.isVisible)
				{
					int mod;
					// Every visible column except the first is widened one pixel to the left, so
					// its border overlaps the previous column's right border instead of doubling
					// it.
					if (firstColWidth > 0)
						mod = 1;
					else
						mod = 0;
					Rectangle clipRect = new Rectangle(firstColWidth - x, Location.Y, column.width, Size.Height );
					// The clip keeps each caption and sort arrow inside its own column.
					graphics.SetClip(clipRect);
					DrawColumnHeader(graphics, Location.X + firstColWidth - x, Location.Y, col, mod);
					// While dragging, the insert point is a one-pixel vertical line with small
					// triangles at top and bottom. It is drawn at the left edge of column
					// insertIndex, or at the right edge of the column before it when insertIndex
					// is one past.
					if (draggedColumn >= 0)
					{
						if (insertIndex == col)
						{
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y, 1, Size.Height );
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y, 4, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y + 1, 3, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y + 2, 2, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y + Size.Height - 1, 4, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y + Size.Height - 2, 3, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x, Location.Y + Size.Height - 3, 2, 1);
						}
						else if (insertIndex == col + 1)
						{
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1, Location.Y, 1, Size.Height );
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1 - 3, Location.Y, 3, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1 - 2, Location.Y + 1, 2, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1 - 1, Location.Y + 2, 1, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1 - 3, Location.Y + Size.Height - 1, 3, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1 - 2, Location.Y + Size.Height - 2, 2, 1);
							graphics.FillRectangle(brushInsertPoint, firstColWidth - x + column.width - 1 - 1, Location.Y + Size.Height - 3, 1, 1);
						}
					}
					// These edges are what the hit-test methods read, so they reflect the last
					// paint.
					column.left = firstColWidth;
					firstColWidth = firstColWidth + column.width;
					column.right = firstColWidth - 1;
				}
				col = col + 1;
			}
			// Restoring the state removes the last column clip before the trailing area is filled.
			graphics.Restore(state);
			if (firstColWidth - x < Size.Width )
			{
				// Continuing the example with a control 200 wide: 180 - 30 = 150, so a 50-pixel
				// strip at 150 is filled.
				graphics.FillRectangle(brushGreen, Location.X + firstColWidth - x, Location.Y, Size.Width - firstColWidth + x, Size.Height );
			}
		}
		///\brief Fügt am Ende weitere Spalte zur Aktuellen List hinzu
		public virtual void addColumn( Column column )
		{
			columns.Add(column);
			resortColumns();
			// A new column changes the total width and the edges, so the cache is marked stale.
			columnsWidth = -1;
			Invalidate();
		}
		///\brief liefert Spalte / Spalten 
		public virtual Column getColumn( int idx )
		{
			Column column;
			object tmpobj_ = null;
			column = null;
			tmpobj_ = null;
			column = null;
			// An index outside the list throws from ArrayList, and an entry that is not a Column
			// comes back as null.
			tmpobj_ = columns[idx];
			column = tmpobj_ as Column;
			return column;
		}
		public virtual int getNColumns()
		{
			int tmpqty4_;
			tmpqty4_ = columns.Count;
			return tmpqty4_;
		}
		///\brief Layout ändern / anpassen

		public virtual void fixLayout( bool fixedLayout )
		{
			isFixedLayout = fixedLayout;
		}
		public virtual int getColumnsWidth()
		{
			Column column;
			int firstColWidth;
			int col;
			// The stored total is reused until something sets columnsWidth back to -1. Example:
			// visible widths 100 and 80 with a hidden column between them give 180, with edges
			// 0..99 and 100..179.
			if (columnsWidth < 0)
			{
				column = null;
				firstColWidth = 0;
				col = 0;
				while (col < getNColumns())
				{
					column = getColumn(col);
					column.left = firstColWidth;
					if (column.isVisible)
					{
						firstColWidth = firstColWidth + column.width;
						column.right = firstColWidth - 1;
					}
					else
					{
						// A hidden column gets a right edge equal to its left edge and adds
						// nothing to the total.
						column.right = column.left;
					}
					col = col + 1;
				}
				columnsWidth = firstColWidth;
			}
			int tmpqty5_;
			tmpqty5_ = columnsWidth;
			return tmpqty5_;
		}
		public virtual ArrayList getColumns()
		{
			ArrayList tmpqty6_;
			// This is the live list, so changes made through it skip re-sorting and the width
			// cache reset.
			tmpqty6_ = columns;
			return tmpqty6_;
		}
		///\brief bewegt alle Spaltenm um Offset. Asynchron Variante von Scrollbar
		public virtual void setScrollOffset( int scrollOffset )
		{
			this.scrollOffset = scrollOffset;
			// Refresh invalidates and repaints at once, so the new offset shows before the call
			// returns.
			Refresh();
		}
		public virtual unsafe void getColumnIdxFromCoord( int xCoord, int yCoord, int* colIdx, int* border )
		{
			Column column = null;
			int nColumns;
			int col;
			int diff = 4;
			// Coordinates are compared with the stored unscrolled edges. border reports -1 within
			// 4 pixels of the left edge, 1 within 4 of the right edge, and 0 otherwise. Example:
			// edges 100..179 give -1 at x 102 and 1 at x 177.
			if (xCoord >= 0 && yCoord >= 0 && yCoord < Size.Height )
			{
				column = null;
				nColumns = getNColumns();
				col = 0;
				while (col < nColumns)
				{
					column = getColumn(col);
					if (column.isVisible && column.left <= xCoord && column.right >= xCoord)
					{
						// The left-border case is excluded only for list index 0.
						if (col > 0 && xCoord - column.left < 4 )
						{
							*border = -1;
						}
						else if (column.right - xCoord < 4)
						{
							*border = 1;
						}
						else
						{
							*border = 0;
						}
						*colIdx = col;
						return;
					}
					col = col + 1;
				}
			}
			*colIdx = -1;
			*border = 0;
		}
		protected virtual void OnTimer( Object o, EventArgs e )
		{
			Bitmap bitmap;
			Graphics graphics;
			Column column;
			Cursor cursor = null;
			bitmap = null;
			column = null;
			graphics = null;
			// Any tick stops the timer, so one press can start at most one drag.
			if (o.Equals(timer))
			{
				timer.Stop();
				if (draggedColumn < 0 && pressedColumnIdx >= 0)
				{
					cursor = null;
					bitmap = null;
					column = null;
					column = getColumn(pressedColumnIdx);
					int tmpqty7_;
					tmpqty7_ = Size.Height ;
					bitmap = new Bitmap(column.width, tmpqty7_);
					graphics = null;
					graphics = Graphics.FromImage(bitmap);
					int tmpqty8_;
					// The hover index is cleared while the drag image is drawn, so the image shows
					// the plain background, and is then restored.
					tmpqty8_ = highlightColumnIdx;
					highlightColumnIdx = -1;
					DrawColumnHeader(graphics, 0, 0, pressedColumnIdx, 0);
					highlightColumnIdx = tmpqty8_;
					// insertIndex starts at the pressed column, and the Refresh draws the insert
					// marker there.
					draggedColumn = pressedColumnIdx;
					insertIndex = draggedColumn;
					Refresh();
					graphics.Dispose();
					cursor = new Cursor(bitmap.GetHicon());
					Cursor = cursor;
					bitmap.Dispose();
					// Capturing the mouse keeps mouse events coming to the header while the
					// pointer leaves it during the drag.
					Capture = true;
				}
			}
		}
		/// <summary>
		/// x and y are the top-left corner for this column, and mod widens the cell one pixel to
		/// the left as set by OnPaint. A hovered column gets a highlight only when no drag is
		/// running, and a pressed one gets a darker fill plus an inner frame.
		/// </summary>
		protected virtual void DrawColumnHeader( Graphics graphics, int x, int y, int colIdx, int mod )
		{
			Point[] points;
			Column column;
			Point pos;
			String caption = null;
			column = null;
			points = null;
			caption = null;
			caption = null;
			column = null;
			column = getColumn(colIdx);
			if (highlightColumnIdx == colIdx && draggedColumn < 0)
			{
				Brush colbrush;
				if (pressedColumnIdx == colIdx)
				{
					colbrush = brushControlPressed;
				}
				else
				{
					colbrush = brushControlHighlight;
				}
				graphics.FillRectangle(colbrush, x + 1 - mod, y + 1, column.width - 2 + mod, Size.Height - 2);
				if (pressedColumnIdx == colIdx)
				{
					graphics.DrawRectangle(penControlDark, x - mod + 1, y + 1, column.width - 1 + mod - 2, Size.Height - 1 - 2);
				}
			}
			else
			{
				graphics.FillRectangle(brushControl, x + 1 - mod, y + 1, column.width - 2 + mod, Size.Height - 2);
			}
			graphics.DrawRectangle(penControlDark, x - mod, y, column.width - 1 + mod, Size.Height - 1);
			caption = column.Caption;
			PointF graphpos = new PointF();
			pos = new Point();
			// The caption starts 3 pixels below the top, while the sort arrow is centred
			// vertically.
			graphpos.Y = (float)(Location.Y + 3);
			Point tmpqty9_;
			tmpqty9_ = Location;
			Size size;
			size = Size;
			pos.Y = tmpqty9_.Y + size.Height / 2;
			Grid.Column.Alignment tmpobj_ = 0;
			tmpobj_ = column.align;
			// The arrow goes on the side opposite the text: near the right edge for left-aligned
			// and centred captions, and near the left edge for right-aligned ones. For any other
			// alignment value, X stays 0 and format keeps its previous alignment.
			if (tmpobj_ == Grid.Column.Alignment.alignLeft)
			{
				graphpos.X = x + 5;
				pos.X = x + column.width - 10;
				format.Alignment = StringAlignment.Near;
			}
			else if (tmpobj_ == Grid.Column.Alignment.alignRight)
			{
				graphpos.X = (float)((float)x + (float)column.width - 5);
				pos.X = x + 8;
				format.Alignment = StringAlignment.Far;
			}
			else if (tmpobj_ == Grid.Column.Alignment.alignMid)
			{
				graphpos.X = (float)((float)x + (float)(column.width / 2));
				pos.X = x + column.width - 10;
				format.Alignment = StringAlignment.Center;
			}
			graphics.DrawString(caption, font, brushControlText, graphpos, format);
			if (column.sorted != 0)
			{
				points = new Point[3];
				// A positive sorted value draws a triangle pointing up, with its tip 4 pixels
				// above pos and its base 3 below. A negative value draws the mirror image pointing
				// down.
				if (column.sorted > 0)
				{
					Point tmpqty10_;
					tmpqty10_ = pos;
					points[0] = tmpqty10_;
					points[0].Offset(new Point(0, -4));
					Point tmpqty11_;
					tmpqty11_ = pos;
					points[1] = tmpqty11_;
					points[1].Offset(new Point(-3, 3));
					Point tmpqty12_;
					tmpqty12_ = pos;
					points[2] = tmpqty12_;
					points[2].Offset(new Point(3, 3));
				}
				else
				{
					Point tmpqty13_;
					tmpqty13_ = pos;
					points[0] = tmpqty13_;
					points[0].Offset(new Point(0, 4));
					Point tmpqty14_;
					tmpqty14_ = pos;
					points[1] = tmpqty14_;
					points[1].Offset(new Point(3, -3));
					Point tmpqty15_;
					tmpqty15_ = pos;
					points[2] = tmpqty15_;
					points[2].Offset(new Point(-3, -3));
				}
				graphics.FillPolygon(brushControlDark, points);
			}
		}
		protected override void OnMouseLeave( EventArgs e )
		{
			// Stopping the timer here means leaving the header cancels a pending drag start.
			if (highlightColumnIdx >= 0)
			{
				timer.Stop();
				highlightColumnIdx = -1;
				Invalidate();
			}
		}
		protected virtual void OnEinblenden( Object o, EventArgs e )
		{
			int col;
			String name = null;
			Column column = null;
			name = null;
			column = null;
			// menuColumn is cleared before anything else, so a failed lookup still resets it.
			menuColumn = -1;
			MenuItem item;
			item = o as MenuItem;
			name = null;
			if (!item.Text.EndsWith(" Einblenden"))
			{
				return;
			}
			name = string.Copy(item.Text);
			// The 11 characters removed are the suffix " Einblenden", leaving the caption. Only
			// the first hidden column with that exact caption is shown. If none matches, col
			// equals the count and nothing else happens.
			name = name.Substring(0, name.Length - 11);
			column = null;
			col = 0;
			while (col < getNColumns())
			{
				column = getColumn(col);
				if (name.CompareTo(column.Caption) == 0 && !column.isVisible)
				{
					column.isVisible = true;
					break;
				}
				col = col + 1;
			}
			if (col < getNColumns())
			{
				resortColumns();
				columnsWidth = -1;
				Invalidate();
				// col is the index found before resortColumns ran.
				raise_OnColumnShow(col);
			}
		}
		protected virtual void OnAusblenden( Object o, EventArgs e )
		{
			int col;
			int nCols;
			// This does nothing unless menuColumn holds a column index.
			if (menuColumn < 0)
			{
				return;
			}
			nCols = 0;
			col = 0;
			while (col < getNColumns())
			{
				if (getColumn(col).isVisible)
				{
					nCols = nCols + 1;
				}
				col = col + 1;
			}
			// Hiding is refused when one or fewer columns are visible, so at least one column
			// stays shown.
			if (nCols <= 1)
			{
				menuColumn = -1;
				MessageBox.Show("Die letzte angezeigte Spalte kann nicht ausgeblendet werden.\nBitte erst eine andere Spalte einblenden.", "Ausblenden nicht möglich", MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
			}
			else
			{
				getColumn(menuColumn).isVisible = false;
				resortColumns();
				columnsWidth = -1;
				Invalidate();
				menuColumn = -1;
				raise_OnColumnHide();
			}
		}
		protected virtual void moveColumn( int fromIdx, int toIdx )
		{
			Column column = null;
			// fromIdx and toIdx are insert points, like those from getInsertIdxFromCoord, and
			// toIdx may equal the count to mean the end. Dropping a column just before or just
			// after itself changes nothing.
			if ((fromIdx < 0) || (toIdx < 0) || fromIdx == toIdx || fromIdx + 1 == toIdx)
			{
				return;
			}
			column = null;
			int fromOrder;
			fromOrder = getColumn(fromIdx).order;
			int toOrder;
			if (toIdx >= getNColumns())
			{
				toOrder = getColumn(toIdx - 1).order;
			}
			else
			{
				toOrder = getColumn(toIdx).order;
				if (toOrder > fromOrder)
				{
					toOrder = toOrder - 1;
				}
			}
			// Order values in between shift by one to close the gap, and the moved column takes
			// toOrder. Example with orders A0 B1 C2 D3: moving 3 to 1 gives A0 D1 B2 C3, and
			// moving 0 to 3 gives toOrder 2 and B0 C1 A2 D3. The arithmetic treats each column's
			// order as its position in the list.
			int col;
			col = 0;
			while (col < getNColumns())
			{
				column = getColumn(col);
				if (toOrder < fromOrder)
				{
					if (column.order >= toOrder && column.order < fromOrder)
					{
						column.order = column.order + 1;
					}
					else if (column.order == fromOrder)
					{
						column.order = toOrder;
					}
				}
				else if (column.order > fromOrder && column.order <= toOrder)
				{
					column.order = column.order - 1;
				}
				else if (column.order == fromOrder)
				{
					column.order = toOrder;
				}
				col = col + 1;
			}
			resortColumns();
			Invalidate();
			raise_OnColumnMoved();
		}
		protected virtual unsafe void getInsertIdxFromCoord( int xCoord, int yCoord, int* insertPoint )
		{
			int nColumns;
			int col;
			Column column = null;
			*insertPoint = -1;
			column = null;
			nColumns = getNColumns();
			col = 0;
			while (col < nColumns)
			{
				column = getColumn(col);
				if (column.isVisible)
				{
					*insertPoint = col;
					if (xCoord <= (column.right + column.left) / 2)
					{
						return;
					}
				}
				col = col + 1;
			}
			if (*insertPoint >= 0)
			{
				*insertPoint = *insertPoint + 1;
			}
		}
		protected virtual void resortColumns()
		{
			// ArrayList.Sort with no comparer relies on each Column's IComparable implementation.
			columns.Sort();
		}
		
		private Brush brushGreen;
		private Brush brushControl;
		private Brush brushControlHighlight;
		private Brush brushControlPressed;
		private Brush brushControlText;
		private Brush brushControlDark;
		private Brush brushInsertPoint;
		private Pen penControlDark;
		private Font font;
		private StringFormat format;
		private Timer timer;
		
		private ArrayList columns;
		private bool isFixedLayout;
		private int scrollOffset;
		/// <summary>
		/// The column under the mouse, used for the highlight.
		/// </summary>
		private int highlightColumnIdx;
		private int pressedColumnIdx;
		/// <summary>
		/// The cached sum of visible widths, where -1 means stale.
		/// </summary>
		private int columnsWidth;
		private int resizingColumn;
		/// <summary>
		/// The index of the column being dragged, or -1 when no drag is running.
		/// </summary>
		private int draggedColumn;
		/// <summary>
		/// The insert point shown while dragging.
		/// </summary>
		private int insertIndex;
		/// <summary>
		/// The column chosen by the context menu for OnAusblenden.
		/// </summary>
		private int menuColumn;
	}
}
