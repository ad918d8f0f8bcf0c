/*
 * Builds a dialog that prepares one person's reimbursement message for one month and checks it
 * before showing a text summary. The constructor stores the program data, month and person,
 * creates the controls and fills them through datenInDialog. That method averages gross and net
 * pay over the current month and up to twelve earlier consecutive months, and it looks up a rate
 * that it keeps in erstSatz. All three send buttons run Senden_Click, which reads the fields back,
 * checks the dates and picks a path from comboAAG and the pressed button. It then builds the
 * message records, runs Kernpruefung on the result and opens a text summary.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SyroZa;
using BC;

namespace Renverio
{
	/// <summary>
	/// Besides the designer controls, the form keeps the program data, month and person it was
	/// opened for, and erstSatz carries the looked-up rate from datenInDialog to Senden_Click.
	/// </summary>
	public class aag : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox monatBN;
		private System.Windows.Forms.TextBox jahrBN;
		private BC.XTextBox brutto;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnSendMG;
		private BC.XTextBox erstBis;
		private BC.XTextBox erstVon;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel linkLabel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.RadioButton arbeitsUnfall;
		private BC.XTextBox lohnfortzhlg;
		private System.Windows.Forms.Label label12;
		private BC.XTextBox letzterArbTag;
		private BC.XTextBox ersterTagStd;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.RadioButton schaedigung;
		private System.Windows.Forms.TextBox erstPrz;
		private BC.XTextBox erstBetrag;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private BC.XTextBox schutzVon;
		private System.Windows.Forms.Label label24;
		private BC.XTextBox schutzBis;
		private BC.XTextBox nettoTagAndere;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.Windows.Forms.Label label23;
		private BC.XTextBox netto;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label26;
		private BC.XTextBox zuschuss;
		private BC.XTextBox nettoTag;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button btnSendKG;
		private System.Windows.Forms.Button btnSendBV;
		private System.Windows.Forms.ComboBox comboAAG;
		private System.Windows.Forms.CheckBox checkBox1;

		protected SyroZa.Renverio renverio;
		protected Monat monat;
		protected Person person;
		/// <summary>
		/// erstSatz holds hundredths of a percent, so a value of 8000 shows as 80% in erstPrz.
		/// </summary>
		protected long erstSatz;
		/// <summary>
		/// grund and artVS keep these defaults until datenAusDialog overwrites them.
		/// </summary>
		protected string grund = "01";
		protected string artVS = "01";
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The fields are assigned before datenInDialog runs, because it reads renverio, monat and
		/// person and writes into controls that InitializeComponent has just created.
		/// </summary>
		public aag( SyroZa.Renverio renverio, Monat monat, Person person)
		{
			this.renverio = renverio;
			this.monat = monat;
			this.person = person;

			//
			// Erforderlich für Windows Form-Designerunterstützung
			//
			InitializeComponent();

			datenInDialog();
		}

		private void FelderPassiv()
		{
		}
		private void datenInDialog()
		{
			// kgvmin receives the first nine out values of getSaetze, and a to e receive the last
			// five, which are the rates used below.
			int  kgvmin = 0, a, b, c, d, e;
			// The four date fields are cleared before the null check on person, so they end up
			// empty even when the method returns early.
			erstVon.Text = "";
			erstBis.Text = "";
			schutzVon.Text = "";
			schutzBis.Text = "";

			Person p = person;
			if( p == null)
				return;

			// The current month's values seed the sums, so the current month always counts once in
			// the averages.
			long gss = p.an.calcBrutto;
			long nss = p.an.calcNetto;
			long lfz = p.an.lfz;

			// cnt counts the months summed, starting with the current month, so the averages below
			// divide by 1 when no earlier month is found and by at most 13 when twelve are.
			int cnt = 1;

			// With the first entry preselected, Senden_Click takes the sick-pay path unless the
			// user changes the combo or presses the employment-ban button.
			comboAAG.SelectedIndex = 0;
			// max 13 Monate einsammeln, Abbruch wenn der Vormonat nicht existiert
			Monat vvm = renverio.monate.vormonat( this.monat); 
			// The code treats a null entry under person.key as the person not being present in
			// that month.
			Person pp = vvm != null ? vvm.personen[ person.key] : null;

			if( pp != null)
			{
				// Each pass adds the month in pp and then steps one month back. A gap, either a
				// missing month or a month without this person, ends the averaging window early
				// instead of skipping over it.
				for( int i = 0; i < 12; i++)
				{
					gss += pp.an.calcBrutto;
					nss += pp.an.calcNetto;
					lfz += pp.an.lfz;
					cnt++;

					// kein Vormonat, dann eigentlich zu Ende
					vvm = renverio.monate.vormonat( vvm);
					if( vvm == null)
						break;
					// pp is replaced by the person's entry in the month just reached, and the next
					// pass adds that entry.
					pp = vvm.personen[ person.key];

					// Vormonat, aber keine Person, zu Ende
					if( pp == null)
						break;
				}
			}
			// This is integer division on long amounts, so remainders are dropped. For example
			// 1000001 over 3 months gives 333333.
			brutto.Text    = StrFn.CurrencyString( gss / cnt, 2);
			// The net average uses the same cnt as the gross average, so both cover the same
			// months.
			netto.Text     = StrFn.CurrencyString( nss / cnt, 2);
			// The daily net value is the summed net over a fixed 30, not the average over cnt
			// months. With 3 months summing to 900000 it gives 30000, whereas the monthly average
			// would be 300000.
			netto.Tag      = StrFn.CurrencyString( nss / 30, 2);
			// lfz is summed over the counted months and is not divided by cnt, so three months of
			// 50000 show as 150000.
			lohnfortzhlg.Text = StrFn.CurrencyString( lfz, 2);

			a = b = c = d = e = 0;
			kgvmin.ToString();
			// The rate lookup runs only for an 8-character insurer number. Otherwise a to e stay
			// 0, which leaves erstSatz at 0 and erstPrz at 0%.
			if( person.an.kkasse.Length == 8)
				renverio.kkassen.getSaetze( monat.monat, monat.jahr, person.an.kkasse, out kgvmin, out kgvmin, out kgvmin, out kgvmin, out kgvmin, out kgvmin, out kgvmin, out kgvmin, out kgvmin, out a, out b, out c, out d, out e);

			// Each missing rate falls back to the one before it, so a single rate in a fills b, c
			// and d. The fallback runs in a fixed order, so reordering these lines changes which
			// rate reaches d.
			erstSatz = 0;
			// With a=8000, b=0, c=6500 and d=0, these steps give b=8000, c=6500 and d=6500.
			if( b == 0)
				b = a;
			if( c == 0)
				c = b;
			if( d == 0) 
				d = c;
			// The shown percentage comes from erstSatz, the rate applied for the Umlagestufe.
			// The catch swallows any exception, which would leave erstPrz unset while erstSatz
			// is already assigned.
			try
			{
				// erstSatz stays 0 for any Umlagestufe outside 1 to 4.
				switch( person.an.umlagestufe)
				{
					case 1:
						erstSatz = a;
						// The default ToString uses the current culture's decimal separator, so
						// 7550 shows as 75.5% or 75,5%.
						erstPrz.Text = (erstSatz / 100.0).ToString() + "%";
						break;
					case 2:
						erstSatz = b;
						erstPrz.Text = (erstSatz / 100.0).ToString() + "%";
						break;
					case 3:
						erstSatz = c;
						erstPrz.Text = (erstSatz / 100.0).ToString() + "%";
						break;
					case 4:
						erstSatz = d;
						erstPrz.Text = (erstSatz / 100.0).ToString() + "%";
						break;
				}

			}
			catch{}
		}

		/// <summary>
		/// The first match returns, so the checks run in a fixed order: pgs 109, then the first bgs
		/// digit being 1, then 0 or 9 with a nonzero second digit, then 5 or 6. Anything else keeps
		/// artVS "0". The grund value keeps its previous value when neither combo entry is
		/// selected.
		/// </summary>
		private void datenAusDialog()
		{
			// For a SelectedIndex other than 0 or 1, including -1 when nothing is selected, grund
			// keeps its earlier value.
			switch( comboAAG.SelectedIndex)
			{
				case 0:
					grund = "01";
					break;
				case 1:
					grund = "02";
					break;
			}
			artVS = "0";
			if( person.an.pgs == 109)
			{
				artVS = "3";
				return;
			}
			// bgs must have at least one character here, and two when its first character is 0 or
			// 9, or the index throws.
			if( person.an.bgs[0] == '1')
			{
				artVS = "0";
				return;
			}
			if( person.an.bgs[0] == '0' || person.an.bgs[0] == '9')
				if( person.an.bgs[1] != '0')
				{
					artVS = "1";
					return;
				}
			if( person.an.bgs[0] == '5' || person.an.bgs[0] == '6')
				artVS = "2";

		}
		/// <summary>
		/// All three send buttons share this handler. The path is chosen by comboAAG, except that
		/// the employment-ban button selects its own path. The date messages are shown for information only, and building
		/// and checking the message continues after them.
		/// </summary>
		private void Senden_Click(object sender, System.EventArgs e)
		{
			// Only the first 10 characters of the entry date's default string form are checked.
			// Whether that is a date depends on the current culture's format.
			string bg = person.an.eintritt.ToString().Substring(0,10);
			// The text in a gathers the error messages of the date checks, and the text of the
			// core check later replaces it.
			string a;
			// jump selects the message part: 1 by default, 3 for comboAAG index 1, and 2 for the
			// employment-ban button.
			int jump = 1;
			bool batchOnly = false;
			bool bOrdnungsfrist = true;
			bool maennlich = person.maennlich;

			// BG-Daten
			a = "";
			// The text a builds up across both checks. So the second message box repeats the
			// errors found by the first one.
			if( !Helpers.CheckDate( bg))
				a = "Beginn der Beschäftigungg (=Eintrittsdatum) fehlerhaft.\n";
			if( !Helpers.CheckDate( erstVon.Text))
				a += "Beginn Erstattungszeitraum fehlerhaft.\n";
			if( !Helpers.CheckDate( erstBis.Text))
				a += "Ende Erstattungszeitraum fehlerhaft.\n";
			if( comboAAG.SelectedIndex == 0)
				if( !Helpers.CheckDate( letzterArbTag.Text))
					a += "Letzter Tag der Beschäftigung fehlerhaft.\n";
			if( a.Length > 0)
				MessageBox.Show(  a, "Datumseintrag fehlerhaft");

			// The code treats the string "fehler" from dateToYearFirst as a failed conversion, and
			// erv and erb are passed into the message builders whatever their value.
			string erv   = Helpers.dateToYearFirst( erstVon.Text);
			if( erv == "fehler")
				a += "Beginn Erstattungszeitraum fehlt oder fehlerhaft.\n";
			string erb   = Helpers.dateToYearFirst( erstBis.Text);
			if( erb == "fehler")
				a += "Ende Erstattungszeitraum fehlt fehlt oder fehlerhaft.\n";
			if( comboAAG.SelectedIndex == 0)
				if( Helpers.dateToYearFirst( letzterArbTag.Text) == "fehler")
					a += "Letzter Arbeitstag fehlt oder fehlerhaft.\n";
			if( a.Length > 0)
				MessageBox.Show(  a, "Erstattungszeitraum fehlerhaft");

			// arbeitsart stays 0 when neither of the two cause buttons is checked.
			int arbeitsart =0;
			if( schaedigung.Checked)
				arbeitsart =1;
			else
			if( arbeitsUnfall.Checked)
				arbeitsart =2;

			// The amounts are read back from the field text, so any edits the user made after
			// datenInDialog go into the message.
			long gss    = StrFn.val( StrFn.toNum(  brutto.Text));
			long lfz    = StrFn.val( StrFn.toNum(  lohnfortzhlg.Text));
			long pfz    = 0;
			// erstSatz acts as a rate scaled by 10000. For example lfz 150000 at 8000 gives
			// 120000. Integer division drops remainders.
			long erstbr = (lfz * erstSatz) / 10000;

			bool anteilsberechnung = false;
			// The cast to int drops any fraction that val returns for the hours field.
			int tag1krank = (int)StrFn.val( StrFn.toNum(  ersterTagStd.Text));
			int zeigemod = 2;
			bool abschlag = false;
			int kg_abr = 0;
			int tageswert = 1;
			// Both values truncate to int. For example 40 hours gives 400/42 = 9 and 400/220 = 1.
			int wegfall_an  = (int)person.an.arbeitsstunden * 10 / 42;
			int wegfall_mon = (int)person.an.arbeitsstunden * 10 / 220;
			string ssch = "";
			string esch = "";
			long stunden = 0;
			long ngr = 0;
			long nettoausz = 0;
			long zuschiRV = 0;

			// Here the text a is reset by a plain assignment, not appended to, so errors from the
			// general date checks are dropped before the protection-period checks. Inside this
			// branch SelectedIndex is 1, so the check for the last working day that follows never
			// runs.
			if( comboAAG.SelectedIndex == 1)
			{
				// This branch also reads nettoTag, netto, zuschuss and brutto, whichever button
				// was pressed.
				jump = 3;

				if( !Helpers.CheckDate( schutzVon.Text))
					a = "Beginn der Beschäftigungg (=Eintrittsdatum) fehlerhaft.\n";
				if( !Helpers.CheckDate( schutzBis.Text))
					a += "Beginn Erstattungszeitraum fehlerhaft.\n";
				if( a.Length > 0)
					MessageBox.Show(  a, "Datumseintrag fehlerhaft");

				ssch   = Helpers.dateToYearFirst( schutzVon.Text);
				if( ssch == "fehler")
					a += "Beginn Schutzfrist fehlt oder fehlerhaft.\n";
				esch   = Helpers.dateToYearFirst( schutzBis.Text);
				if( esch == "fehler")
					a += "Ende Schutzfrist fehlt fehlt oder fehlerhaft.\n";
				if( comboAAG.SelectedIndex == 0)
					if( Helpers.dateToYearFirst( letzterArbTag.Text) == "fehler")
						a += "Letzter Arbeitstag fehlt oder fehlerhaft.\n";
				if( a.Length > 0)
					MessageBox.Show(  a, "Erstattungszeitraum fehlerhaft");

				// stunden is read from the nettoTag field and passed to BuildDBZU next to gss.
				stunden = StrFn.val( StrFn.toNum(  nettoTag.Text));
				ngr		= StrFn.val( StrFn.toNum(  netto.Text));
				nettoausz = StrFn.val( StrFn.toNum(  zuschuss.Text));
				// The brutto field is reused here as the pension insurance subsidy amount.
				zuschiRV = StrFn.val( StrFn.toNum(  brutto.Text));
			}
			// This check runs after the combo branch, so the employment-ban button gives jump 2
			// even when comboAAG is 1. The protection-period values read in that branch are then
			// built into no part, because only jump 3 uses them.
			if( sender == btnSendBV)
				jump = 2;

			string strasse;
			string hausnummer;
			// The tax office's address is made when first needed, as the wage-tax forms do.
			if (renverio.fst.fa == null) renverio.fst.fa = new Anschrift();
			// The first space splits the street into strasse and hausnummer. When there is no space, IndexOf
			// returns -1 and Substring throws. The catch then puts the whole street into strasse and
			// leaves hausnummer empty.
			try
			{
				// The house number starts at the space and includes it, so "Hauptstrasse 12"
				// splits into "Hauptstrasse" and " 12".
				strasse = renverio.fst.fa.strasse.Substring( 0, renverio.fst.fa.strasse.IndexOf( " "));
				hausnummer= renverio.fst.fa.strasse.Substring( renverio.fst.fa.strasse.IndexOf( " "));
			}
			catch
			{
				strasse = renverio.fst.fa.strasse;
				hausnummer= "";
			}

			// The record order is fixed: the header, the company record, the employee record with
			// its nested records, then the trailer. The sender value and the procedure code must
			// match between BuildVOSZ and BuildNCSZ.
			string xml = "";
			// A CR LF pair follows every record except the closing NCSZ record.
			xml += Meldung.BuildVOSZ( "38033970", "AGAAG", "", "1", "") + "\r\n";
			xml += Meldung.BuildDSKO( renverio.fst.bnr, "AAGER", 
									  "", 0, "", "", 
									  renverio.fst.ma.name1, "",
									  renverio.fst.ma.plz, renverio.fst.ma.ort, 
									  renverio.fst.ma.strasse, renverio.fst.ber.maennlich ? 'M' : 'W', 
									  renverio.fst.ber.name1, renverio.fst.ber.telefon, 
									  renverio.fst.ber.fax, renverio.fst.ber.email, 'K') + "\r\n";
			// Exactly one of the DBAU, DBBT or DBZU parts is filled, chosen by jump. jump is 1 for
			// sick pay, 2 for the employment ban and 3 for maternity.
			xml += Meldung.BuildDSER( person.rvsnr, person.geburtstag, renverio.fst.bnr, "", "",
										"", jump, erv, 0, person.maennlich,
										jump == 1 ? 
										Meldung.BuildDBAU( batchOnly, erv, erb, bOrdnungsfrist, 
															 gss, zeigemod, abschlag, kg_abr, tageswert,
															 wegfall_an, wegfall_mon,
															 lfz, pfz, erstSatz, erstbr,
															 arbeitsart, anteilsberechnung, tag1krank,
                                                             Helpers.dateToYearFirst( letzterArbTag.Text)) : "",
										jump == 2 ? 
										Meldung.BuildDBBT( batchOnly, erv, erb, bOrdnungsfrist, 
																lfz, pfz, erstSatz, erstbr,
																0, "") : "",
										jump == 3 ? 
										Meldung.BuildDBZU( batchOnly, erv, erb, bOrdnungsfrist,
															ssch, esch,
															gss, stunden,
															ngr, nettoausz, zuschiRV,
															esch) : "",
										Meldung.BuildDBBV( 0, DateTime.MinValue, 
															renverio.fst.bank.account, 
															renverio.fst.bank.bankcode, "", "", 
															renverio.fst.bank.holder, ""),
										Meldung.BuildDBNA( person.anschrift.name1,
															person.anschrift.vorname,
															person.anschrift.vorsatz,
															person.anschrift.zusatz,
															person.anschrift.titel, 0),
										Meldung.BuildDBAA( renverio.fst.ber.maennlich,
															renverio.fst.ber.name1,
															renverio.fst.ber.telefon,
															renverio.fst.ber.fax,
															renverio.fst.ber.email,
															renverio.fst.fa.name1,
															renverio.fst.fa.name2,
															renverio.fst.fa.name3,
															renverio.fst.fa.plz,
															renverio.fst.fa.ort,
															strasse, hausnummer)) + "\r\n";
			xml += Meldung.BuildNCSZ( "38033970", "AGAAG", "", "1", 2);

			// The errors of the check are shown; the text summary is opened after them.
			a = Pruefroutinen.GetFehlertexteFortlaufend( Pruefroutinen.Kernpruefung( xml, 1, monat.jahr));
			if( a.Length > 0)
				MessageBox.Show(  a, "Kernprüfung fehlerhaft");
			// TXT-Datei zur Kontrolle
			string txt = "Betrieb:\r\n";
			txt += "  Name     :" + renverio.fst.ma.name1 + "\r\n";
			txt += "  Strasse  :" + renverio.fst.ma.strasse + "\r\n";
			txt += "  PLZ/Ort  :" + renverio.fst.ma.plz + " " + renverio.fst.ma.ort + "\r\n";
			txt += "  BNr      :" + renverio.fst.bnr + "\r\n";
			txt += "  Tel/Email:" + renverio.fst.ma.telefon + "/" + renverio.fst.ma.email + "\r\n";

			txt += "Arbeitnehmer :\r\n";
			txt += "  Name             : " + person.anschrift.name1 + ", " + person.anschrift.vorname + "\r\n";

			txt += "  Erst.-Zeitraum   : " + erv + " - " + erb + "\r\n";
			// This line shows the anteilsberechnung flag, which is always false here, not a date.
			txt += "  Arbeitsunfähig ab: " + anteilsberechnung.ToString() + "\r\n";
			txt += "  1. Krankh.-Tag   : " + tag1krank.ToString() + "\r\n";
			txt += "  Monatl. Entgelt  : " + gss.ToString() + "\r\n";
			txt += "  Höhe der LfZ     : " + lfz.ToString() + "\r\n";
			// This last line has no closing CR LF, unlike the lines before it.
			txt += "  Erstatg.-Betrag  : " + erstbr.ToString() + "Erstattungsatz nach UI " + erstSatz.ToString();
			// The summary text goes to Rtf.writeExt with the extension "txt", and its return value
			// is passed to Rtf.open.
			Rtf.open( Rtf.writeExt( txt, "txt"));
		}

		private void aag_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// InitializeComponent wires this handler to the LinkClicked event of linkLabel3, and its
		/// body is empty, so clicking the link does nothing.
		/// </summary>
		private void linkLabel3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		
		}
		#region Vom Windows-Formulardesigner generierter Code
		/// <summary>
		/// InitializeComponent never assigns components, so the inner Dispose call runs only when
		/// other code has set that field.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.monatBN = new System.Windows.Forms.TextBox();
			this.jahrBN = new System.Windows.Forms.TextBox();
			this.brutto = new BC.XTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.btnSendMG = new System.Windows.Forms.Button();
			this.erstBis = new BC.XTextBox();
			this.erstVon = new BC.XTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.btnSendKG = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label7 = new System.Windows.Forms.Label();
			this.arbeitsUnfall = new System.Windows.Forms.RadioButton();
			this.lohnfortzhlg = new BC.XTextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.letzterArbTag = new BC.XTextBox();
			this.ersterTagStd = new BC.XTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.schaedigung = new System.Windows.Forms.RadioButton();
			this.erstPrz = new System.Windows.Forms.TextBox();
			this.erstBetrag = new BC.XTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label17 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.schutzVon = new BC.XTextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.schutzBis = new BC.XTextBox();
			this.nettoTagAndere = new BC.XTextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.label23 = new System.Windows.Forms.Label();
			this.netto = new BC.XTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.zuschuss = new BC.XTextBox();
			this.nettoTag = new BC.XTextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.btnSendBV = new System.Windows.Forms.Button();
			this.comboAAG = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(12, 87);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(136, 13);
			this.label9.TabIndex = 14;
			this.label9.Text = "Monatl. Bruttoarbeitsentgelt";
			// 
			// monatBN
			// 
			this.monatBN.Location = new System.Drawing.Point(213, 132);
			this.monatBN.Name = "monatBN";
			this.monatBN.Size = new System.Drawing.Size(29, 20);
			this.monatBN.TabIndex = 22;
			// 
			// jahrBN
			// 
			this.jahrBN.Location = new System.Drawing.Point(248, 132);
			this.jahrBN.Name = "jahrBN";
			this.jahrBN.Size = new System.Drawing.Size(29, 20);
			this.jahrBN.TabIndex = 23;
			// 
			// brutto
			// 
			this.brutto.Digits = 2;
			this.brutto.HideNull = true;
			this.brutto.Location = new System.Drawing.Point(194, 86);
			this.brutto.Mode = BC.TextBoxModes.Decimal;
			this.brutto.Name = "brutto";
			this.brutto.Size = new System.Drawing.Size(78, 20);
			this.brutto.TabIndex = 27;
			this.brutto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(215, 116);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(62, 13);
			this.label16.TabIndex = 21;
			this.label16.Text = "Monat/Jahr";
			// 
			// btnSendMG
			// 
			this.btnSendMG.Location = new System.Drawing.Point(354, 207);
			this.btnSendMG.Name = "btnSendMG";
			this.btnSendMG.Size = new System.Drawing.Size(180, 23);
			this.btnSendMG.TabIndex = 53;
			this.btnSendMG.Text = "Versenden Mutterschaftsgeld";
			this.btnSendMG.UseVisualStyleBackColor = true;
			this.btnSendMG.Click += new System.EventHandler(this.Senden_Click);
			// 
			// erstBis
			// 
			this.erstBis.Digits = 10;
			this.erstBis.HideNull = false;
			this.erstBis.Location = new System.Drawing.Point(422, 58);
			this.erstBis.Mode = BC.TextBoxModes.Alpha;
			this.erstBis.Name = "erstBis";
			this.erstBis.Size = new System.Drawing.Size(80, 20);
			this.erstBis.TabIndex = 6;
			this.erstBis.Text = "17.08.2012";
			this.erstBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// erstVon
			// 
			this.erstVon.Digits = 10;
			this.erstVon.HideNull = false;
			this.erstVon.Location = new System.Drawing.Point(193, 58);
			this.erstVon.Mode = BC.TextBoxModes.Alpha;
			this.erstVon.Name = "erstVon";
			this.erstVon.Size = new System.Drawing.Size(80, 20);
			this.erstVon.TabIndex = 5;
			this.erstVon.Text = "17.08.2012";
			this.erstVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(133, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(20, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "bis";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(1, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "von";
			// 
			// linkLabel3
			// 
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Location = new System.Drawing.Point(13, 60);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(99, 13);
			this.linkLabel3.TabIndex = 56;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "Erstattungszeitraum";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(143, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 13);
			this.label1.TabIndex = 57;
			this.label1.Text = "von";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(327, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(20, 13);
			this.label4.TabIndex = 58;
			this.label4.Text = "bis";
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(16, 108);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(156, 17);
			this.radioButton1.TabIndex = 60;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Gutschrift auf Beitragskonto";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(16, 132);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(188, 17);
			this.radioButton2.TabIndex = 61;
			this.radioButton2.Text = "Verrechnung mit Beitragsnachweis";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(16, 155);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(260, 17);
			this.radioButton3.TabIndex = 62;
			this.radioButton3.Text = "Überweisung an Firmenkonto (Firmenstammdaten)";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(12, 195);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(548, 262);
			this.tabControl1.TabIndex = 63;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkBox1);
			this.tabPage1.Controls.Add(this.btnSendKG);
			this.tabPage1.Controls.Add(this.linkLabel1);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.arbeitsUnfall);
			this.tabPage1.Controls.Add(this.lohnfortzhlg);
			this.tabPage1.Controls.Add(this.label12);
			this.tabPage1.Controls.Add(this.letzterArbTag);
			this.tabPage1.Controls.Add(this.ersterTagStd);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.schaedigung);
			this.tabPage1.Controls.Add(this.erstPrz);
			this.tabPage1.Controls.Add(this.erstBetrag);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(540, 236);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Krankengeld";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(42, 91);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(323, 17);
			this.checkBox1.TabIndex = 61;
			this.checkBox1.Text = "Es wurde am ersten Tag der Arbeitsunfähigkeit noch gearbeitet";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// btnSendKG
			// 
			this.btnSendKG.Location = new System.Drawing.Point(354, 207);
			this.btnSendKG.Name = "btnSendKG";
			this.btnSendKG.Size = new System.Drawing.Size(180, 23);
			this.btnSendKG.TabIndex = 60;
			this.btnSendKG.Text = "Anzeigen";
			this.btnSendKG.UseVisualStyleBackColor = true;
			this.btnSendKG.Click += new System.EventHandler(this.Senden_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(6, 22);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(139, 13);
			this.linkLabel1.TabIndex = 49;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Erstattung von Krankengeld";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(16, 118);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(89, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "Letzter Arbeitstag";
			// 
			// arbeitsUnfall
			// 
			this.arbeitsUnfall.AutoSize = true;
			this.arbeitsUnfall.Location = new System.Drawing.Point(42, 52);
			this.arbeitsUnfall.Name = "arbeitsUnfall";
			this.arbeitsUnfall.Size = new System.Drawing.Size(305, 17);
			this.arbeitsUnfall.TabIndex = 24;
			this.arbeitsUnfall.TabStop = true;
			this.arbeitsUnfall.Text = "Arbeitsunfähigkeit wegen Arbeitsunfall oder Berufskrankheit";
			this.arbeitsUnfall.UseVisualStyleBackColor = true;
			// 
			// lohnfortzhlg
			// 
			this.lohnfortzhlg.Digits = 2;
			this.lohnfortzhlg.HideNull = true;
			this.lohnfortzhlg.Location = new System.Drawing.Point(183, 147);
			this.lohnfortzhlg.Mode = BC.TextBoxModes.Decimal;
			this.lohnfortzhlg.Name = "lohnfortzhlg";
			this.lohnfortzhlg.Size = new System.Drawing.Size(78, 20);
			this.lohnfortzhlg.TabIndex = 28;
			this.lohnfortzhlg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(277, 150);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(90, 13);
			this.label12.TabIndex = 17;
			this.label12.Text = "Erstattungsbetrag";
			// 
			// letzterArbTag
			// 
			this.letzterArbTag.Digits = 10;
			this.letzterArbTag.HideNull = false;
			this.letzterArbTag.Location = new System.Drawing.Point(183, 114);
			this.letzterArbTag.Mode = BC.TextBoxModes.Alpha;
			this.letzterArbTag.Name = "letzterArbTag";
			this.letzterArbTag.Size = new System.Drawing.Size(78, 20);
			this.letzterArbTag.TabIndex = 59;
			this.letzterArbTag.Text = "17.08.2012";
			this.letzterArbTag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ersterTagStd
			// 
			this.ersterTagStd.Digits = 2;
			this.ersterTagStd.HideNull = true;
			this.ersterTagStd.Location = new System.Drawing.Point(300, 116);
			this.ersterTagStd.Mode = BC.TextBoxModes.Decimal;
			this.ersterTagStd.Name = "ersterTagStd";
			this.ersterTagStd.Size = new System.Drawing.Size(39, 20);
			this.ersterTagStd.TabIndex = 12;
			this.ersterTagStd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(15, 148);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(83, 13);
			this.label10.TabIndex = 15;
			this.label10.Text = "Lohnfortzahlung";
			// 
			// schaedigung
			// 
			this.schaedigung.AutoSize = true;
			this.schaedigung.Location = new System.Drawing.Point(42, 71);
			this.schaedigung.Name = "schaedigung";
			this.schaedigung.Size = new System.Drawing.Size(297, 17);
			this.schaedigung.TabIndex = 25;
			this.schaedigung.TabStop = true;
			this.schaedigung.Text = "Arbeitsunfähigkeit wegen Schädigung durch einen Dritten";
			this.schaedigung.UseVisualStyleBackColor = true;
			// 
			// erstPrz
			// 
			this.erstPrz.Enabled = false;
			this.erstPrz.Location = new System.Drawing.Point(411, 115);
			this.erstPrz.Name = "erstPrz";
			this.erstPrz.Size = new System.Drawing.Size(78, 20);
			this.erstPrz.TabIndex = 29;
			// 
			// erstBetrag
			// 
			this.erstBetrag.Digits = 2;
			this.erstBetrag.Enabled = false;
			this.erstBetrag.HideNull = true;
			this.erstBetrag.Location = new System.Drawing.Point(411, 146);
			this.erstBetrag.Mode = BC.TextBoxModes.Decimal;
			this.erstBetrag.Name = "erstBetrag";
			this.erstBetrag.Size = new System.Drawing.Size(78, 20);
			this.erstBetrag.TabIndex = 30;
			this.erstBetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(348, 119);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(52, 13);
			this.label11.TabIndex = 16;
			this.label11.Text = "Erst.-Satz";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(268, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(26, 13);
			this.label8.TabIndex = 13;
			this.label8.Text = "Std.";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label17);
			this.tabPage2.Controls.Add(this.label6);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.schutzVon);
			this.tabPage2.Controls.Add(this.label24);
			this.tabPage2.Controls.Add(this.schutzBis);
			this.tabPage2.Controls.Add(this.nettoTagAndere);
			this.tabPage2.Controls.Add(this.btnSendMG);
			this.tabPage2.Controls.Add(this.label25);
			this.tabPage2.Controls.Add(this.linkLabel2);
			this.tabPage2.Controls.Add(this.label23);
			this.tabPage2.Controls.Add(this.netto);
			this.tabPage2.Controls.Add(this.label22);
			this.tabPage2.Controls.Add(this.label26);
			this.tabPage2.Controls.Add(this.zuschuss);
			this.tabPage2.Controls.Add(this.nettoTag);
			this.tabPage2.Controls.Add(this.label21);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(540, 236);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Mutterschaftsgeld";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(6, 50);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(56, 13);
			this.label17.TabIndex = 51;
			this.label17.Text = "Schutzfrist";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(9, 79);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(25, 13);
			this.label6.TabIndex = 52;
			this.label6.Text = "von";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(140, 76);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(20, 13);
			this.label5.TabIndex = 53;
			this.label5.Text = "bis";
			// 
			// schutzVon
			// 
			this.schutzVon.Digits = 10;
			this.schutzVon.HideNull = false;
			this.schutzVon.Location = new System.Drawing.Point(41, 69);
			this.schutzVon.Mode = BC.TextBoxModes.Alpha;
			this.schutzVon.Name = "schutzVon";
			this.schutzVon.Size = new System.Drawing.Size(80, 20);
			this.schutzVon.TabIndex = 54;
			this.schutzVon.Text = "17.08.2012";
			this.schutzVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(13, 150);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(134, 13);
			this.label24.TabIndex = 65;
			this.label24.Text = "aus anderer Beschäftigung";
			// 
			// schutzBis
			// 
			this.schutzBis.Digits = 10;
			this.schutzBis.HideNull = false;
			this.schutzBis.Location = new System.Drawing.Point(173, 69);
			this.schutzBis.Mode = BC.TextBoxModes.Alpha;
			this.schutzBis.Name = "schutzBis";
			this.schutzBis.Size = new System.Drawing.Size(80, 20);
			this.schutzBis.TabIndex = 55;
			this.schutzBis.Text = "17.08.2012";
			this.schutzBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// nettoTagAndere
			// 
			this.nettoTagAndere.Digits = 2;
			this.nettoTagAndere.HideNull = true;
			this.nettoTagAndere.Location = new System.Drawing.Point(180, 134);
			this.nettoTagAndere.Mode = BC.TextBoxModes.Decimal;
			this.nettoTagAndere.Name = "nettoTagAndere";
			this.nettoTagAndere.Size = new System.Drawing.Size(78, 20);
			this.nettoTagAndere.TabIndex = 64;
			this.nettoTagAndere.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(12, 102);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(115, 13);
			this.label25.TabIndex = 56;
			this.label25.Text = "mtl. Nettoarbeitsentgelt";
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(6, 27);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(173, 13);
			this.linkLabel2.TabIndex = 66;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Zuschusses zum Mutterschaftsgeld";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(13, 132);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(160, 13);
			this.label23.TabIndex = 63;
			this.label23.Text = "kalendertägl. Nettoarbeitsentgelt";
			// 
			// netto
			// 
			this.netto.Digits = 2;
			this.netto.HideNull = true;
			this.netto.Location = new System.Drawing.Point(179, 98);
			this.netto.Mode = BC.TextBoxModes.Decimal;
			this.netto.Name = "netto";
			this.netto.Size = new System.Drawing.Size(78, 20);
			this.netto.TabIndex = 57;
			this.netto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(271, 148);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(108, 13);
			this.label22.TabIndex = 62;
			this.label22.Text = "(ohne Einmalzahlung)";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(269, 99);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(122, 13);
			this.label26.TabIndex = 58;
			this.label26.Text = "tägl.. Nettoarbeitsentgelt";
			// 
			// zuschuss
			// 
			this.zuschuss.Digits = 2;
			this.zuschuss.HideNull = true;
			this.zuschuss.Location = new System.Drawing.Point(405, 125);
			this.zuschuss.Mode = BC.TextBoxModes.Decimal;
			this.zuschuss.Name = "zuschuss";
			this.zuschuss.Size = new System.Drawing.Size(78, 20);
			this.zuschuss.TabIndex = 61;
			this.zuschuss.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// nettoTag
			// 
			this.nettoTag.Digits = 2;
			this.nettoTag.HideNull = true;
			this.nettoTag.Location = new System.Drawing.Point(405, 95);
			this.nettoTag.Mode = BC.TextBoxModes.Decimal;
			this.nettoTag.Name = "nettoTag";
			this.nettoTag.Size = new System.Drawing.Size(78, 20);
			this.nettoTag.TabIndex = 59;
			this.nettoTag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(270, 131);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(117, 13);
			this.label21.TabIndex = 60;
			this.label21.Text = "Zusch. z. Mutters.-Geld";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.btnSendBV);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(540, 236);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Beschäftigungsverbot";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// btnSendBV
			// 
			this.btnSendBV.Location = new System.Drawing.Point(354, 207);
			this.btnSendBV.Name = "btnSendBV";
			this.btnSendBV.Size = new System.Drawing.Size(180, 23);
			this.btnSendBV.TabIndex = 54;
			this.btnSendBV.Text = "Versenden Beschäftigungssverbot";
			this.btnSendBV.UseVisualStyleBackColor = true;
			this.btnSendBV.Click += new System.EventHandler(this.Senden_Click);
			// 
			// comboAAG
			// 
			this.comboAAG.FormattingEnabled = true;
			this.comboAAG.Items.AddRange(new object[] {
            "Erstattung Krankheit U1",
            "Erstattung Mutterschaft"});
			this.comboAAG.Location = new System.Drawing.Point(12, 25);
			this.comboAAG.Name = "comboAAG";
			this.comboAAG.Size = new System.Drawing.Size(346, 21);
			this.comboAAG.TabIndex = 0;
			// 
			// aag
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(572, 597);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.brutto);
			this.Controls.Add(this.jahrBN);
			this.Controls.Add(this.monatBN);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.comboAAG);
			this.Controls.Add(this.erstVon);
			this.Controls.Add(this.erstBis);
			this.Name = "aag";
			this.Text = "aag";
			this.Load += new System.EventHandler(this.aag_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
