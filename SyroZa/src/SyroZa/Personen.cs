/*
 * Keeps the persons of one client in a Hashtable that maps a key string to its Person, and offers
 * lookup, creation, deletion and a consistency check over that table. Entries come in through the
 * string indexer, through neu with a given key or a generated one, and through the fixed sample
 * builders neuRelease and neuPflicht; loeschen takes them out again. Keys, getRealKey and the last
 * pass of checkKeys all walk the persons in the order PersCmp gives their ToString text. checkKeys
 * throws on the first duplicate or mismatched key, and its messages state that the opened client
 * is then not saved. Because the table is the only field, every method shares it, and the
 * serializable class carries it and every Person in it along when the object is serialized.
 */
namespace SyroZa
{
    /// <summary>
    /// Datentypen zur Aufnahme einer Bestandsliste von Personen und Zugriffsmechanismen
    /// Die Schlüssel sind als fortlaufende Nummern analog zur späteren Nummer der Person in AinosDb aufgebaut
    /// 
    /// Die Serializable-Annotation ist notwendig zur Ablage in der Datenbank
    /// </summary>
    [System.Serializable]
    public class Personen
    {
        /// <summary>
        /// The only state of the class. A Hashtable keeps no order, which is why Keys sorts before
        /// returning anything. It also lets a stored Person's own key field differ from the entry
        /// it sits under, which is exactly what checkKeys looks for. Since the class is
        /// serializable, every object reachable from here, each Person included, must be
        /// serializable as well, or serializing a Personen object fails.
        /// </summary>
        private System.Collections.Hashtable personen;

        /// <summary>
        /// Starts with an empty table. On it Keys returns an empty list, checkKeys passes without
        /// throwing, repairAns does nothing, and neu(int) generates a key between 1000 and 1999.
        /// </summary>
        public Personen()
        {
            personen = new System.Collections.Hashtable();
        }
        /// <summary>
        /// Reading a key that is absent yields null, because Hashtable returns null for missing
        /// keys and casting null to Person succeeds. Writing adds the entry or silently replaces an
        /// existing one, unlike neu, which uses Add and throws on a key already present. The setter
        /// never touches the Person's own key field, so storing a Person under a different key
        /// leaves table key and key field out of step until checkKeys reports it.
        /// </summary>
        public Person this[string key]
        {
            get
            {
                return (Person)personen[key];
            }
            set
            {
                personen[key] = value;
            }   // end set
        }   // end indexer

        /// <summary>
        /// Returns the table's own live key collection in Hashtable order, with no copy made. Code
        /// that enumerates it must not add or remove entries meanwhile, or the enumerator throws
        /// InvalidOperationException. These are the keys the entries are stored under, whereas Keys
        /// returns the key fields of the Persons themselves.
        /// </summary>
        private System.Collections.ICollection KeysUnsorted
        {
            get
            {
                return personen.Keys;
            }
        }
        /// <summary>
        /// Builds a fresh list on every read, so callers may change the table while walking the
        /// result, and each read costs a full sort. The steps are: collect every stored Person,
        /// sort them with PersCmp, then take each Person's key field. For example, entries "1000"
        /// and "2000" whose Persons' ToString texts are "B" and "A" come back as "2000", "1000".
        /// The result holds Person.key values, not table keys, so the two sets agree only when
        /// every stored Person carries the key it is stored under.
        /// </summary>
        public System.Collections.ICollection Keys
        {
            get
            {
                System.Collections.ArrayList al = new System.Collections.ArrayList();
                // Every table key is a string, because the indexer and neu accept only string keys
                // and the table itself is private, so the cast in this loop holds.
                foreach (string k in KeysUnsorted)
                    al.Add(personen[k]);

                // Sorting Person objects rather than key strings makes the order follow PersCmp,
                // not the numeric or textual order of the keys; "150" may well come after "1000".
                al.Sort(new PersCmp());
                // A second list is needed because the first one holds Persons, while callers of
                // Keys expect key strings in the same sorted order.
                System.Collections.ArrayList sorted = new System.Collections.ArrayList();
                foreach (Person p in al)
                    sorted.Add(p.key);
                return sorted;
            }
        }

        /// <summary>
        /// Änderung des Personenkey
        /// </summary>
        /// <param name="oldKey">Bisheriger Key</param>
        /// <param name="newKey">Neuer Key</param>
        public void _changeKey(string oldKey, string newKey)
        {
            // Throws unconditionally, whatever the arguments, so no key is ever changed through
            // this method and any caller gets the exception instead.
            throw new System.Exception("Personen._changeKey : Nicht zulässig in Release-Version.");
        }

        public void repairAns(int monat, int jahr)
        {
            // Passes the same monat and jahr to every stored Person's repairAns, in the table's
            // unspecified order. With an empty table nothing happens; an exception from one Person
            // stops the loop, leaving the persons not yet visited untouched.
            foreach (object o in personen.Values)
                ((Person)o).repairAns(monat, jahr);
        }

