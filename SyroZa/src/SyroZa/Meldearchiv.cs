/*
 * Keeps an ordered list of Meldung objects and answers lookups over it: matching by chosen fields,
 * finding the cancellation twin, the latest report before a date, and the Anmeldungen (grund 10 to
 * 13) with their derived Abmeldungen. Positions in the list are the currency between methods: the
 * Meldung indexer and AequivalenteMeldungVorhanden return indices, and loeschen(int) and
 * SetNr/SetName take them. Dates whose year is 1 are treated as unset, so a missing bis falls back
 * to von.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SyroZa
{
	public class Meldearchiv
	{


		/// <summary>
		/// Each flag selects one field that AequivalenteMeldungVorhanden(Meldung, Kriterium) must
		/// match; allesAusser_Stornieren is every flag but IstStorno, so the storno state is
		/// ignored.
		/// </summary>
		[Flags]
		public enum Kriterium
		{
			keins=0,
			Grund=1,
			Von=2,
			Bis=4,
			AZP=8,
			Entgelt=16,
			IstStorno=32,
			KK=64,
			BGS=128,
			PGS=256,
			/// <summary>
			/// Lower-case alias with the same value as Grund.
			/// </summary>
			grund=Grund,
			allesAusser_Stornieren=Grund|Von|Bis|AZP|Entgelt|KK|BGS|PGS
		}


		public Meldearchiv()
		{
			meldungen = new ArrayList();
			
		}

		public Meldung this[int nr]
		{
			get
			{
				return (Meldung)meldungen[nr];
			}
			set
			{
				meldungen[nr] = value;
			}
		}

		/// <summary>
		/// Returns the first index whose von, bis, grund and storno equal those of m, or -1; that
		/// -1 is accepted by loeschen(int), which then removes nothing.
		/// </summary>
		public int this[Meldung m]
		{
			get
			{
				for(int i=0; i<meldungen.Count; i++)
				{
					if (((Meldung)meldungen[i]).von == m.von &&
						((Meldung)meldungen[i]).bis == m.bis &&
						((Meldung)meldungen[i]).grund == m.grund &&
						((Meldung)meldungen[i]).storno == m.storno) 
						return i;
				}
				return -1;
			}
		}
		
		
		public void neu(Meldung m)
		{
			meldungen.Add(m);
		}

		/// <summary>
		/// Appends the other archive's entries in their order; the Meldung objects themselves are
		/// added.
		/// </summary>
		public void MeldearchivHinzufuegen(Meldearchiv meldearchiv2)
		{
			for (int i=0; i<meldearchiv2.laenge; i++)
				meldungen.Add((meldearchiv2.GetItems())[i]);
		}


		public void SetNr(int meldeNr,string PersNr)
		{
			Meldung v = (Meldung)meldungen[meldeNr];
			v.nr = PersNr;
			meldungen[meldeNr] = v;
		}
		
		/// <summary>
		/// Name must not be null, because ToString is called on it.
		/// </summary>
		public void SetName(int meldeNr, string Name) 
		{
			Meldung v = (Meldung) meldungen[meldeNr];
			v.name = Name.ToString();
			meldungen[meldeNr] = v;
		}

		
		/// <summary>
		/// nr of -1 returns an empty Meldung and leaves the list untouched; any other out-of-range
		/// index throws from the ArrayList.
		/// </summary>
		public Meldung loeschen(int nr)
		{
			if (nr ==-1)
				return new Meldung();

			Meldung m =(Meldung)meldungen[nr];
			meldungen.RemoveAt(nr);
			return m;
		}

		public bool loeschen(Meldung m)
		{
			for(int i=0; i<meldungen.Count; i++)
			{
				if (((Meldung)meldungen[i]).von == m.von &&
					((Meldung)meldungen[i]).bis == m.bis &&
					((Meldung)meldungen[i]).storno == m.storno &&
					((Meldung)meldungen[i]).grund == m.grund &&
					((Meldung)meldungen[i]).abrechnungszeitpunkt == m.abrechnungszeitpunkt&&
					((Meldung)meldungen[i]).vorRR == m.vorRR)
				{
					meldungen.Remove(m);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sorts a copy with Meldearchiv2.CompareMeldungen, so the archive's own order is
		/// unchanged; List.Sort is not stable, so equal entries may swap.
		/// </summary>
		public Meldung[] GetSorted()
		{
			List<Meldung> l = new List<Meldung>();
			foreach (Meldung m in meldungen)
				l.Add(m);
			l.Sort(Meldearchiv2.CompareMeldungen);

			Meldung[] ret = new Meldung[l.Count];
			for(int i = 0; i<l.Count; i++)
				ret[i] = l[i];

			return ret;
		}








		public Meldung[] GetItems()
		{
			Meldung[] e =new Meldung[meldungen.Count];
			for(int i = 0; i< meldungen.Count; i++)
				e[i] = (Meldung)meldungen[i];
			return e;
		}
		

		/// <summary>
		/// Counts in a first pass to size the array, then fills it in a second, keeping archive
		/// order.
		/// </summary>
		public Meldung[] GetAnmeldungen()
		{
			int nr = 0;
			foreach (Meldung m in meldungen)
				if (m.grund >= 10 && m.grund <= 13)
					nr++;
			Meldung[] e =new Meldung[nr];

			int i = 0;
			foreach (Meldung m in meldungen)
				if (m.grund >= 10 && m.grund <= 13)
					e[i++] = m;

			return e;
		}

		/// <summary>
		/// Input outside grund 10 to 13 gives an empty Meldung; entgelt and abrechnungszeitpunkt
		/// are not copied.
		/// </summary>
		public Meldung GetAbmeldung(Meldung Anmeldung)
		{
			Meldung abmeldung = new Meldung();
			if (Anmeldung.grund <10 || Anmeldung.grund >13)
				return abmeldung;
			abmeldung.von = Anmeldung.von;
			abmeldung.bis = Anmeldung.bis;
			abmeldung.grund = Anmeldung.grund+20;		//Anmelund10 -> Abmeldung 30
			abmeldung.kkasse = Anmeldung.kkasse;
			abmeldung.pgs = Anmeldung.pgs;
			abmeldung.bgs = Anmeldung.bgs;
			abmeldung.storno = Anmeldung.storno;
			abmeldung.ttsc = Anmeldung.ttsc;
			abmeldung.vorRR = Anmeldung.vorRR;
			return abmeldung;

		}








		public Meldung GetStorno(Meldung Meldung)
		{
			bool alterStorno = Meldung.storno;
			Meldung.storno = true;
			// This sets storno on the passed object only for the lookup and restores it after.
			// The lookup then matches the cancelled twin on every criterion except
			// Abrechnungszeitpunkt.
			ArrayList storno = AequivalenteMeldungVorhanden(Meldung, Kriterium.Grund | Kriterium.Von | Kriterium.Bis | Kriterium.Entgelt | Kriterium.IstStorno | Kriterium.KK | Kriterium.BGS | Kriterium.PGS);
			Meldung.storno = alterStorno;
			// While storno was forced to true, the passed object matches itself if it is in the
			// archive, so it is skipped by reference; null means no twin.
			foreach (int idx in storno)
				if (!Object.ReferenceEquals(meldungen[idx], Meldung))
					return (Meldung)meldungen[idx];
			return null;
		}




		/// <summary>
		/// First entry with grund 50 whose bis falls in Jahr, else an empty Meldung.
		/// </summary>
		public Meldung GetJahresmeldung(int Jahr)
		{
			for (int x = 0; x<meldungen.Count; x++)
			{
				if (((Meldung)meldungen[x]).grund == 50 && 
						((Meldung)meldungen[x]).bis.Year == Jahr)
					return (Meldung)meldungen[x];
			}
			return new Meldung();
		}



		/// <summary>
		/// Takes the entry with the latest effective date (bis, or von when bis is unset) strictly
		/// before Zeitpunkt; on equal dates the earlier index wins because the comparison is
		/// strict.
		/// </summary>
		public Meldung GetLetzteMeldungVorZP(DateTime Zeitpunkt)
		{
			int letzte = -1;
			for (int x = 0; x<meldungen.Count; x++)
			{
				//heraus holen alle Meldungen die Bis-Datum unter ZP ODER Anmeldungen, die vor ZP gehen (cbis==0)
				if (((Meldung)meldungen[x]).bis<Zeitpunkt && ((Meldung)meldungen[x]).bis.Year != 1
					||((Meldung)meldungen[x]).bis.Year == 1 && ((Meldung)meldungen[x]).von < Zeitpunkt)
				{
					try
					{
						DateTime ZP = ((Meldung)meldungen[x]).bis;
						if (ZP.Year ==1)
							ZP = ((Meldung)meldungen[x]).von;

						DateTime lZP = new DateTime(1,1,1);
						if (letzte!=-1)
						{
							lZP = ((Meldung)meldungen[letzte]).bis;
							if (lZP.Year ==1)
								lZP = ((Meldung)meldungen[letzte]).von;
						}
						if (letzte==-1)
							letzte = x;

						else if (ZP>lZP)
							letzte = x;

							
					}
					catch{}
				}

			}

			if (letzte!=-1)
				return (Meldung)meldungen[letzte];

			return new Meldung();
		}


		/// <summary>
		/// Example: a last bis of 2020-03-15 gives 2020-04-01; an unset bis stays in year 1 after
		/// the shift, so von is used instead.
		/// </summary>
		public DateTime GetBeginnDerMeldungVorZP(DateTime Zeitpunkt, Zeitraum zeitraum)
		{
			DateTime letzte = GetLetzteMeldungVorZP(Zeitpunkt).bis;
			letzte = (new DateTime (letzte.Year,letzte.Month,1)).AddMonths(1);
			if (letzte.Year ==1)
				letzte = GetLetzteMeldungVorZP(Zeitpunkt).von;

			int ZP = 0;
			for (int i= 0; i<zeitraum.laenge; i++)
				if (zeitraum[i].tag == Zeitpunkt.Day &&
					zeitraum[i].monat == Zeitpunkt.Month &&
					zeitraum[i].jahr == Zeitpunkt.Year )
				{
					ZP = i;
					break;
				}

			int letzt = 0;
			for (int i= 0; i<zeitraum.laenge; i++)
				if (zeitraum[i].tag == letzte.Day &&
					zeitraum[i].monat == letzte.Month &&
					zeitraum[i].jahr == letzte.Year )
				{
					letzt = i;
					break;
				}

			// An unfound date leaves index 0; raising letzt to 1 keeps zeitraum[i-1] in range.
			if (letzt == 0)
				letzt = 1;
			// Walks back from Zeitpunkt and returns the first day after the latest interruption,
			// i.e. where the previous day is interrupted and this one is not; if none is found,
			// letzte is returned.
			for (int i = ZP; i>=letzt; i--)
				if (zeitraum[i-1].unterbrechnung == true  && zeitraum[i].unterbrechnung == false)
					return (DateTime)zeitraum[i];

			return letzte;

		}




		/// <summary>
		/// Returns the latest abrechnungszeitpunkt strictly before Zeitpunkt, or 0001-01-01 when
		/// none is earlier.
		/// </summary>
		public DateTime GetLetztenAbrechnungzeitpunktVorZP(DateTime Zeitpunkt)
		{
			DateTime letzte = new DateTime(1,1,1);
			for (int x = 0; x<meldungen.Count; x++)
			{
				if (((Meldung)meldungen[x]).abrechnungszeitpunkt<Zeitpunkt)
				{
					try 
					{
						if (((Meldung)meldungen[x]).abrechnungszeitpunkt >letzte)
							letzte = ((Meldung)meldungen[x]).abrechnungszeitpunkt;
					}
					
					catch{}
				}

			}

			return letzte;
		}









		/// <summary>
		/// Returns the first index matching von, kkasse, pgs, bgs, entgelt, grund and storno; bis
		/// must also match unless the entry is an Anmeldung, or -1.
		/// </summary>
		public int AequivalenteMeldungVorhanden(Meldung meldung)
		{
			for (int m = 0; m < meldungen.Count; m++)
			{
				
				Meldung MeldungImArchiv = (Meldung)(meldungen[m]);

				if (MeldungImArchiv.von == meldung.von &&
					MeldungImArchiv.kkasse == meldung.kkasse &&
					MeldungImArchiv.pgs == meldung.pgs &&
					MeldungImArchiv.bgs == meldung.bgs &&
					MeldungImArchiv.entgelt == meldung.entgelt &&
					MeldungImArchiv.grund == meldung.grund && 
					MeldungImArchiv.storno == meldung.storno)
				
					if ((MeldungImArchiv.grund >= 10 && MeldungImArchiv.grund <=13 ) || //Fall Anmeldung!
						MeldungImArchiv.bis == meldung.bis)
						return m;
			}
			return -1;
		
		}

		public ArrayList AequivalenteMeldungVorhanden(Meldung meldung, Kriterium krit)
		{
			ArrayList aequivalenteIndizes = new ArrayList();

			for (int m = 0; m < meldungen.Count; m++)
			{				
				Meldung MeldungImArchiv = (Meldung)meldungen[m];

				//prüfen, ob alle gewünschten Kriterien übereinstimmen
				if (((krit & Kriterium.AZP) != Kriterium.AZP) || !(MeldungImArchiv.abrechnungszeitpunkt != meldung.abrechnungszeitpunkt) )
				if (((krit & Kriterium.BGS) != Kriterium.BGS) || !(MeldungImArchiv.bgs != meldung.bgs) )
				if (((krit & Kriterium.Bis) != Kriterium.Bis)|| !(MeldungImArchiv.bis !=meldung.bis ))
				if (((krit & Kriterium.Entgelt) != Kriterium.Entgelt) || MeldungImArchiv.entgelt ==meldung.entgelt  )
				if (((krit & Kriterium.Grund) != Kriterium.Grund) ||	MeldungImArchiv.grund == meldung.grund )
				if (((krit & Kriterium.IstStorno) != Kriterium.IstStorno) || MeldungImArchiv.storno ==meldung.storno	 )
				if (((krit & Kriterium.KK) != Kriterium.KK) || !(MeldungImArchiv.kkasse !=meldung.kkasse ))
				if (((krit & Kriterium.PGS) != Kriterium.PGS) || MeldungImArchiv.pgs ==meldung.pgs  )
				if (((krit & Kriterium.Von) != Kriterium.Von) || !(MeldungImArchiv.von !=meldung.von ))
					aequivalenteIndizes.Add(m);								
							
			}
			// The result is never null; no match gives an empty list.
			if (aequivalenteIndizes.Count == 0)
				return new ArrayList();
			return aequivalenteIndizes;
		
		}
		


		public int laenge
		{
			get
			{
				return meldungen.Count;
			}
		}

		private System.Collections.ArrayList meldungen;
	}
}
