using System;

namespace SyroZa {
  /// <summary>
  /// Calendar-driven items of a person's month that aktualisierePStd looks at: travel allowances
  /// (Lohnart.verpflegung), flat-taxed trips (Lohnart.pauschFahrten) and second-household items
  /// (Lohnart.doppelt).
  /// </summary>
  public enum PStandardFeld { ANZ_PAUSCHRAUS_KALENDER, ANZ_PAUSCHN_ANKALEND, ANZ_HINZUVAUFWEN_KALEND }

  /// <summary>
  /// The calculating members of Renverio: recalculation of months, SV days and absences, the
  /// contribution bases and the values of back-calculations.
  /// </summary>
  public partial class Renverio {
    /// <summary>
    /// Pay sum, person number, wage type key sum and month of the last calculation in the main
    /// window; it skips a calculation when all four are unchanged.
    /// </summary>
    public long berechnungssumme;
    public string berechnungs_pnr;
    public int berechnungs_lakey;
    public int berechnungs_monat;

    #region Neuberechnung
    public void monatNeuberechnen(Monat monat) {
      foreach (string key in monat.personen.Keys) {
        Person p = monat.personen[key];
        if (p != null)
          new Berechnung(p, p.an, this, monat);
      }
    }

    public void monatPersonNeuberechnen(Monat monat, Person p) {
      new Berechnung(p, p.an, this, monat);
    }

    /// <summary>
    /// The DEÜV reason of the person's month (An.meldegrund, which the SV-Meldung lists), by the
    /// reporting archive's rules: the person's months from January of the previous year on (as
    /// the archive is rebuilt on loading), this one with an, go into a Zeitraum of their own, and
    /// the month's reports are generated from it by an empty archive, so the client's archive stays
    /// untouched. As in MonatAbschliessen the start of that Zeitraum counts as registered, unless
    /// the month is the person's first. The first registration (10–13) goes before the first end
    /// (30–36, 49, 51–53); 10 with 30 is 40.
    /// </summary>
    internal int meldegrund(Monat monat, Person p, An an) {
      Meldearchiv2 archiv = new Meldearchiv2(this);
      Zeitraum z = new Zeitraum();
      DateTime erster = new DateTime(monat.jahr, monat.monat, 1), vormonat = erster.AddMonths(-1);
      for (int i = 0; i < monate.Count; i++) {
        Person q = monate[i].personen[p.key];
        if (q != null && monate[i].jahr >= monat.jahr - 1 && new DateTime(monate[i].jahr, monate[i].monat, 1) < erster)
          archiv.MonatEintragen(z, monate[i].monat, monate[i].jahr, q.an);
      }
      archiv.MonatEintragen(z, monat.monat, monat.jahr, an);
      Tag start = z[0];
      start.eintritt |= z.von < erster;
      z[0] = start;
      int anmeldung = 0, ende = 0;
      try {
        foreach (Meldung m in archiv.GeneriereMeldungAnhandDerZeitraeume(vormonat.Month, vormonat.Year, monat.monat, monat.jahr, erster, z, p, an, fst))
          if (!m.storno && m.grund >= 10 && m.grund <= 13 && anmeldung == 0)
            anmeldung = m.grund;
          else if (!m.storno && m.grund >= 30 && m.grund <= 53 && m.grund != 50 && ende == 0)
            ende = m.grund;
      } catch {
      }
      return anmeldung == 10 && ende == 30 ? 40 : anmeldung != 0 ? anmeldung : ende;
    }
    #endregion

    #region Lohnarten und Bemessungsgrundlagen
    /// <summary>
    /// The wage type of a pay item; an item without one counts with the defaults of a new
    /// Lohnart (taxable by table, SV-liable, running).
    /// </summary>
    internal Lohnart lohnartVon(Gehaltsposten g) {
      Lohnart l = lohnarten == null ? null : lohnarten[g.lohnart];
      return l != null ? l : new Lohnart(0);
    }

