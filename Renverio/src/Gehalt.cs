/*
 * Turns the month's payroll figures into payslips for one person or for every paid person, as an
 * RTF document, a PDF or an indented plain-text listing. The dialog only chooses the person and
 * the output kind. Each button calls the static gehaltsabrechnung, which hands every person to
 * gehaltsabrechnungAn. That method fills bracketed tags in an RTF template or delegates to
 * gehaltsabrechnungPdf, which draws onto a shared PDF_Writer and advances seite. When
 * renverio.cert is set, gehaltsabrechnungRR appends recalculated slips for earlier months, and the
 * static isRueck flag switches titles and figures for them.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BC;

namespace Renverio
{
	/// <summary>
	/// Modal dialog whose buttons produce payslips in the form chosen. The Personen list decides
	/// whether one person or all persons of monat are printed. The renverio and monat passed to the
	/// constructor are reused unchanged by every button.
	/// </summary>
	public class Gehalt : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Drucken;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Kept from the constructor and passed unchanged into every static output call made by the
		/// click handlers.
		/// </summary>
		protected SyroZa.Renverio renverio;
		protected SyroZa.Monat monat;
		private System.Windows.Forms.Button Word;
		private System.Windows.Forms.Button Anzeigen;
		private System.Windows.Forms.ComboBox Personen;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Path returned by the last SyroZa.Rtf write call; each click overwrites it before opening
		/// or printing the file.
		/// </summary>
		private string filename;
		/// <summary>
		/// Static, so the value set by a constructor stays in force for every later static call,
		/// including calls made from other dialog instances. gehaltsabrechnungRR switches it to
		/// true for each recalculated slip and restores the saved value afterwards. It changes
		/// titles, the source of figures (an0 or an) and the annual totals.
		/// </summary>
		private static bool isRueck = false;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button Hilfe;
		private System.Windows.Forms.Button Pdf;

		/// <summary>
		/// Sets the recalculation flag before building the controls, then fills the person list.
		/// Index 0 holds "&lt;Alle&gt;", followed by the persons who qualify, and the passed person
		/// is preselected.
		/// </summary>
		public Gehalt(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,bool isRueckrechnung)
		{
			//
			// Required for Windows Form Designer support
			//
			this.renverio=renverio;
			this.monat=monat;
            isRueck = isRueckrechnung;
			InitializeComponent();
            // In recalculation mode the dropdown is locked, so output stays restricted to the
            // preselected person.
            if (isRueck)
            {
                Personen.Enabled = false;
            }
			// "<Alle>" must stay at index 0, because getSelected maps that index to null, and null
			// makes gehaltsabrechnung print every person.
			Personen.Items.Clear();
			Personen.Items.Add("<Alle>");
			foreach(string key in monat.personen.Keys)
			{
				// A person is listed only when an0.calcBrutto is nonzero, but the passed person is
				// always added, even with zero gross, so it can be selected below. If its key is
				// absent from monat.personen, nothing gets selected.
				if(monat.personen[key].an0.calcBrutto!=0||key==person.key)
				{
					Personen.Items.Add(monat.personen[key]);
					if(key==person.key)
						Personen.SelectedItem=monat.personen[key];
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gehalt));
			this.Drucken = new System.Windows.Forms.Button();
			this.Word = new System.Windows.Forms.Button();
			this.Anzeigen = new System.Windows.Forms.Button();
			this.Personen = new System.Windows.Forms.ComboBox();
			this.Cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Hilfe = new System.Windows.Forms.Button();
			this.Pdf = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Drucken
			// 
			this.Drucken.Location = new System.Drawing.Point(148, 139);
			this.Drucken.Name = "Drucken";
			this.Drucken.Size = new System.Drawing.Size(75, 23);
			this.Drucken.TabIndex = 1;
			this.Drucken.Text = "&Drucken";
			this.Drucken.Click += new System.EventHandler(this.Drucken_Click);
			// 
			// Word
			// 
			this.Word.Location = new System.Drawing.Point(254, 139);
			this.Word.Name = "Word";
			this.Word.Size = new System.Drawing.Size(75, 23);
			this.Word.TabIndex = 5;
			this.Word.Text = "&Word";
			this.Word.Click += new System.EventHandler(this.Word_Click);
			// 
			// Anzeigen
			// 
			this.Anzeigen.Location = new System.Drawing.Point(148, 168);
			this.Anzeigen.Name = "Anzeigen";
			this.Anzeigen.Size = new System.Drawing.Size(75, 23);
			this.Anzeigen.TabIndex = 2;
			this.Anzeigen.Text = "De&tails";
			this.Anzeigen.Click += new System.EventHandler(this.Anzeigen_Click);
			// 
			// Personen
			// 
			this.Personen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Personen.FormattingEnabled = true;
			this.Personen.Location = new System.Drawing.Point(36, 91);
			this.Personen.Margin = new System.Windows.Forms.Padding(5);
			this.Personen.Name = "Personen";
			this.Personen.Size = new System.Drawing.Size(293, 21);
			this.Personen.TabIndex = 4;
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(254, 168);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 6;
			this.Cancel.Text = "&Abbrechen";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(33, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Für Arbeit&nehmer:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(30, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(201, 26);
			this.label2.TabIndex = 7;
			this.label2.Text = "Hinweis: Ausgabe erfolgt im RTF-Format,\r\nBei Formatierungsfehlern klicken Sie hier" +
				":\r\n";
			// 
			// Hilfe
			// 
			this.Hilfe.Location = new System.Drawing.Point(254, 18);
			this.Hilfe.Name = "Hilfe";
			this.Hilfe.Size = new System.Drawing.Size(75, 23);
			this.Hilfe.TabIndex = 8;
			this.Hilfe.Text = "Hilfe";
			this.Hilfe.UseVisualStyleBackColor = true;
			this.Hilfe.Click += new System.EventHandler(this.Hilfe_Click);
			// 
			// Pdf
			// 
			this.Pdf.Location = new System.Drawing.Point(36, 139);
			this.Pdf.Name = "Pdf";
			this.Pdf.Size = new System.Drawing.Size(75, 23);
			this.Pdf.TabIndex = 0;
			this.Pdf.Text = "Adobe (Pdf)";
			this.Pdf.Click += new System.EventHandler(this.Pdf_Click);
			// 
			// Gehalt
			// 
			this.AcceptButton = this.Word;
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(391, 217);
			this.Controls.Add(this.Pdf);
			this.Controls.Add(this.Hilfe);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.Personen);
			this.Controls.Add(this.Anzeigen);
			this.Controls.Add(this.Word);
			this.Controls.Add(this.Drucken);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Gehalt";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gehaltsabrechnung ausgeben";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// zahl, zahl8, zahl10, zahl12 and zahl_ all make the same CurrencyString call with 2 and
		/// both flags true, so their text is identical. Only the t-prefixed wrappers add a fixed
		/// column width by right-aligning.
		/// </summary>
		public static string zahl(long z)
		{
			return StrFn.CurrencyString(z,2,true,true);
		}
		/// <summary>
		/// Right-aligned to 14 characters; used for the amount columns of the detail text and for
		/// the annual wage-tax figures.
		/// </summary>
		public static string tzahl(long z)
		{
			return StrFn.RightAligned(zahl(z),14);
		}

		public static string zahl8(long z)
		{
			return StrFn.CurrencyString(z,2,true,true);
		}
		/// <summary>
		/// Width 8; used in the detail text for the pauschal, stfr, Frbg, stpfl, rvpfl and kvpfl
		/// row when every value is at most 999900.
		/// </summary>
		public static string tzahl8(long z)
		{
			return StrFn.RightAligned(zahl8(z),8);
		}

		/// <summary>
		/// Differs from zahl8 only by passing false as the third CurrencyString argument. It is
		/// used for fractional leave days and for the wide variant of the detail row.
		/// </summary>
		public static string zahl8kp(long z)
		{
			return StrFn.CurrencyString(z,2,false,true);
		}
		/// <summary>
		/// Width 6; appended after "dav. svpfl." in earnings captions for the zulage 25, 50 and 125
		/// cases.
		/// </summary>
		public static string tzahl6(long z)
		{
			return StrFn.RightAligned(zahl8kp(z),6);
		}
		/// <summary>
		/// Width 8 with the third argument false; chosen in the detail text once any of kbeitrag1,
		/// stfrei, fb or stpfl exceeds 999900.
		/// </summary>
		public static string tzahl8kp(long z)
		{
			return StrFn.RightAligned(zahl8kp(z),8);
		}
		
		public static string zahl10(long z)
		{
			return StrFn.CurrencyString(z,2,true,true);
		}
		/// <summary>
		/// Width 10; the main column width of the PDF grid, the template amounts and the rows of
		/// vormonate.
		/// </summary>
		public static string tzahl10(long z)
		{
			return StrFn.RightAligned(zahl10(z),10);
		}
		public static string zahl10kp(long z)
		{
			return StrFn.CurrencyString(z,2,false,true);
		}
		/// <summary>
		/// Width 10 with the third argument false; used for leave values that have a fractional
		/// part.
		/// </summary>
		public static string tzahl10kp(long z)
		{
			return StrFn.RightAligned(zahl10kp(z),10);
		}

		/// <summary>
		/// Passes 0 instead of 2 as the second CurrencyString argument. The PDF grid uses it for
		/// the monthly and yearly allowance after dividing fb and fb_jahr by 100.
		/// </summary>
		public static string zahl60(long z)
		{
			return StrFn.CurrencyString(z,0,true,true);
		}
		public static string tzahl60(long z)
		{
			return StrFn.RightAligned(zahl60(z),6);
		}

		public static string zahl12(long z)
		{
			return StrFn.CurrencyString(z,2,true,true);
		}
		/// <summary>
		/// Width 12; vormonate uses it for row totals and for the first footer cell, which spans
		/// the 2-character month plus a 10-wide column.
		/// </summary>
		public static string tzahl12(long z)
		{
			return StrFn.RightAligned(zahl12(z),12);
		}
		public static string zahl_(long z)
		{
			return StrFn.CurrencyString(z,2,true,true);
		}
		/// <summary>
		/// Fills the tags of earnings slot i (0 to 7) in the template: [TLAn] caption, [LAn]
		/// amount, [STn] hours and [STLn] hourly rate, where n is i+1. Slot 8 (i==7) also carries
		/// the correction for earlier months when kbrutto is nonzero.
		/// </summary>
		public static void addGehaltsposten(int i,SyroZa.Renverio renverio,SyroZa.An a,ref string vorlage,long kbrutto)
		{
			// Tag numbers are 1-based; i=0 gives "[TLA1]", and i=7 gives "[TLA8]".
			string suche = string.Format("[TLA{0}]",i+1);
			string ersatz=null;
			// The caption comes from the lohnarten entry only when the slot has a positive lohnart
			// and that entry exists. Otherwise the else branch supplies an empty caption or the
			// correction text.
			if(a.bezuege[i].lohnart>0&&renverio.lohnarten[a.bezuege[i].lohnart]!=null)
			{
				// The correction suffix takes precedence over the zulage suffixes, so slot 8 never
				// shows the svpfl share while kbrutto is nonzero.
				if(i==7&&kbrutto!=0)
					ersatz=renverio.lohnarten[a.bezuege[i].lohnart].ToString() + " Korr.-VM";
				else if(renverio.lohnarten[a.bezuege[i].lohnart].zulage==25)
					ersatz=renverio.lohnarten[a.bezuege[i].lohnart].ToString() + ", dav. svpfl." + tzahl6(a.nachtsvp);
				else if(renverio.lohnarten[a.bezuege[i].lohnart].zulage==50)
					ersatz=renverio.lohnarten[a.bezuege[i].lohnart].ToString() + ", dav. svpfl." + tzahl6(a.sonnsvp);
				else if(renverio.lohnarten[a.bezuege[i].lohnart].zulage==125)
					ersatz=renverio.lohnarten[a.bezuege[i].lohnart].ToString() + ", dav. svpfl." + tzahl6(a.feiersvp);
				else
				ersatz=renverio.lohnarten[a.bezuege[i].lohnart].ToString();
				// string.Replace substitutes every occurrence, so a tag placed twice in the
				// template gets the same text in both places.
				vorlage=vorlage.Replace(suche,ersatz);
			}
			else
			{
				// An empty slot 8 still gets a caption while a correction is carried, so the
				// correction amount written below never appears without a label.
				if(i==7&&kbrutto!=0)
					ersatz="Nachberechnung Vormonate";
				else
					ersatz="";
				vorlage=vorlage.Replace(suche,ersatz);
			}
			suche=string.Format("[LA{0}]",i+1);
			// The slot 8 amount includes the correction. For example, betrag 0 and kbrutto 12000
			// give zahl_(12000). The amount tag is written even when it is zero.
			if(i==7&&kbrutto!=0)
				vorlage=vorlage.Replace(suche,zahl_(a.bezuege[i].betrag+kbrutto));
			else
				vorlage=vorlage.Replace(suche,zahl_(a.bezuege[i].betrag));
			// Hours and rate are shown only for lohnarten flagged stlohn. For every other slot
			// both tags are blanked so that no literal tag text remains in the output.
			if(a.bezuege[i].lohnart>0&&renverio.lohnarten[a.bezuege[i].lohnart]!=null&&renverio.lohnarten[a.bezuege[i].lohnart].stlohn==true)
			{
				suche=string.Format("[ST{0}]",i+1);
				vorlage=vorlage.Replace(suche,zahl_(a.bezuege[i].stAnz));
				suche=string.Format("[STL{0}]",i+1);
				vorlage=vorlage.Replace(suche,zahl_(a.bezuege[i].stLohn));
			}
			else
			{
				suche=string.Format("[ST{0}]",i+1);
				vorlage=vorlage.Replace(suche,"");
				suche=string.Format("[STL{0}]",i+1);
				vorlage=vorlage.Replace(suche,"");
			}
		}
		/// <summary>
		/// Fills [TABn] with the deduction's lohnart caption and [ABn] with its amount, for slots 0
		/// to 3. The amount is written even when zero; the caption is blank if the lohnart is
		/// missing.
		/// </summary>
		public static void addGehaltsnettoabzuege(int i,SyroZa.Renverio renverio,SyroZa.An a,ref string vorlage)
		{
			string ersatz="";
			string suche = string.Format("[TAB{0}]",i+1);
			if(a.nettoabzuege[i].lohnart>0&&renverio.lohnarten[a.nettoabzuege[i].lohnart]!=null)
			{
				vorlage=vorlage.Replace(suche,ersatz=renverio.lohnarten[a.nettoabzuege[i].lohnart].ToString());
			}
			else
			{
				vorlage=vorlage.Replace(suche,"");
			}
			suche=string.Format("[AB{0}]",i+1);
			vorlage=vorlage.Replace(suche,zahl_(a.nettoabzuege[i].betrag));
		}
		/// <summary>
		/// Builds the tax-class text as a Roman numeral plus "/" and a child figure, optionally
		/// followed by a factor part. A class outside 1 to 6 returns "" at once, without the child
		/// or factor parts; callers patch that case themselves.
		/// </summary>
		public static string getStkl(SyroZa.An g)
		{
			string s;
			string l;
			switch(g.stkl)
			{
				case 1: s="I"; break;
				case 2: s="II"; break;
				case 3: s="III"; break;
				case 4: s="IV"; break;
				case 5: s="V"; break;
				case 6: s="VI"; break;
				default:return "";
			}
			// A kifb below 4 prints as "/0". From 4 upward, CurrencyString(kifb*10) is used with
			// its last character removed.
			if(g.kifb>=4)
			{
				s=s+"/";
				l=StrFn.CurrencyString(g.kifb*10);
				l=l.Remove(l.Length-1);
				s=s+l;
			}
			else
				s=s+"/0";
			// From 2010 on, class IV with a nonzero faktor gets " F 0," plus the factor digits.
			// For example, kifb 0 and faktor 912 give "IV/0 F 0,912".
			if(g.jahr>=2010 && g.stkl==4 && g.faktor!=0)
			{
				s +=" F 0,";
				s += g.faktor.ToString();
			}
			return s;
		}
		/// <summary>
		/// Entry point of every button. A null person means all persons of monat. An art of "pdf"
		/// draws with pdfdoc, "details" also returns a text listing, and any other value yields RTF
		/// only. seite is threaded through every page drawn.
		/// </summary>
		public static void gehaltsabrechnung(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,ref int seite,out string text,out string rtf,string art,PDF.PDF_Writer pdfdoc)
		{
			text=rtf="";
			text=rtf="";
			if(person==null)
			{
				// Each person with a nonzero payout or gross is rendered. The recursive call takes
				// the single-person branch below with that person.
				foreach(string key in monat.personen.Keys)
				{
					SyroZa.Person p=monat.personen[key];
					if( p.an.calcAuszahlung!=0 || p.an.calcBrutto!=0)
					{
						if(p!=null)
						{	
							string t,r;
							gehaltsabrechnung(renverio,monat,p,ref seite,out t,out r,art,pdfdoc);
							text+=t;
							// Persons are separated in the text output by a rule line.
							text+="============================================================================\r\n";
							// For PDF the result is replaced rather than appended, because every
							// call draws into the same PDF_Writer and the last CreatePDF result is
							// kept.
							if(art=="pdf")
								rtf=r;
							else
								rtf+=r;
							if(renverio.cert==true)
							{
								t="";
								r="";
								if(gehaltsabrechnungRR(renverio,monat,p,ref seite,out t,out r,art,pdfdoc))
								{
									text+=t;
									text+="============================================================================\r\n";
									if(art=="pdf")
										rtf=r;
									else
										rtf+=r;
								}
							}
						}
					}
				}
				// Concatenated RTF documents are merged into one. The closing brace of one
				// document meets the header of the next and becomes a page break, for example
				// "{\rtf1 A}{\rtf1 B}" becomes "{\rtf1 A\page B}".
				rtf=rtf.Replace("}{\\rtf1","\\page");
			}
			else
			{
				// With certification, a month that is not the latest one and no recalculation in
				// progress, the slip shows an0. In every other case it shows an. CalcJahressummen
				// applies the same choice to the current month.
				if(renverio.cert==true && (monat!=renverio.monate.letzter) && isRueck==false)
					gehaltsabrechnungAn(renverio,monat,person,ref seite,out text,out rtf,art,pdfdoc,person.an0);
				else
					gehaltsabrechnungAn(renverio,monat,person,ref seite,out text,out rtf,art,pdfdoc,person.an);
				// With certification, the recalculated slips for earlier months are appended after
				// the current slip.
				if(renverio.cert==true)
				{
					string trtf="";
					string t1="";
					bool rr=gehaltsabrechnungRR(renverio,monat,person,ref seite,out t1,out trtf,art,pdfdoc);
					if(rr)
					{
						text+=t1;
						text+="============================================================================\r\n";
						if(art=="pdf")
							rtf=trtf;
						else
							rtf+=trtf;
					}
					// The merge runs only when a recalculated slip was appended, so a single
					// document remains untouched.
					if(rr)
						rtf=rtf.Replace("}{\\rtf1","\\page");
				}
			}
		}
		/// <summary>
		/// Scans every month that renverio.isRueckZeitraum relates to monat. When sucheAn finds
		/// that month's person with data for monat's month and year, it renders that month's p.an
		/// as a corrected slip. It returns true if at least one slip was produced.
		/// </summary>
		private static bool gehaltsabrechnungRR(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,ref int seite,out string text,out string trtf,string art,PDF.PDF_Writer pdfdoc)
		{
			text="";
			trtf="";
			bool rsum=false;
			// The previous flag value is saved because every rendered slip forces isRueck to true.
			bool OldRueck=isRueck;
			for(int i=0;i<renverio.monate.Count;i++)
			{
				SyroZa.Monat rm=renverio.monate[i];
				if(renverio.isRueckZeitraum(renverio,monat,rm)==true)
				{
					SyroZa.Person p=rm.personen[person.key];
					if(p!=null)
					{
						// Exceptions are swallowed per month. A failing month adds nothing,
						// because its text is appended only after rendering returns, and the
						// remaining months still run.
						try
						{	
							string thisStr="";
							string thisRtf="";
							SyroZa.An rg=null;
							SyroZa.An ag=null;
							if(p.sucheAn(monat.monat,monat.jahr,out rg, out ag)==true)
							{
								thisStr="";
								thisRtf="";
								// Set before rendering so the slip gets the recalculation title
								// and gehaltsabrechnungAn reads p.an instead of an0.
								isRueck=true;
								gehaltsabrechnungAn(renverio,rm,p,ref seite,out thisStr,out thisRtf,art,pdfdoc,p.an);
								text+=thisStr;
								text+="============================================================================\r\n";
								if(art=="pdf")
									trtf=thisRtf;
								else
									trtf+=thisRtf;
								rsum=true;
							}
						}
						catch
						{
						}
					}
				}
			}
			// The caller's flag value is restored, so the current-month slip and later calls see
			// the mode that was in force before.
			isRueck=OldRueck;
			return rsum;
		}
		/// <summary>
		/// For a given person, the count starts at 1 and grows by one for each month in the
		/// recalculation window where sucheAn succeeds. For a null person, each month in the window
		/// restarts the count at zero and then counts that month's persons plus their matches.
		/// </summary>
		private static int AnzahlRRfuerMonat(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person)
		{
			int anzahl=1;
			for(int i=0;i<renverio.monate.Count;i++)
			{
				SyroZa.Monat rm=renverio.monate[i];
				if(renverio.isRueckZeitraum(renverio,monat,rm)==true)
				{
					if(person!=null)
					{
						SyroZa.Person p=rm.personen[person.key];
						if(p!=null)
						{
							try
							{	
								SyroZa.An rg=null;
								SyroZa.An ag=null;
								if(p.sucheAn(monat.monat,monat.jahr,out rg, out ag)==true)
								{
									++anzahl;
								}
							}
							catch
							{
							}
						}
					}
					else
					{
						anzahl=0;
						foreach(string key in rm.personen.Keys)
						{
							SyroZa.Person p=rm.personen[key];
							if(p!=null)
							{
								++anzahl;
								try
								{	
									SyroZa.An rg=null;
									SyroZa.An ag=null;
									if(p.sucheAn(monat.monat,monat.jahr,out rg, out ag)==true)
									{
										++anzahl;
									}
								}
								catch
								{
								}
							}
						}
					}
				}
			}
			return anzahl;
		}
		/// <summary>
		/// Writes a text table of the difference rg minus ag, per earlier month, for employee taxes
		/// and contributions. Every line is prefixed with r, the indentation, and a totals row
		/// follows only when at least one row was written.
		/// </summary>
		public static void vormonate(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,out string text,string r)
		{
			text="";
			string o="";
			string month=BC.XDate.MonthName(monat.monat);
			string year=monat.jahr.ToString();
			// The locals are shifted one column from their names: rv holds ceg.kv, av holds ceg.rv
			// and pv holds ceg.av. ps1 totals ceg.pv, and sl1 totals the combined taxes.
			long sl=0,sc=0,rv=0,av=0,pv=0,ss=0,sl1=0,sc1=0,rv1=0,av1=0,pv1=0,ps1=0;
			text+= r + "Nachberechnung Vormonate, Arbeitnehmerbeiträge\r\n" +
				r + "Mo     Steuern        KV        RV        AV        PV     Summe\r\n" +
				r + "---------------------------------------------------------------------\r\n" 
				+ r;
			int saetze=0;
			for(int i1=0;i1<renverio.monate.Count;i1++)
			{
				// A fresh An is created for each month, so differences never accumulate from one
				// month into the next.
				SyroZa.An ceg=new SyroZa.An(renverio.fst.kistrk);
				SyroZa.Monat me=renverio.monate[i1];
				o="";
				if(renverio.isRueckZeitraum(renverio,monat,me)==true)
				{
					// Months from other years are always included. Within monat's own year, only
					// months up to monat.monat are included.
					if(monat.jahr!=me.jahr || me.monat<=monat.monat)
					{
						bool neg=false;
						if(me.personen[person.key]!=null)
						{
							SyroZa.An rg=null;
							SyroZa.An ag=null;
							if(me.personen[person.key].sucheAn(monat.monat,monat.jahr,out rg, out ag)==true)
							{
								// Adding rg with factor 1 and ag with factor -1 leaves rg minus ag
								// in ceg, field by field.
								ceg.muladd(rg,1);
								ceg.muladd(ag,-1);
								// A month whose differences are all zero produces no row.
								if(ceg.calcBrutto==0 && ceg.lst==0 && ceg.solz==0 && ceg.kist==0 && ceg.kv==0 && ceg.rv==0 && ceg.av==0 && ceg.pv==0)
									continue;
							}
						
							if(ceg!=null)
							{
								if(ceg.calcBrutto!=0 || ceg.lst!=0 || ceg.solz!=0 || ceg.kist!=0 || ceg.kv!=0 || ceg.rv!=0 || ceg.av!=0 || ceg.pv!=0 || neg==true)
								{
									saetze++;
									string m="  ";
									m+=me.monat.ToString();
									m=StrFn.RightAligned(m,2);
									o+=m;
									// Columns: combined LSt, SolZ and KiSt, then KV, RV, AV and
									// PV, then the row total. ss collects the total as each column
									// is printed.
									o+=tzahl10(sc=ceg.lst+ceg.solz+ceg.kist);
									sl1+=sc;
									ss=sc;
									o+=tzahl10(rv=ceg.kv);
									rv1+=rv;
									ss+=rv;
									o+=tzahl10(av=ceg.rv);
									av1+=av;
									ss+=av;
									o+=tzahl10(pv=ceg.av);
									pv1+=pv;
									ss+=pv;
									o+=tzahl10(ceg.pv);
									ps1+=ceg.pv;
									ss+=ceg.pv;
									o+=tzahl12(ss);
									text+=o + "\r\n" + r;
								}
							}
						}
					}
				}
			}
			// The first footer cell is 12 wide, covering the 2-character month plus the 10-wide
			// tax column, so the totals line up under the rows.
			if(saetze>0)
			{
				o="---------------------------------------------------------------------\r\n" + r;
							
				o+=tzahl12(sl1);
				o+=tzahl10(rv1);
				o+=tzahl10(av1);
				o+=tzahl10(pv1);
				o+=tzahl10(ps1);
				o+=tzahl12(sl1+rv1+av1+pv1+ps1);
				text += o;
			}
		}
		/// <summary>
		/// Draws one payslip page, numbered seite, onto pdfpage. The page holds the header, a
		/// master-data grid, earnings, deductions, net pay, bank details, an optional recalculation
		/// block, employer charges, annual totals and leave. Finally it stores pdfpage.CreatePDF()
		/// in rtf and increments seite; the text output stays empty.
		/// </summary>
		private static void gehaltsabrechnungPdf(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,ref int seite,out string text,out string rtf,PDF.PDF_Writer pdfpage,SyroZa.An a)
		{
			int y;
			string o="";
			Console.WriteLine(seite);
			text="";
			rtf="";
			// The frame spans x 45 to 545. right (525) is the right edge of the amount columns,
			// and right1 (295) is the left edge of the data grid and of the right-hand deduction
			// column.
			int leftMargin=45;
			int ten=55;
			int tenx=70;
			int right=ten+470;
			int width=500;
			int right1=leftMargin+250;
			string s;
			string f0="";
			SyroZa.An rg=null;
			SyroZa.An ag=null;
			// rg and ag are filled from the person and month. rg drives the recalculation block
			// further down.
			renverio.getRueckAn(renverio,person,monat,out rg,out ag,out f0);
			string nr=person.nr;
			// Name parts of length 0 or 1 are skipped. The rest are joined with single spaces, in
			// the order vorname, zusatz, vorsatz, name1.
			string anschrift=person.anschrift.vorname;
			if(anschrift.Length>1)
				anschrift=anschrift + " ";
			if(person.anschrift.zusatz.Length>1)
				anschrift=anschrift + person.anschrift.zusatz + " ";
			if(person.anschrift.vorsatz.Length>1)
				anschrift=anschrift + person.anschrift.vorsatz + " ";
			anschrift+=person.anschrift.name1;
			// The header band is 20 high at y 800. The grid box is 250 by 200, starting at x 295
			// above y 600. y decreases down the page.
			pdfpage.SetLineWidth(0.5,seite);
			pdfpage.DrawRectangle(leftMargin,800,width,20,Color.Black,PDF.RectangleStyle.Stroke,seite);
			pdfpage.DrawRectangle(right1,600,250,200,Color.Black,PDF.RectangleStyle.Stroke,seite);
			pdfpage.DrawLine(leftMargin,600,leftMargin+width,600,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			s=anschrift;
			if(nr.Length>0)
				s=nr + " " + s;
			pdfpage.SetWritingCursor(0,817,seite);
			// The personnel number and name are right-aligned by starting at right minus the text
			// width plus 10.
			pdfpage.WriteLine(right-PDF.PDF_Writer.CalcWidthOfString(12,s)+10, 12, s, seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			if(isRueck==true)
				s="Berichtigte Gehaltsabrechnung";
			else
				s="Gehaltsabrechnung";
			s+=" ";
			s+=BC.XDate.MonthName(monat.monat);
			s+=" ";
			s+=monat.jahr;
			pdfpage.SetWritingCursor(ten,817,seite);
			pdfpage.WriteLine(12, s, seite);

			pdfpage.SetWritingCursor(tenx,730,seite);
			pdfpage.WriteLine(9, renverio.fst.ma.name1, seite);
			pdfpage.SetWritingCursor(tenx,720,seite);
			pdfpage.WriteLine(9, s=renverio.fst.ma.plz + " " + renverio.fst.ma.ort + ", " + renverio.fst.ma.strasse, seite);
			pdfpage.DrawLine(tenx,705,200,705,seite);
			pdfpage.SetWritingCursor(tenx,670,seite);
			pdfpage.WriteLine(12, anschrift, seite);
			pdfpage.WriteLine(12, person.anschrift.strasse, seite);
			pdfpage.WriteLine(12, s=person.anschrift.plz + " " + person.anschrift.ort, seite);
			// box (305) is the grid's left column. Labels sit at y 798 and 789, and the values 17
			// below the top label.
			int box=ten+250;
			int line1x=798;
			int line1_1=line1x-17;
			try 
			{ 
				// A missing or failing health-insurer lookup leaves the name empty instead of
				// stopping the page.
				s=renverio.kkassen[a.kkasse].name; 
			} 
			catch
			{
				s=""; 
			}
			int i;
			// Names longer than 18 characters that start with BKK, IKK or LKK lose their first
			// four characters, the prefix and the following character, to fit the grid.
			if(s.Length>18)
			{
				o=s;
				o=o.Remove(3);
				if(o=="BKK" || o=="IKK" || o=="LKK")
				{
					s=s.Substring(4);
				}
			}
			string kk=s;
			pdfpage.SetWritingCursor(box+20,line1x,seite);
			pdfpage.WriteLine(7, "SV-Beitragssätze (AN)in %", seite);
			pdfpage.SetWritingCursor(box+5,line1x-9,seite);
			pdfpage.WriteLine(7, "KV", seite);
			pdfpage.SetWritingCursor(box+30,line1x-9,seite);
			pdfpage.WriteLine(7, "RV", seite);
			pdfpage.SetWritingCursor(box+55,line1x-9,seite);
			pdfpage.WriteLine(7, "AV", seite);
			pdfpage.SetWritingCursor(box+80,line1x-9,seite);
			pdfpage.WriteLine(7, "PV", seite);
			pdfpage.SetWritingCursor(box+105,line1x-9,seite);
			pdfpage.WriteLine(7, "ZB", seite);


			SyroZa.ProgrammDaten pd = new SyroZa.ProgrammDaten(renverio,monat);
			long kbeitrag=0;
			int zbt=0;

			if(a.kkasse==null || a.kkasse=="")
				s="";
			else
			{
				try
				{
					s=renverio.kkassen[a.kkasse].name;
					renverio.kkassen.getSaetze(monat.monat,monat.jahr,
						a.kkasse,out _,out zbt,out _,out _,out _,out _,out _,out _,out _);
					// From 2015, if kvzbAg returns true, zbt is zeroed, so neither the ZB column
					// nor the Zusatzbeitrag line shows an additional rate.
					if(monat.jahr>=2015 && renverio.kvzbAg(renverio,monat,a.pgs,a.kvp,a.svtage,out _))
						zbt=0;
					// The KV rate is half of kvall or kverm, chosen by the first bgs character.
					// Any character other than those listed gives 0.
					switch(a.bgs[0])
					{
						case '1':  kbeitrag=pd.kvall/2; break;
						case '3':  kbeitrag=pd.kverm/2; break;
						case '9':  kbeitrag=pd.kvall/2; break;
						default:		kbeitrag=0; break;
					}
				}
				catch
				{
					s="";
				}
			}
			pdfpage.SetWritingCursor(box,line1_1,seite);
			if(monat.jahr<2019)
				pdfpage.WriteLine(9,s=zahl_(kbeitrag),seite);
			else
				pdfpage.WriteLine(9,s=zahl_(kbeitrag),seite);
			// Subtracting 48 turns a digit character into its number, so '1' becomes 1. Only 1
			// prints half of rvprz; otherwise RV shows 0.
			i=(a.bgs[1]-48);
			kbeitrag=0;
			if(i==1)
			{
				kbeitrag=pd.rvprz/2;
			}
			pdfpage.SetWritingCursor(box+25,line1_1,seite);
			pdfpage.WriteLine(9,s=zahl_(kbeitrag),seite);
			// The AV rate is printed only when the third bgs character is '1'. In every other case
			// the AV cell stays empty.
			i=(a.bgs[2]-48);
			kbeitrag=0;
			if(i==1)
			{
				kbeitrag=pd.avprz/2;
				pdfpage.SetWritingCursor(box+50,line1_1,seite);
				pdfpage.WriteLine(9,s=zahl_(kbeitrag),seite);
			}
			i=(a.bgs[3]-48);
			kbeitrag=0;
			switch(a.bgs[0])
			{
				case '1':
				case '3':
				case '9':
					// Half of pvprz is computed in tenths to keep a trailing 5. For example, pvprz
					// 305 gives 1525; l is 5, the value becomes 152, and "5" is appended to
					// zahl_(152).
					kbeitrag=pd.pvprz*10/2;
					long l= kbeitrag%10;
					kbeitrag/=10;
					s=zahl_(kbeitrag);
					if(l==5)
						s+="5";
					pdfpage.SetWritingCursor(box+75,line1_1,seite);
					pdfpage.WriteLine(9,s,seite);
					break;
			}
			kbeitrag=0;
			switch(a.bgs[0])
			{
				case '1': 
				case '3': 
				case '9': 
					s=zahl_(zbt);
					pdfpage.SetWritingCursor(box+100,line1_1,seite);
					pdfpage.WriteLine(9,s,seite);
					break;
			}

			int line1_2=line1x-9;
			pdfpage.SetWritingCursor(box+120,line1_2,seite);
			pdfpage.WriteLine(7, "Auf-/Abschlag PV", seite);
			// The childless surcharge wins over the child reduction. With kinder_pv 3 and no
			// surcharge, the reduction is 25*2 = 50, printed as zahl_(-50).
			if(renverio.isAufschlagKinderlos(monat,person)==true)
			{
				kbeitrag=pd.pvauf;
				pdfpage.SetWritingCursor(box+135,line1_1,seite);
				pdfpage.WriteLine(9,zahl_(kbeitrag),seite);
			}
			else if(a.kinder_pv>1)
			{
				kbeitrag=(25*(a.kinder_pv-1));
				pdfpage.SetWritingCursor(box+135,line1_1,seite);
				pdfpage.WriteLine(9,zahl_(-kbeitrag),seite);
			}

			pdfpage.SetWritingCursor(box+180,line1x,seite);
			pdfpage.WriteLine(7, "SV-", seite);
			pdfpage.SetWritingCursor(box+180,line1_2,seite);
			pdfpage.WriteLine(7, "Tage", seite);
			pdfpage.SetWritingCursor(box+180,line1_1,seite);
			pdfpage.WriteLine(9, a.svtage.ToString(), seite);

			pdfpage.SetWritingCursor(box+210,line1x,seite);
			pdfpage.WriteLine(7, "Beitr.-", seite);
			pdfpage.SetWritingCursor(box+210,line1_2,seite);
			pdfpage.WriteLine(7, "Gruppe", seite);
			pdfpage.SetWritingCursor(box+210,line1_1,seite);
			pdfpage.WriteLine(10, a.bgs, seite);

			pdfpage.DrawLine(leftMargin+250,line1x-30,leftMargin+width,line1x-30,seite);
			int line2x=766;
			int line2_2=758;
			int line2_1=line2_2-10;
			pdfpage.SetWritingCursor(box,line2x,seite);
			pdfpage.WriteLine(7, "pauschal-", seite);
			pdfpage.SetWritingCursor(box+5,line2_2,seite);
			pdfpage.WriteLine(7, "verst.", seite);
			// Below tax class 7, pausch2 is subtracted from calcPausch. Class 7 and higher show
			// calcPausch as it is.
			long kbeitrag1;
			SyroZa.An p1=a;
			if(a.stkl<7)
				kbeitrag1=p1.calcPausch-p1.pausch2;
			else
				kbeitrag1=p1.calcPausch;
			pdfpage.SetWritingCursor(box,line2_1,seite);
			pdfpage.WriteLine(9, zahl10(kbeitrag1), seite);
			pdfpage.SetWritingCursor(box+50,line2x,seite);
			pdfpage.WriteLine(7, "steuer-", seite);
			pdfpage.SetWritingCursor(box+50+5,line2_2,seite);
			pdfpage.WriteLine(7, "frei", seite);
			pdfpage.SetWritingCursor(box+50,line2_1,seite);
			// Tax-free is calculated as gross minus the taxable amount minus the flat-taxed
			// amount.
			pdfpage.WriteLine(9, zahl10((p1.calcBrutto-p1.stpfl-p1.calcPausch)), seite);
			pdfpage.SetWritingCursor(box+110,line2x,seite);
			pdfpage.WriteLine(7, "Freibetrag", seite);
			pdfpage.SetWritingCursor(box+100,line2_2,seite);
			pdfpage.WriteLine(7, "mtl.", seite);
			pdfpage.SetWritingCursor(box+100,line2_1,seite);
			pdfpage.WriteLine(9, zahl60(a.fb/100), seite);
			pdfpage.SetWritingCursor(box+140,line2_2,seite);
			pdfpage.WriteLine(7, "jährl", seite);
			pdfpage.SetWritingCursor(box+140,line2_1,seite);
			pdfpage.WriteLine(9, zahl60(a.fb_jahr/100), seite);

			pdfpage.SetWritingCursor(box+180,line2x,seite);
			pdfpage.WriteLine(7, "ST-", seite);
			pdfpage.SetWritingCursor(box+180,line2x-9,seite);
			pdfpage.WriteLine(7, "Tage", seite);
			pdfpage.SetWritingCursor(box+180,line2_1,seite);
			pdfpage.WriteLine(9, a.sttage.ToString(), seite);

			pdfpage.SetWritingCursor(box+215,line2x,seite);
			pdfpage.WriteLine(7, "LStKl", seite);
			pdfpage.SetWritingCursor(box+215,line2_1,seite);
			s=getStkl(a);
			if(a.kifb==0 && a.stkl!=7 && s=="")
			{
				s=s+"/";
				s=s+"0";
			}
			if(s=="" && a.stkl==7)
			{
				s="Minijob";
				pdfpage.SetWritingCursor(box+200,line2_1,seite);
			}
			pdfpage.WriteLine(10, s, seite);

			pdfpage.DrawLine(leftMargin+250,line2x-30,leftMargin+500,line2x-30,seite);
			int line3x=734;
			int line3_3=line3x-10;
			pdfpage.SetWritingCursor(box,line3x,seite);
			pdfpage.WriteLine(7, "st-pflichtig", seite);
			pdfpage.SetWritingCursor(box,line3_3,seite);
			pdfpage.WriteLine(9, zahl10(p1.stpfl), seite);

			pdfpage.SetWritingCursor(box+45,line3x,seite);
			pdfpage.WriteLine(7, "kv-pflichtig.", seite);
			pdfpage.SetWritingCursor(box+45,line3_3,seite);
			// 80 percent of kug plus wag is added before pausch2 is subtracted. For example,
			// kug+wag of 10000 adds 8000.
			pdfpage.WriteLine(9, zahl8(p1.kvp+(p1.kug+p1.wag)*80/100-p1.pausch2), seite);

			pdfpage.SetWritingCursor(box+90,line3x,seite);
			pdfpage.WriteLine(7, "rv-pflichtig.", seite);
			pdfpage.SetWritingCursor(box+90,line3_3,seite);
			pdfpage.WriteLine(9, zahl8(p1.rvp+(p1.kug+p1.wag)*80/100-p1.pausch2), seite);

			pdfpage.SetWritingCursor(box+150,line3x,seite);
			pdfpage.WriteLine(7, "KK bzw. Einzugsstelle", seite);
			pdfpage.SetWritingCursor(box+150,line3_3,seite);
			pdfpage.WriteLine(9, kk, seite);


			pdfpage.DrawLine(leftMargin+250,line3x-22,leftMargin+500,line3x-22,seite);
			int line4x=710;
			int line4_4=line4x-10;
			pdfpage.SetWritingCursor(box,line4x,seite);
			pdfpage.WriteLine(7, "Eintritt", seite);
			pdfpage.SetWritingCursor(box,line4_4,seite);
			// An entry year of 1960 or earlier counts as unset and prints nothing. Only the first
			// 10 characters of the DateTime text are shown.
			if(a.eintritt.Year>1960)
			{
				string temp;
				temp=a.eintritt.ToString();
				pdfpage.WriteLine(9, temp.Remove(10), seite);
			}

			pdfpage.SetWritingCursor(box+50,line4x,seite);
			pdfpage.WriteLine(7, "Austritt", seite);
			pdfpage.SetWritingCursor(box+50,line4_4,seite);
			// An exit date is printed only for years after 2010; earlier years are treated as no
			// exit.
			if(a.austritt.Year>2010)
			{
				string temp;
				temp=a.austritt.ToString();
				pdfpage.WriteLine(9, temp.Remove(10), seite);
			}

			pdfpage.SetWritingCursor(box+100,line4x,seite);
			pdfpage.WriteLine(7, "Geb.-Tag", seite);
			pdfpage.SetWritingCursor(box+100,line4_4,seite);
			{
				string temp;
				temp=person.geburtstag.ToString();
				pdfpage.WriteLine(9, temp.Remove(10), seite);
			}

			pdfpage.SetWritingCursor(box+150,line4x,seite);
			pdfpage.WriteLine(7, "Renten-VSNR", seite);
			pdfpage.SetWritingCursor(box+150,line4_4,seite);
			// Pension number and tax ID are printed only when longer than 5 characters.
			if(person.rvsnr.Length>5)
				pdfpage.WriteLine(9, person.rvsnr, seite);


			pdfpage.DrawLine(leftMargin+250,line4x-22,leftMargin+500,line4x-22,seite);
			int line5x=686;
			int line5_5=line5x-10;
			pdfpage.SetWritingCursor(box,line5x,seite);
			if(renverio.isGleitzone(a,1))
			{
				pdfpage.WriteLine(7, "GZ", seite);
				pdfpage.SetWritingCursor(box,line5_5,seite);
				pdfpage.WriteLine(9, "ja",seite); 
			}
			pdfpage.SetWritingCursor(box,line5_5,seite);
			if(a.eintritt.Year>1960)
				pdfpage.WriteLine(9, "", seite);

			pdfpage.SetWritingCursor(box+50,line5x,seite);
			pdfpage.WriteLine(7, "", seite);
			pdfpage.SetWritingCursor(box+50,line5_5,seite);
			if(a.austritt.Year>2010)
				pdfpage.WriteLine(9, "", seite);

			pdfpage.SetWritingCursor(box+100,line5x,seite);
			pdfpage.WriteLine(7, "", seite);
			pdfpage.SetWritingCursor(box+100,line5_5,seite);
			pdfpage.WriteLine(9, "", seite);

			pdfpage.SetWritingCursor(box+150,line5x,seite);
			pdfpage.WriteLine(7, "Steuer-ID", seite);
			pdfpage.SetWritingCursor(box+150,line5_5,seite);
			if(person.IdNr.Length>5)
				pdfpage.WriteLine(9, person.IdNr, seite);

			pdfpage.DrawLine(leftMargin+250,line5x-22,leftMargin+500,line5x-22,seite);

			// Earnings slots are rows 14 apart starting at y 590. A slot with amount zero leaves
			// its row empty but keeps its position.
			int line6x=590;
			int z=line6x;
			pdfpage.SetWritingCursor(tenx,z,seite);
			for(i=0;i<8;i++)
			{
				if(a.bezuege[i].betrag!=0)
				{
					pdfpage.SetAlignment(PDF.Alignment.Left,seite);
					if(a.bezuege[i].lohnart>0&&renverio.lohnarten[a.bezuege[i].lohnart]!=null)
						pdfpage.WriteLine(tenx,z-i*14,12,renverio.lohnarten[a.bezuege[i].lohnart].ToString(),seite);
					if(a.bezuege[i].lohnart>0&&renverio.lohnarten[a.bezuege[i].lohnart]!=null&&renverio.lohnarten[a.bezuege[i].lohnart].stlohn==true)
					{
						pdfpage.WriteLine(right1+40,z-i*14,10,"St",seite);
						pdfpage.WriteLine(tenx+320,z-i*14,10,"EUR/St",seite);
						pdfpage.SetAlignment(PDF.Alignment.Right,seite);
						pdfpage.WriteLine(right1+30,z-i*14,10,zahl_(a.bezuege[i].stAnz),seite);
						pdfpage.WriteLine(tenx+310,z-i*14,10,zahl_(a.bezuege[i].stLohn),seite);
					}
					pdfpage.SetAlignment(PDF.Alignment.Right,seite);
					pdfpage.WriteLine(right,z-i*14,12,zahl_(a.bezuege[i].betrag),seite);
				}
			}
			// After the loop i is 8, so the sum rule sits at 590-112 = 478 and Bruttobezüge at
			// 476, whatever the number of filled slots.
			pdfpage.DrawLine(right-45,z-i*14,right+5,z-i*14,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.WriteLine(ten,z-i*14-2,12,"Bruttobezüge",seite);
			pdfpage.SetAlignment(PDF.Alignment.Right,seite);
			pdfpage.WriteLine(right,z-i*14-2,12,zahl12(p1.calcBrutto),seite);

			long rkk=p1.kv;
			long zb=0;
			// The additional contribution is kvp times zbt, divided by 10000 and rounded half up.
			// From 2019 only half of zbt counts. For example, kvp 300000 and zbt 110 before 2019
			// give 3300, which moves from kv into zb. If nothing remains in kv, the split is
			// dropped.
			if(p1.jahr>=2015 && p1.bgs[0]!='6')
			{
				if(monat.jahr<2019)
					zb=(p1.kvp*zbt+5000)/10000;
				else
					zb=(p1.kvp*(zbt/2)+5000)/10000;
				rkk=p1.kv-zb;
				if(rkk<=0)
				{
					rkk=p1.kv;
					zb=0;
				}
			}

			// The deductions block starts below the earnings. With i at 8, y = 590-126-6 = 458,
			// and Nettobezüge lands at y-75 = 383.
			y=line6x-(i+1)*14-6;
			pdfpage.SetWritingCursor(tenx,y,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.WriteLine(10,"Lohnsteuer",seite);
			pdfpage.WriteLine(10,"SolZ",seite);
			pdfpage.WriteLine(10,"Kirchensteuer",seite);
			pdfpage.SetWritingCursor(right1+10,y,seite);
			pdfpage.WriteLine(10,"Krankenversicherung",seite);
			pdfpage.WriteLine(10,"Zusatzbeitrag",seite);
			pdfpage.WriteLine(10,"Rentenversicherung",seite);
			pdfpage.WriteLine(10,"Arbeitslosenversicherung",seite);
			pdfpage.WriteLine(10,"Pflegeversicherung",seite);
			pdfpage.SetAlignment(PDF.Alignment.Right,seite);
			pdfpage.DrawLine(right-45,y-73,right+5,y-73,seite);
			pdfpage.DrawLine(tenx+140,y-73,tenx+190,y-73,seite);
			pdfpage.SetWritingCursor(tenx+180,y,seite);
			pdfpage.WriteLine(10,zahl10(p1.lst),seite);
			pdfpage.WriteLine(10,zahl10(p1.solz),seite);
			pdfpage.WriteLine(10,zahl10(p1.kist),seite);
			pdfpage.SetWritingCursor(right,y,seite);
			pdfpage.WriteLine(10,zahl10(rkk),seite);
			pdfpage.WriteLine(10,zahl10(zb),seite);
			pdfpage.WriteLine(10,zahl10(p1.rv),seite);
			pdfpage.WriteLine(10,zahl10(p1.av),seite);
			pdfpage.WriteLine(10,zahl10(p1.pv),seite);
			pdfpage.SetWritingCursor(right,y-75,seite);
			pdfpage.WriteLine(12,zahl12(p1.calcNetto),seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.SetWritingCursor(ten,y-75,seite);
			pdfpage.WriteLine(12,"Nettobezüge",seite);

			// Net deductions start at y-88 (370 in the example). Slots 0 and 1 go in the left
			// column, slots 2 and 3 in the right column, 12 apart.
			int yAbz=y-84-4;
			pdfpage.SetWritingCursor(tenx,y,seite);
			for(i=0;i<4;i++)
			{
				if(a.nettoabzuege[i].betrag!=0)
				{
					pdfpage.SetAlignment(PDF.Alignment.Left,seite);
					if(a.nettoabzuege[i].lohnart>0&&renverio.lohnarten[a.nettoabzuege[i].lohnart]!=null)
					{
						pdfpage.SetAlignment(PDF.Alignment.Left,seite);
						if(i<2)
							pdfpage.WriteLine(tenx,yAbz-i*12,10,renverio.lohnarten[a.nettoabzuege[i].lohnart].ToString(),seite);
						else
							pdfpage.WriteLine(right1+10,yAbz-(i-2)*12,10,renverio.lohnarten[a.nettoabzuege[i].lohnart].ToString(),seite);
					}
					if(a.nettoabzuege[i].betrag!=0)
					{
						pdfpage.SetAlignment(PDF.Alignment.Right,seite);
						if(i<2)
							pdfpage.WriteLine(tenx+180,yAbz-i*12,10,zahl10(a.nettoabzuege[i].betrag),seite);
						else
							pdfpage.WriteLine(right,yAbz-(i-2)*12,10,zahl10(a.nettoabzuege[i].betrag),seite);
					}
				}
			}
			pdfpage.DrawLine(right-45,yAbz-25,right+5,yAbz-25,seite);
			pdfpage.DrawLine(tenx+140,yAbz-25,tenx+190,yAbz-25,seite);
			pdfpage.SetWritingCursor(ten,yAbz-24-4,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.WriteLine(12,"Auszahlung",seite);
			pdfpage.SetAlignment(PDF.Alignment.Right,seite);
			pdfpage.SetWritingCursor(right,yAbz-24-4,seite);
			pdfpage.WriteLine(12,zahl12(p1.calcAuszahlung),seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);

			z=yAbz-50;
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.DrawLine(leftMargin,z+5,leftMargin+width,z+5,seite);
			pdfpage.SetWritingCursor(ten,z,seite);
			pdfpage.WriteLine(10,"Bankverbindung",seite);
			s="";
			if(person.bankGehalt.institute.Trim().Length>1)
				s=person.bankGehalt.institute+"  ";
			// An IBAN longer than 10 characters wins. Otherwise the account and bank code are
			// printed only if both exist and are longer than 2 characters.
			if(person.bankGehalt.iban!=null && person.bankGehalt.iban.Length>10)
			{
				s+="IBAN: ";
				s+=person.bankGehalt.iban;
				if(person.bankGehalt.bic!=null && person.bankGehalt.bic.Length>5)
				{
					s+="  BIC: ";
					s+=person.bankGehalt.bic;
				}
				pdfpage.SetWritingCursor(ten+140,z,seite);
				pdfpage.WriteLine(10,s,seite);
				pdfpage.SetWritingCursor(right,z,seite);
			}
			else
			{
				s+="Konto: ";
				s+=person.bankGehalt.account;
				s+="  BLZ: ";
				s+=person.bankGehalt.bankcode;
				if(person.bankGehalt.account!=null && person.bankGehalt.bankcode!=null
					&& person.bankGehalt.account.Length>2
					&& person.bankGehalt.bankcode.Length>2)
				{
					pdfpage.SetWritingCursor(ten+140,z,seite);
					pdfpage.WriteLine(10,s,seite);
				}
			}

			// The recalculation block appears only when rg has a nonzero tax or contribution. rest
			// starts at rg's gross, each shown item is subtracted from it, and rest is printed at
			// the right.
			if(rg.lst+rg.kist+rg.solz+rg.kv+rg.rv+rg.av+rg.pv!=0)
			{
				z-=20;
				pdfpage.DrawLine(leftMargin,z+5,leftMargin+width,z+5,seite);
				pdfpage.SetWritingCursor(ten,z,seite);
				pdfpage.SetAlignment(PDF.Alignment.Left,seite);
				pdfpage.WriteLine(10,"Rückrech-",seite);
				// Values above the threshold shift the label 10 units left to make room for the
				// wider number.
				if(rg.calcBrutto>999900)
					pdfpage.SetWritingCursor(ten+65,z,seite);
				else
					pdfpage.SetWritingCursor(ten+75,z,seite);
				pdfpage.WriteLine(10,"NZ",seite);
				z-=12;
				pdfpage.SetWritingCursor(ten,z,seite);
				pdfpage.SetAlignment(PDF.Alignment.Left,seite);
				pdfpage.WriteLine(10,"nungswerte",seite);
				if(rg.lst>999900)
					pdfpage.SetWritingCursor(ten+65,z,seite);
				else
					pdfpage.SetWritingCursor(ten+75,z,seite);
				pdfpage.WriteLine(10,"LSt",seite);
				pdfpage.SetWritingCursor(ten+140,z,seite);
				pdfpage.WriteLine(10,"KiSt",seite);
				pdfpage.SetWritingCursor(right1+10,z,seite);
				pdfpage.WriteLine(10,"KV",seite);
				pdfpage.SetWritingCursor(tenx+320,z,seite);
				pdfpage.WriteLine(10,"RV",seite);
				pdfpage.SetWritingCursor(tenx+400,z,seite);
				z-=12;
				pdfpage.SetWritingCursor(ten,z,seite);
				pdfpage.SetAlignment(PDF.Alignment.Left,seite);
				pdfpage.WriteLine(10,"",seite);
				if(rg.solz>99900)
					pdfpage.SetWritingCursor(ten+65,z,seite);
				else
					pdfpage.SetWritingCursor(ten+75,z,seite);
				pdfpage.WriteLine(10,"SolZ",seite);
				pdfpage.SetWritingCursor(right1+10,z,seite);
				pdfpage.WriteLine(10,"AV",seite);
				pdfpage.SetWritingCursor(tenx+320,z,seite);
				pdfpage.WriteLine(10,"PV",seite);
				z+=24;
				pdfpage.SetAlignment(PDF.Alignment.Right,seite);
				pdfpage.SetWritingCursor(tenx+105,z,seite);
				long betrag=rg.calcBrutto;
				// Large recalculation values are formatted with both CurrencyString flags false,
				// unlike the zahl8 used for smaller ones.
				if(rg.calcBrutto>99900)
					s=StrFn.CurrencyString(rg.calcBrutto,2,false,false);
				else
					s=zahl8(rg.calcBrutto);
				pdfpage.WriteLine(10,s,seite);
				long rest=betrag;
				z-=12;
				pdfpage.SetAlignment(PDF.Alignment.Right,seite);
				pdfpage.SetWritingCursor(tenx+105,z,seite);
				betrag=rg.lst;
				if(rg.lst>99900)
					s=StrFn.CurrencyString(rg.lst,2,false,false);
				else
					s=zahl8(rg.lst);
				pdfpage.WriteLine(10,s,seite);
				rest-=betrag;
				pdfpage.SetWritingCursor(tenx+180,z,seite);
				pdfpage.WriteLine(10,zahl8(betrag=rg.kist),seite);
				rest-=betrag;
				pdfpage.SetWritingCursor(tenx+300,z,seite);
				pdfpage.WriteLine(10,zahl8(betrag=rg.kv),seite);
				rest-=betrag;
				pdfpage.SetWritingCursor(tenx+360,z,seite);
				pdfpage.WriteLine(10,zahl8(betrag=rg.rv),seite);
				rest-=betrag;
				z-=12;
				betrag=rg.solz;
				pdfpage.SetWritingCursor(tenx+105,z,seite);
				if(rg.solz>99900)
					s=StrFn.CurrencyString(rg.solz,2,false,false);
				else
					s=zahl8(rg.solz);
				pdfpage.WriteLine(10,s,seite);
				rest-=betrag;
				pdfpage.SetWritingCursor(tenx+300,z,seite);
				pdfpage.WriteLine(10,zahl8(betrag=rg.av),seite);
				rest-=betrag;
				pdfpage.SetWritingCursor(tenx+360,z,seite);
				pdfpage.WriteLine(10,zahl8(betrag=rg.pv),seite);
				rest-=betrag;
				pdfpage.SetWritingCursor(right,z,seite);
				pdfpage.WriteLine(10,zahl8(rest),seite);
			}

			z-=25;
			pdfpage.DrawLine(leftMargin,z+5,leftMargin+width,z+5,seite);
			pdfpage.SetWritingCursor(ten,z,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.WriteLine(10,"Steuern und",seite);
			pdfpage.SetWritingCursor(ten+75,z,seite);
			pdfpage.WriteLine(10,"LSt",seite);
			pdfpage.SetWritingCursor(ten+140,z,seite);
			pdfpage.WriteLine(10,"KiSt",seite);
			pdfpage.SetWritingCursor(right1+10,z,seite);
			pdfpage.WriteLine(10,"KV",seite);
			pdfpage.SetWritingCursor(tenx+320,z,seite);
			pdfpage.WriteLine(10,"RV",seite);
			pdfpage.SetWritingCursor(ten+90,z,seite);
			z-=12;
			pdfpage.SetWritingCursor(ten,z,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.WriteLine(10,"Abgaben AG",seite);
			pdfpage.SetWritingCursor(ten+75,z,seite);
			pdfpage.WriteLine(10,"SolZ",seite);
			pdfpage.SetWritingCursor(ten+140,z,seite);
			pdfpage.WriteLine(10,"Uml.",seite);
			pdfpage.SetWritingCursor(right1+10,z,seite);
			pdfpage.WriteLine(10,"AV",seite);
			pdfpage.SetWritingCursor(tenx+320,z,seite);
			pdfpage.WriteLine(10,"PV",seite);
			pdfpage.SetWritingCursor(ten+400,z,seite);
			z+=12;
			long agBetrag=0;
			long agSumme=0;
			pdfpage.SetAlignment(PDF.Alignment.Right,seite);
			pdfpage.SetWritingCursor(tenx+105,z,seite);
			// The employer's wage tax adds pausch2*2/100, using integer division. For example,
			// pausch2 53800 adds 1076.
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.lst_ag+p1.pausch2*2/100),seite);
			agSumme=agBetrag;
			pdfpage.SetWritingCursor(tenx+180,z,seite);
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.kist_ag),seite);
			agSumme+=agBetrag;
			pdfpage.SetWritingCursor(tenx+300,z,seite);
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.kv_ag),seite);
			agSumme+=agBetrag;
			pdfpage.SetWritingCursor(tenx+360,z,seite);
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.rv_ag),seite);
			agSumme+=agBetrag;
			z-=12;
			pdfpage.SetWritingCursor(tenx+105,z,seite);
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.solz_ag),seite);
			agSumme+=agBetrag;
			pdfpage.SetWritingCursor(tenx+180,z,seite);
			// The Uml. cell sums u1, u2 and iu. agSumme adds up every employer cell for the total
			// at the right.
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.u1+p1.u2+p1.iu),seite);
			agSumme+=agBetrag;
			pdfpage.SetWritingCursor(tenx+300,z,seite);
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.av_ag),seite);
			agSumme+=agBetrag;
			pdfpage.SetWritingCursor(tenx+360,z,seite);
			pdfpage.WriteLine(10,zahl8(agBetrag=p1.pv_ag),seite);
			agSumme+=agBetrag;
			pdfpage.SetWritingCursor(right,z,seite);
			pdfpage.WriteLine(10,zahl8(agSumme),seite);

			z-=25;
			pdfpage.DrawLine(leftMargin,z+5,leftMargin+width,z+5,seite);
			// The period starts on 1 January unless entry was in monat's year, in which case the
			// entry day is used. The end is the exit day if exit falls in monat, and vonbisGehalt
			// fills the rest.
			int vonmonat=a.eintritt.Month;
			int vonday=0;
			int bisday=0;
			if(a.eintritt.Year!=monat.jahr || a.eintritt.Month<1 || a.eintritt.Month>12)
				vonmonat=1;
			if(a.eintritt.Year==monat.jahr && a.eintritt.Month>=1 && a.eintritt.Month<=12)
				vonday=a.eintritt.Day;
			o="";
			if(a.austritt.Month==monat.monat&&a.austritt.Year==monat.jahr)
			{
				s=a.austritt.ToString();
				s=s.Remove(10);
				o="Austritt: " + s;
				bisday=a.austritt.Day;
			}
			o=vonbisGehalt(vonday,vonmonat,bisday,monat.monat,monat.jahr);
			pdfpage.SetWritingCursor(ten,z+2,seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			s="Gesamtbezüge " + o;
			pdfpage.WriteLine(12,s, seite);

			z-=20;
			pdfpage.DrawLine(leftMargin,z+5,leftMargin+width,z+5,seite);
			pdfpage.SetWritingCursor(tenx,z+2,seite);
			pdfpage.WriteLine(10,"Bruttobezüge",seite);
			pdfpage.SetWritingCursor(tenx+180,z+2,seite);
			pdfpage.WriteLine(tenx+180-PDF.PDF_Writer.CalcWidthOfString(10,"Steuer")+5,10,"Steuer",seite);
			pdfpage.SetAlignment(PDF.Alignment.Left,seite);
			pdfpage.SetWritingCursor(right1+10,z+2,seite);
			pdfpage.WriteLine(10,"Sozialversicherung",seite);
			pdfpage.SetWritingCursor(right,z+2,seite);
			pdfpage.WriteLine(right-PDF.PDF_Writer.CalcWidthOfString(10,"Nettobezüge")+5,10,"Nettobezüge",seite);

			long bruttosumme,sumst,sumsv,nettosumme;
			bruttosumme=0;
			sumst=0;
			sumsv=0;
			nettosumme=0;
			// Year-to-date totals up to monat, using the same an or an0 choice as the slip itself.
			CalcJahressummen(renverio,monat,person,out bruttosumme,out sumst,out sumsv,out nettosumme);

			z-=10;
			pdfpage.SetAlignment(PDF.Alignment.Right,seite);
			pdfpage.SetWritingCursor(tenx+50,z,seite);
			pdfpage.WriteLine(10,zahl12(bruttosumme),seite);
			pdfpage.SetWritingCursor(tenx+180,z,seite);
			pdfpage.WriteLine(10,zahl12(sumst),seite);
			pdfpage.SetWritingCursor(tenx+280,z,seite);
			pdfpage.WriteLine(10,zahl12(sumsv),seite);
			pdfpage.SetWritingCursor(right,z,seite);
			pdfpage.WriteLine(10,zahl12(nettosumme),seite);

			z-=20;
			pdfpage.DrawLine(leftMargin,z+5,leftMargin+width,z+5,seite);
			// The leave row appears only when remaining, new balance or added days are nonzero.
			if(person.urlaub!=null)
			{
				if(person.urlaub.resturlaub!=0 || person.urlaub.resturlaubNeu!=0 || person.urlaub.zugang!=0)
				{
					pdfpage.SetAlignment(PDF.Alignment.Left,seite);
					pdfpage.SetWritingCursor(ten,z,seite);
					pdfpage.WriteLine(12,"Urlaubstage",seite);

					pdfpage.SetWritingCursor(tenx+130,z,seite);
					pdfpage.WriteLine(10,"Beginn",seite);

					pdfpage.SetWritingCursor(right1+10,z,seite);
					pdfpage.WriteLine(10,"Zugang",seite);

					pdfpage.SetWritingCursor(tenx+320,z,seite);
					pdfpage.WriteLine(10,"Abgang",seite);

					pdfpage.SetWritingCursor(tenx+400,z,seite);
					pdfpage.WriteLine(10,"Stand",seite);

					pdfpage.SetAlignment(PDF.Alignment.Right,seite);

					pdfpage.SetWritingCursor(tenx+180,z,seite);
					// Leave values are stored in hundredths. A remainder prints with decimals
					// through the kp formatter; otherwise the value is divided by 100, so 1250 is
					// formatted while 1200 prints "12".
					if (person.urlaub.resturlaub%100>0)
						pdfpage.WriteLine(10,zahl8kp(person.urlaub.resturlaub),seite);
					else
						pdfpage.WriteLine(10,(person.urlaub.resturlaub/100).ToString(),seite);

					pdfpage.SetWritingCursor(right1+70,z,seite);
					if (person.urlaub.zugang%100>0)
						pdfpage.WriteLine(10,zahl10kp(person.urlaub.zugang),seite);
					else
						pdfpage.WriteLine(10,(person.urlaub.zugang/100).ToString(),seite);

					pdfpage.SetWritingCursor(tenx+375,z,seite);
					if (person.urlaub.tage1%100>0)
						pdfpage.WriteLine(10,zahl10kp(person.urlaub.tage1),seite);
					else
						pdfpage.WriteLine(10,(person.urlaub.tage1/100).ToString(),seite);

					pdfpage.SetWritingCursor(right,z,seite);
					if (person.urlaub.resturlaubNeu%100>0)
						pdfpage.WriteLine(10,zahl10kp(person.urlaub.resturlaubNeu),seite);
					else
						pdfpage.WriteLine(10,(person.urlaub.resturlaubNeu/100).ToString(),seite);
				}
			}

			// The bottom rule closes the frame, and both side lines run up to y 600 under the
			// grid.
			z-=25;
			pdfpage.DrawLine(leftMargin,z,leftMargin+width,z,seite);
			pdfpage.DrawLine(leftMargin,z,leftMargin,600,seite);
			pdfpage.DrawLine(leftMargin+width,z,leftMargin+width,600,seite);

			// Under the same condition that selected an0, a note names the month and year of the
			// correction whenever person.an belongs to a different month than the slip.
			if(renverio.cert==true && (monat!=renverio.monate.letzter && isRueck==false))
			{
				pdfpage.SetWritingCursor(ten,z-2,seite);
				pdfpage.SetAlignment(PDF.Alignment.Left,seite);
				if(person.an.monat!=a.monat)
				{
					s=person.an.monat + "/" + person.an.jahr;
					s="Anmerkung: Ursprüngliche Abrechnung, Korrektur im Monat " + s;
					pdfpage.WriteLine(10,s,seite);
				}
			}
			// CreatePDF's output becomes the rtf result, and seite advances so the next person
			// draws on the next page.
			rtf=pdfpage.CreatePDF();
			seite++;
		}
		/// <summary>
		/// Renders one person's slip from figures a. PDF is delegated. Otherwise the RTF template
		/// is filled, and for art "details" a plain-text listing is also built into text.
		/// </summary>
		private static void gehaltsabrechnungAn(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,ref int seite,out string text,out string rtf,string art,PDF.PDF_Writer pdfdoc,SyroZa.An a)
		{
			if(art=="pdf")
			{
				Console.WriteLine(seite);
				gehaltsabrechnungPdf(renverio,monat,person,ref seite,out text,out rtf,pdfdoc,a);
				return;
			}
			SyroZa.An rg=null;
			SyroZa.An ag=null;
			text="";
			rtf="";
			int i;
			bool first=true;
			string rtfvorlage="";
			string file="";
			string f0="";
			// A GEHALT.RTF next to the executable overrides the built-in "lohn.rtf" template. A
			// read error is shown in a message box, and the template then stays empty.
			if(System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "GEHALT.RTF")))
			{
				file=System.IO.Path.Combine(Application.StartupPath, "GEHALT.RTF");
				try
				{
					rtfvorlage=SyroZa.Rtf.readDiskVorlage(file);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}

			}
			else			
				rtfvorlage=SyroZa.Rtf.readTemplate("lohn.rtf");
			string monthyear;
			// A recalculation names the recalculated month and the latest month. For example,
			// month 3 with latest month 5 gives "Neuberechnung für 3/… in 5/…".
			if(isRueck==true)
				monthyear="Neuberechnung für " + monat.monat.ToString() + "/" + monat.jahr.ToString()
					+ " in " + renverio.monate.letzter.monat.ToString() + "/" + renverio.monate.letzter.jahr.ToString();
			else
			{
				monthyear=BC.XDate.MonthName(monat.monat)+" ";
				monthyear+=monat.jahr;
			}

			string s;
			// The current time text is aligned to 10 characters and used only in the "Berichtigt
			// am" line of the detail text.
			string datum=System.DateTime.Now.ToString();
			datum=StrFn.LeftAligned(datum,10);
			rtfvorlage=rtfvorlage.Replace("[Lohnbuchhaltung]","Ersatz Macro");
			rtfvorlage=rtfvorlage.Replace("[Monat]",monthyear);
			renverio.getRueckAn(renverio,person,monat,out rg,out ag,out f0);
			long gbrutto,glst,gsv,gnetto;
			// Annual totals are filled first. Every tag starts with its own "[", so "[brutto]"
			// cannot match inside "[gbrutto]", and the order of replacements does not matter.
			CalcJahressummen(renverio,monat,person,out gbrutto,out glst,out gsv,out gnetto);
			rtfvorlage=rtfvorlage.Replace("[gbrutto]",zahl(gbrutto));
			rtfvorlage=rtfvorlage.Replace("[glst]",zahl(glst));
			rtfvorlage=rtfvorlage.Replace("[gsv]",zahl(gsv));
			rtfvorlage=rtfvorlage.Replace("[gnetto]",zahl(gnetto));

			for(i=0;i<8;++i)
			{
				if(first==true)
					addGehaltsposten(i,renverio,a,ref rtfvorlage,0);
				else
					addGehaltsposten(i,renverio,a,ref rtfvorlage,rg.calcBrutto);
			}
			for(i=0;i<4;++i)
			{
				addGehaltsnettoabzuege(i,renverio,a,ref rtfvorlage);
			}
			// The hours and rate column headings appear only if some earnings slot has a positive
			// hourly rate.
			bool showst=false;
			for(i=0;i<8;++i)
			{
				if(a.bezuege[i].stLohn>0)
					showst=true;
			}
			if(showst==true)
			{
				rtfvorlage=rtfvorlage.Replace("[EUR/St]","EUR/St");
				rtfvorlage=rtfvorlage.Replace("[Stunden]","Stunden");
			}
			else
			{
				rtfvorlage=rtfvorlage.Replace("[Stunden]","");
				rtfvorlage=rtfvorlage.Replace("[EUR/St]","");
			}
			string anschrift=person.anschrift.vorname;
			if(anschrift.Length>1)
				anschrift=anschrift + " ";
			if(person.anschrift.zusatz.Length>1)
				anschrift=anschrift + person.anschrift.zusatz + " ";
			if(person.anschrift.vorsatz.Length>1)
				anschrift=anschrift + person.anschrift.vorsatz + " ";
			anschrift+=person.anschrift.name1;
			rtfvorlage=rtfvorlage.Replace("[Name]",anschrift);
			rtfvorlage=rtfvorlage.Replace("[Strasse]",person.anschrift.strasse);
			s=person.anschrift.plz+" ";
			rtfvorlage=rtfvorlage.Replace("[Ort]",s+person.anschrift.ort);
			rtfvorlage=rtfvorlage.Replace("[AGName]",renverio.fst.ma.name1);
			rtfvorlage=rtfvorlage.Replace("[AGStrasse]",renverio.fst.ma.strasse);
			s=renverio.fst.ma.plz+" ";
			rtfvorlage=rtfvorlage.Replace("[AGOrt]",s+renverio.fst.ma.ort);

			rtfvorlage=rtfvorlage.Replace("[BGS]",a.bgs);
			rtfvorlage=rtfvorlage.Replace("[StKl]",s=getStkl(a));
			// The same period rules as the PDF apply. Additionally, eintr gets "Austritt: " plus
			// the date, to be combined with the health-insurer text.
			int vonmonat=a.eintritt.Month;
			int vonday=0;
			int bisday=0;
			if(a.eintritt.Year!=monat.jahr || a.eintritt.Month<1 || a.eintritt.Month>12)
				vonmonat=1;
			if(a.eintritt.Year==monat.jahr && a.eintritt.Month>=1 && a.eintritt.Month<=12)
				vonday=a.eintritt.Day;
			string eintr="";
			if(a.austritt.Month==monat.monat&&a.austritt.Year==monat.jahr)
			{
				s=a.austritt.ToString();
				s=s.Remove(10);
				eintr="Austritt: " + s;
				bisday=a.austritt.Day;
			}
			rtfvorlage=rtfvorlage.Replace("[Zeitraum]",vonbisGehalt(vonday,vonmonat,bisday,monat.monat,monat.jahr));
			SyroZa.ProgrammDaten pd = new SyroZa.ProgrammDaten(renverio,monat);


			// rkbeitrag is the insurer's additional rate. From 2019 it is halved, and from 2015 it
			// is zeroed whenever kvzbAg returns true.
			int rkbeitrag=0;
			if(a.kkasse==null || a.kkasse=="")
				s="";
			else
			{
				try
				{
					s=renverio.kkassen[a.kkasse].name;
					renverio.kkassen.getSaetze(monat.monat,monat.jahr,
						a.kkasse,out _,out rkbeitrag,out _,out _,out _,out _,out _,out _,out _);
					if(monat.jahr>=2019)
						rkbeitrag/=2;
					if(monat.jahr>=2015)
					{
						if(renverio.kvzbAg(renverio,monat,a.pgs,a.kvp,a.svtage,out _))
							rkbeitrag=0;
					}
					string vs="";
					// For bgs first characters '1' and '3', the trimmed KV rate and " %" follow
					// the insurer name. Any failure falls back to the raw kkasse key.
					switch(a.bgs[0])
					{
						case '1':  
							if(monat.jahr<2019)
								vs=zahl8(pd.kvall/2+rkbeitrag); 
							else
								vs=zahl8(pd.kvall/2+rkbeitrag); 
							break;
						case '3':
							if(monat.jahr<2019)
								vs=zahl8(pd.kverm/2+rkbeitrag); 
							else
								vs=zahl8(pd.kverm/2+rkbeitrag); 
							break;
						default:		vs="";  
							break;
					}
					if(vs.Length>1)
					{
						vs=vs.Trim();
						s+=" ";
						s+=vs;
						s+=" ";
						s+="%";
					}
				}
				catch
				{
					s=a.kkasse;
				}
			}
			string kk=s;
			// " KK: " separates the exit text and the insurer only when both are present.
			if(eintr.Length>1&&kk.Length>1)
				eintr+="  KK: ";
			s=eintr+kk;
			rtfvorlage=rtfvorlage.Replace("[KK]",s);
			s="";
			if(person.bankGehalt.institute.Trim().Length>1)
				s=person.bankGehalt.institute+"  ";
			if(person.bankGehalt.iban!=null && person.bankGehalt.iban.Length>10)
			{
				s+="IBAN: ";
				s+=person.bankGehalt.iban;
				if(person.bankGehalt.bic!=null && person.bankGehalt.bic.Length>5)
				{
					s+="  BIC: ";
					s+=person.bankGehalt.bic;
				}
				rtfvorlage=rtfvorlage.Replace("[Bankverbindung]",s);
			}
			else
			{
				s+="Konto: ";
				s+=person.bankGehalt.account;
				s+="  BLZ: ";
				s+=person.bankGehalt.bankcode;
				if(person.bankGehalt.account!=null && person.bankGehalt.bankcode!=null
					&& person.bankGehalt.account.Length>2
					&& person.bankGehalt.bankcode.Length>2)
					rtfvorlage=rtfvorlage.Replace("[Bankverbindung]",s);
				else
					rtfvorlage=rtfvorlage.Replace("[Bankverbindung]","");
			}
			SyroZa.An p1;
			if(first==true)
				p1=a;
			else
				p1=ag;
			long kbeitrag1;
			if(a.stkl<7)
				kbeitrag1=p1.calcPausch-p1.pausch2;
			else
				kbeitrag1=p1.calcPausch;
			if(p1.altereb!=0)
				rtfvorlage=rtfvorlage.Replace("[Freibetrag]","Fb/AEB");
			else
				rtfvorlage=rtfvorlage.Replace("[Freibetrag]","Freibetrag");
			long zb=0;
			long rkk=p1.kv;
			// Same rounding as on the PDF: kvp times rkbeitrag plus 5000, integer-divided by
			// 10000. If subtracting it would leave kv at zero or below, kv is shown whole and zb
			// as 0.
			if(a.jahr>=2015 && p1.bgs[0]!='6')
			{
				zb=(a.kvp*rkbeitrag+5000)/10000;
				rkk=p1.kv-zb;
				if(rkk<=0)
				{
					rkk=p1.kv;
					zb=0;
				}
			}
			rtfvorlage=rtfvorlage.Replace("[pausch]",zahl8(kbeitrag1));
			rtfvorlage=rtfvorlage.Replace("[frei]",zahl10(p1.calcBrutto-p1.stpfl-p1.calcPausch));
			rtfvorlage=rtfvorlage.Replace("[fb]",zahl10(p1.fb+p1.altereb));
			rtfvorlage=rtfvorlage.Replace("[stp]",zahl10(p1.stpfl));
			// [svp] shows rvp minus pausch2; the template has no separate KV-liable tag.
			rtfvorlage=rtfvorlage.Replace("[svp]",zahl8(p1.rvp-p1.pausch2));
			rtfvorlage=rtfvorlage.Replace("[brutto]",zahl(p1.calcBrutto));
			rtfvorlage=rtfvorlage.Replace("[lst]",zahl10(p1.lst));
			rtfvorlage=rtfvorlage.Replace("[solz]",zahl10(p1.solz));
			rtfvorlage=rtfvorlage.Replace("[kist]",zahl10(p1.kist));
			rtfvorlage=rtfvorlage.Replace("[kv]",zahl10(rkk));
			rtfvorlage=rtfvorlage.Replace("[zb]",zahl10(zb));
			rtfvorlage=rtfvorlage.Replace("[rv]",zahl10(p1.rv));
			rtfvorlage=rtfvorlage.Replace("[av]",zahl10(p1.av));
			rtfvorlage=rtfvorlage.Replace("[pv]",zahl10(p1.pv));
			rtfvorlage=rtfvorlage.Replace("[netto]",zahl(p1.calcNetto));
			rtfvorlage=rtfvorlage.Replace("[zahlung]",zahl(p1.calcAuszahlung));
			bool showtk=false;
			// The recalculation columns and their headings are shown only when rg has a nonzero
			// LSt, KiSt, KV, RV, AV or PV. Otherwise every one of those tags is blanked.
			if(first==false)
			{
				if(rg.lst!=0 || rg.kist!=0 || rg.kv!=0 || rg.rv!=0 || rg.av!=0 || rg.pv!=0)
					showtk=true;
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tklst]","LSt");
				else
					rtfvorlage=rtfvorlage.Replace("[tklst]","");
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tksolz]","SolZ");
				else
					rtfvorlage=rtfvorlage.Replace("[tksolz]","");
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tkkist]","KiSt");
				else
					rtfvorlage=rtfvorlage.Replace("[tkkist]","");
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tkkv]","KV");
				else
					rtfvorlage=rtfvorlage.Replace("[tkkv]","");
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tkrv]","RV");
				else
					rtfvorlage=rtfvorlage.Replace("[tkrv]","");
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tkav]","AV");
				else
					rtfvorlage=rtfvorlage.Replace("[tkav]","");
				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[tkpv]","PV");
				else
					rtfvorlage=rtfvorlage.Replace("[tkpv]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[klst]",zahl(rg.lst));
				else
					rtfvorlage=rtfvorlage.Replace("[klst]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[ksolz]",zahl(rg.solz));
				else
					rtfvorlage=rtfvorlage.Replace("[ksolz]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[kkist]",zahl(rg.kist));
				else
					rtfvorlage=rtfvorlage.Replace("[kkist]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[kkv]",zahl(rg.kv));
				else
					rtfvorlage=rtfvorlage.Replace("[kkv]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[krv]",zahl(rg.rv));
				else
					rtfvorlage=rtfvorlage.Replace("[krv]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[kav]",zahl(rg.av));
				else
					rtfvorlage=rtfvorlage.Replace("[kav]","");

				if(showtk==true)
					rtfvorlage=rtfvorlage.Replace("[kpv]",zahl(rg.pv));
				else
					rtfvorlage=rtfvorlage.Replace("[kpv]","");
			}
			else
			{
				rtfvorlage=rtfvorlage.Replace("[tklst]","");
				rtfvorlage=rtfvorlage.Replace("[tksolz]","");
				rtfvorlage=rtfvorlage.Replace("[tkkist]","");
				rtfvorlage=rtfvorlage.Replace("[tkkv]","");
				rtfvorlage=rtfvorlage.Replace("[tkrv]","");
				rtfvorlage=rtfvorlage.Replace("[tkav]","");
				rtfvorlage=rtfvorlage.Replace("[tkpv]","");
				rtfvorlage=rtfvorlage.Replace("[klst]","");
				rtfvorlage=rtfvorlage.Replace("[ksolz]","");
				rtfvorlage=rtfvorlage.Replace("[kkist]","");
				rtfvorlage=rtfvorlage.Replace("[kkv]","");
				rtfvorlage=rtfvorlage.Replace("[krv]","");
				rtfvorlage=rtfvorlage.Replace("[kav]","");
				rtfvorlage=rtfvorlage.Replace("[kpv]","");
			}
			long agBetrag;
			long agSumme;
			// The employer's wage tax includes 2 % of pausch2, as on the PDF payslip.
			rtfvorlage=rtfvorlage.Replace("[aglst]",zahl8(agBetrag=p1.lst_ag+p1.pausch2*2/100));
			// Each employer amount is written to its tag and added to agSumme, which fills [agsu]
			// with the sum of all eight.
			agSumme=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agkist]",zahl8(agBetrag=p1.kist_ag));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agsolz]",zahl8(agBetrag=p1.solz_ag));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agkv]",zahl8(agBetrag=p1.kv_ag));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agrv]",zahl8(agBetrag=p1.rv_ag));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agav]",zahl8(agBetrag=p1.av_ag));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agpv]",zahl8(agBetrag=p1.pv_ag));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[u123]",zahl8(agBetrag=p1.u1+p1.u2+p1.iu));
			agSumme+=agBetrag;
			rtfvorlage=rtfvorlage.Replace("[agsu]",zahl8(agSumme));
			// The leave section needs a nonzero addition or remaining balance. The Ab value is
			// tage1 plus tage2, and values follow the same hundredths rule as on the PDF.
			if(person.urlaub!=null && (person.urlaub.zugang!=0 || person.urlaub.resturlaub!=0))
			{
				rtfvorlage=rtfvorlage.Replace("[Urlaubstage]","Urlaubstage");
				rtfvorlage=rtfvorlage.Replace("[Beginn]","Beginn");
				rtfvorlage=rtfvorlage.Replace("[Zu]","Zu");
				rtfvorlage=rtfvorlage.Replace("[Ab]","Ab");
				rtfvorlage=rtfvorlage.Replace("[Stand]","Stand");
				if(person.urlaub.resturlaub%100>0)
					rtfvorlage=rtfvorlage.Replace("[UB]",zahl8kp(person.urlaub.resturlaub));
				else
					rtfvorlage=rtfvorlage.Replace("[UB]",(person.urlaub.resturlaub/100).ToString());
				if(person.urlaub.zugang%100>0)
					rtfvorlage=rtfvorlage.Replace("[UZ]",zahl10kp(person.urlaub.zugang));
				else
					rtfvorlage=rtfvorlage.Replace("[UZ]",(person.urlaub.zugang/100).ToString());
				if(person.urlaub.tage1%100>0)
					rtfvorlage=rtfvorlage.Replace("[UA]",zahl10kp(person.urlaub.tage1+person.urlaub.tage2));
				else
					rtfvorlage=rtfvorlage.Replace("[UA]",((person.urlaub.tage1+person.urlaub.tage2)/100).ToString());
				if(person.urlaub.resturlaubNeu%100>0)
					rtfvorlage=rtfvorlage.Replace("[UE]",zahl10kp(person.urlaub.resturlaubNeu));
				else
					rtfvorlage=rtfvorlage.Replace("[UE]",(person.urlaub.resturlaubNeu/100).ToString());
			}
			else
			{
					rtfvorlage=rtfvorlage.Replace("[Urlaubstage]","");
					rtfvorlage=rtfvorlage.Replace("[Beginn]","");
					rtfvorlage=rtfvorlage.Replace("[Zu]","");
					rtfvorlage=rtfvorlage.Replace("[Ab]","");
					rtfvorlage=rtfvorlage.Replace("[Stand]","");
					rtfvorlage=rtfvorlage.Replace("[UB]","");
					rtfvorlage=rtfvorlage.Replace("[UZ]","");
					rtfvorlage=rtfvorlage.Replace("[UA]","");
					rtfvorlage=rtfvorlage.Replace("[UE]","");
			}
			rtf=rtfvorlage;
			// RTF output ends here. The text listing below is built only for art "details".
			if(art!="details")
				return;
			// Every text line after the first is indented by these four spaces.
			string blanks="";
			for(i=0;i<4;++i)
				blanks+=" ";
			string bz="";
			i=0;
			long brutto=0;
			foreach(SyroZa.Gehaltsposten ag1 in a.bezuege)
			{
				string kuerzel="";
				i++;
				string betrag;
				bool isFirst=false;
				if(ag1.lohnart>0 || i==8)
				{
					// With a recalculation gross, slot 8 becomes "Nachberechnung:" plus the f0
					// text from getRueckAn, with its amount increased by rg.calcBrutto and a
					// caption width of 17 instead of 52.
					if(i==8&&rg.calcBrutto!=0)
					{
					 	kuerzel="";
						bz+="Nachberechnung:";
						bz+=f0;
						isFirst=true;
					}
					else if(ag1.lohnart>0)
						kuerzel=renverio.lohnarten[ag1.lohnart].ToString();
					if(i==8&&rg.calcBrutto!=0)
						betrag=tzahl(ag1.betrag+rg.calcBrutto);
					else
						betrag=tzahl(ag1.betrag);
					if(!isFirst)
						bz+=StrFn.LeftAligned(kuerzel,52) + betrag + "\r\n" + blanks;
					else
						bz+=StrFn.LeftAligned(kuerzel,17) + betrag + "\r\n" + blanks;
					// brutto sums only the slot amounts. The total line adds rg.calcBrutto once,
					// matching what slot 8 displayed.
					brutto+=ag1.betrag;
				}
			}
			while(i<3)
			{
				i++;
				bz+="\r\n" + blanks;
			}
			bz+=StrFn.RightAligned("-----------",66)+"\r\n"+blanks;
			bz+=StrFn.LeftAligned("",52)+ tzahl(brutto+rg.calcBrutto) + "\r\n" + blanks;
			string gruppe=a.bgs;
			gruppe=StrFn.RightAligned(gruppe,4);
			string jahr=monat.jahr.ToString();
			string monat1=BC.XDate.MonthName(monat.monat);
			jahr=StrFn.RightAligned(jahr,5);
			kk=kk.PadLeft(39);
			s=person.anschrift.vorname;
			if(s.Length>1)
				s=s+" ";
			if(person.anschrift.titel.Length>1)
				s=s + person.anschrift.titel + " ";
			if(person.anschrift.vorsatz.Length>1)
				s=s + person.anschrift.vorsatz + " ";
			s=s + person.anschrift.name1;
			// The name is padded so that the month name plus the name fill 45 characters in the
			// header.
			s=s.PadLeft(45-monat1.Length);
			if(isRueck==true)
				eintr="Berichtigt am " + datum + "\r\n" + blanks;
			else
				eintr="";
			f0="\r\n" +
				blanks+"---------------------------------------------------------------------\r\n" +
				blanks+"Gehaltsabrechnung " + monat1 + " " + jahr + s + "\r\n" +
				blanks+eintr+"---------------------------------------------------------------------\r\n" +
				blanks;
			kk=kk.PadLeft(50);
			f0+="SV: "+gruppe +" StKl: " + a.stkl.ToString()+kk + "\r\n" +
				blanks+"---------------------------------------------------------------------\r\n" +
				blanks;
			f0+="Bruttobezüge\r\n" + 
				blanks+bz+			
				"---------------------------------------------------------------------\r\n"+
				blanks+"pauschal    stfr    Frbg      stpfl    rvpfl    kvpfl\r\n" +
				blanks;
			// The detail figures come from ag, the second output of getRueckAn, rather than from
			// a.
			p1=ag;
			if(a.stkl<7)
				kbeitrag1=p1.calcPausch-p1.pausch2;
			else
				kbeitrag1=p1.calcPausch;
			long stfrei=p1.calcBrutto-p1.stpfl-p1.calcPausch;
			// If any of the four values exceeds 999900, the whole row switches to the kp
			// formatter, so its columns stay aligned.
			if(kbeitrag1>999900 || stfrei>999900 || p1.fb>999900 || p1.stpfl>999900)
				f0+=tzahl8kp(kbeitrag1)+" "+tzahl8kp(stfrei)+" "+tzahl8kp(p1.fb)+" "+tzahl8kp(p1.stpfl)+" " +
					tzahl8kp(p1.rvp-p1.pausch2)+ " " + tzahl8kp(p1.kvp-p1.pausch2) + "\r\n" + blanks;
			else
				f0+=tzahl8(kbeitrag1)+" "+tzahl8(stfrei)+" "+tzahl8(p1.fb)+" "+tzahl8(p1.stpfl)+" " +
					tzahl8(p1.rvp-p1.pausch2)+ " " + tzahl8(p1.kvp-p1.pausch2) + "\r\n" + blanks;
			if(a.altereb>0)
				f0+="\r\n"+blanks+"Altersentlastungsbetrag" + tzahl12(a.altereb);
			if(a.versorgFb>0)
			{
				f0+="\r\n"+blanks+"Versorgungsfreibetrag  " + tzahl12(a.versorgFb);
				f0+="\r\n"+blanks+"Zusätzl. VS-Pauschale  " + tzahl12(a.fvbz);
			}
			if(a.altereb>0 || a.versorgFb>0)
				f0+="\r\n"+blanks;
			// With tax on an other payment, the calculation is shown: average, yearly wage without
			// and with the payment, their taxes, and the remaining tax on the regular wage.
			if(a.lst_sonst>0)
			{
				f0+="\r\n"+blanks+"Lohnsteuer auf sonstigem Bezug\r\n" + blanks +
					"Durchschnittslohn bisher " + tzahl10(a.durchschnitt) + "\r\n" + blanks +
					"vorauss. Jahreslohn: \r\n" + blanks + "  ohne sonst. Bezug (*12)" +
					tzahl10(a.son1) + "   LSt" + tzahl12(a.lstson1) + "\r\n" + blanks +
					"  mit  sonstigem Bezug   " + tzahl10(a.son1+a.sonst) + "   LSt" + tzahl12(a.lstson2) + "\r\n" + blanks +
					"LSt auf sonst.  Bezug    " + tzahl10(a.sonst) + "   LSt" + tzahl12(a.lst_sonst) + "\r\n" + blanks +
					"LSt auf lfd.  Bezug      " + tzahl10(0) + "      " + tzahl12((a.lst-a.lst_sonst)) + "\r\n" + blanks;
			}
			f0+="---------------------------------------------------------------------\r\n";
			f0+="\r\n"+blanks;

			// Without recalculation values, only the Summe column holds amounts. With them, the
			// columns are earlier months (rg), this month (a) and the sum (ag).
			if(!showtk)
			{
				f0+="Gesetzliche Abzüge\r\n" + blanks;
				long l=0;
				f0+="    Lohnsteuer                 " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.lst) + "\r\n" + blanks +
					"    Solidaritätszuschlag       " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.solz) + "\r\n" + blanks +
					"    Kirchensteuer              " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.kist) + "\r\n" + blanks +
					"    Krankenversicherung        " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.kv) + "\r\n" + blanks +
					"    Rentenversicherung         " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.rv) + "\r\n" + blanks +
					"    Arbeitslosenversicherung   " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.av) + "\r\n" + blanks +
					"    Pflegeversicherung         " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.pv) + "\r\n" + blanks;

				f0+="---------------------------------------------------------------------\r\n" + blanks; 
				f0+="Summe der Abzüge               " + tzahl10(l) + tzahl12(l) + " " + tzahl12(ag.calcSummeAbzuege) + "\r\n" + blanks;
			}
			else
			{
				long l=0;
				f0+="Gesetzliche Abzüge              Vormonate       Monat       Summe\r\n"+
					blanks+
					"---------------------------------------------------------------------\r\n" + blanks;
				f0+="    Lohnsteuer                 " + tzahl10(rg.lst) + tzahl12(a.lst) + " " + tzahl12(ag.lst) + "\r\n" + blanks +
					"    Solidaritätszuschlag       " + tzahl10(rg.solz) + tzahl12(a.solz) + " " + tzahl12(ag.solz) + "\r\n" + blanks +
					"    Kirchensteuer              " + tzahl10(rg.kist) + tzahl12(a.kist) + " " + tzahl12(ag.kist) + "\r\n" + blanks +
					"    Krankenversicherung        " + tzahl10(rg.kv) + tzahl12(a.kv) + " " + tzahl12(ag.kv) + "\r\n" + blanks +
					"    Rentenversicherung         " + tzahl10(rg.rv) + tzahl12(a.rv) + " " + tzahl12(ag.rv) + "\r\n" + blanks +
					"    Arbeitslosenversicherung   " + tzahl10(rg.av) + tzahl12(a.av) + " " + tzahl12(ag.av) + "\r\n" + blanks +
					"    Pflegeversicherung         " + tzahl10(rg.pv) + tzahl12(a.pv) + " " + tzahl12(ag.pv) + "\r\n" + blanks +
					"---------------------------------------------------------------------\r\n" + blanks; 
				f0+="Summe der Abzüge               " + tzahl10(rg.calcSummeAbzuege) + tzahl12(a.calcSummeAbzuege) + 
					" " + tzahl12(ag.calcSummeAbzuege) + "\r\n" + blanks;
				f0+="                               " + tzahl10(l)+ tzahl12(l) + 
					" ---------------\r\n" + blanks;
				f0+="Nettobezüge                    " + tzahl10(l) + tzahl12(l) + 
					" " + tzahl12((ag.calcBrutto-ag.calcSummeAbzuege)) + "\r\n" + blanks;
			}
			i=0;
			string tx="\r\n" + blanks;
			foreach(SyroZa.Gehaltsposten ag1 in a.nettoabzuege)
			{
				if(ag1.lohnart>0)
				{
					string kuerzel=renverio.lohnarten[ag1.lohnart].ToString();
					string betrag=tzahl(ag1.betrag);
					
					tx+="    "+StrFn.LeftAligned(kuerzel,48) + betrag + "\r\n" + blanks;
					i++;
				}
			}
			f0+=tx;
			// Payout equals ag's gross, minus ag's deductions, minus a's net deductions.
			f0+=
				"---------------------------------------------------------------------\r\n" +
				blanks +
				"Auszahlung                                          " + tzahl(ag.calcBrutto-ag.calcSummeAbzuege-a.calcSummeNettoabzuege) + "\r\n" + blanks +
				"---------------------------------------------------------------------\r\n"
				;
			text=f0;
			f0="";
			// The per-month difference table is appended only when rg has a nonzero
			// social-insurance amount.
			if(rg.kv!=0 ||rg.rv!=0||rg.av!=0||rg.pv!=0)
			{
				vormonate(renverio,monat,person,out f0,blanks);
				text+=f0;
			}
			f0="";
			// In December, with the company option on and not excluded, for classes other than 7:
			// the taxable wage and wage tax of every month of the year are summed for this person.
			if(monat.monat==12 && renverio.fst.lstja && !person.an.no_lstja && person.an.stkl!=7)
			{
				long sst=0;
				long slst=0;
				for(int i1=0;i1<renverio.monate.Count;++i1)
				{
					SyroZa.Monat m1=renverio.monate[i1];
					if(m1.jahr==monat.jahr)
					{
						foreach(string key in m1.personen.Keys)
						{
							SyroZa.Person per=m1.personen[key];
							if(per.key==person.key)
							{
								sst+=per.an.stpfl;
								slst+=per.an.lst;
							}
						}
					}
				}
				// An entry after January of this year prints a notice instead of figures.
				if(person.an.eintritt.Month>1 && person.an.eintritt.Year==monat.jahr)
				{
					f0 += "Eintritt in Monat " + person.an.eintritt.Month + ", LStJA nicht möglich.\r\n";
				}
				else
				{
					f0 += "              Stpfl. Gehalt      Lohnsteuer\r\n" + blanks;
					f0 += "Gesamt       " + tzahl(sst)+ "  " + tzahl(slst) + "\r\n" + blanks;
					// Earlier months are the year totals minus the current month's figures.
					f0 += "./. Vormonate"+ tzahl(sst-person.an.stpfl)+ "  " + tzahl(slst-person.an.lst) + "\r\n" + blanks;
					f0+= "Monat        " + tzahl(person.an.stpfl) + "  " + tzahl(person.an.lst) + "\r\n" + blanks;
				}
				text+=
					"\r\n" + blanks +
					"Werte zum Lohnsteuerjahresausgleich\r\n" +
					blanks;
				text+=f0;
			}
			// name2 is appended when longer than 3 characters, and name3 whenever kug is positive.
			if(person.anschrift.name2.Length>3)
			{
				text+="\r\n";
				text+=person.anschrift.name2;
			}
			if(a.kug>0)
				text+=person.anschrift.name3;
		}
		/// <summary>
		/// Sums gross, taxes (LSt, SolZ, KiSt), contributions (KV, RV, AV, PV) and net for this
		/// person over every stored month of monat's year up to monat. Months without the person
		/// are skipped.
		/// </summary>
		private static void CalcJahressummen(SyroZa.Renverio renverio,SyroZa.Monat monat,SyroZa.Person person,out long sbrutto,out long slst,out long ssv,out long snetto)
		{
			sbrutto=0;
			slst=0;
			ssv=0;
			snetto=0;
			for(int im=0;im<renverio.monate.Count;im++)
			{
				SyroZa.Monat tm=renverio.monate[im];
				if(tm.jahr==monat.jahr && tm.monat<=monat.monat)
				{
					SyroZa.Person tp=tm.personen[person.key];
					if(tp!=null && renverio.monate[im].jahr==monat.jahr && renverio.monate[im].monat<=monat.monat)
					{
						SyroZa.An ag;
						// For the current month, the same condition as in gehaltsabrechnung
						// selects an0. Every other month uses an, so totals match the figures on
						// the slip.
						if(renverio.cert==true && (monat!=renverio.monate.letzter && isRueck==false) 
							&& renverio.monate[im].monat==monat.monat)
							ag=renverio.monate[im].personen[person.key].an0;
						else
							ag=renverio.monate[im].personen[person.key].an;
						sbrutto+=ag.calcBrutto;
						slst+=ag.lst+ag.solz+ag.kist;
						ssv+=ag.kv+ag.rv+ag.av+ag.pv;
						snetto+=ag.calcNetto;
					}
				}
			}
		}
		/// <summary>
		/// Formats a period as day, month and year twice. Zero days mean the first of the month and
		/// the last day of bismonat.
		/// </summary>
		public static string vonbisGehalt(int vonday,int vonmonat,int bisday,int bismonat,int jahr)
		{
			if(vonday==0)
				vonday=1;
			if(bisday==0)
			{
				try
				{
					// DaysInMonth gives the last day, for example 29 for February of a leap year.
					// An out-of-range month throws, and 30 is used instead.
					bisday=DateTime.DaysInMonth(jahr,bismonat);
				}
				catch
				{
					bisday=30;
				}
			}
			// Each part gets "00" prepended before being right-aligned to width 2.
			string d=StrFn.RightAligned("00"+vonday.ToString(),2)+".";
			string m="00"; m+=vonmonat.ToString(); m=StrFn.RightAligned(m,2)+".";
			string y=StrFn.RightAligned(jahr.ToString(),2)+" - ";
			string e="00"; e+=bisday.ToString();
			string e1=StrFn.RightAligned(e,2)+".";
			string m1="00"; m1+=bismonat.ToString(); m1=StrFn.RightAligned(m1,2)+".";
			string year1=StrFn.RightAligned(jahr.ToString(),2);
			return d+m+y+e1+m1+year1;
		}
		/// <summary>
		/// Returns "beschäftigt seit" plus the entry date, or a from-to text when an exit year
		/// after 2010 is set. Both dates use the first 10 characters of the DateTime text.
		/// </summary>
		public static string beginnBeschaeftigung(SyroZa.An a)
		{
			string s, r;
			string temp=a.eintritt.ToString();
			temp=temp.Remove(10);
			if(a.austritt.Year>2010)
			{
				string temp1=a.austritt.ToString();
				r="Beschäftigt vom " + temp + " ";
				r+=" ";
				r+="bis zum ";
				r+=temp1.Remove(10);
			}
			else
			{
				r="beschäftigt seit " + temp; 
			}
			return r;
		}
		/// <summary>
		/// Builds RTF for the selection, writes it and sends the file to print.
		/// </summary>
		private void Drucken_Click(object sender, System.EventArgs e)
		{
			string text;
			string rtf;
			int seite=1;
			gehaltsabrechnung(renverio,monat,getSelected(),ref seite,out text,out rtf,"word",null);
			filename=SyroZa.Rtf.write(rtf);
			SyroZa.Rtf.print(filename);
		}
		/// <summary>
		/// Builds the detail listing and saves only its plain text, as a txt file, before opening
		/// it.
		/// </summary>
		private void Anzeigen_Click(object sender, System.EventArgs e)
		{
			string text;
			string rtf;
			int seite=1;
			gehaltsabrechnung(renverio,monat,getSelected(),ref seite, out text,out rtf,"details",null);
			string t=Directory.GetCurrentDirectory() + "\\ausgabe0.rtf";
			filename=SyroZa.Rtf.writeExt(text,"txt");
			SyroZa.Rtf.open(filename);
		}
		/// <summary>
		/// Builds RTF for the selection, writes it and opens the file; the Enter key triggers this
		/// button too.
		/// </summary>
		private void Word_Click(object sender, System.EventArgs e)
		{
			string text;
			string rtf;
			int seite=1;
			gehaltsabrechnung(renverio,monat,getSelected(),ref seite, out text,out rtf,"word",null);
			filename=SyroZa.Rtf.write(rtf);
			SyroZa.Rtf.open(filename);
		}
		/// <summary>
		/// A new PDF_Writer per click, starting at page 1, collects every page. The final CreatePDF
		/// result is saved with the pdf extension and opened.
		/// </summary>
		private void Pdf_Click(object sender,System.EventArgs e)
		{
			string text;
			string rtf;
			int seite=1;
			PDF.PDF_Writer pdf_page = new PDF.PDF_Writer("Muster GmbH",
				"PDF Writer"/*Title*/);
			gehaltsabrechnung(renverio,monat,getSelected(),ref seite, out text,out rtf,"pdf",pdf_page);
			filename=SyroZa.Rtf.writeExt(rtf,"pdf");
			SyroZa.Rtf.open(filename);
		}
		private void Korrekturen_Click(object sender, System.EventArgs e)
		{
			string text;
			string rtf;
			int seite=1;
			gehaltsabrechnung(renverio,monat,getSelected(),ref seite, out text,out rtf,"alle",null);
			filename=SyroZa.Rtf.write(rtf);
			SyroZa.Rtf.open(filename);
		}
		/// <summary>
		/// Index 0 is "&lt;Alle&gt;" and returns null, which gehaltsabrechnung treats as every
		/// person.
		/// </summary>
		private SyroZa.Person getSelected()
		{
			if(Personen.SelectedIndex==0)
				return null;
			SyroZa.Person p=(SyroZa.Person)Personen.SelectedItem;
			return p;
		}

		/// <summary>
		/// Shows usage help about the RTF output and how to associate RTF files with a word
		/// processor.
		/// </summary>
		private void Hilfe_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Die Ausgabe der Gehaltsabrechnung mit den Schaltflächen <Drucken> und <Word> " +
				"erfolgt im RTF-Format. Es wird das Programm aufgerufen, das unter " +
				"<Systemsteuerung> <Ordneroptionen> <Dateitypen> mit dem RTF-Format verbunden ist." +
				"\n\nHinweis:" +
				"\nWenn MSWord nicht vorhanden ist, ist das RTF-Format regelmäßig mit WordPad " +
				"verknüpft. WordPad ist für grafische Ausgaben wie die Gehaltsabrechnung aber ungeeignet. " +
				"Umstellungen müssen vor Ort vorgenommen werden. " +
				"\n\nRTF-Format mit Word (oder andere Textverarbeitung) verknüpfen:" +
				"\n- Datei 'ausgabe0.rtf' der Gehaltsabrechnung auf Desktop speichern" +
				"\n- Datei einmal anklicken" +
				"\n- Kontextmenü mit rechter Maustaste öffnen" +
				"\n- <Öffnen mit> <Programm auswählen>" +
				"\n- <Microsoft Word> anwählen" +
				"\n- 'Dateityp immer mit dem angewählten Programm öffnen' anklicken und OK" +
				"\nNich vergessen: Testen ob bei Doppelklick auf die RTF-Datei Word geöffnet wird. " +
				"Das Lobuprogramm macht nichts anderes",
				"Ausgabehinsweis",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
