/*
 * Recomputes one employee's month: the constructor runs the SV days, then brutto, then
 * sozialversicherung, then steuer, and finally the report reason, each step reading the sums the
 * earlier ones wrote into An. brutto fills svp, svp_sonst, stpfl, sonst and vbez.
 * sozialversicherung turns the first two into contributions and the levies, and fixes kvp_sons and
 * the other one-off bases that umlagen reads. steuer fills a Lohnsteuer struct, lohnsteuer picks a
 * PAP by the fields jahr and monat and records its name in pap, and steuer then copies the results
 * back. The date switches in anteile, zusatzbeitrag and lohnsteuer read the same jahr and monat,
 * so both must be set first.
 */
using System;
using RenverioPapNeu;

namespace SyroZa {
  /// <summary>
  /// Die Lohnabrechnung eines Arbeitnehmers für einen Monat: Bruttobezüge aus den Gehaltsposten,
  /// Lohnsteuer, SolZ und Kirchensteuer über den PAP des Jahres, SV-Beiträge, Umlagen und
  /// Pauschsteuern. Die Ergebnisse stehen danach im An (und die SV-Tage in der Person); das
  /// Objekt selbst hält, was dem PAP übergeben wurde und was er lieferte.
  /// </summary>
  [Serializable]
  public class Berechnung {
    /// <summary>
    /// Ein- und Ausgaben eines PAP-Aufrufs, Beträge in Cent.
    /// </summary>
    [Serializable]
    public struct Lohnsteuer {
      /// <summary>
      /// Inputs that steuer sets. Because this is a struct, the assignment "Lohnsteuer j = x"
      /// copies every field, so the annual variant can be changed without touching x.
      /// </summary>
      public long af, ajahr, alter1, jfreib, jhinzu, jre4, jvbez, krv, lzz, lzzfreib, lzzhinzu, pkpv, pkv, pva, pvs, pvz;
      public long r, re4, sonstb, stkl, vbez, vbezm, vjahr, zmvb, kf;
      /// <summary>
      /// f is the factor, for example faktor 950 gives 0.95. zkf is the child allowance count, for
      /// example kifb 15 gives 1.5. kvz is the extra contribution in percent, for example 130 gives
      /// 1.30. PAPs before 2015 receive these values as double.
      /// </summary>
      public decimal f, kvz, zkf;
      /// <summary>
      /// Outputs filled by lohnsteuer. lstlzz, solzlzz and bk are per pay period. sts, solzs and
      /// bks are for the one-off pay sonstb.
      /// </summary>
      public int bk, bks, bkv, lstlzz, solzlzz, solzs, solzv, sts, stv, vkvlzz, vkvsonst;
      /// <summary>
      /// Only Pap13, Pap14 and Pap15 write all of these. Pap08 writes alte and fvbz. The other PAPs
      /// leave them at zero.
      /// </summary>
      public int zre4, alte, zve, vsp, sap, efa, anp, fvbz, vsp1, vsp2, vsp3;
    }

    /// <summary>
    /// Set from the Monat in the main constructor. anteile, zusatzbeitrag, kassensatz, umlagen and
    /// lohnsteuer read these two fields rather than a Monat argument.
    /// </summary>
    public int jahr;
    public int monat;
    /// <summary>
    /// Name der PAP-Klasse, "" ohne Tabellensteuer.
    /// </summary>
    public string pap = "";
    /// <summary>
    /// Holds the last PAP struct after steuer. It stays at its defaults when no tax class or no
    /// taxable pay led to a PAP call.
    /// </summary>
    public Lohnsteuer lst;

    public Berechnung() {
    }

    /// <summary>
    /// Copies the year, month, PAP name and the PAP struct. Being a struct, lst is copied by value.
    /// </summary>
    public Berechnung(Berechnung b) {
      jahr = b.jahr;
      monat = b.monat;
      pap = b.pap;
      lst = b.lst;
    }

    /// <summary>
    /// Rechnet den Monat des Arbeitnehmers neu und schreibt die Ergebnisse in an.
    /// </summary>
    public Berechnung(Person p, An an, Renverio renverio, Monat monat) {
      jahr = monat.jahr;
      this.monat = monat.monat;
      // Holds the rates and ceilings of this month. It is passed to both the SV and the tax step.
      ProgrammDaten pd = new ProgrammDaten(renverio, monat);
      // Runs first because an.svtage feeds the ceilings in jahresraum and the minijob minimum base
      // below.
      renverio.svTage(monat, p, an);
      // Must come before the SV and tax steps, which start from the sums that brutto resets and
      // refills.
      brutto(an, renverio);
      sozialversicherung(p, an, renverio, monat, pd);
      steuer(p, an, renverio, monat, pd);
      // Runs last so that it sees every value computed for the month.
      an.meldegrund = renverio.meldegrund(monat, p, an);
    }

