/*
 * A dialog that collects the number, start month, start year and federal state for a new client,
 * then creates it through the shared SyroZa.Renverio object it is given. The constructor
 * preselects the state from renverio.fst.bundesland, fills in the program year and proposes a
 * client number from the existing client list. Each input has a Validating handler that marks
 * errors through errorProvider and keeps focus on the bad field. OK_Click checks the target file
 * and the year and month rules, then calls renverio.close() and renverio.create() and writes the
 * number, list name, state and church tax rule into renverio.fst.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using BC;
using SyroZa;

namespace Renverio
{
	/// <summary>
	/// Dialog zum Anlegen eines neuen Mandanten.
	/// </summary>
	public class MandantNeu : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Nummer;
		private System.Windows.Forms.TextBox Monat;
		private System.Windows.Forms.TextBox Jahr;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Shared object passed in by the caller: the constructor only reads it, while OK_Click
		/// closes it, creates the new client and changes its fst fields.
		/// </summary>
		SyroZa.Renverio renverio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox coBundesland;
		/// <summary>
		/// Existing clients, loaded in the constructor and used only there to compute the proposed
		/// number.
		/// </summary>
		SyroZa.Renverio.Mandantenliste.Mandant[] mlist;


		public MandantNeu(SyroZa.Renverio renverio)
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			this.renverio=renverio;

			// Must run before the switch below, because coBundesland and the text boxes are
			// created here.
			InitializeComponent();
			
			// Combo indexes follow the order of the items added in InitializeComponent: 0 is
			// "Unbekannt", 1 is Baden-Württemberg and so on up to 16 for Thüringen. Any other
			// value falls back to 10 (Nordrhein-Westfalen). The reverse switch in OK_Click must
			// stay in step with this one.
			switch(renverio.fst.bundesland) {
				case SyroZa.Fst.Bundesland.BadenWuerttemberg:
					coBundesland.SelectedIndex=1;
					break;
				case SyroZa.Fst.Bundesland.Bayern:
					coBundesland.SelectedIndex=2;
					break;
				case SyroZa.Fst.Bundesland.Berlin:
					coBundesland.SelectedIndex=3;
					break;
				case SyroZa.Fst.Bundesland.Brandenburg:
					coBundesland.SelectedIndex=4;
					break;
				case SyroZa.Fst.Bundesland.Bremen:
					coBundesland.SelectedIndex=5;
					break;
				case SyroZa.Fst.Bundesland.Hamburg:
					coBundesland.SelectedIndex=6;
					break;
				case SyroZa.Fst.Bundesland.Hessen:
					coBundesland.SelectedIndex=7;
					break;
				case SyroZa.Fst.Bundesland.MecklenburgVorpommen:
					coBundesland.SelectedIndex=8;
					break;
				case SyroZa.Fst.Bundesland.Niedersachsen:
					coBundesland.SelectedIndex=9;
					break;
				case SyroZa.Fst.Bundesland.NordrheinWestfalen:
					coBundesland.SelectedIndex=10;
					break;
				case SyroZa.Fst.Bundesland.RheinlandPfalz:
					coBundesland.SelectedIndex=11;
					break;
				case SyroZa.Fst.Bundesland.Saarland:
					coBundesland.SelectedIndex=12;
					break;
				case SyroZa.Fst.Bundesland.Sachsen:
					coBundesland.SelectedIndex=13;
					break;
				case SyroZa.Fst.Bundesland.SachsenAnhalt:
					coBundesland.SelectedIndex=14;
					break;
				case SyroZa.Fst.Bundesland.Schleswig_Holstein:
					coBundesland.SelectedIndex=15;
					break;
				case SyroZa.Fst.Bundesland.Thueringen:
					coBundesland.SelectedIndex=16;
					break;
				default:
					coBundesland.SelectedIndex=10;
					break;
			}

			
			// With cert set, the preselection is replaced by "Unbekannt", so the user has to
			// choose a state; Bundesland_Validating rejects index 0.
			if(renverio.cert) {
				// Bundesland unbekannt
				coBundesland.SelectedIndex=0;
			}
			

			Jahr.Text=Convert.ToString(renverio.programmjahr);
			
			mlist=SyroZa.Renverio.Mandantenliste.getListe(renverio.path);

			long j=0;
			long max=0;

			
			// Finds the highest existing number. For example, with clients "100" and "205", max
			// becomes 205 and 206 is proposed. With no clients, or all below 100, 100 is proposed.
			// This overwrites the designer default "200".
			foreach(SyroZa.Renverio.Mandantenliste.Mandant om in mlist) {
				j=StrFn.val(om.name);
				if(j >= max) {
					max=j;
				}
			}
			// Neue Mandantennummer: mindestens 100,
			// ansonsten höchste vorhandene Mandantennummer um eins erhöhen
			if(max < 100) {
				max = 100;
			} else {
				max++;
			}
			
			Nummer.Text=Convert.ToString(max);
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MandantNeu));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.coBundesland = new System.Windows.Forms.ComboBox();
			this.Jahr = new System.Windows.Forms.TextBox();
			this.Monat = new System.Windows.Forms.TextBox();
			this.Nummer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.coBundesland);
			this.groupBox1.Controls.Add(this.Jahr);
			this.groupBox1.Controls.Add(this.Monat);
			this.groupBox1.Controls.Add(this.Nummer);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(236, 144);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Neuer Mandant";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 110);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Bundesland";
			// 
			// coBundesland
			// 
			this.coBundesland.FormattingEnabled = true;
			this.coBundesland.Items.AddRange(new object[] {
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
            "RheinlandPfalz",
            "Saarland",
            "Sachsen",
            "Sachsen-Anhalt",
            "Schleswig-Holstein",
            "Thüringen"});
			this.coBundesland.Location = new System.Drawing.Point(80, 106);
			this.coBundesland.Name = "coBundesland";
			this.coBundesland.Size = new System.Drawing.Size(121, 21);
			this.coBundesland.TabIndex = 6;
			this.toolTip.SetToolTip(this.coBundesland, "Bundesland auswählen");
			this.coBundesland.Validating += new System.ComponentModel.CancelEventHandler(this.Bundesland_Validating);
			// 
			// Jahr
			// 
			this.Jahr.Location = new System.Drawing.Point(80, 76);
			this.Jahr.MaxLength = 4;
			this.Jahr.Name = "Jahr";
			this.Jahr.Size = new System.Drawing.Size(40, 20);
			this.Jahr.TabIndex = 5;
			this.toolTip.SetToolTip(this.Jahr, "Erstes Jahr im neuen Mandanten");
			this.Jahr.Validating += new System.ComponentModel.CancelEventHandler(this.Jahr_Validating);
			// 
			// Monat
			// 
			this.Monat.Location = new System.Drawing.Point(80, 50);
			this.Monat.MaxLength = 2;
			this.Monat.Name = "Monat";
			this.Monat.Size = new System.Drawing.Size(40, 20);
			this.Monat.TabIndex = 3;
			this.Monat.Text = "1";
			this.toolTip.SetToolTip(this.Monat, "Erster Monat im neuen Mandanten");
			this.Monat.Validating += new System.ComponentModel.CancelEventHandler(this.Monat_Validating);
			// 
			// Nummer
			// 
			this.Nummer.Location = new System.Drawing.Point(80, 24);
			this.Nummer.Name = "Nummer";
			this.Nummer.Size = new System.Drawing.Size(80, 20);
			this.Nummer.TabIndex = 1;
			this.Nummer.Text = "200";
			this.toolTip.SetToolTip(this.Nummer, "Mandantennummer (empfohlen: drei- bis fünfstellige Zahl)");
			this.Nummer.Validating += new System.ComponentModel.CancelEventHandler(this.Nummer_Validating);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(14, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(27, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "&Jahr";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(37, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Mo&nat";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(14, 27);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "&Mandant";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.OK.Location = new System.Drawing.Point(92, 162);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(75, 23);
			this.OK.TabIndex = 1;
			this.OK.Text = "&OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(173, 162);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "&Abbrechen";
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// MandantNeu
			// 
			this.AcceptButton = this.OK;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(269, 197);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MandantNeu";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Neuen Mandanten anlegen";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// OK has DialogResult.None, so every early return leaves the dialog open. Only the last
		/// line closes it with OK.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			
			string pfad=renverio.path;

			// The client file is named after the number inside renverio.path, so "206" becomes
			// <path>\206.sal. This existence check is the only place that refuses a number already
			// in use.
			pfad=Path.Combine(pfad,Nummer.Text+".sal");
			if(System.IO.File.Exists(pfad)) {
				MessageBox.Show("Datei mit diesem Dateinamen existiert bereits im Mandantenverzeichnis.\nBitte wählen Sie eine andere Mandantennummer aus.","Mandantennummer bereits vergeben",MessageBoxButtons.OK,MessageBoxIcon.Information);
				Nummer.Focus();
				return;
			}

			// Relies on Jahr and Monat holding numbers. Convert.ToInt32 throws on other text, and
			// nothing here catches it.
			int j=System.Convert.ToInt32(Jahr.Text);
			int month=System.Convert.ToInt32(Monat.Text);
			if(month <= 0) {
				month=1;
			}


			// Jahr kann nicht mehr als ein Jahr zurückliegen..
			if(j < renverio.programmjahr-1 && Nummer.Text != renverio.programmjahr.ToString()) {
				MessageBox.Show("Zurückliegendes Jahr "+j.ToString()+" kann nicht mehr angelegt werden.\n",
					"Jahr liegt zu weit zurück",MessageBoxButtons.OK,MessageBoxIcon.Information);							
				return;
			}
			// ..dann aber im Januar anlegbar
			if(j < renverio.programmjahr-1 && month == 2) {
				month = 1;
			}

			// Mandant nur im Januar anlegbar
			if(renverio.cert && month > 1 && month != 10 && j != 2010) {
				MessageBox.Show("Ein neuer Mandant kann nur mit Monat 1 (Januar) angelegt werden.\n",
					"Mandant nur im Januar anlegbar",MessageBoxButtons.OK,MessageBoxIcon.Information);							
				return;
			}


			// The fst fields below are written after create(), so they apply to the newly created
			// client.
			renverio.close();

			renverio.create(pfad,j,month);
			renverio.fst.ma.name1=Nummer.Text;
			renverio.fst.listname="Neu";

			// Inverse of the constructor mapping. Index 0 or -1 (no selection) falls back to
			// Nordrhein-Westfalen.
			switch(coBundesland.SelectedIndex){
				case 1:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.BadenWuerttemberg;
					break;
				case 2:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Bayern;
					break;
				case 3:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Berlin;
					break;
				case 4:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Brandenburg;
					break;
				case 5:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Bremen;
					break;
				case 6:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Hamburg;
					break;
				case 7:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Hessen;
					break;
				case 8:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.MecklenburgVorpommen;
					break;
				case 9:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Niedersachsen;
					break;
				case 10:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.NordrheinWestfalen;
					break;
				case 11:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.RheinlandPfalz;
					break;
				case 12:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Saarland;
					break;
				case 13:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Sachsen;
					break;
				case 14:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.SachsenAnhalt;
					break;
				case 15:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Schleswig_Holstein;
					break;
				case 16:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.Thueringen;
					break;
				default:
					renverio.fst.bundesland=SyroZa.Fst.Bundesland.NordrheinWestfalen;
					break;
			}
			// Derived from the state, so it must follow the switch.
			renverio.fst.kistregel=SyroZa.Fst.kistregelFuer(renverio.fst.bundesland);

			
			// Setting DialogResult on a modally shown form closes it.
			DialogResult=System.Windows.Forms.DialogResult.OK;

		}

		/// <summary>
		/// Accepts years from 2006 up to programmjahr. With programmjahr 2010, 2005 and 2011 are
		/// both rejected, and non-numeric text ends in the catch.
		/// </summary>
		private void Jahr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int n=-1;
			// Clearing first lets a corrected value remove the error icon.
			errorProvider.SetError(Jahr,"");
			try {
				n=System.Convert.ToInt32(Jahr.Text);
				if(n < 2006 || n > renverio.programmjahr) {
					e.Cancel=true;
					errorProvider.SetError(Jahr,
						"Dieses Jahr kann mit dieser Programmversion nicht angelegt werden. Bitte ggf. aktuelles Update installieren.");
				}
			} catch {
				e.Cancel=true;
				errorProvider.SetError(Jahr,"Bitte eine Jahreszahl eingeben.");
			}
		}

		/// <summary>
		/// Accepts 1 to 12. Text that is empty or not a number ends in the catch.
		/// </summary>
		private void Monat_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int n=-1;
			errorProvider.SetError(Monat,"");
			try {
				n=System.Convert.ToInt32(Monat.Text);
				if(n < 1 || n > 12) {
					e.Cancel=true;
					errorProvider.SetError(Monat,
						"Ungültige Monatsangabe.");
				}
			} catch {
				e.Cancel=true;
				errorProvider.SetError(Monat,"Bitte Monat eingeben.");
			}
		
		}

		/// <summary>
		/// The checks run one after another, and a later message overwrites an earlier one. "12"
		/// fails the length check. "0123" passes it, but parses to 123 and "123" differs from the
		/// text. "abc" or "" throws in Convert.ToInt32 and gets the catch message.
		/// </summary>
		private void Nummer_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			errorProvider.SetError(Nummer,"");
			try {
				if(Nummer.Text==null || Nummer.Text=="") {
					e.Cancel=true;
					errorProvider.SetError(Nummer,
						"Bitte Mandantennummer eingeben.");
				}
				if(Nummer.Text.Length < 3 || Nummer.Text.Length > 5) {
					e.Cancel=true;
					errorProvider.SetError(Nummer,
						"Mandantennummer sollte drei- bis fünfstellig sein.");
				}
				long n=Convert.ToInt32(Nummer.Text);
				if(n.ToString()!=Nummer.Text) {
					e.Cancel=true;
					errorProvider.SetError(Nummer,
						"Bitte geben Sie eine drei- bis fünfstellige Zahl als Mandantennummer ein.");
				}
			} catch {
				e.Cancel=true;
				errorProvider.SetError(Nummer,"Bitte Mandantennummer eingeben.");
			}
		
		}

		/// <summary>
		/// Index 0 ("Unbekannt") or -1 shows a message box and cancels, so focus stays on the combo
		/// box until a real state is chosen.
		/// </summary>
		private void Bundesland_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			errorProvider.SetError(coBundesland,"");
			if(coBundesland.SelectedIndex <= 0) {
				MessageBox.Show("Es muss ein Bundesland angegeben werden", "Das Bundeland 'unbekannt' gibt es nicht", MessageBoxButtons.OK,MessageBoxIcon.Warning);
				e.Cancel=true;
				errorProvider.SetError(coBundesland,"Bundesland darf nicht 'unbekannt'sein");
			 } 
		}
	}
}
