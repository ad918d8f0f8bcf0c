/*
 * Event handlers of the partial Personen form: they show help texts for input fields, open
 * sub-dialogs and run a check of the selected person's entries. Most handlers only display a fixed
 * German text in a MessageBox. Several read renverio.cert to decide whether an extra dialog or
 * warning appears. Handlers that change person data work on the person selected in the Person list
 * and call datenAusDialog and/or datenInDialog around their dialog. The check path goes from
 * btnCheck_Click to PersonChecks, which builds a Meldung from the person and hands its generated
 * record to Pruefroutinen; the returned text decides success or failure.
 */
using System;
using System.Windows.Forms;
using SyroZa;




using BC;



namespace Renverio
{
	/// <summary>
	/// Zusammenfassung für Personen.
	/// </summary>
	public partial class Personen : System.Windows.Forms.Form
	{
		/// <summary>
		/// Edits the four multiple-employment values of the selected person in a Mehrfach dialog.
		/// With no person selected it returns before any dialog opens.
		/// </summary>
		void mehrfachL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			SyroZa.Person p = (SyroZa.Person) Person.SelectedItem;
			if (p == null)
				return;
			// The dialog is prefilled with the current values in the order SV, EGA, PGS, BGS.
			// These are the same fields that are written back below.
			Mehrfach m = new Mehrfach (p.an.mehrfachSV, p.an.mehrfachEGA, p.an.mehrfach_pgs, p.an.mehrfach_bgs);
			// Values are copied back only on OK. Cancel or closing the dialog leaves p.an
			// unchanged.
			if ( m.ShowDialog() == DialogResult.OK)
			{
				// The dialog's properties are named bgs/pgs while the constructor takes pgs before
				// bgs. Each property is assigned to its matching p.an field, so a reordering here
				// must keep the pairs intact.
				p.an.mehrfachSV = m.sv;
				p.an.mehrfachEGA = m.ega;
				p.an.mehrfach_bgs = m.bgs;
				p.an.mehrfach_pgs = m.pgs;


				// After p.an is updated, datenAusDialog and then datenInDialog run, in the same
				// order used after the Vortrag dialog.
				datenAusDialog();
				datenInDialog();
			}
		}

