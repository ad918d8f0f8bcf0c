/*
 * Edits a client's master data in a dialog: the constructor copies every field of renverio.fst,
 * including the company address, adviser address and bank record, into the controls. Ok_Click
 * validates the Betriebsnummer and then writes all controls back into the same objects before
 * returning DialogResult.OK. Both combo boxes map by index.
 */
using System;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Mandantenstammdaten (renverio.fst): Firma mit Anschrift und Bundesland, Steuernummer und
	/// Anmeldezeitraum, Betriebsnummer und Unfallversicherung, Bankverbindung und Berater.
	/// The name shadows SyroZa.Fst inside namespace Renverio; the data class is written in full.
	/// </summary>
	public partial class Fst : System.Windows.Forms.Form
	{
		private SyroZa.Renverio renverio;

		/// <summary>
		/// Missing ma, ber and bank records are created before any control is filled, so the reads
		/// below never hit null; the new objects stay in renverio.fst even if the dialog is
		/// cancelled.
		/// </summary>
		public Fst(SyroZa.Renverio renverio, Monat monat)
		{
			this.renverio = renverio;
			InitializeComponent();
			Text = "Mandantenstammdaten " + renverio.ToString().Trim();
			SyroZa.Fst f = renverio.fst;
			if (f.ma == null) f.ma = new Anschrift();
			if (f.ber == null) f.ber = new Anschrift();
			if (f.bank == null) f.bank = new Bank();
			txtName.Text = f.ma.name1;
			txtName2.Text = f.ma.name2;
			txtStrasse.Text = f.ma.strasse;
			txtPlz.Text = f.ma.plz;
			txtOrt.Text = f.ma.ort;
			// The combo lists the states alphabetically, which is the numbering of getBundesland.
			cmbBundesland.SelectedIndex = f.getBundesland(f.bundesland);
			txtTelefon.Text = f.ma.telefon;
			txtEmail.Text = f.ma.email;
			txtListname.Text = f.listname;
			txtStnr.Text = f.stnr;
			// The combo index is the numeric value of the Zeitraum enum, and Ok_Click casts it
			// back the same way, so the item order must match the enum.
			cmbZeitraum.SelectedIndex = (int)f.zeitraum;
			txtBnr.Text = f.bnr;
			txtUvBnr.Text = f.uvBnr;
			txtUvMitglied.Text = f.uvMitglied;
			txtUvTarif.Text = f.uvTarif;
			txtInstitut.Text = f.bank.institute;
			txtIban.Text = f.bank.iban;
			txtBic.Text = f.bank.bic;
			txtInhaber.Text = f.bank.holder;
			txtKonto.Text = f.bank.account;
			txtBlz.Text = f.bank.bankcode;
			txtBerName.Text = f.ber.name1;
			txtBerStrasse.Text = f.ber.strasse;
			txtBerPlz.Text = f.ber.plz;
			txtBerOrt.Text = f.ber.ort;
			txtBerTelefon.Text = f.ber.telefon;
			txtBerEmail.Text = f.ber.email;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			string bnr = txtBnr.Text.Trim();
			// An empty Betriebsnummer is accepted; otherwise it must be eight characters that
			// parse as ulong, e.g. "12345678" passes and "1234567" fails. On failure the SV tab is
			// shown and the dialog stays open because DialogResult is not set.
			if (bnr != "" && (bnr.Length != 8 || !ulong.TryParse(bnr, out _)))
			{
				tabControl1.SelectedTab = tabSv;
				MessageBox.Show("Die Betriebsnummer ist eine achtstellige Zahl.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			SyroZa.Fst f = renverio.fst;
			f.ma.name1 = txtName.Text;
			f.ma.name2 = txtName2.Text;
			f.ma.strasse = txtStrasse.Text;
			f.ma.plz = txtPlz.Text;
			f.ma.ort = txtOrt.Text;
			f.bundesland = f.setBundesland(cmbBundesland.SelectedIndex);
			// The church tax rule is derived from the state on every save, so changing the
			// Bundesland also changes kistregel.
			f.kistregel = SyroZa.Fst.kistregelFuer(f.bundesland);
			f.ma.telefon = txtTelefon.Text;
			f.ma.email = txtEmail.Text;
			f.listname = txtListname.Text;
			f.stnr = txtStnr.Text.Trim();
			f.zeitraum = (SyroZa.Fst.Zeitraum)cmbZeitraum.SelectedIndex;
			f.bnr = bnr;
			f.uvBnr = txtUvBnr.Text.Trim();
			f.uvMitglied = txtUvMitglied.Text.Trim();
			f.uvTarif = txtUvTarif.Text.Trim();
			f.bank.institute = txtInstitut.Text;
			// Every space is removed from the IBAN, so "DE12 3456" is stored as "DE123456"; codes
			// and numbers are trimmed, while names and addresses keep the text as typed.
			f.bank.iban = txtIban.Text.Replace(" ", "");
			f.bank.bic = txtBic.Text.Trim();
			f.bank.holder = txtInhaber.Text;
			f.bank.account = txtKonto.Text.Trim();
			f.bank.bankcode = txtBlz.Text.Trim();
			f.ber.name1 = txtBerName.Text;
			f.ber.strasse = txtBerStrasse.Text;
			f.ber.plz = txtBerPlz.Text;
			f.ber.ort = txtBerOrt.Text;
			f.ber.telefon = txtBerTelefon.Text;
			f.ber.email = txtBerEmail.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
