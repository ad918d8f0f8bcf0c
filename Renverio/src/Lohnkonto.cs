/*
 * Builds payroll ledger reports for one person and year from a Windows Forms dialog. There are
 * four kinds: a fixed-width tax text with an RTF copy filled from a template, an SV ledger of
 * four-line monthly blocks with supplementary sections, semicolon-separated examination rows with
 * master data and wage-type sums, and an index XML for those files. Button handlers set the
 * instance flags mitLSt, mehrjaehrig and alle, then call lohnkonto, which fills the template or
 * hands over to lohnkonto_sv. The flags, the running totals ls and ks, and the paging counter
 * kzeile are shared fields, so each report depends on the handler setting them right before the
 * call and resetting them afterwards. Most handlers then call pruefeRegistrierung, which may blank
 * or replace the output before it is written via SyroZa.Rtf, and keep the resulting path in
 * filename.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Security.Cryptography;
using System.Security;
using System.Data;
using System.Diagnostics;
using System.Security.Principal;
using PDF;

using BC;

namespace Renverio
{
	/// <summary>
	/// Zusammenfassung für Lohnkonto.
	/// </summary>
	public class Lohnkonto : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Word;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Context handed in by the constructor: the data store, the selected month and the
		/// selected person. monat supplies the year for most reports, and for the SV ledger it also
		/// supplies the last month printed.
		/// </summary>
		protected SyroZa.Renverio renverio;
		protected SyroZa.Monat monat;
		protected SyroZa.Person person;
		private System.Windows.Forms.Button Anzeigen;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Button button1;
		public long bb;
		private System.Windows.Forms.Button LASummen;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Path returned by the most recent SyroZa.Rtf write in any handler; each click overwrites
		/// it.
		/// </summary>
		public string filename;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button LohnkontoSV;
		private System.Windows.Forms.Button Editor;
		/// <summary>
		/// Read by druckeZeile and lohnkonto_sv to decide whether tax lines from druckeZeileLSt
		/// follow each SV block. lohnkonto_sv sets it to false before its month loop.
		/// </summary>
		private bool mitLSt;
		/// <summary>
		/// When true, lohnkonto_sv, GetEinAustritt and the supplementary sections also take months
		/// of earlier years, and the ledger period reads "ab" the first stored month. Handlers set
		/// it only around the call and reset it afterwards.
		/// </summary>
		private bool mehrjaehrig;
		/// <summary>
		/// When true, lohnkonto in SV mode prints a ledger for every person of monat.personen and
		/// ignores the person argument.
		/// </summary>
		private bool alle;

		/// <summary>
		/// Period text for the SV ledger header; block and the final page break reuse it for the
		/// follow-up page header.
		/// </summary>
		private string lktoZeitraum;
		/// <summary>
		/// Line count on the current SV ledger page. lohnkonto_sv starts it at 15 for its header,
		/// and block adds 5 per printed block.
		/// </summary>
		private int kzeile;
		/// <summary>
		/// Page length in lines, used by block and by the last page-break check in lohnkonto_sv.
		/// </summary>
		private int zeilenproseite = 81;

		/// <summary>
		/// Running SV and tax totals for the ledger being built. lohnkonto_sv clears them via
		/// lsLoeschen, druckeZeile and druckeZeileLSt add to them, and the "Summe" lines print
		/// them.
		/// </summary>
		private lktsumme ls;
		/// <summary>
		/// Employee name for the SV ledger header, padded to 46 characters. block trims it for the
		/// follow-up page header.
		/// </summary>
		private string ANname = "";
		private System.Windows.Forms.Button alleAnzeigen;
		private System.Windows.Forms.Button alleTest;
		private System.Windows.Forms.LinkLabel Hilfe;
		/// <summary>
		/// Contribution buckets filled by suBeitrag. lohnkonto_sv also resets ks.rvp, adds each
		/// month's rvp to it, and stores the printed RV base total in rvplkto.
		/// </summary>
		private beitragsumme ks;

		/// <summary>
		/// Stores the context and a zeroed totals struct before the controls are built. groupBox3,
		/// which holds the SV ledger buttons, is made visible explicitly when renverio.cert is set.
		/// </summary>
		public Lohnkonto(SyroZa.Renverio renverio, SyroZa.Monat monat, SyroZa.Person person)
		{
			this.renverio = renverio;
			this.monat = monat;
			this.person = person;
			ls = new lktsumme();
			InitializeComponent();
			if (renverio.cert)
			{
				groupBox3.Visible = true;
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lohnkonto));
			this.Word = new System.Windows.Forms.Button();
			this.Anzeigen = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.LASummen = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.alleAnzeigen = new System.Windows.Forms.Button();
			this.alleTest = new System.Windows.Forms.Button();
			this.Editor = new System.Windows.Forms.Button();
			this.LohnkontoSV = new System.Windows.Forms.Button();
			this.Hilfe = new System.Windows.Forms.LinkLabel();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// Word
			// 
			this.Word.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Word.Location = new System.Drawing.Point(118, 19);
			this.Word.Name = "Word";
			this.Word.Size = new System.Drawing.Size(86, 23);
			this.Word.TabIndex = 1;
			this.Word.Text = "&Word";
			this.Word.Click += new System.EventHandler(this.Word_Click);
			// 
			// Anzeigen
			// 
			this.Anzeigen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Anzeigen.Location = new System.Drawing.Point(19, 19);
			this.Anzeigen.Name = "Anzeigen";
			this.Anzeigen.Size = new System.Drawing.Size(86, 23);
			this.Anzeigen.TabIndex = 0;
			this.Anzeigen.Text = "&Anzeigen";
			this.Anzeigen.Click += new System.EventHandler(this.Anzeigen_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(274, 165);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "&Zurück";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(17, 28);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(186, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "&Prüfungsdaten (DLS)";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.ErstellePruefCD);
			// 
			// LASummen
			// 
			this.LASummen.Location = new System.Drawing.Point(17, 57);
			this.LASummen.Name = "LASummen";
			this.LASummen.Size = new System.Drawing.Size(187, 23);
			this.LASummen.TabIndex = 5;
			this.LASummen.Text = "&Lohnartensummen";
			this.LASummen.UseVisualStyleBackColor = true;
			this.LASummen.Click += new System.EventHandler(this.LASummen_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Anzeigen);
			this.groupBox1.Controls.Add(this.Word);
			this.groupBox1.Location = new System.Drawing.Point(37, 156);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(217, 59);
			this.groupBox1.TabIndex = 9;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Lohnkonto";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.button1);
			this.groupBox2.Controls.Add(this.LASummen);
			this.groupBox2.Location = new System.Drawing.Point(37, 18);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(217, 100);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "PrüfCD u.a.";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.alleAnzeigen);
			this.groupBox3.Controls.Add(this.alleTest);
			this.groupBox3.Controls.Add(this.Editor);
			this.groupBox3.Controls.Add(this.LohnkontoSV);
			this.groupBox3.Location = new System.Drawing.Point(37, 221);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(217, 93);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Lohnkonto - SV";
			// 
			// alleAnzeigen
			// 
			this.alleAnzeigen.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.alleAnzeigen.Location = new System.Drawing.Point(19, 19);
			this.alleAnzeigen.Name = "alleAnzeigen";
			this.alleAnzeigen.Size = new System.Drawing.Size(86, 23);
			this.alleAnzeigen.TabIndex = 3;
			this.alleAnzeigen.Text = "&Alle Anzeigen";
			this.alleAnzeigen.Click += new System.EventHandler(this.alleAnzeigen_Click);
			// 
			// alleTest
			// 
			this.alleTest.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.alleTest.Location = new System.Drawing.Point(117, 48);
			this.alleTest.Name = "alleTest";
			this.alleTest.Size = new System.Drawing.Size(86, 23);
			this.alleTest.TabIndex = 2;
			this.alleTest.Text = "&Alle Test";
			this.alleTest.Visible = false;
			this.alleTest.Click += new System.EventHandler(this.alleTest_Click);
			// 
			// Editor
			// 
			this.Editor.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Editor.Location = new System.Drawing.Point(118, 19);
			this.Editor.Name = "Editor";
			this.Editor.Size = new System.Drawing.Size(85, 23);
			this.Editor.TabIndex = 1;
			this.Editor.Text = "&Editor";
			this.Editor.Click += new System.EventHandler(this.Editor_Click);
			// 
			// LohnkontoSV
			// 
			this.LohnkontoSV.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.LohnkontoSV.Location = new System.Drawing.Point(19, 48);
			this.LohnkontoSV.Name = "LohnkontoSV";
			this.LohnkontoSV.Size = new System.Drawing.Size(86, 23);
			this.LohnkontoSV.TabIndex = 0;
			this.LohnkontoSV.Text = "&Seit Beginn";
			this.LohnkontoSV.Visible = false;
			this.LohnkontoSV.Click += new System.EventHandler(this.LohnkontoSV_Click);
			// 
			// Hilfe
			// 
			this.Hilfe.AutoSize = true;
			this.Hilfe.Location = new System.Drawing.Point(274, 248);
			this.Hilfe.Name = "Hilfe";
			this.Hilfe.Size = new System.Drawing.Size(28, 13);
			this.Hilfe.TabIndex = 12;
			this.Hilfe.TabStop = true;
			this.Hilfe.Text = "Hilfe";
			this.Hilfe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Hilfe_LinkClicked);
			// 
			// Lohnkonto
			// 
			this.AcceptButton = this.Word;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(371, 336);
			this.Controls.Add(this.Hilfe);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Lohnkonto";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lohnkonto, PrüfCD, u.a.";

			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region "gemeinsame Funktionen"
		/// <summary>
		/// Returns false when the report must be suppressed. Years up to 2007 are not checked. For
		/// later years without a registration for monat.jahr, a previous-year registration allows
		/// months up to 3, and no registration allows months up to 2. Each unregistered path shows
		/// a notice first. Example: year 2009, only 2008 registered, month 4 → information message,
		/// expiry message, false.
		/// </summary>
		private bool pruefeRegistrierung()
		{
			if (monat.jahr > 2007)
			{
				if (!Registrierung.isRegistered(renverio, monat.jahr))
				{
					// für kommendes Jahr ...
					if (Registrierung.isRegistered(renverio, monat.jahr - 1))
					{
						MessageBox.Show("\nHinweis zur Registrierung:\n\n"
							+ "  Regristriernummer für Vorjahr vorhanden aber\n"
							+ "  keine Registriernummer für das lfd. Jahr.\n  \n"
							+ "  Die Funktionalität ist eingeschränkt. Das Lohnkonto\n"
							+ "  wird nur bis März angezeigt. Bitte neue Reg. Nr.\n"
							+ "  anfordern unter www.lohnregistrierung.example\n\n", "Hinweis zur Registrierung für das lfd. Jahr",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						// Previous-year registration only: months 1 to 3 pass after the notice.
						// From month 4 a second message follows and the check fails.
						if (monat.monat > 3)
						{
							MessageBox.Show("\nAbgelaufene Registriernummer:\n\n"
							+ "  Die Regristriernummer ist nicht mehr gültig.\n"
							+ "  Bitte neue Reg. Nr. anfordern unter\n"
							+ "  www.lohnregistrierung.example\n\n", "Hinweis zur Registrierung für das lfd. Jahr",
							  MessageBoxButtons.OK, MessageBoxIcon.Information);
							return false;
						}
					}
					else
					{
						MessageBox.Show("\nHinweis zur Registrierung:\n\n"
							+ "  Das Programm ist nicht registriert.\n"
							+ "  Ausgabe des Lohnkontos nur bis Februar möglich.\n"
							+ "  Bitte neue Reg. Nr. anfordern von der\n"
							+ "  Webseite www.lohnregistrierung.example\n\n", "Hinweis zur Registrierung",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						// No registration for either year: months 1 and 2 pass after the notice,
						// later months fail.
						if (monat.monat > 2)
						{
							return false;
						}
					}
				}
			}
			return true;
		}
		#endregion

		#region "Taster"
		/// <summary>
		/// Builds the tax ledger first and checks registration afterwards. On failure both outputs
		/// are emptied, so an empty RTF document is written instead of the ledger.
		/// </summary>
		private void Word_Click(object sender, System.EventArgs e)
		{
			string vorlage = "";
			// vorlage is "" rather than "svkto", so lohnkonto builds the tax ledger; only the
			// template-filled RTF in lkontort is written below.
			lohnkonto(renverio, monat.jahr, person, ref vorlage, out string lkontort, false);
			if (!pruefeRegistrierung())
				vorlage = lkontort = "";
			filename = SyroZa.Rtf.write(lkontort);
		}

		/// <summary>
		/// Without renverio.cert, shows the plain tax ledger after the registration check. With
		/// cert, shows the multi-year SV ledger and does not check registration.
		/// </summary>
		private void Anzeigen_Click(object sender, System.EventArgs e)
		{
			string vorlage = "";
			bool ok = true;
			// With renverio.cert set, the SV account is shown instead and the registration check is
			// skipped entirely.
			if (!renverio.cert)
				lohnkonto(renverio, monat.jahr, person, ref vorlage, out _, false);
			else
			{
				// lohnkonto_sv reads mitLSt and mehrjaehrig, so both must be set before the call.
				// The "svkto" value in vorlage switches lohnkonto into SV mode.
				mitLSt = false;
				vorlage = "svkto";
				mehrjaehrig = true;
				lohnkonto(renverio, monat.jahr, person, ref vorlage, out _, false);
				// Resetting mehrjaehrig keeps later reports limited to one year unless their
				// handler sets it again.
				mehrjaehrig = false;
			}
			if (!renverio.cert)
				ok = pruefeRegistrierung();
			if (!ok)
				vorlage = "";
			// The ledger is written as a .txt file; an emptied vorlage yields an empty file.
			filename = SyroZa.Rtf.writeExt(vorlage, "txt");
		}

		/// <summary>
		/// Passing "svkto" in vorlage makes lohnkonto delegate to lohnkonto_sv, and the same
		/// variable returns the ledger text. The ledger covers all stored months up to monat
		/// because mehrjaehrig is set for the call.
		/// </summary>
		private void LohnkontoSV_Click(object sender, System.EventArgs e)
		{
			string vorlage = "svkto";
			mitLSt = false;
			mehrjaehrig = true;
			lohnkonto(renverio, monat.jahr, person, ref vorlage, out _, false);
			mehrjaehrig = false;
			// An unregistered program gets a short notice in place of the ledger, written to the
			// same kind of file.
			if (!pruefeRegistrierung())
				vorlage = "Keine Auswertung.\nProgramm ist nicht registriert.";
			filename = SyroZa.Rtf.writeExt(vorlage, "txt");
		}
		
		/// <summary>
		/// Same as LohnkontoSV_Click, except mehrjaehrig is left as it is, so with its normal false
		/// value the ledger covers only monat.jahr.
		/// </summary>
		private void Editor_Click(object sender, System.EventArgs e)
		{
			string vorlage = "svkto";
			mitLSt = false;
			lohnkonto(renverio, monat.jahr, person, ref vorlage, out _, false);
			if (!pruefeRegistrierung())
				vorlage = "Keine Auswertung.\nProgramm ist nicht registriert.";
			filename = SyroZa.Rtf.writeExt(vorlage, "txt");
		}

		/// <summary>
		/// Sets both flags and reuses LohnkontoSV_Click, which sets and resets mehrjaehrig itself.
		/// alle must be reset here, or later single-person ledgers would print every person.
		/// </summary>
		private void alleTest_Click(object sender, System.EventArgs e)
		{
			mehrjaehrig = true;
			alle = true;
			LohnkontoSV_Click(sender, e);
			mehrjaehrig = false;
			alle = false;
		}

		/// <summary>
		/// Renders text into a PDF one WriteLine per input line after CRLF is normalised to LF. The
		/// PDF string is encoded with code page 1252 and written through SyroZa.Rtf.writeExt as a
		/// .pdf, and the path is stored in filename.
		/// </summary>
		private void WritePFDFile(string text)
		{
			PDF_Writer pdf = new PDF_Writer("RENVATEC GmbH", "RENVATEC", 1, new string[] { "" });
			string[] lines = text.Replace("\r\n","\n").Split('\n');

			foreach (string line in lines)
			{
				pdf.WriteLine(10, line, 1);
			}
			byte[] pdfdata = System.Text.Encoding.GetEncoding(1252).GetBytes(pdf.CreatePDF());
			filename = SyroZa.Rtf.writeExt(pdfdata, "pdf");

		}

		/// <summary>
		/// Prints the SV ledger for every person of the selected month by setting alle around a
		/// call to LohnkontoSV_Click.
		/// </summary>
		private void alleAnzeigen_Click(object sender, System.EventArgs e)
		{
			alle = true;
			mehrjaehrig = false;
			LohnkontoSV_Click(sender, e);
			alle = false;

		}

		/// <summary>
		/// Recreates the gdpdu folder under renverio.path and runs the full examination export only
		/// to collect per-person wage-type sums. Only tlasum is written, as LohnartSummenYY.csv;
		/// the other outputs are discarded here. The folder is then opened in the shell.
		/// </summary>
		private void LASummen_Click(object sender, System.EventArgs e)
		{
			ArrayList ar = new ArrayList();
			string text = "", kto = "", rtf = "", fPstd = "", tlasum = "";
			try
			{
				// Deleting the folder removes files from earlier runs. Errors, such as a missing
				// folder or a file in use, are swallowed, and the Exists check below recreates the
				// folder if it is gone.
				Directory.Delete(Path.Combine(this.renverio.path, "gdpdu"), true);
			}
			catch {}
			if (!Directory.Exists(Path.Combine(this.renverio.path, "gdpdu")))
			{
				Directory.CreateDirectory(Path.Combine(this.renverio.path, "gdpdu"));
			}
			string pfad = Path.Combine(this.renverio.path, "gdpdu");
			string s = "";
			int jahr = monat.jahr;
			
			// Pruefungs-Cd
			pruefungsCdLohnkonten(jahr, ar, out text, out kto, out rtf, out fPstd, out tlasum);
			// Substring(2,2) takes the last two digits of a four-digit year: 2015 →
			// LohnartSummen15.csv.
			SyroZa.Rtf.write(tlasum, Path.Combine(pfad, "LohnartSummen" + jahr.ToString().Substring(2,2) + ".csv"));
			s += "LohnartSummen" + jahr.ToString().Substring(2,2) + ".csv\n";

			MessageBox.Show("Daten werden gespeichert im Pfad:\n\n" + pfad 
				+ "\n\nEs sind folgende Dateien.\n\n" 
				+ s + "\n\nIn der Datei 'LohnartSummen' sind alle Lohnarten eines Jahres summiert.\nDiese Datei kann mit Excel geöffnet werden.", "Lohnkonto mit Lohnarten", MessageBoxButtons.OK);
			try
			{
				// Opens the folder in the shell; a failure to start it is ignored.
				Process.Start(pfad);
			} catch {}

		}

		/// <summary>
		/// Asks for a year range in a PruefCD dialog. On OK it builds the DLS export through the
		/// SyroZa.DLS constructor and reports failures in a message box.
		/// </summary>
		void ErstellePruefCD(Object sender, EventArgs e)
		{
			PruefCD pruefCD = new PruefCD(renverio, monat, person);
			pruefCD.Text = "DLS-Zeitraum wählen";

			// The default start year is three years before the year of the last stored month, but
			// not earlier than the first stored month's year. Example: last year 2015, first 2014
			// → max(2012, 2014) = 2014.
			int minJahr = Math.Max(renverio.monate.letzter.jahr - 3, (renverio.monate.Count > 0) ? renverio.monate[0].jahr : 0);
			// Controls.Find with searchAllChildren finds the fields named "von" and "bis" inside
			// the dialog; indexing [0] requires that each exists.
			pruefCD.Controls.Find("von", true)[0].Text = minJahr.ToString();
			pruefCD.Controls.Find("bis", true)[0].Text = renverio.monate.letzter.jahr.ToString();
			DialogResult result = pruefCD.ShowDialog();
			if (result == DialogResult.OK)
			{
				int von = 0;
				int bis = 0;
				try
				{
					// A non-numeric entry makes int.Parse throw a FormatException, which the
					// general handler below reports.
					von = int.Parse(pruefCD.Controls.Find("von", true)[0].Text);
					bis = int.Parse(pruefCD.Controls.Find("bis", true)[0].Text);
					new SyroZa.DLS(renverio, von, bis);
				}
				catch (IOException ex)
				{
					// IOException is caught before Exception so that a locked DLS file gets its
					// own hint. Swapping the two handlers would route it to the general message.
					MessageBox.Show("Konnte DLS nicht erstellen. Möglicherweise ist eine DLS-Datei bereits geöffnet. " +
					  "Schließen Sie diese und probieren Sie es erneut. \r\n" + ex.Message);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Konnte DLS nicht erstellen. Grund: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// One wage-type total: lanr is the wage-type key, tla its name, betrag the summed amount.
		/// Because it is a struct, list entries are copied out, changed and written back by index.
		/// </summary>
		public struct JDaten
		{
			public long betrag;
			public long lanr;
			public string tla;
		}

		/// <summary>
		/// Builds one year's examination export. text collects the header and the semicolon month
		/// rows from lohnkonto in pruefCD mode, fPstd the master data rows, and tlasum the
		/// per-person wage-type lines followed by grand totals. ar receives the keys of processed
		/// persons, so a backward pass through earlier months of the year can add persons missing
		/// from the selected month without duplicates.
		/// </summary>
		void pruefungsCdLohnkonten(int jahr, ArrayList ar,
			out string text, out string kto, out string rtf, out string fPstd, out string tlasum)
		{
			rtf = "";
			kto = "";
			tlasum = "";
			string s1 = " ;";

			SyroZa.Anschrift ma = new SyroZa.Anschrift();
			// Uses the tax office address when one is set; otherwise a fresh Anschrift keeps ma
			// non-null for the ort read below.
			if (renverio.fst.fa != null) 
				ma = renverio.fst.fa;

			// First line of text: list name, town of the tax office address and tax number, each
			// followed by " ;".
			text = renverio.fst.listname + s1 + ma.ort + s1 + renverio.fst.stnr + s1 + "\r\n";
			text += "Key;Nr;Name;StKl;Faktor;KiFb;Rel;RelEG;Jahr;Mon;Brutto;"
				+ "stfr;pauStpfl;stpfl;LANr;BezArt;Bezeichnung;Betrag;LSt;SolZ;KiSt;KiStEG;P_LSt;P_SolZ;P_KiSt;P_KiStEG;"
				+ "SV_Beitrag;Netto;NettoAb;Auszahlung;ProgVor;stfrFahrt;pauFahrt;Entsch;Spesen;DoppHh;"
				+ "AG_RV;AN_RV;StfrKV;AN_SV;\r\n";

			fPstd = "Key;PNr;Vorname;Name;Titel;Vorsatz;Zusatz;Strasse;PLZ;Ort;RVNr;IdNr;ags;Geb.;Eintritt;Austritt;\r\n";
			string d, d2;

			ArrayList lartSummen = new ArrayList();
			// One entry per wage type, in the key order of renverio.lohnarten. LohnArtSummen builds
			// its list from the same keys in the same order, so index j below refers to the same
			// wage type in both lists.
			foreach (int li in renverio.lohnarten.Keys)
			{
				JDaten newJdaten = new JDaten();
				newJdaten.lanr = li;
				newJdaten.betrag = 0;
				newJdaten.tla = renverio.lohnarten[li].name;
				lartSummen.Add(newJdaten);
			}
			JDaten jdtot = new JDaten();
			// Keys come from getPersonenKeys(jahr) but are looked up in the selected month. Keys
			// without an entry there are skipped here and may be added by the backward pass below.
			foreach (string key in renverio.getPersonenKeys(jahr))
			{
				d = "";
				d2 = "";
				SyroZa.Person p = monat.personen[key];
				if (p == null) continue;
				// kto enters as something other than "svkto", so lohnkonto stays in tax mode.
				// pruefCD=true makes it return only the semicolon rows, right after its month
				// loop.
				lohnkonto(renverio, jahr, p, ref kto, out rtf, true);
				this.LohnArtSummen(renverio, jahr, p, out d2, out ArrayList ArtList);
				for (int j = 0; j < ArtList.Count; j++)
				{
					JDaten jdaten1 = new JDaten();
					jdaten1 = (JDaten)ArtList[j];
					// jdtot is a copy, so writing it back into lartSummen[j] is what keeps the
					// sum. Example: two persons with 100 and 50 on the same wage type leave 150 at
					// index j.
					jdtot = (JDaten)lartSummen[j];
					if (jdaten1.betrag != 0)
					{
						jdtot.betrag += jdaten1.betrag;
						lartSummen[j] = jdtot;
					}
				}
				this.PruefungsCdPStd(p, out d);
				ar.Add(p.key);
				// Only persons whose rows exceed 100 characters count as having data, and only
				// their rows, wage-type lines and master row are appended. ar still receives every
				// key, so persons without data are not retried in the backward pass.
				if ((kto != null) && (kto.Length > 100))
				{
					text += kto;
					tlasum += d2;
					fPstd += d;
				}
			}
			string d3 = "\r\n";
			// Adds one "Gesamtsummen;;name;amount" line per wage type with a nonzero grand total.
			for (int i = 0; i < lartSummen.Count; i++)
			{
				JDaten x = new JDaten();
				x = (JDaten)lartSummen[i];
				if (x.betrag != 0)
				{
					d3 += "Gesamtsummen;;" + x.tla + ";";
					d3 += Gehalt.tzahl12(x.betrag);
					d3 += "\r\n";
				}
			}
			tlasum += d3;
			SyroZa.Monat m = this.monat;
			// Steps back one month at a time until month 1 is done or vormonat throws. Example:
			// selected month 5 → months 4, 3, 2, 1. A selected month 1 skips the pass. Persons
			// found here get rows and master data but no wage-type lines.
			while (m.monat != 1)
			{
				try
				{
					m = renverio.monate.vormonat(m);
				}
				catch
				{
					break;
				}
				foreach (string key in m.personen.Keys)
				{
					SyroZa.Person p = m.personen[key];
					if (p == null) continue;
					// Linear search of ar: j counts the entries before a match, so j equals
					// ar.Count only when nothing matched. Example with ar = [a, b]: key b → j = 1,
					// skipped; key c → j = 2 = Count, processed.
					int j = 0;
					foreach (string k in ar)
					{
						j++;
						if (p.key.ToString() == k)
						{
							j--;
							break;
						}
					}
					if (ar.Count != j) continue;
					this.lohnkonto(renverio, jahr, p, ref kto, out rtf, true);
					if (kto.Length > 100)
					{
						ar.Add(p.key);
						d = "";
						this.PruefungsCdPStd(p, out d);
						fPstd += d;
						text += kto;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Static forwards to the Gehalt formatters, so the same number formats are available
		/// through Lohnkonto.
		/// </summary>
		public static string zahl60(long z)
		{
			return Gehalt.zahl60(z);
		}
		public static string zahl12(long z)
		{
			return Gehalt.zahl12(z);
		}
		public static string zahl8(long z)
		{
			return Gehalt.zahl8(z);
		}
		public static string zahl10(long z)
		{
			return Gehalt.zahl10(z);
		}
		public static string zahl(long z)
		{
			return Gehalt.zahl(z);
		}
		/// <summary>
		/// Deletes the tax month-row placeholders from vorlage; placeholders of other names are
		/// left in place.
		/// </summary>
		private void entferneRestMakros(ref string vorlage)
		{
			vorlage = vorlage.Replace("[M1]", "");
			vorlage = vorlage.Replace("[B1]", "");
			vorlage = vorlage.Replace("[STF]", "");
			vorlage = vorlage.Replace("[STP]", "");
			vorlage = vorlage.Replace("[LST]", "");
			vorlage = vorlage.Replace("[SOLZ]", "");
			vorlage = vorlage.Replace("[KIST]", "");
			vorlage = vorlage.Replace("[SVS]", "");
			vorlage = vorlage.Replace("[NEAB]", "");
			vorlage = vorlage.Replace("[AUSZ]", "");
		}
		/// <summary>
		/// Fills one of four placeholder sets in zeile, chosen by whether mon is empty (total
		/// versus month row) and whether ausz is the sentinel 99999999 (SV table versus tax table).
		/// The SV calls reuse the parameters by position: brutto→[BRKV], sp2→[BRRV], stpfl→[KV],
		/// lst→[RV], solz→[AV], kist→[PV], gsv→[SONST], neab→[SUM].
		/// </summary>
		private void hauptzeile(ref string zeile, string mon, long brutto, long sp2, long stpfl, long lst, long solz, long kist, long gsv, long neab, long ausz)
		{
			if (mon.Length > 0 && ausz != 99999999)
			{
				mon = mon.Trim();
				// The tax month branch uses StrFn.replaceOnce, while the other branches use
				// Replace on every occurrence. Total calls receive the whole template, so each
				// total placeholder is filled wherever it appears.
				zeile = StrFn.replaceOnce(zeile, "[M1]", mon);
				zeile = StrFn.replaceOnce(zeile, "[B1]", zahl10(brutto));
				zeile = StrFn.replaceOnce(zeile, "[STF]", zahl10(sp2));
				zeile = StrFn.replaceOnce(zeile, "[STP]", zahl10(stpfl));
				zeile = StrFn.replaceOnce(zeile, "[LST]", zahl10(lst));
				zeile = StrFn.replaceOnce(zeile, "[SOLZ]", zahl10(solz));
				zeile = StrFn.replaceOnce(zeile, "[KIST]", zahl10(kist));
				zeile = StrFn.replaceOnce(zeile, "[SVS]", zahl10(gsv));
				zeile = StrFn.replaceOnce(zeile, "[NEAB]", zahl10(neab).Trim());
				zeile = StrFn.replaceOnce(zeile, "[AUSZ]", zahl10(ausz).Trim());
			}

			else if (mon.Length == 0 && ausz != 99999999)
			{
				zeile = zeile.Replace("[GB]", zahl10(brutto).Trim());
				zeile = zeile.Replace("[GSTF]", zahl10(sp2).Trim());
				zeile = zeile.Replace("[GSTP]", zahl10(stpfl).Trim());
				zeile = zeile.Replace("[GLST]", zahl10(lst).Trim());
				zeile = zeile.Replace("[GSOLZ]", zahl10(solz).Trim());
				zeile = zeile.Replace("[GKIST]", zahl10(kist).Trim());
				zeile = zeile.Replace("[GSVS]", zahl10(gsv).Trim());
				zeile = zeile.Replace("[GNEAB]", zahl10(neab).Trim());
				zeile = zeile.Replace("[GAUSZ]", zahl10(ausz).Trim());
			}

			else if(mon.Length != 0 && ausz == 99999999)
			{
				mon = mon.Trim();
				zeile = zeile.Replace("[M1]", mon);
				zeile = zeile.Replace("[BRKV]", zahl10(brutto).Trim());
				zeile = zeile.Replace("[BRRV]", zahl10(sp2).Trim());
				zeile = zeile.Replace("[KV]", zahl10(stpfl).Trim());
				zeile = zeile.Replace("[RV]", zahl10(lst).Trim());
				zeile = zeile.Replace("[AV]", zahl10(solz).Trim());
				zeile = zeile.Replace("[PV]", zahl10(kist).Trim());
				zeile = zeile.Replace("[SONST]", zahl10(gsv).Trim());
				zeile = zeile.Replace("[SUM]", zahl10(neab).Trim());
			}
			else if(mon.Length == 0 && ausz == 99999999)
			{
				zeile = zeile.Replace("[GBRKV]", zahl10(brutto).Trim());
				zeile = zeile.Replace("[GBRRV]", zahl10(sp2).Trim());
				zeile = zeile.Replace("[GKV]", zahl10(stpfl).Trim());
				zeile = zeile.Replace("[GRV]", zahl10(lst).Trim());
				zeile = zeile.Replace("[GAV]", zahl10(solz).Trim());
				zeile = zeile.Replace("[GPV]", zahl10(kist).Trim());
				zeile = zeile.Replace("[GSONST]", zahl10(gsv).Trim());
				zeile = zeile.Replace("[GSUM]", zahl10(neab).Trim());
			}
		}
		/// <summary>
		/// Builds the ledger for person and jahr in one of three modes. If text arrives as "svkto",
		/// it hands over to lohnkonto_sv and returns that text. If pruefCD is set, it returns only
		/// semicolon rows from zeileCD. Otherwise text gets a fixed-width tax ledger with an SV
		/// detail table, and rtf a filled copy of lohnkto.rtf. Both outputs are set to "" first, so
		/// any early return leaves them empty.
		/// </summary>
		public void lohnkonto(
			SyroZa.Renverio renverio, int jahr, SyroZa.Person person, 
			ref string text, out string rtf, bool pruefCD)
		{
			bool pcd = pruefCD;
			bool sv = false;
			if (text == "svkto") sv = true;
			rtf = text = "";

			// Without a health insurance entry nothing is produced, and callers receive empty text
			// and rtf.
			if (person.an.kkasse == null)
			{
				MessageBox.Show("PStD: Krankenkasseneintrag fehlt.\nAuswertung nicht möglich.");
				return;
			}
			string name1 = person.anschrift.name1;
			// The first name is appended only when it is longer than two characters after
			// trimming.
			if (person.anschrift.vorname.Trim().Length > 2)
			{
				name1 = name1 + ", ";
				name1 = name1 + person.anschrift.vorname.Trim();
			}
			name1 = name1.PadRight(56);
			string st = "";
			st = StrFn.LeftAligned(name1, 40);
			string etin = person.eTIN.PadRight(26);
			string strasse = person.anschrift.strasse.PadRight(26);

			string ort = person.anschrift.plz.PadRight(6) + person.anschrift.ort.PadRight(20);

			string religionEhegatte = "";
			string religion;
			SyroZa.An an = person.an;
			string kasse;
			string kkn2 = "";
			if (an.kkasse == null || an.kkasse == "")
			{
				kasse = "";
			}
			else
			{
				try
				{
					// One fixed insurer number gets a fixed label instead of a lookup; other
					// numbers use the padded name from renverio.kkassen. If the lookup throws, the
					// raw number is shown.
					if (an.kkasse == "98000006")
					{
						kkn2 = "98000006";
						kasse = "BUKN";
					}
					else
					{
						kkn2 = an.kkasse;
						kasse = renverio.kkassen[an.kkasse].name.PadRight(10);
					}
				}
				catch
				{
					kasse = an.kkasse;
				}
			}
			kasse = kasse.PadRight(24);
			kkn2 = kkn2.PadRight(24);
			string bgsPgs = an.bgs + "/" + an.pgs.ToString().PadRight(5);
			string eintritt = "";
			string geburtstag = "";
			string austritt = "";
			// Dates with year 1900 or earlier count as not set and stay empty. Remove(11, …) keeps
			// the first 11 characters of DateTime.ToString(); with a culture printing "15.03.1980
			// 00:00:00" that is "15.03.1980 ".
			if (person.geburtstag.Year > 1900)
			{
				geburtstag = "";
				geburtstag += person.geburtstag.ToString();
				geburtstag = geburtstag.Remove(11, geburtstag.Length-11);
			}
			if (an.eintritt.Year > 1900)
			{
				eintritt = "";
				eintritt += an.eintritt.ToString();
				eintritt = eintritt.Remove(11, eintritt.Length-11);
			}
			if (an.austritt.Year > 1900)
			{
				austritt = "";
				austritt += an.austritt.ToString();
				austritt = austritt.Remove(11, austritt.Length-11);
			}

			switch (an.religion)
			{
				case SyroZa.An.Religion.ev : religion = "ev."; break;
				case SyroZa.An.Religion.rk: religion = "rk."; break;
				default: religion = " ";break;
			}
			religion = religion.PadRight(7);
			switch (an.religionEhegatte)
			{
				case SyroZa.An.Religion.ev : religionEhegatte = "ev."; break;
				case SyroZa.An.Religion.rk: religionEhegatte = "rk."; break;
				default: religionEhegatte = " ";break;
			}
			religionEhegatte = religionEhegatte.PadRight(12);
			string stkl;
			// Tax class 7 is printed as "Aushilfe" rather than through Gehalt.getStkl.
			if (an.stkl == 7)
			{
				stkl = "Aushilfe";
			}
			else
			{
				stkl = Gehalt.getStkl(an);
			}
			stkl = stkl.PadRight(24);
			string sIdnr = "IdNr    : " + person.IdNr;
			string taetigkeit = " ";
			taetigkeit += StrFn.Left(an.taetigkeit, 3);
			taetigkeit += "/";
			taetigkeit += StrFn.Left(an.b1, 1);
			taetigkeit += StrFn.Left(an.b2, 1);
			taetigkeit = taetigkeit.PadRight(8);
			// Integer division drops the last two digits before formatting: 123456 → zahl60(1234).
			string freibetrag = Gehalt.zahl60(an.fb / 100);
			freibetrag = freibetrag.PadRight(24);

			// Header block of the text ledger. The padding above fixes the column positions of the
			// right-hand labels.
			string text1 = 
				"Betrieb  : " + renverio.fst.ma.name1.PadRight(56) 
					+ "Jahr    : " + jahr.ToString()
				+ "\r\nName     : " + name1  + "RVNr    : " + person.rvsnr 
				+ "\r\nStraße   : " + strasse + "StKl: " + stkl + sIdnr
				+ "\r\nOrt      : " + ort + "KK  : " + kasse + "ETIN    : " + etin 
				+ "\r\nReligion : " + religion + "Eheg.: " + religionEhegatte + "KKNr: " + kkn2 + "Eintritt: " + eintritt
				+ "\r\nTätigkeit:" + taetigkeit + "BGS/PGS: " + bgsPgs + "Fb  : " + freibetrag + "Austritt: " + austritt + "\r\n";
			string strich = "-------------------------------------------------------------------------------------------------------\r\n";
			string doppelstrich = "=======================================================================================================\r\n";
			text1 += strich;
			string ueb = "Mon. Brutto.... LSt-fr/pvst LSt-pfl.... LSt........  SolZ....    KiSt..  SozVS..  Nettoabz.  Auszahlung\r\n";
			text1 += ueb;
			text1 += strich;

			// SV mode: the tax header built above is discarded and lohnkonto_sv produces text. rtf
			// stays "".
			if (sv)
			{
				text = "";
				// With alle, every person of monat.personen gets a ledger, separated by two blank
				// lines. lohnkonto_sv clears ls on each call, so each person's totals start at
				// zero.
				if (alle)
				{
					string kto = "";
					foreach (string key in monat.personen.Keys)
					{
						SyroZa.Person p = monat.personen[key];
						lohnkonto_sv(renverio, jahr, p, out kto);
						kto += "\r\n\r\n";
						text += kto;
						kto = "";
					}
					return;
				}
				lohnkonto_sv(renverio, jahr, person, out text);
				return;
			}

			// Vorlage mit den Blöcken [A]..[O] und [B]..[S]
			string vorlage = SyroZa.Rtf.readTemplate("lohnkto.rtf");
			// The template holds a month-row pattern between [A] and [O] and an SV-row pattern
			// between [B] and [S]. Each pattern is cut out and only its start marker is kept, so
			// filled rows can be inserted in front of it later.
			int von = vorlage.IndexOf("[A]");
			int bis = vorlage.IndexOf("[O]");
			string zeileA = "";
			// If a marker is missing or out of order, the pattern stays empty and the template is
			// left unchanged.
			if (von >= 0 && bis >= 0 && bis > von)
			{
				// The +3 skips the three-character marker. Example: "x[A]row[O]y" → zeileA "row",
				// vorlage "x[A]y".
				zeileA = vorlage.Substring(von + 3, bis - von - 3);
				vorlage = vorlage.Substring(0, von + 3) + vorlage.Substring(bis + 3);
			}
			von = vorlage.IndexOf("[B]");
			bis = vorlage.IndexOf("[S]");
			string zeileB = "";
			if (von >= 0 && bis >= 0 && bis > von)
			{
				zeileB = vorlage.Substring(von + 3, bis - von - 3);
				vorlage = vorlage.Substring(0, von + 3) + vorlage.Substring(bis + 3);
			}
			// Uses the list name when it is longer than three characters; otherwise it uses the
			// company name.
			if (renverio.fst.listname != null && renverio.fst.listname.Length > 3)
				vorlage = vorlage.Replace("[MANDANT]", renverio.fst.listname);
			else
				vorlage = vorlage.Replace("[MANDANT]", renverio.fst.ma.name1);
			string nnjahr = name1.TrimEnd();
			nnjahr += " ";
			nnjahr += jahr.ToString();
			vorlage = vorlage.Replace("[NNJAHR]", nnjahr);
			vorlage = vorlage.Replace("[NAME]", name1);
			vorlage = vorlage.Replace("[GEB]", geburtstag);
			vorlage = vorlage.Replace("[STR]", strasse);
			vorlage = vorlage.Replace("[ORT]", ort);
			vorlage = vorlage.Replace("[RE]", religion.Trim());
			vorlage = vorlage.Replace("[REG]", religionEhegatte.Trim());
			vorlage = vorlage.Replace("[TG]", taetigkeit.Trim());
			bgsPgs = bgsPgs.TrimStart();
			bgsPgs = bgsPgs.TrimEnd();
			vorlage = vorlage.Replace("[BPGS]", bgsPgs);
			vorlage = vorlage.Replace("[KK]", kasse);
			vorlage = vorlage.Replace("[KKNr]", kkn2.Trim());
			vorlage = vorlage.Replace("[FB]", zahl60(an.fb / 100));
			vorlage = vorlage.Replace("[HZ]", zahl60(an.hinzu / 100));
			vorlage = vorlage.Replace("[VSNR]", person.rvsnr);
			vorlage = vorlage.Replace("[STKL]", stkl.Trim());
			vorlage = vorlage.Replace("[EIN]", eintritt);
			vorlage = vorlage.Replace("[AUS]", austritt);

			long brutto = 0, stfr = 0, stpfl = 0, lst = 0, solz = 0, kist = 0, neab = 0, ausz = 0, gsv = 0;
			long sBrutto = 0, sStfr = 0, sStpfl = 0, sLst = 0, sSolz = 0, sKist = 0, sNeab = 0, sAusz = 0, sGsv = 0;
			string zeile;
			// Visits every stored month of jahr. A month where looking up the person throws is
			// skipped in both the text and the template.
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				if (renverio.monate[i].jahr != jahr) continue;
				SyroZa.An pan;
				try
				{
					pan = renverio.monate[i].personen[person.key].an;
				}
				catch {continue;}
				string smon = StrFn.RightAligned(renverio.monate[i].monat.ToString(), 3);
				// Examination mode: zeileCD replaces text1, so the header built above is dropped.
				// A month with wage items is always added. A month without them gets 19 empty
				// columns and is added only if the person entered before monat.jahr and has no
				// exit, or exits in or after monat.monat.
				if (pcd)
				{
					zeileCD(renverio, pan, monat.jahr, smon, person, out text1, out brutto);
					if (brutto != 0)
						text += text1;
					else
					{
						// k runs from 3 to 21, adding 19 semicolons so the empty month has the
						// same column count as a filled row.
						for (int k = 3; k < 22; k++) text1 += ";";
						text1 += "\r\n";
						if (pan.eintritt.Year < monat.jahr && (pan.austritt.Month >= monat.monat || pan.austritt.Year < 1900))
							text += text1;
					}
				}
				else
				{
					// The assignments inside the expression set the month values that hauptzeile
					// and the sums below use. stfr is gross minus taxable, and gsv is the sum of
					// the four employee SV shares.
					text1 += smon
						+ Gehalt.tzahl12(brutto = pan.calcBrutto)
						+ Gehalt.tzahl12(stfr = pan.calcBrutto - pan.stpfl)
						+ Gehalt.tzahl12(stpfl = pan.stpfl)
						+ Gehalt.tzahl12(lst = pan.lst)
						+ Gehalt.tzahl10(solz = pan.solz)
						+ Gehalt.tzahl10(kist = pan.kist)
						+ Gehalt.tzahl10(gsv = pan.kv + pan.rv + pan.av + pan.pv)
						+ Gehalt.tzahl10(neab = pan.calcSummeNettoabzuege)
						+ Gehalt.tzahl12(ausz = pan.calcAuszahlung) + "\r\n";
				}
				zeile = zeileA;
				hauptzeile(ref zeile, smon, brutto, stfr, stpfl, lst, solz, kist, gsv, neab, ausz);
				// Replacing [A] with the filled row plus [A] inserts rows in month order and keeps
				// the marker for the next one; the marker is removed after the loop.
				vorlage = vorlage.Replace("[A]", zeile + "[A]");
				sBrutto += brutto;
				sStfr += stfr;
				sStpfl += stpfl;
				sLst += lst;
				sSolz += solz;
				sKist += kist;
				sGsv += gsv;
				sNeab += neab;
				sAusz += ausz;
			}
			// Examination mode ends here: text holds only the month rows and rtf stays "".
			if (pcd) return;

			vorlage = vorlage.Replace("[A]", "");
			// Totals fill the [G…] placeholders anywhere in the template.
			hauptzeile(ref vorlage, "", sBrutto, sStfr, sStpfl, sLst, sSolz, sKist, sGsv, sNeab, sAusz);
			text1 += strich + " "
				+ Gehalt.tzahl(sBrutto) + Gehalt.tzahl12(sStfr) + Gehalt.tzahl12(sStpfl) + Gehalt.tzahl12(sLst)
				+ Gehalt.tzahl10(sSolz) + Gehalt.tzahl10(sKist) + Gehalt.tzahl10(sGsv) + Gehalt.tzahl10(sNeab)
				+ Gehalt.tzahl12(sAusz) + "\r\n"
				+ doppelstrich
				+ " \r\n \r\nErläuterung zum Sozialversicherungsbeitrag (Spalte SozVS)\r\n"
				+ strich
				+ " Mon. BGS PGS     KV-Brutto   RV-Brutto     KV.....   RV.....   AV.....   PV..... Ges.-Beitrag\r\n"
				+ strich;

			// Second table: per-month SV bases and shares; gsv and sGsv are reused and so reset
			// first.
			long kvp = 0, rvp = 0, kv = 0, rv = 0, av = 0, pv = 0;
			long sKvp = 0, sRvp = 0, sKv = 0, sRv = 0, sAv = 0, sPv = 0;
			gsv = 0;
			sGsv = 0;
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				if (renverio.monate[i].jahr != jahr) continue;
				SyroZa.An pan;
				try
				{
					pan = renverio.monate[i].personen[person.key].an;
				}
				catch {continue;}
				string smon = StrFn.RightAligned(renverio.monate[i].monat.ToString(), 3);
				string sbgs = StrFn.RightAligned(pan.bgs.ToString(), 6);
				string spgs = StrFn.RightAligned(pan.pgs.ToString(), 4);
				text1 += smon + sbgs + spgs
					+ Gehalt.tzahl(kvp = pan.kvp)
					+ Gehalt.tzahl12(rvp = pan.rvp)
					+ Gehalt.tzahl12(kv = pan.kv)
					+ Gehalt.tzahl10(rv = pan.rv)
					+ Gehalt.tzahl10(av = pan.av)
					+ Gehalt.tzahl10(pv = pan.pv)
					+ Gehalt.tzahl12(gsv = kv + rv + av + pv) + "\r\n";
				zeile = zeileB;
				// The sentinel 99999999 selects the SV placeholder set. 0 goes to [SONST], and the
				// month's SV sum goes to [SUM].
				hauptzeile(ref zeile, smon, kvp, rvp, kv, rv, av, pv, 0, gsv, 99999999);
				// [BGS] is filled after hauptzeile, with the value right-aligned to six
				// characters.
				zeile = zeile.Replace("[BGS]", sbgs);
				vorlage = vorlage.Replace("[B]", zeile + "[B]");
				sKvp += kvp;
				sRvp += rvp;
				sKv += kv;
				sRv += rv;
				sAv += av;
				sPv += pv;
				sGsv += gsv;
			}
			vorlage = vorlage.Replace("[B]", "");
			hauptzeile(ref vorlage, "", sKvp, sRvp, sKv, sRv, sAv, sPv, 0, sGsv, 99999999);
			// rtf receives the finished template once both tables and their totals are inserted.
			rtf = vorlage;
			text1 += strich + "             "
				+ Gehalt.tzahl(sKvp) + Gehalt.tzahl12(sRvp) + Gehalt.tzahl12(sKv) + Gehalt.tzahl10(sRv)
				+ Gehalt.tzahl10(sAv) + Gehalt.tzahl10(sPv) + Gehalt.tzahl12(sGsv) + "\r\n"
				+ doppelstrich;
			text = text1;
		}

		/// <summary>
		/// Formats the tax line that follows an SV block. If ega is false, it prints the ongoing
		/// part: taxable minus one-off, flat-rate, tax-free, allowance, ongoing tax, summed
		/// flat-rate taxes, SolZ and KiSt. If ega is true, it prints only the one-off taxable
		/// amount and one-off tax. alt makes t = -1, so the amounts printed and added to ls are
		/// negated.
		/// </summary>
		private string druckeZeileLSt(SyroZa.Monat m, SyroZa.An an, bool ega, bool alt)
		{
			string str = "";
			string ss;
			int t = 1;
			if (alt) t = -1;
			if (ega == false)
			{
				long la;
				string st2 = Gehalt.getStkl(an);
				str = str + Gehalt.tzahl8(0) + " ";
				str += StrFn.RightAligned((an.sttage * t).ToString(), 3);
				str += StrFn.RightAligned(st2, 9);
					// Legal area mark: the firm's side, W or O from isWest, flipped when
					// rechtskreisAbw is set.
					if (renverio.isWest())
				{
					if (an.rechtskreisAbw)
						ss = "  O";
					else
						ss = "  W";
				}
				else
				{
					if (an.rechtskreisAbw)
						ss = "  W";
					else
						ss = "  O";
				}
				// The Gleitzone name is shown unless it is keine or leer, which get blanks of the
				// same width.
				if (an.gleitzone == SyroZa.An.Gleitzone.keine || an.gleitzone == SyroZa.An.Gleitzone.leer)
					ss +=  "     ";
				else
					ss +=  "  " + an.gleitzone.ToString() + "  ";
				str += ss;
				str += Gehalt.tzahl10(la = (an.stpfl - an.sonst) * t); ls.stpfl_lfd += la;
				str += Gehalt.tzahl10(la = an.calcPausch * t); ls.pausch += la;
				str += Gehalt.tzahl10(la = an.calcStfr * t); ls.stfr += la;
				str += Gehalt.tzahl10(la = an.fb * t); ls.fb += la;
				str += Gehalt.tzahl10(la = (an.lst - an.lst_sonst) * t); ls.lst_lfd += la;
				str += Gehalt.tzahl10(la = (an.pausch2 + an.pausch5 + an.pausch15 + an.pausch20 + an.pausch25 + an.pausch30) * t); ls.lst_pausch += la;
				str += Gehalt.tzahl8(la = an.solz_gesamt * t); ls.soli += la;
				str += Gehalt.tzahl8(la = an.kist * t); ls.kist += la;
				str += "\r\n";
			}
			else
			{
				str += Gehalt.tzahl10(0);
				str += Gehalt.tzahl10(0);
				str += Gehalt.tzahl8(0) + " ";
				str += Gehalt.tzahl10(an.sonst * t);
					ls.stpfl_sonst += an.sonst * t;
				str += Gehalt.tzahl10(0);
				str += Gehalt.tzahl10(0);
				str += Gehalt.tzahl10(0);
				str += Gehalt.tzahl10(an.lst_sonst * t);
					ls.lst_sonst += an.lst_sonst * t;
				str += "\r\n";
			}
			str += "----------------------------------------------------------------------------------------------------------------\r\n";
			return str;
		}
		/// <summary>
		/// Adds anteil to one ks bucket, but only when monat equals ks.monat. vs chooses the
		/// bucket, 1 to 7 in field order (bkk, brv, bav, bpv, bu1, bu2, biu), and druckeZeile
		/// passes KV, RV, AV, PV, U1, U2 and insolvency levy amounts accordingly. Other vs values
		/// add nothing.
		/// </summary>
		private void suBeitrag(SyroZa.An an, long monat, long anteil, int vs)
		{
			if (monat != ks.monat) return;
			switch (vs)
			{
				default: return;
				case 1: ks.bkk += anteil; return;
				case 2: ks.brv += anteil; return;
				case 3: ks.bav += anteil; return;
				case 4: ks.bpv += anteil; return;
				case 5: ks.bu1 += anteil; return;
				case 6: ks.bu2 += anteil; return;
				case 7: ks.biu += anteil; return;
			}
		}
		/// <summary>
		/// Prints one four-line SV block for a month. The lines hold KV/U1, RV/U2, AV/insolvency
		/// levy and PV/accident insurance. ega selects the one-off payment part; otherwise the
		/// ongoing part is printed. alt negates all amounts and totals. This method changes fields
		/// of a, so callers pass a copy (new SyroZa.An(...)) wherever the person's stored data must
		/// stay intact.
		/// </summary>
		private string druckeZeile(SyroZa.Person p, SyroZa.Monat m, SyroZa.An a, bool ega, bool alt)
		{
			string ss, sss, ssss, sss2, ssss2, ssss3, ssss5, ss2;
			bool darfRV = false;
			long rvorig = a.rvp;
			long rv_orig_sons = a.rvp_sons;
			long u1 = a.mu1;
			long u2 = a.mu1;

			int t = 1;
			if (alt) t = -1;
            SyroZa.ProgrammDaten pd = new SyroZa.ProgrammDaten(renverio, m);
			// bgs is read by position, so it must have at least four characters or the indexer
			// throws. When its second character is '0', the insolvency-levy base switches from the
			// RV to the AV values, and both U1/U2 bases become the ongoing AV base (avp -
			// avp_sons).
			if (a.bgs[1] == '0')
			{
				rvorig = a.avp;
				rv_orig_sons = a.avp_sons;
				u1 = a.avp-a.avp_sons;
				u2 = a.avp-a.avp_sons;
			}
			// A zero levy amount blanks its base, so a base never appears without its levy.
			if (a.u1 == 0)
				u1 = 0;
			if (a.u2 == 0)
				u2 = 0;
			if (a.iu == 0)
				rvorig = 0;
			// darfRV marks a correction block: a.monat is set and differs from the printed month,
			// or mav is 2. It decides which month appears in the first two lines and whether the
			// third line starts with alt or neu.
			if ((a.monat != 0 && a.monat != m.monat) || a.mav == 2)
				darfRV = true;
			int korrekt = a.svtage * t;
			// SV days of a correction that belongs to an earlier year are counted as 0.
			if (darfRV && a.jahr < m.jahr) korrekt=0;
			// The ongoing block prints one day count for all four branches; the one-off block
			// prints the per-branch one-off counts.
			if (ega == false)
			{
				ssss = "    " + korrekt.ToString();
				ssss2 = "    " + korrekt.ToString();
				ssss3 = "    " + korrekt.ToString();
				ssss5 = "    " + korrekt.ToString();
			}
			else
			{
				ssss = "    " + (a.svt_kv * t).ToString();
				ssss2 = "    " + (a.svt_rv * t).ToString();
				ssss3 = "    " + (a.svt_av * t).ToString();
				ssss5 = "    " + (a.svt_pv * t).ToString();
			}
			if (ssss.Trim() == "") ssss = "   0";
			if (ssss2.Trim() == "") ssss2 = "   0";
			if (ssss3.Trim() == "") ssss3 = "   0";
			if (ssss5.Trim() == "") ssss5 = "   0";

			// A branch without cover prints a blank day column. Otherwise the ongoing block adds
			// its days to ls.svt1..svt4; one-off blocks add none.
			if (a.bgs[0] == '0' || a.bgs[0] == ' ' || a.bgs[0] == '9')
			{
				ssss = "       ";
			}
			else if (ega == false)
			{
				ls.svt1 += korrekt;
			}

			// RV days are also blanked for the two listed pgs values and, with a '0' or blank
			// second bgs character, when no vsw record exists.
			if ( ((a.bgs[1] == '0' || a.bgs[1] == ' ') && p.vsw == null) || p.an.pgs == 190 || p.an.pgs == 110)
			{
				ssss2 = "       ";
			}
			else if (ega == false)
			{
				ls.svt2 += korrekt;
			}
			if (a.bgs[2] == '0' || a.bgs[2] == ' ')
			{
				ssss3 = "       ";
			}
			else if (ega == false)
			{
				ls.svt3 += korrekt;
			}
			if (a.bgs[3] == '0' || a.bgs[3] == ' ' || (( a.bgs[0] == '9' || a.bgs[0] == '0') && a.bgs[3] == '1'))
			{
				ssss5 = "       ";
			}
			else if (ega == false)
			{
				ls.svt4 += korrekt;
			}

			ssss = StrFn.RightAligned(ssss, 4);
			ssss2 = StrFn.RightAligned(ssss2, 4);
			ssss3 = StrFn.RightAligned(ssss3, 4);
			ssss5 = StrFn.RightAligned(ssss5, 4);

			sss = "    ";
			bool krv_no_charge = false;
			if (a.kkasse != "") sss = StrFn.LeftAligned(SyroZa.Kkassen.GetKurzbezeichnung(a.kkasse), 6);
			// These assignments change a itself, which is why callers pass copies. A vsw record
			// titled "Selbstzahler" zeroes all RV amounts; a vsw bn longer than six characters
			// only marks the employer RV amount with "B" further down.
			if (a.bgs[1] == '0' && p.vsw != null)
			{
				if (p.vsw.anschrift.titel != null && p.vsw.anschrift.titel == "Selbstzahler")
				{
					a.rv = a.rv_ag = a.lfdrv = a.lfdrv_ag = 0;
					a.rvp = a.rvp_sons = 0;
				}
				else if (a.bgs[1] == '0' && p.vsw.bn != null && p.vsw.bn.Length > 6)
				{
					krv_no_charge = true;
				}
			}
			// Zeroes the contribution bases of uncovered branches: a '0' bgs character, or a blank
			// one while mrv is 0. Setting mrv to 1 beforehand keeps bases with blank characters.
			if ((a.mrv == 0 && a.bgs[0] == ' ') || a.bgs[0] == '0')
			{
				a.kvp = a.kvp_sons = 0;
			}
			if ((a.mrv == 0 && a.bgs[1] == ' ') || ((a.bgs[1] == '0' && a.rvselbstzahler )))
			{
				a.rvp = a.rvp_sons = 0;
			}

			if ((a.mrv == 0 && a.bgs[2] == ' ') || a.bgs[2] == '0')
			{
				a.avp = a.avp_sons = 0;
			}
			if ((a.mrv == 0 && a.bgs[3] == ' ') || a.bgs[3] == '0')
			{
				a.pvp = a.pvp_sons = 0;
			}
			
			ss2 = "";
			// Mehrfachbeschäftigung ...
			if (a.mehrfachSV > 0)
			{
				if (a.mehrfach_pgs != 109 && ((SyroZa.Target)renverio).isGleitzone(a, 3))
				{
					a.avp_sons = 0;
					a.lfdav = a.av;
					a.lfdav_ag = a.av_ag;
				}
			}
			// When isGleitzone(a, 0) holds, the ongoing block treats all contributions as ongoing.
			// The one-off block zeroes every amount, levies included, so it prints zeros.
			if (((SyroZa.Target)renverio).isGleitzone(a, 0))
			{
				if (!ega)
				{
					a.lfdkv = a.kv;
					a.lfdkv_ag = a.kv_ag;
					a.lfdrv = a.rv;
					a.lfdrv_ag = a.rv_ag;
					a.lfdav = a.av;
					a.lfdav_ag = a.av_ag;
					a.lfdpv = a.pv;
					a.lfdpv_ag = a.pv_ag;
				}
				else
				{
					u1 = u2 = 0;
					a.lfdkv = a.lfdkv_ag = a.kv = a.kv_ag = 0;
					a.lfdrv = a.lfdrv_ag = a.rv = a.rv_ag = 0;
					a.lfdav = a.lfdav_ag = a.av = a.av_ag = 0;
					a.lfdpv = a.lfdpv_ag = a.pv = a.pv_ag = a.uvp_sons = 0;
					rv_orig_sons = rvorig = a.lfdiu = a.iu= 0;
				}
			}
			if ( ega == false)
			{
				if (darfRV)
					ss2 += StrFn.RightAligned(m.monat.ToString(), 2);
				else
					ss2 += "  ";
				sss2 = "    1";
				if (p.an.eintritt.Year == m.jahr && p.an.eintritt.Month == m.monat)
				{
					sss2 = "     " + p.an.eintritt.Day.ToString();
				}
				ss2 += StrFn.RightAligned(sss2.ToString(), 4);

				ss2 += " ";
				ss2 += StrFn.RightAligned(ssss.ToString(), 3);
				ss2 += "  ";
				ss2 += StrFn.RightAligned(a.bgs.ToString(), 4);
				ss2 += "   ";
				ss = (renverio.isWest()) ? "W": "0";
				if ((renverio.isWest()) && (a.rechtskreisAbw)) ss = "O";
				if ((!renverio.isWest()) && (a.rechtskreisAbw)) ss = "W";
				ss2 += ss;
				ss2 += " ";
				ss2 += Gehalt.tzahl10(0);
				ss2 += Gehalt.tzahl10((a.kvp-a.kvp_sons) * t);
				ls.kvp += (a.kvp-a.kvp_sons) * t;
				if ( a.bgs[0] == '9' && a.kvp-a.kvp_sons != 0)
				{
					ss2 += "F ";
					ss2 += Gehalt.tzahl8(a.lfdkv_ag * t);
					ls.kv_ag += a.lfdkv_ag * t;
					suBeitrag(a,m.monat,a.lfdkv_ag * t,1);
				}
				else
				{
					ss2 += Gehalt.tzahl10(a.lfdkv_ag * t);
					ls.kv_ag += a.lfdkv_ag * t;
					suBeitrag(a,m.monat,a.lfdkv_ag * t,1);
				}
				ss2 += Gehalt.tzahl10(a.lfdkv * t);
				ls.kv += a.lfdkv * t;
				suBeitrag(a,m.monat,a.lfdkv * t,1);

					ss2 += Gehalt.tzahl10(u1*t);
					ls.u1p += u1 * t;
					ss2 += Gehalt.tzahl8(a.u1 * t);
				ls.u1 += a.u1 * t;
				suBeitrag(a,m.monat,a.u1 * t,5);
			}
			else
			{
				if (darfRV)
					ss2 += StrFn.RightAligned(m.monat.ToString(), 2);
				else
					ss2 += "  ";
				// One-off block: "EGA" stands where the start day would be. With mk set, bgs comes
				// from the last SV month of the previous year, or from a itself if that lookup
				// throws. Amounts are totals minus ongoing shares, e.g. kv 300 and lfdkv 250 → 50.
				ss2 += " EGA";
				ss2 += " ";
				ss2 += StrFn.RightAligned(ssss.ToString(), 3);
				ss2 += "  ";
				ss = a.bgs;
				if (a.mk)
				{
					try
					{
						ss  = renverio.getLastMonatSvt(m.jahr - 1, p).personen[p.key].an.bgs;
					}
					catch
					{
						ss = a.bgs;
					}
				}
				ss2 += StrFn.RightAligned(ss.ToString(),4);
				ss2 += "     ";
				ss2 += Gehalt.tzahl10(0);
				ss2 += Gehalt.tzahl10(a.kvp_sons * t);
				ls.kvp += a.kvp_sons * t;
				if ( a.bgs[0] == '9' && (a.kv_ag - a.lfdkv_ag) != 0)
				{
					ss2 += "F ";
					ss2 += Gehalt.tzahl8((a.kv_ag - a.lfdkv_ag) * t);
					ls.kv_ag += (a.kv_ag - a.lfdkv_ag) * t;
					suBeitrag(a,m.monat,(a.kv_ag - a.lfdkv_ag) * t,1);
				}
				else
				{
					ss2 += Gehalt.tzahl10((a.kv_ag - a.lfdkv_ag) * t);
					ls.kv_ag += (a.kv_ag - a.lfdkv_ag) * t;
				suBeitrag(a,m.monat,(a.kv_ag - a.lfdkv_ag) * t,1);
				}
					ss2 += Gehalt.tzahl10((a.kv - a.lfdkv) * t);
					ls.kv += (a.kv - a.lfdkv) * t;
					suBeitrag(a,m.monat,(a.kv - a.lfdkv) * t,1);
			}
			ss2 += "\r\n";
			if ( ega == false)
			{
				if (!darfRV)
					ss2 += StrFn.RightAligned(m.monat.ToString(), 2);
				else
					ss2 += StrFn.RightAligned(a.monat.ToString(), 2);
				ss2 += "     ";
				ss2 += StrFn.RightAligned(ssss2.ToString(), 3);
				ss2 += "  ";
				ss2 += StrFn.RightAligned(a.pgs.ToString(), 4);
				// Padding with four spaces and then Remove(3) yields exactly three characters: "D"
				// → "D  ", "DEU1" → "DEU".
				ss2 += "  " + (a.nationalitaet + "    ").Remove(3);
				ss2 += Gehalt.tzahl10((a.calcBrutto-a.sonst) * t);
				ls.brutto += (a.calcBrutto-a.sonst) * t;
				ss2 += Gehalt.tzahl10((a.rvp - a.rvp_sons) * t);
				ls.rvp += (a.rvp - a.rvp_sons) * t;
				if ( krv_no_charge && a.rvp != 0)
				{
					ss2 += "B ";
					ss2 += Gehalt.tzahl8(a.lfdrv_ag * t);
				}
				else
				{
					ss2 += Gehalt.tzahl10(a.lfdrv_ag * t);
				}
				ls.rv_ag += a.lfdrv_ag * t;
				suBeitrag(a,m.monat,a.lfdrv_ag * t,2);
					ss2 += Gehalt.tzahl10(a.lfdrv * t);
					ls.rv += a.lfdrv * t;
					suBeitrag(a,m.monat,a.lfdrv * t,2);
					ss2 += Gehalt.tzahl10(u2 * t);
					ls.u2p += u2 * t;
					ss2 += Gehalt.tzahl8(a.u2 * t);
				ls.u2 += a.u2 * t;
				suBeitrag(a,m.monat,a.u2 * t,6);
				}
			else
			{
				if (!darfRV)
					ss2 += StrFn.RightAligned(m.monat.ToString(), 2);
				else
					ss2 += StrFn.RightAligned(a.monat.ToString(), 2);
				if (a.mk)
					ss2 += "  MK ";
				else
					ss2 += "     ";
				ss2 += StrFn.RightAligned(ssss2.ToString(), 3);
				ss2 += "  ";
				ss2 += StrFn.RightAligned(a.pgs.ToString(), 4);
				ss2 += "     ";
				ss2 += Gehalt.tzahl10(a.sonst * t);
				ls.brutto += a.sonst * t;
				ss2 += Gehalt.tzahl10(a.rvp_sons * t);
				ls.rvp += a.rvp_sons * t;
				ss2 += Gehalt.tzahl10((a.rv_ag - a.lfdrv_ag) * t);
				ls.rv_ag += (a.rv_ag - a.lfdrv_ag) * t;
				suBeitrag(a,m.monat,(a.rv_ag - a.lfdrv_ag) * t,2);
					ss2 += Gehalt.tzahl10((a.rv - a.lfdrv) * t);
					ls.rv += (a.rv - a.lfdrv) * t;
					suBeitrag(a,m.monat,(a.rv - a.lfdrv) * t,2);
			}
			ss2 += "\r\n";

			if ( ega == false)
			{
				if (darfRV)
					if (t < 0)
						ss2 += "alt";
					else
						ss2 += "neu";
				else
					ss2 += "   ";
				ss2 += "    ";
				ss2 += StrFn.RightAligned(ssss3.ToString(), 3);
				ss2 += "  ";
 				ss2 += StrFn.RightAligned(sss, 6);
				ss2 += " ";
				if (a.gleitzone == SyroZa.An.Gleitzone.staendig && !((SyroZa.Target)renverio).isGleitzone(a, 0))
					ss2 += "2";
				else if (a.gleitzone == SyroZa.An.Gleitzone.staendig)
					ss2 += "1";
				else
					ss2 += "0";
				ss2 += " ";
				ss2 += Gehalt.tzahl10(0);
				ss2 += Gehalt.tzahl10((a.avp - a.avp_sons) * t);
					ls.avp += (a.avp - a.avp_sons) * t;
				ss2 += Gehalt.tzahl10(a.lfdav_ag * t);
				ls.av_ag += a.lfdav_ag * t;
				suBeitrag(a,m.monat,a.lfdav_ag * t,3);

				ss2 += Gehalt.tzahl10(a.lfdav * t);
				ls.av += a.lfdav * t;
				suBeitrag(a,m.monat,a.lfdav * t,3);
				// The ongoing block prints the levy only when its base is nonzero. The one-off
				// block prints it only when that base is zero, so a month does not show it twice.
				ss2 += Gehalt.tzahl10((rvorig - rv_orig_sons) * t);
				if ((rvorig - rv_orig_sons) != 0)
				{
					ss2 += Gehalt.tzahl8(a.iu * t);
					ls.iu += a.iu * t;
					suBeitrag(a,m.monat,a.iu * t,7);
				}
				else
				{
					ss2 += Gehalt.tzahl8(0);
				}
			}
			else
			{
				if ((a.monat != 0 && a.monat != m.monat) || a.mav == 2)
					if (t < 0)
						ss2 += "alt";
					else
						ss2 += "neu";
				else
					ss2 += "   ";
				ss2 += "    ";
				ss2 += StrFn.RightAligned(ssss3.ToString(), 3);
				ss2 += "  ";
 				ss2 += StrFn.RightAligned(sss, 6);
				ss2 += "   ";
				ss2 += Gehalt.tzahl10(0);
				ss2 += Gehalt.tzahl10((a.avp_sons) * t);
					ls.avp += (a.avp_sons) * t;
						ss2 += Gehalt.tzahl10((a.av_ag - a.lfdav_ag) * t);
						ls.av_ag += (a.av_ag - a.lfdav_ag) * t;
						suBeitrag(a,m.monat,(a.av_ag - a.lfdav_ag) * t,3);
						ss2 += Gehalt.tzahl10((a.av - a.lfdav) * t);
						ls.av += (a.av - a.lfdav) * t;
						suBeitrag(a,m.monat,(a.av - a.lfdav) * t,3);
				ss2 += Gehalt.tzahl10(rv_orig_sons * t);
				if ((rvorig - rv_orig_sons) == 0)
				{
					ss2 += Gehalt.tzahl8(a.iu * t);
					ls.iu += a.iu * t;
					suBeitrag(a,m.monat,a.iu * t,7);
				}
			}
			ss2 += "\r\n";
			if ( ega == false)
			{
				sss2 = "";
				DateTime bis = new DateTime(m.jahr, m.monat, 1);
				bis = bis.AddMonths(1);
				DateTime dbis = bis.AddDays(-1);
				if (darfRV)
				{
					bis = new DateTime(a.jahr, a.monat, 1);
					bis = bis.AddMonths(1);
					dbis = bis.AddDays(-1);
				}
				if (!darfRV && a.austritt.Year == m.jahr && a.austritt.Month == m.monat)
				{
					dbis = a.austritt;
				}

				ss2 += "    ";
				string stemp = ss2;
				string ss3 = "  " + dbis.Day.ToString();
				sss2 = ss3;
				// Keeps the last two characters of the padded day: "  5" → " 5", "  31" → "31".
				ss2 = stemp + ss3.Substring(sss2.Length - 2);
				ss2 += " ";
				ss2 += StrFn.RightAligned(ssss5.ToString(), 3);
				ss2 += "  ";
				// With b3 or b4 set, the activity key takes five characters plus b1 to b4;
				// otherwise three characters, b1 and b2, and padding, so both layouts keep the
				// same width.
				if (a.b3 != "" || a.b4 != "")
				{
					ss2 += StrFn.LeftAligned(a.taetigkeit.ToString(),5);
					ss2 += StrFn.LeftAligned(a.b1,1);
					ss2 += StrFn.LeftAligned(a.b2,1);
					ss2 += StrFn.LeftAligned(a.b3,1);
					ss2 += StrFn.LeftAligned(a.b4,1);
				}
				else
				{
					ss2 += StrFn.LeftAligned(a.taetigkeit.ToString(),3);
					ss2 += " ";
					ss2 += StrFn.LeftAligned(a.b1,1);
					ss2 += StrFn.LeftAligned(a.b2,1);
					ss2 += "   ";
				}
				ss2 += Gehalt.tzahl10(0);
				ss2 += Gehalt.tzahl10((a.pvp - a.pvp_sons) * t);
					ls.pvp += (a.pvp - a.pvp_sons) * t;
				// Employer PV is preceded by "F " only when bgs starts with '9', its fourth
				// character is '1', and the ongoing PV base is nonzero.
				if ( a.bgs[0] == '9' && a.bgs[3] == '1' && (a.pvp - a.pvp_sons) != 0)
				{
					ss2 += "F ";
					ss2 +=  Gehalt.tzahl8(a.lfdpv_ag * t);
					ls.pv_ag += a.lfdpv_ag * t;
					suBeitrag(a,m.monat,a.lfdpv_ag * t,4);
				}
				else
				{
					ss2 += Gehalt.tzahl10(a.lfdpv_ag * t);
					ls.pv_ag += a.lfdpv_ag * t;
					suBeitrag(a,m.monat,a.lfdpv_ag * t,4);
				}
					ss2 += Gehalt.tzahl10(a.lfdpv * t);
					ls.pv += a.lfdpv * t;
					suBeitrag(a,m.monat,a.lfdpv * t,4);
				ss2 += Gehalt.tzahl10((a.uvp - a.uvp_sons) * t);
					ls.uvp += (a.uvp - a.uvp_sons) * t;
				ss2 += Gehalt.tzahl8(0);
			}
			else
			{
				ss2 += "       ";
				ss2 += StrFn.RightAligned(ssss5.ToString(), 3);
				ss2 += " ";
				ss2 += StrFn.LeftAligned(a.taetigkeit.ToString(),3);
				ss2 += "  ";
				ss2 += StrFn.LeftAligned(a.b1,1);
				ss2 += StrFn.LeftAligned(a.b2,1);
				ss2 += "   ";
				ss2 += Gehalt.tzahl10(0);
				ss2 += Gehalt.tzahl10(a.pvp_sons * t);
					ls.pvp += a.pvp_sons * t;
				if (a.bgs[0] == '9' && a.bgs[3] == '1' && (a.pv_ag - a.lfdpv_ag) != 0)
				{
					ss2 += "F ";
					ss2 += Gehalt.tzahl8((a.pv_ag - a.lfdpv_ag)  * t);
					ls.pv_ag += (a.pv_ag - a.lfdpv_ag) * t;
					suBeitrag(a,m.monat,(a.pv_ag - a.lfdpv_ag) * t,4);
				}
				else
				{
					ss2 += Gehalt.tzahl10((a.pv_ag - a.lfdpv_ag) * t);
					ls.pv_ag += (a.pv_ag - a.lfdpv_ag) * t;
					suBeitrag(a,m.monat,(a.pv_ag - a.lfdpv_ag) * t,4);
				}
					ss2 += Gehalt.tzahl10((a.pv - a.lfdpv) * t);
					ls.pv += (a.pv - a.lfdpv) * t;
					suBeitrag(a,m.monat,(a.pv - a.lfdpv) * t,4);
				ss2 += Gehalt.tzahl10(a.uvp_sons * t);
					ls.uvp += a.uvp_sons * t;
			}
			ss2 += "\r\n";

			// Adds a note line for pgs 102 when the ongoing gross is within pd.gv_grenze for the
			// month but days differ, or when only the one-off payment lifts the gross above it.
			if (ega == false  && (a.pgs == 102) && (a.calcBrutto-a.sonst <= pd.gv_grenze) && (a.rv > 0) && (a.arbeitstage > 0)
					&& (a.arbeitstage != a.svtage) ) 
				ss2 += "GV-Grenze wird wg. FZ überschritten\r\n";
			else if (ega == true && (a.pgs == 102) && (a.calcBrutto-a.sonst < pd.gv_grenze) && (a.calcBrutto > pd.gv_grenze)) 
				ss2 += "AN-Beiträge vom EGA soweit GV-Grenze überschritten\r\n";

			// The closing separator is printed only without tax lines, because druckeZeileLSt ends
			// with its own separator.
			if (!mitLSt)
				ss2 += "------------------------------------------------------------------------------------\r\n";
			return ss2;
		}

		/// <summary>
		/// Zeroes the ls totals listed here before a new SV ledger is summed.
		/// </summary>
		private void lsLoeschen()
		{
			ls.brutto=0;
			ls.kvp=0;
			ls.rvp=0;
			ls.avp=0;
			ls.pvp=0;
			ls.uvp=0;
			ls.u1p=0;
			ls.u2p=0;
			ls.kv=0;
			ls.kv_ag=0;
			ls.rv=0;
			ls.rv_ag=0;
			ls.av=0;
			ls.av_ag=0;
			ls.pv=0;
			ls.pv_ag=0;
			ls.uv=0;
			ls.u1=0;ls.u2=0;ls.iu=0;
			ls.svt1=0;
			ls.svt2=0;
			ls.svt3=0;
			ls.svt4=0;
			ls.stpfl_lfd = 0;ls.stpfl_sonst = 0;
			ls.pausch = 0;ls.stfr = 0;ls.fb=0;ls.lst_lfd = 0;ls.lst_sonst = 0;ls.lst_pausch = 0;
		}
		/// <summary>
		/// SV ledger totals: the names ending in p are the printed base columns, kv/rv/av/pv the
		/// employee shares, the _ag names the employer shares, svt1 to svt4 the day counts per
		/// branch, and the remaining fields the tax totals from druckeZeileLSt.
		/// </summary>
		private struct lktsumme
		{
			public long brutto;
			public long kvp;
			public long rvp;
			public long avp;
			public long pvp;
			public long uvp;
			public long u1p;
			public long u2p;
			public long kv;
			public long kv_ag;
			public long rv;
			public long rv_ag;
			public long av;
			public long av_ag;
			public long pv;
			public long pv_ag;
			public long uv;
			public long u1;
			public long u2;
			public long iu;
			public long svt1;
			public long svt2;
			public long svt3;
			public long svt4;
			public long stpfl_lfd,stpfl_sonst;
			public long pausch,stfr,fb,lst_lfd,lst_sonst,lst_pausch;
			public long soli,kist;
		}
		/// <summary>
		/// Contribution buckets per branch, filled by suBeitrag only for the month stored in monat.
		/// rvp and rvplkto hold the RV base summed from the monthly data and the RV base total from
		/// the ledger.
		/// </summary>
		private struct beitragsumme
		{
			public long bkk;
			public long brv;
			public long bav;
			public long bpv;
			public long bu1;
			public long bu2;
			public long biu;

			public long monat;
			public long rvp;
			public long rvplkto;
		}

		/// <summary>
		/// True when the current data shows an exit after entry with no SV pay and no SV days, and
		/// monat lies after the exit month. Example: exit in month 6 of the same year → month 7
		/// true, month 6 false.
		/// </summary>
		private bool isAusgetreten(SyroZa.Person p, SyroZa.Monat monat)
		{
			if ((p.an.austritt>p.an.eintritt) && (p.an.svp == 0) && (p.an.svtage == 0))
			{
				if ( (monat.monat > p.an.austritt.Month && monat.jahr == p.an.austritt.Year)
					|| (monat.jahr > p.an.austritt.Year))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Counts 5 lines per block. When the next block would pass zeilenproseite, it pads to the
		/// page end, adds three blank lines, writes a 79-character header and a separator, and
		/// restarts at 0. Example: kzeile 75 → 80; 80 + 5 &gt; 81 → one blank line, then the
		/// header.
		/// </summary>
		private void block(ref string text)
		{
			kzeile += 5;
			if (kzeile + 5 > zeilenproseite)
			{
				for (int i = zeilenproseite - kzeile; i > 0; i--) text += "\r\n";
				text += "\r\n\r\n\r\n";
				ANname = ANname.Trim();
				lktoZeitraum = lktoZeitraum.Trim();
				string s = "                                                             Lohnkonto: " + lktoZeitraum + " AN: " + ANname + " Seite 2";
				// The 61 leading spaces make the string longer than 79 characters, so Substring
				// keeps the last 79 and the text ends up right-aligned; a long name is cut from
				// the left.
				s = s.Substring(s.Length - 79).PadRight(79);
				text += s + "\r\n\r\n";

				text += "------------------------------------------------------------------------------------\r\n";
				kzeile = 0;
			}
		}

		/// <summary>
		/// Builds the SV ledger for person from the first stored month (mehrjaehrig) or from
		/// monat.jahr, up to monat. It prints the header, then for each month the retroactive
		/// correction blocks and the current blocks from druckeZeile, then the ls totals. After the
		/// totals come sections for carry-over values, registration data, absences, private
		/// insurance subsidies, RV subsidies, multiple employment and accident tariffs. ls is
		/// cleared first, and kzeile together with block handles page breaks.
		/// </summary>
		private void lohnkonto_sv(SyroZa.Renverio renverio, int jahr, SyroZa.Person person, out string text)
		{
			#region Vorspann
			lsLoeschen();
			ANname = "";
			// The name is composed as zusatz, vorsatz, name1 and, when longer than two characters,
			// the first name.
			if (person.anschrift.zusatz.Length > 0)
				ANname = person.anschrift.zusatz + " ";
			if (person.anschrift.vorsatz.Length > 0)
				ANname += person.anschrift.vorsatz + " ";

			ANname += person.anschrift.name1;
			if (person.anschrift.vorname.Trim().Length > 2)
			{
				ANname = ANname + ", ";
				ANname = ANname + person.anschrift.vorname.Trim();
			}
			ANname = ANname.PadRight(46);
			string s1 = "";
			// An IdNr that is null or shorter than five characters is replaced by the eTIN.
			if (person.IdNr == null || person.IdNr.Length < 5)
			{
				s1 = person.eTIN.PadRight(14);
			}
			else
				s1 = person.IdNr.PadRight(14);
			string s2 = person.anschrift.strasse.PadRight(46);
			string s3 = person.anschrift.plz.PadRight(6) + person.anschrift.ort.PadRight(22);
			string s5;
			SyroZa.An an = person.an;
			string s7;
			string kkn2 = "";
			if (an.kkasse == null || an.kkasse == "")
			{
				s7 = "";
			}
			else
			{
				try
				{
					if (an.kkasse == "98000006")
					{
						kkn2 = "98000006";
						s7 = "BKN";
					}
					else
					{
						kkn2 = an.kkasse;
						s7 = renverio.kkassen[an.kkasse].name.PadRight(10);
					}
				}
				catch
				{
					s7 = an.kkasse;
				}
			}
			s7 = s7.PadRight(20);
			kkn2 = kkn2.PadRight(20);
			string s8 = an.bgs+"/"+an.pgs.ToString().PadRight(5);
			string t1 = "";
			string t2 = "";
			string t3 = "";
			string t4 = "";
			string t5 = "";
			if (person.geburtstag.Year > 1900)
			{
				t3 = "";
				t3 += person.geburtstag.ToString();
				t3 = t3.Remove(11, t3.Length-11);
			}
			// The out order swaps the names: t2/t5 get the first entry and exit dates, shown as
			// Eintritt/Austritt, and t1/t4 the later re-entry values, shown after W.-Eintr.
			GetEinAustritt(person, out t2, out t1, out t5, out t4);
			t2 = t2.PadRight(12);
			t1 = t1.PadRight(12);
			string s;
			string a;
			switch (an.religion)
			{
				case SyroZa.An.Religion.ev : s = "ev."; break;
				case SyroZa.An.Religion.rk: s = "rk."; break;
				default: s = " ";break;
			}
			s = s.PadRight(7);
			switch (an.religionEhegatte)
			{
				case SyroZa.An.Religion.ev : s5 = "ev."; break;
				case SyroZa.An.Religion.rk: s5 = "rk."; break;
				default: s5 = " ";break;
			}
			s5 = s5.PadRight(14);
			string s9;
			if (an.stkl == 7)
			{
				s9 = "Aushilfe";
			}
			else
			{
				s9 = Gehalt.getStkl(an);
			}
			s9 = s9.PadRight(12);
			
			if (an.beschaeftgArt == null) an.beschaeftgArt = ""; 
			string s11 = an.beschaeftgArt.PadRight(24);
			string s10 = Gehalt.zahl60(an.fb/100);
			s10 = s10.PadRight(24);
			int koraus = DateTime.DaysInMonth(monat.jahr, monat.monat);
			string s12 = koraus.ToString() + ".";
			string ks2 = "00" + monat.monat.ToString();
			string s13 = s12 + StrFn.RightAligned(ks2, 2) + ".";
			string str = (person.an.uvtarif1.ToString() + "        ");
			a = str;
			// The tariff is padded to eight characters and cut to its first five for the GTST
			// field.
			string s14 = str.Remove(5);
			SyroZa.Person pers = new SyroZa.Person(person);
			string letzterTarif = "";
			bool hatAenderungen = false;
			// Scans the months up to monat for accident tariff changes. The first month whose
			// uvtarif1 differs from the previous one, or that has a second tariff, sets GTST to
			// "s.u." and enables the tariff section at the end.
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				SyroZa.An tan = new SyroZa.An(renverio.fst.kistrk);
				SyroZa.Monat tmonat = renverio.monate[i];
				// Months of other years pass the first test, and the inner test keeps only years
				// up to monat.jahr. The scan thus covers all earlier years plus the current year
				// up to monat.monat; the same filter recurs below.
				if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
				{
					if (isAusgetreten(person,monat)) break;
					if (tmonat.jahr <= monat.jahr)
					{
						try
						{
							pers = tmonat.personen[person.key];
							if (pers == null) continue;
						} catch {continue;}
						if (!mehrjaehrig && monat.jahr != tmonat.jahr) continue;
						if (tmonat.jahr <= 2011)
						{
							MessageBox.Show("Die Berechnungen im speziellen SV-Lohnkonto\nsind erst ab dem Jahr 2012 richtig und vollständig.\nDie RV-Prüfer können die AG-Beitrage auf der KK-Liste\nkontrollieren");
						}
						if ((letzterTarif != "" && letzterTarif != pers.an.uvtarif1) || pers.an.uvtarif2 != "")
						{
							s14 = "s.u. ";
							hatAenderungen = true;
							break;
						}
						else letzterTarif = pers.an.uvtarif1;
					}
				}
			}
			s10 = s10.PadRight(24);
			string s15 = an.nationalitaet.PadRight(24).Substring(0,24);
			#endregion
			lktoZeitraum = "";
			if (mehrjaehrig)
			{
				// The period starts at the first stored month. This assumes renverio.monate is not
				// empty.
				SyroZa.Monat m1 = renverio.monate[0];
				lktoZeitraum = "ab " + m1.ToString();
			}
			else
				lktoZeitraum = jahr.ToString();
			// Ledger header; the GTST field carries either the first five tariff characters or
			// "s.u.".
			text = "Betrieb     : " + renverio.fst.ma.name1.PadRight(45)
				+ "LOHNKONTO: " + lktoZeitraum
				+ "\r\nBetrNr      : " + renverio.fst.bnr
				+ "\r\nArbeitnehmer: " + ANname + "Pers.-Nr: " + person.nr
				+ "\r\nStraße      : " + s2 + "RVNr    : " + person.rvsnr 
				+ "\r\nOrt         : " + s3 + "GTST: " + s14 + "       geboren : " + t3
				+ "\r\nReligion    : " + s + "Eheg.: " + s5 + "StKl: " + s9 + "ETIN    : " + s1
				+ "\r\ntätig als   : " + s11 + "Eintritt: " + t2 + "Austritt: " + t5 + "\r\n";
			// The nationality appears in the last header line only with renverio.cert and years
			// from 2012; otherwise that space stays blank.
			if (renverio.cert && monat.jahr >= 2012)
			{
				text += "Nationalität: " + s15  
					+ "W.-Eintr: " + t1
					+ "Austritt: " + t4 + "\r\n";
			}
			else
			{
				text += "                                      W.-Eintr: " + t1
					+ "Austritt: " + t4 + "\r\n";
			}
			mitLSt = false;
			string strich = "------------------------------------------------------------------------------------\r\n";
			text += strich;

			text += "      SV-Tage                      Entgelt    AG Beiträge AN    Entgelt Beiträge\r\n";
			text += " Mt von KV  BGS RK                   KV        KV        KV     Umlage 1         \r\n";
			text += "        RV  PGS Nat  Brutto          RV        RV        RV     Umlage 2         \r\n";
			text += "        AV  KK  GZ                   AV        AV        AV      InsoVS          \r\n";
			text += "    bis PV  TTSC                     PV        PV        PV     UnfallVS         \r\n";

			if (mitLSt)
				text += "          St     LStK RK GZ      LStPfl  pauStPfl      stfr     Freib      LSt     pauLSt  Soli  KiSt\r\n";
			text += strich;
			SyroZa.Person saisonP = new SyroZa.Person(person);
			// The header printed so far takes 15 lines of the first page.
			kzeile = 15;
			// ks.rvp is restarted and then sums the rvp of every month visited below.
			ks.rvp = 0;
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				SyroZa.An tan = new SyroZa.An(renverio.fst.kistrk);
				SyroZa.Monat tmonat = renverio.monate[i];
				if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
				{
					if (tmonat.jahr <= monat.jahr)
					{
						try
						{
							pers = tmonat.personen[person.key];
							if (pers == null) continue;
						} catch {continue;}
						if (!mehrjaehrig && monat.jahr != tmonat.jahr) continue;
						ks.rvp += pers.an.rvp;
						bool fstime = true;
						int tempTage = 0;
						// Runs the retroactive scan twice. The first pass (fstime) prints the old
						// data ian with alt=true, so the amounts are negated and subtracted from
						// ls. The second pass prints the new data iano unnegated, and then the
						// loop ends.
						while(true)
						{
							// Rückzeitraum
							tempTage = 0;
							for (int x = 0; x < renverio.monate.Count; x++)
							{
								SyroZa.An tmpSucheAN = new SyroZa.An(renverio.fst.kistrk);
								SyroZa.Monat j = renverio.monate[x];
								// Earlier months are visited in stored order; reaching a later
								// year ends the scan.
								if (j.jahr > tmonat.jahr) break;

								// Only months j for which tmonat is a retroactive period are used,
								// and only when sucheAn finds old and new data for that month in
								// j.
								if (!renverio.isRueckZeitraum(renverio,tmonat,j)) continue;
								try
								{
									saisonP = j.personen[pers.key];
									if (saisonP == null) continue;
								} catch {continue;}
						
								SyroZa.An iano = null;
								SyroZa.An ian = null;

								if (!saisonP.sucheAn(tmonat.monat, tmonat.jahr, out iano, out ian)) continue;
								tmpSucheAN.muladd(iano, 1);
								tmpSucheAN.muladd(ian, -1);
								if (fstime)
								{
									#region "Anteil"
									// For pgs 102 with working days, the days beyond the working
									// days get a separate block on a blank An holding only the key
									// data, and the main block's days are reduced by the same
									// number.
									if ( saisonP.an.arbeitstage > 0 && saisonP.an.pgs == 102)
									{
										SyroZa.An anAnteil = new SyroZa.An(renverio.fst.kistrk);
										anAnteil.b1 = ian.b1;
										anAnteil.b2 = ian.b2;
										anAnteil.taetigkeit = ian.taetigkeit;
										anAnteil.bgs = ian.bgs;
										anAnteil.pgs = ian.pgs;
										anAnteil.kkasse = ian.kkasse;
										tempTage = ian.svtage - ian.arbeitstage;
										if (tempTage > 0) anAnteil.svtage = tempTage;

										text += druckeZeile(saisonP, tmonat, anAnteil, false, true);
									  block(ref text);
                                    }

                                    // A copy, so druckeZeile's changes leave the stored data
                                    // alone. Setting monat and jahr to the retroactive month makes
                                    // darfRV true in druckeZeile when it differs from tmonat.
                                    SyroZa.An vi = new SyroZa.An(ian);
									if (tempTage > 0) vi.svtage -= tempTage;

                                    vi.monat = j.monat;
									vi.jahr = j.jahr;

									text += druckeZeile(saisonP, tmonat, vi, false, true);
								  block(ref text);
									if (mitLSt) text += druckeZeileLSt(tmonat, vi, false, true);

                                    // A one-off block follows only when the data carries SV-liable
                                    // one-off pay.
                                    if (ian.svp_sonst > 0)
									{
										SyroZa.An v1 = new SyroZa.An(ian);
										v1.monat = j.monat;
										v1.jahr = j.jahr;
										text += druckeZeile(saisonP, tmonat, v1, true, true);
									  block(ref text);
										if (mitLSt) text += druckeZeileLSt(tmonat, v1, true, true);
									}
									#endregion
								}
								else
								{
									#region "neu"
									if ( tan.arbeitstage > 0 && tan.pgs == 199)
									{
										SyroZa.An anAnteil = new SyroZa.An(renverio.fst.kistrk);
										anAnteil.b1 = iano.b1;
										anAnteil.b2 = iano.b2;
										anAnteil.taetigkeit = iano.taetigkeit;
										anAnteil.bgs = iano.bgs;
										anAnteil.pgs = iano.pgs;
										anAnteil.kkasse = iano.kkasse;
										tempTage = iano.svtage - iano.arbeitstage;

									anAnteil.monat = j.monat;
									anAnteil.jahr = j.jahr;

										text += druckeZeile(saisonP, tmonat, anAnteil, false, false);
									  block(ref text);
									}
									SyroZa.An ii = new SyroZa.An(iano);
									if (tempTage > 0) ii.svtage -= tempTage;
									ii.monat = j.monat;
									ii.jahr = j.jahr;

									text += druckeZeile(saisonP, tmonat, ii, false, false);
								  block(ref text);
									if (mitLSt) text += druckeZeileLSt(tmonat, ii, false, false);

									if (iano.svp_sonst > 0)
									{
										SyroZa.An ii2 = new SyroZa.An(iano);
					                    ii2.monat = j.monat;
										ii2.jahr = j.jahr;
										text += druckeZeile(saisonP, tmonat, ii2, true, false);
									  block(ref text);
										if (mitLSt) text += druckeZeileLSt(tmonat, ii2, true, false);
									}
										
									#endregion
								}
							} // for monate
							if (!fstime) break;
							fstime = false;
						}
						// The current month's blocks come from pers.an0 and are skipped once the
						// person counts as having left before monat.
						if (!isAusgetreten(pers, monat))
						{
							SyroZa.An ian = new SyroZa.An(pers.an0);
							tempTage = 0;
							// A split block is printed when unterbrgrundvm is at least 10 and not
							// 15, the SV days are nonzero and differ from the working days, and
							// the ongoing RV base is positive. The main block then loses those
							// days.
							if (ian.unterbrgrundvm >= 10 && ian.unterbrgrundvm != 15
								&& ( ian.svtage != 0 && ian.svtage != ian.arbeitstage && ian.rvp - ian.rvp_sons > 0)
								)
							{
									SyroZa.An anAnteil = new SyroZa.An(renverio.fst.kistrk);
									anAnteil.b1 = ian.b1;
									anAnteil.b2 = ian.b2;
									anAnteil.taetigkeit = ian.taetigkeit;
									anAnteil.bgs = ian.bgs;
									anAnteil.pgs = ian.pgs;
									anAnteil.kkasse = ian.kkasse;
									anAnteil.monat = ian.monat;
								anAnteil.svtage = ian.svtage - ian.arbeitstage;
								tempTage = anAnteil.svtage;
									text += druckeZeile(pers, tmonat, anAnteil, false, false);
										block(ref text);
									if (mitLSt) text += druckeZeileLSt(tmonat, anAnteil, false, false);
								}

								// Each druckeZeile call gets a fresh copy of pers.an0, because the
								// method changes its argument.
								ian = new SyroZa.An(pers.an0);
								ian.svtage -= tempTage;

								string txt = druckeZeile(pers, tmonat, ian, false, false);
								text += txt;
								block(ref text);
								if (mitLSt) text += druckeZeileLSt(tmonat, ian, false, false);

								ian = new SyroZa.An(pers.an0);
								if (ian.svp_sonst > 0)
								{
									// mrv = 1 stops druckeZeile from zeroing bases for blank bgs
									// characters, so the one-off bases stay in the block.
									ian.mrv=1;
									txt = druckeZeile(pers, tmonat, ian, true, false);
									text += txt;
									block(ref text);
									if (mitLSt) text += druckeZeileLSt(tmonat, ian, true, false);
								}
						}
					}
				}
			}
			// Totals in the same four-line layout as the blocks, with day counts cut to their last
			// three characters: 5 → "  5", 365 → "365".
			text += "Summe  ";
			string a1;
			text += ("   " + ls.svt1.ToString()).Substring((("   " + ls.svt1.ToString()).ToString()).Length - 3);
			text += "           ";
			text += Gehalt.tzahl10(0);
			text += Gehalt.tzahl10(ls.kvp);
			text += Gehalt.tzahl10(ls.kv_ag);
			text += Gehalt.tzahl10(ls.kv);
			text += Gehalt.tzahl10(ls.u1p);
			text += Gehalt.tzahl8(ls.u1);
			text += "\r\n       ";
			text += ("   " + ls.svt2.ToString()).Substring((("   " + ls.svt2.ToString()).ToString()).Length - 3);
			text += "           ";
			text += Gehalt.tzahl10(ls.brutto);
			// The printed RV base total is kept in ks.rvplkto.
			ks.rvplkto = ls.rvp;
			text += Gehalt.tzahl10(ls.rvp);
			text += Gehalt.tzahl10(ls.rv_ag);
			text += Gehalt.tzahl10(ls.rv);
			text += Gehalt.tzahl10(ls.u2p);
			text += Gehalt.tzahl8(ls.u2);
			text += "\r\n       ";
			text += ("   " + ls.svt3.ToString()).Substring((("   " + ls.svt3.ToString()).ToString()).Length - 3);
			text += "           ";
			text += Gehalt.tzahl10(0);
			text += Gehalt.tzahl10(ls.avp);
			text += Gehalt.tzahl10(ls.av_ag);
			text += Gehalt.tzahl10(ls.av);
			text += Gehalt.tzahl10(ls.rvp);
			text += Gehalt.tzahl8(ls.iu);
			text += "\r\n       ";
			text += ("   " + ls.svt4.ToString()).Substring((("   " + ls.svt4.ToString()).ToString()).Length - 3);
			text += "           ";
			text += Gehalt.tzahl10(0);
			text += Gehalt.tzahl10(ls.pvp);
			text += Gehalt.tzahl10(ls.pv_ag);
			text += Gehalt.tzahl10(ls.pv);
			text += Gehalt.tzahl10(ls.uvp);
			text += Gehalt.tzahl8(0);
			text += "\r\n";
			text += strich;
			block(ref text);
			string pgsHinweis = "";
			bool vt = false;
			// The carry-over section is considered only when the person's carry-over KV or RV base
			// is positive. The first stored month with an entry for the person decides whether it
			// starts; otherwise m is reset to null and nothing is added.
			if (person.GetVortragswerte(this.renverio).vkvp > 0 || person.GetVortragswerte(this.renverio).vrvp > 0)
			{
				SyroZa.Monat m = null;
				for (int x = 0; x < renverio.monate.Count; x++)
				{
					SyroZa.Monat j = renverio.monate[x];
					SyroZa.Person p = j.personen[person.key];
					if (p != null)
					{
						m = j;
						if (m.jahr == monat.jahr ||  (m.jahr == 2010 && person.key=="151"))
						{
							pgsHinweis += "\r\n\r\nVorträge\r\n";
							pgsHinweis += strich;
						}
						else
						{
							m = null;
						}
						break;
					}
				}
				if (m != null)
				{
					for (int i = 0; i < renverio.monate.Count; i++)
					{
						SyroZa.An tanfst = new SyroZa.An(renverio.fst.kistrk);
						SyroZa.Monat tmonat = renverio.monate[i];
						if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
						{
							if (tmonat.jahr <= monat.jahr)
							{
								for (int x = 0; x < renverio.monate.Count; x++)
								{
									SyroZa.Monat j = renverio.monate[x];
									if (j.jahr > tmonat.jahr) break;

									if (!renverio.isRueckZeitraum(renverio,tmonat,j)) continue;

										try
										{
											saisonP = j.personen[person.key];
											if (saisonP == null) continue;
										} catch {continue;}
									SyroZa.An iano = null;
									SyroZa.An ian = null;

									if (!saisonP.sucheAn(tmonat.monat, tmonat.jahr, out iano, out ian))
										continue;

									// When any carry-over value differs between old and new data
									// of a retroactive period, an "alt:" block is added; vt then
									// labels the closing block "neu:".
									if (	(ian.Vortragswerte.vkvp != iano.Vortragswerte.vkvp)
										|| (ian.Vortragswerte.vrvp != iano.Vortragswerte.vrvp)
										|| (ian.Vortragswerte.vavp != iano.Vortragswerte.vavp)
										|| (ian.Vortragswerte.vpvp != iano.Vortragswerte.vpvp)
										|| (ian.Vortragswerte.vbgs != iano.Vortragswerte.vbgs)
										|| (ian.Vortragswerte.vpgs != iano.Vortragswerte.vpgs)
										|| (ian.Vortragswerte.vkkasse != iano.Vortragswerte.vkkasse)
										|| (ian.Vortragswerte.vrk != iano.Vortragswerte.vrk)
										)
									{
										pgsHinweis += "alt:\r\n";
										pgsHinweis += "StDaten: PGS       " + person.GetVortragswerte(this.renverio).vpgs + "  ";
										pgsHinweis += "BGS      " + person.GetVortragswerte(this.renverio).vbgs + " ";
										a = (person.GetVortragswerte(this.renverio).vrk == 0) ? "            West" : "            Ost";
										pgsHinweis += "RK  " + a.Substring(a.Length-12) + "   ";
										pgsHinweis += "N.verbr. Fb " + Gehalt.tzahl8(person.GetVortragswerte(this.renverio).vfb) + "\r\n";
										pgsHinweis += "Entgelt: KV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vkvp) + "  ";
										pgsHinweis += "RV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vrvp) + ' ';
										pgsHinweis += "AV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vavp) + ' ';
										pgsHinweis += "PV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vpvp) + ' ';
										pgsHinweis += "UV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vuvp) + "\r\n";
										string st9 = ("  " + person.GetVortragswerte(this.renverio).vsvtkv.ToString()); a1 = st9;
										pgsHinweis += "SV-Tage: KV         " + st9.Substring(a1.Length - 2) + "  ";
										string st10 = ("  " + person.GetVortragswerte(this.renverio).vsvtrv.ToString()); a1 = st10;
										pgsHinweis += "RV         " + st10.Substring(a1.Length - 2) + ' ';
										string st11 = ("  " + person.GetVortragswerte(this.renverio).vsvtav.ToString()); a1 = st11;
										pgsHinweis += "AV         " + st11.Substring(a1.Length - 2) + ' ';
										string st12 = ("  " + person.GetVortragswerte(this.renverio).vsvtpv.ToString()); a1 = st12;
										pgsHinweis += "PV         " + st12.Substring(a1.Length - 2) + "\r\n";
										pgsHinweis += strich;
										vt = true;
									}
								}
							}
						}
					}
					if (vt)
						pgsHinweis += "neu:\r\n";
					pgsHinweis += "StDaten: PGS       " + person.GetVortragswerte(this.renverio).vpgs + "  ";
					pgsHinweis += "BGS      " + person.GetVortragswerte(this.renverio).vbgs + " ";
					a = (person.GetVortragswerte(this.renverio).vrk == 0) ? "            West" : "            Ost";
					pgsHinweis += "RK  " + a.Substring(a.Length-12) + "   ";
					pgsHinweis += "N.verbr. Fb " + Gehalt.tzahl8(person.GetVortragswerte(this.renverio).vfb) + "\r\n";
					pgsHinweis += "Entgelt: KV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vkvp) + "  ";
					pgsHinweis += "RV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vrvp) + ' ';
					pgsHinweis += "AV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vavp) + ' ';
					pgsHinweis += "PV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vpvp) + ' ';
					pgsHinweis += "UV " + Gehalt.tzahl10(person.GetVortragswerte(this.renverio).vuvp) + "\r\n";
					string st13 = ("  " + person.GetVortragswerte(this.renverio).vsvtkv.ToString()); a1 = st13;
					pgsHinweis += "SV-Tage: KV         " + st13.Substring(a1.Length - 2) + "  ";
					string st14 = ("  " + person.GetVortragswerte(this.renverio).vsvtrv.ToString());
					a1 = st14;
					pgsHinweis += "RV         " + st14.Substring(a1.Length - 2) + ' ';
					string st15 = ("  " + person.GetVortragswerte(this.renverio).vsvtav.ToString()); a1 = st15;
					pgsHinweis += "AV         " + st15.Substring(a1.Length - 2) + ' ';
					string st16 = ("  " + person.GetVortragswerte(this.renverio).vsvtpv.ToString()); a1 = st16;
					pgsHinweis += "PV         " + st16.Substring(a1.Length - 2) + "\r\n";
					pgsHinweis += strich;
				}
			}
			//
			// Daten zur Anmeldung
			//

			string anmeldung = "\r\n\r\nAnmeldung ohne Rentenversicherungsnummer\r\n";
			anmeldung += "--------------------------------------------\r\n";
			anmeldung += "Geburtsland:  " + pers.gebland + "\r\n";
			anmeldung += "Geburtsort :  " + pers.gebort + "\r\n";
			anmeldung += "--------------------------------------------";
			// Registration data is added when the RV number is shorter than five characters, bgs
			// shows no KV cover or no RV cover with a vsw record, and the entry month equals
			// monat.monat.
			if (pers.rvsnr.Length < 5 && (an.bgs[0] == '0' || an.bgs[0] == ' '
					|| (an.bgs[1] == '0' && person.vsw != null) ) && pers.an.eintritt.Month == monat.monat)
				pgsHinweis += anmeldung;

			//
			// Daten zur Fehlzeitenliste / Änderung von Fehlzeitenarten
			//
			string leerZeile =	"\r\n-----------------------------------------------------------------\r\n";
			string ausstrich =	"-----------------------------------------------------------------\r\n";
			string ausstrich2 =	"-----------------------------------------------------------------";
			string fehlzeiten = "";
			int fehlzeitenZeilen = 0;
			// The absence list is appended only when it has more than four lines.
			renverio.getFehlzeitenListe(pers, monat, ref fehlzeiten, mehrjaehrig, ref fehlzeitenZeilen);
			if (fehlzeitenZeilen > 4) pgsHinweis += fehlzeiten;

			//
			// Daten zur privaten Krankenversicherung
			//
			string pkVers = "\r\n\r\nDaten zur privaten Krankenversicherung\r\n";
			pkVers += ausstrich;
			pkVers += "Monat  BGS     Zuschuss KV/AG Zuschuss PV/AG\r\n";
			pkVers += ausstrich2;
			// Private insurance subsidies: months without KV cover (bgs[0] '0') but with RV or AV
			// cover. Wage items are assigned to KV or PV by the frwKV flag and an uppercase name
			// prefix.
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				SyroZa.An tanfst = new SyroZa.An(renverio.fst.kistrk);
				SyroZa.Monat tmonat = renverio.monate[i];
				if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
				{
					if (tmonat.jahr <= monat.jahr)
					{
						try
						{
							pers = tmonat.personen[person.key];
							if (pers == null) continue;
						}
						catch {continue;}
						if (!mehrjaehrig && monat.jahr != tmonat.jahr) continue;
						if (pers.an.bgs[0] != '0') continue;
						if (pers.an.bgs[1] != '0' || pers.an.bgs[2] != '0')
						{
							long bkv=0;
							long bpv=0;
							for (int x = 0; x < pers.an.gehaltsposten.Count;x++)
							{
								SyroZa.Gehaltsposten posten = (SyroZa.Gehaltsposten) pers.an.gehaltsposten[x];
								SyroZa.Lohnart la1 = renverio.lohnarten[posten.lohnart];
								if (la1 == null) continue;
								if (la1.frwKV)
								{
									if (StrFn.Left(la1.name,17).ToUpper() == "ZUSCHUSS PV"
											|| StrFn.Left(la1.name,16).ToUpper() == "ZUSCHUß PV"
											|| StrFn.Left(la1.name,16).ToUpper() == "ZUSCHUß PRIV. PV")
										bpv += posten.betrag;
									else
										bkv += posten.betrag;
								}
								else
								{
									if (StrFn.Left(la1.name,17).ToUpper() == "ZUSCHUSS KV"
											|| StrFn.Left(la1.name,16).ToUpper() == "ZUSCHUß KV")
										bkv += posten.betrag;
									else if (StrFn.Left(la1.name,17).ToUpper() == "ZUSCHUSS PV"
											|| StrFn.Left(la1.name,16).ToUpper() == "ZUSCHUß KV")
										bpv += posten.betrag;
								}
							}
							if (bkv != 0 || bpv != 0)
							{
								// The heading is added with the first matching month and then
								// emptied, so it appears once; an empty pkVers after the loop
								// means rows were written and a closing line is due.
								pgsHinweis += pkVers; pkVers = "";
								pgsHinweis += "\r\n ";
								string st17 = pgsHinweis;
								string st18 = "  " + tmonat.monat.ToString();
								a1 = st18;
								// Keeps the last two characters of the padded month: 7 → " 7", 12
								// → "12".
								pgsHinweis = st17 + st18.Substring(a1.Length - 2);
								pgsHinweis += "     " + pers.an.bgs;
								pgsHinweis += "  " + Gehalt.tzahl12(bkv);
								pgsHinweis += "  " + Gehalt.tzahl12(bpv);
							}
						}
					}
				}
			}

			if (pkVers.Length == 0) pgsHinweis += leerZeile;

			//
			// Daten zur Rentenversicherungszuschuss
			//
			string zRV = "\r\n\r\nZuschuss zur Rentenversicherung\r\n";
			zRV += ausstrich;
			zRV += "Monat RV-Tage  BGS    Zuschuss AG\r\n";
			zRV += ausstrich2;
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				SyroZa.An tanfst = new SyroZa.An(renverio.fst.kistrk);
				SyroZa.Monat tmonat = renverio.monate[i];
				if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
				{
					if (tmonat.jahr <= monat.jahr)
					{
						try
						{
							pers = tmonat.personen[person.key];
							if (pers == null) continue;
							if ((pers.vsw != null) && (pers.vsw.bn != null) && (pers.vsw.bn.Length == 8)) continue;
						}
						catch {continue;}
						if (!mehrjaehrig && monat.jahr != tmonat.jahr) continue;
						if (pers.an.bgs[1] != '0') continue;
						if (pers.an.bgs[0] != '0' || pers.an.bgs[2] != '0')
						{
							long suG = 0;
							for (int x = 0; x < pers.an.gehaltsposten.Count;x++)
							{
								SyroZa.Gehaltsposten posten = (SyroZa.Gehaltsposten) pers.an.gehaltsposten[x];
								SyroZa.Lohnart la1 = renverio.lohnarten[posten.lohnart];
								if (la1 == null) continue;
								if (StrFn.Left(la1.name,11).ToUpper() == "ZUSCHUSS RV"
											&& posten.typ == SyroZa.Gehaltsposten.Typ.AGRVUmlage)
									suG += posten.betrag;
							}
							if (suG != 0)
							{
								pgsHinweis += zRV; zRV = "";
								pgsHinweis += "\r\n ";
								string st19 = pgsHinweis;
								string st20 = "  " + tmonat.monat.ToString();
								a1 = st20;
								pgsHinweis = st19 + st20.Substring(a1.Length - 2);
								string st21 = pgsHinweis;
								string st22 = "       " + pers.an.svtage.ToString();
								a1 = st22;
								// SV days are right-aligned in seven characters by keeping the
								// last seven of the padded string.
								pgsHinweis = st21 + st22.Substring(a1.Length - 7);
								pgsHinweis += "    " + pers.an.bgs;
								pgsHinweis += Gehalt.tzahl10(suG);
							}
						}
					}
				}
			}
			if (zRV.Length == 0) pgsHinweis += leerZeile;

			//
			// Daten zur Anrechnung der Mehrfachbeschäftigung
			//
			string anrechn = "\r\n\r\nDaten zur Mehrfachbeschäftigung\r\n";
			anrechn += ausstrich;
			anrechn += "Monat  BGr   PGS   SV-Plichtig  dav. EGA\r\n";
			anrechn += ausstrich2;
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				SyroZa.An tanfst = new SyroZa.An(renverio.fst.kistrk);
				SyroZa.Monat tmonat = renverio.monate[i];
				if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
				{
					if (tmonat.jahr <= monat.jahr)
					{
						try
						{
							pers = tmonat.personen[person.key];
							if (pers == null) continue;
							if ((pers.an.austritt>pers.an.eintritt) && (pers.an.svp == 0) && (pers.an.svtage == 0)) continue;
						}
						catch {continue;}
						if (!mehrjaehrig && monat.jahr != tmonat.jahr) continue;
						if (pers.an.mehrfach && pers.an.mehrfachSV > 0)
						{
							pgsHinweis += anrechn; anrechn = "";
							pgsHinweis += "\r\n";
							string st23 = pgsHinweis;
							// " 0" plus the month and the last two characters give a two-digit
							// month: 7 → "07", 12 → "12".
							string st24 = " 0" + tmonat.monat.ToString();
							a1 = st24;
							pgsHinweis = st23 + st24.Substring(a1.Length - 2);
							pgsHinweis += "  " + pers.an.mehrfach_bgs;
							pgsHinweis += "  " + pers.an.mehrfach_pgs.ToString() + "  ";
							pgsHinweis += Gehalt.tzahl12(pers.an.mehrfachSV);
							pgsHinweis += Gehalt.tzahl10(pers.an.mehrfachEGA);
						}
					}
				}
			}
			if (anrechn.Length == 0) pgsHinweis += leerZeile;

			//
			// Daten zu den GTSt Unfall
			//
			if (hatAenderungen)
			{
				string gtst = "\r\n\r\nGefahrtarifstellen Unfallversicherung\r\n";
				gtst += ausstrich;
				gtst += "Monat GTSt1 Prz GTSt2 Prz GTSt3 Prz GTSt4 Prz\r\n";
				gtst += ausstrich2;
				string st2 = "";
				for (int i = 0; i < renverio.monate.Count; i++)
				{
					SyroZa.An tanfst = new SyroZa.An(renverio.fst.kistrk);
					SyroZa.Monat tmonat = renverio.monate[i];
					if ((monat.jahr != tmonat.jahr) || (tmonat.monat <= monat.monat))
					{
						if (tmonat.jahr <= monat.jahr)
						{
							try
							{
								pers = tmonat.personen[person.key];
								if (pers == null) continue;
							}
							catch {continue;}
							if (!mehrjaehrig && monat.jahr != tmonat.jahr) continue;
							if ((pers.an.austritt>pers.an.eintritt) && (pers.an.svp == 0) && (pers.an.svtage == 0)) continue;
							st2 += gtst; gtst = "";
							st2 += "\r\n";
							st2 += " ";
							string st25 = st2;
							string st26 = " 0" + tmonat.monat.ToString();
							a1 = st26;
							st2 = st25 + st26.Substring(a1.Length - 2);
							st2 += "   ";
							if (pers.an.uvtarif1 == "")
							{
								string st27 = st2;
								string st28 = "    " + renverio.fst.uvTarif.ToString();
								a1 = st28;
								// Tariffs and shares are right-aligned by keeping the last four
								// characters of a padded string.
								st2 = st27 + st28.Substring(a1.Length - 4);
							}
							else
							{
								string st29 = st2;
								string st30 = "    " + pers.an.uvtarif1.ToString();
								a1 = st30;
								st2 = st29 + st30.Substring(a1.Length - 4);
							}
							st2 += " ";
							if (pers.an.uvtarif1 == "")
								st2 += " 100";
							else
							{
								string st31 = st2;
								string st32 = "     " + pers.an.uvprz1.ToString();
								a1 = st32;
								st2 = st31 + st32.Substring(a1.Length - 4);
							}
							if (pers.an.uvtarif2 != "")
							{
								st2 += " ";
								string st33 = st2;
								string st34 = "     " + pers.an.uvtarif2.ToString();
								a1 = st34;
								st2 = st33 + st34.Substring(a1.Length - 4);
								st2 += " ";
								string st36 = st2;
								string st35 = "     " + pers.an.uvprz2.ToString();
								a1 = st35;
								st2 = st36 + st35.Substring(a1.Length - 4);
							}
							if (pers.an.uvtarif3 != "")
							{
								st2 += " ";
								string st38 = st2;
								string st37 = "    " + pers.an.uvtarif3.ToString();
								a1 = st37;
								st2 = st38 + st37.Substring(a1.Length - 4);
								st2 += " ";
								string st40 = st2;
								string st39 = "     " + pers.an.uvprz3.ToString();
								a1 = st39;
								st2 = st40 + st39.Substring(a1.Length - 4);
							}
							if (pers.an.uvtarif4 != "")
							{
								st2 += " ";
								string st42 = st2;
								string st41 = "    " + pers.an.uvtarif4.ToString();
								a1 = st41;
								st2 = st42 + st41.Substring(a1.Length - 4);
								st2 += " ";
								string st44 = st2;
								string st43 = "     " + pers.an.uvprz4.ToString();
								a1 = st43;
								st2 = st44 + st43.Substring(a1.Length - 4);
							}
						}
					}
				}
				pgsHinweis += st2;
				pgsHinweis += leerZeile;
			}
			// Counts CRLF pairs to know how many lines the appended sections need.
			int rows = 0;
			for (int i = 0; i < pgsHinweis.Length - 1; i++)
			{
				if ((pgsHinweis[i] == '\r') && (pgsHinweis[i + 1] == '\n')) rows += 1;
			}

			// If the sections do not fit on the rest of the page, the page is padded and a
			// follow-up header is written first.
			if (zeilenproseite - kzeile < rows)
			{
				for (int i = zeilenproseite - kzeile; i > 0; i--) text += "\r\n";
				text += "\r\n\r\n\r\n";
				a1 = "                                                             Lohnkonto: " + lktoZeitraum + " AN: " + ANname + " Seite 2";
				a1 = a1.Substring(a1.Length - 79).PadRight(79);
				text += a1 + "\r\n";
				text += "------------------------------------------------------------------------------------\r\n";
			}

			text += pgsHinweis;
		}
		/// <summary>
		/// Walks the stored months backwards from monat, in the current and previous year; the
		/// previous year counts only with mehrjaehrig. The first month found supplies ein1/aus1.
		/// Earlier months can supply an earlier entry or exit in ein3/aus3, and the walk stops
		/// after the first earlier entry. Found earlier dates become ein1/aus1, and the later ones
		/// move to ein2/aus2.
		/// </summary>
		private void GetEinAustritt(SyroZa.Person pers, out string ein1, out string ein2, out string aus1, out string aus2)
		{
			SyroZa.Person p;
			SyroZa.Monat m;
			string ein3 = "";
			string aus3 = "";
			ein1 = ein2 = aus2 = aus1 = "";
			bool fst = true;
			DateTime eintritt = StrFn.convertStringToDateTime("01.01.1900","dd.MM.yyyy");
			DateTime austritt = StrFn.convertStringToDateTime("01.01.1900","dd.MM.yyyy");
			ein3 = aus3 = "";
			
			for (int i = renverio.monate.Count - 1; i >= 0; i--)
			{
				m = renverio.monate[i];
				if ((monat.jahr != m.jahr) || (m.monat <= monat.monat))
				{
					// Only the current and previous year are examined.
					if (m.jahr >= monat.jahr - 1)
					{
						try
						{
							p = m.personen[pers.key];
							if (p == null) continue;
						}
						catch {continue;}
						if (!mehrjaehrig && monat.jahr != m.jahr) continue;
						if (fst)
						{
							if (p.an.eintritt.Year > 1900)
							{
								ein1 = "";
								ein1 += p.an.eintritt.ToString();
								eintritt = p.an.eintritt;
								ein1 = ein1.Remove(11, ein1.Length - 11);
							}
							// Exit dates count as set only with a year after 2000, while entry
							// dates need a year after 1900.
							if (p.an.austritt.Year > 2000)
							{
								aus1 = "";
								aus1 = aus1 + p.an.austritt.ToString();
								austritt = p.an.austritt;
								aus1 = aus1.Remove(11, aus1.Length - 11);
							}

							fst = false;
						}
						else
						{
							if (p.an.eintritt.Year > 1900 && p.an.eintritt < eintritt)
							{
								if (ein3.Length < 5)
								{
									ein3 = "";
									ein3 += p.an.eintritt.ToString();
									eintritt = p.an.eintritt;
									ein3 = ein3.Remove(11, ein3.Length - 11);
								}
							}

							if (p.an.austritt.Year > 2000 && p.an.austritt < austritt)
							{
								if (aus3.Length < 5)
								{
									aus3 = "";
									aus3 += p.an.austritt.ToString();
									austritt = p.an.austritt;
									// The earlier exit date gets a trailing space after the usual
									// 11 characters.
									aus3 = aus3.Remove(11, aus3.Length - 11) + " ";
								}
							}
							if (ein3.Length > 1) break;
						}
					}
				}
			}
			if (ein3.Length > 1 && ein2.Length < 1)
			{
				ein2 = ein1;
				ein1 = ein3;
			}
			if (aus3.Length > 1 && aus2.Length < 1)
			{
				aus2 = aus1;
				aus1 = aus3;
			}
		}
		/// <summary>
		/// Returns CSV lines for each nonzero wage item of person in jahr (month; name; amount) and
		/// one ";Jahr;name;amount" line per wage type with a nonzero sum. LArtList holds one JDaten
		/// per wage type in renverio.lohnarten key order, which pruefungsCdLohnkonten relies on to
		/// add by index.
		/// </summary>
		public void LohnArtSummen(SyroZa.Renverio renverio, int jahr, SyroZa.Person person, out string text, out ArrayList LArtList)
		{
			text = "";
            string s4 = person.anschrift.name1;
            if (person.anschrift.vorname.Trim().Length > 2)
            {
                s4 += ", ";
                s4 += person.anschrift.vorname.Trim();
            }
            s4 = s4.PadRight(56);
            string st = StrFn.LeftAligned(s4, 40);
            SyroZa.An an = person.an;
            SyroZa.An pan;
            SyroZa.An tan = new SyroZa.An(renverio.fst.kistrk);
			string ss = s4;
			ss += ";";
			bool first = true;
			LArtList = new ArrayList();
			foreach (int li in renverio.lohnarten.Keys)
			{
				JDaten ld = new JDaten();
				ld.lanr = li;
				ld.betrag = 0;
				ld.tla = renverio.lohnarten[li].name;
				LArtList.Add(ld);
			}
			JDaten l;
			JDaten lsum = new JDaten();
			long test = 0;
			// First pass sums all item amounts of the year. A total of 0, which includes amounts
			// that cancel out, returns with empty text and an all-zero list.
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				if (renverio.monate[i].jahr != jahr) continue;
				try
				{
					pan = renverio.monate[i].personen[person.key].an;
				} catch {continue;}
				
				foreach (SyroZa.Gehaltsposten j in pan.bezuege)
				{
					if (j.betrag == 0) continue;
					test += j.betrag;
				}
			}
			if (test==0) return;
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				string s1;
				if (renverio.monate[i].jahr != jahr) continue;
				try
				{
					pan = renverio.monate[i].personen[person.key].an;
				} catch {continue;}
					int smon = renverio.monate[i].monat;
					s1 = smon.ToString();
					string sp = ";";
					s1 = StrFn.RightAligned(s1, 3);
					foreach (SyroZa.Gehaltsposten j in pan.bezuege)
					{
						int tg;
						string tla = "";
						if (j.betrag != 0)
						{
							// Items with wage type 0 or an unnamed wage type are listed with an
							// empty name and not added to any sum.
							if (j.lohnart != 0 && renverio.lohnarten[j.lohnart].name != null)
							{
								tg = j.lohnart;
								tla = renverio.lohnarten[j.lohnart].name;
								for (int k = 0; k < LArtList.Count; k++)
								{
									l = (JDaten)LArtList[k];
									if (l.lanr == tg)
									{
										l.betrag += j.betrag;
										lsum.betrag += j.betrag;
										LArtList[k] = l;
										break;
									}
								}
							}
							// Only the very first line starts with the person's name. Later lines,
							// in this and the following months, start with ";" and leave the name
							// column empty.
							if (!first) ss += sp;
							ss += s1 + sp + tla + sp + Gehalt.tzahl12(j.betrag);
							ss += "\r\n";
							first = false;
						}
					}
					text += ss;
					ss = "";
			}
			// After all months, one yearly line is added for each wage type whose summed amount is
			// not 0.
			for (int k = 0; k < LArtList.Count; k++)
			{
				l = (JDaten)LArtList[k];
				if (l.betrag != 0)
				{
					ss += ";Jahr;" + l.tla + ";";
					ss += Gehalt.tzahl12(l.betrag);
					ss += "\r\n";
				}
			}
			text += ss;
		}

		/// <summary>
		/// Builds the semicolon rows for one person-month. The first wage item's row carries key,
		/// number, name, tax class, factor, child allowance, religions, year, month, the gross
		/// split and all tax, SV and net columns. Further items repeat key, number, year and month
		/// (d) with 19 empty trailing columns. brutto returns the sum of nonzero items with a wage
		/// type, which lohnkonto uses to spot empty months.
		/// </summary>
		private void zeileCD(SyroZa.Renverio renverio, SyroZa.An an, int jahr, string mon, SyroZa.Person person,
			out string lohnkonto, out long brutto)
		{
			lohnkonto = "";
			brutto = 0;
			string s = person.key.ToString();
			lohnkonto += StrFn.RightAligned(s, 4);
			lohnkonto += ";";
			s = person.nr.ToString();
			lohnkonto += StrFn.RightAligned(s, 5);
			string d, d2;
			d = lohnkonto += ";";
			// s still starts with the personnel number, and TrimStart removes leading digits.
			// Example: nr 42 and name "Meyer" → "42Meyer" → "Meyer"; a name starting with digits
			// loses them too.
			if (person.listname != null && person.listname.Length > 2)
				s += person.listname.ToString();
			else if (person.name != null)
				s += person.name.ToString();
			s = s.TrimStart(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
			lohnkonto += StrFn.LeftAligned(s, 15);
			lohnkonto += ";";
			s = an.stkl.ToString();
			// Tax class 7 leaves the column empty.
			if (s == "7")
				lohnkonto += "";
			else
				lohnkonto += an.stkl.ToString();
			lohnkonto += ";";
			// A factor of 0 prints a blank; otherwise its digits follow "0,".
			if (an.faktor == 0)
				lohnkonto += " ";
			else
			{
				s = "0,";
				lohnkonto += s + an.faktor.ToString();
			}
			lohnkonto += ";";
			// The child allowance is multiplied by 10, formatted, and stripped of spaces and
			// trailing zeros.
			s = Gehalt.tzahl10(an.kifb * 10);
			s = s.Trim(new char[] { ' ' });
			s = s.TrimEnd(new char[] { '0' });
			lohnkonto += s;
			lohnkonto += ";";
			// Religion
			if (an.religion.ToString() == "keine")
				lohnkonto += " ";
			else
				lohnkonto += an.religion.ToString();
			lohnkonto += ";";
			if (an.religionEhegatte.ToString() == "keine")
				lohnkonto += " ";
			else
				lohnkonto += an.religionEhegatte.ToString();
			lohnkonto += ";";
			d += " ; ; ; ; ; ;";
			
			// Jahr, Monat
			s = " ;";
			lohnkonto += an.jahr.ToString() + s;
			d += an.jahr.ToString() + s;
			
			lohnkonto += mon + s;
			d += mon + s;
			
			lohnkonto += Gehalt.tzahl12(an.calcBrutto) + s;
			d += s;
			
			lohnkonto += Gehalt.tzahl12(an.calcBrutto - an.stpfl - an.calcPausch) + s;
			d += s;
			
			lohnkonto += Gehalt.tzahl12(an.calcPausch) + s;
			d += s;
		
			lohnkonto += Gehalt.tzahl12(an.stpfl) + s;
			d += s;
			long SVLBtg = 0, rv_ag = 0, kv_ag = 0, au_Ag = 0, insovs_ag = 0, iu_ag = 0, IU = 0;
			renverio.getLohnartTags(an, out SVLBtg, out rv_ag, out kv_ag, out au_Ag, out insovs_ag, out iu_ag, out IU);
			// With bgs starting '9', the employer KV amount comes from an.kv_ag instead of
			// getLohnartTags.
			if (an.bgs[0] == '9') kv_ag = an.kv_ag;
			bool b = true;
			foreach (SyroZa.Gehaltsposten i in an.bezuege)
			{
				string sg = "   ";
				d2 = "";
				string stpfl = "";
        if (i.betrag != 0 && i.lohnart != 0)
				{
					int y = 0;
					brutto += i.betrag;

					sg = i.lohnart.ToString();
					sg = StrFn.RightAligned(sg, 3);
					if (renverio.lohnarten[i.lohnart].name != null)
					{
						d2 = renverio.lohnarten[i.lohnart].name;
						d2 = StrFn.LeftAligned(d2, 25);
				
						if (renverio.lohnarten[i.lohnart].stpfl == false)
							stpfl = "stfrei";
						else if (renverio.lohnarten[i.lohnart].sonst == true)
							stpfl = "sonstiger";
						else
							stpfl = "laufender";
					
						switch(renverio.lohnarten[i.lohnart].steuer)
						{
							case SyroZa.Lohnart.Steuer.p2: stpfl = "P_2"; break;
							case SyroZa.Lohnart.Steuer.p5: stpfl = "P_5"; break;
							case SyroZa.Lohnart.Steuer.p15: stpfl = "P_15"; break;
							case SyroZa.Lohnart.Steuer.p20: stpfl = "P_20"; break;
							case SyroZa.Lohnart.Steuer.p25: stpfl = "P_25"; break;
							case SyroZa.Lohnart.Steuer.p30: stpfl = "P_30"; break;
						} // switch
					}

					string ls1 = sg + s + stpfl + s + d2 + s + Gehalt.tzahl12(i.betrag) + s;
					if (b)	// wenn erster Gehaltsposten im Block ...
					{
						long vllz = 0;
						ls1 += Gehalt.tzahl10(an.lst) + s;
						ls1 += Gehalt.tzahl10(an.solz) + s;
						ls1 += Gehalt.tzahl10(an.kist) + s;
						ls1 += Gehalt.tzahl10(an.kist_ehegatte) + s;
						ls1 += Gehalt.tzahl10(an.lst_ag) + s;
						ls1 += Gehalt.tzahl10(an.solz_ag) + s;
						ls1 += Gehalt.tzahl10(an.kist_ag) + s;
						ls1 += Gehalt.tzahl10(vllz) + s;
						
						ls1 += Gehalt.tzahl10(an.rv + an.kv + an.av + an.pv)  + s;
						ls1 += Gehalt.tzahl10(an.calcNetto) + s;
						ls1 += Gehalt.tzahl10(an.calcSummeNettoabzuege) + s;
						ls1 += Gehalt.tzahl10(an.calcAuszahlung) + s;

						ls1 += Gehalt.tzahl10(rv_ag) + s;
						ls1 += Gehalt.tzahl10(kv_ag) + s;

						ls1 += Gehalt.tzahl10(au_Ag) + s;
						ls1 += Gehalt.tzahl10(0) + s;
						ls1 += Gehalt.tzahl10(insovs_ag) + s;
						ls1 += Gehalt.tzahl10(iu_ag) + s;
						
						ls1 += Gehalt.tzahl10(an.rv_ag) + s;
						ls1 += Gehalt.tzahl10(an.rv) + s;
						ls1 += Gehalt.tzahl10(IU) + s;
						ls1 += Gehalt.tzahl10(an.kv + an.av + an.pv) + s;
					}
					else
					{
						// y runs from 3 to 21, so follow-up rows get 19 empty columns and keep the
						// first row's column count.
						for (y = 3; y < 22; y ++) ls1 = ls1  + s;
					}
					
					if (b)
					{
						lohnkonto += ls1;
						lohnkonto += "\r\n";
						b = false;
					}
					else
					{
						lohnkonto += d;
						lohnkonto += ls1;
						lohnkonto += "\r\n";
					}
				}
			} // foreach i
		}
		/// <summary>
		/// Builds one semicolon master-data row. Remove(10, …) keeps the first ten characters of
		/// each date string, e.g. "15.03.1980" under a culture with that format. Dates with year
		/// 1900 or earlier become " ;".
		/// </summary>
		public void PruefungsCdPStd(SyroZa.Person p, out string pstd)
		{
			pstd = p.key + ";";
			pstd += p.nr + ";";
			pstd += p.anschrift.vorname + ";";
			pstd += p.anschrift.name1 + ";";
			pstd += p.anschrift.titel + ";";
			pstd += p.anschrift.vorsatz + ";";
			pstd += p.anschrift.zusatz + ";";
			pstd += p.anschrift.strasse + ";";
			pstd += p.anschrift.plz + ";";
			pstd += p.anschrift.ort + ";";
			pstd += p.rvsnr + ";";
			pstd += p.IdNr + ";";
			pstd += p.ags + ";";
			string d = " ;";
			if (p.geburtstag.Year > 1900)
				pstd += p.geburtstag.ToString().Remove(10, p.geburtstag.ToString().Length - 10) + ";";
			else
				pstd += d;
			if (p.an.eintritt.Year > 1900)
				pstd += p.an.eintritt.ToString().Remove(10, p.an.eintritt.ToString().Length-10) + ";";
			else
				pstd += d;
			if (p.an.austritt.Year > 1900)
				pstd += p.an.austritt.ToString().Remove(10, p.an.austritt.ToString().Length-10) + ";";
			else
				pstd += d;
			pstd += "\r\n";

		}
		/// <summary>
		/// Lists only wage types of typ Bezug. A flat-rate tax setting overrides the
		/// stfrei/sonstiger/laufender text, flags become "x" or blank, and the Entschädigung column
		/// stays blank.
		/// </summary>
		public void pruefungsCdLa(int jahr, out string la)
		{
			la = "Nr;Bezeichnung;BezArt;SV;ProgVor;stfrFahrt;pauFahrt;Entschädg.;Verpflegung;doppHh;ZuschKV;\r\n";
			string d = ";";
			string s = "";
			foreach (int i in renverio.lohnarten.Keys)
			{
				if (renverio.lohnarten[i].typ.ToString() == "Bezug")
				{
					la += renverio.lohnarten[i].key + d;
					la += renverio.lohnarten[i].name + d;
					if (renverio.lohnarten[i].stpfl == false)
						s = "stfrei";
					else if (renverio.lohnarten[i].sonst == true)
						s = "sonstiger";
					else
						s = "laufender";
					switch(renverio.lohnarten[i].steuer)
					{
						case SyroZa.Lohnart.Steuer.p2: s = "pau 2%"; break;
						case SyroZa.Lohnart.Steuer.p5: s = "pau 5%"; break;
						case SyroZa.Lohnart.Steuer.p15: s = "pau 15%"; break;
						case SyroZa.Lohnart.Steuer.p20: s = "pau 20%"; break;
						case SyroZa.Lohnart.Steuer.p25: s = "pau 25%"; break;
						case SyroZa.Lohnart.Steuer.p30: s = "pau 30%"; break;
					} // switch
					la += s + d;
					la += (renverio.lohnarten[i].svpfl==false ? "frei" + d : "pflichtig" + d);
				
					la += (renverio.lohnarten[i].mutter==false ? " " + d : "x" + d);
					la += (renverio.lohnarten[i].lstfrFahrten==false ? " " + d : "x" + d);
					la += (renverio.lohnarten[i].pauschFahrten==false ? " " + d : "x" + d);
					la += " " + d;
					la += (renverio.lohnarten[i].verpflegung==false ? " " + d : "x" + d);
					la += (renverio.lohnarten[i].doppelt==false ? " " + d : "x" + d);
					la += (renverio.lohnarten[i].frwKV==false ? " " + d : "x" + d);
					la += "\r\n";
				}
			}
		}
		/// <summary>
		/// Forwards to SyroZa.DLS.pruefungsCddtd.
		/// </summary>
		public void pruefungsCddtd(out string dtd)
		{
			SyroZa.DLS.pruefungsCddtd(out dtd);
		}
		/// <summary>
		/// Builds the index XML. The header comes first, then for each year from von to bis three
		/// table descriptions copied from the templates m3 to m5 with file name, table name and
		/// validity range set to that year, then the closing tags. Every LF becomes CRLF at the
		/// end. With von greater than bis, no tables are added.
		/// </summary>
		public void pruefungsCdIndex(out string index, int von, int bis)
		{
			string s = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<!DOCTYPE DataSet SYSTEM \"gdpdu-01-08-2002.dtd\">\n<DataSet>"
				+ "\n\t<Version>1.0</Version>"
				+ "\n\t<DataSupplier>"
				+ "\n\t\t<Name>RENVATEC GmbH</Name>"
				+ "\n\t\t<Location>Musterstadt/Deutschland</Location>"
				+ "\n\t\t<Comment>Datentraegerueberlassung nach GDPdU (Lohnbuchhaltung, S/N )</Comment>\n\t</DataSupplier>"
				+ "\n\t<Media>\n\t\t<Name>CD Nummer 1</Name>\n";
			string m3 = "";
			m3 = "\t\t<Table>"
				+ "\n\t\t\t<URL>Lohnkonten00.csv</URL>"
				+ "\n\t\t\t<Name>Lohnkonten</Name>"
				+ "\n\t\t\t<Description>Lohnkonten</Description>"
				+ "\n\t\t\t<Validity>"
				+ "\n\t\t\t\t<Range>"
				+ "\n\t\t\t\t\t<From>20000101</From>"
				+ "\n\t\t\t\t\t<To>20021231</To>"
				+ "\n\t\t\t\t</Range>"
				+ "\n\t\t\t\t<Format>YYYYMMDD</Format>"
				+ "\n\t\t\t</Validity>"
				+ "\n\t\t\t<!-- Spezifiziert den Dezimaltrenner -->"
				+ "\n\t\t\t<DecimalSymbol>,</DecimalSymbol>"
				+ "\n\t\t\t<!-- Spezifiziert den Tausender-Separator -->"
				+ "\n\t\t\t<DigitGroupingSymbol>.</DigitGroupingSymbol>"
				+ "\n\t\t\t<Range>"
				+ "\n\t\t\t\t<From>3</From>"
				+ "\n\t\t\t</Range>"
				+ "\n\t\t\t<VariableLength>"
				+ "\n\t\t\t\t<VariablePrimaryKey>"
				+ "\n\t\t\t\t\t<Name>Key</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariablePrimaryKey>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Nr</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Name</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>StKl</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Faktor</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>3</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>KiFb</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>1</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Rel</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>RelEG</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Jahr</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Mon</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Brutto</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>stfr</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>pauStpfl</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>stpfl</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>LANr</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>BezArt</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Bezeichnung</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Betrag</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>LSt</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>SolZ</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>KiSt</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>KiStEG</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>P_LSt</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>P_SolZ</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>P_KiSt</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>P_KiStEG</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>SV_Beitrag</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Netto</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>NettoAb</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Auszahlung</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>ProgVor</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>stfrFahrt</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>pauschFahrt</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Entsch</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Spesen</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>DoppHh</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>AG_RV</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>AN_RV</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Stfr_KV</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>AN_SV</Name>"
				+ "\n\t\t\t\t\t<Numeric>"
				+ "\n\t\t\t\t\t\t<Accuracy>2</Accuracy>"
				+ "\n\t\t\t\t\t</Numeric>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t</VariableLength>" 
			+ "\n\t\t</Table>\n";
			string m4;
			m4 = "\t\t<Table>"
				+ "\n\t\t\t<URL>Stammdaten00.csv</URL>"
				+ "\n\t\t\t<Name>Stammdaten</Name>"
				+ "\n\t\t\t<Description>Stammdaten</Description>"
				+ "\n\t\t\t<Validity>"
				+ "\n\t\t\t\t<Range>"
				+ "\n\t\t\t\t\t<From>20000101</From>"
				+ "\n\t\t\t\t\t<To>20021231</To>"
				+ "\n\t\t\t\t</Range>"
				+ "\n\t\t\t\t<Format>YYYYMMDD</Format>"
				+ "\n\t\t\t</Validity>"
				+ "\n\t\t\t<!-- Spezifiziert den Dezimaltrenner -->"
				+ "\n\t\t\t<DecimalSymbol>,</DecimalSymbol>"
				+ "\n\t\t\t<!-- Spezifiziert den Tausender-Separator -->"
				+ "\n\t\t\t<DigitGroupingSymbol>.</DigitGroupingSymbol>"
				+ "\n\t\t\t<Range>"
				+ "\n\t\t\t\t<From>2</From>"
				+ "\n\t\t\t</Range>"
				+ "\n\t\t\t<VariableLength>"
				+ "\n\t\t\t\t<VariablePrimaryKey>"
				+ "\n\t\t\t\t\t<Name>Key</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariablePrimaryKey>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>PNr</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Vorname</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Name</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Titel</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Vorsatz</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Zusatz</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Strasse</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>PLZ</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Ort</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>RVNr</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>IdNr</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>AGS</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Geboren</Name>"
				+ "\n\t\t\t\t\t<Date>"
				+ "\n\t\t\t\t\t\t<Format>DD.MM.YYYY</Format>"
				+ "\n\t\t\t\t\t</Date>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Eintritt</Name>"
				+ "\n\t\t\t\t\t<Date>"
				+ "\n\t\t\t\t\t\t<Format>DD.MM.YYYY</Format>"
				+ "\n\t\t\t\t\t</Date>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Austritt</Name>"
				+ "\n\t\t\t\t\t<Date>"
				+ "\n\t\t\t\t\t\t<Format>DD.MM.YYYY</Format>"
				+ "\n\t\t\t\t\t</Date>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t</VariableLength>"
				+ "\n\t\t</Table>\n";
			string m5;
			m5 = "\t\t<Table>"
				+ "\n\t\t\t<URL>Lohnarten00.csv</URL>"
				+ "\n\t\t\t<Name>Lohnarten</Name>"
				+ "\n\t\t\t<Description>Lohnarten</Description>"
				+ "\n\t\t\t<Validity>"
				+ "\n\t\t\t\t<Range>"
				+ "\n\t\t\t\t\t<From>20000101</From>"
				+ "\n\t\t\t\t\t<To>20021231</To>"
				+ "\n\t\t\t\t</Range>"
				+ "\n\t\t\t\t<Format>YYYYMMDD</Format>"
				+ "\n\t\t\t</Validity>"
				+ "\n\t\t\t<!-- Spezifiziert den Dezimaltrenner -->"
				+ "\n\t\t\t<DecimalSymbol>,</DecimalSymbol>"
				+ "\n\t\t\t<!-- Spezifiziert den Tausender-Separator -->"
				+ "\n\t\t\t<DigitGroupingSymbol>.</DigitGroupingSymbol>"
				+ "\n\t\t\t<Range>"
				+ "\n\t\t\t\t<From>2</From>"
				+ "\n\t\t\t</Range>"
				+ "\n\t\t\t<VariableLength>"
				+ "\n\t\t\t\t<VariablePrimaryKey>"
				+ "\n\t\t\t\t\t<Name>Nr</Name>"
				+ "\n\t\t\t\t\t<Numeric/>"
				+ "\n\t\t\t\t</VariablePrimaryKey>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Bezeichnung</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Bezugsart</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>SV</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Prog.-Vorbehalt</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Stfr. Fahrten</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Pau. Fahrten</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Stpfl. Entschaedigung</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Stfr. Verpflegung</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Dopp. Haushalt</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t\t<VariableColumn>"
				+ "\n\t\t\t\t\t<Name>Zusch. frw. KV</Name>"
				+ "\n\t\t\t\t\t<AlphaNumeric/>"
				+ "\n\t\t\t\t</VariableColumn>"
				+ "\n\t\t\t</VariableLength>"
				+ "\n\t\t</Table>\n";
			string m6 = "\t</Media>\n</DataSet>\n";
			index = s;
			for (int i = von; i <= bis; i++)
			{
				string t3 = m3;
				string s1 = "Lohnkonten";
				string s2 = i.ToString();
				// The year goes through StrFn.RightAligned with width 2 to form the file-name
				// suffix.
				s2 = StrFn.RightAligned(s2, 2);
				s1 += s2;
				s1 += ".csv";
				t3 = t3.Replace("Lohnkonten00.csv", s1);
				s1 = "Lohnkonten " + i.ToString();
				// "Lohnkonten<" matches the text of both <Name> and <Description>. The URL no
				// longer matches because it was already changed to end in the year and ".csv".
				t3 = t3.Replace("Lohnkonten<", s1 + "<");
				// The template's placeholder From and To values become the year followed by 0101
				// and 1231.
				t3 = t3.Replace("20000101", i.ToString() + "0101");
				t3 = t3.Replace("20021231", i.ToString() + "1231");
				index += t3;
				t3 = m4;
				s1 = "Stammdaten";
				s2 = i.ToString();
				s2 = StrFn.RightAligned(s2, 2);
				s1 += s2;
				s1 += ".csv";
				t3 = t3.Replace("Stammdaten00.csv", s1);
				s1 = "Stammdaten " + i.ToString();
				t3 = t3.Replace("Stammdaten<", s1 + "<");
				t3 = t3.Replace("20000101", i.ToString() + "0101");
				t3 = t3.Replace("20021231", i.ToString() + "1231");
				index += t3;
				t3 = m5;
				s1 = "Lohnarten";
				s2 = i.ToString();
				s2 = StrFn.RightAligned(s2, 2);
				s1 += s2;
				s1 += ".csv";
				t3 = t3.Replace("Lohnarten00.csv", s1);
				s1 = "Lohnarten " + i.ToString();
				t3 = t3.Replace("Lohnarten<", s1 + "<");
				t3 = t3.Replace("20000101", i.ToString() + "0101");
				t3 = t3.Replace("20021231", i.ToString() + "1231");
				index += t3;
			}
			index += m6;
			index = index.Replace("\n","\r\n");
		}

		/// <summary>
		/// Shows the editor font settings for viewing the fixed-width ledgers.
		/// </summary>
		private void Hilfe_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			MessageBox.Show("Editoreinstellung:\n\n<Format> <Schriftart>:\n   Schriftart: Lucida Console\n   Größe     : 9\n\n");
		}
	}
}
