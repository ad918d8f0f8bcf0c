using System;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace SyroZa {
	/// <summary>
	/// Die Basisklasse für alles, was im Renverio eine Rolle spielt
	/// bzw., einen Job zu erledigen hat.
	/// Die Hierarchie bildet im kleinen das gesamte Programm
	/// ab und dient in erster Linie dazu, die (sehr komplizierten)
	/// Datenbegriffe und Abläufe kapseln zu können.
	/// </summary>
	[Serializable] public abstract class Target {
    /// <summary>
    /// Not serialized, so after deserialization parent is null until set again, and log on such an
    /// object throws.
    /// </summary>
    [NonSerialized] public Target parent;
    /// <summary>
    /// Hier kommen die jeweilig eingetragenen Targets zum Zuge.
    /// </summary>
    /// <param name="command"></param>
    public abstract void enroll(Command command);
    /// <summary>
    /// Defaults to the full type name, so the address log records for a parent is its class name
    /// unless a subclass overrides this.
    /// </summary>
    public virtual string name {
      get {
        return GetType().ToString();
      }
    }
    /// <summary>
    /// Loggt den Knoten. Diese Funktion wird von jeder eingeschriebenen
    /// Klasse überschrieben. Sie wird ein Stückchen mehr als die enroll-Funktion
    /// aufgeschlüsselt (Kommando "log").
    /// </summary>
    /// <param name="command"></param>
    public virtual void log(Command command) {
      // Walks up the parent chain, adding each parent's name, until a subclass override ends the
      // recursion; a root that does not override log throws.
      if (parent != null) {
        command.addNode(parent.name);
        parent.log(command);
      }
      else {
        throw new Exception("Target.log : Kann Kommando nicht loggen. Kein Parent-Eintrag und log-Funktion nicht überladen.");
      }
    }

    /// <summary>
    /// Prüft, ob ein beitragspflichtiges Gleitzonenentgelt vorliegt.
    /// Die ganzen Komplikationen mit den Gleitzonenzahlenreihen und den
    /// soeben für die Monat 7-12/2003 geänderten Regeln kann keine 
    /// freie Klasse gut abbilden.
    /// </summary>
    /// <param name="an"></param>
    /// <returns></returns>
    public bool isGleitzone(An an, long vs) {
			return isGleitzone(an, vs, false);
    }

  	public bool isGleitzone(An an, long vs, bool Umlage) {
    
      // Upper limit of the sliding-wage band in cents: 800.00 until 2012, 850.00 from 2013,
      // 1300.00 from July 2019, 1600.00 from October 2022, 2000.00 from 2023.
      long Grenze = 80000L;
      if (an.jahr >= 2013) {
        Grenze = 85000L;
      }
      if (an.jahr >= 2019 && an.jahr < 2023) {
        // Keeps 850.00 for January to June 2019; the higher limit applies only from July.
        if (an.jahr == 2019 && an.monat < 7) {
        Grenze = 85000L;
        } else if ((an.jahr < 2022)) {
          Grenze = 130000L;
        } else if ((an.jahr == 2022) && an.monat < 10) {
          Grenze = 130000L;
        } else if ((an.jahr == 2022) && (an.monat >= 10)) {
          Grenze = 160000L;
        }
      } else if (an.jahr >= 2023) {
        Grenze = 200000L;
      } 

      // Zero social-insurance days count as a full month of 30, which also keeps the division
      // below from dividing by zero.
      long svtage = an.svtage;
      long svMehrfach = an.mehrfachSV;
      if (an.svtage == 0)
        svtage = 30;
      
      // Person group 109 and vs 3 ignore the remuneration from multiple employment.
      if (an.mehrfach_pgs == 109 || vs == 3)
        svMehrfach = 0;

			// Regular pay is scaled to 30 days and the one-off pay is added unscaled. Example:
			// 600.00 regular over 15 days gives 1200.00, above the 850.00 limit.
			if ((an.gleitzone == 0) ||
				(an.gleitzone == An.Gleitzone.keine) ||
        (((an.svp - an.svp_sonst + svMehrfach - (Umlage? an.mehrfachEGA : 0)) * 30 / svtage) + an.svp_sonst) > Grenze) 
				return false; 

			/* nicht-beitragspflichtige Personengruppen raus */
			if ((an.pgs ==102) || (an.pgs == 103) || 
				(an.pgs == 107)) 
				return false;      

      // A contribution group starting with '6' or person group 109 is never in the band; bgs must
      // be at least one character long.
      if (an.bgs[0] == '6' || an.pgs == 109)
        return false;

			return true;
		}

    /// <summary>
    /// prüft, ob die VM vollendet ist
    /// </summary>
    /// <param name="monat"></param>
    /// <returns>true, wenn die VM vollendet ist</returns>
    public Boolean vollendet65(Monat monat, Person p) {
      // Compares only year and month, so the age counts as reached from the start of the birthday
      // month, not on the birthday itself.
      if (monat.jahr - p.geburtstag.Year == 65 && monat.monat >= p.geburtstag.Month
        || monat.jahr - p.geburtstag.Year > 65) {
          return true;
      }
      return false;
    }

    /// <summary>
    /// prüft, ob der AN in die Aufschlagklasse Kinderlose eingestuft ist
    /// </summary>
    /// <param name="monat"></param>
    /// <param name="p"></param>
    /// <returns>true, wenn der AN zu den Kinderlosen gehört</returns>
    public bool isAufschlagKinderlos(Monat monat, Person p) {
      // Up to June 2023 the parent flag and child allowance decide; from July 2023 only the number
      // of children counted for care insurance does.
      if (monat.jahr < 2023 || ((monat.jahr == 2023) && (monat.monat < 7))) {
        if (!p.an.eltern && p.an.kifb == 0) {
          // Surcharge only from the month after the 23rd birthday month. Example: born in March
          // 2000, it applies from April 2023.
          if (monat.jahr - p.geburtstag.Year > 23
            || (monat.jahr - p.geburtstag.Year == 23 && monat.monat > p.geburtstag.Month)) {
            return true;
          }
        }
        return false;
      } else {
        if (p.an.kinder_pv == 0) {
          if (monat.jahr - p.geburtstag.Year > 23
            || (monat.jahr - p.geburtstag.Year == 23 && monat.monat > p.geburtstag.Month)) {
            return true;
          }     
        }
        return false;
      }
    }

    /// <summary>
    /// prüft, ob die Voraussetzung für den KV Zuschuß an AG vorliegt
    /// </summary>
    /// <param name="renverio"></param>
    /// <param name="monat"></param>
    /// <param name="pgs"></param>
    /// <param name="kvp"></param>
    /// <param name="svtage"></param>
    /// <param name="kvz"></param>
    /// <returns>true, wenn Prüfung positiv</returns>
    public bool kvzbAg(Renverio renverio, Monat monat, int pgs, long kvp, int svtage, out long kvz) {
      kvz = 0L;
      ProgrammDaten gP = new ProgrammDaten(renverio, monat);
      // bis 2014
      if (monat.jahr <= 2014) {
        // Limit scaled by days: with 15 days only half of gv_grenze counts.
        if (pgs == 102 && kvp <= gP.gv_grenze * svtage / 30) {
          // Rounds the subsidy half up, so kvauf is a rate in hundredths of a percent: 1000 × 1460
          // = 1460000, plus 5000, divided by 10000 gives 146.
          kvz = (kvp * gP.kvauf + 5000) / 10000;
          return true;
        }
      }
      // ab 2015
      else {
        // From 2015 groups 122 and 123 get the subsidy with no limit; only 121 is checked against
        // the limit.
        if ((pgs == 121 && kvp <= gP.gv_grenze * svtage / 30) ||
          (pgs == 122 || pgs == 123)) {
          kvz = (kvp * gP.kvauf + 5000) / 10000;
          return true;
        }
      }
      return false;
    }

    public string getVersionsdatumServer() {
      string htmlCode;
      string Datum;
      try { 
        WebClient client = new WebClient();
        // Any network or parse failure makes the method return null, so callers must handle null
        // as "date unknown".
        byte[] result = client.DownloadData(Helpers.Adresse("Downloadserver", "http://www.lohnprogramm.example/download/download.html"));
        htmlCode = Encoding.ASCII.GetString(result);
      
        // String suchen Anfang
        int posAnf = htmlCode.IndexOf("<!-- DATUM ANFANG -->");
        // String suchen Ende
        int posEnde = htmlCode.IndexOf("<!-- DATUM ENDE -->");
        // String entnehmen
        htmlCode = htmlCode.Substring(posAnf + 21, posEnde - posAnf - 21);
        // String suchen
        posAnf = htmlCode.IndexOf("<b>");
        posEnde = htmlCode.IndexOf("</b>");
        // Without a bold tag the whole text between the markers is returned.
        if (posAnf >= 0 && posEnde >= 0) {
          htmlCode = htmlCode.Substring(posAnf + 3, posEnde - posAnf - 3);
        }
        Datum = htmlCode;
      } catch {
        return null;
      }
      return Datum;
    }
  
	}
}
