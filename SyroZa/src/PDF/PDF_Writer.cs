using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Drawing;
using SyroZa;

namespace PDF
{
    /// <summary>
    /// http://www.gnostice.com/gsd/gsd_PDF_reference_1_6.pdf für alles
    /// </summary>
    public class PDF_Writer
    {
        private List<PdfPage> Pages;
        private string Author;
        private string Creator;
        private int NumberPages;
        private string[] Objects;

        /// <summary>
        /// So psst in Gang
        /// Erst im Construktor immer die Seiten angeben
        /// Dann auf den Seiten Schreiben
        /// le fertig
        /// 
        /// Wenn man Schreibt muss man immer die Position angeben
        /// 
        /// wenn da pos.Doc steht ist es vom Doc an, pos.Page von Seitenanfang
        /// </summary>
        /// <param name="author"></param>
        /// <param name="creator"></param>
        /// <param name="number_pages"></param>
        /// <param name="page_titles"></param>
        public PDF_Writer(string author, string creator) : this(author, creator, 0, new string[0])
        {
        }

        public PDF_Writer(string author, string creator, int number_pages, string[] page_titles)
        {
            Author = author;
            Creator = creator;
            NumberPages = number_pages;
            Pages = new List<PdfPage>();

            List<string> page_tit = new List<string>();

            // When the title count differs from the page count, titles are padded with empty
            // strings. More titles than pages leaves the extras unused, since the loop stops at
            // NumberPages.
            if (page_titles.Length != number_pages)
            {
                // BugFix if page_titles is empty

                page_tit.AddRange(page_titles);
                // Runs zero times if there are more titles than pages, because the bound is then
                // negative.
                for (int i = 0; i < NumberPages-page_titles.Length; i++)
                {
                    page_tit.Add("");
                }
            }
            for (int i = 0; i < NumberPages; i++)
            {
                // BugFix if page_titles is empty
                if (page_titles.Length != number_pages)
                {
                    Pages.Add(new PdfPage(page_tit[i]));
                }
                else
                {
                    Pages.Add(new PdfPage(page_titles[i]));
                }
                
            }

        }

        /// <summary>
        /// Kalkuliert aus Fontsize und Text die Länge x der Schrift in mm
        /// </summary>
        /// <param name="fontsize"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static double CalcWidthOfString(double fontsize, string text)
        {
            double width = 0;
            foreach (char c in text)
            {
                width += GetWidthOfCharacter(fontsize, c);
            }

            // Converts the summed character widths with a fixed factor of 28.24. For fontsize 10
            // and "ab", this gives (0.0196316 + 0.0196316) * 10 * 28.24 ≈ 11.09.
            return (width * 28.24);
        }

        /// <summary>
        /// Von Hand geschätze widths der einzelnen Zeonchen kanannt als Arial
        /// 
        /// Kalkuliert von fontsize auf width
        /// 
        /// Annnahme fontsize = 6 == 1.75mm
        /// </summary>
        /// <param name="fontsize"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        public static double GetWidthOfCharacter(double fontsize, char c)
        {
            double results = 0;

            switch (c)
            {
                case 'c':
                case 'k':
                case 's':
                case 'v':
                case 'x':
                case 'y':
                case 'z':
                    results = 0.175789474;
                    break;

                case 'i':
                case 'j':
                case 'l':
                    results = 0.078947368;
                    break;
                case 'f':
                case 't':
                    results = 0.09789474;
                    break;
                case 'M':
                case 'm':
                    results = 0.29421;
                    break;
                case 'r':
                    results = 0.11736842;
                    break;
                case 'A':
                case 'B':
                case 'E':
                case 'K':
                case 'P':
                case 'S':
                case 'V':
                case 'X':
                case 'Y':
                case 'Ä':
                    results = 0.234737;
                    break;
                case 'C':
                case 'D':
                case 'H':
                case 'N':
                case 'R':
                case 'U':
                case 'w':
                case 'Ü':
                    results = 0.254737;
                    break;
                case 'G':
                case 'O':
                case 'Q':
                case 'Ö':
                    results = 0.27421;
                    break;
                case 'F':
                case 'T':
                case 'Z':
                    results = 0.215789;
                    break;
                case 'L':
                case 'a':
                case 'b':
                case 'd':
                case 'e':
                case 'g':
                case 'h':
                case 'n':
                case 'o':
                case 'p':
                case 'q':
                case 'u':
                case 'ß':
                case 'ä':
                case 'ö':
                case 'ü':
                    results = 0.196316;
                    break;

                case 'I':
                    results = 0.0984211;
                    break;
                case 'J':
                    results = 0.1768421;
                    break;
                case 'W':
                    results = 0.33263;
                    break;
                case ' ':
                    results = 0.0980921;
                    break;
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    results = 0.19631580;
                    break;
                case ':':
                    results = 0.09789474;
                    break;

                // Any character not listed, including punctuation other than ':' and space, uses
                // this average width, so estimates for such text are approximate.
                default:
                    results = 0.168;
                    break;
            }

            // The table values are per fontsize 10, so the result scales linearly. For example,
            // 'm' at fontsize 12 gives 0.29421 / 10 * 12 ≈ 0.353.
            return (results / 10 * fontsize);
        }

