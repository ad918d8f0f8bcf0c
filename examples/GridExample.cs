/*
 * Shows a form with a grid of twelve rows held in a list-backed Content and prints the grid's row
 * double-click and right-click events to the console. The rows are added to the Content before
 * setContent hands it to the grid. A given seconds argument starts a timer that closes the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;

// "Examples.exe grid [seconds]" shows a Grid.GridControl over a small Content and prints its row
// events; with seconds it closes by itself.
class GridExample
{
	// A Content over a list of rows; the id of a row is its index.
	class ListContent : Grid.Content
	{
		ArrayList list = new ArrayList();

		public override int count() { return list.Count; }
		public override Grid.Row getRow(int idx) { return (Grid.Row)list[idx]; }
		/// <summary>
		/// Ids equal list indexes, so an id at or past the end gives -1.
		/// </summary>
		public override int getIdxFromId(int id) { return id < list.Count ? id : -1; }
		/// <summary>
		/// The new row's index is also its id.
		/// </summary>
		public override int addRow(Grid.Row row) { list.Add(row); RaiseContentChanged(); return list.Count - 1; }
	}

	public static void Run(string[] args)
	{
		Form form = new Form();
		form.Text = "Grid";
		form.Width = 420;
		form.Height = 200;
		Grid.GridControl grid = new Grid.GridControl();
		grid.Dock = DockStyle.Fill;
		form.Controls.Add(grid);

		ListContent content = new ListContent();
		grid.addColumn(new Grid.Column("nr"));
		grid.addColumn(new Grid.Column("name"));
		Grid.Column lohn = new Grid.Column("lohn");
		lohn.align = Grid.Column.Alignment.alignRight;
		grid.addColumn(lohn);
		string[] names = { "Becker", "Fischer", "Hoffmann", "Klein", "Meyer", "Müller", "Neumann", "Schmidt", "Schulz", "Wagner", "Weber", "Wolf" };
		for (int i = 0; i < names.Length; i++)
		{
			Grid.Row row = new Grid.Row();
			row.setCell("nr", new Grid.Cell((i + 1).ToString()));
			row.setCell("name", new Grid.Cell(names[i]));
			// For example, i = 0 gives "2100,00" and i = 11 gives "3750,00".
			row.setCell("lohn", new Grid.Cell((2100 + 150 * i) + ",00"));
			content.addRow(row);
		}
		grid.setContent(content);
		// names[id] matches the row because rows were added in names order and each id is its
		// index.
		grid.RowDoubleClickEvent += delegate(int id) { Console.WriteLine("RowDoubleClickEvent: row " + id + " (" + names[id] + ")"); };
		grid.RowRightClickEvent += delegate(int id, System.Drawing.Point pos) { Console.WriteLine("RowRightClickEvent: row " + id + " at " + pos); };

		if (args.Length > 1)
		{
			Timer timer = new Timer();
			// Seconds become milliseconds, so 5 gives 5000.
			timer.Interval = int.Parse(args[1]) * 1000;
			timer.Tick += delegate { form.Close(); };
			timer.Start();
		}
		// Runs once the form is first shown.
		form.Shown += delegate { grid.select(3); Console.WriteLine("rows shown: " + grid.getNDisplayed() + " of " + content.count() + ", selected " + grid.getSelectedIdx()); };
		Application.Run(form);
	}
}
