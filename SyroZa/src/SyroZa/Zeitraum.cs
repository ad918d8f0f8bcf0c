/*
 * Keeps a list of per-day Tag records, filled a month or a day at a time, and answers reporting
 * questions about them: which days are interrupted, where a registration or an interruption starts
 * and ends, and which processing month applies to a range. Days are matched by their tag, monat
 * and jahr fields. Most scans walk the list by index and treat a lower index as an earlier day,
 * which holds while days are added in date order. Flag and grund changes read a Tag from the list,
 * alter it and store it back at the same position. SetUnterbrechungen fills one month's
 * interruption flags from up to three ranges and then runs SetWiederbeginn, which reads those
 * flags back through GetUnterbrechungsinformationen to mark a re-entry or restart day.
 */
using System;
using System.Collections;
namespace SyroZa
{
	[Serializable]
	public class Zeitraum : IEnumerable
	{
		/// <summary>
		/// Holds one Tag per stored day, in the order the days were added or replaced; hinzufuegen
		/// replaces an existing entry for the same date instead of adding a second one.
		/// </summary>
		private ArrayList tage=new ArrayList();
		public DateTime von
		{
			get
			{
                    // Reads the first entry without checking the count, so on an empty list the
                    // ArrayList indexer throws ArgumentOutOfRangeException, while bis throws its
                    // own Exception.
                    Tag t=(Tag)tage[0];
                    return new DateTime(t.jahr,t.monat,t.tag);
			}
		}
		public DateTime bis
		{
			get
			{
				if (laenge>0) {
					// The last entry by position is taken as the end, which is the latest date
					// only when days were added in date order.
					Tag t=(Tag)tage[tage.Count-1];
					return new DateTime(t.jahr,t.monat,t.tag);
				}
				throw(new Exception("Requested Zeitraum is empty"));
			}
		}
		public int laenge
		{
			get
			{
				return tage.Count;
			}
		}
		/// <summary>
		/// True when the month after beginn (or beginn's own month if beginn is the 1st) is fully
		/// covered. Example: beginn 15.03., ende 30.04. is true because ende is past April; ende
		/// 31.03. is false because it lies in the month before the first full one.
		/// </summary>
		public static bool EnthaeltKomplettenKalendermonat(DateTime beginn, DateTime ende)
		{
			DateTime ersterVollerMonat=new DateTime(beginn.Year,beginn.Month,1);
			// If beginn is the 1st at midnight, its own month is the first full month; any later
			// day or time of day moves the start to the 1st of the next month.
			if (ersterVollerMonat<beginn)
				ersterVollerMonat=ersterVollerMonat.AddMonths(1);
			int endtag=ende.Day;
			// The last day of that month is the 1st of the following month minus one day, e.g.
			// 01.02.2024 gives 29.02.2024.
			DateTime letzttagMonat=ersterVollerMonat.AddMonths(1);
			letzttagMonat=letzttagMonat.AddDays(-1);
			// The first part is true when ende is the last day of the first full month; the second
			// is true whenever ende lies after that month.
			if ((endtag==letzttagMonat.Day && ende.Month==ersterVollerMonat.Month && ende.Year==ersterVollerMonat.Year) ||
				(ende.Date>letzttagMonat))
				return true;
			return false;
		}
		/// <summary>
		/// True only when ende is exactly the last day of the first full month: beginn 01.04.2023
		/// needs ende 30.04.2023, and beginn 15.01.2023 needs ende 28.02.2023; any earlier or later
		/// ende gives false.
		/// </summary>
		public static bool EnthaeltGenauEinenKomplettenKalendermonat(DateTime beginn, DateTime ende)
		{
			DateTime ersterVollerMonat;

			// Here ersterVollerMonat holds the last day of the first full month, not its first
			// day.
			if (beginn.Day==1)
				ersterVollerMonat=new DateTime(beginn.Year,beginn.Month,DateTime.DaysInMonth(beginn.Year,beginn.Month));
			else
			{
				// AddMonths clamps to the target month's length, so beginn 31.01 still selects
				// February.
				DateTime tmp2=beginn.AddMonths(1);
				ersterVollerMonat=new DateTime(tmp2.Year,tmp2.Month,DateTime.DaysInMonth(tmp2.Year,tmp2.Month));
			}

			if (ende.Month==ersterVollerMonat.Month && ende.Year==ersterVollerMonat.Year && ende.Day==ersterVollerMonat.Day)
				return true;
			return false;

		}

		
		/// <summary>
		/// Walks the months of renverio that overlap beginn..ende and looks at the latest record not
		/// after Abrechnungszeitpunkt to decide from its svtage whether the period carries a
		/// reference.
		/// </summary>
		public static bool EnthaeltSLBezug(Renverio renverio, Person p, DateTime beginn, DateTime ende, DateTime Abrechnungszeitpunkt)
		{
			// Set once the first overlapping month with a record has been seen without a decision;
			// the next such month then decides from its svtage.
			bool zweiterMonat=false;
			for (int i=0; i<renverio.monate.Count; i++)
			{
				DateTime monatBeginn=new DateTime(renverio.monate[i].jahr,renverio.monate[i].monat,1);
				// The loop stops at the first month that starts after ende, which relies on
				// renverio.monate being in ascending order; months ending before beginn are
				// skipped.
				if (monatBeginn>ende)
					break;
				DateTime monatEnde=new DateTime(renverio.monate[i].jahr,renverio.monate[i].monat,DateTime.DaysInMonth(renverio.monate[i].jahr,renverio.monate[i].monat));
				if (monatEnde<beginn)
					continue;

				Person p1=((Person)renverio.monate[i].personen[p.key]);
				An an=p1.an0;
				// Starting from an0, an becomes each later An whose month start is not after
				// Abrechnungszeitpunkt, stopping at the first one that is.
				for (int j=0; j<p1.countAns(); j++)
				{
					DateTime an1=new DateTime(p1.getAn(j).jahr,p1.getAn(j).monat,1);
					if (an1>Abrechnungszeitpunkt)
						break;
					an=p1.getAn(j);
				}
				if (an!=null)
				{
					if (!zweiterMonat)
					{
						// In the first overlapping month the record decides only when beginn is
						// the 1st and the chosen An lies in beginn's month; beginn 15.03 always
						// defers to the next overlapping month.
						if (beginn.Day==1 && beginn.Month==an.monat && beginn.Year==an.jahr)
						{
							if(an.svtage==0)
								return false;
							else
								return true;
						}
						zweiterMonat=true;
					}
					else
					{
						if (an.svtage==0)
							return false;
						else
							return true;
					}
				}

			}
			// Reached when no month decided, for example when only one month overlaps and beginn
			// is not the 1st.
			return false;

		}
		public IEnumerator GetEnumerator()
		{
			return tage.GetEnumerator();
		}

