/*
 * Computes the period's amounts with SyroZa.LstaElster.Berechnen when the dialog opens and lists
 * them under a heading built from the filing period in renverio.fst. Sending first requires a tax
 * office number and a tax number, then passes the test and ERiC-server check boxes to versende. An
 * exception or a null receipt shows a message and keeps the dialog open, while success opens the
 * protocol as a text file and closes with OK.
 */
using System;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Versand der Lohnsteueranmeldung des Monats mit SyroZa.LstaElster: zeigt die Beträge, sendet
	/// (auf Wunsch als Testfall) und zeigt das Protokoll. OK nach erfolgreichem Versand.
	/// The name shadows SyroZa.LstaElster inside namespace Renverio.
	/// </summary>
	public partial class LstaElster : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;
		private Monat monat;

		public LstaElster(SyroZa.Renverio renverio, Monat monat)
		{
			this.renverio = renverio;
			this.monat = monat;
			// The controls exist only after this call, so the label and text box are filled
			// afterwards.
			InitializeComponent();
			string zeitraum;
			switch (renverio.fst.zeitraum)
			{
				// Integer division maps months to quarters: month 5 gives (5-1)/3+1 = 2, so "2.
				// Quartal".
				case SyroZa.Fst.Zeitraum.Quartal: zeitraum = ((monat.monat - 1) / 3 + 1) + ". Quartal"; break;
				case SyroZa.Fst.Zeitraum.Jahr: zeitraum = "Jahr"; break;
				default: zeitraum = XDate.MonthName(monat.monat); break;
			}
			lblZeitraum.Text = "Lohnsteueranmeldung " + zeitraum + " " + monat.jahr + ", Steuernummer " + renverio.fst.stnr;
			An a = SyroZa.LstaElster.Berechnen(renverio, monat);
			// Labels left-aligned in 28 columns and amounts right-aligned in 14 line up in the
			// Courier New box.
			txtWerte.Text = String.Format("{0,-28}{1,14}\r\n{2,-28}{3,14}\r\n{4,-28}{5,14}\r\n{6,-28}{7,14}\r\n{8,-28}{9,14}\r\n",
				"Lohnsteuer", StrFn.CurrencyString(a.lst_gesamt),
				"Solidaritätszuschlag", StrFn.CurrencyString(a.solz_gesamt),
				"Kirchensteuer ev", StrFn.CurrencyString(a.kist_speziell(An.Religion.ev)),
				"Kirchensteuer rk", StrFn.CurrencyString(a.kist_speziell(An.Religion.rk)),
				"Kirchensteuer gesamt", StrFn.CurrencyString(a.kist_gesamt));
			txtWerte.Select(0, 0);
		}

		private void btnSenden_Click(object sender, System.EventArgs e)
		{
			// A tax number of only spaces counts as missing, while the office number counts as
			// missing only when null or empty.
			if (renverio.fst.stnr == null || renverio.fst.stnr.Trim() == "" || renverio.fst.fanr == null || renverio.fst.fanr == "")
			{
				MessageBox.Show("Bitte zuerst Finanzamt und Steuernummer angeben.", "Senden nicht möglich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			SyroZa.LstaElster elster = new SyroZa.LstaElster(renverio, monat, Application.ExecutablePath);
			string quittung;
			try
			{
				quittung = elster.versende(chkTest.Checked, chkEricServer.Checked, "", renverio.GetRegistriernummer(), renverio.fst.stnr);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Senden fehlgeschlagen. Meldung:\n\n" + ex.Message, "Fehler");
				return;
			}
			if (quittung == null)
			{
				MessageBox.Show("Die Annahmestelle war nicht zu erreichen. Die Lohnsteueranmeldung wurde nicht übermittelt.", "Fehler");
				return;
			}
			Rtf.open(Rtf.writeExt(elster.getProtokollRtf(), "txt"));
			DialogResult = DialogResult.OK;
		}
	}
}
