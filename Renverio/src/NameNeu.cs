/*
 * Dialog for adding an employee to the current month `monat`, or restoring a deleted one by
 * personnel number. The constructor fills defaults. OK copies name, number, gender index, entry
 * date and preset into public fields. If the re-entry box is checked, OK instead searches earlier
 * months in `renverio.monate` and writes a copy of the found person into `monat.personen`. The
 * result is signalled through `name`. A separate button copies `person` back into earlier months,
 * recalculating each one. The link labels and the "?" button only show help texts.
 */
namespace Renverio
{
    using BC;
    using SyroZa;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form whose public fields hold the entered values once OK has run; `person` may also be
    /// replaced during re-entry.
    /// </summary>
    public class NameNeu : Form
    {
        private Button Ok;
        private Button Cancel;
        private TextBox NeuerName;
        private Container components;
        private Label labelVoreinstellung;
        private ComboBox Voreinstellung;
        private XTextBox Eintritt;
        public string name;
        public string nr;
        public int rk;
        public int geschlecht;
        public Renverio renverio;
        public Monat monat;
        public Person person;
        /// <summary>
        /// Ok_Click maps preset list index i to the member at position i+1, so Default is only kept
        /// when no mapped index applies.
        /// </summary>
        public enum Vor
        {
            Default,
            Minijob,
            Angestellter,
            Minijoblstk,
            MinijobRV,
            Lehrling
        }
        public DateTime eintritt;
        private TextBox Nr;
        private LinkLabel linkLabel1;
        private LinkLabel PersNr;
        private Label Rechtskreis;
        private ComboBox comboRechtskreis;
        private ComboBox comboGeschlecht;
        private Label label1;
        private LinkLabel LabelEintritt;
        private LinkLabel Ruecktrag;
        private Button BottonRuecktrag;
        private TextBox actAN;
        private CheckBox WEintrittBox;
        private Button HWEintritt;
        private Button vortrag;
        public Vor vor;

