/*
 * Builds, for each year from von to bis, a folder under the system temp directory holding an
 * index.xml from an embedded template, a fixed DTD and seven semicolon-separated tables filled
 * from the Renverio data. The constructor does all the work. It empties the DLS temp folder, then
 * for each year narrows the von and bis fields to that year, so every Write method selects only
 * that year's months. Each Write method takes its header from the column names of its table in the
 * index XML, adds its data rows and checks them against the column types and maximum lengths given
 * there. The check texts go into errors.txt, and the finished folder is opened at the end.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Reflection;

namespace SyroZa
{

    /// <summary>
    /// Everything happens in the constructor; the private Write methods depend on the three fields
    /// below and are called from there, once per year.
    /// </summary>
    public class DLS
    {
        /// <summary>
        /// Source of all exported values: months with their persons, the wage type dictionary, fst
        /// and programmjahr. The code here only reads from it.
        /// </summary>
        private Renverio renverio;
        /// <summary>
        /// Inclusive year bounds used as a filter by every Write method that walks renverio.monate.
        /// The constructor overwrites both with the current loop year. After a run with von &lt;=
        /// bis, both hold the original bis; with von &gt; bis they keep the values passed in.
        /// </summary>
        private int von;
        private int bis;


        /// <summary>
        /// The years are inclusive; for example, von 2020 and bis 2021 produce the subfolders 2020
        /// and 2021. If von is greater than bis, the old output is still deleted, no year folder is
        /// written and the open call still runs.
        /// </summary>
        public DLS(Renverio renverio, int von, int bis)
        {
            this.renverio = renverio;
            this.von = von;
            this.bis = bis;

            // The folder name is fixed, so every run reuses the same place. Clearing it first
            // keeps folders of years from an earlier run from mixing with the new output.
            string tempFolder = Path.Combine(Path.GetTempPath(), "DLS");
            var dir = new DirectoryInfo(tempFolder);
            // If the folder does not exist, nothing is deleted. Directory.CreateDirectory below
            // creates it together with the year folder. A file that cannot be deleted throws out
            // of the constructor before anything new is written.
            if (dir.Exists)
            {
                foreach (var f in dir.GetFiles())
                    f.Delete();
                // Deletes recursively, so year folders from earlier runs go with their whole
                // contents.
                foreach (var d in dir.GetDirectories())
                    d.Delete(true);
            }

            // Each pass writes a complete, independent set of files for one year. An exception in
            // a later year leaves the folders of earlier years in place.
            for (int jahr = von; jahr <= bis; jahr++)
            {
                // The Write methods read the fields von and bis, so each year folder gets only
                // the data of its own year.
                this.von = this.bis = jahr;
                // The same template is read on every pass. If the resource is missing,
                // ReadIndexXML throws and the constructor stops.
                string indexxml = ReadIndexXML("index_DLS_2021.1.xml");

                string targetFolder = Path.Combine(tempFolder, jahr.ToString());
                Directory.CreateDirectory(targetFolder);
                // index.xml is written with Encoding.UTF8, which writes a byte order mark. The
                // DTD, the CSV files and errors.txt use Encoding.Default, whose code page depends
                // on the runtime and the system settings.
                System.IO.File.WriteAllText(Path.Combine(targetFolder, "index.xml"), indexxml, System.Text.Encoding.UTF8);

                // The returned header is discarded. The call still parses the template, so
                // malformed XML, or a table without a Name or VariableLength child, throws here
                // before the DTD or any CSV file is written.
                GenerateHeaderFromIndexXML(indexxml, "Arbeitnehmerstammdaten");

                // Prüfungs-CD schreiben
                pruefungsCddtd(out string dtd);
                // The DTD text does not depend on the year or on renverio; it is the same on every
                // pass.
                System.IO.File.WriteAllText(Path.Combine(targetFolder, "gdpdu-01-08-2002.dtd"), dtd, System.Text.Encoding.Default);

                // Alle CSV schreiben
                string debugstr = "";
                // Collects the check text of every table. A table without findings adds only a
                // line break, because the check then returns an empty string. With no findings at
                // all, the file holds just seven line breaks.
                string errors = "";
                // Each Write method returns the header line plus its rows as one string and
                // returns its check result through debugstr. The calls share nothing except the
                // von and bis fields, so their order does not change the content.
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"programminfo.csv"), WriteProgramminfoCSV(indexxml, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"arbeitgeberstammdaten.csv"), WriteArbeitgeberstammdatenCSV(indexxml, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"arbeitnehmerstammdaten.csv"), WriteArbeitnehmerstammdatenCSV(indexxml, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"lohnartenstammdaten.csv"), WriteLohnartenstammdatenCSV(indexxml, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"lohnartenabrechnungsdaten.csv"), WriteLohnartenabrechnungsdatenCSV(indexxml, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                // This method has an extra out parameter, debugSum, before the error text.
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"lohnkontendaten.csv"), WriteLohnkontendatenCSV(indexxml, out string debugSum, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"sozialversicherungsdaten.csv"), WriteSozialversicherungsdatenCSV(indexxml, out debugstr), System.Text.Encoding.Default);
                errors += debugstr + "\r\n";
                // errors.txt is written on every pass, even when every check passed.
                System.IO.File.WriteAllText(Path.Combine(targetFolder, $"errors.txt"), errors, System.Text.Encoding.Default);

            }

            // The folder is opened with the system's file browser, or its place is shown.
            Rtf.open(tempFolder);
        }

        /// <summary>
        /// Returns the whole text of an embedded resource. StreamReader detects a byte order mark
        /// and otherwise reads the stream as UTF-8.
        /// </summary>
        private string ReadIndexXML(string filename)
        {
            try
            {
                Assembly a = Assembly.GetExecutingAssembly();
                a.GetManifestResourceNames();
                // The resource name must be "SyroZa.Resources." plus the file name exactly. A
                // missing resource makes GetManifestResourceStream return null, and the resulting
                // exception is wrapped with the template name.
                System.IO.StreamReader s = new System.IO.StreamReader(a.GetManifestResourceStream("SyroZa.Resources." + filename));
                string t = s.ReadToEnd();
                s.Close();
                return t;
            }
            catch (Exception e)
            {
                // The original exception, such as the one caused by a null stream, is kept as the
                // InnerException.
                throw new Exception("DLS.ReadIndexXML : Vorlage \"" + filename + "\" nicht in SyroZa-Resources gefunden.", e);
            }
        }

        /// <summary>
        /// Erzeugen der Datei programminfo.csv
        /// </summary>
        /// <param name="indexxml"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private string WriteProgramminfoCSV(string indexxml, out string errors)
        {
            // Produces the header line and exactly one data row.
            string erg = GenerateHeaderFromIndexXML(indexxml, "Programminfo");

            // The position of each value must match the column order of the Programminfo table in
            // the index XML. The check compares values by position, not by name.
            System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();

            // Apart from the program year and one empty column, every value in this row is fixed
            // text.
            row.Add("RENVATEC GmbH");
            row.Add("Microlobu");
            // The only value taken from renverio.
            row.Add(renverio.programmjahr.ToString());
            row.Add("");
            row.Add("Musterstraße 1, 12345");
            row.Add("Musterstadt");
            row.Add("0000/000000");
            row.Add("technik@hersteller.example");
            row.Add("Hersteller-ID");
            // The same version string that appears in the name of the embedded template.
            row.Add("2021.1");

            // The row has no trailing line break. Because the header ends with CRLF, the file is
            // the header line followed by this single row.
            string erg1 = string.Join(";", row);

            // The boolean result is ignored; only the error text is passed back to the caller.
            CheckXMLAgainstIndexXML(indexxml, "Programminfo", erg1, out errors);

            // If the index XML has no table of this name, the header is empty and the check finds
            // no columns. The file then holds only the data row, and the error text is empty.
            return erg + erg1;
        }


        /// <summary>
        /// Erzeugen der Datei arbeitgeberstammdaten.csv
        /// </summary>
        /// <param name="indexxml"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private string WriteArbeitgeberstammdatenCSV(string indexxml, out string errors)
        {
            // Writes one row for the employer held in renverio.fst.
            string erg = GenerateHeaderFromIndexXML(indexxml, "Arbeitgeberstammdaten");

            Fst fst = renverio.fst;
            System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();

            row.Add(fst.stnr);

            // The three name parts are joined with single spaces, so empty parts leave extra
            // spaces. The text is cut to 60 characters before each & is replaced by "u.", so every
            // & adds one character after the cut.
            string value = fst.ma.name1 + " " + fst.ma.name2 + " " + fst.ma.name3;
            if (value.Length > 60)
                value = value.Substring(0, 60);
            row.Add(value.Replace("&", "u."));

            // Only the street is cut, at 40 characters. The postcode and the town are written as
            // they are.
            value = fst.ma.strasse;
            if (value.Length > 40)
                value = value.Substring(0, 40);
            row.Add(value);

            row.Add(fst.ma.plz);
            row.Add(fst.ma.ort);

            // Linear search through the Finanzaemter list by index. The first entry whose number
            // equals fst.fanr supplies the name. If none matches, fa stays empty and an empty
            // column is written.
            Finanzaemter fae = new Finanzaemter();
            string fanr, faff;
            string fa = "";
            for (int i = 0; i < fae.getNFinanzaemter(); i++)
            {
                fae.getFinanzamtFromIdx(i, out fanr, out faff);
                if (renverio.fst.fanr == fanr)
                {
                    fa = faff;
                    break;
                }
            }
            row.Add(fa);

            // The number itself follows the name found above, and two empty columns close the row.
            row.Add(fst.fanr);
            row.Add("");
            row.Add("");

            string erg1 = string.Join(";", row);

            CheckXMLAgainstIndexXML(indexxml, "Arbeitgeberstammdaten", erg1, out errors);

            return erg + erg1;

        }


        /// <summary>
        /// Writes one row for each person in each month of the selected year. Months follow the
        /// order of renverio.monate; persons follow the key order of each month's dictionary.
        /// </summary>
        private string WriteArbeitnehmerstammdatenCSV(string indexxml, out string errors)
        {
            string erg = GenerateHeaderFromIndexXML(indexxml, "Arbeitnehmerstammdaten");

            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();

            string nr;
            // Only months whose jahr lies within von and bis are used. During the constructor's
            // loop, that means exactly one year.
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].jahr >= von && renverio.monate[i].jahr <= bis)
                {
                    foreach (string pId in renverio.monate[i].personen.Keys)
                    {
                        System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();

                        Person p = renverio.monate[i].personen[pId];

                        row.Add(renverio.monate[i].jahr.ToString());
                        row.Add(renverio.monate[i].monat.ToString());
                        row.Add("");    // Hinweise_Jahr
                        row.Add("");
                        row.Add("");    // Zusätzliche_Gruppen

                        // If p.nr is empty, nr is still empty here, so the result is the person's
                        // name alone. That is the same fallback the other tables use.
                        nr = p.nr;
                        if (p.nr.Length < 1)
                            nr += p.name;   // Personalnummer max 12stellig

                        row.Add(nr);
                        row.Add(p.IdNr);
                        row.Add(p.anschrift.vorname);
                        row.Add(p.anschrift.name1);
                        row.Add(p.gebname);
                        row.Add(p.anschrift.titel);
                        row.Add(p.anschrift.strasse);
                        row.Add(p.anschrift.plz);
                        row.Add(p.anschrift.ort);
                        row.Add(p.anschrift.land);
                        // Dates use the fixed pattern dd.MM.yyyy, for example 05.03.1980. The dots
                        // are literal characters, so the culture does not change them.
                        row.Add(p.geburtstag.ToString("dd.MM.yyyy"));
                        row.Add(p.maennlich ? "männlich" : "weiblich");
                        row.Add(p.bankGehalt.institute);
                        row.Add("");    // Bankleitzahl
                        // Spaces are removed first, so "IBAN: DE12 3456" becomes "IBAN:DE123456"
                        // and then "DE123456" after the prefix is removed.
                        nr = p.bankGehalt.account.Replace(" ", "");
                        nr = nr.Replace("IBAN:", "");
                        row.Add(nr);    // Kontonummer
                        row.Add(p.an.eintritt.ToString("dd.MM.yyyy"));
                        // A DateTime left at its default value has the year 1. It is treated as
                        // having no exit date and gives an empty column.
                        if (p.an.austritt.Year == 1)
                            row.Add("");
                        else
                            row.Add(p.an.austritt.ToString("dd.MM.yyyy"));
                        row.Add("");    // Letzte_Änderung_Alle_Stammdaten
                        row.Add("");    // Letzte_Änderung_Alle_Steuerrelevanten_Stammdaten
                        row.Add("");    // Letzte_Änderung_Alle_RV
                        row.Add("");    // Letzte_Änderung_Alle_KV
                        row.Add("");    // Letzte_Änderung_Alle_Monatsdaten
                        // Tax class 7 is written as 0; every other value is written as its number.
                        if (p.an.stkl == 7)
                            row.Add("0");
                        else
                            row.Add(p.an.stkl.ToString());
                        row.Add(p.an.religion.ToString());
                        row.Add(p.an.religionEhegatte.ToString());
                        row.Add(p.an.kifb.ToString());
                        // From here on, several columns always get the same text no matter what
                        // the person data say.
                        row.Add("ub");  // Familienstand
                        row.Add("");    // ErlaeuterungKennzeichenFamilienstand
                        row.Add("");    // DatumFamilienstandSeit
                        row.Add("nein");    // schwerbehindert
                        row.Add("");    // Behinderung-Merker
                        row.Add("");    // Datum Allein Erziehend Seit
                        row.Add("");    // Datum Behinderung Seit
                        // tabelleB chooses between the letters B and A.
                        if (p.an.tabelleB)
                            row.Add("B");
                        else
                            row.Add("A");
                        row.Add("");    // Versorgung
                        // Builds a key from the first six characters of taetigkeit, or five spaces
                        // when it is shorter, followed by the first character of each of b1 to b4,
                        // or a space when one is empty. For example, "1234567" with "1", "", "2"
                        // and "3" gives "1234561 23". The result is 10 characters long in the
                        // first case and 9 in the second.
                        nr = "";
                        if (p.an.taetigkeit.Length >= 6)
                            nr = p.an.taetigkeit.Substring(0, 6);
                        else
                            nr = "     ";
                        if (p.an.b1.Length > 0)
                            nr += p.an.b1.Substring(0, 1);
                        else
                            nr += " ";
                        if (p.an.b2.Length > 0)
                            nr += p.an.b2.Substring(0, 1);
                        else
                            nr += " ";
                        if (p.an.b3.Length > 0)
                            nr += p.an.b3.Substring(0, 1);
                        else
                            nr += " ";
                        if (p.an.b4.Length > 0)
                            nr += p.an.b4.Substring(0, 1);
                        else
                            nr += " ";
                        row.Add(nr);    // Beitragsgruppenkurzschluessel
                        // IBAN and BIC are written with all spaces removed.
                        row.Add(p.bankGehalt.iban.Replace(" ", ""));
                        row.Add(p.bankGehalt.bic.Replace(" ", ""));
                        // Sixteen empty columns that keep the following values at their positions
                        // in the table.
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        // Only a factor greater than zero is written; zero or a negative value
                        // gives an empty column.
                        if (p.an.faktor > 0)
                            row.Add(p.an.faktor.ToString());
                        else
                            row.Add("");
                        // Eleven empty trailing columns.
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");
                        row.Add("");

                        rows.Add(string.Join(";", row));
                    }
                }
            }
            // Rows are joined with CRLF without a trailing one. If no month lies in the range,
            // erg1 is empty and the file holds only the header.
            string erg1 = string.Join("\r\n", rows);
            
            // Only the data rows are checked, without the header, so row numbers in the error text
            // start at 0 with the first data row.
            CheckXMLAgainstIndexXML(indexxml, "Arbeitnehmerstammdaten", erg1, out errors);

            return erg + erg1;
        }


        /// <summary>
        /// Writes one row per entry in renverio.lohnarten. This list is not filtered by year; only
        /// the two period columns depend on the selected months.
        /// </summary>
        private string WriteLohnartenstammdatenCSV(string indexxml, out string errors)
        {
            string erg = GenerateHeaderFromIndexXML(indexxml, "Lohnartenstammdaten");
            // Both stay empty if no month lies in the range, and every wage type row then gets two
            // empty period columns.
            string minAbrPeriod = "";
            string maxAbrPeriod = "";

            // Erstelle minimaler und maximaler Abrechnungszeitraum
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].jahr >= von && renverio.monate[i].jahr <= bis)
                {
                    // The start comes from the first matching month in list order and is not
                    // zero-padded. For example, month 3 of 2021 gives "01.3.2021".
                    if (minAbrPeriod == "")
                        minAbrPeriod = "01." + renverio.monate[i].monat.ToString() + "." + renverio.monate[i].jahr.ToString();

                    // The end is the last day of the last matching month in list order: February
                    // 2021 becomes 01.02.2021, then 01.03.2021, then 28.02.2021. A monat outside 1
                    // to 12 makes the DateTime constructor throw.
                    DateTime c = new DateTime(renverio.monate[i].jahr, renverio.monate[i].monat, 1);
                    c = c.AddMonths(1);
                    c = c.AddDays(-1);
                    maxAbrPeriod = c.ToString("dd.MM.yyyy");
                }
            }

            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
            // The first column is written from l.key, not from the dictionary key used for the
            // lookup.
            foreach (int key in renverio.lohnarten.Keys)
            {
                Lohnart l = renverio.lohnarten[key];
                System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();

                row.Add(l.key.ToString());
                row.Add(minAbrPeriod);
                row.Add(maxAbrPeriod);
                // The name is cut to 40 characters before each % is replaced by " Prz", so every %
                // adds three characters after the cut.
                string name = l.name;
                if (name.Length > 40)
                    name = name.Substring(0, 40);
                row.Add(name.Replace("%", " Prz"));
                // Zugang gives "0" and Abzug gives "2". Every other type also gives "0".
                row.Add((l.typ == Lohnart.Typ.Zugang) ? "0" : ((l.typ == Lohnart.Typ.Abzug) ? "2" : "0"));
                row.Add("");    // Lohnartengruppe
                // The first flag that is set decides the code, in the order stpfl, frwKV, mutter,
                // lstfrFahrten, pauschFahrten, verpflegung, doppelt. For example, a type with both
                // stpfl and mutter gets "3". Without any of these flags, both remaining branches
                // write "0".
                if (l.stpfl)
                    row.Add("3");
                else if (l.frwKV)
                    row.Add("24");
                else if (l.mutter)
                    row.Add("15");
                else if (l.lstfrFahrten)
                    row.Add("17");
                else if (l.pauschFahrten)
                    row.Add("18");
                else if (l.verpflegung)
                    row.Add("20");
                else if (l.doppelt)
                    row.Add("21");
                else if (l.steuer > Lohnart.Steuer.Freibetrag)
                    row.Add("0");
                else
                    row.Add("0");
                row.Add("ja");  // Lohnkontenrelevant
                // Mirrors stpfl, the same flag that gives code 3 above.
                if (l.stpfl)
                    row.Add("ja");
                else
                    row.Add("nein"); // Lohnsteuerpflichtig
                row.Add(l.versorgung ? "ja" : "nein");    // Kennzeichen Versorgungsbezug nach § 19 Abs 2 EStG
                // Thirty fixed "nein" columns complete the row.
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");
                row.Add("nein");

                // Inserting at index 0 writes the wage types in reverse order of
                // renverio.lohnarten.Keys.
                rows.Insert(0, string.Join(";", row));
            }

            string erg1 = string.Join("\r\n", rows);

            CheckXMLAgainstIndexXML(indexxml, "Lohnartenstammdaten", erg1, out errors);

            return erg + erg1;

        }


        /// <summary>
        /// Erzeugen der Datei lohnartenabrechnungsdaten.csv
        /// </summary>
        /// <param name="indexxml"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private string WriteLohnartenabrechnungsdatenCSV(string indexxml, out string errors)
        {
            // Writes one row for every posting with a non-zero wage type of every person in every
            // month of the selected year.
            string erg = GenerateHeaderFromIndexXML(indexxml, "Lohnartenabrechnungsdaten");
            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();

            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].jahr >= von && renverio.monate[i].jahr <= bis)
                {
                    Monat m = renverio.monate[i];
                    foreach (string pId in m.personen.Keys)
                    {
                        Person p = m.personen[pId];
                        foreach (Gehaltsposten g in p.an.bezuege)
                        {
                            // Postings with wage type 0 are skipped. Every other lohnart must
                            // exist as a key in renverio.lohnarten, or the indexer throws.
                            if (g.lohnart != 0)
                            {
                                System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();
                                // The year and month are followed by five empty columns before the
                                // personnel number.
                                row.Add(renverio.monate[i].jahr.ToString());
                                row.Add(renverio.monate[i].monat.ToString());
                                row.Add("");    // Hinweise_Jahr
                                row.Add("");
                                row.Add("");    // Zusätzliche_Gruppen
                                row.Add("");
                                row.Add("");

                                string nr = p.nr;
                                // Falls back to the person's name when the personnel number is
                                // empty.
                                if (p.nr.Length < 1)
                                    nr = p.name;   // Personalnummer max 12stellig

                                row.Add(nr);
                                row.Add(p.IdNr);
                                row.Add(g.lohnart.ToString());
                                // The name is looked up in the master data for every posting. It
                                // is cut and its % replaced the same way as in
                                // lohnartenstammdaten.csv, so both tables show the same text.
                                nr = renverio.lohnarten[g.lohnart].name;
                                if (nr.Length > 40)
                                    nr = nr.Substring(0, 40);
                                row.Add(nr.Replace("%", " Prz"));
                                // The starting "0" is always replaced. A taxable type gives "2",
                                // or "3" if sonst is also set. A non-taxable type with one of the
                                // Pausch rates gives "4", and anything else gives "1". For
                                // example, stpfl false with Pausch25 gives "4".
                                nr = "0";
                                if (renverio.lohnarten[g.lohnart].stpfl == true && renverio.lohnarten[g.lohnart].sonst == false)
                                    nr = "2";
                                else if (renverio.lohnarten[g.lohnart].stpfl == true && renverio.lohnarten[g.lohnart].sonst == true)
                                    nr = "3";
                                else if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch30 ||
                                    renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch25 ||
                                    renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch20 ||
                                    renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch15 ||
                                    renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch5 ||
                                    renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch2)
                                    nr = "4";
                                else
                                    nr = "1";
                                row.Add(nr);
                                row.Add("");
                                row.Add("");    // 26.1.6 Kennzeichen Maßeinheit Art der im Gehaltskonto zurückbehaltenen Menge
                                row.Add("");
                                row.Add("");
                                row.Add(g.betrag.ToString());
                                // The rate column holds the number in the enum name times 100; for
                                // example, Pausch25 gives "2500" and Pausch2 gives "200". Other
                                // tax kinds leave the column empty.
                                if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch30)
                                    row.Add("3000");
                                else if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch25)
                                    row.Add("2500");
                                else if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch20)
                                    row.Add("2000");
                                else if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch15)
                                    row.Add("1500");
                                else if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch5)
                                    row.Add("500");
                                else if (renverio.lohnarten[g.lohnart].steuer == Lohnart.Steuer.Pausch2)
                                    row.Add("200");
                                else
                                    row.Add("");    // Steueranteile Leer vereinbar mit 0

                                // Rows keep the order month, then person, then the order of the
                                // postings in bezuege.
                                rows.Add(string.Join(";", row));
                            }
                        }
                    }
                }
            }

            string erg1 = string.Join("\r\n", rows);
            
            CheckXMLAgainstIndexXML(indexxml, "Lohnartenabrechnungsdaten", erg1, out errors);

            return erg + erg1;

        }


        /// <summary>
        /// Writes the wage account rows for each person, taken only from the month chosen by the
        /// rule below.
        /// </summary>
        private string WriteLohnkontendatenCSV(string indexxml, out string debugSum, out string errors)
        {
            string erg = GenerateHeaderFromIndexXML(indexxml, "Lohnkontendaten");
            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();


            System.Collections.Generic.List<string> all = new System.Collections.Generic.List<string>();

            string pid;
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].jahr >= von && renverio.monate[i].jahr <= bis)
                {
                    // Annual wage account rows are produced only for December and for the last
                    // month held in renverio.monate, so one year yields at most one set per person.
                    if (renverio.monate[i].monat == 12 || (renverio.monate[i].jahr == renverio.monate.letzter.jahr && renverio.monate[i].monat == renverio.monate.letzter.monat))
                    {
                        // For each person in that month, buildWerte returns a summary Lstform and
                        // fills lsts with the per-month records. Each record becomes one row.
                        Monat m = renverio.monate[i];
                        foreach (string key in m.personen.Keys)
                        {
                            Person p = m.personen[key];
                            System.Collections.ArrayList lsts = new System.Collections.ArrayList();
                            // vonjahr and bisjahr are passed as 0 to buildWerte; the per-month
                            // records are returned in lsts.
                            int vonjahr = 0;
                            int bisjahr = 0;

                            // lstform supplies only buchstabeU, which is the same on every row of
                            // the person. All other values come from the records l.
                            Lstform lstform = Lstform.buildWerte(renverio, m, p, out lsts, vonjahr, bisjahr);

                            // bei Entlassung im AJ, keine Anj-Daten vorhanden,
                            // keine Monatssätze
                            if (lsts.Count == 0) continue;

                            // ArrayList.ToArray with a type throws InvalidCastException if any
                            // element of lsts is not a Lstform.
                            foreach (Lstform l in lsts.ToArray(typeof(Lstform)))
                            {
                                System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();

                                // The start and end of the period are both taken from l.anj, so
                                // each row covers a single month.
                                row.Add(l.anj.jahr.ToString());     // Abrechnungszeitraum - Jahr Beginn
                                row.Add(l.anj.monat.ToString());    // Abrechnungszeitraum - Monat Beginn
                                row.Add(l.anj.jahr.ToString());     // Abrechnungszeitraum - Jahr Ende
                                row.Add(l.anj.monat.ToString());    // Abrechnungszeitraum - Monat Ende

                                row.Add(""); // Hinweise - Jahr
                                row.Add(""); // Hinweise - Monat

                                row.Add(""); // Zusätzliche Gruppierungsmerkmale

                                // Same personnel number fallback as in the other tables.
                                pid = p.nr;
                                if (p.nr.Length < 1)
                                    pid = p.name;   // Personalnummer max 12stellig
                                row.Add(pid);
                                row.Add(p.IdNr);        // Interne IdNr

                                row.Add(lstform.buchstabeU.ToString());     // Buchstabe für das AN-Verhältnis (bei unterjähr. Wechsel in und aus nicht sv-pflichtiger Beschäftigung)
                                row.Add("");    // Information Ausfallstunden
                                row.Add("");    // Recycling
                                row.Add("");    // Merkm. Gesetzl. UV
                                row.Add("");    // Merkm. Gesetzl. RV

                                row.Add(""); // Merkmael. Befreii. RV
                                // Below tax class 7, the taxable wage is written. Class 7 leaves
                                // this column empty and fills the pausch2 columns further down
                                // instead, and a class above 7 fills neither.
                                if (l.anj.stkl < 7)
                                    row.Add(l.anj.stpfl.ToString());     // Steuerpflichtiges Arbeitsentgelt für die laufende Lohnsteuerberechnung
                                else
                                    row.Add("");    // Steuerpflichtiges Arbeitseinkommen Pausch2

                                row.Add(l.anj.lst.ToString());  // Lohn in Lohnsteuerklasse
                                row.Add(l.anj.solz.ToString());  // Lohn in Solidaritätszuschlag
                                row.Add(l.anj.kist.ToString());  // Lohn in Kirchensteuer
                                row.Add(l.kisteheg.ToString());  // Lohn in Kirchensteuer Ehegatte
                                row.Add(l.versBez.ToString());   // Lohn in Versorgungsbezug

                                row.Add("");    // Berücksichtigungsfähiger Freibetrag
                                row.Add("");    // Steuer auf sonstige Bezüge-Summe
                                row.Add("");    // Beitragspfl.Brutto
                                row.Add("");    // Arbeitsentgelt AV
                                row.Add("");    // Arbeitsentgelt RV

                                row.Add("");    // Arbeitsentgelt RV-Bund
                                row.Add(l.kug.ToString());   // Kurzarbeitergeld

                                row.Add(l.dba.ToString());   // DBA
                                row.Add(l.ate.ToString());   // Altersentlastungsbetrag
                                row.Add(l.lstfr.ToString()); // Fahrtkostenersatz
                                row.Add(l.pausch.ToString());    // Pauschale Lohnsteuer
                                row.Add("");    // Schichtzuschläge
                                row.Add(l.spesen.ToString());    // Verpflegungsmehraufwendungen
                                row.Add(l.dopp.ToString());  // Doppelte Haushaltsführung

                                // Needs bgs to have at least two characters, otherwise indexing
                                // throws. A second character other than '0' fills the regular
                                // pension columns. A '0' there, together with a vsw whose bn is
                                // longer than 6 characters, fills the part-time pair instead. For
                                // example, "1111" uses the first pair, and "1011" with bn
                                // "1234567" uses the second, so at most one pair is filled per
                                // row.
                                if (p.an.bgs[1] != '0') 
                                    row.Add(l.anj.rv_ag.ToString());  // Rentenversicherung AG (bis 2022)
                                else
                                    row.Add("");

                                if (p.an.bgs[1] == '0' && p.vsw != null && p.vsw.bn.Length > 6)
                                    row.Add(l.anj.rv_ag.ToString());  // Rentenversicherung AG aus Teilzeit bei alterteilzeit
                                else
                                    row.Add("");

                                if (p.an.bgs[1] != '0') 
                                    row.Add(l.anj.rv.ToString());     // Rentenversicherung AN (bis 2022)
                                else
                                    row.Add("");

                                if (p.an.bgs[1] == '0' && p.vsw != null && p.vsw.bn.Length > 6)
                                    row.Add(l.anj.rv.ToString());     // Rentenversicherung AN aus Teilzeit bei alterteilzeit
                                else
                                    row.Add("");

                                // A single column with the sum of the three subsidy values.
                                row.Add((l.zugekv + l.zugepv + l.zuprkv).ToString());    // Zuschuß zur freiwilligen KV/PV

                                row.Add(l.anj.kv_ag.ToString());  // Krankenversicherung AG
                                row.Add("");    // Krankenversicherung AG aus EsGelteltenUHV
                                row.Add(l.anj.pv_ag.ToString());  // Pflegeversicherung AG
                                row.Add(l.anj.kv.ToString());     // Krankenversicherung AN
                                row.Add(l.anj.pv.ToString());     // Pflegeversicherung AN
                                row.Add(l.anj.av.ToString());     // Arbeitslosenversicherung AN
                                row.Add(l.privkv.ToString());   // Krankenversicherung priv
                                row.Add("");    // Pflegeversicherung priv

                                row.Add("");    // Einmalzahlungen AV
                                row.Add("");    // Einmalzahlungen RV
                                row.Add("");    // Einmalzahlungen KV
                                row.Add("");    // Einmalzahlungen PV
                                row.Add("");    // Beitragspflichtiges Entgelt TV
                                row.Add("");    // Hilfebedarfsgruppenschlüssel
                                row.Add("");    // Reststundenden Den Monatsstunden (nur BaW-intern)
                                row.Add("");    // Nochne Stunden
                                row.Add("");    // Nachtzuschlag Stfr.

                                // Only tax class 7 fills these two columns: pausch2 itself and 2
                                // percent of it, so a pausch2 of 1000 gives 20.
                                if (l.anj.stkl == 7)
                                {
                                    row.Add(l.anj.pausch2.ToString());    // barl 2% AG
                                    row.Add((l.anj.pausch2 * 2 / 100).ToString());    // Kirchensteuer aus Pausch2
                                } 
                                else
                                {
                                    row.Add("");    // barl 2% AG
                                    row.Add("");    // Kirchensteuer aus Pausch2
                                }

                                row.Add("");    // Hochrechnung_Stunden
                                row.Add("");    // VBL-Umlagesatz
                                row.Add("");    // zweispaltige Umlage Pflichtversicherte
                                row.Add("");    // VBL-Summe
                                row.Add("");    // SumEntgelt9.3
                                // The day count comes from l.anj, like the other insurance values.
                                row.Add(l.anj.sttage.ToString());   // Tage für AV und SV
                                row.Add("");    // Altersgrenze-31

                                row.Add(l.anj.calcNetto.ToString());    // Netto
                                row.Add("");    // ELStAM_Info_Flag
                                row.Add("");    // ELStAM_Aktien_optionen

                                rows.Add(string.Join(";", row));
                            }
                        }
                    }
                }
            }

            // debugSum is built from the list all.
            debugSum = String.Join("\r\n", all);

            // As in the other tables, rows are joined with CRLF and not terminated, and an empty
            // selection leaves only the header.
            string erg1 = string.Join("\r\n", rows);

            CheckXMLAgainstIndexXML(indexxml, "Lohnkontendaten", erg1, out errors);

            return erg + erg1;
        }

        /// <summary>
        /// Writes one social insurance row per person per month in the selected year.
        /// </summary>
        private string WriteSozialversicherungsdatenCSV(string indexxml, out string errors)
        {
            string erg = GenerateHeaderFromIndexXML(indexxml, "Sozialversicherungsdaten");
            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();

            string nr;
            for (int i = 0; i < renverio.monate.Count; i++)
            {
                if (renverio.monate[i].jahr >= von && renverio.monate[i].jahr <= bis)
                {
                    Monat m = renverio.monate[i];
                    foreach (string key in m.personen.Keys)
                    {
                        Person p = m.personen[key];
                        System.Collections.Generic.List<string> row = new System.Collections.Generic.List<string>();

                        row.Add(renverio.monate[i].jahr.ToString());
                        row.Add(renverio.monate[i].monat.ToString());
                        row.Add("");    // Hinweise_Jahr
                        row.Add("");
                        row.Add("");    // Zusätzliche_Gruppen
                        // Same personnel number fallback as in the other tables.
                        nr = p.nr;
                        if (p.nr.Length < 1)
                            nr = p.name;   // Personalnummer max 12stellig
                        row.Add(nr);
                        row.Add(p.IdNr);
                        // The insurance number is written with all spaces removed. bgs below is
                        // written unchanged.
                        row.Add(p.rvsnr.Replace(" ", ""));
                        row.Add(p.an.pgs.ToString());
                        row.Add(p.an.bgs);
                        // Unlike the key in arbeitnehmerstammdaten.csv, this one takes only five
                        // characters of taetigkeit. For example, "1234567" with b1 to b4 "1", "2",
                        // "3", "4" gives "123451234". A shorter taetigkeit gives five spaces plus
                        // the four characters, so the key is 9 characters long either way.
                        nr = "";
                        if (p.an.taetigkeit.Length >= 5)
                            nr = p.an.taetigkeit.Substring(0, 5);
                        else
                            nr = "     ";
                        if (p.an.b1.Length > 0)
                            nr += p.an.b1.Substring(0, 1);
                        else
                            nr += " ";
                        if (p.an.b2.Length > 0)
                            nr += p.an.b2.Substring(0, 1);
                        else
                            nr += " ";
                        if (p.an.b3.Length > 0)
                            nr += p.an.b3.Substring(0, 1);
                        else
                            nr += " ";
                        if (p.an.b4.Length > 0)
                            nr += p.an.b4.Substring(0, 1);
                        else
                            nr += " ";
                        row.Add(nr);
                        // Empty columns surround the health insurance fund and the day count.
                        row.Add("");
                        row.Add("");
                        row.Add(p.an.kkasse);
                        row.Add("");
                        row.Add(p.an.svtage.ToString());
                        row.Add("");

                        rows.Add(string.Join(";", row));
                    }
                }
            }

            string erg1 = string.Join("\r\n", rows);

            CheckXMLAgainstIndexXML(indexxml, "Sozialversicherungsdaten", erg1, out errors);

            return erg + erg1;
        }


        /// <summary>
        /// Returns a fixed DTD text that does not depend on the instance, the year or renverio. It
        /// is written next to every index.xml.
        /// </summary>
        public static void pruefungsCddtd(out string dtd)
        {
            dtd = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
                "<!--Versions available:\n" +
                "1.1 (August-01-2002)\n" +
                "-->\n" +
                "\n" +
                "<!-- Start Simple Types -->\n" +
                "\n" +
                "<!-- Supplementary Vocabulary -->\n" +
                "<!ELEMENT Version (#PCDATA)>\n" +
                "<!ELEMENT Location (#PCDATA)>\n" +
                "<!ELEMENT Comment (#PCDATA)>\n" +
                "<!ELEMENT Length (#PCDATA)>\n" +
                "<!ELEMENT References (#PCDATA)>\n" +
                "<!ELEMENT From (#PCDATA)>\n" +
                "<!ELEMENT To (#PCDATA)>\n" +
                "\n" +
                "<!-- Specifying a maximum length for a VariableLength column can\n" +
                "     reduce a VariableLength tables' import time. If MaxLength\n" +
                "\t is not specified then we parse URL to determine the MaxLength\n" +
                "\t for each column.\n" +
                "\t\n" +
                "\t * Only applies to VariableLength tables. -->\n" +
                "<!ELEMENT MaxLength (#PCDATA)>\n" +
                "\n" +
                "<!-- Specifies which character (if any) encapsulates a\n" +
                "     VariableLength AlphaNumeric column.\n" +
                "\t\n" +
                "\t Doublequote is the default TextEncapsulator \"\n" +
                "\t\n" +
                "\t * Only applies to VariableLength tables. (Optional) -->\n" +
                "<!ELEMENT TextEncapsulator (#PCDATA)>\n" +
                "\n" +
                "<!-- Specifies how many\tdigits appear to the right of the decimal symbol.\n" +
                "\n" +
                "\t CAUTION: Results are undefined when importing numeric data with\n" +
                "\t          greater Accuracy than the Accuracy defined in index.xml\t\t\t\n" +
                "\t\t\t\n" +
                "\t\t\t  For example trying to import the value 1000,25 with an\n" +
                "\t\t\t  accuracy of 0 might result in 1000 or an error. This\n" +
                "\t\t\t  behavior is specific to the implementation.\n" +
                "\t\n" +
                "\t Zero is the default Accuracy '0' (Optional)\t \t\n" +
                "-->\n" +
                "<!ELEMENT Accuracy (#PCDATA)>\n" +
                "\n" +
                "<!-- The decimal place is not always stored with numbers. If each number\n" +
                "     is supposed to have decimal places use ImpliedAccuracy -->\n" +
                "<!ELEMENT ImpliedAccuracy (#PCDATA)>\n" +
                "\n" +
                "<!-- Enables you to change how GDPdU displays dates.\n" +
                "\t DD.MM.YYYY is the default Format -->\n" +
                "<!ELEMENT Format (#PCDATA)>\n" +
                "\n" +
                "<!-- Specifies the symbol that indicates decimal values.\n" +
                "     Comma is the default DecimalSymbol. ','\n" +
                "\t Specified once per Table. -->\n" +
                "<!ELEMENT DecimalSymbol (#PCDATA)>\n" +
                "\n" +
                "<!-- Specifies the symbol that groups the digits in large numbers.\n" +
                "     Dot is the default DigitGroupingSymbol or ThousandsSeperator. '.'\n" +
                "\t Specified once per Table -->\n" +
                "<!ELEMENT DigitGroupingSymbol (#PCDATA)>\n" +
                "\n" +
                "<!-- Command(s) are executed in the following manner\n" +
                "      * before the import process\n" +
                "\t  * after the import process\n" +
                "\t  * before a Media is imported\n" +
                "\t  * after a Media is imported\n" +
                "-->\n" +
                "<!ELEMENT Command (#PCDATA)>\n" +
                "\n" +
                "<!-- Only the file protocol is supported at this time.\n" +
                "\n" +
                "     * The standard uses relative URLs.\n" +
                "       \t\n" +
                "\t Absolute URLs are not allowed. The following are all invalid:\n" +
                "\t * http://www.somewhere.com/data/Accounts.dat\n" +
                "\t * ftp://ftp.somewhere.com/data/Accounts.dat\n" +
                "\t * file://localhost/Accounts.dat\n" +
                "     * file:///Accounts.dat\n" +
                "\t\n" +
                "\t The following are valid examples\n" +
                "\t  * Accounts.dat\t\n" +
                "      * data/Accounts.dat\n" +
                "      * data/january/Accounts.dat\n" +
                "      * ../Accounts.dat\n" +
                "-->\n" +
                "<!ELEMENT URL (#PCDATA)>\n" +
                "\n" +
                "<!-- Textual description of specified element (Optional) -->\n" +
                "<!ELEMENT Description (#PCDATA)>\n" +
                "\n" +
                "<!-- The logical name of specified element.\n" +
                "     Sometimes referred to business name.\n" +
                "\t\n" +
                "\t If missing, URL will be used in place of Name. -->\n" +
                "<!ELEMENT Name (#PCDATA)>\n" +
                "\n" +
                "<!-- Y2K Window Any year before Epoch is 2000+\n" +
                "     Default value 30.  -->\n" +
                "<!ELEMENT Epoch (#PCDATA)>\n" +
                "\n" +
                "<!-- Element(s) that separate columns or records.\n" +
                "     Semicolon is the default ColumnDelimiter. ';'\n" +
                "\t CRLF or &#13;&#10; is the default RecordDelimiter. -->\n" +
                "<!ELEMENT ColumnDelimiter (#PCDATA)>\n" +
                "<!ELEMENT RecordDelimiter (#PCDATA)>\n" +
                "\n" +
                "<!-- The number of bytes skipped before reading of URL commences.\n" +
                "     Zero is the default when not specified. '0'\n" +
                "-->\n" +
                "<!ELEMENT SkipNumBytes (#PCDATA)>\n" +
                "\n" +
                "<!-- End Simple Types -->\n" +
                "<!-- Start Complex Types -->\n" +
                "<!-- Self-explanatory -->\n" +
                "<!ELEMENT Range (From, (To | Length)?)>\n" +
                "<!ELEMENT FixedRange (From, (To | Length))>\n" +
                "\n" +
                "<!-- The document element -->\n" +
                "<!ELEMENT DataSet (Version, DataSupplier?, Command*, Media+, Command*)>\n" +
                "\n" +
                "<!-- Supported datatypes (mandatory) -->\n" +
                "<!ELEMENT AlphaNumeric EMPTY>\n" +
                "<!ELEMENT Date (Format?)>\n" +
                "<!ELEMENT Numeric ((ImpliedAccuracy | Accuracy)?)>\n" +
                "\n" +
                "<!-- Supported codepages:\n" +
                "     Be careful to explicitly define RecordDelimiter when using\n" +
                "\t a non-default codepage.\n" +
                "\n" +
                "     ANSI is the default codepage when not specified -->\n" +
                "<!ELEMENT ANSI EMPTY>\n" +
                "<!ELEMENT Macintosh EMPTY>\n" +
                "<!ELEMENT OEM EMPTY>\n" +
                "<!ELEMENT UTF16 EMPTY>\n" +
                "<!ELEMENT UTF7 EMPTY>\n" +
                "<!ELEMENT UTF8 EMPTY>\n" +
                "\n" +
                "<!-- Supported file formats:\n" +
                "     FixedLength\n" +
                "\t VariableLength -->\n" +
                "<!ELEMENT FixedLength ((Length | RecordDelimiter)?, ((FixedPrimaryKey+, FixedColumn*) | (FixedColumn+)), ForeignKey*)>\n" +
                "<!ELEMENT FixedColumn (Name, Description?, (Numeric | AlphaNumeric | Date), Map*, FixedRange)>\n" +
                "<!ELEMENT FixedPrimaryKey (Name, Description?, (Numeric | AlphaNumeric | Date), Map*, FixedRange)>\n" +
                "<!ELEMENT VariableLength (ColumnDelimiter?, RecordDelimiter?, TextEncapsulator?, ((VariablePrimaryKey+, VariableColumn*) | (VariableColumn+)), ForeignKey*)>\n" +
                "<!ELEMENT VariableColumn (Name, Description?, (Numeric | (AlphaNumeric, MaxLength?) | Date), Map*)>\n" +
                "<!ELEMENT VariablePrimaryKey (Name, Description?, (Numeric | (AlphaNumeric, MaxLength?) | Date), Map*)>\n" +
                "\n" +
                "<!-- Description of the entity supplying the data. (Optional) -->\n" +
                "<!ELEMENT DataSupplier (Name, Location, Comment)>\n" +
                "\n" +
                "<!-- The first Media will contain index.xml. Importing will process each media listed -->\n" +
                "<!ELEMENT Media (Name, Command*, Table+, Command*)>\n" +
                "\n" +
                "<!-- Elements common to FixedLength & VariableLength are propagated to Table. -->\n" +
                "<!ELEMENT Table (URL, Name?, Description?, Validity?, (ANSI | Macintosh | OEM | UTF16 | UTF7 | UTF8)?, (DecimalSymbol, DigitGroupingSymbol)?, SkipNumBytes?, Range?, Epoch?, (VariableLength | FixedLength))>\n" +
                "\n" +
                "<!-- ForeignKeys denote joins or relationships between tables.\n" +
                "     To successfully join two tables make sure both the PrimaryKey\n" +
                "\t and the referenced column (foreignkey) are of the same datatype.\n" +
                "\t Results are undefined when joining two tables with different\n" +
                "\t key datatypes. Most likely an error will occur. -->\n" +
                "<!ELEMENT ForeignKey (Name+, References)>\n" +
                "\n" +
                "<!-- Maps AlphaNumeric columns from 'From' to 'To'\n" +
                "     ie. From         To\n" +
                "\t     ============ =============\n" +
                "\t\t True         1\n" +
                "\t\t True         -1\n" +
                "\t\t False        0\n" +
                "\t\t\n" +
                "\t Basically, a map is an associative container.\t\t\n" +
                "\t\n" +
                "\t The standard implementation only supports\n" +
                "\t AlphaNumeric datatypes. The following\n" +
                "\t conversions are NOT supported.\n" +
                "\t\n" +
                "\t Numeric      -> AlphaNumeric\n" +
                "\t Date         -> AlphaNumeric\n" +
                "\t AplhaNumeric -> Date\n" +
                "\t AlphaNumeric -> Numeric\t \t \t\n" +
                "-->\n" +
                "<!ELEMENT Map (Description?, From, To)>\n" +
                "\n" +
                "<!-- Documentation for table validity. -->\n" +
                "<!ELEMENT Validity (Range, Format?)>\n" +
                "\n" +
                "<!-- End Complex Types -->\n";

            // The literal contains only \n line ends, so each becomes a single CRLF and no \r is
            // doubled.
            dtd = dtd.Replace("\n", "\r\n");

        }



        /// <summary>
        /// Parses the index XML on every call. It collects the Name of every child of
        /// VariableLength in each Table whose Name matches TableName, ignoring case. If several
        /// tables match, all their names are joined into one header. Every VariableLength child is
        /// treated as a column, so a child without a Name element, such as a delimiter or a comment
        /// node, makes SelectSingleNode return null and throws.
        /// </summary>
        public static string GenerateHeaderFromIndexXML(string indexxml, string TableName)
        {

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(indexxml);

            XmlNodeList Tables = doc.GetElementsByTagName("Table");
            string temp = "";
            foreach (XmlNode node in Tables)
            {
                if (node.SelectSingleNode("Name").InnerText.ToLower() == TableName.ToLower())
                {
                    foreach (XmlNode columnnode in node.SelectSingleNode("VariableLength").ChildNodes)
                    {
                        temp += columnnode.SelectSingleNode("Name").InnerText + ";";
                    }
                }
            }
            // Removes the separator after the last name and adds CRLF only when a column was
            // found. For example, columns A and B give "A;B" plus CRLF; an unknown table gives an
            // empty string.
            if (temp.EndsWith(";"))
                temp = temp.Substring(0, temp.Length - 1);
            if (temp.Length > 0)
                temp += "\r\n"; // Windows Zeilenumbruch

            return temp;
        }


        /// <summary>
        /// prüft TableContents gegen indexxml. true für: übereinstimmung
        /// </summary>
        /// <param name="indexxml"></param>
        /// <param name="TableName"></param>
        /// <param name="TableContents"></param>
        public static bool CheckXMLAgainstIndexXML(string indexxml, string TableName, string TableContents, out string errorStr)
        {

            // Splits TableContents into rows and fields, then checks each column of the matching
            // table, in order, against the field at the same position in every row. Findings are
            // appended to errorStr. The result is true and errorStr is empty when nothing was
            // found.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(indexxml);

            XmlNodeList Tables = doc.GetElementsByTagName("Table");
            
            // Empty lines are dropped, so the row index j counts only the data lines that are not
            // blank.
            System.Collections.Generic.List<string> datalines = System.Linq.Enumerable.ToList(TableContents.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            System.Collections.Generic.List<System.Collections.Generic.List<string>> datarows = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            for (int r = 0; r < datalines.Count; r++)
            {
                // Empty fields are kept, so "a;;b" gives three fields and positions stay aligned
                // with the columns.
                datarows.Add(System.Linq.Enumerable.ToList(datalines[r].Split(new string[] { ";" }, StringSplitOptions.None)));
            }
            // iRow is the column position. It is advanced once per column node and, like the
            // header, runs on across every matching table.
            int iRow = 0;
            int errCount = 0;

            // Starts with the table name. It is cleared at the end if no finding was counted.
            errorStr = TableName + " :\r\n";    // erster Eintrag

            foreach (XmlNode node in Tables)
            {
                if (node.SelectSingleNode("Name").InnerText.ToLower() == TableName.ToLower())
                {
                    foreach (XmlNode columnnode in node.SelectSingleNode("VariableLength").ChildNodes)
                    {
                        string colName = columnnode.SelectSingleNode("Name").InnerText;
                        // The data type is found by searching the column's inner XML for element
                        // tags. Text content is escaped in InnerXml, so only real child elements
                        // match.
                        bool isLongint = columnnode.InnerXml.Contains("<Numeric");
                        bool isChar = columnnode.InnerXml.Contains("<AlphaNumeric");
                        bool isDate = columnnode.InnerXml.Contains("<Date");
                        int maxLen = -1;
                        // -1 means no length limit. A MaxLength whose text is not an integer makes
                        // int.Parse throw FormatException.
                        if (columnnode.InnerXml.Contains("MaxLength"))
                            maxLen = int.Parse(columnnode.SelectSingleNode("MaxLength").InnerText);


                        bool typError = false;
                        bool maxError = false;
                        bool columnError = false;
                        for (int j = 0; j < datarows.Count; j++)
                        {
                            typError = false;
                            maxError = false;
                            columnError = false;
                            // A row with fewer fields than the column position gets a "missing
                            // field" line and counts as one error.
                            if (datarows[j].Count <= iRow)
                            {
                                columnError = true;
                                errorStr += " * " + colName + ": Feld nicht vorhanden \r\n";
                                errCount++;
                            }
                            else
                            {
                                string val = datarows[j][iRow];
                                // Numeric columns accept empty text or text that int.TryParse
                                // accepts. Decimals such as "12,50" and values beyond the Int32
                                // range count as type errors.
                                if (isLongint && val != "" && !int.TryParse(val, out _))
                                {
                                    typError = true;
                                    errCount++;
                                }
                                if (isChar && ! SyroZa.Helpers.HasAllowedCharsDLSAlphaNumeric(val))
                                {
                                    typError = true;
                                    errCount++;
                                }
                                // Empty text and "00.00.0000" are accepted; anything else must
                                // parse with DateTime.TryParse under the current culture.
                                if (isDate && val != "" && val != "00.00.0000" && ! DateTime.TryParse(val, out _))
                                {
                                    typError = true;
                                    errCount++;
                                }

                                // The length limit applies whatever the column type. A value that
                                // fails both the type check and the length check counts twice in
                                // errCount.
                                if (maxLen != -1 && val.Length > maxLen)
                                {
                                    maxError = true;
                                    errCount++;
                                }

                                if (typError || maxError || columnError)
                                {
                                    // The type label joins every flag that matched. A finding
                                    // looks like " * PLZ (Zeile 3): 123456, Typ: AlphaNum, max
                                    // Länge: 5, zu lang", where the row number starts at 0 with
                                    // the first data row.
                                    string type = (isLongint ? "Zahl" : "") + (isChar ? "AlphaNum" : "") + (isDate ? "Datum" : "");
                                    string error = (typError ? "Typfehler" : "") + (maxError ? "zu lang" : "");
                                    errorStr += String.Format(" * {0} (Zeile {1}): {2}, Typ: {3}, max Länge: {4}, {5} \r\n", colName, j, val, type, maxLen, error);
                                }
                                    
                                
                            }
                        }
                        // Moves to the next field position only after all rows have been checked
                        // for this column.
                        iRow++;

                    }

                }
            }

            // Without findings, the table name line is dropped as well. The caller then appends
            // only a line break to errors.txt.
            if (errCount == 0)
                errorStr = "";
            return (errCount == 0);
        }
    }
}
