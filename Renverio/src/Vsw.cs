/*
 * Edits a person's Versorgungswerk entry in place. The constructor copies person.vsw into the
 * boxes. Ok_Click checks the Betriebsnummer, creates person.vsw when it is missing and writes the
 * boxes into it. Entfernen_Click sets person.vsw to null.
 */
using System;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Versorgungswerk einer Person (Person.vsw): Betriebsnummer, Mitgliedsnummer und Anschrift.
	/// "Selbstzahler" steht wie im Lohnkonto ausgewertet im Titel der Anschrift.
	/// </summary>
	public partial class Vsw : System.Windows.Forms.Form
	{
		private const string selbstzahler = "Selbstzahler";
		private Person person;

		public Vsw(SyroZa.Renverio renverio, Person person)
		{
			this.person = person;
			InitializeComponent();
			if (person == null || person.vsw == null) return;
			txtBn.Text = person.vsw.bn;
			txtMitgliedsnr.Text = person.vsw.mitgliedsnr;
			txtName.Text = person.vsw.anschrift.name1;
			txtStrasse.Text = person.vsw.anschrift.strasse;
			txtPlz.Text = person.vsw.anschrift.plz;
			txtOrt.Text = person.vsw.anschrift.ort;
			// The box is ticked only when the title is exactly this text.
			chkSelbstzahler.Checked = person.vsw.anschrift.titel == selbstzahler;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			if (person == null) { DialogResult = DialogResult.Cancel; return; }
			// Only the length after trimming is checked, not the characters: " 12345678 " passes
			// and is stored as "12345678", while "1234567" fails.
			if (txtBn.Text.Trim().Length != 8)
			{
				MessageBox.Show("Die Betriebsnummer des Versorgungswerks ist achtstellig.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// The dialog stays open for correction, and person.vsw is unchanged.
				return;
			}
			if (person.vsw == null) person.vsw = new Person.Vsw();
			person.vsw.bn = txtBn.Text.Trim();
			person.vsw.mitgliedsnr = txtMitgliedsnr.Text.Trim();
			// Name and address are stored as typed, unlike the trimmed numbers.
			person.vsw.anschrift.name1 = txtName.Text;
			person.vsw.anschrift.strasse = txtStrasse.Text;
			person.vsw.anschrift.plz = txtPlz.Text;
			person.vsw.anschrift.ort = txtOrt.Text;
			// Unticking replaces any existing title with "".
			person.vsw.anschrift.titel = chkSelbstzahler.Checked ? selbstzahler : "";
			DialogResult = DialogResult.OK;
		}

		private void Entfernen_Click(object sender, System.EventArgs e)
		{
			if (person == null) { DialogResult = DialogResult.Cancel; return; }
			person.vsw = null;
			DialogResult = DialogResult.OK;
		}
	}
}