		/// <summary>
		/// Shows the short-time-work help text only; it reads and changes no data.
		/// </summary>
		void KUGL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Hier eintragen:\n\nKUG = SOLL - IST \n(z.B 3000 EUR normal und 2000 EUR bei Bezug von KUG,\ndann ist KUG 1000 EUR)\n\nAuf 80% von diesen 1000 EUR (im Beispiel)\nwerden volle AG-Beiträge zur KV, RV und PV \nerhoben (Vgl. Beitragsliste)\n\nDas ausgezahlte KUG ist als st- und svfr\nLohnart mit Merkmal Prog.-Vorbehalt zu definieren\nund als Bezug einzugeben. Es ergibt sich aus 60 bzw.\n67% der Differenz aus Netto-SOLL und Netto-IST,\nnähere Information bei \nwww.arbeitsagentur.de oder besser\nwww.lohn-info.de/kurzarbeitergeld.html\n", "Kurzarbeitergeld",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Shows a help text with a worked example for sickness benefit; no data is read or
		/// written.
		/// </summary>
		private void Krankengeld_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Bei Bezug von Krankengeld und anderen Entgeltersatzleistungen bleiben\nlaufende neben dem Gehalt gewährte Bezüge (KfZ-Nutzung, VwL, u.a.)\nsozialversicherungsfrei, wenn eine Grenze nicht überschritten wird\n(§ 23c SGB IV).\n\nBeispiel:\nVgl. Netto lt. Mitteilung KK: 2.000,00\nTgl. KG 55,-- EURO * 30 Tage: 1.650,00\nMaximaler SV-freier Betrag      350,00\n\n1. Fall:\n  KfZ-Nutzung 200,00 + 39,00 VWL = 239,00 \n\nDer Bezug bleibt sv-frei, weil die hier geltende\nGrenze von 350,-- EUR nicht überschritten wird.\n\n2. Fall:\n  KfZ-Nutzung  400,00\n\nVom Bezug sind 350,-- EUR sv-frei, 50,-- sind pfl.\n\nVgl.-Netto und KG werden vom Programm ggf.\nnach Krankheitstagen anteilmäßig berechnet.\n", "Krankengeld und andere Entgeltersatzleistungen",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);

		}

		/// <summary>
		/// Static help text for the identification number field.
		/// </summary>
		private void Ident_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Die 'persönliche Identifikationsnummer' muss 2009 noch nicht\neingegeben werden.\n","Persönliche Identifikationsnummer",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);

		}

		/// <summary>
		/// Builds the absence list for the displayed person and opens it as a text file. Without a
		/// displayed person nothing happens.
		/// </summary>
		private void FehlzeitListe_Click(object sender, System.EventArgs e)
		{
			if(displayedKey == null)
				return;
			// getFehlzeitenListe fills buffer and mlfd by ref. They start empty and at 0, and
			// neueSeite is passed as true.
			string buffer = "";
			bool neueSeite= true;
			int mlfd = 0;
			try
			{
				// The person is looked up in monat.personen by displayedKey. Any exception from
				// the lookup or the list builder ends in the error box below, with no file
				// written.
				renverio.getFehlzeitenListe(monat.personen[displayedKey] ,monat, ref buffer, neueSeite, ref mlfd );
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Fehlzeitenliste kann nicht erstellt werden.\n\n", "Fehler bei Ausgabe der Fehlzeitenliste",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}

			// The collected text is written with extension "txt" through Rtf.writeExt, and
			// whatever that call returns is passed to Rtf.open.
			SyroZa.Rtf.open(SyroZa.Rtf.writeExt(buffer,"txt"));
		}

		/// <summary>
		/// Help text for the first day of an absence in the current month; no data is touched.
		/// </summary>
		private void linkLabel3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Tragen Sie hier bitte den ersten Tag der Fehlzeit\ndes lfd. Monats ein.\n\nHinweis:\nBei Krankheit ist erst der Tag nach der Beendigung der\nLohnfortzahlung als Beginn der Fehlzeit einzutragen.\nStatt 'Gehalt' kann - muß aber nicht - die Lohnart\n'Lohnfortzahlung' eingestellt werden.\n\nBesteht eine Unterbrechung aus dem Vormonat (Datum im\nFeld 'ab Vormonat') muss zunächst ein vorhergehender Tag im\nFeld 'bis Tag' eingetragen werden.\n\nUnterbrechungen wegen 'Bummelns' und Streik (Meldegründe 34-35)\nlösen nach einem Monat eine Abmeldung aus.\n","Fehlzeiten",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);

		}


		/// <summary>
		/// Keeps only the characters '0' to '9' from s, in their original order, and left-pads the
		/// result with spaces to at least two characters.
		/// </summary>
		private string convertToNum(string s)
		{
			string c = "";
			for(int i=0;i<s.Length;i++)
			{
				// Only ASCII digits pass, so signs, separators and other Unicode digits are
				// dropped. For example, "a5-" gives "5", which is padded to " 5".
				if(s[i]=='0' || s[i]=='1' || s[i]=='2' || s[i]=='3' || s[i]=='4' || s[i]=='5' 
					|| s[i]=='6' || s[i]=='7' || s[i]=='8' || s[i]=='9')
					c+=s[i];
			}
			// PadLeft never truncates: "123" stays "123", and an input without digits yields two
			// spaces. A null s throws at s.Length.
			return (c=c.PadLeft(2));


		}
		

		private void Unterbr_TextChanged(object sender, System.EventArgs e)
		{

		}



		/// <summary>
		/// Reads renverio.mms and discards the value when the accounting year is at or below the
		/// tested year; nothing is stored.
		/// </summary>
		private void unterbrgrund_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(monat.jahr <= 2009)
			{
				_ = renverio.mms;
			}
		}

		/// <summary>
		/// Help text for the private health insurance base premium field.
		/// </summary>
		private void basistarif_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Bei privatversicherten (Beitragsguppe 0 in der KV) ist\nhier der Beitrag (KV + PV in einer Summe) einzutragen,\nder dem AN von der PKV mitgeteilt wurde (Mitteilung muss\nvorliegen!). Bei Beitragsgruppe ungleich 0 in der KV wird\nder Eintrag nicht gespeichert.\n","Private KV/PV-Beiträge",System.Windows.Forms.MessageBoxButtons.OK);
		}
		
		/// <summary>
		/// Help text for the factor procedure field.
		/// </summary>
		private void faktorLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Seit 2010 bei Steuerklasse IV möglich.\nNäheres § 39 f EStG.\n","Faktorverfahren",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Builds a help text whose figures come from the program data for the current month, so
		/// the shown hours follow ProgrammDaten.vollarbeiterrichtwert.
		/// </summary>
		private void ArbeitsstundenL_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

			ProgrammDaten pdat = new ProgrammDaten(renverio, monat);

			// s0 is the yearly guide value as is. s1 is half of it, with the division behaving
			// according to the type of vollarbeiterrichtwert.
			string s0 = pdat.vollarbeiterrichtwert.ToString();
			string s1 = (pdat.vollarbeiterrichtwert/2).ToString();
			// The yearly value is scaled by 10000 and divided by 12, then 5 is added and the
			// result is divided by 10. With integer arithmetic this rounds the last digit to
			// nearest: 1500 gives 15000000/12 = 1250000, +5 = 1250005, /10 = 125000, i.e. 125
			// hours times 1000. The result goes to StrFn.CurrencyString with 3 as its second
			// argument.
			string s2 = StrFn.CurrencyString((pdat.vollarbeiterrichtwert*10000/12+5)/10,3,true,true);

			System.Windows.Forms.MessageBox.Show("Ab 2011 müssen in Meldungen die mtl. Arbeitsstunden für die\nUnfallversicherung angegeben werden. Diese können nach dem\n'Vollarbeiterrichtwert' berechnet werden.\n\nOhne Eintrag (0, zu empfehlen) berechnet das Programm:\n\nVollbeschäftigung (Richtwert)\t: " +  s0 + " St/Jahr (" +  s2 + " St/Monat)\nTeilzeitbeshäftigung dav. 1/2\t:  " +  s1 + " St/Jahr\nIn Teilmonaten ( SV-Tage < 30) erfolgt anteilige \nBerechnung (Stunden * SV-Tage/30).\n\nAushilfen\t\t\t:  35 Stunden\n\nBei Stundenlöhnen gelten die Arbeitsstunden lt. Lohnabrechnnung.\n\nSonderfall\ntatsächl. Arbeitsstunden 0, Schätzung\nsoll unterdrückt werden: 0,01 (=0) eintragen.\n","Monatliche Arbeitsstunden für die UV",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Help text for the extra employer pension contribution under partial retirement.
		/// </summary>
		private void Altersteilzeit_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

			System.Windows.Forms.MessageBox.Show("Zusätzlichen AG-Beitrag zur RV hier eingeben.\n\nVoraussetzung:\nPersonengruppe = 103 Altersteilzeit\n","Zusätzlicher AG-Beitrag bei ATZ",System.Windows.Forms.MessageBoxButtons.OK);
		}


		/// <summary>
		/// Shows one long help text that lists where input fields are found on the entry screens.
		/// It only displays text.
		/// </summary>
		private void Hilfe_Click(object sender, System.EventArgs e)
		{

		System.Windows.Forms.MessageBox.Show(	"Nach dem Gesichtspunkt der Wichtigkeit befinden sich grundlegende "+
			"<Berechnungsdaten> \nauf dem ersten von vier Erfassungsbildschirmen. Erläuterungen erhält man teilweise "+
			"\nmit einem Klick auf die farbige Feldbezeichnung.\n\nEingabefeldsuche:\n" +
			"Abkürzungen: B = Berechnungsdaten, St = Stammdaten, So = Sonstiges\n\n" +
			"Aushilfe:\n\t" +
			"Standardfall:\n\t" +
			"Steuerklasse 'Aushilfe' wählen\n\t" +
			"BGS: 6500, PGS: 109, Lohnart Minilohn oder Aushilfslohn\n\t" +
			"Abweichfälle:\n\t" +
			"mit RV : BGS: 6100, PGS: 109\n\t" +
			"mit  LSt-Karte: Lohnart Gehalt\n" +
		"Arbeitsstunden:\n\tB, Block: Weitere Felder (zur SV), letztes Feld im Block\n" +
		"Eigenanteil RV:\n\tB, Block: Weitere Felder (zur SV)\n\tnur für AN in der Gleitzone (bei Aushilfen über BGS)\n" +
		"Insolvenzumlage bzw. keine Insolvenzumlage:\n" +
		"\tB, Block: SV-Berechnung, Feld rechts von Umlage 2\n\tStandard: passiv)\n" +
		"Krankengeld:\n\t<Sonstiges> oben rechts\n\t" +
        "Berücksichtigung nur bei Fehlzeit mit Unterbrechung 51\n\t" +
        "für die SV-Befreiung lfd. Bezüge (PKW-Nutzung, VwL)\n" +
        "Mehrfach:\n" +
		"\tBei Mehrfachbeschäftigung\n" +
		"\tunter <Sonstiges> Fremdentgelt erfassen\n" +
		"Private Krankenversicherung:\n" +
		"\tB, Block: Lohnsteuer\n\tFeld 'Basistarif' mtl. Grundbeitrag lt. Vorlage erfassen\n" +
		"Steuerklasse:\n\tB, Block: Lohnsteuer\n\t'Aushilfe' ist die letzte StKl der Auswahlbox\n" +
		"Umlagestufe:\n\tB, Block: SV-Berechnung\n" +
		"\tEingabe für alle KK unter <Stammdaten> <Mandant>\n" +
		"Versorgungswerk:\n\tB, Block: SV-Berechnung\n" +
		"\tRV in der Beitragsgruppe auf 0 stellen (z.B. 1011)\n" +
		"\tund unter Bn 99990001 Adresse des VSW eintragen.",
			"Eingabefeldersuche",System.Windows.Forms.MessageBoxButtons.OK);

	
		}

		/// <summary>
		/// Help text for entry and exit reasons; the form fields are not changed.
		/// </summary>
		private void AustrittsGrund_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Meldegrund bei Eintritt ohne Auswahl ist 10, bei Austritt ohne Auswahl ist 30.\n\n"+
		"Werden zur Abrechnung ein und desselben Arbeitnehmers zwei Personen angelegt, soll bei"+
		" der zweiten Person '1' als Eintrittsgrund gewählt werden. Der Meldegrund ist 13.\n","Ein- und Austrittsgrund",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Help text for registration without a national insurance number.
		/// </summary>
		private void AnmeldungOhneVSNr_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Bei Anmeldung ohne dt. Rentenversicherungsnummer\nmuss Geburtsname u. -Ort angegeben werden. Die Angabe\nder ausländischen VSNr. ist optional.","Anmeldung ohne dt. VSNr.", MessageBoxButtons.OK);
		}


		/// <summary>
		/// Plain wrapper that shows s in a MessageBox without caption or icon.
		/// </summary>
		void messageP(string s)
		{
			MessageBox.Show(s);
		}



		/// <summary>
		/// Turns the day text into an integer through StrFn.toNum and StrFn.val. It then asks
		/// renverio.setDatum for a date in the current accounting month and year.
		/// </summary>
		DateTime setUDatum(string tag)
		{
			int itag = (int) StrFn.val(StrFn.toNum(tag));
			return (renverio.setDatum(itag, monat.monat, monat.jahr));
		}

		/// <summary>
		/// Maps a list index to a code number. Unlisted indexes, including 8, 9, 12, 17 and 18 and
		/// any negative value, fall into default and give 0.
		/// </summary>
		int getUGrundMeldung(int index)
		{
			int UGrundMeldung = 0;

			switch(index)
			{
				// Indexes 0, 5 and 14 to 16 map explicitly to 0, the same value as the default.
				case 0 : case 5: case 14: case 15: case 16:
					UGrundMeldung = 0;
					break;

				// Examples traced through the switch: index 3 gives 1, 10 gives 4, 7 gives 2 and
				// 19 gives 5.
				case 1: case 2: case 3: case 4: 
					UGrundMeldung = 1;
					break;

				case 6: case 10: case 11: case 13:
					UGrundMeldung = 4;
					break;
							
				case 7:
					UGrundMeldung = 2;
					break;

				case 19:
					UGrundMeldung = 5;
					break;
							

				default:
					UGrundMeldung = 0;
					break;

			}

		return UGrundMeldung;
		}

		/// <summary>
		/// Help text for the hourly wage field.
		/// </summary>
		private void Stundenlohn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Der Eintrag eines Stundenlohnes ist bei Gehaltsempfängern\n" +
			"ohne Stundenlohn einzutragen, wenn steuerfr. Zulagen für\n" +
			"Nacht-, Sonn- oder Feirtagsarbeit gezahlt wird.","Stundenlohn",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Clears the exit reason by setting the text to "-" rather than to an empty string.
		/// </summary>
		private void toolStripAustrittsgrundLeer_Click(object sender, System.EventArgs e)
		{
			Austrittsgrund.Text="-";
		}

		private void toolStripAustrittANfristgerecht_Click(object sender, System.EventArgs e)
		{
			// Uses the first character of the clicked menu item's text as the exit reason. The
			// cast needs a ToolStripMenuItem sender, and Substring(0,1) throws on empty item text.
			Austrittsgrund.Text=((System.Windows.Forms.ToolStripMenuItem)sender).Text.Substring(0,1);
		}

		/// <summary>
		/// Help text on the limits for contribution-free subsidies to private health insurance.
		/// </summary>
		private void PKV_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Eingabefelder zur Prüfung der SV-freien Zuschüsse zur\n" +
			"privaten Krankenversicherung:\n\n" +
			"Maximaler SV-freier Zuschuss:\n\n" +
			"  1. Hälfte der Prämie zur PKV.\n" +
			"  2. Hälfte des gesetzlichen Beitrags (falls 1 größer).\n\n" +
			"In Monaten mit Gehalt unterhalb der BBG muss deshalb\n" +
			"der PKV-Zuschuss kontrolliert werden","Prämien zur PKV",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// The help text is modal, so the UV dialog below can only open after it is closed.
		/// </summary>
		private void Gefahrtarif_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Im Regelfall gilt der Gefahrtarif, der unter den Mandantenstammdaten\n" +
			"in den Feldern betreffend Berufsgenossenschaft angegeben ist.\n\n"+
			"Arbeitet ein AN voll oder teilweise an einer Stelle mit abweichendem\n" +
			"Gefahrtarif, sind diese Felder auszufüllen. Der Gesamtprozentsatz muss \n100 ergeben.\n\nDie erste Betriebsnummer entstammt den Mandantenstammdaten.\n","Abweichender Gefahrtarif",System.Windows.Forms.MessageBoxButtons.OK);
			// The UV master dialog is opened only when renverio.cert is set; the help text is always
			// shown first.
			if(renverio.cert)
			{
				// UVStamm receives the UV company number and membership taken from renverio.fst,
				// together with renverio.
				UVStamm u = new UVStamm(renverio.fst.uvBnr, renverio.fst.uvMitglied, renverio);
				u.ShowDialog();
			}
		}

		/// <summary>
		/// Clicking the tab shows the same employment-type text as the BeschaeftArt link.
		/// </summary>
		private void tabSonst_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Die Art der Beschäftigung (Sachbearbeiter, Sekretär, etc.) muss\nlt. Beitragsverfahrensordnung im Lohnkonto aufgenommen werden.\n","Beschäftigungsart",System.Windows.Forms.MessageBoxButtons.OK);
		}

		private void BeschaeftArt_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Die Art der Beschäftigung (Sachbearbeiter, Sekretär, etc.) muss\nlt. Beitragsverfahrensordnung im Lohnkonto aufgenommen werden.\n","Beschäftigungsart",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Lists the pension type codes 1 to 7 and a blank entry for no pension; nothing is
		/// selected or stored.
		/// </summary>
		private void Rentenbezug_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("   - kein Rentenbezug \n 1 - Altersvollrente \n 2 - Altersteilrente \n 3 - volle Erwerbsminderung\n 4 - teilw. Erwerbsminderung\n 5 - Hinterbliebenenrente\n 6 - Erziehungsrente\n 7 - vorzeitige Altersrente","Bei Rentenbezug: Art der Rente",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Help text for PGS and BGS of the further employment.
		/// </summary>
		private void pgs_bgs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Bitte  \n - Personengruppe (PGS)\n - Beitragsgruppe (BGS)\nder weiteren Beschäftigung\neintragen.","Mehrfachbeschäftigung: Personengruppe, Beitragsgruppe",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Help text on how the employer share is computed for voluntary statutory health insurance
		/// members.
		/// </summary>
		private void FrwkvLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Bei frw. Mitgliedschaft in der gesetzlichen KV\n(Beitragsgruppenschlüssel 9) bemißt sich der Beitrag\ndes ANs nach der (anteiligen) BBG vermindert um den\nBeitrag des AGs. Im Regelfall wird die BBG überschritten\nund es gibt keine Abweichung zur gesetzlichen Mitglied-\nschaft in der KV.\n\nFür den Fall, dass die BBG unterschritten wird, ist hier\ndie Berechnung des AG-Anteils auszuwählen. Regelmäßig erfolgt\ndiese nach dem Entgelt.","Berechnung AG-Anteil bei frw. VS in der gesetzl. KV",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Help text for continuing an employee under a new personnel number.
		/// </summary>
		private void wechselMonat_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Für Ausnahmefälle muss bei Wechsel von Stammndaten\nhilfsweise ein Arbeitnehmer mit neuer Personalnummer\nfortgeführt werden. Als Hauptfall kommt in Betracht:\nder Wechsel des Personengruppenschlüssels (z.B. 109/101)\ninnerhalb eines Monats.\n\nIn diesem Fall muss unter den Stammdaten des ANs mit der\nneuen Personalnummer die bisherige Personalnummer und der\nBeginn der neuen Beschäftigungsart eingetragen werden.\n\nBei der bisherigen Personalnummer müssen entsprechend\ndie neue Personalnummer und das Ende der bisheringen\nBeschäftigungsart angegeben werden.","Weiterführung eines ANs mit neuer Personalnummer",System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Runs the plausibility check for the selected person and reports either success or every
		/// collected error text in one box.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			if (Person.SelectedItem == null)
			{
				MessageBox.Show("Kann keine Prüfung vornehmen:\nbitte eine Person auswählen oder erstellen.", "Keine Prüfung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// datenAusDialog runs before PersonChecks, which reads the selected person object
			// rather than the form controls.
			datenAusDialog();

			// PersonChecks returns "" when nothing is found. The check below can append further
			// text, and any non-empty result counts as failure.
			string fehlertexte = PersonChecks();

			//Prüfung: Personengruppenschlüssel vor 2012
			if (monat.jahr < 2012 && (persGruppe.Text.StartsWith("121") || persGruppe.Text.StartsWith("122") || persGruppe.Text.StartsWith("123")))
				fehlertexte += "- (pgs):\r\nPersonengruppenschlüssel erst ab 2012 erlaubt\r\n";

			// Success is decided only by an empty error string; no separate flag exists.
			if (fehlertexte == "")
				MessageBox.Show("Die Prüfung der vorliegenden Eingaben war erfolgreich.", "Prüfung erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				MessageBox.Show("Es sind bei der Dialogprüfung Fehler aufgetreten:\r\n\r\n" + fehlertexte + "Beheben Sie diese Fehler und prüfen Sie erneut.", 
					"Prüfung fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Builds a registration record with reason 10 from the selected person and returns the
		/// concatenated error texts of the core check. It assumes a selected person, which
		/// btnCheck_Click ensures.
		/// </summary>
		private string PersonChecks()
		{
			SyroZa.Person p = (SyroZa.Person)Person.SelectedItem;
			// The sender, contact, data office and server fields are set to fixed values, so only
			// the person's own data varies between checks.
			Meldung mld = new Meldung();
			mld.grund = 10;
			mld.DSKOName = "Name";
			mld.DSKOOrt = "Ort";
			mld.DSKOPLZ = "12345";
			mld.DSKOStrasse = "Strasse 1";

			mld.AnsprechpartnerFax = "12312323";
			mld.AnsprechpartnerGeschlecht = 'M';
			mld.AnsprechpartnerMail = "mailadresse@server.de";
			mld.AnsprechpartnerName = "Name";
			mld.AnsprechpartnerTelefon = "12312323";

			mld.AbsenderBN = mld.AbsenderLogischBN = mld.DateiannahmestelleBN = "88888888";

			mld.KomServer = 'K';
			mld.mk = false;

			// Name, address, insurance number, PGS, BGS, health insurer and entry date come from
			// p. mld.von also supplies the year passed to Kernpruefung.
			mld.name = p.name;

			mld.Nachname = p.anschrift.name1;
			mld.Vorname = p.anschrift.vorname;
			mld.Vorsatz = p.anschrift.vorsatz;
			mld.Zusatz = p.anschrift.zusatz;
			mld.Land = p.anschrift.land;
			mld.Ort = p.anschrift.ort;
			mld.Plz = p.anschrift.plz;
			mld.Strasse = p.anschrift.strasse;
			mld.bWest = true;

			mld.Rentenversicherungsnummer = p.rvsnr;
			mld.pgs = p.an.pgs;
			mld.bgs = p.an.bgs;
			mld.kkasse = p.an.kkasse;
			mld.von = p.an.eintritt;
			// The activity key is combined with different numbers of suffix parts. A
			// three-character key, or one with a space at index 2, gets b1 and b2 only; any other
			// length gets b1 to b4. For example, "123" becomes "123"+b1+b2, while "12345" becomes
			// "12345"+b1+b2+b3+b4.
			if (p.an.taetigkeit.Length == 3 || p.an.taetigkeit.IndexOf(" ") == 2)
			{
				mld.ttsc = p.an.taetigkeit + p.an.b1 + p.an.b2;
			}
			else
			{
				mld.ttsc = p.an.taetigkeit + p.an.b1 + p.an.b2 + p.an.b3 + p.an.b4;
			}
			// The record from GeneriereDatensatz is checked with 0 and the entry year, and the
			// resulting texts are joined by GetFehlertexteFortlaufend. An extra line is added when
			// the European insurance number field is neither empty nor exactly 20 characters, so
			// 19 characters gives the error and an empty field does not.
			return Pruefroutinen.GetFehlertexteFortlaufend(Pruefroutinen.Kernpruefung(mld.GeneriereDatensatz(), 0, mld.von.Year)) + (Euvsnr.Text.Length!=0 && Euvsnr.Text.Length!=20 ? "- Europäische Versicherungsnummer muss 20stellig sein!\r\n" : "");
		}

		/// <summary>
		/// Opens the Vortrag dialog for the selected person, calling datenAusDialog before it and
		/// datenInDialog after it is closed, whatever its result.
		/// </summary>
		private void btnVortrag_Click(object sender, System.EventArgs e)
		{
			datenAusDialog();
			Vortrag v = new Vortrag((SyroZa.Person)Person.SelectedItem, renverio, monat);
			v.ShowDialog();
			datenInDialog();
		}

		/// <summary>
		/// Shows the help text for absence reasons and their reporting codes, with no caption.
		/// </summary>
		private void FZgrund_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Fehlzeiten (FZ) sind unbezahlte Tage in einem Beschäftigungsverhältnis.\nSie unterbrechen oder beenden - sofort oder nach einer Frist - das sozial-\nversicherungspfl. Beschäftigungsverhältnis. Entsprechend weichen die 'SV-Tage'\nvon den Kalendertagen der arbeitsrechtlichen Beschäftigung ab.\n\nUnterbrechungsmeldungen, Meldegrund 51 - 53:\n  SV-Tage enden mit Beginn der FZ.\n  Eine Meldung erfolgt nur bei einem vollen Monat Unterbrechnung.\n  Das Ende dieser FZ löst keine Meldung aus.\n\nAbmeldung wg. unbez. Urlaubs usw., Meldegrund 34:\n  SV-Tage enden einen Monat nach FZ-Beginn.\n  Eine Meldung erfolgt bei Überschreitung dieser Monatsfrist.\n  Bei Ende der FZ erfolgt Wiederanmeldung.\n\nAbmeldung bei Langzeitpflege, Meldegrund 30:\n  SV-Tage enden mit Beginn der FZ.\n  Die (Ab)Meldung erfolgt mit Beginn der FZ.\n  Wiederanmeldung bei Ende der Unterbrechung (Grund 10).\n\nHinweise:\n01. Krankengeld (51) - erster Tag der FZ nach 6 Wochen LfZ\n02. Krankes Kind (51) - erster Tag der FZ ab 1. Krankheitstag\n03. Mutterschutzfrist (51)\n04. unbesetzt - frei für zuk. Änderungen\n05. Langzeitpflege (30) - erster Tag der FZ, mindestens 7 Tage\n06. Kurzzeitpflege (34) - Meldung erst nach Monatsfrist\n07. Elternzeit (52)\n08. unbesetzt\n09. Eignungsübung (53)\n10. unbez. Urlaub (34)\n11. sonst. unbez. FZ (34)\n12. rechtm. Streik\n13. Aussteuerung (34) - Einstellung der KG-Zahlung\n14. Krank bei Vollrente u.a. Fälle ohne KG-Bezug(34)\n      - erster Tag der FZ nach 6 Wochen LfZ\n      - Nicht Meldegrund 51, wg. fehlenden KG-Bezugs\n15. unbesetzt\n16. unbesetzt\n17. unbesetzt\n");
		}

		private void iu_CheckedChanged(object sender, System.EventArgs e)
		{
			// The warning is shown on every change of the check box, in both directions, and only
			// when renverio.cert is set.
			if(renverio.cert)
				System.Windows.Forms.MessageBox.Show("Überprüfen Sie bitte, ob Sie die Umlage zur Insolvenzversicherung tatsächlich umstellen möchten.","Umlage zur Insolvenzversicherung",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
		}

		private void EintrittLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The two help texts differ in how later months are corrected, depending on renverio.cert.
			if(renverio.cert)
			{
				System.Windows.Forms.MessageBox.Show("Standardfall:\n" +
					"Eintrittsmonat == Lfd. Abrechnungsmonat\n\n" +
					"1. Ausnahme:\n" +
					"AN wurde versehentlich nicht erfaßt:\nLösung: <Stammdaten> <Neu>, als Eintrittsdatum Vormonat\neintragen,"+
					" AN vollständig (!) erfassen (andernfalls\nmüssen alle Rücktragsmonate ergänzt werden).\n" +
					"Dann: <Stammdaten> <Neu> wiederholen und <Rücktrag> \naufrufen. Anschließend ggf. über <Sonstiges> <Rückrechnung>\n" +
					"Gehalt und Stammdaten korrigieren.\n\n" +
					"2. Ausnahme:\n" +
					"Korrektur des Eintrittsdatums:\n" +
					" A. Innerhalb des Eintrittsmonats -> Normale Rückrechnung\n" +
					" B: Außerhalb des Eintrittsmonats:\n" +
					"       Austritt mit Grund 'versehentlich erfaßt' eintragen.\n"+
					"       Die Anmeldung (ggf. weitere Meldungen) wird storniert\n"+
					"       und die Beitragsnachweise werden korrigiert.\n       Anschließend: AN neu anlegen.\n\n" +
					"       Mögliche Alternative:\n" +
					"       Maschinell generierte An- und Abmeldung mit 'svnet' stor-\n" +
					"       nieren und berichtigte Meldungen mit 'svnet' übermitteln.\n" +
					"       Berichtigungen auf dem Lohnkonto vermerken.","Eintrittsdatum",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Standardfall:\n" +
					"Eintrittsmonat == Lfd. Abrechnungsmonat\n\n" +
					"1. Ausnahme:\n" +
					"AN wurde versehentlich nicht erfaßt:\nLösung: <Stammdaten> <Neu>, als Eintrittsdatum Vormonat\neintragen," +
					" AN vollständig (!) erfassen (andernfalls\nmüssen alle Rücktragsmonate ergänzt werden).\n" +
					"Dann: <Stammdaten> <Neu> wiederholen und <Rücktrag> \naufrufen. Anschließend ggf. über <Sonstiges> <Optionen>\n" +
					"Monate freischalten und Gehalt und Stammdaten korrigieren.\n\n" +
					"2. Ausnahme:\n" +
					"Korrektur des Eintrittsdatums:\n" +
					" A. Innerhalb des Eintrittsmonats - Normale Korrektur\n" +
					" B: Außerhalb des Eintrittsmonats - Mögliche Lösung:\n"+
					"       -Gehalt der Vormonate löschen und den Beitrags-\n" +
					"        nachweise des lfd. Monats korrigieren.\n" +
					"       - Meldungen mit 'svnet' berichtigen.\n ","Eintrittsdatum",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Sets the exit reason from the clicked menu item. Text starting with "leer" in any letter
		/// case gives "-", and any other text gives its first character.
		/// </summary>
		private void AustrittsgrundClick(object sender, System.EventArgs e)
		{
			try
			{
				if(((System.Windows.Forms.ToolStripMenuItem)sender).Text.ToLower().StartsWith("leer"))
					Austrittsgrund.Text="-";
				else
					Austrittsgrund.Text=((System.Windows.Forms.ToolStripMenuItem)sender).Text[0].ToString();
			}
			catch
			{}
		}

		/// <summary>
		/// Shows PGS hints with Yes/No buttons and opens a web page through Rtf.open only when Yes
		/// is chosen.
		/// </summary>
		private void linkPGS_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if(MessageBox.Show("Hinweis:\n105 = Praktikanten ohne Entgelt\n  sonst 121 (bis € 325)\n  oder  101 (über € 325)\n\nIm Zweifelsfall PGS 101 wählen und die Beiträge\nüber die Beitragsschlüssel steuern.\n\nGenaue Erläuterungen zum Personengruppenschlüssel:\n\nMit Klick auf 'Ja' Webseite von www.lohn-info.de aufrufen","Informationen",MessageBoxButtons.YesNo)==DialogResult.Yes)
				SyroZa.Rtf.open("http://www.lohn-info.de/personengruppenschluessel.html");
		}

		/// <summary>
		/// Same rule as AustrittsgrundClick, applied to the entry reason field. Failures are
		/// likewise swallowed and leave the field unchanged.
		/// </summary>
		private void Eintrittsgrund_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(((System.Windows.Forms.ToolStripMenuItem)sender).Text.ToLower().StartsWith("leer"))
					Eintrittsgrund.Text="-";
				else
					Eintrittsgrund.Text=((System.Windows.Forms.ToolStripMenuItem)sender).Text[0].ToString();
			}
			catch
			{}
		}

		private void btnFehlzeitenKalender_Click(object sender, System.EventArgs e)
		{
			// Nothing happens on click unless renverio.cert is set.
			if (renverio.cert)
			{
				// Saves the form before the calendar opens so the calendar gets the absences
				// currently entered; the calendar starts at the first day of the accounting month.
				// Without a displayed person the calendar is not opened.
				datenAusDialog();
				if (displayedKey == null || monat.personen[displayedKey] == null)
					return;

				// The calendar receives the month start date and the displayed person's an.ub
				// value.
				Fehlzeitenkalender frm = new Fehlzeitenkalender(new DateTime(monat.jahr, monat.monat, 1), monat.personen[displayedKey].an.ub);
				frm.ShowDialog();
			}
		}
	}
}