    /// <summary>
    /// Sums of the running and one-off pay items by the flags of their wage types: pensions,
    /// short-time allowance (An.kug), tax-free trips, flat-taxed trips, travel allowances, second
    /// household, employer KV/PV subsidy.
    /// </summary>
    public void getLohnartTags(An an, out long versBez, out long kug, out long lstfrFahrten, out long pauschFahrten,
        out long spesen, out long doppelt, out long frwKV) {
      versBez = lstfrFahrten = pauschFahrten = spesen = doppelt = frwKV = 0;
      kug = an.kug;
      foreach (Gehaltsposten g in an.gehaltsposten) {
        if (g.typ != Lohnart.Typ.Bezug || g.betrag == 0)
          continue;
        Lohnart l = lohnartVon(g);
        if (l.versorgung) versBez += g.betrag;
        if (l.lstfrFahrten) lstfrFahrten += g.betrag;
        if (l.pauschFahrten) pauschFahrten += g.betrag;
        if (l.verpflegung) spesen += g.betrag;
        if (l.doppelt) doppelt += g.betrag;
        if (l.frwKV) frwKV += g.betrag;
      }
    }

    /// <summary>
    /// Accident-insurance pay: the SV-liable pay plus the SV-free part of the supplements whose
    /// wage type is marked UV.
    /// </summary>
    public long calcUvPflichtig(An an) {
      long uv = an.svp;
      foreach (Gehaltsposten g in an.gehaltsposten) {
        Lohnart l = lohnartVon(g);
        if (g.typ == Lohnart.Typ.Bezug && l.uv && !l.svpfl)
          uv += g.betrag - zulageAnteil(l, g.betrag, an.stundenlohn, 2500);
      }
      return uv;
    }

    /// <summary>
    /// Part of a supplement for Sunday, holiday or night work (Lohnart.zulage in percent) that is
    /// paid on the basic hourly wage above grenze: 2500 (25.00 per hour) is free of SV, 5000 free
    /// of tax.
    /// </summary>
    internal static long zulageAnteil(Lohnart l, long betrag, long stundenlohn, long grenze) {
      if (l.zulage <= 0 || stundenlohn <= grenze)
        return 0;
      return betrag * (stundenlohn - grenze) / stundenlohn;
    }

    /// <summary>
    /// Contribution bases of an An from its SV pay (svp, svp_sonst), SV days and ceilings (aekv,
    /// aerv, else those of ProgrammDaten), for its own month. The one-off parts (kvp_sons …) are
    /// taken as the calculation stored them. art 0 sets all branches, 1 to 4 only KV, RV, AV or PV.
    /// </summary>
    public void getBMG(An an, int art) {
      Monat m = new Monat(an.jahr, an.monat < 1 || an.monat > 12 ? 1 : an.monat);
      getBMG(an, art, m, new ProgrammDaten(this, m));
    }

    internal void getBMG(An an, int art, Monat monat, ProgrammDaten pd) {
      long lfd = an.svp - an.svp_sonst;
      long kvMax = kvGrenze(an, pd) * an.svtage / 30;
      long rvMax = rvGrenze(an, pd) * an.svtage / 30;
      long kvLfd = Math.Min(lfd, kvMax), rvLfd = Math.Min(lfd, rvMax);
      long uvLfd = calcUvPflichtig(an) - an.svp_sonst;
      if (pd.uvgrenze > 0)
        uvLfd = Math.Min(uvLfd, pd.uvgrenze / 12 * an.svtage / 30);
      long beAn;
      if (isGleitzone(an, 0)) {
        // In the sliding zone the reduced base replaces the pay of every branch; before July
        // 2019 the employee could keep the full pension base (rveigenanteil).
        long be = gleitzonenBmg(an, pd, monat, out beAn);
        kvLfd = be;
        rvLfd = an.rveigenanteil && monat.jahr * 12 + monat.monat < 2019 * 12 + 7 ? Math.Min(lfd, rvMax) : be;
        lfd = be;
        an.kvp_sons = an.rvp_sons = an.avp_sons = an.pvp_sons = 0;
      }
      if (art == 0 || art == 1) an.kvp = kvLfd + an.kvp_sons;
      if (art == 0 || art == 2) an.rvp = rvLfd + an.rvp_sons;
      if (art == 0 || art == 3) an.avp = Math.Min(lfd, rvMax) + an.avp_sons;
      if (art == 0 || art == 4) an.pvp = kvLfd + an.pvp_sons;
      if (art == 0) {
        an.uvp_sons = an.svp_sonst;
        an.uvp = uvLfd + an.uvp_sons;
        an.mu1 = Math.Min(an.svp - an.svp_sonst, rvMax);
      }
    }

