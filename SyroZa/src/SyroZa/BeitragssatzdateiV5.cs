/*
 * Reads a full Beitragssatz XML file and an optional update file, then merges their rate, KIBS and
 * Umlage records into the per-Kasse objects of a table the caller supplies. loadFile drives the
 * whole process: it deserializes both files and picks each Kasse's KIBS entries with SelectKIBS
 * and SelectKIBSKkSaetze. It then turns EBS records into Satz records with ToSaetze and merges
 * them with the Kasse's existing records, running DeleteDuplicates and then MakeSaetzeContinuous.
 * Umlage records come from ToUmlagen, and the EBS records also feed the out list of
 * Zusatzbeitraege. Dates travel between these methods as MM/yyyy strings.
 */
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using System;
using static SyroZa.Kkassen.Intern;
using Zusatzbeitraege = SyroZa.Kkassen.Zusatzbeitraege;
using System.Collections.Generic;
using System.Text;

namespace SyroZa // 26.06.2019I Zusatzbeitrag
{
	public class BeitragssatzdateiV5
	{
        /// <summary>
        /// Returns a new table that holds only the Kassen that were found and fully processed,
        /// keyed by the same string used to look them up in Kassen. An empty filenameUpd means
        /// there is no update file, and every update branch is then skipped. A failure outside the
        /// inner try blocks is rethrown, wrapped with the full file name.
        /// </summary>
        public Hashtable loadFile(string filenameGes, string filenameUpd, Hashtable Kassen, out List<Zusatzbeitraege> zusatzbeitraege)
        {
            bool update = true;

            if (filenameUpd == "")
                update = false;
            StreamReader reader = null;
            StreamReader reader2 = null; // für update-Datei
            // Both input files are overwritten on disk in place, using the system default
            // encoding. Their namespace string is replaced by the bare name beitragssatz so that
            // it matches the namespace in the XmlType and XmlRoot attributes, which the serializer
            // needs to recognise the root element.
            try
            {
                // Durch selbstgeschriebenes Schema ersetzen
                System.IO.File.WriteAllText(filenameGes, System.IO.File.ReadAllText(filenameGes, System.Text.Encoding.Default).Replace("http://www.gkv-ag.de/beitragssatz", "beitragssatz"), System.Text.Encoding.Default);
                if (update)
                    System.IO.File.WriteAllText(filenameUpd, System.IO.File.ReadAllText(filenameUpd, System.Text.Encoding.Default).Replace("http://www.gkv-ag.de/beitragssatz", "beitragssatz"), System.Text.Encoding.Default);

                reader = new StreamReader(filenameGes, System.Text.Encoding.Default);
                if (update)
                    reader2 = new StreamReader(filenameUpd, System.Text.Encoding.Default);

                XmlSerializer serializer = new XmlSerializer(typeof(Beitragssatzdatei));

                Beitragssatzdatei beitrag = (Beitragssatzdatei)serializer.Deserialize(reader);
                // Without an update file, beitrag2 is a new empty instance. Its arrays are only
                // read under the update flag.
                Beitragssatzdatei beitrag2;
                if (update)
                    beitrag2 = (Beitragssatzdatei)serializer.Deserialize(reader2);
                else
                    beitrag2 = new Beitragssatzdatei();
                // Kassen-List
                Hashtable krankkassen = new Hashtable();
                zusatzbeitraege = new List<Zusatzbeitraege>();
                List<uint> bns = new List<uint>(); // alle verwendeten Krankenkassen laden
                // Every key in Kassen must be a numeric string. Convert.ToUInt32 throws for any
                // other key, and the outer catch wraps that exception.
                foreach (string bn in Kassen.Keys)
                {
                    bns.Add(Convert.ToUInt32(bn));
                }

                // Sätze in Krankenkassen in die Liste laden
                try
                {
                    List<BeitragssatzdateiKIBS> gkvZusatzsaetze = new List<BeitragssatzdateiKIBS>();
                    // AddRange throws if the full file has no KIBS element. The enclosing catch
                    // then skips all Kassen processing, so the returned table stays empty while
                    // the Zusatzbeitraege are still read below.
                    gkvZusatzsaetze.AddRange(beitrag.KIBS);
                    if (update)
                        gkvZusatzsaetze.AddRange(beitrag2.KIBS);
                    for (int i = 0; i < bns.Count; i++)
                    {
                        UInt32 bn = bns[i];
                        // sbn is the key used for lookup in Kassen and in the result table. The
                        // number bn is what gets compared with the bn fields of the file records.
                        string sbn = Helpers.TrimStringRight(bn.ToString(), 8);
                        // The listed numbers are skipped, so they never appear in the returned
                        // table.
                        if (bn == 99990001)
                        {
                            continue;
                        }
                        if (bn == 99990009)
                        {
                            continue;
                        }
                        if (bn == 34219242)
                        {
                            continue;
                        }
                        if (bn == 18284142)
                        {
                            continue;
                        }
                        if (bn == 45168416)
                        {
                            continue;
                        }
                        // An exception for one Kasse, such as a malformed Umlage datum or two
                        // Umlage entries with the same rate, is swallowed, and that Kasse is left
                        // out of the result. By then kk.saetze may already have been reassigned.
                        try
                        {
                            if (Kassen[sbn] != null)
                            {
                                Kkassen.Intern.KK kk = (Kkassen.Intern.KK)Kassen[sbn];                                // add optional gkvZusatzsaetze
                                // subList gathers the KIBS entries for this bn from both files. It
                                // adds those built from the Kasse's own records that carry only
                                // kvauf. ToSaetze folds these entries into the Satz lists.
                                List<BeitragssatzdateiKIBS> subList = SelectKIBS(bn, gkvZusatzsaetze.ToArray());
                                if (kk.saetze != null)
                                    subList.AddRange(SelectKIBSKkSaetze(bn, kk.saetze));

                                List<Satz> saetze = new List<Satz>();
                                if (update)
                                    saetze.AddRange(ToSaetze(beitrag2.EBS, ref subList));
                                saetze.AddRange(ToSaetze(beitrag.EBS, ref subList));
                                // ToSaetze returns each list newest first, and update records are
                                // added before base records. After Reverse, the base records come
                                // first from oldest to newest, followed by the update records from
                                // oldest to newest. The Kasse's existing records are then put in
                                // front. DeleteDuplicates keeps the later of two records with the
                                // same datum when that record has allg, so update data wins over
                                // base data, which wins over existing records.
                                saetze.Reverse();
                                if (kk.saetze != null)
                                    saetze.InsertRange(0, FilterSaetze(kk.saetze));
                                // This runs before MakeSaetzeContinuous because filling would give
                                // every record an allg. That would change which duplicate
                                // DeleteDuplicates drops.
                                DeleteDuplicates(ref saetze);
                                MakeSaetzeContinuous(ref saetze);

                                kk.saetze = saetze.ToArray();

                                List<Umlage> umlagen = new List<Umlage>();
                                if (update)
                                    umlagen.AddRange(ToUmlagen(bn, beitrag2.UME));
                                umlagen.AddRange(ToUmlagen(bn, beitrag.UME));
                                if (kk.umlageSaetze != null)
                                    umlagen.InsertRange(0, kk.umlageSaetze);

                                // Sorts oldest first by reading datum as MM/yyyy, with the month
                                // from characters 0 to 1 and the year from characters 3 to 6. Any
                                // other shape throws here. List.Sort is not stable, so two Umlage
                                // records for the same month may come out in either order.
                                umlagen.Sort(delegate(Umlage uml1, Umlage uml2)
                                {
                                    DateTime d1 = new DateTime(int.Parse(uml1.datum.Substring(3, 4)), int.Parse(uml1.datum.Substring(0, 2)), 1);
                                    DateTime d2 = new DateTime(int.Parse(uml2.datum.Substring(3, 4)), int.Parse(uml2.datum.Substring(0, 2)), 1);
                                    return d1.CompareTo(d2);
                                });
                                kk.umlageSaetze = umlagen.ToArray();

                                krankkassen.Add(sbn, kk);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                // Sätze der Zusatzbeiträge in Liste laden

                try
                {
                    List<BeitragssatzdateiEBS> allebs = new List<BeitragssatzdateiEBS>();
                    for (int i = 0; beitrag != null && beitrag.EBS != null && i < beitrag.EBS.Length; i++)
                        allebs.Add(beitrag.EBS[i]);
                    if (update)
                        for (int i = 0; beitrag2 != null && beitrag2.EBS != null && i < beitrag2.EBS.Length; i++)
                            allebs.Add(beitrag2.EBS[i]);
                    // The Zusatzbeitraege come from all EBS records of both files, not per Kasse,
                    // and are sorted newest first by gueltig_ab. Records with equal dates may end
                    // up in either order.
                    allebs.Sort(delegate(BeitragssatzdateiEBS a, BeitragssatzdateiEBS b)
                    {
                        if (a.gueltig_ab < b.gueltig_ab)
                            return 1;
                        else if (a.gueltig_ab > b.gueltig_ab)
                            return -1;
                        else return 0;
                    });

                    for (int i = 0; i < allebs.Count; i++)
                    {
                        Zusatzbeitraege zusatz = new Zusatzbeitraege();
                        zusatz.gueltigAb = allebs[i].gueltig_ab;
                        // Decimal.Parse uses the current culture. A null or unparsable DZBAN
                        // throws, and the catch below ends the loop, so only the entries added
                        // before it stay in the list.
                        zusatz.zusatzbeitrag = Decimal.Parse(allebs[i].DZBAN);
                        zusatzbeitraege.Add(zusatz);
                    }
                }
                catch
                {
                }
                reader.Close();
                if (update)
                    reader2.Close();

                return krankkassen;
            }
            catch (System.Exception e)
            {
                throw new System.Exception("Kkassen.loadFile : Konnte Krankenkassensätze nicht aus Datei \"" + filenameGes + "\" laden.", e);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (reader2 != null)
                    reader2.Close();
            }
        }// loadFile
		
        /// <summary>
        /// Takes the first ADR record whose bn matches and copies its Name1. It then copies the
        /// address of the first Anschrift whose art equals anschrift, ignoring case, and falls back
        /// to the first Anschrift entry. If there are no Anschrift entries, only the name is set.
        /// </summary>
        public Adresse ToAdresse(uint bn, BeitragssatzdateiADR[] adressen)
        {
            Adresse adr = new Adresse();
            BeitragssatzdateiADR madr = null;
            for (int i = 0; i < adressen.Length; i++)
            {
                if (adressen[i].bn == bn)
                {
                    madr = adressen[i];
                    break;
                }
            }
            adr.name = madr.Name1;
            BeitragssatzdateiADRAnschrift anschrift = null;
            if (madr.Anschrift.Length > 0)
                anschrift = madr.Anschrift[0];
            foreach (BeitragssatzdateiADRAnschrift an in madr.Anschrift)
            {
                if (an.art.ToLower() == "anschrift")
                {
                    anschrift = an;
                    break;
                }
            }
            if (anschrift != null)
            {
                adr.strasse = anschrift.Strasse;
                adr.plz = anschrift.PLZ;
                adr.ort = anschrift.Ort;
            }
            return adr;
        }// ToAdresse


        /// <summary>
        /// Keeps the entries for bn whose AG_gueltig_ab lies in 2015 or later, in input order.
        /// </summary>
        public List<BeitragssatzdateiKIBS> SelectKIBS(uint bn, BeitragssatzdateiKIBS[] kibs)
        {
            List<BeitragssatzdateiKIBS> ret = new List<BeitragssatzdateiKIBS>();
            for (int i = 0; i < kibs.Length; i++)
            {
                if (kibs[i].AG_gueltig_ab.Year < 2015)
                    continue;
                if (kibs[i].bn != bn)
                    continue;
                ret.Add(kibs[i]);
            }
            return ret;
        }// SelectKIBS
		
        /// <summary>
        /// Builds KIBS entries from the Kasse's existing Satz records. For example, a qualifying
        /// record with datum 03/2016 becomes AG_gueltig_ab 1 March 2016, with Beitragssatz taken
        /// from kvauf.
        /// </summary>
        public List<BeitragssatzdateiKIBS> SelectKIBSKkSaetze(uint bn, Kkassen.Intern.Satz[] kibs)
        {
            List<BeitragssatzdateiKIBS> ret = new List<BeitragssatzdateiKIBS>();
            for (int i = 0; i < kibs.Length; i++)
            {
                // A null datum is skipped before Substring is reached. A datum shorter than seven
                // characters throws.
                if (kibs[i].datum == null || Convert.ToInt32(kibs[i].datum.Substring(3, 4)) < 2015)
                    continue;
                // Nur Sätze, die allein einen Zusatzbeitrag enthalten, werden übernommen.
                if (kibs[i].allg != null || kibs[i].erh != null || kibs[i].erm != null || kibs[i].kvauf == null)
                    continue;


                BeitragssatzdateiKIBS kibnew = new BeitragssatzdateiKIBS();
                kibnew.bn = bn;
                kibnew.AG_gueltig_ab = new DateTime(Convert.ToInt32(kibs[i].datum.Substring(3, 4)), Convert.ToInt32(kibs[i].datum.Substring(0, 2)), 1);
                kibnew.Beitragssatz = kibs[i].kvauf;
                ret.Add(kibnew);
            }
            return ret;
        }// SelectKIBSKkSaetze

        /// <summary>
        /// Compares every pair of positions j &lt; i that have an equal datum. If the later record
        /// i has no allg, it is dropped; otherwise the earlier record j is dropped. For example,
        /// A(01/2016, allg set) followed by B(01/2016, allg null) drops B, but if B has allg then A
        /// is dropped. Removal happens after the scan: each collected record is passed to Remove,
        /// which takes out the first matching occurrence.
        /// </summary>
        public void DeleteDuplicates(ref List<Satz> saetze)
        {
            List<Satz> delDoubles = new List<Satz>();

            for (int i = saetze.Count - 1; i >= 0; i--)
            {
                for (int j = saetze.Count - 1; j >= 0; j--)
                {
                    if (j < i)
                    {
                        if (saetze[i].datum == saetze[j].datum)
                        {
                            if (saetze[i].allg == null)
                            {
                                // Satz ohne allgemeinen Beitragssatz wird verworfen
                                delDoubles.Add(saetze[i]);
                            }
                            else
                            {
                                // sonst wird der frühere Satz mit gleichem Datum verworfen
                                delDoubles.Add(saetze[j]);
                            }
                        }
                    }
                }
            }

            foreach(Satz delSatz in delDoubles)
            {
                saetze.Remove(delSatz);
            }
        }


        /// <summary>
        /// Each of allg, erh, erm and kvauf that is null is copied from the nearest lower index
        /// where it is set. In loadFile's order, the lower index is the earlier record. For
        /// example, [01/2016 allg=a, kvauf null] followed by [03/2016 allg null, kvauf=k] gives the
        /// second record allg=a, while the first stays without kvauf. A field with no earlier value
        /// stays null.
        /// </summary>
        public void MakeSaetzeContinuous(ref List<Satz> saetze)
        {
            for (int i = saetze.Count - 1; i >= 0; i--)
            {
                if (saetze[i].allg == null)
                    for (int j = i; j >= 0; j--)
                        if (saetze[j].allg != null)
                        {
                            saetze[i].allg = saetze[j].allg;
                            break;
                        }
                if (saetze[i].erh == null)
                    for (int j = i; j >= 0; j--)
                        if (saetze[j].erh != null)
                        {
                            saetze[i].erh = saetze[j].erh;
                            break;
                        }
                if (saetze[i].erm == null)
                    for (int j = i; j >= 0; j--)
                        if (saetze[j].erm != null)
                        {
                            saetze[i].erm = saetze[j].erm;
                            break;
                        }
                if (saetze[i].kvauf == null)
                    for (int j = i; j >= 0; j--)
                        if (saetze[j].kvauf != null)
                        {
                            saetze[i].kvauf = saetze[j].kvauf;
                            break;
                        }
            }
        }

        /// <summary>
        /// Filtert die Sätze ohne Beitragssätze oder ohne Datum aus dem Array saetze heraus.
        /// </summary>
        /// <param name="saetze">zu filternde Sätze</param>
        /// <returns>gefilterte Sätze</returns>
        public List<Satz> FilterSaetze(Satz[] saetze)
        {
            List<Satz> ret = new List<Satz>();
            foreach (Satz s in saetze)
            {
                // Der Satz ist nur gültig, wenn mindestens ein Beitragssatz gesetzt ist:
                if (s.allg == null && s.erm == null && s.erh == null)
                    continue;
                // ohne Datum ist der Satz ebenfalls ungültig:
                if (s.datum == null)
                    continue;

                ret.Add(s);
            }
            return ret;
        }// FilterSaetze

        /// <summary>
        /// The format's "/" stands for the current culture's date separator, so the Replace turns a
        /// separator such as "." back into "/" and datum always reads MM/yyyy. kvauf is left null
        /// for ToSaetze to fill.
        /// </summary>
        public Satz ToSatz(BeitragssatzdateiEBS ebs)
        {
            Satz satz = new Satz();

            satz.allg = ebs.Allgemein;
            satz.datum = ebs.gueltig_ab.ToString("MM/yyyy").Replace(".", "/");
            satz.erh = ebs.Allgemein;
            satz.erm = ebs.Ermaessigt;
            satz.kvauf = null;

            return satz;
        }
		
        /// <summary>
        /// Converts the EBS records from 2015 on into Satz records, then merges in each selected
        /// KIBS entry. A record for the same MM/yyyy month gets the KIBS rate as kvauf; otherwise a
        /// new record for that month is appended. A null ebs gives an empty array without looking
        /// at the KIBS entries.
        /// </summary>
        public Satz[] ToSaetze(BeitragssatzdateiEBS[] ebs, ref List<BeitragssatzdateiKIBS> selectedKIBS)
        {

            List<Satz> sList = new List<Satz>();

            if (ebs == null)
                return sList.ToArray();

            foreach (BeitragssatzdateiEBS s in ebs)
            {
                if (s.gueltig_ab.Year < 2015)
                    continue;
                sList.Add(ToSatz(s));
            }

            bool added;
            List<BeitragssatzdateiKIBS> addedList = new List<BeitragssatzdateiKIBS>();

            {
                for (int j = 0; j < selectedKIBS.Count; j++)
                {
                    Satz kibsettingSatz = new Satz();
                    added = false;
                    for (int i = 0; i < sList.Count; i++)
                    {
                        if( sList[i].datum == selectedKIBS[j].AG_gueltig_ab.ToString("MM/yyyy").Replace(".", "/"))
                        {
                            sList[i].kvauf = selectedKIBS[j].Beitragssatz;
                            added = true;
                            addedList.Add(selectedKIBS[j]);
                            break;
                            }
                        // Remembers the last record of the KIBS year met while scanning. For
                        // example, KIBS 01/2016 with records 07/2016 then 04/2016 and no 01/2016
                        // record gives a new 01/2016 record with the allg, erh and erm of 04/2016.
                        // With no record of that year, the new record has only datum and kvauf.
                        if (sList[i].datum.EndsWith(selectedKIBS[j].AG_gueltig_ab.Year.ToString()))
                        {
                            kibsettingSatz.allg = sList[i].allg;
                            kibsettingSatz.erh = sList[i].erh;
                            kibsettingSatz.erm = sList[i].erm;
                            kibsettingSatz.kvauf = sList[i].kvauf;
                            kibsettingSatz.datum = sList[i].datum;
                        }
                    }
                    if (!added)
                    {
                        kibsettingSatz.datum = selectedKIBS[j].AG_gueltig_ab.ToString("MM/yyyy").Replace(".", "/");
                        kibsettingSatz.kvauf = selectedKIBS[j].Beitragssatz;
                        sList.Add(kibsettingSatz);
                        addedList.Add(selectedKIBS[j]);
                    }
                }
                // Orders newest first by the month index month + 12 * year. For example, 03/2016
                // gives 24195 and 01/2017 gives 24205, so 01/2017 sorts ahead. A datum not shaped
                // MM/yyyy compares equal to every other.
                sList.Sort(delegate(Satz a, Satz b)
                {
                    if (a.datum.Length != 7 ||
                        b.datum.Length != 7 ||
                        a.datum[2] != '/' ||
                        b.datum[2] != '/')
                        return 0;
                    int da = int.Parse(a.datum.Substring(0, 2)) + 12 * int.Parse(a.datum.Substring(3));
                    int db = int.Parse(b.datum.Substring(0, 2)) + 12 * int.Parse(b.datum.Substring(3));
                    if (da < db)
                        return 1;
                    if (da > db)
                        return -1;
                    return 0;
                });
                return sList.ToArray();
            }
        }

        /// <summary>
        /// Maps one UME record to an Umlage. The Umlagesatz entries are grouped by id prefix U1_ or
        /// U2_ and ranked by Beitragssatz, highest first. Up to four U1 entries fill u11 to u14
        /// with their Erstattungssatz in e11 to e14. The highest U2 entry fills u2 and e2. Entries
        /// with any other prefix are ignored.
        /// </summary>
        public Umlage ToUmlage(BeitragssatzdateiUME ume)
        {
            Umlage u = new Umlage();

            u.datum = ume.gueltig_ab.ToString("MM/yyyy").Replace(".", "/");

            // sortieren der Sätze anhand des Beitrages
            SortedDictionary<decimal, int> pU1s = new SortedDictionary<decimal, int>();
            // The dictionaries map each parsed rate to its entry's index in Umlagesatz and keep
            // rates in ascending order. Add throws when two entries of one prefix share a rate,
            // which drops the whole Kasse in loadFile.
            SortedDictionary<decimal, int> pU2s = new SortedDictionary<decimal, int>();
            int count = 0;
            foreach (BeitragssatzdateiUMEUmlagesatz us in ume.Umlagesatz)
            {
                if (us.id.StartsWith("U1_"))
                {
                    pU1s.Add(Decimal.Parse(us.Beitragssatz), count);
                }
                if (us.id.StartsWith("U2_"))
                {
                    pU2s.Add(Decimal.Parse(us.Beitragssatz), count);
                }
                // count advances for every entry, so the stored indexes line up with Umlagesatz
                // even when entries with other prefixes are skipped.
                count++;
            }
            // Reverse turns the ascending rate order into descending order. For example, U1 rates
            // 3.5, 1.9 and 2.8 at indexes 0, 1 and 2 give [0, 2, 1], so u11 is 3.5, u12 is 2.8 and
            // u13 is 1.9.
            List<int> U1s = new List<int>();
            U1s.AddRange(pU1s.Values);
            U1s.Reverse();
            List<int> U2s = new List<int>();
            U2s.AddRange(pU2s.Values);
            U2s.Reverse();

            if (U1s.Count > 0)
            {
                u.e11 = ume.Umlagesatz[U1s[0]].Erstattungssatz;
                u.u11 = ume.Umlagesatz[U1s[0]].Beitragssatz;
            }
            if (U1s.Count > 1)
            {
                u.e12 = ume.Umlagesatz[U1s[1]].Erstattungssatz;
                u.u12 = ume.Umlagesatz[U1s[1]].Beitragssatz;
            }
            if (U1s.Count > 2)
            {
                u.e13 = ume.Umlagesatz[U1s[2]].Erstattungssatz;
                u.u13 = ume.Umlagesatz[U1s[2]].Beitragssatz;
            }
            if (U1s.Count > 3)
            {
                u.e14 = ume.Umlagesatz[U1s[3]].Erstattungssatz;
                u.u14 = ume.Umlagesatz[U1s[3]].Beitragssatz;
            }
            if (U2s.Count > 0)
            {
                u.e2 = ume.Umlagesatz[U2s[0]].Erstattungssatz;
                u.u2 = ume.Umlagesatz[U2s[0]].Beitragssatz;
            }
            return u;
        }// ToUmlage

        /// <summary>
        /// Keeps the UME records for bn dated 2015 or later and sorts them newest first, using the
        /// same month index as ToSaetze. A null ume gives an empty array.
        /// </summary>
        public Umlage[] ToUmlagen(uint bn, BeitragssatzdateiUME[] ume)
        {
            List<Umlage> umlagen = new List<Umlage>();

            if (ume == null)
                return umlagen.ToArray();

            for (int i = 0; i < ume.Length; i++)
            {
                if (ume[i].gueltig_ab.Year < 2015)
                    continue;
                if (ume[i].bn != bn)
                    continue;
                umlagen.Add(ToUmlage(ume[i]));
            }
            umlagen.Sort(delegate(Umlage a, Umlage b)
            {
                if (a.datum.Length != 7 ||
                    b.datum.Length != 7 ||
                    a.datum[2] != '/' ||
                    b.datum[2] != '/')
                    return 0;
                int da = int.Parse(a.datum.Substring(0, 2)) + 12 * int.Parse(a.datum.Substring(3));
                int db = int.Parse(b.datum.Substring(0, 2)) + 12 * int.Parse(b.datum.Substring(3));
                if (da < db)
                    return 1;
                if (da > db)
                    return -1;
                return 0;
            });
            return umlagen.ToArray();
        }// ToUmlagen
	}// class BeitragssatzdateiV5
}// namespace SyroZa