    #region Brutto
    /// <summary>
    /// Sums the pay items by the flags of their wage types. An hourly wage is hours × rate; the
    /// parts of tax-free supplements paid on an hourly wage above the limits are SV-liable
    /// (nachtsvp, sonnsvp, feiersvp) or taxable.
    /// </summary>
    void brutto(An an, Renverio renverio) {
      // Resets all sums so a repeated calculation of the same month does not add to the previous
      // result.
      an.lfd = an.sonst = an.stpfl = an.svp = an.svp_sonst = an.slbezug = an.vbez = 0;
      an.pausch2 = an.pausch5 = an.pausch15 = an.pausch20 = an.pausch25 = an.pausch30 = 0;
      an.nachtsvp = an.sonnsvp = an.feiersvp = 0;
      // Only items of type Bezug count. Any other type is skipped here.
      foreach (Gehaltsposten g in an.gehaltsposten) {
        if (g.typ != Lohnart.Typ.Bezug)
          continue;
        Lohnart l = renverio.lohnartVon(g);
        // An hourly item overwrites its own betrag with the rate times the quantity divided by
        // 100. For example, stLohn 1250 and stAnz 800 give 10000.
        if (l.stlohn && g.stAnz != 0)
          g.betrag = g.stLohn * g.stAnz / 100;
        long b = g.betrag;
        // Zero items change nothing and are skipped.
        if (b == 0)
          continue;
        // lfd counts every running item, whatever its tax treatment, flat-rate items included.
        if (!l.sonst) an.lfd += b;
        if (l.slbezug && !l.sonst) an.slbezug += b;
        // Flat-rate taxed items go only into their pausch bucket, never into stpfl. The SV test
        // below is made independently of this switch.
        switch (l.steuer) {
          case Lohnart.Steuer.Pausch2: an.pausch2 += b; break;
          case Lohnart.Steuer.Pausch5: an.pausch5 += b; break;
          case Lohnart.Steuer.Pausch15: an.pausch15 += b; break;
          case Lohnart.Steuer.Pausch20: an.pausch20 += b; break;
          case Lohnart.Steuer.Pausch25: an.pausch25 += b; break;
          case Lohnart.Steuer.Pausch30: an.pausch30 += b; break;
          default:
            if (l.stpfl) {
              an.stpfl += b;
              if (l.sonst) an.sonst += b;
              else if (l.versorgung) an.vbez += b;
            } else {
              // A tax-free wage type adds only the share that zulageAnteil returns to stpfl. It
              // never reaches sonst or vbez.
              an.stpfl += Renverio.zulageAnteil(l, b, an.stundenlohn, 5000);
            }
            break;
        }
        // SV liability is decided separately from tax, so a flat-taxed item can still be
        // SV-liable.
        if (l.svpfl) {
          an.svp += b;
          if (l.sonst) an.svp_sonst += b;
        } else {
          long sv = Renverio.zulageAnteil(l, b, an.stundenlohn, 2500);
          an.svp += sv;
          // The zulage value 25, 50 or 125 chooses the bucket. An SV share with any other zulage
          // value counts only in svp.
          if (l.zulage == 25) an.nachtsvp += sv;
          else if (l.zulage == 50) an.sonnsvp += sv;
          else if (l.zulage == 125) an.feiersvp += sv;
        }
      }
    }
    #endregion

    #region Sozialversicherung
    /// <summary>
    /// Contribution shares in half basis points: a rate of 14.60 % (1460) split in equal halves
    /// is 1460 for each side, so share = base × rate / 20000, rounded half up.
    /// </summary>
    static long betrag(long bmg, long satz2) {
      // Example: bmg 300000 and satz2 1460 give 438000000 + 10000 = 438010000, divided by 20000 is
      // 21900. Adding half the divisor rounds positive results half up.
      return (bmg * satz2 + 10000) / 20000;
    }

    /// <summary>
    /// Employee and employer share of one branch on the base bmg, an2 and ag2 the halves of the
    /// rate, nur2 what the employee pays alone. In the sliding zone the total is taken on the
    /// reduced base; before October 2022 the employer pays his half of the actual pay ae and the
    /// employee the rest, from then on the employee pays his part of beAn and the employer the
    /// rest. For low earners (kvzbAg) the employer pays everything.
    /// </summary>
    void anteile(long bmg, long ae, long beAn, bool gleitzone, bool agTraegtAlles, long an2, long ag2, long nur2,
        out long an, out long ag) {
      // The employer carries the employee half, the employer half and the employee-only part
      // together.
      if (agTraegtAlles) {
        an = 0;
        ag = betrag(bmg, an2 + ag2 + nur2);
      } else if (!gleitzone) {
        // Outside the sliding zone, nur2 lands only on the employee side.
        an = betrag(bmg, an2 + nur2);
        ag = betrag(bmg, ag2);
      } else if (jahr * 12 + monat < 2022 * 12 + 10) {
        ag = betrag(ae, ag2);
        // The clamp keeps the employee share at zero or above when the employer half of ae exceeds
        // the total.
        an = Math.Max(0, betrag(bmg, an2 + ag2 + nur2) - ag);
      } else {
        an = betrag(beAn, an2 + nur2);
        // Example: beAn 30000 with halves 1000 each gives an = 1500. ag = betrag(50000, 2000) −
        // 1500 = 5000 − 1500 = 3500. nur2 is not subtracted, so it stays with the employee.
        ag = Math.Max(0, betrag(bmg, an2 + ag2) - betrag(beAn, an2));
      }
    }

