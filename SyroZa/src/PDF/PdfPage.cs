/*
 * Builds the text of a PDF page content stream as a growing string of drawing and text operators.
 * A vertical cursor starts near the top and moves down by the line spacing after each flowing
 * line, so later lines sit lower on the page. Alignment, bold and font colour are stored between
 * calls and change how later text is written. Right-aligned text is placed one character at a
 * time, from right to left. Every number goes through ToString with commas swapped for points, so
 * a comma-decimal culture still produces valid PDF numbers.
 */
using System;

namespace PDF {
    public class PdfPage {
        #region Felder
        private string sContent = "";  //Seiteninhalt
        private string sTitle;  //Titel der Seite
        private double LeftMargin = 30d;  //linker Rand
        private double UpperMargin = 50d;  //oberer Rand
        private double LineSpace = 15d;  //Zeilenabstand
        /// <summary>
        /// PDF y coordinates grow upward from the bottom edge, so the constructor's 850 - 50 gives
        /// a first line at 800, and each flowing line then lowers this value.
        /// </summary>
        private double DocumentPosition = 850d;  //Druckposition

        private double length = 10d;   //Länge der Seite
        private Alignment align;  //Ausrichtung
        private bool bold;  //Fettdruck
        private System.Drawing.Color fontcolor;  //Schriftfarbe
        #endregion

        #region Eigenschaften
        public string Content { //Seiteninhalt
            get { return sContent; }
            set { sContent = value; }
        }

        /// <summary>
        /// Returns the current character count of Content, caching it in the length field.
        /// </summary>
        public double Length {  //Länge der Seite
            get {
                length = sContent.Length;
                return length;
            }
        }

        public string Title {//Titel der Seite
            get { return sTitle; }
            set { sTitle = value; }
        }

        public double DocPosition {  //Druckposition
            get { return DocumentPosition; }
            set { DocumentPosition = value; }
        }

        public double lineSpace {  //Zeilenabstand
            get { return LineSpace; }
            set { LineSpace = value; }
        }

        #endregion

        #region Methoden

        public PdfPage(string title) {  //Konstruktor
            sTitle = title;
            // Applies the top margin once, so a new page starts writing at 850 - 50 = 800.
            DocumentPosition -= UpperMargin;
            fontcolor = System.Drawing.Color.Black;
        }
        public void ResetLineSpace() {
            LineSpace = 15d;
        }
        /// <summary>
        /// Uses the given x and y, so in left alignment the cursor does not move; in right
        /// alignment it still drops by LineSpace.
        /// </summary>
        public void WriteLine(double x, double y, double fontsize, string text) {  //schreibt Text an bestimmte Position
            // Bold is imitated by drawing the text two extra times, shifted 0.2 and 0.4 to the
            // right. Bold is turned off during those calls so they do not recurse, then turned
            // back on.
            if (bold) {
                bold = false;
                WriteLine(x + 0.2, y, fontsize, text);
                WriteLine(x + 0.4, y, fontsize, text);
                bold = true;
            }
            if (align == Alignment.right) {
                WriteLineRightAlign(x, y, fontsize, text);
                DocumentPosition -= LineSpace;
            } else {
                // Selects font resource /F14 at the given size, moves to (x, y) with Td, and
                // lowers the baseline by one font size with a negative Ts before showing the
                // escaped text with Tj.
                Content += "/F14 " + fontsize.ToString().Replace(',', '.') + " Tf\r\n" +
                           "BT\r\n" +
                           "   " + x.ToString().Replace(',', '.') + " " + y.ToString().Replace(',', '.') + " Td  -" + fontsize.ToString().Replace(',', '.') + " Ts  (" + EscapeText(text) + ") Tj\r\n" +
                           "ET\r\n";
            }
        }

        /// <summary>
        /// Writes at the left margin and the current cursor, then moves the cursor down one line in
        /// either alignment.
        /// </summary>
        public void WriteLine(double fontsize, string text) {
            if (align == Alignment.right) {
                WriteLineRightAlign(LeftMargin, DocumentPosition, fontsize, text);
                DocumentPosition -= LineSpace;
            } else {
                if (bold) {
                    bold = false;
                    WriteLine(LeftMargin + 0.2, DocumentPosition, fontsize, text);
                    WriteLine(LeftMargin + 0.4, DocumentPosition, fontsize, text);
                    bold = true;
                }
                Content += "/F14 " + fontsize.ToString().Replace(',', '.') + " Tf\r\n" +
                           "BT\r\n" +
                           "   " + LeftMargin.ToString().Replace(',', '.') + " " + DocumentPosition.ToString().Replace(',', '.') + " Td  -" + fontsize.ToString().Replace(',', '.') + " Ts  (" + EscapeText(text) + ") Tj\r\n" +
                           "ET\r\n";
                DocumentPosition -= LineSpace;
            }
        }
        /// <summary>
        /// Like the overload above, but with a caller-chosen x instead of the stored left margin.
        /// </summary>
        public void WriteLine(double x, double fontsize, string text) {
            if (bold && align != Alignment.right) {
                bold = false;
                WriteLine(x + 0.2, DocumentPosition, fontsize, text);
                WriteLine(x + 0.4, DocumentPosition, fontsize, text);
                bold = true;
            }
            if (align == Alignment.right) {
                WriteLineRightAlign(x, DocumentPosition, fontsize, text);
                DocumentPosition -= LineSpace;
            } else {
                Content += "/F14 " + fontsize.ToString().Replace(',', '.') + " Tf\r\nBT\r\n" +
                           "   " + x.ToString().Replace(',', '.') + " " + DocumentPosition.ToString().Replace(',', '.') + " Td  -" + fontsize.ToString().Replace(',', '.') + " Ts  (" + EscapeText(text) + ") Tj\r\n" +
                           "ET\r\n";
                DocumentPosition -= LineSpace;
            }
        }

