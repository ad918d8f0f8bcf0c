/*
 * Drives Grid.GridControl in a 300 × 150 form whose content has 20 one-column rows. ListContent
 * records the row indexes the grid fetches, so the test can show that painting asks only for the
 * rows that fit. ClickGrid reaches the protected OnMouseDown to simulate a right click.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

public class GridTests
{
    class ListContent : Grid.Content
    {
        /// <summary>
        /// Every index the grid asked for; as a set, a row painted again counts once.
        /// </summary>
        public HashSet<int> fetched = new HashSet<int>();

        public override int count() { return 20; }
        /// <summary>
        /// Ids and indexes coincide, so the id that the click event passes is the row index.
        /// </summary>
        public override int getIdxFromId(int id) { return id; }
        public override Grid.Row getRow(int idx)
        {
            fetched.Add(idx);
            Grid.Row row = new Grid.Row();
            row.setCell("name", new Grid.Cell("Zeile " + idx));
            return row;
        }
    }

    class ClickGrid : Grid.GridControl
    {
        public void Press(MouseButtons button, Point p) { OnMouseDown(new MouseEventArgs(button, 1, p.X, p.Y, 0)); }
    }

    // The grid paints the rows that fit below its header, a right click on a row selects it and
    // raises RowRightClickEvent, and selecting the last row scrolls it into view.
    [Fact]
    public void ShowsTheContentsRowsAndRaisesRowEvents()
    {
        using (Form form = new Form())
        {
            ClickGrid grid = new ClickGrid();
            form.ClientSize = new Size(300, 150);
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            grid.addColumn(new Grid.Column("name"));
            ListContent content = new ListContent();
            grid.setContent(content);
            form.Show();
            grid.Refresh();

            int n = grid.getNDisplayed();
            // At 150 pixels high, some but not all of the 20 rows fit.
            Assert.InRange(n, 2, 19);
            Assert.Equal(n, content.fetched.Count);
            Rectangle row2 = grid.getRowRectangle(2);
            Assert.True(grid.ClientRectangle.Contains(row2));

            int clicked = -1;
            grid.RowRightClickEvent += delegate(int id, Point pos) { clicked = id; };
            grid.Press(MouseButtons.Right, new Point(row2.X + 5, row2.Y + 2));
            Assert.Equal(2, clicked);
            Assert.Equal(2, grid.getSelectedIdx());

            grid.select(19);
            // Selecting the last row scrolls it to the bottom of the visible block: with n = 5 the
            // top index becomes 15, showing rows 15 to 19.
            Assert.Equal(20 - n, grid.getTopIdx());
        }
    }
}