    /// <summary>
    /// Monthly KV/PV ceiling of the An: aekv where the person dialog set it, else ProgrammDaten.
    /// </summary>
    internal static long kvGrenze(An an, ProgrammDaten pd) {
      return an.aekv > 10 ? an.aekv : pd.kvgrenze;
    }

    internal static long rvGrenze(An an, ProgrammDaten pd) {
      if (an.aerv > 10)
        return an.aerv;
      return an.rechtskreisAbw ? pd.rvgrenzeAbw : pd.rvgrenze;
    }

    /// <summary>
    /// Upper end of the sliding zone, the limits Target.isGleitzone tests against.
    /// </summary>
    internal static long gleitzonenObergrenze(int jahr, int monat) {
      if (jahr >= 2023) return 200000L;
      if (jahr == 2022 && monat >= 10) return 160000L;
      if (jahr > 2019 || jahr == 2019 && monat >= 7) return 130000L;
      return jahr >= 2013 ? 85000L : 80000L;
    }

    /// <summary>
    /// Lower end G of the sliding zone, the Minijob limit of the month.
    /// </summary>
    internal static long gleitzonenUntergrenze(int jahr, int monat) {
      if (jahr >= 2024) return 53800L;
      if (jahr == 2023 || jahr == 2022 && monat >= 10) return 52000L;
      return jahr >= 2013 ? 45000L : 40000L;
    }

    /// <summary>
    /// Reduced base of a sliding-zone wage AE: F × G + (OG / (OG − G) − G / (OG − G) × F) × (AE −
    /// G), with G the lower limit (gleitzonenUntergrenze), OG the upper one and F gleitF, both
    /// limits pro rata for part months. beAn is the employee's base OG / (OG − G) × (AE − G),
    /// which decides the employee share from October 2022.
    /// </summary>
    internal static long gleitzonenBmg(An an, ProgrammDaten pd, Monat monat, out long beAn) {
      long ae = an.svp;
      long tage = an.svtage == 0 ? 30 : an.svtage;
      decimal g = gleitzonenUntergrenze(monat.jahr, monat.monat) * tage / 30, og = gleitzonenObergrenze(monat.jahr, monat.monat) * tage / 30;
      decimal f = pd.gleitF / 10000m;
      if (ae <= g || og <= g) {
        beAn = ae;
        return ae;
      }
      beAn = (long)Math.Round(og / (og - g) * (ae - g), MidpointRounding.AwayFromZero);
      return (long)Math.Round(f * g + (og / (og - g) - g / (og - g) * f) * (ae - g), MidpointRounding.AwayFromZero);
    }
    #endregion

    #region Rückrechnung
    /// <summary>
    /// True for every month before monat: such a month may hold records back-calculated in monat.
    /// </summary>
    public bool isRueckZeitraum(Renverio renverio, Monat monat, Monat rm) {
      return rm.jahr * 12 + rm.monat < monat.jahr * 12 + monat.monat;
    }

    /// <summary>
    /// rueck: the differences (new − old record) of all earlier months back-calculated in monat;
    /// gesamt: the person's month plus those differences; monate lists the back-calculated
    /// months.
    /// </summary>
    public void getRueckAn(Renverio renverio, Person p, Monat monat, out An rueck, out An gesamt, out string monate) {
      rueck = new An(fst.kistrk);
      monate = "";
      for (int i = 0; i < this.monate.Count; i++) {
        Monat rm = this.monate[i];
        Person q = isRueckZeitraum(renverio, monat, rm) ? rm.personen[p.key] : null;
        An neu, alt;
        if (q != null && q.sucheAn(monat.monat, monat.jahr, out neu, out alt)) {
          rueck.muladd(neu, 1);
          rueck.muladd(alt, -1);
          monate += " " + rm;
        }
      }
      Person akt = monat.personen[p.key];
      gesamt = new An(fst.kistrk);
      gesamt.muladd((akt != null ? akt : p).an, 1);
      gesamt.muladd(rueck, 1);
    }

