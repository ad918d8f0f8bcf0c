namespace Renverio
{
	partial class Fst
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabFirma;
		private System.Windows.Forms.TabPage tabSteuer;
		private System.Windows.Forms.TabPage tabSv;
		private System.Windows.Forms.TabPage tabBank;
		private System.Windows.Forms.TabPage tabBerater;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName2;
		private System.Windows.Forms.TextBox txtName2;
		private System.Windows.Forms.Label lblStrasse;
		private System.Windows.Forms.TextBox txtStrasse;
		private System.Windows.Forms.Label lblPlz;
		private System.Windows.Forms.TextBox txtPlz;
		private System.Windows.Forms.Label lblOrt;
		private System.Windows.Forms.TextBox txtOrt;
		private System.Windows.Forms.Label lblBundesland;
		private System.Windows.Forms.ComboBox cmbBundesland;
		private System.Windows.Forms.Label lblTelefon;
		private System.Windows.Forms.TextBox txtTelefon;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lblListname;
		private System.Windows.Forms.TextBox txtListname;
		private System.Windows.Forms.Label lblStnr;
		private System.Windows.Forms.TextBox txtStnr;
		private System.Windows.Forms.Label lblZeitraum;
		private System.Windows.Forms.ComboBox cmbZeitraum;
		private System.Windows.Forms.Label lblBnr;
		private System.Windows.Forms.TextBox txtBnr;
		private System.Windows.Forms.Label lblUvBnr;
		private System.Windows.Forms.TextBox txtUvBnr;
		private System.Windows.Forms.Label lblUvMitglied;
		private System.Windows.Forms.TextBox txtUvMitglied;
		private System.Windows.Forms.Label lblUvTarif;
		private System.Windows.Forms.TextBox txtUvTarif;
		private System.Windows.Forms.Label lblInstitut;
		private System.Windows.Forms.TextBox txtInstitut;
		private System.Windows.Forms.Label lblIban;
		private System.Windows.Forms.TextBox txtIban;
		private System.Windows.Forms.Label lblBic;
		private System.Windows.Forms.TextBox txtBic;
		private System.Windows.Forms.Label lblInhaber;
		private System.Windows.Forms.TextBox txtInhaber;
		private System.Windows.Forms.Label lblKonto;
		private System.Windows.Forms.TextBox txtKonto;
		private System.Windows.Forms.Label lblBlz;
		private System.Windows.Forms.TextBox txtBlz;
		private System.Windows.Forms.Label lblBerName;
		private System.Windows.Forms.TextBox txtBerName;
		private System.Windows.Forms.Label lblBerStrasse;
		private System.Windows.Forms.TextBox txtBerStrasse;
		private System.Windows.Forms.Label lblBerPlz;
		private System.Windows.Forms.TextBox txtBerPlz;
		private System.Windows.Forms.Label lblBerOrt;
		private System.Windows.Forms.TextBox txtBerOrt;
		private System.Windows.Forms.Label lblBerTelefon;
		private System.Windows.Forms.TextBox txtBerTelefon;
		private System.Windows.Forms.Label lblBerEmail;
		private System.Windows.Forms.TextBox txtBerEmail;
		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.Button Cancel;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabFirma = new System.Windows.Forms.TabPage();
			this.tabSteuer = new System.Windows.Forms.TabPage();
			this.tabSv = new System.Windows.Forms.TabPage();
			this.tabBank = new System.Windows.Forms.TabPage();
			this.tabBerater = new System.Windows.Forms.TabPage();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName2 = new System.Windows.Forms.Label();
			this.txtName2 = new System.Windows.Forms.TextBox();
			this.lblStrasse = new System.Windows.Forms.Label();
			this.txtStrasse = new System.Windows.Forms.TextBox();
			this.lblPlz = new System.Windows.Forms.Label();
			this.txtPlz = new System.Windows.Forms.TextBox();
			this.lblOrt = new System.Windows.Forms.Label();
			this.txtOrt = new System.Windows.Forms.TextBox();
			this.lblBundesland = new System.Windows.Forms.Label();
			this.cmbBundesland = new System.Windows.Forms.ComboBox();
			this.lblTelefon = new System.Windows.Forms.Label();
			this.txtTelefon = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lblListname = new System.Windows.Forms.Label();
			this.txtListname = new System.Windows.Forms.TextBox();
			this.lblStnr = new System.Windows.Forms.Label();
			this.txtStnr = new System.Windows.Forms.TextBox();
			this.lblZeitraum = new System.Windows.Forms.Label();
			this.cmbZeitraum = new System.Windows.Forms.ComboBox();
			this.lblBnr = new System.Windows.Forms.Label();
			this.txtBnr = new System.Windows.Forms.TextBox();
			this.lblUvBnr = new System.Windows.Forms.Label();
			this.txtUvBnr = new System.Windows.Forms.TextBox();
			this.lblUvMitglied = new System.Windows.Forms.Label();
			this.txtUvMitglied = new System.Windows.Forms.TextBox();
			this.lblUvTarif = new System.Windows.Forms.Label();
			this.txtUvTarif = new System.Windows.Forms.TextBox();
			this.lblInstitut = new System.Windows.Forms.Label();
			this.txtInstitut = new System.Windows.Forms.TextBox();
			this.lblIban = new System.Windows.Forms.Label();
			this.txtIban = new System.Windows.Forms.TextBox();
			this.lblBic = new System.Windows.Forms.Label();
			this.txtBic = new System.Windows.Forms.TextBox();
			this.lblInhaber = new System.Windows.Forms.Label();
			this.txtInhaber = new System.Windows.Forms.TextBox();
			this.lblKonto = new System.Windows.Forms.Label();
			this.txtKonto = new System.Windows.Forms.TextBox();
			this.lblBlz = new System.Windows.Forms.Label();
			this.txtBlz = new System.Windows.Forms.TextBox();
			this.lblBerName = new System.Windows.Forms.Label();
			this.txtBerName = new System.Windows.Forms.TextBox();
			this.lblBerStrasse = new System.Windows.Forms.Label();
			this.txtBerStrasse = new System.Windows.Forms.TextBox();
			this.lblBerPlz = new System.Windows.Forms.Label();
			this.txtBerPlz = new System.Windows.Forms.TextBox();
			this.lblBerOrt = new System.Windows.Forms.Label();
			this.txtBerOrt = new System.Windows.Forms.TextBox();
			this.lblBerTelefon = new System.Windows.Forms.Label();
			this.txtBerTelefon = new System.Windows.Forms.TextBox();
			this.lblBerEmail = new System.Windows.Forms.Label();
			this.txtBerEmail = new System.Windows.Forms.TextBox();
			this.Ok = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabFirma.SuspendLayout();
			this.tabSteuer.SuspendLayout();
			this.tabSv.SuspendLayout();
			this.tabBank.SuspendLayout();
			this.tabBerater.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabFirma);
			this.tabControl1.Controls.Add(this.tabSteuer);
			this.tabControl1.Controls.Add(this.tabSv);
			this.tabControl1.Controls.Add(this.tabBank);
			this.tabControl1.Controls.Add(this.tabBerater);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Size = new System.Drawing.Size(476, 300);
			this.tabControl1.TabIndex = 0;
			// 
			// tabFirma
			// 
			this.tabFirma.Controls.Add(this.lblName);
			this.tabFirma.Controls.Add(this.txtName);
			this.tabFirma.Controls.Add(this.lblName2);
			this.tabFirma.Controls.Add(this.txtName2);
			this.tabFirma.Controls.Add(this.lblStrasse);
			this.tabFirma.Controls.Add(this.txtStrasse);
			this.tabFirma.Controls.Add(this.lblPlz);
			this.tabFirma.Controls.Add(this.txtPlz);
			this.tabFirma.Controls.Add(this.lblOrt);
			this.tabFirma.Controls.Add(this.txtOrt);
			this.tabFirma.Controls.Add(this.lblBundesland);
			this.tabFirma.Controls.Add(this.cmbBundesland);
			this.tabFirma.Controls.Add(this.lblTelefon);
			this.tabFirma.Controls.Add(this.txtTelefon);
			this.tabFirma.Controls.Add(this.lblEmail);
			this.tabFirma.Controls.Add(this.txtEmail);
			this.tabFirma.Controls.Add(this.lblListname);
			this.tabFirma.Controls.Add(this.txtListname);
			this.tabFirma.Name = "tabFirma";
			this.tabFirma.TabIndex = 0;
			this.tabFirma.Text = "Firma";
			// 
			// tabSteuer
			// 
			this.tabSteuer.Controls.Add(this.lblStnr);
			this.tabSteuer.Controls.Add(this.txtStnr);
			this.tabSteuer.Controls.Add(this.lblZeitraum);
			this.tabSteuer.Controls.Add(this.cmbZeitraum);
			this.tabSteuer.Name = "tabSteuer";
			this.tabSteuer.TabIndex = 1;
			this.tabSteuer.Text = "Steuer";
			// 
			// tabSv
			// 
			this.tabSv.Controls.Add(this.lblBnr);
			this.tabSv.Controls.Add(this.txtBnr);
			this.tabSv.Controls.Add(this.lblUvBnr);
			this.tabSv.Controls.Add(this.txtUvBnr);
			this.tabSv.Controls.Add(this.lblUvMitglied);
			this.tabSv.Controls.Add(this.txtUvMitglied);
			this.tabSv.Controls.Add(this.lblUvTarif);
			this.tabSv.Controls.Add(this.txtUvTarif);
			this.tabSv.Name = "tabSv";
			this.tabSv.TabIndex = 2;
			this.tabSv.Text = "Sozialversicherung";
			// 
			// tabBank
			// 
			this.tabBank.Controls.Add(this.lblInstitut);
			this.tabBank.Controls.Add(this.txtInstitut);
			this.tabBank.Controls.Add(this.lblIban);
			this.tabBank.Controls.Add(this.txtIban);
			this.tabBank.Controls.Add(this.lblBic);
			this.tabBank.Controls.Add(this.txtBic);
			this.tabBank.Controls.Add(this.lblInhaber);
			this.tabBank.Controls.Add(this.txtInhaber);
			this.tabBank.Controls.Add(this.lblKonto);
			this.tabBank.Controls.Add(this.txtKonto);
			this.tabBank.Controls.Add(this.lblBlz);
			this.tabBank.Controls.Add(this.txtBlz);
			this.tabBank.Name = "tabBank";
			this.tabBank.TabIndex = 3;
			this.tabBank.Text = "Bank";
			// 
			// tabBerater
			// 
			this.tabBerater.Controls.Add(this.lblBerName);
			this.tabBerater.Controls.Add(this.txtBerName);
			this.tabBerater.Controls.Add(this.lblBerStrasse);
			this.tabBerater.Controls.Add(this.txtBerStrasse);
			this.tabBerater.Controls.Add(this.lblBerPlz);
			this.tabBerater.Controls.Add(this.txtBerPlz);
			this.tabBerater.Controls.Add(this.lblBerOrt);
			this.tabBerater.Controls.Add(this.txtBerOrt);
			this.tabBerater.Controls.Add(this.lblBerTelefon);
			this.tabBerater.Controls.Add(this.txtBerTelefon);
			this.tabBerater.Controls.Add(this.lblBerEmail);
			this.tabBerater.Controls.Add(this.txtBerEmail);
			this.tabBerater.Name = "tabBerater";
			this.tabBerater.TabIndex = 4;
			this.tabBerater.Text = "Berater";
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(8, 13);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(130, 16);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "&Name:";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(138, 10);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(300, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblName2
			// 
			this.lblName2.Location = new System.Drawing.Point(8, 39);
			this.lblName2.Name = "lblName2";
			this.lblName2.Size = new System.Drawing.Size(130, 16);
			this.lblName2.TabIndex = 2;
			this.lblName2.Text = "Zusatz:";
			// 
			// txtName2
			// 
			this.txtName2.Location = new System.Drawing.Point(138, 36);
			this.txtName2.Name = "txtName2";
			this.txtName2.Size = new System.Drawing.Size(300, 20);
			this.txtName2.TabIndex = 3;
			// 
			// lblStrasse
			// 
			this.lblStrasse.Location = new System.Drawing.Point(8, 65);
			this.lblStrasse.Name = "lblStrasse";
			this.lblStrasse.Size = new System.Drawing.Size(130, 16);
			this.lblStrasse.TabIndex = 4;
			this.lblStrasse.Text = "&Straße:";
			// 
			// txtStrasse
			// 
			this.txtStrasse.Location = new System.Drawing.Point(138, 62);
			this.txtStrasse.Name = "txtStrasse";
			this.txtStrasse.Size = new System.Drawing.Size(300, 20);
			this.txtStrasse.TabIndex = 5;
			// 
			// lblPlz
			// 
			this.lblPlz.Location = new System.Drawing.Point(8, 91);
			this.lblPlz.Name = "lblPlz";
			this.lblPlz.Size = new System.Drawing.Size(130, 16);
			this.lblPlz.TabIndex = 6;
			this.lblPlz.Text = "&PLZ:";
			// 
			// txtPlz
			// 
			this.txtPlz.Location = new System.Drawing.Point(138, 88);
			this.txtPlz.Name = "txtPlz";
			this.txtPlz.Size = new System.Drawing.Size(60, 20);
			this.txtPlz.TabIndex = 7;
			// 
			// lblOrt
			// 
			this.lblOrt.Location = new System.Drawing.Point(8, 117);
			this.lblOrt.Name = "lblOrt";
			this.lblOrt.Size = new System.Drawing.Size(130, 16);
			this.lblOrt.TabIndex = 8;
			this.lblOrt.Text = "&Ort:";
			// 
			// txtOrt
			// 
			this.txtOrt.Location = new System.Drawing.Point(138, 114);
			this.txtOrt.Name = "txtOrt";
			this.txtOrt.Size = new System.Drawing.Size(300, 20);
			this.txtOrt.TabIndex = 9;
			// 
			// lblBundesland
			// 
			this.lblBundesland.Location = new System.Drawing.Point(8, 143);
			this.lblBundesland.Name = "lblBundesland";
			this.lblBundesland.Size = new System.Drawing.Size(130, 16);
			this.lblBundesland.TabIndex = 10;
			this.lblBundesland.Text = "&Bundesland:";
			// 
			// cmbBundesland
			// 
			this.cmbBundesland.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBundesland.Items.AddRange(new object[] {
			"Unbekannt",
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
			"Thüringen"
			});
			this.cmbBundesland.Location = new System.Drawing.Point(138, 140);
			this.cmbBundesland.Name = "cmbBundesland";
			this.cmbBundesland.Size = new System.Drawing.Size(300, 20);
			this.cmbBundesland.TabIndex = 11;
			// 
			// lblTelefon
			// 
			this.lblTelefon.Location = new System.Drawing.Point(8, 169);
			this.lblTelefon.Name = "lblTelefon";
			this.lblTelefon.Size = new System.Drawing.Size(130, 16);
			this.lblTelefon.TabIndex = 12;
			this.lblTelefon.Text = "&Telefon:";
			// 
			// txtTelefon
			// 
			this.txtTelefon.Location = new System.Drawing.Point(138, 166);
			this.txtTelefon.Name = "txtTelefon";
			this.txtTelefon.Size = new System.Drawing.Size(300, 20);
			this.txtTelefon.TabIndex = 13;
			// 
			// lblEmail
			// 
			this.lblEmail.Location = new System.Drawing.Point(8, 195);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(130, 16);
			this.lblEmail.TabIndex = 14;
			this.lblEmail.Text = "&E-Mail:";
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(138, 192);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(300, 20);
			this.txtEmail.TabIndex = 15;
			// 
			// lblListname
			// 
			this.lblListname.Location = new System.Drawing.Point(8, 221);
			this.lblListname.Name = "lblListname";
			this.lblListname.Size = new System.Drawing.Size(130, 16);
			this.lblListname.TabIndex = 16;
			this.lblListname.Text = "&Listenname:";
			// 
			// txtListname
			// 
			this.txtListname.Location = new System.Drawing.Point(138, 218);
			this.txtListname.Name = "txtListname";
			this.txtListname.Size = new System.Drawing.Size(300, 20);
			this.txtListname.TabIndex = 17;
			// 
			// lblStnr
			// 
			this.lblStnr.Location = new System.Drawing.Point(8, 13);
			this.lblStnr.Name = "lblStnr";
			this.lblStnr.Size = new System.Drawing.Size(130, 16);
			this.lblStnr.TabIndex = 0;
			this.lblStnr.Text = "&Steuernummer:";
			// 
			// txtStnr
			// 
			this.txtStnr.Location = new System.Drawing.Point(138, 10);
			this.txtStnr.Name = "txtStnr";
			this.txtStnr.Size = new System.Drawing.Size(160, 20);
			this.txtStnr.TabIndex = 1;
			// 
			// lblZeitraum
			// 
			this.lblZeitraum.Location = new System.Drawing.Point(8, 39);
			this.lblZeitraum.Name = "lblZeitraum";
			this.lblZeitraum.Size = new System.Drawing.Size(130, 16);
			this.lblZeitraum.TabIndex = 2;
			this.lblZeitraum.Text = "&Anmeldezeitraum:";
			// 
			// cmbZeitraum
			// 
			this.cmbZeitraum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbZeitraum.Items.AddRange(new object[] {
			"Monat",
			"Quartal",
			"Jahr"
			});
			this.cmbZeitraum.Location = new System.Drawing.Point(138, 36);
			this.cmbZeitraum.Name = "cmbZeitraum";
			this.cmbZeitraum.Size = new System.Drawing.Size(160, 20);
			this.cmbZeitraum.TabIndex = 3;
			// 
			// lblBnr
			// 
			this.lblBnr.Location = new System.Drawing.Point(8, 13);
			this.lblBnr.Name = "lblBnr";
			this.lblBnr.Size = new System.Drawing.Size(130, 16);
			this.lblBnr.TabIndex = 0;
			this.lblBnr.Text = "&Betriebsnummer:";
			// 
			// txtBnr
			// 
			this.txtBnr.Location = new System.Drawing.Point(138, 10);
			this.txtBnr.Name = "txtBnr";
			this.txtBnr.Size = new System.Drawing.Size(100, 20);
			this.txtBnr.TabIndex = 1;
			// 
			// lblUvBnr
			// 
			this.lblUvBnr.Location = new System.Drawing.Point(8, 39);
			this.lblUvBnr.Name = "lblUvBnr";
			this.lblUvBnr.Size = new System.Drawing.Size(130, 16);
			this.lblUvBnr.TabIndex = 2;
			this.lblUvBnr.Text = "&UV-Betriebsnummer:";
			// 
			// txtUvBnr
			// 
			this.txtUvBnr.Location = new System.Drawing.Point(138, 36);
			this.txtUvBnr.Name = "txtUvBnr";
			this.txtUvBnr.Size = new System.Drawing.Size(100, 20);
			this.txtUvBnr.TabIndex = 3;
			// 
			// lblUvMitglied
			// 
			this.lblUvMitglied.Location = new System.Drawing.Point(8, 65);
			this.lblUvMitglied.Name = "lblUvMitglied";
			this.lblUvMitglied.Size = new System.Drawing.Size(130, 16);
			this.lblUvMitglied.TabIndex = 4;
			this.lblUvMitglied.Text = "UV-&Mitgliedsnummer:";
			// 
			// txtUvMitglied
			// 
			this.txtUvMitglied.Location = new System.Drawing.Point(138, 62);
			this.txtUvMitglied.Name = "txtUvMitglied";
			this.txtUvMitglied.Size = new System.Drawing.Size(160, 20);
			this.txtUvMitglied.TabIndex = 5;
			// 
			// lblUvTarif
			// 
			this.lblUvTarif.Location = new System.Drawing.Point(8, 91);
			this.lblUvTarif.Name = "lblUvTarif";
			this.lblUvTarif.Size = new System.Drawing.Size(130, 16);
			this.lblUvTarif.TabIndex = 6;
			this.lblUvTarif.Text = "UV-&Gefahrtarif:";
			// 
			// txtUvTarif
			// 
			this.txtUvTarif.Location = new System.Drawing.Point(138, 88);
			this.txtUvTarif.Name = "txtUvTarif";
			this.txtUvTarif.Size = new System.Drawing.Size(60, 20);
			this.txtUvTarif.TabIndex = 7;
			// 
			// lblInstitut
			// 
			this.lblInstitut.Location = new System.Drawing.Point(8, 13);
			this.lblInstitut.Name = "lblInstitut";
			this.lblInstitut.Size = new System.Drawing.Size(130, 16);
			this.lblInstitut.TabIndex = 0;
			this.lblInstitut.Text = "&Kreditinstitut:";
			// 
			// txtInstitut
			// 
			this.txtInstitut.Location = new System.Drawing.Point(138, 10);
			this.txtInstitut.Name = "txtInstitut";
			this.txtInstitut.Size = new System.Drawing.Size(300, 20);
			this.txtInstitut.TabIndex = 1;
			// 
			// lblIban
			// 
			this.lblIban.Location = new System.Drawing.Point(8, 39);
			this.lblIban.Name = "lblIban";
			this.lblIban.Size = new System.Drawing.Size(130, 16);
			this.lblIban.TabIndex = 2;
			this.lblIban.Text = "&IBAN:";
			// 
			// txtIban
			// 
			this.txtIban.Location = new System.Drawing.Point(138, 36);
			this.txtIban.Name = "txtIban";
			this.txtIban.Size = new System.Drawing.Size(300, 20);
			this.txtIban.TabIndex = 3;
			// 
			// lblBic
			// 
			this.lblBic.Location = new System.Drawing.Point(8, 65);
			this.lblBic.Name = "lblBic";
			this.lblBic.Size = new System.Drawing.Size(130, 16);
			this.lblBic.TabIndex = 4;
			this.lblBic.Text = "BI&C:";
			// 
			// txtBic
			// 
			this.txtBic.Location = new System.Drawing.Point(138, 62);
			this.txtBic.Name = "txtBic";
			this.txtBic.Size = new System.Drawing.Size(120, 20);
			this.txtBic.TabIndex = 5;
			// 
			// lblInhaber
			// 
			this.lblInhaber.Location = new System.Drawing.Point(8, 91);
			this.lblInhaber.Name = "lblInhaber";
			this.lblInhaber.Size = new System.Drawing.Size(130, 16);
			this.lblInhaber.TabIndex = 6;
			this.lblInhaber.Text = "Konto&inhaber:";
			// 
			// txtInhaber
			// 
			this.txtInhaber.Location = new System.Drawing.Point(138, 88);
			this.txtInhaber.Name = "txtInhaber";
			this.txtInhaber.Size = new System.Drawing.Size(300, 20);
			this.txtInhaber.TabIndex = 7;
			// 
			// lblKonto
			// 
			this.lblKonto.Location = new System.Drawing.Point(8, 117);
			this.lblKonto.Name = "lblKonto";
			this.lblKonto.Size = new System.Drawing.Size(130, 16);
			this.lblKonto.TabIndex = 8;
			this.lblKonto.Text = "Kon&to:";
			// 
			// txtKonto
			// 
			this.txtKonto.Location = new System.Drawing.Point(138, 114);
			this.txtKonto.Name = "txtKonto";
			this.txtKonto.Size = new System.Drawing.Size(120, 20);
			this.txtKonto.TabIndex = 9;
			// 
			// lblBlz
			// 
			this.lblBlz.Location = new System.Drawing.Point(8, 143);
			this.lblBlz.Name = "lblBlz";
			this.lblBlz.Size = new System.Drawing.Size(130, 16);
			this.lblBlz.TabIndex = 10;
			this.lblBlz.Text = "B&LZ:";
			// 
			// txtBlz
			// 
			this.txtBlz.Location = new System.Drawing.Point(138, 140);
			this.txtBlz.Name = "txtBlz";
			this.txtBlz.Size = new System.Drawing.Size(120, 20);
			this.txtBlz.TabIndex = 11;
			// 
			// lblBerName
			// 
			this.lblBerName.Location = new System.Drawing.Point(8, 13);
			this.lblBerName.Name = "lblBerName";
			this.lblBerName.Size = new System.Drawing.Size(130, 16);
			this.lblBerName.TabIndex = 0;
			this.lblBerName.Text = "&Name:";
			// 
			// txtBerName
			// 
			this.txtBerName.Location = new System.Drawing.Point(138, 10);
			this.txtBerName.Name = "txtBerName";
			this.txtBerName.Size = new System.Drawing.Size(300, 20);
			this.txtBerName.TabIndex = 1;
			// 
			// lblBerStrasse
			// 
			this.lblBerStrasse.Location = new System.Drawing.Point(8, 39);
			this.lblBerStrasse.Name = "lblBerStrasse";
			this.lblBerStrasse.Size = new System.Drawing.Size(130, 16);
			this.lblBerStrasse.TabIndex = 2;
			this.lblBerStrasse.Text = "&Straße:";
			// 
			// txtBerStrasse
			// 
			this.txtBerStrasse.Location = new System.Drawing.Point(138, 36);
			this.txtBerStrasse.Name = "txtBerStrasse";
			this.txtBerStrasse.Size = new System.Drawing.Size(300, 20);
			this.txtBerStrasse.TabIndex = 3;
			// 
			// lblBerPlz
			// 
			this.lblBerPlz.Location = new System.Drawing.Point(8, 65);
			this.lblBerPlz.Name = "lblBerPlz";
			this.lblBerPlz.Size = new System.Drawing.Size(130, 16);
			this.lblBerPlz.TabIndex = 4;
			this.lblBerPlz.Text = "&PLZ:";
			// 
			// txtBerPlz
			// 
			this.txtBerPlz.Location = new System.Drawing.Point(138, 62);
			this.txtBerPlz.Name = "txtBerPlz";
			this.txtBerPlz.Size = new System.Drawing.Size(60, 20);
			this.txtBerPlz.TabIndex = 5;
			// 
			// lblBerOrt
			// 
			this.lblBerOrt.Location = new System.Drawing.Point(8, 91);
			this.lblBerOrt.Name = "lblBerOrt";
			this.lblBerOrt.Size = new System.Drawing.Size(130, 16);
			this.lblBerOrt.TabIndex = 6;
			this.lblBerOrt.Text = "&Ort:";
			// 
			// txtBerOrt
			// 
			this.txtBerOrt.Location = new System.Drawing.Point(138, 88);
			this.txtBerOrt.Name = "txtBerOrt";
			this.txtBerOrt.Size = new System.Drawing.Size(300, 20);
			this.txtBerOrt.TabIndex = 7;
			// 
			// lblBerTelefon
			// 
			this.lblBerTelefon.Location = new System.Drawing.Point(8, 117);
			this.lblBerTelefon.Name = "lblBerTelefon";
			this.lblBerTelefon.Size = new System.Drawing.Size(130, 16);
			this.lblBerTelefon.TabIndex = 8;
			this.lblBerTelefon.Text = "&Telefon:";
			// 
			// txtBerTelefon
			// 
			this.txtBerTelefon.Location = new System.Drawing.Point(138, 114);
			this.txtBerTelefon.Name = "txtBerTelefon";
			this.txtBerTelefon.Size = new System.Drawing.Size(300, 20);
			this.txtBerTelefon.TabIndex = 9;
			// 
			// lblBerEmail
			// 
			this.lblBerEmail.Location = new System.Drawing.Point(8, 143);
			this.lblBerEmail.Name = "lblBerEmail";
			this.lblBerEmail.Size = new System.Drawing.Size(130, 16);
			this.lblBerEmail.TabIndex = 10;
			this.lblBerEmail.Text = "&E-Mail:";
			// 
			// txtBerEmail
			// 
			this.txtBerEmail.Location = new System.Drawing.Point(138, 140);
			this.txtBerEmail.Name = "txtBerEmail";
			this.txtBerEmail.Size = new System.Drawing.Size(300, 20);
			this.txtBerEmail.TabIndex = 11;
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(302, 320);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(90, 23);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "&OK";
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(398, 320);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(90, 23);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "&Abbrechen";
			// 
			// Fst
			// 
			this.AcceptButton = this.Ok;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(500, 352);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Fst";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mandantenstammdaten";
			this.tabControl1.ResumeLayout(false);
			this.tabFirma.ResumeLayout(false);
			this.tabFirma.PerformLayout();
			this.tabSteuer.ResumeLayout(false);
			this.tabSteuer.PerformLayout();
			this.tabSv.ResumeLayout(false);
			this.tabSv.PerformLayout();
			this.tabBank.ResumeLayout(false);
			this.tabBank.PerformLayout();
			this.tabBerater.ResumeLayout(false);
			this.tabBerater.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
