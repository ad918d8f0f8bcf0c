/*
 * Serves one of two fixed German string tables by index, with the table picked by the mode passed
 * to the constructor. A caller reads count() to learn how many entries the chosen table holds and
 * then calls get() with indexes from zero up to that count minus one. Both methods check the same
 * mode field, so while mode is left unchanged they refer to the same table. The two tables differ
 * in how an index outside the table is handled.
 */
using System.Web;

namespace SyroZa
{
	public partial class Berufsgruppen
	{
		/// <summary>
		/// Zero selects arrayTTSC2010, and every other value, including negatives, selects
		/// unfallvs. The field is public, so changing it later switches the table read by both
		/// count() and get().
		/// </summary>
		public int mode;
		/// <summary>
		/// Stores mode without checking it, so any int is accepted.
		/// </summary>
		public Berufsgruppen(int mode)
		{
			this.mode = mode;
		}


		/// <summary>
		/// The trailing comments mark each entry's position, so get(20) returns "Student" when mode
		/// is not zero; position 0 holds an empty string.
		/// </summary>
		static string[] unfallvs =
		{
			"", //0
			"Pharmazeutisch-Technische-/ PTA", //1
			"Physikalisch-Technische/ LA für ABC-Schutz / QuaMaLe Umweltschutztechnik / QuaTec Werkstofftechnik", //2
			"Umweltschutztechnik", //3
			"LA für ABC-Schutz", //4
			"Chemisch-Technische", //5
			"Biologisch-Technische", //6
			"Veterinärmedizinisch-Technische", //7
			"Anatomisch-Technische", //8
			"Bau- und Metalltechnische", //9
			"Bio- und Chemietechnische", //10
			"Bio- und Pharmaziepraktikanten", //11
			"Chemie- und Pharmaziepraktikanten", //12
			"Bau- und Metallpraktikanten", //13
			"Techniker (alle Fachrichtungen außer Zentralbereich)", //14
			"Wissenschaftliche Hilfskraft", //15
			"Biologielaborant", //16
			"Bibliothekar", //17
			"Tierpfleger", //18
			"Pharmazeutisch-kaufmännischer Angestellter/PKA", //19
			"Student", //20
			"Chemielaborant", //21
			"Pharmaziepraktikant", //22
			"Chemiepraktikant", //23
			"Biochemielaborant", //24
			"Tierarzthelferin", //25
			"Bauzeichner", //26
			"Verwaltungsangestellte", //27
			"Wirtschaftsangestellte", //28
			"Sekretärin", //29
			"Ältere Schuler", //30
			"Sonstige", //31
			"Schüler", //32
			"Techniker Zentralbereich", //33
			"Zahnmedizinische Dokumentationsassistentin/ZMDA", //34
			"Medizinische Dokumentaionsassistentin/ MDA", //35
			"Medizinisch-technischer Assistent Medizin / MTA-M", //36
			"Sozialberufsschüler", //37
			"Kaufmann im Gesundheitswesen Körperschaft / KV", //38
			"Bau- und Metalltechnischer Assistent / ATA", //39
			"Medizinischer Schreibkraft / MS", //40
			"Praktikant", //41
			"Zahnmedizinischer Fachangestellter / ZFA", //42
		};