    /// <summary>
    /// One entry per month of the client (null where the person is missing): the person's record
    /// of that month, and the record before its last back-calculation (null without one).
    /// </summary>
    public void calcLohnliste(Person p, out An[] lohnliste, out An[] lohnlisteZuvor) {
      lohnliste = new An[monate.Count];
      lohnlisteZuvor = new An[monate.Count];
      for (int i = 0; i < monate.Count; i++) {
        Person q = monate[i].personen[p.key];
        if (q == null)
          continue;
        lohnliste[i] = q.an;
        if (q.isAnRueck())
          lohnlisteZuvor[i] = q.anVor;
      }
    }

    /// <summary>
    /// True when both records hold the same pay items, master data and results, so a
    /// back-calculation changed nothing.
    /// </summary>
    public bool isAnIdentisch(An a, An b) {
      if (a == null || b == null)
        return a == b;
      if (a.gehaltsposten.Count != b.gehaltsposten.Count)
        return false;
      for (int i = 0; i < a.gehaltsposten.Count; i++) {
        Gehaltsposten x = (Gehaltsposten)a.gehaltsposten[i], y = (Gehaltsposten)b.gehaltsposten[i];
        if (x.betrag != y.betrag || x.lohnart != y.lohnart || x.stAnz != y.stAnz || x.stLohn != y.stLohn)
          return false;
      }
      for (int i = 0; i < 3 && a.ub != null && b.ub != null; i++)
        for (int j = 0; j < 3; j++)
          if (a.ub[i][j] != b.ub[i][j])
            return false;
      return a.stkl == b.stkl && a.kifb == b.kifb && a.faktor == b.faktor && a.religion == b.religion
        && a.fb == b.fb && a.bgs == b.bgs && a.pgs == b.pgs && a.kkasse == b.kkasse && a.gleitzone == b.gleitzone
        && a.eintritt == b.eintritt && a.austritt == b.austritt && a.svtage == b.svtage
        && a.lst == b.lst && a.solz == b.solz && a.kist == b.kist && a.lst_ag == b.lst_ag
        && a.kv == b.kv && a.rv == b.rv && a.av == b.av && a.pv == b.pv
        && a.kv_ag == b.kv_ag && a.rv_ag == b.rv_ag && a.av_ag == b.av_ag && a.pv_ag == b.pv_ag
        && a.kvp == b.kvp && a.rvp == b.rvp && a.u1 == b.u1 && a.u2 == b.u2 && a.iu == b.iu;
    }

    /// <summary>
    /// geaendert: whether the person's record of monat differs from the record before it in the
    /// items of the calendar-driven kind feld, so that a back-calculation must be kept for them.
    /// </summary>
    public void aktualisierePStd(Monat monat, Person p, out bool geaendert, PStandardFeld feld) {
      Person q = monat.personen[p.key];
      if (q == null)
        q = p;
      geaendert = q.isAnRueck() && kalenderSumme(q.an, feld) != kalenderSumme(q.anVor, feld);
    }

    long kalenderSumme(An an, PStandardFeld feld) {
      long versBez, kug, lfr, pausch, spesen, dopp, frwKV;
      getLohnartTags(an, out versBez, out kug, out lfr, out pausch, out spesen, out dopp, out frwKV);
      switch (feld) {
        case PStandardFeld.ANZ_PAUSCHRAUS_KALENDER: return spesen;
        case PStandardFeld.ANZ_PAUSCHN_ANKALEND: return pausch;
        default: return dopp;
      }
    }
    #endregion

    #region Umlagen
    /// <summary>
    /// The U1 level another person of the month already has with the levy fund bn, 0 without one.
    /// </summary>
    public int getUmlagestufe(Monat monat, Person p, string bn) {
      foreach (string key in monat.personen.Keys) {
        Person q = monat.personen[key];
        if (q == null || q == p || bn == null || bn == "")
          continue;
        if (q.an.umlagekasse == bn || q.an.kkasse == bn)
          return (int)q.an.umlagestufe;
      }
      return 0;
    }
    #endregion