        /// <summary>
        /// Schreibt den Text an die gegebene Stelle X und Y auf der gegebenen Seite mit gegebener Fontsize
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="fontsize"></param>
        /// <param name="text"></param>
        /// <param name="pagenumber"></param>
        public void WriteLine(double x, double y, double fontsize, string text, int pagenumber)
        {
            // Equivalent to Pages.Count >= pagenumber. Otherwise one page is appended, so the
            // index works only when pagenumber is exactly one past the last page. A larger gap
            // throws ArgumentOutOfRangeException, as does pagenumber 0 or less.
            if (Pages.Count > (pagenumber - 1))
            {
                Pages[pagenumber - 1].WriteLine(x, y, fontsize, text);
            }
            else
            {
                // Auto-added pages are titled "Seite " plus their 1-based number.
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].WriteLine(x, y, fontsize, text);
            }
        }

        /// <summary>
        /// Schreibt den Text mit gegebener Fontsize an naechster Position auf der gegebenen Seite 
        /// </summary>
        /// <param name="fontsize"></param>
        /// <param name="text"></param>
        /// <param name="pagenumber"></param>
        public void WriteLine(double fontsize, string text, int pagenumber)
        {
            if (Pages.Count > (pagenumber - 1))
            {
                Pages[pagenumber - 1].WriteLine(fontsize, text);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].WriteLine(fontsize, text);
            }
        }

        /// <summary>
        /// Schreibt den Text an die gegebene Stelle X auf der gegebenen Seite mit gegebener Fontsize
        /// </summary>
        /// <param name="x"></param>
        /// <param name="fontsize"></param>
        /// <param name="text"></param>
        /// <param name="pagenumber"></param>
        public void WriteLine(double x, double fontsize, string text, int pagenumber)
        {
            if (Pages.Count > (pagenumber - 1))
            {
                Pages[pagenumber - 1].WriteLine(x, fontsize, text);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].WriteLine(x, fontsize, text);
            }
        }

        /// <summary>
        /// Zeichnet eine Linie von (x_Start/y_Start) bis (x_End/y_End)
        /// </summary>
        /// <param name="x_Start"></param>
        /// <param name="y_Start"></param>
        /// <param name="x_End"></param>
        /// <param name="y_End"></param>
        /// <param name="pagenumber"></param>
        public void DrawLine(double x_Start, double y_Start, double x_End, double y_End, int pagenumber)
        {
            if (Pages.Count > (pagenumber - 1))
            {
                Pages[pagenumber - 1].DrawLine(x_Start, y_Start, x_End, y_End);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].DrawLine(x_Start, y_Start, x_End, y_End);
            }
        }

        /// <summary>
        /// Zeichnet ein leeres oder gefülltes Recktangle an Position und mit angegebenen Dimensionen auf der gegebenen Seite
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="color"></param>
        /// <param name="fillstyle"></param>
        /// <param name="pagenumber"></param>
        public void DrawRectangle(double x, double y, double width, double height, Color color, RectangleStyle fillstyle, int pagenumber)
        {
            if (Pages.Count > (pagenumber - 1))
            {
                Pages[pagenumber - 1].DrawRectangle(x, y, width, height, color, fillstyle);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].DrawRectangle(x, y, width, height, color, fillstyle);
            }
        }

        /// <summary>
        /// Stellt Text alignment auf dieser Seite ein
        /// </summary>
        /// <param name="align"></param>
        /// <param name="pagenumber"></param>
        public void SetAlignment(Alignment align, int pagenumber)
        {
            if (Pages.Count > (pagenumber - 1))
            {
                Pages[pagenumber - 1].SetAlignment(align);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].SetAlignment(align);
            }
        }

        /// <summary>
        /// stellt ein ob Schrift auf dieser Seite &lt;b&gt; ist
        /// </summary>
        /// <param name="bold"></param>
        /// <param name="pagenumber"></param>
        public void SetBold(bool bold, int pagenumber)
        {
            if (Pages.Count >= pagenumber)
            {
                Pages[pagenumber - 1].SetBold(bold);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].SetBold(bold);
            }
            
        }

        /// <summary>
        /// Setzt den Schreibcursor folgenden WriteLine Befehlen ab der gegebenen Position
        /// </summary>
        /// <param name="vertPos"></param>
        /// <param name="pagenumber"></param>
        public void SetWritingCursor(double vertPos, int pagenumber)
        {
            if (Pages.Count > pagenumber - 1)
            {
                Pages[pagenumber - 1].SetWritingCursor(vertPos);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].SetWritingCursor(vertPos);
            }
        }

        /// <summary>
        /// Setzt den Schreibcursor folgenden WriteLine Befehlen ab der gegebenen Position
        /// </summary>
        /// <param name="horiPos"></param>
        /// <param name="vertPos"></param>
        /// <param name="pagenumber"></param>
        public void SetWritingCursor(double horiPos, double vertPos, int pagenumber)
        {
            if (Pages.Count > pagenumber - 1)
            {
                Pages[pagenumber - 1].SetWritingCursor(horiPos,vertPos);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].SetWritingCursor(horiPos, vertPos);
            }
        }

        /// <summary>
        /// Stellt Linienbreite für die Linien auf der gegebenen Seite
        /// </summary>
        /// <param name="width"></param>
        /// <param name="pagenumber"></param>
        public void SetLineWidth(double width, int pagenumber)
        {
            if (Pages.Count > pagenumber - 1)
            {
                Pages[pagenumber - 1].SetLineWidth(width);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].SetLineWidth(width);
            }
        }

        /// <summary>
        /// Stellt Schriftfarbe für die Schrift auf der gegebenen Seite mit WriteLine
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="pagenumber"></param>
        public void SetFontColor(double r, double g, double b, int pagenumber)
        {
            if (Pages.Count > pagenumber - 1)
            {
                Pages[pagenumber - 1].SetFontColor(r, g, b);
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].SetFontColor(r, g, b);
            }
        }

        /// <summary>
        /// Set the distance of the horizontal lines on the page. This value is later added to the current maxVert value if WriteLine is called
        /// </summary>
        /// <param name="d"></param>
        /// <param name="pagenumber"></param>
        public void SetLineSpace(double d, int pagenumber)
        {
            if (Pages.Count >= pagenumber)
            {
                Pages[pagenumber - 1].lineSpace = d;
            }
            else
            {
                Pages.Add(new PdfPage("Seite " + (Pages.Count + 1).ToString()));
                Pages[pagenumber - 1].lineSpace = d;
            }
        }

        /// <summary>
        /// Gibt die Distance zwischen den Horizontalen Linien zurück
        /// Returns 0 if page doesn't exist
        /// </summary>
        /// <param name="pagenumber"></param>
        /// <returns></returns>
        public double GetLineSpace(int pagenumber)
        {
            // Pages numbered beyond the list return 0. pagenumber 0 or less still throws because
            // the index becomes negative.
            if (Pages.Count > pagenumber - 1)
            {
                return Pages[pagenumber - 1].lineSpace;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Setzt lineSpace wieder auf den Standardwert
        /// </summary>
        /// <param name="pagenumber"></param>
        public void ResetLineSpace(int pagenumber)
        {
            // Any failure, such as a page number out of range, is swallowed silently, and no page
            // is appended here, unlike the setters.
            try
            {
                Pages[pagenumber-1].ResetLineSpace();
            }catch
            {

            }
        }

        /// <summary>
        /// Erstellt das PDF-Dokument
        /// </summary>
        /// <returns>Den finalen Zustant des PDF-Dokument en Textform</returns>
        public string CreatePDF()
        {
            // The page count is taken from the list, not from the constructor argument, because
            // the Write, Draw and Set methods can append pages.
            NumberPages = Pages.Count;
            // Array layout: 3 fixed objects (info, font descriptor, font), one content stream per
            // page, the Pages tree, the resource dictionary, one Page object per page, the
            // catalog, and a final slot for the xref table and trailer. With 2 pages that is 6 + 4
            // + 1 = 11 slots.
            Objects = new string[6 + 2 * NumberPages + 1];

            string SPACE = "\r\n";
            string END_OBJ = " 0 R>>\r\nendobj\r\n";

            Objects[0] = "%PDF-1.4" + SPACE + "1 0 obj<< /Author (" + Author + ") /Creator (" + Creator + ")>>\r\nendobj\r\n";

            // dimensions of text
            Objects[1] = SPACE + "2 0 obj<< /Type /FontDescriptor /FontBBox [-665 -325 2000 1006] /CapHeight 500 /ItalicAngle 0 /MaxWidth 2665 /XHeight 250 /StemV 72 /Leading 33 /Ascent 728 /StemH 72 /AvgWidth 441 /Descent -210 /MissingWidth 441 /FontName /Arial /Flags 32>>\r\nendobj\r\n";

            //Font type and size
            Objects[2] = SPACE + "3 0 obj<< /Type /Font /Subtype /TrueType /BaseFont /Arial /Encoding /WinAnsiEncoding /FontDescriptor 2 0 R /FirstChar 30 /LastChar 255 /Widths [750 750 278 278 355 556 556 889 667 191 333 333 389 584 278 333 278 278 556 556 556 556 556 556 556 556 556 556 278 278 584 584 584 556 1015 667 667 722 722 667 611 778 722 278 500 667 556 833 722 778 667 778 722 667 611 722 667 944 667 667 611 278 278 278 469 556 333 556 556 500 556 556 278 556 556 222 222 500 222 833 556 556 556 556 333 500 278 556 500 722 500 500 500 334 260 334 584 750 556 750 222 556 333 1000 556 556 333 1000 667 333 1000 750 611 750 750 222 222 333 333 350 556 1000 333 1000 500 333 944 750 500 667 278 333 556 556 556 556 260 556 333 737 370 556 584 333 737 552 400 549 333 333 333 576 537 278 333 333 365 556 834 834 834 611 667 667 667 667 667 667 1000 722 667 667 667 667 278 278 278 278 722 722 778 778 778 778 778 584 778 722 722 722 722 667 667 611 556 556 556 556 556 556 889 500 556 556 556 556 278 278 278 278 556 556 556 556 556 556 556 549 611 556 556 556 556 500 556 500]>>\r\nendobj\r\n";


            for (int i = 0; i < NumberPages; i++)
            {
                // Content stream i is object 4+i. /Length comes from the page and must match the
                // bytes between "stream" and "endstream" for readers that trust it.
                Objects[3 +i] = (4 + i) + " 0 obj<< /Length " + Pages[i].Length + ">>stream" + SPACE + Pages[i].Content + SPACE + "endstream" + SPACE + "endobj" + SPACE ;
            }

            string pages_ids = "";
            for (int i = 0; i < NumberPages; i++)
            {
                // Page objects start right after the content streams, the Pages tree and the
                // resource dictionary, so the first page is object 6+N.
                pages_ids += (6 + NumberPages + i).ToString() + " 0 R ";
            }
            // Drops the trailing blank. With zero pages the string is empty and Remove(-1) throws,
            // so CreatePDF needs at least one page.
            pages_ids = pages_ids.Remove(pages_ids.Length - 1);
            // Object numbers run one ahead of array indices, so the Pages tree at index 3+N is
            // object 4+N. With 2 pages it is object 6 and its Kids are objects 7 and 8.
            Objects[(3+NumberPages)] = SPACE + (4 + NumberPages) + " 0 obj" + "<< /Type /Pages /Kids [" + pages_ids +"] /MediaBox [0 0 595 842] /Count " + NumberPages + ">>\r\nendobj\r\n";

            Objects[(4 + NumberPages)] = SPACE + (5 + NumberPages) + " 0 obj<< /Font << /F14 3 0 R>>>>\r\nendobj\r\n";



            for (int i = 0; i < NumberPages; i++)
            {
                // Every page shares the single resource dictionary (object 5+N), which maps /F14
                // to the Arial font object 3.
                Objects[(5 + NumberPages) + i] = SPACE + (6 + NumberPages + i) + " 0 obj" + "<< /Type /Page /Contents " + (4 + i) + " 0 R /Resources " + (5 + NumberPages) + " 0 R /Parent " + (4 + NumberPages) + " 0 R>>" + SPACE + "endobj" + SPACE;
            }


            // The catalog is the last real object and is the one the trailer names as /Root.
            Objects[(5 + 2 * NumberPages) + 0] = SPACE + (6 + 2 * NumberPages) + " 0 obj" + "<< /Type /Catalog /Pages " + (4 + NumberPages) + " 0 R >>" + SPACE + "endobj" + SPACE;

            // setting up the things
            int i1 = Objects.Length;
            // The xref subsection counts entries 0 to i1-1, with entry 0 being the free-list head.
            // Objects 1 to i1-1 are the i1-1 real objects, so the count i1 matches the slot count.
            Objects[i1-1] = "xref" + SPACE + "0 " +i1 + SPACE + "0000000000 65535 f ";

            for (int i = 0; i < i1-1; i++)
            {
                // Each offset is the summed length of all earlier slots, which only equals the
                // byte offset while every character encodes as one byte. Most slots begin with
                // SPACE, so their object starts two characters after the slot.
                Objects[i1 - 1] += SPACE + Helpers.TrimStringRight((GetStartOfObject(i) + (Objects[i].StartsWith(SPACE) ? 2 : 0)).ToString(),10) +  " 00000 n ";
            }

            // Trailer

            Objects[i1 - 1] += SPACE + "trailer" + SPACE + "<< /Size " + i1 + " /Root " + (i1-1) + " 0 R /Info 1 0 R >>" + SPACE + "startxref" + SPACE + GetStartOfObject(i1-1) + SPACE + "%%EOF" + SPACE + SPACE;


            string Outp = "";
            foreach (string Obj in Objects)
            {
                Outp += Obj;
            }

            return Outp;
        }

        /// <summary>
        /// Gibt die Position eines bestimmten Objects in Bytes im Dokument zurück
        /// wichtig für xref-Table
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public long GetStartOfObject(int idx)
        {
            long Byte = 0;
            // Object 0 gets a fixed offset of 10 rather than 0, so the first xref entry after the
            // free entry is 10 regardless of the header length.
            if (idx == 0)
            {
                return 10;
            }

            // Needs Objects filled by CreatePDF, since it is null until then. Summing uses string
            // length, so non-ASCII author, creator or page text makes every later offset disagree
            // with the encoded bytes.
            for (int i = 0; i < idx; i++)
            {
                Byte += Objects[i].Length;
            }
            return Byte;
        }

        /// <summary>
        /// (BIG OLD!) Erstellt das PDF-Dokument
        /// </summary>
        /// <returns>Den finalen Zustant des PDF-Dokument en Textform</returns>
        public string CreatePDF_old()
        {
            NumberPages = Pages.Count;
            // Slot layout here adds one outline item per page plus an outline root, giving 8 + 3N
            // slots.
            Objects = new string[8 + NumberPages * 3];

            Objects[0] = "%PDF-1.4" + "\r\n" + "% „† " + "\r\n" + "1 0 obj<< /Author (" + Author + ") /Creator (" + Creator + ")>>\r\nendobj\r\n";

            // dimensions of text
            Objects[1] = "\r\n2 0 obj<< /Type /FontDescriptor /FontBBox [-665 -325 2000 1006] /CapHeight 500 /ItalicAngle 0 /MaxWidth 2665 /XHeight 250 /StemV 72 /Leading 33 /Ascent 728 /StemH 72 /AvgWidth 441 /Descent -210 /MissingWidth 441 /FontName /Arial /Flags 32>>\r\nendobj\r\n";

            //Font type and size
            Objects[2] = "\r\n3 0 obj<< /Type /Font /Subtype /TrueType /BaseFont /Arial /Encoding /WinAnsiEncoding /FontDescriptor 2 0 R /FirstChar 30 /LastChar 255 /Widths [750 750 278 278 355 556 556 889 667 191 333 333 389 584 278 333 278 278 556 556 556 556 556 556 556 556 556 556 278 278 584 584 584 556 1015 667 667 722 722 667 611 778 722 278 500 667 556 833 722 778 667 778 722 667 611 722 667 944 667 667 611 278 278 278 469 556 333 556 556 500 556 556 278 556 556 222 222 500 222 833 556 556 556 556 333 500 278 556 500 722 500 500 500 334 260 334 584 750 556 750 222 556 333 1000 556 556 333 1000 667 333 1000 750 611 750 750 222 222 333 333 350 556 1000 333 1000 500 333 944 750 500 667 278 333 556 556 556 556 260 556 333 737 370 556 584 333 737 552 400 549 333 333 333 576 537 278 333 333 365 556 834 834 834 611 667 667 667 667 667 667 1000 722 667 667 667 667 278 278 278 278 722 722 778 778 778 778 778 584 778 722 722 722 722 667 667 611 556 556 556 556 556 556 889 500 556 556 556 556 278 278 278 278 556 556 556 556 556 556 556 549 611 556 556 556 556 500 556 500]>>\r\nendobj\r\n";

            for (int i = 0; i < NumberPages; i++)
            {
                Objects[3 + i] = (4 + i).ToString() + " 0 obj<< /Length " + Pages[i].Length + ">>stream \r\n" + Pages[i].Content + "\r\nendstream\r\nendobj\r\n";
            }

            string pages_ids = "";
            for (int i = 0; i < NumberPages; i++)
            {
                pages_ids += (6 + NumberPages + i).ToString() + " 0 R ";
            }
            pages_ids = pages_ids.Remove(pages_ids.Length - 1);
            Objects[(3 + NumberPages)] = "\r\n" + (4 + NumberPages).ToString() + " 0 obj<< /Type /Pages /Kids [" + pages_ids +"] /Resources 13 0 R /MediaBox [0 0 595 842] /Count " + NumberPages + ">>\r\nendobj\r\n";

            Objects[(4 + NumberPages)] = "\r\n" + (5 + NumberPages).ToString() + " 0 obj<< /Font << /F14 3 0 R>>>>\r\nendobj\r\n";



            for (int i = 0; i < NumberPages; i++)
            {
                Objects[(5 + NumberPages) + i] = "\r\n" + (6 + NumberPages + i).ToString() + " 0 obj<< /Type /Page /Contents " + (4 + i).ToString() + " 0 R /Resources " + (5 + NumberPages).ToString() + " 0 R /Parent " + (4 + NumberPages).ToString() + " 0 R>>\r\nendobj\r\n";
            }


            // The outline root's /Last and /Count are computed from the slot layout, not from the
            // item objects written below.
            Objects[(5 + 2 * NumberPages) + 0] = "\r\n" + (6 + 2 * NumberPages).ToString() + " 0 obj<< /First " + (7 + 2 * NumberPages).ToString() + " 0 R /Last " + (7 + 3 * NumberPages).ToString() + " 0 R /Count " + (NumberPages+1).ToString() + ">>" + "\r\nendobj\r\n";

            for (int i = 0; i < NumberPages; i++)
            {
                // Middle items get both /Next and /Prev. The first item has no /Prev and the last
                // has no /Next. With one page the first branch wins, so that single item still
                // carries /Next.
                if (i != 0 && (i + 1) != NumberPages)
                {
                    Objects[(6 + 2 * NumberPages) + i] = "\r\n" + (7 + 2 * NumberPages + i).ToString() + " 0 obj<< /Next " + (8 + 2 * NumberPages + i).ToString() + " 0 R /Dest [" + (6 + NumberPages + i).ToString() + " 0 R /XYZ null 842 null] /Title (" + Pages[i].Title + ") /Prev " + (7 + 2 * NumberPages + i).ToString() + " 0 R  /Parent " + (6 + 2 * NumberPages).ToString() + " 0 R>>" + "\r\nendobj\r\n";
                }
                else if (i == 0)
                {
                    Objects[(6 + 2 * NumberPages) + i] = "\r\n" + (7 + 2 * NumberPages + i).ToString() + " 0 obj<< /Next " + (8 + 2 * NumberPages + i).ToString() + " 0 R /Dest [" + (6 + NumberPages + i).ToString() + " 0 R /XYZ null 842 null] /Title (" + Pages[i].Title + ") /Parent " + (6 + 2 * NumberPages).ToString() + " 0 R>>" + "\r\nendobj\r\n";
                }
                else if ((i + 1) == NumberPages)
                {
                    Objects[(6 + 2 * NumberPages) + i] = "\r\n" + (7 + 2 * NumberPages + i).ToString() + " 0 obj<< /Dest [" + (6 + NumberPages + i).ToString() + " 0 R /XYZ null 842 null] /Title (" + Pages[i].Title + ") /Parent " + (6 + 2 * NumberPages).ToString() + " 0 R>>" + "\r\nendobj\r\n";
                }
            }


            Objects[(6 + 3 * NumberPages)] = "\r\n" + (7 + 3 * NumberPages).ToString() + " 0 obj<< /Type /Catalog /Pages " + (4 + NumberPages).ToString() + " 0 R /Outlines " + (6 + 2 * NumberPages).ToString() + " 0 R /PageMode /UseOutlines>>" + "\r\nendobj\r\n";


            // Set Up the things
            Objects[(7 + 3 * NumberPages)] = "\r\nxref\r\n0 " + (8 + 3 * NumberPages).ToString() + 

                "\r\n0000000000 65535 f " + 
                "\r\n0000000015 00000 n " + 

                "\r\n0000000240 00000 n " + 

                "\r\n0000006023 00000 n " + 

                "\r\n0000006060 00000 n " + 

                "\r\n0000011841 00000 n " + 

                "\r\n0000011861 00000 n " + 

                "\r\n0000012109 00000 n " + 

                "\r\n0000013174 00000 n " + 

                "\r\n0000013436 00000 n " + 

                "\r\n0000014511 00000 n " + 

                "\r\n0000014770 00000 n " + 

                "\r\n0000015861 00000 n " + 

                "\r\n0000015987 00000 n " + 

                "\r\n0000016061 00000 n " + 

                "\r\n0000016151 00000 n " + 

                "\r\n0000016232 00000 n " + 

                "\r\n0000016288 00000 n " + 

                "\r\n0000016450 00000 n " + 

                "\r\n0000016608 00000 n " + "\r\ntrailer\r\n<< /Size " + (8 + 3*NumberPages).ToString() + " /Root " + (7 + 3*NumberPages).ToString() + " 0 R /Info 1 0 R /ID [(å? ®©²‘ñ †?=„Õ\\rÎ) (å? ®©²‘ñ †?=„Õ\\rÎ)]>>\r\nstartxref\r\n16697\r\n%%EOF\r\n\r\n";



            //Creating the things

            string Outp = "";
            foreach (string Obj in Objects)
            {
                Outp += Obj;
            }


            return Outp;
        }
    }
}