		/// <summary>
		/// Liefert einen Tag anhand seiner Nummer
		/// </summary>
		public Tag this[int nr]
		{
			get
			{
				// A negative index falls back to the first day and throws on an empty list; an
				// index past the end yields a new default Tag that is not stored.
				if (nr<0)
					return (Tag)tage[0];
				if (tage.Count>nr)
					return (Tag)tage[nr];
				return(new Tag());
			}
			set
			{
				// Out-of-range writes are ignored instead of extending the list.
				if ((nr<0) || (nr>=tage.Count))
					return;
				tage[nr]=value;
			}
		}
		/// <summary>
		/// Liefert einen Tag anhand des Datums
		/// </summary>
		public Tag this[int tag, int monat, int jahr]
		{
			get
			{
				for (int i=0; i<tage.Count; i++)
				{
                    if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
						return (Tag)tage[i];
				}
				return(new Tag());
			}
			set
			{
				// Only the first entry with the date is replaced; when the date is not stored, the
				// value is dropped.
				for (int i=0; i<tage.Count; i++)
				{
					if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
					{
						tage[i]=value;
						return;
					}
				}

			}
		}
		/// <summary>
		/// Fügt einen Tag ein
		/// </summary>
		private void hinzufuegen(Tag t)
		{
			// A replaced day is removed and appended again, so it moves to the end of the list and
			// index scans see it after all other days. Returning right after changing the list
			// keeps the foreach from advancing over a modified collection.
			foreach (Tag t2 in tage)
			{
				if ((t2.tag==t.tag) && (t2.monat==t.monat) && (t2.jahr==t.jahr))
				{
					tage.Remove(t2);
					tage.Add(t);
					return;
				}
			}
			tage.Add(t);
		}

		/// <summary>
		/// Fügt alle Tage eines Monats ein (mit pgs und bgs)
		/// </summary>
		public void neuerMonat(int monat, int jahr, int pgs, string bgs, string kkasse)
		{
			// The day's own month and year are stored as Bearbeitungsmonat and Bearbeitungsjahr.
			neuerMonat(monat,jahr,pgs,bgs,kkasse, monat, jahr);
		}
		/// <summary>
		/// Fügt alle Tage eines Monats ein (mit pgs und bgs)
		/// </summary>
		public void neuerMonat(int monat, int jahr, int pgs, string bgs, string kkasse, int Bearbeitungsmonat, int Bearbeitungsjahr)
		{
			int anzahl=0;
			DateTime ersterMonatstag=new DateTime(jahr,monat,1);
			DateTime letzterMonatstag=ersterMonatstag.AddMonths(1);
			letzterMonatstag=letzterMonatstag.AddDays(-1);
			// anzahl is the number of days in the month, e.g. 29 for February 2024.
			anzahl=letzterMonatstag.Day;
            // One Tag value is reused for all days; only tag changes per iteration. The grund
            // lists are created anew for each day, so no two days share a list object.
            Tag t=new Tag();
            t.monat=monat;
            t.jahr=jahr;
            t.bgs=bgs;
            t.pgs=pgs;
            t.kkasse=kkasse;
            t.Bearbeitungsmonat=Bearbeitungsmonat;
            t.Bearbeitungsjahr=Bearbeitungsjahr;
            t.eintritt=false;
            t.austritt=false;
            t.wiederbeginn=false;
            for (int i = 0; i < anzahl; i++)
			{
				t.tag=i+1;
				t.grund=new System.Collections.ArrayList();
				t.grund_abrechnungszeitpunkt=new System.Collections.ArrayList();
				hinzufuegen(t);
			}
		}
		/// <summary>
		/// Fügt einen Tag ein (mit pgs und bgs)
		/// </summary>
		public void neuerTag(int tag, int monat, int jahr, int pgs, string bgs, string kkasse)
		{
			neuerTag(tag,monat,jahr,pgs,bgs,kkasse, monat, jahr);
		}
		/// <summary>
        /// Fügt einen Tag ein
		/// </summary>
		public void neuerTag(int tag, int monat, int jahr, int pgs, string bgs, string kkasse, int Bearbeitungsmonat, int Bearbeitungsjahr)
		{
			// The day starts with cleared eintritt, austritt and wiederbeginn and empty grund
			// lists; an existing entry for the date is replaced, and its grund lists are replaced
			// with it.
			Tag t=new Tag();
			t.monat=monat;
			t.jahr=jahr;
			t.bgs=bgs;
			t.pgs=pgs;
			t.tag=tag;
			t.kkasse=kkasse;
            t.Bearbeitungsmonat=Bearbeitungsmonat;
            t.Bearbeitungsjahr=Bearbeitungsjahr;
            t.eintritt=false;
			t.austritt=false;
			t.wiederbeginn=false;
			t.grund=new System.Collections.ArrayList();
			t.grund_abrechnungszeitpunkt=new System.Collections.ArrayList();
			hinzufuegen(t);
		}
		private static int VergleicheTage(Tag a, Tag b)
		{
			DateTime aDt=new DateTime(a.jahr,a.monat,a.tag);
			DateTime bDt=new DateTime(b.jahr,b.monat,b.tag);
			if (aDt<bDt)
				return(-1);
			if (aDt>bDt)
				return(1);
			return(0);
		}
		/// <summary>
		/// Copies the entries into a typed list, sorts them by date with VergleicheTage and refills
		/// tage, so afterwards index order equals date order.
		/// </summary>
		private void Sortieren()
		{
			System.Collections.Generic.List<Tag> l=new System.Collections.Generic.List<Tag>();
			foreach (Tag t3 in tage)
				l.Add(t3);
			l.Sort(VergleicheTage);
			tage.Clear();
			foreach (Tag t in l)
				tage.Add(t);
		}

