/*
 * Fills social-insurance contribution statements, and on one older portal also notification forms,
 * in an embedded WebBrowser from data handed to the constructor. BeitragSenden_Load turns each
 * bdaten entry into a Daten record in dataList and adds a matching entry to the krankenkassen
 * combo, so the combo index is the key every fill routine uses. It then starts one of two flows.
 * In the newer flow, browser_ProgressChanged and the timPageIdentifier poll classify each page
 * with IdentifyPage, then type keystrokes through KeySender to log in, open a form and fill it. In
 * the older flow, fillForm runs on DocumentCompleted and either sets DOM fields by name or types
 * keystrokes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroZa;
using Microsoft.Win32;
using System.IO;
using System.Text;

namespace Renverio
{
    /// <summary>
    /// Formular
    /// </summary>
    public class BeitragSenden : Form
    {
        /// <summary>
        /// When true, the login branch of fillFormIntern submits the login form right after writing
        /// the credentials. Nothing in this class sets it to false.
        /// </summary>
        private bool automatischLogin = true;
        /// <summary>
        /// Chooses between the contribution-statement path (true) and the notification path
        /// (false). The contribution path uses krankenkassen and dataList, and the notification
        /// path uses sv_options, comboboxitems and svDataList.
        /// </summary>
        private bool beitrag = true;
        private ArrayList kks;
        /// <summary>
        /// Five rows of two strings. Column 1 of the row at sv_options.SelectedIndex is appended to
        /// meldungurl to open a notification form, so the selected index must stay between 0 and 4.
        /// </summary>
        private string[,] comboboxitems = new string[5, 2];
        /// <summary>
        /// Holds boxed Daten records for contribution statements. Position i belongs to
        /// krankenkassen item i, and every fill reads the record at the combo's SelectedIndex, so
        /// the two collections must be built in step.
        /// </summary>
        private ArrayList dataList = new ArrayList();
        /// <summary>
        /// Daten records for notification forms, filled by loadSvDataFromTxt. fillFormIntern reads
        /// them by sv_options.SelectedIndex.
        /// </summary>
        private ArrayList svDataList = new ArrayList();
        /// <summary>
        /// Each element is cast to Beitrag.Bdaten in BeitragSenden_Load, so any other element type
        /// throws InvalidCastException there.
        /// </summary>
        private ArrayList bdaten;
        private SyroZa.Renverio renverio;
        /// <summary>
        /// Set to true by Aendern_Click before it navigates back. The next fill in fillFormIntern
        /// then hides the change button instead of showing it.
        /// </summary>
        private bool aendern;
        private bool autoset;
        /// <summary>
        /// LoginDaten is a struct, so loadLoginDataFromTxt overwrites only this form's copy and
        /// never the value the caller passed in.
        /// </summary>
        private LoginDaten myLogin;
        private ComboBox sv_options;
        private ComboBox krankenkassen;
        private WebBrowser browser;

        /// <summary>
        /// Form
        /// </summary>
        public BeitragSenden(bool beitrag, SyroZa.Renverio renverio, ArrayList kks, LoginDaten loginDaten, ArrayList bdaten, bool neuesVerfahren, bool svNetPremium)
        {
            // neuesVerfahren is stored in newITSGPage, which BeitragSenden_Load reads to choose
            // the progress-event flow or the DocumentCompleted flow. svNetPremium adds extra
            // leading fields in both 2017 fill routines.
            this.beitrag = beitrag;
            this.renverio = renverio;
            this.kks = kks;
            this.myLogin = loginDaten;
            this.bdaten = bdaten;
            this.newITSGPage = neuesVerfahren;
            this.svNetPremium = svNetPremium;

            InitializeComponent();

            // msgFilter is created after InitializeComponent has enabled timPageIdentifier. Timer
            // ticks cannot run before the constructor returns and the message loop pumps, so the
            // filter exists before any fill routine passes it on.
            msgFilter = new MessageFilter();
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // components owns the three timers created with it, so disposing it stops them. The
            // browser is also disposed in the FormClosing handler.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void BeitragSenden_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Disposing the browser at closing means later timer ticks find it disposed.
            // timPageIdentifier_Tick checks IsDisposed before touching it.
            browser.Dispose();
        }

        #region Code!

        private Panel panel1;
        private Panel panel2;
        private Button Aendern;
        private Label label1;
        private Timer MausTimer;
        private Label lblHinweis;
        private Timer timTimer;
        private System.ComponentModel.IContainer components;
        private int timer;

        /// <summary>
        /// Builds the layout. panel1 is docked at the top and holds the two hidden combos at the
        /// same spot, the warning label and the Ändern and Wiederholen buttons. panel2 fills the
        /// rest with the browser, and lblHinweis floats over it as a large notice. Every control
        /// handler and timer handler is attached here; BeitragSenden_Load later detaches and
        /// reattaches the krankenkassen handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.sv_options = new System.Windows.Forms.ComboBox();
            this.krankenkassen = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnRestart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Aendern = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MausTimer = new System.Windows.Forms.Timer(this.components);
            this.lblHinweis = new System.Windows.Forms.Label();
            this.timTimer = new System.Windows.Forms.Timer(this.components);
            this.timPageIdentifier = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(864, 509);
            this.browser.TabIndex = 0;
            this.sv_options.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sv_options.FormattingEnabled = true;
            this.sv_options.Location = new System.Drawing.Point(48, 8);
            this.sv_options.Name = "sv_options";
            this.sv_options.Size = new System.Drawing.Size(286, 21);
            this.sv_options.TabIndex = 3;
            this.sv_options.Visible = false;
            this.sv_options.SelectedIndexChanged += new System.EventHandler(this.sv_options_SelectedIndexChanged);
            this.krankenkassen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.krankenkassen.FormattingEnabled = true;
            this.krankenkassen.Location = new System.Drawing.Point(48, 8);
            this.krankenkassen.Name = "krankenkassen";
            this.krankenkassen.Size = new System.Drawing.Size(286, 21);
            this.krankenkassen.TabIndex = 5;
            this.krankenkassen.Visible = false;
            this.krankenkassen.SelectedIndexChanged += new System.EventHandler(this.krankenkassen_SelectedIndexChanged);
            this.panel1.Controls.Add(this.btnRestart);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Aendern);
            this.panel1.Controls.Add(this.krankenkassen);
            this.panel1.Controls.Add(this.sv_options);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(864, 40);
            this.panel1.TabIndex = 6;
            this.btnRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestart.Location = new System.Drawing.Point(631, 8);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(77, 23);
            this.btnRestart.TabIndex = 8;
            this.btnRestart.TabStop = false;
            this.btnRestart.Text = "&Wiederholen";
            this.btnRestart.UseVisualStyleBackColor = true;
            this.btnRestart.Visible = false;
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(340, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Nur Kk-Wechsel! Bitte keine Tastatur- und Mauseingaben!";
            this.Aendern.Location = new System.Drawing.Point(714, 8);
            this.Aendern.Name = "Aendern";
            this.Aendern.Size = new System.Drawing.Size(75, 23);
            this.Aendern.TabIndex = 6;
            this.Aendern.Text = "&Ändern";
            this.Aendern.Visible = false;
            this.Aendern.Click += new System.EventHandler(this.Aendern_Click);
            this.panel2.Controls.Add(this.browser);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(864, 509);
            this.panel2.TabIndex = 7;
            this.MausTimer.Interval = 1;
            this.MausTimer.Tick += new System.EventHandler(this.MausTimer_Tick);
            this.lblHinweis.AutoSize = true;
            this.lblHinweis.BackColor = System.Drawing.Color.Transparent;
            this.lblHinweis.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHinweis.Font = new System.Drawing.Font("Arial", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHinweis.Location = new System.Drawing.Point(75, 254);
            this.lblHinweis.Name = "lblHinweis";
            this.lblHinweis.Size = new System.Drawing.Size(714, 40);
            this.lblHinweis.TabIndex = 8;
            this.lblHinweis.Text = "";
            this.lblHinweis.Visible = false;
            this.timTimer.Tick += new System.EventHandler(this.timTimer_Tick);
            this.timPageIdentifier.Enabled = true;
            this.timPageIdentifier.Interval = 200;
            this.timPageIdentifier.Tick += new System.EventHandler(this.timPageIdentifier_Tick);
            this.ClientSize = new System.Drawing.Size(864, 549);
            this.Controls.Add(this.lblHinweis);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "BeitragSenden";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RenverioSV";
            this.Load += new System.EventHandler(this.BeitragSenden_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BeitragSenden_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Code!

        /// <summary>
        /// Sets the correct emulation for the webbrowser
        /// </summary>
        public static void PrepareBrowser()
        {
            // Sets the WebBrowser control's emulation level for this executable under the current
            // user, so pages render with the installed engine instead of the default legacy mode.
            // It must run before any browser control in the process navigates.
            try
            {
                // Version Browser
                int browserVersion;
                // A temporary WebBrowser is created only to read the engine's major version. The
                // using block disposes it right away.
                using (var ieBrowser = new WebBrowser())
                    browserVersion = ieBrowser.Version.Major;

                int ieVer;

                // Emulation values by engine version: 11 and above get 11001, 10 gets 10001, 9
                // gets 9999, 8 gets 8888, and anything older falls back to 7000.
                if (browserVersion >= 11)
                    ieVer = 11001;
                else if (browserVersion == 10)
                    ieVer = 10001;
                else if (browserVersion == 9)
                    ieVer = 9999;
                else if (browserVersion == 8)
                    ieVer = 8888;
                else
                    ieVer = 7000;

                // CreateSubKey makes sure the key exists, so OpenSubKey returns a writable key
                // rather than null.
                Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION");
                RegistryKey featureControl = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", true);
                // The value name is an executable file name, so the setting applies only to a
                // process started under that name.
                featureControl.SetValue("Renverio.exe", ieVer, RegistryValueKind.DWord);
                // The hosting-process name gets the same value so debugging sessions render alike.
                featureControl.SetValue("Renverio.vshost.exe", ieVer, RegistryValueKind.DWord);
                featureControl.Close();

            }

            catch
            {
                // Any failure ends here, whether it comes from reading the version or from writing
                // the registry. The emulation values then stay as they were before the call.
                MessageBox.Show("Die aktuelle Version des Internet Explorers kann nicht bestimmt werden.");
            }
        }

        /// <summary>
        /// Fills dataList from a fixed-width file; a missing file leaves the list unchanged. Each
        /// field is cut by start position and length and trimmed of spaces, except betriebsname,
        /// which is trimmed only on the right, and west, which is taken as one untrimmed character.
        /// Amounts stay digit strings and are converted later by toSingle.
        /// </summary>
        private void loadDataFromTxt(string file)
        {
            string s = "";
            Daten d = new Daten();

            if (!File.Exists(file))
                return;

            // Reads a fixed-width record file. Header lines "VOSZBWNAC" and "NCSZBWNAC" and empty
            // lines are skipped, and a shorter data line throws on Substring.
            StreamReader sr = new StreamReader(file, Encoding.Default, true);

            while ((s = sr.ReadLine()) != null)
            {
                if (!((s.StartsWith("VOSZBWNAC") || (s == "") || (s.StartsWith("NCSZBWNAC")))))
                {
                    // Positions are zero-based. arbeitgeber is characters 9 to 23 and krankenkasse
                    // 24 to 38. The widest reach is arbeitgeberStNr at 561 to 580, so a data line
                    // needs at least 581 characters.
                    d.arbeitgeber = s.Substring(9, 15).Trim(' ');
                    d.krankenkasse = s.Substring(24, 15).Trim(' ');
                    d.arbeitgeberStNr = s.Substring(561, 20).Trim(' ');
                    d.pauschsteuer = s.Substring(550, 11).Trim(' ');

                    // von and bis are eight characters each, at 57 to 64 and 65 to 72.
                    // fillFormIntern later replaces the seventh character of each with "20".
                    d.von = s.Substring(57, 8).Trim(' ');
                    d.bis = s.Substring(65, 8).Trim(' ');

                    // The amount block runs in 12-character steps from 73 up to 300. The order of
                    // positions does not follow the numbering in the field names.
                    d.bg1000 = s.Substring(73, 12).Trim(' '); //RV
                    d.bg2000 = s.Substring(85, 12).Trim(' '); //AV
                    d.bg3000 = s.Substring(97, 12).Trim(' '); //PV
                    d.bg0001 = s.Substring(109, 12).Trim(' '); //RVNZU
                    d.bg0100 = s.Substring(121, 12).Trim(' '); //KV
                    d.bg0200 = s.Substring(133, 12).Trim(' '); //WfbM
                    d.bg0010 = s.Substring(145, 12).Trim(' '); //PVNZU
                    d.bg0300 = s.Substring(157, 12).Trim(' '); //KVZB
                    d.bg0400 = s.Substring(169, 12).Trim(' '); //KVAN 
                    d.bg0020 = s.Substring(181, 12).Trim(' '); //KVAK
                    d.bgU1 = s.Substring(193, 12).Trim(' ');// U1
                    d.bgU2 = s.Substring(205, 12).Trim(' ');// U2
                    d.bg6000 = s.Substring(217, 12).Trim(' '); //UV
                    d.bg0500 = s.Substring(229, 12).Trim(' '); //KVSO
                    d.bg0600 = s.Substring(241, 12).Trim(' '); // PVAR
                    d.summe = s.Substring(253, 12).Trim(' ');
                    d.fKvKv = s.Substring(265, 12).Trim(' ');
                    d.fKvPv = s.Substring(277, 12).Trim(' ');
                    d.erst = s.Substring(289, 12).Trim(' ');

                    // Only trailing spaces are removed, so leading spaces in the company name are
                    // kept.
                    d.betriebsname = s.Substring(349, 60).TrimEnd(' ');

                    // A single character, compared with "O" in fillFormIntern to choose the east
                    // or west radio.
                    d.west = s.Substring(535, 1);

                    // Single-digit flags at columns 39–41; a non-digit there throws on
                    // Convert.ToInt32.
                    d.faelligkeit = Convert.ToInt32(s.Substring(39, 1));
                    d.korrekturNachweis = Convert.ToInt32(s.Substring(40, 1));
                    d.abgelaufen = Convert.ToInt32(s.Substring(41, 1));

                    // Daten is a struct, so Add stores a boxed copy and reusing d for the next
                    // line does not change entries already added.
                    dataList.Add(d);
                }
            }
        }

        /// <summary>
        /// Reads fixed-width notification records into svDataList, one record per line. There is no
        /// header or empty-line skipping, so an empty line throws on the first Substring. The last
        /// field ends at position 333, so each line needs at least 334 characters.
        /// </summary>
        private void loadSvDataFromTxt(string file)
        {
            string s = "";
            Daten d = new Daten();

            if (!File.Exists(file))
                return;

            StreamReader sr = new StreamReader(file, Encoding.Default, true);

            while ((s = sr.ReadLine()) != null)
            {
                // Fields lie back to back: rv_nummer 0 to 11, pnr 12 to 21, nachname 22 to 56, and
                // so on. The character at 202, between mehrfach and west, is not read.
                d.rv_nummer = s.Substring(0, 12).Trim(' ');
                d.pnr = s.Substring(12, 10).Trim(' ');
                d.nachname = s.Substring(22, 35).Trim(' ');
                d.vorsatz = s.Substring(57, 2).Trim(' ');
                d.zusatz = s.Substring(59, 2).Trim(' ');
                d.titel = s.Substring(61, 10).Trim(' ');
                d.vorname = s.Substring(71, 30).Trim(' ');
                d.strasse = s.Substring(101, 35).Trim(' ');
                d.land = s.Substring(136, 3).Trim(' ');
                d.plz = s.Substring(139, 5).Trim(' ');
                d.ort = s.Substring(144, 25).Trim(' ');
                d.grund = s.Substring(169, 2).Trim(' ');
                d.gleit = s.Substring(171, 1).Trim(' ');
                d.chname = s.Substring(172, 1).Trim(' ');
                d.chnationalitaet = s.Substring(173, 1).Trim(' ');
                d.von = s.Substring(174, 8).Trim(' ');
                d.bis = s.Substring(182, 8).Trim(' ');
                d.betrieb_nr = s.Substring(190, 8).Trim(' ');
                d.gruppe = s.Substring(198, 3).Trim(' ');
                d.mehrfach = s.Substring(201, 1).Trim(' ');
                d.west = s.Substring(203, 1).Trim(' ');
                d.kv = s.Substring(204, 1).Trim(' ');
                d.rv = s.Substring(205, 1).Trim(' ');
                d.av = s.Substring(206, 1).Trim(' ');
                d.pv = s.Substring(207, 1).Trim(' ');
                // taetigkeit is the three characters 208 to 210, trimmed of spaces. fillFormIntern
                // writes it unchanged into txtsvTS.
                d.taetigkeit = s.Substring(208, 3).Trim(' '); // "  " + "XX"
                d.b1 = s.Substring(211, 1).Trim(' ');
                d.b2 = s.Substring(212, 1).Trim(' ');
                d.nationalitaet = s.Substring(213, 3).Trim(' ');
                // svbrutto stays a six-character string and goes into the pay field as it is,
                // without the divide-by-100 conversion used for contribution amounts.
                d.svbrutto = s.Substring(216, 6).Trim(' ');
                d.status = s.Substring(222, 1).Trim(' ');
                // Here krankenkasse is eight characters wide, unlike the 15 read by
                // loadDataFromTxt.
                d.krankenkasse = s.Substring(223, 8).Trim(' ');
                d.firma_name = s.Substring(231, 35).Trim(' ');
                d.firma_strasse = s.Substring(266, 35).Trim(' ');
                d.firma_land = s.Substring(301, 3).Trim(' ');
                d.firma_plz = s.Substring(304, 5).Trim(' ');
                d.firma_ort = s.Substring(309, 25).Trim(' ');

                svDataList.Add(d);
            }
        }

        /// <summary>
        /// Takes the login values from renverio.fst. BeitragSenden_Load calls this only when
        /// login.txt exists beside the executable; without that file, myLogin keeps the values
        /// passed to the constructor.
        /// </summary>
        private void loadLoginDataFromTxt(string file)
        {
            myLogin.number = renverio.fst.bnr;
            myLogin.name = renverio.fst.benutzername;
            myLogin.password = renverio.fst.kennwort;
            //Haal hier de BNR op.
        }

        /// <summary>
        /// DocumentCompleted handler for the older portals. Any exception while filling is
        /// swallowed, so a changed page layout leaves the form partly filled without an error.
        /// </summary>
        private void fillForm(object o, WebBrowserDocumentCompletedEventArgs dce)
        {
            try
            {
                // itsg selects the frame-based routine, and false selects fillFormIntern for the
                // other portal. Both run on every DocumentCompleted, so each must cope with pages
                // it does not handle.
                if (itsg)
                    fillFormInternNew();
                else
                    fillFormIntern();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Null or empty gives 0. Commas are replaced with dots before Convert.ToSingle, which
        /// still parses with the current culture.
        /// </summary>
        private float toSingle(string s)
        {
            if (s == null)
                return 0;
            if (s == "")
                return 0;

            // Amounts in this class are whole cents, so callers divide the result by 100. Example:
            // "12345" gives 12345, which becomes 123,45 after the division.
            return Convert.ToSingle(s.Replace(",", "."));
        }

        /// <summary>
        /// Acts on whichever page just finished loading, chosen by the start of its address. The
        /// login page gets credentials, the lobby redirects to the right form, and the general,
        /// marginal and notification forms have their fields set through the DOM by element name.
        /// An exception partway through is swallowed by fillForm, so every later field stays as the
        /// page had it.
        /// </summary>
        private void fillFormIntern()
        {
            HtmlDocument doc = browser.Document;

            // The browser's own error page carries "Aktion abgebrochen" when the portal cannot be
            // reached; the full text is shown to the user and no filling is attempted.
            if (doc.ActiveElement.FirstChild.InnerText != null && doc.ActiveElement.FirstChild.InnerText.Contains("Aktion abgebrochen"))
            {
                string err = doc.ActiveElement.FirstChild.InnerText;
                MessageBox.Show("Fehlermeldung Selvara:\n\nAktion abgebrochen. Die Internetsetseite 'gkvnet-ag.de' kann nicht erreicht werden. Testen Sie außerhalb des Programms den Zugriff.\n\nKomplette Systemfehlermeldung:\n\n" + err);
                return;
            }

            // The login, lobby and form pages are told apart only by how the current address
            // starts, and the checks run in this order.
            if (browser.Url.ToString().StartsWith(loginurl_svweb))
            {
                // Element names must match the login page exactly. The three credentials come from
                // myLogin, which may have been refreshed from renverio.fst.
                doc.All["txtbn"].InnerText = myLogin.number;
                doc.All["txtuser"].InnerText = myLogin.name;
                doc.All["txtpwd"].InnerText = myLogin.password;
                // Resetting menu1 makes the next lobby visit navigate to the lobby once more
                // before choosing a form; menu1 is static, so it is shared by all instances of
                // this form.
                menu1 = false;

                // Submission goes through InvokeMember on the login button element rather than
                // through keystrokes.
                if (automatischLogin)
                    doc.All["submitAnmelden"].InvokeMember("Submit");
            }

            else if (browser.Url.ToString().StartsWith(auswahl_svweb))
            {
                if (beitrag)
                {
                    krankenkassen.Show();
                    // menu1 alternates. The first lobby visit only sets it and reloads the lobby;
                    // the second navigates to a form and clears it again. Opening a form therefore
                    // takes two lobby loads.
                    if (!menu1)
                    {
                        menu1 = true;
                        browser.Navigate(auswahl_svweb);
                    }
                    else
                    {
                        // Marginal-employment insurer "98000006" goes to the marginal form, every
                        // other insurer to the general one.
                        if (krankenkassen.SelectedItem.ToString() == "98000006")
                        {
                            menu1 = false;
                            browser.Navigate(gering_svweb);
                        }
                        else
                        {
                            menu1 = false;
                            browser.Navigate(allgemein_svweb);
                        }
                    }
                }
                else
                {
                    // The notification path shows its option combo and opens the form for the
                    // selected option. A SelectedIndex of -1 throws when it indexes comboboxitems.
                    sv_options.Show();
                    pause(2);
                    browser.Navigate(meldungurl + comboboxitems[sv_options.SelectedIndex, 1]);
                }
            }

            else if (beitrag)
            {
                if (browser.Url.ToString().StartsWith(allgemein_svweb))
                {
                    // The combo position doubles as the dataList index. A SelectedIndex of -1
                    // throws on the list access.
                    int selected = krankenkassen.SelectedIndex;

                    doc.All["txtbnarbeitgeberbn"].InnerText = ((Daten)dataList[selected]).arbeitgeber;
                    doc.All["txtbnarbeitgebername1"].InnerText = ((Daten)dataList[selected]).betriebsname;
                    doc.All["txtbneinzugstelle"].InnerText = ((Daten)dataList[selected]).krankenkasse;
                    try
                    {
                        // Rewrites the date by putting "20" in place of the character at index 6
                        // and keeping the rest. Example: "01.03.X21" becomes "01.03.2021". A date
                        // too short for the substrings throws, which leaves the field untouched.
                        doc.All["txtbnvon"].InnerText = ((Daten)dataList[selected]).von.Substring(0, 6) + "20" + ((Daten)dataList[selected]).von.Substring(7);
                        doc.All["txtbnbis"].InnerText = ((Daten)dataList[selected]).bis.Substring(0, 6) + "20" + ((Daten)dataList[selected]).bis.Substring(7);
                    }
                    catch
                    {
                    }
                    // Any value other than "O", including an empty one, ticks the "W" radio.
                    if (((Daten)dataList[selected]).west == "O")
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbnostwest"))
                        {
                            if (rb.GetAttribute("value") == "O")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }
                    else
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbnostwest"))
                        {
                            if (rb.GetAttribute("value") == "W")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }

                    // Cents to euros, formatted N2, then "." removed. With a German culture this
                    // drops the thousands separator: 123456 gives "1.234,56" and then "1234,56".
                    doc.All["txtbn1000"].InnerText = (toSingle(((Daten)dataList[selected]).bg1000) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbn2000"].InnerText = (toSingle(((Daten)dataList[selected]).bg2000) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbn3000"].InnerText = (toSingle(((Daten)dataList[selected]).bg3000) / 100).ToString("N2").Replace(".", "");
                    // bgKvZb is not read by loadDataFromTxt, so records from that file hold null
                    // here, and toSingle turns null into 0,00.
                    doc.All["txtBGKVPflZusatz"].InnerText = (toSingle(((Daten)dataList[selected]).bgKvZb) / 100).ToString("N2").Replace(".", "");

                    doc.All["txtbn0100"].InnerText = (toSingle(((Daten)dataList[selected]).bg0100) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbn0300"].InnerText = (toSingle(((Daten)dataList[selected]).bg0300) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbn0010"].InnerText = (toSingle(((Daten)dataList[selected]).bg0010) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbn0020"].InnerText = (toSingle(((Daten)dataList[selected]).bg0020) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbn0001"].InnerText = (toSingle(((Daten)dataList[selected]).bg0001) / 100).ToString("N2").Replace(".", "");

                    doc.All["txtbnU1"].InnerText = (toSingle(((Daten)dataList[selected]).bgU1) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbnU2"].InnerText = (toSingle(((Daten)dataList[selected]).bgU2) / 100).ToString("N2").Replace(".", "");

                    doc.All["txtbnfreikasse"].InnerText = (toSingle(((Daten)dataList[selected]).fKvKv) / 100).ToString("N2").Replace(".", "");
                    // fKvZb is likewise not read from the text file and is written as 0,00 for
                    // such records.
                    doc.All["txtBGKVFreiwZusatz"].InnerText = (toSingle(((Daten)dataList[selected]).fKvZb) / 100).ToString("N2").Replace(".", "");
                    doc.All["txtbnfreipflege"].InnerText = (toSingle(((Daten)dataList[selected]).fKvPv) / 100).ToString("N2").Replace(".", "");

                    doc.All["txtbnabzugLFZG"].InnerText = (toSingle(((Daten)dataList[selected]).erst) / 100).ToString("N2").Replace(".", "");

                    // A short KeySender pause before the radio groups are set.
                    pause(1);

                    // faelligkeit codes: above 1 ticks the due-date option; 1 or 3 select the "D"
                    // statement kind; otherwise correction, expired or default "X", in that order.
                    if (((Daten)dataList[selected]).faelligkeit > 1)
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbnfaellig"))
                        {
                            if (rb.GetAttribute("value") == "ON")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }
                    if (((Daten)dataList[selected]).faelligkeit == 1 || ((Daten)dataList[selected]).faelligkeit == 3)
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbndauernachweis"))
                        {
                            if (rb.GetAttribute("value") == "D")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }
                    else if (((Daten)dataList[selected]).korrekturNachweis == 1)
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbndauernachweis"))
                        {
                            if (rb.GetAttribute("value") == "K")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }
                    else if (((Daten)dataList[selected]).abgelaufen == 1)
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbndauernachweis"))
                        {
                            if (rb.GetAttribute("value") == "A")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }
                    else
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbndauernachweis"))
                        {
                            if (rb.GetAttribute("value") == "X")
                            {
                                rb.SetAttribute("checked", "checked");
                            }
                        }
                    }
                    // The change button is offered after the first fill; a fill after pressing it
                    // hides the button again.
                    if (!aendern)
                    {
                        Aendern.Visible = true;
                        aendern = false;
                    }
                    else
                    {
                        Aendern.Visible = false;
                    }
                }
                else if (browser.Url.ToString().StartsWith(gering_svweb))
                {
                    // The same record lookup as the general form. The marginal form also gets the
                    // employer tax number and the flat-rate tax, and each write is followed by
                    // pause(1).
                    int x = krankenkassen.SelectedIndex;
                    doc.All["txtbnarbeitgeberbn"].InnerText = ((Daten)dataList[x]).arbeitgeber;
                    pause(1);

                    doc.All["txtbnarbeitgeberStNr"].InnerText = ((Daten)dataList[x]).arbeitgeberStNr;
                    pause(1);

                    try
                    {
                        doc.All["txtbnvon"].InnerText = ((Daten)dataList[x]).von.Substring(0, 6) + "20" + ((Daten)dataList[x]).von.Substring(7);
                    }
                    catch
                    {
                    }
                    pause(1);

                    doc.All["txtbnarbeitgebername1"].InnerText = ((Daten)dataList[x]).betriebsname;
                    pause(1);

                    // Unlike the other amounts, the thousands separator is not removed here.
                    doc.All["txtbnST"].InnerText = (toSingle(((Daten)dataList[x]).pauschsteuer) / 100).ToString("N2");
                    pause(1);
                    try
                    {
                        doc.All["txtbnbis"].InnerText = ((Daten)dataList[x]).bis.Substring(0, 6) + "20" + ((Daten)dataList[x]).bis.Substring(7);
                    }
                    catch
                    {
                    }
                    pause(1);
                    if (((Daten)dataList[x]).west == "O")
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbnostwest"))
                        {
                            if (rb.GetAttribute("value") == "O")
                            {
                                rb.SetAttribute("checked", "checked");
                                pause(1);
                            }
                        }
                    }
                    else
                    {
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbnostwest"))
                        {
                            if (rb.GetAttribute("value") == "W")
                            {
                                rb.SetAttribute("checked", "checked");
                                pause(1);
                            }
                        }
                    }

                    doc.All["txtbn6000"].InnerText = (toSingle(((Daten)dataList[x]).bg6000) / 100).ToString("N2").Replace(".", "");
                    pause(1);
                    doc.All["txtbn0100"].InnerText = (toSingle(((Daten)dataList[x]).bg0100) / 100).ToString("N2").Replace(".", "");
                    pause(1);
                    doc.All["txtbn0200"].InnerText = (toSingle(((Daten)dataList[x]).bg0200) / 100).ToString("N2").Replace(".", "");
                    pause(1);
                    doc.All["txtbn0500"].InnerText = (toSingle(((Daten)dataList[x]).bg0500) / 100).ToString("N2").Replace(".", "");
                    pause(1);
                    doc.All["txtbn0600"].InnerText = (toSingle(((Daten)dataList[x]).bg0600) / 100).ToString("N2").Replace(".", "");
                    pause(1);

                    doc.All["txtbnU1"].InnerText = (toSingle(((Daten)dataList[x]).bgU1) / 100).ToString("N2").Replace(".", "");
                    pause(1);
                    doc.All["txtbnU2"].InnerText = (toSingle(((Daten)dataList[x]).bgU2) / 100).ToString("N2").Replace(".", "");
                    pause(1);

                    doc.All["txtbnabzugLFZG"].InnerText = (toSingle(((Daten)dataList[x]).erst) / 100).ToString("N2").Replace(".", "");
                    pause(1);

                    // A value of 2 or more ticks the first due-date radio. It is chosen by
                    // position, whereas the general form chooses it by value.
                    if (((Daten)dataList[x]).faelligkeit > 1)
                    {
                        int i = 0;
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbnfaellig"))
                        {
                            // Only the first radio in the group is checked; the selection depends
                            // on the page's element order.
                            if (i == 0)
                            {
                                rb.SetAttribute("checked", "checked");
                                pause(1);
                            }
                            i++;
                        }
                    }

                    if (((Daten)dataList[x]).faelligkeit == 1 || ((Daten)dataList[x]).faelligkeit == 3)
                    {
                        // Values 1 and 3 check the first statement-kind radio. On this form the
                        // correction and expiry flags are not looked at.
                        int i = 0;
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbndauernachweis"))
                        {
                            if (i == 0)
                            {
                                rb.SetAttribute("checked", "checked");
                                pause(1);
                            }
                            i++;
                        }
                    }
                    else
                    {
                        int i = 0;
                        foreach (HtmlElement rb in doc.All.GetElementsByName("chkbndauernachweis"))
                        {
                            // The third radio of the statement-kind group is used for every case
                            // other than faelligkeit 1 or 3.
                            if (i == 2)
                            {
                                rb.SetAttribute("checked", "checked");
                                pause(1);
                            }
                            i++;
                        }
                    }
                    if (!aendern)
                    {
                        Aendern.Visible = true;
                        aendern = false;
                    }
                    else
                    {
                        Aendern.Visible = false;
                    }
                }
            }

            else if (browser.Url.ToString().StartsWith(meldungurl))
            {
                // Fields come from svDataList at the sv_options index. Almost every write is
                // followed by pause(1).
                int x = sv_options.SelectedIndex;

                doc.All["txtsvversnum1"].InnerText = ((Daten)svDataList[x]).rv_nummer;
                pause(1);

                doc.All["txtsvpersnum"].InnerText = ((Daten)svDataList[x]).pnr;
                pause(1);

                doc.All["txtsvname"].InnerText = ((Daten)svDataList[x]).nachname;
                pause(1);

                // The name-prefix and suffix combos are set to the fixed positions 0 and 1, not to
                // the record's vorsatz and zusatz values.
                doc.All["cbosvvorsatz"].SetAttribute("selectedIndex", "0");
                pause(1);

                doc.All["cbosvzusatz"].SetAttribute("selectedIndex", "1");
                pause(1);

                doc.All["txtsvtitel"].InnerText = ((Daten)svDataList[x]).titel;
                pause(1);

                doc.All["txtsvvorname"].InnerText = ((Daten)svDataList[x]).vorname;
                pause(1);

                doc.All["txtsvstrasse"].InnerText = ((Daten)svDataList[x]).strasse;
                pause(1);

                doc.All["txtsvplz"].InnerText = ((Daten)svDataList[x]).plz;
                pause(1);

                doc.All["txtsvort"].InnerText = ((Daten)svDataList[x]).ort;
                pause(1);

                doc.All["txtsvland"].InnerText = ((Daten)svDataList[x]).land;
                pause(1);


                // von is written as stored. Unlike the contribution forms, no century is inserted
                // here.
                doc.All["txtsvvon"].InnerText = ((Daten)svDataList[x]).von;
                pause(1);

                // Reason codes 10, 11 and 12 leave the end date and the pay amount empty.
                if (((Daten)svDataList[x]).grund != "10" && ((Daten)svDataList[x]).grund != "11" && ((Daten)svDataList[x]).grund != "12")
                {
                    doc.All["txtsvbis"].InnerText = ((Daten)svDataList[x]).bis;
                    pause(1);
                }

                // betrieb_nr is written as read from positions 190 to 197.
                doc.All["txtsvbn1"].InnerText = ((Daten)svDataList[x]).betrieb_nr;
                pause(1);

                // "1" checks the second radio of the east/west group, any other value checks the
                // first.
                if (((Daten)svDataList[x]).west == "1")
                {
                    int i = 0;
                    foreach (HtmlElement rb in doc.All.GetElementsByName("chksvostwest"))
                    {
                        if (i == 1)
                        {
                            rb.SetAttribute("checked", "checked");
                            pause(1);
                        }
                        i++;
                    }
                }
                else
                {
                    int i = 0;
                    foreach (HtmlElement rb in doc.All.GetElementsByName("chksvostwest"))
                    {
                        if (i == 0)
                        {
                            rb.SetAttribute("checked", "checked");
                            pause(1);
                        }
                        i++;
                    }
                }


                // Only "1" ticks the multiple-employment box. Any other value leaves the box as
                // the page had it.
                if (((Daten)svDataList[x]).mehrfach == "1")
                {
                    doc.All["chksvmehrfach"].SetAttribute("checked", "checked");
                    pause(1);
                }


                // kv is looked up in the fixed Zusatz list, so "0" gives index 1 and "9" gives
                // index 8. A value that is not in the list gives -1.
                doc.All["cbosvkvgruppe"].SetAttribute("selectedIndex", getIndexByName(((Daten)svDataList[x]).kv, 2).ToString());
                pause(1);

                // Combo index is the stored digit plus one, since index 0 is the empty choice.
                // Example: rv "1" gives index 2. Convert.ToInt32 throws on an empty or non-numeric
                // value.
                doc.All["cbosvrvgruppe"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).rv) + 1).ToString());
                pause(1);

                doc.All["cbosvalvgruppe"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).av) + 1).ToString());
                pause(1);

                doc.All["cbosvpvgruppe"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).pv) + 1).ToString());

                // gleit and b1 get plus one, like the branch groups above, while b2 is used
                // unchanged. Example: b2 "2" gives index 2.
                doc.All["cbosventgelt"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).gleit) + 1).ToString());
                doc.All["cboberuf"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).b1) + 1).ToString());
                doc.All["cbosvausbildung"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).b2)).ToString());
                // Group codes start at 100, so code 101 becomes index 1.
                doc.All["cbosvPG"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).gruppe) - 100).ToString());

                // An empty nationality selects entry 1; otherwise the code is looked up in
                // StaatIndex, where -1 means not found.
                if (((Daten)svDataList[x]).nationalitaet == "")
                {
                    doc.All["cbosvstaat"].SetAttribute("selectedIndex", "1");
                }
                else
                {
                    doc.All["cbosvstaat"].SetAttribute("selectedIndex", getIndexByName(((Daten)svDataList[x]).nationalitaet, 3).ToString());
                    pause(1);
                }

                // An empty status selects entry 1. Otherwise the digit itself is the index, so "3"
                // selects entry 3.
                if (((Daten)svDataList[x]).status == "")
                {
                    doc.All["cbostatusknz"].SetAttribute("selectedIndex", "1");
                }
                else
                {
                    doc.All["cbostatusknz"].SetAttribute("selectedIndex", (Convert.ToInt32(((Daten)svDataList[x]).status)).ToString());
                    pause(1);
                }

                // The activity key is written without a pause, straight before the pay check for
                // reason codes 10 to 12.
                doc.All["txtsvTS"].InnerText = ((Daten)svDataList[x]).taetigkeit;




                if (((Daten)svDataList[x]).grund != "10" && ((Daten)svDataList[x]).grund != "11" && ((Daten)svDataList[x]).grund != "12")
                {
                    doc.All["txtsvarbeitsentgelt"].InnerText = ((Daten)svDataList[x]).svbrutto;
                }

                // Company block: name, insurer number and address are written into the einzug
                // fields in this order, each followed by pause(1).
                doc.All["txtsvfirma1"].InnerText = ((Daten)svDataList[x]).firma_name;
                pause(1);

                doc.All["txtsveinzugstelle"].InnerText = ((Daten)svDataList[x]).krankenkasse;
                pause(1);

                doc.All["txtsveinzugstrasse1"].InnerText = ((Daten)svDataList[x]).firma_strasse;
                pause(1);

                doc.All["txtsveinzugland"].InnerText = ((Daten)svDataList[x]).firma_land;
                pause(1);

                doc.All["txtsveinzugplz"].InnerText = ((Daten)svDataList[x]).firma_plz;
                pause(1);

                doc.All["txtsveinzugort"].InnerText = ((Daten)svDataList[x]).firma_ort;
                pause(1);
            }
        }

        /// <summary>
        /// Filling routine for the older frame-based portal. Frame 0 holds the menu and frame 1 the
        /// form; a menu frame without "Login" means the session is logged in.
        /// </summary>
        private void fillFormInternNew()
        {
            HtmlDocument doc = browser.Document;


            // A page with no frames, or whose first frame has no document or body, counts as
            // logged out.
            bool gefunden = false;
            gefunden = doc.Window.Frames.Count > 0 &&
                            doc.Window.Frames[0].Document != null &&
                            doc.Window.Frames[0].Document.Body != null &&
                            !doc.Window.Frames[0].Document.Body.InnerHtml.Contains("Login");


            if (!gefunden)
            {
                // Not logged in: focus the first login input, found by the start of its HTML, then
                // type number, user and password one per field.
                if (doc.Url.ToString().StartsWith(loginurl) || doc.Body.InnerHtml.Contains("Bitte tragen Sie Ihre Anmeldedaten"))
                {
                    // The first input that matches is focused and the loop stops, so typing starts
                    // at that field. If nothing matches, the keystrokes go wherever focus already
                    // is.
                    foreach (HtmlElement he in doc.All)
                    {
                        if (he.OuterHtml != null)
                        {
                            if (he.OuterHtml.StartsWith("<INPUT class=svText") || he.OuterHtml.StartsWith("<INPUT title=\"Tragen Sie hier bitte Ihre Betriebsnummer ein"))
                            {
                                he.Focus();
                                break;
                            }
                        }
                    }
                    // SendKeys.Flush processes the messages already queued, so earlier input is
                    // handled before new keys are sent.
                    SendKeys.Flush();
                    SendKeys.Flush();

                    KeySender.Send(myLogin.number, 0);
                    KeySender.Send(myLogin.name, 0);
                    KeySender.Send(myLogin.password, 0);

                    SendKeys.Flush();
                    // Returns right after typing, so the login page is never treated as a form in
                    // the same pass. The next DocumentCompleted runs this method again.
                    return;
                }
            }


            if (gefunden)
            {
                krankenkassen.Show();
                // The form is in the second frame. With fewer than two frames, nothing is filled
                // on this pass.
                if (doc.Window.Frames.Count >= 2)
                {
                    // The general form is recognised by the form frame's address, the top
                    // document's address, or its heading text.
                    if ((doc.Window.Frames[1].Url.ToString().StartsWith(allgemein) || doc.Url.ToString().StartsWith(allgemein)
                            || doc.Window.Frames[1].Document.Body.InnerHtml.Contains("BEITRAGSNACHWEIS ALLGEMEIN")))
                    {
                        try
                        {
                            // Installed for the duration of the keystroke burst and always removed
                            // in finally, so a failure mid-fill cannot leave the filter attached.
                            Application.AddMessageFilter(msgFilter);
                            SendKeys.Flush();

                            int index = krankenkassen.SelectedIndex;

                            // Disabled so the insurer cannot be changed while keystrokes are still
                            // going into the page.
                            krankenkassen.Enabled = false;

                            // Fifteen tabs move from the frame's initial focus to the
                            // employer-number field; the count is tied to the page layout.
                            KeySender.SendWithFilter("{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}{TAB}", msgFilter, false);

                            // From here on, each call fills one field in tab order, and empty
                            // strings step over fields. The sequence must follow the page layout
                            // exactly, or values land in the wrong fields.
                            KeySender.SendWithFilter(((Daten)dataList[index]).arbeitgeber, msgFilter);
                            KeySender.SendWithFilter(((Daten)dataList[index]).betriebsname, msgFilter);
                            KeySender.SendWithFilter("", msgFilter, false);
                            // The four address values come from renverio.fst.ma when it is set.
                            // Otherwise empty strings keep the field count the same.
                            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.strasse : ""), msgFilter, false);
                            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.land : ""), msgFilter, false);
                            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.plz : ""), msgFilter, false);
                            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.ort : ""), msgFilter, false);
                            KeySender.SendWithFilter(((Daten)dataList[index]).krankenkasse, msgFilter);
                            KeySender.SendWithFilter(((Daten)dataList[index]).von, msgFilter);
                            KeySender.SendWithFilter(((Daten)dataList[index]).bis, msgFilter);

                            // The east/west choice is a radio pair: Right selects one option,
                            // while Right then Left lands on the other.
                            if (((Daten)dataList[index]).west == "W")
                            {
                                KeySender.SendWithFilter("{RIGHT}", msgFilter);
                            }
                            else
                            {
                                KeySender.SendWithFilter("{RIGHT}{LEFT}", msgFilter);
                            }

                            // Arrow presses choose the statement kind in a selection control:
                            // three downs for a regular statement, none for a correction.
                            if (((Daten)dataList[index]).korrekturNachweis == 0)
                            {
                                KeySender.SendWithFilter("{DOWN}{DOWN}{DOWN}", msgFilter);
                            }
                            else
                            {
                                KeySender.SendWithFilter("", msgFilter);
                            }

                            // setpoint turns cents into a comma string, for example "250000" into
                            // "2500,00". RV is always typed; most other amounts send an empty step
                            // when they come out as "0,00".
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg1000), msgFilter);

                            if (setpoint(((Daten)dataList[index]).bgKvZb) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bgKvZb), msgFilter);
                            if (setpoint(((Daten)dataList[index]).bg2000) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg2000), msgFilter);
                            if (setpoint(((Daten)dataList[index]).bg3000) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg3000), msgFilter);
                            KeySender.SendWithFilter("", msgFilter, false);
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg0100), msgFilter);

                            if (setpoint(((Daten)dataList[index]).bg0300) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg0300), msgFilter);
                            if (setpoint(((Daten)dataList[index]).fKvZb) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).fKvZb), msgFilter);
                            KeySender.SendWithFilter("", msgFilter, false);
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg0010), msgFilter);
                            if (setpoint(((Daten)dataList[index]).bg0020) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg0020), msgFilter);
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bg0001), msgFilter);

                            // U1 and U2 are typed even when they are zero in this routine, unlike
                            // most neighbouring amounts.
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bgU1), msgFilter);
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bgU2), msgFilter);
                            // bgIU can be null for records not built in BeitragSenden_Load, and
                            // setpoint would throw on null, so null is treated like zero.
                            if (((Daten)dataList[index]).bgIU == null || setpoint(((Daten)dataList[index]).bgIU) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bgIU), msgFilter);

                            if (setpoint(((Daten)dataList[index]).fKvKv) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).fKvKv), msgFilter);
                            if (setpoint(((Daten)dataList[index]).fKvPv) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).fKvPv), msgFilter);
                            if (setpoint(((Daten)dataList[index]).erst) == "0,00")
                                KeySender.SendWithFilter("", msgFilter, false);
                            else
                                KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).erst), msgFilter, false);

                            // Two tabs move past the remaining fields to the country field, which
                            // gets the record's land value. Records built in BeitragSenden_Load
                            // leave land unset.
                            KeySender.SendWithFilter("{TAB}{TAB}", msgFilter, false);

                            KeySender.SendWithFilter(((Daten)dataList[index]).land, msgFilter);

                            // Five Shift+Tabs leave focus near the top of the form after filling,
                            // so the user can review the data.
                            KeySender.SendWithFilter("+({TAB})", msgFilter, false);
                            KeySender.SendWithFilter("+({TAB})", msgFilter, false);
                            KeySender.SendWithFilter("+({TAB})", msgFilter, false);
                            KeySender.SendWithFilter("+({TAB})", msgFilter, false);
                            KeySender.SendWithFilter("+({TAB})", msgFilter, false);
                        }
                        finally
                        {
                            Application.RemoveMessageFilter(msgFilter);

                            krankenkassen.Enabled = true;

                            // Starts the fading "please check all data" notice and offers the
                            // repeat button.
                            timTimer.Enabled = true;
                            this.btnRestart.Visible = true;
                        }

                    }

                    else if ((doc.Window.Frames[1].Url.ToString().StartsWith(gering) || doc.Window.Frames[1].Document.Body.InnerHtml.Contains("BEITRAGSNACHWEIS GERING")))
                    {
                        // The marginal form belongs to insurer "98000006": if it is listed but not
                        // selected, it is selected instead and this pass ends; the resulting
                        // selection change drives a new fill.
                        if (krankenkassen.Items.Contains("98000006") && krankenkassen.SelectedItem.ToString() != "98000006")
                        {
                            krankenkassen.SelectedItem = "98000006";
                            return;
                        }
                        // Same index rule as the general branch. From here on, KeySender.Send is
                        // used without installing the message filter, and the mouse is pinned
                        // instead.
                        int index = krankenkassen.SelectedIndex;

                        krankenkassen.Enabled = false;
                        // The cursor is hidden and MausTimer keeps pinning it near the form
                        // corner, so mouse movement cannot shift focus during the keystrokes.
                        Cursor.Hide();
                        MausTimer.Enabled = true;
                        try
                        {

                        // An extra tab is sent only while the insurer combo is visible.
                        if (krankenkassen.Visible == true)
                            KeySender.Send("{TAB}");


                        // The record's land value is typed before the tab run that moves to the
                        // employer block.
                        KeySender.Send(((Daten)dataList[index]).land, 1);
                        // Five iterations: x runs 2, 4, 6, 8, 10, so five tabs are sent here.
                        for (int x = 2; x < 12; x = x + 2)
                        {
                            KeySender.Send("{TAB}");
                        }
                        KeySender.Send("{TAB}", true);


                        // From the employer number onward, the order is: number, tax number, name,
                        // an empty step, four address fields, then the period.
                        KeySender.Send(((Daten)dataList[index]).arbeitgeber, 1);
                        KeySender.Send(((Daten)dataList[index]).arbeitgeberStNr, 1);
                        KeySender.Send(((Daten)dataList[index]).betriebsname, 1);
                        KeySender.Send("");
                        KeySender.Send((renverio.fst.ma != null ? renverio.fst.ma.strasse : ""), 0);
                        KeySender.Send((renverio.fst.ma != null ? renverio.fst.ma.land : ""), 0);
                        KeySender.Send((renverio.fst.ma != null ? renverio.fst.ma.plz : ""), 0);
                        KeySender.Send((renverio.fst.ma != null ? renverio.fst.ma.ort : ""), 0);

                        KeySender.Send(((Daten)dataList[index]).von, 0);
                        KeySender.Send(((Daten)dataList[index]).bis, 0);

                        if (((Daten)dataList[index]).west == "W")
                        {
                            KeySender.Send("{RIGHT}");
                        }
                        else
                        {
                            KeySender.Send("{RIGHT}{LEFT}");
                        }

                        // A regular statement needs two downs here and a correction needs Down
                        // then Up. The general branch uses three downs and none.
                        if (((Daten)dataList[index]).korrekturNachweis == 0)
                        {
                            KeySender.Send("{DOWN}{DOWN}");
                        }
                        else
                        {
                            KeySender.Send("{DOWN}{UP}");
                        }

                        KeySender.Send(setpoint(((Daten)dataList[index]).bg6000), 0);
                        // A zero amount sends an empty step, so the field still counts toward the
                        // tab order.
                        if (setpoint(((Daten)dataList[index]).bg0100) == "0,00")
                            KeySender.SendWithFilter("", msgFilter, false);
                        else
                            KeySender.Send(setpoint(((Daten)dataList[index]).bg0100), 0);
                        if (setpoint(((Daten)dataList[index]).bg0500) == "0,00")
                            KeySender.SendWithFilter("", msgFilter, false);
                        else
                            KeySender.Send(setpoint(((Daten)dataList[index]).bg0500), 0);

                        KeySender.Send(setpoint(((Daten)dataList[index]).bgU1), 0);
                        if (setpoint(((Daten)dataList[index]).bgU2) == "0,00")
                            KeySender.SendWithFilter("", msgFilter, false);
                        else
                            KeySender.Send(setpoint(((Daten)dataList[index]).bgU2), 0);
                        if (((Daten)dataList[index]).bgIU == null || setpoint(((Daten)dataList[index]).bgIU) == "0,00")
                            KeySender.SendWithFilter("", msgFilter, false);
                        else
                            KeySender.SendWithFilter(setpoint(((Daten)dataList[index]).bgIU), msgFilter);

                        // pauschsteuer is always typed in this routine, whereas FillBNGering2017
                        // leaves it blank when it is zero.
                        KeySender.Send(setpoint(((Daten)dataList[index]).pauschsteuer), 0);
                        if (setpoint(((Daten)dataList[index]).erst) == "0,00")
                            KeySender.SendWithFilter("", msgFilter, false);
                        else
                            KeySender.Send(setpoint(((Daten)dataList[index]).erst), 0);

                        }
                        finally
                        {
                        // Restore the insurer combo and the mouse once typing is finished.
                        krankenkassen.Enabled = true;

                        MausTimer.Enabled = false;

                        timTimer.Enabled = true;
                        Cursor.Show();
                        this.btnRestart.Visible = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Loads semicolon-separated test records from a file in code page 1250, with quotes
        /// removed. Dates come in as yyyymmdd and are rewritten to dd.mm.yyyy: "20210301" becomes
        /// "01.03.2021".
        /// </summary>
        private void BeitragTest()
        {
            StreamReader sr = new StreamReader(File.Open("testfaelleBN.txt", FileMode.Open, FileAccess.Read), Encoding.GetEncoding(1250));
            string s;
            int r = 0;
            krankenkassen.Items.Clear();
            while ((s = sr.ReadLine()) != null)
            {
                s = s.Replace("\"", "");
                // At most 104 parts are split off. Indexes up to 30 are read, so a line with fewer
                // parts throws IndexOutOfRangeException.
                string[] text = s.Split(";".ToCharArray(), 104);
                r++;
                Daten test = new Daten();
                test.arbeitgeber = renverio.fst.bnr;
                test.betriebsname = text[1];
                test.strasse = text[2];
                test.west = text[2];
                test.von = text[6].Substring(6, 2) + "." + text[6].Substring(4, 2) + "." + text[6].Substring(0, 4);
                test.bis = text[7].Substring(6, 2) + "." + text[7].Substring(4, 2) + "." + text[7].Substring(0, 4);
                test.krankenkasse = text[8];

                // west is first taken from column 2 and becomes "W" only when column 9 holds "W".
                if (text[9] == "W")
                {
                    test.west = "W";
                }
                if (text[10] == "J")
                {
                    test.faelligkeit = 1;
                }
                else
                {
                    test.faelligkeit = 0;
                }
                // A "J" correction flag sets faelligkeit back to 0, so a line with both flags set
                // to "J" is treated as a correction only.
                if (text[13] == "J")
                {
                    test.korrekturNachweis = 1;
                    test.faelligkeit = 0;
                }
                else
                {
                    test.korrekturNachweis = 0;
                }

                test.bg1000 = text[15];    //RV          15
                test.bg2000 = text[16];    //AV
                test.bg3000 = text[17];    //PV
                test.bg6000 = text[18];    //UV
                test.bg0100 = text[19];    //KV
                test.bg0300 = text[20];    //KVZB
                test.bg0500 = text[21];    //KVSO
                test.bg0010 = text[22];    //PVNZU
                test.bg0020 = text[23];    //KVAK
                test.bg0001 = text[24];    //RVNZU
                test.bgU1 = text[25];  //U1
                test.bgU2 = text[26];  //U2
                test.erst = text[27];  //KVErstattung
                test.fKvKv = text[28]; //FreiwKVKranken
                test.fKvKv = text[29]; //FreiwKVKranken
                test.fKvPv = text[30]; //FreiwKVPflege
                test.pauschsteuer = text[2];

                dataList.Add(test);
                // The combo entry joins columns 0 and 1 with no separator. It is added in the same
                // iteration as the record, keeping combo and list positions matched.
                krankenkassen.Items.Add(text[0] + text[1]);
            }
            krankenkassen.SelectedIndex = 0;
        }

        /// <summary>
        /// Hides both combos and builds the records in contribution mode. It then loads login data
        /// if login.txt is present and starts one of the two portal flows.
        /// </summary>
        private void BeitragSenden_Load(object sender, EventArgs e)
        {
            krankenkassen.Hide();
            sv_options.Hide();

            if (beitrag)
            {
                #region Combobox

                krankenkassen.Items.Clear();
                // Builds one combo entry and one Daten record per bdaten entry in the same order,
                // so combo index equals dataList index; every fill relies on this.
                foreach (Beitrag.Bdaten bdat in bdaten)
                {
                    // This insurer number is replaced by another one both in the combo and in the
                    // record, keeping the two consistent.
                    if (bdat.bn == "67329358")
                    {
                        krankenkassen.Items.Add("67450665");
                    }
                    else
                    {
                        krankenkassen.Items.Add(bdat.bn);
                    }

                    Daten d = new Daten();

                    // betrieb_nr keeps the original bn, while krankenkasse is swapped for one
                    // number just below, matching the combo entry.
                    d.arbeitgeberStNr = bdat.arbeitgeberStNr;
                    d.betrieb_nr = bdat.bn;
                    d.arbeitgeber = renverio.fst.bnr;
                    // A company name shorter than two characters after trimming is replaced with
                    // "Firma" plus the employer number.
                    if (bdat.betriebsname.Trim().Length < 2)
                        d.betriebsname = "Firma" + renverio.fst.bnr;
                    else
                        d.betriebsname = bdat.betriebsname;
                    d.krankenkasse = bdat.bn;
                    if (d.krankenkasse == "67329358")
                    {
                        d.krankenkasse = "67450665";
                    }
                    d.west = bdat.west;
                    d.von = bdat.von;
                    d.bis = bdat.bis;
                    // Amounts are stored as the ToString of the Bdaten values. setpoint later
                    // parses them with int.Parse, so they must be whole numbers of cents. RV and
                    // PV take the Ne variants of bdat.
                    d.bg1000 = bdat.bg1000Ne.ToString();
                    d.bg2000 = bdat.bg2000.ToString();
                    d.bg3000 = bdat.bg3000Ne.ToString();
                    d.bgKvZb = bdat.bgKvZb.ToString();
                    d.bg6000 = bdat.bg6000.ToString();
                    d.bg0100 = bdat.bg0100.ToString();
                    d.bg0300 = bdat.bg0300.ToString();
                    d.bg0500 = bdat.bg0500.ToString();
                    d.bg0010 = bdat.bg0010.ToString();
                    d.bg0020 = bdat.bg0020.ToString();
                    d.bg0001 = bdat.bg0001.ToString();
                    d.bgU1 = bdat.bgU1.ToString();
                    d.bgU2 = bdat.bgU2.ToString();
                    d.erst = bdat.erst.ToString();
                    d.fKvKv = bdat.fKvKv.ToString();
                    d.fKvZb = bdat.fKvZb.ToString();
                    d.fKvPv = bdat.fKvPv.ToString();
                    d.pauschsteuer = bdat.st.ToString();
                    d.bgIU = bdat.bgIU.ToString();

                    dataList.Add(d);
                }
                // Throws if bdaten is empty, because index 0 does not exist.
                krankenkassen.SelectedIndex = 0;
                #endregion

            }

            // The file is only checked for existence; the login values themselves come from
            // renverio.fst.
            if (File.Exists(Application.StartupPath + "\\login.txt"))
            {
                loadLoginDataFromTxt(Application.StartupPath + "\\login.txt");
            }

            // The newer portal is driven by progress events and the page state machine; older
            // portals use DocumentCompleted and fillForm.
            if (newITSGPage)
            {
                WindowState = FormWindowState.Maximized;

                browser.ProgressChanged += new WebBrowserProgressChangedEventHandler(browser_ProgressChanged);
                krankenkassen.Show();

                // InitializeComponent already attached this handler. Removing it before adding it
                // leaves exactly one subscription, so each selection change runs the handler once.
                krankenkassen.SelectedIndexChanged -= new EventHandler(krankenkassen_SelectedIndexChanged);
                krankenkassen.SelectedIndexChanged += new EventHandler(krankenkassen_SelectedIndexChanged);

                // The flow starts on the start page; from there on, every step is chosen by
                // browser_ProgressChanged.
                this.browser.Navigate(loginurlsvstandard);
            }
            else
            {
                // DocumentCompleted is raised for each frame as well as for the top page, so
                // fillForm can run several times while one page loads.
                browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(fillForm);

                if (itsg)
                    this.browser.Navigate(loginurl);
                else
                    this.browser.Navigate(loginurl_svweb);
            }
        }

        /// <summary>
        /// Classifies a portal page purely by visible text fragments. The order of checks matters:
        /// earlier, broader matches win, so a page containing "Kennwort" is always treated as Login
        /// even if it also holds form text.
        /// </summary>
        public static PageIdentifier IdentifyPage(string htmldoc)
        {
            if (htmldoc.Contains("Kennwort"))
                return PageIdentifier.Login;

            // A leave-page prompt is recognised before any overview, so a prompt over a form is
            // never classified as that form.
            if (htmldoc.Contains("verwerfen und Eingabemaske schließen"))
                return PageIdentifier.SeiteVerlassen;

            if (htmldoc.Contains("Hier können Sie aktuelle"))
                return PageIdentifier.Overview;

            // The form overview needs all three fragments. A page missing any one of them falls
            // through to the later checks.
            if (htmldoc.Contains("SV-Meldung (Allg") && htmldoc.Contains("Beitragsnachweis") && htmldoc.Contains("Die Konfiguration von Ein"))
                return PageIdentifier.FormulareOverview;

            // The contribution overview lists both statement kinds and has no Senden button.
            if (htmldoc.Contains("Beitragsnachweis (Allgemein, Knappschaft, See, Zahlstelle)")
                && htmldoc.Contains("Beitragsnachweis geringfügig Beschäftigte") && !htmldoc.Contains("Senden"))
                return PageIdentifier.BNOverview;

            // Counts occurrences of "Beitragsnachweis geringf": more than one together with
            // "Senden" marks the marginal-employment form, while at most one marks the general
            // form in the next check.
            if (htmldoc.Contains("Senden") && htmldoc.Contains("Beitragsnachweis geringf") && htmldoc.Split(new string[] { "Beitragsnachweis geringf" }, StringSplitOptions.None).Length - 1 > 1)
                return PageIdentifier.BNgering;

            if (htmldoc.Contains("Senden") && htmldoc.Contains("Beitragsnachweis") && htmldoc.Split(new string[] { "Beitragsnachweis geringf" }, StringSplitOptions.None).Length - 1 <= 1)
                return PageIdentifier.BNallg;

            // Reason 10 is recognised by its breadcrumb text before the general breadcrumb parse
            // below.
            if (htmldoc.Contains("Senden") && htmldoc.Contains(" &gt; 10 Beginn der Beschäftigung"))
                return PageIdentifier.Grund10;

            // Exactly three breadcrumb separators mean four segments; the reason code is read from
            // the fourth one.
            if (htmldoc.Contains("Senden") && htmldoc.Split(new string[] { "&nbsp;&gt;&nbsp;" }, StringSplitOptions.None).Length == 4)
            {
                // The long else-if chain after this block belongs to the breadcrumb test. A page
                // with Senden and four segments therefore skips every later check, including
                // TimeOut and Blank, and ends as Unknown when no code can be read.
                string lastsegment = htmldoc.Split(new string[] { "&nbsp;&gt;&nbsp;" }, StringSplitOptions.None)[3];
                lastsegment = lastsegment.Trim();
                if (lastsegment.Length > 2)
                {
                    // Skips a fixed 20 characters, then takes the first two characters after the
                    // next "<div" tag's closing bracket as the reason code. int.Parse throws if
                    // those two characters are not digits, and Enum.Parse throws for a code with
                    // no matching GrundNN member.
                    lastsegment = lastsegment.Substring(20);// <select size="1" id="cbosvgrund" name="cbosvgrund">
                    lastsegment = lastsegment.Substring(lastsegment.IndexOf("<div")); //<div align="right"> 13&nbsp;</div>
                    lastsegment = lastsegment.Substring(lastsegment.IndexOf(">") + 1);
                    lastsegment = lastsegment.Substring(0, 2);
                    int grund = int.Parse(lastsegment);
                    Console.WriteLine(grund);
                    return (PageIdentifier)Enum.Parse(typeof(PageIdentifier), "Grund" + grund);
                }
            }


            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Anmeldung") && htmldoc.Contains("Beginn der Beschäftigung") && htmldoc.Contains("Krankenkassenwechsel"))
                return PageIdentifier.AnmeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Abmeldung") && htmldoc.Contains("Ende der Beschäftigung") && htmldoc.Contains("Krankenkassenwechsel"))
                return PageIdentifier.AbmeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("An- und Abmeldung") && htmldoc.Contains("Gleichzeitige An- und Abmeldung wegen"))
                return PageIdentifier.AnabmeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Jahresmeldung") && htmldoc.Contains("50 Jahresmeldung") && htmldoc.Contains("Jahresmeldung für freig") && htmldoc.Contains("UV-Jahresmeldung"))
                return PageIdentifier.JahresmeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Unterbrechungsmeldung") && htmldoc.Contains("51 Unterbrechungsmeldung wegen Bezug")
                && htmldoc.Contains("52 Unterbrechungsmeldung wegen Eltern") && htmldoc.Contains("53 Unterbrechungsmeldung"))
                return PageIdentifier.UnterbrechungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Änderung des Namens") && htmldoc.Contains("Änderung der Anschrift"))
                return PageIdentifier.AenderungsmeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Sondermeldung") && htmldoc.Contains("54 Meldung von einmalig") && htmldoc.Contains("55 Meldung von nicht "))
                return PageIdentifier.SondermeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("Sofortmeldung") && htmldoc.Contains("20 Sofortmeldung"))
                return PageIdentifier.SofortmeldungOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("GKV-Monatsmeldung") && htmldoc.Contains("58 GKV-Monatsmeldung"))
                return PageIdentifier.MonatsmeldungOverview;


            else if (!htmldoc.Contains("Senden") && htmldoc.Split(new string[] { "SV-Meldung" }, StringSplitOptions.None).Length == 5)
                return PageIdentifier.SVOverview;

            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("01 Meldung von Arbeitgeberdaten"))
                return PageIdentifier.ArbeitgeberdatenOverview;



            else if (!htmldoc.Contains("Senden") && htmldoc.Contains("UV-Lohnnachweis") && !htmldoc.Contains("UV-Stammdaten abrufen"))
                return PageIdentifier.UVOverview;

            else if (htmldoc.Contains("Senden") && htmldoc.Contains("UV-Lohnnachweis") && htmldoc.Contains("UV-Stammdaten abrufen"))
                return PageIdentifier.UVpage;


            else if (htmldoc.Contains("Sitzung abgelaufen"))
                return PageIdentifier.TimeOut;


            else if (htmldoc.Contains("./rwt-resources/resource/static/html/blank.html"))
                return PageIdentifier.Blank;

            // Reached for any page no fragment matches; callers treat Unknown as "do nothing".
            return PageIdentifier.Unknown;
        }

        /// <summary>
        /// Classifies by the outer HTML of the top body, so text that exists only in the head or
        /// inside frames is not seen.
        /// </summary>
        public static PageIdentifier IdentifyPage(HtmlDocument doc)
        {
            return IdentifyPage(doc.Body.OuterHtml);
        }

        /// <summary>
        /// Grund members must keep the "Grund" prefix followed by exactly two digits: IdentifyPage
        /// builds names with "Grund" + code, and GetSVParent reads characters 5–6 of the name as
        /// the code.
        /// </summary>
        public enum PageIdentifier
        {
            /// <summary>
            /// Grund members are not listed in numeric order. GetMeldeIdx counts by code, not by
            /// their position in this list.
            /// </summary>
            Unknown, Login, Overview, FormulareOverview, BNOverview, BNgering, BNallg,
            Grund10, Grund11, Grund12, Grund13, Grund30, Grund31, Grund32, Grund33, Grund34, Grund35, Grund36,
            Grund49, Grund71, Grund72, Grund40, Grund50, Grund70, Grund92, Grund51,
            Grund52, Grund53, Grund56, Grund60, Grund61, Grund63, Grund54, Grund55,
            Grund57, Grund20, Grund58, SVOverview, AnmeldungOverview, AbmeldungOverview,
            AnabmeldungOverview, JahresmeldungOverview, UnterbrechungOverview,
            AenderungsmeldungOverview, SondermeldungOverview, SofortmeldungOverview,
            MonatsmeldungOverview, ArbeitgeberdatenOverview, UVOverview, UVpage, SeiteVerlassen, Blank, TimeOut
        }

        /// <summary>
        /// State machine for the newer portal. It acts only on a progress event of 0 of 0, which
        /// this code treats as load finished, and is also driven by timPageIdentifier with a
        /// synthetic 0/0 event.
        /// </summary>
        private void browser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            // A null document means nothing has loaded yet, so the event is ignored.
            if (browser.Document == null) return;

            Console.WriteLine(IdentifyPage(browser.Document).ToString());


            if ((e.CurrentProgress == 0 && e.CurrentProgress == e.MaximumProgress))
            {
                PageIdentifier pstate = IdentifyPage(browser.Document);
                Console.WriteLine(pstate.ToString());
                // Counts repeated arrivals on the same page type; form filling below only fires on
                // the second consecutive identical classification, so the form is filled once
                // rather than on every progress event.
                if (pstate == oldPage)
                {
                    samePageLoadingCounter++;
                }
                else
                {
                    samePageLoadingCounter = 0;
                }


                if (pstate == PageIdentifier.Login)
                {
                    // bAllowLogin stops the credentials from being typed again while the login
                    // page is still reported; it is re-armed once the overview is reached or the
                    // insurer changes.
                    if (bAllowLogin)
                    {
                        bAllowLogin = false;
                        HinweisWarten(true);
                        // Tab then Shift+Tab puts focus back on the first login field before
                        // typing number, user and password in field order.
                        KeySender.Send("{TAB}+{TAB}", false);
                        KeySender.Send(myLogin.number);
                        KeySender.Send(myLogin.name);
                        KeySender.Send(myLogin.password);
                        KeySender.Send("{ENTER}");
                        // targetPage records the page the flow expects next. Each branch below
                        // tests the current page, the previous page and the target together, so a
                        // page reached some other way does nothing.
                        targetPage = PageIdentifier.FormulareOverview;
                    }
                }
                else if (pstate == PageIdentifier.Overview && oldPage == PageIdentifier.Login && targetPage == PageIdentifier.FormulareOverview)
                {
                    // From the start overview, two tabs and Enter open the form overview, and the
                    // login guard is re-armed here.
                    bAllowLogin = true;
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{ENTER}", false);
                    targetPage = PageIdentifier.BNOverview;
                }
                else if (pstate == PageIdentifier.FormulareOverview && oldPage == PageIdentifier.SeiteVerlassen && targetPage == PageIdentifier.BNOverview)
                {
                    // Coming from a confirmed leave prompt, three tabs are sent before Enter,
                    // where the start-overview route uses two.
                    HinweisWarten(true);
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{ENTER}", false);
                    // Insurer number "98000006" selects the marginal-employment form; every other
                    // number uses the general form. The same rule is used in fillFormIntern and
                    // krankenkassen_SelectedIndexChanged.
                    if (krankenkassen.SelectedItem.ToString() == "98000006")
                    {
                        targetPage = PageIdentifier.BNgering;
                    }
                    else
                    {
                        targetPage = PageIdentifier.BNallg;
                    }

                    Console.WriteLine(targetPage);
                }
                else if (pstate == PageIdentifier.FormulareOverview && oldPage == PageIdentifier.Overview && targetPage == PageIdentifier.BNOverview)
                {
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{ENTER}", false);
                    if (krankenkassen.SelectedItem.ToString() == "98000006")
                    {
                        targetPage = PageIdentifier.BNgering;
                    }
                    else
                    {
                        targetPage = PageIdentifier.BNallg;
                    }
                }
                else if (pstate == PageIdentifier.BNOverview && oldPage == PageIdentifier.FormulareOverview && targetPage == PageIdentifier.BNallg)
                {
                    // On the contribution overview, the general form opens with Enter alone and
                    // the marginal form with Tab then Enter. targetPage returns to Unknown, so
                    // these branches do not fire again.
                    KeySender.Send("{ENTER}", false);
                    targetPage = PageIdentifier.Unknown;
                    Console.WriteLine("BNoverview");
                }
                else if (pstate == PageIdentifier.BNOverview && oldPage == PageIdentifier.FormulareOverview && targetPage == PageIdentifier.BNgering)
                {
                    KeySender.Send("{TAB}", false);
                    KeySender.Send("{ENTER}", false);
                    targetPage = PageIdentifier.Unknown;
                }
                else if (samePageLoadingCounter == 1)
                {
                    // This runs only when none of the navigation branches matched. Example: BNallg
                    // seen on two 0/0 events in a row gives counter 1 and fills the form; a third
                    // event gives 2 and does nothing.
                    if (pstate == PageIdentifier.BNallg)
                    {
                        targetPage = PageIdentifier.Unknown;
                        // The polling timer is stopped while keystrokes are sent so it cannot fire
                        // the state machine a second time mid-fill; it is re-enabled at the end of
                        // this method.
                        timPageIdentifier.Enabled = false;
                        FillBNAllgemein2017();
                        HinweisWarten(false);

                        // A blank page straight after filling is taken as a failed fill; answering
                        // yes repeats the navigation by re-running the insurer-change handler.
                        if (IdentifyPage(browser.Document) == PageIdentifier.Blank)
                        {
                            if (MessageBox.Show("Das Ausfüllen ist mutmaßlich fehlgeschlagen. Erneut versuchen?", "Erneut?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // The handler ignores its arguments, so null is passed for both.
                                krankenkassen_SelectedIndexChanged(null, null);
                            }
                        }
                        else
                        {
                            // After a fill that did not end on a blank page, the UI thread sleeps
                            // 100 ms and then the fading check notice starts.
                            System.Threading.Thread.Sleep(100);
                            this.timTimer.Enabled = true;
                        }
                    }
                    if (pstate == PageIdentifier.BNgering)
                    {
                        targetPage = PageIdentifier.Unknown;
                        timPageIdentifier.Enabled = false;
                        FillBNGering2017();
                        HinweisWarten(false);

                        if (IdentifyPage(browser.Document) == PageIdentifier.Blank)
                        {
                            if (MessageBox.Show("Das Ausfüllen ist mutmaßlich fehlgeschlagen. Erneut versuchen?", "Erneut?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                krankenkassen_SelectedIndexChanged(null, null);
                            }
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(100);
                            this.timTimer.Enabled = true;
                        }
                    }
                }

                // Commit
                oldPage = pstate;
                // oldPage is updated on every 0/0 event, so the from-page tests above compare
                // against the last classified page. The poll timer is switched back on whichever
                // branch ran.
                timPageIdentifier.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the general contribution statement of the newer portal purely by keystrokes, in
        /// the exact tab order of the form. Each SendWithFilter call is one field, and an empty
        /// string skips a field, so adding, removing or reordering calls shifts every later value
        /// into the wrong field. The record is picked by the insurer combo index, which must match
        /// its dataList position.
        /// </summary>
        private void FillBNAllgemein2017()
        {
            int index = krankenkassen.SelectedIndex;
            Daten d = (Daten)dataList[index];

            // Tab, Shift+Tab, Shift+Tab moves focus back to the first editable field so typing
            // starts at a known position.
            KeySender.SendWithFilter("{TAB}+{TAB}+{TAB}", msgFilter, true);
            // The premium portal has an extra employer-number field at the top; without it that
            // field does not exist and must not be sent.
            if (svNetPremium)
            {
                KeySender.SendWithFilter(d.arbeitgeber, msgFilter, true);
            }
            // d.west goes into its own field, directly after the optional employer number.
            KeySender.SendWithFilter(d.west, msgFilter, true);
            KeySender.SendWithFilter(d.betriebsname, msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, false);
            // The address values come from renverio.fst.ma, or are empty strings when it is null,
            // so the field count stays fixed.
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.strasse : ""), msgFilter, true);
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.land : ""), msgFilter, false);
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.plz : ""), msgFilter, true);
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.ort : ""), msgFilter, true);
            KeySender.SendWithFilter(d.krankenkasse, msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);
            KeySender.SendWithFilter(d.von, msgFilter, true);
            KeySender.SendWithFilter(d.bis, msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);

            // Example: bg1000 "123450" is typed as "1234,50". RV is always typed, even when it is
            // "0,00", and bg2000 is not sent on this form.
            KeySender.SendWithFilter(setpoint(d.bg1000), msgFilter, true);
            // Amounts of zero are left blank rather than typed as "0,00"; the field is still
            // stepped over by the empty send.
            if (setpoint(d.bg3000) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg3000), msgFilter, true);
            if (setpoint(d.bgKvZb) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgKvZb), msgFilter, true);
            KeySender.SendWithFilter(setpoint(d.bg0100), msgFilter, true);
            if (setpoint(d.bg0300) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg0300), msgFilter, true);
            if (setpoint(d.bg0010) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg0010), msgFilter, true);
            if (setpoint(d.bg0020) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg0020), msgFilter, true);
            if (setpoint(d.bg0001) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg0001), msgFilter, true);
            if (setpoint(d.bgU1) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgU1), msgFilter, true);
            if (setpoint(d.bgU2) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgU2), msgFilter, true);
            // bgIU goes through setpoint without a null check here. Records built in
            // BeitragSenden_Load always set it.
            if (setpoint(d.bgIU) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgIU), msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);

            // When zero, the last four amounts send an empty step with the third argument false.
            if (setpoint(d.fKvKv) == "0,00")
                KeySender.SendWithFilter("", msgFilter, false);
            else
                KeySender.SendWithFilter(setpoint(d.fKvKv), msgFilter, true);
            if (setpoint(d.fKvZb) == "0,00")
                KeySender.SendWithFilter("", msgFilter, false);
            else
                KeySender.SendWithFilter(setpoint(d.fKvZb), msgFilter, true);
            if (setpoint(d.fKvPv) == "0,00")
                KeySender.SendWithFilter("", msgFilter, false);
            else
                KeySender.SendWithFilter(setpoint(d.fKvPv), msgFilter, true);
            if (setpoint(d.erst) == "0,00")
                KeySender.SendWithFilter("", msgFilter, false);
            else
                KeySender.SendWithFilter(setpoint(d.erst), msgFilter, false);
        }

        /// <summary>
        /// Marginal-employment counterpart of FillBNAllgemein2017, with the same one-call-per-field
        /// rule and its own field order, including the tax number and the flat-rate tax amount.
        /// </summary>
        private void FillBNGering2017()
        {
            int index = krankenkassen.SelectedIndex;
            Daten d = (Daten)dataList[index];

            KeySender.SendWithFilter("{TAB}+{TAB}+{TAB}+{TAB}", msgFilter, true);
            if (svNetPremium)
            {
                // In premium mode an extra field comes before the employer number, so one empty
                // step is sent before it.
                KeySender.SendWithFilter("", msgFilter, true);
                KeySender.SendWithFilter(d.arbeitgeber, msgFilter, true);
            }
            // The tax-number field gets renverio.fst.stnr, not the record's arbeitgeberStNr.
            KeySender.SendWithFilter(renverio.fst.stnr, msgFilter, true);
            KeySender.SendWithFilter(d.west, msgFilter, true);
            KeySender.SendWithFilter(d.betriebsname, msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, false);
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.strasse : ""), msgFilter, true);
            // Unlike its neighbours, this field is sent with KeySender.Send rather than
            // SendWithFilter.
            KeySender.Send((renverio.fst.ma != null ? renverio.fst.ma.land : ""));
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.plz : ""), msgFilter, true);
            KeySender.SendWithFilter((renverio.fst.ma != null ? renverio.fst.ma.ort : ""), msgFilter, true);
            // Three empty steps pass over the fields between the address and the period.
            KeySender.SendWithFilter("", msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);
            KeySender.SendWithFilter(d.von, msgFilter, true);
            KeySender.SendWithFilter(d.bis, msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, false);

            // bg6000 is always typed. Example: "5000" becomes "50,00".
            KeySender.SendWithFilter(setpoint(d.bg6000), msgFilter, true);
            if (setpoint(d.bg0100) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg0100), msgFilter, true);
            if (setpoint(d.bg0500) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bg0500), msgFilter, true);
            if (setpoint(d.bgU1) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgU1), msgFilter, true);
            if (setpoint(d.bgU2) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgU2), msgFilter, true);
            if (setpoint(d.bgIU) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.bgIU), msgFilter, true);
            // pauschsteuer holds st from Bdaten and is typed like the other amounts, left blank
            // when zero.
            if (setpoint(d.pauschsteuer) == "0,00")
                KeySender.SendWithFilter("", msgFilter, true);
            else
                KeySender.SendWithFilter(setpoint(d.pauschsteuer), msgFilter, true);
            KeySender.SendWithFilter("", msgFilter, true);
            if (setpoint(d.erst) == "0,00")
                KeySender.SendWithFilter("", msgFilter, false);
            else
                KeySender.SendWithFilter(setpoint(d.erst), msgFilter, false);
        }

        /// <summary>
        /// Each change of notification option opens that option's form. The poll timer's retry also
        /// calls this with null arguments.
        /// </summary>
        private void sv_options_SelectedIndexChanged(object sender, EventArgs e)
        {
            browser.Navigate(meldungurl + comboboxitems[sv_options.SelectedIndex, 1]);
        }

        /// <summary>
        /// All the old-portal addresses below are built from this prefix when the type is
        /// initialised.
        /// </summary>
        private static string vorsatz = "https://online.gkvnet-ag.de/svnet-online/scripts/";
        internal static string loginurl = vorsatz + "Anmeldungmain.asp?param=0000";
        internal static string loginurlsvstandard = "https://standard.gkvnet-ag.de/svnet/";
        private static string auswahl = vorsatz + "Anmeldung.asp?param=0000&javascript=true";
        private static string allgemein = vorsatz + "beitragsnachweise.asp?verf=0&menu=1&param=0000";
        private static string beitrag_s = vorsatz + "navigation.asp?id=1&logon=1&param=0000";
        private static string gering = vorsatz + "beitragsnachweise.asp?verf=3&menu=1&param=0000";
        /// <summary>
        /// meldungurl ends with the reason parameter name, so callers append the reason value from
        /// comboboxitems.
        /// </summary>
        internal static string meldungurl = vorsatz + "sv.asp?param=0000&svgrund=";
        /// <summary>
        /// Aendern_Click acts only when the current address starts with this value.
        /// </summary>
        private static string urlBeitragPruefen = vorsatz + "basbncheck.asp";
        private static string vorsatz_svweb = "https://svweb.de/sv/";
        private static string loginurl_svweb = vorsatz_svweb + "LogIn.aspx";
        private static string auswahl_svweb = vorsatz_svweb + "Lobby.aspx";
        private static string allgemein_svweb = vorsatz_svweb + "BN_allgemein.aspx";
        private static string gering_svweb = vorsatz_svweb + "BN_gering.aspx";
        private static bool menu1 = false;
        /// <summary>
        /// Chooses between the frame-based old portal (true) and the other one (false). It affects
        /// the login address, the filling routine and how insurer changes are handled. Nothing in
        /// this class sets it to false.
        /// </summary>
        private bool itsg = true;


        /// <summary>
        /// One record type serves both contribution statements and notifications. Each loader fills
        /// only its own fields and leaves the rest null or zero. Amounts are whole cents held as
        /// digit strings.
        /// </summary>
        public struct Daten
        {
            public string arbeitgeber;
            public string betriebsname;
            public string arbeitgeberStNr;
            public string pauschsteuer;
            public string von;
            public string bis;
            public string krankenkasse;

            public string bg1000;//RV
            public string bg2000;//AV
            public string bg3000;//PV
            public string bgKvZb;
            public string bg6000;//UV
            public string bg0100;//KV
            public string bg0200;//WfbM
            public string bg0300;//KVZB
            public string bg0400;//KVAN
            public string bg0500;//KVSO
            public string bg0600;//PVAR
            public string bg0010;//PVNZU
            public string bg0020;//KVAK
            public string bg0001;//RVNZU
            public string bgIU;
            public string bgU1;
            public string bgU2;
            public string summe;
            public string west;
            public string fKvKv;
            public string fKvZb;
            public string fKvPv;
            public string erst;
            /// <summary>
            /// Small integer flags. The fill code tests faelligkeit for 1, 3 and values above 1,
            /// and tests the other two for 0 or 1.
            /// </summary>
            public int faelligkeit;
            public int korrekturNachweis;
            public int abgelaufen;

            public string rv_nummer;
            public string pnr;
            public string nachname;
            public string vorname;
            public string vorsatz;
            public string zusatz;
            public string titel;
            public string strasse;
            public string land;
            public string plz;
            public string ort;
            public string grund;
            public string gleit;
            public string chname;
            public string chnationalitaet;
            public string betrieb_nr;
            public string gruppe;
            public string mehrfach;

            public string kv;
            public string rv;
            public string av;
            public string pv;

            public string taetigkeit;
            public string b1;
            public string b2;

            public string nationalitaet;

            public string svbrutto;
            public string status;

            public string firma_name;
            public string firma_strasse;
            public string firma_plz;
            public string firma_ort;
            public string firma_land;
        }

        /// <summary>
        /// A struct of three strings, so every assignment makes an independent copy.
        /// </summary>
        public struct LoginDaten
        {
            public string number;
            public string name;
            public string password;
        }

        /// <summary>
        /// Position of each notification category in the form overview, counted from 1; 0 means not
        /// a category.
        /// </summary>
        public static int GetSVParentIdx(PageIdentifier category)
        {
            switch (category)
            {
                case PageIdentifier.AnmeldungOverview: //appends formularoverview
                    return 1;
                case PageIdentifier.AbmeldungOverview://appends formularoverview
                    return 2;
                case PageIdentifier.AnabmeldungOverview://appends formularoverview
                    return 3;
                case PageIdentifier.JahresmeldungOverview://appends formularoverview
                    return 4;
                case PageIdentifier.UnterbrechungOverview: //appends formularoverview
                    return 5;
                case PageIdentifier.AenderungsmeldungOverview: //appends formularoverview
                    return 6;
                case PageIdentifier.SondermeldungOverview://appends formularoverview
                    return 7;
                case PageIdentifier.SofortmeldungOverview://appends formularoverview
                    return 8;
                case PageIdentifier.MonatsmeldungOverview: //appends formularoverview
                    return 9;
                // Every other page returns 0, including the Grund pages and SVOverview.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A true UVMeldung wins over the code. Otherwise "Grund" plus the code is parsed by name:
        /// 31 gives Grund31, and 5 gives "Grund5", which matches nothing and returns Unknown.
        /// </summary>
        public static PageIdentifier GrundToPageIdentifier(int svgrund, bool UVMeldung)
        {
            try
            {
                if (UVMeldung)
                {
                    return PageIdentifier.UVpage;
                }

                PageIdentifier pi;

                if (Enum.TryParse("Grund" + svgrund.ToString(), out pi))
                    return pi;

                return PageIdentifier.Unknown;
            }
            catch
            {
            }

            return PageIdentifier.Unknown;
        }

        /// <summary>
        /// Converts a numeric code first. Unknown codes become Unknown, and that has no "Grund"
        /// prefix, so the result is Unknown too.
        /// </summary>
        public static PageIdentifier GetSVParent(int svgrund, bool UVMeldung)
        {
            return GetSVParent(GrundToPageIdentifier(svgrund, UVMeldung));
        }

        public static PageIdentifier GetSVParent(PageIdentifier svgrund)
        {
            // The UV page is the only value without a Grund prefix that has a parent.
            if (svgrund == PageIdentifier.UVpage)
            {
                return PageIdentifier.UVOverview;
            }

            if (!svgrund.ToString().StartsWith("Grund"))
                return PageIdentifier.Unknown;

            // Reads the two-digit code after "Grund", which relies on every Grund member having
            // exactly two digits.
            int grun = int.Parse(svgrund.ToString().Substring(5, 2));

            // Codes below 13 are registrations; the ranges below map reason codes to their parent
            // overview, and codes not listed give Unknown.
            if (grun < 13)
            {
                return PageIdentifier.AnmeldungOverview;
            }
            else if (grun >= 30 && grun <= 36 || grun == 49 || grun == 71 || grun == 72)
            {
                // Example: Grund33 reads as 33, falls in 30 to 36 and maps to the deregistration
                // overview. Grund13 reads as 13, matches no branch and returns Unknown.
                return PageIdentifier.AbmeldungOverview;
            }
            else if (grun == 40)
            {
                return PageIdentifier.AnabmeldungOverview;
            }
            else if (grun == 50 || grun == 70 || grun == 92)
            {
                return PageIdentifier.JahresmeldungOverview;
            }
            else if ((grun >= 51 && grun <= 53) || grun == 56)
            {
                return PageIdentifier.UnterbrechungOverview;
            }
            else if (grun >= 60 && grun <= 63)
            {
                return PageIdentifier.AenderungsmeldungOverview;
            }
            else if ((grun >= 54 && grun <= 55) || grun == 57)
            {
                return PageIdentifier.SondermeldungOverview;
            }
            else if (grun == 20)
            {
                return PageIdentifier.SofortmeldungOverview;

            }
            else if (grun == 58)
            {
                return PageIdentifier.MonatsmeldungOverview;
            }
            else
            {
                //nicht supportet
                return PageIdentifier.Unknown;
            }
        }
        /// <summary>
        /// 1-based position of a reason code among all codes 10–98 under the same parent, counted
        /// in ascending order. Example: for Grund31 the parent holds 30, 31, …, so the result is 2.
        /// A code not found returns the total count of its siblings.
        /// </summary>
        public static int GetMeldeIdx(PageIdentifier svgrund)
        {
            PageIdentifier svparent = GetSVParent(svgrund);
            int index = 0;

            // Only codes with the same parent are counted, and counting stops at svgrund itself.
            // Example: for Grund49, codes 30 to 36 are counted first, so its index is 8.
            for (int i = 10; i < 99; i++)
            {
                if (GetSVParent(i, false) == svparent)
                {
                    index++;
                    if (GrundToPageIdentifier(i, false) == svgrund)
                        break;
                }
            }

            return index;
        }

        /// <summary>
        /// Returns the option index of s within a fixed list, or -1 if absent or if i is unknown.
        /// The lists follow the page's option order, with index 0 the empty choice.
        /// </summary>
        private int getIndexByName(string s, int i)
        {
            switch (i)
            {
                case 0://INingKlammer
                    // Array.IndexOf compares exact, case-sensitive strings, so "von" is found
                    // while "Von" gives -1.
                    string[] INingKlammerIndex = { "", "a", "aan de", "aan den", "al", "am", "an", "an der", "auf", "auf dem", "auf der", "auf m", "auff m", "aufm", "aus", "aus dem", "aus den", "aus der", "b", "be", "bei", "bei der", "beim", "ben", "bey", "bey der", "che", "cid", "d", "d'", "d.", "da", "da costa", "da las", "da silva", "dal", "dall", "dall'", "dalla", "dalle", "dallo", "das", "de", "de l'", "de la", "de las", "de le", "degli", "dei", "del", "del coz", "deli", "dell", "dell'", "della", "delle", "delli", "dello", "den", "der", "des", "di", "dit", "do", "do ceu", "don", "dos", "dos santos", "du", "dy", "el", "g", "gen", "gil", "gli", "grosse", "große", "i", "im", "in", "in de", "in den", "in der", "in het", "in't", "kl", "kleine", "l", "l'", "l.", "la", "le", "lee", "li", "lo", "m", "mac", "mc", "n", "o", "o'", "op", "op de", "op den", "op gen", "op het", "op te", "op ten", "pla", "pro", "s", "st.", "t", "te", "ten", "ter", "thi", "tho", "thom", "thor", "thum", "to", "tom", "tor", "tu", "tum", "unten", "unter", "unterm", "v.", "v. d.", "v. dem", "v. den", "v. der", "v.d.", "v.dem", "v.den", "v.der", "van", "van de", "van dem", "van den", "van der", "van gen", "van het", "van t", "vande", "vandem", "vanden", "vander", "ven", "ven der", "ver", "vo", "vom", "vom und zu", "von", "von de", "von dem", "von den", "von der", "von einem", "von la", "von mast", "von und zu", "von und zu der", "von und zur", "von zu", "von zum", "von zur", "vonde", "vondem", "vonden", "vonder", "vor", "vor dem", "vor den", "vor der", "vorm", "vorn", "y", "y del", "zu", "zum", "zur" };
                    return Array.IndexOf(INingKlammerIndex, s);
                //Titel
                case 1:
                    string[] TitelIndex = { "", "Bar", "Baron", "Baronesse", "Baronin", "Brand", "Condesa", "Earl", "Edle", "Edler", "Erbgraf", "Erbprinz", "Ffr", "Freifr", "Freifrau", "Freih", "Freiherr", "Freiin", "Frf", "Frf.", "Frfr", "Frfr.", "Frh", "Frh.", "Frhr", "Frhr.", "Fst", "Fst.", "Fstn", "Fstn.", "Fürst", "Fürstin", "Gr", "Graf", "Gräfin", "Grf", "Grfn", "Großherzog", "Grossherzog", "Grossherzogin", "Großherzogin", "Herzog", "Herzogin", "Jhr", "Jhr.", "Jonkheer", "Junker", "Landgraf", "Landgräfin", "Marques", "Marquis", "Marschall", "Ostoja", "Prinz", "Prinzessin", "Przin", "Rabe", "Reichsgraf", "Reichsgräfin", "Ritter", "Rr", "Truchsess", "Truchseß" };
                    return Array.IndexOf(TitelIndex, s);
                //Zusatz
                case 2:
                    // Example: "9" gives 8, because 7 and 8 are not in the list.
                    string[] ZusatzIndex = { "", "0", "1", "2", "3", "4", "5", "6", "9" };
                    return Array.IndexOf(ZusatzIndex, s);
                //Staat
                case 3:
                    // Some codes appear more than once; IndexOf always returns the first
                    // occurrence.
                    string[] StaatIndex = { "", "000", "121", "122", "123", "124", "125", "126", "126", "127", "128", "129", "130", "131", "132", "134", "135", "136", "137", "138", "139", "141", "142", "143", "144", "145", "146", "147", "148", "149", "151", "152", "153", "154", "155", "156", "157", "158", "160", "161", "163", "164", "165", "166", "167", "168", "169", "181", "195", "196", "197", "198", "199", "221", "223", "224", "225", "226", "227", "229", "230", "231", "232", "233", "236", "237", "238", "239", "242", "243", "244", "245", "246", "247", "248", "249", "251", "252", "253", "254", "255", "256", "257", "258", "259", "261", "262", "263", "265", "267", "268", "269", "271", "272", "273", "274", "276", "281", "282", "283", "284", "285", "286", "287", "289", "291", "295", "295", "299", "300", "301", "320", "322", "323", "324", "326", "327", "328", "330", "332", "333", "334", "335", "336", "337", "340", "345", "346", "347", "348", "349", "351", "353", "354", "355", "357", "359", "361", "364", "365", "366", "367", "368", "369", "370", "371", "395", "395", "395", "395", "395", "395", "395", "395", "395", "399", "400", "401", "402", "403", "404", "405", "406", "407", "421", "422", "423", "424", "425", "426", "427", "429", "430", "431", "432", "434", "436", "437", "438", "439", "441", "442", "444", "445", "446", "447", "448", "449", "450", "451", "454", "456", "457", "458", "460", "461", "462", "465", "467", "469", "470", "471", "472", "474", "475", "476", "477", "479", "482", "483", "495", "496", "499", "500" };
                    return Array.IndexOf(StaatIndex, s);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Acts only in contribution mode and only on the check page. It marks the next fill as a
        /// change, then returns to the contribution navigation page.
        /// </summary>
        private void Aendern_Click(object sender, EventArgs e)
        {
            if (!beitrag)
                return;
            if (this.browser.Url.ToString().StartsWith(urlBeitragPruefen))
            {
                aendern = true;
                pause(1);
                browser.Navigate(beitrag_s);
            }
        }

        /// <summary>
        /// Wrapper so the fill code can call pause directly; it passes laenge unchanged to
        /// KeySender.pause.
        /// </summary>
        public void pause(int laenge)
        {
            KeySender.pause(laenge);
        }

        public string setpoint(string s)
        {
            // Input is whole cents as an integer string; parsing as int throws on decimals, empty
            // or null. Output uses the current culture's decimal separator, and the "0,00"
            // comparisons elsewhere only match when that separator is a comma. Example: "123450"
            // gives 1234.5, then "1234,50"; "100" gives "1,00"; "0" gives "0,00".
            float testme = int.Parse(s) / 100f;
            // A whole-euro value prints with no separator, so ",00" is appended to keep two
            // decimals.
            if (!(testme.ToString().Contains(",")))
            {
                return (testme.ToString() + ",00");
            }

            // A single digit after the comma means a trailing zero was dropped by float
            // formatting; one "0" is appended to restore two decimals.
            if (testme.ToString().IndexOf(",") + 2 == testme.ToString().Length)
                return (testme.ToString() + "0");

            return testme.ToString();
        }

        /// <summary>
        /// autoset lets one programmatic selection change pass through without starting a
        /// navigation.
        /// </summary>
        private void krankenkassen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (autoset)
            {
                autoset = false;
                return;
            }
            // SelectedIndex -1 comes from the reset in browserRestart or from an emptied combo,
            // and is ignored.
            if (krankenkassen.SelectedIndex == -1)
                return;
            if (newITSGPage)
            {
                if (this.browser.Document == null)
                    return;
                // Re-arming bAllowLogin lets the state machine type the credentials again if the
                // change lands on the login page.
                bAllowLogin = true;
                // If the leave-page button is present, a form is open: confirming it makes the
                // state machine continue from SeiteVerlassen towards the contribution overview.
                if (this.browser.Document.GetElementById("w206#0") != null)
                {
                    this.browser.Document.GetElementById("w206#0").Focus();
                    KeySender.Send("{ENTER}", false);
                    // oldPage and targetPage are preset so the next FormulareOverview page matches
                    // the SeiteVerlassen branch in browser_ProgressChanged.
                    oldPage = PageIdentifier.SeiteVerlassen;
                    targetPage = PageIdentifier.BNOverview;
                    browser.Focus();
                }
                else
                {
                    // With no form open, the start page is loaded again and Enter is sent. The
                    // state machine carries on from whatever page then loads.
                    browser.Navigate(loginurlsvstandard);
                    KeySender.Send("{ENTER}", false);
                    browser.Focus();
                }
                return;
            }

            if (krankenkassen.Items.Count != 0)
            {
                // Same routing rule as elsewhere: this number takes the marginal path and every
                // other number the general one.
                if (krankenkassen.Items[krankenkassen.SelectedIndex].ToString() == "98000006")
                {
                    if (this.browser.Document == null)
                        return;
                    if (itsg)
                    {
                        if (this.browser.Document.Window.Frames.Count > 0)
                        {
                            int i = 0;

                            HtmlDocument doc = null;
                            if (this.browser.Document.Window.Frames.Count > 0)
                            {
                                doc = this.browser.Document.Window.Frames[0].Document;
                            }
                            else
                            {
                                doc = this.browser.Document;
                            }

                            foreach (HtmlElement rb in doc.All)
                            {
                                i++;
                                // The 18th element of the menu frame is focused; the following tab
                                // count then picks the form, 8 tabs for marginal and 7 for
                                // general.
                                if (i == 18)
                                {
                                    rb.Focus();
                                    KeySender.Send("{ENTER}");
                                    for (int r = 0; r < 8; r++)
                                    {
                                        KeySender.Send("{TAB}", false, 0);
                                    }
                                    KeySender.Send("{ENTER}", false);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // On the other portal the browser goes straight to the form address, and
                        // fillFormIntern fills it once it loads.
                        this.browser.Navigate(gering_svweb);
                    }
                }
                else
                {
                    if (this.browser.Document == null)
                        return;
                    if (itsg)
                    {
                        if (this.browser.Document.Window.Frames.Count > 0)
                        {
                            int i = 0;

                            HtmlDocument doc = null;
                            if (this.browser.Document.Window.Frames.Count > 0)
                            {
                                doc = this.browser.Document.Window.Frames[0].Document;
                            }
                            else
                            {
                                doc = this.browser.Document;
                            }

                            foreach (HtmlElement rb in doc.All)
                            {
                                i++;
                                if (i == 18)
                                {
                                    rb.Focus();
                                    KeySender.Send("{ENTER}");
                                    for (int r = 0; r < 7; r++)
                                    {
                                        KeySender.Send("{TAB}", false, 0);
                                    }
                                    KeySender.Send("{ENTER}", false);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The general form address is loaded directly, and fillFormIntern fills it
                        // on DocumentCompleted.
                        this.browser.Navigate(allgemein_svweb);
                    }
                }
            }
        }

        /// <summary>
        /// Shows a red wait notice over the browser while logging in and opening forms. Hiding it
        /// resets the colour to black for the next use.
        /// </summary>
        private void HinweisWarten(bool show)
        {
            if (show)
            {
                lblHinweis.Text = "BITTE WARTEN";
                lblHinweis.ForeColor = Color.Red;
                lblHinweis.Visible = true;
            }
            else
            {
                lblHinweis.Visible = false;
                lblHinweis.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Enabled only in the marginal branch of fillFormInternNew and switched off again in that
        /// branch's finally block.
        /// </summary>
        private void MausTimer_Tick(object sender, EventArgs e)
        {
            // Called every millisecond while filling to keep the cursor at a fixed spot over the
            // form.
            Cursor.Position = new Point(this.Location.X + 30, this.Location.Y + 30);
        }

        private void timTimer_Tick(object sender, EventArgs e)
        {
            timer++;
            // About 40 ticks of fading text, growing lighter by 6 per step up to grey 240, then
            // the notice hides and the counter resets.
            if (timer > 40)
            {
                timer = 0;
                timTimer.Enabled = false;
                lblHinweis.Visible = false;
            }
            else
            {
                lblHinweis.Text = "Bitte überprüfen Sie alle Daten auf Richtigkeit!";
                lblHinweis.Visible = true;
                // Example: tick 10 gives grey 60, and tick 40 gives grey 240.
                lblHinweis.ForeColor = Color.FromArgb(timer * 6, timer * 6, timer * 6);
            }
        }

        private Button btnRestart;

        /// <summary>
        /// Set from the constructor. When true, both 2017 fill routines send extra leading fields.
        /// </summary>
        private bool svNetPremium = false;

        /// <summary>
        /// Expects the frame-based page, with a second frame that contains txtbnarbeitgebername2.
        /// On any other page the lookup throws before the restart happens.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {

            browser.Document.Window.Frames[1].Document.All["txtbnarbeitgebername2"].Focus();
            // Shift+Tab from the second company-name field moves focus back before re-selecting
            // the insurer.
            KeySender.SendWithFilter("+({TAB}{TAB}{TAB})", msgFilter, false);

            browserRestart();
        }

        private void browserRestart()
        {
            // Idx is saved before the reset so that the same insurer is selected again.
            int Idx = krankenkassen.SelectedIndex;
            // Setting -1 and back forces SelectedIndexChanged to fire even though the index is
            // unchanged; the -1 pass returns early in the handler.
            krankenkassen.SelectedIndex = -1;
            krankenkassen.SelectedIndex = Idx;
        }

        /// <summary>
        /// oldPage is the last classified page and targetPage the page the flow aims for next; both
        /// start as Unknown.
        /// </summary>
        private PageIdentifier oldPage = PageIdentifier.Unknown;
        private PageIdentifier targetPage = PageIdentifier.Unknown;

        /// <summary>
        /// Counts identical classifications in a row. A value of 1 means the same page was seen on
        /// two successive events.
        /// </summary>
        private int samePageLoadingCounter = 0;
        /// <summary>
        /// Allows one credential entry per login page. It is cleared when typing starts and set
        /// again on the start overview or on an insurer change.
        /// </summary>
        private bool bAllowLogin = true;

        /// <summary>
        /// Replaced by the constructor argument. It selects the progress-event flow in
        /// BeitragSenden_Load and in the insurer handler.
        /// </summary>
        private bool newITSGPage = true;

        /// <summary>
        /// Created enabled with a 200 ms interval, so polling starts as soon as the form runs its
        /// message loop.
        /// </summary>
        private Timer timPageIdentifier;

        /// <summary>
        /// Passed to every SendWithFilter call. Only the general branch of fillFormInternNew adds
        /// it with Application.AddMessageFilter.
        /// </summary>
        private MessageFilter msgFilter;

        private void timPageIdentifier_Tick(object sender, EventArgs e)
        {
            // The timer stops itself while working so a slow tick or a modal message box cannot
            // overlap another tick; it is always re-enabled at the end, and exceptions are
            // swallowed.
            timPageIdentifier.Enabled = false;
            try
            {
                // All four conditions must hold, so the poll does nothing while a page is still
                // loading or after the browser is disposed.
                if (browser != null && !browser.IsDisposed && browser.Document != null && browser.ReadyState == WebBrowserReadyState.Complete)
                {
                    PageIdentifier st = IdentifyPage(browser.Document);
                    // Only navigation pages re-drive the state machine; form pages are left to the
                    // progress events, so a fill cannot be triggered twice.
                    if (st == PageIdentifier.Login || st == PageIdentifier.Overview || st == PageIdentifier.FormulareOverview || st == PageIdentifier.BNOverview)
                    {
                        browser_ProgressChanged(sender, new WebBrowserProgressChangedEventArgs(0, 0));
                    }
                    if (st == PageIdentifier.Blank)
                    {
                        // The retry reruns the insurer handler in contribution mode and the
                        // notification option handler otherwise. The message box blocks while this
                        // tick has the timer stopped.
                        if (MessageBox.Show("Das Ausfüllen ist mutmaßlich fehlgeschlagen. Erneut versuchen?", "Erneut?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (beitrag)
                                krankenkassen_SelectedIndexChanged(null, null);
                            else
                                sv_options_SelectedIndexChanged(null, null);
                        }
                    }
                    // A leave-page prompt is confirmed with Enter automatically.
                    if (st == PageIdentifier.SeiteVerlassen)
                    {
                        KeySender.Send("{ENTER}", false);
                        browser.Focus();
                    }

                }
            }
            catch
            {
            }
            timPageIdentifier.Enabled = true;
        }
    }
}
