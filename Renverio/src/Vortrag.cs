/*
 * Lets the user view and edit a person's carried-forward values. The constructor loads them with
 * person.GetVortragswerte and fills the boxes. Ok_Click reads the boxes back into the same werte
 * value and passes it to person.SetVortragswerte. With a null person the boxes stay empty and OK
 * closes as cancelled.
 */
using System;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Vortragswerte einer Person (SyroZa.sVortragswerte): Jahreswerte aus der Zeit vor der
	/// Abrechnung mit diesem Programm. Sie stehen am ersten Monat der Person und werden dort mit
	/// Person.SetVortragswerte gespeichert. Beträge in Euro, intern in Cent.
	/// </summary>
	public partial class Vortrag : System.Windows.Forms.Form
	{
		private Person person;
		private SyroZa.Renverio renverio;
		/// <summary>
		/// Kept from the constructor to Ok_Click, so any field the dialog does not show is saved
		/// with its loaded content.
		/// </summary>
		private sVortragswerte werte;

		public Vortrag(Person person, SyroZa.Renverio renverio, Monat monat)
		{
			this.person = person;
			this.renverio = renverio;
			InitializeComponent();
			if (person == null) return;
			Text = "Vortragswerte " + person.ToString();
			werte = person.GetVortragswerte(renverio);
			txtBrutto.Text = StrFn.CurrencyString(werte.vbrutto);
			txtStpfl.Text = StrFn.CurrencyString(werte.vstpfl);
			txtFb.Text = StrFn.CurrencyString(werte.vfb);
			txtKvp.Text = StrFn.CurrencyString(werte.vkvp);
			txtRvp.Text = StrFn.CurrencyString(werte.vrvp);
			txtAvp.Text = StrFn.CurrencyString(werte.vavp);
			txtPvp.Text = StrFn.CurrencyString(werte.vpvp);
			txtUvp.Text = StrFn.CurrencyString(werte.vuvp);
			txtSvtKv.Text = werte.vsvtkv.ToString();
			txtSvtRv.Text = werte.vsvtrv.ToString();
			txtSvtAv.Text = werte.vsvtav.ToString();
			txtSvtPv.Text = werte.vsvtpv.ToString();
			// A zero shows as an empty box, and tage turns an empty box back into 0, so zero
			// survives the round trip.
			txtPgs.Text = werte.vpgs == 0 ? "" : werte.vpgs.ToString();
			txtBgs.Text = werte.vbgs;
			txtKkasse.Text = werte.vkkasse;
			// Lohnkonto reads vrk 0 as West and any other value as Ost.
			cmbRk.SelectedIndex = werte.vrk == 0 ? 0 : 1;
		}

		/// <summary>
		/// Parses the trimmed text as a whole number and gives 0 for empty or non-numeric input: "
		/// 30 " gives 30, "30,5" gives 0.
		/// </summary>
		private static long tage(TextBox t)
		{
			long n;
			return long.TryParse(t.Text.Trim(), out n) ? n : 0;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			// Without a person there is nothing to store.
			if (person == null) { DialogResult = DialogResult.Cancel; return; }
			werte.vbrutto = StrFn.CurrencyInt(txtBrutto.Text);
			werte.vstpfl = StrFn.CurrencyInt(txtStpfl.Text);
			werte.vfb = StrFn.CurrencyInt(txtFb.Text);
			werte.vkvp = StrFn.CurrencyInt(txtKvp.Text);
			werte.vrvp = StrFn.CurrencyInt(txtRvp.Text);
			werte.vavp = StrFn.CurrencyInt(txtAvp.Text);
			werte.vpvp = StrFn.CurrencyInt(txtPvp.Text);
			werte.vuvp = StrFn.CurrencyInt(txtUvp.Text);
			werte.vsvtkv = tage(txtSvtKv);
			werte.vsvtrv = tage(txtSvtRv);
			werte.vsvtav = tage(txtSvtAv);
			werte.vsvtpv = tage(txtSvtPv);
			werte.vpgs = tage(txtPgs);
			werte.vbgs = txtBgs.Text.Trim();
			werte.vkkasse = txtKkasse.Text.Trim();
			werte.vrk = cmbRk.SelectedIndex;
			// DialogResult is set only after storing, so a caller that sees OK knows
			// SetVortragswerte has already run.
			person.SetVortragswerte(renverio, werte);
			DialogResult = DialogResult.OK;
		}
	}
}
