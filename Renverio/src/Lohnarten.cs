/*
 * Edits the wage types of a Renverio data set on two tabs, one for Bezug types and one for Abzug
 * types, each with its own LohnartAuswahl selector. datenInDialog copies the selected record into
 * the shared controls and remembers its key in displayedKey; datenAusDialog writes the controls
 * back into the record with that key. A selection or tab change always saves first and loads
 * second, and OK saves the record shown last. The dialog changes the SyroZa.Lohnart objects in
 * renverio.lohnarten in place, so nothing is buffered. Which controls are editable depends on the
 * wage type's art and on whether amounts were booked for it in earlier months.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SyroZa;

namespace Renverio
{
	public class Lohnarten : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage bezuege;
		private System.Windows.Forms.TabPage abzuege;
		private System.Windows.Forms.CheckBox stpfl;
		private System.Windows.Forms.CheckBox svpfl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button Ok;
		/// <summary>
		/// The parameterless constructor leaves this null and wires no selection events, so only
		/// the two-argument constructor gives a working dialog.
		/// </summary>
		private SyroZa.Renverio renverio;
		private System.Windows.Forms.Panel panelUnten;
		private System.Windows.Forms.Panel panelMitte;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.CheckBox stlohn;
		private System.Windows.Forms.ComboBox steuer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox versorgung;
		private System.Windows.Forms.CheckBox mutter;
		private System.Windows.Forms.CheckBox lstfrFahrten;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox verpflegung;
		private System.Windows.Forms.CheckBox doppelt;
		private System.Windows.Forms.TextBox fibuKonto;
		private System.Windows.Forms.CheckBox pauschFahrten;
		private System.Windows.Forms.CheckBox frwKV;
		private System.Windows.Forms.RadioButton Sonst;
		private System.Windows.Forms.RadioButton Lfd;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// The public Lohnart combo box of each selector is read directly for the current item and
		/// is also hooked for selection changes.
		/// </summary>
		private LohnartAuswahl auswahlBezuege;
		private LohnartAuswahl auswahlNettoabzuege;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox konto;
		private System.Windows.Forms.Button hilfe;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.CheckBox uv;
		private System.Windows.Forms.LinkLabel UVPflichtig;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox sl;
		private System.Windows.Forms.LinkLabel slBezug;
		/// <summary>
		/// Set only by datenInDialog and read only by datenAusDialog, so it decides which record
		/// the next save writes to.
		/// </summary>
		private int displayedKey = -1;

		public Lohnarten()
		{
			renverio=null;
			InitializeComponent();
		}


		/// <summary>
		/// Hooks up the selection events before init fills the lists, so the first automatic
		/// selection already goes through the save and load cycle.
		/// </summary>
		public Lohnarten(SyroZa.Renverio renverio, int lohnartKey)
		{
			this.renverio = renverio;
			InitializeComponent();
			auswahlBezuege.Lohnart.SelectedIndexChanged+=new EventHandler(Lohnart_SelectedIndexChanged);
			auswahlNettoabzuege.Lohnart.SelectedIndexChanged+=new EventHandler(Lohnart_SelectedIndexChanged);
			// Both init calls fire a selection event when they preselect an item. When the Abzug
			// selector does this, the Bezug tab is still active, so the event saves and reloads
			// the shown Bezug type rather than a deduction.
			auswahlBezuege.init(renverio, SyroZa.Lohnart.Typ.Bezug);
			auswahlNettoabzuege.init(renverio, SyroZa.Lohnart.Typ.Abzug);
			// The hint on tax-free extras is shown only when cert is off.
			if(renverio.cert) {
				linkLabel1.Visible=false;
			} else {
				linkLabel1.Visible=true;
			}
			// An unknown key leaves the first tab and whatever the selector preselected;
			// datenInDialog then needs a selected item there.
			if(renverio.lohnarten[lohnartKey]!=null) {
				SyroZa.Lohnart lohnart=renverio.lohnarten[lohnartKey];
				switch(lohnart.typ) {
					case SyroZa.Lohnart.Typ.Bezug:
						tabControl.SelectedTab=bezuege;
						auswahlBezuege.Lohnart.SelectedItem=lohnart;
						break;
					// The tab handler is not hooked yet, so switching tabs here starts no cycle.
					// Setting SelectedItem fires one: it saves the displayed Bezug type and then
					// loads from the now active Abzüge tab.
					case SyroZa.Lohnart.Typ.Abzug:
						tabControl.SelectedTab=abzuege;
						auswahlNettoabzuege.Lohnart.SelectedItem=lohnart;
						break;
				}
			}
			// Hooked only after the preselection, so the tab switches above do not trigger an
			// extra save and load.
			tabControl.SelectedIndexChanged+=new EventHandler(tabControl_SelectedIndexChanged);
			// Needed when setting SelectedItem did not change the index: then no event fired and
			// the controls would still show the first item's values.
			datenInDialog();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Ok and Cancel carry DialogResult values and serve as the form's accept and cancel
		/// buttons, so Enter also runs Ok_Click before the dialog closes as OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lohnarten));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.bezuege = new System.Windows.Forms.TabPage();
			this.slBezug = new System.Windows.Forms.LinkLabel();
			this.sl = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.UVPflichtig = new System.Windows.Forms.LinkLabel();
			this.uv = new System.Windows.Forms.CheckBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.Lfd = new System.Windows.Forms.RadioButton();
			this.Sonst = new System.Windows.Forms.RadioButton();
			this.fibuKonto = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.verpflegung = new System.Windows.Forms.CheckBox();
			this.doppelt = new System.Windows.Forms.CheckBox();
			this.pauschFahrten = new System.Windows.Forms.CheckBox();
			this.lstfrFahrten = new System.Windows.Forms.CheckBox();
			this.mutter = new System.Windows.Forms.CheckBox();
			this.frwKV = new System.Windows.Forms.CheckBox();
			this.versorgung = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.stlohn = new System.Windows.Forms.CheckBox();
			this.auswahlBezuege = new Renverio.LohnartAuswahl();
			this.steuer = new System.Windows.Forms.ComboBox();
			this.svpfl = new System.Windows.Forms.CheckBox();
			this.stpfl = new System.Windows.Forms.CheckBox();
			this.abzuege = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.konto = new System.Windows.Forms.TextBox();
			this.auswahlNettoabzuege = new Renverio.LohnartAuswahl();
			this.panelUnten = new System.Windows.Forms.Panel();
			this.hilfe = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.Ok = new System.Windows.Forms.Button();
			this.panelMitte = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl.SuspendLayout();
			this.bezuege.SuspendLayout();
			this.abzuege.SuspendLayout();
			this.panelUnten.SuspendLayout();
			this.panelMitte.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.bezuege);
			this.tabControl.Controls.Add(this.abzuege);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(5, 5);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(624, 349);
			this.tabControl.TabIndex = 0;
			// 
			// bezuege
			// 
			this.bezuege.Controls.Add(this.slBezug);
			this.bezuege.Controls.Add(this.sl);
			this.bezuege.Controls.Add(this.label4);
			this.bezuege.Controls.Add(this.UVPflichtig);
			this.bezuege.Controls.Add(this.uv);
			this.bezuege.Controls.Add(this.linkLabel1);
			this.bezuege.Controls.Add(this.label2);
			this.bezuege.Controls.Add(this.Lfd);
			this.bezuege.Controls.Add(this.Sonst);
			this.bezuege.Controls.Add(this.fibuKonto);
			this.bezuege.Controls.Add(this.label1);
			this.bezuege.Controls.Add(this.verpflegung);
			this.bezuege.Controls.Add(this.doppelt);
			this.bezuege.Controls.Add(this.pauschFahrten);
			this.bezuege.Controls.Add(this.lstfrFahrten);
			this.bezuege.Controls.Add(this.mutter);
			this.bezuege.Controls.Add(this.frwKV);
			this.bezuege.Controls.Add(this.versorgung);
			this.bezuege.Controls.Add(this.groupBox1);
			this.bezuege.Controls.Add(this.stlohn);
			this.bezuege.Controls.Add(this.auswahlBezuege);
			this.bezuege.Controls.Add(this.steuer);
			this.bezuege.Controls.Add(this.svpfl);
			this.bezuege.Controls.Add(this.stpfl);
			this.bezuege.Location = new System.Drawing.Point(4, 22);
			this.bezuege.Name = "bezuege";
			this.bezuege.Size = new System.Drawing.Size(616, 323);
			this.bezuege.TabIndex = 0;
			this.bezuege.Text = "Bezüge";
			this.bezuege.UseVisualStyleBackColor = true;
			// 
			// slBezug
			// 
			this.slBezug.AutoSize = true;
			this.slBezug.Location = new System.Drawing.Point(432, 238);
			this.slBezug.Name = "slBezug";
			this.slBezug.Size = new System.Drawing.Size(72, 13);
			this.slBezug.TabIndex = 23;
			this.slBezug.TabStop = true;
			this.slBezug.Text = "Bezug bei KG";
			this.slBezug.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.slBezug_LinkClicked);
			// 
			// sl
			// 
			this.sl.Location = new System.Drawing.Point(407, 233);
			this.sl.Name = "sl";
			this.sl.Size = new System.Drawing.Size(19, 24);
			this.sl.TabIndex = 22;
			this.toolTip.SetToolTip(this.sl, "str. Zuschlag, UV-pflichtig");
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(401, 194);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 17);
			this.label4.TabIndex = 21;
			this.label4.Text = "Besonderheiten";
			// 
			// UVPflichtig
			// 
			this.UVPflichtig.AutoSize = true;
			this.UVPflichtig.Location = new System.Drawing.Point(432, 216);
			this.UVPflichtig.Name = "UVPflichtig";
			this.UVPflichtig.Size = new System.Drawing.Size(22, 13);
			this.UVPflichtig.TabIndex = 20;
			this.UVPflichtig.TabStop = true;
			this.UVPflichtig.Text = "UV";
			this.UVPflichtig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.UVPflichtig_LinkClicked);
			// 
			// uv
			// 
			this.uv.Location = new System.Drawing.Point(406, 212);
			this.uv.Name = "uv";
			this.uv.Size = new System.Drawing.Size(19, 24);
			this.uv.TabIndex = 19;
			this.toolTip.SetToolTip(this.uv, "str. Zuschlag, UV-pflichtig");
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(252, 261);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(79, 13);
			this.linkLabel1.TabIndex = 18;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Stfr.-Zuschläge";
			this.linkLabel1.Visible = false;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.stfrZuschlaege_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(21, 142);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 20);
			this.label2.TabIndex = 6;
			this.label2.Text = "Lo&hnsteuer pauschal:";
			// 
			// Lfd
			// 
			this.Lfd.Location = new System.Drawing.Point(24, 62);
			this.Lfd.Name = "Lfd";
			this.Lfd.Size = new System.Drawing.Size(128, 24);
			this.Lfd.TabIndex = 1;
			this.Lfd.Text = "Laufender &Bezug";
			// 
			// Sonst
			// 
			this.Sonst.Checked = true;
			this.Sonst.Location = new System.Drawing.Point(24, 83);
			this.Sonst.Name = "Sonst";
			this.Sonst.Size = new System.Drawing.Size(189, 24);
			this.Sonst.TabIndex = 2;
			this.Sonst.TabStop = true;
			this.Sonst.Text = "&Einmal- bzw. sonstiger Bezug";
			// 
			// fibuKonto
			// 
			this.fibuKonto.Location = new System.Drawing.Point(90, 286);
			this.fibuKonto.Name = "fibuKonto";
			this.fibuKonto.Size = new System.Drawing.Size(78, 20);
			this.fibuKonto.TabIndex = 14;
			this.fibuKonto.Text = "Fibu-Konto";
			this.fibuKonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.fibuKonto, "Konto in der Finanzbuchhaltung (falls Übernahme per <Buchungsliste> benutzt wird)" +
        "");
			this.fibuKonto.Visible = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(21, 289);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 13;
			this.label1.Text = "Fibu-Konto";
			this.label1.Visible = false;
			// 
			// verpflegung
			// 
			this.verpflegung.Location = new System.Drawing.Point(232, 210);
			this.verpflegung.Name = "verpflegung";
			this.verpflegung.Size = new System.Drawing.Size(128, 24);
			this.verpflegung.TabIndex = 16;
			this.verpflegung.Text = "Verpfl.-&Zuschlag";
			// 
			// doppelt
			// 
			this.doppelt.Location = new System.Drawing.Point(232, 231);
			this.doppelt.Name = "doppelt";
			this.doppelt.Size = new System.Drawing.Size(152, 24);
			this.doppelt.TabIndex = 17;
			this.doppelt.Text = "Dopp. Haush.-Füh&rung";
			// 
			// pauschFahrten
			// 
			this.pauschFahrten.Location = new System.Drawing.Point(24, 231);
			this.pauschFahrten.Name = "pauschFahrten";
			this.pauschFahrten.Size = new System.Drawing.Size(144, 24);
			this.pauschFahrten.TabIndex = 11;
			this.pauschFahrten.Text = "Pauschal v&erst. Fahrten";
			// 
			// lstfrFahrten
			// 
			this.lstfrFahrten.Location = new System.Drawing.Point(24, 210);
			this.lstfrFahrten.Name = "lstfrFahrten";
			this.lstfrFahrten.Size = new System.Drawing.Size(128, 24);
			this.lstfrFahrten.TabIndex = 10;
			this.lstfrFahrten.Text = "LSt-freie &Fahrten";
			// 
			// mutter
			// 
			this.mutter.Location = new System.Drawing.Point(24, 256);
			this.mutter.Name = "mutter";
			this.mutter.Size = new System.Drawing.Size(180, 24);
			this.mutter.TabIndex = 12;
			this.mutter.Text = "&Mutterschaftsgeld u.a. (Z.15)";
			// 
			// frwKV
			// 
			this.frwKV.Location = new System.Drawing.Point(232, 191);
			this.frwKV.Name = "frwKV";
			this.frwKV.Size = new System.Drawing.Size(128, 24);
			this.frwKV.TabIndex = 15;
			this.frwKV.Text = "KV/PV-Zuschuss AG";
			// 
			// versorgung
			// 
			this.versorgung.Location = new System.Drawing.Point(24, 191);
			this.versorgung.Name = "versorgung";
			this.versorgung.Size = new System.Drawing.Size(128, 24);
			this.versorgung.TabIndex = 9;
			this.versorgung.Text = "&Versorgungsbezug";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(24, 166);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(568, 8);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			// 
			// stlohn
			// 
			this.stlohn.Location = new System.Drawing.Point(232, 84);
			this.stlohn.Name = "stlohn";
			this.stlohn.Size = new System.Drawing.Size(104, 24);
			this.stlohn.TabIndex = 4;
			this.stlohn.Text = "S&tundenlohn";
			this.toolTip.SetToolTip(this.stlohn, "Handelt es sich um einen Stundenlohn?");
			// 
			// auswahlBezuege
			// 
			this.auswahlBezuege.Location = new System.Drawing.Point(0, 0);
			this.auswahlBezuege.Name = "auswahlBezuege";
			this.auswahlBezuege.Size = new System.Drawing.Size(616, 56);
			this.auswahlBezuege.TabIndex = 0;
			// 
			// steuer
			// 
			this.steuer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.steuer.FormattingEnabled = true;
			this.steuer.Items.AddRange(new object[] {
            "(nach Tarif)",
            "pauschal 25%",
            "pauschal 20%",
            "pauschal 15%",
            "pauschal 5%",
            "pauschal 2%",
            "pauschal 30%"});
			this.steuer.Location = new System.Drawing.Point(147, 139);
			this.steuer.Name = "steuer";
			this.steuer.Size = new System.Drawing.Size(143, 21);
			this.steuer.TabIndex = 7;
			// 
			// svpfl
			// 
			this.svpfl.Location = new System.Drawing.Point(232, 63);
			this.svpfl.Name = "svpfl";
			this.svpfl.Size = new System.Drawing.Size(104, 24);
			this.svpfl.TabIndex = 3;
			this.svpfl.Text = "SV-&pflichtig";
			this.toolTip.SetToolTip(this.svpfl, "Lohnart ist sozialversicherungspflichtig?");
			// 
			// stpfl
			// 
			this.stpfl.Location = new System.Drawing.Point(232, 102);
			this.stpfl.Name = "stpfl";
			this.stpfl.Size = new System.Drawing.Size(144, 31);
			this.stpfl.TabIndex = 5;
			this.stpfl.Text = "LST-pflichtig &nach Tarif";
			this.toolTip.SetToolTip(this.stpfl, "Lohnsteuerpflichtig nach Tarif?");
			// 
			// abzuege
			// 
			this.abzuege.Controls.Add(this.label3);
			this.abzuege.Controls.Add(this.konto);
			this.abzuege.Controls.Add(this.auswahlNettoabzuege);
			this.abzuege.Location = new System.Drawing.Point(4, 22);
			this.abzuege.Name = "abzuege";
			this.abzuege.Size = new System.Drawing.Size(616, 323);
			this.abzuege.TabIndex = 2;
			this.abzuege.Text = "Abzüge";
			this.abzuege.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(28, 86);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Fibu-Konto";
			this.toolTip.SetToolTip(this.label3, "Voreinstellung 1745 (SKR 03/3725 (SKR 04)");
			this.label3.Click += new System.EventHandler(this.label3_Click);
			// 
			// konto
			// 
			this.konto.Location = new System.Drawing.Point(108, 83);
			this.konto.Name = "konto";
			this.konto.Size = new System.Drawing.Size(100, 20);
			this.konto.TabIndex = 1;
			this.konto.Text = "Fibu-Konto";
			this.konto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// auswahlNettoabzuege
			// 
			this.auswahlNettoabzuege.Location = new System.Drawing.Point(0, 0);
			this.auswahlNettoabzuege.Name = "auswahlNettoabzuege";
			this.auswahlNettoabzuege.Size = new System.Drawing.Size(616, 56);
			this.auswahlNettoabzuege.TabIndex = 0;
			// 
			// panelUnten
			// 
			this.panelUnten.Controls.Add(this.hilfe);
			this.panelUnten.Controls.Add(this.Cancel);
			this.panelUnten.Controls.Add(this.Ok);
			this.panelUnten.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelUnten.Location = new System.Drawing.Point(0, 359);
			this.panelUnten.Name = "panelUnten";
			this.panelUnten.Size = new System.Drawing.Size(634, 48);
			this.panelUnten.TabIndex = 1;
			// 
			// hilfe
			// 
			this.hilfe.DialogResult = System.Windows.Forms.DialogResult.None;
			this.hilfe.Location = new System.Drawing.Point(273, 13);
			this.hilfe.Name = "hilfe";
			this.hilfe.Size = new System.Drawing.Size(88, 23);
			this.hilfe.TabIndex = 2;
			this.hilfe.Text = "&Hilfe";
			this.hilfe.Click += new System.EventHandler(this.hilfe_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(508, 13);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(88, 23);
			this.Cancel.TabIndex = 1;
			this.Cancel.Text = "&Abbrechen";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Ok
			// 
			this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new System.Drawing.Point(400, 13);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(88, 23);
			this.Ok.TabIndex = 0;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// panelMitte
			// 
			this.panelMitte.Controls.Add(this.tabControl);
			this.panelMitte.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMitte.Location = new System.Drawing.Point(0, 0);
			this.panelMitte.Name = "panelMitte";
			this.panelMitte.Padding = new System.Windows.Forms.Padding(5);
			this.panelMitte.Size = new System.Drawing.Size(634, 359);
			this.panelMitte.TabIndex = 0;
			// 
			// Lohnarten
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(634, 407);
			this.Controls.Add(this.panelMitte);
			this.Controls.Add(this.panelUnten);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Lohnarten";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lohnarten";
			this.tabControl.ResumeLayout(false);
			this.bezuege.ResumeLayout(false);
			this.bezuege.PerformLayout();
			this.abzuege.ResumeLayout(false);
			this.abzuege.PerformLayout();
			this.panelUnten.ResumeLayout(false);
			this.panelMitte.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns the wage type chosen on the active tab; this can be null if that selector has no
		/// selection.
		/// </summary>
		private SyroZa.Lohnart getSelectedLohnart()
		{
			SyroZa.Lohnart lohnart;
			if(tabControl.SelectedTab==bezuege) {
				lohnart = (SyroZa.Lohnart)auswahlBezuege.Lohnart.SelectedItem;
			} else if(tabControl.SelectedTab==abzuege) {
				lohnart = (SyroZa.Lohnart)auswahlNettoabzuege.Lohnart.SelectedItem;
			} else {
				throw new Exception("Lohnarten.getSelectedLohnart : Keine Tab-Page gewählt.");
			}
			return lohnart;
		}

		/// <summary>
		/// beschaeft and textfeld types lock every control. Zahlung types unlock all flags unless a
		/// recent month booked an amount for them. Any other art changes no Enabled state, so the
		/// controls keep the state left by the previous wage type.
		/// </summary>
		private void datenInDialog() {
			SyroZa.Lohnart lohnart=getSelectedLohnart();
			// Returning here leaves displayedKey unchanged, so a later save still goes to the
			// record shown before.
			if(lohnart==null) return;
			// The combo box order is fixed by the items list in InitializeComponent: index 0 is
			// tariff, 1 to 6 are 25, 20, 15, 5, 2 and 30 percent. Reordering the items breaks this
			// mapping and the one in datenAusDialog.
			switch(lohnart.steuer) {
				case SyroZa.Lohnart.Steuer.pausch25:
					steuer.SelectedIndex=1;
					break;
				case SyroZa.Lohnart.Steuer.pausch20:
					steuer.SelectedIndex=2;
					break;
				case SyroZa.Lohnart.Steuer.pausch15:
					steuer.SelectedIndex=3;
					break;
				case SyroZa.Lohnart.Steuer.pausch5:
					steuer.SelectedIndex=4;
					break;
				case SyroZa.Lohnart.Steuer.pausch2:
					steuer.SelectedIndex=5;
					break;
				case SyroZa.Lohnart.Steuer.pausch30:
					steuer.SelectedIndex=6;
					break;
				default:
					// Every steuer value not listed, tariff included, is shown as index 0.
					steuer.SelectedIndex=0;
					break;
			}
			stpfl.Checked=lohnart.stpfl;
			svpfl.Checked=lohnart.svpfl;
			stlohn.Checked=lohnart.stlohn;
			// Both radio buttons are set explicitly, so the pair always matches the sonst flag.
			Sonst.Checked=lohnart.sonst;
			Lfd.Checked=!lohnart.sonst;
			versorgung.Checked=lohnart.versorgung;
			lstfrFahrten.Checked=lohnart.lstfrFahrten;
			pauschFahrten.Checked=lohnart.pauschFahrten;
			mutter.Checked=lohnart.mutter;
			frwKV.Checked=lohnart.frwKV;
			verpflegung.Checked=lohnart.verpflegung;
			doppelt.Checked=lohnart.doppelt;
			uv.Checked=lohnart.uv;
			// sl is only set when cert is on; otherwise it keeps its previous state, and
			// datenAusDialog never writes it back.
			if(renverio.cert) {
				if(lohnart.key==11 || lohnart.key==12) {
					sl.Checked=true;
				} else {
					sl.Checked=false;
				}
			}
			// konto sits on the Abzüge tab but is also filled and read back for Bezug types, so a
			// Bezug's account survives a save while its own tab is shown.
			fibuKonto.Text="";
			// A ledger account of 0 means none and is shown as an empty box; datenAusDialog turns
			// an empty or non-numeric box back into 0.
			if(lohnart.fibuKonto==0) {
				konto.Text="";
			} else {
				konto.Text=lohnart.fibuKonto.ToString();
			}
			// Remembers which wage type the controls show, so the next selection change can write
			// these values back to the right record before loading the new one.
			displayedKey=lohnart.key;
			// Starts false so that only payment-type wage types can ever unlock the full set of
			// flags; beschaeft and textfeld types keep everything disabled.
			bool zahlungen=false;
			if(lohnart.art==SyroZa.Lohnart.Art.beschaeft || lohnart.art==SyroZa.Lohnart.Art.textfeld) {
				stpfl.Enabled=false;
				svpfl.Enabled=false;
				stlohn.Enabled=false;
				Sonst.Enabled=false;
				Lfd.Enabled=false;
				versorgung.Enabled=false;
				lstfrFahrten.Enabled=false;
				pauschFahrten.Enabled=false;
				mutter.Enabled=false;
				frwKV.Enabled=false;
				verpflegung.Enabled=false;
				doppelt.Enabled=false;
				fibuKonto.Enabled=false;
				steuer.Enabled=false;
				sl.Enabled=false;
				uv.Enabled=false;
			}
			if(lohnart.art==SyroZa.Lohnart.Art.zahlung) {
				zahlungen=true;
				SyroZa.Person p;
				SyroZa.Gehaltsposten gp;
				SyroZa.Lohnart l;
				// With 30 months, m runs from 28 down to 5 before n reaches zero. With 10 months
				// it runs from 8 down to 2, so only seven months are checked.
				int n=24;
				// Walks months from the second-to-last back to index 2, so the newest month and
				// indexes 0 and 1 are never inspected; at most 24 months are checked because n
				// counts down from 24 and stops the loop at zero.
				for(int m=renverio.monate.Count-2; m>1; m--) { // Im ersten Monat besteht noch uneingeschraenkte Einflussmoeglichkeit
					foreach(string ident in renverio.monate[m].personen.Keys) {
						p=(SyroZa.Person)renverio.monate[m].personen[ident];
						for(int i=0; i<p.an.gehaltsposten.Count; i++) {
							gp=(SyroZa.Gehaltsposten)p.an.gehaltsposten[i];
							l=renverio.lohnarten[gp.lohnart];
							// Salary items whose wage-type key is no longer in the table are
							// skipped instead of failing.
							if(l!=null) {
								if(l.key==lohnart.key) {
									if(gp.betrag!=0) {
										// Any non-zero amount booked for this wage type in a
										// checked month locks the tax and insurance flags; amounts
										// of exactly zero do not count as bookings.
										zahlungen=false;
										break;
									}
								}
							}
						}
						// The inner break only leaves the loop over salary items, so this check is
						// needed to also stop scanning further persons of the same month.
						if(!zahlungen) {
							break;
						}
					}
					n--;
					if(!zahlungen || n<=0) {
						break;
					}
				}		
			}
			if(zahlungen==true) {
				stpfl.Enabled=true;
				svpfl.Enabled=true;
				stlohn.Enabled=true;
				Sonst.Enabled=true;
				Lfd.Enabled=true;
				versorgung.Enabled=true;
				lstfrFahrten.Enabled=true;
				pauschFahrten.Enabled=true;
				mutter.Enabled=true;
				frwKV.Enabled=true;
				verpflegung.Enabled=true;
				doppelt.Enabled=true;
				fibuKonto.Enabled=true;
				steuer.Enabled=true;
				sl.Enabled=true;
				uv.Enabled=true;
			} else if(lohnart.art==SyroZa.Lohnart.Art.zahlung) {
				stpfl.Enabled=false;
				svpfl.Enabled=false;
				stlohn.Enabled=false;
				Sonst.Enabled=false;
				Lfd.Enabled=false;
				versorgung.Enabled=true;// Haendlisch nachtragen
				lstfrFahrten.Enabled=true;// Haendlisch nachtragen
				pauschFahrten.Enabled=true;// Haendlisch nachtragen
				mutter.Enabled=true;// Haendlisch nachtragen
				frwKV.Enabled=false;
				verpflegung.Enabled=true;// Haendlisch nachtragen
				doppelt.Enabled=true;// Haendlisch nachtragen
				fibuKonto.Enabled=true;// Haendlisch nachtraeglich
				steuer.Enabled=false;
				sl.Enabled=false;
				uv.Enabled=false;
			}
		}

		/// <summary>
		/// Writes the controls back into the wage type that was last displayed. The ledger account
		/// is saved for every kind, but all flags only for payment types.
		/// </summary>
		private void datenAusDialog() {
			// -1 means nothing has been displayed yet, which happens when the first selection
			// event fires during construction.
			if(displayedKey<0) {
				return;
			}
			SyroZa.Lohnart lohnart;
			// Any exception from the lookup is treated like a missing record, and nothing is
			// saved.
			try {
				lohnart=renverio.lohnarten[displayedKey];
			}	catch {
				return;
			}
			if(lohnart==null) {
				return;
			}
			// slbezug is only ever switched on here, never off.
			if(renverio.cert) {
				if(lohnart.key==11 || lohnart.key==12) {
					lohnart.slbezug=true;
				}
			}
			// Convert.ToInt32 throws on text that is not a number and on values beyond the int
			// range. For example, "1745" is stored as 1745, but "99999999999" or "17a5" becomes 0.
			try {
				if(konto.Text!="") {
					lohnart.fibuKonto=Convert.ToInt32(konto.Text);
				} else {
					lohnart.fibuKonto=0;
				}
			} catch {
				lohnart.fibuKonto=0;
			}
			if(lohnart.art!=SyroZa.Lohnart.Art.zahlung) {
				return;
			}
			// Disabled boxes are read as well. They still hold the values datenInDialog loaded, so
			// locked flags are written back unchanged.
			lohnart.stpfl=stpfl.Checked;
			lohnart.svpfl=svpfl.Checked;
			lohnart.sonst=Sonst.Checked;
			lohnart.stlohn=stlohn.Checked;
			lohnart.versorgung=versorgung.Checked;
			lohnart.lstfrFahrten=lstfrFahrten.Checked;
			lohnart.pauschFahrten=pauschFahrten.Checked;
			lohnart.mutter=mutter.Checked;
			lohnart.frwKV=frwKV.Checked;
			lohnart.verpflegung=verpflegung.Checked;
			lohnart.doppelt=doppelt.Checked;
			lohnart.uv=uv.Checked;
			// Wage types taxed by tariff are never marked as accident-insurance extras, so the uv
			// box is ignored once stpfl is set.
			if(lohnart.stpfl) {
				lohnart.uv=false;
			}
			// Any flat rate clears stpfl and uv, whatever the boxes show.
			switch(steuer.SelectedIndex) {
				case 1:
					lohnart.steuer=SyroZa.Lohnart.Steuer.pausch25;
					lohnart.stpfl=false;
					lohnart.uv=false;
					break;
				case 2:
					lohnart.steuer=SyroZa.Lohnart.Steuer.pausch20;
					lohnart.stpfl=false;
					lohnart.uv=false;
					break;
				// Example: with stpfl and uv checked and 15 percent chosen, the record ends with
				// pausch15, stpfl false and uv false.
				case 3:
					lohnart.steuer=SyroZa.Lohnart.Steuer.pausch15;
					lohnart.stpfl=false;
					lohnart.uv=false;
					break;
				case 4:
					lohnart.steuer=SyroZa.Lohnart.Steuer.pausch5;
					lohnart.stpfl=false;
					lohnart.uv=false;
					break;
				// A 2 percent flat rate forces social-insurance liability, and the user is told
				// about the change.
				case 5:
					lohnart.steuer=SyroZa.Lohnart.Steuer.pausch2;
					lohnart.stpfl=false;
					lohnart.uv=false;
					if(lohnart.svpfl==false) {
						MessageBox.Show("\nEine Lohnart mit 2% pauschaler Lohnsteuer\nist immer sv-pflichtig.\n\nDie angezeigte Lohnart wird automatisch\n sv-pflichtig gesetzt.",
							"Lohnarten", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						lohnart.svpfl=true;
					}
					break;
				case 6:
					lohnart.steuer=SyroZa.Lohnart.Steuer.pausch30;
					lohnart.stpfl=false;
					lohnart.uv=false;
					break;
				// Index 0 (tariff) and an empty selection of -1 both store nein, which
				// datenInDialog shows again as index 0.
				default:
					lohnart.steuer=SyroZa.Lohnart.Steuer.nein;
					break;
			}
		}
		
		/// <summary>
		/// Saves the old selection before showing the new one; swapping the two calls would
		/// overwrite the new wage type with the old values.
		/// </summary>
		private void Lohnart_SelectedIndexChanged(object sender, EventArgs e)
		{
			datenAusDialog();
			datenInDialog();
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// If the newly shown tab has no selection, nothing is saved or loaded. displayedKey
			// then still names the type from the other tab.
			if(getSelectedLohnart()!=null) {
				Lohnart_SelectedIndexChanged(sender, e);
			}
		}
		
		/// <summary>
		/// Only OK saves; Cancel closes without writing back the wage type currently displayed, but
		/// wage types left earlier by switching the selection stay changed.
		/// </summary>
		private void Ok_Click(object sender, EventArgs e)
		{
			// The button's DialogResult closes the form only after this handler returns, so the
			// shown record is saved before the caller sees OK.
			datenAusDialog();
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
		}

		private void label3_Click(object sender, EventArgs e)
		{
		
		}
		/// <summary>
		/// This handler and the three link handlers below only show fixed message texts and change
		/// no data.
		/// </summary>
		private void hilfe_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("\nLohnarten ergänzen mit 'Neu'\nBeispiel: Pensionsfond\n\nEine Zahlung in einen Pensionsfond ist ein laufender Bezug.\nDieser wird nachgelagert versteuert und ist deshalb nicht SV-\nund nicht LSt-pflichtig. Ein Häkchen ist zu setzen bei Versorgungs-\nbezug, damit der Betrag in der LSt-Bescheinigung ausgewiesen wird.\n\nUnter Lohnarten <Abzug> ist eine Nettolohnart zu bilden. Als Bezeichnung\neignet sich der Name des Pensionsfonds. Auf diese Weise wird die vertragliche\nVereinbarung in die Lohnabrechnung aufgenommen (Die Auszahlung bleibt gleich).\n\nBeispiel: Sachbezug" +
				"\nAnalog könnte ein Sachbezug (bis 35 EUR) in Form von Benzin als Lohnart 'Treibstoff'" +
				"\nmit Kennzeichnung als lfd. Bezug, nicht SV- und nicht LSt-pfl. definiert werden." +
				"\nVoraussetzung ist 'Sachbezug', also nicht Geld für Benzin sondern Benzin." + 
				"\nDieser Sachbezug wäre ebenfalls unter Abzug abzuziehen." +
				"\n \n"
				, "Lohnarten", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void stfrZuschlaege_Click(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show("\nSteuerfreie Zuschläge werden zweckmäßigerweise mit Excel-Tabelle" +
				"\nvorberechnet.\n\nBeispiel:\n           Gesamt    17-20 Uhr 20- 0 Uhr " + 
				"\n01.01.07      7         3         4 " +
				"\n31.01.07      5         3         2 " +
				"\nSumme        12         6         6 " +
				"\nStLohn    15,00                     " +
				"\nZuschlag                       3,75 " +
				"\nGehalt   180,00                     " +
				"\nStfrei       22,50           22,50 " +
				"\n \nFür den steuerfreien Zuschlag von 22,50 ist eine Lohnart mit den Eigenschaften" +
				"\nlfd. Bezug, steuer- und sv-frei zu bilden.", "Steuerfreie Zuschläge", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void UVPflichtig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show("\nUV-pflichtiger Zuschlag, st- u. svfrei," +
				"\nin diesem Ausnahmefall ankreuzen." +
				"\n\nBeitragspflichtig in der Unfallversicherung" +
				"\nist das stpfl. Engelt (incl. pauschalverst.)" + 
				"\nzzgl. steuer- und svfreier Zuschläge." +
				"\n", "St- und svfreie Zuschläge, UV-pflichtig", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);		
		}

		private void slBezug_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show("\nDiese Lohnart kann bei Bezug von" +
				"\nEntgeltersatzleistungen in Grenzen SV-frei" +
				"\n" +
				"\ngezahlt werden (z.B. VWL, KFZ-Nutzung," +
				"\nvgl. § 23c SGB IV)." +
				"\n", "Lohnarten bei Entgeltersatzleistungen, § 23c SGB IV", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);		
		}
	}
}
