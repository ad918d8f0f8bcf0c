namespace Renverio
{
    using System;
    using System.Windows.Forms;
    public partial class Beitrag : Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Beitrag));
            this.Listen = new System.Windows.Forms.Button();
            this.Name1 = new System.Windows.Forms.TextBox();
            this.Name2 = new System.Windows.Forms.TextBox();
            this.Name3 = new System.Windows.Forms.TextBox();
            this.Name4 = new System.Windows.Forms.TextBox();
            this.Name5 = new System.Windows.Forms.TextBox();
            this.Name6 = new System.Windows.Forms.TextBox();
            this.Name7 = new System.Windows.Forms.TextBox();
            this.Name8 = new System.Windows.Forms.TextBox();
            this.Name9 = new System.Windows.Forms.TextBox();
            this.Name10 = new System.Windows.Forms.TextBox();
            this.Name11 = new System.Windows.Forms.TextBox();
            this.Name12 = new System.Windows.Forms.TextBox();
            this.Name13 = new System.Windows.Forms.TextBox();
            this.Einzel1 = new System.Windows.Forms.Button();
            this.Einzel2 = new System.Windows.Forms.Button();
            this.Einzel3 = new System.Windows.Forms.Button();
            this.Einzel4 = new System.Windows.Forms.Button();
            this.Einzel5 = new System.Windows.Forms.Button();
            this.Einzel6 = new System.Windows.Forms.Button();
            this.Einzel7 = new System.Windows.Forms.Button();
            this.Einzel8 = new System.Windows.Forms.Button();
            this.Einzel9 = new System.Windows.Forms.Button();
            this.Einzel10 = new System.Windows.Forms.Button();
            this.Einzel11 = new System.Windows.Forms.Button();
            this.Einzel12 = new System.Windows.Forms.Button();
            this.Einzel13 = new System.Windows.Forms.Button();
            this.Einzel14 = new System.Windows.Forms.Button();
            this.Einzel15 = new System.Windows.Forms.Button();
            this.Einzel16 = new System.Windows.Forms.Button();
            this.Einzel17 = new System.Windows.Forms.Button();
            this.SendAlle = new System.Windows.Forms.CheckBox();
            this.Send2 = new System.Windows.Forms.CheckBox();
            this.Send1 = new System.Windows.Forms.CheckBox();
            this.Send3 = new System.Windows.Forms.CheckBox();
            this.Send4 = new System.Windows.Forms.CheckBox();
            this.Send5 = new System.Windows.Forms.CheckBox();
            this.Send6 = new System.Windows.Forms.CheckBox();
            this.Send7 = new System.Windows.Forms.CheckBox();
            this.Send8 = new System.Windows.Forms.CheckBox();
            this.Send9 = new System.Windows.Forms.CheckBox();
            this.Send10 = new System.Windows.Forms.CheckBox();
            this.Send11 = new System.Windows.Forms.CheckBox();
            this.Send12 = new System.Windows.Forms.CheckBox();
            this.Send13 = new System.Windows.Forms.CheckBox();
            this.Send14 = new System.Windows.Forms.CheckBox();
            this.Send15 = new System.Windows.Forms.CheckBox();
            this.Send16 = new System.Windows.Forms.CheckBox();
            this.Send17 = new System.Windows.Forms.CheckBox();
            this.Send18 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Name14 = new System.Windows.Forms.TextBox();
            this.Name15 = new System.Windows.Forms.TextBox();
            this.Name16 = new System.Windows.Forms.TextBox();
            this.Name17 = new System.Windows.Forms.TextBox();
            this.Name18 = new System.Windows.Forms.TextBox();
            this.Name19 = new System.Windows.Forms.TextBox();
            this.Name20 = new System.Windows.Forms.TextBox();
            this.Benutzername = new System.Windows.Forms.TextBox();
            this.labelItsg = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Kennwort = new System.Windows.Forms.TextBox();
            this.Einzel18 = new System.Windows.Forms.Button();
            this.Einzel20 = new System.Windows.Forms.Button();
            this.Einzel19 = new System.Windows.Forms.Button();
            this.Send20 = new System.Windows.Forms.CheckBox();
            this.Send19 = new System.Windows.Forms.CheckBox();
            this.Cancel = new System.Windows.Forms.Button();
            this.Kor20 = new System.Windows.Forms.CheckBox();
            this.Kor19 = new System.Windows.Forms.CheckBox();
            this.Kor18 = new System.Windows.Forms.CheckBox();
            this.Kor17 = new System.Windows.Forms.CheckBox();
            this.Kor16 = new System.Windows.Forms.CheckBox();
            this.Kor15 = new System.Windows.Forms.CheckBox();
            this.Kor14 = new System.Windows.Forms.CheckBox();
            this.Kor13 = new System.Windows.Forms.CheckBox();
            this.Kor12 = new System.Windows.Forms.CheckBox();
            this.Kor11 = new System.Windows.Forms.CheckBox();
            this.Kor10 = new System.Windows.Forms.CheckBox();
            this.Kor9 = new System.Windows.Forms.CheckBox();
            this.Kor8 = new System.Windows.Forms.CheckBox();
            this.Kor7 = new System.Windows.Forms.CheckBox();
            this.Kor6 = new System.Windows.Forms.CheckBox();
            this.Kor5 = new System.Windows.Forms.CheckBox();
            this.Kor4 = new System.Windows.Forms.CheckBox();
            this.Kor3 = new System.Windows.Forms.CheckBox();
            this.Kor1 = new System.Windows.Forms.CheckBox();
            this.Kor2 = new System.Windows.Forms.CheckBox();
            this.Dauer20 = new System.Windows.Forms.CheckBox();
            this.Dauer19 = new System.Windows.Forms.CheckBox();
            this.Dauer18 = new System.Windows.Forms.CheckBox();
            this.Dauer17 = new System.Windows.Forms.CheckBox();
            this.Dauer16 = new System.Windows.Forms.CheckBox();
            this.Dauer15 = new System.Windows.Forms.CheckBox();
            this.Dauer14 = new System.Windows.Forms.CheckBox();
            this.Dauer13 = new System.Windows.Forms.CheckBox();
            this.Dauer12 = new System.Windows.Forms.CheckBox();
            this.Dauer11 = new System.Windows.Forms.CheckBox();
            this.Dauer10 = new System.Windows.Forms.CheckBox();
            this.Dauer9 = new System.Windows.Forms.CheckBox();
            this.Dauer8 = new System.Windows.Forms.CheckBox();
            this.Dauer7 = new System.Windows.Forms.CheckBox();
            this.Dauer6 = new System.Windows.Forms.CheckBox();
            this.Dauer5 = new System.Windows.Forms.CheckBox();
            this.Dauer4 = new System.Windows.Forms.CheckBox();
            this.Dauer3 = new System.Windows.Forms.CheckBox();
            this.Dauer1 = new System.Windows.Forms.CheckBox();
            this.Dauer2 = new System.Windows.Forms.CheckBox();
            this.Liste1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.Liste2 = new System.Windows.Forms.Button();
            this.Liste3 = new System.Windows.Forms.Button();
            this.Liste4 = new System.Windows.Forms.Button();
            this.Liste5 = new System.Windows.Forms.Button();
            this.Liste6 = new System.Windows.Forms.Button();
            this.Liste7 = new System.Windows.Forms.Button();
            this.Liste8 = new System.Windows.Forms.Button();
            this.Liste9 = new System.Windows.Forms.Button();
            this.Liste10 = new System.Windows.Forms.Button();
            this.Liste11 = new System.Windows.Forms.Button();
            this.Liste12 = new System.Windows.Forms.Button();
            this.Liste13 = new System.Windows.Forms.Button();
            this.Liste14 = new System.Windows.Forms.Button();
            this.Liste15 = new System.Windows.Forms.Button();
            this.Liste16 = new System.Windows.Forms.Button();
            this.Liste17 = new System.Windows.Forms.Button();
            this.Liste18 = new System.Windows.Forms.Button();
            this.Liste19 = new System.Windows.Forms.Button();
            this.Liste20 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.Ausgabeart = new System.Windows.Forms.ComboBox();
            this.Bn1 = new System.Windows.Forms.TextBox();
            this.Bn2 = new System.Windows.Forms.TextBox();
            this.Bn3 = new System.Windows.Forms.TextBox();
            this.Bn4 = new System.Windows.Forms.TextBox();
            this.Bn5 = new System.Windows.Forms.TextBox();
            this.Bn6 = new System.Windows.Forms.TextBox();
            this.Bn7 = new System.Windows.Forms.TextBox();
            this.Bn8 = new System.Windows.Forms.TextBox();
            this.Bn11 = new System.Windows.Forms.TextBox();
            this.Bn9 = new System.Windows.Forms.TextBox();
            this.Bn10 = new System.Windows.Forms.TextBox();
            this.Bn17 = new System.Windows.Forms.TextBox();
            this.Bn16 = new System.Windows.Forms.TextBox();
            this.Bn18 = new System.Windows.Forms.TextBox();
            this.Bn15 = new System.Windows.Forms.TextBox();
            this.Bn14 = new System.Windows.Forms.TextBox();
            this.Bn13 = new System.Windows.Forms.TextBox();
            this.Bn12 = new System.Windows.Forms.TextBox();
            this.Bn19 = new System.Windows.Forms.TextBox();
            this.Bn20 = new System.Windows.Forms.TextBox();
            this.Nachweise = new System.Windows.Forms.Button();
            this.chkSvPremium = new System.Windows.Forms.CheckBox();
            this.Senden = new System.Windows.Forms.Button();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.ZugangsBnr = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.Svormonat = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.Einzelseite = new System.Windows.Forms.CheckBox();
            this.pruefeLogin = new System.Windows.Forms.LinkLabel();
            this.btnSendToServer = new System.Windows.Forms.Button();
            this.btnHistory = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.tabSendeControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.linkLabel5 = new System.Windows.Forms.LinkLabel();
            this.radEdge = new System.Windows.Forms.RadioButton();
            this.radChrome = new System.Windows.Forms.RadioButton();
            this.btnSVPortalSenden = new System.Windows.Forms.Button();
            this.linkLabel4 = new System.Windows.Forms.LinkLabel();
            this.txtElsterPwd = new System.Windows.Forms.TextBox();
            this.txtElsterPfx = new System.Windows.Forms.TextBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabSendeControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Listen
            // 
            this.Listen.Location = new System.Drawing.Point(416, 379);
            this.Listen.Name = "Listen";
            this.Listen.Size = new System.Drawing.Size(75, 23);
            this.Listen.TabIndex = 2;
            this.Listen.Text = "Alle &Listen";
            this.Listen.Click += new System.EventHandler(this.Listen_Click);
            // 
            // Name1
            // 
            this.Name1.Location = new System.Drawing.Point(16, 64);
            this.Name1.Name = "Name1";
            this.Name1.ReadOnly = true;
            this.Name1.Size = new System.Drawing.Size(104, 22);
            this.Name1.TabIndex = 4;
            this.Name1.Text = "textBox1";
            // 
            // Name2
            // 
            this.Name2.Location = new System.Drawing.Point(16, 84);
            this.Name2.Name = "Name2";
            this.Name2.ReadOnly = true;
            this.Name2.Size = new System.Drawing.Size(104, 22);
            this.Name2.TabIndex = 5;
            this.Name2.Text = "textBox2";
            // 
            // Name3
            // 
            this.Name3.Location = new System.Drawing.Point(16, 104);
            this.Name3.Name = "Name3";
            this.Name3.ReadOnly = true;
            this.Name3.Size = new System.Drawing.Size(104, 22);
            this.Name3.TabIndex = 6;
            this.Name3.Text = "textBox3";
            // 
            // Name4
            // 
            this.Name4.Location = new System.Drawing.Point(16, 124);
            this.Name4.Name = "Name4";
            this.Name4.ReadOnly = true;
            this.Name4.Size = new System.Drawing.Size(104, 22);
            this.Name4.TabIndex = 7;
            this.Name4.Text = "textBox4";
            // 
            // Name5
            // 
            this.Name5.Location = new System.Drawing.Point(16, 144);
            this.Name5.Name = "Name5";
            this.Name5.ReadOnly = true;
            this.Name5.Size = new System.Drawing.Size(104, 22);
            this.Name5.TabIndex = 8;
            this.Name5.Text = "textBox5";
            // 
            // Name6
            // 
            this.Name6.Location = new System.Drawing.Point(16, 164);
            this.Name6.Name = "Name6";
            this.Name6.ReadOnly = true;
            this.Name6.Size = new System.Drawing.Size(104, 22);
            this.Name6.TabIndex = 9;
            this.Name6.Text = "textBox6";
            // 
            // Name7
            // 
            this.Name7.Location = new System.Drawing.Point(16, 184);
            this.Name7.Name = "Name7";
            this.Name7.ReadOnly = true;
            this.Name7.Size = new System.Drawing.Size(104, 22);
            this.Name7.TabIndex = 10;
            this.Name7.Text = "textBox7";
            // 
            // Name8
            // 
            this.Name8.Location = new System.Drawing.Point(16, 204);
            this.Name8.Name = "Name8";
            this.Name8.ReadOnly = true;
            this.Name8.Size = new System.Drawing.Size(104, 22);
            this.Name8.TabIndex = 11;
            this.Name8.Text = "textBox8";
            // 
            // Name9
            // 
            this.Name9.Location = new System.Drawing.Point(16, 224);
            this.Name9.Name = "Name9";
            this.Name9.ReadOnly = true;
            this.Name9.Size = new System.Drawing.Size(104, 22);
            this.Name9.TabIndex = 12;
            this.Name9.Text = "textBox9";
            // 
            // Name10
            // 
            this.Name10.Location = new System.Drawing.Point(16, 244);
            this.Name10.Name = "Name10";
            this.Name10.ReadOnly = true;
            this.Name10.Size = new System.Drawing.Size(104, 22);
            this.Name10.TabIndex = 13;
            this.Name10.Text = "textBox10";
            // 
            // Name11
            // 
            this.Name11.Location = new System.Drawing.Point(16, 264);
            this.Name11.Name = "Name11";
            this.Name11.ReadOnly = true;
            this.Name11.Size = new System.Drawing.Size(104, 22);
            this.Name11.TabIndex = 14;
            this.Name11.Text = "textBox11";
            // 
            // Name12
            // 
            this.Name12.Location = new System.Drawing.Point(16, 284);
            this.Name12.Name = "Name12";
            this.Name12.ReadOnly = true;
            this.Name12.Size = new System.Drawing.Size(104, 22);
            this.Name12.TabIndex = 15;
            this.Name12.Text = "textBox12";
            // 
            // Name13
            // 
            this.Name13.Location = new System.Drawing.Point(16, 304);
            this.Name13.Name = "Name13";
            this.Name13.ReadOnly = true;
            this.Name13.Size = new System.Drawing.Size(104, 22);
            this.Name13.TabIndex = 16;
            this.Name13.Text = "textBox13";
            // 
            // Einzel1
            // 
            this.Einzel1.Location = new System.Drawing.Point(136, 64);
            this.Einzel1.Name = "Einzel1";
            this.Einzel1.Size = new System.Drawing.Size(24, 16);
            this.Einzel1.TabIndex = 17;
            this.Einzel1.Text = "..";
            this.Einzel1.Click += new System.EventHandler(this.Einzel1_Click);
            // 
            // Einzel2
            // 
            this.Einzel2.Location = new System.Drawing.Point(136, 84);
            this.Einzel2.Name = "Einzel2";
            this.Einzel2.Size = new System.Drawing.Size(24, 16);
            this.Einzel2.TabIndex = 18;
            this.Einzel2.Text = "..";
            this.Einzel2.Click += new System.EventHandler(this.Einzel2_Click);
            // 
            // Einzel3
            // 
            this.Einzel3.Location = new System.Drawing.Point(136, 104);
            this.Einzel3.Name = "Einzel3";
            this.Einzel3.Size = new System.Drawing.Size(24, 16);
            this.Einzel3.TabIndex = 19;
            this.Einzel3.Text = "..";
            this.Einzel3.Click += new System.EventHandler(this.Einzel3_Click);
            // 
            // Einzel4
            // 
            this.Einzel4.Location = new System.Drawing.Point(136, 124);
            this.Einzel4.Name = "Einzel4";
            this.Einzel4.Size = new System.Drawing.Size(24, 16);
            this.Einzel4.TabIndex = 20;
            this.Einzel4.Text = "..";
            this.Einzel4.Click += new System.EventHandler(this.Einzel4_Click);
            // 
            // Einzel5
            // 
            this.Einzel5.Location = new System.Drawing.Point(136, 144);
            this.Einzel5.Name = "Einzel5";
            this.Einzel5.Size = new System.Drawing.Size(24, 16);
            this.Einzel5.TabIndex = 21;
            this.Einzel5.Text = "..";
            this.Einzel5.Click += new System.EventHandler(this.Einzel5_Click);
            // 
            // Einzel6
            // 
            this.Einzel6.Location = new System.Drawing.Point(136, 164);
            this.Einzel6.Name = "Einzel6";
            this.Einzel6.Size = new System.Drawing.Size(24, 16);
            this.Einzel6.TabIndex = 22;
            this.Einzel6.Text = "..";
            this.Einzel6.Click += new System.EventHandler(this.Einzel6_Click);
            // 
            // Einzel7
            // 
            this.Einzel7.Location = new System.Drawing.Point(136, 184);
            this.Einzel7.Name = "Einzel7";
            this.Einzel7.Size = new System.Drawing.Size(24, 16);
            this.Einzel7.TabIndex = 23;
            this.Einzel7.Text = "..";
            this.Einzel7.Click += new System.EventHandler(this.Einzel7_Click);
            // 
            // Einzel8
            // 
            this.Einzel8.Location = new System.Drawing.Point(136, 204);
            this.Einzel8.Name = "Einzel8";
            this.Einzel8.Size = new System.Drawing.Size(24, 16);
            this.Einzel8.TabIndex = 24;
            this.Einzel8.Text = "..";
            this.Einzel8.Click += new System.EventHandler(this.Einzel8_Click);
            // 
            // Einzel9
            // 
            this.Einzel9.Location = new System.Drawing.Point(136, 224);
            this.Einzel9.Name = "Einzel9";
            this.Einzel9.Size = new System.Drawing.Size(24, 16);
            this.Einzel9.TabIndex = 25;
            this.Einzel9.Text = "..";
            this.Einzel9.Click += new System.EventHandler(this.Einzel9_Click);
            // 
            // Einzel10
            // 
            this.Einzel10.Location = new System.Drawing.Point(136, 244);
            this.Einzel10.Name = "Einzel10";
            this.Einzel10.Size = new System.Drawing.Size(24, 16);
            this.Einzel10.TabIndex = 26;
            this.Einzel10.Text = "..";
            this.Einzel10.Click += new System.EventHandler(this.Einzel10_Click);
            // 
            // Einzel11
            // 
            this.Einzel11.Location = new System.Drawing.Point(136, 264);
            this.Einzel11.Name = "Einzel11";
            this.Einzel11.Size = new System.Drawing.Size(24, 16);
            this.Einzel11.TabIndex = 27;
            this.Einzel11.Text = "..";
            this.Einzel11.Click += new System.EventHandler(this.Einzel11_Click);
            // 
            // Einzel12
            // 
            this.Einzel12.Location = new System.Drawing.Point(136, 284);
            this.Einzel12.Name = "Einzel12";
            this.Einzel12.Size = new System.Drawing.Size(24, 16);
            this.Einzel12.TabIndex = 28;
            this.Einzel12.Text = "..";
            this.Einzel12.Click += new System.EventHandler(this.Einzel12_Click);
            // 
            // Einzel13
            // 
            this.Einzel13.Location = new System.Drawing.Point(136, 304);
            this.Einzel13.Name = "Einzel13";
            this.Einzel13.Size = new System.Drawing.Size(24, 16);
            this.Einzel13.TabIndex = 29;
            this.Einzel13.Text = "..";
            this.Einzel13.Click += new System.EventHandler(this.Einzel13_Click);
            // 
            // Einzel14
            // 
            this.Einzel14.Location = new System.Drawing.Point(136, 324);
            this.Einzel14.Name = "Einzel14";
            this.Einzel14.Size = new System.Drawing.Size(24, 16);
            this.Einzel14.TabIndex = 30;
            this.Einzel14.Text = "..";
            this.Einzel14.Click += new System.EventHandler(this.Einzel14_Click);
            // 
            // Einzel15
            // 
            this.Einzel15.Location = new System.Drawing.Point(136, 344);
            this.Einzel15.Name = "Einzel15";
            this.Einzel15.Size = new System.Drawing.Size(24, 16);
            this.Einzel15.TabIndex = 31;
            this.Einzel15.Text = "..";
            this.Einzel15.Click += new System.EventHandler(this.Einzel15_Click);
            // 
            // Einzel16
            // 
            this.Einzel16.Location = new System.Drawing.Point(136, 364);
            this.Einzel16.Name = "Einzel16";
            this.Einzel16.Size = new System.Drawing.Size(24, 16);
            this.Einzel16.TabIndex = 32;
            this.Einzel16.Text = "..";
            this.Einzel16.Click += new System.EventHandler(this.Einzel16_Click);
            // 
            // Einzel17
            // 
            this.Einzel17.Location = new System.Drawing.Point(136, 384);
            this.Einzel17.Name = "Einzel17";
            this.Einzel17.Size = new System.Drawing.Size(24, 16);
            this.Einzel17.TabIndex = 33;
            this.Einzel17.Text = "..";
            this.Einzel17.Click += new System.EventHandler(this.Einzel17_Click);
            // 
            // SendAlle
            // 
            this.SendAlle.Location = new System.Drawing.Point(216, 40);
            this.SendAlle.Name = "SendAlle";
            this.SendAlle.Size = new System.Drawing.Size(16, 16);
            this.SendAlle.TabIndex = 34;
            this.SendAlle.Visible = false;
            this.SendAlle.CheckedChanged += new System.EventHandler(this.SendAlle_CheckedChanged);
            // 
            // Send2
            // 
            this.Send2.Location = new System.Drawing.Point(216, 84);
            this.Send2.Name = "Send2";
            this.Send2.Size = new System.Drawing.Size(16, 16);
            this.Send2.TabIndex = 36;
            // 
            // Send1
            // 
            this.Send1.Location = new System.Drawing.Point(216, 64);
            this.Send1.Name = "Send1";
            this.Send1.Size = new System.Drawing.Size(16, 16);
            this.Send1.TabIndex = 35;
            // 
            // Send3
            // 
            this.Send3.Location = new System.Drawing.Point(216, 104);
            this.Send3.Name = "Send3";
            this.Send3.Size = new System.Drawing.Size(16, 16);
            this.Send3.TabIndex = 37;
            // 
            // Send4
            // 
            this.Send4.Location = new System.Drawing.Point(216, 124);
            this.Send4.Name = "Send4";
            this.Send4.Size = new System.Drawing.Size(16, 16);
            this.Send4.TabIndex = 38;
            // 
            // Send5
            // 
            this.Send5.Location = new System.Drawing.Point(216, 144);
            this.Send5.Name = "Send5";
            this.Send5.Size = new System.Drawing.Size(16, 16);
            this.Send5.TabIndex = 39;
            // 
            // Send6
            // 
            this.Send6.Location = new System.Drawing.Point(216, 164);
            this.Send6.Name = "Send6";
            this.Send6.Size = new System.Drawing.Size(16, 16);
            this.Send6.TabIndex = 40;
            // 
            // Send7
            // 
            this.Send7.Location = new System.Drawing.Point(216, 184);
            this.Send7.Name = "Send7";
            this.Send7.Size = new System.Drawing.Size(16, 16);
            this.Send7.TabIndex = 41;
            // 
            // Send8
            // 
            this.Send8.Location = new System.Drawing.Point(216, 204);
            this.Send8.Name = "Send8";
            this.Send8.Size = new System.Drawing.Size(16, 16);
            this.Send8.TabIndex = 42;
            // 
            // Send9
            // 
            this.Send9.Location = new System.Drawing.Point(216, 224);
            this.Send9.Name = "Send9";
            this.Send9.Size = new System.Drawing.Size(16, 16);
            this.Send9.TabIndex = 43;
            // 
            // Send10
            // 
            this.Send10.Location = new System.Drawing.Point(216, 244);
            this.Send10.Name = "Send10";
            this.Send10.Size = new System.Drawing.Size(16, 16);
            this.Send10.TabIndex = 44;
            // 
            // Send11
            // 
            this.Send11.Location = new System.Drawing.Point(216, 264);
            this.Send11.Name = "Send11";
            this.Send11.Size = new System.Drawing.Size(16, 16);
            this.Send11.TabIndex = 45;
            // 
            // Send12
            // 
            this.Send12.Location = new System.Drawing.Point(216, 284);
            this.Send12.Name = "Send12";
            this.Send12.Size = new System.Drawing.Size(16, 16);
            this.Send12.TabIndex = 46;
            // 
            // Send13
            // 
            this.Send13.Location = new System.Drawing.Point(216, 304);
            this.Send13.Name = "Send13";
            this.Send13.Size = new System.Drawing.Size(16, 16);
            this.Send13.TabIndex = 47;
            // 
            // Send14
            // 
            this.Send14.Location = new System.Drawing.Point(216, 324);
            this.Send14.Name = "Send14";
            this.Send14.Size = new System.Drawing.Size(16, 16);
            this.Send14.TabIndex = 48;
            // 
            // Send15
            // 
            this.Send15.Location = new System.Drawing.Point(216, 344);
            this.Send15.Name = "Send15";
            this.Send15.Size = new System.Drawing.Size(16, 16);
            this.Send15.TabIndex = 49;
            // 
            // Send16
            // 
            this.Send16.Location = new System.Drawing.Point(216, 364);
            this.Send16.Name = "Send16";
            this.Send16.Size = new System.Drawing.Size(16, 16);
            this.Send16.TabIndex = 50;
            // 
            // Send17
            // 
            this.Send17.Location = new System.Drawing.Point(216, 384);
            this.Send17.Name = "Send17";
            this.Send17.Size = new System.Drawing.Size(16, 16);
            this.Send17.TabIndex = 51;
            // 
            // Send18
            // 
            this.Send18.Location = new System.Drawing.Point(216, 404);
            this.Send18.Name = "Send18";
            this.Send18.Size = new System.Drawing.Size(16, 16);
            this.Send18.TabIndex = 52;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(128, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 24);
            this.label1.TabIndex = 53;
            this.label1.Text = "Einzel-Ausgabe";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(208, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 54;
            this.label2.Text = "Senden";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(320, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 55;
            this.label3.Text = "Dauer-";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(256, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 56;
            this.label4.Text = "Korrektur-";
            // 
            // Name14
            // 
            this.Name14.Location = new System.Drawing.Point(16, 324);
            this.Name14.Name = "Name14";
            this.Name14.ReadOnly = true;
            this.Name14.Size = new System.Drawing.Size(104, 22);
            this.Name14.TabIndex = 57;
            this.Name14.Text = "textBox14";
            // 
            // Name15
            // 
            this.Name15.Location = new System.Drawing.Point(16, 344);
            this.Name15.Name = "Name15";
            this.Name15.ReadOnly = true;
            this.Name15.Size = new System.Drawing.Size(104, 22);
            this.Name15.TabIndex = 58;
            this.Name15.Text = "textBox15";
            // 
            // Name16
            // 
            this.Name16.Location = new System.Drawing.Point(16, 364);
            this.Name16.Name = "Name16";
            this.Name16.ReadOnly = true;
            this.Name16.Size = new System.Drawing.Size(104, 22);
            this.Name16.TabIndex = 59;
            this.Name16.Text = "textBox16";
            // 
            // Name17
            // 
            this.Name17.Location = new System.Drawing.Point(16, 384);
            this.Name17.Name = "Name17";
            this.Name17.ReadOnly = true;
            this.Name17.Size = new System.Drawing.Size(104, 22);
            this.Name17.TabIndex = 60;
            this.Name17.Text = "textBox17";
            // 
            // Name18
            // 
            this.Name18.Location = new System.Drawing.Point(16, 404);
            this.Name18.Name = "Name18";
            this.Name18.ReadOnly = true;
            this.Name18.Size = new System.Drawing.Size(104, 22);
            this.Name18.TabIndex = 61;
            this.Name18.Text = "textBox18";
            // 
            // Name19
            // 
            this.Name19.Location = new System.Drawing.Point(16, 424);
            this.Name19.Name = "Name19";
            this.Name19.ReadOnly = true;
            this.Name19.Size = new System.Drawing.Size(104, 22);
            this.Name19.TabIndex = 62;
            this.Name19.Text = "textBox19";
            // 
            // Name20
            // 
            this.Name20.Location = new System.Drawing.Point(16, 444);
            this.Name20.Name = "Name20";
            this.Name20.ReadOnly = true;
            this.Name20.Size = new System.Drawing.Size(104, 22);
            this.Name20.TabIndex = 63;
            this.Name20.Text = "textBox20";
            // 
            // Benutzername
            // 
            this.Benutzername.Location = new System.Drawing.Point(59, 85);
            this.Benutzername.Name = "Benutzername";
            this.Benutzername.Size = new System.Drawing.Size(104, 22);
            this.Benutzername.TabIndex = 64;
            this.Benutzername.Text = "textBox21";
            // 
            // labelItsg
            // 
            this.labelItsg.Location = new System.Drawing.Point(56, 38);
            this.labelItsg.Name = "labelItsg";
            this.labelItsg.Size = new System.Drawing.Size(72, 16);
            this.labelItsg.TabIndex = 66;
            this.labelItsg.Text = "(wie ITSG)";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 88);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 12);
            this.label8.TabIndex = 68;
            this.label8.Text = "Name";
            // 
            // Kennwort
            // 
            this.Kennwort.Location = new System.Drawing.Point(59, 116);
            this.Kennwort.Name = "Kennwort";
            this.Kennwort.PasswordChar = '*';
            this.Kennwort.Size = new System.Drawing.Size(104, 22);
            this.Kennwort.TabIndex = 69;
            this.Kennwort.Text = "textBox22";
            // 
            // Einzel18
            // 
            this.Einzel18.Location = new System.Drawing.Point(136, 404);
            this.Einzel18.Name = "Einzel18";
            this.Einzel18.Size = new System.Drawing.Size(24, 16);
            this.Einzel18.TabIndex = 73;
            this.Einzel18.Text = "..";
            this.Einzel18.Click += new System.EventHandler(this.Einzel18_Click);
            // 
            // Einzel20
            // 
            this.Einzel20.Location = new System.Drawing.Point(136, 444);
            this.Einzel20.Name = "Einzel20";
            this.Einzel20.Size = new System.Drawing.Size(24, 16);
            this.Einzel20.TabIndex = 75;
            this.Einzel20.Text = "..";
            this.Einzel20.Click += new System.EventHandler(this.Einzel20_Click);
            // 
            // Einzel19
            // 
            this.Einzel19.Location = new System.Drawing.Point(136, 424);
            this.Einzel19.Name = "Einzel19";
            this.Einzel19.Size = new System.Drawing.Size(24, 16);
            this.Einzel19.TabIndex = 74;
            this.Einzel19.Text = "..";
            this.Einzel19.Click += new System.EventHandler(this.Einzel19_Click);
            // 
            // Send20
            // 
            this.Send20.Location = new System.Drawing.Point(216, 444);
            this.Send20.Name = "Send20";
            this.Send20.Size = new System.Drawing.Size(16, 16);
            this.Send20.TabIndex = 77;
            // 
            // Send19
            // 
            this.Send19.Location = new System.Drawing.Point(216, 424);
            this.Send19.Name = "Send19";
            this.Send19.Size = new System.Drawing.Size(16, 16);
            this.Send19.TabIndex = 76;
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(416, 437);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(171, 23);
            this.Cancel.TabIndex = 79;
            this.Cancel.Text = "&Schließen";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Kor20
            // 
            this.Kor20.Location = new System.Drawing.Point(272, 444);
            this.Kor20.Name = "Kor20";
            this.Kor20.Size = new System.Drawing.Size(16, 16);
            this.Kor20.TabIndex = 99;
            // 
            // Kor19
            // 
            this.Kor19.Location = new System.Drawing.Point(272, 424);
            this.Kor19.Name = "Kor19";
            this.Kor19.Size = new System.Drawing.Size(16, 16);
            this.Kor19.TabIndex = 98;
            // 
            // Kor18
            // 
            this.Kor18.Location = new System.Drawing.Point(272, 404);
            this.Kor18.Name = "Kor18";
            this.Kor18.Size = new System.Drawing.Size(16, 16);
            this.Kor18.TabIndex = 97;
            // 
            // Kor17
            // 
            this.Kor17.Location = new System.Drawing.Point(272, 384);
            this.Kor17.Name = "Kor17";
            this.Kor17.Size = new System.Drawing.Size(16, 16);
            this.Kor17.TabIndex = 96;
            // 
            // Kor16
            // 
            this.Kor16.Location = new System.Drawing.Point(272, 364);
            this.Kor16.Name = "Kor16";
            this.Kor16.Size = new System.Drawing.Size(16, 16);
            this.Kor16.TabIndex = 95;
            // 
            // Kor15
            // 
            this.Kor15.Location = new System.Drawing.Point(272, 344);
            this.Kor15.Name = "Kor15";
            this.Kor15.Size = new System.Drawing.Size(16, 16);
            this.Kor15.TabIndex = 94;
            // 
            // Kor14
            // 
            this.Kor14.Location = new System.Drawing.Point(272, 324);
            this.Kor14.Name = "Kor14";
            this.Kor14.Size = new System.Drawing.Size(16, 16);
            this.Kor14.TabIndex = 93;
            // 
            // Kor13
            // 
            this.Kor13.Location = new System.Drawing.Point(272, 304);
            this.Kor13.Name = "Kor13";
            this.Kor13.Size = new System.Drawing.Size(16, 16);
            this.Kor13.TabIndex = 92;
            // 
            // Kor12
            // 
            this.Kor12.Location = new System.Drawing.Point(272, 284);
            this.Kor12.Name = "Kor12";
            this.Kor12.Size = new System.Drawing.Size(16, 16);
            this.Kor12.TabIndex = 91;
            // 
            // Kor11
            // 
            this.Kor11.Location = new System.Drawing.Point(272, 264);
            this.Kor11.Name = "Kor11";
            this.Kor11.Size = new System.Drawing.Size(16, 16);
            this.Kor11.TabIndex = 90;
            // 
            // Kor10
            // 
            this.Kor10.Location = new System.Drawing.Point(272, 244);
            this.Kor10.Name = "Kor10";
            this.Kor10.Size = new System.Drawing.Size(16, 16);
            this.Kor10.TabIndex = 89;
            // 
            // Kor9
            // 
            this.Kor9.Location = new System.Drawing.Point(272, 224);
            this.Kor9.Name = "Kor9";
            this.Kor9.Size = new System.Drawing.Size(16, 16);
            this.Kor9.TabIndex = 88;
            // 
            // Kor8
            // 
            this.Kor8.Location = new System.Drawing.Point(272, 204);
            this.Kor8.Name = "Kor8";
            this.Kor8.Size = new System.Drawing.Size(16, 16);
            this.Kor8.TabIndex = 87;
            // 
            // Kor7
            // 
            this.Kor7.Location = new System.Drawing.Point(272, 184);
            this.Kor7.Name = "Kor7";
            this.Kor7.Size = new System.Drawing.Size(16, 16);
            this.Kor7.TabIndex = 86;
            // 
            // Kor6
            // 
            this.Kor6.Location = new System.Drawing.Point(272, 164);
            this.Kor6.Name = "Kor6";
            this.Kor6.Size = new System.Drawing.Size(16, 16);
            this.Kor6.TabIndex = 85;
            // 
            // Kor5
            // 
            this.Kor5.Location = new System.Drawing.Point(272, 144);
            this.Kor5.Name = "Kor5";
            this.Kor5.Size = new System.Drawing.Size(16, 16);
            this.Kor5.TabIndex = 84;
            // 
            // Kor4
            // 
            this.Kor4.Location = new System.Drawing.Point(272, 124);
            this.Kor4.Name = "Kor4";
            this.Kor4.Size = new System.Drawing.Size(16, 16);
            this.Kor4.TabIndex = 83;
            // 
            // Kor3
            // 
            this.Kor3.Location = new System.Drawing.Point(272, 104);
            this.Kor3.Name = "Kor3";
            this.Kor3.Size = new System.Drawing.Size(16, 16);
            this.Kor3.TabIndex = 82;
            // 
            // Kor1
            // 
            this.Kor1.Location = new System.Drawing.Point(272, 64);
            this.Kor1.Name = "Kor1";
            this.Kor1.Size = new System.Drawing.Size(16, 16);
            this.Kor1.TabIndex = 80;
            // 
            // Kor2
            // 
            this.Kor2.Location = new System.Drawing.Point(272, 84);
            this.Kor2.Name = "Kor2";
            this.Kor2.Size = new System.Drawing.Size(16, 16);
            this.Kor2.TabIndex = 81;
            // 
            // Dauer20
            // 
            this.Dauer20.Location = new System.Drawing.Point(328, 444);
            this.Dauer20.Name = "Dauer20";
            this.Dauer20.Size = new System.Drawing.Size(16, 16);
            this.Dauer20.TabIndex = 119;
            // 
            // Dauer19
            // 
            this.Dauer19.Location = new System.Drawing.Point(328, 424);
            this.Dauer19.Name = "Dauer19";
            this.Dauer19.Size = new System.Drawing.Size(16, 16);
            this.Dauer19.TabIndex = 118;
            // 
            // Dauer18
            // 
            this.Dauer18.Location = new System.Drawing.Point(328, 404);
            this.Dauer18.Name = "Dauer18";
            this.Dauer18.Size = new System.Drawing.Size(16, 16);
            this.Dauer18.TabIndex = 117;
            // 
            // Dauer17
            // 
            this.Dauer17.Location = new System.Drawing.Point(328, 384);
            this.Dauer17.Name = "Dauer17";
            this.Dauer17.Size = new System.Drawing.Size(16, 16);
            this.Dauer17.TabIndex = 116;
            // 
            // Dauer16
            // 
            this.Dauer16.Location = new System.Drawing.Point(328, 364);
            this.Dauer16.Name = "Dauer16";
            this.Dauer16.Size = new System.Drawing.Size(16, 16);
            this.Dauer16.TabIndex = 115;
            // 
            // Dauer15
            // 
            this.Dauer15.Location = new System.Drawing.Point(328, 344);
            this.Dauer15.Name = "Dauer15";
            this.Dauer15.Size = new System.Drawing.Size(16, 16);
            this.Dauer15.TabIndex = 114;
            // 
            // Dauer14
            // 
            this.Dauer14.Location = new System.Drawing.Point(328, 324);
            this.Dauer14.Name = "Dauer14";
            this.Dauer14.Size = new System.Drawing.Size(16, 16);
            this.Dauer14.TabIndex = 113;
            // 
            // Dauer13
            // 
            this.Dauer13.Location = new System.Drawing.Point(328, 304);
            this.Dauer13.Name = "Dauer13";
            this.Dauer13.Size = new System.Drawing.Size(16, 16);
            this.Dauer13.TabIndex = 112;
            // 
            // Dauer12
            // 
            this.Dauer12.Location = new System.Drawing.Point(328, 284);
            this.Dauer12.Name = "Dauer12";
            this.Dauer12.Size = new System.Drawing.Size(16, 16);
            this.Dauer12.TabIndex = 111;
            // 
            // Dauer11
            // 
            this.Dauer11.Location = new System.Drawing.Point(328, 264);
            this.Dauer11.Name = "Dauer11";
            this.Dauer11.Size = new System.Drawing.Size(16, 16);
            this.Dauer11.TabIndex = 110;
            // 
            // Dauer10
            // 
            this.Dauer10.Location = new System.Drawing.Point(328, 244);
            this.Dauer10.Name = "Dauer10";
            this.Dauer10.Size = new System.Drawing.Size(16, 16);
            this.Dauer10.TabIndex = 109;
            // 
            // Dauer9
            // 
            this.Dauer9.Location = new System.Drawing.Point(328, 224);
            this.Dauer9.Name = "Dauer9";
            this.Dauer9.Size = new System.Drawing.Size(16, 16);
            this.Dauer9.TabIndex = 108;
            // 
            // Dauer8
            // 
            this.Dauer8.Location = new System.Drawing.Point(328, 204);
            this.Dauer8.Name = "Dauer8";
            this.Dauer8.Size = new System.Drawing.Size(16, 16);
            this.Dauer8.TabIndex = 107;
            // 
            // Dauer7
            // 
            this.Dauer7.Location = new System.Drawing.Point(328, 184);
            this.Dauer7.Name = "Dauer7";
            this.Dauer7.Size = new System.Drawing.Size(16, 16);
            this.Dauer7.TabIndex = 106;
            // 
            // Dauer6
            // 
            this.Dauer6.Location = new System.Drawing.Point(328, 164);
            this.Dauer6.Name = "Dauer6";
            this.Dauer6.Size = new System.Drawing.Size(16, 16);
            this.Dauer6.TabIndex = 105;
            // 
            // Dauer5
            // 
            this.Dauer5.Location = new System.Drawing.Point(328, 144);
            this.Dauer5.Name = "Dauer5";
            this.Dauer5.Size = new System.Drawing.Size(16, 16);
            this.Dauer5.TabIndex = 104;
            // 
            // Dauer4
            // 
            this.Dauer4.Location = new System.Drawing.Point(328, 124);
            this.Dauer4.Name = "Dauer4";
            this.Dauer4.Size = new System.Drawing.Size(16, 16);
            this.Dauer4.TabIndex = 103;
            // 
            // Dauer3
            // 
            this.Dauer3.Location = new System.Drawing.Point(328, 104);
            this.Dauer3.Name = "Dauer3";
            this.Dauer3.Size = new System.Drawing.Size(16, 16);
            this.Dauer3.TabIndex = 102;
            // 
            // Dauer1
            // 
            this.Dauer1.Location = new System.Drawing.Point(328, 64);
            this.Dauer1.Name = "Dauer1";
            this.Dauer1.Size = new System.Drawing.Size(16, 16);
            this.Dauer1.TabIndex = 100;
            // 
            // Dauer2
            // 
            this.Dauer2.Location = new System.Drawing.Point(328, 84);
            this.Dauer2.Name = "Dauer2";
            this.Dauer2.Size = new System.Drawing.Size(16, 16);
            this.Dauer2.TabIndex = 101;
            // 
            // Liste1
            // 
            this.Liste1.Location = new System.Drawing.Point(176, 64);
            this.Liste1.Name = "Liste1";
            this.Liste1.Size = new System.Drawing.Size(24, 16);
            this.Liste1.TabIndex = 120;
            this.Liste1.Text = "..";
            this.Liste1.Click += new System.EventHandler(this.Liste1_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(120, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 16);
            this.label5.TabIndex = 121;
            this.label5.Text = "Beitrag";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(168, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 16);
            this.label9.TabIndex = 122;
            this.label9.Text = "Liste";
            // 
            // Liste2
            // 
            this.Liste2.Location = new System.Drawing.Point(176, 84);
            this.Liste2.Name = "Liste2";
            this.Liste2.Size = new System.Drawing.Size(24, 16);
            this.Liste2.TabIndex = 123;
            this.Liste2.Text = "..";
            this.Liste2.Click += new System.EventHandler(this.Liste2_Click);
            // 
            // Liste3
            // 
            this.Liste3.Location = new System.Drawing.Point(176, 104);
            this.Liste3.Name = "Liste3";
            this.Liste3.Size = new System.Drawing.Size(24, 16);
            this.Liste3.TabIndex = 124;
            this.Liste3.Text = "..";
            this.Liste3.Click += new System.EventHandler(this.Liste3_Click);
            // 
            // Liste4
            // 
            this.Liste4.Location = new System.Drawing.Point(176, 124);
            this.Liste4.Name = "Liste4";
            this.Liste4.Size = new System.Drawing.Size(24, 16);
            this.Liste4.TabIndex = 125;
            this.Liste4.Text = "..";
            this.Liste4.Click += new System.EventHandler(this.Liste4_Click);
            // 
            // Liste5
            // 
            this.Liste5.Location = new System.Drawing.Point(176, 144);
            this.Liste5.Name = "Liste5";
            this.Liste5.Size = new System.Drawing.Size(24, 16);
            this.Liste5.TabIndex = 126;
            this.Liste5.Text = "..";
            this.Liste5.Click += new System.EventHandler(this.Liste5_Click);
            // 
            // Liste6
            // 
            this.Liste6.Location = new System.Drawing.Point(176, 164);
            this.Liste6.Name = "Liste6";
            this.Liste6.Size = new System.Drawing.Size(24, 16);
            this.Liste6.TabIndex = 127;
            this.Liste6.Text = "..";
            this.Liste6.Click += new System.EventHandler(this.Liste6_Click);
            // 
            // Liste7
            // 
            this.Liste7.Location = new System.Drawing.Point(176, 184);
            this.Liste7.Name = "Liste7";
            this.Liste7.Size = new System.Drawing.Size(24, 16);
            this.Liste7.TabIndex = 128;
            this.Liste7.Text = "..";
            this.Liste7.Click += new System.EventHandler(this.Liste7_Click);
            // 
            // Liste8
            // 
            this.Liste8.Location = new System.Drawing.Point(176, 204);
            this.Liste8.Name = "Liste8";
            this.Liste8.Size = new System.Drawing.Size(24, 16);
            this.Liste8.TabIndex = 129;
            this.Liste8.Text = "..";
            this.Liste8.Click += new System.EventHandler(this.Liste8_Click);
            // 
            // Liste9
            // 
            this.Liste9.Location = new System.Drawing.Point(176, 224);
            this.Liste9.Name = "Liste9";
            this.Liste9.Size = new System.Drawing.Size(24, 16);
            this.Liste9.TabIndex = 130;
            this.Liste9.Text = "..";
            this.Liste9.Click += new System.EventHandler(this.Liste9_Click);
            // 
            // Liste10
            // 
            this.Liste10.Location = new System.Drawing.Point(176, 244);
            this.Liste10.Name = "Liste10";
            this.Liste10.Size = new System.Drawing.Size(24, 16);
            this.Liste10.TabIndex = 131;
            this.Liste10.Text = "..";
            this.Liste10.Click += new System.EventHandler(this.Liste10_Click);
            // 
            // Liste11
            // 
            this.Liste11.Location = new System.Drawing.Point(176, 264);
            this.Liste11.Name = "Liste11";
            this.Liste11.Size = new System.Drawing.Size(24, 16);
            this.Liste11.TabIndex = 132;
            this.Liste11.Text = "..";
            this.Liste11.Click += new System.EventHandler(this.Liste11_Click);
            // 
            // Liste12
            // 
            this.Liste12.Location = new System.Drawing.Point(176, 284);
            this.Liste12.Name = "Liste12";
            this.Liste12.Size = new System.Drawing.Size(24, 16);
            this.Liste12.TabIndex = 133;
            this.Liste12.Text = "..";
            this.Liste12.Click += new System.EventHandler(this.Liste12_Click);
            // 
            // Liste13
            // 
            this.Liste13.Location = new System.Drawing.Point(176, 304);
            this.Liste13.Name = "Liste13";
            this.Liste13.Size = new System.Drawing.Size(24, 16);
            this.Liste13.TabIndex = 134;
            this.Liste13.Text = "..";
            this.Liste13.Click += new System.EventHandler(this.Liste13_Click);
            // 
            // Liste14
            // 
            this.Liste14.Location = new System.Drawing.Point(176, 324);
            this.Liste14.Name = "Liste14";
            this.Liste14.Size = new System.Drawing.Size(24, 16);
            this.Liste14.TabIndex = 135;
            this.Liste14.Text = "..";
            this.Liste14.Click += new System.EventHandler(this.Liste14_Click);
            // 
            // Liste15
            // 
            this.Liste15.Location = new System.Drawing.Point(176, 344);
            this.Liste15.Name = "Liste15";
            this.Liste15.Size = new System.Drawing.Size(24, 16);
            this.Liste15.TabIndex = 136;
            this.Liste15.Text = "..";
            this.Liste15.Click += new System.EventHandler(this.Liste15_Click);
            // 
            // Liste16
            // 
            this.Liste16.Location = new System.Drawing.Point(176, 364);
            this.Liste16.Name = "Liste16";
            this.Liste16.Size = new System.Drawing.Size(24, 16);
            this.Liste16.TabIndex = 137;
            this.Liste16.Text = "..";
            this.Liste16.Click += new System.EventHandler(this.Liste16_Click);
            // 
            // Liste17
            // 
            this.Liste17.Location = new System.Drawing.Point(176, 384);
            this.Liste17.Name = "Liste17";
            this.Liste17.Size = new System.Drawing.Size(24, 16);
            this.Liste17.TabIndex = 138;
            this.Liste17.Text = "..";
            this.Liste17.Click += new System.EventHandler(this.Liste17_Click);
            // 
            // Liste18
            // 
            this.Liste18.Location = new System.Drawing.Point(176, 404);
            this.Liste18.Name = "Liste18";
            this.Liste18.Size = new System.Drawing.Size(24, 16);
            this.Liste18.TabIndex = 139;
            this.Liste18.Text = "..";
            this.Liste18.Click += new System.EventHandler(this.Liste18_Click);
            // 
            // Liste19
            // 
            this.Liste19.Location = new System.Drawing.Point(176, 424);
            this.Liste19.Name = "Liste19";
            this.Liste19.Size = new System.Drawing.Size(24, 16);
            this.Liste19.TabIndex = 140;
            this.Liste19.Text = "..";
            this.Liste19.Click += new System.EventHandler(this.Liste19_Click);
            // 
            // Liste20
            // 
            this.Liste20.Location = new System.Drawing.Point(176, 444);
            this.Liste20.Name = "Liste20";
            this.Liste20.Size = new System.Drawing.Size(24, 16);
            this.Liste20.TabIndex = 141;
            this.Liste20.Text = "..";
            this.Liste20.Click += new System.EventHandler(this.Liste20_Click);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(272, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(24, 16);
            this.label11.TabIndex = 142;
            this.label11.Text = "BN";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(328, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(24, 16);
            this.label12.TabIndex = 143;
            this.label12.Text = "BN";
            // 
            // Ausgabeart
            // 
            this.Ausgabeart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ausgabeart.FormattingEnabled = true;
            this.Ausgabeart.Items.AddRange(new object[] {
            "Word",
            "Editor"});
            this.Ausgabeart.Location = new System.Drawing.Point(16, 16);
            this.Ausgabeart.Name = "Ausgabeart";
            this.Ausgabeart.Size = new System.Drawing.Size(96, 24);
            this.Ausgabeart.TabIndex = 144;
            // 
            // Bn1
            // 
            this.Bn1.Location = new System.Drawing.Point(360, 64);
            this.Bn1.Name = "Bn1";
            this.Bn1.Size = new System.Drawing.Size(16, 22);
            this.Bn1.TabIndex = 145;
            this.Bn1.Text = "textBox1";
            this.Bn1.Visible = false;
            // 
            // Bn2
            // 
            this.Bn2.Location = new System.Drawing.Point(360, 80);
            this.Bn2.Name = "Bn2";
            this.Bn2.Size = new System.Drawing.Size(16, 22);
            this.Bn2.TabIndex = 146;
            this.Bn2.Text = "textBox1";
            this.Bn2.Visible = false;
            // 
            // Bn3
            // 
            this.Bn3.Location = new System.Drawing.Point(360, 96);
            this.Bn3.Name = "Bn3";
            this.Bn3.Size = new System.Drawing.Size(16, 22);
            this.Bn3.TabIndex = 147;
            this.Bn3.Text = "textBox1";
            this.Bn3.Visible = false;
            // 
            // Bn4
            // 
            this.Bn4.Location = new System.Drawing.Point(360, 120);
            this.Bn4.Name = "Bn4";
            this.Bn4.Size = new System.Drawing.Size(16, 22);
            this.Bn4.TabIndex = 148;
            this.Bn4.Text = "textBox1";
            this.Bn4.Visible = false;
            // 
            // Bn5
            // 
            this.Bn5.Location = new System.Drawing.Point(360, 136);
            this.Bn5.Name = "Bn5";
            this.Bn5.Size = new System.Drawing.Size(16, 22);
            this.Bn5.TabIndex = 149;
            this.Bn5.Text = "textBox1";
            this.Bn5.Visible = false;
            // 
            // Bn6
            // 
            this.Bn6.Location = new System.Drawing.Point(360, 160);
            this.Bn6.Name = "Bn6";
            this.Bn6.Size = new System.Drawing.Size(16, 22);
            this.Bn6.TabIndex = 150;
            this.Bn6.Text = "textBox1";
            this.Bn6.Visible = false;
            // 
            // Bn7
            // 
            this.Bn7.Location = new System.Drawing.Point(360, 184);
            this.Bn7.Name = "Bn7";
            this.Bn7.Size = new System.Drawing.Size(16, 22);
            this.Bn7.TabIndex = 151;
            this.Bn7.Text = "textBox1";
            this.Bn7.Visible = false;
            // 
            // Bn8
            // 
            this.Bn8.Location = new System.Drawing.Point(360, 200);
            this.Bn8.Name = "Bn8";
            this.Bn8.Size = new System.Drawing.Size(16, 22);
            this.Bn8.TabIndex = 152;
            this.Bn8.Text = "textBox1";
            this.Bn8.Visible = false;
            // 
            // Bn11
            // 
            this.Bn11.Location = new System.Drawing.Point(360, 264);
            this.Bn11.Name = "Bn11";
            this.Bn11.Size = new System.Drawing.Size(16, 22);
            this.Bn11.TabIndex = 153;
            this.Bn11.Text = "textBox1";
            this.Bn11.Visible = false;
            // 
            // Bn9
            // 
            this.Bn9.Location = new System.Drawing.Point(360, 224);
            this.Bn9.Name = "Bn9";
            this.Bn9.Size = new System.Drawing.Size(16, 22);
            this.Bn9.TabIndex = 154;
            this.Bn9.Text = "textBox1";
            this.Bn9.Visible = false;
            // 
            // Bn10
            // 
            this.Bn10.Location = new System.Drawing.Point(360, 240);
            this.Bn10.Name = "Bn10";
            this.Bn10.Size = new System.Drawing.Size(16, 22);
            this.Bn10.TabIndex = 155;
            this.Bn10.Text = "textBox1";
            this.Bn10.Visible = false;
            // 
            // Bn17
            // 
            this.Bn17.Location = new System.Drawing.Point(360, 384);
            this.Bn17.Name = "Bn17";
            this.Bn17.Size = new System.Drawing.Size(16, 22);
            this.Bn17.TabIndex = 162;
            this.Bn17.Text = "textBox1";
            this.Bn17.Visible = false;
            // 
            // Bn16
            // 
            this.Bn16.Location = new System.Drawing.Point(360, 368);
            this.Bn16.Name = "Bn16";
            this.Bn16.Size = new System.Drawing.Size(16, 22);
            this.Bn16.TabIndex = 161;
            this.Bn16.Text = "textBox1";
            this.Bn16.Visible = false;
            // 
            // Bn18
            // 
            this.Bn18.Location = new System.Drawing.Point(360, 400);
            this.Bn18.Name = "Bn18";
            this.Bn18.Size = new System.Drawing.Size(16, 22);
            this.Bn18.TabIndex = 160;
            this.Bn18.Text = "textBox1";
            this.Bn18.Visible = false;
            // 
            // Bn15
            // 
            this.Bn15.Location = new System.Drawing.Point(360, 344);
            this.Bn15.Name = "Bn15";
            this.Bn15.Size = new System.Drawing.Size(16, 22);
            this.Bn15.TabIndex = 159;
            this.Bn15.Text = "textBox1";
            this.Bn15.Visible = false;
            // 
            // Bn14
            // 
            this.Bn14.Location = new System.Drawing.Point(360, 320);
            this.Bn14.Name = "Bn14";
            this.Bn14.Size = new System.Drawing.Size(16, 22);
            this.Bn14.TabIndex = 158;
            this.Bn14.Text = "textBox1";
            this.Bn14.Visible = false;
            // 
            // Bn13
            // 
            this.Bn13.Location = new System.Drawing.Point(360, 304);
            this.Bn13.Name = "Bn13";
            this.Bn13.Size = new System.Drawing.Size(16, 22);
            this.Bn13.TabIndex = 157;
            this.Bn13.Text = "textBox1";
            this.Bn13.Visible = false;
            // 
            // Bn12
            // 
            this.Bn12.Location = new System.Drawing.Point(360, 280);
            this.Bn12.Name = "Bn12";
            this.Bn12.Size = new System.Drawing.Size(16, 22);
            this.Bn12.TabIndex = 156;
            this.Bn12.Text = "textBox1";
            this.Bn12.Visible = false;
            // 
            // Bn19
            // 
            this.Bn19.Location = new System.Drawing.Point(360, 424);
            this.Bn19.Name = "Bn19";
            this.Bn19.Size = new System.Drawing.Size(16, 22);
            this.Bn19.TabIndex = 163;
            this.Bn19.Text = "textBox1";
            this.Bn19.Visible = false;
            // 
            // Bn20
            // 
            this.Bn20.Location = new System.Drawing.Point(360, 440);
            this.Bn20.Name = "Bn20";
            this.Bn20.Size = new System.Drawing.Size(16, 22);
            this.Bn20.TabIndex = 164;
            this.Bn20.Text = "textBox2";
            this.Bn20.Visible = false;
            // 
            // Nachweise
            // 
            this.Nachweise.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Nachweise.Location = new System.Drawing.Point(416, 347);
            this.Nachweise.Name = "Nachweise";
            this.Nachweise.Size = new System.Drawing.Size(171, 23);
            this.Nachweise.TabIndex = 165;
            this.Nachweise.Text = "Alle &Nachweise";
            this.Nachweise.Click += new System.EventHandler(this.Nachweise_Click);
            // 
            // chkSvPremium
            // 
            this.chkSvPremium.AutoSize = true;
            this.chkSvPremium.Checked = true;
            this.chkSvPremium.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSvPremium.Location = new System.Drawing.Point(27, 158);
            this.chkSvPremium.Name = "chkSvPremium";
            this.chkSvPremium.Size = new System.Drawing.Size(178, 21);
            this.chkSvPremium.TabIndex = 176;
            this.chkSvPremium.Text = "SV.NET Premiumkunde";
            this.chkSvPremium.UseVisualStyleBackColor = true;
            this.chkSvPremium.Visible = false;
            // 
            // Senden
            // 
            this.Senden.Location = new System.Drawing.Point(9, 181);
            this.Senden.Name = "Senden";
            this.Senden.Size = new System.Drawing.Size(159, 23);
            this.Senden.TabIndex = 171;
            this.Senden.Text = "Senden";
            this.Senden.Click += new System.EventHandler(this.Senden_Click);
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(6, 58);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(32, 17);
            this.linkLabel2.TabIndex = 170;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "BNr";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBNr_Clicked);
            // 
            // ZugangsBnr
            // 
            this.ZugangsBnr.Location = new System.Drawing.Point(58, 56);
            this.ZugangsBnr.Name = "ZugangsBnr";
            this.ZugangsBnr.Size = new System.Drawing.Size(104, 22);
            this.ZugangsBnr.TabIndex = 169;
            this.ZugangsBnr.Text = "ZugangsBnr";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(7, 117);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(65, 17);
            this.linkLabel1.TabIndex = 168;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Passwort";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPasswort_Clicked);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(7, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(157, 16);
            this.label13.TabIndex = 74;
            this.label13.Text = "dung bei www.itsg.de";
            // 
            // Svormonat
            // 
            this.Svormonat.AutoSize = true;
            this.Svormonat.Location = new System.Drawing.Point(27, 140);
            this.Svormonat.Name = "Svormonat";
            this.Svormonat.Size = new System.Drawing.Size(160, 21);
            this.Svormonat.TabIndex = 167;
            this.Svormonat.Text = "Werte aus Vormonat";
            this.Svormonat.UseVisualStyleBackColor = true;
            this.Svormonat.CheckedChanged += new System.EventHandler(this.Svormonat_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(157, 16);
            this.label6.TabIndex = 73;
            this.label6.Text = "Voraussetzung ist die Anmel-";
            // 
            // linkLabel
            // 
            this.linkLabel.AutoSize = true;
            this.linkLabel.Location = new System.Drawing.Point(28, 229);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(92, 17);
            this.linkLabel.TabIndex = 170;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "SV.net/online";
            this.linkLabel.Visible = false;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // Einzelseite
            // 
            this.Einzelseite.AutoSize = true;
            this.Einzelseite.Location = new System.Drawing.Point(498, 384);
            this.Einzelseite.Name = "Einzelseite";
            this.Einzelseite.Size = new System.Drawing.Size(109, 21);
            this.Einzelseite.TabIndex = 171;
            this.Einzelseite.Text = "Seite pro KK";
            this.Einzelseite.UseVisualStyleBackColor = true;
            // 
            // pruefeLogin
            // 
            this.pruefeLogin.AutoSize = true;
            this.pruefeLogin.Location = new System.Drawing.Point(29, 211);
            this.pruefeLogin.Name = "pruefeLogin";
            this.pruefeLogin.Size = new System.Drawing.Size(143, 17);
            this.pruefeLogin.TabIndex = 172;
            this.pruefeLogin.TabStop = true;
            this.pruefeLogin.Text = "SV.net-Login pruefen";
            this.pruefeLogin.Visible = false;
            this.pruefeLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.pruefeLogin_LinkClicked);
            // 
            // btnSendToServer
            // 
            this.btnSendToServer.Location = new System.Drawing.Point(416, 318);
            this.btnSendToServer.Name = "btnSendToServer";
            this.btnSendToServer.Size = new System.Drawing.Size(171, 23);
            this.btnSendToServer.TabIndex = 173;
            this.btnSendToServer.Text = "Ausgewählte versenden";
            this.btnSendToServer.UseVisualStyleBackColor = true;
            this.btnSendToServer.Visible = false;
            this.btnSendToServer.Click += new System.EventHandler(this.btnSendToServer_Click);
            // 
            // btnHistory
            // 
            this.btnHistory.Location = new System.Drawing.Point(416, 289);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(171, 23);
            this.btnHistory.TabIndex = 174;
            this.btnHistory.Text = "Versandhistorie";
            this.btnHistory.UseVisualStyleBackColor = true;
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // btnHilfe
            // 
            this.btnHilfe.Location = new System.Drawing.Point(416, 408);
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.Size = new System.Drawing.Size(171, 23);
            this.btnHilfe.TabIndex = 175;
            this.btnHilfe.Text = "Hilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // tabSendeControl
            // 
            this.tabSendeControl.Controls.Add(this.tabPage1);
            this.tabSendeControl.Controls.Add(this.tabPage2);
            this.tabSendeControl.Location = new System.Drawing.Point(410, 12);
            this.tabSendeControl.Name = "tabSendeControl";
            this.tabSendeControl.SelectedIndex = 0;
            this.tabSendeControl.Size = new System.Drawing.Size(179, 272);
            this.tabSendeControl.TabIndex = 177;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.linkLabel5);
            this.tabPage1.Controls.Add(this.radEdge);
            this.tabPage1.Controls.Add(this.radChrome);
            this.tabPage1.Controls.Add(this.btnSVPortalSenden);
            this.tabPage1.Controls.Add(this.linkLabel4);
            this.tabPage1.Controls.Add(this.txtElsterPwd);
            this.tabPage1.Controls.Add(this.txtElsterPfx);
            this.tabPage1.Controls.Add(this.linkLabel3);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(171, 243);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "SV-Meldeportal";
            // 
            // linkLabel5
            // 
            this.linkLabel5.AutoSize = true;
            this.linkLabel5.Location = new System.Drawing.Point(6, 115);
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.Size = new System.Drawing.Size(145, 17);
            this.linkLabel5.TabIndex = 4;
            this.linkLabel5.TabStop = true;
            this.linkLabel5.Text = "verwendeter Browser:";
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel5_LinkClicked);
            // 
            // radEdge
            // 
            this.radEdge.AutoSize = true;
            this.radEdge.Location = new System.Drawing.Point(41, 155);
            this.radEdge.Name = "radEdge";
            this.radEdge.Size = new System.Drawing.Size(62, 21);
            this.radEdge.TabIndex = 6;
            this.radEdge.Text = "Edge";
            this.radEdge.UseVisualStyleBackColor = true;
            // 
            // radChrome
            // 
            this.radChrome.AutoSize = true;
            this.radChrome.Checked = true;
            this.radChrome.Location = new System.Drawing.Point(41, 134);
            this.radChrome.Name = "radChrome";
            this.radChrome.Size = new System.Drawing.Size(78, 21);
            this.radChrome.TabIndex = 5;
            this.radChrome.TabStop = true;
            this.radChrome.Text = "Chrome";
            this.radChrome.UseVisualStyleBackColor = true;
            // 
            // btnSVPortalSenden
            // 
            this.btnSVPortalSenden.Location = new System.Drawing.Point(9, 183);
            this.btnSVPortalSenden.Name = "btnSVPortalSenden";
            this.btnSVPortalSenden.Size = new System.Drawing.Size(147, 23);
            this.btnSVPortalSenden.TabIndex = 7;
            this.btnSVPortalSenden.Text = "S&enden";
            this.btnSVPortalSenden.UseVisualStyleBackColor = true;
            this.btnSVPortalSenden.Click += new System.EventHandler(this.btnSVPortalSenden_Click);
            // 
            // linkLabel4
            // 
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new System.Drawing.Point(6, 65);
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.Size = new System.Drawing.Size(69, 17);
            this.linkLabel4.TabIndex = 2;
            this.linkLabel4.TabStop = true;
            this.linkLabel4.Text = "Passwort:";
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel4_LinkClicked);
            // 
            // txtElsterPwd
            // 
            this.txtElsterPwd.Location = new System.Drawing.Point(9, 86);
            this.txtElsterPwd.Name = "txtElsterPwd";
            this.txtElsterPwd.PasswordChar = '*';
            this.txtElsterPwd.Size = new System.Drawing.Size(147, 22);
            this.txtElsterPwd.TabIndex = 3;
            // 
            // txtElsterPfx
            // 
            this.txtElsterPfx.Location = new System.Drawing.Point(9, 36);
            this.txtElsterPfx.Name = "txtElsterPfx";
            this.txtElsterPfx.ReadOnly = true;
            this.txtElsterPfx.Size = new System.Drawing.Size(147, 22);
            this.txtElsterPfx.TabIndex = 1;
            this.txtElsterPfx.Click += new System.EventHandler(this.txtElsterPfx_Click);
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(6, 15);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(104, 17);
            this.linkLabel3.TabIndex = 0;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Elster-Zertifikat";
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.chkSvPremium);
            this.tabPage2.Controls.Add(this.Senden);
            this.tabPage2.Controls.Add(this.pruefeLogin);
            this.tabPage2.Controls.Add(this.linkLabel2);
            this.tabPage2.Controls.Add(this.linkLabel);
            this.tabPage2.Controls.Add(this.ZugangsBnr);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.linkLabel1);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.Kennwort);
            this.tabPage2.Controls.Add(this.Svormonat);
            this.tabPage2.Controls.Add(this.Benutzername);
            this.tabPage2.Controls.Add(this.labelItsg);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(171, 243);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SV.NET";
            // 
            // Beitrag
            // 
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(600, 511);
            this.Controls.Add(this.tabSendeControl);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnHistory);
            this.Controls.Add(this.btnSendToServer);
            this.Controls.Add(this.Einzelseite);
            this.Controls.Add(this.Nachweise);
            this.Controls.Add(this.Bn20);
            this.Controls.Add(this.Bn19);
            this.Controls.Add(this.Bn17);
            this.Controls.Add(this.Bn16);
            this.Controls.Add(this.Bn18);
            this.Controls.Add(this.Bn15);
            this.Controls.Add(this.Bn14);
            this.Controls.Add(this.Bn13);
            this.Controls.Add(this.Bn12);
            this.Controls.Add(this.Bn10);
            this.Controls.Add(this.Bn9);
            this.Controls.Add(this.Bn11);
            this.Controls.Add(this.Bn8);
            this.Controls.Add(this.Bn7);
            this.Controls.Add(this.Bn6);
            this.Controls.Add(this.Bn5);
            this.Controls.Add(this.Bn4);
            this.Controls.Add(this.Bn3);
            this.Controls.Add(this.Bn2);
            this.Controls.Add(this.Bn1);
            this.Controls.Add(this.Name20);
            this.Controls.Add(this.Name19);
            this.Controls.Add(this.Name18);
            this.Controls.Add(this.Name17);
            this.Controls.Add(this.Name16);
            this.Controls.Add(this.Name15);
            this.Controls.Add(this.Name14);
            this.Controls.Add(this.Name13);
            this.Controls.Add(this.Name12);
            this.Controls.Add(this.Name11);
            this.Controls.Add(this.Name10);
            this.Controls.Add(this.Name9);
            this.Controls.Add(this.Name8);
            this.Controls.Add(this.Name7);
            this.Controls.Add(this.Name6);
            this.Controls.Add(this.Name5);
            this.Controls.Add(this.Name4);
            this.Controls.Add(this.Name3);
            this.Controls.Add(this.Name2);
            this.Controls.Add(this.Name1);
            this.Controls.Add(this.Ausgabeart);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.Liste20);
            this.Controls.Add(this.Liste19);
            this.Controls.Add(this.Liste18);
            this.Controls.Add(this.Liste17);
            this.Controls.Add(this.Liste16);
            this.Controls.Add(this.Liste15);
            this.Controls.Add(this.Liste14);
            this.Controls.Add(this.Liste13);
            this.Controls.Add(this.Liste12);
            this.Controls.Add(this.Liste11);
            this.Controls.Add(this.Liste10);
            this.Controls.Add(this.Liste9);
            this.Controls.Add(this.Liste8);
            this.Controls.Add(this.Liste7);
            this.Controls.Add(this.Liste6);
            this.Controls.Add(this.Liste5);
            this.Controls.Add(this.Liste4);
            this.Controls.Add(this.Liste3);
            this.Controls.Add(this.Liste2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Liste1);
            this.Controls.Add(this.Dauer20);
            this.Controls.Add(this.Dauer19);
            this.Controls.Add(this.Dauer18);
            this.Controls.Add(this.Dauer17);
            this.Controls.Add(this.Dauer16);
            this.Controls.Add(this.Dauer15);
            this.Controls.Add(this.Dauer14);
            this.Controls.Add(this.Dauer13);
            this.Controls.Add(this.Dauer12);
            this.Controls.Add(this.Dauer11);
            this.Controls.Add(this.Dauer10);
            this.Controls.Add(this.Dauer9);
            this.Controls.Add(this.Dauer8);
            this.Controls.Add(this.Dauer7);
            this.Controls.Add(this.Dauer6);
            this.Controls.Add(this.Dauer5);
            this.Controls.Add(this.Dauer4);
            this.Controls.Add(this.Dauer3);
            this.Controls.Add(this.Dauer1);
            this.Controls.Add(this.Dauer2);
            this.Controls.Add(this.Kor20);
            this.Controls.Add(this.Kor19);
            this.Controls.Add(this.Kor18);
            this.Controls.Add(this.Kor17);
            this.Controls.Add(this.Kor16);
            this.Controls.Add(this.Kor15);
            this.Controls.Add(this.Kor14);
            this.Controls.Add(this.Kor13);
            this.Controls.Add(this.Kor12);
            this.Controls.Add(this.Kor11);
            this.Controls.Add(this.Kor10);
            this.Controls.Add(this.Kor9);
            this.Controls.Add(this.Kor8);
            this.Controls.Add(this.Kor7);
            this.Controls.Add(this.Kor6);
            this.Controls.Add(this.Kor5);
            this.Controls.Add(this.Kor4);
            this.Controls.Add(this.Kor3);
            this.Controls.Add(this.Kor1);
            this.Controls.Add(this.Kor2);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Send20);
            this.Controls.Add(this.Send19);
            this.Controls.Add(this.Einzel20);
            this.Controls.Add(this.Einzel19);
            this.Controls.Add(this.Einzel18);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Send18);
            this.Controls.Add(this.Send17);
            this.Controls.Add(this.Send16);
            this.Controls.Add(this.Send15);
            this.Controls.Add(this.Send14);
            this.Controls.Add(this.Send13);
            this.Controls.Add(this.Send12);
            this.Controls.Add(this.Send11);
            this.Controls.Add(this.Send10);
            this.Controls.Add(this.Send9);
            this.Controls.Add(this.Send8);
            this.Controls.Add(this.Send7);
            this.Controls.Add(this.Send6);
            this.Controls.Add(this.Send5);
            this.Controls.Add(this.Send4);
            this.Controls.Add(this.Send3);
            this.Controls.Add(this.Send1);
            this.Controls.Add(this.Send2);
            this.Controls.Add(this.SendAlle);
            this.Controls.Add(this.Einzel17);
            this.Controls.Add(this.Einzel16);
            this.Controls.Add(this.Einzel15);
            this.Controls.Add(this.Einzel14);
            this.Controls.Add(this.Einzel13);
            this.Controls.Add(this.Einzel12);
            this.Controls.Add(this.Einzel11);
            this.Controls.Add(this.Einzel10);
            this.Controls.Add(this.Einzel9);
            this.Controls.Add(this.Einzel8);
            this.Controls.Add(this.Einzel7);
            this.Controls.Add(this.Einzel6);
            this.Controls.Add(this.Einzel5);
            this.Controls.Add(this.Einzel4);
            this.Controls.Add(this.Einzel3);
            this.Controls.Add(this.Einzel2);
            this.Controls.Add(this.Einzel1);
            this.Controls.Add(this.Listen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Beitrag";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Beitragsmeldung";
            this.Load += new System.EventHandler(this.Beitrag_Load);
            this.tabSendeControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
