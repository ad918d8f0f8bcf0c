using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SyroZa
{
    /// <summary>
    /// Der Mandant: Wurzel aller Targets (fst, monate, kkassen, lohnarten, meldearchiv, lstb).
    /// Jeder Mandant ist eine .sal-Datei im Datenverzeichnis path; sie hält die Kinder nacheinander
    /// mit dem BinaryFormatter, die Monate vor dem Meldearchiv, das beim Laden die Monate des
    /// Mandanten (StreamingContext.Context) braucht. Der Mandantenname ist der Dateiname ohne .sal.
    /// </summary>
    public partial class Renverio : Target
    {
        public Fst fst;
        public Monate monate;
        public Kkassen kkassen;
        public Lohnarten lohnarten;
        public Meldearchiv2 meldearchiv;
        public Lstb lstb;

        /// <summary>
        /// Datenverzeichnis mit den Mandantendateien.
        /// </summary>
        public string path;
        /// <summary>
        /// Datei des geöffneten Mandanten, "" wenn keiner offen ist.
        /// </summary>
        public string filename = "";
        public string maName = "";
        /// <summary>
        /// Jahr des neuesten Lohnsteuer-PAP in RenverioPapNeu.
        /// </summary>
        public int programmjahr;
        /// <summary>
        /// Zertifizierungsversion.
        /// </summary>
        public bool cert;
        /// <summary>
        /// close() speichert nicht, solange dies gesetzt ist (bis zum nächsten open/create).
        /// </summary>
        public bool dontsave;
        public bool mkwarnung;
        public bool persWarnung;
        public bool lstbwarnung;
        public string kmIdLStb;
        /// <summary>
        /// Anzahl der letzten Monate, die noch bearbeitet werden können (isOpen).
        /// </summary>
        public long offenemonate = 2;
        public object mms;

        public const int transferheaderVersion = 11;
        public const int nutzdatenheaderVersion = 11;

        const string registryPfad = @"Software\Microlobu";
        /// <summary>
        /// Datenverzeichnis des zuletzt angelegten Renverio, für Log.
        /// </summary>
        static string logPfad;

        public Renverio(string path)
        {
            this.path = path;
            logPfad = path;
            foreach (Type t in typeof(Renverio).Assembly.GetTypes())
                if (t.Namespace == "RenverioPapNeu" && t.Name.Length == 5 && t.Name.StartsWith("Pap") && Char.IsDigit(t.Name[3]) && Char.IsDigit(t.Name[4]))
                    programmjahr = Math.Max(programmjahr, 2000 + int.Parse(t.Name.Substring(3)));
        }

        public override void enroll(Command command)
        {
        }

        public override string ToString()
        {
            string liste = fst == null || fst.listname == null ? "" : fst.listname.TrimEnd('\0').Trim();
            return liste == "" || liste == maName ? maName : maName + " " + liste;
        }

        #region Datei
        /// <summary>
        /// Legt einen neuen Mandanten mit erstem Monat und den Standardlohnarten an und speichert
        /// ihn gleich.
        /// </summary>
        public void create(string filename, int jahr, int monat)
        {
            filename = datei(filename);
            fst = new Fst(this);
            monate = new Monate(this);
            kkassen = new Kkassen(this);
            lohnarten = new Lohnarten(this);
            lstb = new Lstb(this);
            meldearchiv = new Meldearchiv2(this);
            lohnarten.standardloehne(this, 1);
            monate.neu(jahr, monat);
            this.filename = filename;
            maName = Path.GetFileNameWithoutExtension(filename);
            fst.listname = maName;
            dontsave = false;
            ladeKkSaetze();
            save();
        }

        public void open(string filename)
        {
            filename = datei(filename);
            using (FileStream s = File.OpenRead(filename))
            {
                BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, this));
                fst = (Fst)bf.Deserialize(s);
                lohnarten = (Lohnarten)bf.Deserialize(s);
                kkassen = (Kkassen)bf.Deserialize(s);
                monate = (Monate)bf.Deserialize(s);
                lstb = (Lstb)bf.Deserialize(s);
                meldearchiv = (Meldearchiv2)bf.Deserialize(s);
            }
            fst.parent = lohnarten.parent = kkassen.parent = monate.parent = lstb.parent = this;
            this.filename = filename;
            maName = Path.GetFileNameWithoutExtension(filename);
            dontsave = false;
            ladeKkSaetze();
        }

        public void save()
        {
            using (FileStream s = File.Create(filename))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(s, fst);
                bf.Serialize(s, lohnarten);
                bf.Serialize(s, kkassen);
                bf.Serialize(s, monate);
                bf.Serialize(s, lstb);
                bf.Serialize(s, meldearchiv);
            }
        }

        /// <summary>
        /// Speichert (außer bei dontsave) und schließt den Mandanten.
        /// </summary>
        public void close()
        {
            if (filename != "" && !dontsave)
                save();
            filename = "";
        }

        public void delete(string filename)
        {
            File.Delete(datei(filename));
        }

        /// <summary>
        /// Unter Mono/Linux werden die Windows-Pfadtrenner der Aufrufer umgesetzt.
        /// </summary>
        static string datei(string filename)
        {
            return filename.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Lädt die Krankenkassensätze, sobald die Beitragssatzdateien da sind; sonst holt sie
        /// kkassen.download().
        /// </summary>
        void ladeKkSaetze()
        {
            string pfad = kkassen.getPathKK();
            if (!File.Exists(Path.Combine(pfad, "KkSaetze.xml")) || !File.Exists(Path.Combine(pfad, "KkSaetze_ges.xml")))
                return;
            try
            {
                kkassen.loadFile();
            }
            catch (Exception ex)
            {
                Log("Krankenkassensätze: " + ex);
            }
        }

        /// <summary>
        /// Fragt bei fehlerhaften Personenschlüsseln, ob ohne Speichern geschlossen werden soll.
        /// </summary>
        public bool continueClosing()
        {
            try
            {
                checkKeys();
                return true;
            }
            catch (Exception ex)
            {
                if (MessageBox.Show(ex.Message + "\n\nMandant ohne Speichern schließen?", "Mandant fehlerhaft",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    return false;
                dontsave = true;
                return true;
            }
        }

        /// <summary>
        /// Prüft die Personenschlüssel aller Monate; wirft bei Fehlern. Entfällt, wenn ohnehin
        /// nicht gespeichert wird.
        /// </summary>
        public void checkKeys()
        {
            if (dontsave || monate == null)
                return;
            for (int i = 0; i < monate.Count; i++)
                monate[i].personen.checkKeys();
        }

        /// <summary>
        /// Ordnet die An-Strukturen aller Personen ihrem Monat zu.
        /// </summary>
        public void personenIdsReparieren()
        {
            for (int i = 0; i < monate.Count; i++)
                monate[i].personen.repairAns(monate[i].monat, monate[i].jahr);
        }
        #endregion

        #region Monate und Personen
        /// <summary>
        /// Nur die letzten offenemonate Monate können bearbeitet werden.
        /// </summary>
        public bool isOpen(Monat monat)
        {
            for (int i = 0; i < monate.Count; i++)
                if (monate[i].jahr == monat.jahr && monate[i].monat == monat.monat)
                    return i >= monate.Count - offenemonate;
            return false;
        }

        /// <summary>
        /// Die Schlüssel aller Personen in den Monaten eines Jahres.
        /// </summary>
        public string[] getPersonenKeys(int jahr)
        {
            ArrayList keys = new ArrayList();
            for (int i = 0; i < monate.Count; i++)
                if (monate[i].jahr == jahr)
                    foreach (string key in monate[i].personen.Keys)
                        if (!keys.Contains(key))
                            keys.Add(key);
            return (string[])keys.ToArray(typeof(string));
        }

        /// <summary>
        /// Der letzte Monat des Jahres, in dem die Person SV-Tage hat, oder null.
        /// </summary>
        public Monat getLastMonatSvt(int jahr, Person p)
        {
            for (int i = monate.Count - 1; i >= 0; i--)
            {
                Person pm = monate[i].personen[p.key];
                if (monate[i].jahr == jahr && pm != null && pm.an.svtage > 0)
                    return monate[i];
            }
            return null;
        }

        /// <summary>
        /// Vorschlag für eine neue Personalnummer: die höchste vorhandene plus eins.
        /// </summary>
        public string neuePersNr()
        {
            long max = 0, nr;
            for (int i = 0; i < monate.Count; i++)
                foreach (string key in monate[i].personen.Keys)
                    if (long.TryParse(monate[i].personen[key].nr, out nr) && nr > max)
                        max = nr;
            return (max + 1).ToString();
        }

        /// <summary>
        /// Tag im Monat; ein Tag über dem Monatsende wird der letzte, ohne Tag gibt es das leere
        /// Datum 1.1.1000.
        /// </summary>
        public DateTime setDatum(int tag, int monat, int jahr)
        {
            if (tag < 1)
                return new DateTime(1000, 1, 1);
            return new DateTime(jahr, monat, Math.Min(tag, DateTime.DaysInMonth(jahr, monat)));
        }

        public bool isWest()
        {
            return isWest(fst.bundesland);
        }

        /// <summary>
        /// Rechtskreis West; Ost sind die neuen Länder (Berlin zählt als West).
        /// </summary>
        public bool isWest(Fst.Bundesland land)
        {
            return land != Fst.Bundesland.Brandenburg && land != Fst.Bundesland.MecklenburgVorpommern
                && land != Fst.Bundesland.Sachsen && land != Fst.Bundesland.SachsenAnhalt
                && land != Fst.Bundesland.Thueringen;
        }

        /// <summary>
        /// Die Unterbrechungsgründe ab 2011, Index = An.unterbrgrund, mit dem Meldegrund der
        /// Unterbrechungs- oder Abmeldung (0: keine Meldung).
        /// </summary>
        static readonly string[] fehlzeiten = {
            "",
            "1. Krankengeld (51)",
            "2. Krankes Kind (51)",
            "3. Mutterschutzfrist (51)",
            "4. Verletztengeld (51)",
            "5. Langzeitpflege (30)",
            "6. Kurzzeitpflege (34)",
            "7. Elternzeit (52)",
            "8. unbesetzt (34)",
            "9. Eignungsübung (53)",
            "10.unbez. Urlaub (34)",
            "11.sonst. unbez. FZ (34)",
            "12.rechtm. Streik (35)",
            "13.Aussteuerung (34)",
            "14.Krank bei Vollrente (34)",
            "15.unbesetzt",
            "16.unbesetzt",
            "17.unbesetzt" };
        static readonly int[] meldegruende = { 0, 51, 51, 51, 51, 30, 34, 52, 34, 53, 34, 34, 35, 34, 34, 0, 0, 0 };

        public static string[] GetFehlzeiten()
        {
            return (string[])fehlzeiten.Clone();
        }

        public static int GetMeldegrundDerFehlzeit(int grund)
        {
            return grund >= 0 && grund < meldegruende.Length ? meldegruende[grund] : 0;
        }
        #endregion

        #region Registrierung und Log
        public string GetRegistriernummer()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPfad))
                return key == null ? "" : (string)key.GetValue("Registriernummer", "");
        }

        public void SetRegistriernummer(string nummer)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(registryPfad))
                key.SetValue("Registriernummer", nummer);
        }

        public void DeleteRegistriernummer()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(registryPfad, true))
                if (key != null)
                    key.DeleteValue("Registriernummer", false);
        }

        /// <summary>
        /// Schreibt in renverio.log im Datenverzeichnis, solange dort debug.txt liegt
        /// (Menü Fehlerinformationen).
        /// </summary>
        public static void Log(string text)
        {
            if (logPfad == null || !File.Exists(Path.Combine(logPfad, "debug.txt")))
                return;
            try
            {
                File.AppendAllText(Path.Combine(logPfad, "renverio.log"), DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss ") + text + Environment.NewLine);
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Die Mandantendateien (.sal) eines Datenverzeichnisses.
        /// </summary>
        public class Mandantenliste
        {
            public class Mandant
            {
                /// <summary>
                /// Mandantenname (Dateiname ohne .sal).
                /// </summary>
                public string name;
                /// <summary>
                /// Listenname aus den Firmenstammdaten, "" wenn die Datei unlesbar ist.
                /// </summary>
                public string listname;
                public string filename;
            }

            public static Mandant[] getListe(string path)
            {
                string[] dateien = Directory.GetFiles(datei(path), "*.sal");
                Array.Sort(dateien);
                Mandant[] liste = new Mandant[dateien.Length];
                for (int i = 0; i < dateien.Length; i++)
                {
                    liste[i] = new Mandant();
                    liste[i].filename = dateien[i];
                    liste[i].name = Path.GetFileNameWithoutExtension(dateien[i]);
                    liste[i].listname = leseListname(dateien[i]) ?? "";
                }
                return liste;
            }

            /// <summary>
            /// Der zuletzt geöffnete Mandant: close() speichert, also die jüngste .sal-Datei.
            /// </summary>
            public static string getLastOpened(string path)
            {
                string letzte = null;
                foreach (string f in Directory.GetFiles(datei(path), "*.sal"))
                    if (letzte == null || File.GetLastWriteTimeUtc(f) > File.GetLastWriteTimeUtc(letzte))
                        letzte = f;
                return letzte;
            }

            /// <summary>
            /// Löscht .sal-Dateien, die keine Mandantendateien sind.
            /// </summary>
            public static void deleteNotSalTyp(string path)
            {
                foreach (string f in Directory.GetFiles(datei(path), "*.sal"))
                    if (leseListname(f) == null)
                        File.Delete(f);
            }

            /// <summary>
            /// Liest nur die Firmenstammdaten am Dateianfang; null, wenn das nicht geht.
            /// </summary>
            static string leseListname(string filename)
            {
                try
                {
                    using (FileStream s = File.OpenRead(filename))
                    {
                        Fst fst = (Fst)new BinaryFormatter().Deserialize(s);
                        return fst.listname ?? "";
                    }
                }
                catch
                {
                    return null;
                }
            }
        }
    }
}