		/// <summary>
		/// Unlike unfallvs, these entries carry no index comments, and some texts occur more than
		/// once, such as "Arbeitssuchende", so a text does not map back to a single index.
		/// </summary>
		static string[] arrayTTSC2010 = new string[]
		{
			"Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag",
			"Samstag", "Sonntag","Bau- und Metalltechnik",
			"Biologie- und Chemietechnik","Naturwissenschaftliches Grundjahr",
			"Wirtschafts- und Sozialberufsschule",
			"Gymnasiales Kolleg FOS Nord","Biologisch-Technischer Assistent / BTA",
			"Wirtschaftsschule","Chemisch-Technischer Assistenz / CTA",
			"Pharmazeutisch-Technischer Assistent / PTA",
			"Technischer Assistent für Informatik",
			"Facharbeiter für Datenverarbeitung",
			"Informatiksysteme in Arbeitswelt & Gesellschaft",
			"Biologielaborant","Chemielaborant","Pharmazeutisch-Kaufmännische Angestellte",
			"Veterinärmedizinisch-Technische Assistent/MTA/VT",
			"Medizinisch-Technischer Assistent / MTA",
			"Anatomisch-Chirurgisch-Technischer Assistent/MTA/ACA",
			"Biochemielaborant","Zahnmedizinische Assistentin/ZMA",
			"Tierpflegerin","Schülerbetriebspraktika","Arbeitssuchende",
			"Bibliothekar","Schüler Abendrealschule",
			"Biologisch-Technischer Assistent/BTA",
			"Chemisch-Technischer Assistent/CTA",
			"Pharmazeutisch-Technischer Assistent/PTA",
			"Informatikassistent/TAI",
			"Facharbeiter für Datenverarbeitung/ FfD",
			"Informatiksysteme in Arbeitswelt und Gesellschaft",
			"Biologielaborant/in","Chemielaborant/in",
			"Pharmazeutisch Kaufmännische/ PKA",
			"Veterinärmedizinisch-Technischer Assistent/ MTA/VA",
			"Medizinisch-Technischer Assistent/ MTA",
			"Anatomisch-Chirurgisch-Technischer Assistent/MTA/ACA",
			"Biochemielaborant/In","Zahnmedizinische Assistentin/ ZMA",
			"Tierpfleger/ In","Arbeitssuchende","Bibliothekar/ In",
			"Bauzeichner/ In","Biologie- und Chemietechnik",
			"Verwaltungsangestellte","Wirtschaftsangestellte",
			"Kaufmännische Angestellte","Medizinische Sekretärin",
			"Ältere Schüler","Chemie-und Pharmaziepraktikanten",
			"Bau- und Metallpraktikanten","Bio- und Pharmaziepraktikanten",
			"Bio- und Chemietechnik","Bau- und Metalltechnik",
			"Wissenschaftliche Hilfskräfte","techn. Hochschule",
			"Pharmazeutische-Kaufmännische Angestellte",
			"Biologisch-Technischer Assistent",
			"Chemie-Technischer Assistent",
			"Pharmazeutisch-/ Kaufmännische Ängestellte",
			"Bio- und Pharmaziepraktikant", "Schüler Abendschule",
			"Sozialberufsschüler", "Medizinische Sekretärin mBA",
			"Zahnmedizinische Verwaltungsassistentin / ZMV",
			"Biologisch-Techn. Assistent / BTA",
			"Photograph", "Chemie-Technischer Assistent",
			"Informatik-Assistent", "Veterinärmedizinisch_Tech. Assistent/ MTA/VA",
			"Anatomisch-Chirurgisch-Tech. Assistent/ MTA/ ACA",
			"Biochemielaborant/ -In", "Missae", "Auszubildende/r",
			"Bibliothekare", "Zahnmedizinische Assistentin", "Zahnmedizinische Verwaltungsassistentin",
			"Medizinische Sekretärin", "Zahnmed. Verwaltungsangestellte / ZMV"
		};

		/// <summary>
		/// Returns the length of the table chosen by mode, which is the exclusive upper bound for
		/// get(); with a nonzero mode this is 43, covering indexes 0 to 42.
		/// </summary>
		public int count()
		{
			if (mode == 0)
			{
				return arrayTTSC2010.Length;
			}
			else
			{
				return unfallvs.Length;
			}
		}
		/// <summary>
		/// Looks up idx in the table chosen by mode.
		/// </summary>
		public string get(int idx)
		{
			if (mode == 0)
			{
				// In mode 0, an index below zero or at or past count() raises
				// IndexOutOfRangeException, which is caught here and turned into an empty string,
				// so get(-1) returns "".
				try
				{
					return arrayTTSC2010[idx];
				} catch
				{
					return "";
				}

			} else
			{
				// This branch has no guard, so an index out of range, such as get(43), throws to
				// the caller; callers must keep idx below count().
				return unfallvs[idx];
			}
		}
	}
}
