using System.Windows.Forms;

namespace Renverio
{
	/// <summary>
	/// Sperrt Tastatur und Maustasten, solange das Formular Eingaben per Tastendruck ausfüllt;
	/// nur die Tasten, die KeySender gerade sendet, kommen durch.
	/// </summary>
	public class MessageFilter : IMessageFilter
	{
		public bool durchlassen = false;

		public bool PreFilterMessage(ref Message m)
		{
			bool taste = m.Msg >= 0x100 && m.Msg <= 0x109;      // WM_KEYDOWN .. WM_UNICHAR
			bool maus = m.Msg >= 0x201 && m.Msg <= 0x20E;       // Maustasten und Mausrad
			return !durchlassen && (taste || maus);
		}
	}
}
