/*
 * Prints an array of text lines across as many pages as needed, using a small per-line markup. A
 * caller fills lines and calls Print. PrintDocument then raises PrintPage repeatedly, and
 * OnPrintPage draws from linesPrinted onward, setting HasMorePages when it reaches the bottom
 * margin. A line containing '#' carries a format block before a '*'. In that block, B, I, U and T
 * in either case switch on bold, italic, underline and table rules, and its digits set the font
 * size.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Summary description for printing.
	/// </summary>
	/// 
	public class Printing
	{
		public PrintDocument printDocument;
		public string[] lines;
		/// <summary>
		/// Index of the next line to draw; it persists between PrintPage calls, so each page
		/// resumes where the previous one stopped.
		/// </summary>
		public int linesPrinted;
		public string Head;
		public string Date;

		public Printing()
		{
			printDocument = new PrintDocument();
			printDocument.BeginPrint +=new PrintEventHandler(OnBeginPrint);
			printDocument.PrintPage +=new PrintPageEventHandler(OnPrintPage);
		}

		public void Print()
		{			
			printDocument.Print();
		}


		// an event handler for the 'BeginPrint' event.
		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
		}

		// an event handler for the 'PrintPage' event.
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			int top;
			int left;

			int xbot;
			int xpos = 0;
			bool TableDrawing = false;

			System.Drawing.Brush brush= new System.Drawing.SolidBrush(Color.Black);

			System.Drawing.Pen p = new Pen(brush,1f);

			left = e.MarginBounds.Left;
			top = e.MarginBounds.Top ;

			Formatierung f = new Formatierung();
			// f is replaced only when a line has a format block, so a plain line is drawn with the
			// formatting of the last formatted line.
			while (linesPrinted < lines.Length)
			{
				string printstring = "";
				string details = "";
				// A line with '#' and no '*' after it keeps an empty printstring, so only an empty line is
				// drawn for it. The format block runs from '#' up to the first '*' after it, and the text
				// follows the '*'.
				if(lines[linesPrinted].Contains("#"))
				{
					if(lines[linesPrinted].IndexOf('*', lines[linesPrinted].IndexOf('#')) >= 0)
					{
						int star = lines[linesPrinted].IndexOf('*', lines[linesPrinted].IndexOf('#'));
						details = lines[linesPrinted].Substring(lines[linesPrinted].IndexOf('#'),star - lines[linesPrinted].IndexOf('#'));
						printstring = lines[linesPrinted].Substring(star + 1);
						lines[linesPrinted].Remove(lines[linesPrinted].IndexOf('#'),star - lines[linesPrinted].IndexOf('#'));
					}
				}
				else
				{
					printstring = lines[linesPrinted];
				}
				Font newFont;
				if(details != "")
				{
					
					f = new Formatierung();//wird für zeile auf default gesetzt
					//wird für zeile geparst
					if(details.Contains("B") || (details.Contains("b")))
					{
						f.Bold = true;
					}
					if(details.Contains("I") || (details.Contains("i")))
					{
						f.Italic = true;
					}
					if(details.Contains("U") || (details.Contains("u")))
					{
						f.Underlined = true;
					}
					if(details.Contains("T") || (details.Contains("t")))
					{
						f.Table = true;
					}
					details.Trim(new char[] {'B'});
					details.Trim(new char[] {'b'});
					details.Trim(new char[] {'I'});
					details.Trim(new char[] {'i'});
					details.Trim(new char[] {'U'});
					details.Trim(new char[] {'u'});
					details.Trim(new char[] {'T'});
					details.Trim(new char[] {'t'});
					details.Trim(new char[] {'#'});
					details.Trim(new char[] {'*'});
					string auftemp = "";
					// All digits in the block are joined: "#B14*" gives size 14, and a block with
					// no digits gives 12.
					foreach (char c in details)
					{
						int temp;
						if(int.TryParse(c.ToString(),out temp))
							auftemp += temp.ToString();
					}
					if (auftemp != "")
						f.Size = int.Parse(auftemp);
					else
						f.Size = 12;
				}
				// Fallback only; the eight branches below cover every combination of the three
				// flags, so one of them always replaces this font.
				newFont = new Font("Arial",12);
				if(f.Size == 0)
					f.Size = 12;
				if(f.Bold && f.Italic && f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
				if(f.Bold && !f.Italic && !f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Bold);
				if(!f.Bold && f.Italic && !f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Italic);
				if(!f.Bold && !f.Italic && f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Underline);
				if(f.Bold && f.Italic&& !f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Bold | FontStyle.Italic);
				if(f.Bold && !f.Italic && f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Bold | FontStyle.Underline);
				if(!f.Bold && f.Italic && f.Underlined)
					newFont = new Font("Arial",f.Size,FontStyle.Italic | FontStyle.Underline);
				if(!f.Bold && !f.Italic && !f.Underlined)
					newFont = new Font("Arial",f.Size);
				// The index advances before the page-break check, so a line drawn at the bottom of
				// a page is not repeated on the next page.
				string actualstring = lines[linesPrinted++];//this must be the last in this block!
				// A rule is drawn above each table line, and xpos keeps the top of the first one.
				// The first non-table line after them closes the block with a rectangle that ends
				// at its own top.
				if(f.Table)
				{
					e.Graphics.DrawLine(p,e.PageBounds.X + 100, top, e.PageBounds.X + e.PageBounds.Width - 100, top);	  
					if (xpos == 0)
						xpos = top;//line upper end
					TableDrawing = true;					
				}
				else
				{
					if(TableDrawing)
					{
						xbot = top;//line lower end
						TableDrawing = false;
						e.Graphics.DrawRectangle(p,e.PageBounds.X + 100, xpos, e.PageBounds.X + e.PageBounds.Width, xbot - xpos);		    
						xpos = 0;

					}
				}

				e.Graphics.DrawString (printstring ,newFont, brush , left , top );
				// The advance is the point size plus 5 page units, so size 12 moves down 17.
				top += f.Size + 5;

				// Once the next line's position reaches the bottom margin, the page ends and
				// PrintPage runs again for the remaining lines.
				if (top >= e.MarginBounds.Bottom)
				{
					e.HasMorePages = true;
					return;
				}
			}
			// Reset so a later Print starts from the first line again.
			linesPrinted = 0;
			e.HasMorePages = false;
		}
		/// <summary>
		/// Formatting of one line; the parameterless constructor gives plain 12-point text, and
		/// every format block is parsed starting from it.
		/// </summary>
		private class Formatierung
		{
			public bool Bold;
			public bool Italic;
			public bool Underlined;
			public int Size;
			public bool Table;
			public Formatierung(bool b, bool i, bool u, int s, bool t)
			{
				this.Bold = b;
				this.Italic = i;
				this.Underlined = u;
				this.Size = s;
				this.Table = t;
			}
			public Formatierung()
			{
				this.Bold = false;
				this.Italic = false;
				this.Underlined = false;
				this.Size = 12;
				this.Table = false;
			}
		}
	}




}
