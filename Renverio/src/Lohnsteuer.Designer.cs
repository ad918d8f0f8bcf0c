namespace Renverio
{
    using BC;
    using SyroZa;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class Lohnsteuer : Form
    {
        private ComboBox Finanzaemter;
        private TextBox Plz;
        private TextBox Stnr;
        private TextBox Strasse;
        private ComboBox Zeitraum;
        private Label Zeiraum;
        private Label label1;
        private Label label2;
        private Label label3;
        private LinkLabel linkLabel1;
        private GroupBox groupBox1;
        private Button Cancel;
        private Button Drucken;
        private Button Liste;
        protected SyroZa.Renverio renverio;
        protected Monat monat;
        private Button Senden;
        private TextBox Ort;
        private System.ComponentModel.Container components;

        public Lohnsteuer(SyroZa.Renverio renverio, Monat monat)
        {
            this.renverio = renverio;
            this.monat = monat;
            this.InitializeComponent();

            Finanzaemter f = new Finanzaemter();
            if (renverio.fst.fa == null)
            {
                renverio.fst.fa = new Anschrift();
            }
            for (int i = 0; i < f.getNFinanzaemter(); i++)
            {
                string result = "";
                string s = "";
                f.getFinanzamtFromIdx(i, out result, out s);
                Finanzaemter.Items.Add(result + " " + s);
                if (renverio.fst.fanr == result)
                {
                    Finanzaemter.SelectedIndex = i;
                }
            }
            if (renverio.fst.stnr == null)
            {
                renverio.fst.stnr = "";
            }
            Stnr.Text = renverio.fst.stnr;

            datenInDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Lohnsteuer));
            this.Drucken = new Button();
            this.Senden = new Button();
            this.Liste = new Button();
            this.Cancel = new Button();
            this.Strasse = new TextBox();
            this.Plz = new TextBox();
            this.Ort = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.Zeitraum = new ComboBox();
            this.Zeiraum = new Label();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.Finanzaemter = new ComboBox();
            this.Stnr = new TextBox();
            this.linkLabel1 = new LinkLabel();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.Drucken.Location = new System.Drawing.Point(12, 0xe1);
            this.Drucken.Name = "Drucken";
            this.Drucken.Size = new Size(0x4b, 0x17);
            this.Drucken.TabIndex = 1;
            this.Drucken.Text = "&Drucken";
            this.Drucken.Click += new EventHandler(this.Drucken_Click);
            this.Senden.Location = new System.Drawing.Point(0x5d, 0xe1);
            this.Senden.Name = "Senden";
            this.Senden.Size = new Size(0x4b, 0x17);
            this.Senden.TabIndex = 2;
            this.Senden.Text = "&Senden ";
            this.Senden.Click += new EventHandler(this.Senden_Click);
            this.Liste.Location = new System.Drawing.Point(0xcf, 0xbb);
            this.Liste.Name = "Liste";
            this.Liste.Size = new Size(0x4b, 0x17);
            this.Liste.TabIndex = 3;
            this.Liste.Text = "&LSt-Liste";
            this.Liste.Click += new EventHandler(this.Liste_Click);
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(0xcf, 0xe1);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(0x4b, 0x17);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "&Abbrechen";
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            this.Strasse.Location = new System.Drawing.Point(0x4f, 0x4a);
            this.Strasse.Name = "Strasse";
            this.Strasse.Size = new Size(0x9b, 20);
            this.Strasse.TabIndex = 3;
            this.Plz.Location = new System.Drawing.Point(0x4f, 0x62);
            this.Plz.Name = "Plz";
            this.Plz.Size = new Size(0x31, 20);
            this.Plz.TabIndex = 5;
            this.Ort.Location = new System.Drawing.Point(0x86, 0x62);
            this.Ort.Name = "Ort";
            this.Ort.Size = new Size(100, 20);
            this.Ort.TabIndex = 6;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x17, 0x65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "&Plz/Ort";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x17, 0x4d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x2a, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "S&trasse";
            this.Zeitraum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Zeitraum.FormattingEnabled = true;
            this.Zeitraum.Items.AddRange(new object[] { "Monat", "Quartal", "Jahr" });
            this.Zeitraum.Location = new System.Drawing.Point(0x4f, 0x7f);
            this.Zeitraum.Name = "Zeitraum";
            this.Zeitraum.Size = new Size(100, 0x15);
            this.Zeitraum.TabIndex = 8;
            this.Zeiraum.AutoSize = true;
            this.Zeiraum.Location = new System.Drawing.Point(0x17, 130);
            this.Zeiraum.Name = "Zeiraum";
            this.Zeiraum.Size = new Size(0x30, 13);
            this.Zeiraum.TabIndex = 7;
            this.Zeiraum.Text = "&Zeitraum";
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.Stnr);
            this.groupBox1.Controls.Add(this.Finanzaemter);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.Zeiraum);
            this.groupBox1.Controls.Add(this.Zeitraum);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Ort);
            this.groupBox1.Controls.Add(this.Plz);
            this.groupBox1.Controls.Add(this.Strasse);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(270, 0xa5);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Finanzamt";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x1a, 0x17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x14, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "&FA";
            this.Finanzaemter.FormattingEnabled = true;
            this.Finanzaemter.Location = new System.Drawing.Point(0x4e, 0x17);
            this.Finanzaemter.Name = "Finanzaemter";
            this.Finanzaemter.Size = new Size(0x99, 0x15);
            this.Finanzaemter.TabIndex = 10;
            this.Stnr.Enabled = false;
            this.Stnr.Location = new System.Drawing.Point(0x4e, 0x30);
            this.Stnr.Name = "Stnr";
            this.Stnr.Size = new Size(0x9b, 20);
            this.Stnr.TabIndex = 12;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(0x1a, 0x30);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x1c, 13);
            this.linkLabel1.TabIndex = 13;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "StN&r";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.CancelButton = this.Cancel;
            base.ClientSize = new Size(0x127, 0x103);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.Cancel);
            base.Controls.Add(this.Liste);
            base.Controls.Add(this.Senden);
            base.Controls.Add(this.Drucken);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Lohnsteuer";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lohnsteueranmeldung";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }

        private void datenInDialog()
        {
            Anschrift a = renverio.fst.fa;
            if (a == null)
            {
                a = new Anschrift();
            }
            this.Strasse.Text = a.strasse;
            this.Plz.Text = a.plz;
            this.Ort.Text = a.ort;
            switch (renverio.fst.zeitraum)
            {
                case SyroZa.Fst.Zeitraum.Monat:
                    this.Zeitraum.SelectedIndex = 0;
                    return;

                case SyroZa.Fst.Zeitraum.Quartal:
                    this.Zeitraum.SelectedIndex = 1;
                    return;

                case SyroZa.Fst.Zeitraum.Jahr:
                    this.Zeitraum.SelectedIndex = 2;
                    return;
                default:
                    return;
            }
        }

        private void datenAusDialog()
        {
            if (renverio.fst.fa == null)
            {
                renverio.fst.fa = new Anschrift();
            }
            Anschrift a = renverio.fst.fa;

            renverio.fst.stnr = this.Stnr.Text;
            try
            {
                renverio.fst.fanr = Finanzaemter.SelectedItem.ToString().Substring(0, Finanzaemter.SelectedItem.ToString().IndexOf(' '));
                a.name1 = Finanzaemter.SelectedItem.ToString().Substring(5);
            }
            catch { }
            a.strasse = this.Strasse.Text;
            a.plz = this.Plz.Text;
            a.ort = this.Ort.Text;

            switch (this.Zeitraum.SelectedIndex)
            {
                case 0:
                    renverio.fst.zeitraum = SyroZa.Fst.Zeitraum.Monat;
                    return;

                case 1:
                    renverio.fst.zeitraum = SyroZa.Fst.Zeitraum.Quartal;
                    return;

                case 2:
                    renverio.fst.zeitraum = SyroZa.Fst.Zeitraum.Jahr;
                    return;
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.datenAusDialog();
        }

        private void Liste_Click(object sender, EventArgs e)
        {
            this.datenAusDialog();
            this.LstListe();
        }

        private void Senden_Click(object sender, EventArgs e)
        {
            string name = "";
            if (monat.jahr == 2022 && monat.monat == 2)
            {
                for (int mo = 0; mo < this.renverio.monate.Count; mo++)
                {
                    Monat vormonat = this.renverio.monate[mo];
                    if (vormonat.jahr == 2022 && vormonat.monat == 1)
                    {
                        foreach (string key in vormonat.personen.Keys)
                        {
                            Person person = vormonat.personen[key];
                            if (person != null && person.an.sonst > 50000L)
                            {
                                name += person.name + " " + person.an.sonst.ToString() + "\n";
                            }
                        }
                    }
                }
                if (name.Length > 5)
                {
                    MessageBox.Show("Im Januar wurde eine Sonstiger Bezug gezahlt. Dieser wurde eventuell nicht versteuert. Bitte kontrollieren Sie die Gehaltsabrechnung:\n" + name);
                }
            }

            datenAusDialog();
            LstaElster elster = new LstaElster(renverio, monat);
            if( elster.ShowDialog() == DialogResult.OK )
            {
                Close();
            }
        }

        private void Drucken_Click(object sender, EventArgs e)
        {
            this.datenAusDialog();
            this.LstAnmeldung();
        }

        private void fuelleListenzeile(ref string s, string name, An an, ref bool ausgabe)
        {
            string s2 = name;
            s2 = s2.PadRight(20);
            s = s.Replace("[Name]", s2);
            s = s.Replace("[LST]", Gehalt.zahl10(an.lst_gesamt));
            s = s.Replace("[SOLZ]", Gehalt.zahl10(an.solz_gesamt));
            s = s.Replace("[RK]", Gehalt.zahl10(an.kist_speziell(An.Religion.rk)));
            s = s.Replace("[EV]", Gehalt.zahl10(an.kist_speziell(An.Religion.ev)));
            long sk = an.kammer;
            sk += sonstigeKiSt(an);
            s = s.Replace("[SK]", Gehalt.zahl10(sk));
            s = s.Replace("[Summe]", Gehalt.zahl10(an.lst_gesamt + an.solz_gesamt + an.kist_speziell(An.Religion.rk) + an.kist_speziell(An.Religion.ev) + sk));
            if ((((an.lst_gesamt != 0L) || (an.solz_gesamt != 0L)) || (an.kist_speziell(An.Religion.rk) != 0L)) || ((an.kist_speziell(An.Religion.ev) != 0L) || (sk != 0L)))
            {
                ausgabe = true;
            }
        }

        private void LstListe()
        {
            string text = null;
            string s = null;
            string contents = SyroZa.Rtf.readTemplate("lstliste.rtf");
            string zeile = "";
            int index = contents.IndexOf("[A]");
            int ende = contents.IndexOf("[O]");
            if (((index >= 0) && (ende >= 0)) && (ende > index))
            {
                zeile = contents.Substring(index + 3, ende - index - 3);
                contents = contents.Substring(0, index + 3) + contents.Substring(ende + 3);
            }
            text = contents;
            text = text.Replace("[Ma.Name]", this.renverio.fst.ma.name1);
            text = text.Replace("[LStListe.VonBis]", "");
            SyroZa.An an = new SyroZa.An(this.renverio.fst.kistrk);
            bool ausgabe = false;
            bool rueckAusgabe = false;
            foreach (string key in this.monat.personen.Keys)
            {
                Person person = this.monat.personen[key];
                SyroZa.An an2 = person.an;
                ausgabe = false;
                string zeilen = zeile;
                string rueckZeile;
                fuelleListenzeile(ref zeilen, person.ToString(), an2, ref ausgabe);
                an.muladd(an2, 1);
                SyroZa.An rueckAn = new SyroZa.An(this.renverio.fst.kistrk);
                SyroZa.An rueckAnAlt = new SyroZa.An(this.renverio.fst.kistrk);
                string monate = "";
                try
                {
                    this.renverio.getRueckAn(this.renverio, person, this.monat, out rueckAn, out rueckAnAlt, out monate);
                }
                catch
                {
                }

                rueckZeile = zeile;
                rueckAusgabe = false;
                fuelleListenzeile(ref rueckZeile, string.Format("Rückrechnung {0}", monat.ToString()), rueckAn, ref rueckAusgabe);
                if (rueckAusgabe)
                {
                    an.muladd(rueckAn, 1);
                    zeilen = zeilen + rueckZeile;
                }

                if (ausgabe || rueckAusgabe)
                {
                    text = text.Replace("[A]", zeilen + "[A]");
                }
            }

            text = text.Replace("[A]", "");
            fuelleListenzeile(ref text, "Summe", an, ref ausgabe);
            text = text.Replace("[VONBIS]", this.vonbis(this.monat.monat, this.monat.jahr));
            s += text;
            s = s.Replace("}{\\rtf1", @"\page");
            SyroZa.Rtf.open(SyroZa.Rtf.write(s));
        }

        private void LstAnmeldung()
        {
            int anzahl = 0;
            foreach (string key in this.monat.personen.Keys)
            {
                if (this.monat.personen[key].an.calcBrutto > 0L)
                {
                    anzahl++;
                }
            }

            string contents = SyroZa.Rtf.readTemplate("lsta.rtf");
            contents = contents.Replace("[ZA]", anzahl.ToString());
            string text = contents.Replace("[Jahr]", this.monat.jahr.ToString());
            if (this.renverio.fst.stnr != null)
            {
                text = text.Replace("[STNR]", this.renverio.fst.stnr);
            }

            if ((this.renverio.fst.fa != null) && (this.renverio.fst.fa.name1 != null))
            {
                text = text.Replace("[Fa.Name]", this.renverio.fst.fa.name1);
            }

            if ((this.renverio.fst.fa != null) && (this.renverio.fst.fa.strasse != null))
            {
                text = text.Replace("[Fa.Strasse]", this.renverio.fst.fa.strasse);
            }

            string ort = "";
            if ((this.renverio.fst.fa != null) && (this.renverio.fst.fa.plz != null))
            {
                ort = this.renverio.fst.fa.plz;
            }

            ort = ort + " ";
            if ((this.renverio.fst.fa != null) && (this.renverio.fst.fa.ort != null))
            {
                ort = ort + this.renverio.fst.fa.ort;
            }

            text = text.Replace("[Fa.Ort]", ort);
            if ((this.renverio.fst.ma != null) && (this.renverio.fst.ma.name1 != null))
            {
                text = text.Replace("[Ma.Name]", this.renverio.fst.ma.name1);
            }

            if ((this.renverio.fst.ma != null) && (this.renverio.fst.ma.strasse != null))
            {
                text = text.Replace("[Ma.Strasse]", this.renverio.fst.ma.strasse);
            }

            ort = "";
            if ((this.renverio.fst.ma != null) && (this.renverio.fst.ma.plz != null))
            {
                ort = this.renverio.fst.ma.plz;
            }

            ort = ort + " ";
            if ((this.renverio.fst.ma != null) && (this.renverio.fst.ma.ort != null))
            {
                ort = ort + this.renverio.fst.ma.ort;
            }

            text = text.Replace("[Ma.Ort]", ort);
            string zeitraumMonat = "";
            string zeitraumQuartal = "";
            switch (this.monat.monat)
            {
                case 1:
                    zeitraumMonat = "Januar";
                    zeitraumQuartal = "I. Quartal " + this.monat.jahr.ToString();
                    break;

                case 2:
                    zeitraumMonat = "Februar";
                    zeitraumQuartal = "I. Quartal " + this.monat.jahr.ToString();
                    break;

                case 3:
                    zeitraumMonat = "März";
                    zeitraumQuartal = "I. Quartal " + this.monat.jahr.ToString();
                    break;

                case 4:
                    zeitraumMonat = "April";
                    zeitraumQuartal = "II. Quartal " + this.monat.jahr.ToString();
                    break;

                case 5:
                    zeitraumMonat = "Mai";
                    zeitraumQuartal = "II. Quartal " + this.monat.jahr.ToString();
                    break;

                case 6:
                    zeitraumMonat = "Juni";
                    zeitraumQuartal = "II. Quartal " + this.monat.jahr.ToString();
                    break;

                case 7:
                    zeitraumMonat = "Juli";
                    zeitraumQuartal = "III. Quartal " + this.monat.jahr.ToString();
                    break;

                case 8:
                    zeitraumMonat = "August";
                    zeitraumQuartal = "III. Quartal " + this.monat.jahr.ToString();
                    break;

                case 9:
                    zeitraumMonat = "September";
                    zeitraumQuartal = "III. Quartal " + this.monat.jahr.ToString();
                    break;

                case 10:
                    zeitraumMonat = "Oktober";
                    zeitraumQuartal = "IV. Quartal " + this.monat.jahr.ToString();
                    break;

                case 11:
                    zeitraumMonat = "November";
                    zeitraumQuartal = "IV. Quartal " + this.monat.jahr.ToString();
                    break;

                case 12:
                    zeitraumMonat = "Dezember";
                    zeitraumQuartal = "IV. Quartal " + this.monat.jahr.ToString();
                    break;
            }
            if (this.renverio.fst.zeitraum == SyroZa.Fst.Zeitraum.Monat)
            {
                text = text.Replace("[Zeitraum]", zeitraumMonat);
            }
            else if (this.renverio.fst.zeitraum == SyroZa.Fst.Zeitraum.Quartal)
            {
                text = text.Replace("[Zeitraum]", zeitraumQuartal);
            }
            else
            {
                text = text.Replace("[Zeitraum]", "Jahr " + this.monat.jahr.ToString());
            }
            text = text.Replace("[Jahr]", this.monat.jahr.ToString());
            SyroZa.An rueck = SyroZa.LstaElster.Berechnen(renverio, monat);
            if (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Hamburg)
            {
                text = text.Replace("[61]", "76");
                text = text.Replace("[62]", "77");
            }
            else
            {
                text = text.Replace("[61]", "61");
                text = text.Replace("[62]", "62");
            }

            long kammer = 0;
            if ((this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Bremen) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Saarland))
            {
                text = text.Replace("[KAMMER]", "Kammerbeitrag");
                text = text.Replace("[KA]", Gehalt.zahl10(kammer = rueck.kammer));
                if (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Bremen)
                {
                    text = text.Replace("[KKA]", "68");
                }

                if (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Saarland)
                {
                    text = text.Replace("[KKA]", "70");
                }
            }
            else
            {
                text = text.Replace("[KAMMER]", "");
                text = text.Replace("[KA]", "");
                text = text.Replace("[KKA]", "");
            }

            long kistSonstige = this.sonstigeKiSt(rueck);
            if (kistSonstige != 0L)
            {
                text = text.Replace("[SOKIST]", "Sonstige Kirchensteuer");
                text = text.Replace("[SK]", Gehalt.zahl10(kistSonstige));
            }
            else if ((this.monat.jahr == 2022) && (((this.monat.monat == 8) && (this.renverio.fst.zeitraum == SyroZa.Fst.Zeitraum.Monat)) || ((this.monat.monat == 9) && (this.renverio.fst.zeitraum == SyroZa.Fst.Zeitraum.Quartal)) || ((this.monat.monat == 12) && (this.renverio.fst.zeitraum == SyroZa.Fst.Zeitraum.Jahr))))
            {
                text = text.Replace("[SOKIST]", "Energiepreispauschale");
                text = text.Replace("[SK]", Gehalt.zahl10(rueck.energiepreispauschale));
            }
            else
            {
                text = text.Replace("[SOKIST]", "Sonstige Kirchensteuer");
                text = text.Replace("[SK]", Gehalt.zahl10(kistSonstige));
            }
            if (this.monat.jahr <= 2006)
            {
                text = text.Replace("[LST]", Gehalt.zahl10(rueck.lst_gesamt));
            }
            else
            {
                text = text.Replace("[LST]", Gehalt.zahl10(rueck.lst));
                text = text.Replace("[PLST]", Gehalt.zahl10(rueck.lst_ag));
            }
            text = text.Replace("[SOLZ]", Gehalt.zahl10(rueck.solz_gesamt));
            text = text.Replace("[RK]", Gehalt.zahl10(rueck.kist_speziell(An.Religion.rk)));
            text = text.Replace("[EV]", Gehalt.zahl10(rueck.kist_speziell(An.Religion.ev)));
            text = text.Replace("[Summe]",
                Gehalt.zahl10(rueck.lst_gesamt + rueck.solz_gesamt + rueck.kist_speziell(An.Religion.rk)
                                + rueck.kist_speziell(An.Religion.ev) + kistSonstige - rueck.energiepreispauschale + kammer));
            text = text.Replace("[VONBIS]", this.vonbis(this.monat.monat, this.monat.jahr));
            SyroZa.Rtf.open(SyroZa.Rtf.write(text));
        }

        private string vonbis(int monat, int jahr)
        {
            return StrFn.convertDateTimeToString(XDate.GetFirstOfMonth(monat, jahr), "dd.MM.yy") + " - " + StrFn.convertDateTimeToString(XDate.GetLastOfMonth(monat, jahr), "dd.MM.yy");
        }

        private string vonbisIV(int monat, int jahr)
        {
            return StrFn.convertDateTimeToString(XDate.GetFirstOfMonth(monat, jahr), "dd.MM.yy") + " - " + StrFn.convertDateTimeToString(XDate.GetLastOfMonth(monat, jahr), "dd.MM.yy");
        }

        private long sonstigeKiSt(An an)
        {
            long summe = 0L;
            if ((this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Nochkirchensteuer) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Bayern) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Brandenburg) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Hessen) ||
                (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Niedersachsen) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.NordrheinWestfalen) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.RheinlandPfalz) || (this.renverio.fst.bundesland == SyroZa.Fst.Bundesland.Saarland))
            {
                summe = (((an.kist_speziell(An.Religion.roem_katholisch_sonst) + an.kist_speziell(An.Religion.mennonitisch_sonst)) + an.kist_speziell(An.Religion.evangelisch_sonst)) + an.kist_speziell(An.Religion.lutherisch_sonst)) + an.kist_speziell(An.Religion.vereinigt_sonst);
                summe += ((((an.kist_speziell(An.Religion.evangelisch_altreformiert) + an.kist_speziell(An.Religion.katholisch_erzdioezese)) + an.kist_speziell(An.Religion.keine)) + an.kist_speziell(An.Religion.ak)) + an.kist_speziell(An.Religion.katholisch)) + an.kist_speziell(An.Religion.roemisch_katholisch);
                summe += an.kist_speziell(An.Religion.evangelisch_lutherisch) + an.kist_speziell(An.Religion.evangelisch_reformiert);
            }
            return summe;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Die Steuernummer wird in <Stammdaten> <Mandant> eingetragen.");
        }
    }
}
