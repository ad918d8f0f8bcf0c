using System;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Legt Pflicht-Testfälle (SyroZa.Personen.neuPflicht) im letzten Monat des Mandanten an und
	/// rechnet den Monat neu.
	/// </summary>
	public partial class Testfall : System.Windows.Forms.Form
	{
		/// <summary>The keys SyroZa.Personen.neuPflicht creates a person for.</summary>
		private static readonly string[] faelle = { "150", "151", "152", "153", "155", "156", "160", "161", "162", "163", "164", "166",
			"170", "171", "172", "173", "174", "180", "181", "182", "183", "190", "191", "192" };

		private SyroZa.Renverio renverio;

		public Testfall(SyroZa.Renverio renverio)
		{
			this.renverio = renverio;
			InitializeComponent();
			foreach (string f in faelle)
			{
				// Existing persons are not offered, because neuPflicht cannot add a key twice.
				if (renverio.monate.letzter.personen[f] == null) listFaelle.Items.Add(f);
			}
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			if (listFaelle.SelectedItems.Count == 0)
			{
				MessageBox.Show("Bitte einen oder mehrere Testfälle auswählen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			Monat m = renverio.monate.letzter;
			foreach (string f in listFaelle.SelectedItems) m.personen.neuPflicht(f);
			renverio.monatNeuberechnen(m);
			DialogResult = DialogResult.OK;
		}
	}
}