        /// <summary>
        /// `person` is the employee for the carry-back and Vortrag buttons; null disables both, and
        /// the constructor shows a note in its place.
        /// </summary>
        public NameNeu(string name, string titel, Monat monat, string neueNr, Renverio renverio, Person person)
        {
            this.renverio = renverio;
            this.monat = monat;
            this.person = person;

            // All controls are created here, so every control access below must come after this
            // call.
            this.InitializeComponent();
            // The designer hides the preset combo and shows the RK combo; this dialog reverses
            // both.
            Voreinstellung.Visible = true;
            labelVoreinstellung.Visible = true;
            comboRechtskreis.Visible = false;
            Rechtskreis.Visible = false;

            // Textübergabe
            NeuerName.Text = name;
            // Index 1 preselects "Angestellter", so OK without a change yields Vor.Angestellter.
            Voreinstellung.SelectedIndex = 1;
            Text = titel;

            // Entry date defaults to the first day of the month, e.g. monat 3, jahr 2011 gives
            // "01.03.2011", replacing the designer's placeholder text.
            DateTime h = new DateTime(monat.jahr,monat.monat,1);
            Eintritt.Text = h.convertDateTimeToString("dd.MM.yyyy");
            Nr.Text = neueNr;

            if (person == null)
                actAN.Text = "(akt AN schon vorhanden)";
            else
                actAN.Text = person.ToString();

        }
        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Designer layout. Ok and Cancel carry DialogResult values and are the
        /// AcceptButton/CancelButton, so Enter or Escape closes the dialog after their click
        /// handlers run. The order of the preset items must match the switch in Ok_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NameNeu));
            this.Ok = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.NeuerName = new System.Windows.Forms.TextBox();
            this.Eintritt = new BC.XTextBox();
            this.labelVoreinstellung = new System.Windows.Forms.Label();
            this.Voreinstellung = new System.Windows.Forms.ComboBox();
            this.Nr = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.PersNr = new System.Windows.Forms.LinkLabel();
            this.Rechtskreis = new System.Windows.Forms.Label();
            this.comboRechtskreis = new System.Windows.Forms.ComboBox();
            this.comboGeschlecht = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.LabelEintritt = new System.Windows.Forms.LinkLabel();
            this.Ruecktrag = new System.Windows.Forms.LinkLabel();
            this.BottonRuecktrag = new System.Windows.Forms.Button();
            this.actAN = new System.Windows.Forms.TextBox();
            this.WEintrittBox = new System.Windows.Forms.CheckBox();
            this.HWEintritt = new System.Windows.Forms.Button();
            this.vortrag = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Ok
            // 
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(232, 145);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 8;
            this.Ok.Text = "&OK";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(313, 145);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 9;
            this.Cancel.Text = "&Abbrechen";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // NeuerName
            // 
            this.NeuerName.Location = new System.Drawing.Point(113, 25);
            this.NeuerName.Name = "NeuerName";
            this.NeuerName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NeuerName.Size = new System.Drawing.Size(152, 20);
            this.NeuerName.TabIndex = 1;
            // 
            // Eintritt
            // 
            this.Eintritt.Digits = 10;
            this.Eintritt.HideNull = false;
            this.Eintritt.Location = new System.Drawing.Point(113, 51);
            this.Eintritt.Mode = BC.TextBoxModes.Integer;
            this.Eintritt.Name = "Eintritt";
            this.Eintritt.Size = new System.Drawing.Size(72, 20);
            this.Eintritt.TabIndex = 5;
            this.Eintritt.Text = "21.10.2009";
            this.Eintritt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelVoreinstellung
            // 
            this.labelVoreinstellung.Location = new System.Drawing.Point(24, 104);
            this.labelVoreinstellung.Name = "labelVoreinstellung";
            this.labelVoreinstellung.Size = new System.Drawing.Size(88, 23);
            this.labelVoreinstellung.TabIndex = 6;
            this.labelVoreinstellung.Text = "&Voreinstellung:";
            this.labelVoreinstellung.Visible = false;
            // 
            // Voreinstellung
            // 
            this.Voreinstellung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Voreinstellung.FormattingEnabled = true;
            this.Voreinstellung.Items.AddRange(new object[] {
            "Minijob (BGS 6500 PGS 109)",
            "Angestellter (BGS 1111 PGS 101)",
            "Minijob mit LSt-Karte ",
            "Minijob mit eigener RV (BGS 6100 PGS 109)",
            "Lehrling unter 325 EUR (BGS 1111 PGS 102)"});
            this.Voreinstellung.Location = new System.Drawing.Point(113, 101);
            this.Voreinstellung.Name = "Voreinstellung";
            this.Voreinstellung.Size = new System.Drawing.Size(274, 21);
            this.Voreinstellung.TabIndex = 7;
            this.Voreinstellung.Visible = false;
            // 
            // Nr
            // 
            this.Nr.Location = new System.Drawing.Point(305, 25);
            this.Nr.Name = "Nr";
            this.Nr.Size = new System.Drawing.Size(82, 20);
            this.Nr.TabIndex = 3;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(27, 25);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(61, 13);
            this.linkLabel1.TabIndex = 10;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "&Listenname";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // PersNr
            // 
            this.PersNr.AutoSize = true;
            this.PersNr.Location = new System.Drawing.Point(277, 28);
            this.PersNr.Name = "PersNr";
            this.PersNr.Size = new System.Drawing.Size(21, 13);
            this.PersNr.TabIndex = 11;
            this.PersNr.TabStop = true;
            this.PersNr.Text = "Nr.";
            this.PersNr.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PersNr_LinkClicked);
            // 
            // Rechtskreis
            // 
            this.Rechtskreis.AutoSize = true;
            this.Rechtskreis.Location = new System.Drawing.Point(278, 72);
            this.Rechtskreis.Name = "Rechtskreis";
            this.Rechtskreis.Size = new System.Drawing.Size(22, 13);
            this.Rechtskreis.TabIndex = 12;
            this.Rechtskreis.Text = "&RK";
            this.Rechtskreis.Visible = false;
            // 
            // comboRechtskreis
            // 
            this.comboRechtskreis.FormattingEnabled = true;
            this.comboRechtskreis.Items.AddRange(new object[] {
            "",
            "West",
            "Ost"});
            this.comboRechtskreis.Location = new System.Drawing.Point(305, 72);
            this.comboRechtskreis.Name = "comboRechtskreis";
            this.comboRechtskreis.Size = new System.Drawing.Size(82, 21);
            this.comboRechtskreis.TabIndex = 13;
            this.comboRechtskreis.Visible = false;
            // 
            // comboGeschlecht
            // 
            this.comboGeschlecht.FormattingEnabled = true;
            this.comboGeschlecht.Items.AddRange(new object[] {
            "",
            "männlich",
            "weiblich"});
            this.comboGeschlecht.Location = new System.Drawing.Point(305, 48);
            this.comboGeschlecht.Name = "comboGeschlecht";
            this.comboGeschlecht.Size = new System.Drawing.Size(82, 21);
            this.comboGeschlecht.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(239, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "&Geschlecht";
            // 
            // LabelEintritt
            // 
            this.LabelEintritt.AutoSize = true;
            this.LabelEintritt.Location = new System.Drawing.Point(27, 53);
            this.LabelEintritt.Name = "LabelEintritt";
            this.LabelEintritt.Size = new System.Drawing.Size(36, 13);
            this.LabelEintritt.TabIndex = 18;
            this.LabelEintritt.TabStop = true;
            this.LabelEintritt.Text = "Eintritt";
            this.LabelEintritt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelEintritt_Clicked);
            // 
            // Ruecktrag
            // 
            this.Ruecktrag.AutoSize = true;
            this.Ruecktrag.Location = new System.Drawing.Point(30, 196);
            this.Ruecktrag.Name = "Ruecktrag";
            this.Ruecktrag.Size = new System.Drawing.Size(116, 13);
            this.Ruecktrag.TabIndex = 19;
            this.Ruecktrag.TabStop = true;
            this.Ruecktrag.Text = "Rücktrag in Vormonate";
            this.Ruecktrag.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Ruecktrag_LinkClicked);
            // 
            // BottonRuecktrag
            // 
            this.BottonRuecktrag.Location = new System.Drawing.Point(33, 240);
            this.BottonRuecktrag.Name = "BottonRuecktrag";
            this.BottonRuecktrag.Size = new System.Drawing.Size(75, 23);
            this.BottonRuecktrag.TabIndex = 20;
            this.BottonRuecktrag.Text = "Rücktrag";
            this.BottonRuecktrag.UseVisualStyleBackColor = true;
            this.BottonRuecktrag.Click += new System.EventHandler(this.BottonRuecktrag_Click);
            // 
            // actAN
            // 
            this.actAN.Enabled = false;
            this.actAN.Location = new System.Drawing.Point(33, 214);
            this.actAN.Name = "actAN";
            this.actAN.Size = new System.Drawing.Size(135, 20);
            this.actAN.TabIndex = 21;
            // 
            // WEintrittBox
            // 
            this.WEintrittBox.AutoSize = true;
            this.WEintrittBox.Location = new System.Drawing.Point(21, 78);
            this.WEintrittBox.Name = "WEintrittBox";
            this.WEintrittBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.WEintrittBox.Size = new System.Drawing.Size(106, 17);
            this.WEintrittBox.TabIndex = 22;
            this.WEintrittBox.Text = "Wiedereintritt      ";
            this.WEintrittBox.UseVisualStyleBackColor = true;
            // 
            // HWEintritt
            // 
            this.HWEintritt.Location = new System.Drawing.Point(135, 73);
            this.HWEintritt.Name = "HWEintritt";
            this.HWEintritt.Size = new System.Drawing.Size(21, 25);
            this.HWEintritt.TabIndex = 23;
            this.HWEintritt.Text = "?";
            this.HWEintritt.UseVisualStyleBackColor = true;
            this.HWEintritt.Click += new System.EventHandler(this.HWEintritt_Click);
            // 
            // vortrag
            // 
            this.vortrag.Location = new System.Drawing.Point(282, 239);
            this.vortrag.Name = "vortrag";
            this.vortrag.Size = new System.Drawing.Size(105, 23);
            this.vortrag.TabIndex = 24;
            this.vortrag.Text = "Vortragswerte";
            this.vortrag.UseVisualStyleBackColor = true;
            this.vortrag.Click += new System.EventHandler(this.vortrag_Click);
            // 
            // NameNeu
            // 
            this.AcceptButton = this.Ok;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(419, 273);
            this.Controls.Add(this.vortrag);
            this.Controls.Add(this.HWEintritt);
            this.Controls.Add(this.WEintrittBox);
            this.Controls.Add(this.actAN);
            this.Controls.Add(this.BottonRuecktrag);
            this.Controls.Add(this.Ruecktrag);
            this.Controls.Add(this.LabelEintritt);
            this.Controls.Add(this.comboGeschlecht);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboRechtskreis);
            this.Controls.Add(this.Rechtskreis);
            this.Controls.Add(this.PersNr);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.NeuerName);
            this.Controls.Add(this.Nr);
            this.Controls.Add(this.Voreinstellung);
            this.Controls.Add(this.labelVoreinstellung);
            this.Controls.Add(this.Eintritt);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameNeu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Neuer Name";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Empty; the Cancel button's DialogResult alone closes the dialog.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The button's DialogResult closes the dialog with OK after this handler, even when
        /// re-entry showed an error, so callers have to inspect `name`.
        /// </summary>
        private void Ok_Click(object sender, System.EventArgs e)
        {
           if (WEintrittBox.Checked)
            {
                wiedereintritt();
                return;
            }


            // Expects day.month.year text, matching the format the constructor writes.
            eintritt = Eintritt.Text.convertStringToDateTime("dd.MM.yyyy");
            name = NeuerName.Text;
            try
            {
                nr = Nr.Text;
            }
            catch
            {
                nr = "";
            }
            // Index into "", "männlich", "weiblich", so 1 or 2 for a chosen gender and 0 for the
            // blank entry; the combo is editable, so typed text outside the list leaves no
            // selection.
            geschlecht = comboGeschlecht.SelectedIndex;
            // Any other index leaves `vor` at its previous value.
            switch (Voreinstellung.SelectedIndex)
            {
                case 0:
                    this.vor = Vor.Minijob;
                    break;
                case 1:
                    this.vor = Vor.Angestellter;
                    break;
                case 2:
                    this.vor = Vor.Minijoblstk;
                    break;
                case 3:
                    this.vor = Vor.MinijobRV;
                    break;
                case 4:
                    this.vor = Vor.Lehrling;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Help text on how to abbreviate the list name.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            System.Windows.Forms.MessageBox.Show("Kurzname, Regelfall: Nachname,\naber nicht Piepenkötter-Kiepenmeyer\nsondern Piepenk.-Kiep. o.ä.,\nggf. Müller, A; Müller, B.\n\nVollständige Namensdaten werden unter\n<Personalstammdaten> eingetragen.");

        }

        /// <summary>
        /// Help text on personnel number format and reuse.
        /// </summary>
        private void PersNr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Sollte mindestens vierstellig und numerisch sein,\num später einfach einordnen zu können.\n\nGleiche Personalnummern dürfen erst zwei Jahre\nnach Austritt wieder verwendet werden.");
        }

        /// <summary>
        /// Help text explaining the re-entry procedure.
        /// </summary>
        private void HWEintritt_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Ein gelöschter AN kann mit alten Stammdaten\nwieder eintreten.\n\nBitte das Feld <Listenname> löschen, alte Pers.-Nr im Feld 'Nr.'\neingeben und <OK> klicken.\n\nDie Suche geht zwei Jahre zurück.");
        }

        /// <summary>
        /// Searches from the newest month backwards for a person with the entered number. A match
        /// in the newest month is an error. The first match in an older month, i.e. the most recent
        /// one, is copied into `monat` under its old key with new entry data.
        /// </summary>
        private void wiedereintritt()
        {
            eintritt = Eintritt.Text.convertStringToDateTime("dd.MM.yyyy");
            try
            {
                nr = Nr.Text;
                // The message does not stop the search; it continues with the blank number.
                if (nr.Trim().Length <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Bitte im Feld 'Nr' eine Personalnummer eingeben.");
                }
            }
            catch
            {
                nr = "";
                return;
            }

            // Counts down once per month visited, so at most 50 months are examined.
            int monatsCount = 50; // 50 Monat maximal zurück < von 2 Jahren, aber zur Sicherheit ...
            for (int imo = renverio.monate.Count - 1; imo >= 0 && monatsCount >0  ; imo--)
            {
                monatsCount--;

                foreach (string key in renverio.monate[imo].personen.Keys)
                {
                    Person p = renverio.monate[imo].personen[key];
                    // The last element of `renverio.monate` is treated as the running month.
                    if (p.nr == nr && renverio.monate.Count - 1 == imo)
                    {
                        System.Windows.Forms.MessageBox.Show("Fehler: Die Personalnummer im Feld 'Nr' ist im lfd. Monat vorhanden.");
                        return;
                    }

                    if (p.nr == nr)
                    {
                        name = "wiedereintritt";
                        // `neuwieder` is called with the old key and `fst.kistrk`, and its result
                        // is kept in `person`. The slot is then overwritten with a copy of the
                        // found person, and `person` is re-read from it.
                        person = monat.personen.neuwieder(p.key, renverio.fst.kistrk);
                        monat.personen[p.key] = new Person(p);
                        person = monat.personen[p.key];
                        // Entry date from the dialog, exit date reset, and the record's month and
                        // year set to the target month.
                        person.an.eintritt = eintritt;
                        person.an.austritt = "".convertStringToDateTime("dd.MM.yyyy");
                        person.an.monat = monat.monat;
                        person.an.jahr = monat.jahr;
                        // Break leaves the key loop; the for-decrement then makes imo -2, which
                        // ends the month loop too.
                        imo = -1;
                        break;
                    }

                }
            }
            // `name` serves as the status flag: "wiedereintritt" on success, otherwise
            // "wieder_nicht_moeglich".
            if (name != "wiedereintritt")
            {
                name = "wieder_nicht_moeglich";
                System.Windows.Forms.MessageBox.Show("Fehler: Die Personalnummer konnte nicht gefunden werden.\nWiedereintritt folglich nicht möglich.\n");
            }
        }

        /// <summary>
        /// Entry-date help; the closing hint depends on `renverio.cert`.
        /// </summary>
        private void linkLabelEintritt_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string hs = "";
            if (!renverio.cert)
            {
                hs = "Hinweis für fehlerhafte Vorgehensweise:\nBei Nachtrag mit <Personalstammdaten> <Neu> in Vormonaten werden AN mit verschiedenen\ninternen Schlüsseln angelegt, so dass kein Zusammenhang im Lohnkonto besteht.";
            }
            else
            {
                hs = "Gehalt und ergänzende Stammdaten werden über\n<Sonstiges> <Rückrechnung> erfasst.\nDie Gehaltsabrechnungen werden im aktuellen\nMonat ausgegeben.";
            }

            MessageBox.Show("Datum in der Reihenfolge Tag, Monat, Jahr eintippen (z.B. 01012011).\n\nDas Eintrittsdatum darf nicht in der Zukunft liegen.\nVoreinstellung: 1. Tag des aktuellen Monats.\n\nSonderfall:\nEin bereits in Vormonaten angestellter AN ist nicht erfasst.\nIn diesem Fall das Eintrittsdatum ändern. Im Folgenden wird\nder AN in die Vormonate übertragen. Der Vorgang ist fehleran-\nfälig und kann nicht rückgängig gemacht werden. Deshalb bitte\nbeachten:\n\n1. Vorher eine Sicherung erstellen. \n2. Vor Beendigung des Vorgangs mit der OK-Taste der Erf.-Maske\n   'Personen bearbeiten' alle Stammdaten eingeben. Andernfalls\n   müssen diese in den Vormonaten einzeln erfasst werden.\n\n" + hs, "Eintrittsdatum und AN in Vormonate übertragen.", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Carry-back help; the correction menu named depends on `renverio.cert`.
        /// </summary>
        private void Ruecktrag_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string hs;
            if (renverio.cert)
            {
                hs = "Abweichungen von den Daten des lfd. Monats können mit <Sonstiges>\n<Rückrechnung> korrigieert werden.\n\n";
            }
            else
            {
                hs = "Abweichungen von den Daten des lfd. Monats können mit <Datei>\n<Monat öffnen> korrigieert werden. Ggf. vorher unter <Sonstiges> <Optionen> die Anzahl der offenen Moante ändern.\n\n";
            }

            System.Windows.Forms.MessageBox.Show("Sonderfall Rücktrag in Vormonate:\n\nWurde ein in Vormonaten angestellter AN nicht erfasst, kann\ndieser im lfd. Monat nachträglich bis zum Eintrittsdatum bzw.\nmaximal 6 Monate abgerechnet werden.\n\n" + hs + "Erfassen Sie zunächst Gehaltsabrechnung und Stammdaten des\nlfd. Monats. Kehren Sie anschließend zurück zu diesem Fenster\nmit <Neu> und führen diesen Aufruf aus. Erstellen Sie vorher\neine Sicherung, denn der Vorgang ist nicht umkehrbar.", "Rücktrag in Vormonate.", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }


        /// <summary>
        /// Three checks come first: `person` must be set, absent from the previous month, and must
        /// not have entered in the newest month. It then finds the month before entry within the
        /// newest seven months, asks for confirmation, and copies the person into each earlier
        /// month down to that one.
        /// </summary>
        private void BottonRuecktrag_Click(object sender, EventArgs e)
        {
            Monat mrueck = null;
            Monat mvor = renverio.monate.vormonat(renverio.monate.letzter);

            if (person == null)
            {
                System.Windows.Forms.MessageBox.Show("\nDer aktuuelle AN ist im Vormonat schon vorhanden. Ein Rücktrag in den \nVormonat " + mvor.ToString() + " ist deshalb nicht möglich.");
                return;
            }

            // The previous month is checked by key, so an entry under a different key is not
            // detected.
            foreach (string key_aktuell in mvor.personen.Keys)
            {
                if (key_aktuell == person.key)
                {
                    System.Windows.Forms.MessageBox.Show("\nAN " + person?.ToString() + " ist im Vormonat " + mvor.ToString() + " bereits vorhanden. Ein Rücktrag in den \nVormonat " + mvor.ToString() + " ist deshalb nicht möglich.");
                    return;
                }
            }

            if (person.an.eintritt.Month == renverio.monate.letzter.monat && person.an.eintritt.Year == renverio.monate.letzter.jahr)
            {
                System.Windows.Forms.MessageBox.Show("\nDas Eintrittsdatum des aktuellen ANs " + person?.ToString() + " liegt im lfd. Monat " + renverio.monate.letzter.ToString() + "\nEin Rücktrag in den Vormonat " + mvor.ToString() + " ist deshalb nicht möglich.");
                return;
            }


            // Month before entry, e.g. entry in January 2011 gives imonatab 12, jahrab 2010.
            int imonatab = person.an.eintritt.Month - 1;
            int jahrab = person.an.eintritt.Year;
            if (imonatab == 0)
            {
                imonatab = 12;
                jahrab -= 1;
            }

            int imon = renverio.monate.Count - 1;
            bool nichtda = true; // suche anfang monat mit eintrittsdatum des AN
            int stopmonat = 1;
            // Checks the newest month plus at most six before it. After a hit, stopmonat holds
            // imonatab.
            for (; imon > renverio.monate.Count - 8 && imon >= 0; imon--) // maximal sechs einträge in die monate zurück
            {

                mrueck = renverio.monate[imon];
                stopmonat = mrueck.monat;
                if (mrueck.monat == imonatab)
                {
                    if (mrueck.jahr == jahrab)
                    {
                        nichtda = false; // jahr ist richtig
                        break;
                    }
                }
            }

            // The stored months ran out before the entry month was reached. The copy then runs
            // through the oldest stored month, e.g. oldest month 1 makes stopmonat 12.
            if (imon < 0)
            {
                nichtda= false;
                stopmonat = mrueck.monat == 1 ? 12 : mrueck.monat - 1;
            }

            if (nichtda)
            {
                System.Windows.Forms.MessageBox.Show("\nDas Eintrittsdatum liegt zu weit zurück. Es können maximal\nsechs Monate nachträglich angelegt werden.", "Rücktrag in Vormonate", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (System.Windows.Forms.MessageBox.Show("\nSoll AN " + person?.ToString() + " in den Vormonat übertragen werden?", "Rücktrag in Vormonate", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            bool fo1 = false;
            int vorjumo = 0;
            mvor = renverio.monate.vormonat(renverio.monate.letzter);
            // Each copy starts from the current person. Its record month is set one back, wrapping
            // January to December of the previous year.
            Person as1 = new Person(person); // eintrittsdaten genauso wie im aktuellen Monat

            if (as1.an.monat == 1) // wenn Monat=JA, dann jeweils Jahr -1
            {
                as1.an0.monat = as1.an.monat = 12; // eintrittsdataten genauso im aktuellen Monat
                as1.an0.jahr = as1.an.jahr = as1.an0.jahr - 1;
            }
            else
            {
                as1.an0.monat = as1.an.monat = as1.an0.monat - 1; // eintrittsdataten genauso im aktuellen Monat
            }

            while (true)
            {
                // A failure in one month is reported, and the loop still moves on to the next
                // earlier month.
                try
                {
                    // The copy is re-read from the collection, so the following steps work on the
                    // stored entry.
                    mvor.personen[as1.key] = as1; // Und den Monat umtragen
                    as1 = mvor.personen[as1.key]; // austausch zwischen mit und ohne erweiterung

                    if (renverio.cert) // fall, daß personalstammdaten im aktuellen monat wichtig sind, dann diese vorauffüllen
                        as1.newAn(renverio.monate.letzter.monat, renverio.monate.letzter.jahr);

                    // Recalculates this person's figures in that month.
                    renverio.monatPersonNeuberechnen(mvor, as1);
                    System.Windows.Forms.MessageBox.Show("\nAN " + as1?.ToString() + " wurde in den Vormonat " + mvor.ToString() + " übertragen.", "Rücktrag erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    fo1 = true;
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("\nAN " + as1?.ToString() + " wurde nicht in den Vormonat " + mvor.ToString() + "übertragen.\nDie Fehlerursache ist unbekannt.", "Aktion nicht erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The stop compares only the month number, not the year. Worked case: newest month
                // March 2011, entry January 2011, stopmonat 12. February and January are filled,
                // then December ends the loop unfilled.
                mvor = renverio.monate.vormonat(mvor);
                if (mvor == null || mvor.monat == stopmonat)
                    break;

                as1 = new Person(person); // eintrittsdaten genauso wie im aktuellen Monat
                vorjumo += 1;
                // Record month becomes the current month minus vorjumo+1, wrapped into the
                // previous year, e.g. month 2 with vorjumo 1 gives 12 of the previous year.
                as1.an.monat -= vorjumo;
                if (as1.an.monat <= 1)
                {
                    if (as1.an.monat == 1)
                        as1.an0.monat = as1.an.monat = 12;// eintrittsdataten genauso im aktuellen Monat
                    else
                        as1.an0.monat = as1.an.monat = 11 + as1.an.monat;// eintrittsdataten genauso im aktuellen Monat

                    as1.an0.jahr = as1.an.jahr = as1.an0.jahr - 1;
                }
                else
                {
                    as1.an0.monat = as1.an.monat = as1.an.monat - 1; // eintrittsdataten genauso im aktuellen Monat
                }
            }
            string texti = "";
            // mvor is now one month past the last filled one. Stepping forward, or taking the
            // first stored month when none were earlier, yields the earliest month reached.
            mvor = mvor == null ? renverio.monate[0] : renverio.monate.folgemonat(mvor);
            if (fo1)
                texti = "Letzte Aktion: AN " + person?.ToString() + " wurde bis in den Vormonat " + mvor.ToString() + " übertragen.\n\n";

            System.Windows.Forms.MessageBox.Show("\nRücktrag beendet.\n" + texti + "Bitte schliessen Sie das folgende Fenster mit <Abbrechen>", "Aktion beendet", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Loads the carry-forward values into `person` before the modal Vortrag dialog shows them;
        /// does nothing without a person.
        /// </summary>
        private void vortrag_Click(object sender, EventArgs e)
        {
            if (person == null)
                return;
            person.GetVortragswerte(renverio);
            Vortrag fenster = new Vortrag(person, renverio, monat);
            fenster.ShowDialog();
        }
    }
}