    void sozialversicherung(Person p, An an, Renverio renverio, Monat monat, ProgrammDaten pd) {
      bool gleitzone = renverio.isGleitzone(an, 0);
      // Runs before getBMG and needs gleitzone, because in the sliding zone no one-off pay is
      // separated.
      einmalzahlung(p, an, renverio, monat, pd, gleitzone);
      renverio.getBMG(an, 0, monat, pd);
      long beAn = 0;
      if (gleitzone)
        Renverio.gleitzonenBmg(an, pd, monat, out beAn);
      long kvz, zb = zusatzbeitrag(an, renverio, pd);
      // When this holds, the employer pays everything and the extra contribution becomes the
      // average pd.kvauf.
      bool agTraegtAlles = renverio.kvzbAg(renverio, monat, an.pgs, an.kvp, an.svtage, out kvz);
      if (agTraegtAlles)
        zb = pd.kvauf;
      // Counts as a minijob through person group 109 or a KV digit of 6. This drives the RV flat
      // rate and the top-up below.
      bool minijob = an.pgs == 109 || an.bgs[0] == '6';
      // Index 0 is KV, 1 is RV, 2 is AV and 3 is PV. Each rate is a full rate per side for betrag,
      // so each side pays half of it.
      long[] bmg = { an.kvp, an.rvp, an.avp, an.pvp };
      long[] sons = { an.kvp_sons, an.rvp_sons, an.avp_sons, an.pvp_sons };
      long[] anSatz = new long[4], agSatz = new long[4], nurAn = new long[4], anTeil = new long[4], agTeil = new long[4], anLfd = new long[4], agLfd = new long[4];
      // KV: general or reduced rate; the extra contribution is the employee's alone until 2018
      // (before 2015 the special contribution kvauf), split from 2019.
      char k = an.bgs[0];
      long satz = k == '3' ? pd.kverm : pd.kvall;
      if (jahr < 2009)
        satz = kassensatz(an, renverio, k == '3', satz);
      if (k == '6') {
        // Doubled because betrag halves the rate. For example, kv_pauschprz 1300 becomes 2600, and
        // betrag(52000, 2600) gives 6760, which is 13 %.
        agSatz[0] = 2 * pd.kv_pauschprz;
      } else if (k != '0' && k != ' ') {
        // From 2019, zb is added to both sides, so each side pays half of it.
        anSatz[0] = agSatz[0] = jahr < 2019 ? satz : satz + zb;
        // Before 2015, the employee alone pays the full kvauf. From 2015 to 2018 the employee
        // alone pays zb. From 2019 nothing is paid by the employee alone.
        nurAn[0] = jahr < 2015 ? 2 * pd.kvauf : jahr < 2019 ? 2 * zb : 0;
      }
      // RV: 1 full, 3 employer half only, 5 flat rate of a minijob.
      char r = an.bgs[1];
      // The && binds before the ||. The flat rate therefore applies for digit 5, or for any liable
      // digit when the job is a minijob.
      if (r == '5' || r != '0' && r != ' ' && minijob) agSatz[1] = 2 * pd.rv_pauschprz;
      else if (r == '3') agSatz[1] = pd.rvprz;
      else if (r != '0' && r != ' ') anSatz[1] = agSatz[1] = pd.rvprz;
      // AV: 1 full, 2 employer half only.
      char a = an.bgs[2];
      if (a == '2') agSatz[2] = pd.avprz;
      else if (a != '0' && a != ' ') anSatz[2] = agSatz[2] = pd.avprz;
      // PV: 1 full, 2 half; Saxony moves 0.5 points to the employee (pvprz_an); the employee
      // alone pays the surcharge for the childless and gets the reduction for children 2 to 5.
      char v = an.bgs[3];
      if (v != '0' && v != ' ') {
        // For digit 2, each side gets pvprz/2, which after betrag's halving is a quarter of pvprz
        // each.
        anSatz[3] = agSatz[3] = v == '2' ? pd.pvprz / 2 : pd.pvprz;
        if (v != '2' && renverio.fst.isSachsen(renverio.fst.bundesland, an, renverio.cert)) {
          anSatz[3] = pd.pvprz_an / 5;
          // The employer rate is whatever makes the two sides sum to 2 × pvprz, so the total rate
          // stays unchanged.
          agSatz[3] = 2 * pd.pvprz - anSatz[3];
        }
        if (renverio.isAufschlagKinderlos(monat, p))
          nurAn[3] = 2 * pd.pvauf;
        else if (jahr * 12 + monat.monat >= 2023 * 12 + 7 && an.kinder_pv > 1)
          nurAn[3] = -50 * Math.Min(an.kinder_pv - 1, 4);
      }
      for (int i = 0; i < 4; i++) {
        // Computed twice: first on the full base, then on the base without the one-off pay (the
        // running shares). Both calls use the same ae and beAn.
        anteile(bmg[i], an.svp, beAn, gleitzone, agTraegtAlles, anSatz[i], agSatz[i], nurAn[i], out anTeil[i], out agTeil[i]);
        anteile(bmg[i] - sons[i], an.svp, beAn, gleitzone, agTraegtAlles, anSatz[i], agSatz[i], nurAn[i], out anLfd[i], out agLfd[i]);
      }
      // A minijob liable to pension insurance: the employee tops the flat rate up to the full
      // rate, at least on the minimum base.
      if (minijob && r == '1' && !agTraegtAlles) {
        // The minimum base is scaled by SV days. For example, 15 days gives half of min_bbg.
        long min = pd.min_bbg * an.svtage / 30;
        // The employee pays the full rate on at least the minimum base, minus the employer's flat
        // share, and never less than zero.
        anTeil[1] = Math.Max(0, betrag(Math.Max(bmg[1], min), 2 * pd.rvprz) - agTeil[1]);
        anLfd[1] = Math.Max(0, betrag(Math.Max(bmg[1] - sons[1], min), 2 * pd.rvprz) - agLfd[1]);
      }
      an.kv = anTeil[0]; an.rv = anTeil[1]; an.av = anTeil[2]; an.pv = anTeil[3];
      an.kv_ag = agTeil[0]; an.rv_ag = agTeil[1]; an.av_ag = agTeil[2]; an.pv_ag = agTeil[3];
      an.lfdkv = anLfd[0]; an.lfdrv = anLfd[1]; an.lfdav = anLfd[2]; an.lfdpv = anLfd[3];
      an.lfdkv_ag = agLfd[0]; an.lfdrv_ag = agLfd[1]; an.lfdav_ag = agLfd[2]; an.lfdpv_ag = agLfd[3];
      // Comes after einmalzahlung has set rvp_sons, which the insolvency levy uses.
      umlagen(an, renverio, pd);
    }

