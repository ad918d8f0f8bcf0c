using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SyroZa;
using BC;

namespace Renverio
{
	/// <summary>
	/// Beschreibung für Personen.
	/// </summary>
	public partial class Personen : System.Windows.Forms.Form
	{

        /// <summary>
        /// Terminal.Start runs before InitializeComponent. At that point every control field is
        /// still null, so that call can only use the form itself.
        /// </summary>
        public Personen()
		{   
            Terminal.Start(this, "Personen",  "$Header: /Lohn/Renverio/Personen.cs 421   22.03.24 10:49 Xy $");
			InitializeComponent();
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// This method is designer-generated. Changes made by hand are lost when the designer
		/// regenerates it. Item lists and handler wiring therefore belong in the designer. Layout
		/// is suspended while controls are added and resumed at the end, so the layout is
		/// calculated once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ToolStripMenuItem toolStripAustrittIrrtuemlich;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Personen));
			this.Person = new System.Windows.Forms.ComboBox();
			this.Neu = new System.Windows.Forms.Button();
			this.Loeschen = new System.Windows.Forms.Button();
			this.Umbenennen = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.Kopieren = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.Ausgabe = new System.Windows.Forms.Button();
			this.btnCheck = new System.Windows.Forms.Button();
			this.Hilfe = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.Ok = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabBer = new System.Windows.Forms.TabPage();
			this.berechnung = new System.Windows.Forms.Button();
			this.helpImport = new System.Windows.Forms.LinkLabel();
			this.import = new System.Windows.Forms.Button();
			this.LabelId = new System.Windows.Forms.Label();
			this.Id = new System.Windows.Forms.TextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.kinder_pv = new System.Windows.Forms.ComboBox();
			this.linkLabel4 = new System.Windows.Forms.LinkLabel();
			this.linkPV = new System.Windows.Forms.LinkLabel();
			this.linkAV = new System.Windows.Forms.LinkLabel();
			this.linkRV = new System.Windows.Forms.LinkLabel();
			this.linkKV = new System.Windows.Forms.LinkLabel();
			this.linkEltern = new System.Windows.Forms.LinkLabel();
			this.Gleit = new System.Windows.Forms.LinkLabel();
			this.linkPGS = new System.Windows.Forms.LinkLabel();
			this.iu = new System.Windows.Forms.CheckBox();
			this.Inso = new System.Windows.Forms.LinkLabel();
			this.U1Stufe = new System.Windows.Forms.ComboBox();
			this.Umlagestufe = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.svSchluessel = new System.Windows.Forms.TextBox();
			this.label45 = new System.Windows.Forms.Label();
			this.u1 = new System.Windows.Forms.CheckBox();
			this.u2 = new System.Windows.Forms.CheckBox();
			this.erhoehtePv = new System.Windows.Forms.CheckBox();
			this.persGruppe = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cPV = new System.Windows.Forms.ComboBox();
			this.Kkasse = new System.Windows.Forms.TextBox();
			this.cAV = new System.Windows.Forms.ComboBox();
			this.kkButton = new System.Windows.Forms.Button();
			this.cRV = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cKV = new System.Windows.Forms.ComboBox();
			this.Umlagekasse = new System.Windows.Forms.TextBox();
			this.Versorgungswerk = new System.Windows.Forms.TextBox();
			this.ukButton = new System.Windows.Forms.Button();
			this.Vsw = new System.Windows.Forms.Button();
			this.Gleitzone = new System.Windows.Forms.ComboBox();
			this.Monatsstunden = new System.Windows.Forms.GroupBox();
			this.label76 = new System.Windows.Forms.Label();
			this.label75 = new System.Windows.Forms.Label();
			this.label56 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.comboB1 = new System.Windows.Forms.ComboBox();
			this.comboB2 = new System.Windows.Forms.ComboBox();
			this.comboB3 = new System.Windows.Forms.ComboBox();
			this.comboB4 = new System.Windows.Forms.ComboBox();
			this.nationalitaet = new System.Windows.Forms.ComboBox();
			this.ArbeitsstundenL = new System.Windows.Forms.LinkLabel();
			this.Arbeitsstunden = new BC.XTextBox();
			this.mehrfachL = new System.Windows.Forms.LinkLabel();
			this.button1 = new System.Windows.Forms.Button();
			this.Aerv = new BC.XTextBox();
			this.Aekv = new BC.XTextBox();
			this.beruf = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.mehrfach = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.RvEigenanteil = new System.Windows.Forms.CheckBox();
			this.status = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.Gl2013 = new System.Windows.Forms.CheckBox();
			this.Gleizone2013 = new System.Windows.Forms.LinkLabel();
			this.Faktor = new BC.XTextBox();
			this.faktorLink = new System.Windows.Forms.LinkLabel();
			this.Privatekv = new BC.XTextBox();
			this.basistarif = new System.Windows.Forms.LinkLabel();
			this.label52 = new System.Windows.Forms.Label();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.FreibJahr = new BC.XTextBox();
			this.Versorgsfb = new System.Windows.Forms.LinkLabel();
			this.Aushilfe1 = new System.Windows.Forms.LinkLabel();
			this.ags = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.geschlecht = new System.Windows.Forms.ComboBox();
			this.tabelle_b = new System.Windows.Forms.Button();
			this.noLStJA = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.TabelleB = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.KifbLabel = new System.Windows.Forms.Label();
			this.Kifb = new BC.XTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.ReligionEhegatte = new System.Windows.Forms.ComboBox();
			this.HinzuLabel = new System.Windows.Forms.Label();
			this.Hinzu = new BC.XTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.Religion = new System.Windows.Forms.ComboBox();
			this.Stkl = new System.Windows.Forms.ComboBox();
			this.VersorgFb = new BC.XTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.FreibLstk = new BC.XTextBox();
			this.tabStamm = new System.Windows.Forms.TabPage();
			this.HinweisBox = new System.Windows.Forms.GroupBox();
			this.label62 = new System.Windows.Forms.Label();
			this.label61 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.menuEintrittsgrund = new System.Windows.Forms.MenuStrip();
			this.Eintrittsgrund = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.meldegrund12ErzwingenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.meldegrund13ErzwingenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAustrittsgrund = new System.Windows.Forms.MenuStrip();
			this.Austrittsgrund = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAustrittsgrundLeer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAustrittANfristgerecht = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAustrittANfristlos = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAustrittAGfristgerecht = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAustrittTod = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripAustrittAVbefristet = new System.Windows.Forms.ToolStripMenuItem();
			this.EintrittLabel = new System.Windows.Forms.LinkLabel();
			this.Adresszusatz = new System.Windows.Forms.TextBox();
			this.label58 = new System.Windows.Forms.Label();
			this.linkLabel5 = new System.Windows.Forms.LinkLabel();
			this.AustrittWieder = new BC.XTextBox();
			this.label57 = new System.Windows.Forms.Label();
			this.EintrittWieder = new BC.XTextBox();
			this.label47 = new System.Windows.Forms.Label();
			this.IdNr = new System.Windows.Forms.LinkLabel();
			this.PIdNr = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.land = new System.Windows.Forms.ComboBox();
			this.titel = new System.Windows.Forms.TextBox();
			this.zusatz = new System.Windows.Forms.ComboBox();
			this.vorsatz = new System.Windows.Forms.ComboBox();
			this.label46 = new System.Windows.Forms.Label();
			this.RvNr = new System.Windows.Forms.Label();
			this.Rvsnr = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.Eintritt = new BC.XTextBox();
			this.Austritt = new BC.XTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.Geburtstag = new BC.XTextBox();
			this.Etin = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.LabelPlzOrt = new System.Windows.Forms.Label();
			this.Strasse = new System.Windows.Forms.TextBox();
			this.Name1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Vorname = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.LabelStrasse = new System.Windows.Forms.Label();
			this.Plz = new System.Windows.Forms.TextBox();
			this.Ort = new System.Windows.Forms.TextBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.Unterbrechung = new System.Windows.Forms.LinkLabel();
			this.btnFehlzeitenKalender = new System.Windows.Forms.Button();
			this.FZgrund = new System.Windows.Forms.LinkLabel();
			this.unterbrgrund3 = new System.Windows.Forms.ComboBox();
			this.Wiederauf3 = new System.Windows.Forms.TextBox();
			this.Unterbr3 = new System.Windows.Forms.TextBox();
			this.label65 = new System.Windows.Forms.Label();
			this.unterbrgrund2 = new System.Windows.Forms.ComboBox();
			this.Wiederauf2 = new System.Windows.Forms.TextBox();
			this.label64 = new System.Windows.Forms.Label();
			this.label63 = new System.Windows.Forms.Label();
			this.UnterbrVmGrund = new System.Windows.Forms.TextBox();
			this.Unterbr2 = new System.Windows.Forms.TextBox();
			this.lblSvTage = new System.Windows.Forms.Label();
			this.label55 = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.FehlzeitListe = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.unterbrgrund = new System.Windows.Forms.ComboBox();
			this.Wiederauf = new System.Windows.Forms.TextBox();
			this.Unterbr = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.Unterbrvormonat = new BC.XTextBox();
			this.tabSonst = new System.Windows.Forms.TabPage();
			this.label77 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.iban = new System.Windows.Forms.LinkLabel();
			this.bic = new System.Windows.Forms.LinkLabel();
			this.BankIban = new System.Windows.Forms.TextBox();
			this.BankBic = new System.Windows.Forms.TextBox();
			this.lBundesland = new System.Windows.Forms.LinkLabel();
			this.combopNrAlt = new System.Windows.Forms.ComboBox();
			this.label51 = new System.Windows.Forms.Label();
			this.combopNrNeu = new System.Windows.Forms.ComboBox();
			this.comboBundesland = new System.Windows.Forms.ComboBox();
			this.GebLand = new System.Windows.Forms.TextBox();
			this.GebZusatz = new System.Windows.Forms.ComboBox();
			this.GebVorsatz = new System.Windows.Forms.ComboBox();
			this.label74 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label23 = new System.Windows.Forms.Label();
			this.UVBN4 = new System.Windows.Forms.TextBox();
			this.UVBN3 = new System.Windows.Forms.TextBox();
			this.UVBN2 = new System.Windows.Forms.TextBox();
			this.UVBN1 = new System.Windows.Forms.TextBox();
			this.UVtarif4 = new BC.XTextBox();
			this.UVprz4 = new BC.XTextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.UVtarif3 = new BC.XTextBox();
			this.UVprz3 = new BC.XTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.UVtarif2 = new BC.XTextBox();
			this.UVprz2 = new BC.XTextBox();
			this.UVprz1 = new BC.XTextBox();
			this.Gefahrtarif = new System.Windows.Forms.LinkLabel();
			this.label72 = new System.Windows.Forms.Label();
			this.label71 = new System.Windows.Forms.Label();
			this.UVtarif1 = new BC.XTextBox();
			this.label68 = new System.Windows.Forms.Label();
			this.label70 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.label66 = new System.Windows.Forms.Label();
			this.wechselMonat = new System.Windows.Forms.LinkLabel();
			this.btnVortrag = new System.Windows.Forms.Button();
			this.Rentenbezug = new System.Windows.Forms.LinkLabel();
			this.BeschaeftgArt = new System.Windows.Forms.TextBox();
			this.BeschaeftArt = new System.Windows.Forms.LinkLabel();
			this.label69 = new System.Windows.Forms.Label();
			this.label67 = new System.Windows.Forms.Label();
			this.PKV = new System.Windows.Forms.LinkLabel();
			this.LinkLabelStundenlohn = new System.Windows.Forms.LinkLabel();
			this.KUGL = new System.Windows.Forms.LinkLabel();
			this.Altersteilzeit = new System.Windows.Forms.LinkLabel();
			this.label60 = new System.Windows.Forms.Label();
			this.vjahr = new System.Windows.Forms.ComboBox();
			this.linkLabel6 = new System.Windows.Forms.LinkLabel();
			this.label19 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label59 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.Krankengeld = new System.Windows.Forms.LinkLabel();
			this.BankActive = new System.Windows.Forms.CheckBox();
			this.BankActiveLabel = new System.Windows.Forms.LinkLabel();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.BankVw = new System.Windows.Forms.TextBox();
			this.BankInh = new System.Windows.Forms.TextBox();
			this.BankInstitut = new System.Windows.Forms.TextBox();
			this.BankBlz = new System.Windows.Forms.TextBox();
			this.BankKonto = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.Bank = new System.Windows.Forms.ComboBox();
			this.wEnde = new BC.XTextBox();
			this.wBeginn = new BC.XTextBox();
			this.Rente = new BC.XTextBox();
			this.PKV_PV = new BC.XTextBox();
			this.PKV_KV = new BC.XTextBox();
			this.Stundenlohn = new BC.XTextBox();
			this.kug = new BC.XTextBox();
			this.atz = new BC.XTextBox();
			this.Euvsnr = new BC.XTextBox();
			this.GebOrt = new BC.XTextBox();
			this.GebName = new BC.XTextBox();
			this.tglKG = new BC.XTextBox();
			this.VglNetto = new BC.XTextBox();
			this.tabUrlaub = new System.Windows.Forms.TabPage();
			this.ResturlaubNeu = new BC.XTextBox();
			this.Zugang = new BC.XTextBox();
			this.Resturlaub = new BC.XTextBox();
			this.Kommentar = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.Tage2 = new BC.XTextBox();
			this.Bis2 = new BC.XTextBox();
			this.Von2 = new BC.XTextBox();
			this.Tage1 = new BC.XTextBox();
			this.Bis1 = new BC.XTextBox();
			this.Von1 = new BC.XTextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			toolStripAustrittIrrtuemlich = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabBer.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.Monatsstunden.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabStamm.SuspendLayout();
			this.HinweisBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.menuEintrittsgrund.SuspendLayout();
			this.menuAustrittsgrund.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabSonst.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabUrlaub.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripAustrittIrrtuemlich
			// 
			toolStripAustrittIrrtuemlich.Name = "toolStripAustrittIrrtuemlich";
			toolStripAustrittIrrtuemlich.Size = new System.Drawing.Size(304, 22);
			toolStripAustrittIrrtuemlich.Text = "6 irrtümlich erfasst (Storno)";
			toolStripAustrittIrrtuemlich.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// Person
			// 
			this.Person.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Person.FormattingEnabled = true;
			this.Person.Location = new System.Drawing.Point(8, 8);
			this.Person.Name = "Person";
			this.Person.Size = new System.Drawing.Size(272, 21);
			this.Person.Sorted = true;
			this.Person.TabIndex = 0;
			this.toolTip.SetToolTip(this.Person, "Bitte Person auswählen.");
			this.Person.SelectedIndexChanged += new System.EventHandler(this.Person_SelectedIndexChanged);
			// 
			// Neu
			// 
			this.Neu.Location = new System.Drawing.Point(296, 8);
			this.Neu.Name = "Neu";
			this.Neu.Size = new System.Drawing.Size(75, 23);
			this.Neu.TabIndex = 1;
			this.Neu.Text = "&Neu";
			this.toolTip.SetToolTip(this.Neu, "Neue Person anlegen...");
			this.Neu.Click += new System.EventHandler(this.Neu_Click);
			// 
			// Loeschen
			// 
			this.Loeschen.Location = new System.Drawing.Point(376, 8);
			this.Loeschen.Name = "Loeschen";
			this.Loeschen.Size = new System.Drawing.Size(75, 23);
			this.Loeschen.TabIndex = 2;
			this.Loeschen.Text = "&Löschen";
			this.toolTip.SetToolTip(this.Loeschen, "Person löschen...");
			this.Loeschen.Click += new System.EventHandler(this.Loeschen_Click);
			// 
			// Umbenennen
			// 
			this.Umbenennen.Location = new System.Drawing.Point(457, 8);
			this.Umbenennen.Name = "Umbenennen";
			this.Umbenennen.Size = new System.Drawing.Size(87, 23);
			this.Umbenennen.TabIndex = 3;
			this.Umbenennen.Text = "&Umbenennen";
			this.toolTip.SetToolTip(this.Umbenennen, "Person umbenennen...");
			this.Umbenennen.Click += new System.EventHandler(this.Umbenennen_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.Kopieren);
			this.panel1.Controls.Add(this.Person);
			this.panel1.Controls.Add(this.Neu);
			this.panel1.Controls.Add(this.Loeschen);
			this.panel1.Controls.Add(this.Umbenennen);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(674, 40);
			this.panel1.TabIndex = 7;
			// 
			// Kopieren
			// 
			this.Kopieren.Location = new System.Drawing.Point(550, 8);
			this.Kopieren.Name = "Kopieren";
			this.Kopieren.Size = new System.Drawing.Size(96, 23);
			this.Kopieren.TabIndex = 4;
			this.Kopieren.Text = "&Kopieren";
			this.toolTip.SetToolTip(this.Kopieren, "Kopie anlegen...");
			this.Kopieren.Click += new System.EventHandler(this.OnKopierenClicked);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.Ausgabe);
			this.panel2.Controls.Add(this.btnCheck);
			this.panel2.Controls.Add(this.Hilfe);
			this.panel2.Controls.Add(this.Cancel);
			this.panel2.Controls.Add(this.Ok);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 511);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(674, 58);
			this.panel2.TabIndex = 5;
			// 
			// Ausgabe
			// 
			this.Ausgabe.Location = new System.Drawing.Point(282, 8);
			this.Ausgabe.Name = "Ausgabe";
			this.Ausgabe.Size = new System.Drawing.Size(75, 23);
			this.Ausgabe.TabIndex = 3;
			this.Ausgabe.Text = "&Drucken";
			this.Ausgabe.UseVisualStyleBackColor = true;
			this.Ausgabe.Click += new System.EventHandler(this.Ausgabe_Click);
			// 
			// btnCheck
			// 
			this.btnCheck.Location = new System.Drawing.Point(201, 8);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(75, 23);
			this.btnCheck.TabIndex = 2;
			this.btnCheck.Text = "&Prüfen";
			this.btnCheck.UseVisualStyleBackColor = true;
			this.btnCheck.Visible = false;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// Hilfe
			// 
			this.Hilfe.Location = new System.Drawing.Point(363, 8);
			this.Hilfe.Name = "Hilfe";
			this.Hilfe.Size = new System.Drawing.Size(75, 23);
			this.Hilfe.TabIndex = 4;
			this.Hilfe.Text = "&Hilfe";
			this.Hilfe.UseVisualStyleBackColor = true;
			this.Hilfe.Click += new System.EventHandler(this.Hilfe_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(543, 8);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Ok.Location = new System.Drawing.Point(444, 8);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(80, 23);
			this.Ok.TabIndex = 0;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.tabControl);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 40);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(5);
			this.panel3.Size = new System.Drawing.Size(674, 471);
			this.panel3.TabIndex = 6;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabBer);
			this.tabControl.Controls.Add(this.tabStamm);
			this.tabControl.Controls.Add(this.tabSonst);
			this.tabControl.Controls.Add(this.tabUrlaub);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(5, 5);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(664, 461);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabBer
			// 
			this.tabBer.Controls.Add(this.berechnung);
			this.tabBer.Controls.Add(this.helpImport);
			this.tabBer.Controls.Add(this.import);
			this.tabBer.Controls.Add(this.LabelId);
			this.tabBer.Controls.Add(this.Id);
			this.tabBer.Controls.Add(this.groupBox5);
			this.tabBer.Controls.Add(this.Monatsstunden);
			this.tabBer.Controls.Add(this.groupBox2);
			this.tabBer.Location = new System.Drawing.Point(4, 22);
			this.tabBer.Name = "tabBer";
			this.tabBer.Size = new System.Drawing.Size(656, 435);
			this.tabBer.TabIndex = 0;
			this.tabBer.Text = "Berechnungsdaten";
			// 
			// berechnung
			// 
			this.berechnung.Location = new System.Drawing.Point(524, 393);
			this.berechnung.Name = "berechnung";
			this.berechnung.Size = new System.Drawing.Size(99, 23);
			this.berechnung.TabIndex = 6;
			this.berechnung.Text = "LSt-Berechnung";
			this.berechnung.Click += new System.EventHandler(this.berechnung_Click);
			// 
			// helpImport
			// 
			this.helpImport.AutoSize = true;
			this.helpImport.Location = new System.Drawing.Point(630, 368);
			this.helpImport.Name = "helpImport";
			this.helpImport.Size = new System.Drawing.Size(13, 13);
			this.helpImport.TabIndex = 87;
			this.helpImport.TabStop = true;
			this.helpImport.Text = "?";
			this.helpImport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.helpImport_LinkClicked);
			// 
			// import
			// 
			this.import.Location = new System.Drawing.Point(523, 363);
			this.import.Name = "import";
			this.import.Size = new System.Drawing.Size(99, 23);
			this.import.TabIndex = 5;
			this.import.Text = "Import";
			this.import.Click += new System.EventHandler(this.import_Click);
			// 
			// LabelId
			// 
			this.LabelId.AutoSize = true;
			this.LabelId.Location = new System.Drawing.Point(521, 287);
			this.LabelId.Name = "LabelId";
			this.LabelId.Size = new System.Drawing.Size(21, 13);
			this.LabelId.TabIndex = 3;
			this.LabelId.Text = "ID:";
			this.LabelId.Visible = false;
			// 
			// Id
			// 
			this.Id.Location = new System.Drawing.Point(525, 306);
			this.Id.Name = "Id";
			this.Id.Size = new System.Drawing.Size(61, 20);
			this.Id.TabIndex = 4;
			this.Id.Visible = false;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.kinder_pv);
			this.groupBox5.Controls.Add(this.linkLabel4);
			this.groupBox5.Controls.Add(this.linkPV);
			this.groupBox5.Controls.Add(this.linkAV);
			this.groupBox5.Controls.Add(this.linkRV);
			this.groupBox5.Controls.Add(this.linkKV);
			this.groupBox5.Controls.Add(this.linkEltern);
			this.groupBox5.Controls.Add(this.Gleit);
			this.groupBox5.Controls.Add(this.linkPGS);
			this.groupBox5.Controls.Add(this.iu);
			this.groupBox5.Controls.Add(this.Inso);
			this.groupBox5.Controls.Add(this.U1Stufe);
			this.groupBox5.Controls.Add(this.Umlagestufe);
			this.groupBox5.Controls.Add(this.linkLabel1);
			this.groupBox5.Controls.Add(this.label3);
			this.groupBox5.Controls.Add(this.svSchluessel);
			this.groupBox5.Controls.Add(this.label45);
			this.groupBox5.Controls.Add(this.u1);
			this.groupBox5.Controls.Add(this.u2);
			this.groupBox5.Controls.Add(this.erhoehtePv);
			this.groupBox5.Controls.Add(this.persGruppe);
			this.groupBox5.Controls.Add(this.label12);
			this.groupBox5.Controls.Add(this.cPV);
			this.groupBox5.Controls.Add(this.Kkasse);
			this.groupBox5.Controls.Add(this.cAV);
			this.groupBox5.Controls.Add(this.kkButton);
			this.groupBox5.Controls.Add(this.cRV);
			this.groupBox5.Controls.Add(this.label13);
			this.groupBox5.Controls.Add(this.cKV);
			this.groupBox5.Controls.Add(this.Umlagekasse);
			this.groupBox5.Controls.Add(this.Versorgungswerk);
			this.groupBox5.Controls.Add(this.ukButton);
			this.groupBox5.Controls.Add(this.Vsw);
			this.groupBox5.Controls.Add(this.Gleitzone);
			this.groupBox5.Location = new System.Drawing.Point(3, 10);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(341, 233);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Zur SV-Berechnung";
			// 
			// kinder_pv
			// 
			this.kinder_pv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.kinder_pv.FormattingEnabled = true;
			this.kinder_pv.Items.AddRange(new object[] {
			"0",
			"1",
			"2 unter 25",
			"3 unter 25",
			"4 unter 25",
			"5 unter 25"});
			this.kinder_pv.Location = new System.Drawing.Point(247, 111);
			this.kinder_pv.Name = "kinder_pv";
			this.kinder_pv.Size = new System.Drawing.Size(77, 21);
			this.kinder_pv.TabIndex = 34;
			// 
			// linkLabel4
			// 
			this.linkLabel4.AutoSize = true;
			this.linkLabel4.Location = new System.Drawing.Point(196, 114);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(37, 13);
			this.linkLabel4.TabIndex = 33;
			this.linkLabel4.TabStop = true;
			this.linkLabel4.Text = "Kinder";
			this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
			// 
			// linkPV
			// 
			this.linkPV.AutoSize = true;
			this.linkPV.Location = new System.Drawing.Point(251, 24);
			this.linkPV.Name = "linkPV";
			this.linkPV.Size = new System.Drawing.Size(21, 13);
			this.linkPV.TabIndex = 4;
			this.linkPV.TabStop = true;
			this.linkPV.Text = "PV";
			this.linkPV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPV_LinkClicked);
			// 
			// linkAV
			// 
			this.linkAV.AutoSize = true;
			this.linkAV.Location = new System.Drawing.Point(210, 24);
			this.linkAV.Name = "linkAV";
			this.linkAV.Size = new System.Drawing.Size(21, 13);
			this.linkAV.TabIndex = 3;
			this.linkAV.TabStop = true;
			this.linkAV.Text = "AV";
			this.linkAV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAV_LinkClicked);
			// 
			// linkRV
			// 
			this.linkRV.AutoSize = true;
			this.linkRV.Location = new System.Drawing.Point(164, 24);
			this.linkRV.Name = "linkRV";
			this.linkRV.Size = new System.Drawing.Size(22, 13);
			this.linkRV.TabIndex = 2;
			this.linkRV.TabStop = true;
			this.linkRV.Text = "RV";
			this.linkRV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRV_LinkClicked);
			// 
			// linkKV
			// 
			this.linkKV.AutoSize = true;
			this.linkKV.Location = new System.Drawing.Point(123, 24);
			this.linkKV.Name = "linkKV";
			this.linkKV.Size = new System.Drawing.Size(21, 13);
			this.linkKV.TabIndex = 1;
			this.linkKV.TabStop = true;
			this.linkKV.Text = "KV";
			this.linkKV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkKV_LinkClicked);
			// 
			// linkEltern
			// 
			this.linkEltern.AutoSize = true;
			this.linkEltern.Location = new System.Drawing.Point(196, 134);
			this.linkEltern.Name = "linkEltern";
			this.linkEltern.Size = new System.Drawing.Size(82, 13);
			this.linkEltern.TabIndex = 21;
			this.linkEltern.TabStop = true;
			this.linkEltern.Text = "Eltern (bis 6/23)";
			this.linkEltern.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEltern_LinkClicked);
			// 
			// Gleit
			// 
			this.Gleit.AutoSize = true;
			this.Gleit.Location = new System.Drawing.Point(18, 135);
			this.Gleit.Name = "Gleit";
			this.Gleit.Size = new System.Drawing.Size(51, 13);
			this.Gleit.TabIndex = 19;
			this.Gleit.TabStop = true;
			this.Gleit.Text = "Gleitzone";
			this.Gleit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Gleit_LinkClicked);
			// 
			// linkPGS
			// 
			this.linkPGS.AutoSize = true;
			this.linkPGS.Location = new System.Drawing.Point(18, 70);
			this.linkPGS.Name = "linkPGS";
			this.linkPGS.Size = new System.Drawing.Size(85, 13);
			this.linkPGS.TabIndex = 11;
			this.linkPGS.TabStop = true;
			this.linkPGS.Text = "Personengruppe";
			this.linkPGS.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPGS_LinkClicked);
			// 
			// iu
			// 
			this.iu.AutoSize = true;
			this.iu.Location = new System.Drawing.Point(100, 115);
			this.iu.Name = "iu";
			this.iu.Size = new System.Drawing.Size(15, 14);
			this.iu.TabIndex = 22;
			this.iu.UseVisualStyleBackColor = true;
			this.iu.CheckedChanged += new System.EventHandler(this.iu_CheckedChanged);
			// 
			// Inso
			// 
			this.Inso.AutoSize = true;
			this.Inso.Location = new System.Drawing.Point(19, 113);
			this.Inso.Name = "Inso";
			this.Inso.Size = new System.Drawing.Size(65, 13);
			this.Inso.TabIndex = 18;
			this.Inso.TabStop = true;
			this.Inso.Text = "Keine InsoU";
			this.toolTip.SetToolTip(this.Inso, "Keine Insolvenzumlage");
			this.Inso.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Inso_LinkClicked);
			// 
			// U1Stufe
			// 
			this.U1Stufe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.U1Stufe.Enabled = false;
			this.U1Stufe.FormattingEnabled = true;
			this.U1Stufe.Items.AddRange(new object[] {
			"1",
			"2",
			"3",
			"4"});
			this.U1Stufe.Location = new System.Drawing.Point(291, 90);
			this.U1Stufe.Name = "U1Stufe";
			this.U1Stufe.Size = new System.Drawing.Size(33, 21);
			this.U1Stufe.TabIndex = 17;
			this.U1Stufe.SelectedIndexChanged += new System.EventHandler(this.U1Stufe_SelectedIndexChanged);
			// 
			// Umlagestufe
			// 
			this.Umlagestufe.AutoSize = true;
			this.Umlagestufe.Location = new System.Drawing.Point(196, 93);
			this.Umlagestufe.Name = "Umlagestufe";
			this.Umlagestufe.Size = new System.Drawing.Size(66, 13);
			this.Umlagestufe.TabIndex = 16;
			this.Umlagestufe.TabStop = true;
			this.Umlagestufe.Text = "Umlagestufe";
			this.Umlagestufe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Umlagestufe_LinkClicked);
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(18, 92);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(43, 13);
			this.linkLabel1.TabIndex = 13;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Umlage";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(18, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(87, 21);
			this.label3.TabIndex = 5;
			this.label3.Text = "Beitragsgruppe";
			// 
			// svSchluessel
			// 
			this.svSchluessel.Enabled = false;
			this.svSchluessel.Location = new System.Drawing.Point(285, 42);
			this.svSchluessel.Name = "svSchluessel";
			this.svSchluessel.Size = new System.Drawing.Size(39, 20);
			this.svSchluessel.TabIndex = 10;
			this.svSchluessel.Visible = false;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(18, 206);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(75, 13);
			this.label45.TabIndex = 30;
			this.label45.Text = "berufsst. VSW";
			// 
			// u1
			// 
			this.u1.Location = new System.Drawing.Point(100, 91);
			this.u1.Name = "u1";
			this.u1.Size = new System.Drawing.Size(46, 16);
			this.u1.TabIndex = 14;
			this.u1.Text = "U1";
			this.u1.CheckedChanged += new System.EventHandler(this.u1_CheckedChanged);
			// 
			// u2
			// 
			this.u2.Location = new System.Drawing.Point(150, 91);
			this.u2.Name = "u2";
			this.u2.Size = new System.Drawing.Size(42, 16);
			this.u2.TabIndex = 15;
			this.u2.Text = "U2";
			// 
			// erhoehtePv
			// 
			this.erhoehtePv.Location = new System.Drawing.Point(309, 132);
			this.erhoehtePv.Name = "erhoehtePv";
			this.erhoehtePv.Size = new System.Drawing.Size(14, 20);
			this.erhoehtePv.TabIndex = 23;
			// 
			// persGruppe
			// 
			this.persGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.persGruppe.FormattingEnabled = true;
			this.persGruppe.Items.AddRange(new object[] {
			"",
			"101 Allgemein",
			"102 Auszubildende",
			"103 Altersteilzeit",
			"104 Hausgew.-Treibende",
			"105 Praktikanten ohne Entgelt",
			"106 Werkstudenten",
			"108 Vorruheständler",
			"109 Geringverdiener",
			"110 Kurzfr. Beschäftigte",
			"118 Unständig Beschäftigte",
			"119 Rentner, VS-frei",
			"121 Azubi bis 325 €",
			"122 außerbetriebl. Azubi",
			"123 FSJ, FÖJ, Bufdi",
			"190 Nur Unfallversicherung",
			"900 Keine Versicherung."});
			this.persGruppe.Location = new System.Drawing.Point(116, 67);
			this.persGruppe.Name = "persGruppe";
			this.persGruppe.Size = new System.Drawing.Size(208, 21);
			this.persGruppe.TabIndex = 12;
			this.persGruppe.SelectedIndexChanged += new System.EventHandler(this.persGruppe_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(18, 156);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(93, 23);
			this.label12.TabIndex = 24;
			this.label12.Text = "Krankenkasse";
			// 
			// cPV
			// 
			this.cPV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cPV.FormattingEnabled = true;
			this.cPV.Items.AddRange(new object[] {
			"",
			"0",
			"1",
			"2"});
			this.cPV.Location = new System.Drawing.Point(244, 43);
			this.cPV.Name = "cPV";
			this.cPV.Size = new System.Drawing.Size(33, 21);
			this.cPV.TabIndex = 9;
			this.toolTip.SetToolTip(this.cPV, "Pflegeversicherungsschlüssel");
			// 
			// Kkasse
			// 
			this.Kkasse.Enabled = false;
			this.Kkasse.Location = new System.Drawing.Point(116, 153);
			this.Kkasse.Name = "Kkasse";
			this.Kkasse.Size = new System.Drawing.Size(160, 20);
			this.Kkasse.TabIndex = 25;
			this.toolTip.SetToolTip(this.Kkasse, "Krankenkasse (Betriebsnummer)");
			// 
			// cAV
			// 
			this.cAV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cAV.FormattingEnabled = true;
			this.cAV.Items.AddRange(new object[] {
			"",
			"0",
			"1",
			"2"});
			this.cAV.Location = new System.Drawing.Point(204, 43);
			this.cAV.Name = "cAV";
			this.cAV.Size = new System.Drawing.Size(33, 21);
			this.cAV.TabIndex = 8;
			this.toolTip.SetToolTip(this.cAV, "Arbeitslosenversicherungsschlüssel");
			// 
			// kkButton
			// 
			this.kkButton.Location = new System.Drawing.Point(282, 152);
			this.kkButton.Name = "kkButton";
			this.kkButton.Size = new System.Drawing.Size(40, 21);
			this.kkButton.TabIndex = 26;
			this.kkButton.Text = "&KK";
			this.toolTip.SetToolTip(this.kkButton, "Krankenkasse wählen...");
			this.kkButton.Click += new System.EventHandler(this.kkButton_Click);
			// 
			// cRV
			// 
			this.cRV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cRV.FormattingEnabled = true;
			this.cRV.Items.AddRange(new object[] {
			"",
			"0",
			"1",
			"3",
			"5"});
			this.cRV.Location = new System.Drawing.Point(159, 43);
			this.cRV.Name = "cRV";
			this.cRV.Size = new System.Drawing.Size(33, 21);
			this.cRV.TabIndex = 7;
			this.toolTip.SetToolTip(this.cRV, "Rentenversicherungsschlüssel");
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(18, 180);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(93, 23);
			this.label13.TabIndex = 27;
			this.label13.Text = "Umlage-KK";
			// 
			// cKV
			// 
			this.cKV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cKV.FormattingEnabled = true;
			this.cKV.Items.AddRange(new object[] {
			"",
			"0",
			"1",
			"2",
			"3",
			"6",
			"9"});
			this.cKV.Location = new System.Drawing.Point(116, 43);
			this.cKV.Name = "cKV";
			this.cKV.Size = new System.Drawing.Size(34, 21);
			this.cKV.TabIndex = 6;
			this.toolTip.SetToolTip(this.cKV, "Krankenversicherungsschlüssel");
			this.cKV.SelectedIndexChanged += new System.EventHandler(this.cKV_SelectedIndexChanged);
			// 
			// Umlagekasse
			// 
			this.Umlagekasse.Enabled = false;
			this.Umlagekasse.Location = new System.Drawing.Point(116, 177);
			this.Umlagekasse.Name = "Umlagekasse";
			this.Umlagekasse.Size = new System.Drawing.Size(160, 20);
			this.Umlagekasse.TabIndex = 28;
			this.toolTip.SetToolTip(this.Umlagekasse, "Umlage-Krankenkasse (Betriebsnummer)");
			// 
			// Versorgungswerk
			// 
			this.Versorgungswerk.Enabled = false;
			this.Versorgungswerk.Location = new System.Drawing.Point(116, 203);
			this.Versorgungswerk.Name = "Versorgungswerk";
			this.Versorgungswerk.Size = new System.Drawing.Size(160, 20);
			this.Versorgungswerk.TabIndex = 31;
			// 
			// ukButton
			// 
			this.ukButton.Location = new System.Drawing.Point(282, 176);
			this.ukButton.Name = "ukButton";
			this.ukButton.Size = new System.Drawing.Size(40, 21);
			this.ukButton.TabIndex = 29;
			this.ukButton.Text = "UK";
			this.toolTip.SetToolTip(this.ukButton, "Umlagekrankenkasse wählen...");
			this.ukButton.Click += new System.EventHandler(this.ukButton_Click);
			// 
			// Vsw
			// 
			this.Vsw.Location = new System.Drawing.Point(282, 202);
			this.Vsw.Name = "Vsw";
			this.Vsw.Size = new System.Drawing.Size(40, 21);
			this.Vsw.TabIndex = 32;
			this.Vsw.Text = "&VSW";
			this.toolTip.SetToolTip(this.Vsw, "Versorgungswerk");
			this.Vsw.Click += new System.EventHandler(this.vswButton_Click);
			// 
			// Gleitzone
			// 
			this.Gleitzone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Gleitzone.FormattingEnabled = true;
			this.Gleitzone.Items.AddRange(new object[] {
			"",
			"0",
			"1"});
			this.Gleitzone.Location = new System.Drawing.Point(116, 130);
			this.Gleitzone.Name = "Gleitzone";
			this.Gleitzone.Size = new System.Drawing.Size(33, 21);
			this.Gleitzone.TabIndex = 20;
			// 
			// Monatsstunden
			// 
			this.Monatsstunden.Controls.Add(this.label76);
			this.Monatsstunden.Controls.Add(this.label75);
			this.Monatsstunden.Controls.Add(this.label56);
			this.Monatsstunden.Controls.Add(this.label14);
			this.Monatsstunden.Controls.Add(this.comboB1);
			this.Monatsstunden.Controls.Add(this.comboB2);
			this.Monatsstunden.Controls.Add(this.comboB3);
			this.Monatsstunden.Controls.Add(this.comboB4);
			this.Monatsstunden.Controls.Add(this.nationalitaet);
			this.Monatsstunden.Controls.Add(this.ArbeitsstundenL);
			this.Monatsstunden.Controls.Add(this.Arbeitsstunden);
			this.Monatsstunden.Controls.Add(this.mehrfachL);
			this.Monatsstunden.Controls.Add(this.button1);
			this.Monatsstunden.Controls.Add(this.Aerv);
			this.Monatsstunden.Controls.Add(this.Aekv);
			this.Monatsstunden.Controls.Add(this.beruf);
			this.Monatsstunden.Controls.Add(this.label44);
			this.Monatsstunden.Controls.Add(this.label43);
			this.Monatsstunden.Controls.Add(this.mehrfach);
			this.Monatsstunden.Controls.Add(this.label17);
			this.Monatsstunden.Controls.Add(this.label16);
			this.Monatsstunden.Controls.Add(this.RvEigenanteil);
			this.Monatsstunden.Controls.Add(this.status);
			this.Monatsstunden.Location = new System.Drawing.Point(368, 11);
			this.Monatsstunden.Name = "Monatsstunden";
			this.Monatsstunden.Size = new System.Drawing.Size(269, 233);
			this.Monatsstunden.TabIndex = 1;
			this.Monatsstunden.TabStop = false;
			this.Monatsstunden.Text = "Weitere Felder";
			// 
			// label76
			// 
			this.label76.AutoSize = true;
			this.label76.Location = new System.Drawing.Point(19, 106);
			this.label76.Name = "label76";
			this.label76.Size = new System.Drawing.Size(57, 13);
			this.label76.TabIndex = 8;
			this.label76.Text = "B4-Vertrag";
			// 
			// label75
			// 
			this.label75.AutoSize = true;
			this.label75.Location = new System.Drawing.Point(20, 84);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(69, 13);
			this.label75.TabIndex = 6;
			this.label75.Text = "B3-Leiharbeit";
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(20, 62);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(75, 13);
			this.label56.TabIndex = 4;
			this.label56.Text = "B2-Ausbildung";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(20, 41);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 13);
			this.label14.TabIndex = 2;
			this.label14.Text = "B1-Schule";
			// 
			// comboB1
			// 
			this.comboB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboB1.FormattingEnabled = true;
			this.comboB1.Items.AddRange(new object[] {
			"",
			"1 Ohne Schulabschluss",
			"2 Haupt-/Volksschule",
			"3 Mittlere Reife o. gleichw.",
			"4 Abitur / Fachabitur",
			"9 Abschluss unbekannt"});
			this.comboB1.Location = new System.Drawing.Point(116, 38);
			this.comboB1.Name = "comboB1";
			this.comboB1.Size = new System.Drawing.Size(139, 21);
			this.comboB1.TabIndex = 3;
			// 
			// comboB2
			// 
			this.comboB2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboB2.FormattingEnabled = true;
			this.comboB2.Items.AddRange(new object[] {
			"",
			"1 ohne Berufsausbdg.",
			"2 mit Berufsausbdg.",
			"3 Meister o. Fachschule",
			"4 Bachelor",
			"5 Dipl./Master/Staatsex.",
			"6 Promotion",
			"9 Abschluss unbek."});
			this.comboB2.Location = new System.Drawing.Point(116, 59);
			this.comboB2.Name = "comboB2";
			this.comboB2.Size = new System.Drawing.Size(139, 21);
			this.comboB2.TabIndex = 5;
			// 
			// comboB3
			// 
			this.comboB3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboB3.FormattingEnabled = true;
			this.comboB3.Items.AddRange(new object[] {
			"",
			"1 Kein Leiharbeiter",
			"2 Leiharb. UN u. Leiharb."});
			this.comboB3.Location = new System.Drawing.Point(116, 80);
			this.comboB3.Name = "comboB3";
			this.comboB3.Size = new System.Drawing.Size(139, 21);
			this.comboB3.TabIndex = 7;
			// 
			// comboB4
			// 
			this.comboB4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboB4.FormattingEnabled = true;
			this.comboB4.Items.AddRange(new object[] {
			"",
			"1 unbefr. Vollzeit",
			"2 unbefr. TZ (<18h)",
			"3 befr. Vollzeit",
			"4 befr. TZ (<18h)"});
			this.comboB4.Location = new System.Drawing.Point(116, 101);
			this.comboB4.Name = "comboB4";
			this.comboB4.Size = new System.Drawing.Size(139, 21);
			this.comboB4.TabIndex = 9;
			// 
			// nationalitaet
			// 
			this.nationalitaet.Cursor = System.Windows.Forms.Cursors.Default;
			this.nationalitaet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.nationalitaet.FormattingEnabled = true;
			this.nationalitaet.Items.AddRange(new object[] {
			"",
			"000 deutsch",
			"998 ungekl. (s.u. nach 'z')",
			"423 afghanisch",
			"287 ägyptisch",
			"121 albanisch",
			"221 algerisch",
			"368 amerikanisch",
			"399 Amerik.-Jungferninseln",
			"599 Amerik.-Samoa",
			"123 andorranisch",
			"223 angolanisch",
			"395 Anguilla",
			"395 Antarktis-Territorium",
			"320 antiguanisch",
			"274 äquatorialguineisch",
			"323 argentinisch",
			"422 armenisch",
			"425 aserbeidschanisch",
			"225 äthiopisch",
			"523 australisch",
			"324 bahamaisch",
			"424 bahrainisch",
			"460 bangladeschisch",
			"322 barbadisch",
			"124 belgisch",
			"330 belizisch",
			"229 beninisch",
			"395 Bermuda",
			"426 bhutanisch",
			"326 bolivianisch",
			"122 bosnisch-herzegowinisch",
			"227 botsuanisch",
			"327 brasilianisch",
			"395 Brit.-Jungferninseln",
			"429 bruneiisch",
			"125 bulgarisch",
			"258 burkinisch",
			"291 burundisch",
			"599 Canton und Enderbury",
			"332 chilenisch",
			"479 chinesisch",
			"527 von den Cookinseln",
			"334 costaricanisch",
			"231 ivorisch",
			"126 dänisch",
			"000 deutsch",
			"333 dominicanisch",
			"335 dominikanisch",
			"230 dschibutisch",
			"336 ecuadorianisch",
			"337 salvadorianisch",
			"224 eritreisch",
			"127 estnisch",
			"395 Falklandinseln",
			"126 dänisch",
			"526 fidschianisch",
			"128 finnisch",
			"129 französisch",
			"399 Franz.-Guayana",
			"599 Franz.-Polynesien",
			"236 gabunisch",
			"237 gambisch",
			"430 georgisch",
			"238 ghanaisch",
			"195 Gibraltar",
			"340 grenadisch",
			"134 griechisch",
			"399 Grönland",
			"168 britisch",
			"399 Guadeloupe",
			"599 Guam",
			"345 guatemaltekisch",
			"261 guineisch",
			"259 guinea-bissauisch",
			"328 guyanisch",
			"346 haitianisch",
			"347 honduranisch",
			"495 Hongkong",
			"436 indisch",
			"437 indonesisch",
			"195 Insel Man",
			"438 irakisch",
			"439 iranisch",
			"135 irisch",
			"136 isländisch",
			"441 israelisch",
			"137 italienisch",
			"355 jamaikanisch",
			"442 japanisch",
			"421 jemenitisch",
			"445 jordanisch",
			"138 jugoslawisch",
			"395 Kaimaninseln",
			"446 kambodschanisch",
			"262 kamerunisch",
			"348 kanadisch",
			"195 Kanalinseln",
			"242 kapverdisch",
			"444 kasachisch",
			"447 katarisch",
			"243 kenianisch",
			"450 kirgisisch",
			"530 kiribatisch",
			"349 kolumbianisch",
			"244 komorisch",
			"245 kongolesisch",
			"246 kongolesisch",
			"434 koreanisch",
			"467 koreanisch",
			"130 kroatisch",
			"351 kubanisch",
			"448 kuwaitisch",
			"449 laotisch",
			"226 lesothisch",
			"139 lettisch",
			"451 libanesisch",
			"247 liberianisch",
			"248 libysch",
			"141 liechtensteinisch",
			"142 litauisch",
			"143 luxemburgisch",
			"499 Macau",
			"249 madagassisch",
			"144 makedonisch",
			"256 malawisch",
			"482 malaysisch",
			"454 maledivisch",
			"251 malisch",
			"145 maltesisch",
			"252 marokkanisch",
			"544 marshallisch",
			"399 Martinique",
			"239 mauretanisch",
			"253 mauritisch",
			"299 Mayotte",
			"353 mexikanisch",
			"545 mikronesisch",
			"146 moldauisch",
			"147 monegassisch",
			"457 mongolisch",
			"395 Montserrat",
			"254 mosambikanisch",
			"427 myanmarisch",
			"267 namibisch",
			"531 nauruisch",
			"458 nepalesisch",
			"599 Neukaledonien",
			"536 neuseeländisch",
			"354 nicaraguanisch",
			"148 niederländisch",
			"399 Niederl. Antillen",
			"255 nigrisch",
			"232 nigerianisch",
			"533 niueanisch",
			"525 Nördl. Marianen",
			"149 norwegisch",
			"456 omanisch",
			"151 österreichisch",
			"461 pakistanisch",
			"537 palauisch",
			"357 panamaisch",
			"538 papua-neuguineisch",
			"359 paraguayisch",
			"599 Pazif. Inseln",
			"361 peruanisch",
			"462 philippinisch",
			"595 Pitcairn-Insel",
			"152 polnisch",
			"153 portugiesisch",
			"399 Puerto Rico",
			"299 Réunion",
			"265 ruandisch",
			"154 rumänisch",
			"160 russisch",
			"399 Saint Pierre",
			"524 salomonisch",
			"257 sambisch",
			"543 samoanisch",
			"156 sanmarinesisch",
			"268 santomeisch",
			"472 saudiarabisch",
			"157 schwedisch",
			"158 schweizerisch",
			"269 senegalesisch",
			"132 serbisch",
			"271 seychellisch",
			"272 sierraleonisch",
			"233 simbabwisch",
			"474 singapurisch",
			"155 slowakisch",
			"131 slowenisch",
			"273 somalisch",
			"161 spanisch",
			"431 srilankisch",
			"295 St. Helena",
			"370 St. Kitts",
			"366 lucianisch",
			"369 vincentisch",
			"263 südafrikanisch",
			"276 sudanesisch",
			"364 surinamisch",
			"281 swasiländisch",
			"475 syrisch",
			"470 tadschikisch",
			"465 chinesisch",
			"282 tansanisch",
			"476 thailändisch",
			"483 Timor-Leste",
			"283 togoisch",
			"599 Tokelau-Inseln",
			"541 tongaisch",
			"371 Trinidad/Tobago",
			"284 tschadisch",
			"164 tschechisch",
			"285 tunesisch",
			"163 türkisch",
			"471 turkmenisch",
			"395 Turks-/Caicosinseln",
			"540 tuvaluisch",
			"286 ugandisch",
			"166 ukrainisch",
			"165 ungarisch",
			"365 uruguayisch",
			"477 usbekisch",
			"532 vanuatuisch",
			"167 vatikanisch",
			"367 venezolanisch",
			"469 Ver. Arab. Emirate",
			"368 amerikanisch",
			"432 vietnamesisch",
			"169 weißrussisch (belarussisch)",
			"289 zentralafrikanisch",
			"181 zyprisch",
			"195 br. in Europa",
			"295 br. in Afrika",
			"395 br. in Amerika",
			"495 br. in Asien",
			"595 br. Australien",
			"199 übriges Europa",
			"299 übriges Afrika",
			"399 übriges Amerika",
			"499 übriges Asien",
			"599 übriges Ozeanien",
			"996 unbek. Ausland",
			"997 staatenlos",
			"998 ungeklärt",
			"999 Ohne Angabe"});
			this.nationalitaet.Location = new System.Drawing.Point(116, 122);
			this.nationalitaet.Name = "nationalitaet";
			this.nationalitaet.Size = new System.Drawing.Size(139, 21);
			this.nationalitaet.TabIndex = 11;
			this.toolTip.SetToolTip(this.nationalitaet, "Staatsangehörigkeit");
			// 
			// ArbeitsstundenL
			// 
			this.ArbeitsstundenL.AutoSize = true;
			this.ArbeitsstundenL.Location = new System.Drawing.Point(18, 212);
			this.ArbeitsstundenL.Name = "ArbeitsstundenL";
			this.ArbeitsstundenL.Size = new System.Drawing.Size(95, 13);
			this.ArbeitsstundenL.TabIndex = 21;
			this.ArbeitsstundenL.TabStop = true;
			this.ArbeitsstundenL.Text = "Arbeitsstunden UV";
			this.ArbeitsstundenL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ArbeitsstundenL_LinkClicked);
			// 
			// Arbeitsstunden
			// 
			this.Arbeitsstunden.Digits = 2;
			this.Arbeitsstunden.HideNull = false;
			this.Arbeitsstunden.Location = new System.Drawing.Point(117, 209);
			this.Arbeitsstunden.Mode = BC.TextBoxModes.Number;
			this.Arbeitsstunden.Name = "Arbeitsstunden";
			this.Arbeitsstunden.Size = new System.Drawing.Size(65, 20);
			this.Arbeitsstunden.TabIndex = 22;
			this.Arbeitsstunden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Arbeitsstunden, "Arbeitsstunden für die UV");
			// 
			// mehrfachL
			// 
			this.mehrfachL.AutoSize = true;
			this.mehrfachL.Location = new System.Drawing.Point(36, 165);
			this.mehrfachL.Name = "mehrfachL";
			this.mehrfachL.Size = new System.Drawing.Size(52, 13);
			this.mehrfachL.TabIndex = 15;
			this.mehrfachL.TabStop = true;
			this.mehrfachL.Text = "Mehrfach";
			this.mehrfachL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mehrfachL_LinkClicked);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(20, 16);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 21);
			this.button1.TabIndex = 0;
			this.button1.Text = "Tätigkeit";
			this.button1.Click += new System.EventHandler(this.button_taetigkeit);
			// 
			// Aerv
			// 
			this.Aerv.Digits = 2;
			this.Aerv.HideNull = false;
			this.Aerv.Location = new System.Drawing.Point(186, 184);
			this.Aerv.Mode = BC.TextBoxModes.Number;
			this.Aerv.Name = "Aerv";
			this.Aerv.Size = new System.Drawing.Size(69, 20);
			this.Aerv.TabIndex = 20;
			this.Aerv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Aerv, "Bemessungsgrenze RV");
			// 
			// Aekv
			// 
			this.Aekv.Digits = 2;
			this.Aekv.HideNull = false;
			this.Aekv.Location = new System.Drawing.Point(117, 184);
			this.Aekv.Mode = BC.TextBoxModes.Number;
			this.Aekv.Name = "Aekv";
			this.Aekv.Size = new System.Drawing.Size(65, 20);
			this.Aekv.TabIndex = 19;
			this.Aekv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Aekv, "Bemessungsgrenze KV");
			// 
			// beruf
			// 
			this.beruf.Enabled = false;
			this.beruf.Location = new System.Drawing.Point(116, 16);
			this.beruf.Name = "beruf";
			this.beruf.Size = new System.Drawing.Size(138, 20);
			this.beruf.TabIndex = 1;
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(185, 166);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(55, 17);
			this.label44.TabIndex = 17;
			this.label44.Text = "BBG RV";
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(114, 165);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(55, 17);
			this.label43.TabIndex = 16;
			this.label43.Text = "BBG KV";
			// 
			// mehrfach
			// 
			this.mehrfach.Location = new System.Drawing.Point(21, 160);
			this.mehrfach.Name = "mehrfach";
			this.mehrfach.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.mehrfach.Size = new System.Drawing.Size(17, 24);
			this.mehrfach.TabIndex = 14;
			this.toolTip.SetToolTip(this.mehrfach, "Mehrfach beschäftigt?");
			this.mehrfach.CheckedChanged += new System.EventHandler(this.mehrfach_CheckedChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(18, 145);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(93, 16);
			this.label17.TabIndex = 12;
			this.label17.Text = "Status (Vw./Gf.)";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(18, 125);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(92, 21);
			this.label16.TabIndex = 10;
			this.label16.Text = "Staatsangehörigk.";
			// 
			// RvEigenanteil
			// 
			this.RvEigenanteil.Location = new System.Drawing.Point(21, 186);
			this.RvEigenanteil.Name = "RvEigenanteil";
			this.RvEigenanteil.Size = new System.Drawing.Size(95, 17);
			this.RvEigenanteil.TabIndex = 18;
			this.RvEigenanteil.Text = "Verz. GZ (RV)";
			this.toolTip.SetToolTip(this.RvEigenanteil, "Verzicht auf Gleitzonenregelung in der Rentenversicherung");
			// 
			// status
			// 
			this.status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.status.FormattingEnabled = true;
			this.status.Items.AddRange(new object[] {
			"",
			"1 Verwandter",
			"2 Geschäftsführer"});
			this.status.Location = new System.Drawing.Point(116, 141);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(139, 21);
			this.status.TabIndex = 13;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.Gl2013);
			this.groupBox2.Controls.Add(this.Gleizone2013);
			this.groupBox2.Controls.Add(this.Faktor);
			this.groupBox2.Controls.Add(this.faktorLink);
			this.groupBox2.Controls.Add(this.Privatekv);
			this.groupBox2.Controls.Add(this.basistarif);
			this.groupBox2.Controls.Add(this.label52);
			this.groupBox2.Controls.Add(this.linkLabel2);
			this.groupBox2.Controls.Add(this.FreibJahr);
			this.groupBox2.Controls.Add(this.Versorgsfb);
			this.groupBox2.Controls.Add(this.Aushilfe1);
			this.groupBox2.Controls.Add(this.ags);
			this.groupBox2.Controls.Add(this.label40);
			this.groupBox2.Controls.Add(this.label25);
			this.groupBox2.Controls.Add(this.geschlecht);
			this.groupBox2.Controls.Add(this.tabelle_b);
			this.groupBox2.Controls.Add(this.noLStJA);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.TabelleB);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.KifbLabel);
			this.groupBox2.Controls.Add(this.Kifb);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.ReligionEhegatte);
			this.groupBox2.Controls.Add(this.HinzuLabel);
			this.groupBox2.Controls.Add(this.Hinzu);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.Religion);
			this.groupBox2.Controls.Add(this.Stkl);
			this.groupBox2.Controls.Add(this.VersorgFb);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.FreibLstk);
			this.groupBox2.Location = new System.Drawing.Point(3, 249);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(512, 183);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Zur Lohnsteuer";
			// 
			// Gl2013
			// 
			this.Gl2013.Location = new System.Drawing.Point(465, 142);
			this.Gl2013.Name = "Gl2013";
			this.Gl2013.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.Gl2013.Size = new System.Drawing.Size(16, 22);
			this.Gl2013.TabIndex = 93;
			this.toolTip.SetToolTip(this.Gl2013, "Lohnsteuer nach besonderer Tabelle ermitteln?");
			// 
			// Gleizone2013
			// 
			this.Gleizone2013.AutoSize = true;
			this.Gleizone2013.Location = new System.Drawing.Point(349, 146);
			this.Gleizone2013.Name = "Gleizone2013";
			this.Gleizone2013.Size = new System.Drawing.Size(110, 13);
			this.Gleizone2013.TabIndex = 30;
			this.Gleizone2013.TabStop = true;
			this.Gleizone2013.Text = "Überg.-Regel Gl 2022";
			this.Gleizone2013.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Gleizone2013_LinkClicked);
			// 
			// Faktor
			// 
			this.Faktor.Digits = 3;
			this.Faktor.HideNull = false;
			this.Faktor.Location = new System.Drawing.Point(171, 45);
			this.Faktor.Mode = BC.TextBoxModes.Number;
			this.Faktor.Name = "Faktor";
			this.Faktor.Size = new System.Drawing.Size(40, 20);
			this.Faktor.TabIndex = 6;
			this.Faktor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Faktor, "Faktorverfahren");
			// 
			// faktorLink
			// 
			this.faktorLink.AutoSize = true;
			this.faktorLink.Location = new System.Drawing.Point(153, 49);
			this.faktorLink.Name = "faktorLink";
			this.faktorLink.Size = new System.Drawing.Size(13, 13);
			this.faktorLink.TabIndex = 5;
			this.faktorLink.TabStop = true;
			this.faktorLink.Text = "F";
			this.toolTip.SetToolTip(this.faktorLink, "Faktorverfahren");
			this.faktorLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.faktorLink_LinkClicked);
			// 
			// Privatekv
			// 
			this.Privatekv.Digits = 2;
			this.Privatekv.HideNull = true;
			this.Privatekv.Location = new System.Drawing.Point(110, 143);
			this.Privatekv.Mode = BC.TextBoxModes.Number;
			this.Privatekv.Name = "Privatekv";
			this.Privatekv.Size = new System.Drawing.Size(101, 20);
			this.Privatekv.TabIndex = 17;
			this.Privatekv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// basistarif
			// 
			this.basistarif.AutoSize = true;
			this.basistarif.Location = new System.Drawing.Point(18, 145);
			this.basistarif.Name = "basistarif";
			this.basistarif.Size = new System.Drawing.Size(73, 13);
			this.basistarif.TabIndex = 16;
			this.basistarif.TabStop = true;
			this.basistarif.Text = "Basistarif PKV";
			this.basistarif.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.basistarif_LinkClicked);
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(290, 143);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(11, 18);
			this.label52.TabIndex = 29;
			this.label52.Text = "B";
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(18, 97);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(50, 13);
			this.linkLabel2.TabIndex = 12;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "JahresFb";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// FreibJahr
			// 
			this.FreibJahr.Digits = 2;
			this.FreibJahr.HideNull = true;
			this.FreibJahr.Location = new System.Drawing.Point(110, 92);
			this.FreibJahr.Mode = BC.TextBoxModes.Number;
			this.FreibJahr.Name = "FreibJahr";
			this.FreibJahr.Size = new System.Drawing.Size(101, 20);
			this.FreibJahr.TabIndex = 13;
			this.FreibJahr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.FreibJahr, "Höhe des Freibetrags laut Lohnsteuerkarte");
			// 
			// Versorgsfb
			// 
			this.Versorgsfb.AutoSize = true;
			this.Versorgsfb.Location = new System.Drawing.Point(244, 99);
			this.Versorgsfb.Name = "Versorgsfb";
			this.Versorgsfb.Size = new System.Drawing.Size(77, 13);
			this.Versorgsfb.TabIndex = 24;
			this.Versorgsfb.TabStop = true;
			this.Versorgsfb.Text = "Versorgs-Freib.";
			this.Versorgsfb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Versorgsfb_LinkClicked);
			// 
			// Aushilfe1
			// 
			this.Aushilfe1.AutoSize = true;
			this.Aushilfe1.Location = new System.Drawing.Point(55, 23);
			this.Aushilfe1.Name = "Aushilfe1";
			this.Aushilfe1.Size = new System.Drawing.Size(44, 13);
			this.Aushilfe1.TabIndex = 1;
			this.Aushilfe1.TabStop = true;
			this.Aushilfe1.Text = "Aushilfe";
			this.Aushilfe1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Aushilfe1_LinkClicked);
			// 
			// ags
			// 
			this.ags.Location = new System.Drawing.Point(345, 19);
			this.ags.Name = "ags";
			this.ags.Size = new System.Drawing.Size(136, 20);
			this.ags.TabIndex = 19;
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(244, 24);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(98, 13);
			this.label40.TabIndex = 18;
			this.label40.Text = "AGS der Gemeinde";
			this.toolTip.SetToolTip(this.label40, "Gemeindenummer für  elektr. Lohnsteuerbescheinigung (siehe LStKarte)");
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(244, 121);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(61, 13);
			this.label25.TabIndex = 26;
			this.label25.Text = "Geschlecht";
			this.toolTip.SetToolTip(this.label25, "Für elektr. Lohnsteuerbescheinigung");
			// 
			// geschlecht
			// 
			this.geschlecht.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.geschlecht.FormattingEnabled = true;
			this.geschlecht.Items.AddRange(new object[] {
			"männlich",
			"weiblich"});
			this.geschlecht.Location = new System.Drawing.Point(345, 117);
			this.geschlecht.Name = "geschlecht";
			this.geschlecht.Size = new System.Drawing.Size(135, 21);
			this.geschlecht.TabIndex = 27;
			// 
			// tabelle_b
			// 
			this.tabelle_b.Location = new System.Drawing.Point(241, 138);
			this.tabelle_b.Name = "tabelle_b";
			this.tabelle_b.Size = new System.Drawing.Size(36, 23);
			this.tabelle_b.TabIndex = 28;
			this.tabelle_b.Text = "Tab";
			this.tabelle_b.UseVisualStyleBackColor = true;
			this.tabelle_b.Click += new System.EventHandler(this.tabelle_b_Click);
			// 
			// noLStJA
			// 
			this.noLStJA.Location = new System.Drawing.Point(237, 161);
			this.noLStJA.Name = "noLStJA";
			this.noLStJA.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.noLStJA.Size = new System.Drawing.Size(86, 21);
			this.noLStJA.TabIndex = 31;
			this.noLStJA.Text = "kein LStJA";
			this.toolTip.SetToolTip(this.noLStJA, "Kein Lohnsteuerjahresausgleich, auch nicht bei Aktivierung unter <Stammdaten> <Mandant>, Ausschluss nach § 42b EStG erfolgt automatisch.\r\n  ");
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(316, -167);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(39, 23);
			this.label18.TabIndex = 25;
			this.label18.Text = "B1";
			// 
			// TabelleB
			// 
			this.TabelleB.Location = new System.Drawing.Point(307, 139);
			this.TabelleB.Name = "TabelleB";
			this.TabelleB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.TabelleB.Size = new System.Drawing.Size(16, 24);
			this.TabelleB.TabIndex = 14;
			this.toolTip.SetToolTip(this.TabelleB, "Lohnsteuer nach besonderer Tabelle ermitteln?");
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(244, 73);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 20);
			this.label7.TabIndex = 22;
			this.label7.Text = "... des Eheg.";
			// 
			// KifbLabel
			// 
			this.KifbLabel.Location = new System.Drawing.Point(18, 47);
			this.KifbLabel.Name = "KifbLabel";
			this.KifbLabel.Size = new System.Drawing.Size(64, 23);
			this.KifbLabel.TabIndex = 3;
			this.KifbLabel.Text = "Kifb.";
			// 
			// Kifb
			// 
			this.Kifb.Digits = 1;
			this.Kifb.HideNull = false;
			this.Kifb.Location = new System.Drawing.Point(110, 44);
			this.Kifb.Mode = BC.TextBoxModes.Number;
			this.Kifb.Name = "Kifb";
			this.Kifb.Size = new System.Drawing.Size(38, 20);
			this.Kifb.TabIndex = 4;
			this.Kifb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Kifb, "Kinderfreibetrag");
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(18, 71);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(85, 21);
			this.label8.TabIndex = 10;
			this.label8.Text = "Freib. (Monat)";
			// 
			// ReligionEhegatte
			// 
			this.ReligionEhegatte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ReligionEhegatte.FormattingEnabled = true;
			this.ReligionEhegatte.Items.AddRange(new object[] {
			"keine",
			"ev.",
			"rk.",
			"andere"});
			this.ReligionEhegatte.Location = new System.Drawing.Point(345, 68);
			this.ReligionEhegatte.Name = "ReligionEhegatte";
			this.ReligionEhegatte.Size = new System.Drawing.Size(136, 21);
			this.ReligionEhegatte.TabIndex = 23;
			this.toolTip.SetToolTip(this.ReligionEhegatte, "Religion des Ehegatten");
			// 
			// HinzuLabel
			// 
			this.HinzuLabel.Location = new System.Drawing.Point(18, 120);
			this.HinzuLabel.Name = "HinzuLabel";
			this.HinzuLabel.Size = new System.Drawing.Size(80, 19);
			this.HinzuLabel.TabIndex = 14;
			this.HinzuLabel.Text = "Hinzurechng.";
			// 
			// Hinzu
			// 
			this.Hinzu.Digits = 2;
			this.Hinzu.HideNull = true;
			this.Hinzu.Location = new System.Drawing.Point(110, 117);
			this.Hinzu.Mode = BC.TextBoxModes.Number;
			this.Hinzu.Name = "Hinzu";
			this.Hinzu.Size = new System.Drawing.Size(101, 20);
			this.Hinzu.TabIndex = 15;
			this.Hinzu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(244, 51);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 23);
			this.label5.TabIndex = 20;
			this.label5.Text = "Religion:";
			// 
			// Religion
			// 
			this.Religion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Religion.FormattingEnabled = true;
			this.Religion.Items.AddRange(new object[] {
			"keine",
			"ev.",
			"rk.",
			"andere"});
			this.Religion.Location = new System.Drawing.Point(345, 44);
			this.Religion.Name = "Religion";
			this.Religion.Size = new System.Drawing.Size(136, 21);
			this.Religion.TabIndex = 21;
			// 
			// Stkl
			// 
			this.Stkl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Stkl.FormattingEnabled = true;
			this.Stkl.Items.AddRange(new object[] {
			"I",
			"II",
			"III",
			"IV",
			"V",
			"VI",
			"Aushilfe"});
			this.Stkl.Location = new System.Drawing.Point(110, 19);
			this.Stkl.Name = "Stkl";
			this.Stkl.Size = new System.Drawing.Size(101, 21);
			this.Stkl.TabIndex = 2;
			this.toolTip.SetToolTip(this.Stkl, "Steuerklasse");
			// 
			// VersorgFb
			// 
			this.VersorgFb.Digits = 2;
			this.VersorgFb.HideNull = true;
			this.VersorgFb.Location = new System.Drawing.Point(345, 92);
			this.VersorgFb.Mode = BC.TextBoxModes.Number;
			this.VersorgFb.Name = "VersorgFb";
			this.VersorgFb.Size = new System.Drawing.Size(136, 20);
			this.VersorgFb.TabIndex = 25;
			this.VersorgFb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.VersorgFb, "Versorgungsfreibetrag");
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(18, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(31, 19);
			this.label6.TabIndex = 0;
			this.label6.Text = "Stkl.";
			// 
			// FreibLstk
			// 
			this.FreibLstk.Digits = 2;
			this.FreibLstk.HideNull = true;
			this.FreibLstk.Location = new System.Drawing.Point(110, 68);
			this.FreibLstk.Mode = BC.TextBoxModes.Number;
			this.FreibLstk.Name = "FreibLstk";
			this.FreibLstk.Size = new System.Drawing.Size(101, 20);
			this.FreibLstk.TabIndex = 11;
			this.FreibLstk.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.FreibLstk, "Höhe des Freibetrags laut Lohnsteuerkarte");
			// 
			// tabStamm
			// 
			this.tabStamm.Controls.Add(this.HinweisBox);
			this.tabStamm.Controls.Add(this.groupBox1);
			this.tabStamm.Controls.Add(this.groupBox6);
			this.tabStamm.Location = new System.Drawing.Point(4, 22);
			this.tabStamm.Name = "tabStamm";
			this.tabStamm.Size = new System.Drawing.Size(656, 435);
			this.tabStamm.TabIndex = 1;
			this.tabStamm.Text = "Stammdaten";
			// 
			// HinweisBox
			// 
			this.HinweisBox.Controls.Add(this.label62);
			this.HinweisBox.Controls.Add(this.label61);
			this.HinweisBox.Controls.Add(this.label49);
			this.HinweisBox.Controls.Add(this.label48);
			this.HinweisBox.Location = new System.Drawing.Point(494, 245);
			this.HinweisBox.Name = "HinweisBox";
			this.HinweisBox.Size = new System.Drawing.Size(119, 72);
			this.HinweisBox.TabIndex = 54;
			this.HinweisBox.TabStop = false;
			// 
			// label62
			// 
			this.label62.AutoSize = true;
			this.label62.Location = new System.Drawing.Point(6, 52);
			this.label62.Name = "label62";
			this.label62.Size = new System.Drawing.Size(92, 13);
			this.label62.TabIndex = 3;
			this.label62.Text = "unter <Sonstiges>";
			// 
			// label61
			// 
			this.label61.AutoSize = true;
			this.label61.Location = new System.Drawing.Point(7, 36);
			this.label61.Name = "label61";
			this.label61.Size = new System.Drawing.Size(76, 13);
			this.label61.TabIndex = 2;
			this.label61.Text = "und KUG  jetzt";
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(6, 21);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(62, 13);
			this.label49.TabIndex = 1;
			this.label49.Text = "Altersteilzeit";
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(7, 7);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(100, 13);
			this.label48.TabIndex = 0;
			this.label48.Text = "Beginn VersBezug, ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.menuEintrittsgrund);
			this.groupBox1.Controls.Add(this.menuAustrittsgrund);
			this.groupBox1.Controls.Add(this.EintrittLabel);
			this.groupBox1.Controls.Add(this.Adresszusatz);
			this.groupBox1.Controls.Add(this.label58);
			this.groupBox1.Controls.Add(this.linkLabel5);
			this.groupBox1.Controls.Add(this.AustrittWieder);
			this.groupBox1.Controls.Add(this.label57);
			this.groupBox1.Controls.Add(this.EintrittWieder);
			this.groupBox1.Controls.Add(this.label47);
			this.groupBox1.Controls.Add(this.IdNr);
			this.groupBox1.Controls.Add(this.PIdNr);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.land);
			this.groupBox1.Controls.Add(this.titel);
			this.groupBox1.Controls.Add(this.zusatz);
			this.groupBox1.Controls.Add(this.vorsatz);
			this.groupBox1.Controls.Add(this.label46);
			this.groupBox1.Controls.Add(this.RvNr);
			this.groupBox1.Controls.Add(this.Rvsnr);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.Eintritt);
			this.groupBox1.Controls.Add(this.Austritt);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.Geburtstag);
			this.groupBox1.Controls.Add(this.Etin);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.LabelPlzOrt);
			this.groupBox1.Controls.Add(this.Strasse);
			this.groupBox1.Controls.Add(this.Name1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.Vorname);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.LabelStrasse);
			this.groupBox1.Controls.Add(this.Plz);
			this.groupBox1.Controls.Add(this.Ort);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(605, 210);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Adresse";
			// 
			// menuEintrittsgrund
			// 
			this.menuEintrittsgrund.BackColor = System.Drawing.Color.White;
			this.menuEintrittsgrund.Dock = System.Windows.Forms.DockStyle.None;
			this.menuEintrittsgrund.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.menuEintrittsgrund.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Eintrittsgrund});
			this.menuEintrittsgrund.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
			this.menuEintrittsgrund.Location = new System.Drawing.Point(566, 152);
			this.menuEintrittsgrund.Name = "menuEintrittsgrund";
			this.menuEintrittsgrund.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuEintrittsgrund.Size = new System.Drawing.Size(27, 23);
			this.menuEintrittsgrund.TabIndex = 67;
			this.menuEintrittsgrund.Text = "menuStrip1";
			this.menuEintrittsgrund.Visible = false;
			// 
			// Eintrittsgrund
			// 
			this.Eintrittsgrund.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem2,
			this.toolStripMenuItem1,
			this.meldegrund12ErzwingenToolStripMenuItem,
			this.meldegrund13ErzwingenToolStripMenuItem,
			this.toolStripMenuItem3});
			this.Eintrittsgrund.Name = "Eintrittsgrund";
			this.Eintrittsgrund.Size = new System.Drawing.Size(24, 19);
			this.Eintrittsgrund.Text = "-";
			this.Eintrittsgrund.Visible = false;
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(453, 22);
			this.toolStripMenuItem2.Text = "0 Keine Besonderheit (i.d.R. Meldegrund 10)";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.Eintrittsgrund_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(453, 22);
			this.toolStripMenuItem1.Text = "1 Meldegrund 11 erzwingen";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.Eintrittsgrund_Click);
			// 
			// meldegrund12ErzwingenToolStripMenuItem
			// 
			this.meldegrund12ErzwingenToolStripMenuItem.Name = "meldegrund12ErzwingenToolStripMenuItem";
			this.meldegrund12ErzwingenToolStripMenuItem.Size = new System.Drawing.Size(453, 22);
			this.meldegrund12ErzwingenToolStripMenuItem.Text = "2 Meldegrund 12 erzwingen";
			this.meldegrund12ErzwingenToolStripMenuItem.Click += new System.EventHandler(this.Eintrittsgrund_Click);
			// 
			// meldegrund13ErzwingenToolStripMenuItem
			// 
			this.meldegrund13ErzwingenToolStripMenuItem.Name = "meldegrund13ErzwingenToolStripMenuItem";
			this.meldegrund13ErzwingenToolStripMenuItem.Size = new System.Drawing.Size(453, 22);
			this.meldegrund13ErzwingenToolStripMenuItem.Text = "3 Meldegrund 13 erzwingen";
			this.meldegrund13ErzwingenToolStripMenuItem.Click += new System.EventHandler(this.Eintrittsgrund_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Enabled = false;
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(453, 22);
			this.toolStripMenuItem3.Text = "4 Zusätzliche (parallele) Abrechnung für GLEICHEN AN (Meldegrund 13)";
			this.toolStripMenuItem3.ToolTipText = resources.GetString("toolStripMenuItem3.ToolTipText");
			this.toolStripMenuItem3.Click += new System.EventHandler(this.Eintrittsgrund_Click);
			// 
			// menuAustrittsgrund
			// 
			this.menuAustrittsgrund.BackColor = System.Drawing.Color.White;
			this.menuAustrittsgrund.Dock = System.Windows.Forms.DockStyle.None;
			this.menuAustrittsgrund.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.menuAustrittsgrund.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Austrittsgrund});
			this.menuAustrittsgrund.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
			this.menuAustrittsgrund.Location = new System.Drawing.Point(566, 180);
			this.menuAustrittsgrund.Name = "menuAustrittsgrund";
			this.menuAustrittsgrund.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuAustrittsgrund.Size = new System.Drawing.Size(28, 23);
			this.menuAustrittsgrund.TabIndex = 66;
			this.menuAustrittsgrund.Text = "menuStrip1";
			this.menuAustrittsgrund.Visible = false;
			// 
			// Austrittsgrund
			// 
			this.Austrittsgrund.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripAustrittsgrundLeer,
			this.toolStripAustrittANfristgerecht,
			this.toolStripAustrittANfristlos,
			this.toolStripAustrittAGfristgerecht,
			this.toolStripAustrittTod,
			this.toolStripAustrittAVbefristet,
			toolStripAustrittIrrtuemlich});
			this.Austrittsgrund.Name = "Austrittsgrund";
			this.Austrittsgrund.Size = new System.Drawing.Size(25, 19);
			this.Austrittsgrund.Text = "0";
			this.Austrittsgrund.Visible = false;
			// 
			// toolStripAustrittsgrundLeer
			// 
			this.toolStripAustrittsgrundLeer.Name = "toolStripAustrittsgrundLeer";
			this.toolStripAustrittsgrundLeer.Size = new System.Drawing.Size(304, 22);
			this.toolStripAustrittsgrundLeer.Text = "0 Keine Besonderheit (i.d.R. Meldegrund 30)";
			this.toolStripAustrittsgrundLeer.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// toolStripAustrittANfristgerecht
			// 
			this.toolStripAustrittANfristgerecht.Name = "toolStripAustrittANfristgerecht";
			this.toolStripAustrittANfristgerecht.Size = new System.Drawing.Size(304, 22);
			this.toolStripAustrittANfristgerecht.Text = "1 Meldegrund 31 erzwingen";
			this.toolStripAustrittANfristgerecht.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// toolStripAustrittANfristlos
			// 
			this.toolStripAustrittANfristlos.Name = "toolStripAustrittANfristlos";
			this.toolStripAustrittANfristlos.Size = new System.Drawing.Size(304, 22);
			this.toolStripAustrittANfristlos.Text = "2 Meldegrund 32 erzwingen";
			this.toolStripAustrittANfristlos.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// toolStripAustrittAGfristgerecht
			// 
			this.toolStripAustrittAGfristgerecht.Name = "toolStripAustrittAGfristgerecht";
			this.toolStripAustrittAGfristgerecht.Size = new System.Drawing.Size(304, 22);
			this.toolStripAustrittAGfristgerecht.Text = "3 Meldegrund 33 erzwingen";
			this.toolStripAustrittAGfristgerecht.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// toolStripAustrittTod
			// 
			this.toolStripAustrittTod.Name = "toolStripAustrittTod";
			this.toolStripAustrittTod.Size = new System.Drawing.Size(304, 22);
			this.toolStripAustrittTod.Text = "4 Tod (Meldegrund 49)";
			this.toolStripAustrittTod.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// toolStripAustrittAVbefristet
			// 
			this.toolStripAustrittAVbefristet.Name = "toolStripAustrittAVbefristet";
			this.toolStripAustrittAVbefristet.Size = new System.Drawing.Size(304, 22);
			this.toolStripAustrittAVbefristet.Text = "5 Systemwechsel (Meldegrund 36)";
			this.toolStripAustrittAVbefristet.Click += new System.EventHandler(this.AustrittsgrundClick);
			// 
			// EintrittLabel
			// 
			this.EintrittLabel.AutoSize = true;
			this.EintrittLabel.Location = new System.Drawing.Point(325, 155);
			this.EintrittLabel.Name = "EintrittLabel";
			this.EintrittLabel.Size = new System.Drawing.Size(36, 13);
			this.EintrittLabel.TabIndex = 65;
			this.EintrittLabel.TabStop = true;
			this.EintrittLabel.Text = "Eintritt";
			this.EintrittLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EintrittLabel_LinkClicked);
			// 
			// Adresszusatz
			// 
			this.Adresszusatz.Location = new System.Drawing.Point(112, 127);
			this.Adresszusatz.Name = "Adresszusatz";
			this.Adresszusatz.Size = new System.Drawing.Size(181, 20);
			this.Adresszusatz.TabIndex = 64;
			// 
			// label58
			// 
			this.label58.Location = new System.Drawing.Point(26, 130);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(72, 23);
			this.label58.TabIndex = 63;
			this.label58.Text = "Adresszusatz";
			this.label58.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// linkLabel5
			// 
			this.linkLabel5.AutoSize = true;
			this.linkLabel5.Location = new System.Drawing.Point(563, 129);
			this.linkLabel5.Name = "linkLabel5";
			this.linkLabel5.Size = new System.Drawing.Size(36, 13);
			this.linkLabel5.TabIndex = 62;
			this.linkLabel5.TabStop = true;
			this.linkLabel5.Text = "Grund";
			this.linkLabel5.Visible = false;
			this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AustrittsGrund_LinkClicked);
			// 
			// AustrittWieder
			// 
			this.AustrittWieder.Digits = 10;
			this.AustrittWieder.HideNull = false;
			this.AustrittWieder.Location = new System.Drawing.Point(486, 180);
			this.AustrittWieder.Mode = BC.TextBoxModes.Date;
			this.AustrittWieder.Name = "AustrittWieder";
			this.AustrittWieder.Size = new System.Drawing.Size(72, 20);
			this.AustrittWieder.TabIndex = 59;
			this.AustrittWieder.Text = "01.01.0001";
			this.AustrittWieder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.AustrittWieder, "Datum des Wiedereintritts");
			this.AustrittWieder.Visible = false;
			// 
			// label57
			// 
			this.label57.Location = new System.Drawing.Point(457, 135);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(101, 12);
			this.label57.TabIndex = 58;
			this.label57.Text = "Wiederein-/austritt:";
			this.label57.UseMnemonic = false;
			this.label57.Visible = false;
			// 
			// EintrittWieder
			// 
			this.EintrittWieder.Digits = 10;
			this.EintrittWieder.HideNull = false;
			this.EintrittWieder.Location = new System.Drawing.Point(486, 152);
			this.EintrittWieder.Mode = BC.TextBoxModes.Date;
			this.EintrittWieder.Name = "EintrittWieder";
			this.EintrittWieder.Size = new System.Drawing.Size(72, 20);
			this.EintrittWieder.TabIndex = 57;
			this.EintrittWieder.Text = "01.01.0001";
			this.EintrittWieder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.EintrittWieder, "Datum des Wiedereintritts");
			this.EintrittWieder.Visible = false;
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(174, 182);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(31, 23);
			this.label47.TabIndex = 55;
			this.label47.Text = "Titel";
			// 
			// IdNr
			// 
			this.IdNr.AutoSize = true;
			this.IdNr.Location = new System.Drawing.Point(325, 77);
			this.IdNr.Name = "IdNr";
			this.IdNr.Size = new System.Drawing.Size(30, 13);
			this.IdNr.TabIndex = 54;
			this.IdNr.TabStop = true;
			this.IdNr.Text = "IdNr.";
			this.IdNr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.IdNr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Ident_LinkClicked);
			// 
			// PIdNr
			// 
			this.PIdNr.Location = new System.Drawing.Point(401, 74);
			this.PIdNr.Name = "PIdNr";
			this.PIdNr.Size = new System.Drawing.Size(137, 20);
			this.PIdNr.TabIndex = 53;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(26, 182);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(82, 23);
			this.label9.TabIndex = 52;
			this.label9.Text = "Ausland";
			// 
			// land
			// 
			this.land.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.land.FormattingEnabled = true;
			this.land.Items.AddRange(new object[] {
			"", "", "AFG", "ET", "AL", "DZ", "AJ", "AS", "AND", "AGO", "ANG", "AT", "ANT", "AQU", "RA", "ARM",
			"ASE", "ETH", "AUS", "BS", "BRN", "BD", "BDS", "B", "BH", "DY", "BER", "BHT", "BOL", "BIH", "RB",
			"BR", "BJ", "BRU", "BG", "HV", "RU", "CUE", "RCH", "TJ", "COI", "CR", "CI", "D", "DK", "WD", "DOM",
			"DSC", "EC", "ES", "ERI", "EST", "FAL", "FR", "FJI", "FIN", "F", "FG", "FP", "GAB", "WAG", "GEO",
			"GH", "GIB", "WG", "GR", "GRO", "GB", "GUA", "GUM", "GCA", "RG", "GUB", "GUY", "RH", "HCA", "HOK",
			"IND", "RI", "MAN", "IRQ", "IR", "IRL", "IS", "IL", "I", "JA", "J", "YEM", "JOR", "YU", "KAI", "K",
			"CAM", "CDN", "KAN", "CV", "KAS", "QAT", "EAK", "KIS", "KIB", "CO", "KOM", "RCB", "ZRE", "KOR", "ROK",
			"HR", "C", "KWT", "LAO", "LS", "LV", "RL", "LB", "LAR", "FL", "LT", "L", "MAC", "RM", "MK", "MW",
			"MAL", "BIO", "RMM", "M", "MA", "MAR", "MAT", "RIM", "MS", "MAY", "MEX", "MIK", "MD", "MC", "MON",
			"MOT", "MOZ", "MYA", "SWA", "NAU", "NEP", "NKA", "NZ", "NIC", "NL", "NLA", "RN", "WAN", "NIU", "NMA",
			"N", "MAO", "A", "PK", "PAL", "PA", "PNG", "PY", "PIN", "PE", "RP", "PIT", "PL", "P", "PRI", "REU",
			"RWA", "RO", "RUS", "PIE", "SOL", "Z", "WS", "RSM", "STP", "SAU", "S", "CH", "SN", "SCG", "SY", "WAL",
			"ZW", "SGP", "SK", "SLO", "SP", "E", "CL", "HEL", "SCN", "WL", "WV", "ZA", "SUD", "SME", "SD", "SYR",
			"TAD", "RC", "EAT", "T", "OTI", "TG", "TOK", "TON", "TT", "CHD", "CZ", "TN", "TR", "TUR", "TUC", "TUV",
			"EAU", "UA", "H", "ROU", "USB", "VAN", "V", "YV", "UAE", "USA", "VN", "BY", "RCA", "CY"});
			this.land.Location = new System.Drawing.Point(112, 179);
			this.land.Name = "land";
			this.land.Size = new System.Drawing.Size(56, 21);
			this.land.TabIndex = 51;
			// 
			// titel
			// 
			this.titel.Location = new System.Drawing.Point(211, 179);
			this.titel.Name = "titel";
			this.titel.Size = new System.Drawing.Size(82, 20);
			this.titel.TabIndex = 50;
			// 
			// zusatz
			// 
			this.zusatz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.zusatz.FormattingEnabled = true;
			this.zusatz.Items.AddRange(new object[] {
			"", "Bar", "Baron", "Baroness", "Baronesse", "Baronin", "Brand", "Burggraf", "Burggräfin", "Condesa",
			"Earl", "Edle", "Edler", "Erbgraf", "Erbgräfin", "Erbprinz", "Erbprinzessin", "Ffr", "Freifr",
			"Freifräulein", "Freifrau", "Freih", "Freiherr", "Freiin", "Frf", "Frf.", "Frfr", "Frfr.", "Frh",
			"Frh.", "Frhr", "Frhr.", "Fst", "Fst.", "Fstn", "Fstn.", "Fürst", "Fürstin", "Gr", "Graf", "Gräfin",
			"Grf", "Grfn", "Grossherzog", "Großherzog", "Grossherzogin", "Großherzogin", "Herzog", "Herzogin",
			"Jhr", "Jhr.", "Jonkheer", "Junker", "Landgraf", "Landgräfin", "Markgraf", "Markgräfin", "Marques",
			"Marquis", "Marschall", "Ostoja", "Prinz", "Prinzessin", "Przin", "Rabe", "Reichsgraf", "Reichsgräfin",
			"Ritter", "Rr", "Truchsess", "Truchseß"});
			this.zusatz.Location = new System.Drawing.Point(202, 74);
			this.zusatz.Name = "zusatz";
			this.zusatz.Size = new System.Drawing.Size(89, 21);
			this.zusatz.TabIndex = 48;
			// 
			// vorsatz
			// 
			this.vorsatz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vorsatz.FormattingEnabled = true;
			this.vorsatz.Items.AddRange(new object[] {
			"", "a", "aan de", "aan den", "al", "am", "an", "an der", "auf", "auf dem", "auf der", "auf m", "aufm",
			"auff m", "aus", "aus dem", "aus den", "aus der", "b", "be", "bei", "bei der", "beim", "ben", "bey",
			"bey der", "che", "cid", "d", "d.", "d'", "da", "da costa", "da las", "da silva", "dal", "dall", "dall'",
			"dalla", "dalle", "dallo", "das", "de", "degli", "dei", "den", "de l '", "de la", "de las", "de le",
			"de los", "del", "del coz", "deli", "dell", "dell'", "della", "delle", "delli", "dello", "der", "des",
			"di", "dit", "do", "do ceu", "don", "don le", "dos", "dos santos", "du", "dy", "el", "g", "gen", "gil",
			"gli", "grosse", "große", "i", "im", "in", "in de", "in den", "in der", "in het", "in't", "kl", "kleine",
			"l", "l.", "l'", "la", "le", "lee", "li", "lo", "m", "mc", "mac", "n", "o", "o'", "op", "op de", "op den",
			"op gen", "op het", "op te", "op ten", "oude", "pla", "pro", "s", "st.", "t", "te", "ten", "ter", "thi",
			"tho", "thom", "thor", "thum", "to", "tom", "tor", "tu", "tum", "unten", "unter", "unterm", "v.", "v. d.",
			"v. dem", "v. den", "v. der", "v.d.", "v.dem", "v.den", "v.der", "van", "van de", "van dem", "van den",
			"van der", "vande", "vandem", "vanden", "vander", "van gen", "van het", "van t", "ven", "ven der", "ver",
			"vo", "vom", "vom und zu", "von", "von und zu", "von und zu der", "von und zur", "von de", "von dem",
			"von den", "von der", "von la", "von zu", "von zum", "von zur", "vonde", "vonden", "vondem", "vonder",
			"von einem", "von mast", "vor", "vor dem", "vor den", "vor der", "vorm", "vorn", "y", "y del", "zu",
			"zum", "zur"});
			this.vorsatz.Location = new System.Drawing.Point(112, 74);
			this.vorsatz.Name = "vorsatz";
			this.vorsatz.Size = new System.Drawing.Size(75, 21);
			this.vorsatz.TabIndex = 47;
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(26, 77);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(71, 23);
			this.label46.TabIndex = 46;
			this.label46.Text = "Vor-/Zusatz";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// RvNr
			// 
			this.RvNr.Location = new System.Drawing.Point(325, 25);
			this.RvNr.Name = "RvNr";
			this.RvNr.Size = new System.Drawing.Size(43, 20);
			this.RvNr.TabIndex = 45;
			this.RvNr.Text = "RV-Nr.";
			this.RvNr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Rvsnr
			// 
			this.Rvsnr.Location = new System.Drawing.Point(401, 22);
			this.Rvsnr.Name = "Rvsnr";
			this.Rvsnr.Size = new System.Drawing.Size(137, 20);
			this.Rvsnr.TabIndex = 43;
			this.toolTip.SetToolTip(this.Rvsnr, "Rentenversicherungsnummer");
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(200, 384);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 20);
			this.textBox1.TabIndex = 17;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(325, 179);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(47, 20);
			this.label20.TabIndex = 16;
			this.label20.Text = "Austritt";
			// 
			// Eintritt
			// 
			this.Eintritt.Digits = 10;
			this.Eintritt.HideNull = false;
			this.Eintritt.Location = new System.Drawing.Point(401, 152);
			this.Eintritt.Mode = BC.TextBoxModes.Date;
			this.Eintritt.Name = "Eintritt";
			this.Eintritt.Size = new System.Drawing.Size(72, 20);
			this.Eintritt.TabIndex = 14;
			this.Eintritt.Text = "10.12.2005";
			this.Eintritt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Eintritt, "Datum des Eintritts");
			// 
			// Austritt
			// 
			this.Austritt.Digits = 10;
			this.Austritt.HideNull = false;
			this.Austritt.Location = new System.Drawing.Point(401, 179);
			this.Austritt.Mode = BC.TextBoxModes.Date;
			this.Austritt.Name = "Austritt";
			this.Austritt.Size = new System.Drawing.Size(72, 20);
			this.Austritt.TabIndex = 13;
			this.Austritt.Text = "10.12.2005";
			this.Austritt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Austritt, "Datum des Austritts aus dem Betrieb (falls zutreffend)");
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(325, 103);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(70, 21);
			this.label11.TabIndex = 12;
			this.label11.Text = "Geb.-Datum";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Geburtstag
			// 
			this.Geburtstag.Digits = 10;
			this.Geburtstag.HideNull = false;
			this.Geburtstag.Location = new System.Drawing.Point(401, 100);
			this.Geburtstag.Mode = BC.TextBoxModes.Date;
			this.Geburtstag.Name = "Geburtstag";
			this.Geburtstag.Size = new System.Drawing.Size(72, 20);
			this.Geburtstag.TabIndex = 11;
			this.Geburtstag.Text = "10.12.2005";
			this.Geburtstag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Geburtstag, "Geburtsdatum");
			this.Geburtstag.TextChanged += new System.EventHandler(this.Geburtstag_TextChanged);
			// 
			// Etin
			// 
			this.Etin.Enabled = false;
			this.Etin.Location = new System.Drawing.Point(401, 48);
			this.Etin.Name = "Etin";
			this.Etin.Size = new System.Drawing.Size(137, 20);
			this.Etin.TabIndex = 10;
			this.toolTip.SetToolTip(this.Etin, "Die eTIN wird automatisch vom Programm aus den übrigen Eingabefeldern berechnet.");
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(325, 51);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 23);
			this.label10.TabIndex = 9;
			this.label10.Text = "eTIN";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelPlzOrt
			// 
			this.LabelPlzOrt.Location = new System.Drawing.Point(26, 156);
			this.LabelPlzOrt.Name = "LabelPlzOrt";
			this.LabelPlzOrt.Size = new System.Drawing.Size(56, 23);
			this.LabelPlzOrt.TabIndex = 6;
			this.LabelPlzOrt.Text = "Plz/Ort";
			// 
			// Strasse
			// 
			this.Strasse.Location = new System.Drawing.Point(112, 101);
			this.Strasse.Name = "Strasse";
			this.Strasse.Size = new System.Drawing.Size(181, 20);
			this.Strasse.TabIndex = 5;
			// 
			// Name1
			// 
			this.Name1.Location = new System.Drawing.Point(112, 48);
			this.Name1.Name = "Name1";
			this.Name1.Size = new System.Drawing.Size(181, 20);
			this.Name1.TabIndex = 3;
			this.Name1.TextChanged += new System.EventHandler(this.Name1_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(26, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Name";
			// 
			// Vorname
			// 
			this.Vorname.Location = new System.Drawing.Point(112, 22);
			this.Vorname.Name = "Vorname";
			this.Vorname.Size = new System.Drawing.Size(181, 20);
			this.Vorname.TabIndex = 1;
			this.Vorname.TextChanged += new System.EventHandler(this.Vorname_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(26, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vorname";
			// 
			// LabelStrasse
			// 
			this.LabelStrasse.Location = new System.Drawing.Point(26, 104);
			this.LabelStrasse.Name = "LabelStrasse";
			this.LabelStrasse.Size = new System.Drawing.Size(72, 23);
			this.LabelStrasse.TabIndex = 4;
			this.LabelStrasse.Text = "Straße";
			// 
			// Plz
			// 
			this.Plz.Location = new System.Drawing.Point(112, 153);
			this.Plz.Name = "Plz";
			this.Plz.Size = new System.Drawing.Size(56, 20);
			this.Plz.TabIndex = 7;
			this.Plz.TextChanged += new System.EventHandler(this.Plz_TextChanged);
			// 
			// Ort
			// 
			this.Ort.Location = new System.Drawing.Point(174, 153);
			this.Ort.Name = "Ort";
			this.Ort.Size = new System.Drawing.Size(119, 20);
			this.Ort.TabIndex = 8;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.Unterbrechung);
			this.groupBox6.Controls.Add(this.btnFehlzeitenKalender);
			this.groupBox6.Controls.Add(this.FZgrund);
			this.groupBox6.Controls.Add(this.unterbrgrund3);
			this.groupBox6.Controls.Add(this.Wiederauf3);
			this.groupBox6.Controls.Add(this.Unterbr3);
			this.groupBox6.Controls.Add(this.label65);
			this.groupBox6.Controls.Add(this.unterbrgrund2);
			this.groupBox6.Controls.Add(this.Wiederauf2);
			this.groupBox6.Controls.Add(this.label64);
			this.groupBox6.Controls.Add(this.label63);
			this.groupBox6.Controls.Add(this.UnterbrVmGrund);
			this.groupBox6.Controls.Add(this.Unterbr2);
			this.groupBox6.Controls.Add(this.lblSvTage);
			this.groupBox6.Controls.Add(this.label55);
			this.groupBox6.Controls.Add(this.linkLabel3);
			this.groupBox6.Controls.Add(this.FehlzeitListe);
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.unterbrgrund);
			this.groupBox6.Controls.Add(this.Wiederauf);
			this.groupBox6.Controls.Add(this.Unterbr);
			this.groupBox6.Controls.Add(this.label24);
			this.groupBox6.Controls.Add(this.Unterbrvormonat);
			this.groupBox6.Location = new System.Drawing.Point(8, 232);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(439, 179);
			this.groupBox6.TabIndex = 53;
			this.groupBox6.TabStop = false;
			// 
			// Unterbrechung
			// 
			this.Unterbrechung.AutoSize = true;
			this.Unterbrechung.Location = new System.Drawing.Point(6, 15);
			this.Unterbrechung.Name = "Unterbrechung";
			this.Unterbrechung.Size = new System.Drawing.Size(55, 13);
			this.Unterbrechung.TabIndex = 70;
			this.Unterbrechung.TabStop = true;
			this.Unterbrechung.Text = "Fehlzeiten";
			this.Unterbrechung.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Unterbrechung_LinkClicked);
			// 
			// btnFehlzeitenKalender
			// 
			this.btnFehlzeitenKalender.Location = new System.Drawing.Point(293, 14);
			this.btnFehlzeitenKalender.Name = "btnFehlzeitenKalender";
			this.btnFehlzeitenKalender.Size = new System.Drawing.Size(123, 44);
			this.btnFehlzeitenKalender.TabIndex = 69;
			this.btnFehlzeitenKalender.Text = "&kalendarische Übersicht";
			this.btnFehlzeitenKalender.UseVisualStyleBackColor = true;
			this.btnFehlzeitenKalender.Visible = false;
			this.btnFehlzeitenKalender.Click += new System.EventHandler(this.btnFehlzeitenKalender_Click);
			// 
			// FZgrund
			// 
			this.FZgrund.AutoSize = true;
			this.FZgrund.Location = new System.Drawing.Point(226, 71);
			this.FZgrund.Name = "FZgrund";
			this.FZgrund.Size = new System.Drawing.Size(36, 13);
			this.FZgrund.TabIndex = 68;
			this.FZgrund.TabStop = true;
			this.FZgrund.Text = "Grund";
			this.FZgrund.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FZgrund_LinkClicked);
			// 
			// unterbrgrund3
			// 
			this.unterbrgrund3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unterbrgrund3.FormattingEnabled = true;
			this.unterbrgrund3.Items.AddRange(new object[] {
			"",
			"1. Krankengeld (51)",
			"2. Krankes Kind (51)",
			"3. Mutterschutzfrist (51)",
			"4. Verletztengeld (51)",
			"5. Langzeitpflege (30)",
			"6. Kurzzeitpflege (34)",
			"7. Elternzeit (52)",
			"8. unbesetzt (34)",
			"9. Eignungsübung (53)",
			"10.unbez. Urlaub (34)",
			"11.sonst. unbez. FZ (34)",
			"12.rechtm. Streik (35)",
			"13.Aussteuerung (34)",
			"14.Krank bei Vollrente (34)",
			"15.unbesetzt",
			"16.unbesetzt",
			"17.unbesetzt"});
			this.unterbrgrund3.Location = new System.Drawing.Point(226, 146);
			this.unterbrgrund3.Name = "unterbrgrund3";
			this.unterbrgrund3.Size = new System.Drawing.Size(190, 21);
			this.unterbrgrund3.TabIndex = 27;
			this.unterbrgrund3.SelectedIndexChanged += new System.EventHandler(this.unterbrgrund_SelectedIndexChanged);
			// 
			// Wiederauf3
			// 
			this.Wiederauf3.Location = new System.Drawing.Point(170, 148);
			this.Wiederauf3.Name = "Wiederauf3";
			this.Wiederauf3.Size = new System.Drawing.Size(33, 20);
			this.Wiederauf3.TabIndex = 26;
			this.Wiederauf3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Wiederauf3.TextChanged += new System.EventHandler(this.Unterbr_TextChanged);
			// 
			// Unterbr3
			// 
			this.Unterbr3.Location = new System.Drawing.Point(117, 147);
			this.Unterbr3.Name = "Unterbr3";
			this.Unterbr3.Size = new System.Drawing.Size(33, 20);
			this.Unterbr3.TabIndex = 25;
			this.Unterbr3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Unterbr3.TextChanged += new System.EventHandler(this.Unterbr_TextChanged);
			// 
			// label65
			// 
			this.label65.Location = new System.Drawing.Point(22, 151);
			this.label65.Name = "label65";
			this.label65.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label65.Size = new System.Drawing.Size(68, 17);
			this.label65.TabIndex = 67;
			this.label65.Text = "3. Zeitraum";
			// 
			// unterbrgrund2
			// 
			this.unterbrgrund2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unterbrgrund2.FormattingEnabled = true;
			this.unterbrgrund2.Items.AddRange(new object[] {
			"",
			"1. Krankengeld (51)",
			"2. Krankes Kind (51)",
			"3. Mutterschutzfrist (51)",
			"4. Verletztengeld (51)",
			"5. Langzeitpflege (30)",
			"6. Kurzzeitpflege (34)",
			"7. Elternzeit (52)",
			"8. unbesetzt (34)",
			"9. Eignungsübung (53)",
			"10.unbez. Urlaub (34)",
			"11.sonst. unbez. FZ (34)",
			"12.rechtm. Streik (35)",
			"13.Aussteuerung (34)",
			"14.Krank bei Vollrente (34)",
			"15.unbesetzt",
			"16.unbesetzt",
			"17.unbesetzt"});
			this.unterbrgrund2.Location = new System.Drawing.Point(226, 119);
			this.unterbrgrund2.Name = "unterbrgrund2";
			this.unterbrgrund2.Size = new System.Drawing.Size(190, 21);
			this.unterbrgrund2.TabIndex = 24;
			this.unterbrgrund2.SelectedIndexChanged += new System.EventHandler(this.unterbrgrund_SelectedIndexChanged);
			// 
			// Wiederauf2
			// 
			this.Wiederauf2.Location = new System.Drawing.Point(170, 121);
			this.Wiederauf2.Name = "Wiederauf2";
			this.Wiederauf2.Size = new System.Drawing.Size(33, 20);
			this.Wiederauf2.TabIndex = 23;
			this.Wiederauf2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Wiederauf2.TextChanged += new System.EventHandler(this.Unterbr_TextChanged);
			// 
			// label64
			// 
			this.label64.Location = new System.Drawing.Point(23, 123);
			this.label64.Name = "label64";
			this.label64.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label64.Size = new System.Drawing.Size(68, 17);
			this.label64.TabIndex = 64;
			this.label64.Text = "2. Zeitraum";
			// 
			// label63
			// 
			this.label63.Location = new System.Drawing.Point(24, 96);
			this.label63.Name = "label63";
			this.label63.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.label63.Size = new System.Drawing.Size(68, 17);
			this.label63.TabIndex = 63;
			this.label63.Text = "1. Zeitraum";
			// 
			// UnterbrVmGrund
			// 
			this.UnterbrVmGrund.Enabled = false;
			this.UnterbrVmGrund.Location = new System.Drawing.Point(232, 38);
			this.UnterbrVmGrund.Name = "UnterbrVmGrund";
			this.UnterbrVmGrund.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.UnterbrVmGrund.Size = new System.Drawing.Size(44, 20);
			this.UnterbrVmGrund.TabIndex = 18;
			// 
			// Unterbr2
			// 
			this.Unterbr2.Location = new System.Drawing.Point(117, 119);
			this.Unterbr2.Name = "Unterbr2";
			this.Unterbr2.Size = new System.Drawing.Size(33, 20);
			this.Unterbr2.TabIndex = 22;
			this.Unterbr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Unterbr2.TextChanged += new System.EventHandler(this.Unterbr_TextChanged);
			// 
			// lblSvTage
			// 
			this.lblSvTage.Location = new System.Drawing.Point(29, 69);
			this.lblSvTage.Name = "lblSvTage";
			this.lblSvTage.Size = new System.Drawing.Size(74, 17);
			this.lblSvTage.TabIndex = 60;
			this.lblSvTage.Text = "SV-Tage";
			// 
			// label55
			// 
			this.label55.Location = new System.Drawing.Point(108, 39);
			this.label55.Name = "label55";
			this.label55.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label55.Size = new System.Drawing.Size(101, 16);
			this.label55.TabIndex = 58;
			this.label55.Text = "Grund Vormonat";
			// 
			// linkLabel3
			// 
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Location = new System.Drawing.Point(109, 69);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(47, 13);
			this.linkLabel3.TabIndex = 56;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "von Tag";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
			// 
			// FehlzeitListe
			// 
			this.FehlzeitListe.Location = new System.Drawing.Point(5, 38);
			this.FehlzeitListe.Name = "FehlzeitListe";
			this.FehlzeitListe.Size = new System.Drawing.Size(89, 23);
			this.FehlzeitListe.TabIndex = 16;
			this.FehlzeitListe.Text = "&Fehlz.-Liste";
			this.FehlzeitListe.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.FehlzeitListe.UseVisualStyleBackColor = true;
			this.FehlzeitListe.Click += new System.EventHandler(this.FehlzeitListe_Click);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(167, 59);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(59, 32);
			this.label15.TabIndex = 46;
			this.label15.Text = "Letzter Fehltag";
			// 
			// unterbrgrund
			// 
			this.unterbrgrund.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.unterbrgrund.FormattingEnabled = true;
			this.unterbrgrund.Items.AddRange(new object[] {
			"",
			"Entgeltersatzlstg, z.B.KG (51)",
			"Elternzeit (52)",
			"Dienstpflicht (53)",
			"unbez. Urlaub, u.a. (34)",
			"Rechtm. Streik (35)",
			"Pflege mehr als 10 Tage (30)"});
			this.unterbrgrund.Location = new System.Drawing.Point(226, 92);
			this.unterbrgrund.Name = "unterbrgrund";
			this.unterbrgrund.Size = new System.Drawing.Size(190, 21);
			this.unterbrgrund.TabIndex = 21;
			this.unterbrgrund.SelectedIndexChanged += new System.EventHandler(this.unterbrgrund_SelectedIndexChanged);
			// 
			// Wiederauf
			// 
			this.Wiederauf.Location = new System.Drawing.Point(170, 93);
			this.Wiederauf.Name = "Wiederauf";
			this.Wiederauf.Size = new System.Drawing.Size(33, 20);
			this.Wiederauf.TabIndex = 20;
			this.Wiederauf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Wiederauf.TextChanged += new System.EventHandler(this.Unterbr_TextChanged);
			// 
			// Unterbr
			// 
			this.Unterbr.Location = new System.Drawing.Point(117, 93);
			this.Unterbr.Name = "Unterbr";
			this.Unterbr.Size = new System.Drawing.Size(33, 20);
			this.Unterbr.TabIndex = 19;
			this.Unterbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Unterbr.TextChanged += new System.EventHandler(this.Unterbr_TextChanged);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(108, 15);
			this.label24.Name = "label24";
			this.label24.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label24.Size = new System.Drawing.Size(72, 16);
			this.label24.TabIndex = 49;
			this.label24.Text = "ab Vormonat";
			// 
			// Unterbrvormonat
			// 
			this.Unterbrvormonat.Digits = 10;
			this.Unterbrvormonat.Enabled = false;
			this.Unterbrvormonat.HideNull = false;
			this.Unterbrvormonat.Location = new System.Drawing.Point(198, 14);
			this.Unterbrvormonat.Mode = BC.TextBoxModes.Date;
			this.Unterbrvormonat.Name = "Unterbrvormonat";
			this.Unterbrvormonat.Size = new System.Drawing.Size(79, 20);
			this.Unterbrvormonat.TabIndex = 17;
			this.Unterbrvormonat.Text = "10.12.2005";
			this.Unterbrvormonat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tabSonst
			// 
			this.tabSonst.Controls.Add(this.label77);
			this.tabSonst.Controls.Add(this.label4);
			this.tabSonst.Controls.Add(this.iban);
			this.tabSonst.Controls.Add(this.bic);
			this.tabSonst.Controls.Add(this.BankIban);
			this.tabSonst.Controls.Add(this.BankBic);
			this.tabSonst.Controls.Add(this.lBundesland);
			this.tabSonst.Controls.Add(this.combopNrAlt);
			this.tabSonst.Controls.Add(this.label51);
			this.tabSonst.Controls.Add(this.combopNrNeu);
			this.tabSonst.Controls.Add(this.comboBundesland);
			this.tabSonst.Controls.Add(this.GebLand);
			this.tabSonst.Controls.Add(this.GebZusatz);
			this.tabSonst.Controls.Add(this.GebVorsatz);
			this.tabSonst.Controls.Add(this.label74);
			this.tabSonst.Controls.Add(this.groupBox4);
			this.tabSonst.Controls.Add(this.label73);
			this.tabSonst.Controls.Add(this.label66);
			this.tabSonst.Controls.Add(this.wechselMonat);
			this.tabSonst.Controls.Add(this.btnVortrag);
			this.tabSonst.Controls.Add(this.Rentenbezug);
			this.tabSonst.Controls.Add(this.BeschaeftgArt);
			this.tabSonst.Controls.Add(this.BeschaeftArt);
			this.tabSonst.Controls.Add(this.label69);
			this.tabSonst.Controls.Add(this.label67);
			this.tabSonst.Controls.Add(this.PKV);
			this.tabSonst.Controls.Add(this.LinkLabelStundenlohn);
			this.tabSonst.Controls.Add(this.KUGL);
			this.tabSonst.Controls.Add(this.Altersteilzeit);
			this.tabSonst.Controls.Add(this.label60);
			this.tabSonst.Controls.Add(this.vjahr);
			this.tabSonst.Controls.Add(this.linkLabel6);
			this.tabSonst.Controls.Add(this.label19);
			this.tabSonst.Controls.Add(this.label21);
			this.tabSonst.Controls.Add(this.label59);
			this.tabSonst.Controls.Add(this.label54);
			this.tabSonst.Controls.Add(this.label53);
			this.tabSonst.Controls.Add(this.Krankengeld);
			this.tabSonst.Controls.Add(this.BankActive);
			this.tabSonst.Controls.Add(this.BankActiveLabel);
			this.tabSonst.Controls.Add(this.label42);
			this.tabSonst.Controls.Add(this.label41);
			this.tabSonst.Controls.Add(this.label39);
			this.tabSonst.Controls.Add(this.BankVw);
			this.tabSonst.Controls.Add(this.BankInh);
			this.tabSonst.Controls.Add(this.BankInstitut);
			this.tabSonst.Controls.Add(this.BankBlz);
			this.tabSonst.Controls.Add(this.BankKonto);
			this.tabSonst.Controls.Add(this.label38);
			this.tabSonst.Controls.Add(this.label37);
			this.tabSonst.Controls.Add(this.label36);
			this.tabSonst.Controls.Add(this.label35);
			this.tabSonst.Controls.Add(this.label34);
			this.tabSonst.Controls.Add(this.label33);
			this.tabSonst.Controls.Add(this.Bank);
			this.tabSonst.Controls.Add(this.wEnde);
			this.tabSonst.Controls.Add(this.wBeginn);
			this.tabSonst.Controls.Add(this.Rente);
			this.tabSonst.Controls.Add(this.PKV_PV);
			this.tabSonst.Controls.Add(this.PKV_KV);
			this.tabSonst.Controls.Add(this.Stundenlohn);
			this.tabSonst.Controls.Add(this.kug);
			this.tabSonst.Controls.Add(this.atz);
			this.tabSonst.Controls.Add(this.Euvsnr);
			this.tabSonst.Controls.Add(this.GebOrt);
			this.tabSonst.Controls.Add(this.GebName);
			this.tabSonst.Controls.Add(this.tglKG);
			this.tabSonst.Controls.Add(this.VglNetto);
			this.tabSonst.Location = new System.Drawing.Point(4, 22);
			this.tabSonst.Name = "tabSonst";
			this.tabSonst.Size = new System.Drawing.Size(656, 435);
			this.tabSonst.TabIndex = 2;
			this.tabSonst.Text = "Sonstiges";
			// 
			// label77
			// 
			this.label77.AutoSize = true;
			this.label77.Location = new System.Drawing.Point(259, 103);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(50, 13);
			this.label77.TabIndex = 142;
			this.label77.Text = "(optional)";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(259, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(50, 13);
			this.label4.TabIndex = 141;
			this.label4.Text = "(optional)";
			// 
			// iban
			// 
			this.iban.AutoSize = true;
			this.iban.Location = new System.Drawing.Point(31, 126);
			this.iban.Name = "iban";
			this.iban.Size = new System.Drawing.Size(28, 13);
			this.iban.TabIndex = 140;
			this.iban.TabStop = true;
			this.iban.Text = "Iban";
			this.iban.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.iban_LinkClicked);
			// 
			// bic
			// 
			this.bic.AutoSize = true;
			this.bic.Location = new System.Drawing.Point(31, 103);
			this.bic.Name = "bic";
			this.bic.Size = new System.Drawing.Size(24, 13);
			this.bic.TabIndex = 139;
			this.bic.TabStop = true;
			this.bic.Text = "BIC";
			this.bic.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bic_LinkClicked);
			// 
			// BankIban
			// 
			this.BankIban.Location = new System.Drawing.Point(90, 123);
			this.BankIban.Name = "BankIban";
			this.BankIban.Size = new System.Drawing.Size(163, 20);
			this.BankIban.TabIndex = 138;
			this.toolTip.SetToolTip(this.BankIban, "Bankleitzahl");
			// 
			// BankBic
			// 
			this.BankBic.Location = new System.Drawing.Point(90, 100);
			this.BankBic.Name = "BankBic";
			this.BankBic.Size = new System.Drawing.Size(163, 20);
			this.BankBic.TabIndex = 137;
			this.toolTip.SetToolTip(this.BankBic, "Intern. Bankcode");
			// 
			// lBundesland
			// 
			this.lBundesland.AutoSize = true;
			this.lBundesland.Location = new System.Drawing.Point(372, 201);
			this.lBundesland.Name = "lBundesland";
			this.lBundesland.Size = new System.Drawing.Size(90, 13);
			this.lBundesland.TabIndex = 134;
			this.lBundesland.TabStop = true;
			this.lBundesland.Text = "Abw. Bundesland";
			this.lBundesland.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lBundesland_LinkClicked);
			// 
			// combopNrAlt
			// 
			this.combopNrAlt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combopNrAlt.DropDownWidth = 150;
			this.combopNrAlt.FormattingEnabled = true;
			this.combopNrAlt.Location = new System.Drawing.Point(566, 35);
			this.combopNrAlt.Name = "combopNrAlt";
			this.combopNrAlt.Size = new System.Drawing.Size(53, 21);
			this.combopNrAlt.TabIndex = 133;
			this.toolTip.SetToolTip(this.combopNrAlt, "Diese Personalnummer wird gültig ab dem angegebenen Datum und ersetzt damit die unter PersNr angegebene Personalnummer");
			this.combopNrAlt.Visible = false;
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(378, 64);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(48, 13);
			this.label51.TabIndex = 131;
			this.label51.Text = "gültig bis";
			this.toolTip.SetToolTip(this.label51, "Diese Personalnummer verliert zum angegebenen Zeitpunkt Gültigkeit und wird ersetzt durch die unter PersNr angegebene Personalnummer");
			this.label51.Visible = false;
			// 
			// combopNrNeu
			// 
			this.combopNrNeu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combopNrNeu.DropDownWidth = 150;
			this.combopNrNeu.FormattingEnabled = true;
			this.combopNrNeu.Location = new System.Drawing.Point(566, 60);
			this.combopNrNeu.Name = "combopNrNeu";
			this.combopNrNeu.Size = new System.Drawing.Size(53, 21);
			this.combopNrNeu.TabIndex = 130;
			this.toolTip.SetToolTip(this.combopNrNeu, "Diese Personalnummer verliert zum angegebenen Zeitpunkt Gültigkeit und wird ersetzt durch die unter PersNr angegebene Personalnummer");
			this.combopNrNeu.Visible = false;
			// 
			// comboBundesland
			// 
			this.comboBundesland.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBundesland.FormattingEnabled = true;
			this.comboBundesland.Items.AddRange(new object[] {
			"",
			"Baden-Württemberg",
			"Bayern",
			"Berlin",
			"Brandenburg",
			"Bremen",
			"Hamburg",
			"Hessen",
			"Mecklenburg-Vorpommern",
			"Niedersachsen",
			"Nordrhein-Westfalen",
			"Rheinland-Pfalz",
			"Saarland",
			"Sachsen",
			"Sachsen-Anhalt",
			"Schleswig-Holstein",
			"Thüringen"});
			this.comboBundesland.Location = new System.Drawing.Point(483, 198);
			this.comboBundesland.MaxDropDownItems = 17;
			this.comboBundesland.Name = "comboBundesland";
			this.comboBundesland.Size = new System.Drawing.Size(140, 21);
			this.comboBundesland.TabIndex = 128;
			this.toolTip.SetToolTip(this.comboBundesland, "Ggf. abweichendes Bundesland des Arbeitnehmers");
			this.comboBundesland.Visible = false;
			// 
			// GebLand
			// 
			this.GebLand.Location = new System.Drawing.Point(565, 125);
			this.GebLand.Name = "GebLand";
			this.GebLand.Size = new System.Drawing.Size(39, 20);
			this.GebLand.TabIndex = 125;
			// 
			// GebZusatz
			// 
			this.GebZusatz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.GebZusatz.FormattingEnabled = true;
			this.GebZusatz.Items.AddRange(new object[] {
			"", "Bar", "Baron", "Baroness", "Baronesse", "Baronin", "Brand", "Burggraf", "Burggräfin", "Condesa",
			"Earl", "Edle", "Edler", "Erbgraf", "Erbgräfin", "Erbprinz", "Erbprinzessin", "Ffr", "Freifr",
			"Freifräulein", "Freifrau", "Freih", "Freiherr", "Freiin", "Frf", "Frf.", "Frfr", "Frfr.", "Frh",
			"Frh.", "Frhr", "Frhr.", "Fst", "Fst.", "Fstn", "Fstn.", "Fürst", "Fürstin", "Gr", "Graf", "Gräfin",
			"Grf", "Grfn", "Grossherzog", "Großherzog", "Grossherzogin", "Großherzogin", "Herzog", "Herzogin",
			"Jhr", "Jhr.", "Jonkheer", "Junker", "Landgraf", "Landgräfin", "Markgraf", "Markgräfin", "Marques",
			"Marquis", "Marschall", "Ostoja", "Prinz", "Prinzessin", "Przin", "Rabe", "Reichsgraf", "Reichsgräfin",
			"Ritter", "Rr", "Truchsess", "Truchseß"});
			this.GebZusatz.Location = new System.Drawing.Point(534, 171);
			this.GebZusatz.Name = "GebZusatz";
			this.GebZusatz.Size = new System.Drawing.Size(89, 21);
			this.GebZusatz.TabIndex = 123;
			// 
			// GebVorsatz
			// 
			this.GebVorsatz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.GebVorsatz.FormattingEnabled = true;
			this.GebVorsatz.Items.AddRange(new object[] {
			"", "a", "aan de", "aan den", "al", "am", "an", "an der", "auf", "auf dem", "auf der", "auf m", "aufm",
			"auff m", "aus", "aus dem", "aus den", "aus der", "b", "be", "bei", "bei der", "beim", "ben", "bey",
			"bey der", "che", "cid", "d", "d.", "d'", "da", "da costa", "da las", "da silva", "dal", "dall", "dall'",
			"dalla", "dalle", "dallo", "das", "de", "degli", "dei", "den", "de l '", "de la", "de las", "de le",
			"de los", "del", "del coz", "deli", "dell", "dell'", "della", "delle", "delli", "dello", "der", "des",
			"di", "dit", "do", "do ceu", "don", "don le", "dos", "dos santos", "du", "dy", "el", "g", "gen", "gil",
			"gli", "grosse", "große", "i", "im", "in", "in de", "in den", "in der", "in het", "in't", "kl", "kleine",
			"l", "l.", "l'", "la", "le", "lee", "li", "lo", "m", "mc", "mac", "n", "o", "o'", "op", "op de", "op den",
			"op gen", "op het", "op te", "op ten", "oude", "pla", "pro", "s", "st.", "t", "te", "ten", "ter", "thi",
			"tho", "thom", "thor", "thum", "to", "tom", "tor", "tu", "tum", "unten", "unter", "unterm", "v.", "v. d.",
			"v. dem", "v. den", "v. der", "v.d.", "v.dem", "v.den", "v.der", "van", "van de", "van dem", "van den",
			"van der", "vande", "vandem", "vanden", "vander", "van gen", "van het", "van t", "ven", "ven der", "ver",
			"vo", "vom", "vom und zu", "von", "von und zu", "von und zu der", "von und zur", "von de", "von dem",
			"von den", "von der", "von la", "von zu", "von zum", "von zur", "vonde", "vonden", "vondem", "vonder",
			"von einem", "von mast", "vor", "vor dem", "vor den", "vor der", "vorm", "vorn", "y", "y del", "zu",
			"zum", "zur"});
			this.GebVorsatz.Location = new System.Drawing.Point(455, 171);
			this.GebVorsatz.Name = "GebVorsatz";
			this.GebVorsatz.Size = new System.Drawing.Size(75, 21);
			this.GebVorsatz.TabIndex = 122;
			// 
			// label74
			// 
			this.label74.Location = new System.Drawing.Point(378, 174);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(71, 23);
			this.label74.TabIndex = 121;
			this.label74.Text = "Vor-/Zusatz";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label23);
			this.groupBox4.Controls.Add(this.UVBN4);
			this.groupBox4.Controls.Add(this.UVBN3);
			this.groupBox4.Controls.Add(this.UVBN2);
			this.groupBox4.Controls.Add(this.UVBN1);
			this.groupBox4.Controls.Add(this.UVtarif4);
			this.groupBox4.Controls.Add(this.UVprz4);
			this.groupBox4.Controls.Add(this.label50);
			this.groupBox4.Controls.Add(this.UVtarif3);
			this.groupBox4.Controls.Add(this.UVprz3);
			this.groupBox4.Controls.Add(this.label22);
			this.groupBox4.Controls.Add(this.UVtarif2);
			this.groupBox4.Controls.Add(this.UVprz2);
			this.groupBox4.Controls.Add(this.UVprz1);
			this.groupBox4.Controls.Add(this.Gefahrtarif);
			this.groupBox4.Controls.Add(this.label72);
			this.groupBox4.Controls.Add(this.label71);
			this.groupBox4.Controls.Add(this.UVtarif1);
			this.groupBox4.Controls.Add(this.label68);
			this.groupBox4.Controls.Add(this.label70);
			this.groupBox4.Location = new System.Drawing.Point(32, 305);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(277, 127);
			this.groupBox4.TabIndex = 120;
			this.groupBox4.TabStop = false;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(167, 18);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(82, 13);
			this.label23.TabIndex = 138;
			this.label23.Text = "Betriebsnummer";
			// 
			// UVBN4
			// 
			this.UVBN4.Location = new System.Drawing.Point(165, 100);
			this.UVBN4.Name = "UVBN4";
			this.UVBN4.Size = new System.Drawing.Size(100, 20);
			this.UVBN4.TabIndex = 137;
			// 
			// UVBN3
			// 
			this.UVBN3.Location = new System.Drawing.Point(165, 79);
			this.UVBN3.Name = "UVBN3";
			this.UVBN3.Size = new System.Drawing.Size(100, 20);
			this.UVBN3.TabIndex = 136;
			// 
			// UVBN2
			// 
			this.UVBN2.Location = new System.Drawing.Point(165, 58);
			this.UVBN2.Name = "UVBN2";
			this.UVBN2.Size = new System.Drawing.Size(100, 20);
			this.UVBN2.TabIndex = 135;
			// 
			// UVBN1
			// 
			this.UVBN1.Enabled = false;
			this.UVBN1.Location = new System.Drawing.Point(165, 37);
			this.UVBN1.Name = "UVBN1";
			this.UVBN1.Size = new System.Drawing.Size(100, 20);
			this.UVBN1.TabIndex = 134;
			this.toolTip.SetToolTip(this.UVBN1, "Die erste Betriebsnummer stammt aus den Firmenstammdaten");
			// 
			// UVtarif4
			// 
			this.UVtarif4.Digits = 0;
			this.UVtarif4.HideNull = true;
			this.UVtarif4.Location = new System.Drawing.Point(75, 100);
			this.UVtarif4.Mode = BC.TextBoxModes.Number;
			this.UVtarif4.Name = "UVtarif4";
			this.UVtarif4.Size = new System.Drawing.Size(34, 20);
			this.UVtarif4.TabIndex = 133;
			this.UVtarif4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// UVprz4
			// 
			this.UVprz4.Digits = 0;
			this.UVprz4.HideNull = true;
			this.UVprz4.Location = new System.Drawing.Point(125, 100);
			this.UVprz4.Mode = BC.TextBoxModes.Number;
			this.UVprz4.Name = "UVprz4";
			this.UVprz4.Size = new System.Drawing.Size(34, 20);
			this.UVprz4.TabIndex = 132;
			this.UVprz4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(12, 103);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(45, 13);
			this.label50.TabIndex = 131;
			this.label50.Text = "4. Stelle";
			// 
			// UVtarif3
			// 
			this.UVtarif3.Digits = 0;
			this.UVtarif3.HideNull = true;
			this.UVtarif3.Location = new System.Drawing.Point(75, 79);
			this.UVtarif3.Mode = BC.TextBoxModes.Number;
			this.UVtarif3.Name = "UVtarif3";
			this.UVtarif3.Size = new System.Drawing.Size(34, 20);
			this.UVtarif3.TabIndex = 130;
			this.UVtarif3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// UVprz3
			// 
			this.UVprz3.Digits = 0;
			this.UVprz3.HideNull = true;
			this.UVprz3.Location = new System.Drawing.Point(125, 79);
			this.UVprz3.Mode = BC.TextBoxModes.Number;
			this.UVprz3.Name = "UVprz3";
			this.UVprz3.Size = new System.Drawing.Size(34, 20);
			this.UVprz3.TabIndex = 129;
			this.UVprz3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(12, 82);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(45, 13);
			this.label22.TabIndex = 128;
			this.label22.Text = "3. Stelle";
			// 
			// UVtarif2
			// 
			this.UVtarif2.Digits = 0;
			this.UVtarif2.HideNull = true;
			this.UVtarif2.Location = new System.Drawing.Point(75, 58);
			this.UVtarif2.Mode = BC.TextBoxModes.Number;
			this.UVtarif2.Name = "UVtarif2";
			this.UVtarif2.Size = new System.Drawing.Size(34, 20);
			this.UVtarif2.TabIndex = 127;
			this.UVtarif2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// UVprz2
			// 
			this.UVprz2.Digits = 0;
			this.UVprz2.HideNull = true;
			this.UVprz2.Location = new System.Drawing.Point(125, 58);
			this.UVprz2.Mode = BC.TextBoxModes.Number;
			this.UVprz2.Name = "UVprz2";
			this.UVprz2.Size = new System.Drawing.Size(34, 20);
			this.UVprz2.TabIndex = 126;
			this.UVprz2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// UVprz1
			// 
			this.UVprz1.Digits = 0;
			this.UVprz1.HideNull = true;
			this.UVprz1.Location = new System.Drawing.Point(125, 37);
			this.UVprz1.Mode = BC.TextBoxModes.Number;
			this.UVprz1.Name = "UVprz1";
			this.UVprz1.Size = new System.Drawing.Size(34, 20);
			this.UVprz1.TabIndex = 125;
			this.UVprz1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Gefahrtarif
			// 
			this.Gefahrtarif.AutoSize = true;
			this.Gefahrtarif.Location = new System.Drawing.Point(9, 1);
			this.Gefahrtarif.Name = "Gefahrtarif";
			this.Gefahrtarif.Size = new System.Drawing.Size(211, 13);
			this.Gefahrtarif.TabIndex = 77;
			this.Gefahrtarif.TabStop = true;
			this.Gefahrtarif.Text = "Unfallversicherung / Berufsgenossenschaft";
			this.Gefahrtarif.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Gefahrtarif_LinkClicked);
			// 
			// label72
			// 
			this.label72.AutoSize = true;
			this.label72.Location = new System.Drawing.Point(116, 18);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(43, 13);
			this.label72.TabIndex = 124;
			this.label72.Text = "Prozent";
			// 
			// label71
			// 
			this.label71.AutoSize = true;
			this.label71.Location = new System.Drawing.Point(81, 18);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(28, 13);
			this.label71.TabIndex = 123;
			this.label71.Text = "Tarif";
			// 
			// UVtarif1
			// 
			this.UVtarif1.Digits = 0;
			this.UVtarif1.HideNull = true;
			this.UVtarif1.Location = new System.Drawing.Point(75, 37);
			this.UVtarif1.Mode = BC.TextBoxModes.Number;
			this.UVtarif1.Name = "UVtarif1";
			this.UVtarif1.Size = new System.Drawing.Size(34, 20);
			this.UVtarif1.TabIndex = 122;
			this.UVtarif1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label68
			// 
			this.label68.AutoSize = true;
			this.label68.Location = new System.Drawing.Point(12, 61);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(45, 13);
			this.label68.TabIndex = 121;
			this.label68.Text = "2. Stelle";
			// 
			// label70
			// 
			this.label70.AutoSize = true;
			this.label70.Location = new System.Drawing.Point(12, 42);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(45, 13);
			this.label70.TabIndex = 120;
			this.label70.Text = "1. Stelle";
			// 
			// label73
			// 
			this.label73.AutoSize = true;
			this.label73.Location = new System.Drawing.Point(567, 17);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(39, 13);
			this.label73.TabIndex = 111;
			this.label73.Text = "PersNr";
			this.label73.Visible = false;
			// 
			// label66
			// 
			this.label66.AutoSize = true;
			this.label66.Location = new System.Drawing.Point(378, 38);
			this.label66.Name = "label66";
			this.label66.Size = new System.Drawing.Size(47, 13);
			this.label66.TabIndex = 108;
			this.label66.Text = "gültig ab";
			this.toolTip.SetToolTip(this.label66, "Diese Personalnummer wird gültig ab dem angegebenen Datum und ersetzt damit die unter PersNr angegebene Personalnummer");
			this.label66.Visible = false;
			// 
			// wechselMonat
			// 
			this.wechselMonat.AutoSize = true;
			this.wechselMonat.Location = new System.Drawing.Point(366, 15);
			this.wechselMonat.Name = "wechselMonat";
			this.wechselMonat.Size = new System.Drawing.Size(95, 13);
			this.wechselMonat.TabIndex = 106;
			this.wechselMonat.TabStop = true;
			this.wechselMonat.Text = "Wechsel im Monat";
			this.wechselMonat.Visible = false;
			this.wechselMonat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.wechselMonat_LinkClicked);
			// 
			// btnVortrag
			// 
			this.btnVortrag.Location = new System.Drawing.Point(370, 383);
			this.btnVortrag.Name = "btnVortrag";
			this.btnVortrag.Size = new System.Drawing.Size(89, 23);
			this.btnVortrag.TabIndex = 99;
			this.btnVortrag.Text = "&Vortragswerte";
			this.btnVortrag.UseVisualStyleBackColor = true;
			this.btnVortrag.Visible = false;
			this.btnVortrag.Click += new System.EventHandler(this.btnVortrag_Click);
			// 
			// Rentenbezug
			// 
			this.Rentenbezug.AutoSize = true;
			this.Rentenbezug.Location = new System.Drawing.Point(372, 228);
			this.Rentenbezug.Name = "Rentenbezug";
			this.Rentenbezug.Size = new System.Drawing.Size(71, 13);
			this.Rentenbezug.TabIndex = 92;
			this.Rentenbezug.TabStop = true;
			this.Rentenbezug.Text = "Rentenbezug";
			this.Rentenbezug.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Rentenbezug_LinkClicked);
			// 
			// BeschaeftgArt
			// 
			this.BeschaeftgArt.Location = new System.Drawing.Point(484, 358);
			this.BeschaeftgArt.Name = "BeschaeftgArt";
			this.BeschaeftgArt.Size = new System.Drawing.Size(128, 20);
			this.BeschaeftgArt.TabIndex = 91;
			// 
			// BeschaeftArt
			// 
			this.BeschaeftArt.AutoSize = true;
			this.BeschaeftArt.Location = new System.Drawing.Point(370, 361);
			this.BeschaeftArt.Name = "BeschaeftArt";
			this.BeschaeftArt.Size = new System.Drawing.Size(92, 13);
			this.BeschaeftArt.TabIndex = 90;
			this.BeschaeftArt.TabStop = true;
			this.BeschaeftArt.Text = "Beschäftigungsart";
			this.BeschaeftArt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BeschaeftArt_LinkClicked);
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(33, 272);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(45, 13);
			this.label69.TabIndex = 70;
			this.label69.Text = "PKV PV";
			// 
			// label67
			// 
			this.label67.AutoSize = true;
			this.label67.Location = new System.Drawing.Point(33, 254);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(45, 13);
			this.label67.TabIndex = 68;
			this.label67.Text = "PKV KV";
			// 
			// PKV
			// 
			this.PKV.AutoSize = true;
			this.PKV.Location = new System.Drawing.Point(31, 233);
			this.PKV.Name = "PKV";
			this.PKV.Size = new System.Drawing.Size(87, 13);
			this.PKV.TabIndex = 67;
			this.PKV.TabStop = true;
			this.PKV.Text = "Private KV (PKV)";
			this.PKV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PKV_LinkClicked);
			// 
			// LinkLabelStundenlohn
			// 
			this.LinkLabelStundenlohn.AutoSize = true;
			this.LinkLabelStundenlohn.Location = new System.Drawing.Point(370, 283);
			this.LinkLabelStundenlohn.Name = "LinkLabelStundenlohn";
			this.LinkLabelStundenlohn.Size = new System.Drawing.Size(67, 13);
			this.LinkLabelStundenlohn.TabIndex = 63;
			this.LinkLabelStundenlohn.TabStop = true;
			this.LinkLabelStundenlohn.Text = "Stundenlohn";
			this.LinkLabelStundenlohn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Stundenlohn_LinkClicked);
			// 
			// KUGL
			// 
			this.KUGL.AutoSize = true;
			this.KUGL.Location = new System.Drawing.Point(370, 335);
			this.KUGL.Name = "KUGL";
			this.KUGL.Size = new System.Drawing.Size(30, 13);
			this.KUGL.TabIndex = 62;
			this.KUGL.TabStop = true;
			this.KUGL.Text = "KUG";
			this.KUGL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.KUGL_LinkClicked);
			// 
			// Altersteilzeit
			// 
			this.Altersteilzeit.AutoSize = true;
			this.Altersteilzeit.Location = new System.Drawing.Point(370, 309);
			this.Altersteilzeit.Name = "Altersteilzeit";
			this.Altersteilzeit.Size = new System.Drawing.Size(62, 13);
			this.Altersteilzeit.TabIndex = 60;
			this.Altersteilzeit.TabStop = true;
			this.Altersteilzeit.Text = "Altersteilzeit";
			this.Altersteilzeit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Altersteilzeit_LinkClicked);
			// 
			// label60
			// 
			this.label60.Location = new System.Drawing.Point(370, 256);
			this.label60.Name = "label60";
			this.label60.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label60.Size = new System.Drawing.Size(104, 16);
			this.label60.TabIndex = 57;
			this.label60.Text = "Beginn VersBezug";
			// 
			// vjahr
			// 
			this.vjahr.FormattingEnabled = true;
			this.vjahr.Items.AddRange(new object[] {
			"",
			"vor 2006",
			"2006",
			"2007",
			"2008",
			"2009",
			"2010",
			"2011",
			"2012"});
			this.vjahr.Location = new System.Drawing.Point(484, 253);
			this.vjahr.Name = "vjahr";
			this.vjahr.Size = new System.Drawing.Size(92, 21);
			this.vjahr.TabIndex = 56;
			// 
			// linkLabel6
			// 
			this.linkLabel6.AutoSize = true;
			this.linkLabel6.Location = new System.Drawing.Point(364, 87);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.Size = new System.Drawing.Size(115, 13);
			this.linkLabel6.TabIndex = 39;
			this.linkLabel6.TabStop = true;
			this.linkLabel6.Text = "Anmeldung ohne VSNr";
			this.linkLabel6.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AnmeldungOhneVSNr_LinkClicked);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(378, 151);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(61, 13);
			this.label19.TabIndex = 38;
			this.label19.Text = "EU-Vers.nr.";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(378, 128);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(90, 13);
			this.label21.TabIndex = 37;
			this.label21.Text = "Geburtsort / -land";
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(378, 105);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(70, 13);
			this.label59.TabIndex = 36;
			this.label59.Text = "Geburtsname";
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(202, 251);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(63, 13);
			this.label54.TabIndex = 22;
			this.label54.Text = "Vergl. Netto";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(202, 273);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(90, 13);
			this.label53.TabIndex = 21;
			this.label53.Text = "tägl. Krankengeld";
			// 
			// Krankengeld
			// 
			this.Krankengeld.AutoSize = true;
			this.Krankengeld.Location = new System.Drawing.Point(195, 233);
			this.Krankengeld.Name = "Krankengeld";
			this.Krankengeld.Size = new System.Drawing.Size(67, 13);
			this.Krankengeld.TabIndex = 19;
			this.Krankengeld.TabStop = true;
			this.Krankengeld.Text = "Krankengeld";
			this.Krankengeld.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Krankengeld_LinkClicked);
			// 
			// BankActive
			// 
			this.BankActive.AutoSize = true;
			this.BankActive.Location = new System.Drawing.Point(90, 34);
			this.BankActive.Name = "BankActive";
			this.BankActive.Size = new System.Drawing.Size(15, 14);
			this.BankActive.TabIndex = 16;
			this.BankActive.UseVisualStyleBackColor = true;
			// 
			// BankActiveLabel
			// 
			this.BankActiveLabel.AutoSize = true;
			this.BankActiveLabel.Location = new System.Drawing.Point(31, 34);
			this.BankActiveLabel.Name = "BankActiveLabel";
			this.BankActiveLabel.Size = new System.Drawing.Size(31, 13);
			this.BankActiveLabel.TabIndex = 15;
			this.BankActiveLabel.TabStop = true;
			this.BankActiveLabel.Text = "Aktiv";
			this.BankActiveLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BankActiveLabel_LinkClicked);
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(259, 195);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(50, 13);
			this.label42.TabIndex = 14;
			this.label42.Text = "(optional)";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(259, 172);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(50, 13);
			this.label41.TabIndex = 13;
			this.label41.Text = "(optional)";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(259, 149);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(50, 13);
			this.label39.TabIndex = 12;
			this.label39.Text = "(optional)";
			// 
			// BankVw
			// 
			this.BankVw.Location = new System.Drawing.Point(90, 192);
			this.BankVw.Name = "BankVw";
			this.BankVw.Size = new System.Drawing.Size(163, 20);
			this.BankVw.TabIndex = 11;
			this.toolTip.SetToolTip(this.BankVw, "Verwendungszweck bei Überweisungen");
			this.BankVw.TextChanged += new System.EventHandler(this.BankVw_TextChanged);
			// 
			// BankInh
			// 
			this.BankInh.Location = new System.Drawing.Point(90, 169);
			this.BankInh.Name = "BankInh";
			this.BankInh.Size = new System.Drawing.Size(163, 20);
			this.BankInh.TabIndex = 10;
			this.toolTip.SetToolTip(this.BankInh, "Kontoinhaber");
			this.BankInh.TextChanged += new System.EventHandler(this.BankInh_TextChanged);
			// 
			// BankInstitut
			// 
			this.BankInstitut.Location = new System.Drawing.Point(90, 146);
			this.BankInstitut.Name = "BankInstitut";
			this.BankInstitut.Size = new System.Drawing.Size(163, 20);
			this.BankInstitut.TabIndex = 9;
			this.toolTip.SetToolTip(this.BankInstitut, "Name des Kreditinstituts");
			this.BankInstitut.TextChanged += new System.EventHandler(this.BankInstitut_TextChanged);
			// 
			// BankBlz
			// 
			this.BankBlz.Location = new System.Drawing.Point(90, 77);
			this.BankBlz.Name = "BankBlz";
			this.BankBlz.Size = new System.Drawing.Size(163, 20);
			this.BankBlz.TabIndex = 8;
			this.toolTip.SetToolTip(this.BankBlz, "Bankleitzahl");
			this.BankBlz.TextChanged += new System.EventHandler(this.BankBlz_TextChanged);
			// 
			// BankKonto
			// 
			this.BankKonto.Location = new System.Drawing.Point(90, 54);
			this.BankKonto.Name = "BankKonto";
			this.BankKonto.Size = new System.Drawing.Size(163, 20);
			this.BankKonto.TabIndex = 7;
			this.toolTip.SetToolTip(this.BankKonto, "Beginn des Versorgungsbezugs");
			this.BankKonto.TextChanged += new System.EventHandler(this.BankKonto_TextChanged);
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(31, 195);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(55, 13);
			this.label38.TabIndex = 6;
			this.label38.Text = "Verw.-Zw.";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(31, 172);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(43, 13);
			this.label37.TabIndex = 5;
			this.label37.Text = "Inhaber";
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.Location = new System.Drawing.Point(31, 57);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(35, 13);
			this.label36.TabIndex = 4;
			this.label36.Text = "Konto";
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(31, 80);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(27, 13);
			this.label35.TabIndex = 3;
			this.label35.Text = "BLZ";
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(31, 149);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(38, 13);
			this.label34.TabIndex = 2;
			this.label34.Text = "Institut";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(31, 10);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(50, 13);
			this.label33.TabIndex = 1;
			this.label33.Text = "Bank für:";
			// 
			// Bank
			// 
			this.Bank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Bank.FormattingEnabled = true;
			this.Bank.Items.AddRange(new object[] {
			"Gehalt (=Auszahlung)",
			"Nettoabzug I",
			"Nettoabzug II",
			"Nettoabzug III",
			"Nettoabzug IV"});
			this.Bank.Location = new System.Drawing.Point(90, 7);
			this.Bank.Name = "Bank";
			this.Bank.Size = new System.Drawing.Size(163, 21);
			this.Bank.TabIndex = 0;
			this.toolTip.SetToolTip(this.Bank, "Es können mehrere Bankverbindungen zu einem Arbeitnehmer gespeichert werden. Bitte auswählen...");
			this.Bank.SelectedIndexChanged += new System.EventHandler(this.Bank_SelectedIndexChanged);
			// 
			// wEnde
			// 
			this.wEnde.Digits = 10;
			this.wEnde.HideNull = false;
			this.wEnde.Location = new System.Drawing.Point(457, 35);
			this.wEnde.Mode = BC.TextBoxModes.Date;
			this.wEnde.Name = "wEnde";
			this.wEnde.Size = new System.Drawing.Size(100, 20);
			this.wEnde.TabIndex = 132;
			this.wEnde.Text = "01.01.0001";
			this.wEnde.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.wEnde, "Diese Personalnummer wird gültig ab dem angegebenen Datum und ersetzt damit die unter PersNr angegebene Personalnummer");
			// 
			// wBeginn
			// 
			this.wBeginn.Digits = 10;
			this.wBeginn.HideNull = false;
			this.wBeginn.Location = new System.Drawing.Point(457, 61);
			this.wBeginn.Mode = BC.TextBoxModes.Date;
			this.wBeginn.Name = "wBeginn";
			this.wBeginn.Size = new System.Drawing.Size(100, 20);
			this.wBeginn.TabIndex = 115;
			this.wBeginn.Text = "01.01.0001";
			this.wBeginn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.wBeginn, "Diese Personalnummer verliert zum angegebenen Zeitpunkt Gültigkeit und wird ersetzt durch die unter PersNr angegebene Personalnummer");
			// 
			// Rente
			// 
			this.Rente.Digits = 0;
			this.Rente.HideNull = true;
			this.Rente.Location = new System.Drawing.Point(483, 227);
			this.Rente.Mode = BC.TextBoxModes.Number;
			this.Rente.Name = "Rente";
			this.Rente.Size = new System.Drawing.Size(22, 20);
			this.Rente.TabIndex = 93;
			this.Rente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// PKV_PV
			// 
			this.PKV_PV.Digits = 2;
			this.PKV_PV.HideNull = true;
			this.PKV_PV.Location = new System.Drawing.Point(134, 269);
			this.PKV_PV.Mode = BC.TextBoxModes.Number;
			this.PKV_PV.Name = "PKV_PV";
			this.PKV_PV.Size = new System.Drawing.Size(50, 20);
			this.PKV_PV.TabIndex = 72;
			this.PKV_PV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// PKV_KV
			// 
			this.PKV_KV.Digits = 2;
			this.PKV_KV.HideNull = true;
			this.PKV_KV.Location = new System.Drawing.Point(134, 250);
			this.PKV_KV.Mode = BC.TextBoxModes.Number;
			this.PKV_KV.Name = "PKV_KV";
			this.PKV_KV.Size = new System.Drawing.Size(50, 20);
			this.PKV_KV.TabIndex = 71;
			this.PKV_KV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Stundenlohn
			// 
			this.Stundenlohn.Digits = 2;
			this.Stundenlohn.HideNull = true;
			this.Stundenlohn.Location = new System.Drawing.Point(484, 280);
			this.Stundenlohn.Mode = BC.TextBoxModes.Number;
			this.Stundenlohn.Name = "Stundenlohn";
			this.Stundenlohn.Size = new System.Drawing.Size(72, 20);
			this.Stundenlohn.TabIndex = 64;
			this.Stundenlohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// kug
			// 
			this.kug.Digits = 2;
			this.kug.HideNull = true;
			this.kug.Location = new System.Drawing.Point(484, 332);
			this.kug.Mode = BC.TextBoxModes.Number;
			this.kug.Name = "kug";
			this.kug.Size = new System.Drawing.Size(72, 20);
			this.kug.TabIndex = 61;
			this.kug.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// atz
			// 
			this.atz.Digits = 2;
			this.atz.HideNull = true;
			this.atz.Location = new System.Drawing.Point(484, 306);
			this.atz.Mode = BC.TextBoxModes.Number;
			this.atz.Name = "atz";
			this.atz.Size = new System.Drawing.Size(72, 20);
			this.atz.TabIndex = 58;
			this.atz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Euvsnr
			// 
			this.Euvsnr.Digits = 2;
			this.Euvsnr.HideNull = false;
			this.Euvsnr.Location = new System.Drawing.Point(483, 151);
			this.Euvsnr.Mode = BC.TextBoxModes.Text;
			this.Euvsnr.Name = "Euvsnr";
			this.Euvsnr.Size = new System.Drawing.Size(74, 20);
			this.Euvsnr.TabIndex = 35;
			this.toolTip.SetToolTip(this.Euvsnr, "VSNr des ausländischen Staates");
			// 
			// GebOrt
			// 
			this.GebOrt.Digits = 2;
			this.GebOrt.HideNull = false;
			this.GebOrt.Location = new System.Drawing.Point(483, 125);
			this.GebOrt.Mode = BC.TextBoxModes.Text;
			this.GebOrt.Name = "GebOrt";
			this.GebOrt.Size = new System.Drawing.Size(72, 20);
			this.GebOrt.TabIndex = 34;
			this.toolTip.SetToolTip(this.GebOrt, "Geburtsort bei Anmeldung ohne dt. VSNr");
			// 
			// GebName
			// 
			this.GebName.Digits = 2;
			this.GebName.HideNull = false;
			this.GebName.Location = new System.Drawing.Point(483, 99);
			this.GebName.Mode = BC.TextBoxModes.Text;
			this.GebName.Name = "GebName";
			this.GebName.Size = new System.Drawing.Size(74, 20);
			this.GebName.TabIndex = 33;
			this.toolTip.SetToolTip(this.GebName, "Geburtsname bei Anmeldung ohne dt. VSNr.");
			// 
			// tglKG
			// 
			this.tglKG.Digits = 2;
			this.tglKG.HideNull = false;
			this.tglKG.Location = new System.Drawing.Point(299, 270);
			this.tglKG.Mode = BC.TextBoxModes.Number;
			this.tglKG.Name = "tglKG";
			this.tglKG.Size = new System.Drawing.Size(50, 20);
			this.tglKG.TabIndex = 20;
			this.tglKG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.tglKG, "Kalendertägliches Krankengeld");
			// 
			// VglNetto
			// 
			this.VglNetto.Digits = 2;
			this.VglNetto.HideNull = false;
			this.VglNetto.Location = new System.Drawing.Point(299, 248);
			this.VglNetto.Mode = BC.TextBoxModes.Number;
			this.VglNetto.Name = "VglNetto";
			this.VglNetto.Size = new System.Drawing.Size(50, 20);
			this.VglNetto.TabIndex = 18;
			this.VglNetto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.VglNetto, "Vergleichsnetto der letzten 3 Monate");
			// 
			// tabUrlaub
			// 
			this.tabUrlaub.Controls.Add(this.ResturlaubNeu);
			this.tabUrlaub.Controls.Add(this.Zugang);
			this.tabUrlaub.Controls.Add(this.Resturlaub);
			this.tabUrlaub.Controls.Add(this.Kommentar);
			this.tabUrlaub.Controls.Add(this.label32);
			this.tabUrlaub.Controls.Add(this.label31);
			this.tabUrlaub.Controls.Add(this.groupBox3);
			this.tabUrlaub.Controls.Add(this.label27);
			this.tabUrlaub.Controls.Add(this.label26);
			this.tabUrlaub.Location = new System.Drawing.Point(4, 22);
			this.tabUrlaub.Name = "tabUrlaub";
			this.tabUrlaub.Size = new System.Drawing.Size(656, 435);
			this.tabUrlaub.TabIndex = 4;
			this.tabUrlaub.Text = "Urlaub";
			// 
			// ResturlaubNeu
			// 
			this.ResturlaubNeu.Digits = 2;
			this.ResturlaubNeu.Enabled = false;
			this.ResturlaubNeu.HideNull = false;
			this.ResturlaubNeu.Location = new System.Drawing.Point(157, 230);
			this.ResturlaubNeu.Mode = BC.TextBoxModes.Number;
			this.ResturlaubNeu.Name = "ResturlaubNeu";
			this.ResturlaubNeu.Size = new System.Drawing.Size(47, 20);
			this.ResturlaubNeu.TabIndex = 8;
			this.ResturlaubNeu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.ResturlaubNeu, "Neuer Resturlaub");
			// 
			// Zugang
			// 
			this.Zugang.Digits = 2;
			this.Zugang.HideNull = false;
			this.Zugang.Location = new System.Drawing.Point(157, 44);
			this.Zugang.Mode = BC.TextBoxModes.Number;
			this.Zugang.Name = "Zugang";
			this.Zugang.Size = new System.Drawing.Size(47, 20);
			this.Zugang.TabIndex = 7;
			this.Zugang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Zugang, "Zugang an Urlaub in diesem Monat in Tagen");
			this.Zugang.TextChanged += new System.EventHandler(this.Zugang_TextChanged);
			// 
			// Resturlaub
			// 
			this.Resturlaub.Digits = 2;
			this.Resturlaub.Enabled = false;
			this.Resturlaub.HideNull = false;
			this.Resturlaub.Location = new System.Drawing.Point(157, 12);
			this.Resturlaub.Mode = BC.TextBoxModes.Number;
			this.Resturlaub.Name = "Resturlaub";
			this.Resturlaub.Size = new System.Drawing.Size(47, 20);
			this.Resturlaub.TabIndex = 6;
			this.Resturlaub.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Resturlaub, "Resturlaub aus Vormonat in Tagen");
			this.Resturlaub.TextChanged += new System.EventHandler(this.Resturlaub_TextChanged);
			// 
			// Kommentar
			// 
			this.Kommentar.Location = new System.Drawing.Point(17, 291);
			this.Kommentar.Name = "Kommentar";
			this.Kommentar.Size = new System.Drawing.Size(219, 20);
			this.Kommentar.TabIndex = 5;
			this.toolTip.SetToolTip(this.Kommentar, "Kommentar (optional)");
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(16, 264);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(60, 13);
			this.label32.TabIndex = 4;
			this.label32.Text = "Kommentar";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(16, 233);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(90, 13);
			this.label31.TabIndex = 3;
			this.label31.Text = "Neuer Resturlaub";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.Tage2);
			this.groupBox3.Controls.Add(this.Bis2);
			this.groupBox3.Controls.Add(this.Von2);
			this.groupBox3.Controls.Add(this.Tage1);
			this.groupBox3.Controls.Add(this.Bis1);
			this.groupBox3.Controls.Add(this.Von1);
			this.groupBox3.Controls.Add(this.label30);
			this.groupBox3.Controls.Add(this.label29);
			this.groupBox3.Controls.Add(this.label28);
			this.groupBox3.Location = new System.Drawing.Point(17, 82);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(219, 124);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Genommener Urlaub";
			// 
			// Tage2
			// 
			this.Tage2.Digits = 2;
			this.Tage2.HideNull = true;
			this.Tage2.Location = new System.Drawing.Point(140, 84);
			this.Tage2.Mode = BC.TextBoxModes.Number;
			this.Tage2.Name = "Tage2";
			this.Tage2.Size = new System.Drawing.Size(47, 20);
			this.Tage2.TabIndex = 8;
			this.Tage2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Tage2, "Anzahl genommener Urlaubstage für 2. Urlaub");
			this.Tage2.TextChanged += new System.EventHandler(this.Tage2_TextChanged);
			// 
			// Bis2
			// 
			this.Bis2.Digits = 0;
			this.Bis2.HideNull = true;
			this.Bis2.Location = new System.Drawing.Point(72, 84);
			this.Bis2.Mode = BC.TextBoxModes.Integer;
			this.Bis2.Name = "Bis2";
			this.Bis2.Size = new System.Drawing.Size(47, 20);
			this.Bis2.TabIndex = 7;
			this.Bis2.Text = "0";
			this.Bis2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Bis2, "Ende des 2. Urlaubs (Tag im laufenden Monat)");
			// 
			// Von2
			// 
			this.Von2.Digits = 0;
			this.Von2.HideNull = true;
			this.Von2.Location = new System.Drawing.Point(19, 84);
			this.Von2.Mode = BC.TextBoxModes.Integer;
			this.Von2.Name = "Von2";
			this.Von2.Size = new System.Drawing.Size(47, 20);
			this.Von2.TabIndex = 6;
			this.Von2.Text = "0";
			this.Von2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Von2, "Anfang des 2. Urlaubs (Tag im laufenden Monat)");
			// 
			// Tage1
			// 
			this.Tage1.Digits = 2;
			this.Tage1.HideNull = true;
			this.Tage1.Location = new System.Drawing.Point(140, 58);
			this.Tage1.Mode = BC.TextBoxModes.Number;
			this.Tage1.Name = "Tage1";
			this.Tage1.Size = new System.Drawing.Size(47, 20);
			this.Tage1.TabIndex = 5;
			this.Tage1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Tage1, "Anzahl genommener Urlaubstage");
			this.Tage1.TextChanged += new System.EventHandler(this.Tage1_TextChanged);
			// 
			// Bis1
			// 
			this.Bis1.Digits = 0;
			this.Bis1.HideNull = true;
			this.Bis1.Location = new System.Drawing.Point(72, 58);
			this.Bis1.Mode = BC.TextBoxModes.Integer;
			this.Bis1.Name = "Bis1";
			this.Bis1.Size = new System.Drawing.Size(47, 20);
			this.Bis1.TabIndex = 4;
			this.Bis1.Text = "0";
			this.Bis1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Bis1, "Ende des Urlaubs (Tag im laufenden Monat)");
			// 
			// Von1
			// 
			this.Von1.Digits = 0;
			this.Von1.HideNull = true;
			this.Von1.Location = new System.Drawing.Point(19, 58);
			this.Von1.Mode = BC.TextBoxModes.Integer;
			this.Von1.Name = "Von1";
			this.Von1.Size = new System.Drawing.Size(47, 20);
			this.Von1.TabIndex = 3;
			this.Von1.Text = "0";
			this.Von1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.Von1, "Anfang des Urlaubs (Tag im laufenden Monat)");
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(135, 31);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(56, 13);
			this.label30.TabIndex = 2;
			this.label30.Text = "Anz. Tage";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(71, 31);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(20, 13);
			this.label29.TabIndex = 1;
			this.label29.Text = "bis";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(18, 31);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(25, 13);
			this.label28.TabIndex = 0;
			this.label28.Text = "von";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(16, 47);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(44, 13);
			this.label27.TabIndex = 1;
			this.label27.Text = "Zugang";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(16, 15);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(58, 13);
			this.label26.TabIndex = 0;
			this.label26.Text = "Resturlaub";
			// 
			// Personen
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(674, 569);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Personen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Personen bearbeiten";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabBer.ResumeLayout(false);
			this.tabBer.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.Monatsstunden.ResumeLayout(false);
			this.Monatsstunden.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabStamm.ResumeLayout(false);
			this.HinweisBox.ResumeLayout(false);
			this.HinweisBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.menuEintrittsgrund.ResumeLayout(false);
			this.menuEintrittsgrund.PerformLayout();
			this.menuAustrittsgrund.ResumeLayout(false);
			this.menuAustrittsgrund.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.tabSonst.ResumeLayout(false);
			this.tabSonst.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.tabUrlaub.ResumeLayout(false);
			this.tabUrlaub.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
    }
}
