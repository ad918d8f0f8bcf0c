using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using SyroZa;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using System.Windows.Forms;

namespace Renverio
{
    /// <summary>
    /// Zusammenfassung für Meldungen.
    /// </summary>
    public class Sozialversicherung : System.Windows.Forms.Form
    {
        /// <summary>
        /// Program-wide object this dialog reads and changes: its fst holds the stored login and
        /// adviser fields, monate holds the payroll months in order with letzter as the newest, and
        /// meldearchiv is the archive that the certificate path prints and sends.
        /// </summary>
        private SyroZa.Renverio renverio;
        private string key;
        /// <summary>
        /// The payroll month shown; its personen map person keys to Person objects, and every grid
        /// row and archive filter in this form is keyed on this month's monat and jahr.
        /// </summary>
        protected SyroZa.Monat monat;
        /// <summary>
        /// Row view used without a certificate; CreateGrid hides it in favour of txtMeldungen.
        /// Senden reads its DataTable, so the column names and types set in MacheGrid must stay in
        /// step with the casts there.
        /// </summary>
        private DatenTabelle dataGrid1;
        /// <summary>
        /// Replaced by each MacheGrid call; it only wraps the current row table so SetDataBinding
        /// can address it by the name "ParentTable".
        /// </summary>
        private System.Data.DataSet myDataSet;
        private System.Windows.Forms.Label lblBenutzername;
        private System.Windows.Forms.TextBox txtBenutzername;
        private System.Windows.Forms.Label lblPasswort;
        private System.Windows.Forms.TextBox txtPasswort;
        private System.Windows.Forms.Button cmdSenden;
        private System.Windows.Forms.Button cmdZusatz;
        /// <summary>
        /// Multi-line text view of the archive, hidden by the designer and made visible by
        /// CreateGrid.
        /// </summary>
        private TextBox txtMeldungen;
        private GroupBox groupBox1;
        private Button btnAdd57;
        /// <summary>
        /// Filled by DatenInDialog with Person objects, so btnAdd57_Click can cast SelectedItem
        /// back to Person and read its key.
        /// </summary>
        private ComboBox comboPerson;
        private Button btnCertSend;
        private Button btnBeginn2011Ergaenzen;
        private GroupBox groupViewSettings;
        /// <summary>
        /// These four radio buttons pick the ViewMode used when CreateGrid prints the archive;
        /// radCurrent starts checked, so by default only messages caused by the shown month appear.
        /// </summary>
        private RadioButton radCurrent;
        private RadioButton radNotSent;
        private RadioButton radSent;
        private RadioButton radAll;
        private Button btnHilfe;
        /// <summary>
        /// Hidden by the designer and checked by default; Senden passes its Checked value on to
        /// MeldungSenden.
        /// </summary>
        private CheckBox chkSvPremium;
        private Button cmdUVSenden;
        private LinkLabel linkLabel5;
        /// <summary>
        /// Browser choice for the SV-Meldeportal path; Senden passes only radChrome.Checked, so the
        /// radEdge choice is expressed as radChrome being false.
        /// </summary>
        private RadioButton radEdge;
        private RadioButton radChrome;
        private Button btnSVPortalSenden;
        private LinkLabel linkLabel4;
        /// <summary>
        /// Password for the certificate file; Senden stores it in renverio.fst.pfxpasswort before
        /// sending.
        /// </summary>
        private TextBox txtElsterPwd;
        /// <summary>
        /// Read-only, so its path changes only through setElsterPfxPath, opened by clicking the box
        /// or linkLabel3.
        /// </summary>
        private TextBox txtElsterPfx;
        private LinkLabel linkLabel3;
        private TabControl tabControl1;
        private TabPage tabSVMeldeportal;
        private TabPage tabSVNET;
        private Button button1;

        
        /// <summary>
        /// One notification row handed to the send dialogs: Senden fills key, nachname and
        /// meldegrund from the grid row, the three amounts from its Entgelt, UV_Entgelt and
        /// UV_Stunden cells, and von/wvon from getMeldungVon and getMeldungWvon.
        /// </summary>
        public struct Mdaten
        {
            public string key;
            public string bn;
            public string nachname;
            public string von;
            public string wvon;
            public string bis;
            /// <summary>
            /// Amounts as they come out of getEntgelt, that is already divided by 100 with
            /// rounding; uvstunden is the hour figure after getEntgelt's final division by 1000.
            /// </summary>
            public long svbrutto;
            public long uvbrutto;
            public long uvstunden;
            /// <summary>
            /// Reason code as shown in the grid's Meldegrund column, e.g. 12, or 32 for the derived
            /// companion row.
            /// </summary>
            public long meldegrund;
        };
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Keeps month, program object and key, builds the controls, then decides which send paths
        /// are offered; the registration test below has to follow InitializeComponent because it
        /// changes the controls created there.
        /// </summary>
        public Sozialversicherung(SyroZa.Renverio renverio, SyroZa.Monat monat, string key)
        {
            this.monat = monat;
            this.renverio = renverio;
            this.key = key;

            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
            // Restricted mode needs all three conditions: current year unregistered, previous year
            // registered, and no certificate. Example: registered only for last year with cert
            // false hides the SV.NET fields and the whole tab control; registered for neither year
            // falls to the else branch, where the stored credentials are still loaded.
            if (!Registrierung.isRegistered(renverio, monat.jahr) && Registrierung.isRegistered(renverio, monat.jahr-1) && !renverio.cert)
            {
                cmdSenden.Visible = false;
                cmdUVSenden.Visible = false;
                lblBenutzername.Visible = false;
                lblPasswort.Visible = false;
                txtBenutzername.Visible = false;
                txtPasswort.Visible = false;
                txtBenutzername.Text = "";
                txtPasswort.Text = "";

                MessageBox.Show(
                   "\nHinweis zur Registrierung:\n\n  Regristriernummer für Vorjahr vorhanden aber\n  keine Registriernummer für das lfd. Jahr.\n  \n  Die Funktionalität ist eingeschränkt.\n\n",
                   "Hinweis zur Registrierung für das lfd. Jahr", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tabControl1.Visible = false;
            }
            else
            {
                // Preloads both login sets from renverio.fst; Senden writes the boxes back there,
                // so the values last used to send appear here next time.
                txtBenutzername.Text = this.renverio.fst.benutzername;
                txtPasswort.Text = this.renverio.fst.kennwort;
                txtElsterPfx.Text = this.renverio.fst.pfxpfad;
                txtElsterPwd.Text = this.renverio.fst.pfxpasswort;
            }

            // The person list for reason 57 is only needed in certificate mode, where CreateGrid
            // makes groupBox1 visible.
            if (renverio.cert)
            {
                DatenInDialog();
            }

            // Opens on the first tab, tabSVMeldeportal, whatever tab the designer left selected.
            tabControl1.SelectedIndex = 0;

            btnSVPortalSenden.Enabled = true;
        }

        /// <summary>
        /// Refills comboPerson from the shown month's persons in the order the personen keys
        /// enumerate; the combo displays each Person through its ToString.
        /// </summary>
        void DatenInDialog()
        {
            this.comboPerson.Items.Clear();
            foreach (string nr in monat.personen.Keys)
            {
                comboPerson.Items.Add(monat.personen[nr]);
            }
        }    

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sozialversicherung));
            this.lblBenutzername = new System.Windows.Forms.Label();
            this.txtBenutzername = new System.Windows.Forms.TextBox();
            this.lblPasswort = new System.Windows.Forms.Label();
            this.txtPasswort = new System.Windows.Forms.TextBox();
            this.cmdSenden = new System.Windows.Forms.Button();
            this.cmdZusatz = new System.Windows.Forms.Button();
            this.txtMeldungen = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboPerson = new System.Windows.Forms.ComboBox();
            this.btnAdd57 = new System.Windows.Forms.Button();
            this.chkSvPremium = new System.Windows.Forms.CheckBox();
            this.btnCertSend = new System.Windows.Forms.Button();
            this.btnBeginn2011Ergaenzen = new System.Windows.Forms.Button();
            this.groupViewSettings = new System.Windows.Forms.GroupBox();
            this.radCurrent = new System.Windows.Forms.RadioButton();
            this.radNotSent = new System.Windows.Forms.RadioButton();
            this.radSent = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.cmdUVSenden = new System.Windows.Forms.Button();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.radEdge = new System.Windows.Forms.RadioButton();
            this.radChrome = new System.Windows.Forms.RadioButton();
            this.btnSVPortalSenden = new System.Windows.Forms.Button();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.txtElsterPwd = new System.Windows.Forms.TextBox();
            this.txtElsterPfx = new System.Windows.Forms.TextBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabSVMeldeportal = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.tabSVNET = new System.Windows.Forms.TabPage();
            this.dataGrid1 = new Renverio.DatenTabelle();
            this.groupBox1.SuspendLayout();
            this.groupViewSettings.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabSVMeldeportal.SuspendLayout();
            this.tabSVNET.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBenutzername
            // 
            this.lblBenutzername.Location = new System.Drawing.Point(16, 9);
            this.lblBenutzername.Name = "lblBenutzername";
            this.lblBenutzername.Size = new System.Drawing.Size(56, 24);
            this.lblBenutzername.TabIndex = 2;
            this.lblBenutzername.Text = "Benutzer-name";
            // 
            // txtBenutzername
            // 
            this.txtBenutzername.Location = new System.Drawing.Point(72, 9);
            this.txtBenutzername.Name = "txtBenutzername";
            this.txtBenutzername.Size = new System.Drawing.Size(72, 22);
            this.txtBenutzername.TabIndex = 1;
            // 
            // lblPasswort
            // 
            this.lblPasswort.Location = new System.Drawing.Point(16, 41);
            this.lblPasswort.Name = "lblPasswort";
            this.lblPasswort.Size = new System.Drawing.Size(56, 16);
            this.lblPasswort.TabIndex = 4;
            this.lblPasswort.Text = "Passwort";
            // 
            // txtPasswort
            // 
            this.txtPasswort.Location = new System.Drawing.Point(72, 33);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(72, 22);
            this.txtPasswort.TabIndex = 2;
            // 
            // cmdSenden
            // 
            this.cmdSenden.Location = new System.Drawing.Point(65, 165);
            this.cmdSenden.Name = "cmdSenden";
            this.cmdSenden.Size = new System.Drawing.Size(79, 24);
            this.cmdSenden.TabIndex = 4;
            this.cmdSenden.Text = "&Senden";
            this.cmdSenden.Click += new System.EventHandler(this.cmdSenden_Click);
            // 
            // cmdZusatz
            // 
            this.cmdZusatz.Location = new System.Drawing.Point(271, 241);
            this.cmdZusatz.Name = "cmdZusatz";
            this.cmdZusatz.Size = new System.Drawing.Size(117, 23);
            this.cmdZusatz.TabIndex = 3;
            this.cmdZusatz.Text = "Meldegrund &Hinzufügen";
            this.cmdZusatz.UseVisualStyleBackColor = true;
            this.cmdZusatz.Click += new System.EventHandler(this.cmdZusatz_Click);
            // 
            // txtMeldungen
            // 
            this.txtMeldungen.Location = new System.Drawing.Point(9, 68);
            this.txtMeldungen.Multiline = true;
            this.txtMeldungen.Name = "txtMeldungen";
            this.txtMeldungen.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMeldungen.Size = new System.Drawing.Size(212, 118);
            this.txtMeldungen.TabIndex = 6;
            this.txtMeldungen.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboPerson);
            this.groupBox1.Controls.Add(this.btnAdd57);
            this.groupBox1.Location = new System.Drawing.Point(153, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(139, 80);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Meldegrund 57";
            this.groupBox1.Visible = false;
            // 
            // comboPerson
            // 
            this.comboPerson.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPerson.DropDownWidth = 150;
            this.comboPerson.FormattingEnabled = true;
            this.comboPerson.Location = new System.Drawing.Point(6, 24);
            this.comboPerson.Name = "comboPerson";
            this.comboPerson.Size = new System.Drawing.Size(127, 24);
            this.comboPerson.TabIndex = 134;
            // 
            // btnAdd57
            // 
            this.btnAdd57.Location = new System.Drawing.Point(6, 51);
            this.btnAdd57.Name = "btnAdd57";
            this.btnAdd57.Size = new System.Drawing.Size(127, 23);
            this.btnAdd57.TabIndex = 0;
            this.btnAdd57.Text = "Meldung hinzufügen";
            this.btnAdd57.UseVisualStyleBackColor = true;
            this.btnAdd57.Click += new System.EventHandler(this.btnAdd57_Click);
            // 
            // chkSvPremium
            // 
            this.chkSvPremium.AutoSize = true;
            this.chkSvPremium.Checked = true;
            this.chkSvPremium.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSvPremium.Location = new System.Drawing.Point(9, 64);
            this.chkSvPremium.Name = "chkSvPremium";
            this.chkSvPremium.Size = new System.Drawing.Size(178, 21);
            this.chkSvPremium.TabIndex = 12;
            this.chkSvPremium.Text = "SV.NET Premiumkunde";
            this.chkSvPremium.UseVisualStyleBackColor = true;
            this.chkSvPremium.Visible = false;
            // 
            // btnCertSend
            // 
            this.btnCertSend.Location = new System.Drawing.Point(146, 192);
            this.btnCertSend.Name = "btnCertSend";
            this.btnCertSend.Size = new System.Drawing.Size(75, 23);
            this.btnCertSend.TabIndex = 8;
            this.btnCertSend.Text = "Versenden";
            this.btnCertSend.UseVisualStyleBackColor = true;
            this.btnCertSend.Visible = false;
            this.btnCertSend.Click += new System.EventHandler(this.btnCertSend_Click);
            // 
            // btnBeginn2011Ergaenzen
            // 
            this.btnBeginn2011Ergaenzen.Location = new System.Drawing.Point(12, 241);
            this.btnBeginn2011Ergaenzen.Name = "btnBeginn2011Ergaenzen";
            this.btnBeginn2011Ergaenzen.Size = new System.Drawing.Size(300, 23);
            this.btnBeginn2011Ergaenzen.TabIndex = 9;
            this.btnBeginn2011Ergaenzen.Text = "Meldearchiv zurücksetzen mit Beginn 1.1.2011";
            this.btnBeginn2011Ergaenzen.UseVisualStyleBackColor = true;
            this.btnBeginn2011Ergaenzen.Visible = false;
            this.btnBeginn2011Ergaenzen.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupViewSettings
            // 
            this.groupViewSettings.Controls.Add(this.radCurrent);
            this.groupViewSettings.Controls.Add(this.radNotSent);
            this.groupViewSettings.Controls.Add(this.radSent);
            this.groupViewSettings.Controls.Add(this.radAll);
            this.groupViewSettings.Location = new System.Drawing.Point(135, 233);
            this.groupViewSettings.Name = "groupViewSettings";
            this.groupViewSettings.Size = new System.Drawing.Size(159, 124);
            this.groupViewSettings.TabIndex = 10;
            this.groupViewSettings.TabStop = false;
            this.groupViewSettings.Text = "Anzeige";
            this.groupViewSettings.Visible = false;
            // 
            // radCurrent
            // 
            this.radCurrent.AutoSize = true;
            this.radCurrent.Checked = true;
            this.radCurrent.Location = new System.Drawing.Point(11, 88);
            this.radCurrent.Name = "radCurrent";
            this.radCurrent.Size = new System.Drawing.Size(184, 21);
            this.radCurrent.TabIndex = 3;
            this.radCurrent.TabStop = true;
            this.radCurrent.Text = "nur aus aktuellem Monat";
            this.radCurrent.UseVisualStyleBackColor = true;
            this.radCurrent.CheckedChanged += new System.EventHandler(this.radButtonUsed_CheckedChanged);
            // 
            // radNotSent
            // 
            this.radNotSent.AutoSize = true;
            this.radNotSent.Location = new System.Drawing.Point(11, 65);
            this.radNotSent.Name = "radNotSent";
            this.radNotSent.Size = new System.Drawing.Size(151, 21);
            this.radNotSent.TabIndex = 2;
            this.radNotSent.Text = "nur nicht versandte";
            this.radNotSent.UseVisualStyleBackColor = true;
            this.radNotSent.CheckedChanged += new System.EventHandler(this.radButtonUsed_CheckedChanged);
            // 
            // radSent
            // 
            this.radSent.AutoSize = true;
            this.radSent.Location = new System.Drawing.Point(11, 42);
            this.radSent.Name = "radSent";
            this.radSent.Size = new System.Drawing.Size(164, 21);
            this.radSent.TabIndex = 1;
            this.radSent.Text = "nur bereits versandte";
            this.radSent.UseVisualStyleBackColor = true;
            this.radSent.CheckedChanged += new System.EventHandler(this.radButtonUsed_CheckedChanged);
            // 
            // radAll
            // 
            this.radAll.AutoSize = true;
            this.radAll.Location = new System.Drawing.Point(11, 19);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(113, 21);
            this.radAll.TabIndex = 0;
            this.radAll.Text = "alle anzeigen";
            this.radAll.UseVisualStyleBackColor = true;
            this.radAll.CheckedChanged += new System.EventHandler(this.radButtonUsed_CheckedChanged);
            // 
            // btnHilfe
            // 
            this.btnHilfe.Location = new System.Drawing.Point(146, 163);
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.Size = new System.Drawing.Size(75, 23);
            this.btnHilfe.TabIndex = 11;
            this.btnHilfe.Text = "Hilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Visible = false;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // cmdUVSenden
            // 
            this.cmdUVSenden.Location = new System.Drawing.Point(65, 195);
            this.cmdUVSenden.Name = "cmdUVSenden";
            this.cmdUVSenden.Size = new System.Drawing.Size(79, 23);
            this.cmdUVSenden.TabIndex = 13;
            this.cmdUVSenden.Text = "UV-Meldung";
            this.cmdUVSenden.UseVisualStyleBackColor = true;
            this.cmdUVSenden.Click += new System.EventHandler(this.cmdUVSenden_Click_1);
            // 
            // linkLabel5
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.Location = new System.Drawing.Point(17, 114);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(145, 17);
            this.linkLabel5.TabIndex = 18;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Text = "verwendeter Browser:";
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // radEdge
            // 
            this.radEdge.AutoSize = true;
            this.radEdge.Location = new System.Drawing.Point(52, 154);
            this.radEdge.Name = "radEdge";
            this.radEdge.Size = new System.Drawing.Size(62, 21);
            this.radEdge.TabIndex = 20;
            this.radEdge.Text = "Edge";
            this.radEdge.UseVisualStyleBackColor = true;
            // 
            // radChrome
            // 
            this.radChrome.AutoSize = true;
            this.radChrome.Checked = true;
            this.radChrome.Location = new System.Drawing.Point(52, 133);
            this.radChrome.Name = "radChrome";
            this.radChrome.Size = new System.Drawing.Size(78, 21);
            this.radChrome.TabIndex = 19;
            this.radChrome.TabStop = true;
            this.radChrome.Text = "Chrome";
            this.radChrome.UseVisualStyleBackColor = true;
            // 
            // btnSVPortalSenden
            // 
            this.btnSVPortalSenden.Location = new System.Drawing.Point(20, 182);
            this.btnSVPortalSenden.Name = "btnSVPortalSenden";
            this.btnSVPortalSenden.Size = new System.Drawing.Size(147, 23);
            this.btnSVPortalSenden.TabIndex = 21;
            this.btnSVPortalSenden.Text = "S&enden";
            this.btnSVPortalSenden.UseVisualStyleBackColor = true;
            this.btnSVPortalSenden.Click += new System.EventHandler(this.btnSVPortalSenden_Click);
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(17, 64);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(69, 17);
            this.linkLabel4.TabIndex = 16;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Passwort:";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // txtElsterPwd
            // 
            this.txtElsterPwd.Location = new System.Drawing.Point(20, 85);
            this.txtElsterPwd.Name = "txtElsterPwd";
            this.txtElsterPwd.PasswordChar = '*';
            this.txtElsterPwd.Size = new System.Drawing.Size(147, 22);
            this.txtElsterPwd.TabIndex = 17;
            // 
            // txtElsterPfx
            // 
            this.txtElsterPfx.Location = new System.Drawing.Point(20, 35);
            this.txtElsterPfx.Name = "txtElsterPfx";
            this.txtElsterPfx.ReadOnly = true;
            this.txtElsterPfx.Size = new System.Drawing.Size(147, 22);
            this.txtElsterPfx.TabIndex = 15;
            this.txtElsterPfx.Click += new System.EventHandler(this.txtElsterPfx_Click);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(17, 14);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(104, 17);
            this.linkLabel3.TabIndex = 14;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Elster-Zertifikat";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabSVMeldeportal);
            this.tabControl1.Controls.Add(this.tabSVNET);
            this.tabControl1.Location = new System.Drawing.Point(394, 15);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(241, 273);
            this.tabControl1.TabIndex = 22;
            // 
            // tabSVMeldeportal
            // 
            this.tabSVMeldeportal.Controls.Add(this.button1);
            this.tabSVMeldeportal.Controls.Add(this.txtElsterPwd);
            this.tabSVMeldeportal.Controls.Add(this.linkLabel5);
            this.tabSVMeldeportal.Controls.Add(this.linkLabel3);
            this.tabSVMeldeportal.Controls.Add(this.radEdge);
            this.tabSVMeldeportal.Controls.Add(this.txtElsterPfx);
            this.tabSVMeldeportal.Controls.Add(this.radChrome);
            this.tabSVMeldeportal.Controls.Add(this.linkLabel4);
            this.tabSVMeldeportal.Controls.Add(this.btnSVPortalSenden);
            this.tabSVMeldeportal.Location = new System.Drawing.Point(4, 25);
            this.tabSVMeldeportal.Name = "tabSVMeldeportal";
            this.tabSVMeldeportal.Padding = new System.Windows.Forms.Padding(3);
            this.tabSVMeldeportal.Size = new System.Drawing.Size(233, 244);
            this.tabSVMeldeportal.TabIndex = 0;
            this.tabSVMeldeportal.Text = "SV-Meldeportal";
            this.tabSVMeldeportal.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(20, 211);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(147, 23);
            this.button1.TabIndex = 22;
            this.button1.Text = "UV-Meldung";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabSVNET
            // 
            this.tabSVNET.Controls.Add(this.cmdUVSenden);
            this.tabSVNET.Controls.Add(this.chkSvPremium);
            this.tabSVNET.Controls.Add(this.lblBenutzername);
            this.tabSVNET.Controls.Add(this.txtBenutzername);
            this.tabSVNET.Controls.Add(this.lblPasswort);
            this.tabSVNET.Controls.Add(this.txtPasswort);
            this.tabSVNET.Controls.Add(this.cmdSenden);
            this.tabSVNET.Location = new System.Drawing.Point(4, 25);
            this.tabSVNET.Name = "tabSVNET";
            this.tabSVNET.Padding = new System.Windows.Forms.Padding(3);
            this.tabSVNET.Size = new System.Drawing.Size(233, 244);
            this.tabSVNET.TabIndex = 1;
            this.tabSVNET.Text = "SV.NET";
            this.tabSVNET.UseVisualStyleBackColor = true;
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.DataTable = null;
            this.dataGrid1.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(8, 9);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(380, 231);
            this.dataGrid1.TabIndex = 0;
            // 
            // Sozialversicherung
            // 
            this.ClientSize = new System.Drawing.Size(646, 300);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.groupViewSettings);
            this.Controls.Add(this.btnBeginn2011Ergaenzen);
            this.Controls.Add(this.btnCertSend);
            this.Controls.Add(this.cmdZusatz);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtMeldungen);
            this.Controls.Add(this.dataGrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Sozialversicherung";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sozialversicherung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Sozialversicherung_FormClosing);
            this.Load += new System.EventHandler(this.Sozialversicherung_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupViewSettings.ResumeLayout(false);
            this.groupViewSettings.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabSVMeldeportal.ResumeLayout(false);
            this.tabSVMeldeportal.PerformLayout();
            this.tabSVNET.ResumeLayout(false);
            this.tabSVNET.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private void BitteWarten()
        {
            System.Windows.Forms.MessageBox.Show("Bitte warten Sie einen Moment...");
        }

        /// <summary>
        /// Runs when the form is first shown, after the constructor. It writes fixed adviser data,
        /// clears manual reasons, in certificate mode closes the newest month into the archive and
        /// prints it, then always rebuilds the row grid and repeats a registration check.
        /// </summary>
        private void Sozialversicherung_Load(object sender, System.EventArgs e)
        {
            // Fixed sample data for the adviser is written into renverio.fst every time the dialog
            // loads.
            renverio.fst.ber.name1 = "Musterberater";
            renverio.fst.ber.maennlich = true;
            renverio.fst.ber.ort = "Musterstadt";
            renverio.fst.ber.plz = "12345";
            renverio.fst.ber.telefon = "0000 000000";
            renverio.fst.ber.email = "berater@beispiel.example";
            // Setting meldegrundManuell to 0 for every person of the shown month means MacheGrid
            // only uses a manual reason that is set after this point.
            foreach(string nr in this.monat.personen.Keys)
            {
                this.monat.personen[nr].an.meldegrundManuell = 0;
            }
            if (renverio.cert)
            {
                try
                {
                    // MonatAbschliessen runs only when the shown month is the newest one, once per
                    // person of that month, with the first day of that month as the date; for an
                    // older month the archive is only printed. The title then marks the view as a
                    // preview.
                    if (monat == renverio.monate.letzter)
                    {
                        foreach (string nr in renverio.monate.letzter.personen.Keys)
                        {
                            renverio.meldearchiv.MonatAbschliessen(renverio.monate.letzter.personen[nr], renverio.monate.letzter.monat,
                                                               renverio.monate.letzter.jahr,
                                                               new DateTime(renverio.monate.letzter.jahr, renverio.monate.letzter.monat, 1),
                                                               renverio.monate.letzter.personen[nr].an, renverio.fst);
                        }
                        this.Text = "Sozialversicherung: Vorschau";
                    }
                    // CreateGrid sits inside the try, so an exception from MonatAbschliessen skips
                    // the text view and is swallowed by the empty catch; the form still opens with
                    // the row grid.
                    CreateGrid();
                }
                catch
                {
                }
            }


            
            // The row table is built in both modes; in certificate mode CreateGrid has already
            // hidden dataGrid1, but the table still exists for Senden.
            MacheGrid();
            // Unlike the constructor's test, this one ignores renverio.cert, so whenever only the
            // previous year is registered the SV.NET send buttons are hidden and the notice is
            // shown, also in certificate mode.
            if (!Registrierung.isRegistered(renverio, monat.jahr) && Registrierung.isRegistered(renverio, monat.jahr - 1))
            {
                cmdSenden.Visible = false;
                cmdUVSenden.Visible = false;

                MessageBox.Show(
                   "\nHinweis zur Registrierung:\n\n  Regristriernummer für Vorjahr vorhanden aber\n  keine Registriernummer für das lfd. Jahr.\n  \n  Die Funktionalität ist eingeschränkt.\n\n",
                   "Hinweis zur Registrierung für das lfd. Jahr", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Public entry that rebuilds the row table through MacheGrid; the view-mode radios and the
        /// archive reset button call it.
        /// </summary>
        public void AktualisiereGrid()
        {
            MacheGrid();
        }


        /// <summary>
        /// Builds a fresh DataTable with one row per person and reason for the shown month and
        /// binds it to dataGrid1, replacing the previous table and DataSet. Columns are Key,
        /// Arbeitnehmer, Meldegrund (Int32), Entgelt, UV_Entgelt, UV_Stunden (Int64) and Senden
        /// (Boolean); only Senden is writable, so the user can do no more than untick rows.
        /// </summary>
        private void MacheGrid()
        {
                // Create a new data table.
                System.Data.DataTable parentTable =
                    new System.Data.DataTable("ParentTable");


                // Declare a DataColumn and a DataRow variable.
                System.Data.DataColumn column;
                System.Data.DataRow row;


                // Create new DataColumn, set DataType, 
                // ColumnName and add to DataTable. 
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType(
                    "System.String");
                // Holds person.key; Senden uses it to look the person up again in monat.personen.
                column.ColumnName = "Key";
                column.ReadOnly = true;
                column.Unique = false;
                // Add the Column to the DataColumnCollection.
                column.ColumnMapping = System.Data.MappingType.Hidden;
                parentTable.Columns.Add(column);

                // Create second column.
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType(
                    "System.String");
                column.ColumnName = "Arbeitnehmer";
                column.ReadOnly = true;
                column.Unique = false;
                // Add the column to the table.
                parentTable.Columns.Add(column);

                // Create third column.
                column = new System.Data.DataColumn();
                // Senden reads this cell with an (int) cast and the three amount cells with (long)
                // casts, so these DataTypes must match those casts or the sending loop throws.
                column.DataType = System.Type.GetType(
                    "System.Int32");
                column.ColumnName = "Meldegrund";
                column.ReadOnly = true;
                column.Unique = false;
                // Add the column to the table.
                parentTable.Columns.Add(column);

                // Create fourth column.
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType(
                    "System.Int64");
                column.ColumnName = "Entgelt";
                column.ReadOnly = true;
                column.Unique = false;
                // Add the column to the table.
                parentTable.Columns.Add(column);

                // Create fifth column.
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType(
                    "System.Int64");
                column.ColumnName = "UV_Entgelt";
                column.ReadOnly = true;
                column.Unique = false;
                // Add the column to the table.
                parentTable.Columns.Add(column);

                // Create sixth column.
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType(
                    "System.Int64");
                column.ColumnName = "UV_Stunden";
                column.ReadOnly = true;
                column.Unique = false;
                // Add the column to the table.
                parentTable.Columns.Add(column);

                // Create seventh column.
                column = new System.Data.DataColumn();
                column.DataType = System.Type.GetType(
                    "System.Boolean");
                // Starts true on each row; Senden passes on only rows whose cell is still true.
                column.ColumnName = "Senden";
                column.ReadOnly = false;
                column.Unique = false;
                // Add the column to the table.
                parentTable.Columns.Add(column);

                System.Data.DataColumn[] PrimaryKeyColumns = new System.Data.DataColumn[1];
                PrimaryKeyColumns[0] = parentTable.Columns["Name"];
                parentTable.PrimaryKey = PrimaryKeyColumns;

                // Create a DataSet and put the table in it.
                myDataSet = new System.Data.DataSet();
                myDataSet.Tables.Add(parentTable);
                // These receive getEntgelt's out values. The local entgelt takes the UV pay (the
                // first out parameter) and goes into UV_Entgelt, while getEntgelt's return value
                // fills Entgelt.
                long entgelt = 0;
                long uvstunden = 0;
                foreach (string nr in monat.personen.Keys)
                {
                    entgelt = 0;
                    uvstunden = 0;
                    SyroZa.Person person = monat.personen[nr];
                    // The person's automatic reason takes precedence; the manual one is used only
                    // when the automatic is 0 and the manual lies in 10..70. Example: automatic 0
                    // and manual 57 gives 57; automatic 0 and manual 5 stays 0, so no row is
                    // written.
                    int meldegrund = person.an.meldegrund;
                    if(meldegrund == 0)
                    {
                        if(person.an.meldegrundManuell >= 10 && person.an.meldegrundManuell <= 70)
                        {
                            meldegrund = person.an.meldegrundManuell;
                        }
                    }
                    // Reasons 0 and 31 to 33 give no row of their own; 31 to 33 rows only arise
                    // inside the loop below as companions of 11 to 13.
                    switch (meldegrund)
                    {
                        case 0:
                        case 31:
                        case 32:
                        case 33:
                            break;
                        default:
                            // Adds one row, then either stops or repeats with a derived reason.
                            // Example: reason 12 in May adds a 12 row with zero amounts, switches
                            // to 32 and adds a second row priced by getEntgelt; the same reason in
                            // January adds only the 12 row. Any other reason such as 10, 30 or 50
                            // adds exactly one row.
                            while (true)
                            {
                                row = parentTable.NewRow();
                                row["Key"] = person.key;
                                row["Arbeitnehmer"] = person.ToString();
                                row["Meldegrund"] = meldegrund;
                                // Rows for reasons 10 to 13 carry no amounts; only the companion
                                // or other reasons are priced.
                                if(meldegrund >= 10 && meldegrund <= 13)
                                {
                                    row["Entgelt"] = 0;
                                    row["UV_Entgelt"] = 0;
                                    row["UV_Stunden"] = 0;
                                }
                                else if(meldegrund >= 30 && meldegrund <= 35)
                                {
                                    // Each priced row calls getEntgelt afresh, which recomputes
                                    // the person's whole lohnliste.
                                    row["Entgelt"] = getEntgelt(person, monat, out entgelt, out uvstunden);
                                    row["UV_Entgelt"] = entgelt;
                                    row["UV_Stunden"] = uvstunden;
                                }
                                else
                                {
                                    row["Entgelt"] = getEntgelt(person, monat, out entgelt, out uvstunden);
                                    row["UV_Entgelt"] = entgelt;
                                    row["UV_Stunden"] = uvstunden;
                                }
                                row["Senden"] = true;
                                parentTable.Rows.Add(row);    
                            
                                // In January no companion row is added, because the loop stops
                                // after the first row.
                                if (monat.monat == 1) break;
                                switch (meldegrund)
                                {
                                    case 11:
                                        meldegrund = 31;
                                        continue;
                                    case 12:
                                        meldegrund = 32;
                                        continue;
                                    case 13:
                                        meldegrund = 33;
                                        continue;
                                }
                                break;
                            }
                            break;
                    }
                }
                // dataGrid1 keeps a direct reference through DataTable, which Senden iterates,
                // while SetDataBinding shows the same table through myDataSet.
                this.dataGrid1.DataTable = parentTable;
                dataGrid1.SetDataBinding(this.myDataSet, "ParentTable");
            
            
            }

        /// <summary>
        /// Switches the form to the text view and, in certificate mode, widens the form, shows the
        /// reason-57 and send controls and writes one text block per person. Outside certificate
        /// mode it only hides the grid and shows the empty text box.
        /// </summary>
        private void CreateGrid()
        {
            dataGrid1.Visible = false;
            txtMeldungen.Visible = true;
            if(renverio.cert)
            {
                this.Width = 1100;
                txtMeldungen.Width = 950;
                // A fixed-width font keeps the padded columns produced by
                // VeroeffentlicheMeldearchiv aligned.
                txtMeldungen.Font = new Font(new FontFamily("Lucida Console"), 10f);
                cmdSenden.Visible = false;
                cmdUVSenden.Visible = false;
                cmdZusatz.Visible = false;

                groupBox1.Visible = true;
                // With Width 1100 and groupBox1 139 wide, groupBox1.Left becomes 958, and both
                // buttons below get 1100 − 139 − 20 + 75 = 1016; they differ only in their
                // designer Top values of 192 and 163.
                groupBox1.Left = this.Width - groupBox1.Width - 3;
                btnCertSend.Visible = true;
                btnCertSend.Left = this.Width - this.groupBox1.Width - 20 + btnCertSend.Width;

                btnHilfe.Visible = true;
                btnHilfe.Left = this.Width - this.groupBox1.Width - 20 + btnHilfe.Width;

                ToolTip toolTip = new ToolTip();
                string schulung118 = "Gesonderte Meldung mit Abgabegrund 57 hinzufügen (z. B. \"Rente wg. Alters\", \"Versorgungsausgleich\" o.ä.)"; 
                toolTip.SetToolTip(groupBox1, schulung118);
                toolTip.SetToolTip(comboPerson, schulung118);
                toolTip.SetToolTip(btnAdd57, schulung118);



                // All is the fallback when no radio is checked; since radCurrent starts checked,
                // the first print uses ActiveMonth.
                ViewMode viewMode = ViewMode.All;
                if (radAll.Checked)
                {
                    viewMode = ViewMode.All;
                }
                else if (radSent.Checked)
                {
                    viewMode = ViewMode.Sent;
                }
                else if (radNotSent.Checked)
                {
                    viewMode = ViewMode.Unsent;
                }
                else if(radCurrent.Checked)
                {
                    viewMode = ViewMode.ActiveMonth;   
                }
                txtMeldungen.Text = "";

                // Persons come from the newest month, not the shown one, so a person present only
                // in older months gets no block.
                foreach (string nr in renverio.monate.letzter.personen.Keys)
                {
                    string textBlock = VeroeffentlicheMeldearchiv(renverio.meldearchiv, nr, monat, viewMode);
                    // An empty string means no message passed the view filter, so no name heading
                    // is written; appending the empty block afterwards adds nothing.
                    if (textBlock != "")
                    {
                        // listname is used when it is longer than two characters, otherwise name;
                        // e.g. a listname of "AB" falls back to name.
                        if (renverio.monate.letzter.personen[nr].listname.Length > 2)
                        {
                            txtMeldungen.Text += "\r\n\r\n" + renverio.monate.letzter.personen[nr].listname + "\r\n";
                        }
                        else
                        {
                            txtMeldungen.Text += "\r\n\r\n" + renverio.monate.letzter.personen[nr].name + "\r\n";
                        }
                    }
                    txtMeldungen.Text += textBlock;
                }
                // Only whitespace and headings are absent, so the placeholder replaces an
                // otherwise empty view.
                if(txtMeldungen.Text.Trim() == "")
                {
                    txtMeldungen.Text = "* Es liegen für den gewählten Monat keine Meldungen vor *";    
                }
            }
        }
        #region statische Methoden zum Testen
        /// <summary>
        /// Highest countAns() of person nr across all months. A month whose lookup or call throws
        /// is skipped by the empty catch, so a person found in no month yields 0.
        /// </summary>
        public static int BerechneHoechsteRRZahl(SyroZa.Renverio renverio, string nr)
        {
            int hRRZahl = 0;
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                try
                {
                    if (renverio.monate[i].personen[nr].countAns() > hRRZahl)
                        hRRZahl = renverio.monate[i].personen[nr].countAns();
                }
                catch
                {
                }
            }
            return hRRZahl;
        }
        /// <summary>
        /// Same maximum over month indices from MonatVon inclusive to MonatBis exclusive; e.g. 0
        /// and 3 scan indices 0, 1 and 2, and MonatVon not below MonatBis returns 0.
        /// </summary>
        public static int BerechneHoechsteRRZahl(SyroZa.Renverio renverio, int MonatVon, int MonatBis, string nr)
        {
            int hRRZahl = 0;
            for (int i = MonatVon; i < MonatBis; i++)
            {
                try
                {
                    if (renverio.monate[i].personen[nr].countAns()  > hRRZahl)
                        hRRZahl = renverio.monate[i].personen[nr].countAns();
                }
                catch
                {
                }
            }
            return hRRZahl;
        }

        
        /// <summary>
        /// Fills zeitraum day by day for person nr, then attaches reason codes and their settlement
        /// dates to single days. nrRR 0 means not RR; otherwise a month's getAn(nrRR) is read when
        /// it has that many records, else person.an. Passes, in order: days and interruptions per
        /// month, 34/35 and 13 around interruptions with reason 4 or 5, entry, exit and group
        /// changes, 50 at year end, 51 to 53 for interruptions spanning whole months, 54 for months
        /// without SV days, and early-year 54 with its pay. GeneriereMeldearchiv reads the result.
        /// </summary>
        public static void GeneriereZeitraum(SyroZa.Renverio renverio, string nr, ref SyroZa.Zeitraum zeitraum, int nrRR)
        {
            bool isRR = true;
            if (nrRR == 0)
                isRR = false;

            // Frst. Monat bestimmen, für den Person bekannt ist
            int von = 0;
            // First month index holding the person; it stays 0 when none does. Months between von
            // and bis are later read without a null check, so the person must be present in each
            // of them.
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].personen[nr] != null)
                {
                    von = i;
                    break;
                }
            }
            // Letzten. Monat bestimmen, für den Arbeitnehmer bekannt ist
            int bis = 0;
            // Last month index holding the person, searched from the newest month backwards; 0
            // when none is found.
            for (int i = renverio.monate.Count - 1; i >= 0; i--)
            {
                if (renverio.monate[i].personen[nr] != null)
                {
                    bis = i;
                    break;
                }
            }
            // Für jed. Monat AN Zeile schreiben
            DateTime monatAnfang, monatEnde;
            for (int i = von; i <= bis; i++)
            {
                // An-Zeile bearbeiten
                SyroZa.An an;
                // Picks the An record for this month; the later loops repeat the same rule so
                // every pass reads the same record.
                if (nrRR < renverio.monate[i].personen[nr].countAns())
                {
                    an = renverio.monate[i].personen[nr].getAn(nrRR);
                }
                else
                {
                    an = renverio.monate[i].personen[nr].an;
                }
                // 1.1.0001 stands for no date. Example: exit 14.06.2024 while processing June ends
                // the month on day 14; an exit in July while processing June leaves the end at
                // 30.06.
                if (an.austritt == new DateTime(1, 1, 1) || an.austritt.Month != renverio.monate[i].monat || an.austritt.Year != renverio.monate[i].jahr)
                {
                    monatEnde = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1).AddMonths(1).AddDays(-1);
                }
                else
                {
                    monatEnde = an.austritt;
                }    
                // Example: entry 15.03 while processing March starts the days at 15, so 15 to 31
                // are added; an entry in any other month starts at the 1st.
                if (an.eintritt == new DateTime(1,1,1) || an.eintritt.Month != renverio.monate[i].monat || an.eintritt.Year != renverio.monate[i].jahr)
                {
                    monatAnfang = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                }
                else
                {
                    monatAnfang = an.eintritt;
                }

                // One day per calendar day with the month's pgs, bgs, kkasse and the An's
                // monat/jahr, the latter serving as the processing month later used for settlement
                // dates.
                for (int j = monatAnfang.Day; j <= monatEnde.Day; j++)
                {
                    zeitraum.neuerTag(j, renverio.monate[i].monat, renverio.monate[i].jahr, an.pgs, an.bgs, an.kkasse, an.monat, an.jahr);
                }

                // Ggf. Unterbrechungen in Zeitraum bewerten
                DateTime unterbrechung = an.unterbr;
                DateTime wiederaufnahme = an.wiederauf;
                int unterbrechungsgrund = an.unterbrgrund;
                int inPause = -1;
                int grundAusVormonat = -1;
                // Year 1000 is treated like the unset 1.1.0001 so both spellings follow the same
                // rules below.
                if (unterbrechung.Year == 1000)
                    unterbrechung = new DateTime(1, 1, 1);
                if (wiederaufnahme.Year == 1000)
                    wiederaufnahme = new DateTime(1, 1, 1);
                // Fills a missing end or start. Example: start 10.05 without resumption gives
                // resumption 31.05; resumption 20.05 without start gives start 01.05.
                if (unterbrechung.Year != 1 && wiederaufnahme.Year == 1)
                {
                    DateTime temp = new DateTime(unterbrechung.Year, unterbrechung.Month, 1);
                    wiederaufnahme = temp.AddMonths(1).AddDays(-1);
                }
                if (unterbrechung.Year == 1 && wiederaufnahme.Year != 1)
                {
                    unterbrechung = new DateTime(wiederaufnahme.Year, wiederaufnahme.Month, 1);
                }
                // With neither date set, the month inherits an interruption from earlier months,
                // except for the first month (i == 0), where inPause becomes 0 and no marking
                // follows.
                if (unterbrechung.Year == 1 && wiederaufnahme.Year == 1)
                {
                    // bisher keine Unterbrechungsmeldung vorhanden: einfach weiter bis Monatsende
                    // es sei denn Unterbrechung im VM

                    // abgesehen vom 1.1. ist der 1. des Monats unmöglich als Tag der Unterbrechung
                    if (i == 0)
                        inPause = 0;
                    else
                    {   
                        // Walks back month by month; a month whose IstInPause throws is skipped.
                        // The first result of 2 or less ends the search, and 2 also takes that
                        // month's reason. inPause and grundAusVormonat are passed by ref, so each
                        // call starts from the value the previous one left.
                        for (int j = i - 1; j >= 0; j--)
                        {
                            try
                            {
                                renverio.IstInPause(renverio.monate[j].personen[nr], renverio.monate[j], ref inPause, ref grundAusVormonat, isRR);
                            }
                            catch { continue; }
                            if (inPause == 2) //Ab hier unterbrochen
                                unterbrechungsgrund = grundAusVormonat;
                            if (inPause <= 2) // Person ist im akt. Monat angemeldet
                                break;
                        }
                    }
                    // State 2 marks the whole month, 1st to last day, with the inherited reason.
                    if (inPause == 2)
                    {
                        unterbrechung = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                        DateTime temp = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                        wiederaufnahme = temp.AddMonths(1).AddDays(-1);
                        unterbrechungsgrund = grundAusVormonat;
                    }
                }
                else
                {
                    // Auch unbedingt unterbrechungsgrund fortschreiben, weil die Liste der Gründe numerisch ist.
                    unterbrechungsgrund = an.unterbrgrund;
                    // Dates are given but no reason: earlier months are scanned without stopping,
                    // so the reason kept comes from the oldest scanned month after whose call
                    // inPause is 2; when none is, the reason stays 0.
                    if (unterbrechungsgrund == 0)
                    {
                        try
                        {
                            for (int j = i - 1; j >= 0; j--)
                            {
                                try
                                {
                                    renverio.IstInPause(renverio.monate[j].personen[nr], renverio.monate[j], ref inPause, ref grundAusVormonat, isRR);
                                }
                                catch { continue; }
                                if (inPause == 2) //Ab hier unterbrochen
                                    unterbrechungsgrund = grundAusVormonat;
                            }
                        }
                        catch { }
                    }
                }
                // Marking needs both dates set and uses only their day numbers within month i.
                // Example: 10.05 to 31.05 while processing May marks days 10 to 31. Days not
                // present in zeitraum throw and are skipped by the catch.
                if (inPause != 0)
                {
                    for (int j = unterbrechung.Day; (j <= wiederaufnahme.Day) && (unterbrechung.Year != 1) && (wiederaufnahme.Year != 1); j++)    // Monat nicht von Beginn an unterbrochen
                    {
                        try
                        {
                            SyroZa.Tag t = zeitraum[j, (int)renverio.monate[i].monat, (int)renverio.monate[i].jahr];
                            t.unterbrechungsgrund = unterbrechungsgrund;
                            t.unterbrechnung = true;
                            zeitraum[j, (int)renverio.monate[i].monat, (int)renverio.monate[i].jahr] = t;
                        }
                        catch { }
                    }
                }
            }
            // Sentinel for reasons 4 and 5: year 1 means no interruption open, year 10 means its
            // 34/35 has been added and the end is awaited, any other year is the start date of the
            // open interruption.
            DateTime beginnUnterbrechung = new DateTime(1, 1, 1);
            DateTime abrechnungszeitpunkt = new DateTime(1, 1, 1);
            for (int i = 0; i < zeitraum.laenge; i++)
            {
                // Meldungen bearbeiten: als Grund für Zeile i vermerken (in zeitraum)
                int grund = zeitraum[i].unterbrechungsgrund;
                // Example: reason 4 from 10.03.2024 adds 34 on 10.04.2024 with that day as date
                // and sets the sentinel to year 10. The test needs the same year, a later month
                // and a day-of-month at least the start day, so a start on 31.01 first matches on
                // 31.03.
                if (grund == 4 || grund == 5)
                {
                    if (beginnUnterbrechung.Year == 1)
                    {
                        beginnUnterbrechung = new DateTime(zeitraum[i].jahr, zeitraum[i].monat,zeitraum[i].tag);
                    }
                    if (beginnUnterbrechung.Year > 10)
                    {
                        if (zeitraum[i].jahr == beginnUnterbrechung.Year && zeitraum[i].monat >= beginnUnterbrechung.Month + 1 && zeitraum[i].tag >= beginnUnterbrechung.Day)
                        {
                            zeitraum[i].grund.Add(30+grund);
                            zeitraum[i].grund_abrechnungszeitpunkt.Add(new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag));
                            beginnUnterbrechung = new DateTime(10, 1, 1);
                        }
                    }
                }
                else
                {
                    // First day after a 4/5 stretch whose 34/35 was added gets reason 13, dated
                    // the later of the processing month's first day and this day. Example: first
                    // normal day 20.06 in a day processed in 07 gives max(01.07, 20.06) = 01.07.
                    if (i > 0 && zeitraum[i - 1].unterbrechungsgrund != grund)
                    {
                        if (zeitraum[i - 1].unterbrechungsgrund == 4 || zeitraum[i - 1].unterbrechungsgrund == 5)
                        {
                            if (beginnUnterbrechung.Year == 10)
                            {
                                beginnUnterbrechung = new DateTime(1, 1, 1);
                                abrechnungszeitpunkt = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag);
                                zeitraum[i].grund.Add(13);
                                DateTime abzpkt = new DateTime(zeitraum[i].Bearbeitungsjahr, zeitraum[i].Bearbeitungsmonat, 1);
                                zeitraum[i].grund_abrechnungszeitpunkt.Add(abzpkt > abrechnungszeitpunkt ? abzpkt : abrechnungszeitpunkt);
                            }
                        }
                    }
                }
            }
            // Sets the exit and entry flags on the days where this month's An dates fall, so the
            // next pass can add 30 and 10 there.
            for (int i = von; i <= bis; i++)
            {
                SyroZa.An an;
                if (nrRR < renverio.monate[i].personen[nr].countAns())
                {
                    an = renverio.monate[i].personen[nr].getAn(nrRR);
                }
                else
                {
                    an = renverio.monate[i].personen[nr].an;
                }
                // Austritt markieren
                if (an.austritt != new DateTime(1, 1, 1) && an.austritt.Month == renverio.monate[i].monat && an.austritt.Year == renverio.monate[i].jahr)
                {
                    zeitraum.SetAustritt(an.austritt.Day, an.austritt.Month, an.austritt.Year, true);
                }
                if (an.eintritt != new DateTime(1, 1, 1) && an.eintritt.Month == renverio.monate[i].monat && an.eintritt.Year == renverio.monate[i].jahr)
                {
                    zeitraum.SetEintritt(an.eintritt.Day, an.eintritt.Month, an.eintritt.Year, true);
                }
            }

            for (int i = 0; i < zeitraum.laenge; i++)
            {
                // Group changes count only between consecutive calendar days, so a gap such as
                // exit then later re-entry adds no change codes. Example: kkasse and pgs both
                // differ from the day before gives code 1, so 11 on day i and 31 on day i−1.
                if (i > 0 && zeitraum.GetBeschaeftigungsStatus(i))
                {
                    // Wechsel der Betriebsgruppe, aber Tag i-1 der Betriebsgruppen benachbart?
                    // Wg. ITSG hier prüfen, nicht im Meldearchiv!
                    DateTime aktuellerTagDT = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag);
                    if (aktuellerTagDT == new DateTime(zeitraum[i-1].jahr, zeitraum[i-1].monat, zeitraum[i-1].tag).AddDays(1))
                    {
                        // KK, PGS oder BGS gewechselt zum Vortag?
                        if (zeitraum[i].pgs != zeitraum[i - 1].pgs ||
                            (zeitraum[i].bgs != zeitraum[i - 1].bgs) ||
                            (zeitraum[i].kkasse != zeitraum[i - 1].kkasse))
                        {
                            // Later checks overwrite earlier ones, so a kkasse change (1) wins
                            // over bgs (2), which wins over pgs (3).
                            int grundzumwechsel = 0;
                            if (zeitraum[i].pgs != zeitraum[i - 1].pgs)
                                grundzumwechsel = 3;
                            if (zeitraum[i].bgs != zeitraum[i - 1].bgs)
                                grundzumwechsel = 2;
                            if (zeitraum[i].kkasse != zeitraum[i - 1].kkasse)
                                grundzumwechsel = 1;
                            DateTime neuerAbrechnungszeitpunkt = new DateTime(1, 1, 1);
                            // Months from von up to but not including bis are searched for the
                            // day's month; when none matches, the date stays 1.1.0001.
                            for (int j = von; j < bis; j++)
                            {
                                if (renverio.monate[j].monat == zeitraum[i].monat && renverio.monate[j].jahr == zeitraum[i].jahr)
                                {
                                    if (!isRR)
                                        neuerAbrechnungszeitpunkt = new DateTime(renverio.monate[j].jahr, renverio.monate[j].personen[nr].an0.monat, 1);
                                    else
                                        neuerAbrechnungszeitpunkt = new DateTime(renverio.monate[j].personen[nr].an.jahr, renverio.monate[j].personen[nr].an.monat, 1);
                                }
                            }
                            zeitraum.AddGrund(i, grundzumwechsel + 10, neuerAbrechnungszeitpunkt);
                            zeitraum.AddGrund(i - 1, grundzumwechsel + 30, neuerAbrechnungszeitpunkt);
                        }
                    }
                }
                // Exit and entry days get 30 and 10, dated the first of their month; on 31.12 a 50
                // is added dated 1 January of the next year, e.g. 31.12.2023 gives 01.01.2024.
                if (zeitraum[i].austritt == true)
                {
                    zeitraum.AddGrund(i, 30, new DateTime(zeitraum[i].jahr, zeitraum[i].monat, 1));
                }
                if (zeitraum[i].eintritt == true)
                {
                    zeitraum.AddGrund(i, 10, new DateTime(zeitraum[i].jahr, zeitraum[i].monat, 1));
                }
                // am 31.12 Meldung 50, UU falls nicht eh zw. 1.1.-31.12 abgemeldet
                if (zeitraum[i].tag == 31 && zeitraum[i].monat == 12)
                {
                    zeitraum.AddGrund(i, 50, new DateTime(zeitraum[i].jahr + 1, 1, 1));
                }
            }
            // Zusätzliche Unterbrechungsmeldungen generieren
            int anzufMonats = -1;
            

            // Counts runs of days whose interruption reason is 1, 2 or 3. A run is only counted
            // when it starts on the 1st of a month; it ends at a day outside 1 to 3, an exit day,
            // or the last day.
            for (int i = 0; i < zeitraum.laenge; i++)
            {
                if (anzufMonats == -1 && zeitraum[i].tag == 1)
                {
                    // Prüfen ob er im 1. Monat einen unterbrechungsgrund hat => dann einen anfangsmonat haben
                    string vgl = "1 2 3";
                    // The substring test on "1 2 3" matches the single-digit reasons 1, 2 and 3;
                    // 0, 4 and 5 do not occur in it.
                    if (vgl.Contains(zeitraum[i].unterbrechungsgrund.ToString()))
                        anzufMonats = 0;
                }
                if (anzufMonats != -1)
                {
                    string vgl = "1 2 3";
                    if (vgl.Contains(zeitraum[i].unterbrechungsgrund.ToString()) && !zeitraum[i].austritt && i != zeitraum.laenge - 1)
                        anzufMonats++;
                    else
                    {
                        // Example: a run starts at index 100 on a 1st and stays in reasons 1 to 3
                        // through index 160; the count reaches 61 there, so at index 161 the begin
                        // is 161 − 61 = index 100 and the end is index 161.
                        DateTime beginnBGSAnzu = new DateTime(zeitraum[i - anzufMonats].jahr, zeitraum[i - anzufMonats].monat, zeitraum[i - anzufMonats].tag);
                        DateTime endeBGSAnzu = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag);
                        // Only runs containing a whole calendar month produce a code, namely 50
                        // plus the reason of the day before, e.g. reason 2 gives 52.
                        if (SyroZa.Zeitraum.EnthaeltKomplettenKalendermonat(beginnBGSAnzu, endeBGSAnzu))
                        {
                            // With RR the date is the processing month of the matching month index
                            // (searched from von up to but not including bis); without RR it is
                            // the day itself.
                            if (isRR)
                            {
                                DateTime abrZP = new DateTime(1, 1, 1);
                                for (int j = von; j < bis; j++)
                                {
                                    if (renverio.monate[j].jahr == zeitraum[i].jahr && renverio.monate[j].monat == zeitraum[i].monat)
                                        abrZP = new DateTime(renverio.monate[j].personen[nr].an.jahr, renverio.monate[j].personen[nr].an.monat, 1);
                                }
                                zeitraum.AddGrund(i, 50 + zeitraum[i - 1].unterbrechungsgrund, abrZP);
                            }
                            else
                                zeitraum.AddGrund(i, 50 + zeitraum[i - 1].unterbrechungsgrund, new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag));
                        }
                        anzufMonats = -1;
                    }
                }
                else
                    anzufMonats = -1;
            }

            // prüfen, ob in einer Betriebstättennr.-pauschalmeldung eine 30-50er-Sondermeldung erzeugt wurde
            for (int i = von; i <= bis; i++)
            {
                SyroZa.An an;
                if (nrRR < renverio.monate[i].personen[nr].countAns())
                {
                    an = renverio.monate[i].personen[nr].getAn(nrRR);
                }
                else
                {
                    an = renverio.monate[i].personen[nr].an;
                }
                monatAnfang = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                // A month whose svp_sonst is non-zero and equal to svp with no SV days gets a 54
                // on its last day, e.g. day 29 for February 2024.
                if (an.svp_sonst != 0 && (an.svp_sonst - an.svp) == 0 && an.svtage == 0)
                {
                    if(isRR)
                    {
                        zeitraum.AddGrund(new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1).AddMonths(1).AddDays(-1).Day, renverio.monate[i].monat, renverio.monate[i].jahr, 54, new DateTime(an.jahr, an.monat, 1));
                    }
                    else
                    {
                       zeitraum.AddGrund(new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1).AddMonths(1).AddDays(-1).Day, renverio.monate[i].monat, renverio.monate[i].jahr, 54, new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1));
                    }
                    
                }

            }

            for(int i = von; i <= bis; i++)
            {
                SyroZa.An an;
                if (nrRR < renverio.monate[i].personen[nr].countAns())
                {
                    an = renverio.monate[i].personen[nr].getAn(nrRR);
                }
                else
                {
                    an = renverio.monate[i].personen[nr].an;
                }

                // getBMG is called on the An before its mk and rvp_sons fields are read below.
                renverio.getBMG(an, 0);
                // Months 1 to 3 with an.mk: January and February add a 54 on the month's last day
                // and store an.rvp_sons as that day's pay; March only stores the pay.
                // GetEntgeltFuerZeitraum later subtracts these stored amounts.
                if(renverio.monate[i].monat <= 4)
                {
                    if(renverio.monate[i].monat == 1)
                    {
                        if (an.mk == true)
                        {
                            DateTime ttsc;
                            if (isRR)
                            {
                                ttsc = new DateTime(an.jahr, an.monat, 1);
                            }
                            else
                            {
                                ttsc = new DateTime(renverio.monate[i].jahr, 1, 31);
                            }
                            zeitraum.AddGrund(31, 1, renverio.monate[i].jahr, 54, ttsc);
                            zeitraum.SetEntgelt(31, 1, renverio.monate[i].jahr, an.rvp_sons);
                        }
                    }
                    else if(renverio.monate[i].monat == 2)
                    {
                        if (an.mk == true)
                        {
                            DateTime ttsc1;
                            if (isRR)
                            {
                                ttsc1 = new DateTime(renverio.monate[i].personen[nr].an.jahr, renverio.monate[i].personen[nr].an.monat, 1);
                            }
                            else
                            {
                                // The last February day comes from 1 March minus one day, e.g.
                                // 29.02 in 2024 and 28.02 in 2023.
                                ttsc1 = new DateTime(renverio.monate[i].jahr, 3, 1).AddDays(-1);
                            }
                            zeitraum.AddGrund(new DateTime(renverio.monate[i].jahr, 3, 1).AddDays(-1).Day, 2, renverio.monate[i].jahr, 54, ttsc1);
                            zeitraum.SetEntgelt(new DateTime(renverio.monate[i].jahr, 3, 1).AddDays(-1).Day, 2, renverio.monate[i].jahr, an.rvp_sons);
                        }
                    }
                    else if(renverio.monate[i].monat == 3)
                    {
                        if(an.mk == true)
                        {
                            DateTime ttscLetzter;
                            if(isRR)
                            {
                                ttscLetzter = new DateTime(renverio.monate[i].personen[nr].an.jahr, renverio.monate[i].personen[nr].an.monat, 1);
                            }
                            else
                            {
                                ttscLetzter = new DateTime(renverio.monate[i].jahr,3,31);
                            }
                            DateTime ttsc2 = new DateTime(an.jahr, an.monat, 1);
                            zeitraum.SetEntgelt(31, 3, renverio.monate[i].jahr, an.rvp_sons);
                        }
                    }
                }

            }
        }
        /// <summary>
        /// Turns the reason codes that GeneriereZeitraum left on zeitraum's days into Meldung
        /// entries in meldearchiv, one per reason. Each code sets its own von/bis and settlement
        /// date, zero pay is filled from GetEntgeltFuerZeitraum, a second pass realigns von and pay
        /// of 30 to 35 and 50, zero-pay 50s are removed, and with RR every entry is flagged as not
        /// vorRR.
        /// </summary>
        public static void GeneriereMeldearchiv(SyroZa.Renverio renverio, string nr, SyroZa.Zeitraum zeitraum, ref SyroZa.Meldearchiv meldearchiv, int nrRR)
        {
            bool isRR = true;
            if (nrRR == 0)
                isRR = false;

            for (int i = 0; i < zeitraum.laenge; i++)
            {
                if (zeitraum[i].grund.Count != 0)
                {
                    // Base fields come from the day; pay 0, vorRR true, not storno, both dates
                    // unset and mk false.
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.kkasse = zeitraum[i].kkasse;
                    m.pgs = zeitraum[i].pgs;
                    m.bgs = zeitraum[i].bgs;
                    m.entgelt = 0;
                    m.vorRR = true;
                    m.storno = false;
                    m.von = new DateTime(1, 1, 1);
                    m.bis = new DateTime(1, 1, 1);
                    m.mk = false;
                    // Hier Meldungen generieren, die anschl. in den Meldearchiv eingefügt werden

                    for (int j = 0; j < zeitraum[i].grund.Count; j++)
                    {
                        // grund and settlement date come from the day's two parallel lists at the
                        // same index j. The same m is refilled for each reason of a day, so a
                        // field a case does not set keeps the previous reason's value.
                        m.grund = (int)zeitraum[i].grund[j];
                        m.abrechnungszeitpunkt = (DateTime)zeitraum[i].grund_abrechnungszeitpunkt[j];
                        switch ((int)zeitraum[i].grund[j])
                        {
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                                // Registration codes 10 to 13 set only the start date to the day
                                // itself.
                                m.von = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag);
                                break;
                            case 30:
                            case 31:
                            case 32:
                            case 33:
                                // 30 to 33 span from GetBeginn(i) to the day; for 31 to 33 the
                                // settlement date is GetAbrechnungszeitpunkt for that span plus
                                // one month, while 30 keeps the date stored by GeneriereZeitraum.
                                m.von = new DateTime(zeitraum[zeitraum.GetBeginn(i)].jahr, zeitraum[zeitraum.GetBeginn(i)].monat, zeitraum[zeitraum.GetBeginn(i)].tag);
                                m.bis = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag);
                                if (m.grund != 30) // 30: der Abrechnungszeitpunkt ist der des Vormonats
                                {
                                    m.abrechnungszeitpunkt = zeitraum.GetAbrechnungszeitpunkt(renverio, nr, m.von, m.bis).AddMonths(1);
                                }
                                break;
                            case 34:
                            case 35:     // "alten Zeitraum beenden"
                                m.von = new DateTime(zeitraum[zeitraum.GetBeginn(i)].jahr, zeitraum[zeitraum.GetBeginn(i)].monat, zeitraum[zeitraum.GetBeginn(i)].tag);
                                // 34 and 35 end the span on the day before the marked day.
                                m.bis = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag).AddDays(-1);
                                break;
                            case 50:    // periodische Meldung
                                // Example: bis 31.12.2023 gives a following month of 01.01.2024; a
                                // computed date of 01.12.2023 is earlier, so 01.01.2024 is used.
                                m.von = new DateTime(zeitraum[zeitraum.GetBeginn(i, true)].jahr, zeitraum[zeitraum.GetBeginn(i, true)].monat, zeitraum[zeitraum.GetBeginn(i, true)].tag);

                                // Abrechnungszeitpunkt frühestens der erste Tag des Folgemonats
                                m.bis = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, zeitraum[i].tag);
                                DateTime ersterFolgemonat = new DateTime(m.bis.Year, m.bis.Month, 1).AddMonths(1);
                                DateTime ermittelter = zeitraum.GetAbrechnungszeitpunkt(renverio, nr, m.von, m.bis);

                                if (ersterFolgemonat > ermittelter)
                                    m.abrechnungszeitpunkt = ersterFolgemonat;
                                else
                                    m.abrechnungszeitpunkt = ermittelter;

                                break;
                            case 51:
                            case 52:
                            case 53:
                                {
                                    // 51 to 53 take their span from the interruption that ends on
                                    // the day before i, then apply the same
                                    // not-before-the-following-month rule as 50.
                                    m.von = new DateTime(zeitraum[zeitraum.GetBeginnDerUnterbrechung(i - 1, (int)zeitraum[i - 1].unterbrechungsgrund)].jahr, zeitraum[zeitraum.GetBeginnDerUnterbrechung(i - 1, (int)zeitraum[i - 1].unterbrechungsgrund)].monat, zeitraum[zeitraum.GetBeginnDerUnterbrechung(i - 1, (int)zeitraum[i - 1].unterbrechungsgrund)].tag);
                                    m.bis = new DateTime(zeitraum[zeitraum.GetEndeDerUnterbrechung(i - 1, (int)zeitraum[i - 1].unterbrechungsgrund, true)].jahr, zeitraum[zeitraum.GetEndeDerUnterbrechung(i - 1, (int)zeitraum[i - 1].unterbrechungsgrund, true)].monat, zeitraum[zeitraum.GetEndeDerUnterbrechung(i - 1, (int)zeitraum[i - 1].unterbrechungsgrund, true)].tag);
                                    ersterFolgemonat = new DateTime(m.bis.Year, m.bis.Month, 1).AddMonths(1);
                                    ermittelter = zeitraum.GetAbrechnungszeitpunkt(renverio, nr, m.von, m.bis);

                                    if (ersterFolgemonat > ermittelter)
                                        m.abrechnungszeitpunkt = ersterFolgemonat;
                                    else
                                        m.abrechnungszeitpunkt = ermittelter;

                                    
                                    break;
                                }
                            case 54:
                                // With stored early-year pay the message covers December of the
                                // previous year and the pay is rounded down from hundredths, e.g.
                                // 123456 gives (123456 + 50) / 100 = 1235. Other 54s on the day
                                // are removed so only this one remains.
                                if (zeitraum[i].entgeltFuerMK > 0)
                                {
                                    // Entgelt und von/bis aus Vormonat nehmen
                                    m.von = new DateTime(zeitraum[i].jahr - 1, 12, 1);
                                    m.bis = new DateTime(zeitraum[i].jahr - 1, 12, 31);
                                    m.entgelt = (zeitraum[i].entgeltFuerMK + 50) / 100;
                                    m.abrechnungszeitpunkt = (DateTime)zeitraum[i].grund_abrechnungszeitpunkt[j];
                                    m.mk = true;
                                    // andere 54er löschen - aber m nicht mehr ändern, weil fertig!
                                    for (int k = 0; k < zeitraum[i].grund.Count; k++)
                                    {
                                        if ((int)zeitraum[i].grund[k] == 54 && j != k)
                                            zeitraum.RemoveGrund(i, 54);
                                    }
                                }
                                else
                                {
                                    // Without stored pay a 54 covers the whole calendar month of
                                    // the day.
                                    m.von = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, 1);
                                    m.bis = new DateTime(zeitraum[i].jahr, zeitraum[i].monat, 1).AddMonths(1).AddDays(-1);
                                }
                                break;
                        }

                        // Wenn 30-50 mit 0?: Berechne rückwirkend Entgelt in der Zeit, um die es geht
                        if ((" 30 31 32 33 34 35 50 51 52 53 54").Contains(m.grund.ToString()) && m.entgelt == 0)
                            m.entgelt = GetEntgeltFuerZeitraum(renverio, nr, m.von, m.bis, zeitraum, nrRR);

                        // Reached after the substring test above: codes 30 to 35 and 50 to 54
                        // still at pay 0 are priced by GetEntgeltFuerZeitraum, while 10 to 13 do
                        // not occur in that string and stay at 0.
                        meldearchiv.neu(m);
                    }
                }
            }
            // 30-50er bearbeiten: einheitlich Von-Datum bis letzten Eintrag in Archiv
            for (int i = 0; i < meldearchiv.laenge; i++)
            {
                // Second pass over the whole archive: 30 to 35 and 50 get von from
                // GetBeginnDerMeldungVorZP and their pay recomputed, replacing the first pass's
                // values.
                if (("30 31 32 33 34 35 50").Contains(meldearchiv[i].grund.ToString()))
                {
                    DateTime TTSC = meldearchiv.GetBeginnDerMeldungVorZP(meldearchiv[i].bis, zeitraum);
                    SyroZa.Meldung m = meldearchiv[i];
                    m.von = TTSC;
                    m.entgelt = GetEntgeltFuerZeitraum(renverio, nr, m.von, m.bis, zeitraum, nrRR);
                    meldearchiv[i] = m;
                }
            }

            // Meldungen mit Entgelt 0 wieder löschen
            foreach (SyroZa.Meldung m in meldearchiv.GetItems())
            {
                // Only 50 messages with pay 0 are removed; other codes with pay 0 stay.
                if (m.entgelt == 0)
                {
                    if (m.grund == 50)
                        meldearchiv.loeschen(m);
                }
            }
            // jetzt noch alle Meldungen als nach RR setzen
            if (isRR)
            {
                // Each entry is read, changed and written back through the indexer.
                for (int i = 0; i < meldearchiv.laenge; i++)
                {
                    SyroZa.Meldung m = meldearchiv[i];
                    m.vorRR = false;
                    meldearchiv[i] = m;
                }
            }
        }
        /// <summary>
        /// Fügt die Meldungen im Meldearchiv des VM später als Meldungen im RR ein, wenn sie in beiden Archiven fehlen
        /// </summary>
        /// <param name="renverio">Instanz</param>
        /// <param name="nr">Personalnr des AN</param>
        /// <param name="zeitraum">Tage in einem Monat mit jeweils ihren Meldungen</param>
        /// <param name="zeitraumRR">Tage im aktuellen Monat mit jeweils ihren Meldungen</param>
        /// <param name="meldearchiv">Archiv der Meldungen vor RR-Monatsabschluss</param>
        /// <param name="meldearchivRR">Archiv der Meldungen nach RR-Monatsabschluss</param>
        public static void VereinigeMeldearchive(SyroZa.Renverio renverio, string nr, SyroZa.Zeitraum zeitraum, SyroZa.Zeitraum zeitraumRR, SyroZa.Meldearchiv meldearchiv, ref SyroZa.Meldearchiv meldearchivRR)
        {
            // Copies every non-storno message of the pre-RR archive that has no equivalent in
            // meldearchivRR into meldearchivRR twice: once as the original (vorRR, not storno) and
            // once as its cancellation (not vorRR, storno). Processing follows GetSorted order.
            foreach (SyroZa.Meldung m in meldearchiv.GetSorted())
            {
                // -1 means AequivalenteMeldungVorhanden found no matching entry.
                if(meldearchivRR.AequivalenteMeldungVorhanden(m) == -1)
                {
                    if (!m.storno)
                    {
                        SyroZa.Meldung zuEinfuegend = m;
                        DateTime abrechnungszeitpunkt = new DateTime(1, 1, 1);
                        if (zuEinfuegend.grund >= 10 && zuEinfuegend.grund <= 13)
                        {
                            for(int i=0; i<renverio.monate.Count; i++)
                            {
                                if(renverio.monate[i].monat == zuEinfuegend.von.Month && renverio.monate[i].jahr == zuEinfuegend.von.Year)
                                {
                                    abrechnungszeitpunkt = new DateTime(renverio.monate[i].personen[nr].an.jahr, renverio.monate[i].personen[nr].an.monat, 1);
                                }
                            }
                        }
                        else if(zuEinfuegend.grund == 51 || zuEinfuegend.grund == 52 || zuEinfuegend.grund == 53)
                        {
                            for (int i = 0; i < renverio.monate.Count; i++)
                            {
                                if (renverio.monate[i].monat == zuEinfuegend.bis.Month && renverio.monate[i].jahr == zuEinfuegend.bis.Year)
                                {
                                    abrechnungszeitpunkt = new DateTime(renverio.monate[i].personen[nr].an.jahr, renverio.monate[i].personen[nr].an.monat, 1);
                                    abrechnungszeitpunkt = zeitraumRR.GetAbrechnungszeitpunktUnterbrechung(renverio, nr, zuEinfuegend.von, zuEinfuegend.bis);
                                }
                            }
                        }
                        else  if (zuEinfuegend.grund == 50)
                        {
                            abrechnungszeitpunkt = zeitraumRR.GetAbrechnungszeitpunkt(renverio, nr, zuEinfuegend.von, zuEinfuegend.bis);
                        }
                        // The date used comes from this choice: a 54 with mk takes its stored
                        // settlement date plus one day, every other reason takes
                        // GetAbrechnungszeitpunkt over its span on zeitraumRR.
                        if (zuEinfuegend.grund == 54 && zuEinfuegend.mk == true)
                        {
                            abrechnungszeitpunkt = m.abrechnungszeitpunkt.AddDays(1);
                        }
                        else
                        {
                            abrechnungszeitpunkt = zeitraumRR.GetAbrechnungszeitpunkt(renverio, nr, zuEinfuegend.von, zuEinfuegend.bis);
                        }
                        // The first insert keeps the message's own settlement date and marks it as
                        // pre-RR.
                        zuEinfuegend.vorRR = true;
                        zuEinfuegend.storno = false;
                        meldearchivRR.neu(zuEinfuegend);
                        // The cancellation takes the date of the existing cancellation in the
                        // pre-RR archive if there is one, otherwise the computed date unless that
                        // date is still 1.1.0001. Example: no cancellation and a computed
                        // 01.03.2024 inserts the storno dated 03.2024.
                        if( meldearchiv.GetStorno(m) != null)
                        {
                            zuEinfuegend.abrechnungszeitpunkt = meldearchiv.GetStorno(m).abrechnungszeitpunkt;
                        }
                        else if(abrechnungszeitpunkt.Year != 1)
                        {
                            zuEinfuegend.abrechnungszeitpunkt = abrechnungszeitpunkt;
                        }
                        zuEinfuegend.vorRR = false;
                        zuEinfuegend.storno = true;
                        meldearchivRR.neu(zuEinfuegend);
                        
                    }
                }
            }
        }

        /// <summary>
        /// Bereinigt Meldearchiv um überflüssige Stornos und Meldungen
        /// </summary>
        /// <param name="renverio"></param>
        /// <param name="nr"></param>
        /// <param name="meldearchivRR"></param>
        public static void BereinigeMeldearchiv(SyroZa.Renverio renverio, string nr, SyroZa.Meldearchiv meldearchivRR)
        {
            // Collects entries to delete and removes them only after both scans, so the index i
            // used while scanning keeps pointing at the same entries. Deletion errors, e.g. from
            // an entry collected twice, are swallowed.
            ArrayList zuLoeschen = new ArrayList();
            for (int i = 0; i < meldearchivRR.GetSorted().Length; i++)
            {
                // Überflüssige Stornos löschen
                if (meldearchivRR[i].storno)
                {
                    // A cancellation is surplus when a non-storno copy of it has equivalents under
                    // allesAusser_Stornieren; then both the cancellation and the matching message
                    // are collected.
                    SyroZa.Meldung m = meldearchivRR[i];
                    m.storno = false;
                    if (meldearchivRR.AequivalenteMeldungVorhanden(m, SyroZa.Meldearchiv.Kriterium.allesAusser_Stornieren).Count > 0)
                    {
                        zuLoeschen.Add(meldearchivRR[i]);
                        zuLoeschen.Add(meldearchivRR[meldearchivRR.AequivalenteMeldungVorhanden(m)]);
                    }
                }
            }
            // Überflüssige 51er-53er-Löschen: wenn keine anspruchsvernichtende Zeit vorhanden, diese löschen.
            for (int i = 0; i < meldearchivRR.GetSorted().Length; i++)
            {
                // A 51 to 53 is searched as a 54 using the grund criterion; a single hit means it
                // stays. Otherwise it is collected as soon as one hit has a different reason than
                // the message itself.
                if (meldearchivRR[i].grund == 51 || meldearchivRR[i].grund == 52 || meldearchivRR[i].grund == 53)
                {
                    SyroZa.Meldung m = meldearchivRR[i];
                    m.storno = false;
                    m.grund = 54;   // von 'unbek. ANZV' ergibt "keine anspruchsvernichtende Zeit vorhanden" ursächlich zu sein 
                    ArrayList ergebnis = meldearchivRR.AequivalenteMeldungVorhanden(m, SyroZa.Meldearchiv.Kriterium.grund);
                    if (ergebnis.Count == 1)
                        continue;
                    else // Wenn 54er und 51-53er gleichen Grundes nicht äquivalent, muss zu löschende Zeile anderen Grund haben (57 außer Acht lassen, da selban zu lösch.)
                    {
                        for (int j = 0; j < ergebnis.Count; j++)
                        {
                            if (meldearchivRR[(int)ergebnis[j]].grund != meldearchivRR[i].grund)
                            {
                                zuLoeschen.Add(meldearchivRR[i]);
                                j = ergebnis.Count;
                            }
                        }
                    }
                }
                // A 50 is searched the same way and collected when any hit is a 30 to 33.
                if (meldearchivRR[i].grund == 50)
                {
                    SyroZa.Meldung m = meldearchivRR[i];
                    m.storno = false;
                    m.grund = 54;   // von 'unbek. ANZV' ergibt "keine anspruchsvernichtende Zeit vorhanden" ursächlich zu sein 
                    ArrayList ergebnis = meldearchivRR.AequivalenteMeldungVorhanden(m, SyroZa.Meldearchiv.Kriterium.grund);
                    if (ergebnis.Count == 1)
                        continue;
                    else
                    {
                        for (int j = 0; j < ergebnis.Count; j++)
                        {
                            if (("30 31 32 33").Contains(meldearchivRR[(int)ergebnis[j]].grund.ToString()))
                            {
                                zuLoeschen.Add(meldearchivRR[i]);
                                j = ergebnis.Count;
                            }
                        }
                    }
                }
            }
            foreach (SyroZa.Meldung m in zuLoeschen)
            {
                try
                {
                    meldearchivRR.loeschen(m);
                }
                catch { }
            }
        }
        /// <summary>
        /// Prints an archive as a fixed-width table: a header, then one line per message in
        /// GetSorted order with reason, settlement date as MM.yy, von, bis, pgs, bgs, pay, the RR
        /// column and S for a cancellation.
        /// </summary>
        public static string VeroeffentlicheMeldearchiv(SyroZa.Meldearchiv meldearchivRR)
        {
            string returnMe = "";
            returnMe = "GR  AZP  DatumVon   DatumBis    PGS BGS  ENTGELT RR S";
            returnMe += "\r\n-------------------------------------------------------";
            returnMe += "\r\n";
            foreach (SyroZa.Meldung m in meldearchivRR.GetSorted())
            {
                string RR = "";
                string storno = "";
                if (m.vorRR)
                    RR = "  ";
                else
                    RR = "RR";
                if (m.storno)
                    storno = "S";
                // The pay uses the format 0000.00 with the current culture's decimal separator,
                // e.g. 960 prints as 0960,00 under a comma culture; RR shows two blanks for vorRR
                // messages.
                returnMe += m.grund.ToString() + " " + m.abrechnungszeitpunkt.ToString("MM.yy") + " " + m.von.ToString("dd.MM.yyyy") + " " + m.bis.ToString("dd.MM.yyyy") + "  " + m.pgs.ToString() + " " + m.bgs + " " + string.Format("{0:0000.00}", m.entgelt) + " " + RR + " " + storno + "\r\n";
            }
            // Unset dates print as 01.01.0001; replacing them with ten blanks keeps the columns
            // aligned.
            returnMe = returnMe.Replace("01.01.0001", "          ");
            return returnMe;
        }

        /// <summary>
        /// Erstellt eine Textversion des Meldearchivs
        /// </summary>
        /// <param name="meldearchiv"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string VeroeffentlicheMeldearchiv(SyroZa.Meldearchiv2 meldearchiv, string key)
        {
            // Prints every message of the person, with the newest report month in the archive as
            // the reference month.
            return VeroeffentlicheMeldearchiv(meldearchiv, key, new Monat(meldearchiv.GetNeuestenMeldemonat().Year, meldearchiv.GetNeuestenMeldemonat().Month), ViewMode.All);
        }

        /// <summary>
        /// Erstellt eine Textversion des Meldearchivs
        /// </summary>
        /// <param name="meldearchiv">Das zu veröffentlichende Archiv</param>
        /// <param name="key">Eindeutige Personalkennung</param>
        /// <param name="viewMode">Löbu.Monatsmode mit viewMode.All = alle Datensätze; viewMode.Unsent = noch nicht versandte; viewMode.Sent = versandte; viewMode.ActiveMonth = angezeigter Monat</param>
        /// <returns>Textueller Ausdruck des Meldearchivs</returns>
        public static string VeroeffentlicheMeldearchiv(SyroZa.Meldearchiv2 meldearchiv, string key, Monat monat, ViewMode viewMode)
        {

            // Prints one person's messages as two text lines each, filtered by viewMode against
            // monat, and returns "" when no message passes the filter so callers can skip the
            // heading.
            string returnMe = "";
            returnMe = SyroZa.Helpers.TrimStringLeft("Meldung", 20) + " | " + SyroZa.Helpers.TrimStringLeft("Meldezeitraum", 13) + " | AZP | GD | RVEntgt | BGS  | TTSC     | GZ| Std  \r\n";
            returnMe += SyroZa.Helpers.TrimStringLeft("", 20) + " | ";
            returnMe += SyroZa.Helpers.TrimStringLeft("", 13) + " | ";
            returnMe += SyroZa.Helpers.TrimStringLeft("", 3) + " | ";
            returnMe += "   | UVEntgt | PGS  | KKASSE   | RK|";
            returnMe += "\r\n________________________________________________________________________________________";
            returnMe += "\r\n";
            long gesamt = 0;
            bool bMeldungVorhanden = false;
            foreach (SyroZa.Meldung m in meldearchiv.GetSorted(key))
            {
                // Unsent and Sent filter on bVersendet; ActiveMonth keeps messages whose
                // bedingtDurchMonat equals monat; TillThisMonth keeps those of the same year up to
                // monat, e.g. monat 05.2024 keeps 01 to 05.2024.
                switch (viewMode)
                {
                    case ViewMode.Unsent:
                        if (m.bVersendet)
                            continue;
                        break;
                    case ViewMode.Sent:
                        if (!m.bVersendet)
                            continue;
                        break;
                    case ViewMode.ActiveMonth:
                        if (m.bedingtDurchMonat.Year != monat.jahr || m.bedingtDurchMonat.Month != monat.monat)
                            continue;
                        break;
                    case ViewMode.TillThisMonth:
                        if (m.bedingtDurchMonat.Year != monat.jahr || m.bedingtDurchMonat.Month > monat.monat)
                            continue;
                        break;
                    case ViewMode.All:
                        break;
                }
                bMeldungVorhanden = true;
                string meldung = "";
                string meldezeitraum = "";
                if (m.storno)
                    meldung = "Storno ";
                // Labels follow the reason ranges, with a storno prefix for cancellations; a
                // reason outside all ranges prints as its number.
                if (m.grund >= 10 && m.grund <= 15)
                    meldung += "Anmeldung";
                else if (m.grund == 54)
                    meldung += "Sondermeldung";
                else if (m.grund == 57)
                    meldung += "Sondermeldung (57)";
                else if (m.grund >= 30 && m.grund <= 35)
                    meldung += "Abmeldung";
                else if (m.grund == 50)
                    meldung += "Jahresmeldung";
                else if (m.grund >= 51 && m.grund <= 53)
                    meldung += "Unterbr.-Meldung";
                else if (m.grund == 58)
                    meldung += "GKV-Monatsmeldung";
                else
                    meldung += m.grund.ToString();
                // meldezeitraum
                meldezeitraum += m.von.ToString("dd.MM.");
                // Example: 01.03.2024 to 31.03.2024 prints "01.03.-31.03.24"; without an end date
                // it prints " 01.03.24".
                if (m.bis != new DateTime(1, 1, 1))
                {
                    meldezeitraum += "-" + m.bis.ToString("dd.MM.yy");
                }
                else
                    meldezeitraum = " " + meldezeitraum + m.von.ToString("yy");
                // AZP:
                string azp = m.abrechnungszeitpunkt.ToString("MMMM");
                // Each message is run through Kernpruefung with fixed arguments; when the result
                // contains the marker DBFE the second line ends with "!".
                string XML = SyroZa.Pruefroutinen.Kernpruefung(m.GeneriereDatensatz(), 1, 2012);
                bool Kernpruefungsfehler = false;
                if (XML.Contains("DBFE"))
                {
                    Kernpruefungsfehler = true;
                }
                returnMe += SyroZa.Helpers.TrimStringLeft(meldung, 20) + " |";
                returnMe += SyroZa.Helpers.TrimStringLeft(meldezeitraum, 15) + "| ";
                returnMe += SyroZa.Helpers.TrimStringLeft(azp, 9).Substring(0, 3) + " | ";
                returnMe += m.grund.ToString() + " |   ";
                // Registration reasons 10 to 15 leave the pay and Gleitzone columns blank.
                if (m.grund >= 10 && m.grund <= 15)
                {
                    returnMe += "      | ";
                }
                else
                {
                    returnMe += SyroZa.Helpers.TrimStringRight(m.entgelt.ToString(), 5) + " | ";
                }
                returnMe += SyroZa.Helpers.TrimStringRight(m.bgs, 4) + " | ";
                returnMe += SyroZa.Helpers.TrimStringRight(m.ttsc, 8) + " | ";
                if (m.grund >= 10 && m.grund <= 15)
                {
                    returnMe += "  | ";
                }
                else
                {
                    returnMe += m.Gleitzone + " | ";
                }
                long uvstunden = 0;

                foreach (SyroZa.UVInfo info in m.Unfallversicherung)
                {
                    uvstunden += info.Stunden;
                }

                // UV hours are stored in hundredths: a total of 16250 prints as 162.5 with the
                // current culture's separator.
                returnMe += SyroZa.Helpers.TrimStringRight((((float)uvstunden) / 100).ToString(), 6);
                returnMe += "\r\n";
                // 2.Zeile
                returnMe += SyroZa.Helpers.TrimStringLeft("", 20) + " | ";
                returnMe += SyroZa.Helpers.TrimStringLeft("", 13) + " | ";
                returnMe += SyroZa.Helpers.TrimStringLeft("", 3) + " | ";
                returnMe += "   |   ";
                if (m.grund >= 10 && m.grund <= 15)
                {
                    returnMe += "      | ";
                }
                else
                {
                    returnMe += SyroZa.Helpers.TrimStringRight(m.uventgelt.ToString(), 5) + " | ";
                }
                returnMe += " ";
                returnMe += SyroZa.Helpers.TrimStringRight(m.pgs.ToString(), 3) + " | ";
                returnMe += SyroZa.Helpers.TrimStringLeft(m.kkasse, 8) + " | ";
                // Last column shows W or O from bWest.
                returnMe += m.bWest ? "W |" : "O |";
                returnMe += Kernpruefungsfehler ? "!" : "";
                returnMe += "\r\n";
                if (!m.storno)
                    gesamt += m.entgelt;
                else
                    gesamt -= m.entgelt;
            }
            // bMeldungVorhanden is set only after a message passed the filter, so a person with
            // only filtered-out messages returns "".
            if (bMeldungVorhanden)
                return returnMe;
            else
                return "";
        }
        /// <summary>
        /// Compares the output of the first VeroeffentlicheMeldearchiv overload with three fixed
        /// expected texts and shows a confirmation for a match; nothing is shown when none matches.
        /// </summary>
        public static void PruefeMeldearchivGegenTestfaelle(string ausgabe)
        {
            if (ausgabe == "GR  AZP  DatumVon   DatumBis    PGS BGS  ENTGELT RR S\r\n" +
                "-------------------------------------------------------\r\n" +
                "10 10.07 01.10.2007             101 1111 0000,00 RR \r\n" +
                "52 11.07 01.10.2007 31.10.2007  101 1111 1300,00 RR \r\n" +
                "54 01.08 01.12.2007 31.12.2007  101 1111 0800,00 RR \r\n" +
                "31 02.08 01.01.2008 31.01.2008  101 1111 0000,00 RR \r\n" +
                "11 02.08 01.02.2008             109 6500 0000,00 RR \r\n" +
                "31 05.08 01.02.2008 30.04.2008  109 6500 0960,00 RR \r\n" +
                "11 05.08 01.05.2008             101 1111 0000,00 RR \r\n" +
                "30 05.08 01.05.2008 31.05.2008  101 1111 0000,00 RR \r\n")
                MessageBox.Show("164 scheint richtig zu sein");

            if (ausgabe == "GR  AZP  DatumVon   DatumBis    PGS BGS  ENTGELT RR S\r\n" +
                "-------------------------------------------------------\r\n" +
                "10 10.07 01.10.2007             101 1111 0000,00 RR \r\n" +
                "52 12.07 01.10.2007 19.11.2007  101 1111 5227,00    \r\n" +
                "52 02.08 01.10.2007 19.11.2007  101 1111 5227,00 RR S\r\n"+
                "52 02.08 01.10.2007 19.11.2007  101 1111 5327,00 RR \r\n" +
                "52 03.08 17.01.2008 29.02.2008  101 1111 1899,00 RR \r\n" +
                "30 04.08 01.03.2008 30.04.2008  101 1111 0000,00 RR \r\n")
                MessageBox.Show("165 scheint richtig zu sein");

            if (ausgabe == "GR  AZP  DatumVon   DatumBis    PGS BGS  ENTGELT RR S\r\n" +
                "-------------------------------------------------------\r\n" +
                "10 10.07 01.10.2007             101 1111 0000,00 RR \r\n" +
                "32 11.07 01.10.2007 31.10.2007  101 1111 2000,00 RR \r\n" +
                "12 11.07 01.11.2007             101 1121 0000,00    \r\n" +
                "54 11.07 01.11.2007 30.11.2007  101 1121 2000,00    \r\n" +
                "54 12.07 01.11.2007 30.11.2007  101 1121 2000,00 RR S\r\n" +
                "12 12.07 01.11.2007             101 1121 0000,00 RR S\r\n" +
                "12 12.07 01.11.2007             119 3321 0000,00 RR \r\n" +
                "54 12.07 01.11.2007 30.11.2007  119 3321 2000,00 RR \r\n" +
                "50 01.08 05.12.2007 31.12.2007  119 3321 1742,00 RR \r\n" +
                "54 02.08 01.12.2007 31.12.2007  119 3321 1950,00    \r\n" +
                "54 03.08 01.12.2007 31.12.2007  119 3321 1950,00 RR S\r\n" +
                "54 03.08 01.12.2007 31.12.2007  119 3321 0980,00 RR \r\n" +
                "30 03.08 01.01.2008 30.03.2008  119 3321 9430,00 RR \r\n" ||
                ausgabe == "GR  AZP  DatumVon   DatumBis    PGS BGS  ENTGELT RR S\r\n" +
                "-------------------------------------------------------\r\n" +
                "10 10.07 01.10.2007             101 1111 0000,00 RR \r\n" +
                "32 11.07 01.10.2007 31.10.2007  101 1111 2000,00 RR \r\n" +
                "12 11.07 01.11.2007             101 1121 0000,00    \r\n" +
                "54 11.07 01.11.2007 30.11.2007  101 1121 2000,00    \r\n" +
                "12 12.07 01.11.2007             101 1121 0000,00 RR S\r\n" +
                "54 12.07 01.11.2007 30.11.2007  101 1121 2000,00 RR S\r\n" +
                "12 12.07 01.11.2007             119 3321 0000,00 RR \r\n" +
                "54 12.07 01.11.2007 30.11.2007  119 3321 2000,00 RR \r\n" +
                "50 01.08 05.12.2007 31.12.2007  119 3321 1742,00 RR \r\n" +
                "54 02.08 01.12.2007 31.12.2007  119 3321 1950,00    \r\n" +
                "54 03.08 01.12.2007 31.12.2007  119 3321 1950,00 RR S\r\n" +
                "54 03.08 01.12.2007 31.12.2007  119 3321 0980,00 RR \r\n" +
                "30 03.08 01.01.2008 30.03.2008  119 3321 9430,00 RR \r\n")
                MessageBox.Show("170 scheint richtig zu sein");
        }
        #endregion
        private void SchreibeMeldungenInGrid(SyroZa.Meldearchiv meldearchiv)
        {
            // Create a new data table.
            System.Data.DataTable parentTable = new System.Data.DataTable("ParentTable");


            // Declare a DataColumn and a DataRow variable.
            System.Data.DataColumn column;
            System.Data.DataRow row;


            // Create new DataColumn, set DataType, 
            // ColumnName and add to DataTable. 
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "Key";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the Column to the DataColumnCollection.
            column.ColumnMapping = System.Data.MappingType.Hidden;
            parentTable.Columns.Add(column);


            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.Int32");
            column.ColumnName = "#";
            column.ReadOnly = true;
            column.Unique = true;
            // Add the Column to the DataColumnCollection.
            parentTable.Columns.Add(column);


            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "Arbeitnehmer";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);

            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.Int32");
            column.ColumnName = "Meldegrund";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);

            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "AZP";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);

            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.Int64");
            column.ColumnName = "Entgelt";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);

            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.Int64");
            column.ColumnName = "UV_Entgelt";
            column.ReadOnly = true;
            column.Unique = false;

            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "von";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);
            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "bis";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);
            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "BGR";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);
            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "PGS";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);
            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.String");
            column.ColumnName = "KK";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);
            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.Boolean");
            column.ColumnName = "storno";
            column.ReadOnly = true;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);

            // Create next column.
            column = new System.Data.DataColumn();
            column.DataType = System.Type.GetType(
                "System.Boolean");
            column.ColumnName = "Senden";
            column.ReadOnly = false;
            column.Unique = false;
            // Add the column to the table.
            parentTable.Columns.Add(column);

            // Make the ID column the primary key column.
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            PrimaryKeyColumns[0] = parentTable.Columns["#"];
            parentTable.PrimaryKey = PrimaryKeyColumns;

            // Create a DataSet and put the table in it.
            myDataSet = new System.Data.DataSet();
            myDataSet.Tables.Add(parentTable);
            int counter = 1;
            foreach (SyroZa.Meldung m in meldearchiv.GetSorted())
            {
                if (m.abrechnungszeitpunkt.Month == monat.monat && m.abrechnungszeitpunkt.Year == monat.jahr)
                {
                    row = parentTable.NewRow();
                    row["#"] = counter++;
                    row["Key"] = m.nr;
                    row["Arbeitnehmer"] = m.name;
                    row["Meldegrund"] = m.grund;
                    row["Entgelt"] = m.entgelt;
                    row["AZP"] = m.abrechnungszeitpunkt.ToString("MM.yyyy");
                    row["von"] = m.von.ToString("dd.MM.yyyy");
                    if (m.bis.Year > 1900)
                        row["bis"] = m.bis.ToString("dd.MM.yyyy");
                    else
                        row["bis"] = "";
                    row["BGR"] = m.bgs;
                    row["PGS"] = m.pgs;
                    row["KK"] = m.kkasse;
                    row["storno"] = m.storno;
                    row["Senden"] = true;
                    parentTable.Rows.Add(row);
                    
                }
            }
            dataGrid1.DataTable = parentTable;
            dataGrid1.SetDataBinding(this.myDataSet, "ParentTable");
            dataGrid1.ForeColor = System.Drawing.Color.Black;

            this.Height = 600;
            this.Width = 850;
            dataGrid1.Height = 500;
            dataGrid1.Width = 750;
            dataGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            cmdSenden.Visible = false;
            cmdUVSenden.Visible = false;
            cmdZusatz.Visible = false;
            txtBenutzername.Visible = false;
            txtPasswort.Visible = false;
            lblBenutzername.Visible = false;
            lblPasswort.Visible = false;
        }
        #region statische Methoden zum Testen
        /// <summary>
        /// Sums the rounded pay of every month that overlaps von to bis, minus the early-year pay
        /// stored in zeitraum for January to March. The An record is chosen by nrRR as in
        /// GeneriereZeitraum.
        /// </summary>
        private static long GetEntgeltFuerZeitraum(SyroZa.Renverio renverio, string nr, DateTime von, DateTime bis, SyroZa.Zeitraum zeitraum, int nrRR)
        {
            long entgelt = 0;
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                DateTime von2 = von;
                DateTime bis2 = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1).AddMonths(1);
                // A month counts when it starts on or before bis and ends on or after von.
                // Example: von 15.02 and bis 10.04 count February, March and April.
                if (von2 <= bis2.AddDays(-1) && bis >= new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1))
                {
                    SyroZa.An an;
                    if (nrRR < renverio.monate[i].personen[nr].countAns())
                    {
                        an = renverio.monate[i].personen[nr].getAn(nrRR);
                    }
                    else
                    {
                        an = renverio.monate[i].personen[nr].an;
                    }

                    // Rounded division by 100: 123449 gives 1234 and 123450 gives 1235.
                    entgelt += (an.rvp + 50) / 100;
                    // The deducted early-year pay is looked up in von's year and divided by 100
                    // without rounding.
                    if (renverio.monate[i].monat == 1)
                    {
                        entgelt -= zeitraum[31, 1, von.Year].entgeltFuerMK / 100;
                    }
                    else if (renverio.monate[i].monat == 2)
                    {
                        entgelt -= zeitraum[new DateTime(von.Year, 3, 1).AddDays(-1).Day, 2, von.Year].entgeltFuerMK / 100;
                    }
                    else if (renverio.monate[i].monat == 3)
                    {
                        // 3.Monat: alles bis 31.3., egal ob vor oder nach RRMonatsabschluss!
                        entgelt -= zeitraum[31, 3, von.Year].entgeltFuerMK / 100;
                    }
                }
            }
            return entgelt;
        }

        private void Foo()
        {
            long entgelt = 0;
            long entgeltMO = 0;
            string pNr = "170";
            if (renverio.monate[0].personen[pNr] == null)
            {
                txtMeldungen.Text = "170 nicht gefunden, abbruch!";
                return;
            }
            int von = 0;

            SyroZa.Monat monatVorher = renverio.monate[0];
            SyroZa.Monat monatDanach = renverio.monate[0];
            SyroZa.Meldearchiv mW = new SyroZa.Meldearchiv();
            for (int i = von; i < renverio.monate.Count; i++)
            {
                if (i == 0)
                {
                    monatVorher = renverio.monate[0];
                    monatDanach = renverio.monate[0];
                }
                else if (renverio.monate[i].personen[pNr].an0.pgs == renverio.monate[i - 1].personen[pNr].an0.pgs && renverio.monate[i].personen[pNr].an0.bgs == renverio.monate[i - 1].personen[pNr].an0.bgs && renverio.monate[i].personen[pNr].an0.kkasse == renverio.monate[i - 1].personen[pNr].an0.kkasse)
                {
                    monatDanach = renverio.monate[i];
                }
                else
                {
                    monatDanach = renverio.monate[i - 1];
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.von = new DateTime(monatVorher.jahr, monatVorher.monat, 1);
                    m.bis = new DateTime(monatDanach.jahr, monatDanach.monat, 1).AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0));
                    m.grund = 0;
                    m.kkasse = "kk";
                    m.pgs = renverio.monate[i - 1].personen[pNr].an0.pgs;
                    m.bgs = renverio.monate[i - 1].personen[pNr].an0.bgs;
                    m.entgelt = 0;
                    m.vorRR = true;
                    mW.neu(m);
                    if (i < renverio.monate.Count - 1)
                        monatVorher = renverio.monate[i];
                }
                if (i == renverio.monate.Count - 1)
                {// Ausgabe der letzen Zeile zuende
                    monatDanach = renverio.monate[i];
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.von = new DateTime(monatVorher.jahr, monatVorher.monat, 1);
                    m.bis = new DateTime(monatDanach.jahr, monatDanach.monat, 1).AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0));
                    m.grund = 0;
                    m.kkasse = "kk";
                    m.pgs = renverio.monate[i].personen[pNr].an0.pgs;
                    m.bgs = renverio.monate[i].personen[pNr].an0.bgs;
                    m.entgelt = 0;
                    m.vorRR = true;
                    mW.neu(m);
                    if (i < renverio.monate.Count - 1)
                        monatVorher = renverio.monate[i + 1];
                }

            }
            int grund = 0;
            for (int i = 0; i < mW.laenge; i++)
            {
                if (i == 0)
                {
                    grund = 10;
                }
                else
                {

                    if (mW[i - 1].pgs != mW[i].pgs)
                    {
                        grund = 13;
                    }
                    if (mW[i - 1].bgs != mW[i].bgs)
                    {
                        grund = 12;
                    }
                    if (mW[i - 1].kkasse != mW[i].kkasse)
                    {
                        grund = 11;
                    }
                }
                SyroZa.Meldung m = mW[i];
                m.grund = grund;
                mW[i] = m;
            }
            // Prüfen ob es Veränderungen gibt, die nicht durch den Monatswechsel anzeigt werden
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].personen[pNr].an0.eintritt != new DateTime())
                {
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.von = renverio.monate[i].personen[pNr].an0.eintritt;
                    for (int j = i; j < renverio.monate.Count && renverio.monate[i].jahr == renverio.monate[j].jahr; j++)
                    {
                        if (renverio.monate[j].personen[pNr].an0.austritt.Month == renverio.monate[j].monat && renverio.monate[j].personen[pNr].an0.austritt.Year == renverio.monate[j].jahr)
                        {
                            m.bis = renverio.monate[j].personen[pNr].an0.austritt;
                            break;
                        }
                        else if (renverio.monate[i].personen[pNr].an0.pgs != renverio.monate[j].personen[pNr].an0.pgs || renverio.monate[i].personen[pNr].an0.bgs != renverio.monate[j].personen[pNr].an0.bgs || renverio.monate[i].personen[pNr].an0.kkasse != renverio.monate[j].personen[pNr].an0.kkasse)
                        {
                            m.bis = new DateTime(renverio.monate[j].jahr, renverio.monate[j].monat, 1).AddDays(-1);
                            break;
                        }
                    }
                    m.pgs = renverio.monate[i].personen[pNr].an0.pgs;
                    m.bgs = renverio.monate[i].personen[pNr].an0.bgs;
                    m.kkasse = renverio.monate[i].personen[pNr].an0.kkasse;
                    m.grund = 10;
                    m.vorRR = true;
                    m.storno = false;
                    mW.neu(m);
                }
                if (renverio.monate[i].personen[pNr].an0.austritt != new DateTime())
                {
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    for (int j = i; j >= 0 && renverio.monate[i].jahr == renverio.monate[j].jahr; j--)
                    {
                        if (renverio.monate[i].personen[pNr].an0.pgs != renverio.monate[j].personen[pNr].an0.pgs || renverio.monate[i].personen[pNr].an0.bgs != renverio.monate[j].personen[pNr].an0.bgs || renverio.monate[i].personen[pNr].an0.kkasse != renverio.monate[j].personen[pNr].an0.kkasse)
                        {
                            m.von = new DateTime(renverio.monate[j].jahr, renverio.monate[j].monat, 1).AddMonths(1);
                            break;
                        }
                        else if (renverio.monate[j].personen[pNr].an0.eintritt.Month == renverio.monate[j].monat && renverio.monate[j].personen[pNr].an0.eintritt.Year == renverio.monate[j].jahr)
                        {
                            m.von = renverio.monate[j].personen[pNr].an0.eintritt;
                            break;
                        }

                    }
                    m.bis = renverio.monate[i].personen[pNr].an0.austritt;
                    m.pgs = renverio.monate[i].personen[pNr].an0.pgs;
                    m.bgs = renverio.monate[i].personen[pNr].an0.bgs;
                    m.kkasse = renverio.monate[i].personen[pNr].an0.kkasse;
                    m.grund = 30; // 30-35 werden aus anderen Rechnungen erstellt
                    m.vorRR = true;
                    m.storno = false;
                    mW.neu(m);
                }
            }
            // 30-35er-Meldungen
            for (int i = 1; i < mW.laenge; i++)
            {
                SyroZa.Meldung m = new SyroZa.Meldung();
                m.von = mW[i - 1].von;
                m.bis = mW[i - 1].bis;
                m.pgs = mW[i - 1].pgs;
                m.bgs = mW[i - 1].bgs;
                m.kkasse = mW[i - 1].kkasse;
                m.vorRR = true;
                if (mW[i].grund == 13)
                {
                    m.grund = 33;
                    mW.neu(m);
                }
                else if (mW[i].grund == 12)
                {
                    m.grund = 32;
                    mW.neu(m);
                }
                else if (mW[i].grund == 11)
                {
                    m.grund = 31;
                    mW.neu(m);
                }
            }
            // kalenderjahrübergreifende Meldungen in neu anlegen
            int anzahl = mW.laenge;
            for (int i = 0; i < anzahl; i++)
            {
                if (mW[i].von.Year != mW[i].bis.Year)
                {
                    SyroZa.Meldung m1 = mW[i];
                    if (m1.grund >= 10 && m1.grund <= 13)
                    {
                        continue;
                    }
                    mW.loeschen(i);
                    SyroZa.Meldung m2 = m1;
                    m2.grund = 50;
                    m2.bis = new DateTime(m1.von.Year, 12, 31);
                    mW.neu(m2);
                    m2.grund = m1.grund;
                    m2.von = new DateTime(m1.bis.Year, 1, 1);
                    m2.bis = m1.bis;
                    mW.neu(m2);
                    i--;
                }
            }
            // 54er-Meldung für Zeiträume ohne Entgelt einfügen- im RRMonat nicht mehr so.
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if(renverio.monate[i].personen[pNr].an0.svp_sonst != 0 && (renverio.monate[i].personen[pNr].an0.svp_sonst - renverio.monate[i].personen[pNr].an0.svp) == 0 && renverio.monate[i].personen[pNr].an0.svtage == 0)
                {
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.von = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                    m.bis = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1).AddMonths(1).Subtract(new TimeSpan(1,0,0,0));
                    m.pgs = renverio.monate[i].personen[pNr].an0.pgs;
                    m.bgs = renverio.monate[i].personen[pNr].an0.bgs;
                    m.kkasse = "kkasse";
                    m.grund = 54;
                    m.entgelt = getEntgelt(renverio.monate[i].personen[pNr], renverio.monate[i], out entgelt, out entgeltMO);
                    m.vorRR = true;
                    mW.neu(m);
                }

            }
            // Meldungen nach RR-Monatsabschluss
            for (int i = von; i < renverio.monate.Count; i++)
            {
                if (i == 0)
                {
                    monatVorher = renverio.monate[0];
                    monatDanach = renverio.monate[0];
                    continue;
                }

                if (renverio.monate[i].personen[pNr].an.pgs == renverio.monate[i - 1].personen[pNr].an.pgs && renverio.monate[i].personen[pNr].an.bgs == renverio.monate[i - 1].personen[pNr].an.bgs && renverio.monate[i].personen[pNr].an.kkasse == renverio.monate[i - 1].personen[pNr].an.kkasse)
                {
                    monatDanach = renverio.monate[i];
                }
                else
                {
                    monatDanach = renverio.monate[i - 1];
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.von = new DateTime(monatVorher.jahr, monatVorher.monat, 1);
                    m.bis = new DateTime(monatDanach.jahr, monatDanach.monat, 1).AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0));
                    m.grund = 0;
                    m.kkasse = "kk";
                    m.pgs = renverio.monate[i - 1].personen[pNr].an.pgs;
                    m.bgs = renverio.monate[i - 1].personen[pNr].an.bgs;
                    m.entgelt = 0;
                    m.vorRR = false;
                    if (mW.AequivalenteMeldungVorhanden(m) == -1)
                    {
                        mW.neu(m);
                    }
                    else
                    {
                        mW.loeschen(mW.AequivalenteMeldungVorhanden(m));
                        mW.neu(m);
                    }
                    monatVorher = renverio.monate[i];
                }
                if (i == renverio.monate.Count - 1)
                {// Ausgabe der letzen Zeile zuende
                    monatDanach = renverio.monate[i];
                    SyroZa.Meldung m = new SyroZa.Meldung();
                    m.von = new DateTime(monatVorher.jahr, monatVorher.monat, 1);
                    m.bis = new DateTime(monatDanach.jahr, monatDanach.monat, 1).AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0));
                    m.grund = 0;
                    m.kkasse = "kk";
                    m.pgs = renverio.monate[i].personen[pNr].an.pgs;
                    m.bgs = renverio.monate[i].personen[pNr].an.bgs;
                    m.entgelt = 0;
                    m.vorRR = false;
                    if (mW.AequivalenteMeldungVorhanden(m) == -1)
                    {
                        mW.neu(m);
                    }
                    else
                    {
                        m.grund = mW[mW.AequivalenteMeldungVorhanden(m)].grund;
                        mW.loeschen(mW.AequivalenteMeldungVorhanden(m));
                        mW.neu(m);
                    }
                }
            }
            // die Zahlen der bearbeiteten Meldungen richtigstellen, jetzt wo einige eingefügt wurden .RR aus
            for (int i = 1; i < mW.laenge; i++)
            {
                if (mW[i].grund == 0 && mW[i].vorRR == false)
                {
                    SyroZa.Meldung m1 = mW[i];
                    grund = 10;
                    if (mW[i - 1].pgs != mW[i].pgs)
                    {
                        grund = 13;
                    }
                    if (mW[i - 1].bgs != mW[i].bgs)
                    {
                        grund = 12;
                    }
                    if (mW[i - 1].kkasse != mW[i].kkasse)
                    {
                        grund = 11;
                    }
                    m1.grund = grund;
                    mW[i] = m1;
                    continue;
                }
            }


            // 34/35ger-Meldungen entfernen
            for (int i = 1; i < mW.laenge; i++)
            {
                if (!mW[i].vorRR && mW[i].grund >= 10 && mW[i].grund <= 13)
                {
                    SyroZa.Meldung mW2i = mW.GetAbmeldung(mW[i]);
                    mW2i.grund = 99;
                    if (mW.AequivalenteMeldungVorhanden(mW2i) != -1)
                    {
                        mW.neu(mW2i);

                    }
                }
            }
            // 54er-Meldung für Zeiträume ohne Entgelt einfügen (im VM)

            for (int i = von; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].personen[pNr].an.monat != renverio.monate[i].monat && renverio.monate[i].personen[pNr].an.svp_sonst != 0 && (renverio.monate[i].personen[pNr].an.svp_sonst - renverio.monate[i].personen[pNr].an.svp) == 0 && renverio.monate[i].personen[pNr].an.svtage == 0)
                {
                    {
                        // an Zeilen bearbeiten
                        SyroZa.Meldung m = new SyroZa.Meldung();
                        m.von = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                        m.bis = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1).AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0));
                        m.grund = 54;
                        m.kkasse = "kk";
                        m.pgs = renverio.monate[i].personen[pNr].an.pgs;
                        m.bgs = renverio.monate[i].personen[pNr].an.bgs;
                        m.entgelt = getEntgelt(renverio.monate[i].personen[pNr], renverio.monate[i], out entgelt, out entgeltMO);
                        m.vorRR = false;
                        mW.neu(m);
                    }
                }

            }
        }
        /// <summary>
        /// Works out the SV pay, the UV pay and the UV hours for one person up to the displayed
        /// month. It walks through the person's lohnliste, with one entry per month of renverio.monate,
        /// and entries may be null.
        /// </summary>
        private long getEntgelt(SyroZa.Person person, SyroZa.Monat mon, out long uvbrutto, out long uvstunden)
        {
            SyroZa.An[] lohnliste, lohnlisteZuvor;
            // ProgrammDaten for this month supplies vollarbeiterrichtwert for the estimated UV
            // hours.
            SyroZa.ProgrammDaten lPD = new SyroZa.ProgrammDaten(this.renverio, mon);
            renverio.calcLohnliste(person, out lohnliste, out lohnlisteZuvor);
            long entgelt = 0;
            long rvpflichtigesArbeitsentgelt = 0;
            uvstunden = 0;
            uvbrutto = 0;
            int i;
            // The summing window is the given month's year up to its month.
            int bisAlteMonat = mon.monat;
            int j = mon.jahr;
            int minusmonat = 0;
            // bei Abgang Alles aus letztes Jahr miteinbeziehen
            if (person.an.monat == 1)
                if (person.an.meldegrund == 11 || person.an.meldegrund == 12 || person.an.meldegrund == 13)
                {
                    // In January with reason 11 to 13 the window moves to the whole previous year,
                    // and minusmonat 1 shifts the companion-month test below from month 11 to
                    // month 12.
                    j--;
                    bisAlteMonat = 12;
                    minusmonat = 1;
                }
            long uvstundenF;
            for (i = 0; i < renverio.monate.Count; i++)
            {
                if (lohnliste[i] != null)
                {
                    if (lohnliste[i].jahr == j && lohnliste[i].monat <= bisAlteMonat)
                    {
                        uvstundenF = 0;
                        SyroZa.Gehaltsposten gp;
                        SyroZa.Lohnart l;
                        long virtMonats = 0;
                        // virtMonats sums stAnz of posts whose Lohnart has stlohn set; a month
                        // whose first post is named "Gehalt" stops at once and keeps 0.
                        for (int k = 0; k < lohnliste[i].gehaltsposten.Count; k++)
                        {
                            gp = (SyroZa.Gehaltsposten)lohnliste[i].gehaltsposten[k];
                            l = renverio.lohnarten[gp.lohnart];
                            if (l != null)
                            {
                                if (k == 0 && l.name == "Gehalt")
                                    break;
                                // virtMonats = virtuelle Monate; Wird nur für Sondermeldung / uv-Stunden gebraucht
                                if (l.stlohn)
                                    virtMonats += gp.stAnz;
                            }

                        }
                        virtMonats /= 100;

                        // Hours are kept in thousandths until the final division: recorded
                        // arbeitsstunden 16000 become 160000 here and 160 at the end.
                        if (lohnliste[i].arbeitsstunden != 0)
                        {
                            uvstundenF = lohnliste[i].arbeitsstunden * 10;
                        }
                        else if (lohnliste[i].calcBrutto > 1000 && virtMonats == 0)   // wenn kein Absatz 16 FSVAnp-GesAuswAnw, regelm. Wöchentl. Arbstd. auf 30 Tage repräsentativ
                        {
                            if (lohnliste[i].pgs == 109)
                            {
                                uvstundenF = 35000;
                            }
                            else if (lohnliste[i].b1 == "8")
                            {
                                    // Example with vollarbeiterrichtwert 1600: full rate
                                    // ((16000000 / 12) + 5) / 10 = 133333, half rate for b1 "8" is
                                    // 66667; pgs 109 uses 35000. After the final division by 1000
                                    // these give 133, 66 and 35.
                                    uvstundenF = (((lPD.vollarbeiterrichtwert * 10000) / (12)) / 2 + 5) / 10;
                            }
                            else
                            {
                                    uvstundenF = ((lPD.vollarbeiterrichtwert * 10000) / 12 + 5) / 10;
                            }
                            // The estimate is scaled by SV days out of 30, e.g. 15 days turn
                            // 133333 into 66666.
                            if (lohnliste[i].svtage != 30)
                            {
                                uvstundenF = uvstundenF * lohnliste[i].svtage / 30;
                            }
                        }
                        // A month with reason 10 to 13 restarts all three totals at that month's
                        // values, so months before it drop out.
                        if (lohnliste[i].meldegrund == 10 || lohnliste[i].meldegrund == 11 || lohnliste[i].meldegrund == 12 || lohnliste[i].meldegrund == 13)
                        {
                            entgelt = lohnliste[i].rvp;
                            uvbrutto = renverio.calcUvPflichtig(lohnliste[i]);
                            uvstunden = uvstundenF;
                        }
                        else if (lohnliste[i].monat < bisAlteMonat && lohnliste[i].meldegrund == 30)
                        {
                            // An earlier month with reason 30 clears all three totals.
                            entgelt = 0;
                            uvbrutto = 0;
                            uvstunden = 0;
                        }
                        else
                        {
                            // Example for May: a 31 to 33 in March clears the totals and skips the
                            // month; a 31 to 33 in April adds April and ends the loop.
                            if (lohnliste[i].monat < bisAlteMonat - 1 + minusmonat)
                            {
                                if (lohnliste[i].meldegrund == 31 || lohnliste[i].meldegrund == 32 || lohnliste[i].meldegrund == 33)
                                {
                                    entgelt = 0;
                                    uvbrutto = 0;
                                    uvstunden = 0;
                                    continue;
                                }
                            }
                            if (lohnliste[i].monat == bisAlteMonat - 1 + minusmonat)
                            {
                                if (lohnliste[i].meldegrund == 31 || lohnliste[i].meldegrund == 32 || lohnliste[i].meldegrund == 33)
                                {
                                    entgelt += lohnliste[i].rvp;
                                    uvbrutto += renverio.calcUvPflichtig(lohnliste[i]);
                                    uvstunden += uvstundenF;
                                    break;
                                }
                            }
                            entgelt += lohnliste[i].rvp;
                            // The pension-liable sum uses svp instead of rvp for Gleitzone months:
                            // before 2021 when gleitzone is above 0 from 07.2019 on, from 2021 for
                            // staendig or wechselnd.
                            if(lohnliste[i].jahr < 2021)
                            {
                                if((int)lohnliste[i].gleitzone > 0 && (lohnliste[i].jahr > 2019 || (lohnliste[i].jahr == 2019 && lohnliste[i].monat > 6)))
                                {
                                    rvpflichtigesArbeitsentgelt += lohnliste[i].svp;
                                }
                                else
                                {
                                    rvpflichtigesArbeitsentgelt += lohnliste[i].rvp;
                                }
                            }
                            else
                            {
                                if(lohnliste[i].gleitzone == SyroZa.An.Gleitzone.staendig || lohnliste[i].gleitzone == SyroZa.An.Gleitzone.wechselnd)
                                {
                                    rvpflichtigesArbeitsentgelt += lohnliste[i].svp;
                                }
                                else
                                {
                                    rvpflichtigesArbeitsentgelt += lohnliste[i].rvp;
                                }
                            }
                            uvbrutto += renverio.calcUvPflichtig(lohnliste[i]);
                            uvstunden += uvstundenF;
                        }

                    }

                }
            }
            // UV pay is rounded from hundredths like the result, e.g. 250049 gives 2500.
            uvbrutto = (uvbrutto + 50) / 100;
            uvstunden = uvstunden / 1000;
            // i equals renverio.monate.Count after the loop unless the loop left early through break,
            // so this looks at the last entry reached. Only that entry's gleitzone decides whether
            // the whole sum is replaced by rvpflichtigesArbeitsentgelt.
            if (lohnliste[i-1] != null)
            {
                if(lohnliste[i-1].jahr < 2021)
                {
                    if((int)lohnliste[i-1].gleitzone > 0 && (lohnliste[i-1].jahr > 2019 || (lohnliste[i-1].jahr == 2019 && lohnliste[i-1].monat > 6)))
                    {
                        entgelt = rvpflichtigesArbeitsentgelt;
                    }
                }
                else
                {
                    if(lohnliste[i-1].gleitzone == SyroZa.An.Gleitzone.staendig || lohnliste[i-1].gleitzone ==  SyroZa.An.Gleitzone.wechselnd)
                    {
                        entgelt = rvpflichtigesArbeitsentgelt;
                    }
                }
            }
            // Rounds the SV pay from hundredths: 180050 gives 1801.
            return (entgelt + 50) / 100;
        }
        /// <summary>
        /// Start date for a person's notification in the shown year, as a dd.MM.yyyy string: 1
        /// January by default, the entry date for a registration or reason 40 with an entry in that
        /// year, or the 1st of the month after an earlier end or interruption message. Entries are
        /// read in month order, so the latest matching month decides.
        /// </summary>
        private string getMeldungVon(SyroZa.Person person)
        {
            SyroZa.An[] lohnliste, lohnlisteZuvor;
            renverio.calcLohnliste(person, out lohnliste, out lohnlisteZuvor);
            string entgelt = "01.01." + this.monat.jahr;
            int i;
            for (i = 0; i < renverio.monate.Count; i++)
            {
                if (lohnliste[i] != null)
                {
                    if (lohnliste[i].jahr == this.monat.jahr && (lohnliste[i].meldegrund == 10 || lohnliste[i].meldegrund == 11 || lohnliste[i].meldegrund == 12 || lohnliste[i].meldegrund == 13 || lohnliste[i].meldegrund == 40))
                    {
                        if (lohnliste[i].eintritt.Year == this.monat.jahr)
                            entgelt = lohnliste[i].eintritt.ToString();
                    }
                    if (lohnliste[i].jahr == this.monat.jahr && lohnliste[i].monat < this.monat.monat && (lohnliste[i].meldegrund == 30 || lohnliste[i].meldegrund == 31 || lohnliste[i].meldegrund == 32 || lohnliste[i].meldegrund == 33 || lohnliste[i].meldegrund == 34 || lohnliste[i].meldegrund == 35 || lohnliste[i].meldegrund == 51 || lohnliste[i].meldegrund == 52 || lohnliste[i].meldegrund == 53))
                    {
                        // Example: reason 31 in March of the shown year, with March before the
                        // shown month, gives 1 April of that year.
                        entgelt = "01.";
                        entgelt += BC.StrFn.RightAligned("00" + (lohnliste[i].monat + 1).ToString(), 2);
                        entgelt += ".";
                        entgelt += this.monat.jahr;
                    }
                }
            }

            return BC.StrFn.Left(entgelt, 10);
        }
        /// <summary>
        /// Like getMeldungVon, but registrations count only in months before the shown one, and
        /// only 30 to 33 ending before the previous month move the date to the following month's
        /// 1st.
        /// </summary>
        private string getMeldungWvon(SyroZa.Person person)
        {
            SyroZa.An[] lohnliste, lohnlisteZuvor;
            renverio.calcLohnliste(person, out lohnliste, out lohnlisteZuvor);
            string entgelt = "01.01." + this.monat.jahr;
            int i;
            for (i = 0; i < renverio.monate.Count; i++)
            {
                if (lohnliste[i] != null)
                {
                    if (lohnliste[i].jahr == this.monat.jahr && lohnliste[i].monat < this.monat.monat && (lohnliste[i].meldegrund == 10 || lohnliste[i].meldegrund == 11 || lohnliste[i].meldegrund == 12 || lohnliste[i].meldegrund == 13))
                    {
                        if (lohnliste[i].eintritt.Year == this.monat.jahr)
                            entgelt = lohnliste[i].eintritt.ToString();
                    }
                    if (lohnliste[i].jahr == this.monat.jahr && lohnliste[i].monat < this.monat.monat - 1 && (lohnliste[i].meldegrund == 30 || lohnliste[i].meldegrund == 31 || lohnliste[i].meldegrund == 32 || lohnliste[i].meldegrund == 33))
                    {
                        entgelt = "01.";
                        entgelt += BC.StrFn.RightAligned("00" + (lohnliste[i].monat + 1).ToString(), 2);
                        entgelt += ".";
                        entgelt += this.monat.jahr;
                    }
                }
            }

            return BC.StrFn.Left(entgelt, 10);
        }
        #endregion
        /// <summary>
        /// Common send path for the three send buttons: newITSGpage prepares the SV.NET browser,
        /// UVMeldung skips the row check and the row data, SVMeldeportal switches from
        /// MeldungSenden to SVSenden with the certificate login.
        /// </summary>
        private void Senden(bool newITSGpage, bool UVMeldung, bool SVMeldeportal)
        {
            if(SVMeldeportal)
            {
                string path = "WebDriver.dll";
                string path2 = "selenium-manager\\windows\\selenium-manager.exe";
                
                // Both files are looked up relative to the current working directory; when either
                // is missing, the portal path stops after the notice.
                if (!File.Exists(path) || !File.Exists(path2))
                {
                    System.Windows.Forms.MessageBox.Show("Bitte laden Sie manuell das Update von www.update-portal.example herunter und installieren Sie dieses.", "Update erforderlich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // Sending requires registration for the shown month's year, without regard to the
            // previous year.
            if(!Registrierung.isRegistered(renverio, monat.jahr))
            {
                System.Windows.Forms.MessageBox.Show("Programm ist nicht registriert", "Senden nicht möglich", MessageBoxButtons.OK);
                return;
            }
            if (!UVMeldung)
            {
                // For normal notifications at least one grid row is needed; unticked rows still
                // count here.
                if (dataGrid1.DataTable.Rows.Count < 1)
                {
                    MessageBox.Show("Es sind keine Personen mit Meldegrund vorhanden.\nÜber den Button \"Hinzufügen\" können diese\nverändert werden.", "Fehlende Personen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            BeitragSenden.LoginDaten loginDaten;
            loginDaten = new BeitragSenden.LoginDaten();
            
            // Sicherheitshalber hier nochmal Änderung in Textboxen zuweisen
            if (!SVMeldeportal)
            {
                loginDaten.number = this.renverio.fst.bnr;
                // The text box values are written back to renverio.fst, so the login data entered here
                // is kept for next time.
                loginDaten.name = this.renverio.fst.benutzername = this.txtBenutzername.Text;
                loginDaten.password = this.renverio.fst.kennwort = this.txtPasswort.Text;
            }
            else
            {
                this.renverio.fst.pfxpfad = this.txtElsterPfx.Text;
                this.renverio.fst.pfxpasswort = this.txtElsterPwd.Text;
                loginDaten.name = this.renverio.fst.pfxpfad;
                loginDaten.password = this.renverio.fst.pfxpasswort;
                loginDaten.number = this.renverio.fst.bnr;
            }
            
            // The instructions differ for UV notifications; the user has to close the notice
            // before any data is prepared.
            if (!UVMeldung)
                MessageBox.Show("1. Folgebildschirm: <Anmelden> klicken\n\n2. Dann: AN auswählen\n\n3. Bei Ausfüllfehlern Formular bitte erneut aufrufen\n\n4. Bitte alle Felder neu eingeben.\n   Die Nutzungsbedingungen von svnet erlauben\n   kein automatisiertes Versenden.\n", "Meldungen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("1. Folgebildschirm: <Anmelden> klicken\n\n2. Öffnen des UV-Bildschirms abwarten\n\n3. Daten (Ansprechpartner, UV-Mitgliedsnummer und -Pin) ergänzen \n\n4. UV-Stammdaten abrufen\n\n5. UV-Angaben eintragen\n\n6. Bitte alle Felder neu eingeben.\n   Die Nutzungsbedingungen von svnet erlauben\n   kein automatisiertes Versenden.\n", "Meldungen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Zeilen bearbeiten
            ArrayList zeilenTyp102 = new ArrayList();
            ArrayList zeilenTyp103 = new ArrayList();
            ArrayList zeilenTyp104 = new ArrayList();
            Mdaten mdatenstruct;
            string nr;
            SyroZa.Person AN;
            if (!UVMeldung)
            {
                // Each grid row becomes an Mdaten; casts follow the DataTypes set in MacheGrid,
                // and the person is looked up again by Key in the shown month. Only rows with
                // Senden ticked reach zeilenTyp104; zeilenTyp102 and zeilenTyp103 stay empty.
                foreach (DataRow dr in dataGrid1.DataTable.Rows)
                {
                    mdatenstruct = new Mdaten();
                    nr = (string)dr["Key"];
                    AN = monat.personen[nr];
                    mdatenstruct.key = nr;
                    mdatenstruct.nachname = monat.personen[nr].ToString();
                    mdatenstruct.meldegrund = (int)dr["Meldegrund"];
                    mdatenstruct.svbrutto = (long)dr["Entgelt"];
                    mdatenstruct.uvbrutto = (long)dr["UV_Entgelt"];
                    mdatenstruct.uvstunden = (long)dr["UV_Stunden"];
                    mdatenstruct.von = getMeldungVon(AN);
                    mdatenstruct.wvon = getMeldungWvon(AN);
                    if ((bool)dr["Senden"] == true)
                    {
                        zeilenTyp104.Add(mdatenstruct);

                    }
                }
            }
            // SV.NET: the browser is prepared only when newITSGpage is set, then MeldungSenden
            // runs modally with all three lists.
            if (!SVMeldeportal)
            {
                if (newITSGpage)
                {
                    BeitragSenden.PrepareBrowser();
                }


                // Daten senden
                MeldungSenden meldungSenden = new MeldungSenden(renverio, loginDaten, zeilenTyp102, zeilenTyp103, zeilenTyp104, monat, newITSGpage, chkSvPremium.Checked, UVMeldung);
                meldungSenden.ShowDialog();
            }
            else
            {
                bool last = false;
                // SV-Meldeportal: SVSenden receives only the ticked rows and whether radChrome is
                // checked.
                SVSenden svsenden = new SVSenden(false, renverio, loginDaten, zeilenTyp104, monat, last, radChrome.Checked);
                svsenden.ShowDialog();
            }
        }
        private void cmdSenden_Click(object sender, System.EventArgs e)
        {
            Senden(true, false, false);
        }
        private void cmdZusatz_Click(object sender, System.EventArgs e)
        {
            // The dialog receives this form, the program object and the month.
            SVZusatzPerson svNeuePerson = new SVZusatzPerson(renverio, monat, this);
            svNeuePerson.ShowDialog();
        }
        private void btnAdd57_Click(object sender, EventArgs e)
        {
            // -1 means no person is selected in comboPerson.
            if (comboPerson.SelectedIndex == -1)
            {
                MessageBox.Show("Bitte einen Arbeitnehmer auswählen, für den eine 57er Sondermeldung erstellt werden soll.");
                return;
            }
            try
            {
                // The 57 message is attached to the newest month's record of the selected person,
                // with the shown month and year and the newest month's first day as date; a
                // failure is shown and the text view is rebuilt in either case.
                this.renverio.meldearchiv.ManuelleMeldungHinzufuegen(57, this.monat.monat, this.monat.jahr, renverio.monate.letzter.personen[((SyroZa.Person)comboPerson.SelectedItem).key], renverio.monate.letzter.personen[((SyroZa.Person)comboPerson.SelectedItem).key].an, this.renverio.fst, new DateTime(this.renverio.monate.letzter.jahr, renverio.monate.letzter.monat, 1));
            }
            catch (Exception exc)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten: \r\n" + exc.ToString());
            }
            CreateGrid();
        }

        
        private void btnCertSend_Click(object sender, EventArgs e)
        {
            // Sending is refused while the shown month is the newest, i.e. not yet closed.
            if(renverio.monate.letzter == monat)
            {
                MessageBox.Show("Es können nur Meldungen versendet werden, wenn dieser Monat bereits abgeschlossen ist.");
                return;
            }
            string meldungenAnServerSenden = "";

            // First pass lists the shown month's unsent messages per person for confirmation, with
            // a reason why a message will not be sent: an unsent earlier message of the same year,
            // or a check error.
            foreach (string nr in monat.personen.Keys)
            {
                bool ZeitraumHolen = false;
                DateTime fehlenderMonat = new DateTime();
                foreach (SyroZa.Meldung m in renverio.meldearchiv.GetSorted(nr))
                {
                    // The flag covers only earlier messages already passed in GetSorted order;
                    // fehlenderMonat keeps the last such month.
                    if (m.bedingtDurchMonat < new DateTime(monat.jahr, monat.monat, 1) && m.bedingtDurchMonat >= new DateTime(monat.jahr, 1, 1) && !m.bVersendet)
                    {
                        ZeitraumHolen = true;
                        fehlenderMonat = m.bedingtDurchMonat;
                    }
                    if (m.bedingtDurchMonat == new DateTime(monat.jahr, monat.monat, 1) && !m.bVersendet)
                    {
                        meldungenAnServerSenden += "* " + (monat.personen[nr].listname != "" ? SyroZa.Helpers.TrimStringLeft(monat.personen[nr].listname, 8) : SyroZa.Helpers.TrimStringLeft(monat.personen[nr].name, 6) + "," + SyroZa.Helpers.TrimStringLeft(monat.personen[nr].anschrift.vorname, 1)) + "\t\tGrund " + m.grund.ToString() + " von " + m.von.ToString("dd.MM.yyyy") + (m.grund > 15 ? " bis " + m.bis.ToString("dd.MM.yyyy") : "") + "\r\n";
                        // An empty result from Kernpruefung means no error; otherwise the text
                        // from the marker DBFE onward is listed.
                        string Kernpruefungsfehler = SyroZa.Pruefroutinen.Kernpruefung(m.GeneriereDatensatz(), 1, m.von.Year);
                        if (ZeitraumHolen)
                        {
                            meldungenAnServerSenden += "- KEIN VERSAND: noch offene Meldung in "+fehlenderMonat.ToString("MM.yyyy")+"\r\n";
                        }
                        if (Kernpruefungsfehler != "")
                        {
                            meldungenAnServerSenden += "- KEIN VERSAND: Kernprüffehler "+Kernpruefungsfehler.Substring(Kernpruefungsfehler.IndexOf("DBFE"))+"\r\n";
                        }
                    }

                }
            }

            // Cancel in the confirmation aborts everything; an empty list shows the notice and
            // returns.
            if (meldungenAnServerSenden.Length > 0)
            {
                if (MessageBox.Show("Sende noch ausstehende SV-Meldungen an den Server: \r\n\r\n" + meldungenAnServerSenden, "An Server senden?", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                    return;
            }
            else
            {
                MessageBox.Show("Es liegen in diesem Monat keine SV-Meldungen für den gewählten Arbeitnehmer an", "Keine anfallenden Meldungen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            foreach (string nr in monat.personen.Keys)
            {
                bool holeMonat = false;
                foreach (SyroZa.Meldung m in renverio.meldearchiv.GetSorted(nr))
                {
                    // Once an unsent earlier message of this year has been passed, later messages
                    // of the shown month for that person are skipped.
                    if (m.bedingtDurchMonat < new DateTime(monat.jahr, monat.monat, 1) && m.bedingtDurchMonat >= new DateTime(monat.jahr, 1, 1) && !m.bVersendet)
                    {
                        holeMonat = true;
                    }
                    if (m.bedingtDurchMonat == new DateTime(monat.jahr, monat.monat, 1) && !m.bVersendet && !holeMonat)
                    {
                        // A file sequence number is taken from the archive for the message's
                        // receiving office before the record is built.
                        m.Dateifolgenummer = renverio.meldearchiv.GetDateifolgenummer(true, m.DateiannahmestelleBN);

                        // Signiere Nachricht, verschlüssele, sende an Server.
                        string Kernpruefungsfehler = SyroZa.Pruefroutinen.Kernpruefung(m.GeneriereDatensatz(), 1, m.von.Year);
                        bool echtdaten = true;

                        string empfaenger = m.kkasse;
                        // The receiver certificate is read from Resources\Annahmestellen, named by
                        // DateiannahmestelleBN with the extension .pem; a missing file throws out
                        // of the handler.
                        X509Certificate2 zertEmpfaenger = new X509Certificate2("Resources\\Annahmestellen\\" + m.DateiannahmestelleBN + ".pem");
                        string bbeTempPfad = Path.GetTempFileName();
                        string bbeTempPfad2 = "";
                        m.KomServer = 'K';
                        // The signed and encrypted record is written to a temporary file; its
                        // length and the plain record's byte length go into the order record.
                        File.WriteAllBytes(bbeTempPfad, Cryptography.SignAndEncrypt(m.GeneriereDatensatz(), zertEmpfaenger, out bbeTempPfad2));
                        long datensatzlaenge = SyroZa.Helpers.StringToByte(m.GeneriereDatensatz()).Length;
                        long bbelaenge = File.ReadAllBytes(bbeTempPfad).Length;
                        string auftragssatz = SyroZa.Beitragsnachweis.CreateAuftragssatzDatei(echtdaten, "DUA", empfaenger, renverio.kkassen[empfaenger].wtl, renverio.kkassen[empfaenger].physEmpf, "absender@beispiel.example", m.Dateifolgenummer, datensatzlaenge, bbelaenge);
                        try
                        {
                            if (Directory.Exists(@"c:\users\entwickler\"))
                            {
                                if (Kernpruefungsfehler == "")
                                {
                                    // Systemberatung:
                                    if (!Directory.Exists(@"c:\users\entwickler\documents\firma\Systemberatung\"))
                                        Directory.CreateDirectory(@"c:\users\entwickler\documents\firma\Systemberatung\");
                                    if (!Directory.Exists(@"c:\users\entwickler\documents\firma\Systemberatung\SEND\"))
                                        Directory.CreateDirectory(@"c:\users\entwickler\documents\firma\Systemberatung\SEND\");
                                    System.IO.File.WriteAllText(@"c:\users\entwickler\documents\firma\Systemberatung\TDUA0" + SyroZa.Helpers.TrimStringRight(m.Personalnummer, 2) + SyroZa.Helpers.TrimStringRight(m.Dateifolgenummer.ToString(), 2), m.GeneriereDatensatz(), System.Text.Encoding.Default);
                                    System.IO.File.Move(bbeTempPfad, @"c:\users\entwickler\documents\firma\Systemberatung\SEND\TDUA0" + SyroZa.Helpers.TrimStringRight(m.Dateifolgenummer.ToString(), 3));
                                    System.IO.File.WriteAllText(@"c:\users\entwickler\documents\firma\Systemberatung\SEND\TDUA0" + SyroZa.Helpers.TrimStringRight(m.Dateifolgenummer.ToString(), 3) + ".auf", auftragssatz, System.Text.Encoding.Default);
                                    System.IO.File.AppendAllText(@"c:\users\entwickler\documents\firma\Systemberatung\Inhaltsverzeichnis.txt", SyroZa.Helpers.TrimStringLeft(m.Personalnummer, 8) + " " + SyroZa.Helpers.TrimStringLeft(m.Nachname, 8) + " " + m.grund.ToString() + "\tTDUA0" + SyroZa.Helpers.TrimStringRight(m.Personalnummer, 2) + SyroZa.Helpers.TrimStringRight(m.Dateifolgenummer.ToString(), 2) + "\r\n");
                                }
                                else
                                {

                                    if (!Directory.Exists(@"c:\users\entwickler\documents\firma\Systemberatung\"))
                                        Directory.CreateDirectory(@"c:\users\entwickler\documents\firma\Systemberatung\");
                                    System.IO.File.WriteAllText(@"c:\users\entwickler\documents\firma\Systemberatung\KEINVERSAND_TDUA0" + SyroZa.Helpers.TrimStringRight(m.Personalnummer, 2) + SyroZa.Helpers.TrimStringRight(m.Dateifolgenummer.ToString(), 2), m.GeneriereDatensatz(), System.Text.Encoding.Default);
                                    System.IO.File.AppendAllText(@"c:\users\entwickler\documents\firma\Systemberatung\Inhaltsverzeichnis.txt", SyroZa.Helpers.TrimStringLeft(m.Personalnummer, 8) + " " + SyroZa.Helpers.TrimStringLeft(m.Nachname, 8) + " " + m.grund.ToString() + "\tKEINVERSAND_TDUA0" + SyroZa.Helpers.TrimStringRight(m.Personalnummer, 2) + SyroZa.Helpers.TrimStringRight(m.Dateifolgenummer.ToString(), 2) + "\r\n");
                                }
                            }
                            
                        }
                        catch { }

                        // Messages with a check error are never passed to VersendeMeldung.
                        if (Kernpruefungsfehler != "")
                            continue;
                        // The result of VersendeMeldung decides both the user message and whether
                        // the message is marked as sent.
                        bool ok = renverio.meldearchiv.VersendeMeldung(m, true);

                        if (ok)
                        {
                            System.Windows.Forms.MessageBox.Show("Die Meldung an " + renverio.kkassen[empfaenger].name + " wurde erfolgreich übermittelt.");
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("Es hat einen Fehler in der Übertragung gegeben. Bitte versuchen Sie den Vorgang in Kürze erneut.");
                        }


                        // After success the message is flagged sent and its PDF text is written
                        // with code page 1252 to a temporary name with .pdf appended, then opened.
                        if (ok)
                        {
                            m.bVersendet = true;
                            string tempPfad = Path.GetTempFileName();

                            File.WriteAllText(tempPfad + ".pdf", m.GenerierePDF(), System.Text.Encoding.GetEncoding(1252));
                            SyroZa.Rtf.open(tempPfad + ".pdf");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the archive and rebuilds it for every person of the newest month from 1.1.2011,
        /// then refreshes the row grid.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            renverio.meldearchiv.Clear();
            foreach (string nr in this.renverio.monate.letzter.personen.Keys)
            {
                renverio.meldearchiv.RekonstruiereMeldearchiv(nr,new DateTime(2011,1,1));
            }
            AktualisiereGrid();
        }

        private void radButtonUsed_CheckedChanged(object sender, EventArgs e)
        {
            AktualisiereGrid();
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            if(MessageBox.Show("Es werden nur die Meldungen aus dem angewählten Monat angezeigt.\r\nDer angewählte Monat muss abgeschlossen sein - dazu ggf. einen neuen\r\nMonat anlegen und über 'Monat Öffnen' den gewünschten Monat aufrufen.\r\nDie entsprechende Meldung wird hier angezeigt und kann versandt werden.\r\n\r\nMeldungen können erst versendet werden, wenn alle Meldungen der Vormonate\r\ndes entsprechenden Arbeitnehmers versendet sind.\r\n\r\n\r\nWünschen Sie weitere Hilfe?", "Weitere Hilfe?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                try
                {
                    SyroZa.Rtf.open(System.IO.Path.Combine(Application.StartupPath, "Resources", "MeldewesenHilfe.pdf"));
                }
                catch { }

            }
        }

        /// <summary>
        /// Closing the newest month is never blocked. For an older month in certificate mode,
        /// unsent messages of that month are listed and answering No cancels the close.
        /// </summary>
        private void Sozialversicherung_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(renverio.monate.letzter == monat)
            {
                return;
            }
            if (renverio.cert && renverio.meldearchiv != null)
            {
                string meldungenAnServerSenden = "";

                foreach (string nr in monat.personen.Keys)
                {

                    foreach (SyroZa.Meldung m in renverio.meldearchiv.GetSorted(nr))
                    {

                        if (m.bedingtDurchMonat == new DateTime(monat.jahr, monat.monat, 1) && !m.bVersendet)
                        {
                            meldungenAnServerSenden += "* " + (monat.personen[nr].listname != "" ? SyroZa.Helpers.TrimStringLeft(monat.personen[nr].listname, 8) : SyroZa.Helpers.TrimStringLeft(monat.personen[nr].name, 6) + "," + SyroZa.Helpers.TrimStringLeft(monat.personen[nr].anschrift.vorname, 1)) + "\t\tGrund " + m.grund.ToString() + " von " + m.von.ToString("dd.MM.yyyy") + (m.grund > 15 ? " bis " + m.bis.ToString("dd.MM.yyyy") : "") + "\r\n";
                        }
                    }
                }
                if (meldungenAnServerSenden != "")
                {
                    meldungenAnServerSenden = "Es gibt noch Meldungen aus diesem Monat, die noch übermittelt werden müssen:\r\n" + meldungenAnServerSenden;
                    meldungenAnServerSenden += "\r\n\r\nDialog dennoch schließen?" ;
                    if (MessageBox.Show(meldungenAnServerSenden, "Dennoch schließen?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Explains the certificate, then opens the same file picker as a click on the path box.
        /// </summary>
        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Wählen Sie Ihr Elster-Zertifikat, \r\nmit dem Sie auf https://app.sv-meldeportal.de/de/login angemeldet\r\nwerden sollen.","Elster-Zertifikat",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            setElsterPfxPath();
        }

        private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Tragen Sie Ihr Passwort zum Elster-Zertifikat ein. \r\nSollte das Feld leer bleiben, müssen Sie im Login-Prozess\r\nIhr Passwort selbstständig eingeben.","Elster-Passwort",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void linkLabel5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Standardmäßig wird Google Chrome als Browser verwendet. \r\nSollte es damit Probleme geben oder Sie aus anderen\r\nGründen Microsoft Edge bevorzugen, wählen Sie dies hier aus.\r\n\r\nAchten Sie bitte darauf, Ihren Browser aktuell zu halten.","Browser",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Opens a picker limited to .pfx files, preset to the current path; the box is changed
        /// only when FileName is not empty afterwards.
        /// </summary>
        private void setElsterPfxPath()
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.CheckFileExists = true;
            ofd.Filter = "Zertifikate (*.pfx)|*.pfx";
            if(txtElsterPfx.Text!="")
                ofd.FileName = txtElsterPfx.Text;
            ofd.ShowDialog();
            if(ofd.FileName!="")
                txtElsterPfx.Text = ofd.FileName;
        }

        private void btnSVPortalSenden_Click(object sender, EventArgs e)
        {
            Senden(false,false,true);
        }

        private void txtElsterPfx_Click(object sender, EventArgs e)
        {
            setElsterPfxPath();
        }

        private void cmdUVSenden_Click_1(object sender, EventArgs e)
        {
            Senden(true,true,false);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {

        }
    }
}
