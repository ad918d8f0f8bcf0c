using System;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Fügt einer Person ohne Meldegrund aus der Abrechnung einen Meldegrund von Hand hinzu
	/// (An.meldegrundManuell) und baut die Meldeliste der Sozialversicherung neu auf.
	/// </summary>
	public partial class SVZusatzPerson : System.Windows.Forms.Form
	{
		/// <summary>
		/// The notification reasons the SV portals offer (see BeitragSenden.PageIdentifier) within
		/// the range 10 to 70 that Sozialversicherung takes from meldegrundManuell.
		/// </summary>
		private static readonly string[] gruende = {
			"10 Anmeldung wegen Beginn einer Beschäftigung",
			"11 Anmeldung wegen Krankenkassenwechsel",
			"12 Anmeldung wegen Beitragsgruppenwechsel",
			"13 Anmeldung wegen sonstiger Gründe",
			"20 Sofortmeldung",
			"30 Abmeldung wegen Ende einer Beschäftigung",
			"34 Abmeldung wegen Ende nach Unterbrechung von mehr als einem Monat",
			"35 Abmeldung wegen Arbeitskampf von mehr als einem Monat",
			"36 Abmeldung wegen Wechsel des Entgeltabrechnungssystems",
			"40 Gleichzeitige An- und Abmeldung",
			"49 Abmeldung wegen Tod",
			"50 Jahresmeldung",
			"51 Unterbrechung wegen Bezug von Entgeltersatzleistungen",
			"52 Unterbrechung wegen Elternzeit",
			"53 Unterbrechung wegen gesetzlicher Dienstpflicht",
			"54 Meldung von einmalig gezahltem Arbeitsentgelt",
			"55 Meldung von nicht vereinbarungsgemäß verwendetem Wertguthaben",
			"56 Meldung des Unterschiedsbetrags bei Entgeltersatzleistungen",
			"57 Gesonderte Meldung nach § 194 SGB VI",
			"58 GKV-Monatsmeldung",
			"60 Änderung des Namens",
			"61 Änderung der Anschrift",
			"63 Änderung der Staatsangehörigkeit",
			"70 Jahresmeldung für freigestellte Arbeitnehmer"
		};

		private Monat monat;
		private Sozialversicherung sozialversicherung;

		public SVZusatzPerson(SyroZa.Renverio renverio, Monat monat, Sozialversicherung sozialversicherung)
		{
			this.monat = monat;
			this.sozialversicherung = sozialversicherung;
			InitializeComponent();
			foreach (string key in monat.personen.Keys)
			{
				Person p = monat.personen[key];
				// A reason from the payroll takes precedence, so only persons without one are offered.
				if (p != null && p.an.meldegrund == 0) cmbPerson.Items.Add(p);
			}
			cmbGrund.Items.AddRange(gruende);
			if (cmbPerson.Items.Count > 0) cmbPerson.SelectedIndex = 0;
			cmbGrund.SelectedIndex = 0;
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			Person p = (Person)cmbPerson.SelectedItem;
			if (p == null)
			{
				MessageBox.Show("Es gibt in diesem Monat keine Person ohne Meldegrund.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			p.an.meldegrundManuell = int.Parse(((string)cmbGrund.SelectedItem).Substring(0, 2));
			sozialversicherung.AktualisiereGrid();
			DialogResult = DialogResult.OK;
		}
	}
}
