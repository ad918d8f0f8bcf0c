/*
 * Provides a Windows Forms dialog for viewing and editing the people stored in one Monat of a
 * SyroZa.Renverio data set. The constructor keeps the data set, the month and the retroactive flag
 * in fields, then builds the controls. It then adjusts them in a fixed order: visibility by the
 * cert flag, two locking passes that depend on the month and mode, fixed combo box lists, and
 * finally the person list and its initial selection. Dispose releases the designer component
 * container together with the form.
 */
using SyroZa;

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Renverio
{
	public partial class Personen : Form
	{
		private ComboBox Person;

		private Panel panel1;

		private Panel panel2;

		private Panel panel3;

		private TabControl tabControl;

		private TabPage tabSonst;

		private TabPage tabUrlaub;

		private Button Neu;

		private Button Loeschen;

		private Button Umbenennen;

		public Button Ok;

		/// <summary>
		/// Data set passed to the constructor; its cert flag, monate.letzter, isOpen and
		/// programmjahr decide what the dialog shows and allows.
		/// </summary>
		private SyroZa.Renverio renverio;

		/// <summary>
		/// Month whose personen dictionary fills the Person combo box and whose identity decides
		/// the locking in the constructor.
		/// </summary>
		private SyroZa.Monat monat;

		public string displayedKey;

		private TabPage tabBer;

		private CheckBox RvEigenanteil;

		private Button ukButton;

		private TextBox Umlagekasse;

		private Label label13;

		private Button kkButton;

		private TextBox Kkasse;

		private Label label12;

		private ComboBox persGruppe;

		private CheckBox erhoehtePv;

		private CheckBox u2;

		private CheckBox u1;

		private TextBox svSchluessel;

		private Label label3;

		private ComboBox Gleitzone;

		private Button Cancel;

		private TextBox Versorgungswerk;

		private Button Vsw;

		private GroupBox groupBox3;

		private Label label30;

		private Label label29;

		private Label label28;

		private Label label27;

		private Label label26;

		private BC.XTextBox ResturlaubNeu;

		private BC.XTextBox Zugang;

		private BC.XTextBox Resturlaub;

		private TextBox Kommentar;

		private Label label32;

		private Label label31;

		private BC.XTextBox Tage2;

		private BC.XTextBox Bis2;

		private BC.XTextBox Von2;

		private BC.XTextBox Tage1;

		private BC.XTextBox Bis1;

		private BC.XTextBox Von1;

		private ComboBox Bank;

		private Label label33;

		private Label label34;

		private Label label36;

		private Label label35;

		private TextBox BankVw;

		private TextBox BankInh;

		private TextBox BankInstitut;

		private TextBox BankBlz;

		private TextBox BankKonto;

		private Label label38;

		private Label label37;

		private ComboBox cKV;

		private ComboBox cPV;

		private ComboBox cAV;

		private ComboBox cRV;

		private ComboBox comboB2;

		private ComboBox comboB1;

		public Button button1;

		private TextBox beruf;

		private CheckBox mehrfach;

		private ComboBox nationalitaet;

		private Label label16;

		private GroupBox groupBox2;

		private Label label18;

		private CheckBox TabelleB;

		private Label label7;

		private Label KifbLabel;

		private BC.XTextBox Kifb;

		private Label label8;

		private ComboBox ReligionEhegatte;

		private Label HinzuLabel;

		private BC.XTextBox Hinzu;

		private Label label5;

		private ComboBox Religion;

		private ComboBox Stkl;

		private BC.XTextBox VersorgFb;

		private Label label6;

		private BC.XTextBox FreibLstk;

		private TabPage tabStamm;

		private TextBox Wiederauf;

		private TextBox Unterbr;

		private BC.XTextBox Unterbrvormonat;

		private Label label24;

		private ComboBox unterbrgrund;

		private Label label15;

		private GroupBox groupBox1;

		private Label RvNr;

		private TextBox Rvsnr;

		private TextBox textBox1;

		private Label label20;

		private BC.XTextBox Eintritt;

		private BC.XTextBox Austritt;

		private Label label11;

		private BC.XTextBox Geburtstag;

		private TextBox Etin;

		private Label label10;

		private Label LabelPlzOrt;

		private TextBox Strasse;

		private TextBox Name1;

		private Label label2;

		private TextBox Vorname;

		private Label label1;

		private Label LabelStrasse;

		private TextBox Plz;

		private TextBox Ort;

		private ComboBox status;

		private Label label17;

		private Label label42;

		private Label label41;

		private Label label39;

		private ToolTip toolTip;

		private Label label44;

		private Label label43;

		private BC.XTextBox Aerv;

		private BC.XTextBox Aekv;

		private GroupBox Monatsstunden;

		private Label label45;

		private GroupBox groupBox5;

		private GroupBox groupBox6;

		public CheckBox noLStJA;

		private Button tabelle_b;

		private ComboBox geschlecht;

		private Label label25;

		private Label label40;

		private TextBox ags;

		private Label label46;

		private ComboBox vorsatz;

		private ComboBox zusatz;

		private TextBox titel;

		private LinkLabel linkLabel1;

		private LinkLabel Aushilfe1;

		private LinkLabel BankActiveLabel;

		private CheckBox BankActive;

		private ComboBox U1Stufe;

		private LinkLabel Umlagestufe;

		private Label LabelId;

		private TextBox Id;

		private LinkLabel Versorgsfb;

		private Label label9;

		private ComboBox land;

		private Button Kopieren;

		private Button import;

		private LinkLabel helpImport;

		private LinkLabel linkLabel2;

		private BC.XTextBox FreibJahr;

		private Label label52;

		private LinkLabel Inso;

		private CheckBox iu;

		private LinkLabel mehrfachL;

		private LinkLabel Krankengeld;

		private BC.XTextBox VglNetto;

		private Label label54;

		private Label label53;

		private BC.XTextBox tglKG;

		private LinkLabel IdNr;

		private TextBox PIdNr;

		private Label label47;

		private Button FehlzeitListe;

		private LinkLabel linkLabel3;

		private Label lblSvTage;

		private Label label55;

		private TextBox Unterbr2;

		private TextBox UnterbrVmGrund;

		private BC.XTextBox EintrittWieder;

		private Label label57;

		private BC.XTextBox AustrittWieder;

		private LinkLabel basistarif;

		private BC.XTextBox Privatekv;

		private BC.XTextBox Faktor;

		private LinkLabel faktorLink;

		private BC.XTextBox Arbeitsstunden;

		private LinkLabel ArbeitsstundenL;

		public Button Hilfe;

		private LinkLabel linkLabel5;

		private Label label19;

		private Label label21;

		private Label label59;

		private BC.XTextBox Euvsnr;

		private BC.XTextBox GebOrt;

		private BC.XTextBox GebName;

		private LinkLabel linkLabel6;

		private Label label60;

		private ComboBox vjahr;

		private LinkLabel KUGL;

		private BC.XTextBox kug;

		private LinkLabel Altersteilzeit;

		private BC.XTextBox atz;

		private GroupBox HinweisBox;

		private Label label62;

		private Label label61;

		private Label label49;

		private Label label48;

		private Label label64;

		private Label label63;

		private TextBox Wiederauf2;

		private ComboBox unterbrgrund2;

		private TextBox Unterbr3;

		private Label label65;

		private TextBox Wiederauf3;

		private ComboBox unterbrgrund3;

		private LinkLabel LinkLabelStundenlohn;

		private BC.XTextBox Stundenlohn;

		private LinkLabel PKV;

		private Label label69;

		private Label label67;

		private BC.XTextBox PKV_PV;

		private BC.XTextBox PKV_KV;

		private LinkLabel Gefahrtarif;

		private LinkLabel BeschaeftArt;

		private TextBox BeschaeftgArt;

		private BC.XTextBox Rente;

		private LinkLabel Rentenbezug;

		private IContainer components;

		private Button btnCheck;

		private Button btnVortrag;

		private LinkLabel wechselMonat;

		private Label label66;

		private Label label73;

		private ComboBox comboB4;

		private ComboBox comboB3;

		private BC.XTextBox wBeginn;

		private LinkLabel FZgrund;

		private GroupBox groupBox4;

		private TextBox UVBN4;

		private TextBox UVBN3;

		private TextBox UVBN2;

		private TextBox UVBN1;

		private BC.XTextBox UVtarif4;

		private BC.XTextBox UVprz4;

		private Label label50;

		private BC.XTextBox UVtarif3;

		private BC.XTextBox UVprz3;

		private Label label22;

		private BC.XTextBox UVtarif2;

		private BC.XTextBox UVprz2;

		private BC.XTextBox UVprz1;

		private Label label72;

		private Label label71;

		private BC.XTextBox UVtarif1;

		private Label label68;

		private Label label70;

		private Label label23;

		private TextBox Adresszusatz;

		private Label label58;

		private TextBox GebLand;

		private ComboBox GebZusatz;

		private ComboBox GebVorsatz;

		private Label label74;

		private LinkLabel EintrittLabel;

		private MenuStrip menuAustrittsgrund;

		private ToolStripMenuItem Austrittsgrund;

		private ToolStripMenuItem toolStripAustrittsgrundLeer;

		private ToolStripMenuItem toolStripAustrittANfristgerecht;

		private ToolStripMenuItem toolStripAustrittANfristlos;

		private ToolStripMenuItem toolStripAustrittAGfristgerecht;

		private ToolStripMenuItem toolStripAustrittTod;

		private ToolStripMenuItem toolStripAustrittAVbefristet;

		private LinkLabel linkPGS;

		private MenuStrip menuEintrittsgrund;

		private ToolStripMenuItem Eintrittsgrund;

		private ToolStripMenuItem toolStripMenuItem2;

		private ToolStripMenuItem toolStripMenuItem3;

		private ComboBox comboBundesland;

		private ToolStripMenuItem toolStripMenuItem1;

		private ToolStripMenuItem meldegrund12ErzwingenToolStripMenuItem;

		private ToolStripMenuItem meldegrund13ErzwingenToolStripMenuItem;

		private ComboBox combopNrNeu;

		private ComboBox combopNrAlt;

		private Label label51;

		private BC.XTextBox wEnde;

		private Button btnFehlzeitenKalender;

		private LinkLabel Unterbrechung;

		private LinkLabel Gleit;

		private LinkLabel linkEltern;

		private LinkLabel linkKV;

		private LinkLabel linkRV;

		private LinkLabel linkAV;

		private LinkLabel linkPV;

		private Label label76;

		private Label label75;

		private Label label56;

		private Label label14;

		private LinkLabel lBundesland;

		private CheckBox Gl2013;

		private LinkLabel Gleizone2013;

		private Button berechnung;

		private TextBox BankIban;

		private TextBox BankBic;

		private LinkLabel iban;

		private LinkLabel bic;

		private Label label4;

		private Label label77;

		private Button Ausgabe;

		private ComboBox kinder_pv;

		private LinkLabel linkLabel4;

		/// <summary>
		/// Copy of the constructor's isRueck argument, kept after construction; the constructor
		/// itself reads the parameter rather than this field.
		/// </summary>
		private bool rueckrechnung;

		/// <summary>
		/// Set to -1 by the constructor before InitializeComponent runs, so it already holds that
		/// value while the controls are being created.
		/// </summary>
		public int displayedBank;

		/// <summary>
		/// persKey picks the person selected at start by matching SyroZa.Person.key. isRueck marks
		/// a retroactive recalculation, which locks identity fields but leaves the remaining fields
		/// editable.
		/// </summary>
		public Personen(SyroZa.Renverio renverio, Monat monat, string persKey, bool isRueck)
		{
			// The assignments to displayedBank and the three fields come before
			// InitializeComponent, so they already hold their values while the controls are
			// created.
			this.displayedBank = -1;
			this.renverio = renverio;
			this.monat = monat;
			this.rueckrechnung = isRueck;
			// Every line after this reads a control field, so this call must come first; until it
			// runs, those fields are still null and any earlier access would throw a
			// NullReferenceException.
			this.InitializeComponent();
			if (renverio.cert)
			{
				this.Kopieren.Visible = false;
				this.KUGL.Visible = false;
				this.kug.Visible = false;
				this.Altersteilzeit.Visible = false;
				this.atz.Visible = false;
				this.vjahr.Visible = false;
				this.label60.Visible = false;
				this.Rentenbezug.Visible = false;
				this.Rente.Visible = false;
				this.label60.Visible = false;
				this.vjahr.Visible = false;
				this.btnCheck.Visible = true;
				this.btnVortrag.Visible = true;
				this.label51.Visible = true;
				this.label66.Visible = true;
				this.wBeginn.Visible = true;
				this.wEnde.Visible = true;
				this.combopNrAlt.Visible = true;
				this.combopNrNeu.Visible = true;
				this.wechselMonat.Visible = true;
				this.label73.Visible = true;
				this.label57.Visible = true;
				this.EintrittWieder.Visible = true;
				this.AustrittWieder.Visible = true;
				this.menuEintrittsgrund.Visible = true;
				this.menuAustrittsgrund.Visible = true;
				this.Eintrittsgrund.Visible = true;
				this.Austrittsgrund.Visible = true;
				this.linkLabel5.Visible = true;
				this.u2.Enabled = false;
				this.comboBundesland.Visible = true;
				this.btnFehlzeitenKalender.Visible = true;
			}
			// Identity fields are locked during a retroactive recalculation, and in cert mode for
			// any month other than the last one. The check is a reference comparison against
			// renverio.monate.letzter, so only that exact Monat instance counts as the last month.
			if (isRueck || (renverio.cert && monat != renverio.monate.letzter))
			{
				this.Person.Enabled = false;
				this.Neu.Enabled = false;
				this.Umbenennen.Enabled = false;
				this.Loeschen.Enabled = false;
				this.Kopieren.Enabled = false;
				this.Vorname.Enabled = false;
				this.Name1.Enabled = false;
				this.vorsatz.Enabled = false;
				this.zusatz.Enabled = false;
				this.Strasse.Enabled = false;
				this.Plz.Enabled = false;
				this.Ort.Enabled = false;
				this.titel.Enabled = false;
				this.Geburtstag.Enabled = false;
				this.Rvsnr.Enabled = false;
				this.u1.Enabled = false;
				this.iu.Enabled = false;
			}
			// This second lock never applies during a retroactive recalculation, so in that case
			// the entry, exit, interruption and insurance fields stay editable while the identity
			// fields above stay locked. Otherwise it locks them for a non-last month in cert mode,
			// or for a month that renverio.isOpen reports as closed outside cert mode. Both blocks may
			// disable the same controls, which is harmless because they only ever set Enabled to
			// false.
			if ((!isRueck && renverio.cert && monat != renverio.monate.letzter) || (!isRueck && !renverio.cert && !renverio.isOpen(monat)))
			{
				this.Eintritt.Enabled = false;
				this.Austritt.Enabled = false;
				this.Wiederauf.Enabled = false;
				this.Wiederauf2.Enabled = false;
				this.Wiederauf3.Enabled = false;
				this.Unterbr.Enabled = false;
				this.Unterbr2.Enabled = false;
				this.Unterbr3.Enabled = false;
				this.unterbrgrund.Enabled = false;
				this.unterbrgrund2.Enabled = false;
				this.unterbrgrund3.Enabled = false;
				this.EintrittWieder.Enabled = false;
				this.AustrittWieder.Enabled = false;
				this.Austrittsgrund.Enabled = false;
				this.cKV.Enabled = false;
				this.cRV.Enabled = false;
				this.cAV.Enabled = false;
				this.cPV.Enabled = false;
				this.persGruppe.Enabled = false;
				this.u1.Enabled = false;
				this.u2.Enabled = false;
				this.iu.Enabled = false;
				this.RvEigenanteil.Enabled = false;
				this.Arbeitsstunden.Enabled = false;
				this.U1Stufe.Enabled = false;
				this.Gleitzone.Enabled = false;
				this.erhoehtePv.Enabled = false;
				this.kkButton.Enabled = false;
				this.ukButton.Enabled = false;
				this.Vsw.Enabled = false;
				this.Stkl.Enabled = false;
				this.Kifb.Enabled = false;
				this.FreibLstk.Enabled = false;
				this.FreibJahr.Enabled = false;
				this.Hinzu.Enabled = false;
				this.Religion.Enabled = false;
				this.ReligionEhegatte.Enabled = false;
				this.VersorgFb.Enabled = false;
				this.TabelleB.Enabled = false;
				this.Neu.Enabled = false;
				this.Loeschen.Enabled = false;
				this.Kopieren.Enabled = false;
				this.Umbenennen.Enabled = false;
				this.PKV_KV.Enabled = false;
				this.PKV_PV.Enabled = false;
				this.UVtarif1.Enabled = false;
				this.UVprz1.Enabled = false;
				this.UVtarif2.Enabled = false;
				this.UVprz2.Enabled = false;
				this.tglKG.Enabled = false;
				this.VglNetto.Enabled = false;
				this.GebName.Enabled = false;
				this.GebOrt.Enabled = false;
				this.Euvsnr.Enabled = false;
				this.Stundenlohn.Enabled = false;
				this.BeschaeftArt.Enabled = false;
			}
			// Both branches clear the list before filling it, so items the designer placed there
			// are never duplicated. From programmjahr 2010 on the list has six entries without
			// "2". For example, 2009 gives seven entries "", "0", "1", "2", "3", "6", "9", and
			// 2010 gives "", "0", "1", "3", "6", "9".
			if (renverio.programmjahr >= 2010)
			{
				this.cKV.Items.Clear();
				this.cKV.Items.AddRange(new object[6]
				{
					"",
					"0",
					"1",
					"3",
					"6",
					"9"
				});
			}
			else
			{
				this.cKV.Items.Clear();
				this.cKV.Items.AddRange(new object[7]
				{
					"",
					"0",
					"1",
					"2",
					"3",
					"6",
					"9"
				});
			}
			// Both religion combo boxes are cleared and then filled in one loop with the same
			// strings in the same order, so index i means the same religion in either box. If
			// An.ReligionCount returns 0, both boxes stay empty.
			this.Religion.Items.Clear();
			this.ReligionEhegatte.Items.Clear();
			for (int i = 0; i < An.ReligionCount(); i++)
			{
				string text = An.ReligionString(An.ReligionFromIndex(i));
				this.Religion.Items.Add(text);
				this.ReligionEhegatte.Items.Add(text);
			}
			// Holds the person whose key equals persKey; it stays null when none matches or the
			// month has no people.
			SyroZa.Person person = null;
			// Every person in the month is added in the dictionary's enumeration order, whether or
			// not it matches. The comparison uses the string == operator, which is ordinal and
			// case-sensitive. If more than one entry carried the same key value, the last one
			// enumerated would win.
			foreach (string current in monat.personen.Keys)
			{
				// The combo box holds the SyroZa.Person objects themselves, not their keys, so
				// SelectedItem below can be set to the matching object directly.
				SyroZa.Person person2 = monat.personen[current];
				this.Person.Items.Add(person2);
				if (person2.key == persKey)
				{
					person = person2;
				}
			}
			// Three cases: a match selects that person, and no match with a non-empty list selects
			// the first item. For example, with three people and an unknown persKey, index 0 is
			// chosen. Only an empty list calls datenInDialog directly, because there is no
			// selection to set.
			if (person != null)
			{
				this.Person.SelectedItem = person;
			}
			else if (this.Person.Items.Count > 0)
			{
				this.Person.SelectedIndex = 0;
			}
			else
			{
				// Reached only when monat.personen is empty, so datenInDialog runs here with no
				// person selected in the combo box.
				this.datenInDialog();
			}
			// The Id box and its label are hidden in cert mode after the selection has been made,
			// so they are hidden whichever person is shown first.
			if (renverio.cert)
			{
				this.Id.Visible = false;
				this.LabelId.Visible = false;
			}
		}

		/// <summary>
		/// Standard Windows Forms disposal. The component container is disposed only on an explicit
		/// Dispose and only if it exists, while the base class is always called so the form's own
		/// handles are released too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