    /// <summary>
    /// The fund's extra contribution rate (from 2015), else the average one of ProgrammDaten.
    /// </summary>
    long zusatzbeitrag(An an, Renverio renverio, ProgrammDaten pd) {
      // Any failure of the lookup falls back to pd.kvauf.
      try {
        // Before 2015 no fund lookup happens, and the average applies.
        Kkassen.KK2 kk = jahr >= 2015 ? renverio.kkassen[an.kkasse] : null;
        Kkassen.Satz s = kk == null ? null : kk.satz(monat, jahr);
        // A zero or negative fund rate also falls back to the average.
        if (s != null && s.kvauf > 0)
          return s.kvauf;
      } catch { }
      return pd.kvauf;
    }

    /// <summary>
    /// Before the health fund of 2009 each fund had its own general and reduced rate.
    /// </summary>
    long kassensatz(An an, Renverio renverio, bool ermaessigt, long satz) {
      try {
        Kkassen.KK2 kk = renverio.kkassen[an.kkasse];
        Kkassen.Satz s = kk == null ? null : kk.satz(monat, jahr);
        // Takes the reduced or the general rate of the fund as asked. If that rate is not
        // positive, or the lookup throws, the passed satz stays.
        if (s != null && (ermaessigt ? s.erm : s.allg) > 0)
          return ermaessigt ? s.erm : s.allg;
      } catch { }
      return satz;
    }

    /// <summary>
    /// One-off pay counts for contributions only up to the part of the year's ceiling that the
    /// running pay of the year has left (kvp_sons … ). Paid in January to March beyond it, it
    /// belongs to the previous year (März-Klausel, An.mk) with the room left there.
    /// </summary>
    void einmalzahlung(Person p, An an, Renverio renverio, Monat monat, ProgrammDaten pd, bool gleitzone) {
      // Reset first, so only the branch below can set it for this month.
      an.mk = false;
      long[] raum = jahresraum(p, an, renverio, monat.jahr, monat, pd);
      // In the sliding zone e is 0, so all one-off bases end as 0.
      long e = gleitzone ? 0 : an.svp_sonst;
      // The KV room decides when KV applies. Otherwise the RV room decides.
      int zweig = an.bgs[0] != '0' && an.bgs[0] != ' ' ? 0 : 1;
      // The March rule applies only from January to March, and only when the entry year is from
      // 1950 on and earlier than the current year.
      if (e > raum[zweig] && monat.monat <= 3 && an.eintritt.Year >= 1950 && an.eintritt.Year < monat.jahr) {
        Monat dez = new Monat(monat.jahr - 1, 12);
        // With an == null, December itself is included, and no current running pay is subtracted.
        raum = jahresraum(p, null, renverio, monat.jahr - 1, dez, new ProgrammDaten(renverio, dez));
        an.mk = true;
      }
      // Each branch caps the one-off pay by its own room. For example, e 500000 with room 200000
      // gives 200000.
      an.kvp_sons = Math.Min(e, raum[0]);
      an.rvp_sons = Math.Min(e, raum[1]);
      an.avp_sons = Math.Min(e, raum[2]);
      an.pvp_sons = Math.Min(e, raum[3]);
    }

