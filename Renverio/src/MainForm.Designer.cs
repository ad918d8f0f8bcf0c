namespace Renverio {
    partial class MainForm {
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            mainMenu1 = new System.Windows.Forms.MainMenu(components);
            miDatei = new System.Windows.Forms.MenuItem();
            mi_neuerMandant = new System.Windows.Forms.MenuItem();
            mi_openMandant = new System.Windows.Forms.MenuItem();
            menuSichern = new System.Windows.Forms.MenuItem();
            menuItem8 = new System.Windows.Forms.MenuItem();
            miNeuenMonatAnlegen = new System.Windows.Forms.MenuItem();
            miMonatOeffnen = new System.Windows.Forms.MenuItem();
            miMonatLoeschen = new System.Windows.Forms.MenuItem();
            menuItem3 = new System.Windows.Forms.MenuItem();
            menuItem2 = new System.Windows.Forms.MenuItem();
            miUpload = new System.Windows.Forms.MenuItem();
            miDownload = new System.Windows.Forms.MenuItem();
            menuItem4 = new System.Windows.Forms.MenuItem();
            mi_close = new System.Windows.Forms.MenuItem();
            miRueck = new System.Windows.Forms.MenuItem();
            miRueckLoeschen = new System.Windows.Forms.MenuItem();
            miRueckBeenden = new System.Windows.Forms.MenuItem();
            miRueckHilfe = new System.Windows.Forms.MenuItem();
            miStamm = new System.Windows.Forms.MenuItem();
            miPersonen = new System.Windows.Forms.MenuItem();
            miLohnarten = new System.Windows.Forms.MenuItem();
            miKrankenkassen = new System.Windows.Forms.MenuItem();
            menuItem27 = new System.Windows.Forms.MenuItem();
            miMandantenstammdaten = new System.Windows.Forms.MenuItem();
            miSonst = new System.Windows.Forms.MenuItem();
            menuUpdate = new System.Windows.Forms.MenuItem();
            menuItem29 = new System.Windows.Forms.MenuItem();
            menuPasswort = new System.Windows.Forms.MenuItem();
            menuItem30 = new System.Windows.Forms.MenuItem();
            miRueckrechnung = new System.Windows.Forms.MenuItem();
            menuItem7 = new System.Windows.Forms.MenuItem();
            menuItem6 = new System.Windows.Forms.MenuItem();
            miHotline = new System.Windows.Forms.MenuItem();
            miTestfall = new System.Windows.Forms.MenuItem();
            menuIdsReparieren = new System.Windows.Forms.MenuItem();
            menuLohnsteuertabelle = new System.Windows.Forms.MenuItem();
            menuAlleDatensaetze = new System.Windows.Forms.MenuItem();
            menuFehlerinfos = new System.Windows.Forms.MenuItem();
            menuItem10 = new System.Windows.Forms.MenuItem();
            miProgrammdaten = new System.Windows.Forms.MenuItem();
            miAuswertungen = new System.Windows.Forms.MenuItem();
            miGehaltsabrechnung = new System.Windows.Forms.MenuItem();
            menuItem45 = new System.Windows.Forms.MenuItem();
            miBeitrag = new System.Windows.Forms.MenuItem();
            miSozialversicherung = new System.Windows.Forms.MenuItem();
            miAAG = new System.Windows.Forms.MenuItem();
            miLohnsteuer = new System.Windows.Forms.MenuItem();
            menuElstam = new System.Windows.Forms.MenuItem();
            menuItem54 = new System.Windows.Forms.MenuItem();
            menuItem48 = new System.Windows.Forms.MenuItem();
            miLohnkonto = new System.Windows.Forms.MenuItem();
            miLohnjournal = new System.Windows.Forms.MenuItem();
            menuItem51 = new System.Windows.Forms.MenuItem();
            menuItem55 = new System.Windows.Forms.MenuItem();
            miZahlungen = new System.Windows.Forms.MenuItem();
            miDLS = new System.Windows.Forms.MenuItem();
            miHilfe = new System.Windows.Forms.MenuItem();
            miHelp = new System.Windows.Forms.MenuItem();
            miRegistrierung = new System.Windows.Forms.MenuItem();
            menuItem5 = new System.Windows.Forms.MenuItem();
            mi_info = new System.Windows.Forms.MenuItem();
            menuItem9 = new System.Windows.Forms.MenuItem();
            toolBar = new System.Windows.Forms.ToolBar();
            tbOpen = new System.Windows.Forms.ToolBarButton();
            tbMonate = new System.Windows.Forms.ToolBarButton();
            tbDetails = new System.Windows.Forms.ToolBarButton();
            tbDrucken = new System.Windows.Forms.ToolBarButton();
            tbPersonen = new System.Windows.Forms.ToolBarButton();
            tbLohnarten = new System.Windows.Forms.ToolBarButton();
            tbKkassen = new System.Windows.Forms.ToolBarButton();
            tbFst = new System.Windows.Forms.ToolBarButton();
            tbAbgaben = new System.Windows.Forms.ToolBarButton();
            tbSteuern = new System.Windows.Forms.ToolBarButton();
            imageList = new System.Windows.Forms.ImageList(components);
            Personen = new System.Windows.Forms.ComboBox();
            labelAktMonat = new System.Windows.Forms.Label();
            labelMandant = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            bezug7StLohn = new BC.XTextBox();
            bezug7StAnz = new BC.XTextBox();
            bezug6StLohn = new BC.XTextBox();
            bezug6StAnz = new BC.XTextBox();
            bezug5StLohn = new BC.XTextBox();
            bezug5StAnz = new BC.XTextBox();
            bezug4StLohn = new BC.XTextBox();
            bezug4StAnz = new BC.XTextBox();
            bezug3StLohn = new BC.XTextBox();
            bezug3StAnz = new BC.XTextBox();
            bezug2StLohn = new BC.XTextBox();
            bezug2StAnz = new BC.XTextBox();
            bezug1StLohn = new BC.XTextBox();
            bezug1StAnz = new BC.XTextBox();
            bezug0StLohn = new BC.XTextBox();
            bezug0StAnz = new BC.XTextBox();
            bezug7Betrag = new BC.XTextBox();
            bezug6Betrag = new BC.XTextBox();
            bezug5Betrag = new BC.XTextBox();
            bezug4Betrag = new BC.XTextBox();
            bezug3Betrag = new BC.XTextBox();
            bezug2Betrag = new BC.XTextBox();
            bezug1Betrag = new BC.XTextBox();
            bezug0Betrag = new BC.XTextBox();
            bezug7Lohnart = new System.Windows.Forms.ComboBox();
            bezug6Lohnart = new System.Windows.Forms.ComboBox();
            bezug5Lohnart = new System.Windows.Forms.ComboBox();
            bezug4Lohnart = new System.Windows.Forms.ComboBox();
            bezug3Lohnart = new System.Windows.Forms.ComboBox();
            bezug2Lohnart = new System.Windows.Forms.ComboBox();
            bezug1Lohnart = new System.Windows.Forms.ComboBox();
            bezug0Lohnart = new System.Windows.Forms.ComboBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            RRab = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            RR = new System.Windows.Forms.Label();
            upLoadText = new System.Windows.Forms.TextBox();
            Netto = new System.Windows.Forms.Label();
            Abzuege = new System.Windows.Forms.Label();
            label352 = new System.Windows.Forms.Label();
            label123 = new System.Windows.Forms.Label();
            Av = new System.Windows.Forms.Label();
            Brutto = new System.Windows.Forms.Label();
            Pv = new System.Windows.Forms.Label();
            Rv = new System.Windows.Forms.Label();
            Kv = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            Solz = new System.Windows.Forms.Label();
            Kist = new System.Windows.Forms.Label();
            Lst = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            miRueckStammdaten = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            abzug3Betrag = new BC.XTextBox();
            abzug2Betrag = new BC.XTextBox();
            label27 = new System.Windows.Forms.Label();
            Auszahlung = new System.Windows.Forms.Label();
            Nettoabzuege = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            abzug3Lohnart = new System.Windows.Forms.ComboBox();
            abzug2Lohnart = new System.Windows.Forms.ComboBox();
            abzug1Lohnart = new System.Windows.Forms.ComboBox();
            abzug0Lohnart = new System.Windows.Forms.ComboBox();
            abzug1Betrag = new BC.XTextBox();
            abzug0Betrag = new BC.XTextBox();
            label5 = new System.Windows.Forms.Label();
            groupBox4 = new System.Windows.Forms.GroupBox();
            menuItem1 = new System.Windows.Forms.MenuItem();
            toolTip = new System.Windows.Forms.ToolTip(components);
            miRueckProtokoll = new System.Windows.Forms.Button();
            miRueckAbbrechen = new System.Windows.Forms.Button();
            miRueckUebernehmen = new System.Windows.Forms.Button();
            comboMandant = new System.Windows.Forms.ComboBox();
            labelRR = new System.Windows.Forms.Label();
            labelRRab = new System.Windows.Forms.Label();
            timer1 = new System.Windows.Forms.Timer(components);
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // mainMenu1
            // 
            mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miDatei, miRueck, miStamm, miSonst, miAuswertungen, miHilfe, menuItem9 });
            // 
            // miDatei
            // 
            miDatei.Index = 0;
            miDatei.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { mi_neuerMandant, mi_openMandant, menuSichern, menuItem8, miNeuenMonatAnlegen, miMonatOeffnen, miMonatLoeschen, menuItem3, menuItem2, menuItem4, mi_close });
            miDatei.Text = "&Datei";
            // 
            // mi_neuerMandant
            // 
            mi_neuerMandant.Index = 0;
            mi_neuerMandant.Text = "Neuer M&andant...";
            mi_neuerMandant.Click += new System.EventHandler(mi_neuerMandant_Click);
            // 
            // mi_openMandant
            // 
            mi_openMandant.Index = 1;
            mi_openMandant.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
            mi_openMandant.Text = "&Mandant öffnen...";
            mi_openMandant.Click += new System.EventHandler(mi_openMandant_Click);
            // 
            // menuSichern
            // 
            menuSichern.Index = 2;
            menuSichern.Text = "&Sichern/Import";
            menuSichern.Click += new System.EventHandler(menuSichern_Click);
            // 
            // menuItem8
            // 
            menuItem8.Index = 3;
            menuItem8.Text = "-";
            // 
            // miNeuenMonatAnlegen
            // 
            miNeuenMonatAnlegen.Index = 4;
            miNeuenMonatAnlegen.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            miNeuenMonatAnlegen.Text = "&Neuer Monat";
            miNeuenMonatAnlegen.Click += new System.EventHandler(miMonatNeu_Click);
            // 
            // miMonatOeffnen
            // 
            miMonatOeffnen.Index = 5;
            miMonatOeffnen.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            miMonatOeffnen.Text = "M&onat öffnen...";
            miMonatOeffnen.Click += new System.EventHandler(miMonatOeffnen_Click);
            // 
            // miMonatLoeschen
            // 
            miMonatLoeschen.Index = 6;
            miMonatLoeschen.Text = "Letzten Monat löschen";
            miMonatLoeschen.Click += new System.EventHandler(miMonatLoeschen_Click);
            // 
            // menuItem3
            // 
            menuItem3.Index = 7;
            menuItem3.Text = "-";
            // 
            // menuItem2
            // 
            menuItem2.Index = 8;
            menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miUpload, miDownload });
            menuItem2.Text = "&Hotline";
            // 
            // miUpload
            // 
            miUpload.Index = 0;
            miUpload.Text = "&Upload";
            miUpload.Click += new System.EventHandler(miUpload_Click);
            // 
            // miDownload
            // 
            miDownload.Index = 1;
            miDownload.Text = "&Download";
            miDownload.Click += new System.EventHandler(miDownload_Click);
            // 
            // menuItem4
            // 
            menuItem4.Index = 9;
            menuItem4.Text = "-";
            // 
            // mi_close
            // 
            mi_close.Index = 10;
            mi_close.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            mi_close.Text = "&Beenden";
            mi_close.Click += new System.EventHandler(mi_close_Click);
            // 
            // miRueck
            // 
            miRueck.Index = 1;
            miRueck.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miRueckLoeschen, miRueckBeenden, miRueckHilfe });
            miRueck.Text = "&Rückrechnung";
            miRueck.Visible = false;
            // 
            // miRueckLoeschen
            // 
            miRueckLoeschen.Index = 0;
            miRueckLoeschen.Text = "&Löschen/Abbrechen";
            miRueckLoeschen.Click += new System.EventHandler(miRueckLoeschen_Click);
            // 
            // miRueckBeenden
            // 
            miRueckBeenden.Index = 1;
            miRueckBeenden.Text = "&Übernehmen";
            miRueckBeenden.Click += new System.EventHandler(miRueckBeenden_Click);
            // 
            // miRueckHilfe
            // 
            miRueckHilfe.Index = 2;
            miRueckHilfe.Text = "&Hilfe";
            miRueckHilfe.Click += new System.EventHandler(miRueckHilfe_Click);
            // 
            // miStamm
            // 
            miStamm.Index = 2;
            miStamm.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miPersonen, miLohnarten, miKrankenkassen, menuItem27, miMandantenstammdaten });
            miStamm.Text = "&Stammdaten";
            // 
            // miPersonen
            // 
            miPersonen.Index = 0;
            miPersonen.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            miPersonen.Text = "&Personen...";
            miPersonen.Click += new System.EventHandler(miPersonen_Click);
            // 
            // miLohnarten
            // 
            miLohnarten.Index = 1;
            miLohnarten.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            miLohnarten.Text = "&Lohnarten...";
            miLohnarten.Click += new System.EventHandler(miLohnarten_Click);
            // 
            // miKrankenkassen
            // 
            miKrankenkassen.Index = 2;
            miKrankenkassen.Shortcut = System.Windows.Forms.Shortcut.CtrlK;
            miKrankenkassen.Text = "&Krankenkassen...";
            miKrankenkassen.Click += new System.EventHandler(miKrankenkassen_Click);
            // 
            // menuItem27
            // 
            menuItem27.Index = 3;
            menuItem27.Text = "-";
            // 
            // miMandantenstammdaten
            // 
            miMandantenstammdaten.Index = 4;
            miMandantenstammdaten.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            miMandantenstammdaten.Text = "&Mandant...";
            miMandantenstammdaten.Click += new System.EventHandler(miMandantenstammdaten_Click);
            // 
            // miSonst
            // 
            miSonst.Index = 3;
            miSonst.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { menuUpdate, menuItem29, menuPasswort, menuItem30, miRueckrechnung, menuItem7, menuItem6, menuItem10, miProgrammdaten });
            miSonst.Text = "S&onstiges";
            // 
            // menuUpdate
            // 
            menuUpdate.Index = 0;
            menuUpdate.Text = "Internet-&Update";
            menuUpdate.Click += new System.EventHandler(menuUpdate_Click);
            // 
            // menuItem29
            // 
            menuItem29.Index = 1;
            menuItem29.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            menuItem29.Text = "&Optionen...";
            menuItem29.Click += new System.EventHandler(miOptionen_Click);
            // 
            // menuPasswort
            // 
            menuPasswort.Index = 2;
            menuPasswort.Text = "&Passwort";
            menuPasswort.Click += new System.EventHandler(menuPasswort_Click);
            // 
            // menuItem30
            // 
            menuItem30.Index = 3;
            menuItem30.Text = "-";
            // 
            // miRueckrechnung
            // 
            miRueckrechnung.Index = 4;
            miRueckrechnung.Text = "&Rückrechnung...";
            miRueckrechnung.Click += new System.EventHandler(miRueckrechnung_Click);
            // 
            // menuItem7
            // 
            menuItem7.Index = 5;
            menuItem7.Text = "-";
            // 
            // menuItem6
            // 
            menuItem6.Index = 6;
            menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miHotline, miTestfall, menuIdsReparieren, menuLohnsteuertabelle, menuAlleDatensaetze, menuFehlerinfos });
            menuItem6.Text = "&Intern";
            // 
            // miHotline
            // 
            miHotline.Index = 0;
            miHotline.Text = "&Hotline";
            miHotline.Click += new System.EventHandler(miHotline_Click);
            // 
            // miTestfall
            // 
            miTestfall.Index = 1;
            miTestfall.Text = "&Testfall einrichten";
            miTestfall.Click += new System.EventHandler(miTestfall_Click);
            // 
            // menuIdsReparieren
            // 
            menuIdsReparieren.Index = 2;
            menuIdsReparieren.Text = "&IDs reparieren";
            menuIdsReparieren.Click += new System.EventHandler(menuIdsReparieren_Click);
            // 
            // menuLohnsteuertabelle
            // 
            menuLohnsteuertabelle.Index = 3;
            menuLohnsteuertabelle.Text = "&Lohnsteuertabelle";
            menuLohnsteuertabelle.Click += new System.EventHandler(menuLohnsteuertabelle_Click);
            // 
            // menuAlleDatensaetze
            // 
            menuAlleDatensaetze.Index = 4;
            menuAlleDatensaetze.Text = "&Alle Datensätze erstellen";
            menuAlleDatensaetze.Click += new System.EventHandler(menuAlleDatensaetze_Click);
            // 
            // menuFehlerinfos
            // 
            menuFehlerinfos.Index = 5;
            menuFehlerinfos.Text = "Fehlerinformationen";
            menuFehlerinfos.Click += new System.EventHandler(menuItem11_Click);
            // 
            // menuItem10
            // 
            menuItem10.Index = 7;
            menuItem10.Text = "-";
            // 
            // miProgrammdaten
            // 
            miProgrammdaten.Index = 8;
            miProgrammdaten.Text = "&Zeige Programmdaten";
            miProgrammdaten.Click += new System.EventHandler(miProgrammdaten_Click);
            // 
            // miAuswertungen
            // 
            miAuswertungen.Index = 4;
            miAuswertungen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miGehaltsabrechnung, menuItem45, miBeitrag, miSozialversicherung, miAAG, miLohnsteuer, menuElstam, menuItem54, menuItem48, miLohnkonto, miLohnjournal, menuItem51, menuItem55, miZahlungen, miDLS });
            miAuswertungen.Text = "&Auswertungen";
            // 
            // miGehaltsabrechnung
            // 
            miGehaltsabrechnung.Index = 0;
            miGehaltsabrechnung.Text = "&Gehaltsabrechnung";
            miGehaltsabrechnung.Click += new System.EventHandler(miGehaltsabrechnung_Click);
            // 
            // menuItem45
            // 
            menuItem45.Index = 1;
            menuItem45.Text = "-";
            // 
            // miBeitrag
            // 
            miBeitrag.Index = 2;
            miBeitrag.Text = "KK-&Beitragsnachweis";
            miBeitrag.Click += new System.EventHandler(miBeitrag_Click);
            // 
            // miSozialversicherung
            // 
            miSozialversicherung.Index = 3;
            miSozialversicherung.Text = "&SV-Meldung, UV-Meldung";
            miSozialversicherung.Click += new System.EventHandler(miSozialversicherung_Click);
            // 
            // miAAG
            // 
            miAAG.Index = 4;
            miAAG.Text = "&AAG";
            miAAG.Visible = false;
            miAAG.Click += new System.EventHandler(miAAG_Click);
            // 
            // miLohnsteuer
            // 
            miLohnsteuer.Index = 5;
            miLohnsteuer.Text = "L&ohnsteueranmeldung";
            miLohnsteuer.Click += new System.EventHandler(miLohnsteuer_Click);
            // 
            // menuElstam
            // 
            menuElstam.Index = 6;
            menuElstam.Text = "Lohnsteuerkarte (&ELStAM)";
            menuElstam.Click += new System.EventHandler(menuElstam_Click);
            // 
            // menuItem54
            // 
            menuItem54.Index = 7;
            menuItem54.Text = "&Lohnsteuerbescheinigung";
            menuItem54.Click += new System.EventHandler(miLohnsteuerbescheinigung_Click);
            // 
            // menuItem48
            // 
            menuItem48.Index = 8;
            menuItem48.Text = "-";
            // 
            // miLohnkonto
            // 
            miLohnkonto.Index = 9;
            miLohnkonto.Text = "Lohn&konto u. PrüfCD";
            miLohnkonto.Click += new System.EventHandler(miLohnkonto_Click);
            // 
            // miLohnjournal
            // 
            miLohnjournal.Index = 10;
            miLohnjournal.Text = "Lohn&journal";
            miLohnjournal.Click += new System.EventHandler(miLohnjournal_Click);
            // 
            // menuItem51
            // 
            menuItem51.Index = 11;
            menuItem51.Text = "-";
            // 
            // menuItem55
            // 
            menuItem55.Index = 12;
            menuItem55.Text = "&Buchungsliste";
            menuItem55.Click += new System.EventHandler(miBuchungsliste_Click);
            // 
            // miZahlungen
            // 
            miZahlungen.Index = 13;
            miZahlungen.Text = "Zahlungsverkehr";
            miZahlungen.Click += new System.EventHandler(miZahlungen_Click);
            // 
            // miDLS
            // 
            miDLS.Index = 14;
            miDLS.Text = "DLS";
            miDLS.Visible = false;
            miDLS.Click += new System.EventHandler(miDLS_Click);
            // 
            // miHilfe
            // 
            miHilfe.Index = 5;
            miHilfe.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { miHelp, miRegistrierung, menuItem5, mi_info });
            miHilfe.Text = "&Hilfe";
            // 
            // miHelp
            // 
            miHelp.Index = 0;
            miHelp.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
            miHelp.Text = "&Hilfe";
            miHelp.Click += new System.EventHandler(miHelp_Click);
            // 
            // miRegistrierung
            // 
            miRegistrierung.Index = 1;
            miRegistrierung.Text = "&Registrierung...";
            miRegistrierung.Click += new System.EventHandler(miRegistrierung_Click);
            // 
            // menuItem5
            // 
            menuItem5.Index = 2;
            menuItem5.Text = "-";
            // 
            // mi_info
            // 
            mi_info.Index = 3;
            mi_info.Text = "&Info";
            mi_info.Click += new System.EventHandler(mi_info_Click);
            // 
            // menuItem9
            // 
            menuItem9.Index = 6;
            menuItem9.Text = "Aktuelles";
            menuItem9.Visible = false;
            menuItem9.Click += new System.EventHandler(menuItem9_Click);
            // 
            // toolBar
            // 
            toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] { tbOpen, tbMonate, tbDetails, tbDrucken, tbPersonen, tbLohnarten, tbKkassen, tbFst, tbAbgaben, tbSteuern });
            toolBar.DropDownArrows = true;
            toolBar.ImageList = imageList;
            toolBar.Location = new System.Drawing.Point(0, 0);
            toolBar.Name = "toolBar";
            toolBar.ShowToolTips = true;
            toolBar.Size = new System.Drawing.Size(730, 58);
            toolBar.TabIndex = 4;
            toolBar.Wrappable = false;
            toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(toolBar_ButtonClick);
            // 
            // tbOpen
            // 
            tbOpen.ImageIndex = 9;
            tbOpen.Name = "tbOpen";
            tbOpen.Text = "Öffnen";
            tbOpen.ToolTipText = "Mandant öffnen";
            // 
            // tbMonate
            // 
            tbMonate.ImageIndex = 5;
            tbMonate.Name = "tbMonate";
            tbMonate.Text = "Monate";
            tbMonate.ToolTipText = "Monat wechseln";
            // 
            // tbDetails
            // 
            tbDetails.ImageIndex = 2;
            tbDetails.Name = "tbDetails";
            tbDetails.Text = "Details";
            tbDetails.ToolTipText = "Details anzeigen";
            // 
            // tbDrucken
            // 
            tbDrucken.ImageIndex = 1;
            tbDrucken.Name = "tbDrucken";
            tbDrucken.Text = "Drucken";
            tbDrucken.ToolTipText = "Gehaltsabrechnung drucken";
            // 
            // tbPersonen
            // 
            tbPersonen.ImageIndex = 11;
            tbPersonen.Name = "tbPersonen";
            tbPersonen.Text = "Personal";
            tbPersonen.ToolTipText = "Arbeitnehmer verwalten";
            // 
            // tbLohnarten
            // 
            tbLohnarten.ImageIndex = 10;
            tbLohnarten.Name = "tbLohnarten";
            tbLohnarten.Text = "Lohnarten";
            tbLohnarten.ToolTipText = "Lohnarten verwalten";
            // 
            // tbKkassen
            // 
            tbKkassen.ImageIndex = 4;
            tbKkassen.Name = "tbKkassen";
            tbKkassen.Text = "Kassen";
            tbKkassen.ToolTipText = "Krankenkassen verwalten";
            // 
            // tbFst
            // 
            tbFst.ImageIndex = 8;
            tbFst.Name = "tbFst";
            tbFst.Text = "Mandant";
            tbFst.ToolTipText = "Mandantenstammdaten";
            // 
            // tbAbgaben
            // 
            tbAbgaben.ImageIndex = 3;
            tbAbgaben.Name = "tbAbgaben";
            tbAbgaben.Text = "Abgaben";
            tbAbgaben.ToolTipText = "Beitragsnachweise senden/drucken";
            // 
            // tbSteuern
            // 
            tbSteuern.ImageIndex = 12;
            tbSteuern.Name = "tbSteuern";
            tbSteuern.Text = "Steuern";
            tbSteuern.ToolTipText = "Lohnsteueranmeldung senden/drucken";
            // 
            // imageList
            // 
            imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "");
            imageList.Images.SetKeyName(1, "");
            imageList.Images.SetKeyName(2, "");
            imageList.Images.SetKeyName(3, "iconGeier.png");
            imageList.Images.SetKeyName(4, "iconRotesKreuz2.png");
            imageList.Images.SetKeyName(5, "");
            imageList.Images.SetKeyName(6, "");
            imageList.Images.SetKeyName(7, "");
            imageList.Images.SetKeyName(8, "");
            imageList.Images.SetKeyName(9, "");
            imageList.Images.SetKeyName(10, "iconMoney.png");
            imageList.Images.SetKeyName(11, "Sysiphos1.png");
            imageList.Images.SetKeyName(12, "Elster.png");
            imageList.Images.SetKeyName(13, "Sysiphos01.jpg");
            // 
            // Personen
            // 
            Personen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Personen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Personen.FormattingEnabled = true;
            Personen.Location = new System.Drawing.Point(232, 70);
            Personen.MaxDropDownItems = 15;
            Personen.Name = "Personen";
            Personen.Size = new System.Drawing.Size(440, 24);
            Personen.Sorted = true;
            Personen.TabIndex = 10;
            toolTip.SetToolTip(Personen, "Bitte Person auswählen.");
            Personen.SelectedIndexChanged += new System.EventHandler(Personen_SelectedIndexChanged);
            // 
            // labelAktMonat
            // 
            labelAktMonat.AutoSize = true;
            labelAktMonat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelAktMonat.Location = new System.Drawing.Point(182, 73);
            labelAktMonat.Name = "labelAktMonat";
            labelAktMonat.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            labelAktMonat.Size = new System.Drawing.Size(45, 16);
            labelAktMonat.TabIndex = 9;
            labelAktMonat.Text = "10/05";
            // 
            // labelMandant
            // 
            labelMandant.AutoSize = true;
            labelMandant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelMandant.Location = new System.Drawing.Point(16, 72);
            labelMandant.Name = "labelMandant";
            labelMandant.Size = new System.Drawing.Size(67, 16);
            labelMandant.TabIndex = 8;
            labelMandant.Text = "Mandant";
            labelMandant.Visible = false;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(bezug7StLohn);
            groupBox1.Controls.Add(bezug7StAnz);
            groupBox1.Controls.Add(bezug6StLohn);
            groupBox1.Controls.Add(bezug6StAnz);
            groupBox1.Controls.Add(bezug5StLohn);
            groupBox1.Controls.Add(bezug5StAnz);
            groupBox1.Controls.Add(bezug4StLohn);
            groupBox1.Controls.Add(bezug4StAnz);
            groupBox1.Controls.Add(bezug3StLohn);
            groupBox1.Controls.Add(bezug3StAnz);
            groupBox1.Controls.Add(bezug2StLohn);
            groupBox1.Controls.Add(bezug2StAnz);
            groupBox1.Controls.Add(bezug1StLohn);
            groupBox1.Controls.Add(bezug1StAnz);
            groupBox1.Controls.Add(bezug0StLohn);
            groupBox1.Controls.Add(bezug0StAnz);
            groupBox1.Controls.Add(bezug7Betrag);
            groupBox1.Controls.Add(bezug6Betrag);
            groupBox1.Controls.Add(bezug5Betrag);
            groupBox1.Controls.Add(bezug4Betrag);
            groupBox1.Controls.Add(bezug3Betrag);
            groupBox1.Controls.Add(bezug2Betrag);
            groupBox1.Controls.Add(bezug1Betrag);
            groupBox1.Controls.Add(bezug0Betrag);
            groupBox1.Controls.Add(bezug7Lohnart);
            groupBox1.Controls.Add(bezug6Lohnart);
            groupBox1.Controls.Add(bezug5Lohnart);
            groupBox1.Controls.Add(bezug4Lohnart);
            groupBox1.Controls.Add(bezug3Lohnart);
            groupBox1.Controls.Add(bezug2Lohnart);
            groupBox1.Controls.Add(bezug1Lohnart);
            groupBox1.Controls.Add(bezug0Lohnart);
            groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.Location = new System.Drawing.Point(16, 96);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(680, 152);
            groupBox1.TabIndex = 11;
            groupBox1.TabStop = false;
            groupBox1.Text = "Bezüge";
            // 
            // bezug7StLohn
            // 
            bezug7StLohn.Digits = 2;
            bezug7StLohn.HideNull = true;
            bezug7StLohn.Location = new System.Drawing.Point(600, 120);
            bezug7StLohn.Mode = BC.TextBoxModes.Money;
            bezug7StLohn.Name = "bezug7StLohn";
            bezug7StLohn.Size = new System.Drawing.Size(56, 22);
            bezug7StLohn.TabIndex = 23;
            bezug7StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug7StLohn.Visible = false;
            bezug7StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug7StAnz
            // 
            bezug7StAnz.Digits = 2;
            bezug7StAnz.HideNull = true;
            bezug7StAnz.Location = new System.Drawing.Point(544, 120);
            bezug7StAnz.Mode = BC.TextBoxModes.Money;
            bezug7StAnz.Name = "bezug7StAnz";
            bezug7StAnz.Size = new System.Drawing.Size(53, 22);
            bezug7StAnz.TabIndex = 22;
            bezug7StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug7StAnz.Visible = false;
            bezug7StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug6StLohn
            // 
            bezug6StLohn.Digits = 2;
            bezug6StLohn.HideNull = true;
            bezug6StLohn.Location = new System.Drawing.Point(600, 88);
            bezug6StLohn.Mode = BC.TextBoxModes.Money;
            bezug6StLohn.Name = "bezug6StLohn";
            bezug6StLohn.Size = new System.Drawing.Size(56, 22);
            bezug6StLohn.TabIndex = 20;
            bezug6StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug6StLohn.Visible = false;
            bezug6StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug6StAnz
            // 
            bezug6StAnz.Digits = 2;
            bezug6StAnz.HideNull = true;
            bezug6StAnz.Location = new System.Drawing.Point(544, 88);
            bezug6StAnz.Mode = BC.TextBoxModes.Money;
            bezug6StAnz.Name = "bezug6StAnz";
            bezug6StAnz.Size = new System.Drawing.Size(53, 22);
            bezug6StAnz.TabIndex = 19;
            bezug6StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug6StAnz.Visible = false;
            bezug6StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug5StLohn
            // 
            bezug5StLohn.Digits = 2;
            bezug5StLohn.HideNull = true;
            bezug5StLohn.Location = new System.Drawing.Point(600, 56);
            bezug5StLohn.Mode = BC.TextBoxModes.Money;
            bezug5StLohn.Name = "bezug5StLohn";
            bezug5StLohn.Size = new System.Drawing.Size(56, 22);
            bezug5StLohn.TabIndex = 17;
            bezug5StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug5StLohn.Visible = false;
            bezug5StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug5StAnz
            // 
            bezug5StAnz.Digits = 2;
            bezug5StAnz.HideNull = true;
            bezug5StAnz.Location = new System.Drawing.Point(544, 56);
            bezug5StAnz.Mode = BC.TextBoxModes.Money;
            bezug5StAnz.Name = "bezug5StAnz";
            bezug5StAnz.Size = new System.Drawing.Size(53, 22);
            bezug5StAnz.TabIndex = 16;
            bezug5StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug5StAnz.Visible = false;
            bezug5StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug4StLohn
            // 
            bezug4StLohn.Digits = 2;
            bezug4StLohn.HideNull = true;
            bezug4StLohn.Location = new System.Drawing.Point(600, 24);
            bezug4StLohn.Mode = BC.TextBoxModes.Money;
            bezug4StLohn.Name = "bezug4StLohn";
            bezug4StLohn.Size = new System.Drawing.Size(56, 22);
            bezug4StLohn.TabIndex = 14;
            bezug4StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug4StLohn.Visible = false;
            bezug4StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug4StAnz
            // 
            bezug4StAnz.Digits = 2;
            bezug4StAnz.HideNull = true;
            bezug4StAnz.Location = new System.Drawing.Point(544, 24);
            bezug4StAnz.Mode = BC.TextBoxModes.Money;
            bezug4StAnz.Name = "bezug4StAnz";
            bezug4StAnz.Size = new System.Drawing.Size(53, 22);
            bezug4StAnz.TabIndex = 13;
            bezug4StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug4StAnz.Visible = false;
            bezug4StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug3StLohn
            // 
            bezug3StLohn.Digits = 2;
            bezug3StLohn.HideNull = true;
            bezug3StLohn.Location = new System.Drawing.Point(272, 120);
            bezug3StLohn.Mode = BC.TextBoxModes.Money;
            bezug3StLohn.Name = "bezug3StLohn";
            bezug3StLohn.Size = new System.Drawing.Size(56, 22);
            bezug3StLohn.TabIndex = 11;
            bezug3StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug3StLohn.Visible = false;
            bezug3StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug3StAnz
            // 
            bezug3StAnz.Digits = 2;
            bezug3StAnz.HideNull = true;
            bezug3StAnz.Location = new System.Drawing.Point(216, 120);
            bezug3StAnz.Mode = BC.TextBoxModes.Money;
            bezug3StAnz.Name = "bezug3StAnz";
            bezug3StAnz.Size = new System.Drawing.Size(53, 22);
            bezug3StAnz.TabIndex = 10;
            bezug3StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug3StAnz.Visible = false;
            bezug3StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug2StLohn
            // 
            bezug2StLohn.Digits = 2;
            bezug2StLohn.HideNull = true;
            bezug2StLohn.Location = new System.Drawing.Point(272, 88);
            bezug2StLohn.Mode = BC.TextBoxModes.Money;
            bezug2StLohn.Name = "bezug2StLohn";
            bezug2StLohn.Size = new System.Drawing.Size(56, 22);
            bezug2StLohn.TabIndex = 8;
            bezug2StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug2StLohn.Visible = false;
            bezug2StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug2StAnz
            // 
            bezug2StAnz.Digits = 2;
            bezug2StAnz.HideNull = true;
            bezug2StAnz.Location = new System.Drawing.Point(216, 88);
            bezug2StAnz.Mode = BC.TextBoxModes.Money;
            bezug2StAnz.Name = "bezug2StAnz";
            bezug2StAnz.Size = new System.Drawing.Size(53, 22);
            bezug2StAnz.TabIndex = 7;
            bezug2StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug2StAnz.Visible = false;
            bezug2StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug1StLohn
            // 
            bezug1StLohn.Digits = 2;
            bezug1StLohn.HideNull = true;
            bezug1StLohn.Location = new System.Drawing.Point(272, 56);
            bezug1StLohn.Mode = BC.TextBoxModes.Money;
            bezug1StLohn.Name = "bezug1StLohn";
            bezug1StLohn.Size = new System.Drawing.Size(56, 22);
            bezug1StLohn.TabIndex = 5;
            bezug1StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug1StLohn.Visible = false;
            bezug1StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug1StAnz
            // 
            bezug1StAnz.Digits = 2;
            bezug1StAnz.HideNull = true;
            bezug1StAnz.Location = new System.Drawing.Point(216, 56);
            bezug1StAnz.Mode = BC.TextBoxModes.Money;
            bezug1StAnz.Name = "bezug1StAnz";
            bezug1StAnz.Size = new System.Drawing.Size(53, 22);
            bezug1StAnz.TabIndex = 4;
            bezug1StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug1StAnz.Visible = false;
            bezug1StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug0StLohn
            // 
            bezug0StLohn.Digits = 2;
            bezug0StLohn.HideNull = true;
            bezug0StLohn.Location = new System.Drawing.Point(272, 24);
            bezug0StLohn.Mode = BC.TextBoxModes.Money;
            bezug0StLohn.Name = "bezug0StLohn";
            bezug0StLohn.Size = new System.Drawing.Size(56, 22);
            bezug0StLohn.TabIndex = 2;
            bezug0StLohn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug0StLohn.Visible = false;
            bezug0StLohn.TextChanged += new System.EventHandler(bezug0StLohn_TextChanged);
            // 
            // bezug0StAnz
            // 
            bezug0StAnz.Digits = 2;
            bezug0StAnz.HideNull = true;
            bezug0StAnz.Location = new System.Drawing.Point(216, 24);
            bezug0StAnz.Mode = BC.TextBoxModes.Money;
            bezug0StAnz.Name = "bezug0StAnz";
            bezug0StAnz.Size = new System.Drawing.Size(53, 22);
            bezug0StAnz.TabIndex = 1;
            bezug0StAnz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug0StAnz.Visible = false;
            bezug0StAnz.TextChanged += new System.EventHandler(bezug0StAnz_TextChanged);
            // 
            // bezug7Betrag
            // 
            bezug7Betrag.Digits = 2;
            bezug7Betrag.HideNull = true;
            bezug7Betrag.Location = new System.Drawing.Point(544, 120);
            bezug7Betrag.MaxLength = 9;
            bezug7Betrag.Mode = BC.TextBoxModes.Money;
            bezug7Betrag.Name = "bezug7Betrag";
            bezug7Betrag.Size = new System.Drawing.Size(112, 22);
            bezug7Betrag.TabIndex = 9;
            bezug7Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug7Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug6Betrag
            // 
            bezug6Betrag.Digits = 2;
            bezug6Betrag.HideNull = true;
            bezug6Betrag.Location = new System.Drawing.Point(544, 88);
            bezug6Betrag.MaxLength = 9;
            bezug6Betrag.Mode = BC.TextBoxModes.Money;
            bezug6Betrag.Name = "bezug6Betrag";
            bezug6Betrag.Size = new System.Drawing.Size(112, 22);
            bezug6Betrag.TabIndex = 8;
            bezug6Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug6Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug5Betrag
            // 
            bezug5Betrag.Digits = 2;
            bezug5Betrag.HideNull = true;
            bezug5Betrag.Location = new System.Drawing.Point(544, 56);
            bezug5Betrag.MaxLength = 9;
            bezug5Betrag.Mode = BC.TextBoxModes.Money;
            bezug5Betrag.Name = "bezug5Betrag";
            bezug5Betrag.Size = new System.Drawing.Size(112, 22);
            bezug5Betrag.TabIndex = 7;
            bezug5Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug5Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug4Betrag
            // 
            bezug4Betrag.Digits = 2;
            bezug4Betrag.HideNull = true;
            bezug4Betrag.Location = new System.Drawing.Point(544, 24);
            bezug4Betrag.MaxLength = 9;
            bezug4Betrag.Mode = BC.TextBoxModes.Money;
            bezug4Betrag.Name = "bezug4Betrag";
            bezug4Betrag.Size = new System.Drawing.Size(112, 22);
            bezug4Betrag.TabIndex = 6;
            bezug4Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug4Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug3Betrag
            // 
            bezug3Betrag.Digits = 2;
            bezug3Betrag.HideNull = true;
            bezug3Betrag.Location = new System.Drawing.Point(216, 120);
            bezug3Betrag.MaxLength = 9;
            bezug3Betrag.Mode = BC.TextBoxModes.Money;
            bezug3Betrag.Name = "bezug3Betrag";
            bezug3Betrag.Size = new System.Drawing.Size(112, 22);
            bezug3Betrag.TabIndex = 5;
            bezug3Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug3Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug2Betrag
            // 
            bezug2Betrag.Digits = 2;
            bezug2Betrag.HideNull = true;
            bezug2Betrag.Location = new System.Drawing.Point(216, 88);
            bezug2Betrag.MaxLength = 9;
            bezug2Betrag.Mode = BC.TextBoxModes.Money;
            bezug2Betrag.Name = "bezug2Betrag";
            bezug2Betrag.Size = new System.Drawing.Size(112, 22);
            bezug2Betrag.TabIndex = 4;
            bezug2Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug2Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug1Betrag
            // 
            bezug1Betrag.Digits = 2;
            bezug1Betrag.HideNull = true;
            bezug1Betrag.Location = new System.Drawing.Point(216, 56);
            bezug1Betrag.MaxLength = 9;
            bezug1Betrag.Mode = BC.TextBoxModes.Money;
            bezug1Betrag.Name = "bezug1Betrag";
            bezug1Betrag.Size = new System.Drawing.Size(112, 22);
            bezug1Betrag.TabIndex = 3;
            bezug1Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug1Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug0Betrag
            // 
            bezug0Betrag.Digits = 2;
            bezug0Betrag.HideNull = true;
            bezug0Betrag.Location = new System.Drawing.Point(216, 24);
            bezug0Betrag.MaxLength = 9;
            bezug0Betrag.Mode = BC.TextBoxModes.Money;
            bezug0Betrag.Name = "bezug0Betrag";
            bezug0Betrag.Size = new System.Drawing.Size(112, 22);
            bezug0Betrag.TabIndex = 2;
            bezug0Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            bezug0Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // bezug7Lohnart
            // 
            bezug7Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug7Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug7Lohnart.FormattingEnabled = true;
            bezug7Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug7Lohnart.Location = new System.Drawing.Point(344, 120);
            bezug7Lohnart.MaxDropDownItems = 15;
            bezug7Lohnart.Name = "bezug7Lohnart";
            bezug7Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug7Lohnart.Sorted = true;
            bezug7Lohnart.TabIndex = 21;
            bezug7Lohnart.TabStop = false;
            bezug7Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug6Lohnart
            // 
            bezug6Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug6Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug6Lohnart.FormattingEnabled = true;
            bezug6Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug6Lohnart.Location = new System.Drawing.Point(344, 88);
            bezug6Lohnart.MaxDropDownItems = 15;
            bezug6Lohnart.Name = "bezug6Lohnart";
            bezug6Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug6Lohnart.Sorted = true;
            bezug6Lohnart.TabIndex = 18;
            bezug6Lohnart.TabStop = false;
            bezug6Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug5Lohnart
            // 
            bezug5Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug5Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug5Lohnart.FormattingEnabled = true;
            bezug5Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug5Lohnart.Location = new System.Drawing.Point(344, 56);
            bezug5Lohnart.MaxDropDownItems = 15;
            bezug5Lohnart.Name = "bezug5Lohnart";
            bezug5Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug5Lohnart.Sorted = true;
            bezug5Lohnart.TabIndex = 15;
            bezug5Lohnart.TabStop = false;
            bezug5Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug4Lohnart
            // 
            bezug4Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug4Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug4Lohnart.FormattingEnabled = true;
            bezug4Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug4Lohnart.Location = new System.Drawing.Point(344, 24);
            bezug4Lohnart.MaxDropDownItems = 15;
            bezug4Lohnart.Name = "bezug4Lohnart";
            bezug4Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug4Lohnart.Sorted = true;
            bezug4Lohnart.TabIndex = 12;
            bezug4Lohnart.TabStop = false;
            bezug4Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug3Lohnart
            // 
            bezug3Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug3Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug3Lohnart.FormattingEnabled = true;
            bezug3Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug3Lohnart.Location = new System.Drawing.Point(16, 120);
            bezug3Lohnart.MaxDropDownItems = 15;
            bezug3Lohnart.Name = "bezug3Lohnart";
            bezug3Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug3Lohnart.Sorted = true;
            bezug3Lohnart.TabIndex = 9;
            bezug3Lohnart.TabStop = false;
            bezug3Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug2Lohnart
            // 
            bezug2Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug2Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug2Lohnart.FormattingEnabled = true;
            bezug2Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug2Lohnart.Location = new System.Drawing.Point(16, 88);
            bezug2Lohnart.MaxDropDownItems = 15;
            bezug2Lohnart.Name = "bezug2Lohnart";
            bezug2Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug2Lohnart.Sorted = true;
            bezug2Lohnart.TabIndex = 6;
            bezug2Lohnart.TabStop = false;
            bezug2Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug1Lohnart
            // 
            bezug1Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug1Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug1Lohnart.FormattingEnabled = true;
            bezug1Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug1Lohnart.Location = new System.Drawing.Point(16, 56);
            bezug1Lohnart.MaxDropDownItems = 15;
            bezug1Lohnart.Name = "bezug1Lohnart";
            bezug1Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug1Lohnart.Sorted = true;
            bezug1Lohnart.TabIndex = 3;
            bezug1Lohnart.TabStop = false;
            bezug1Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // bezug0Lohnart
            // 
            bezug0Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            bezug0Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            bezug0Lohnart.FormattingEnabled = true;
            bezug0Lohnart.Items.AddRange(new object[] { "Aushilfslohn", "Direktversicherung", "Gehalt", "KV/PV Zuschuss", "Lohnfortzahlung", "Pensionsfond", "PKW-Nutzung", "Provision", "Stundenlohn", "Urlaubsgeld", "VwL", "Weihnachtsgeld" });
            bezug0Lohnart.Location = new System.Drawing.Point(16, 24);
            bezug0Lohnart.MaxDropDownItems = 15;
            bezug0Lohnart.Name = "bezug0Lohnart";
            bezug0Lohnart.Size = new System.Drawing.Size(192, 24);
            bezug0Lohnart.Sorted = true;
            bezug0Lohnart.TabIndex = 0;
            bezug0Lohnart.TabStop = false;
            bezug0Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(RRab);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(RR);
            groupBox2.Controls.Add(upLoadText);
            groupBox2.Controls.Add(Netto);
            groupBox2.Controls.Add(Abzuege);
            groupBox2.Controls.Add(label352);
            groupBox2.Controls.Add(label123);
            groupBox2.Controls.Add(Av);
            groupBox2.Controls.Add(Brutto);
            groupBox2.Controls.Add(Pv);
            groupBox2.Controls.Add(Rv);
            groupBox2.Controls.Add(Kv);
            groupBox2.Controls.Add(label14);
            groupBox2.Controls.Add(label13);
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(label11);
            groupBox2.Controls.Add(Solz);
            groupBox2.Controls.Add(Kist);
            groupBox2.Controls.Add(Lst);
            groupBox2.Controls.Add(label8);
            groupBox2.Controls.Add(label4);
            groupBox2.Controls.Add(label3);
            groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox2.Location = new System.Drawing.Point(16, 256);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(680, 152);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Abzüge";
            // 
            // RRab
            // 
            RRab.Enabled = false;
            RRab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RRab.Location = new System.Drawing.Point(576, 80);
            RRab.Name = "RRab";
            RRab.Size = new System.Drawing.Size(88, 18);
            RRab.TabIndex = 25;
            RRab.Text = "0,00";
            RRab.TextAlign = System.Drawing.ContentAlignment.TopRight;
            RRab.Visible = false;
            // 
            // label1
            // 
            label1.Enabled = false;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label1.Location = new System.Drawing.Point(280, 67);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 18);
            label1.TabIndex = 24;
            label1.Text = "0,00";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            label1.Visible = false;
            // 
            // RR
            // 
            RR.Enabled = false;
            RR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            RR.Location = new System.Drawing.Point(575, 9);
            RR.Name = "RR";
            RR.Size = new System.Drawing.Size(88, 18);
            RR.TabIndex = 23;
            RR.Text = "0,00";
            RR.TextAlign = System.Drawing.ContentAlignment.TopRight;
            RR.Visible = false;
            // 
            // upLoadText
            // 
            upLoadText.Enabled = false;
            upLoadText.Location = new System.Drawing.Point(16, 91);
            upLoadText.Name = "upLoadText";
            upLoadText.Size = new System.Drawing.Size(340, 22);
            upLoadText.TabIndex = 22;
            upLoadText.Visible = false;
            // 
            // Netto
            // 
            Netto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Netto.Location = new System.Drawing.Point(576, 128);
            Netto.Name = "Netto";
            Netto.Size = new System.Drawing.Size(88, 18);
            Netto.TabIndex = 21;
            Netto.Text = "0,00";
            Netto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Abzuege
            // 
            Abzuege.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Abzuege.Location = new System.Drawing.Point(576, 102);
            Abzuege.Name = "Abzuege";
            Abzuege.Size = new System.Drawing.Size(88, 18);
            Abzuege.TabIndex = 19;
            Abzuege.Text = "0,00";
            Abzuege.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label352
            // 
            label352.AutoSize = true;
            label352.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label352.Location = new System.Drawing.Point(512, 128);
            label352.Name = "label352";
            label352.Size = new System.Drawing.Size(49, 16);
            label352.TabIndex = 20;
            label352.Text = "Netto:";
            // 
            // label123
            // 
            label123.AutoSize = true;
            label123.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label123.Location = new System.Drawing.Point(512, 101);
            label123.Name = "label123";
            label123.Size = new System.Drawing.Size(64, 16);
            label123.TabIndex = 18;
            label123.Text = "Abzüge:";
            // 
            // Av
            // 
            Av.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Av.Location = new System.Drawing.Point(256, 96);
            Av.Name = "Av";
            Av.Size = new System.Drawing.Size(112, 18);
            Av.TabIndex = 11;
            Av.Text = "0,00";
            Av.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Brutto
            // 
            Brutto.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Brutto.Location = new System.Drawing.Point(576, 32);
            Brutto.Name = "Brutto";
            Brutto.Size = new System.Drawing.Size(88, 18);
            Brutto.TabIndex = 2;
            Brutto.Text = "0,00";
            Brutto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Pv
            // 
            Pv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Pv.Location = new System.Drawing.Point(256, 128);
            Pv.Name = "Pv";
            Pv.Size = new System.Drawing.Size(112, 18);
            Pv.TabIndex = 13;
            Pv.Text = "0,00";
            Pv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Rv
            // 
            Rv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Rv.Location = new System.Drawing.Point(256, 64);
            Rv.Name = "Rv";
            Rv.Size = new System.Drawing.Size(112, 18);
            Rv.TabIndex = 9;
            Rv.Text = "0,00";
            Rv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Kv
            // 
            Kv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Kv.Location = new System.Drawing.Point(256, 32);
            Kv.Name = "Kv";
            Kv.Size = new System.Drawing.Size(112, 18);
            Kv.TabIndex = 7;
            Kv.Text = "0,00";
            Kv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label14.Location = new System.Drawing.Point(208, 128);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(28, 16);
            label14.TabIndex = 12;
            label14.Text = "PV";
            toolTip.SetToolTip(label14, "Pflegeversicherung");
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label13.Location = new System.Drawing.Point(208, 96);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(28, 16);
            label13.TabIndex = 10;
            label13.Text = "AV";
            toolTip.SetToolTip(label13, "Arbeitslosenversicherung");
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label12.Location = new System.Drawing.Point(208, 64);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(29, 16);
            label12.TabIndex = 8;
            label12.Text = "RV";
            toolTip.SetToolTip(label12, "Rentenversicherung");
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label11.Location = new System.Drawing.Point(208, 32);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(27, 16);
            label11.TabIndex = 6;
            label11.Text = "KV";
            toolTip.SetToolTip(label11, "Krankenversicherung");
            // 
            // Solz
            // 
            Solz.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Solz.Location = new System.Drawing.Point(72, 128);
            Solz.Name = "Solz";
            Solz.Size = new System.Drawing.Size(112, 18);
            Solz.TabIndex = 5;
            Solz.Text = "0,00";
            Solz.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Kist
            // 
            Kist.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Kist.Location = new System.Drawing.Point(72, 64);
            Kist.Name = "Kist";
            Kist.Size = new System.Drawing.Size(112, 18);
            Kist.TabIndex = 3;
            Kist.Text = "0,00";
            Kist.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Lst
            // 
            Lst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Lst.Location = new System.Drawing.Point(72, 32);
            Lst.Name = "Lst";
            Lst.Size = new System.Drawing.Size(112, 18);
            Lst.TabIndex = 1;
            Lst.Text = "0,00";
            Lst.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label8.Location = new System.Drawing.Point(16, 128);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(40, 16);
            label8.TabIndex = 4;
            label8.Text = "SolZ";
            toolTip.SetToolTip(label8, "Solidaritätszuschlag");
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label4.Location = new System.Drawing.Point(16, 64);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(39, 16);
            label4.TabIndex = 2;
            label4.Text = "KiSt.";
            toolTip.SetToolTip(label4, "Kirchensteuer");
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label3.Location = new System.Drawing.Point(16, 32);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(30, 16);
            label3.TabIndex = 0;
            label3.Text = "LSt";
            toolTip.SetToolTip(label3, "Lohnsteuer");
            // 
            // miRueckStammdaten
            // 
            miRueckStammdaten.Location = new System.Drawing.Point(610, 5);
            miRueckStammdaten.Name = "miRueckStammdaten";
            miRueckStammdaten.Size = new System.Drawing.Size(84, 23);
            miRueckStammdaten.TabIndex = 13;
            miRueckStammdaten.Text = "Std. Korrektur";
            miRueckStammdaten.UseVisualStyleBackColor = true;
            miRueckStammdaten.Visible = false;
            miRueckStammdaten.Click += new System.EventHandler(miRueckStammdaten_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(label27);
            groupBox3.Controls.Add(Auszahlung);
            groupBox3.Controls.Add(Nettoabzuege);
            groupBox3.Controls.Add(label24);
            groupBox3.Controls.Add(label23);
            groupBox3.Controls.Add(abzug3Betrag);
            groupBox3.Controls.Add(abzug2Betrag);
            groupBox3.Controls.Add(abzug3Lohnart);
            groupBox3.Controls.Add(abzug2Lohnart);
            groupBox3.Controls.Add(abzug1Betrag);
            groupBox3.Controls.Add(abzug0Betrag);
            groupBox3.Controls.Add(abzug1Lohnart);
            groupBox3.Controls.Add(abzug0Lohnart);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBox3.Location = new System.Drawing.Point(16, 408);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(680, 88);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Nettoabzüge";
            // 
            // abzug3Betrag
            // 
            abzug3Betrag.Digits = 2;
            abzug3Betrag.HideNull = true;
            abzug3Betrag.Location = new System.Drawing.Point(376, 56);
            abzug3Betrag.MaxLength = 8;
            abzug3Betrag.Mode = BC.TextBoxModes.Money;
            abzug3Betrag.Name = "abzug3Betrag";
            abzug3Betrag.Size = new System.Drawing.Size(72, 22);
            abzug3Betrag.TabIndex = 7;
            abzug3Betrag.TabStop = false;
            abzug3Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            abzug3Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // abzug2Betrag
            // 
            abzug2Betrag.Digits = 2;
            abzug2Betrag.HideNull = true;
            abzug2Betrag.Location = new System.Drawing.Point(376, 24);
            abzug2Betrag.MaxLength = 9;
            abzug2Betrag.Mode = BC.TextBoxModes.Money;
            abzug2Betrag.Name = "abzug2Betrag";
            abzug2Betrag.Size = new System.Drawing.Size(72, 22);
            abzug2Betrag.TabIndex = 5;
            abzug2Betrag.TabStop = false;
            abzug2Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            abzug2Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // label27
            // 
            label27.BackColor = System.Drawing.Color.Gray;
            label27.Location = new System.Drawing.Point(464, 56);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(200, 3);
            label27.TabIndex = 10;
            // 
            // Auszahlung
            // 
            Auszahlung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Auszahlung.Location = new System.Drawing.Point(552, 64);
            Auszahlung.Name = "Auszahlung";
            Auszahlung.Size = new System.Drawing.Size(112, 18);
            Auszahlung.TabIndex = 12;
            Auszahlung.Text = "0,00";
            Auszahlung.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Nettoabzuege
            // 
            Nettoabzuege.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Nettoabzuege.Location = new System.Drawing.Point(552, 24);
            Nettoabzuege.Name = "Nettoabzuege";
            Nettoabzuege.Size = new System.Drawing.Size(112, 18);
            Nettoabzuege.TabIndex = 9;
            Nettoabzuege.Text = "0,00";
            Nettoabzuege.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label24.Location = new System.Drawing.Point(456, 64);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(91, 16);
            label24.TabIndex = 11;
            label24.Text = "Auszahlung:";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label23.Location = new System.Drawing.Point(456, 24);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(100, 16);
            label23.TabIndex = 8;
            label23.Text = "Nettoabzüge:";
            // 
            // abzug3Lohnart
            // 
            abzug3Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            abzug3Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            abzug3Lohnart.FormattingEnabled = true;
            abzug3Lohnart.Items.AddRange(new object[] { "Fond", "PKW-Nutzung", "Versicherung", "Vorschuss", "VwL. Zahlung" });
            abzug3Lohnart.Location = new System.Drawing.Point(240, 56);
            abzug3Lohnart.MaxDropDownItems = 15;
            abzug3Lohnart.Name = "abzug3Lohnart";
            abzug3Lohnart.Size = new System.Drawing.Size(128, 24);
            abzug3Lohnart.Sorted = true;
            abzug3Lohnart.TabIndex = 6;
            abzug3Lohnart.TabStop = false;
            abzug3Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // abzug2Lohnart
            // 
            abzug2Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            abzug2Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            abzug2Lohnart.FormattingEnabled = true;
            abzug2Lohnart.Items.AddRange(new object[] { "Fond", "PKW-Nutzung", "Versicherung", "Vorschuss", "VwL. Zahlung" });
            abzug2Lohnart.Location = new System.Drawing.Point(240, 24);
            abzug2Lohnart.MaxDropDownItems = 15;
            abzug2Lohnart.Name = "abzug2Lohnart";
            abzug2Lohnart.Size = new System.Drawing.Size(128, 24);
            abzug2Lohnart.Sorted = true;
            abzug2Lohnart.TabIndex = 4;
            abzug2Lohnart.TabStop = false;
            abzug2Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // abzug1Lohnart
            // 
            abzug1Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            abzug1Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            abzug1Lohnart.FormattingEnabled = true;
            abzug1Lohnart.Items.AddRange(new object[] { "Fond", "PKW-Nutzung", "Versicherung", "Vorschuss", "VwL. Zahlung" });
            abzug1Lohnart.Location = new System.Drawing.Point(16, 56);
            abzug1Lohnart.MaxDropDownItems = 15;
            abzug1Lohnart.Name = "abzug1Lohnart";
            abzug1Lohnart.Size = new System.Drawing.Size(128, 24);
            abzug1Lohnart.Sorted = true;
            abzug1Lohnart.TabIndex = 2;
            abzug1Lohnart.TabStop = false;
            abzug1Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // abzug0Lohnart
            // 
            abzug0Lohnart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            abzug0Lohnart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            abzug0Lohnart.FormattingEnabled = true;
            abzug0Lohnart.Items.AddRange(new object[] { "Fond", "PKW-Nutzung", "Versicherung", "Vorschuss", "VwL. Zahlung" });
            abzug0Lohnart.Location = new System.Drawing.Point(16, 24);
            abzug0Lohnart.MaxDropDownItems = 15;
            abzug0Lohnart.Name = "abzug0Lohnart";
            abzug0Lohnart.Size = new System.Drawing.Size(128, 24);
            abzug0Lohnart.Sorted = true;
            abzug0Lohnart.TabIndex = 0;
            abzug0Lohnart.TabStop = false;
            abzug0Lohnart.SelectedIndexChanged += new System.EventHandler(bezug0Lohnart_SelectedIndexChanged);
            // 
            // abzug1Betrag
            // 
            abzug1Betrag.Digits = 2;
            abzug1Betrag.HideNull = true;
            abzug1Betrag.Location = new System.Drawing.Point(152, 56);
            abzug1Betrag.MaxLength = 8;
            abzug1Betrag.Mode = BC.TextBoxModes.Money;
            abzug1Betrag.Name = "abzug1Betrag";
            abzug1Betrag.Size = new System.Drawing.Size(72, 22);
            abzug1Betrag.TabIndex = 3;
            abzug1Betrag.TabStop = false;
            abzug1Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            abzug1Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // abzug0Betrag
            // 
            abzug0Betrag.Digits = 2;
            abzug0Betrag.HideNull = true;
            abzug0Betrag.Location = new System.Drawing.Point(152, 24);
            abzug0Betrag.MaxLength = 9;
            abzug0Betrag.Mode = BC.TextBoxModes.Money;
            abzug0Betrag.Name = "abzug0Betrag";
            abzug0Betrag.Size = new System.Drawing.Size(72, 22);
            abzug0Betrag.TabIndex = 1;
            abzug0Betrag.TabStop = false;
            abzug0Betrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            abzug0Betrag.TextChanged += new System.EventHandler(bezug0Betrag_TextChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(528, 288);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(52, 16);
            label5.TabIndex = 1;
            label5.Text = "Brutto:";
            // 
            // groupBox4
            // 
            groupBox4.Location = new System.Drawing.Point(0, 56);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(720, 8);
            groupBox4.TabIndex = 7;
            groupBox4.TabStop = false;
            // 
            // menuItem1
            // 
            menuItem1.Index = -1;
            menuItem1.Text = "";
            // 
            // miRueckProtokoll
            // 
            miRueckProtokoll.Location = new System.Drawing.Point(507, 6);
            miRueckProtokoll.Name = "miRueckProtokoll";
            miRueckProtokoll.Size = new System.Drawing.Size(84, 23);
            miRueckProtokoll.TabIndex = 14;
            miRueckProtokoll.Text = "Protokoll";
            miRueckProtokoll.UseVisualStyleBackColor = true;
            miRueckProtokoll.Visible = false;
            miRueckProtokoll.Click += new System.EventHandler(miRueckProtokoll_Click);
            // 
            // miRueckAbbrechen
            // 
            miRueckAbbrechen.Location = new System.Drawing.Point(610, 35);
            miRueckAbbrechen.Name = "miRueckAbbrechen";
            miRueckAbbrechen.Size = new System.Drawing.Size(84, 23);
            miRueckAbbrechen.TabIndex = 15;
            miRueckAbbrechen.Text = "Abbrechen";
            miRueckAbbrechen.UseVisualStyleBackColor = true;
            miRueckAbbrechen.Visible = false;
            miRueckAbbrechen.Click += new System.EventHandler(miRueckAbbrechen_Click);
            // 
            // miRueckUebernehmen
            // 
            miRueckUebernehmen.Location = new System.Drawing.Point(507, 36);
            miRueckUebernehmen.Name = "miRueckUebernehmen";
            miRueckUebernehmen.Size = new System.Drawing.Size(84, 23);
            miRueckUebernehmen.TabIndex = 16;
            miRueckUebernehmen.Text = "Übernehmen";
            miRueckUebernehmen.UseVisualStyleBackColor = true;
            miRueckUebernehmen.Visible = false;
            miRueckUebernehmen.Click += new System.EventHandler(miRueckUebernehmen_Click);
            // 
            // comboMandant
            // 
            comboMandant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboMandant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            comboMandant.FormattingEnabled = true;
            comboMandant.Location = new System.Drawing.Point(16, 70);
            comboMandant.Name = "comboMandant";
            comboMandant.Size = new System.Drawing.Size(160, 24);
            comboMandant.TabIndex = 17;
            comboMandant.KeyPress += new System.Windows.Forms.KeyPressEventHandler(comboMandant_KeyPress);
            // 
            // labelRR
            // 
            labelRR.AutoSize = true;
            labelRR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelRR.Location = new System.Drawing.Point(528, 266);
            labelRR.Name = "labelRR";
            labelRR.Size = new System.Drawing.Size(34, 16);
            labelRR.TabIndex = 18;
            labelRR.Text = "RR:";
            labelRR.Visible = false;
            // 
            // labelRRab
            // 
            labelRRab.AutoSize = true;
            labelRRab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelRRab.Location = new System.Drawing.Point(529, 336);
            labelRRab.Name = "labelRRab";
            labelRRab.Size = new System.Drawing.Size(34, 16);
            labelRRab.TabIndex = 19;
            labelRRab.Text = "RR:";
            labelRRab.Visible = false;
            // 
            // timer1
            // 
            timer1.Tick += new System.EventHandler(timer1_Tick);
            // 
            // MainForm
            // 
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(747, 170);
            Controls.Add(labelRRab);
            Controls.Add(labelRR);
            Controls.Add(comboMandant);
            Controls.Add(miRueckUebernehmen);
            Controls.Add(miRueckAbbrechen);
            Controls.Add(miRueckProtokoll);
            Controls.Add(miRueckStammdaten);
            Controls.Add(groupBox4);
            Controls.Add(label5);
            Controls.Add(labelAktMonat);
            Controls.Add(labelMandant);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Controls.Add(Personen);
            Controls.Add(toolBar);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Menu = mainMenu1;
            Name = "MainForm";
            Closing += new System.ComponentModel.CancelEventHandler(Form1_Closing);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MainForm_FormClosing);
            KeyDown += new System.Windows.Forms.KeyEventHandler(Form1_KeyDown);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
