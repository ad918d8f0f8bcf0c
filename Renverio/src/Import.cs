/*
 * Dialog that lists the clients (Mandanten) found in an older installation's folder and converts
 * the chosen one into a new client file. The constructor checks drive letters C to Z for a fixed
 * folder, hands the first match to RenverioPap.Convert and fills the list box with its client
 * names. Ok_Click, also reached by double-click, reads the selected old client and asks before
 * replacing an existing or currently open file with the same number. It then creates a new
 * SyroZa.Renverio file, copies company and employee data into it, and reopens the shared renverio
 * instance on the new file. The two static helpers each fill one salary or deduction slot and map
 * a wage-type name to its number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BC;
using SyroZa;
using System.IO;

namespace Renverio
{
	/// <summary>
	/// Summary description for Import.
	/// </summary>
	public class Import : Form
	{
		/// <summary>
		/// Assigned only when the folder was found; it is reset to null if reading the client list
		/// throws.
		/// </summary>
		private RenverioPap.Convert convert;
		/// <summary>
		/// The client currently open in the application; Ok_Click closes it and reopens it on the
		/// imported file.
		/// </summary>
		private SyroZa.Renverio renverio;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button Ok;
		private System.Windows.Forms.ListBox Mand;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;


		public Import(SyroZa.Renverio renverio)
		{
			this.renverio = renverio;
			
			// Must run before the try block, because the loop and the catch both use Mand and Ok.
			InitializeComponent();
	
			try
			{
				string path = null;
				// The first drive that has the folder is used; if D and E both have it, D wins.
				for (char drive='C'; drive<='Z'; drive++)
				{
					if(Directory.Exists(drive+":\\RENVATEC\\RENVERIO\\MANDANT"))
					{
						path = drive+":\\RENVATEC\\RENVERIO\\MANDANT";
						break;
					}
				}
				if (path == null)
				{
					MessageBox.Show("Es konnte keine Installation der Vorgängerversion gefunden werden. Bitte wenden Sie sich ggf. an die Hotline.",
						"Vorgängerversion nicht gefunden",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					// Leaves the list empty and convert null.
					return;
				}
				convert = new RenverioPap.Convert(path);
				// Names are added in convert's index order, so Mand.SelectedIndex can be passed
				// straight back to convert.getMandant.
				for (int i=0; i<convert.getNMandanten(); i++)
				{
					this.Mand.Items.Add(convert.getMandName(i));
				}
			}
			catch (Exception e)
			{
				// Clears any partly filled list and disables OK, so Ok_Click cannot run with a
				// null convert after this failure.
				convert = null;
				this.Mand.Items.Clear();
				Ok.Enabled = false;
				
				MessageBox.Show("Fehler beim Einlesen der Mandantenliste. " +
					"Wenden Sie sich zur Konvertierung ggf. an den Support. Fehlermeldung:\n\n"
					+e.Message.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}




		private void Ok_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which includes an empty list.
			if (Mand.SelectedIndex<0)
			{
				MessageBox.Show("Kein Mandant gewählt. Bitte wählen Sie den zu ladenden " +
					"Mandanten aus der Liste.","Kein Mandant gewählt",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			RenverioPap.Convert.Renverio old;
			try
			{
				old = convert.getMandant(Mand.SelectedIndex);
			}
			catch (Exception fex)
			{
				MessageBox.Show("Fehler beim Einlesen des alten Mandanten. " +
					"Wenden Sie sich zur Konvertierung ggf. an den Support. Fehlermeldung:\n\n"
					+fex.Message.ToString(),"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			

			SyroZa.Renverio mand;

			// The file is named after the old client number and placed in the current client's
			// folder; path "X" and number "17" give "X\17.sal".
			string maFilename = renverio.path+"\\"+old.mandNr+".sal";

			// Compared case-insensitively; when the open client is the one being replaced, it is
			// closed before its file is deleted.
			if (renverio.maName.ToUpper() == old.mandNr.ToUpper())
			{
				if (MessageBox.Show("Mandantendatei \"" + maFilename + "\" ist gerade geöffnet. " +
					"Soll der geöffnete Mandant überschrieben werden?","Mandant überschreiben?",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					return;

				renverio.close();
				renverio.delete(maFilename);
			}
			else if (File.Exists(maFilename))
			{
				// Any other existing file with this name is deleted only after the user agrees.
				if (MessageBox.Show("Mandantendatei \"" + maFilename + "\" existiert bereits. " +
					"Soll die bestehende Datei überschrieben werden?",
					"Mandant überschreiben?",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					return;

				renverio.delete(maFilename);
			}


			mand = new SyroZa.Renverio(renverio.path);
		
			// The new client is created for January of the year set below, and all imported people
			// go into that month.
			int maMonat = 1;
			int maJahr = 2006;	// Jahr der Umstellung!
			mand.create(maFilename,maJahr,maMonat);
			// Company data is copied field by field; the federal state is fixed to Bayern and is
			// not taken from the old record.
			mand.fst.ma.vorsatz = old.fst.vorsatz;
			mand.fst.ma.name1 = old.fst.name;
			mand.fst.ma.strasse = old.fst.strasse;
			mand.fst.ma.plz = old.fst.plz;
			mand.fst.ma.ort = old.fst.ort;
			mand.fst.bundesland = SyroZa.Fst.Bundesland.Bayern;
			mand.fst.bnr = old.fst.betriebsnr;
			mand.fst.stnr = old.fst.stnr;
			mand.fst.bank.holder = old.fst.auftraggeber;
			mand.fst.bank.bankcode = old.fst.blz;
			mand.fst.bank.account = old.fst.kto;
			mand.fst.ber.name1 = old.fst.berName;
			mand.fst.ber.titel = old.fst.berTitel;
			mand.fst.ber.strasse = old.fst.berStrasse;
			mand.fst.ber.plz = old.fst.berPlz;
			mand.fst.ber.ort = old.fst.berOrt;
			mand.fst.kistregel = old.fst.kistRegel;
			mand.fst.kistpausch = old.fst.kistPausch;
			mand.fst.kistrk = old.fst.kistAntRk;
			mand.fst.umlagestufe = old.fst.umlagestufe;


			// Each old employee becomes a new person in mand.monate.letzter, created with
			// mand.fst.kistrk, so the company fields above must be set before this loop.
			for (int i=0; i<old.personen.Count; i++)
			{
				RenverioPap.Convert.Person op = (RenverioPap.Convert.Person)old.personen[i];
				Person anr = mand.monate.letzter.personen.neu(op.key,mand.fst.kistrk);
				anr.listname = op.listname;
				anr.nr = op.nr;
				// name takes listname as well; op.name goes to anschrift.name1 below.
				anr.name = op.listname;
				An an = anr.an;

				// The old flag is only true or false, so true maps to staendig and false to keine.
				an.gleitzone = (op.gleitzone ? An.Gleitzone.staendig : An.Gleitzone.keine);
				an.bgs = op.bgs;
				an.pgs = op.pgs;
				an.check_u1 = op.u1;
				an.check_u2 = op.u2;
				an.eltern = op.elterneigens;
				an.rveigenanteil = op.eigenantRv;
				an.kkasse = op.kk;
				an.umlagekasse = op.kkUml;
				an.taetigkeit = op.taetigkeit;

		
				an.b1 = op.b1;
				an.b2 = op.b2;
				an.stkl = op.stkl;
				an.tabelleB = op.tabelleB;
				an.kifb = op.kifb;
				an.fb = op.freibLtLstk;
				an.hinzu = op.hinzurechng;
				// The old number is cast directly to the new enum, so both must use the same
				// numeric values.
				an.religion = (SyroZa.An.Religion)op.religion;
				an.religionEhegatte = (SyroZa.An.Religion)op.religionEheg;
				an.versorgFb = op.versorgFb;
				an.nationalitaet = op.nationalitaet;

				anr.anschrift.vorname = op.vorname;
				anr.anschrift.name1 = op.name;
				anr.anschrift.strasse = op.strasse;
				anr.anschrift.plz = op.plz;
				anr.anschrift.ort = op.ort;
				anr.rvsnr = op.rvnr;

				// Each date is parsed as dd.MM.yyyy on its own; any exception sets that date to
				// new DateTime(0) without stopping the person's import.
				try
				{
					anr.geburtstag = StrFn.convertStringToDateTime(op.geburtstag,"dd.MM.yyyy");
				}
				catch
				{
					anr.geburtstag = new DateTime(0);
				}
				try
				{
					an.eintritt = StrFn.convertStringToDateTime(op.eintritt,"dd.MM.yyyy");
				}
				catch
				{
					an.eintritt = new DateTime(0);
				}
				try
				{
					an.austritt = StrFn.convertStringToDateTime(op.austritt,"dd.MM.yyyy");
				}
				catch
				{
					an.austritt = new DateTime(0);
				}
				anr.bankGehalt.account = op.kto;
				anr.bankGehalt.bankcode = op.blz;
				anr.bankGehalt.institute = op.institut;
				anr.bankGehalt.holder = op.inhaber;
				anr.bankGehalt.reason = op.zweck;
			
				
				// Eight fixed salary slots map to bezuege 0 to 7; only one deduction is imported,
				// into nettoabzuege slot 0.
				ImportGehaltsposten(0,mand,an,	op.st1,		op.betrag1,		op.la1);
				ImportGehaltsposten(1,mand,an,	op.st2,		op.betrag2,		op.la2);
				ImportGehaltsposten(2,mand,an,	op.st3,		op.betrag3,		op.la3);
				ImportGehaltsposten(3,mand,an,	op.st4,		op.betrag4,		op.la4);
				ImportGehaltsposten(4,mand,an,	op.st5,		op.betrag5,		op.la5);
				ImportGehaltsposten(5,mand,an,	op.st6,		op.betrag6,		op.la6);
				ImportGehaltsposten(6,mand,an,	op.st7,		op.betrag7,		op.la7);
				ImportGehaltsposten(7,mand,an,	op.st8,		op.betrag8,		op.la8);
				ImportAbzugsposten(0,mand,an,	op.abzug1,	op.laabz1);
				// Created only after every field and slot is set; the instance is not stored.
				Berechnung brutto = new Berechnung(anr,an,mand,mand.monate.letzter);
			}

			// The new file is closed before the dialog closes and the shared instance switches to
			// it.
			mand.close();

			Close();

			renverio.close();
			renverio.open(maFilename);
		}




		/// <summary>
		/// Fills bezuege slot i. A non-zero st makes st and betrag a count and a unit price, with
		/// the amount as their product divided by 100 (integer division): st 150 and betrag 2000
		/// give 3000. Otherwise betrag is the amount itself. A zero amount returns before the
		/// lookup, so lohnart stays unchanged. In the loop, a case-insensitive name match with la
		/// sets lohnart and stops the loop. Otherwise the last type named GEHALT is used, and if
		/// neither exists lohnart is left as it was.
		/// </summary>
		private static void ImportGehaltsposten(int i, SyroZa.Renverio n, An an, long st, long betrag, string la)
		{
			Gehaltsposten gp = an.bezuege[i];

			gp.typ = Lohnart.Typ.Bezug;

			if (st != 0)
			{
				gp.stAnz = st;
				gp.stLohn = betrag;
				gp.betrag = gp.stAnz * gp.stLohn / 100;
			}
			else
			{
				gp.betrag = betrag;
				gp.stAnz = 0;
				gp.stLohn = 0;
			}


			if (gp.betrag == 0)
				return;


			foreach (int lartnr in n.lohnarten.Keys)
			{
				if (n.lohnarten[lartnr].name.ToUpper() == "GEHALT")
				{
					gp.lohnart = lartnr;
				}
				if (n.lohnarten[lartnr].name.ToUpper() == la.ToUpper())
				{
					gp.lohnart = lartnr;
					break;
				}
			}
		}
			






		/// <summary>
		/// Deduction counterpart of ImportGehaltsposten: betrag is always the amount, and the
		/// fallback wage type is the one named ABZUG.
		/// </summary>
		private static void ImportAbzugsposten(int i, SyroZa.Renverio n, An an, long betrag, string la)
		{
			Gehaltsposten gp = an.nettoabzuege[i];

			gp.typ = Lohnart.Typ.Abzug;
			gp.betrag = betrag;
			gp.stAnz = 0;
			gp.stLohn = 0;

			if (gp.betrag == 0)
				return;

			foreach (int lartnr in n.lohnarten.Keys)
			{
				if (n.lohnarten[lartnr].name.ToUpper() == "ABZUG")
				{
					gp.lohnart = lartnr;
				}
				if (n.lohnarten[lartnr].name.ToUpper() == la.ToUpper())
				{
					gp.lohnart = lartnr;
					break;
				}
			}
		}








		/// <summary>
		/// Double-clicking an item runs the same import as the OK button.
		/// </summary>
		private void Mand_DoubleClick(object sender, System.EventArgs e)
		{
			Ok_Click(sender, e);
		}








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
		/// Cancel carries DialogResult.Cancel and is the CancelButton, so Esc closes the dialog
		/// without importing. OK is the AcceptButton, so Enter runs Ok_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Import));
			this.Ok = new System.Windows.Forms.Button();
			this.Mand = new System.Windows.Forms.ListBox();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Ok
			// 
			this.Ok.Location = new System.Drawing.Point(266, 281);
			this.Ok.Name = "Ok";
			this.Ok.Size = new System.Drawing.Size(75, 23);
			this.Ok.TabIndex = 3;
			this.Ok.Text = "&OK";
			this.Ok.UseVisualStyleBackColor = true;
			this.Ok.Click += new System.EventHandler(this.Ok_Click);
			// 
			// Mand
			// 
			this.Mand.FormattingEnabled = true;
			this.Mand.Location = new System.Drawing.Point(12, 27);
			this.Mand.Name = "Mand";
			this.Mand.Size = new System.Drawing.Size(236, 277);
			this.Mand.TabIndex = 1;
			this.Mand.DoubleClick += new System.EventHandler(this.Mand_DoubleClick);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(266, 252);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "&Abbrechen";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Importierbare Mandanten:";
			// 
			// Import
			// 
			this.AcceptButton = this.Ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(355, 316);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Mand);
			this.Controls.Add(this.Ok);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Import";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Mandant importieren";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