    /// <summary>
    /// Room left under the ceilings of KV, RV, AV and PV in the year up to monat: SV days × monthly
    /// ceiling / 30 less the bases of the earlier months (and of the carried-forward values) and,
    /// with an, less its running pay.
    /// </summary>
    long[] jahresraum(Person p, An an, Renverio renverio, int jahr, Monat bis, ProgrammDaten pd) {
      long[] tage = new long[4], bmg = new long[4], raum = new long[4];
      bool erster = true;
      for (int i = 0; i < renverio.monate.Count; i++) {
        Monat m = renverio.monate[i];
        Person q = m.personen[p.key];
        // With an, only months before bis count. Without an, the +1 also admits bis itself, for
        // example December in the previous-year case.
        if (q == null || m.jahr != jahr || m.jahr * 12 + m.monat >= bis.jahr * 12 + bis.monat + (an == null ? 1 : 0))
          continue;
        // Carried-forward days and bases are added once, and only when the first loaded month lies
        // in this year.
        if (erster && renverio.monate[0].jahr == jahr) {
          sVortragswerte vw = p.GetVortragswerte(renverio);
          long[] vt = { vw.vsvtkv, vw.vsvtrv, vw.vsvtav, vw.vsvtpv }, vb = { vw.vkvp, vw.vrvp, vw.vavp, vw.vpvp };
          for (int z = 0; z < 4; z++) { tage[z] += vt[z]; bmg[z] += vb[z]; }
        }
        erster = false;
        long[] b = { q.an.kvp, q.an.rvp, q.an.avp, q.an.pvp };
        for (int z = 0; z < 4; z++) { tage[z] += q.an.svtage; bmg[z] += b[z]; }
      }
      // The current month's running pay, which is subtracted up to this month's share of the
      // ceiling.
      long lfd = an == null ? 0 : an.svp - an.svp_sonst;
      for (int z = 0; z < 4; z++) {
        // KV and PV use the KV ceiling. RV and AV use the RV ceiling.
        long grenze = an == null ? (z == 0 || z == 3 ? pd.kvgrenze : pd.rvgrenze)
          : (z == 0 || z == 3 ? Renverio.kvGrenze(an, pd) : Renverio.rvGrenze(an, pd));
        long t = tage[z] + (an == null ? 0 : an.svtage);
        // Example: grenze 500000 over 60 + 30 days gives 1500000. Subtracting earlier bases of
        // 800000 and the running pay of 450000 (capped at 500000) leaves 250000. The Max keeps the
        // room from going below 0.
        raum[z] = Math.Max(0, grenze * t / 30 - bmg[z] - Math.Min(lfd, grenze * (an == null ? 0 : an.svtage) / 30));
      }
      return raum;
    }

    /// <summary>
    /// U1 and U2 from the levy fund's rates on the running pay up to the pension ceiling (mu1);
    /// the insolvency levy of ProgrammDaten also on the one-off pay.
    /// </summary>
    void umlagen(An an, Renverio renverio, ProgrammDaten pd) {
      // Levy rates default to 0, so a failed lookup yields zero levies.
      int allg = 0, erh, erm, kvauf, u11 = 0, u12 = 0, u13 = 0, u14 = 0, u2 = 0, e11, e12, e13, e14, e2;
      // An empty or null levy fund falls back to the health fund.
      string kasse = an.umlagekasse == null || an.umlagekasse == "" ? an.kkasse : an.umlagekasse;
      try {
        renverio.kkassen.getSaetze(monat, jahr, kasse, out allg, out erh, out erm, out kvauf,
          out u11, out u12, out u13, out u14, out u2, out e11, out e12, out e13, out e14, out e2);
      } catch { }
      // Level 1 or below uses u11, level 2 uses u12, level 3 uses u13, and anything higher uses
      // u14.
      long u1 = an.umlagestufe <= 1 ? u11 : an.umlagestufe == 2 ? u12 : an.umlagestufe == 3 ? u13 : u14;
      // The rates are doubled because betrag halves them, so the employer pays the full levy rate.
      an.u1 = an.check_u1 ? betrag(an.mu1, 2 * u1) : 0;
      an.u2 = an.check_u2 ? betrag(an.mu1, 2 * u2) : 0;
      an.lfdiu = an.check_iu ? betrag(an.mu1, 2 * pd.iu) : 0;
      // lfdiu covers only the running base. iu also includes the RV one-off base.
      an.iu = an.check_iu ? betrag(an.mu1 + an.rvp_sons, 2 * pd.iu) : 0;
    }
    #endregion