		/// <summary>
		/// Funktion liefert einen Tag {day} - nicht extrahierbar wegen Verwendung in Enumerator
		/// </summary>
		/// <returns></returns>
		public Tag getTag(int tag, int monat, int jahr)
		{
			foreach (Tag t in tage)
				if (t.tag==tag && t.monat==monat && t.jahr==jahr)
					return t;
			return(new Tag());
		}
		/// <summary>
		/// Funktion liefert den Tag vor tag.monat.jahr
		/// </summary>
		/// <returns></returns>
		public Tag getVortag(int tag, int monat, int jahr)
		{
			DateTime d=new DateTime(jahr,monat,tag);
			// The previous day comes from AddDays, so month and year boundaries work: 01.03.2024
			// looks up 29.02.2024.
			DateTime dVortag=d.AddDays(-1);
			foreach (Tag t in tage)
				if (t.tag==dVortag.Day && t.monat==dVortag.Month && t.jahr==dVortag.Year)
					return t;
			return(new Tag());
		}
		/// <summary>
		/// Funktion liefert wahr falls der gefragte Tag vorhanden ist
		/// </summary>
		/// <returns></returns>
		public bool TagVorhanden(int tag, int monat, int jahr)
		{
			foreach (Tag t in tage)
				if (t.tag==tag && t.monat==monat && t.jahr==jahr)
					return true;
			return false;
		}

