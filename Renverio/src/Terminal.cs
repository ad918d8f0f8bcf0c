using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Meldet den Start eines Fensters mit dem Versionskopf seiner Quelldatei im Protokoll.
	/// </summary>
	public static class Terminal
	{
		public static void Start(Form form, string name, string header)
		{
			SyroZa.Renverio.Log("Start " + name + " (" + form.GetType().Name + ") " + header);
		}
	}
}