    #region Steuer
    void steuer(Person p, An an, Renverio renverio, Monat monat, ProgrammDaten pd) {
      long max, prz;
      // lfd is the running taxable pay. It still includes the pension pay vbez.
      long lfd = an.stpfl - an.sonst;
      an.altereb = an.alterseb(p, jahr, 12, lfd, out prz, out max);
      // Everything is reset and pap is cleared, so without a PAP call the tax results stay 0 and
      // pap stays empty.
      an.lst = an.solz = an.kist = an.lst_sonst = an.solz_sonst = an.kist_sonst = 0;
      an.durchschnitt = an.son1 = an.lstson1 = an.lstson2 = an.privkvPAP = 0;
      pap = "";
      if (an.stkl >= 1 && an.stkl <= 6 && an.stpfl + an.vbez > 0) {
        Lohnsteuer x = new Lohnsteuer();
        // With 1 to 29 tax days, the pay is taxed per day (lzz 4); otherwise it is taxed per month
        // (lzz 2). For example, sttage 15 divides lfd by 15, and the result is multiplied back by
        // 15.
        long teiler = an.sttage > 0 && an.sttage < 30 ? an.sttage : 1;
        x.lzz = teiler > 1 ? 4 : 2;
        x.stkl = an.stkl;
        x.re4 = lfd / teiler;
        x.vbez = an.vbez / teiler;
        x.vbezm = an.vbez;
        x.zmvb = an.vbez > 0 ? 12 : 0;
        x.vjahr = an.vbez > 0 ? p.vjahr : 0;
        // Monthly allowance and addition amounts are divided by 30 for the daily table.
        x.lzzfreib = teiler > 1 ? an.fb / 30 : an.fb;
        x.lzzhinzu = teiler > 1 ? an.hinzu / 30 : an.hinzu;
        x.jfreib = an.fb_jahr;
        x.jhinzu = an.hinzu * 12;
        // The factor is used only in class 4 with a positive faktor; otherwise f is 1.
        x.af = an.stkl == 4 && an.faktor > 0 ? 1 : 0;
        x.f = x.af == 1 ? an.faktor / 1000m : 1m;
        x.zkf = an.kifb / 10m;
        x.r = an.religion != An.Religion.keine && an.religion != An.Religion.andere ? 1 : 0;
        // Year ≥ 1900 excludes dates such as the default DateTime. For example, born 1958 gives
        // 1958 + 64 = 2022, which is below 2023, so alter1 is set and ajahr is 2023.
        x.alter1 = p.geburtstag.Year >= 1900 && p.geburtstag.Year + 64 < jahr ? 1 : 0;
        x.ajahr = x.alter1 == 1 ? p.geburtstag.Year + 65 : 0;
        bool rv = an.bgs[1] != '0' && an.bgs[1] != ' ' && !an.tabelleB;
        // Before 2010, krv is 0 with RV and 1 without. From 2010, krv is 2 without RV; with RV it
        // is 0 when isWest differs from rechtskreisAbw, else 1.
        x.krv = jahr < 2010 ? (rv ? 0 : 1) : !rv ? 2 : renverio.isWest() != an.rechtskreisAbw ? 0 : 1;
        x.kvz = zusatzbeitrag(an, renverio, pd) / 100m;
        // Private insurance is passed only when no KV digit applies. Of the tags, only frwKV is
        // used, and it chooses pkv 2 over 1.
        if ((an.bgs[0] == '0' || an.bgs[0] == ' ') && an.privkv > 0) {
          long versBez, kug, lfr, pausch, spesen, dopp, frwKV;
          renverio.getLohnartTags(an, out versBez, out kug, out lfr, out pausch, out spesen, out dopp, out frwKV);
          x.pkv = frwKV > 0 ? 2 : 1;
          x.pkpv = teiler > 1 ? an.privkv / 30 : an.privkv;
          an.privkvPAP = an.privkv;
        }
        x.pvz = renverio.isAufschlagKinderlos(monat, p) ? 1 : 0;
        // pva is used only without the childless surcharge. For example, kinder_pv 3 gives 2, and
        // the value is capped at 4.
        x.pva = x.pvz == 0 ? Math.Max(0, Math.Min(an.kinder_pv - 1, 4)) : 0;
        x.pvs = renverio.fst.isSachsen(renverio.fst.bundesland, an, renverio.cert) ? 1 : 0;
        x.kf = renverio.fst.kifb;
        // Example for March: earlier months 600000 plus lfd 300000 × 10 remaining months gives
        // 3600000.
        x.jre4 = bisherStpfl(p, renverio, monat) + lfd * (13 - monat.monat);
        x.jvbez = an.vbez * 12;
        if (an.sonst > 0) {
          // Annual tax on the expected annual pay without and with the one-off pay, as the
          // payslip shows it.
          Lohnsteuer j = x;
          // The copy j runs as a yearly period (lzz 1) on the annual figures, with its yearly
          // private insurance scaled by 360 or 12.
          j.lzz = 1;
          j.re4 = x.jre4;
          j.vbez = x.jvbez;
          j.lzzfreib = an.fb_jahr;
          j.lzzhinzu = x.jhinzu;
          j.pkpv = x.pkpv * (teiler > 1 ? 360 : 12);
          // This sets pap as the call on x will. sonstb is set only afterwards on x, so j is taxed
          // without the one-off pay.
          lohnsteuer(ref j);
          an.son1 = x.jre4;
          an.durchschnitt = x.jre4 / 12;
          an.lstson1 = j.lstlzz;
          x.sonstb = an.sonst;
        }
        lohnsteuer(ref x);
        lst = x;
        an.lst_sonst = x.sts;
        an.solz_sonst = x.solzs;
        // kistregel is applied per 10000. For example, 900 gives 9 % of bks.
        an.kist_sonst = x.bks * renverio.fst.kistregel / 10000;
        // The per-period tax times the number of days or months, plus the tax on the one-off pay.
        an.lst = x.lstlzz * teiler + x.sts;
        an.solz = x.solzlzz * teiler + x.solzs;
        an.kist = x.bk * teiler * renverio.fst.kistregel / 10000 + an.kist_sonst;
        an.lstson2 = an.lstson1 + x.sts;
        // Only these PAPs supply the extra values. For other PAPs those fields of an are not
        // touched here.
        if (pap == "Pap13" || pap == "Pap14" || pap == "Pap15") {
          an.zre4 = x.zre4; an.alte = x.alte; an.zve = x.zve; an.vsp = x.vsp; an.sap = x.sap;
          an.efa = x.efa; an.anp = x.anp; an.fvbz = x.fvbz; an.vsp1 = x.vsp1; an.vsp2 = x.vsp2; an.vsp3 = x.vsp3;
        } else if (pap == "Pap08") {
          an.fvbz = x.fvbz;
        }
      }
      // Flat-rate taxes: 2 % of a minijob to the minijob office, the others of the employer with
      // SolZ and the flat church tax.
      an.lst_agsv = an.pausch2 * pd.pst_mini / 10000;
      // Each bucket is rounded down separately before the amounts are summed.
      an.lst_ag = an.pausch5 * 5 / 100 + an.pausch15 * 15 / 100 + an.pausch20 * 20 / 100
        + an.pausch25 * 25 / 100 + an.pausch30 * 30 / 100;
      // SolZ on flat tax: 55/1000, which is 5.5 %.
      an.solz_ag = an.lst_ag * 55 / 1000;
      an.kist_ag = an.lst_ag * renverio.fst.kistpausch / 10000;
    }

