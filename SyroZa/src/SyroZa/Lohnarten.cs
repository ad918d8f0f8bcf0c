/*
 * Defines one wage type (Lohnart) as a set of public flags plus three classifying enums, and a
 * keyed table of them (Lohnarten) that is a Target node in the program's tree. Both classes
 * serialize through ISerializable with a leading version byte, so older saved data can be read
 * back with defaults for fields added later. The table hands out keys itself: neu() takes the
 * highest key plus one, and standardloehne seeds a run of consecutive keys with a preset list.
 * Entries are looked up, replaced or removed by their int key.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;

namespace SyroZa {
	/// <summary>
	/// Beschreibt eine Lohnart, die im Lohnartenzugriffsprogramm
	/// auswertbar ist.
	/// </summary>
	[Serializable] public class Lohnart : ISerializable {
		/// <summary>
		/// Set only by the constructors and used by Lohnarten as the Hashtable key, so it must stay
		/// unique within one table.
		/// </summary>
		public readonly int key;
		public string name;
		/// <summary>
		/// These defaults apply to objects built with Lohnart(int); the deserialization constructor
		/// overwrites both with stored values.
		/// </summary>
		public bool stpfl = true;
		public bool svpfl = true;
		public bool sonst;
    public bool stlohn = false;
    public bool versorgung = false;
    public bool lstfrFahrten = false;
    public bool pauschFahrten = false;
    public bool mutter = false;
    public bool frwKV = false;
    public bool verpflegung = false;
    public bool doppelt = false;
    public bool slbezug = false;
    public bool uv = false;
    public int fibuKonto = 0;
    public long zulage = 0;

		/// <summary>
		/// Positions give the stored values: Bezug 0, Abzug_alt_ 1, Abzug 2, Zugang 3, AGRVUmlage
		/// 4.
		/// </summary>
		public enum Typ {Bezug, Abzug_alt_, Abzug, Zugang, AGRVUmlage}
		/// <summary>
		/// Tabelle is 0 and each Pausch member equals its number (Pausch20 is 20). The lowercase
		/// and short aliases share those values, so they compare equal and serialize the same.
		/// </summary>
		public enum Steuer {Tabelle, Pausch30 = 30,
			Pausch25 = 25, Pausch20 = 20, 
			Pausch15 = 15, Pausch5 = 5,
			Pausch2 = 2, Freibetrag = 1,
			// Names that Renverio.exe uses for the same values.
			KEINE = Tabelle, NormaleSteuer = Tabelle, nein = Tabelle,
			pausch30 = Pausch30, pausch25 = Pausch25, pausch20 = Pausch20, pausch15 = Pausch15, pausch5 = Pausch5, pausch2 = Pausch2,
			p30 = Pausch30, p25 = Pausch25, p20 = Pausch20, p15 = Pausch15, p5 = Pausch5, p2 = Pausch2}
		/// <summary>
		/// Personenabhaengig marks a deleted wage type that old months still use: the selection
		/// lists leave it out. beschaeft and textfeld carry no amount, so their flags stay locked.
		/// The other names are those Renverio.exe uses for the same values.
		/// </summary>
		public enum Art {Prg1, Prg2, Selbst, Personenabhaengig, beschaeft, textfeld,
			/// <summary>
			/// Each alias takes the value of its target member, so Std, Programm and Prg1 are all
			/// 0, and NICHTS equals Selbst (2).
			/// </summary>
			Std = Prg1, Programm = Prg1, Eigen = Selbst, System = Selbst, zahlung = Selbst, NICHTS = Selbst,
			Bezug = Personenabhaengig, SONSTIGE = Personenabhaengig}
		/// <summary>
		/// A new Lohnart starts as Selbst. Unset typ and steuer start at their zero members, Bezug
		/// and Tabelle.
		/// </summary>
		public Art art = Art.Selbst;
		public Typ typ;
		public Steuer steuer;
		#region Konstruktionsbezogenes
		/// <summary>
		/// Only the key is set here. name stays null until the caller assigns it, and ToString
		/// returns that name.
		/// </summary>
		public Lohnart(int key) {
			this.key = key;
		}
		#endregion

		#region Serialisierungsbezogenes
		/// <summary>
		/// Stored data with a version above 2 is rejected by the deserialization constructor.
		/// </summary>
		const byte actVer = 2;
		/// <summary>
		/// Fields are looked up by name, so their order differs from GetObjectData without effect.
		/// Fields added in later versions are read only when the stored version says they exist.
		/// </summary>
		public Lohnart(SerializationInfo s, StreamingContext c) {
			byte ver = s.GetByte("version");
			if (ver > actVer)
				throw new Exception("Lohnart.Lohnart : Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
			key = s.GetInt32("key");
			name = s.GetString("name");
			stpfl = s.GetBoolean("stpfl");
			typ = (Typ) s.GetValue("typ", typeof(Typ));
			svpfl = s.GetBoolean("svpfl");
			sonst = s.GetBoolean("sonst");
      stlohn = s.GetBoolean("stlohn");
			steuer = (Steuer) s.GetValue("steuer", typeof(Steuer));
      versorgung = s.GetBoolean("versorgung");
      lstfrFahrten = s.GetBoolean("lstfrFahrten");
      pauschFahrten = s.GetBoolean("pauschFahrten");
      mutter = s.GetBoolean("mutter");
      frwKV = s.GetBoolean("frwKV");
      verpflegung = s.GetBoolean("verpflegung");
      doppelt = s.GetBoolean("doppelt");
      fibuKonto = s.GetInt32("fibuKonto");
      // Progr.3
      if (name == "Gehalt") {
        art = Art.Prg1;
      } else {
        this.art = (Art) s.GetValue("art", typeof(Art));     
      }

      // neue Felder Programm 3
      if (ver >= 1) {
        this.slbezug = s.GetBoolean("slbezug");
      } else {
        this.slbezug = false;
      }
      // neue Felder Programm 4
      if (ver >= 2) {
        this.uv = s.GetBoolean("uv");
      } else {
        this.uv = false;
      }
      // einmalige Zulage
      try {
      // "zulage" is written without a version bump, so its absence is caught here and the amount
      // becomes 0. Any exception from this read has the same result.
      this.zulage = s.GetInt64("zulage");
      } catch {
        this.zulage = 0;
      }
    }

		/// <summary>
		/// Always writes the current version and every field, so the next read passes all the
		/// version checks above.
		/// </summary>
		public void GetObjectData(SerializationInfo s, StreamingContext c) {
      byte version = actVer;
      s.AddValue("version", version);
			s.AddValue("key", key);
			s.AddValue("name", name);
			s.AddValue("stpfl", stpfl);
			s.AddValue("svpfl", svpfl);
			s.AddValue("sonst", sonst);
      s.AddValue("stlohn", stlohn);
      s.AddValue("versorgung", versorgung);
      s.AddValue("lstfrFahrten", lstfrFahrten);
      s.AddValue("pauschFahrten", pauschFahrten);
      s.AddValue("mutter", mutter);
      s.AddValue("frwKV", frwKV);
      s.AddValue("verpflegung", verpflegung);
      s.AddValue("doppelt", doppelt);
      s.AddValue("fibuKonto", fibuKonto);

			s.AddValue("typ", typ);
			s.AddValue("steuer", steuer);
			s.AddValue("art", art);

      s.AddValue("slbezug", slbezug);
      s.AddValue("uv", uv);
      s.AddValue("zulage", zulage);
    }
		#endregion

    public override string ToString() {
      return name;
    }
	}

  /// <summary>
	/// Die auswertbaren Lohnarten. Nehmen sie die Form einer
	/// Hashtable an und bieten darüber hinaus noch eine Convenience-
	/// Funktion an, um neue LAs zu holen ("Erbe").
	/// </summary>
	[Serializable] public class Lohnarten: Target, ISerializable {
		/// <summary>
		/// Maps boxed int keys to Lohnart objects. The hashtable is the only state this class
		/// serializes.
		/// </summary>
		Hashtable lohnarten;
		#region Konstruktionsbezogenes
		public Lohnarten(Target parent) {
			this.parent = parent;
			lohnarten = new Hashtable();
		}
		#endregion

		#region Serialisierungsbezogenes
		const byte actVer = 1;
		/// <summary>
		/// The version byte is read but no branch depends on it. v exists only to supply the
		/// Hashtable type. parent is not restored, because Target marks it NonSerialized.
		/// </summary>
		public Lohnarten(SerializationInfo info, StreamingContext context) {
			Hashtable v = new Hashtable();
			byte ver = info.GetByte("version");
			lohnarten = (Hashtable) info.GetValue("lohnarten", v.GetType());
		}
		/// <summary>
		/// This node takes no part in enrollment.
		/// </summary>
		public override void enroll(Command command) {
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			byte version = actVer;
			info.AddValue("version", version);
			info.AddValue("lohnarten", lohnarten);
		}
		#endregion

		#region Funktionen
		/// <summary>
		/// Liefert eine Lohnart gemäß eines Schlüssels.
		/// </summary>
		public Lohnart this[int key] {
			// An absent key yields null, because Hashtable's indexer returns null for unknown
			// keys.
			get { 
				return (Lohnart) lohnarten[key];
				}
			// Adds or replaces without complaint, unlike neu(int), which uses Add and throws on an
			// existing key.
			set { lohnarten[key] = value; }
		}

		/// <summary>
    /// iterativer Zugriff auf alle Lohnarten
    /// </summary>
    public System.Collections.ICollection Keys {
			// Hashtable keys come in no defined order, and changing the table while enumerating
			// them throws.
			get { return lohnarten.Keys; }
		}

		/// <summary>
		/// erbt eine neue Lohnart
		/// </summary>
		public Lohnart neu(int key) {
			Lohnart l = new Lohnart(key);
			// Throws ArgumentException if the key is already present, and then nothing is added.
			lohnarten.Add(key, l);
			return l;
		}

    /// <summary>
    /// Adds 17 entries under consecutive keys starting at key and returns the last one,
    /// Pensionsfond. Example: key 100 fills 100 to 116. If any of these keys already exists, Add
    /// throws partway and the entries before it remain in the table.
    /// </summary>
    public Lohnart standardloehne(Renverio renverio, int key) {
      Lohnart l = new Lohnart(key);
      l.name = "Gehalt";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Minilohn";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Pausch2;
      l.svpfl = true;
      l.stpfl = false;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Aushilfslohn";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Pausch2;
      l.svpfl = true;
      l.stpfl = false;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Stundenlohn";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      l.stlohn = true;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Einmalzahlung";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      l.sonst = true;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Urlaubsgeld";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      l.sonst = true;
      lohnarten.Add(key, l);

      // Either branch adds exactly three entries, so the keys that follow are the same whatever
      // renverio.cert is.
      if (!renverio.cert) {
        key += 1;
        l = new Lohnart(key);
        l.name = "Zuschuß KV/PV";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Tabelle;
        l.svpfl = false;
        l.stpfl = false;
        l.frwKV = true;
        lohnarten.Add(key, l);

        key += 1;
        l = new Lohnart(key);
        l.name = "Altersversorgung";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Tabelle;
        l.svpfl = false;
        l.stpfl = false;
        lohnarten.Add(key, l);

        key += 1;
        l = new Lohnart(key);
        l.name = "Weihnachtsgeld";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Tabelle;
        l.svpfl = true;
        l.stpfl = true;
        l.sonst = true;
        lohnarten.Add(key, l);
      } else {
        key += 1;
        l = new Lohnart(key);
        l.name = "Zuschuß priv. KV";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Tabelle;
        l.svpfl = false;
        l.stpfl = false;
        l.frwKV = true;
        lohnarten.Add(key, l);

        key += 1;
        l = new Lohnart(key);
        l.name = "Zuschuß priv. PV";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Tabelle;
        l.svpfl = false;
        l.stpfl = false;
        l.frwKV = true;
        lohnarten.Add(key, l);

        key += 1;
        l = new Lohnart(key);
        l.name = "Zuschuss RV";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Tabelle;
        l.svpfl = false;
        l.stpfl = false;
        lohnarten.Add(key, l);
      }

      key += 1;
      l = new Lohnart(key);
      l.name = "Lohnfortzahlung";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "KFZ-Nutzung";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      l.slbezug = true;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "VWL";
      l.typ = Lohnart.Typ.Bezug;
      l.art = Lohnart.Art.Prg1;
      l.steuer = Lohnart.Steuer.Tabelle;
      l.svpfl = true;
      l.stpfl = true;
      l.slbezug = true;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      // The deduction entries never set steuer, so it stays at Tabelle.
      l.name = "Abzug";
      l.typ = Lohnart.Typ.Abzug;
      l.art = Lohnart.Art.Prg1;
      l.svpfl = false;
      l.stpfl = false;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "KfZ-Nutzung";
      l.fibuKonto = 0;
      l.typ = Lohnart.Typ.Abzug;
      l.art = Lohnart.Art.Prg1;
      l.svpfl = false;
      l.stpfl = false;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Vorschuss";
      l.typ = Lohnart.Typ.Abzug;
      l.art = Lohnart.Art.Prg1;
      l.svpfl = false;
      l.stpfl = false;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "VwL";
      l.typ = Lohnart.Typ.Abzug;
      l.art = Lohnart.Art.Prg1;
      l.svpfl = false;
      l.stpfl = false;
      lohnarten.Add(key, l);

      key += 1;
      l = new Lohnart(key);
      l.name = "Pensionsfond";
      l.typ = Lohnart.Typ.Abzug;
      l.art = Lohnart.Art.Prg1;
      l.svpfl = false;
      l.stpfl = false;
      lohnarten.Add(key, l);

      return l;
    }

    /// <summary>
    /// Only "Direktversicherung" is recognized, in any letter case. Any other text returns null and
    /// adds nothing. The new entry gets the next free key through neu().
    /// </summary>
    public Lohnart programmLA(string LaBezeichnung) {
      Lohnart l = null; ;

      if (LaBezeichnung.ToUpper() == "DIREKTVERSICHERUNG") {
        l = neu();
        l.name = "Direktversicherung";
        l.typ = Lohnart.Typ.Bezug;
        l.art = Lohnart.Art.Prg1;
        l.steuer = Lohnart.Steuer.Pausch20;
        l.svpfl = true;
        l.stpfl = true;

      } 
      return l;
    }

		/// <summary>
		/// erbt eine neue Lohnart
		/// </summary>
		public Lohnart neu() {
			// Starting from 0 makes an empty table, or one with only negative keys, hand out key
			// 1. Example: keys {3, 7, 5} give 8.
			int key = 0;
			foreach (int i in Keys) {
				if (i > key)
					key = i;
			}

			return neu(key + 1);
		}

		/// <summary>
		/// löscht eine Lohnart aus der Tabelle heraus.
		/// </summary>
		public void loeschen(int key) {
			// Removing a key that is not present leaves the table unchanged and throws nothing.
			lohnarten.Remove(key);
		}

		#endregion
	}
}
