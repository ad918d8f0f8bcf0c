/*
 * Describes grid columns, cells and rows, and draws a row by walking the visible columns left to
 * right. A row keeps its cells in a Hashtable keyed by column name. The renderer looks up each
 * cell under the column's name. One shared Editor is loaded with each cell and draws it in turn.
 * Columns must be assigned before render is called, because render reads columns.Count without a
 * null check.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Grid
{
	public class Column: IComparable, IDisposable
	{
		public enum Alignment
		{
			alignLeft = 0,
			alignRight,
			alignMid,
		}

		public string name;        // identifying name independent from DB
		
		public string type;        // Type identification
		public string format;      // Formatting for 'type'
		public Alignment align;        // Alignment
		
		public bool isReadonly;
		public bool isVisible;     // Column activ and visible
		public bool canSort;       // Column sortable activ
		public bool isMark;

		public int sorted;         // -1, 0=no, 1
		
		public int width;
		public int minWidth;
		public int maxWidth;
		public int order;

		public int left;
		public int right;

		private string caption;

		public Column(string name)
		{
			this.name = name;
			
			type = "";
			format = "";
			align = Alignment.alignLeft;
			isReadonly = true;
			isVisible = true;
			canSort = true;
			sorted = 0;
			width = 100;
			minWidth = 20;
			maxWidth = 10000;  // unlimited
			order = 0;
			caption = "";
		}

		public Column()
		{
			name = "";
			
			type = "";
			format = "";
			align = Alignment.alignLeft;
			isReadonly = true;
			isVisible = true;
			canSort = true;
			isMark = false;
			sorted = 0;
			width = 100;
			minWidth = 20;
			maxWidth = 10000; // unlimited
			order = 0;
			caption = "";
		}


		/// <summary>
		/// An empty caption falls back to name. The getter reads caption.Length, so assigning null
		/// makes later reads throw.
		/// </summary>
		public string Caption
		{
			get
			{
				string result;

				if(caption.Length == 0)
					result = name;
				else
					result = caption;

				return result;
			}
			set
			{
				caption = value;
			}
		}

		/// <summary>
		/// Sorts columns by ascending order; order 3 against 5 gives -2, so the first column comes
		/// first. The argument must be a Column, or the cast yields null and the call throws.
		/// </summary>
		public virtual int CompareTo(Object obj)
		{
			return order-(obj as Column).order;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class Cell
	{
		public string content;
		public bool isReadonly;
		public bool isSelectable;

		public Cell(string content)
		{
			this.content = content;
		}

		public Cell()
		{
		}
	}

	public class Row
	{
		private Hashtable cells = new Hashtable();

		public Row()
		{
		}

		public virtual Cell getCell(string columnname)
		{
			return cells[columnname] as Cell;
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException when the column name already holds a cell, so
		/// each cell can be set only once per row. getCell returns null for names never set.
		/// </summary>
		public virtual void setCell(string columnname, Cell value)
		{
			cells.Add(columnname, value);
		}
	}

	public partial class Editor: IDisposable
	{
		public bool selected;
		public bool focussed;
		public Column.Alignment align;

		private Cell cell;
		private int width;
		private int height;

		private Font font;

		private Brush brush;
		private StringFormat format;

		private IntPtr hfont;

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Frees the native font handle and disposes the GDI+ objects; this runs only through
		/// Dispose(true).
		/// </summary>
		private void destroy()
		{
			DeleteObject(hfont);
			font.Dispose();
			brush.Dispose();
			format.Dispose();

			GC.KeepAlive(this);
		}

		public virtual void setCell(Cell cell, int width, int height)
		{
			this.cell = cell;
			this.width = width;
			this.height = height;
		}

		public virtual Cell getCell()
		{
			return cell;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing)
				destroy();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class Renderer: IDisposable
	{
		public bool focussed;
		public bool selected;
		
		protected ArrayList columns;

		protected int width;
		protected int height;

		protected Editor editor;

		public Renderer()
		{
			focussed = false;
			selected = false;
			columns = null;

			editor = new Editor();
		}

		public virtual void setHeight(int height)
		{
			this.height = height;
		}

		/// <summary>
		/// Only visible columns take space. A visible column with no cell still advances the
		/// position. With widths 100 (hidden), 80 and 120 and x=10, the second column draws at 10
		/// and the third at 90.
		/// </summary>
		public virtual void render(Row row, IntPtr dc, int x, int y, int w, int h)
		{
			Column col = null;
			Cell cell = null;

			col = null;
			cell = null;

			int _x = x;

			for(int n = 0; n < columns.Count; n++)
			{
				col = columns[n] as Column;
				
				if(!col.isVisible)
					continue;

				cell = row.getCell(col.name);

				if(cell != null)
				{
					// The cell height comes from setHeight, while the drawing height is the h
					// argument. The shared editor's state is overwritten for every cell.
					editor.setCell(cell, col.width, height);
					editor.selected = selected;
					editor.focussed = focussed;
					editor.align = col.align;

					editor.render(dc, _x, y, col.width, h);
				}

				_x += col.width;
			}
		}

		/// <summary>
		/// Both arguments are ignored; every call returns a fresh Editor.
		/// </summary>
		public virtual Editor createEditor(Row row, int columnIdx)
		{
			return new Editor();
		}

		public ArrayList Columns
		{
			set
			{
				columns = value;
			}
			get
			{
				return columns;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
