/*
 * Builds a monthly payroll posting list as semicolon-separated lines for the SKR 03 or SKR 04
 * chart of accounts and either opens it as a text file or writes it to a CSV file the user picks.
 * The constructor puts the stored chart choice into the combo box. Both buttons first write the
 * combo selection back to renverio.fst.ktr, because buchungsliste reads the chart from there
 * rather than from the control. buchungsliste sums each person's figures for the month, including
 * amounts found in earlier stored months, and turns the totals into posting lines whose control
 * total ends the text. fileSelect also stores the chosen path in renverio.fst.pfadExport.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using SyroZa;
using BC;

namespace Renverio
{
    public class Buchungsliste : Form
    {
        private SyroZa.Renverio renverio;
        private SyroZa.Monat monat;
        private IContainer components = null;
        private Button Cancel;
        private Button Ok;
        private ComboBox Ktr;
        private Button hilfe;
        private Button Export;


        public Buchungsliste(SyroZa.Renverio renverio, SyroZa.Monat monat)
        {
            this.renverio = renverio;
            this.monat = monat;

            InitializeComponent();

            // Ktr has only two items, so a stored value above 1 is reset to 0 (SKR 03) before it
            // is used as SelectedIndex.
            if (renverio.fst.ktr > 1)
                renverio.fst.ktr = 0;
            Ktr.SelectedIndex = renverio.fst.ktr;
        }

        /// <summary>
        /// Returns the full path the user confirms, or null if the dialog is cancelled, in which
        /// case nothing is written. On confirmation the full file name, not just the folder, is
        /// stored in pfadExport and becomes the start folder next time.
        /// </summary>
        string fileSelect()
        {
            SaveFileDialog fdlg = new SaveFileDialog();
            string maName = renverio.maName;

            string RENVATECDir = null;

            // den RENVATEC-Dir des Mandanten ausfindig machen, um so an den Mandanten-Pfad zu kommen
            // (oder wenigstens einen Ordner auf einem PC darunter)
            const int minDir = 3;

            // Takes the last two digits of the four-digit year, so the probe file name is maName +
            // those two digits + ".dat".
            string datName = monat.jahr.ToString().Remove(0, 2) + ".dat";

            // Probes drive letters C through Z: i = 3 gives 3 + 'A' - 1 = 'C', and i = 26 gives
            // 'Z'. The first drive where the client's year file exists wins.
            for (int i = minDir; i <= 26; ++i)
            {
                string s = Convert.ToChar(i + 'A' - 1) + ":\\renvatec\\bila\\mandant\\" + renverio.maName + "\\" + renverio.maName + datName;

                if (File.Exists(s))
                {
                    RENVATECDir = Convert.ToChar(i + 'A' - 1) + ":\\renvatec\\bila\\mandant\\" + maName;
                    break;
                }
            }

            if (RENVATECDir != null)
            {
                fdlg.FileName = RENVATECDir + "\\Loehne.csv";
                fdlg.InitialDirectory = RENVATECDir;
            }
            else
            {
                // With no client folder found, the last export path is used, or renverio.path the
                // first time.
                if (renverio.fst.pfadExport == null)
                    renverio.fst.pfadExport = renverio.path;

                fdlg.InitialDirectory = renverio.fst.pfadExport;
                fdlg.FileName = "Loehne.csv";
            }

            fdlg.CheckFileExists = false;
            fdlg.CheckPathExists = true;
            fdlg.DefaultExt = "csv";
            fdlg.Filter = "CSV-Datei (*.csv)|*.csv";
            fdlg.FilterIndex = 1;

            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                renverio.fst.pfadExport = fdlg.FileName;
                return fdlg.FileName;
            }
            else
                return null;
        }

        private void Export_Click(object sender, EventArgs e)
        {
            // The selection must be saved before buchungsliste runs, since that method picks the
            // chart from renverio.fst.ktr.
            renverio.fst.ktr = Ktr.SelectedIndex;

            string text;

            // The text is built before the dialog opens, so a cancelled dialog still costs the
            // full calculation.
            this.buchungsliste(renverio, monat, out text);

            string filename = fileSelect();

            if (filename != null)
                Rtf.write(text, filename);

        }

        private void Ok_Click(object sender, EventArgs e)
        {
            renverio.fst.ktr = Ktr.SelectedIndex;

            string text;

            this.buchungsliste(renverio, monat, out text);

            // Writes the text out with the extension "txt" and hands the returned file name to
            // Rtf.open for display.
            Rtf.open(Rtf.writeExt(text, "txt"));
        }

        private void buchungsliste(SyroZa.Renverio renverio, SyroZa.Monat monat, out string text)
        {
            bool skr03 = false;
            // ktr 0 selects SKR 03; any other value selects the SKR 04 account numbers.
            if (renverio.fst.ktr == 0)  // SKR 03
                skr03 = true;

            string sGehkonto = "";    // Konto Gehälter (brutto)
            string sGehkonto_ag = ""; // Konto Gehälter AG-Anteil
            string sLStAG = "";       // Konto Lohnsteuer AG
            string sSVAG = "";        // Konto Sozialversicherung AG

            sGehkonto = skr03 ? "4120" : "6020";
            sGehkonto_ag = skr03 ? "4190" : "6030";
            sLStAG = skr03 ? "4125" : "6040";
            sSVAG = skr03 ? "4130" : "6100"; ;

            // Konten Verrechnung
            string sVrechPer = skr03 ? "1755" : "3790";  // Verrechnungskonto Personal
            string sVrechSV = skr03 ? "1740" : "3720";  // Verrechnungskonto Sozialversicherung
            string sVrechSt = skr03 ? "1741" : "3730";  // Verrechnungskonto Steuer
            string sVrechAnt = skr03 ? "1742" : "3740";  // Verrechnungskonto SV AG-Anteil
            string sVrechAbzuege = skr03 ? "1745" : "3725";  // Verrechnungskonto Abzüge

            // Every posting line is dated on the last day of the list month, formatted as
            // dd.MM.yy.
            string datum = BC.StrFn.convertDateTimeToString(BC.XDate.GetLastOfMonth(monat.monat, monat.jahr), "dd.MM.yy");
            string sLin = "00";


            Int64 brutto = 0, ausgabeSvAg = 0, ausgabeSvAn = 0, ausgabe = 0;
            Int64 ausgabeLStAG = 0;
            Int64 pauschalSumme = 0, summeNetto = 0;
            Int64 sumSVAG = 0;

            text = "";
            ArrayList accounts = new ArrayList();

            An v = null, n = null;

            foreach (string key in monat.personen.Keys)
            {

                Person person = monat.personen[key];


                An xan = new An(renverio.fst.kistrk);
                An xan2 = new An(renverio.fst.kistrk);

                for (int i = 0; i < renverio.monate.Count; i++)
                {
                    SyroZa.Monat m = renverio.monate[i];

                    // If the last stored month lies in year Y, months before April of year Y-1 are
                    // skipped entirely.
                    if (m.jahr < renverio.monate.letzter.jahr - 1 || m.jahr == renverio.monate.letzter.jahr - 1 && m.monat < 4)
                        continue;

                    // This takes months of any other year, plus months of the list year up to and
                    // including the list month.
                    if ((m.jahr != monat.jahr || m.monat <= monat.monat))
                    {
                        // A person missing from that month contributes nothing from it.
                        if (m.personen[person.key] == null)
                            continue;

                        // When sucheAn finds entries for the list month, v is added with factor 1
                        // and n with factor -1 into xan.
                        if (m.personen[person.key].sucheAn(monat.monat, monat.jahr, out v, out n))
                        {
                            xan.muladd(v, 1);
                            xan.muladd(n, -1);
                        }
                    }
                }


                // The person's own figures are copied, and only their net deductions are grouped
                // by ledger account.
                An an = new An(person.an);

                foreach (Gehaltsposten g in an.nettoabzuege)
                {
                    int kto = 0;
                    string ktotext = "";

                    kto = 0;
                    if (g.lohnart > 0)
                    {
                        kto = renverio.lohnarten[g.lohnart].fibuKonto;
                        ktotext = renverio.lohnarten[g.lohnart].name;

                        // A "KfZ-Nutzung" wage type without its own account falls back to a fixed
                        // account for the chosen chart.
                        if (kto == 0 && renverio.lohnarten[g.lohnart].name == "KfZ-Nutzung")
                            kto = skr03 ? 8920 : 4645;
                    }

                    // Deductions without a mapped account are not itemised; they end up in the
                    // "Abzüge" remainder line.
                    if (kto <= 0)
                        continue;

                    bool found = false;
                    // Amounts for the same account number are summed across all persons, so each
                    // account appears once.
                    foreach (Konto konto in accounts)
                    {
                        if (konto.konto == kto)
                        {
                            konto.betrag += g.betrag;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        Konto knew = new Konto();
                        knew.konto = kto;
                        knew.betrag = g.betrag;
                        knew.text = ktotext;

                        // A first occurrence of 0 is not stored, so a later non-zero amount for
                        // that account starts a new entry.
                        if (g.betrag != 0)
                            accounts.Add(knew);
                    }
                }

                // xan2 combines the current figures with the corrections collected in xan, and all
                // totals below come from it.
                xan2.muladd(an, 1);
                xan2.muladd(xan, 1);

                // Flat-rate amounts (pausch2) are taken out of gross and posted separately as
                // Aushilfslöhne.
                brutto += xan2.calcBrutto - xan2.pausch2;
                pauschalSumme += xan2.pausch2;
                ausgabe += xan2.lst + xan2.kist + xan2.solz;
                ausgabeLStAG += xan2.lst_ag + xan2.solz_ag + xan2.kist_ag;
                ausgabeSvAn += xan2.rv + xan2.kv + xan2.av + xan2.pv;
                ausgabeSvAg += xan2.rv_ag + xan2.kv_ag + xan2.av_ag + xan2.pv_ag + xan2.lst_agsv + xan2.u1 + xan2.u2 + xan2.iu;
                sumSVAG += xan2.lst_agsv;
                summeNetto += xan2.calcSummeNettoabzuege;
            }

            const string bline = "     ";

            text += "\r\n\r\n" + bline;

            if (renverio.fst.listname != null && renverio.fst.listname.Length > 2)
                text += renverio.fst.listname;
            else
                text += renverio.fst.ma.name1;

            text += ": ";

            int anzahlTage = DateTime.DaysInMonth(monat.jahr, monat.monat);

            sLin += monat.monat;
            // sLin is "00" plus the month number, for example "003" for March or "0012" for
            // December, and it is passed to RightAligned with width 2 for the heading.
            sLin = BC.StrFn.RightAligned(sLin, 2);
            text += "Buchungsliste " + anzahlTage + "." + sLin + "." + monat.jahr + " ";

            Int64 ausgabeVSt = 0;

            text += "\r\n";

            text += bline + "------------------------------------------------------------\r\n";

            // Each line follows the field order given in the help text: amount, contra account,
            // empty voucher, empty cost centre, date, the personnel clearing account and the
            // posting text. Expense amounts are negated.
            text += bline + bzahl(-brutto) + "; " + sGehkonto + "; ; ; " + datum + "; " + sVrechPer + "; Gehälter;\r\n";


            if (pauschalSumme != 0)
                text += bline + bzahl(-pauschalSumme) + "; " + sGehkonto_ag + "; ; ; " + datum + "; " + sVrechPer + "; Aushilfslöhne;\r\n";

            if (ausgabeLStAG != 0)
                text += bline + bzahl(-ausgabeLStAG) + "; " + sLStAG + "; ; ; " + datum + "; " + sVrechPer + "; LSt-Arbeitgeber;\r\n";

            if (ausgabeSvAg != 0)
                text += bline + bzahl(-ausgabeSvAg) + "; " + sSVAG + "; ; ; " + datum + "; " + sVrechPer + "; SV-Arbeitgeber;\r\n";

            

            // This is the net payable to staff. For example, gross 3000, flat 0, employee SV 600,
            // tax 400 and deductions 100 give 1900.
            if ((ausgabeVSt = brutto + pauschalSumme - ausgabeSvAn - ausgabe - summeNetto) != 0)
                text += bline + bzahl(ausgabeVSt) + "; " + sVrechSV + "; ; ; " + datum + "; " + sVrechPer + "; Vbl. Personal;\r\n";

            if (ausgabeSvAn + ausgabeSvAg != 0)
                text += bline + bzahl(ausgabeSvAn + ausgabeSvAg) + "; " + sVrechAnt + "; ; ; " + datum + "; " + sVrechPer + "; Vbl. SV;\r\n";

            if (ausgabe + ausgabeLStAG != 0)
                text += bline + bzahl(ausgabe + ausgabeLStAG) + "; " + sVrechSt + "; ; ; " + datum + "; " + sVrechPer + "; Vbl. Lohnsteuer;\r\n";


            // Itemised accounts are subtracted from the total deductions. For example, a total of
            // 100 with accounts of 60 leaves 40 for the "Abzüge" line.
            Int64 summeNettoabzuege = summeNetto;

            foreach (Konto konto in accounts)
            {
                text += bline + bzahl(konto.betrag) + "; " + konto.konto + "; ; ; " + datum + "; " + sVrechPer + "; " + konto.text + ";\r\n";
                summeNettoabzuege = summeNettoabzuege - konto.betrag;
            }

            if (summeNettoabzuege != 0)
                text += bline + bzahl(summeNettoabzuege) + "; " + sVrechAbzuege + "; ; ; " + datum + "; " + sVrechPer + "; Abzüge;\r\n";

            text += bline + "------------------------------------------------------------\r\n";

            text += bline;
            // Adds the signed amounts of all posted lines. Because ausgabeVSt was derived from the
            // same totals, the terms cancel and the printed control figure is 0.
            Int64 konti = -brutto - pauschalSumme - ausgabeLStAG - ausgabeSvAg + ausgabeVSt + ausgabeSvAn + ausgabeSvAg + ausgabe + ausgabeLStAG + summeNetto;
            text += bzahl(konti) + "\r\n";

        }

        /// <summary>
        /// A blank result from Gehalt.tzahl is replaced by a padded zero, so every amount column
        /// has a value.
        /// </summary>
        private string bzahl(Int64 betrag)
        {
            string s = Gehalt.tzahl(betrag);
            if (s.Trim().Length == 0)
                return "          0,00";
            else
                return s;
        }

        private void hilfe_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Die Exportdatei heißt 'loehne.csv'.\r\nDie Felder sind: Betrag(+/-), GgKonto, Beleg, KSt, Datum, Konto, Kommentar" +
                            "\r\n\r\nEinlesen z.B. in die Buchhaltung von RENVATEC: " +
                            "\r\n<Mandant> <Import> <CSV>" +
                            "\r\n\r\nKontrolle der Summen" +
                            "\r\n - Bruttolöhne: Lohnjournal" +
                            "\r\n - Arbeitgeberbeiträge SV: KK-Listen" +
                            "\r\n - Verbindlichkeit AN: Lohnjournal" +
                            "\r\n - Vblk SV: KK-Listen (Gesamtsumme mit <Editor>)" +
                            "\r\n - Abzüge: Lohnjournal\r\n");
        }

        /// <summary>
        /// One aggregated deduction line: the account number, the summed amount and the wage type
        /// name used as posting text.
        /// </summary>
        private class Konto
        {
            public int konto;
            public Int64 betrag;
            public string text;

            public Konto()
            { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Buchungsliste));
            this.Cancel = new System.Windows.Forms.Button();
            this.Ok = new System.Windows.Forms.Button();
            this.Ktr = new System.Windows.Forms.ComboBox();
            this.hilfe = new System.Windows.Forms.Button();
            this.Export = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(76, 81);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 19;
            this.Cancel.Text = "&Abbrechen";
            // 
            // Ok
            // 
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(195, 81);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 18;
            this.Ok.Text = "An&zeigen";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // Ktr
            // 
            this.Ktr.FormattingEnabled = true;
            this.Ktr.Items.AddRange(new object[] {
            "SKR 03",
            "SKR 04"});
            this.Ktr.Location = new System.Drawing.Point(63, 27);
            this.Ktr.Name = "Ktr";
            this.Ktr.Size = new System.Drawing.Size(91, 21);
            this.Ktr.TabIndex = 20;
            // 
            // hilfe
            // 
            this.hilfe.Location = new System.Drawing.Point(158, 26);
            this.hilfe.Name = "hilfe";
            this.hilfe.Size = new System.Drawing.Size(23, 23);
            this.hilfe.TabIndex = 21;
            this.hilfe.Text = "?";
            this.hilfe.UseVisualStyleBackColor = true;
            this.hilfe.Click += new System.EventHandler(this.hilfe_Click);
            // 
            // Export
            // 
            this.Export.Location = new System.Drawing.Point(195, 25);
            this.Export.Name = "Export";
            this.Export.Size = new System.Drawing.Size(75, 23);
            this.Export.TabIndex = 22;
            this.Export.Text = "Export";
            this.Export.UseVisualStyleBackColor = true;
            this.Export.Click += new System.EventHandler(this.Export_Click);
            // 
            // Buchungsliste
            // 
            this.AcceptButton = this.Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(318, 151);
            this.Controls.Add(this.Export);
            this.Controls.Add(this.hilfe);
            this.Controls.Add(this.Ktr);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Buchungsliste";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buchungsliste";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
