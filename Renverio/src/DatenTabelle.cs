using System.Data;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Tabelle der Meldungen: ein DataGrid, das die Tabelle, die es zeigt, auch selbst hält,
	/// damit Auswertungen die Zeilen ohne Umweg über die Bindung lesen.
	/// </summary>
	public class DatenTabelle : DataGrid
	{
		public DataTable DataTable { get; set; }
	}
}