    #region Fehlzeiten und SV-Tage
    /// <summary>
    /// Sickness-related absences of the list of Personen: sick pay, sick child, injury benefit.
    /// </summary>
    static readonly int[] krankGruende = { 1, 2, 4 };

    /// <summary>
    /// Day tag is an absence day: inside one of the three periods of ub (start day, last day,
    /// reason; a zero start is the 1st for the first period with a reason, a zero end the end of
    /// the month), or before the end of an absence carried in from the previous month.
    /// </summary>
    static bool fehltag(An an, int tag, int vormonatGrund, out int grund) {
      bool fehlt = vormonatGrund > 0 && an.ub[0][0] == 0 && (an.ub[0][1] == 0 || tag <= an.ub[0][1]);
      grund = fehlt ? vormonatGrund : 0;
      for (int j = 0; j < 3; j++) {
        int von = an.ub[j][0] == 0 ? (j == 0 && an.ub[0][2] != 0 ? 1 : 32) : an.ub[j][0];
        if (tag >= von && tag <= (an.ub[j][1] != 0 ? an.ub[j][1] : 31)) {
          fehlt = true;
          grund = an.ub[j][2];
        }
      }
      return fehlt;
    }

    /// <summary>
    /// Days of employment in the month: from the entry day if the entry lies in it, to the exit
    /// day if the exit does; von > bis if the person is not employed in the month.
    /// </summary>
    static void beschaeftigt(An an, int jahr, int monat, out int von, out int bis) {
      DateTime erster = new DateTime(jahr, monat, 1), letzter = erster.AddMonths(1).AddDays(-1);
      von = 1;
      bis = letzter.Day;
      if (an.eintritt.Year >= 1950) {
        if (an.eintritt > letzter) von = 32;
        else if (an.eintritt >= erster) von = an.eintritt.Day;
      }
      if (an.austritt.Year >= 1950 && an.austritt >= an.eintritt) {
        if (an.austritt < erster) bis = 0;
        else if (an.austritt <= letzter) bis = an.austritt.Day;
      }
    }

    /// <summary>
    /// SV and tax days of the person's month, the absence carried in from the previous month and
    /// the sickness days: a full month counts 30, a part month its calendar days; absence days
    /// are not SV days but stay tax days.
    /// </summary>
    internal void svTage(Monat monat, Person p, An an) {
      if (an.ub == null) {
        an.ub = new int[4][];
        for (int i = 0; i < an.ub.Length; i++)
          an.ub[i] = new int[3];
      }
      DateTime beginn = new DateTime(1, 1, 1), d = beginn;
      int grund = 0;
      an.unterbrgrundvm = getUnterbrechung(monat, p, ref beginn, ref grund, ref d, ref d, ref d) ? grund : 0;
      int von, bis, tage = DateTime.DaysInMonth(monat.jahr, monat.monat), frei = 0, g;
      beschaeftigt(an, monat.jahr, monat.monat, out von, out bis);
      for (int t = von; t <= bis; t++)
        if (!fehltag(an, t, an.unterbrgrundvm, out g))
          frei++;
      an.sttage = von > bis ? 0 : von == 1 && bis == tage ? 30 : bis - von + 1;
      an.svtage = frei == tage ? 30 : Math.Min(frei, 30);
      an.svt_kv = an.bgs[0] == '0' ? 0 : an.svtage;
      an.svt_rv = an.bgs[1] == '0' ? 0 : an.svtage;
      an.svt_av = an.bgs[2] == '0' ? 0 : an.svtage;
      an.svt_pv = an.bgs[3] == '0' ? 0 : an.svtage;
      getUnterbrkrank(an);
    }

    public void SvTage2011(Monat monat, ref Person p) {
      svTage(monat, p, p.an);
    }

    /// <summary>
    /// Sickness absence days of the record's month into An.kranktage; true if there are any.
    /// </summary>
    public bool getUnterbrkrank(An an) {
      int tage = an.jahr > 0 && an.monat >= 1 && an.monat <= 12 ? DateTime.DaysInMonth(an.jahr, an.monat) : 30, g;
      an.kranktage = 0;
      for (int t = 1; t <= tage && an.ub != null; t++)
        if (fehltag(an, t, an.unterbrgrundvm, out g) && Array.IndexOf(krankGruende, g) >= 0)
          an.kranktage++;
      return an.kranktage > 0;
    }