        /// <summary>
        /// Prüft die Konsistenz der Namen/Nummern-Zuordnung von Personen
        /// </summary>
        public void checkKeys()
        {
            // Holds every Person key field seen so far in this pass. ArrayList.Contains searches
            // linearly, so the duplicate test takes time quadratic in the number of persons.
            System.Collections.ArrayList foundKeys = new System.Collections.ArrayList();
            // First pass, over the stored Persons. Two entries holding the same key field, e.g.
            // entries "1000" and "2000" both carrying key "1000", throw the duplicate message; the
            // same Person object stored under two keys is seen twice and throws it too. A Person
            // whose key field names another entry, e.g. entry "1000" carrying key "2000", fails
            // the reference test personen[p.key] != p and throws the mapping message. The second
            // pass then throws when a table key differs from its Person's key field.
            foreach (Person p in personen.Values)
            {
                // Each Person's checkAns runs before its keys are tested, so an exception raised
                // there ends the whole check before this Person, or any Person still to come, is
                // examined.
                p.checkAns();
                // Nummer schon vorhanden?
                if (foundKeys.Contains(p.key))
                    throw new System.Exception("Personen.checkKeys : Personenschlüssel \""
                        + p.key
                        + "\" doppelt vorhanden. Der geöffnete Mandant wird nicht gespeichert. "
                        + "Bitte anrufen bei Beispiel Software GmbH, Tel. 0000/000000.");
                else
                    foundKeys.Add(p.key);
                // Zuordnung korrekt?
                if (personen[p.key] != p)
                    throw new System.Exception("Personen.checkKeys : Zuordnung von Person zu Schlüssel \""
                        + p.key
                        + "\" fehlerhaft. Der geöffnete Mandant wird nicht gespeichert. "
                        + "Bitte anrufen bei Beispiel Software GmbH, Tel. 0000/000000.");
            }   // end foreach

            // nach Löschvorgängen überprüfen, ob die Schlüssel-Zuordnung noch stimmt
            foreach (string num in this.KeysUnsorted)

                if (num != ((Person)personen[num]).key)
                    throw new System.Exception("Personen.Keys : Fehler bei Zuordnung von Schlüssel \""
                        + num
                        + "\" zu Person. Der geöffnete Mandant wird nicht gespeichert. "
                        + "Bitte anrufen bei Beispiel Software GmbH, Tel. 0000/000000.");

            // Third pass, over the sorted Keys: looks each Person key field back up in the table
            // and throws the inconsistency message on the first one that finds a Person carrying a
            // different key. Walking Keys also sorts the stock, so every Person's ToString runs
            // here as well.
            foreach (string num in this.Keys)

                if (((Person)personen[num]).key != num)
                    throw new System.Exception("Personen.checkKeys : Zuordnung von Person zu Schlüssel \""
                        + num
                        + "\" inkonsistent. Der geöffnete Mandant wird nicht gespeichert. "
                        + "Bitte anrufen bei Beispiel Software GmbH, Tel. 0000/000000.");

        }
        /// <summary>
        /// Searches the table for this exact Person object by reference; two distinct Person
        /// objects holding equal data never match. Walks the sorted Keys, so each call sorts the
        /// whole stock, and returns the first key whose entry is that very object, which makes any
        /// returned key a real table key holding p.
        /// </summary>
        public string getRealKey(Person p)
        {
            foreach (string k in Keys)
                if (personen[k] == p)
                    return k;
            // Returns the string "?" rather than null when the Person is not in the table, so
            // callers have to test for that string.
            return "?";
        }
        /// <summary>
        /// Generiert die aktuell vorgesehenen Schlüssel aus den in AinosDb vergebenen Nummern
        /// </summary>
        /// <param name="displaynames">Liste von ListBoxItems aus AinosDb, die Nummern und Namen enthalten</param>
        public void _rebuildKeys(System.Collections.ArrayList displaynames)
        {
            // Throws unconditionally; the list argument is never read, so no key is rebuilt here.
            throw new System.Exception("Personen._rebuildKeys : Nicht zulässig in Release-Version.");
        }   // end _rebuildKeys
        /// <summary>
        /// Constructs a Person from key and kistrk and adds it under that same key. Hashtable.Add
        /// throws ArgumentException if the key is already present and ArgumentNullException for a
        /// null key; in both cases the new Person is not stored. The stored instance itself is
        /// returned, so changes the caller makes to it show up in the table.
        /// </summary>
        public Person neu(string key, int kistrk)
        {
            Person p = new Person(key, kistrk);
            personen.Add(key, p);
            return p;
        }
        /// <summary>
        /// Adds one fixed sample person under key "1000" with kistrk 5000, filling name, address,
        /// employment codes and a single earnings entry. Calling it twice, or on a table that
        /// already holds "1000", makes Add throw. Afterwards neu(int) places its next key in the
        /// 2000 block, since 1000 / 1000 = 1.
        /// </summary>
        public void neuRelease()
        {
            int kistrk = 5000;
            string key = "1000";
            Person p = new Person(key, kistrk);
            p.name = "Jedermann, E.";
            p.rvsnr = "";
            p.anschrift.name1 = "Jedermann";
            p.anschrift.vorname = "Erwin";
            p.anschrift.strasse = "Haribostr. 7";
            p.anschrift.plz = "53129";
            p.anschrift.ort = "Bonn";
            p.an.jahr = 0;
            p.an.monat = 1;
            // pgs 101 together with bgs "1111" is the same pair most neuPflicht cases use.
            p.an.pgs = 101;
            p.an.bgs = "1111";
            p.maennlich = true;
            p.an.taetigkeit = "774 Parfumeur";
            p.an.b1 = "2";
            p.an.b2 = "6";
            // Chained assignment: b3, b4 and nationalitaet all receive the same empty string in
            // one statement.
            p.an.b3 = p.an.b4 = p.an.nationalitaet = "";
            p.an.eltern = false;
            // Only the first earnings slot is written. Nothing in this method allocates bezuege,
            // so it must already hold at least one element when the Person is constructed, or this
            // line throws.
            p.an.bezuege[0].betrag = 150000;
            p.an.bezuege[0].lohnart = 1;
            p.an.kkasse = "29137937";
            // umlagekasse is copied from kkasse here, so both hold the same string; the neuPflicht
            // cases write the same literal into both fields instead.
            p.an.umlagekasse = p.an.kkasse;
            // Added only after every field is set, so if any assignment above throws, nothing is
            // stored under "1000".
            personen.Add(key, p);
        }
        /// <summary>
        /// Adds one fixed, fully populated sample person for a key taken from the closed set of
        /// case labels from "150" to "192". Any other key, null included, matches no case and
        /// returns without adding anything and without an error. Every case constructs the Person
        /// with kistrk 5000, sets nr to the same text as the key, fills address, birth, employment,
        /// fund and earnings fields, and ends with Add, which throws if the key is already in the
        /// table, so calling this again with the same key fails instead of replacing the earlier
        /// sample.
        /// </summary>
        public void neuPflicht(string key)
        {
            int kistrk = 5000;
            // Shared by all cases. Every case copies aekv unchanged; for aerv, cases "151" and
            // "156" store 480000 instead of this value, so changing it here alters every other
            // sample at once.
            long aekv, aerv;
            aekv = 382500L;
            aerv = 560000L;
            Person p;

            switch (key)
            {
                // The first earnings slot uses lohnart 1 here, as in nearly every case. name2 and
                // adresszusatz receive the same text, and both fund fields get the same key
                // literal.
                case "150":
                    p = new Person(key, kistrk);
                    p.name = "Breit-Grossmann";
                    p.nr = "150";
                    p.anschrift.vorname = "Heiner";
                    p.anschrift.name1 = "Breit-Gossmann";
                    p.anschrift.name2 = "III. Etage";
                    p.anschrift.strasse = "MMM-Str. 1";
                    p.anschrift.adresszusatz = "III. Etage";
                    p.anschrift.plz = "92549";
                    p.anschrift.ort = "Stadlern";
                    // Date literals are written day first and parsed with the pattern
                    // "dd.MM.yyyy"; every date in the cases below follows this layout and must
                    // keep it to match the pattern.
                    p.geburtstag = BC.StrFn.convertStringToDateTime("31.12.1947", "dd.MM.yyyy");
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.rvsnr = "19630147B493";
                    p.gebname = "Breit-Gossmann";
                    p.an.nationalitaet = "000 deutsch";
                    // Kassenzugehörigkeit
                    p.an.eltern = false;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Barmer
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "22211 Estrichleger";
                    p.an.b1 = "3";
                    p.an.b2 = "3";
                    p.an.b3 = "1";
                    p.an.b4 = "1";
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 190000;
                    p.an.bezuege[0].lohnart = 1;
                    // uvprz1 100 with a single uvtarif1 is the layout most cases use; case "162"
                    // instead splits the same total of 100 across two tariffs.
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "17";
                    p.an.beschaeftgArt = "Estrichleger";
                    personen.Add(key, p);
                    break;

                // Besides the usual fields, this case sets umlagestufe 1, a different bundesland
                // with rechtskreisAbw, and fills the whole Vortragswerte group with earlier
                // values.
                case "151":
                    p = new Person(key, kistrk);
                    p.name = "Grün";
                    p.nr = "151";
                    p.anschrift.vorname = "Alex";
                    p.anschrift.vorsatz = "von";
                    p.anschrift.name1 = "Grün";
                    p.anschrift.strasse = "Lüneburger Str. 1";
                    p.anschrift.plz = "39106";
                    p.anschrift.ort = "Magdeburg";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("17.10.1960", "dd.MM.yyyy");
                    p.gebort = "Magdeburg";
                    p.gebname = "Grün";
                    p.gebvorsatz = "von";
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.11.2012", "dd.MM.yyyy");
                    p.rvsnr = "26171060G490";
                    p.an.nationalitaet = "000 deutsch";
                    p.an.eltern = true;
                    p.an.kkasse = "15035218";        // IKK Sachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK Sachsen-Anhalt
                    p.an.umlagestufe = 1;           // Stufe U1
                    p.an.jahr = 2012;
                    p.an.monat = 11;
                    p.an.bgs = "1111";
                    p.an.pgs = 101;
                    p.an.taetigkeit = "21111 Kundendienstmonteur";
                    p.an.b1 = "2";
                    p.an.b2 = "5";
                    p.an.b3 = "1";
                    p.an.b4 = "3";
                    p.an.aekv = aekv;
                    p.an.aerv = 480000L;

                    p.an.bezuege[0].betrag = 260000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Kundendienstmonteur";

                    // NBL
                    p.an.bundesland = Fst.Bundesland.Brandenburg;
                    // rechtskreisAbw is set in this case only.
                    p.an.rechtskreisAbw = true;
                    p.maennlich = true;
                    // Vormonatswerte
                    p.an.Vortragswerte.vkvp = 260000L;
                    p.an.Vortragswerte.vrvp = 260000L;
                    p.an.Vortragswerte.vavp = 260000L;
                    p.an.Vortragswerte.vpvp = 260000L;
                    p.an.Vortragswerte.vuvp = 260000L;
                    p.an.Vortragswerte.vbrutto = 260000L;
                    p.an.Vortragswerte.vstpfl = 260000L;
                    p.an.Vortragswerte.vsvtkv = 30L;
                    p.an.Vortragswerte.vsvtrv = 30L;
                    p.an.Vortragswerte.vsvtav = 30L;
                    p.an.Vortragswerte.vsvtpv = 30L;
                    p.an.Vortragswerte.vbgs = "1111";
                    p.an.Vortragswerte.vpgs = 101;
                    p.an.Vortragswerte.vkkasse = "15035218";        // IKK Sachsen-Anhalt
                    p.an.Vortragswerte.vrk = 1;                 // Umlagestufe U1
                    personen.Add(key, p);
                    break;

                // The only case that gives the person a Vsw record, and the only one with a second
                // earnings entry under lohnart 9.
                case "152":
                    p = new Person(key, kistrk);
                    p.name = "Sauer";
                    p.nr = "152";
                    p.anschrift.vorname = "Friedrich";
                    p.anschrift.name1 = "Sauer";
                    p.anschrift.strasse = "Wolf-Ferrari-Weg 8";
                    p.anschrift.plz = "80939";
                    p.anschrift.ort = "München";
                    // p.vsw is replaced with a new Person.Vsw before bn, mitgliedsnr and the Vsw
                    // address are written; the replacement must come first, because values written
                    // before it would belong to the discarded instance.
                    p.vsw = new Person.Vsw();
                    p.vsw.bn = "45168416";   // Sachverhaltsnummer
                    p.vsw.mitgliedsnr = "152-10091";
                    p.vsw.anschrift.name1 = "LÄK Hessen";
                    p.vsw.anschrift.titel = "Selbstzahler";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("25.07.1959", "dd.MM.yyyy");
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.11.2012", "dd.MM.yyyy");
                    p.rvsnr = "63250759S492";
                    p.gebname = "Sauer";
                    p.an.nationalitaet = "148";     // 148 polnisch
                    p.an.eltern = false;
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagestufe = 1;           // Stufe U1
                    p.an.jahr = 2012;
                    p.an.monat = 11;
                    p.an.pgs = 101;
                    // bgs "1011" differs from the "1111" most cases use; the case also stores
                    // nationalitaet as a bare code without text, as cases "153", "174" and "190"
                    // do.
                    p.an.bgs = "1011";
                    p.an.taetigkeit = "44611 Arzt";
                    p.an.b1 = "8";
                    p.an.b2 = "1";
                    p.an.b3 = "4";
                    p.an.b4 = "0";
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    // Two earnings slots are written here, slot 0 with lohnart 1 and slot 1 with
                    // lohnart 9, so bezuege must hold at least two elements.
                    p.an.bezuege[0].betrag = 300000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.bezuege[1].betrag = 29850;
                    p.an.bezuege[1].lohnart = 9;
                    p.an.uvtarif1 = "515";
                    p.an.uvprz1 = 100;
                    p.an.beschaeftgArt = "Arzt";
                    personen.Add(key, p);
                    break;

                // Differs from the common layout mainly in pgs 121, a nationalitaet code without
                // text and a markedly smaller first earnings entry of 29000.
                case "153":
                    p = new Person(key, kistrk);
                    p.name = "Eli-Ben-Amar-Dea";
                    p.nr = "153";
                    p.anschrift.vorname = "Marcus";
                    p.anschrift.name1 = "Eli-Ben-Amar-Dea";
                    p.anschrift.strasse = "A 5,7";
                    p.anschrift.plz = "68159";
                    p.anschrift.ort = "Mannheim";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("01.12.1989", "dd.MM.yyyy");
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.gebname = "Eli-Ben-Amar-Dea";
                    p.gebort = "Jallalabad";
                    p.rvsnr = "83011286E005";
                    p.an.nationalitaet = "997";     //  staatenl.
                    p.maennlich = true;
                    // Kassenzugehörigkeit
                    p.an.eltern = false;
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.pgs = 121;          // PGR 121
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "781 Industriekaufmann";
                    p.an.b1 = "7";
                    p.an.b2 = "1";
                    p.an.b3 = "3";
                    p.an.b4 = "0";
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 29000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvtarif1 = "510";
                    p.an.uvprz1 = 100;
                    p.an.beschaeftgArt = "Azubi Industriekfm.";
                    personen.Add(key, p);
                    break;

                // Cases "150" through "153" and "166" leave check_u1 and check_u2 untouched; every
                // other case, starting with this one, sets both to true.
                case "155":
                    p = new Person(key, kistrk);
                    p.name = "Nickel";
                    p.nr = "155";
                    p.anschrift.vorname = "Helmut";
                    p.anschrift.name1 = "Nickel";
                    p.anschrift.strasse = "Buschkante 45";
                    p.anschrift.plz = "45472";
                    p.anschrift.ort = "Mülheim";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("16.09.1985", "dd.MM.yyyy");
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.rvsnr = "09160985N498";
                    p.gebname = "Nickel";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    // Kassenzugehörigkeit
                    p.an.eltern = true;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "22111 Bürokaufmann";
                    p.an.b1 = "7";
                    p.an.b2 = "1";
                    p.an.b3 = "4";
                    p.an.b4 = "0";
                    // Both flags are set together here, as in every case that sets either one.
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 125000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Bürokaufmann";
                    personen.Add(key, p);
                    break;

                // Sets eltern true, both check flags, bundesland Sachsen, and aerv to 480000 in
                // place of the shared value.
                case "156":
                    p = new Person(key, kistrk);
                    p.name = "Nack";
                    p.nr = "156";
                    p.anschrift.vorname = "Peter";
                    // Chained assignment: name1 and gebname receive the same string in one
                    // statement; most later cases use this form.
                    p.anschrift.name1 = p.gebname = "Nack";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Sternplatz 7";
                    p.anschrift.plz = "01067";
                    p.anschrift.ort = "Dresden";

                    // NBL
                    p.an.bundesland = Fst.Bundesland.Sachsen;

                    p.geburtstag = BC.StrFn.convertStringToDateTime("24.01.1950", "dd.MM.yyyy");
                    p.rvsnr = "59240150N491";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch

                    // Kassenzugehörigkeit
                    p.an.eltern = true;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "23211 Verlagsangestellter";
                    p.an.b1 = "9";
                    p.an.b2 = "2";
                    p.an.b3 = "3";
                    p.an.b4 = "0";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = 480000L;

                    p.an.bezuege[0].betrag = 438000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Verlagsangestellter";
                    // NBL
                    p.an.bundesland = Fst.Bundesland.Sachsen;
                    personen.Add(key, p);
                    break;

                // Sets maennlich to false and an address titel, and shares uvtarif1 "17" with case
                // "150" while the rest use other tariff strings.
                case "160":
                    p = new Person(key, kistrk);
                    p.name = "Ludwig";
                    p.nr = "160";
                    p.anschrift.vorname = "Karl";
                    p.anschrift.name1 = p.gebname = "Ludwig";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Amália-Rodrigues-Weg";
                    p.anschrift.plz = "22761";
                    p.anschrift.ort = "Hamburg";
                    // titel on the person's own address is set only in this case; case "152" sets
                    // titel only on its Vsw address.
                    p.anschrift.titel = "Dipl. Ing. FH";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("10.12.1947", "dd.MM.yyyy");
                    p.rvsnr = "66101247M497";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch

                    p.maennlich = false;

                    // Kassenzugehörigkeit
                    p.an.eltern = true;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "34511 Baukontrolleur";
                    p.an.b1 = "3";
                    p.an.b2 = "1";
                    p.an.b3 = "1";
                    p.an.b4 = "6";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 236895;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "17";
                    p.an.beschaeftgArt = "Baukontrolleur";
                    personen.Add(key, p);
                    break;

                // Combines bgs "9111" with frwkvbem 1, stkl 1, a second earnings entry, a net
                // deduction and two ub values.
                case "161":
                    p = new Person(key, kistrk);
                    p.name = "Classen";
                    p.nr = "161";
                    p.anschrift.vorname = "Emma";
                    p.anschrift.name1 = p.gebname = "Classen";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Probsteistraße 28";
                    p.anschrift.plz = "66687";
                    p.anschrift.ort = "Wadern";
                    p.gebname = "Classen";
                    p.gebort = "Wadern";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("13.09.1960", "dd.MM.yyyy");
                    p.rvsnr = "59130960K991";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.maennlich = false;

                    // Kassenzugehörigkeit
                    p.an.eltern = true;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "9111";
                    p.an.frwkvbem = 1;      // Freiwillig endgültig
                    p.an.taetigkeit = "24211 Verkaufsexpedientin";
                    p.an.b1 = "5";
                    p.an.b2 = "1";
                    p.an.b3 = "6";
                    p.an.b4 = "2";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.stkl = 1;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    // The second earnings entry and the first net deduction carry the same amount,
                    // 5100, under lohnart 12 and 19; case "166" uses the same pairing with 60000
                    // under lohnart 11 and 14.
                    p.an.bezuege[0].betrag = 276714;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.bezuege[1].betrag = 5100;
                    p.an.bezuege[1].lohnart = 12;
                    p.an.nettoabzuege[0].betrag = 5100;
                    p.an.nettoabzuege[0].lohnart = 19;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Verkaufsexpedientin";
                    p.an.frwkvbem = 1;
                    // Only elements [0][0] and [0][2] of ub are written; ub must be a jagged array
                    // whose first row already exists with at least three elements, or these writes
                    // throw. Cases "162", "172" and "191" write the same two positions.
                    p.an.ub[0][0] = 27; p.an.ub[0][2] = 10;
                    personen.Add(key, p);
                    break;

                // The only case that splits the tariff assignment over two tariffs.
                case "162":
                    p = new Person(key, kistrk);
                    p.nr = "162";
                    p.name = "Vorherr";
                    p.anschrift.vorname = "Marianne";
                    p.anschrift.name1 = p.gebname = "Vorherr";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Surressestr. 14";
                    p.anschrift.plz = "45891";
                    p.anschrift.ort = "Gelsenkirchen";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("02.11.1959", "dd.MM.yyyy");
                    p.rvsnr = "26021159S998";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch

                    p.maennlich = false;

                    // Kassenzugehörigkeit
                    p.an.eltern = true;
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "24511 Bühnenbeleuchterin";
                    p.an.b1 = "9";
                    p.an.b2 = "4";
                    p.an.b3 = "5";
                    p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 180000;
                    p.an.bezuege[0].lohnart = 1;
                    // uvprz1 60 and uvprz2 40 add up to 100, the same total the single-tariff
                    // cases give uvprz1 alone; uvtarif2 and uvprz2 are set in this case only.
                    p.an.uvprz1 = 60;
                    p.an.uvtarif1 = "495";
                    p.an.uvprz2 = 40;
                    p.an.uvtarif2 = "510";
                    p.an.beschaeftgArt = "Bühnenbeleuchterin";
                    p.an.ub[0][0] = 15; p.an.ub[0][2] = 11;
                    p.an.frwkvbem = 1;
                    personen.Add(key, p);
                    break;

                // Uses the common single-tariff layout: one earnings entry under lohnart 1, uvprz1
                // 100 and uvtarif1 "510".
                case "163":
                    p = new Person(key, kistrk);
                    p.name = "Biermann";
                    p.nr = "163";
                    p.anschrift.name1 = p.gebname = "Biermann";
                    p.anschrift.vorname = "Bruno";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Neusser Str. 342";
                    p.anschrift.plz = "50733";
                    p.anschrift.ort = "Köln";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("26.03.1950", "dd.MM.yyyy");
                    p.rvsnr = "66260350B499";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.maennlich = true;

                    // Kassenzugehörigkeit
                    p.an.eltern = true;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2010;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "34211 Buchhalter";
                    p.an.b1 = "7";
                    p.an.b2 = "2";
                    p.an.b3 = "2";
                    p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 250000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Buchhalter";
                    personen.Add(key, p);
                    break;

                // Shares taetigkeit and the b1 to b4 codes with case "163"; the two differ in
                // earnings and personal fields.
                case "164":
                    p = new Person(key, kistrk);
                    p.name = "Demmer";
                    p.nr = "164";
                    p.anschrift.name1 = p.gebname = "Demmer";
                    p.anschrift.vorname = "Dieter";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Josefstr. 11";
                    p.anschrift.plz = "52080";
                    p.anschrift.ort = "Aachen";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("15.08.1970", "dd.MM.yyyy");
                    p.rvsnr = "26150870D493";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = true;
                    p.maennlich = true;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "34211 Buchhalter";
                    p.an.b1 = "7";
                    p.an.b2 = "2";
                    p.an.b3 = "2";
                    p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 130000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Buchhalter";
                    personen.Add(key, p);
                    break;

                // Sets a foreign address with land "PL", gebland and gebort, bgs "9111" with
                // frwkvbem 1, and a second earnings entry matched by a net deduction; check_u1 and
                // check_u2 stay untouched here.
                case "166":
                    p = new Person(key, kistrk);
                    p.name = "Sobieski";
                    p.nr = "166";
                    p.anschrift.vorname = "Jan";
                    p.anschrift.name1 = p.gebname = "Sobieski";
                    p.anschrift.strasse = "ul. Dabrowiecka 30";
                    p.anschrift.plz = "03-932";
                    p.anschrift.ort = "Warschau";
                    // land is set only here and in case "190"; every other case leaves it at the
                    // value the Person constructor gives.
                    p.anschrift.land = "PL";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("05.10.1970", "dd.MM.yyyy");
                    p.rvsnr = "26051070F492";
                    p.gebland = "Polen";
                    p.gebort = "Zakopane";
                    p.an.nationalitaet = "152 polnisch";     // 152 polnisch
                    // Kassenzugehörigkeit
                    p.an.eltern = false;
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2010", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "9111";
                    p.an.taetigkeit = "34211 Buchhalter";
                    p.an.b1 = "7";
                    p.an.b2 = "2";
                    p.an.b3 = "2";
                    p.an.b4 = "10";
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    // Slot 1 of bezuege and slot 0 of nettoabzuege hold the same 60000, as the
                    // matching pair in case "161" does with 5100.
                    p.an.bezuege[0].betrag = 340000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.bezuege[1].betrag = 60000;
                    p.an.bezuege[1].lohnart = 11;
                    p.an.nettoabzuege[0].betrag = 60000;
                    p.an.nettoabzuege[0].lohnart = 14;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.frwkvbem = 1;
                    p.an.beschaeftgArt = "Buchhalter";
                    personen.Add(key, p);
                    break;

                // maennlich is not assigned in this case, as in cases "150", "152", "155", "156",
                // "166" and "172"; those persons keep the constructor's value.
                case "170":
                    p = new Person(key, kistrk);
                    p.name = "Meier";
                    p.nr = "170";
                    p.anschrift.vorname = "Hans";
                    p.anschrift.name1 = p.gebname = "Meier";
                    p.anschrift.strasse = "Jägerstr. 25";
                    p.anschrift.plz = "45127";
                    p.anschrift.ort = "Essen";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("03.09.1947", "dd.MM.yyyy");
                    p.rvsnr = "59030947M498";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = true;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2010", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "34211 Buchhalter";
                    p.an.b1 = "7";
                    p.an.b2 = "2";
                    p.an.b3 = "2";
                    p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 200000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvprz1 = 100;
                    p.an.uvtarif1 = "510";
                    p.an.beschaeftgArt = "Buchhalter";
                    personen.Add(key, p);
                    break;

                // Sets both check flags and uvtarif1 "515" without a share value.
                case "171":
                    p = new Person(key, kistrk);
                    p.nr = "171";
                    p.name = "Beil";
                    p.anschrift.vorname = "Hans-Peter";
                    p.anschrift.name1 = p.gebname = "Beil";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Rössra 17";
                    p.anschrift.plz = "23795";
                    p.anschrift.ort = "Weede";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("10.07.1957", "dd.MM.yyyy");
                    p.rvsnr = "26100757B496";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = true;
                    p.maennlich = true;

                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "11111 Putzmann";
                    p.an.b1 = "5";
                    p.an.b2 = "4";
                    p.an.b3 = "1";
                    p.an.b4 = "0";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 130000;
                    p.an.bezuege[0].lohnart = 1;
                    // uvtarif1 is set without uvprz1 here and in cases "172", "173" and "180" to
                    // "183"; in those cases uvprz1 keeps the value the Person constructor gives.
                    p.an.uvtarif1 = "515";
                    p.an.beschaeftgArt = "Putzmann";
                    personen.Add(key, p);
                    break;

                // Adds an ub pair like case "161", with 6 in position [0][2], and leaves maennlich
                // unset.
                case "172":
                    p = new Person(key, kistrk);
                    p.name = "Sachs";
                    p.nr = "172";
                    p.anschrift.vorname = "Fritz";
                    p.anschrift.name1 = p.gebname = "Sachs";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Potsdamerstr. 10";
                    p.anschrift.plz = "14513";
                    p.anschrift.ort = "Teltow";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("03.02.1953", "dd.MM.yyyy");
                    p.rvsnr = "26030253S490";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = true;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "22211 Buchdrucker";
                    p.an.b1 = "2";
                    p.an.b2 = "3";
                    p.an.b3 = "4";
                    p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 192903;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.beschaeftgArt = "Buchdrucker";
                    p.an.ub[0][0] = 27; p.an.ub[0][2] = 6;
                    p.an.uvtarif1 = "515";
                    personen.Add(key, p);
                    break;

                // Uses bgs "3101" and is the only case that sets rente.
                case "173":
                    p = new Person(key, kistrk);
                    p.name = "Blau";
                    p.nr = "173";
                    p.anschrift.vorname = "Ferdinand";
                    p.anschrift.name1 = p.gebname = "Blau";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Ahlener Weg 20";
                    p.anschrift.plz = "12207";
                    p.anschrift.ort = "Berlin";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("05.10.1959", "dd.MM.yyyy");
                    p.rvsnr = "26051059B493";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = true;
                    p.maennlich = false;

                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2010;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "3101";
                    p.an.taetigkeit = "23211 KFZ-Schlosser";
                    p.an.b1 = "2";
                    p.an.b2 = "5";
                    p.an.b3 = "2";
                    p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 160000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvtarif1 = "515";
                    // rente is assigned in this case only, with the value 3.
                    p.an.rente = 3;
                    p.an.beschaeftgArt = "Kfz-Schlosser";
                    personen.Add(key, p);
                    break;

                // Combines an empty rvsnr, gebland "523", gleitzone staendig and status 1 with a
                // small first earnings entry of 60000.
                case "174":
                    p = new Person(key, kistrk);
                    p.name = "Bauer";
                    p.nr = "174";
                    p.anschrift.vorname = "Friedrich";
                    p.anschrift.name1 = p.gebname = "Bauer";
                    p.anschrift.zusatz = "";
                    p.anschrift.strasse = "Wolf-Ferrari-Weg 8";
                    p.anschrift.plz = "80939";
                    p.anschrift.ort = "München";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("25.07.1959", "dd.MM.yyyy");
                    p.gebort = "Sydney";
                    p.gebland = "523";
                    // gebname copies name1, so this line has to stay after the assignment of name1
                    // above; moved before it, gebname would receive the constructor's value
                    // instead.
                    p.gebname = p.anschrift.name1;
                    p.rvsnr = "";
                    p.an.nationalitaet = "148";
                    p.an.eltern = true;
                    p.maennlich = true;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "34212 Buchhalter";
                    p.an.b1 = "7"; p.an.b2 = "2";
                    p.an.b1 = "2"; p.an.b2 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    // gleitzone is set to An.Gleitzone.staendig here and in cases "180" and "181";
                    // status 1 appears in this case only.
                    p.an.gleitzone = An.Gleitzone.staendig;
                    p.an.status = 1;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    p.an.bezuege[0].betrag = 60000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvtarif1 = "510";
                    p.an.uvprz1 = 100;
                    p.an.beschaeftgArt = "Buchhalter";
                    personen.Add(key, p);
                    break;

                // Fills vorsatz and zusatz on both the address and the birth name, plus gleitzone
                // staendig and arbeitsstunden.
                case "180":
                    p = new Person(key, kistrk);
                    p.name = "Plettenberg";
                    p.nr = "180";
                    p.anschrift.vorname = "Adelheid Marion";      // Adelheid Marion
                    p.anschrift.name1 = p.gebname = "Plettenberg";
                    p.anschrift.vorsatz = "von";
                    p.anschrift.zusatz = "Baroness";
                    p.anschrift.strasse = "Hellasweg 10a";
                    p.anschrift.plz = "22523";
                    p.anschrift.ort = "Hamburg";
                    p.gebvorsatz = "von";
                    p.gebzusatz = "Baroness";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("18.12.1978", "dd.MM.yyyy");
                    p.rvsnr = "59181278W993";
                    p.an.nationalitaet = "000 deutsch";
                    p.an.eltern = false;

                    // Personengruppen mit Bezug zur Kurzarbeit
                    p.an.gleitzone = An.Gleitzone.staendig;

                    p.maennlich = false;

                    // Kassenzugehörigkeit
                    p.an.kkasse = "98000006";        // DEBEKA
                    p.an.umlagekasse = "98000006";        // DEBEKA
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "22212 Industriemechanikerin";
                    p.an.b1 = "2"; p.an.b2 = "5";
                    p.an.b1 = "1"; p.an.b2 = "0";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    p.an.bezuege[0].betrag = 55000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.beschaeftgArt = "Industriemechanikerin";
                    // arbeitsstunden is set only in cases "180" to "183", here to 8000.
                    p.an.arbeitsstunden = 8000;
                    p.an.uvtarif1 = "515";      // 515 entspricht BGW 366
                    personen.Add(key, p);
                    break;

                case "181":
                    p = new Person(key, kistrk);
                    p.name = "Caspari";
                    p.nr = "181";
                    p.anschrift.vorname = "Fred";
                    p.anschrift.name1 = p.gebname = "Caspari";
                    // Chained assignments give the address and the birth name the same vorsatz
                    // and, on the next line, the same zusatz.
                    p.anschrift.vorsatz = p.gebvorsatz = "von";
                    p.anschrift.zusatz = p.gebzusatz = "Freiherr";
                    p.anschrift.strasse = "Witzendorffstr. 5";
                    p.anschrift.plz = "30163";
                    p.anschrift.ort = "Hannover";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("26.07.1962", "dd.MM.yyyy");
                    p.rvsnr = "26260762C499";
                    p.an.nationalitaet = "000 deutsch";
                    p.an.eltern = false;
                    p.maennlich = true;
                    // Personengruppen mit Bezug zur Kurzarbeit
                    p.an.gleitzone = An.Gleitzone.staendig;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "11112 Parkplatzwächter";
                    p.an.b1 = "5"; p.an.b2 = "3";
                    p.an.b3 = "1"; p.an.b4 = "0";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    p.an.bezuege[0].betrag = 60000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.beschaeftgArt = "Parkplatzwächter";
                    p.an.arbeitsstunden = 6000;
                    p.an.uvtarif1 = "515";      // 515 entspricht BGW 366
                    personen.Add(key, p);
                    break;

                // Sets pgs 109 with bgs "6500", lohnart 2 for its earnings entry, stkl 7 and the
                // mehrfach fields.
                case "182":
                    p = new Person(key, kistrk);
                    p.name = "Brauwers";
                    p.nr = "182";
                    p.anschrift.vorname = "Andrea";
                    p.anschrift.name1 = p.gebname = "Brauwers";
                    p.anschrift.strasse = "Hartor 21";
                    p.anschrift.plz = "47608";
                    p.anschrift.ort = "Geldern";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("01.01.1970", "dd.MM.yyyy");
                    p.rvsnr = "13010170B974";
                    p.an.nationalitaet = "000 deutsch";
                    p.an.eltern = true;
                    p.maennlich = false;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "98000006";        // DEBEKA
                    p.an.umlagekasse = "98000006";        // DEBEKA
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 109;
                    p.an.bgs = "6500";
                    p.an.taetigkeit = "11112 Kellnerin";
                    p.an.b1 = "6"; p.an.b2 = "3";
                    p.an.b3 = "3"; p.an.b4 = "0";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    p.an.bezuege[0].betrag = 30000;
                    p.an.bezuege[0].lohnart = 2;
                    p.an.stkl = 7;
                    p.an.beschaeftgArt = "Kellnerin";
                    p.an.arbeitsstunden = 3000;
                    // mehrfachSV, mehrfach_pgs and mehrfach_bgs are set only in cases "182" and
                    // "183"; here mehrfach_pgs and mehrfach_bgs repeat this case's own pgs and
                    // bgs.
                    p.an.mehrfachSV = 7500;
                    p.an.mehrfach_pgs = 109;
                    p.an.mehrfach_bgs = "6500";
                    p.an.uvtarif1 = "515";      // 515 entspricht BGW 366
                    personen.Add(key, p);
                    break;

                // Repeats the personal data of case "182", the same rvsnr included, under its own
                // key and nr, while the employment data differ: another fund key with umlagestufe
                // 1, bgs "0100", pgs 101, mehrfach fields pointing at pgs 101 and bgs "9111", and
                // eintrittsgrund. checkKeys compares keys only, so two entries with equal personal
                // data pass it.
                case "183":
                    p = new Person(key, kistrk);
                    p.name = "Brauwers";
                    p.nr = "183";
                    p.anschrift.vorname = "Andrea";
                    p.anschrift.name1 = p.gebname = "Brauwers";
                    p.anschrift.strasse = "Hartor 21";
                    p.anschrift.plz = "47608";
                    p.anschrift.ort = "Geldern";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("01.01.1970", "dd.MM.yyyy");
                    p.rvsnr = "13010170B974";
                    p.an.nationalitaet = "000 deutsch";
                    p.an.eltern = true;
                    p.maennlich = false;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagestufe = 1;           // Stufe U1
                    p.an.jahr = 2012;
                    p.an.monat = 11;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.11.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "0100";          // Geringfügig entlohnt
                    p.an.taetigkeit = "11112 Kellnerin";
                    p.an.b1 = "6"; p.an.b2 = "3";
                    p.an.b1 = "3"; p.an.b2 = "0";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    p.an.bezuege[0].betrag = 30000;
                    p.an.bezuege[0].lohnart = 2;
                    p.an.stkl = 7;
                    p.an.arbeitsstunden = 3000;
                    p.an.beschaeftgArt = "Kellnerin";
                    // mehrfachSV 400000 here against 7500 in case "182"; the other mehrfach values
                    // are string and int codes like bgs and pgs.
                    p.an.mehrfachSV = 400000L;
                    p.an.mehrfach_pgs = 101;    // Geringfügig entlohnt und in GKV versicherungspflichtig
                    p.an.mehrfach_bgs = "9111";
                    p.an.uvtarif1 = "515";      // 515 entspricht BGW 366
                    p.an.eintrittsgrund = 1;    // Familienversichert
                    personen.Add(key, p);
                    break;


                // Sets a foreign address with land "NL", the same vorsatz on address and birth
                // name, umlagestufe 1 and stkl 1.
                case "190":
                    p = new Person(key, kistrk);
                    p.name = "Amme";
                    p.nr = "190";
                    p.anschrift.vorname = "Isabella Maria";
                    p.anschrift.name1 = p.gebname = "Amme";
                    p.anschrift.vorsatz = p.gebvorsatz = "d'";
                    p.anschrift.strasse = "René Sempée Kade 15";
                    // plz is a free string, so postal codes holding letters and a space, as here,
                    // or a dash, as in case "166", are stored exactly as written.
                    p.anschrift.plz = "1017 PN";
                    p.anschrift.ort = "Amsterdam";
                    p.anschrift.land = "NL";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("15.02.1954", "dd.MM.yyyy");
                    p.rvsnr = "50150254D999";
                    p.an.nationalitaet = "129";     // niederländisch
                    p.an.eltern = true;
                    p.maennlich = false;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagestufe = 1;           // Stufe U1
                    p.an.jahr = 2012;
                    p.an.monat = 11;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.11.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "9111";
                    p.an.taetigkeit = "34311 Programmiererin";
                    p.an.b1 = "4"; p.an.b2 = "3";
                    p.an.b1 = "4"; p.an.b2 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    p.an.bezuege[0].betrag = 410000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.stkl = 1;
                    p.an.uvtarif1 = "510";
                    p.an.uvprz1 = 100;
                    p.an.beschaeftgArt = "Programmiererin";
                    personen.Add(key, p);
                    break;

                // Sets bgs "0110", an entry date not on the first of the month, three earnings
                // entries, the pkv fields and an ub pair.
                case "191":
                    p = new Person(key, kistrk);
                    p.name = "Volkmann";
                    p.nr = "191";
                    p.anschrift.vorname = "Walter";
                    p.anschrift.name1 = p.gebname = "Volkmann";
                    p.anschrift.vorsatz = "";
                    p.anschrift.strasse = "Händelstr. 10";
                    p.anschrift.plz = "61130";
                    p.anschrift.ort = "Nidderau";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("15.03.1960", "dd.MM.yyyy");
                    p.rvsnr = "26150360V498";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = false;
                    p.maennlich = true;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "33526082";        // Barmer
                    p.an.umlagekasse = "33526082";        // Ba
                    p.an.jahr = 2012;
                    p.an.monat = 10;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("10.10.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "0110";
                    p.an.taetigkeit = "93911 Kundendienstmonteur";
                    p.an.b1 = "2"; p.an.b2 = "5";
                    p.an.b3 = "1"; p.an.b4 = "3";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;
                    // Three earnings slots are used here, the most of any case, so bezuege must
                    // hold at least three elements for this sample.
                    p.an.bezuege[0].betrag = 315323;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.bezuege[1].betrag = 14194;
                    p.an.bezuege[1].lohnart = 7;
                    p.an.bezuege[2].betrag = 1419;
                    p.an.bezuege[2].lohnart = 8;
                    p.an.uvtarif1 = "510";
                    p.an.uvprz1 = 100;
                    // pkv_kv and pkv_pv are set in this case only.
                    p.an.pkv_kv = 20000;
                    p.an.pkv_pv = 2000;
                    p.an.ub[0][0] = 27; p.an.ub[0][2] = 1;
                    p.an.beschaeftgArt = "Kundendienstmonteur";
                    personen.Add(key, p);
                    break;

                // Last case; its fund key and umlagestufe 1 match case "190", and its taetigkeit
                // code and b1 to b4 values match case "163".
                case "192":
                    p = new Person(key, kistrk);
                    p.nr = "192";
                    p.name = "Brause";
                    p.anschrift.vorname = "Wilhelmine";
                    p.anschrift.name1 = p.gebname = "Brause";
                    p.anschrift.vorsatz = "";
                    p.anschrift.strasse = "Meinertzstraße 11";
                    p.anschrift.plz = "48159";
                    p.anschrift.ort = "Münster";
                    p.geburtstag = BC.StrFn.convertStringToDateTime("12.01.1961", "dd.MM.yyyy");
                    p.rvsnr = "66120161B997";
                    p.an.nationalitaet = "000 deutsch";     // 000 deutsch
                    p.an.eltern = true;
                    p.maennlich = false;
                    // Kassenzugehörigkeit
                    p.an.kkasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagekasse = "15035218";        // IKK DaSachsen-Anhalt
                    p.an.umlagestufe = 1;           // Stufe U1
                    p.an.jahr = 2012;
                    p.an.monat = 11;
                    p.an.eintritt = BC.StrFn.convertStringToDateTime("01.11.2012", "dd.MM.yyyy");
                    p.an.pgs = 101;
                    p.an.bgs = "1111";
                    p.an.taetigkeit = "34211 Buchhalterin";
                    p.an.b1 = "7"; p.an.b2 = "2";
                    p.an.b3 = "2"; p.an.b4 = "1";
                    p.an.check_u1 = true;
                    p.an.check_u2 = true;
                    p.an.aekv = aekv;
                    p.an.aerv = aerv;

                    p.an.bezuege[0].betrag = 317000;
                    p.an.bezuege[0].lohnart = 1;
                    p.an.uvtarif1 = "510";
                    p.an.uvprz1 = 100;
                    p.an.beschaeftgArt = "Buchhalterin";
                    personen.Add(key, p);
                    break;
            } // end switch
        }

        /// <summary>
        /// Legt am Personenarray eine neue Person an.
        /// Der Personenschlüssel wird automatisch generiert durch Zufall.
        /// </summary>
        public Person neu(int kistrk)
        {
            // Finds the highest thousand-block among the existing keys: each key is parsed as
            // Int32 and divided by 1000 with integer division. Keys "150" and "1999" give blocks 0
            // and 1, so max ends at 1. A key that is not a whole number makes Convert.ToInt32
            // throw FormatException before anything is added.
            int max = 0;
            foreach (string num in KeysUnsorted)
                if (System.Convert.ToInt32(num) / 1000 > max)
                    max = System.Convert.ToInt32(num) / 1000;
            // Random only picks the offset inside the new block; because that block lies above
            // every existing block, the generated key cannot equal a key already in the table.
            System.Random rdm = new System.Random();
            // Example: max 1 gives 2000 plus Next(1000), a value from 0 to 999, so the new key
            // lies between 2000 and 2999; on an empty table it lies between 1000 and 1999.
            int key = max + 1;
            key *= 1000;
            key += rdm.Next(1000);
            // Creates and adds through neu(string, int), so the Person is built and stored exactly
            // as for a key the caller supplies.
            return neu(key.ToString(), kistrk);
        }

        /// <summary>
        /// Lege erneut einen Personenschlüssel an bzw. stelle wieder aus Papierkorb her.
        /// </summary>
        /// <param name="key">Personenschlüssel</param>
        /// <param name="kistrk">Einzugskistennummer - wird ignoriert!</param>
        public Person neuwieder(string key, int kistrk)
        {
            // Behaves exactly like neu(key, kistrk): kistrk is passed on to the Person constructor
            // unchanged, and Add throws if the key is still in the table, so a restore needs the
            // key to be free first.
            return neu(key, kistrk);
        }
        /// <summary>
        /// Gibt eine ausgewählte Person von der Bestandsliste
        /// </summary>
        /// <param name="key">Personenschlüssel</param>
        public void loeschen(string key)
        {
            // Removing a key that is not present does nothing; a null key makes Hashtable.Remove
            // throw ArgumentNullException. The Person object is only dropped from the table and is
            // not changed.
            personen.Remove(key);
        }
        /// <summary>
        /// Orders Persons by their ToString text through string.CompareTo, which compares
        /// culture-sensitively under the current culture. Two Persons with equal text compare as 0,
        /// and ArrayList.Sort may then place them in either order, so Keys gives no fixed order
        /// among them.
        /// </summary>
        private class PersCmp : System.Collections.IComparer
        {
            /// <summary>
            /// Both arguments are cast to Person, so anything else passed in makes the cast throw
            /// InvalidCastException; Keys only ever sorts Persons taken from the table.
            /// </summary>
            public int Compare(object x, object y)
            {
                // string.CompareTo ist primär vom Objekttyp abhängig; mittels ToString garantieren
                // wir, dass genau die Personennamen verglichen werden
                return ((Person)x).ToString().CompareTo(((Person)y).ToString());
            }
        }   // end private class PersCmp
    }   // end class
}
