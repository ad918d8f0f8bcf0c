/*
 * Holds one person's master data, their chain of dated An entries, optional Vsw and Urlaub
 * records, and bank connections, and writes and reads all of them through versioned custom
 * serialization. Each serialized class stores a version byte first, and its deserializing
 * constructor refuses newer versions and fills fields that older streams lack. The ans list is
 * kept in ascending month order, with the last entry being the current one: newAn appends,
 * removeAn drops the last entry, and checkAns and repairAns check the order. calcEtin builds a
 * code from surname, first name and birth date, using convertForEtin to normalise the names. The
 * Renverio methods search that object's month list for this person's key to read or write
 * Vortragswerte.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

using BC;

namespace SyroZa
{
	[System.Serializable]
	public class Person : ISerializable
	{
		////////////////////////////////////
		// Person-struktur serialisieren. //
		////////////////////////////////////

		private const byte actVer = 9;
		/// <summary>
		/// Slots of bankNetto; files before version 4 kept bankVwl and bankSonst in slots 0 and 1.
		/// </summary>
		public enum eBankNettoFunktion : uint { bnfVwl = 0, bnfSonst = 1 }
		private string key_intern;
		public string key { get { return key_intern; } }		// muss beim neuladen von Datenbank erhalten bleiben
		public string name;						// Name mit Vorname (als Schlüssel)
		public string listname;
		public string nr;
		public string rvsnr;
		public Anschrift anschrift;

		public DateTime geburtstag;
		public Bank bankGehalt;
		/// <summary>
		/// Has four slots, and slots 0 and 1 are also reached through bankVwl and bankSonst. Only
		/// the deserializing constructor replaces null slots with new Bank objects; the key
		/// constructor leaves all four slots null.
		/// </summary>
		public Bank[] bankNetto = new Bank[4];
		public bool maennlich;
		public string ags;
		public int vjahr;
		public string IdNr;
		public string gebland;
		public string gebort;
		public string gebname;
		public string gebvorsatz;
		public string gebzusatz;
		public string euvs;
		public bool wk1211_920;
		public DateTime letzterElstamWechsel;		// Datum des letzten Abruf-ELSTAM-Wechsels für diesen AN

		[Serializable]
		public class Vsw : ISerializable
		{
			/// <summary>
			/// Version byte for Vsw streams, checked separately from the Person version.
			/// </summary>
			private const byte actVer = 0;
			public string bn;
			public string mitgliedsnr;
			public Anschrift anschrift;
			public Vsw()
			{
				bn = "";
				mitgliedsnr = "";
				anschrift = new Anschrift();
			}
			public Vsw(Vsw v)
			{
				bn = v.bn;
				mitgliedsnr = v.mitgliedsnr;
				anschrift = new Anschrift(v.anschrift);
			}
			// Serialisierung und Debug:
			private Vsw(SerializationInfo s, StreamingContext c)
			{
				try
				{
					byte version = s.GetByte("version");

					if (version > actVer)
					{
						throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
					}
					bn = s.GetString("bn");
					mitgliedsnr = s.GetString("mitgliedsnr");
					Anschrift a = new Anschrift();
					// The Anschrift instance is created only to supply the type for GetValue. A
					// stored null is replaced with an empty Anschrift, so anschrift is never null
					// after loading.
					anschrift = (Anschrift)s.GetValue("anschrift", a.GetType());

					if (anschrift == null) anschrift = new Anschrift();
				}
				catch (Exception e)
				{
					// Every read or version error is wrapped, so callers get the class name and
					// keep the original exception as the inner one.
					throw new Exception("Person.Vsw.Vsw : Fehler bei Deserialisieren.",e);
				}
			}
			public void GetObjectData(SerializationInfo s, StreamingContext c)
			{
				byte version = actVer;
				s.AddValue("version", version);
				s.AddValue("bn", bn);
				s.AddValue("mitgliedsnr",mitgliedsnr);
				s.AddValue("anschrift", anschrift);
			}
			//-----------
		} // Vsw

		[Serializable]
		public class Urlaub : ISerializable
		{
			private const byte actVer = 0;
			public int resturlaub;
			public int zugang;
			/// <summary>
			/// Derived and not stored. For example, resturlaub 10 + zugang 30 - tage1 5 - tage2 3
			/// gives 32.
			/// </summary>
			public int resturlaubNeu { get { return resturlaub+zugang-tage1-tage2; } }
			public int von1;
			public int bis1;
			public int von2;
			public int bis2;
			public int tage1;
			public int tage2;
			public string kommentar;
			// Default
			public Urlaub()
			{
				kommentar = "";
			}
			public Urlaub(Urlaub u)
			{
				resturlaub = u.resturlaub;
				zugang = u.zugang;
				von1 = u.von1;
				von2 = u.von2;
				bis1 = u.bis1;
				bis2 = u.bis2;
				tage1 = u.tage1;
				tage2 = u.tage2;
				kommentar = u.kommentar;
			}

			// Serialisierung
			private Urlaub(SerializationInfo s, StreamingContext c)
			{
				try
				{
					byte version = s.GetByte("version");

					if (version > actVer)
					{
						throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
					}

					resturlaub = s.GetInt32("resturlaub");
					zugang = s.GetInt32("zugang");
					von1 = s.GetInt32("von1");
					von2 = s.GetInt32("von2");
					bis1 = s.GetInt32("bis1");
					bis2 = s.GetInt32("bis2");
					tage1 = s.GetInt32("tage1");
					tage2 = s.GetInt32("tage2");
					kommentar = s.GetString("kommentar");
				}
				catch (Exception e)
				{
					throw new Exception("Person.Urlaub.Urlaub : Fehler bei Deserialisieren.",e);
				}
			}
			/// <summary>
			/// Writes the same keys that the private constructor reads back. Any field added here
			/// needs a matching read and a version bump there.
			/// </summary>
			public void GetObjectData(SerializationInfo s, StreamingContext c)
			{
				byte version = actVer;
				s.AddValue("version", version);
				s.AddValue("resturlaub",resturlaub);
				s.AddValue("zugang",zugang);
				s.AddValue("von1",von1);
				s.AddValue("von2",von2);
				s.AddValue("bis1",bis1);
				s.AddValue("bis2",bis2);
				s.AddValue("tage1",tage1);
				s.AddValue("tage2",tage2);
				s.AddValue("kommentar", kommentar);
			}
			//--------------
		} // Urlaub

		// Abrechnung:
		//---------------------------------
		// vollständige Vertragsgeschichte
		private ArrayList ans;				// Liste von An's; letzter An ist der aktuelle
		public Vsw vsw;	
		public Urlaub urlaub;
		//---------------------------------
		//---------------------------------

		public Person(string key, int kistrk)
		{
			this.key_intern = key;
			anschrift = new Anschrift();
			// The list is seeded with one entry so that an, an0 and anVor always have an element
			// to return right after construction.
			ans = new ArrayList();
			ans.Add(new An(kistrk));
			vsw = null;
			urlaub = null;
			bankGehalt = new Bank();
			nr = "";
			name = "";
			listname = "";
			rvsnr = "";
			IdNr = "";
			maennlich = true;
			gebvorsatz = gebzusatz = gebname = "";
			letzterElstamWechsel = new DateTime();
		}
		// Copy-Konstruktur:
		public Person(Person p)
		{
			this.key_intern = p.key;
			name = p.name;
			listname = p.listname;
			nr = p.nr;
			rvsnr = p.rvsnr;
			anschrift = new Anschrift(p.anschrift);
			// Each nested object is copied through its own copy constructor, so changing the copy
			// never touches p.
			if (p.vsw != null) vsw = new Vsw(p.vsw);
			else vsw = null;
			if (p.urlaub != null) urlaub = new Urlaub(p.urlaub);
			else urlaub = null;
			geburtstag = p.geburtstag;
			if (p.bankGehalt != null) bankGehalt = new Bank(p.bankGehalt);
			else bankGehalt = null;
			// Like bankGehalt, these entries are cloned, not shared with p.
			for (int i = 0; i < 4; i++) bankNetto[i] = (p.bankNetto[i] != null) ? new Bank(p.bankNetto[i]) : null;
			// Each An is copied through new An(...), so the history of the copy can be changed
			// without touching p's history.
			ans = new ArrayList();
			for (int i = 0;  i < p.ans.Count; i++)
			{
				ans.Add(new An((An)p.ans[i]));
			}
			maennlich = p.maennlich;
			ags = p.ags;
			vjahr = p.vjahr;
			IdNr = p.IdNr;
			gebland = p.gebland;
			gebort = p.gebort;
			gebname = p.gebname;
			gebvorsatz = p.gebvorsatz;
			gebzusatz = p.gebzusatz;
			euvs = p.euvs;
			wk1211_920 = p.wk1211_920;
			letzterElstamWechsel = p.letzterElstamWechsel;
		}
		public override string ToString()
		{
			string r;
			if (name != null) r = name;
			else r = "Jedermann";
			// The number goes in front only when it is non-empty. For example, nr "12" and name
			// "Meier" give "12 Meier", and a null name gives "Jedermann".
			if (nr != null && nr != "")
			{
				r = nr + " " + r;
			}
			return r;
		}

		/* gibt String unique zurück:
		 * ToString ohne " ,.-/()+\t\b\n\r~´`:;<>|@\"'&%"
		 */
		public string GetUniqueName()
		{
			// Continuing that example, "12 Meier" becomes "12meier", because the space is removed
			// before the string is lowercased.
			return StrFn.remove(ToString(), " ,.-/()+\t\b\n\r~´`:;<>|@\"'&%").ToLowerInvariant();
		}

		public void _changeKey(string newKey)
		{
			// Always throws, so the key stays the one set at construction or read from the stream.
			throw new Exception("Person._changeKey : Nicht zulässig in Release-Version.");
		}

		// E-TIN Generator

		private static string convertForEtin(string str)
		{
			// Umlaute etc umwandeln
			string r = "";
			char c;
			for (int i = 0; i < str.Length; i++)
			{
				c = str[i];
				// The cases map accented characters to base letters, and Ä, Ö, Ü, Æ and ß to
				// two-letter forms. Characters without a case, plain 'e' for instance, pass
				// through unchanged and are handled by the filtering below.
				switch ((int)c)
				{
					// Akzenten A
				case (int)'A':
				case (int)'a':
				case (int)'À':
				case (int)'à':
				case (int)'Á':
				case (int)'á':
				case (int)'Â':
				case (int)'â':
				case (int)'Ã':
				case (int)'ã':
				case (int)'Å':
				case (int)'å':
					r += "A";
					break;
				case (int)'Ä':
				case (int)'ä':
				case (int)'Æ':
				case (int)'æ':
					r += "AE";
					break;
					// Akzenten C
				case (int)'Ç':
				case (int)'ç':
					r += "C";
					break;
					// Akzenten D
				case (int)'Ð':
				case (int)'ð':
					r += "D";
					break;
					// Akzenten E
				case (int)'È':
				case (int)'É':
				case (int)'é':
				case (int)'Ê': 
				case (int)'ê':
				case (int)'Ë':
				case (int)'ë':
				case (int)'è':
					r += "E";
					break;
					// Akzenten I
				case (int)'Ì':
				case (int)'ì':
					r += "I";
					break;
				case (int)'Í':
				case (int)'í':
					r += "I";
					break;
				case (int)'Î':
				case (int)'î':
					r += "I";
					break;
				case (int)'Ï':
				case (int)'ï':
					r += "I";
					break;
				case (int)'Ñ':
				case (int)'ñ':
					r += "N";
					break;
					// Akzenten O
				case (int)'Ò':
				case (int)'ò':
					r += "O";
					break;
				case (int)'Ó':
				case (int)'ó':
					r += "O";
					break;
				case (int)'Ô':
				case (int)'ô':
					r += "O";
					break;
				case (int)'Õ':
				case (int)'õ':
					r += "O";
					break;
				case (int)'Ö':
				case (int)'ö':
				case (int)'¼':
				case (int)'½':
					r += "OE";
					break;
				case (int)'Ø':
				case (int)'ø':
					r += "O";
					break;
					// Akzenten S
				case (int)'ß':
					r += "SS";
					break;
				case (int)'¦':
				case (int)'¨':
					r += "S";
					break;
					// Akzenten U
				case (int)'Ù':
				case (int)'ù':
					r += "U";
					break;
				case (int)'Ú':
				case (int)'ú':
					r += "U";
					break;
				case (int)'Û':
				case (int)'û':
					r += "U";
					break;
				case (int)'Ü':
				case (int)'ü':
					r += "UE";
					break;
				case (int)'¾':
				case (int)'Ý':
				case (int)'ý':
				case (int)'ÿ':
					r += "Y";
					break;
				case (int)'´':
				case (int)'¸':
					r += "Z";
					break;
				default: r += c.ToString();
					break;
				}
			}
			
			// Only letters, digits and umlauts survive; then the text is uppercased and the
			// umlauts are spelled out. For example, "Schäfer" becomes "ScHAEfer" in the switch,
			// then "SCHAEFER", and after the SCH replacement it becomes "YAEFER".
			r = StrFn.removeAllBut(r, "abcdefghijklmnopqrstuvwxyzäöüßABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÜ0123456789");
			r = r.ToUpper();
			r = r.Replace("Ä","AE");
			r = r.Replace("Ö","OE");
			r = r.Replace("Ü","UE");
			r = r.Replace("ß","SS");

			// finaler Scan nach Sonderzeichen
			r = r.Replace("SCH", "Y");
			// The final filter leaves only A–Z and 0–9, which calcEtin relies on when it tests for
			// vowels and digits.
			r = StrFn.removeAllBut(r, "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789");

			return r;
		}

		// berechnet E-TIN aus Person
		private static string calcEtin(string name, string vorname, DateTime geburtsdatum)
		{
			string etin = "";
			string tmp;
			int s;

			// alle 4 zeichen muessen gefunden werden, ggf mit X fuellen:
			// Konsonanten
			tmp = name;
			tmp = convertForEtin(tmp);
			// z counts the characters taken for this name part. Consonants come first, in reading
			// order, up to four of them.
			int z = 0;
			for (s = 0; s < tmp.Length && z < 4; s++) 
			{
				char c = tmp[s];
				if (c=='A' || c=='E' || c=='I' || c=='O' || c=='U') continue;
				if ( c < '0' || c > '9')
				{
					etin += c.ToString();
					z++;
				}
			}

			// Vokale
			s = tmp.Length-1;
			for ( ; z < 4 && s >= 0; s--) 
			{
				char c = tmp[s];
				if (c=='A' || c=='E' || c=='I' || c=='O' || c=='U')
				{
					etin += c.ToString();
					z++;
				}
			}
			for ( ; z < 4; z++) etin += "X";

			// Vorname
			tmp = vorname;
			// The same four-character procedure is run for the first name. For example, "Müller"
			// becomes "MUELLER" and gives the consonants "MLLR".
			tmp = convertForEtin(tmp);
			z = 0;
			for (s = 0; s < tmp.Length && z < 4; s++) 
			{
				char c = tmp[s];
				if (c=='A' || c=='E' || c=='I' || c=='O' || c=='U') continue;
				if ( c < '0' || c > '9')
				{
					etin += c.ToString();
					z++;
				}
			}
			s = tmp.Length-1;
			for ( ; z < 4 && s >=0 ; s--) 
			{
				char c = tmp[s];
				if (c=='A' || c=='E' || c=='I' || c=='O' || c=='U')
				{
					etin += c.ToString();
					z++;
				}
			}
			for ( ; z < 4; z++) etin += "X";

			// Geburtsdatum JJMTT
			if (geburtsdatum.Year <= 1000)
			{
				etin += "00A01";
			}
			else
			{
				// This builds a two-digit year, a month letter and a two-digit day. For example, 7
				// March 1985 gives "85", 'A'+2 = 'C', and "07", which makes "85C07".
				etin += StrFn.RightAligned("00" + (geburtsdatum.Year % 100).ToString(), 2);
				etin += (char)('A' + (geburtsdatum.Month-1));
				etin += StrFn.RightAligned("00" + geburtsdatum.Day.ToString(), 2);
			}
			

			// Pruefziffer finden
			const int nenner = 26;
			int rest = 0;
			int[] xtab = new int[]{1,0,5,7,9,13,15,17,19,21,2,4,18,20,11,3,6,8,
								   12,14,16,10,22,23,24,25};
			for (int i = 0; i < etin.Length; i++)
			{
				char c = etin[i];
				// A digit is shifted by 17 so that it falls in the letter range, for example '0'
				// becomes 'A'. Characters at even 1-based positions add their offset from 'A', and
				// characters at odd positions add the xtab value for that offset.
				if (c<='9' && c>='0') c=(char)(c+17);
				if (c <='Z' && c >= 'A')
					if ((i + 1)%2 == 0) rest += c - 'A';
					else rest += xtab[c - 'A'];
			}

			// The sum modulo 26 chooses one final letter, so the result is 4 + 4 + 5 + 1 = 14
			// characters long.
			etin += (char) ('A' + (rest % nenner));
			return etin;
		}

		/// <summary>
		/// Computed on every read from the Anschrift name fields and geburtstag. The name and
		/// listname fields are not used.
		/// </summary>
		public string eTIN { get { return calcEtin(anschrift.name1, anschrift.vorname, geburtstag); } }
		//---------------
	 
		// nur den aktuellen (letzten) ansatz
		public An an
		{
			get 
			{
				// The last entry in ans is the current one. Setting it replaces that entry in
				// place and does not append.
				return (An)ans[ans.Count-1];
			}
			set
			{
				ans[ans.Count-1] = value;
			}
		}
		// nur den ersten ansatz, der wird z.B. fuer die finalen Vortragswerte verwendet
		public An an0
		{
			get 
			{
				return (An)ans[0];
			}
			set
			{
				ans[0] = value;
			}
		}
		// nur den vorigen ansatz
		public An anVor
		{
			get
			{
				// With only one entry, the previous entry and the first entry are the same object.
				if(ans.Count >= 2) return(An)ans[ans.Count - 2];
				return an0;
			}
		}
		// gibt Anzahl AN-Versionen dieser Person zurueck
		public int countAns()
		{
			return ans.Count;
		}
		// gibt An fuer bestimmte Version (nach monaten) zurueck
		public An getAn(int idx)
		{
			return (An)ans[idx];
		}
		// prueft auf ruecklaufende Monatsabrechnung
		public bool isAnRueck()
		{
			// True as soon as more than one entry exists.
			if (ans.Count > 1) return true;
			return false;
		}
		// sucht einen An
		public bool sucheAn(int monat, int jahr, out An neu, out An alt)
		{
			// Returns true only when the matching entry has a predecessor, which is then put in
			// alt. If the match is at index 0, neu is still set but the method returns false.
			neu=alt=null;
			for (int i = 0; i < ans.Count; i++)
			{
				An x = (An)ans[i];
				if (x.monat == monat && x.jahr == jahr)
				{
					neu = x;
					if (i > 0) alt = (An)ans[i - 1];
					else return false;
					return true;
				}
			}
			return false;
		}
		// gibt aeltesten An zurück
		public void sucheAnErsteintrag(out An an)
		{
			an = (An)ans[0];
		}
		// sucht alten An
		public An sucheAnAlt(int monat, int jahr)
		{
			An nn;
			for (int i = 0; i < ans.Count; i++)
			{
				nn = (An)ans[i];
				// Finds the first entry later than the given month and returns the one before it.
				// For example, with entries 1/2020, 4/2020 and 7/2020 and a query of 5/2020, it
				// returns 4/2020. If the first entry is already later, it returns null; if no
				// entry is later, it returns the last one.
				if ((nn.jahr > jahr) ||
					(nn.jahr == jahr && nn.monat > monat))
				{
					if (i > 0) return (An)ans[i - 1];
					else return null;
				}
			}
			if (ans.Count > 0) return (An)ans[ans.Count - 1];
			return null;
		}
		// neuen An einfügen (wg Rückrechnungen)
		// voraussetzung: AnneuesJahrXX ist umkopiert, an.monat und an.jahr ist alte an-eintrag
		public void newAn(int monat, int jahr)
		{
			// Month indexes are compared as monat + jahr*12. A target that is not later than the
			// current entry is silently ignored. Otherwise the current entry is cloned and
			// appended, and the clone, which is now an, gets the new month. For example, going
			// from 3/2020 to 5/2020 keeps 3/2020 in the list and adds 5/2020.
			if ((an.monat + an.jahr * 12) >= (monat + jahr * 12)) return;	// sicherheitscheck
			ans.Add(new An(an));
			an.monat = monat;
			an.jahr = jahr;
		}
		// repariert monat/jahr wenn ans.Count == 1 ist
		// prueft ob an(monat/jahr) up to date ist.
		public void repairAns(int monat, int jahr)
		{
			// A single entry is simply stamped with the given month. After that, no entry may be
			// earlier than the month, and at least one entry must equal it; otherwise an exception
			// is thrown.
			if (ans.Count == 1)
			{
				((An)ans[0]).monat = monat;
				((An)ans[0]).jahr = jahr;
			}

			bool ok = false;
			for (int i = 0; i < ans.Count; i++)
			{
				An nn = (An)ans[i];
				if (((nn.jahr * 12) + nn.monat) < ((jahr * 12) + monat)) throw new Exception("An-Struktur mit falscher Monatszuordnung fuer Arbeitnehmer " + this.ToString());
				if (((nn.jahr * 12) + nn.monat) == ((jahr * 12) + monat)) ok = true;
			}
			if (!ok) throw new Exception("repairAns:Keine Monats-An-Struktur fuer Arbeitnehmer " + this.ToString());
		}
		// Sanity-Check auf An
		public void checkAns()
		{
			// Requires at least one entry, entries in strictly ascending month order with no
			// duplicates, and positive monat and jahr in every entry.
			if (ans.Count <= 0) throw new Exception("checkAns: Keine An-Struktur fuer Arbeitnehmer " + this.ToString());

			// S1: aufsteigende Monats-Anordnung
			for (int i = 1; i < ans.Count; i++)
			{
				An nn = (An)ans[i - 1];
				An nna= (An)ans[i];
				if (((nna.jahr * 12) + nna.monat) <= ((nn.jahr*12) + nn.monat))
					throw new Exception("An-Struktur nicht chronologisch sortiert fuer Arbeitnehmer " + this.ToString());
			}
			// S2: Jeder An hat Monat/Jahr-Zuordnung
			for (int i = 0; i < ans.Count; i++)
			{
				An nn = (An)ans[i];
				if (nn.jahr <= 0 || nn.monat <= 0)
					throw new Exception("An-Struktur ohne Monatszuordnung fuer Arbeitnehmer " + this.ToString());
			}
		}
		// entfernt einen An (wird dann auch ordentlich gefreed!)
		// Sicherheitscheck:
		// checkAns sollte bestanden worden sein!
		public void removeAn(int monat, int jahr)
		{
			An neu = (An)ans[ans.Count - 1];
			// Only the last entry can be removed, and only if it belongs to the given month. If it
			// is the only entry left, it is kept and the call does nothing.
			if (neu.monat != monat || neu.jahr != jahr ) throw new Exception("Rückrechnung gehört nicht zu Monat " + monat.ToString() + "/" + jahr.ToString() +".");
			// Mindestens 1 An muss verbleiben...
			if (ans.Count > 1) ans.RemoveAt(ans.Count-1);
		}

		// abgekuerzter BankVwl
		public Bank bankVwl
		{
			get
			{
				// Returns whatever is in slot 0. After loading this is never null, but right after
				// the key constructor it is null.
				return bankNetto[(uint)eBankNettoFunktion.bnfVwl];
			}
		}
		public Bank bankSonst
		{
			get
			{
				return bankNetto[(uint)eBankNettoFunktion.bnfSonst];
			}
		}

		// Serialisierung und Debug:
		private Person(SerializationInfo s, StreamingContext c)
		{
			try
			{
				byte version = s.GetByte("version");

				if (version > actVer)
				{
					throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
				}
				this.key_intern = s.GetString("key");
				this.name = s.GetString("name");
				this.nr = s.GetString("nr");
				this.listname = s.GetString("listname");
				this.rvsnr = s.GetString("rvsnr");
				Anschrift a = new Anschrift();
				// As with Vsw, a null anschrift in the stream is replaced, but a null vsw or
				// urlaub is kept as null.
				anschrift = (Anschrift)s.GetValue("anschrift", a.GetType());
				if (anschrift == null) anschrift = new Anschrift();
				Vsw v = new Vsw();
				this.vsw = (Vsw)s.GetValue("vsw", v.GetType());
				Urlaub u = new Urlaub();
				this.urlaub = (Urlaub)s.GetValue("urlaub", u.GetType());

				this.geburtstag = s.GetDateTime("geburtstag");
				ans = new ArrayList();
				ans = (ArrayList)s.GetValue("ans", ans.GetType());
				bankGehalt = new Bank();
				bankGehalt = (Bank)s.GetValue("bankGehalt", bankGehalt.GetType());
				// Version 4 and later stores the whole array. Older streams had two separate Bank
				// entries, which are moved into slots 0 and 1, and slots 2 and 3 are cleared.
				if (version >= 4)	// Neues Array bei Version 4
				{
					bankNetto = (Bank[])s.GetValue("bankNetto", bankNetto.GetType());
				}
				else	// Aelter -> Umlagerung 
				{
					bankNetto[0] = (Bank)s.GetValue("bankVwl", bankGehalt.GetType());
					bankNetto[1] = (Bank)s.GetValue("bankSonst", bankGehalt.GetType());
					// weitere Bankverbindungen aus 0,1 setzen
					bankNetto[2] = null;
					bankNetto[3] = null;
				}
				for (int j = 0; j < 4; j++) if (bankNetto[j] == null) bankNetto[j] = new Bank();	// Sicherheitsmassnahme
				// Fields added in later versions get defaults when they are missing from older
				// streams. Fields that have no else branch here keep the field default of null,
				// because the normal constructor is not run during deserialization.
				if (version >= 2) maennlich = s.GetBoolean("maennlich");
				else maennlich = true;
				if (version >= 3) ags = s.GetString("ags");
				else ags = "";
				if (version >= 5) vjahr = s.GetInt32("vjahr");
				else vjahr = 0;
				if (version >= 6)
				{
					IdNr = s.GetString("IdNr");
				}
				if (version >= 7)
				{
					this.gebname = s.GetString("gebname");
					this.gebort = s.GetString("gebort");
					this.gebland = s.GetString("gebland");
					this.euvs = s.GetString("euvs");
				}
				if (version >= 8)
				{
					this.wk1211_920 = s.GetBoolean("wk1211_920");
					// Inside version 8, these two names may be missing; reading them is guarded so
					// that their absence gives empty strings instead of a failure.
					try		// Freundlichkeit, Versionscheck nötig
					{
						this.gebvorsatz = s.GetString("gebvorsatz");
						this.gebzusatz = s.GetString("gebzusatz");
					}
					catch
					{
						this.gebvorsatz = "";
						this.gebzusatz = "";
					}
				}
				if (version >= 9)
				{
					try
					{
						// The stream key is "lElstamWechsel", not the field name. Any read failure
						// gives the default DateTime.
						letzterElstamWechsel = s.GetDateTime("lElstamWechsel");
					}
					catch
					{
						letzterElstamWechsel = new DateTime();
					}
				}
				else
				{
					letzterElstamWechsel = new DateTime();
				}
			}
			catch (Exception e)
			{
				throw new Exception("Person.Person : Fehler bei Deserialisieren.",e);
			}
		}
		public void GetObjectData(SerializationInfo s, StreamingContext c)
		{
			// Always writes the current actVer and every field, so the version-dependent branches
			// in the constructor apply only to streams from older versions.
			byte version = actVer;
			s.AddValue("version", version);
			s.AddValue("key", key);
			s.AddValue("name", name);
			s.AddValue("listname", listname);
			s.AddValue("nr", nr);
			s.AddValue("rvsnr", rvsnr);
			s.AddValue("anschrift", anschrift);
			s.AddValue("geburtstag", geburtstag);
			s.AddValue("vsw", vsw);
			s.AddValue("urlaub",urlaub);
			s.AddValue("ans", ans);
			s.AddValue("bankGehalt", bankGehalt);
			s.AddValue("bankNetto", bankNetto);
			s.AddValue("maennlich", maennlich);
			s.AddValue("ags",ags);
			s.AddValue("vjahr", vjahr);
			s.AddValue("IdNr", IdNr);
			s.AddValue("gebname",gebname);
			s.AddValue("gebort",gebort);
			s.AddValue("gebland",gebland);
			s.AddValue("euvs",euvs);
			s.AddValue("wk1211_920",wk1211_920);
			s.AddValue("gebvorsatz", gebvorsatz);
			s.AddValue("gebzusatz", gebzusatz);
			s.AddValue("lElstamWechsel", letzterElstamWechsel);
		}
		//--------------

		// von Renverio nach Person arbeiten

		public sVortragswerte GetVortragswerte(Renverio renverio)
		{
			// Returns the Vortragswerte of the first month, in list order, that contains this
			// person's key. If no month contains the key, it returns default(sVortragswerte).
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				if (renverio.monate[i].personen[key] != null)
					return renverio.monate[i].personen[key].an.Vortragswerte;
			}
			return default(sVortragswerte);
		}


		public void SetVortragswerte(Renverio renverio, sVortragswerte vortragswerte)
		{
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				// Only the first month that contains the key is updated, and the method stops
				// there. If no month contains the key, nothing is written.
				if (renverio.monate[i].personen[key] != null)
				{
					renverio.monate[i].personen[key].an.Vortragswerte = vortragswerte;
					return;
				}
			}
		}
		public void NeueVortragswerte(Renverio renverio, ref sVortragswerte vortragswerte)
		{
			for (int i = 0; i < renverio.monate.Count; i++)
			{
				if (renverio.monate[i].personen[key] != null)
				{
					// Does the same as SetVortragswerte; the ref argument is only read, never
					// reassigned.
					renverio.monate[i].personen[key].an.Vortragswerte = vortragswerte;
					return;
				}
			}
		}
		public int isVortragswerteJahr(Renverio renverio, int jahr)
		{
			// Walks backwards from the second-to-last month and returns 0 once it reaches a month
			// earlier than jahr. At the first month where this person is missing, it looks at the
			// following month's entry. If any of the four values there is above 100, it returns
			// that month's jahr; otherwise the search continues.
			for (int i = renverio.monate.Count - 2; i >= 0; i--)
			{
				if (renverio.monate[i].jahr < jahr)
					return 0;
				if (renverio.monate[i].personen[key] == null)
				{
					try
					{
						An an = renverio.monate[i + 1].personen[key].an;				// am ersten monat des neuen Jahres muss an geschrieben sein
				
						if ((an.Vortragswerte.vkvp > 100)||
							(an.Vortragswerte.vrvp > 100) ||
							(an.Vortragswerte.vavp > 100) ||
							(an.Vortragswerte.vpvp > 100))
							return renverio.monate[i+1].jahr;
					}
					catch
					{
						// Any exception while looking up the following month's entry gives 0.
						return 0;
					}
				}
			}
			return 0;
		}
	} // Person
} // namespace