    /// <summary>
    /// How the record's absences stand at the end of its month: 2 and the reason when one is
    /// open, 1 when one ended, 0 without any; start is its first day in the month (0 if it was
    /// carried in). The fields before 2011 (unterbr, wiederauf) count where ub is empty.
    /// </summary>
    static int fehlzeitStand(An an, out int grund, out int start) {
      grund = start = 0;
      for (int j = 2; j >= 0 && an.ub != null; j--) {
        if (an.ub[j][0] == 0 && an.ub[j][1] == 0 && an.ub[j][2] == 0)
          continue;
        grund = an.ub[j][2];
        start = an.ub[j][0];
        return an.ub[j][1] == 0 ? 2 : 1;
      }
      if (an.unterbr.Year >= 1900 && an.unterbr.Year != 1000) {
        grund = an.unterbrgrund;
        start = an.unterbr.Day;
        return an.wiederauf.Year < 1900 || an.wiederauf < an.unterbr ? 2 : 1;
      }
      if (an.unterbrgrundvm > 0) {
        grund = an.unterbrgrundvm;
        return 2;
      }
      return 0;
    }

    /// <summary>
    /// Whether an absence runs into monat from earlier months: then unterbr is its first day and
    /// grund its reason, von and bis the first and last day of the previous month, ende the last
    /// absence day entered in monat.
    /// </summary>
    public bool getUnterbrechung(Monat monat, Person p, ref DateTime unterbr, ref int grund, ref DateTime von,
        ref DateTime bis, ref DateTime ende) {
      bool offen = false;
      int i = 0;
      while (i < monate.Count && monate[i].jahr * 12 + monate[i].monat < monat.jahr * 12 + monat.monat)
        i++;
      for (int k = i - 1; k >= 0; k--) {
        Person q = monate[k].personen[p.key];
        int g, start;
        if (q == null || fehlzeitStand(q.an, out g, out start) != 2)
          break;
        offen = true;
        grund = g;
        unterbr = new DateTime(monate[k].jahr, monate[k].monat, start == 0 ? 1 : start);
        if (start != 0)
          break;
      }
      if (offen) {
        DateTime erster = new DateTime(monat.jahr, monat.monat, 1);
        von = erster.AddMonths(-1);
        bis = erster.AddDays(-1);
        Person akt = monat.personen[p.key];
        if (akt != null && akt.an.ub[0][0] == 0 && akt.an.ub[0][1] != 0)
          ende = new DateTime(monat.jahr, monat.monat, akt.an.ub[0][1]);
      }
      return offen;
    }

    public void getUnterbrechung2010(Monat monat, Person p, ref DateTime unterbr, ref int grund) {
      DateTime d = new DateTime(1, 1, 1);
      getUnterbrechung(monat, p, ref unterbr, ref grund, ref d, ref d, ref d);
    }

    /// <summary>
    /// inPause for the person's record of monat (the back-calculated one with isRR, else the
    /// first): 2 with the reason in grund if an absence is open at the month's end, 1 if one
    /// ended in it, 0 if it has none.
    /// </summary>
    public void IstInPause(Person p, Monat monat, ref int inPause, ref int grund, bool isRR) {
      int g, start;
      inPause = fehlzeitStand(isRR ? p.an : p.an0, out g, out start);
      if (inPause == 2)
        grund = g;
    }

    /// <summary>
    /// Ends open absences at the exit: the exit day if the exit lies in the record's month, else
    /// the month's last day.
    /// </summary>
    public void setEndeFZ(An an) {
      int ende = an.austritt.Year == an.jahr && an.austritt.Month == an.monat ? an.austritt.Day
        : DateTime.DaysInMonth(an.jahr, an.monat < 1 || an.monat > 12 ? 1 : an.monat);
      for (int j = 0; j < 3 && an.ub != null; j++)
        if ((an.ub[j][0] != 0 || j == 0 && an.ub[0][2] != 0) && an.ub[j][1] == 0)
          an.ub[j][1] = ende;
    }

