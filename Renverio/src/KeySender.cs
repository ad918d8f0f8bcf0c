using System.Threading;
using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Sendet Tastendrücke (SendKeys-Schreibweise) an das Feld, das den Fokus hat. Send(text)
	/// sendet nur den Text; die anderen Formen springen danach mit TAB ins nächste Feld, außer
	/// tab ist false, und warten pause Zehntelsekunden.
	/// </summary>
	public static class KeySender
	{
		public static void Send(string keys)
		{
			Send(keys, false, 0);
		}

		public static void Send(string keys, int pause)
		{
			Send(keys, true, pause);
		}

		public static void Send(string keys, bool tab)
		{
			Send(keys, tab, 0);
		}

		public static void Send(string keys, bool tab, int pause)
		{
			SendKeys.SendWait(keys + (tab ? "{TAB}" : ""));
			KeySender.pause(pause);
		}

		public static void SendWithFilter(string keys, MessageFilter filter)
		{
			SendWithFilter(keys, filter, true);
		}

		/// <summary>
		/// Wie Send, während filter die Benutzereingaben sperrt.
		/// </summary>
		public static void SendWithFilter(string keys, MessageFilter filter, bool tab)
		{
			filter.durchlassen = true;
			try
			{
				Send(keys, tab, 0);
			}
			finally
			{
				filter.durchlassen = false;
			}
		}

		public static void pause(int laenge)
		{
			for (int i = 0; i < laenge; i++)
			{
				Application.DoEvents();
				Thread.Sleep(100);
			}
		}
	}
}
