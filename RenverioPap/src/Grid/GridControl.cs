/*
 * Draws a scrollable grid of rows from a Content source under a column header, with its own
 * vertical and horizontal scroll bars. setContent subscribes to the source, and each content
 * change runs OnContentChanged. That clears the row cache, finds the selected row again by its id,
 * and lets OnResize fit both bars to the rows and columns. The selection is held three ways:
 * selRow as an index, selId as the content's id, and selScreenIdx as its offset from topIdx, the
 * first visible row. The select overloads and OnVScroll keep these in step. Keys, the wheel and
 * mouse panning all end in select or OnVScroll, which restart the requery timer through
 * indicateBusy.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Grid
{
    public unsafe partial class GridControl : ScrollableControl
    {

        public delegate void ClickOnMarkEventHandler(int rowId, int columnId, String MarkName);
        public delegate void RowDoubleClickEventHandler(int rowId);
        public delegate void RowRightClickEventHandler(int rowId, Point pos);


        public virtual event ClickOnMarkEventHandler ClickOnMarkEvent;
        /// <summary>
        /// The handler is copied to a local before the check, so a subscriber removed between the
        /// null test and the call cannot cause a null call. With no subscribers, nothing happens.
        /// </summary>
        protected virtual void raise_ClickOnMarkEvent(int value0, int value1, String value2)
        {
            ClickOnMarkEventHandler handler = null;
            handler = this.ClickOnMarkEvent;
            if ((handler != null))
            {
                handler(value0, value1, value2);
            }
        }

        public virtual event RowDoubleClickEventHandler RowDoubleClickEvent;
        /// <summary>
        /// Same copy-then-call pattern as raise_ClickOnMarkEvent; the argument is a content row id.
        /// </summary>
        protected virtual void raise_RowDoubleClickEvent(int value0)
        {
            RowDoubleClickEventHandler handler = null;
            handler = this.RowDoubleClickEvent;
            if ((handler != null))
            {
                handler(value0);
            }
        }

        public virtual event RowRightClickEventHandler RowRightClickEvent;
        protected virtual void raise_RowRightClickEvent(int value0, Point value1)
        {
            RowRightClickEventHandler handler = null;
            handler = this.RowRightClickEvent;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }


        public bool autoUpdateEnabled = false;
        private Content content;
        private Renderer renderer;
        private bool stateFlag;
        /// <summary>
        /// Index of the first visible row. The vertical bar's Value is set to it whenever the grid
        /// scrolls itself.
        /// </summary>
        private int topIdx;
        /// <summary>
        /// Number of rows that fit on screen. OnResize copies it into vbar.LargeChange, and paging
        /// and clamping use it as the page size.
        /// </summary>
        private int nDisplayed;
        private int lineHeight;
        private int oldHeight;
        private VScrollBar vbar;
        private HScrollBar hbar;
        private Header header;
        private Pen penBlack;
        private Pen penRed;
        private Brush brushBlack;
        private Brush brushWhite;
        private Brush brushLightBlue;
        private Brush brushWhiteSelected;
        private Brush brushLightBlueSelected;
        private Brush brushYellow;
        private Font font;
        private Bitmap bitmap;
        private Graphics bmpGraphics;
        private Timer timer;
        private Timer requeryTimer;
        private Timer navigationTimer;
        private DwordArray heights;
        /// <summary>
        /// Row cache keyed by the row index written as a decimal string. It is emptied on every
        /// content change.
        /// </summary>
        private Hashtable rows;
        private DwordArray cacheIndices;
        /// <summary>
        /// Set to -1 to mark the cached layout stale, by OnResize, OnHScroll and clearCache.
        /// </summary>
        private int cacheLineHeight;
        private int cacheSize;
        private sbyte* cacheBuf;
        private int cacheBufSz;
        /// <summary>
        /// Anchor of mouse panning. Any negative value means panning is off, and ending panning
        /// resets both coordinates to -1.
        /// </summary>
        private int panningX;
        private int panningY;
        private bool panningAnchored;
        private int panningDriftY;
        private int panningDriftTimer;
        /// <summary>
        /// Tolerance in pixels around the panning anchor. It also divides the distance in
        /// calcDriftRate.
        /// </summary>
        private static int panningDist = 9;
        private static int panningTimerInterval = 50;
        /// <summary>
        /// Selected row index, or -1 when nothing is selected.
        /// </summary>
        private int selRow;
        /// <summary>
        /// Content id of the selected row. It lets OnContentChanged find the same row after rows
        /// are added or removed.
        /// </summary>
        private int selId;
        /// <summary>
        /// Offset of the selected row from topIdx. It is negative or past the last visible row when
        /// the selection is scrolled out of view.
        /// </summary>
        private int selScreenIdx;
        private bool mouseDownInside;
        private bool panningUp;
        private bool panningDown;
        private int requeryInterval;
        private int yellowWidth;
        private int yellowHeight;
        /// <summary>
        /// Type-ahead text built by OnKeyPress. It is cleared once navigationResetTime (2500 ms)
        /// passes without a key, or when the content changes.
        /// </summary>
        private string navigation;
        private static int navigationResetTime = 2500;
        private IntPtr hbrush;
        private IntPtr hbrushWhite;
        private IntPtr hbrushYellow;
        private IntPtr hbrushWhiteSelected;
        private IntPtr hbrushLightblue;
        private IntPtr hbrushLightblueSelected;


        /// <summary>
        /// The old source is unsubscribed first, so it no longer repaints this grid. The bar is
        /// reset to the top, and OnContentChanged runs even for null, which hides the bar and
        /// repaints an empty grid.
        /// </summary>
        public virtual void setContent(Content content)
        {
            if ((this.content != null))
            {
                this.content.OnContentChanged -= new Content.OnContentChangedHandler(OnContentChanged);
            }

            this.content = content;
            vbar.Value = 0;
            if ((this.content != null))
            {
                this.content.OnContentChanged += new Content.OnContentChangedHandler(OnContentChanged);
            }
            OnContentChanged();
        }


        /// <summary>
        /// Columns are numbered from 1 in the order they are added. A negative width means "fill
        /// the rest": with the control 800 wide, existing columns 500 and a visible 17-pixel bar,
        /// the new column gets 283. The minimum is 120. OnResize then refits the horizontal bar.
        /// </summary>
        public virtual void addColumn(Column column)
        {
            column.order = header.getNColumns() + 1;
            if ((column.width < 0))
            {
                Size size = this.Size;
                column.width = size.Width - header.getColumnsWidth();

                if (vbar.Visible)
                {
                    Size size2 = vbar.Size;
                    column.width = column.width - size2.Width;
                }
                if ((column.width < 120))
                {
                    column.width = 120;
                }
            }
            header.addColumn(column);

            renderer.Columns = header.getColumns();

            OnResize(false);
        }


        public virtual void fixLayout([MarshalAs(UnmanagedType.U1)] bool fixedLayout)
        {
            header.fixLayout(fixedLayout);
        }


        /// <summary>
        /// While panning, a release within 9 pixels of the anchor counts as a click, for example
        /// anchor (100,200) and release (105,195). It switches to anchored mode and keeps the mouse
        /// captured, so later movement keeps panning. A release farther away ends panning and
        /// repaints. Otherwise, edge scrolling stops and capture is released.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (panningX >= 0)
            {
                if ((((e.X >= (panningX - panningDist))
                            && (e.X <= (panningX + panningDist)))
                            && (e.Y >= (panningY - panningDist)))
                            && (e.Y <= (panningY + panningDist)))
                {

                    panningAnchored = true;

                    this.Capture = true;
                    return;
                }
                else
                {

                    timer.Stop();
                    this.Capture = false;
                    panningX = -1;
                    panningY = -1;
                    panningAnchored = false;
                    this.Cursor = Cursors.Default;
                    this.Invalidate();
                    return;
                }
            }

            ////////////////////////////////////////////
            //  panning
            ////////////////////////////////////////////
            else if (panningUp || panningDown)
            {
                timer.Stop();
                panningUp = false;
                panningDown = false;
            }

            mouseDownInside = false;

            this.Capture = false;
        }


        /// <summary>
        /// While panning, any wheel movement ends panning. Otherwise Delta is scaled to rows: one
        /// notch up (Delta 120) with 3 scroll lines gives 3, subtracted so that scrolling up lowers
        /// the index. The result is clamped to Maximum - LargeChange + 1, the highest value the bar
        /// reaches. OnVScroll is called directly, because setting Value does not raise Scroll.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            int deltaMouseWheel = e.Delta;
            int newValue;

            if (panningX >= 0)
            {
                if (deltaMouseWheel != 0)
                {
                    timer.Stop();
                    this.Capture = false;
                    panningX = -1;
                    panningY = -1;
                    panningAnchored = false;
                    this.Cursor = Cursors.Default;
                    this.Invalidate();
                    return;
                }
            }
            else if (deltaMouseWheel != 0)
            {
                deltaMouseWheel = ((deltaMouseWheel * SystemInformation.MouseWheelScrollLines) / 120);
                if (vbar.Visible)
                {
                    newValue = vbar.Value;
                    newValue -= deltaMouseWheel;
                    if ((newValue < 0))
                    {
                        newValue = 0;
                    }
                    if ((newValue > ((vbar.Maximum - vbar.LargeChange) + 1)))
                    {
                        newValue = ((vbar.Maximum - vbar.LargeChange) + 1);
                    }
                    vbar.Value = newValue;
                    vbar.Refresh();
                    OnVScroll(newValue);
                }
            }
        }


        /// <summary>
        /// Shared Scroll handler for both bars. It dispatches by sender, and the new value becomes
        /// topIdx or the header offset.
        /// </summary>
        public virtual void OnScroll(Object sender, ScrollEventArgs e)
        {
            if ((sender.Equals(vbar)))
            {
                OnVScroll(e.NewValue);
            }

            if ((sender.Equals(hbar)))
            {
                OnHScroll(e.NewValue);
            }
        }


        /// <summary>
        /// Runs up to three passes, because recalcHeights can change nDisplayed. That changes
        /// whether the vertical bar shows, which changes the width left for the horizontal bar. A
        /// pass with no change ends the loop. noHScroll is true while a column is still being
        /// dragged, so hbar.Value is not pulled back mid-drag.
        /// </summary>
        protected virtual void OnResize([MarshalAs(UnmanagedType.U1)] bool noHScroll)
        {
            bool changed = false;
            bool visibilityChanged = false;
            int newMax;
            Size size;
            bool visible;
            Rectangle clientRectangle;
            Rectangle clientRectangle2;
            Size size3;
            int vbarWidth;

            cacheLineHeight = -1;

            for (int i = 0; (i < 3); i++)
            {
                changed |= recalcHeights();
                if (((nDisplayed > 0)
                            && (nDisplayed != vbar.LargeChange)))
                {
                    // The bar shows only when the rows exceed one page. A Value that would run
                    // past the end is clamped: with 100 rows (Maximum 99), LargeChange 20 and
                    // Value 90, the new Value is 80.
                    vbar.LargeChange = nDisplayed;

                    if ((content != null))
                    {
                        visible = (vbar.LargeChange < content.count()) ? true : false;
                    }
                    else
                    {
                        visible = false;
                    }
                    if ((visible != vbar.Visible))
                    {
                        visibilityChanged = true;
                        vbar.Visible = visible;
                    }
                    if (((vbar.Value + vbar.LargeChange) > vbar.Maximum))
                    {
                        newMax = ((vbar.Maximum - vbar.LargeChange) + 1);
                        if ((newMax > 0))
                        {
                            vbar.Value = newMax;
                        }
                        else
                        {
                            vbar.Value = 0;
                        }
                        OnVScroll(vbar.Value);
                    }
                    vbar.Refresh();
                }

                clientRectangle = this.ClientRectangle;
                if (vbar.Visible)
                {
                    size = vbar.Size;
                    vbarWidth = size.Width;
                }
                else
                {
                    vbarWidth = 0;
                }
                // The horizontal bar is recomputed only when the client width or the total column
                // width differs from the bar. For columns 1000 wide in a client 617 wide with a
                // 17-pixel bar, LargeChange becomes 600, Maximum 999, the bar shows, and a Value
                // past the end is clamped to 400.
                if (!((((clientRectangle.Width - vbarWidth) == hbar.LargeChange)
                            && (hbar.Maximum == (0 > (header.getColumnsWidth() - 1) ? 0 : (header.getColumnsWidth() - 1))))))
                {
                    hbar.Maximum = 0 > (header.getColumnsWidth() - 1) ? 0 : (header.getColumnsWidth() - 1);

                    clientRectangle2 = this.ClientRectangle;
                    if (vbar.Visible)
                    {
                        size3 = vbar.Size;
                        vbarWidth = size3.Width;
                    }
                    else
                    {
                        vbarWidth = 0;
                    }
                    newMax = (clientRectangle2.Width - vbarWidth);
                    if ((newMax > 1))
                    {
                        hbar.LargeChange = newMax;
                    }
                    else
                    {
                        hbar.LargeChange = 1;
                    }
                    visible = (hbar.LargeChange < header.getColumnsWidth()) ? true : false;
                    if ((visible != hbar.Visible))
                    {
                        visibilityChanged = true;
                        hbar.Visible = visible;
                    }
                    if ((((hbar.Value + hbar.LargeChange) > hbar.Maximum)
                                && !noHScroll))
                    {
                        newMax = ((hbar.Maximum - hbar.LargeChange) + 1);
                        if ((newMax > 0))
                        {
                            hbar.Value = newMax;
                        }
                        else
                        {
                            hbar.Value = 0;
                        }
                        OnHScroll(hbar.Value);
                    }
                    hbar.Refresh();
                }

                if (!(
                        (visibilityChanged || changed)))
                {
                    break;
                }
            }

            // The cache is marked stale again after the loop, because the final pass may have
            // changed the layout the cache was built for.
            if ((visibilityChanged || changed))
            {
                cacheLineHeight = -1;
            }
            if (changed)
            {
                indicateBusy();

                this.Invalidate();
            }
        }


        /// <summary>
        /// Enter with a selection raises RowDoubleClickEvent with the row's content id, not its
        /// index. Letters, digits, / + space . : and Backspace build the type-ahead text, and every
        /// such key restarts the reset timer. A match is placed on screen row 4 when the page is at
        /// least five rows tall; otherwise the select overload falls back to plain select.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (((e.KeyChar == (Char)Keys.Return)
                        && ((selRow >= 0) && (selId >= 0))))
            {

                raise_RowDoubleClickEvent(selId);
                indicateBusy();
            }

            if ((char.IsLetterOrDigit(e.KeyChar)
                        || (e.KeyChar == '/')
                        || (e.KeyChar == '+')
                        || (e.KeyChar == (Char)Keys.Space)
                        || (e.KeyChar == '.')
                        || (e.KeyChar == ':')
                        || (e.KeyChar == (Char)Keys.Back)))
            {

                int newRow;

                navigationTimer.Stop();
                navigationTimer.Interval = navigationResetTime;
                navigationTimer.Start();

                if ((e.KeyChar == (Char)Keys.Back))
                {
                    if ((navigation.Length > 0))
                        navigation = navigation.Substring(0, navigation.Length - 1);
                }
                else
                {
                    navigation = (navigation + Convert.ToString(e.KeyChar));
                }

                if ((content != null))
                {
                    newRow = content.findMatch(navigation);
                    if (((newRow >= 0)
                                && (newRow != selRow)))
                    {

                        select(newRow, 4);
                    }
                }
            }
        }


        /// <summary>
        /// PageUp first jumps to the top visible row and pages only from there: with topIdx 40 and
        /// selRow 45 it goes to 40, and from 40 with 20 rows shown it goes to 20. PageDown works
        /// the same way toward the bottom row, for example 45 to 59, clamped to the last row.
        /// Delete removes the row by its content id.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            int step;
            int target;
            Keys keyData = e.KeyData;

            switch (keyData)
            {
                case Keys.PageUp:
                    step = (selRow - topIdx) > 0 ? (selRow - topIdx) : nDisplayed;
                    target = (selRow - step) > 0 ? (selRow - step) : 0;
                    select(target);
                    break;
                case Keys.PageDown:
                    step = (((selRow - topIdx) < (nDisplayed - 1))
                                    ? ((nDisplayed - 1) - (selRow - topIdx))
                                    : nDisplayed);

                    if ((content != null))
                    {
                        target = ((selRow + step) < (content.count() - 1)) ? (selRow + step) : (content.count() - 1);
                        select(target);
                    }
                    break;
                case Keys.End:
                    if ((content != null))
                    {
                        select(content.count() - 1);
                    }
                    break;
                case Keys.Home:
                    select(0);
                    break;
                case Keys.Up:
                    if ((selRow > 0))
                    {
                        select(selRow - 1);
                    }
                    break;
                case Keys.Down:
                    if ((((content != null)
                                && (selRow < (content.count() - 1)))))
                    {
                        select(selRow + 1);
                    }
                    break;
                case Keys.Delete:
                    if (((selRow >= 0) && (content != null)))
                    {
                        content.removeRow(selId);
                    }
                    break;
            }
        }


        /// <summary>
        /// The key code is cast to char, which keeps only the low 16 bits, so modifier flags in the
        /// upper bits do not reach the base check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsInputChar(Keys keyData)
        {
            return base.IsInputChar((Char)(int)keyData);
        }


        /// <summary>
        /// Arrow keys count as input, so OnKeyDown receives them instead of focus moving to another
        /// control.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }


        /// <summary>
        /// Shows idx at the given screen row. An index outside the content becomes -1, which clears
        /// the selection. topIdx is idx - screenIdx, clamped so the last page stays full and never
        /// below 0. With 100 rows, 20 shown, idx 95 and screenIdx 4, topIdx is 80 and the row lands
        /// at offset 15.
        /// </summary>
        public virtual void select(int idx, int screenIdx)
        {
            int topIdx2;
            int selRow2;

            if (((screenIdx < 0) || (screenIdx >= nDisplayed)))
            {
                select(idx);
            }
            else
            {
                if ((content != null))
                {
                    if (((idx < 0) || (idx >= content.count())))
                    {
                        idx = -1;
                    }

                    if (((idx == selRow)
                                && ((idx - this.topIdx) == screenIdx)))
                    {
                        return;
                    }

                    indicateBusy();

                    selRow2 = selRow;
                    selRow = idx;
                    topIdx2 = idx - screenIdx;
                    if ((((topIdx2 + nDisplayed) - 1) >= content.count()))
                    {
                        topIdx2 = content.count() - nDisplayed;
                    }
                    if ((topIdx2 < 0))
                    {
                        topIdx2 = 0;
                    }
                    this.topIdx = topIdx2;

                    if ((selRow >= 0))
                    {
                        selId = content.getIdFromIdx(selRow);
                        selScreenIdx = selRow - this.topIdx;
                    }
                    else
                    {
                        selId = -1;
                        selScreenIdx = -1;
                    }
                    vbar.Value = this.topIdx;
                    this.Invalidate();
                }
            }
        }


        /// <summary>
        /// Scrolls as little as possible. A row above the top becomes the top row; a row below the
        /// page becomes the bottom row (topIdx 40, 20 shown, select 65 gives topIdx 46). A row
        /// already visible only invalidates the old and new row rectangles, not the whole control.
        /// </summary>
        public virtual void select(int idx)
        {
            Rectangle rowRectangle;
            int selRow2;
            Rectangle rowRectangle2;

            if ((content != null))
            {
                if (((idx < 0) || (idx >= content.count())))
                {
                    idx = -1;
                }

                if ((idx == selRow))
                {
                    return;
                }

                indicateBusy();

                selRow2 = selRow;
                selRow = idx;
                if ((selRow >= 0))
                {
                    selId = content.getIdFromIdx(selRow);
                    selScreenIdx = selRow - topIdx;
                }
                else
                {
                    selId = -1;
                    selScreenIdx = -1;
                }
                if (((selRow >= 0)
                            && (selRow < topIdx)))
                {

                    topIdx = selRow;

                    vbar.Value = topIdx;

                    this.Invalidate();
                }

                else if (((selRow >= 0)
                            && (selRow > ((topIdx + nDisplayed) - 1))))
                {

                    topIdx = (selRow - nDisplayed) + 1;

                    vbar.Value = topIdx;

                    this.Invalidate();
                }

                else
                {

                    if ((selRow2 >= 0))
                    {
                        rowRectangle = getRowRectangle(selRow2 - topIdx);
                        this.Invalidate(rowRectangle);
                    }
                    if ((selRow >= 0))
                    {
                        rowRectangle2 = getRowRectangle(selRow - topIdx);
                        this.Invalidate(rowRectangle2);
                    }
                }
            }
        }


        /// <summary>
        /// With empty content this is select(-1), which clears the selection. selectFirst on empty
        /// content does the same, since 0 is out of range.
        /// </summary>
        public virtual void selectLast()
        {
            if ((content != null))
            {
                select(content.count() - 1);
            }
        }


        public virtual void selectFirst()
        {
            select(0);
        }


        public virtual int getSelectedIdx()
        {
            return selRow;
        }


        public virtual int getTopIdx()
        {
            return topIdx;
        }


        public virtual int getNDisplayed()
        {
            return nDisplayed;
        }


        /// <summary>
        /// When the drag ends, Maximum is raised by one so it no longer equals the total column
        /// width minus one. That makes OnResize recompute the horizontal bar even when the total
        /// width came back unchanged.
        /// </summary>
        protected virtual void OnColumnResized(int columnIdx, [MarshalAs(UnmanagedType.U1)] bool stillDragged)
        {
            int max;

            if (!stillDragged)
            {
                max = hbar.Maximum;
                max += 1;
                hbar.Maximum = max;
            }

            OnResize(stillDragged);

            hbar.Refresh();
            this.Invalidate();
        }


        /// <summary>
        /// Moving, hiding or showing a column changes the total width, so both bars are refitted
        /// before repainting.
        /// </summary>
        protected virtual void OnColumnMoved()
        {
            OnResize(false);
            this.Invalidate();
        }


        protected virtual void OnColumnHide()
        {
            OnResize(false);
            this.Invalidate();
        }


        protected virtual void OnColumnShow(int newColumnIdx)
        {
            OnResize(false);
            this.Invalidate();
        }


        /// <summary>
        /// Finds the selected row again by id, with the old index as a hint. If the id is gone, the
        /// same index is kept, capped to the last row, and the id now there is taken. The
        /// selection's screen offset is kept within 0 to nDisplayed - 1: with offset 7 and the row
        /// now at index 50, topIdx becomes 43, then it is capped to count - nDisplayed.
        /// </summary>
        protected virtual void OnContentChanged()
        {
            int idx;
            int screenIdx;

            clearCache();

            if (((navigation != null)
                        && (navigation.Length > 0)))
            {

                navigation = "";
                navigationTimer.Stop();
            }

            if (((content != null) && (selId >= 0)))
            {

                idx = content.getIdxFromId(selId, selRow);
                if ((((idx < 0) && (selId >= 0))))
                {

                    idx = selRow;
                    if ((idx >= content.count()))
                    {
                        idx = content.count() - 1;
                    }
                    selId = content.getIdFromIdx(idx);
                }
                selRow = idx;

                screenIdx = (selScreenIdx > 0) ? selScreenIdx : 0;
                selScreenIdx = ((screenIdx < (nDisplayed - 1))
                                ? ((selScreenIdx > 0) ? selScreenIdx : 0)
                                : (nDisplayed - 1));
                topIdx = (0 > (idx - selScreenIdx)) ? 0 : (idx - selScreenIdx);
                topIdx = (topIdx < (content.count() - nDisplayed)) ? topIdx : (content.count() - nDisplayed);
                if ((topIdx < 0))
                {
                    topIdx = 0;
                }
            }
            // When every row fits, the bar is hidden. Otherwise its Maximum is count - 1 and
            // topIdx is clamped again before it becomes the bar's Value.
            if (((content == null)
                        || (content.count() <= nDisplayed)))
            {

                vbar.Visible = false;
            }
            else
            {
                this.vbar.Visible = true;

                vbar.Maximum = (0 > (content.count() - 1)) ? 0 : (content.count() - 1);

                if (((topIdx + nDisplayed) >= content.count()))
                {
                    // Keeps the last page full, matching the bound above.
                    topIdx = content.count() - nDisplayed;
                }
                if ((topIdx < 0))
                {
                    topIdx = 0;
                }

                this.vbar.Value = topIdx;
                vbar.Refresh();
            }

            OnResize(false);

            this.Invalidate();
        }


        /// <summary>
        /// Moves the header by the scroll offset, which sets where columns are drawn. The cached
        /// layout is marked stale.
        /// </summary>
        protected virtual void OnHScroll(int value)
        {
            indicateBusy();

            header.setScrollOffset(value);
            cacheLineHeight = -1;

            this.Invalidate();
        }


        /// <summary>
        /// topIdx follows the bar, and the selection keeps its index but gets a new screen offset,
        /// which may fall outside the page.
        /// </summary>
        protected virtual void OnVScroll(int value)
        {
            indicateBusy();

            topIdx = value;
            if ((selRow >= 0))
            {
                selScreenIdx = selRow - topIdx;
            }
            else
            {
                selScreenIdx = -1;
            }

            this.Invalidate();
        }


        /// <summary>
        /// Only ticks of the panning timer act here. In free panning, an anchor x of 0 or less
        /// stops the timer; otherwise the bar moves panningDriftY rows per tick within its range,
        /// and repaints only if the value changed. In edge scrolling, panningDown selects
        /// panningDriftY rows past the bottom row, capped to the last row. With topIdx 40, 20
        /// shown, a drift of 2 and 100 rows, it selects 61, so topIdx becomes 42. The interval is
        /// reloaded each tick, so a new drift speed applies from the next one.
        /// </summary>
        protected virtual void OnTimer(Object o, EventArgs e)
        {
            bool isPanningTimer = (o.Equals(timer)) ? true : false;

            if ((isPanningTimer))
            {
                int idx;
                int firstRow;
                int lastRow;
                int oldValue;


                if (!panningUp && !panningDown)
                {
                    if ((panningX <= 0))
                    {
                        timer.Stop();
                    }
                    else
                    {
                        if (((panningDriftY != 0)
                                    && vbar.Visible))
                        {

                            idx = vbar.Value;

                            oldValue = idx;
                            idx += panningDriftY;
                            if ((idx < 0))
                            {
                                idx = 0;
                            }
                            if ((idx > ((vbar.Maximum - vbar.LargeChange) + 1)))
                            {

                                idx = ((vbar.Maximum - vbar.LargeChange) + 1);
                            }
                            if ((idx != oldValue))
                            {

                                vbar.Value = idx;
                                vbar.Refresh();
                                OnVScroll(idx);
                            }
                        }
                        timer.Interval = panningDriftTimer;
                    }
                }
                else
                {
                    if ((content != null))
                    {
                        if (((panningDown && (topIdx >= 0))
                                    && (((topIdx + nDisplayed) - 1) < (content.count() - 1))))
                        {

                            lastRow = ((topIdx + nDisplayed) - 1 + panningDriftY) > (content.count() - 1) ? (content.count() - 1) : ((topIdx + nDisplayed) - 1 + panningDriftY);
                            select(lastRow);
                        }
                        if ((panningUp && topIdx > 0))
                        {
                            firstRow = (0 > (topIdx + panningDriftY)) ? 0 : (topIdx + panningDriftY);
                            select(firstRow);
                        }
                    }
                    timer.Interval = panningDriftTimer;
                }
            }
        }

        /// <summary>
        /// After the reset time passes without a key, the type-ahead text is emptied, so the next
        /// key starts a new search. The timer is stopped so it fires only once.
        /// </summary>
        protected virtual void OnNavigationTimer(Object o, EventArgs e)
        {
            navigation = "";
            navigationTimer.Stop();
        }

        /// <summary>
        /// Hashtable.Add throws on a key that is already present, so an index can be cached only
        /// once between calls to clearCache.
        /// </summary>
        private void addRowToCache(int idx, Row row)
        {
            String key = Convert.ToString(idx);
            rows.Add(key, row);
        }

        /// <summary>
        /// Returns null when the index is not cached, or when the stored value is not a Row.
        /// </summary>
        private Row getRowFromCache(int idx)
        {
            String key = Convert.ToString(idx);
            Row row = rows[key] as Row;
            return row;
        }

        private void clearCache()
        {
            cacheLineHeight = -1;
            rows.Clear();
        }


        /// <summary>
        /// The distance is divided by 9 into bands, each giving rows per step and milliseconds per
        /// tick. 40 pixels gives 4, so 1 row every 33 ms; 100 gives 11, so 2 rows every 16 ms; 200
        /// gives 22, so 16 rows every 16 ms. Zero or negative distances fall into the first band (1
        /// row every 50 ms), so the rate is at least 1.
        /// </summary>
        private void calcDriftRate(int yCoordDifference, int* driftRate, int* driftTimer)
        {
            *driftRate = yCoordDifference / panningDist;
            if (*driftRate <= 3)
            {
                *driftRate = 1;
                *driftTimer = 50;
            }
            else if (*driftRate <= 5)
            {
                *driftRate = 1;
                *driftTimer = 33;
            }
            else if (*driftRate <= 9)
            {
                *driftRate = 1;
                *driftTimer = 16;
            }

            else if (*driftRate <= 11)
            {
                //the higher the length of this distance, the higher the factor, 
                //given a fixed drift timer:
                *driftRate = 2;
                *driftTimer = 16;
            }
            else if (*driftRate <= 13)
            {
                *driftRate = 4;
                *driftTimer = 16;
            }
            else if (*driftRate <= 17)
            {
                *driftRate = 8;
                *driftTimer = 16;
            }
            else
            {
                *driftRate = 16;
                *driftTimer = 16;
            }
        }


        /// <summary>
        /// Restarts the requery timer at 1000 ms on every call, so it fires only after a full
        /// second without scrolling, selecting or typing. When there is no timer, nothing happens.
        /// </summary>
        private void indicateBusy()
        {
            if ((requeryTimer != null))
            {
                requeryTimer.Stop();
                requeryInterval = 1000;
                requeryTimer.Interval = requeryInterval;
                requeryTimer.Start();
            }
        }


        /// <summary>
        /// base.Dispose runs in finally, so the control's own resources are still released when
        /// cleanup throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }


    }
}