        /// <summary>
        /// Backslashes are escaped first, so the backslashes added before parentheses are not
        /// doubled again.
        /// </summary>
        private static string EscapeText(string s) {
            return s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        /// <summary>
        /// Moves to the start point (m), adds a straight segment to the end point (l) and strokes
        /// it (S) with the current line width.
        /// </summary>
        public void DrawLine(double x_Start, double y_Start, double x_End, double y_End) {
            Content += "\r\n" + x_Start.ToString().Replace(',', '.') + " " + y_Start.ToString().Replace(',', '.') + " m " + x_End.ToString().Replace(',', '.') + " " + y_End.ToString().Replace(',', '.') + " l S\r\n            ";
        }
        public void DrawRectangle(double x, double y, double width, double height, System.Drawing.Color color, RectangleStyle fillstyle) {
            // Colour channels are scaled from 0-255 to the 0-1 range PDF uses, for example 255
            // becomes 1 and 0 stays 0.
            string rgb = (color.R / 255d).ToString().Replace(',', '.') + " " + (color.G / 255d).ToString().Replace(',', '.') + " " + (color.B / 255d).ToString().Replace(',', '.');
            // q saves the graphics state, and the same colour is set for filling (rg) and for
            // stroking (RG).
            Content += "\r\nq\r\n" + rgb + " rg\r\n" + rgb + " RG\r\n            ";
            // If the style matches none of the three checks, the suffix stays empty, so re only
            // adds the rectangle path and Q follows at once.
            string suffix = "";
            if(fillstyle == RectangleStyle.fill) {
                suffix = "f";
            } else if (fillstyle == RectangleStyle.stroke) {
                suffix = "S";
            } else if(fillstyle == RectangleStyle.stroke_and_fill) {
                suffix = "B";
            }
            Content += "\r\n" + x.ToString().Replace(',', '.') + " " + y.ToString().Replace(',', '.') + " "
                + width.ToString().Replace(',', '.') + " " + height.ToString().Replace(',', '.') + " re " + suffix + "\r\nQ\r\n";

            // Sets the stored font colour again as the fill colour, so text written later keeps
            // that colour after the rectangle.
            Content += "\r\n" + (fontcolor.R / 255d).ToString().Replace(',', '.') + " " + (fontcolor.G / 255d).ToString().Replace(',', '.') + " " + (fontcolor.B / 255d).ToString().Replace(',', '.') + " rg\r\n            ";
        }

        public void SetAlignment(Alignment _align) {
            align = _align;
        }
        public void SetBold(bool bold) {
            this.bold = bold;
        }
        public void SetWritingCursor(double vertPos) {
            DocumentPosition = vertPos;
        }
        public void SetWritingCursor(double horiPos, double vertPos) {
            // This also moves the left margin for good, so later two-argument WriteLine calls
            // start at horiPos.
            LeftMargin = horiPos;
            DocumentPosition = vertPos;
        }
        public void WriteLineRightAlign(double x, double y, double fontsize, string text) {
            if (bold) {
                bold = false;
                WriteLineRightAlign(x + 0.2, y, fontsize, text);
                WriteLineRightAlign(x + 0.4, y, fontsize, text);
                bold = true;
            }
            // Characters are drawn from last to first, each as its own text block, starting at x
            // and moving left.
            int slength = text.Length;
            // Left alignment is switched on so that the WriteLine calls below take their direct
            // branch and do not come back here; right alignment is set again at the end.
            align = Alignment.left;
            for (int i = 1; i < (slength + 1); i++) {
                WriteLine(x, y, fontsize, text[slength - i].ToString());
                if (i != slength) {
                    if (text[slength - (i + 1)].ToString() == ",")  //"," andere Breite als normales Zeichen
                    {
                        // If the next character to the left is a comma, only a quarter step is
                        // used. For "1,5" at size 10 and x=500, the 5 goes at 500, the comma at
                        // 497.5 and the 1 at 492.5.
                        x -= fontsize / 4d;
                        continue;
                    }
                }
                x -= fontsize / 2d;
            }
            align = Alignment.right;
        }

        public void SetLineWidth(double width) {
            // w sets the stroke width used by later lines and outlines.
            Content += "\r\n" + width.ToString().Replace(",", ".") + " w\r\n";
        }

        /// <param name="r">Basis Wert 0 ist schwarz Wert 255 weiß</param>
        /// <param name="g">Basis Wert 0 ist schwarz Wert 255 weiß</param>
        /// <param name="b">Basis Wert 0 ist schwarz Wert 255 weiß</param>
        public void SetFontColor(double r, double g, double b) {
            // Color.FromArgb throws for values outside 0-255, and fractions are dropped by the int
            // cast. The value stored here is what DrawRectangle restores afterwards.
            fontcolor = System.Drawing.Color.FromArgb((int)r, (int)g, (int)b);
            Content += "\r\n" + (r / 255d).ToString().Replace(',', '.') + " " + (g / 255d).ToString().Replace(',', '.') + " " + (b / 255d).ToString().Replace(',', '.') + " rg\r\n            ";
        }
        #endregion
    }
}