    /// <summary>
    /// Checks the absence dates before 2011 (unterbr, wiederauf) of the person's record: fe 1 if
    /// the begin lies outside the month or before the entry, 2 if the resumption lies outside the
    /// month or before the begin; returns the message, "" if both are right.
    /// </summary>
    public string pruefeFehlzeit(Monat monat, Person p, ref int fe) {
      An a = p.an;
      bool u = a.unterbr.Year >= 1900 && a.unterbr.Year != 1000, w = a.wiederauf.Year >= 1900 && a.wiederauf.Year != 1000;
      if (u && (a.unterbr.Year != monat.jahr || a.unterbr.Month != monat.monat)) {
        fe = 1;
        return "Der Beginn der Unterbrechung liegt nicht im Abrechnungsmonat " + monat + ".";
      }
      if (u && a.eintritt.Year >= 1950 && a.unterbr < a.eintritt) {
        fe = 1;
        return "Der Beginn der Unterbrechung liegt vor dem Eintrittsdatum.";
      }
      if (w && (a.wiederauf.Year != monat.jahr || a.wiederauf.Month != monat.monat)) {
        fe = 2;
        return "Die Wiederaufnahme liegt nicht im Abrechnungsmonat " + monat + ".";
      }
      if (w && u && a.wiederauf < a.unterbr) {
        fe = 2;
        return "Die Wiederaufnahme liegt vor dem Beginn der Unterbrechung.";
      }
      return "";
    }

    /// <summary>
    /// Checks the absences of the months after monat: an absence start while one is still open,
    /// or an end without an open absence, is added to meldung.
    /// </summary>
    public void pruefeFehlzeitFM(Monat monat, Person p, ref string meldung) {
      if (monat == null || p == null)
        return;
      Monat m;
      Person q;
      monate.folgemonatPerson(monat, p, out m, out q);
      for (Person vor = p; m != null && q != null; vor = q, monate.folgemonatPerson(m, vor, out m, out q)) {
        int g, start;
        bool offen = fehlzeitStand(vor.an, out g, out start) == 2;
        if (offen && q.an.ub[0][0] != 0)
          meldung += "Im Monat " + m + " beginnt eine Fehlzeit, obwohl die Fehlzeit aus dem Vormonat nicht beendet ist.\n";
        else if (!offen && q.an.ub[0][0] == 0 && q.an.ub[0][1] != 0)
          meldung += "Im Monat " + m + " ist ein Fehlzeitende ohne offene Fehlzeit eingetragen.\n";
      }
    }

    /// <summary>
    /// Text list of the person's absences: four heading lines, then one line per absence period
    /// with month, first and last day and reason, for the months of monat's year up to monat, or
    /// for all months with alleJahre. zeilen is the number of lines.
    /// </summary>
    public void getFehlzeitenListe(Person p, Monat monat, ref string liste, bool alleJahre, ref int zeilen) {
      string[] gruende = GetFehlzeiten();
      string strich = "-----------------------------------------------------------------\r\n";
      liste = "\r\nFehlzeiten " + p + "\r\n" + strich + "Monat     von  bis  Grund\r\n" + strich;
      zeilen = 4;
      for (int i = 0; i < monate.Count; i++) {
        Monat m = monate[i];
        Person q = m.personen[p.key];
        if (q == null || q.an.ub == null || !alleJahre && (m.jahr != monat.jahr || m.monat > monat.monat))
          continue;
        int tage = DateTime.DaysInMonth(m.jahr, m.monat);
        for (int j = 0; j < 3; j++) {
          int[] u = q.an.ub[j];
          if (u[0] == 0 && u[1] == 0 && (j > 0 || u[2] == 0))
            continue;
          string grund = u[2] >= 0 && u[2] < gruende.Length ? gruende[u[2]] : u[2].ToString();
          liste += m + "   " + BC.StrFn.RightAligned("  " + (u[0] == 0 ? 1 : u[0]), 3) + "  "
            + BC.StrFn.RightAligned("  " + (u[1] == 0 ? tage : u[1]), 3) + "  " + grund + "\r\n";
          zeilen++;
        }
      }
    }
    #endregion
  }
}