		/// <summary>
		/// Setzt den Ein- bzw. einen Austritt
		/// </summary>
		public void SetEinAustritt(int tag, int monat, int jahr, bool eintritt, bool austritt)
		{
			// Every entry with the date is updated, not only the first, and each changed Tag is
			// stored back at its index.
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					t.eintritt=eintritt;
					t.austritt=austritt;
					tage[i]=t;
				}
			}
		}
		/// <summary>
		/// Setzt den Austritt
		/// </summary>
		public void SetAustritt(int tag, int monat, int jahr, bool austritt)
		{
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					t.austritt=austritt;
					tage[i]=t;
				}
			}
		}
		/// <summary>
		/// Setzt den Austritt
		/// </summary>
		public void SetAustritt(int nr, bool austritt)
		{
			// Any exception, such as an index outside the list, is caught and shown in a message
			// box instead of reaching the caller; the other index-based setters below work the
			// same way.
			try
			{
				Tag t=(Tag)tage[nr];
				t.austritt=austritt;
				tage[nr]=t;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Austritt kann nicht gesetzt werden: Tag vermtl n. vorhanden");
			}
		}
		/// <summary>
		/// Setzt den Eintritt
		/// </summary>
		public void SetEintritt(int tag, int monat, int jahr, bool eintritt)
		{
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					t.eintritt=eintritt;
					tage[i]=t;
				}
			}
		}
		/// <summary>
		/// Setzt den Eintritt
		/// </summary>
		public void SetEintritt(int nr, bool eintritt)
		{
			try
			{
				Tag t=(Tag)tage[nr];
				t.eintritt=eintritt;
				tage[nr]=t;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Eintritt kann nicht gesetzt werden: Tag vermtl n. vorhanden");
			}
		}

        /// <summary>
		/// Setzt eine Unterbrechung
		/// </summary>
		public void SetUnterbrechung(int tag, int monat, int jahr, bool unterbrechnung)
		{
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					t.unterbrechnung=unterbrechnung;
					tage[i]=t;
				}
			}
		}
		public void SetUnterbrechung(int nr, bool unterbrechung)
		{
			try
			{
				Tag t=(Tag)tage[nr];
				t.unterbrechnung=unterbrechung;
				tage[nr]=t;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Unterbrechung kann nicht gesetzt werden: Tag vermtl n. vorhanden");
			}
		}
		public bool IstUnterbrechung(int nr)
		{
			try
			{
				return(((Tag)tage[nr]).unterbrechnung);
			}
			catch
			{
				// An index that cannot be read counts as interrupted.
				return(true);
			}
		}

        /// <summary>
        /// ub needs at least three rows of start day, end day and Unterbrechungsgrund. A zero start
        /// means no range, except in row 0 when it carries a grund, where it means from the 1st; a
        /// zero end means to the month's end. Later rows override earlier ones on shared days.
        /// Example for a 30-day month with ub {{0,10,2},{20,0,5},{0,0,0}}: days 1 to 10 get grund
        /// 2, days 20 to 30 get grund 5, and days 11 to 19 end up uninterrupted.
        /// </summary>
        public void SetUnterbrechungen(int Monat, int Jahr, int[][] ub, bool VorherUnterbrochen, int VorherUnterbrechungsgrund)
        {
            int beginnFehlstart;
            int beginnFehlende;
            for (int i = 1; i <= DateTime.DaysInMonth(Jahr, Monat); i++)
            {
                Tag tag = this[i, Monat, Jahr];
                tag.unterbrechnung = false;
                // Only unterbrechnung is reset above, so a day no range covers keeps its old
                // unterbrechungsgrund. A carried-over interruption covers the days before row 0's
                // end day; with ub[0][1] zero no day qualifies.
                if (VorherUnterbrochen && i < ub[0][1])
                {
                    tag.unterbrechnung = true;
                    tag.unterbrechungsgrund = VorherUnterbrechungsgrund;
                }
                for (int j = 0; j < 3; j++)
                {
                    // 32 lies past every day of a month, so such a row never matches.
                    beginnFehlstart = ub[j][0] == 0 ? j == 0 && ub[0][2]!=0? 1 : 32 : ub[j][0];
                    if (i >= beginnFehlstart)
                    {
                        beginnFehlende = ub[j][1] != 0 ? ub[j][1] : 31;
                        if (i <= beginnFehlende)
                        {
                            tag.unterbrechnung = true;
                            tag.unterbrechungsgrund = ub[j][2];
                            // This continue only ends the current row; the remaining rows are
                            // still checked, so the last matching row sets the grund.
                            continue;
                        }
                    }
                }
                // The day is written back by date; a day not stored in tage is not added.
                this[i, Monat, Jahr] = tag;
              }
            // Runs after the whole month is set, because it reads the interruption flags of
            // preceding days.
            this.SetWiederbeginn(Monat, Jahr);
        }

        /// <summary>
        /// Walks the month's days in order and marks at most one day with eintritt and/or
        /// wiederbeginn, based on the interruption that ended the day before, then returns; only
        /// the wiedereintritt case can mark several days. Days flagged as austritt keep their
        /// eintritt and wiederbeginn values.
        /// </summary>
        private void SetWiederbeginn(int Monat, int Jahr)
        {
            for (int i = 1; i <= DateTime.DaysInMonth(Jahr, Monat); i++)
            {
                try
                {
                    // Days interrupted with any grund other than 13 are skipped.
                    if (this[i, Monat, Jahr].unterbrechnung && this[i, Monat, Jahr].unterbrechungsgrund != 13)
                        continue;
                }
                catch
                {
                    continue;
                }
                DateTime dateTime = new DateTime(Jahr, Monat, i);
                DateTime vortag = dateTime.AddDays(-1);
                int returnValue;
                int unterbrechungsgrund;
                DateTime unterbrechungsbeginn;
                // Describes the interruption run ending on the previous day: returnValue is its
                // length in days, unterbrechungsgrund the previous day's grund and
                // unterbrechungsbeginn its first day. For the 1st, the previous day lies in the
                // prior month.
                this.GetUnterbrechungsinformationen(vortag.Day, vortag.Month, vortag.Year, out returnValue, out unterbrechungsgrund, out unterbrechungsbeginn);
                int meldegrundDerFehlzeit = Renverio.GetMeldegrundDerFehlzeit(unterbrechungsgrund);
                // A day with grund 13 right after a day with grund 1 counts as a re-entry once the
                // run covers a full calendar month up to this day; it gets wiederbeginn without
                // eintritt, and the scan goes on.
                bool wiedereintritt = this[i, Monat, Jahr].unterbrechungsgrund == 13 && this.getVortag(i, Monat, Jahr).unterbrechungsgrund == 1 && Zeitraum.EnthaeltKomplettenKalendermonat(unterbrechungsbeginn, new DateTime(Jahr, Monat, i));
                if (wiedereintritt)
                {
                    Tag tag = this[i, Monat, Jahr];
                    if (!tag.austritt)
                    {
                        tag.eintritt = false;
                        tag.wiederbeginn = true;
                    }
                    this[i, Monat, Jahr] = tag;
                    continue;
                }
                // Once the previous day is an exit, no later day of the month is marked.
                if (this.getVortag(i, Monat, Jahr).austritt)
                    return;
                if (i == 1)
                {
                    switch (meldegrundDerFehlzeit)
                    {
                        case 30:
                            {
                                Tag tag4 = this[i, Monat, Jahr];
                                if (!tag4.austritt)
                                {
                                    tag4.eintritt = true;
                                    tag4.wiederbeginn = false;
                                }
                                this[i, Monat, Jahr] = tag4;
                                return;
                            }
                        case 34:
                        case 35:
                            {
                                // An interruption starting 15.01 gives 15.02, which lies after
                                // 01.02, so the 1st of February is skipped; one starting 01.01
                                // gives 01.02, and the day is marked.
                                if (unterbrechungsbeginn.AddMonths(1) > dateTime)
                                    continue;
                                Tag tag2 = this[i, Monat, Jahr];
                                if (!tag2.austritt)
                                {
                                    tag2.eintritt = true;
                                    tag2.wiederbeginn = true;
                                }
                                this[i, Monat, Jahr] = tag2;
                                return;
                            }
                        case 51:
                        case 52:
                        case 53:
                            {
                                // On 01.03, an interruption starting 15.02 is skipped, and one
                                // starting 01.02 is marked with wiederbeginn only.
                                if (unterbrechungsbeginn > new DateTime(Jahr, Monat, 1).AddMonths(-1))
                                    continue;
                                Tag tag3 = this[i, Monat, Jahr];
                                if (!tag3.austritt)
                                {
                                    tag3.eintritt = false;
                                    tag3.wiederbeginn = true;
                                }
                                this[i, Monat, Jahr] = tag3;
                                return;
                            }
                        default:
                            continue;
                    }
                }
                // After the 1st, Meldegrund 30 sets both flags, while on the 1st it sets eintritt
                // only.
                switch (meldegrundDerFehlzeit)
                {
                    case 30:
                        {
                            Tag tag8 = this[i, Monat, Jahr];
                            if (!tag8.austritt)
                            {
                                tag8.eintritt = true;
                                tag8.wiederbeginn = true;
                            }
                            this[i, Monat, Jahr] = tag8;
                            return;
                        }
                    case 34:
                    case 35:
                        {
                            // On 10.03, an interruption starting 15.02 is skipped because 10.02
                            // lies before it.
                            if (dateTime.AddMonths(-1) < unterbrechungsbeginn)
                                continue;
                            Tag tag5 = this[i, Monat, Jahr];
                            if (!tag5.austritt)
                            {
                                tag5.wiederbeginn = true;
                                tag5.eintritt = true;
                            }
                            this[i, Monat, Jahr] = tag5;
                            return;
                        }
                    case 51:
                    case 52:
                    case 53:
                        {
                            bool eintrittGefunden = false;
                            // Looks for an eintritt that is not a wiederbeginn between the
                            // interruption start and this day; the scan stops at the first entry
                            // dated after this day, which relies on date order.
                            for (int j = 0; j < this.tage.Count; j++)
                            {
                                DateTime tagDatum = (DateTime)((Tag)this.tage[j]);
                                if (tagDatum >= unterbrechungsbeginn && tagDatum <= (DateTime)this[i, Monat, Jahr])
                                {
                                    Tag tag6 = (Tag)this.tage[j];
                                    if (tag6.eintritt && !tag6.wiederbeginn)
                                    {
                                        eintrittGefunden = true;
                                        break;
                                    }
                                    continue;
                                }
                                if (tagDatum > (DateTime)this[i, Monat, Jahr])
                                    break;
                            }
                            // Without such an eintritt, the day is only handled when the run has
                            // at least one day and covers a full calendar month.
                            if (!eintrittGefunden && (returnValue <= 0 || !Zeitraum.EnthaeltKomplettenKalendermonat(unterbrechungsbeginn, new DateTime(Jahr, Monat, i))))
                            {
                                continue;
                            }
                            // The flags go on the first uninterrupted day of the month, which may
                            // differ from the current day: eintritt when an earlier eintritt was
                            // found, otherwise wiederbeginn.
                            for (int k = 1; k <= DateTime.DaysInMonth(Jahr, Monat); k++)
                            {
                                if (!this[k, Monat, Jahr].unterbrechnung)
                                {
                                    Tag tag7 = this[k, Monat, Jahr];
                                    if (!tag7.austritt)
                                    {
                                        if (eintrittGefunden)
                                        {
                                            tag7.eintritt = true;
                                            tag7.wiederbeginn = false;
                                        }
                                        else
                                        {
                                            tag7.eintritt = false;
                                            tag7.wiederbeginn = true;
                                        }
                                    }
                                    this[k, Monat, Jahr] = tag7;
                                    return;
                                }
                            }
                            // This break leaves only the switch, and the outer loop goes on with
                            // the next day.
                            break;
                        }
                    default:
                        continue;
                }
            }

        }
        /// <summary>
        /// Fügt einen Grund hinzu
        /// </summary>
        public void AddGrund(int tag, int monat, int jahr, int grund, DateTime abrechnungszeitpunkt)
		{
			// grund and its abrechnungszeitpunkt are appended at the same position, so the two
			// lists stay parallel.
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					t.grund.Add(grund);
					t.grund_abrechnungszeitpunkt.Add(abrechnungszeitpunkt);
					tage[i]=t;
				}
			}
		}
		public void AddGrund(int tag, int monat, int jahr, int grund)
		{
			AddGrund(tag, monat, jahr, grund, new DateTime(jahr,monat,1));
		}
		public void AddGrund(int nr, int grund, DateTime abrechnungszeitpunkt)
		{
			try
			{
				Tag t=(Tag)tage[nr];
				t.grund.Add(grund);
				t.grund_abrechnungszeitpunkt.Add(abrechnungszeitpunkt);
				tage[nr]=t;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Grund kann nicht gesetzt werden: Tag vermtl n. vorhanden");
			}
		}
		public void AddGrund(int nr, int grund)
		{
			// tage[nr] is read before the guarded overload runs, so an index outside the list
			// throws here instead of showing the message.
			AddGrund(nr,grund, new DateTime(((Tag)tage[nr]).jahr, ((Tag)tage[nr]).monat, 1));
		}
		public void SetEntgelt(int tag, int monat, int jahr, long entgelt)
		{
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					t.entgeltFuerMK=entgelt;
					tage[i]=t;
				}
			}
		}

		/// <summary>
		/// Entfernt den Grund
		/// </summary>
		public void RemoveGrund(int tag, int monat, int jahr, int grund)
		{
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==tag) && (((Tag)tage[i]).monat==monat) && (((Tag)tage[i]).jahr==jahr))
				{
					Tag t=(Tag)tage[i];
					for (int j=0; j<t.grund.Count; j++)
					{
						// Each matching grund is removed together with the abrechnungszeitpunkt at
						// the same index, which keeps both lists aligned.
						if ((int)t.grund[j]==grund)
						{
							t.grund.RemoveAt(j);
							t.grund_abrechnungszeitpunkt.RemoveAt(j);
						}
					}
					tage[i]=t;
				}
			}
		}
		public void RemoveGrund(int nr, int grund)
		{
			try
			{
				Tag t=(Tag)tage[nr];
				for (int i=0; i<t.grund.Count; i++)
				{
					if ((int)t.grund[i]==grund)
					{
						t.grund.RemoveAt(i);
						t.grund_abrechnungszeitpunkt.RemoveAt(i);
					}
				}
				tage[nr]=t;
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Grund kann nicht gelöscht werden: Tag vermtl n. vorhanden");
			}
		}

		/// <summary>
		/// liefert den eklärendene Abrechnungszeitpunkt
		/// </summary>
		public DateTime GetAbrechnungszeitpunkt(Renverio renverio, string nr, DateTime von, DateTime bis)
		{
			// The range is widened to whole months: von 17.03.2023 becomes 01.03.2023, and bis
			// 02.05.2023 becomes 31.05.2023.
			von = new DateTime(von.Year, von.Month, 1);
            bis = new DateTime(bis.Year, bis.Month, 1);
			bis = bis.AddMonths(1).AddDays(-1);
            // DateTime.MinValue is returned when no day qualifies.
            DateTime maxAbrechnungszeitpunkt = new DateTime();
            // A default bis widens to 31.01.0001, fails this test and selects the second branch.
            if (bis.Year > 1000)
            {
                // Returns the latest processing month, as the 1st of Bearbeitungsmonat, among the
                // stored days inside the widened range.
                for (int i = 0; i < this.laenge; i++)
                {
                    if ((((DateTime)this[i]) >= von) && (((DateTime)this[i]) <= bis))
                    {
                        DateTime abrDatum = new DateTime(this[i].Bearbeitungsjahr, this[i].Bearbeitungsmonat, 1);
                        if (abrDatum >= maxAbrechnungszeitpunkt)
                            maxAbrechnungszeitpunkt = abrDatum;
                    }
                }
                return maxAbrechnungszeitpunkt;
            }
            // Otherwise the processing month of the first stored day on or after von is returned;
            // since the start value is MinValue, the comparison never breaks first.
            for (int i = 0; i < this.laenge; i++)
            {
                if (((DateTime)this[i]) >= von)
                {
                    DateTime abrDatum = new DateTime(this[i].Bearbeitungsjahr, this[i].Bearbeitungsmonat, 1);
                    if (abrDatum < maxAbrechnungszeitpunkt)
                        break;
                    maxAbrechnungszeitpunkt = abrDatum;
                    break;
                }
            }
            return maxAbrechnungszeitpunkt;
			
		}
		
		/// <summary>
		/// liefert den Beginn einer Meldung
		/// </summary>
		public int GetBeginn(int nr)
		{
			// Walks back from nr, inclusive, to the nearest day with grund 10 to 13 or 50 to 53;
			// the fallback 0 equals a match on the first day.
			for (int i=nr; i>=0; i--)
				if (((Tag)tage[i]).grund.Contains(10)||
					((Tag)tage[i]).grund.Contains(11)||
					((Tag)tage[i]).grund.Contains(12)||
					((Tag)tage[i]).grund.Contains(13))
					return(i);
				else
					if (((Tag)tage[i]).grund.Contains(50)||((Tag)tage[i]).grund.Contains(51)||((Tag)tage[i]).grund.Contains(52)||((Tag)tage[i]).grund.Contains(53))
					return(i);
			return(0);
		}
        public int GetBeginn(int nr, bool ohneUnterbrechung)
        {
            return GetBeginn(nr, ohneUnterbrechung, false);
        }
		/// <summary>
		/// liefert den Beginn einer Meldung
		/// </summary>
        public int GetBeginn(int nr, bool ohneUnterbrechung, bool IgnoreNeujahr)
        {
            // Returns the nearest index at or before nr with grund 10 to 13, or with 1 January
            // unless IgnoreNeujahr is set, or of the first uninterrupted day after an interrupted
            // one; -1 if none applies.
            for (int i = nr; i >= 0; i--)
            {
                if (((Tag)tage[i]).grund.Contains(10) ||
                     ((Tag)tage[i]).grund.Contains(11) ||
                     ((Tag)tage[i]).grund.Contains(12) ||
                     ((Tag)tage[i]).grund.Contains(13))
                    return (i);
                if (!IgnoreNeujahr && ((Tag)tage[i]).tag == 1 && ((Tag)tage[i]).monat == 1)
                    return i;
                // An interruption ending on nr-1 or nr is not reported this way; for nr 10, the
                // latest index returned here is 9.
                if (i<nr-1 && ((Tag)tage[i]).unterbrechnung && !(((Tag)tage[i+1]).unterbrechnung))
                    return(i+1);
            }
            return -1;
        }

        /// <summary>
        /// liefert den Beginn bei einem bestimmten Unterbrechungsgrund
        /// </summary>
        public int GetBeginn(int nr, int Unterbrechungsgrund)
        {
            bool gleicherGrundGesehen = false;
            bool andererGrundGesehen = false;
            // Notes days with and without the grund and returns the index where both kinds have
            // been seen; a day without the grund carrying grund 10 to 13 is returned at once.
            // Example: days 20 to 25 with the grund, day 19 without, nr 25 gives 19.
            for (int i = nr; i >= 0; i--)
            {
                if (((Tag)tage[i]).unterbrechungsgrund!=Unterbrechungsgrund)
                {
                    if (((Tag)tage[i]).grund.Contains(10) ||
                     ((Tag)tage[i]).grund.Contains(11) ||
                     ((Tag)tage[i]).grund.Contains(12) ||
                     ((Tag)tage[i]).grund.Contains(13))
                        return (i);
                    andererGrundGesehen = true;
                }
                else
                    gleicherGrundGesehen=true;
                if (andererGrundGesehen && gleicherGrundGesehen)
                    return (i);
            }
            return -1;
        }
        /// <summary>
        /// liefert das Ende bei einem bestimmten Unterbrechnungsgrund
        /// </summary>
        public int GetEndeDerUnterbrechung(int nr, int Unterbrechnungsgrund)
        {
            // A day with grund 30 to 33 is returned as the end itself, while the nearest day
            // carrying the Unterbrechungsgrund yields the index before it; if nr itself carries
            // it, nr-1 is returned. A nr outside the list gives -1.
            for (int i = nr; i >= 0 && i < this.laenge; i--)
            {
                if (((Tag)this.tage[i]).grund.Contains(30) || ((Tag)this.tage[i]).grund.Contains(31) || ((Tag)this.tage[i]).grund.Contains(32) || ((Tag)this.tage[i]).grund.Contains(33))                
                    return i;
                if (((Tag)this.tage[i]).unterbrechungsgrund == Unterbrechnungsgrund)                
                    return i - 1;                
            }
            return -1;
        }
        /// <summary>
        /// liefert das Ende bei einem bestimmten Unterbrechnungsgrund
        /// </summary>
        public int GetEndeDerUnterbrechung(int nr, int Unterbrechungsgrund, bool IgnoreAbmeldungen)
        {
            // Returns the nearest index at or before nr whose Unterbrechungsgrund differs from the
            // given one.
            for (int i = nr; i < this.laenge && i >= 0; i--)
            {
                if (((Tag)this.tage[i]).unterbrechungsgrund != Unterbrechungsgrund)
                    return i;
            }
            // When every day back to the start carries the grund, or nr lies outside the list, the
            // last stored day is the end if it has grund 30 to 33; otherwise 0 is returned.
            if (((Tag)this.tage[this.laenge - 1]).grund.Contains(30) || ((Tag)this.tage[this.laenge - 1]).grund.Contains(31) || ((Tag)this.tage[this.laenge - 1]).grund.Contains(32) || ((Tag)this.tage[this.laenge - 1]).grund.Contains(33))
                return this.laenge - 1;
            return 0;
        }
        /// <summary>
        /// liefert den Beginn bei einem bestimmten Unterbrechnungsgrund
        /// </summary>
        public int GetBeginnDerUnterbrechung(int nr, int Unterbrechnungsgrund)
        {
            // Starts from the end found by the two-argument overload and steps back to the nearest
            // day without the grund.
            nr = this.GetEndeDerUnterbrechung(nr, Unterbrechnungsgrund);
            for (int i = nr; i >= 0; i--)
            {
                if (((Tag)this.tage[i]).unterbrechungsgrund != Unterbrechnungsgrund)
                {
                    nr = i;
                    break;
                }
            }
            // For other grund values, the scan goes on to a registration or to a change of grund.
            if (Unterbrechnungsgrund == 4 || Unterbrechnungsgrund == 5)
                return nr;
            for (int j = nr; j >= 0; j--)
            {
                if (((Tag)this.tage[j]).grund.Contains(10) || ((Tag)this.tage[j]).grund.Contains(11) || ((Tag)this.tage[j]).grund.Contains(12) || ((Tag)this.tage[j]).grund.Contains(13))
                    return j;
                try
                {
                    // At j 0, reading tage[-1] throws, the catch swallows it, the loop ends, and 0
                    // is returned.
                    if (((Tag)this.tage[j]).unterbrechungsgrund != ((Tag)this.tage[j - 1]).unterbrechungsgrund)
                        return j;
                }
                catch
                {
                }
            }
            return 0;
        }


		/// <summary>
		/// liefert den Beschäftigungsstatus
		/// </summary>
		public bool GetBeschaeftigungsStatus(int nr)
		{
			bool b=false;
			// Replays the days before nr, excluding nr, in list order. Within one day, grund 10 to
			// 13 wins over grund 30 to 35 and austritt, which win over eintritt; a day with both
			// eintritt and austritt and no grund leaves false.
			for (int i=0; i<nr; i++)
			{
				if (((Tag)tage[i]).eintritt)
					b=true;
				if (((Tag)tage[i]).austritt)
					b=false;
				if (((Tag)tage[i]).grund.Contains("30")||
					((Tag)tage[i]).grund.Contains("31")||
					((Tag)tage[i]).grund.Contains("32")||
					((Tag)tage[i]).grund.Contains("33")||
					((Tag)tage[i]).grund.Contains("34")||
					((Tag)tage[i]).grund.Contains("35"))
					b=false;
				if (((Tag)tage[i]).grund.Contains("10")||
					((Tag)tage[i]).grund.Contains("11")||
					((Tag)tage[i]).grund.Contains("12")||
					((Tag)tage[i]).grund.Contains("13"))
					b=true;
					
			}
			return(b);
		}

		/// <summary>
		/// liefert den Abrechnungszeitpunkt nur einer Unterbrechung der SV-Beschäftigung
		/// </summary>
		public DateTime GetAbrechnungszeitpunktUnterbrechung(Renverio renverio, string nr, DateTime von, DateTime bis) 
		{
			int vonTagNr=0;
			int bisTagNr=0;
			// A date that is not found leaves its index at 0; the end index defaults to the last
			// stored day.
			int bisPlusEinsTagNr=tage.Count-1;
			int bisPlusEinsGrund;
			DateTime bisPlusEinTag;
			
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==von.Day) && (((Tag)tage[i]).monat==von.Month) && (((Tag)tage[i]).jahr==von.Year))
				{
					vonTagNr=i;
					break;
				}
			}
			for (int i=0; i<tage.Count; i++)
			{
				if ((((Tag)tage[i]).tag==bis.Day) && (((Tag)tage[i]).monat==bis.Month) && (((Tag)tage[i]).jahr==bis.Year))
				{
					bisTagNr=i;
					break;
				}
			}
			// The grund comes from person nr's An in the month after bis; it is -1 when renverio
			// has no such month.
			bisPlusEinsGrund=-1;
			for (int i=0; i<renverio.monate.Count; i++)
			{
				if (renverio.monate[i].monat==bis.AddMonths(1).Month)
				{
					if (renverio.monate[i].jahr==bis.AddMonths(1).Year)
					{
						bisPlusEinsGrund=((Person)renverio.monate[i].personen[nr]).an.unterbrgrund;
						break;
					}
				}
			}
			// The first day after bis with another reason or an exit ends the span; without one,
			// the last stored day is used.
			for (int i=bisTagNr+1; i<tage.Count; i++)
			{
				if (((Tag)tage[i]).unterbrechungsgrund!=bisPlusEinsGrund)
				{
					bisPlusEinsTagNr=i;
					break;
				}
				if (((Tag)tage[i]).austritt)
				{
					bisPlusEinsTagNr=i;
					break;
				}
			}
			// GetAbrechnungszeitpunkt widens this date to the end of its month.
			bisPlusEinTag=(DateTime)((Tag)tage[bisPlusEinsTagNr]);
			return(GetAbrechnungszeitpunkt(renverio, nr, von, bisPlusEinTag));
		}

        /// <summary>
        /// Scans back from the last entry to the given day. If that day is interrupted, it counts
        /// the day and the earlier consecutive entries whose grund maps to the same Meldegrund, and
        /// sets the beginn to the day after the first entry that breaks the run. Example: days 10
        /// to 14 interrupted with grund 5 and day 9 not; asking for day 14 gives 5 days, grund 5
        /// and beginn day 10.
        /// </summary>
        public void GetUnterbrechungsinformationen(int Tag, int Monat, int Jahr, out int Unterbrechungstage, out int Unterbrechungsgrund, out DateTime Unterbrechungsbeginn)
        {
            bool entdeckt = false;
            Unterbrechungstage = 0;
            Unterbrechungsgrund = 0;
            // These defaults are returned when the day is missing or not interrupted; the beginn
            // also stays when the run reaches the first entry.
            SyroZa.Tag t = (SyroZa.Tag)this.tage[0];
            Unterbrechungsbeginn = new DateTime(t.jahr, t.monat, t.tag);
            for (int i = this.tage.Count - 1; i >= 0; i--)
            {
                t = (SyroZa.Tag)this.tage[i];
                if ((t.tag == Tag) && (t.monat == Monat) && (t.jahr == Jahr))
                {
                    entdeckt = true;
                    if (!t.unterbrechnung)
                        break;
                    Unterbrechungsgrund = t.unterbrechungsgrund;
                }
                if (entdeckt)
                {
                    // Different grund values that map to the same Meldegrund continue the run.
                    if (t.unterbrechnung && Renverio.GetMeldegrundDerFehlzeit(t.unterbrechungsgrund) == Renverio.GetMeldegrundDerFehlzeit(Unterbrechungsgrund))
                        ++Unterbrechungstage;
                    else
                    {
                        Unterbrechungsbeginn = new DateTime(t.jahr, t.monat, t.tag).AddDays(1.0);
                        break;
                    }
                }
            }
        }

    }
}
