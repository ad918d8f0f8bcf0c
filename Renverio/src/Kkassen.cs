/*
 * Shows a dialog that lists the funds in renverio.kkassen on five tabs by their type, and shows
 * the selected fund's rates and the month-wide rates from ProgrammDaten for the month chosen in
 * Jahr. The constructor fills Jahr from renverio.monate and then either selects a tab or loads the
 * list itself. A tab change moves the single shared Panel and calls listeAktualisieren, which
 * rebuilds Liste and reselects the fund whose key is in bn. Changes in Liste or Jahr run
 * Liste_SelectedIndexChanged, which sets the month on the fund, fills the fields and keeps bn in
 * step with the selection. Download fetches new rate data through kkassen.download and rebuilds
 * the list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BC;
using SyroZa;

namespace Renverio
{
public class Kkassen : System.Windows.Forms.Form
	{
	/// <summary>
	/// In the designer only tabPageEK holds controls. The other pages are empty until
	/// tabControl_SelectedIndexChanged moves Panel onto them.
	/// </summary>
	private System.Windows.Forms.TabPage tabPageEK;
	private System.Windows.Forms.TabPage tabPageAOK;
	private System.Windows.Forms.TabPage tabPageIKK;
	private System.Windows.Forms.TabPage tabPageBKK;
	private System.Windows.Forms.TabPage tabPageVSW;
	private System.Windows.Forms.Panel Panel;
	private System.Windows.Forms.ListBox Liste;
	private System.Windows.Forms.GroupBox Daten;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Button Download;
	private System.Windows.Forms.TextBox Allg;
	private System.Windows.Forms.TextBox Erh;
	private System.Windows.Forms.TextBox Erm;
	private System.Windows.Forms.TextBox U11;
	private System.Windows.Forms.TextBox U12;
	private System.Windows.Forms.TextBox U13;
	private System.Windows.Forms.TextBox U2;
	private System.Windows.Forms.TabControl tabControl;

	private System.ComponentModel.Container components = null;
	private System.Windows.Forms.Button Ok;
	private System.Windows.Forms.Button Abbrechen;
	/// <summary>
	/// Supplies the month list (monate) and the funds (kkassen). It is passed in by the caller and
	/// this form does not dispose it.
	/// </summary>
	private SyroZa.Renverio renverio;
	private System.Windows.Forms.TextBox E13;
	private System.Windows.Forms.TextBox E12;
	private System.Windows.Forms.TextBox E11;
	private System.Windows.Forms.TextBox E14;
	private System.Windows.Forms.TextBox U14;
	private System.Windows.Forms.Label label8;
	/// <summary>
	/// Holds month entries in the form "MM/YYYY" despite its name. Both handlers parse Jahr.Text by
	/// character position, so that format must not change.
	/// </summary>
	private System.Windows.Forms.ComboBox Jahr;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.TextBox stand;
	private System.Windows.Forms.Label label10;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.Label label12;
	private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox IU;
    private System.Windows.Forms.TextBox AV;
    private System.Windows.Forms.TextBox PV;
    private System.Windows.Forms.TextBox RV;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox DurchschnittAuf;
    private TextBox KVauf;
    private Label label16;
    private Label label15;

	/// <summary>
	/// Key of the selected fund in renverio.kkassen. It starts as the constructor argument, is
	/// rewritten by Liste_SelectedIndexChanged and is read by listeAktualisieren to reselect the
	/// fund. Because it is public, the caller can read it once the dialog has closed.
	/// </summary>
	public string bn;

	public Kkassen(SyroZa.Renverio renverio,string bn,SyroZa.Monat aktmonat)
		{
		this.bn = bn;
		this.renverio = renverio;
		// Must run before any control is touched, because the controls are created there.
		InitializeComponent();

		int x = -1;

		// Removes the designer's placeholder entries "2007" and "2006", so that only months built
		// from renverio.monate remain.
		Jahr.Items.Clear();
		for(int i = 0; i < renverio.monate.Count; i++)
			{
			SyroZa.Monat month = renverio.monate[i];
			// x keeps the index of the added entry so the month passed in can be preselected.
			x = Jahr.Items.Add(string.Format("{0:00}/{1}",month.monat,month.jahr));
            if (aktmonat == month)
                {
                // Changing the selected month raises Jahr_SelectedIndexChanged, which refreshes
                // the rate fields.
                Jahr.SelectedIndex = x;
                }
            }
		this.bn = bn;
		// Selecting another tab raises SelectedIndexChanged, which reloads the list. The first tab
		// is already selected, so the default case has to load the list itself.
		if(bn != null && bn != "" && renverio.kkassen[bn] != null)
			{
			switch(renverio.kkassen[bn].type)
				{
  				case "AOK": tabControl.SelectedTab = tabPageAOK; break;
				case "IKK": tabControl.SelectedTab = tabPageIKK; break;
				case "BKK": tabControl.SelectedTab = tabPageBKK; break;
				case "VSW": tabControl.SelectedTab = tabPageVSW; break;
				default: listeAktualisieren(); break;
				}
			}
		else
			{
			    listeAktualisieren();
                // With no fund given, the first entry of the first tab is preselected (none before
                // the first download of the rate files).
                if (Liste.Items.Count > 0) Liste.SelectedIndex = 0;
            }

		// Datum der Beitragssätze aus Datei ermitteln
		string file = "kkSaetze.xml";
		// The update date is the last write time of the rate file. The field keeps its designer
		// text if the file does not exist.
		file = Path.Combine(renverio.kkassen.getPathKK(), "KkSaetze.xml");
		if(File.Exists(file))
			{
			// Directory.GetLastWriteTime also accepts a file path. Only the short date part is
			// shown.
			DateTime d = Directory.GetLastWriteTime(file);
			stand.Text = d.ToShortDateString();
			}
		}

	/// <summary>
	/// Die verwendeten Ressourcen bereinigen.
	/// </summary>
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

	#region Vom Windows Form-Designer generierter Code

	/// <summary>
	/// Erforderliche Methode für die Designerunterstützung.
	/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
	/// </summary>
	private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Kkassen));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageEK = new System.Windows.Forms.TabPage();
            this.Panel = new System.Windows.Forms.Panel();
            this.DurchschnittAuf = new System.Windows.Forms.TextBox();
            this.Daten = new System.Windows.Forms.GroupBox();
            this.KVauf = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.IU = new System.Windows.Forms.TextBox();
            this.AV = new System.Windows.Forms.TextBox();
            this.PV = new System.Windows.Forms.TextBox();
            this.RV = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.E14 = new System.Windows.Forms.TextBox();
            this.U14 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.E13 = new System.Windows.Forms.TextBox();
            this.E12 = new System.Windows.Forms.TextBox();
            this.E11 = new System.Windows.Forms.TextBox();
            this.U2 = new System.Windows.Forms.TextBox();
            this.U13 = new System.Windows.Forms.TextBox();
            this.U12 = new System.Windows.Forms.TextBox();
            this.U11 = new System.Windows.Forms.TextBox();
            this.Erm = new System.Windows.Forms.TextBox();
            this.Erh = new System.Windows.Forms.TextBox();
            this.Allg = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.Liste = new System.Windows.Forms.ListBox();
            this.Jahr = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.stand = new System.Windows.Forms.TextBox();
            this.tabPageAOK = new System.Windows.Forms.TabPage();
            this.tabPageIKK = new System.Windows.Forms.TabPage();
            this.tabPageBKK = new System.Windows.Forms.TabPage();
            this.tabPageVSW = new System.Windows.Forms.TabPage();
            this.Ok = new System.Windows.Forms.Button();
            this.Abbrechen = new System.Windows.Forms.Button();
            this.Download = new System.Windows.Forms.Button();
            this.tabControl.SuspendLayout();
            this.tabPageEK.SuspendLayout();
            this.Panel.SuspendLayout();
            this.Daten.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageEK);
            this.tabControl.Controls.Add(this.tabPageAOK);
            this.tabControl.Controls.Add(this.tabPageIKK);
            this.tabControl.Controls.Add(this.tabPageBKK);
            this.tabControl.Controls.Add(this.tabPageVSW);
            this.tabControl.Location = new System.Drawing.Point(16, 16);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(560, 454);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageEK
            // 
            this.tabPageEK.Controls.Add(this.Panel);
            this.tabPageEK.Location = new System.Drawing.Point(4, 22);
            this.tabPageEK.Name = "tabPageEK";
            this.tabPageEK.Size = new System.Drawing.Size(552, 428);
            this.tabPageEK.TabIndex = 0;
            this.tabPageEK.Text = "EK/BKNP/See";
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.DurchschnittAuf);
            this.Panel.Controls.Add(this.Daten);
            this.Panel.Controls.Add(this.label15);
            this.Panel.Controls.Add(this.Liste);
            this.Panel.Controls.Add(this.Jahr);
            this.Panel.Controls.Add(this.label9);
            this.Panel.Controls.Add(this.label10);
            this.Panel.Controls.Add(this.stand);
            this.Panel.Location = new System.Drawing.Point(8, 8);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(536, 417);
            this.Panel.TabIndex = 0;
            // 
            // DurchschnittAuf
            // 
            this.DurchschnittAuf.Enabled = false;
            this.DurchschnittAuf.Location = new System.Drawing.Point(427, 356);
            this.DurchschnittAuf.Name = "DurchschnittAuf";
            this.DurchschnittAuf.Size = new System.Drawing.Size(80, 20);
            this.DurchschnittAuf.TabIndex = 35;
            this.DurchschnittAuf.Text = "textBox7";
            this.DurchschnittAuf.Visible = false;
            // 
            // Daten
            // 
            this.Daten.Controls.Add(this.KVauf);
            this.Daten.Controls.Add(this.label16);
            this.Daten.Controls.Add(this.IU);
            this.Daten.Controls.Add(this.AV);
            this.Daten.Controls.Add(this.PV);
            this.Daten.Controls.Add(this.RV);
            this.Daten.Controls.Add(this.label14);
            this.Daten.Controls.Add(this.label13);
            this.Daten.Controls.Add(this.label12);
            this.Daten.Controls.Add(this.label11);
            this.Daten.Controls.Add(this.E14);
            this.Daten.Controls.Add(this.U14);
            this.Daten.Controls.Add(this.label8);
            this.Daten.Controls.Add(this.E13);
            this.Daten.Controls.Add(this.E12);
            this.Daten.Controls.Add(this.E11);
            this.Daten.Controls.Add(this.U2);
            this.Daten.Controls.Add(this.U13);
            this.Daten.Controls.Add(this.U12);
            this.Daten.Controls.Add(this.U11);
            this.Daten.Controls.Add(this.Erm);
            this.Daten.Controls.Add(this.Erh);
            this.Daten.Controls.Add(this.Allg);
            this.Daten.Controls.Add(this.label7);
            this.Daten.Controls.Add(this.label6);
            this.Daten.Controls.Add(this.label5);
            this.Daten.Controls.Add(this.label4);
            this.Daten.Controls.Add(this.label3);
            this.Daten.Controls.Add(this.label2);
            this.Daten.Controls.Add(this.label1);
            this.Daten.Location = new System.Drawing.Point(312, 41);
            this.Daten.Name = "Daten";
            this.Daten.Size = new System.Drawing.Size(216, 299);
            this.Daten.TabIndex = 1;
            this.Daten.TabStop = false;
            this.Daten.Text = "Beitragssätze der gewählten Kasse";
            // 
            // KVauf
            // 
            this.KVauf.Enabled = false;
            this.KVauf.Location = new System.Drawing.Point(115, 267);
            this.KVauf.Name = "KVauf";
            this.KVauf.Size = new System.Drawing.Size(80, 20);
            this.KVauf.TabIndex = 37;
            this.KVauf.Text = "textBox7";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(27, 270);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 23);
            this.label16.TabIndex = 36;
            this.label16.Text = "Zusatzbeitrag";
            // 
            // IU
            // 
            this.IU.Enabled = false;
            this.IU.Location = new System.Drawing.Point(161, 241);
            this.IU.Name = "IU";
            this.IU.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.IU.Size = new System.Drawing.Size(36, 20);
            this.IU.TabIndex = 33;
            // 
            // AV
            // 
            this.AV.Enabled = false;
            this.AV.Location = new System.Drawing.Point(161, 218);
            this.AV.Name = "AV";
            this.AV.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.AV.Size = new System.Drawing.Size(36, 20);
            this.AV.TabIndex = 32;
            // 
            // PV
            // 
            this.PV.Enabled = false;
            this.PV.Location = new System.Drawing.Point(69, 241);
            this.PV.Name = "PV";
            this.PV.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PV.Size = new System.Drawing.Size(36, 20);
            this.PV.TabIndex = 31;
            // 
            // RV
            // 
            this.RV.Enabled = false;
            this.RV.Location = new System.Drawing.Point(69, 218);
            this.RV.Name = "RV";
            this.RV.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RV.Size = new System.Drawing.Size(36, 20);
            this.RV.TabIndex = 30;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(27, 245);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(26, 16);
            this.label14.TabIndex = 29;
            this.label14.Text = "PV";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(115, 223);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 16);
            this.label13.TabIndex = 28;
            this.label13.Text = "AV";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(27, 221);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 16);
            this.label12.TabIndex = 27;
            this.label12.Text = "RV";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(115, 245);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 16);
            this.label11.TabIndex = 26;
            this.label11.Text = "IU";
            // 
            // E14
            // 
            this.E14.Enabled = false;
            this.E14.Location = new System.Drawing.Point(159, 169);
            this.E14.Name = "E14";
            this.E14.Size = new System.Drawing.Size(36, 20);
            this.E14.TabIndex = 21;
            // 
            // U14
            // 
            this.U14.Enabled = false;
            this.U14.Location = new System.Drawing.Point(115, 169);
            this.U14.Name = "U14";
            this.U14.Size = new System.Drawing.Size(36, 20);
            this.U14.TabIndex = 20;
            this.U14.Text = "textBox6";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(27, 172);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 23);
            this.label8.TabIndex = 19;
            this.label8.Text = "U1(4)";
            // 
            // E13
            // 
            this.E13.Enabled = false;
            this.E13.Location = new System.Drawing.Point(159, 146);
            this.E13.Name = "E13";
            this.E13.Size = new System.Drawing.Size(36, 20);
            this.E13.TabIndex = 18;
            // 
            // E12
            // 
            this.E12.Enabled = false;
            this.E12.Location = new System.Drawing.Point(159, 123);
            this.E12.Name = "E12";
            this.E12.Size = new System.Drawing.Size(36, 20);
            this.E12.TabIndex = 17;
            // 
            // E11
            // 
            this.E11.Enabled = false;
            this.E11.Location = new System.Drawing.Point(159, 100);
            this.E11.Name = "E11";
            this.E11.Size = new System.Drawing.Size(36, 20);
            this.E11.TabIndex = 16;
            // 
            // U2
            // 
            this.U2.Enabled = false;
            this.U2.Location = new System.Drawing.Point(115, 192);
            this.U2.Name = "U2";
            this.U2.Size = new System.Drawing.Size(80, 20);
            this.U2.TabIndex = 13;
            this.U2.Text = "textBox7";
            // 
            // U13
            // 
            this.U13.Enabled = false;
            this.U13.Location = new System.Drawing.Point(115, 146);
            this.U13.Name = "U13";
            this.U13.Size = new System.Drawing.Size(36, 20);
            this.U13.TabIndex = 11;
            this.U13.Text = "textBox6";
            // 
            // U12
            // 
            this.U12.Enabled = false;
            this.U12.Location = new System.Drawing.Point(115, 123);
            this.U12.Name = "U12";
            this.U12.Size = new System.Drawing.Size(36, 20);
            this.U12.TabIndex = 9;
            this.U12.Text = "textBox5";
            // 
            // U11
            // 
            this.U11.Enabled = false;
            this.U11.Location = new System.Drawing.Point(115, 100);
            this.U11.Name = "U11";
            this.U11.Size = new System.Drawing.Size(36, 20);
            this.U11.TabIndex = 7;
            this.U11.Text = "textBox4";
            // 
            // Erm
            // 
            this.Erm.Enabled = false;
            this.Erm.Location = new System.Drawing.Point(115, 77);
            this.Erm.Name = "Erm";
            this.Erm.Size = new System.Drawing.Size(80, 20);
            this.Erm.TabIndex = 5;
            this.Erm.Text = "textBox3";
            // 
            // Erh
            // 
            this.Erh.Enabled = false;
            this.Erh.Location = new System.Drawing.Point(115, 54);
            this.Erh.Name = "Erh";
            this.Erh.Size = new System.Drawing.Size(80, 20);
            this.Erh.TabIndex = 3;
            this.Erh.Text = "textBox2";
            // 
            // Allg
            // 
            this.Allg.Enabled = false;
            this.Allg.Location = new System.Drawing.Point(115, 30);
            this.Allg.Name = "Allg";
            this.Allg.Size = new System.Drawing.Size(80, 20);
            this.Allg.TabIndex = 1;
            this.Allg.Text = "textBox1";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(27, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 23);
            this.label7.TabIndex = 12;
            this.label7.Text = "U2";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(27, 149);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 23);
            this.label6.TabIndex = 10;
            this.label6.Text = "U1(3)";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(27, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 23);
            this.label5.TabIndex = 8;
            this.label5.Text = "U1(2)";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(27, 103);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 6;
            this.label4.Text = "U1(1)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(27, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "Ermäßigt";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Erhöht";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(27, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Allgemein";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(309, 359);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(114, 23);
            this.label15.TabIndex = 34;
            this.label15.Text = "durchschn. Zus.beitr.";
            this.label15.Visible = false;
            // 
            // Liste
            // 
            this.Liste.Location = new System.Drawing.Point(8, 8);
            this.Liste.Name = "Liste";
            this.Liste.Size = new System.Drawing.Size(280, 394);
            this.Liste.TabIndex = 0;
            this.Liste.SelectedIndexChanged += new System.EventHandler(this.Liste_SelectedIndexChanged);
            // 
            // Jahr
            // 
            this.Jahr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Jahr.FormattingEnabled = true;
            this.Jahr.Items.AddRange(new object[] {
            "2007",
            "2006"});
            this.Jahr.Location = new System.Drawing.Point(427, 8);
            this.Jahr.Name = "Jahr";
            this.Jahr.Size = new System.Drawing.Size(80, 21);
            this.Jahr.TabIndex = 22;
            this.Jahr.SelectedIndexChanged += new System.EventHandler(this.Jahr_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(339, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Monat";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(309, 385);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 20);
            this.label10.TabIndex = 24;
            this.label10.Text = "Updatedatum";
            // 
            // stand
            // 
            this.stand.Enabled = false;
            this.stand.Location = new System.Drawing.Point(427, 382);
            this.stand.Name = "stand";
            this.stand.Size = new System.Drawing.Size(80, 20);
            this.stand.TabIndex = 25;
            this.stand.Text = "KkDatum";
            // 
            // tabPageAOK
            // 
            this.tabPageAOK.Location = new System.Drawing.Point(4, 22);
            this.tabPageAOK.Name = "tabPageAOK";
            this.tabPageAOK.Size = new System.Drawing.Size(552, 428);
            this.tabPageAOK.TabIndex = 1;
            this.tabPageAOK.Text = "AOK";
            // 
            // tabPageIKK
            // 
            this.tabPageIKK.Location = new System.Drawing.Point(4, 22);
            this.tabPageIKK.Name = "tabPageIKK";
            this.tabPageIKK.Size = new System.Drawing.Size(552, 428);
            this.tabPageIKK.TabIndex = 2;
            this.tabPageIKK.Text = "IKK";
            // 
            // tabPageBKK
            // 
            this.tabPageBKK.Location = new System.Drawing.Point(4, 22);
            this.tabPageBKK.Name = "tabPageBKK";
            this.tabPageBKK.Size = new System.Drawing.Size(552, 428);
            this.tabPageBKK.TabIndex = 3;
            this.tabPageBKK.Text = "BKK";
            // 
            // tabPageVSW
            // 
            this.tabPageVSW.Location = new System.Drawing.Point(4, 22);
            this.tabPageVSW.Name = "tabPageVSW";
            this.tabPageVSW.Size = new System.Drawing.Size(552, 428);
            this.tabPageVSW.TabIndex = 4;
            this.tabPageVSW.Text = "VSW";
            // 
            // Ok
            // 
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(388, 476);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 1;
            this.Ok.Text = "&OK";
            // 
            // Abbrechen
            // 
            this.Abbrechen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Abbrechen.Location = new System.Drawing.Point(476, 476);
            this.Abbrechen.Name = "Abbrechen";
            this.Abbrechen.Size = new System.Drawing.Size(75, 23);
            this.Abbrechen.TabIndex = 2;
            this.Abbrechen.Text = "&Abbrechen";
            // 
            // Download
            // 
            this.Download.Location = new System.Drawing.Point(36, 476);
            this.Download.Name = "Download";
            this.Download.Size = new System.Drawing.Size(75, 23);
            this.Download.TabIndex = 3;
            this.Download.Text = "&Download";
            this.Download.Click += new System.EventHandler(this.Download_Click);
            // 
            // Kkassen
            // 
            this.AcceptButton = this.Ok;
            this.CancelButton = this.Abbrechen;
            this.ClientSize = new System.Drawing.Size(592, 511);
            this.Controls.Add(this.Download);
            this.Controls.Add(this.Abbrechen);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Kkassen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Krankenkassen";
            this.tabControl.ResumeLayout(false);
            this.tabPageEK.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.Daten.ResumeLayout(false);
            this.Daten.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	// Liste mit Krankenkassen laden

	private void listeAktualisieren()
		{
		// Clearing Liste while an item is selected raises SelectedIndexChanged with no item, and
		// that handler sets bn to "". Saving bn before Clear and restoring it afterwards keeps the
		// previous fund available for reselection.
		string sel = bn;
		Liste.Items.Clear();
		bn = sel;

		// Funds appear in Liste in the order of SortedKeys. Liste holds KK2 objects rather than
		// strings, so the handlers cast SelectedItem back to KK2.
		ArrayList l = renverio.kkassen.SortedKeys;
		string all = "";
		foreach(string key in l)
			{
			SyroZa.Kkassen.KK2 k = renverio.kkassen[key];
			string name = renverio.kkassen[key].name;

			// Funds whose name contains "bis 2010" or "bis 2007" are left out of every tab.
			if (name.Contains("bis 2010") || name.Contains("bis 2007"))
				continue;

			all += key + ";" + name + "\n";
			// The list is filtered by the caption of the selected tab. The first tab
			// ("EK/BKNP/See") takes every fund whose type is not AOK, IKK, BKK or VSW, so each
			// listed fund appears on exactly one tab.
			switch(tabControl.SelectedTab.Text)
				{
				// These strings must match the tab captions set in InitializeComponent. If a
				// caption is renamed, its tab falls into the default branch and lists the funds of
				// every other type.
				case "AOK":
					if(k.type == "AOK") Liste.Items.Add(k);
					break;
				case "IKK":
					if(k.type == "IKK") Liste.Items.Add(k);
					break;
				case "BKK":
					if(k.type == "BKK") Liste.Items.Add(k);
					break;
				case "VSW":
					if (k.type == "VSW") Liste.Items.Add(k);
					break;
				default:
					if(k.type != "AOK" && k.type != "IKK" && k.type != "BKK" && k.type != "VSW") 
						Liste.Items.Add(k);
					break;
				}
			// check if item is correct kk
			if(k.bn == bn) 
				Liste.SelectedItem = k;
			}
		}

	// Beim Wechsel des Reiters wird das Panel auf den gewählten Reiter verschoben

	private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		// One Panel is shared by all tabs. It is moved onto the newly selected tab, because
		// otherwise that tab would show up empty.
		tabControl.SelectedTab.Controls.Add(Panel);
		// Runs after Panel has moved, so the rebuilt list and its reselection are shown on the
		// visible tab.
		listeAktualisieren();
		}

	// formatiert int als Betrag ohne abschließende Nullen

	private string toStr(int satz)
		{
		// Trailing zeros are removed first, then a trailing comma. For example, "12,50" becomes
		// "12,5" and "14,00" becomes "14".
		string ret = StrFn.CurrencyString(satz);
		while(ret.EndsWith("0")) ret = ret.Substring(0,ret.Length-1);
		// A worked case: "0,00" loses both zeros to become "0,", and then the comma, giving "0".
		if(ret.EndsWith(",")) ret = ret.Substring(0,ret.Length-1);
		return ret;
		}

	// Bei wechsel der kk passen sich die Textfelder an

	private void Liste_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		// SelectedItem is null when nothing is selected, and the cast lets null through to the
		// else branch.
		SyroZa.Kkassen.KK2 k = (SyroZa.Kkassen.KK2)Liste.SelectedItem; // selektierter Eintrag
		if(k != null)
		{
			// Jahr entries have the form "MM/YYYY" (see the constructor), so characters 0–1 are
			// the month and everything from index 3 is the year. For example, "03/2009" gives
			// month 3 and year 2009.
			k.setMonat(Convert.ToInt32(Jahr.Text.Substring(0,2)),Convert.ToInt32(Jahr.Text.Substring(3)));
			SyroZa.Kkassen.Satz s = k.satz(); // Beitragssätze
			// If satz() returns null, the fields are emptied rather than left showing the previous
			// fund's values or the designer placeholders. The same holds for umlage() below.
			if(s != null)
				{
				Allg.Text = toStr(s.allg);
				Erh.Text = toStr(s.erh);
				Erm.Text = toStr(s.erm);
				KVauf.Text = toStr(s.kvauf);
				}
			else
				{
				Allg.Text = "";
				Erh.Text = "";
				Erm.Text = "";
				KVauf.Text = "";
				}

			SyroZa.Kkassen.Umlage u = k.umlage();
			if(u != null)
				{
				U11.Text = toStr(u.u11);
				U12.Text = toStr(u.u12);
				U13.Text = toStr(u.u13);
				U14.Text = toStr(u.u14);

				E11.Text = toStr(u.e11);
				E12.Text = toStr(u.e12);
				E13.Text = toStr(u.e13);
				E14.Text = toStr(u.e14);

				U2.Text = toStr(u.u2);
				}
			else
				{
				U11.Text = "";
				U12.Text = "";
				U13.Text = "";
				U14.Text = "";

				E11.Text = "";
				E12.Text = "";
				E13.Text = "";
				E14.Text = "";

				U2.Text = "";
				}
			// The field bn follows the current selection, so a refresh of the list selects the
			// same fund again.
			bn = k.bn;
			}
		else // k ist null
		{
			Allg.Text = "";
			Erh.Text = "";
			Erm.Text = "";
			KVauf.Text = "";

			U11.Text = "";
			U12.Text = "";
			U13.Text = "";
			U14.Text = "";

			E11.Text = "";
			E12.Text = "";
			E13.Text = "";
			E14.Text = "";

			U2.Text = "";

			// With no selection, bn is cleared and all fund rate fields are emptied. The
			// month-wide rates below are still filled in.
			bn = "";
		}

		// hole Berechnungsgrundlagen für Monat und KK
		SyroZa.Monat monat = null;
		// The loop stops at the month matching Jahr. If nothing matches, monat stays on the last
		// entry of renverio.monate.
		for(int i = 0; i < renverio.monate.Count; i++)
			{
			monat = renverio.monate[i];
			if(monat.jahr == Convert.ToInt32(Jahr.Text.Substring(3)))
				if(monat.monat == Convert.ToInt32(Jahr.Text.Substring(0,2)))
					break;
			}
			
		// Built for the chosen month only, not for the fund, so these rates are refreshed even
		// when no fund is selected.
		SyroZa.ProgrammDaten pdt = new SyroZa.ProgrammDaten(renverio,monat);

		// Unlike the fund fields, these go straight through CurrencyString without toStr, so their
		// trailing zeros are kept.
		RV.Text = StrFn.CurrencyString(pdt.rvprz);
		PV.Text = StrFn.CurrencyString(pdt.pvprz);
		AV.Text = StrFn.CurrencyString(pdt.avprz);

		// The IU rate is shown only for months from 2009 onward and is left empty before that.
		if(monat.jahr >= 2009)
			IU.Text = StrFn.CurrencyString(pdt.iu);
		else
			IU.Text = "";

		// DurchschnittAuf and its label are hidden in the designer, so this value is filled but
		// not displayed. pdt.kvauf is cast to int before formatting.
		DurchschnittAuf.Text = toStr((int)pdt.kvauf);
		}

	// Aufruf des zentralen Downloads der Beitragssätze

	private void Download_Click(object sender, System.EventArgs e)
		{
		try
			{
			// After a successful download the list is rebuilt so the new rates are shown. Any
			// exception is reported in a message box, and the dialog stays open.
			renverio.kkassen.download();
			// download() is called before listeAktualisieren, so the list is rebuilt only when
			// download() returns without throwing.
			DateTime n = DateTime.Today;
			listeAktualisieren();
			}
		catch(Exception f)
			{
			MessageBox.Show("Fehler bei Aktualisierung der Krankenkassensätze aufgetreten. Fehlermeldung: " + f.Message +
			"\n\nFalls diese Fehlermeldung wiederholt auftritt, schicken Sie bitte eine EMail-Nachricht\nmit Tel. Nummer. Wir rufen dann zurück.",
			"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}

		private void Jahr_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A month change reuses the selection handler, because every displayed rate depends on
			// the month.
			Liste_SelectedIndexChanged(sender,e);
		}
	}
}
