using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Grid
{
    public unsafe partial class GridControl
    {
        /// <summary>
        /// The header docks at the top, the vertical bar right and the horizontal bar at the
        /// bottom; the rows fill the rest, all one line high. Both bars stay hidden until the
        /// content or the columns need them.
        /// </summary>
        public GridControl()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;

            font = new Font("Arial", 9);
            lineHeight = font.Height + 4;
            penBlack = new Pen(Color.Black);
            penRed = new Pen(Color.Red);
            brushWhite = new SolidBrush(Color.White);
            brushLightBlue = new SolidBrush(Color.FromArgb(232, 240, 255));
            brushWhiteSelected = new SolidBrush(Color.FromArgb(182, 189, 210));
            brushLightBlueSelected = new SolidBrush(Color.FromArgb(172, 179, 200));

            heights = new DwordArray();
            cacheIndices = new DwordArray();
            rows = new Hashtable();
            navigation = "";
            selRow = -1;
            selId = -1;
            selScreenIdx = -1;
            panningX = -1;
            panningY = -1;
            cacheLineHeight = -1;

            renderer = new Renderer();
            renderer.setHeight(lineHeight);

            header = new Header();
            header.Height = lineHeight + 4;
            header.Dock = DockStyle.Top;
            header.OnColumnResized += new Header.OnColumnResizedHandler(OnColumnResized);
            header.OnColumnMoved += new Header.OnColumnMovedHandler(OnColumnMoved);
            header.OnColumnHide += new Header.OnColumnHideHandler(OnColumnHide);
            header.OnColumnShow += new Header.OnColumnShowHandler(OnColumnShow);
            renderer.Columns = header.getColumns();

            vbar = new VScrollBar();
            vbar.Dock = DockStyle.Right;
            vbar.Visible = false;
            vbar.Scroll += new ScrollEventHandler(OnScroll);
            hbar = new HScrollBar();
            hbar.Dock = DockStyle.Bottom;
            hbar.Visible = false;
            hbar.Scroll += new ScrollEventHandler(OnScroll);

            // The last control added docks first: the horizontal bar spans the whole width.
            Controls.Add(header);
            Controls.Add(vbar);
            Controls.Add(hbar);

            timer = new Timer();
            timer.Interval = panningTimerInterval;
            timer.Tick += new EventHandler(OnTimer);
            requeryTimer = new Timer();
            requeryTimer.Tick += new EventHandler(OnRequeryTimer);
            navigationTimer = new Timer();
            navigationTimer.Interval = navigationResetTime;
            navigationTimer.Tick += new EventHandler(OnNavigationTimer);
        }

        /// <summary>
        /// Lays out the screen rows below the header: heights holds the top of each row and, last,
        /// the bottom of the last whole row. Returns true when the rows changed.
        /// </summary>
        private bool recalcHeights()
        {
            int top = header.Height;
            int height = ClientRectangle.Height - top - (hbar.Visible ? hbar.Height : 0);
            int n = height > lineHeight ? height / lineHeight : 1;

            if (n == nDisplayed && height == oldHeight && heights.count() == n + 1)
                return false;

            heights.clear();
            for (int i = 0; i <= n; i++)
                heights.add(top + i * lineHeight);
            nDisplayed = n;
            oldHeight = height;
            return true;
        }

        /// <summary>
        /// The rectangle of a screen row (0 is the top row shown), as wide as the client area less
        /// the vertical bar; empty for a row that is not on screen.
        /// </summary>
        public virtual Rectangle getRowRectangle(int screenIdx)
        {
            if (screenIdx < 0 || screenIdx >= nDisplayed || screenIdx + 1 >= heights.count())
                return Rectangle.Empty;

            int width = ClientRectangle.Width - (vbar.Visible ? vbar.Width : 0);
            return new Rectangle(0, heights.get(screenIdx), width, heights.get(screenIdx + 1) - heights.get(screenIdx));
        }

        /// <summary>
        /// The screen row under y, or -1 above or below the rows.
        /// </summary>
        private int getScreenIdxFromY(int y)
        {
            for (int i = 0; i < nDisplayed && i + 1 < heights.count(); i++)
            {
                if (y >= heights.get(i) && y < heights.get(i + 1))
                    return i;
            }
            return -1;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            OnResize(false);
        }

        /// <summary>
        /// Paints into the bitmap first: the rows alternate white and light blue, the selected one
        /// darker, and the renderer draws their cells through a device context of the bitmap. The
        /// panning anchor shows as a red circle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle area = ClientRectangle;
            if (area.Width <= 0 || area.Height <= 0)
                return;

            if (bitmap == null || bitmap.Width != area.Width || bitmap.Height != area.Height)
            {
                if (bmpGraphics != null)
                    bmpGraphics.Dispose();
                if (bitmap != null)
                    bitmap.Dispose();
                bitmap = new Bitmap(area.Width, area.Height);
                bmpGraphics = Graphics.FromImage(bitmap);
            }
            bmpGraphics.FillRectangle(brushWhite, area);

            int nRows = 0;
            if (content != null)
                nRows = Math.Min(nDisplayed, content.count() - topIdx);
            for (int i = 0; i < nRows; i++)
            {
                bool selected = (topIdx + i == selRow);
                if ((topIdx + i) % 2 == 0)
                    bmpGraphics.FillRectangle(selected ? brushWhiteSelected : brushWhite, getRowRectangle(i));
                else
                    bmpGraphics.FillRectangle(selected ? brushLightBlueSelected : brushLightBlue, getRowRectangle(i));
            }

            IntPtr dc = bmpGraphics.GetHdc();
            try
            {
                for (int i = 0; i < nRows; i++)
                {
                    Row row = getRowFromCache(topIdx + i);
                    if (row == null)
                    {
                        row = content.getRow(topIdx + i);
                        addRowToCache(topIdx + i, row);
                    }
                    renderer.selected = (topIdx + i == selRow);
                    renderer.focussed = Focused;
                    renderer.render(row, dc, -hbar.Value, heights.get(i), header.getColumnsWidth(), lineHeight);
                }
            }
            finally
            {
                bmpGraphics.ReleaseHdc(dc);
            }

            if (Focused && selRow >= topIdx && selRow < topIdx + nRows)
            {
                Rectangle rect = getRowRectangle(selRow - topIdx);
                bmpGraphics.DrawRectangle(penBlack, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            }

            if (panningX >= 0)
                bmpGraphics.DrawEllipse(penRed, panningX - panningDist, panningY - panningDist, 2 * panningDist, 2 * panningDist);

            e.Graphics.DrawImage(bitmap, 0, 0);
        }

        /// <summary>
        /// A click while panning ends it. The middle button anchors panning at the point. Left and
        /// right select the row under the mouse; right raises RowRightClickEvent, left starts a
        /// drag selection and, on a mark column, raises ClickOnMarkEvent.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int colIdx;
            int border;

            Focus();

            if (panningX >= 0)
            {
                timer.Stop();
                Capture = false;
                panningX = -1;
                panningY = -1;
                panningAnchored = false;
                Cursor = Cursors.Default;
                Invalidate();
                return;
            }

            if (e.Button == MouseButtons.Middle)
            {
                panningX = e.X;
                panningY = e.Y;
                panningDriftY = 0;
                panningDriftTimer = panningTimerInterval;
                Capture = true;
                Cursor = Cursors.NoMoveVert;
                timer.Interval = panningTimerInterval;
                timer.Start();
                Invalidate();
                return;
            }

            int screenIdx = getScreenIdxFromY(e.Y);
            if (content == null || screenIdx < 0 || topIdx + screenIdx >= content.count())
                return;

            select(topIdx + screenIdx);

            if (e.Button == MouseButtons.Right)
            {
                raise_RowRightClickEvent(selId, e.Location);
                return;
            }

            mouseDownInside = true;
            Capture = true;

            header.getColumnsWidth();
            header.getColumnIdxFromCoord(e.X + hbar.Value, 0, &colIdx, &border);
            if (colIdx >= 0 && header.getColumn(colIdx).isMark)
                raise_ClickOnMarkEvent(selId, colIdx, header.getColumn(colIdx).name);
        }

        /// <summary>
        /// While panning, the distance from the anchor sets the drift; while dragging a selection,
        /// leaving the rows above or below scrolls that way, and inside them selects the row under
        /// the mouse.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            int rate;
            int interval;

            if (panningX >= 0)
            {
                int dy = e.Y - panningY;
                if (Math.Abs(dy) <= panningDist)
                {
                    panningDriftY = 0;
                }
                else
                {
                    calcDriftRate(Math.Abs(dy), &rate, &interval);
                    panningDriftY = dy < 0 ? -rate : rate;
                    panningDriftTimer = interval;
                }
                return;
            }

            if (!mouseDownInside || content == null || heights.count() == 0)
                return;

            int top = heights.get(0);
            int bottom = heights.get(heights.count() - 1);
            panningUp = e.Y < top;
            panningDown = e.Y >= bottom;
            if (panningUp || panningDown)
            {
                calcDriftRate(panningUp ? top - e.Y : e.Y - bottom, &rate, &interval);
                panningDriftY = panningUp ? -rate : rate;
                panningDriftTimer = interval;
                if (!timer.Enabled)
                    timer.Start();
            }
            else
            {
                timer.Stop();
                int screenIdx = getScreenIdxFromY(e.Y);
                if (screenIdx >= 0 && topIdx + screenIdx < content.count())
                    select(topIdx + screenIdx);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (selRow >= 0 && selId >= 0)
                raise_RowDoubleClickEvent(selId);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// Fires once the user has been idle for the requery interval; with autoUpdateEnabled the
        /// content is asked to refresh itself.
        /// </summary>
        protected virtual void OnRequeryTimer(Object o, EventArgs e)
        {
            requeryTimer.Stop();
            if (autoUpdateEnabled && content != null)
                content.refresh();
        }

        private void cleanup()
        {
            if (content != null)
                content.OnContentChanged -= new Content.OnContentChangedHandler(OnContentChanged);
            content = null;

            timer.Dispose();
            requeryTimer.Dispose();
            navigationTimer.Dispose();
            renderer.Dispose();
            penBlack.Dispose();
            penRed.Dispose();
            brushWhite.Dispose();
            brushLightBlue.Dispose();
            brushWhiteSelected.Dispose();
            brushLightBlueSelected.Dispose();
            font.Dispose();
            if (bmpGraphics != null)
                bmpGraphics.Dispose();
            if (bitmap != null)
                bitmap.Dispose();
            rows.Clear();
            heights.clear();
            cacheIndices.clear();
        }
    }
}
