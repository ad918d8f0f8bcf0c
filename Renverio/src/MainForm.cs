/*
 * Builds the main window of a wage and salary program. At construction it finds the data directory
 * from the registry or fixed fallback paths, then opens the last used company file or the sample
 * bsp.sal, recreating the sample when it cannot be opened. It then binds the numbered salary
 * controls into index-aligned arrays and fills them for the first person of the latest month.
 * datenInDialog copies a person's bezuege and nettoabzuege into the controls, and datenAusDialog
 * writes them back while renverio reports the month as open; both walk the same pairs of posting
 * arrays and control arrays by index. After start-up a backup copy goes into a Vortag, Vormonat or
 * Vorjahr folder, and Dispose runs renverio.checkKeys unless dontsave is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Security.Cryptography;


using BC;
using SyroZa;

namespace Renverio
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		private MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miDatei;
		private System.Windows.Forms.MenuItem miStamm;
		private System.Windows.Forms.MenuItem miSonst;
		private System.Windows.Forms.MenuItem miHilfe;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem27;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem menuItem45;
		private System.Windows.Forms.MenuItem menuItem48;
		private System.Windows.Forms.MenuItem menuItem51;
		private System.Windows.Forms.MenuItem menuItem54;
		private System.Windows.Forms.MenuItem menuItem55;
		private System.Windows.Forms.MenuItem miZahlungen;
		private SyroZa.Renverio renverio;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label8;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private Label label23;
		private Label label24;
		private Label label27;
		private MenuItem mi_info;
		private MenuItem mi_close;
		private MenuItem mi_neuerMandant;
		private MenuItem mi_openMandant;
		private Label label352;
		private Label label123;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Month whose persons are listed. The constructor sets it to renverio.monate.letzter, and
		/// the transfer and backup code read its jahr and monat.
		/// </summary>
		private Monat aktMonat;
		/// <summary>
		/// Person shown in the dialog. datenInDialog sets it from the Personen selection and clears
		/// it when nothing is selected; while it is null, datenAusDialog writes nothing.
		/// </summary>
		private Person	aktPerson;
		private bool isRueckrechnung = false;
		/// <summary>
		/// A nesting counter, not a flag. It starts at 1 so the constructor counts as initialising,
		/// is set to 0 at the end of the constructor, and datenInDialog raises it by one while it
		/// fills the controls.
		/// </summary>
		private int initializing = 1;
		private long rueckoffen = 2;
		private MenuItem miPersonen;
		private ComboBox Personen;
		private XTextBox bezug0Betrag;
		private ComboBox bezug0Lohnart;
		private MenuItem miLohnarten;
		private ComboBox bezug7Lohnart;
		private ComboBox bezug6Lohnart;
		private ComboBox bezug5Lohnart;
		private ComboBox bezug4Lohnart;
		private ComboBox bezug3Lohnart;
		private ComboBox bezug2Lohnart;
		private ComboBox bezug1Lohnart;
		private ComboBox abzug3Lohnart;
		private ComboBox abzug2Lohnart;
		private ComboBox abzug1Lohnart;
		private XTextBox bezug7Betrag;
		private XTextBox bezug6Betrag;
		private XTextBox bezug5Betrag;
		private XTextBox bezug4Betrag;
		private XTextBox bezug3Betrag;
		private XTextBox bezug2Betrag;
		private XTextBox bezug1Betrag;
		private XTextBox abzug3Betrag;
		private XTextBox abzug2Betrag;
		private XTextBox abzug1Betrag;
		private XTextBox abzug0Betrag;
		private System.Windows.Forms.Label Brutto;
		private System.Windows.Forms.Label Lst;
		private System.Windows.Forms.Label Kist;
		private System.Windows.Forms.Label Solz;
		private System.Windows.Forms.Label Netto;
		private System.Windows.Forms.Label Abzuege;
		private System.Windows.Forms.Label Auszahlung;
		private System.Windows.Forms.Label Nettoabzuege;
		private System.Windows.Forms.Label Av;
		private System.Windows.Forms.Label Pv;
		private System.Windows.Forms.Label Rv;
		private System.Windows.Forms.Label Kv;
		private System.Windows.Forms.MenuItem miKrankenkassen;
		private System.Windows.Forms.MenuItem miNeuenMonatAnlegen;
		private System.Windows.Forms.MenuItem miMonatOeffnen;
		private System.Windows.Forms.MenuItem miMonatLoeschen;
		private System.Windows.Forms.Label labelAktMonat;
		private System.Windows.Forms.Label labelMandant;
		private System.Windows.Forms.ToolBarButton tbPersonen;
		private System.Windows.Forms.ToolBarButton tbDrucken;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.MenuItem miMandantenstammdaten;
		private System.Windows.Forms.ToolBarButton tbDetails;
		private System.Windows.Forms.MenuItem miRueckrechnung;
		/// <summary>
		/// Slot i of bezugLohnarten, bezugBetraege, bezugStLoehne and bezugStAnzahlen belongs to
		/// an.bezuege[i]. Slot i of abzugLohnarten and abzugBetraege belongs to an.nettoabzuege[i].
		/// The constructor fills the slots.
		/// </summary>
		private ComboBox[] bezugLohnarten = new ComboBox[8];
		private ComboBox[] abzugLohnarten = new ComboBox[4];
		private XTextBox[] bezugBetraege = new XTextBox[8];
		private XTextBox[] bezugStAnzahlen = new XTextBox[8];
		private XTextBox[] bezugStLoehne = new XTextBox[8];
		private MenuItem miAuswertungen;
		private MenuItem miGehaltsabrechnung;
		private MenuItem miLohnjournal;
		private MenuItem miLohnkonto;
		private MenuItem miBeitrag;
		private MenuItem miSozialversicherung;
		/// <summary>
		/// Has eight slots, but the constructor fills only slots 0 to 3. The loops also check
		/// abzugLohnarten, which has four entries, so the remaining slots are never reached.
		/// </summary>
		private XTextBox[] abzugBetraege = new XTextBox[8];
		private XTextBox	bezug0StAnz;
		private XTextBox	bezug0StLohn;
		private XTextBox	bezug1StLohn;
		private XTextBox	bezug1StAnz;
		private XTextBox	bezug2StLohn;
		private XTextBox	bezug2StAnz;
		private XTextBox	bezug3StLohn;
		private XTextBox	bezug3StAnz;
		private XTextBox	bezug4StLohn;
		private XTextBox	bezug4StAnz;
		private XTextBox	bezug5StLohn;
		private XTextBox	bezug5StAnz;
		private XTextBox	bezug6StLohn;
		private XTextBox	bezug6StAnz;
		private XTextBox	bezug7StLohn;
		private XTextBox	bezug7StAnz;
		private MenuItem	miLohnsteuer;
		private MenuItem	miRueck;
		private MenuItem	miRueckBeenden;
		private MenuItem	miRueckLoeschen;
		private MenuItem	menuItem1;
		private MenuItem	menuItem3;
		private MenuItem	menuItem2;
		private MenuItem	miUpload;
		private MenuItem	miDownload;
		private MenuItem	menuItem4;
		private MenuItem	menuItem7;
		private MenuItem	miHotline;
		private MenuItem	miTestfall;
		private ToolBarButton	tbKkassen;
		private ToolBarButton	tbOpen;
		private ToolBarButton	tbFst;
		private ToolBarButton	tbMonate;
		private ToolBarButton	tbAbgaben;
		private ToolBarButton	tbLohnarten;
		private ToolBarButton	tbSteuern;
		private MenuItem	miRegistrierung;
		private MenuItem	menuItem5;
		private MenuItem	menuItem6;
		private MenuItem	miHelp;
		private System.Windows.Forms.ToolTip toolTip;
		private MenuItem	menuSichern;
		private MenuItem	menuUpdate;
		private MenuItem	menuPasswort;
		private MenuItem	menuIdsReparieren;
		private MenuItem	menuLohnsteuertabelle;
		private ComboBox	abzug0Lohnart;
		private MenuItem	miRueckHilfe;
		private Button	miRueckStammdaten;
		private Button	miRueckProtokoll;
		private Button	miRueckAbbrechen;
		private ComboBox comboMandant;
		private TextBox	upLoadText;
		private MenuItem menuItem9;
		private Label labelRR;
		private Label RR;
		private Label RRab;
		private Label label1;
		private Label labelRRab;
		private MenuItem menuItem10;
		private MenuItem miProgrammdaten;
		private MenuItem menuAlleDatensaetze;
		private MenuItem menuElstam;
		private System.Windows.Forms.Timer timer1;
		private MenuItem miAAG;
		private MenuItem menuFehlerinfos;
		private MenuItem miDLS;
		private Button miRueckUebernehmen;

		public MainForm()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ClientSize = new Size(730, 510);
			SyroZa.Renverio.Log("Nach InitializeComponent");
			// Becomes true only when this run has to create the data directory; it later triggers
			// the "Beispielmandant angelegt" notice.
			bool npc = false;
				// new path created

			// SyroZa-Klasse instantiieren und Mandant bzw. Beispielmandant öffnen

			#region gesuchtes Datenverzeichnis finden, ggf anlegen

				string path = null;
				{ // Verzeichnisnamen ermitteln und anlegen wenn nicht vorhanden
					// Reads the value Mandantenverzeichnis under HKLM Software\Microlobu. A
					// missing key or value leaves path null.
					RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Microlobu");
					if (reg != null)
					{	path = (string)reg.GetValue("Mandantenverzeichnis");
					}
					reg = null;
					// A configured directory that does not exist is replaced by the fixed
					// C:\microlobu\mandant rather than created.
					if (path != null && !Directory.Exists(path))
					{	// Fallback oder Netzwerk
						path = @"C:\microlobu\mandant";
					}
					// With no configured value, the marker file dtanlegen.txt decides between the
					// common application data folder and C:\microlobu\mandant.
					if (path == null || path == "")
					{
						if (File.Exists(@"C:\Programme\microlobu\dtanlegen.txt"))
						{	path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
							path = path + @"\microlobu\mandant";
						}
						else
						{	path = @"C:\microlobu\mandant";
						}
					}

					// Mono/Linux: Windows-Pfadtrenner umsetzen, wie SyroZa.Renverio es für seine Dateien tut
					path = path.Replace('\\', Path.DirectorySeparatorChar);
					SyroZa.Renverio.Log("Pfad: " +  path);

					// Creating the directory sets npc. A failure ends the constructor with an
					// exception that names the path and wraps the cause.
					if (!Directory.Exists(path))
					{	npc = true;
						try
						{	Directory.CreateDirectory(path);
						}
						catch (Exception ex)
						{
							throw new Exception("Mandantenverzeichnis " + path + 
												" konnte nicht angelegt werden. Wahrscheinlicher Fehler: Das Laufwerk im Pfad " + path +
												" ist nicht vorhanden oder es fehlen Zugriffsrechte.", ex);
						}
					}
				}
				SyroZa.Renverio.Log("Pfad geprüft");

				string lastmandant = null;
				// Any failure in this block shows a notice and continues with lastmandant null, so
				// the sample company is chosen below.
				try
				{	renverio = new SyroZa.Renverio(path);
					lastmandant = SyroZa.Renverio.Mandantenliste.getLastOpened(path);
					// bei Zertifikatausgabe: für alle Benutzer gleicher Mandantname(bsp)

					if (path.ToUpper() == @"C:\MICROLOBU\MANDANT")
					{	SyroZa.Renverio.Mandantenliste.deleteNotSalTyp(path);
					}
				}
				catch
				{	MessageBox.Show
						("Zuletzt bearbeiteter Mandant konnte nicht\n" +
							"ermittelt werden.\n\n" +
							"Beispielmandant wird geladen.\n" +
							"Wechseln mit <Datei> <Mandant öffnen>.\n",
							"Beispielmandant wird geladen.", MessageBoxButtons.OK, MessageBoxIcon.Information);
					lastmandant = null;
				}

			#endregion


			#region gesuchten Mandanten finden, ggf. anlegen

				// In the cert variant the window starts fully transparent, and timer1 is enabled
				// with a 1 ms interval.
				if (renverio.cert)
				{
					Opacity = 0;
					timer1.Interval = 1;
					timer1.Enabled = true;
				}

				// Both variants show menuItem9 and menuItem29. They differ only in the window
				// title and in menuAlleDatensaetze, which is visible only in the cert variant.
				if (renverio.cert)
				{	SyroZa.Renverio.Log("Lade Cert-Version");
					Text = "Lohn und Gehalt " + renverio.programmjahr;
					menuItem9.Visible = true;
					menuItem29.Visible = true;
					menuAlleDatensaetze.Visible = true;
				} 
				else
				{	Text = "Microlobu " + (renverio.programmjahr);
					menuItem9.Visible = true;
					menuItem29.Visible = true;
					menuAlleDatensaetze.Visible = false;
				}

				SyroZa.Renverio.Log("KK-Sätze geprüft");

				// An empty or stale last-company entry falls back to bsp.sal in the data
				// directory.
				if (lastmandant == null || lastmandant == ""
					|| !File.Exists(lastmandant))
				{	// keine Sicherung des letzten Aufrufes vorhanden
					lastmandant = path + @"\bsp.sal";
					SyroZa.Renverio.Log("Filename: " +  lastmandant);
				}
				// The loop runs until a company has opened and the form has filled without error.
				// When initialization fails, it closes the file and retries with the sample
				// company bsp.sal; when that fails as well, the constructor ends with the exception.
				for (;;)
				{	
				#region Mandant öffnen

					// Suppose 100.sal fails to open: lastmandant becomes bsp.sal and the do loop
					// repeats. If bsp.sal fails too, it is deleted and the exception reaches the
					// outer catch, which then finds no file and creates a new sample company.
					try
					{	bool b;
						do
						{	// Mandant öffnen
							b = false;
							try
							{	SyroZa.Renverio.Log("renverio.open...");
								renverio.open(lastmandant);
								SyroZa.Renverio.Log(" ... erfolgreich");
								MandantOeffnen mo = new MandantOeffnen(renverio);
								// The password prompt counts as part of opening, so an exception
								// from it is handled like a failed open.
								mo.PasswortAbfrage("");
							}
							catch
							{	SyroZa.Renverio.Log(" ... nicht erfolgreich");
								if (lastmandant.EndsWith(@"\bsp.sal"))
								{	// Beispielmandant war fehlerhaft, eben gelöscht, neu aufsetzen
									// Deleting the file is what sends the outer catch into its
									// create branch, because that branch runs only when the file
									// no longer exists.
									File.Delete(lastmandant);
									throw;
								}
								else
								{	// im Datenverzeichnis versuchen wir bsp
									lastmandant = path + @"\bsp.sal";
									b = true;
								}
							}
						} while (b);
					}
					catch (Exception ex)
					{	SyroZa.Renverio.Log("Fehler in renverio.open: " + ex.ToString());
						// After a new file is created, neuRelease runs on the persons of the
						// latest month before the ids are repaired. If the file still exists, the
						// failure is rethrown with the file name.
						if (!File.Exists(lastmandant))
						{	try
							{	renverio.create(lastmandant, renverio.programmjahr, 1);
							}
							catch (Exception ex2)
							{	SyroZa.Renverio.Log("Fehler in renverio.create: " + ex2.ToString());
								throw new Exception(
									"Kein Mandant vorhanden und Beispielmandant\n" +
									"\n" +
									lastmandant + "\n" +
									"\nkonnte nicht angelegt werden \n" +
									"\n" +
									"Fehler:\n" +
									"\nBei Erstinstallation: Systemfehler" +
									"\n" +
									"\nNach Update:\nUpdate erfolgte wahrscheinlich in ein neues Verzeichnis. \n"
									, ex2);
							}
							renverio.monate.letzter.personen.neuRelease();
							// Die Beispielperson kommt ohne Monat; ohne ihn lehnt checkKeys das Speichern ab.
							renverio.personenIdsReparieren();
						}
						else
						{	throw new Exception("Zuletzt bearbeiteter Mandant \"" + lastmandant + "\" konnte nicht geöffnet werden.", ex);
						}
					}
					#endregion
				
					// Shown only when this run created the data directory.
					if (npc)
					{
						MessageBox.Show("Beispielmandant angelegt.\n\nSie können jetzt im Beispielmandant arbeiten \noder mit <Datei> <Neuer Mandant> einen eigenen \nMandanten anlegen.",
							"Beispielmandant angelegt.", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					// The handler is attached after SetComboMandantIndex, so no index change made
					// by that call reaches comboMandant_SelectedIndexChanged.
					SetComboMandantIndex();
					comboMandant.SelectedIndexChanged += new EventHandler( comboMandant_SelectedIndexChanged);
					aktMonat = renverio.monate.letzter;
					aktPerson = null;
					// The arrays must be filled before initLohnarten and datenInDialog, which
					// iterate over them.
					bezugLohnarten[0] = bezug0Lohnart;
					bezugLohnarten[1] = bezug1Lohnart;
					bezugLohnarten[2] = bezug2Lohnart;
					bezugLohnarten[3] = bezug3Lohnart;
					bezugLohnarten[4] = bezug4Lohnart;
					bezugLohnarten[5] = bezug5Lohnart;
					bezugLohnarten[6] = bezug6Lohnart;
					bezugLohnarten[7] = bezug7Lohnart;

					abzugLohnarten[0] = abzug0Lohnart;
					abzugLohnarten[1] = abzug1Lohnart;
					abzugLohnarten[2] = abzug2Lohnart;
					abzugLohnarten[3] = abzug3Lohnart;

					bezugBetraege[0] = bezug0Betrag;
					bezugBetraege[1] = bezug1Betrag;
					bezugBetraege[2] = bezug2Betrag;
					bezugBetraege[3] = bezug3Betrag;
					bezugBetraege[4] = bezug4Betrag;
					bezugBetraege[5] = bezug5Betrag;
					bezugBetraege[6] = bezug6Betrag;
					bezugBetraege[7] = bezug7Betrag;

					abzugBetraege[0] = abzug0Betrag;
					abzugBetraege[1] = abzug1Betrag;
					abzugBetraege[2] = abzug2Betrag;
					abzugBetraege[3] = abzug3Betrag;

					bezugStLoehne[0] = bezug0StLohn;
					bezugStLoehne[1] = bezug1StLohn;
					bezugStLoehne[2] = bezug2StLohn;
					bezugStLoehne[3] = bezug3StLohn;
					bezugStLoehne[4] = bezug4StLohn;
					bezugStLoehne[5] = bezug5StLohn;
					bezugStLoehne[6] = bezug6StLohn;
					bezugStLoehne[7] = bezug7StLohn;

					bezugStAnzahlen[0] = bezug0StAnz;
					bezugStAnzahlen[1] = bezug1StAnz;
					bezugStAnzahlen[2] = bezug2StAnz;
					bezugStAnzahlen[3] = bezug3StAnz;
					bezugStAnzahlen[4] = bezug4StAnz;
					bezugStAnzahlen[5] = bezug5StAnz;
					bezugStAnzahlen[6] = bezug6StAnz;
					bezugStAnzahlen[7] = bezug7StAnz;

					// This step may fail without stopping start-up; its error is only logged.
					try
					{
						createLohnartEnergiepreispauschale2022();
					}
					catch (Exception ex)
					{	
						SyroZa.Renverio.Log("Initialisierung (Energiepreispauschale): " + ex.ToString());
					}
					
					// initPersonen and initLohnarten catch their own exceptions and show a message
					// box, so their errors do not trigger the retry below.
					try
					{
						initPersonen();
						initLohnarten();
						SyroZa.Renverio.Log("Initialisierung erfolgreich");
						labelMandant.Text = renverio.ToString();
						comboMandant.Text = renverio.ToString().Trim();
						labelAktMonat.Text = string.Format("{0}", aktMonat);
						datenInDialog();
					}
					catch (Exception ex)
					{	SyroZa.Renverio.Log("Initialisierung: " + ex.ToString());
						renverio.close();
						if (lastmandant.EndsWith(@"\bsp.sal"))
							throw;
						lastmandant = path + @"\bsp.sal";
						continue;
					}
					break;
				}
			#endregion

			// Set to 0 directly, which ends the initial count of 1. The backup then runs with
			// isMonat false, so it lands in Vortag unless the Vorjahr rule applies.
			initializing = 0;
			sicherungskopieAnlegen(false);
			SyroZa.Renverio.Log("Sicherungskopie erstellt, Konstruktor durchgelaufen.");
		}


		private void initPersonen()
		{
			#region   Personendaten in Combobox laden
			try
			{	Personen.Items.Clear();
				// Each Person is added as an object, so datenInDialog can cast SelectedItem back
				// to Person.
				foreach (string key in aktMonat.personen.Keys)
				{
					Person p = null;
					p = aktMonat.personen[key];
					Personen.Items.Add(p);
					// Umlagestufe 5 is taken as "use the company default" and is replaced by the
					// value from renverio.fst while the list loads.
					if (p.an.umlagestufe == 5)
					{	p.an.umlagestufe = renverio.fst.umlagestufe;
					}
				}
				// With no persons, SelectedItem stays null and datenInDialog leaves aktPerson
				// null.
				if (Personen.Items.Count > 0)
				{
					Personen.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{	MessageBox.Show(
									"Fehler beim Laden der AN-Daten.\n" +
									"Eine Sicherung befindet sich ggf. in " + @"C:\microlobu\mandant\vortag." + "\n\n" +
									"Bitte Sicherung verwenden oder bei der Hotline anrufen.\n\n" +
									"Interne Fehlermeldung: " + ex.Message,
								"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			#endregion
		}

		private void createLohnartEnergiepreispauschale2022()
		{
			// Years before 2022 return at once. The rest scans every Lohnart for a Bezug named
			// Energiepreispauschale.
			if (aktMonat.jahr < 2022)
			{
				return;
			}

			bool hasLA = false;
			foreach (int key in renverio.lohnarten.Keys)
			{
				Lohnart l = renverio.lohnarten[key];
				if (l.typ == Lohnart.Typ.Bezug && l.ToString() == "Energiepreispauschale")
				{
					hasLA = true;
				}
			}

			// The Lohnart is created only in 2022. For a later year the scan still runs, but
			// nothing is added even when the entry is missing.
			if (aktMonat.jahr == 2022 && !hasLA)
			{	
				// The new entry is not SV-liable but is tax-liable and marked sonst. Its art is
				// NICHTS, not SONSTIGE, so initLohnarten lists it in the Bezug boxes.
				Lohnart l = renverio.lohnarten.neu();
				l.name = "Energiepreispauschale";
				l.typ = Lohnart.Typ.Bezug;
				l.art = Lohnart.Art.NICHTS;
				l.steuer = Lohnart.Steuer.KEINE;
				l.svpfl = false;
				l.stpfl = true;
				l.sonst = true;
			}
		}

		private void initLohnarten()
		{	try
			{ComboBox [][]jeTyp = {bezugLohnarten, abzugLohnarten};
				Lohnart.Typ []typen = {Lohnart.Typ.Bezug, Lohnart.Typ.Abzug};
				for (int t=0; t<2; t++)
				{	foreach (ComboBox cb in jeTyp[t])
					{	cb.Items.Clear();
						foreach (int key in renverio.lohnarten.Keys)
						{	if (renverio.lohnarten[key].typ == typen[t] && renverio.lohnarten[key].art != Lohnart.Art.SONSTIGE)
							{	cb.Items.Add(renverio.lohnarten[key]);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{	MessageBox.Show(
							"Fehler beim Laden der Lohnarten.\n" +
							"Eine Sicherung befindet sich ggf. in " + @"C:\microlobu\mandant\vortag." + "\n\n" +
							"Bitte Sicherung verwenden oder bei der Hotline anrufen.\n\n" +
							"Interne Fehlermeldung: " + ex.Message,
							"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private An getAn()
		{
			// Returns null without a person, so callers must check aktPerson or set it first.
			if (aktPerson == null)
			{	return null;
			}
			return aktPerson.an;
		}

		public void datenInDialog()
		{
			// With nothing selected, aktPerson is cleared and the controls keep their previous
			// contents.
			if (Personen.SelectedItem == null)
			{
				aktPerson = null;
				return;
			}

			// Raised before any control changes and lowered in finally, so an exception still
			// restores the count.
			initializing ++;
			try
			{
				aktPerson = (Person)Personen.SelectedItem;
				int i, j;

				An an = getAn();

				// The RR and RRab rows are visible only while the matching an field is non-zero.
				if( an.rr!= 0 )
				{ RR.Visible = true;
					labelRR.Visible = true;	
				} 
				else
				{ RR.Visible = false;
					labelRR.Visible = false;	
				}

				if( an.rrab!= 0 )
				{ RRab.Visible = true;
					labelRRab.Visible = true;	
				} 
				else
				{ RRab.Visible = false;
					labelRRab.Visible = false;	
				}
				// Row 0 pairs an.bezuege with the Bezug controls and row 1 pairs an.nettoabzuege
				// with the Abzug controls, so one loop fills both.
				Gehaltsposten [][]gp = new Gehaltsposten[2][];
				XTextBox[][]jt = new XTextBox[2][];
				ComboBox[][]jc = new ComboBox[2][];
				gp[0] = an.bezuege;
				gp[1] = an.nettoabzuege;
				jt[0] = bezugBetraege;
				jt[1] = abzugBetraege;
				jc[0] = bezugLohnarten;
				jc[1] = abzugLohnarten;
				for (j=0; j<2; j++)
				{	for (i=0; i < gp[j].Length; i++)
					{	if (gp[j].Length > i && jc[j].Length > i && jt[j].Length > i &&
							gp[j][i] != null &&
							gp[j][i].betrag != 0)
						{	jc[j][i].SelectedItem = renverio.lohnarten[gp[j][i].lohnart];
							// SelectedItem stays null when the Lohnart is not in this box's list,
							// for example an art SONSTIGE entry. The search only confirms that the
							// key exists in renverio.lohnarten; the entry is then added to this
							// box and selected.
							if (jc[j][i].SelectedItem == null)
							{	bool found = false;
								int index = 0;
								foreach (int key in renverio.lohnarten.Keys)
								{	if (renverio.lohnarten[key].key == renverio.lohnarten[gp[j][i].lohnart].key)
									{	found = true;
										index = 0;
										break;
									}
									index ++;
								}
								if (found)
								{	jc[j][i].Items.Add(renverio.lohnarten[gp[j][i].lohnart]);
									jc[j][i].SelectedItem = renverio.lohnarten[gp[j][i].lohnart];
								}
							}
							// For a Bezug whose Lohnart has stlohn set, the row shows stLohn and
							// stAnz instead of the amount, because datenAusDialog derives betrag
							// from them.
							if (j==0
								&& renverio.lohnarten[gp[j][i].lohnart] != null
								&& renverio.lohnarten[gp[j][i].lohnart].stlohn)
							{	bezugStLoehne[i].Text = gp[j][i].stLohn.ToString();
								bezugStAnzahlen[i].Text = gp[j][i].stAnz.ToString();
								// keine Anzeige des (automatischen) Betrages nötig
							}
							else
							{	jt[j][i].Text = gp[j][i].betrag.ToString();
								if (j==0)
								{	bezugStLoehne[i].Text =
									bezugStAnzahlen[i].Text = "";
								}
							}
						}
						else if (jc[j].Length > i && jt[j].Length > i)
						{	jc[j][i].SelectedItem = null;
							jt[j][i].Clear();
							if (j==0)
							{	bezugStLoehne[i].Clear();
								bezugStAnzahlen[i].Clear();
							}
						}
					}
				}
				
				// Both calls run only after every row has been filled.
				gehaltsFelderAnpassen();
				berechne();
				try
				{
					// The checkmark mirrors whether debug.txt exists in the company directory.
					// Errors while checking are ignored.
					menuFehlerinfos.Checked = File.Exists(Path.Combine(renverio.path, "debug.txt"));
				}
				catch
				{}
			}
			finally
			{	initializing --;
			}
		}

		public void datenAusDialog()
		{
			// Reverses datenInDialog with the same index pairing of postings and controls.
			if (aktPerson == null)
			{	return;
			}

			// Nothing is written back for a month that renverio does not report as open.
			if (!renverio.isOpen(aktMonat))
			{	return;
			}
			Lohnart wLa;
			int i, j, key;
			Gehaltsposten [][]gp = new Gehaltsposten[2][];
			XTextBox[][]jt = new XTextBox[2][];
			ComboBox[][]jc = new ComboBox[2][];
			An an = getAn();
			gp[0] = an.bezuege;
			gp[1] = an.nettoabzuege;
			jt[0] = bezugBetraege;
			jt[1] = abzugBetraege;
			jc[0] = bezugLohnarten;
			jc[1] = abzugLohnarten;
			for (j=0; j<2; j++)
			{	for (i=0; i<gp[j].Length; i++)
				{	if (jc[j].Length > i)
					{	wLa = (Lohnart)jc[j][i].SelectedItem;
						{	key = wLa==null? 0: wLa.key;
							// An amount without a Lohnart triggers a warning. In the latest month
							// the amount is dropped. In an earlier month only entries shorter than
							// four characters are dropped, so a longer entry stays and is stored
							// with Lohnart 0.
							if (wLa == null && key == 0 && jt[j][i].Text.Length > 0)
							{	MessageBox.Show("Bitte erst Lohnart in der Auswahlbox (links ^)auswählen", "Lohnart fehlt", MessageBoxButtons.OK);
								if (  aktMonat == renverio.monate.letzter)
								{
									jt[j][i].Text = "";			// in letztem Monat löschen (das geht)
								}
								else
								{	if (jt[j][i].Text.Length < 4)
									{	jt[j][i].Text = "";
									}
								}
							}
							if (gp[j].Length > i)
							{	gp[j][i].lohnart = key;
								if (j==0
									&& renverio.lohnarten[key] != null
									&& renverio.lohnarten[key].stlohn)
								{	gp[j][i].stLohn = StrFn.CurrencyInt(bezugStLoehne[i].Text);
									gp[j][i].stAnz = StrFn.CurrencyInt(bezugStAnzahlen[i].Text);
									// Integer arithmetic: with stLohn 1250 and stAnz 800, betrag
									// is 1250 * 800 / 100 = 10000, and any remainder of the
									// division is dropped.
									gp[j][i].betrag = gp[j][i].stLohn * gp[j][i].stAnz / 100;
								}
								else
								{	gp[j][i].betrag = StrFn.CurrencyInt(jt[j][i].Text);
									gp[j][i].stAnz = 0;
									gp[j][i].stLohn = 0;
								}
							}
						}
					}
				}
			}
		}

		private void sicherungskopieAnlegen(bool isMonat)
		{	
			string file = renverio.filename;

			#region Pfad und Sicherungsverzeichnis bestimmen
			
				// The folder is Vortag for the start-up backup and Vormonat when isMonat is set;
				// Vorjahr overrides both.
				string kind = "Vortag";
				if (isMonat)
				{	kind = "Vormonat";
				}
				// && binds before ||, so Vorjahr is chosen when isMonat is set for January of the
				// latest month, or when Vorjahr has no <name>.sYY yet. For jahr 2024: 2023 % 100 =
				// 23, "00023" keeps "23", giving .s23. For jahr 2010: 9, "0009" keeps "09".
				if (isMonat && aktMonat.monat == 1 && (aktMonat == renverio.monate.letzter) ||
						!File.Exists(Path.Combine(renverio.path, "Vorjahr",
							Path.GetFileNameWithoutExtension(file) +
							".s" +
							((("000" + (((aktMonat.jahr - 1) % 100)) + "") + ""))
								.Substring((("000" + (((aktMonat.jahr - 1) % 100)) + "") + "").Length - 2, 2)))
						)
				{	// Vorjahresdatei existiert nicht oder es ist im aktuellen Monat eine Monatsdatei herzustellen (Lohnjournalmonat) und es ist die letzte Monatsdatei des Jahres
					// und es gibt noch keine Sicherung für das Vorjahr
					kind = "Vorjahr";
				}
				string path = Path.Combine(renverio.path, kind);

			#endregion

			#region Sicherungsverzeichnis ggf anlegen

				// Becomes false when the folder cannot be created; no copy is made then.
				bool b = true;
				if (!Directory.Exists(Path.Combine(renverio.path, kind)))
				{
					try
					{	Directory.CreateDirectory(Path.Combine(renverio.path, kind));
					}
					catch (Exception ex)
					{	MessageBox.Show(
							"Es konnte kein Sicherungsverzeichnis angelegt werden. " +
							"Fehlermeldung:\n\n" + ex.Message,
							"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						b = false;
					}
				}
			#endregion

			if (b)
			{
				string backup = Path.GetFileName(file);
				DateTime fileTime;
				bool doit = false;
				// An existing backup is replaced only when the company file's last write time plus
				// two days lies before now. A file written 50 hours ago is copied and one written
				// 30 hours ago is not. Without a backup, a copy is always made.
				if (File.Exists(Path.Combine(renverio.path, kind, backup)))
				{	fileTime = File.GetLastWriteTime(file);
					DateTime dt = DateTime.Now;
					fileTime = fileTime.AddDays(2);
					if (fileTime < dt)
					{	doit = true;
					}
				}
				else
				{	doit = true;
				}
				if (doit)
				{	try
					{	if (kind =="Vorjahr")
						{	path = "000" + ((aktMonat.jahr - 1) % 100);
							path = path.Substring(path.Length - 2, 2);
							backup = backup.Substring(0, backup.Length - 2) + path;
							File.Copy(file, Path.Combine(renverio.path, kind, backup), true);
							if (!File.Exists(Path.Combine(renverio.path, kind, "readme.txt")))
							{	SyroZa.Rtf.write(
								"Ordner Vorjahr\r\n" +
								"\r\n" +
								"Im Januar erfolgt eine Sicherung f" + "\x00fc" +
									"r alle Vorjahre in diesen Ordner.\r\n" +
								"\r\n" +
								"Die Dateiendung  '.SAL' wird ge" + "\x00e4" + "ndert in '.SJJ'\r\n" +
								"Beispiel 2010: 100.SAL  wird ge" + "\x00e4" + "ndert in '100.S10\r\n" +
								"\r\n" +
								"Rücksicherung:\r\n" +
								"\r\n" +
								"Die Endung '.SJJ in '.SAL' umbenennen\r\n" +
								"und in den Arbeitsordner \\microlobu\\mandant kopieren.\r\n" +
								"Aber Achtung: Das aktuelle Jahr wird überschrieben.\r\n" +
								"Deshalb ggf. den Dateinamen (=Mandant) ändern, also\r\n" +
								"z.B. von 100.sal in 10010.sal. Damit erhalten Sie\r\n" +
								"zwei Mandantennummern, eine mit den aktuellen Daten\r\n" +
								"und eine mit den Altjahren.\r\n" +
								"\r\n" +
								"Tallenex EDV September 2010\r\n" 
								, Path.Combine(renverio.path, kind, "readme.txt"));
							}
						}
						else
						{
							// Vortag and Vormonat keep the file name and overwrite the previous
							// copy. Copy errors are swallowed, so start-up is not interrupted.
							File.Copy(file, Path.Combine(renverio.path, kind, backup), true);
						}
					}
					catch
					{}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{	if (renverio != null && !renverio.dontsave)
			{	try
				{	renverio.checkKeys();
				
				}
				catch (Exception ex)
				{	renverio.dontsave = true;		// alles deaktivieren
					// The exception is shown instead of thrown, so disposing the components and
					// base.Dispose still run.
					showException(ex);
				}
			}

			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