    /// <summary>
    /// Taxable pay of the person's earlier months of the year, with the carried-forward value.
    /// </summary>
    static long bisherStpfl(Person p, Renverio renverio, Monat monat) {
      long summe = 0;
      for (int i = 0; i < renverio.monate.Count; i++) {
        Monat m = renverio.monate[i];
        Person q = m.personen[p.key];
        // Counts only earlier months of the same year, including the one-off pay in their stpfl.
        if (q != null && m.jahr == monat.jahr && m.monat < monat.monat)
          summe += q.an.stpfl;
      }
      // The carried-forward value counts only when the first loaded month lies in the year.
      if (renverio.monate.Count > 0 && renverio.monate[0].jahr == monat.jahr)
        summe += p.GetVortragswerte(renverio).vstpfl;
      return summe;
    }

    /// <summary>
    /// Runs the PAP of the month's year; where a year has two, the one whose revision fits the
    /// month (December 2011 and 2015, 2022 from June, 2023 from July, 2024 from April). Years
    /// after the last PAP use it.
    /// </summary>
    void lohnsteuer(ref Lohnsteuer x) {
      // n receives outputs that are not needed. o passes 0 for inputs that are not used.
      int n = 0;
      long o = 0;
      // Every year up to 2008 uses Pap08, with int and uint casts. Its results are copied into x
      // by hand.
      if (jahr <= 2008) {
        pap = "Pap08";
        int bk = 0, lst = 0, solz = 0, bks = 0, sts = 0, solzs = 0, alte = 0, fvbz = 0;
        new Pap08().calc_lohnsteuer08_csharp((uint)x.alter1, (uint)x.vjahr, (uint)x.ajahr, (int)x.lzzhinzu, (uint)x.krv, (int)x.lzz, 0,
          (int)x.r, (int)x.re4, (int)x.stkl, (int)x.vbez, (int)x.vbezm, 0, (int)x.lzzfreib, (double)x.zkf, (int)x.zmvb, (int)x.kf, 0,
          ref bk, ref lst, ref n, ref n, ref solz, (int)x.jre4, (int)x.sonstb, ref bks, ref sts, ref solzs, ref alte, ref n, ref fvbz, jahr);
        x.bk = bk; x.lstlzz = lst; x.solzlzz = solz; x.bks = bks; x.sts = sts; x.solzs = solzs; x.alte = alte; x.fvbz = fvbz;
        return;
      }
      switch (jahr) {
        case 2009:
          pap = "Pap09";
          new Pap09().calc_lohnsteuer_2009((int)x.ajahr, (int)x.alter1, (int)x.jfreib, (int)x.jhinzu, (int)x.jre4, (int)x.jvbez, (int)x.krv,
            (int)x.lzz, (int)x.lzzfreib, (int)x.lzzhinzu, (int)x.r, (int)x.re4, (int)x.sonstb, 0, (int)x.stkl, (int)x.vbez, (int)x.vbezm, 0, 0,
            (int)x.vjahr, 0, 0, (double)x.zkf, (int)x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv);
          break;
        case 2010:
          pap = "Pap10";
          new Pap10().calc_lohnsteuer_2010(x.af, x.ajahr, x.alter1, o, (double)x.f, x.jfreib, x.jhinzu, x.jre4, x.jvbez, x.krv, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            (double)x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv);
          break;
        case 2011:
          pap = "Pap11";
          // Here monat is the int field. The flag marks December.
          new Pap11().calc_lohnsteuer_2011(monat == 12, x.af, x.ajahr, x.alter1, o, (double)x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez,
            x.krv, x.lzz, x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o,
            x.vjahr, o, o, (double)x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv);
          break;
        case 2012:
          pap = "Pap12";
          new Pap12().calc_lohnsteuer_2012(x.af, x.ajahr, x.alter1, o, (double)x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            (double)x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst);
          break;
        case 2013:
          pap = "Pap13";
          new Pap13().calc_lohnsteuer_2013(x.af, x.ajahr, x.alter1, o, (double)x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            (double)x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out x.zre4, out x.alte, out x.zve, out x.vsp, out x.sap, out x.efa, out x.anp, out x.fvbz,
            out x.vsp1, out x.vsp2, out x.vsp3);
          break;
        case 2014:
          pap = "Pap14";
          new Pap14().calc_lohnsteuer_2014(x.af, x.ajahr, x.alter1, o, (double)x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            (double)x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out x.zre4, out x.alte, out x.zve, out x.vsp, out x.sap, out x.efa, out x.anp, out x.fvbz,
            out x.vsp1, out x.vsp2, out x.vsp3);
          break;
        case 2015:
          pap = "Pap15";
          // From Pap15 on, f, kvz and zkf are passed as decimals, without a double cast.
          new Pap15().calc_lohnsteuer_2015(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb, monat == 12,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out x.zre4, out x.alte, out x.zve, out x.vsp, out x.sap, out x.efa, out x.anp, out x.fvbz,
            out x.vsp1, out x.vsp2, out x.vsp3);
          break;
        case 2016:
          pap = "Pap16";
          new Pap16().calc_lohnsteuer_2016(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          break;
        case 2017:
          pap = "Pap17";
          new Pap17().calc_lohnsteuer_2017(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          break;
        case 2018:
          pap = "Pap18";
          new Pap18().calc_lohnsteuer_2018(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          break;
        case 2019:
          pap = "Pap19";
          new Pap19().calc_lohnsteuer_2019(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          break;
        case 2020:
          pap = "Pap20";
          new Pap20().calc_lohnsteuer_2020(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          break;
        case 2021:
          pap = "Pap21";
          new Pap21().calc_lohnsteuer_2021(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
            x.lzzfreib, x.lzzhinzu, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr, o, o,
            x.zkf, x.zmvb,
            out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
            out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          break;
        case 2022:
          // Months 1 to 5 of 2022 use Pap22. From June the second PAP is used.
          if (monat < 6) {
            pap = "Pap22";
            new Pap22().calc_lohnsteuer_2022(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
              x.lzzfreib, x.lzzhinzu, o, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr,
              o, o, x.zkf, x.zmvb,
              out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
              out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          } else {
            pap = "Pap22_2";
            new Pap22_2().calc_lohnsteuer_2022(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
              x.lzzfreib, x.lzzhinzu, o, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr,
              o, o, x.zkf, x.zmvb,
              out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
              out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          }
          break;
        case 2023:
          // Months 1 to 6 of 2023 use Pap23. July and later use Pap23Juli.
          if (monat < 7) {
            pap = "Pap23";
            new Pap23().calc_lohnsteuer_2023(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
              x.lzzfreib, x.lzzhinzu, o, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr,
              o, o, x.zkf, x.zmvb,
              out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
              out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          } else {
            pap = "Pap23Juli";
            new Pap23Juli().calc_lohnsteuer_2023_juli(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz,
              x.lzz, x.lzzfreib, x.lzzhinzu, o, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o,
              x.vjahr, o, o, x.zkf, x.zmvb,
              out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
              out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          }
          break;
        default:
          // The default branch covers 2024 and every later year. Only January to March 2024 use
          // Pap24.
          if (jahr == 2024 && monat < 4) {
            pap = "Pap24";
            new Pap24().calc_lohnsteuer_2024(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz, x.lzz,
              x.lzzfreib, x.lzzhinzu, o, x.pkpv, x.pkv, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm, o, o, x.vjahr,
              o, o, x.zkf, x.zmvb,
              out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
              out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          } else {
            pap = "Pap24April";
            // Pap24April is the only PAP that receives pva.
            new Pap24April().calc_lohnsteuer_2024(x.af, x.ajahr, x.alter1, o, x.f, x.jfreib, x.jhinzu, x.jre4, o, x.jvbez, x.krv, x.kvz,
              x.lzz, x.lzzfreib, x.lzzhinzu, o, x.pkpv, x.pkv, x.pva, x.pvs, x.pvz, x.r, x.re4, x.sonstb, o, o, x.stkl, x.vbez, x.vbezm,
              o, o, x.vjahr, o, o, x.zkf, x.zmvb,
              out x.bk, out x.bks, out x.bkv, out x.lstlzz, out x.solzlzz, out x.solzs, out x.solzv, out x.sts, out x.stv,
              out x.vkvlzz, out x.vkvsonst, out n, out n, out n, out n, out n, out n);
          }
          break;
      }
    }
    #endregion
  }
}
