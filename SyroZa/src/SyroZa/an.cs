/*
 * Holds one record of amounts, settings and dates, together with a list of Gehaltsposten entries
 * (eight Bezug and four Abzug when built fresh), and derives totals from them. calcBrutto sums the
 * Bezug entries, calcNetto subtracts the lst, kist, solz, kv, rv, av and pv fields, and
 * calcAuszahlung also subtracts the Abzug entries. muladd combines records into a sum record by
 * adding or subtracting another record scaled by an integer, which switches kist_speziell and
 * kist_ehegatte over to per-religion totals. The copy constructor builds an independent record,
 * and GetObjectData with the matching constructor stores fields by name under a version byte,
 * filling defaults for keys that a lower-version stream lacks.
 */
using System;

namespace SyroZa {
  [Serializable]
  public class An : System.Runtime.Serialization.ISerializable {
    /// <summary>
    /// GetObjectData writes this version byte. The deserializing constructor throws for any stream
    /// with a higher version and compares against it to decide which keys to read, so a new key
    /// needs a higher value here and a matching check there.
    /// </summary>
    private const byte actVer = 20;

    public int monat;
    public int jahr;
    /// <summary>
    /// Entries are kept in list order. The int constructor and initGehaltsposten create eight Bezug
    /// entries followed by four Abzug entries, and bezuege and nettoabzuege expect no more than
    /// those counts. muladd matches entries between records by position.
    /// </summary>
    public System.Collections.ArrayList gehaltsposten;
    /// <summary>
    /// Deep-copied by the copy constructor and written under the key berechnung. It is null when
    /// the source had none or when reading it from a stream fails.
    /// </summary>
    private Berechnung berechnung;
    public bool eltern;
    public bool no_lstja;
    public An.Religion religion;
    public An.Religion religionEhegatte;
    public int kifb;
    public long fb;
    public long fb_jahr;
    public long hinzu;
    public long versorgFb;
    public long fvbz;
    public long vbez;
    public DateTime eintritt;
    public DateTime austritt;
    public DateTime unterbr;
    public DateTime wiederauf;
    public DateTime PNrAltBis;
    public DateTime PNrNeuAb;
    public string PNrAlt;
    public string PNrNeu;
    public bool tabelleB;
    public string kkasse;
    public string umlagekasse;
    public short gleitzone2;
    public bool rveigenanteil;
    public long kug;
    public long wag;
    public int meldegrund;
    public int unterbrgrund;
    public int meldegrundManuell;
    public long kvprz;
    public long aerv;
    public long aekv;
    public long stpfl;
    public long lfd;
    public long sonst;
    public long pausch2;
    public long pausch5;
    public long pausch15;
    public long pausch20;
    public long pausch25;
    public long pausch30;
    public long lst;
    public long solz;
    public long kist;
    public long lst_ag;
    public long lst_agsv;
    public long kist_ag;
    public long solz_ag;
    public long lst_sonst;
    public long kist_sonst;
    public long solz_sonst;
    public long svfrei;
    public long svp;
    public long lfz;
    public long svp_sonst;
    public long kvp;
    public long rvp;
    public long avp;
    public long pvp;
    public long uvp;
    public long kvp_rest;
    public long rvp_rest;
    public long kv;
    public long rv;
    public long av;
    public long pv;
    public long sg;
    public long kv_ag;
    public long rv_ag;
    public long av_ag;
    public long pv_ag;
    public long u1;
    public long u2;
    public long iu;
    public long lfdiu;
    public long atz;
    public long mkv;
    public long mrv;
    public long mav;
    public long mpv;
    public long mkv_ag;
    public long mrv_ag;
    public long mav_ag;
    public long mpv_ag;
    public long mu1;
    public long mu2;
    public long mlst;
    public long msolz;
    public long mkist;
    public long mlst_ag;
    public long mlst_agsv;
    public long mkist_ag;
    public long msolz_ag;
    public string b1;
    public string b2;
    public string b3;
    public string b4;
    public string taetigkeit;
    public string beschaeftgArt;
    public string nationalitaet;
    public bool maennl;
    public bool rentner;
    public bool vorruhe;
    public int status;
    public bool mehrfach;
    public long kammer;
    public long altereb;
    public long krankengeld;
    public long vgl_netto;
    public long privkv;
    public long privkvPAP;
    public int rente;
    public long durchschnitt;
    public long son1;
    public long lstson1;
    public long lstson2;
    public int unterbrgrundvm;
    public bool rvselbstzahler;
    public bool lfdberechnung;
    public long lfdkv;
    public long lfdrv;
    public long lfdav;
    public long lfdpv;
    public long lfdkv_ag;
    public long lfdrv_ag;
    public long lfdav_ag;
    public long lfdpv_ag;
    public bool vsw;
    public int kranktage;
    public long egaverrfrkv;
    public long arbeitsstunden;
    public int arbeitstage;
    public bool rechtskreisAbw;
    public long sttage;
    public long mehrfachSV;
    public long mehrfachEGA;
    public int mehrfach_pgs;
    public string mehrfach_bgs;
    public long unterbrgrundSpez;
    public long faktor;
    public int svt_kv;
    public int svt_rv;
    public int svt_av;
    public int svt_pv;
    public long slbezug;
    public int pkv_svtohnekg;
    public long pkv_svpbeikg;
    public long kvp_sons;
    public long rvp_sons;
    public long avp_sons;
    public long pvp_sons;
    public long uvp_sons;
    public long sag_sons;
    public long rr;
    public long rrab;
    public bool mk;
    public long stundenlohn;
    public long nachtsvp;
    public long sonnsvp;
    public long feiersvp;
    public Fst.Bundesland bundesland;
    public int eintrittsgrund;
    public int austrittsgrund;
    public int frwkvbem;
    public long pkv_kv;
    public long pkv_pv;
    public long uvprz1;
    public long uvprz2;
    public long uvprz3;
    public long uvprz4;
    /// <summary>
    /// The copy constructor copies this only when isVortrag reports a non-zero value, and
    /// GetObjectData does not write it, so a stream round trip leaves it at its default.
    /// </summary>
    public sVortragswerte Vortragswerte;
    public bool gleitzone2013;
    public long zre4;
    public long alte;
    public long vsp;
    public long efa;
    public long anp;
    public long sap;
    public long zve;
    public long vsp1;
    public long vsp2;
    public long vsp3;
    public long energiepreispauschale;
    public long kinder_pv;
    /// <summary>
    /// The int constructor and the deserialization fallbacks create four rows of three zeros. A
    /// stream at version 18 or higher may supply any shape under the key unterbrechungen.
    /// </summary>
    public int[][] ub;
    /// <summary>
    /// These per-religion totals are filled only by muladd, from each added record's kist_speziell.
    /// kist_speziell and kist_ehegatte read them once isSum is set, and neither the copy
    /// constructor nor serialization carries them over.
    /// </summary>
    private long sum_kist_rk;
    private long sum_kist_ev;
    private long sum_kist_ak;
    private long sum_kist_fa;
    private long sum_kist_fb;
    private long sum_kist_fg;
    private long sum_kist_fm;
    private long sum_kist_fs;
    private long sum_kist_il;
    private long sum_kist_iS;
    private long sum_kist_iw;
    private long sum_kist_jd;
    private long sum_kist_jh;
    private long sum_kist_ehegatte;

    /// <summary>
    /// ReligionFromIndex relies on this count. Indexes 0 to 15 map to keine, ev, rk and the
    /// thirteen values from ak to na, and index 16 is the last slot, which maps to andere.
    /// </summary>
    public static int ReligionCount() {
      return 17;
    }

    /// <summary>
    /// Maps a list index to a Religion. Indexes 0, 1 and 2 are fixed; 3 to 15 are shifted onto the
    /// consecutive values starting at ak, e.g. 5 gives 5 + 20 - 3 = 22, which is fb, and 15 gives
    /// 32, which is na. Negative indexes and anything from 16 up fall through to andere, so no enum
    /// member after na can be reached this way.
    /// </summary>
    public static An.Religion ReligionFromIndex(int i) {
      if (i == 0) return An.Religion.keine;
      if (i == 1) return An.Religion.ev;
      if (i == 2) return An.Religion.rk;
      if (i > 2 && i < ReligionCount() - 1)
        return ((An.Religion)(i + (int)Religion.ak - 3));
      return An.Religion.andere;
    }
    /// <summary>
    /// Returns the display label for a Religion. keine gives an empty string, and andere as well as
    /// every member declared after na fall to the default label Andere.
    /// </summary>
    public static String ReligionString(An.Religion religion) {
      switch (religion) {
        case An.Religion.keine: return "";
        case An.Religion.ev: return "ev";
        case An.Religion.rk: return "rk";
        case An.Religion.ak: return "Altkath.-ak";
        case An.Religion.fa: return "Fr. Alzey-fa";
        case An.Religion.fb: return "Fr. Baden-fb";
        case An.Religion.fg: return "Fr. Pfalz-fg";
        case An.Religion.fm: return "Fr. Mainz-fm";
        case An.Religion.fs: return "Fr. Offenbach-fs";
        case An.Religion.ib: return "Isr. Baden-ib";
        case An.Religion.il: return "Isr. Gemeinden-il";
        case An.Religion.iS: return "Isr. Frankfurt-is";
        case An.Religion.iw: return "Isr. Württbg-iw";
        case An.Religion.jd: return "Jüdisch-jd";
        case An.Religion.jh: return "Jüdisch (HH)-jh";
        case An.Religion.na: return "Neuapost.-na";
        default: return "Andere";
      }
    }

    /// <summary>
    /// Returns the short code for each value from ev to na, with iS written in lower case. keine,
    /// andere and every member declared after na give --.
    /// </summary>
    public static String ReligionElsterString(An.Religion religion) {
      switch (religion) {
        case An.Religion.keine: return "--";
        case An.Religion.ev: return "ev";
        case An.Religion.rk: return "rk";
        case An.Religion.ak: return "ak";
        case An.Religion.fa: return "fa";
        case An.Religion.fb: return "fb";
        case An.Religion.fg: return "fg";
        case An.Religion.fm: return "fm";
        case An.Religion.fs: return "fs";
        case An.Religion.ib: return "ib";
        case An.Religion.il: return "il";
        case An.Religion.iS: return "is";
        case An.Religion.iw: return "iw";
        case An.Religion.jd: return "jd";
        case An.Religion.jh: return "jh";
        case An.Religion.na: return "na";
        default: return "--";
      }
    }

    /// <summary>
    /// bgs = 4stellige berufsgenossenschaft (mit Nummer)
    /// </summary>
    public String bgs {
      // Returns bgsIntern with each space turned into 0, so the blank default gives 0000 and the
      // value 12 4 gives 1204.
      get {
        return ( bgsIntern.Replace(" ","0") );
      }

      // Keeps only four-character input; null or any other length resets the stored value to four
      // spaces instead of throwing. bgsIntern is public and is also set directly from a stream, so
      // values written that way skip this length check.
      set {
        if ( value == null ) {
          bgsIntern = "    ";
          return;
        }
        if ( value.Length != 4 ) {
          bgsIntern = "    ";
          return;
        }
        bgsIntern = value;
      }
    }

    public String bgsIntern = "    ";
    public int pgs = 101;
    public bool check_u1 = true;
    public bool check_u2 = true;
    public bool check_iu = true;
    public int stkl = 1;
    /// <summary>
    /// Share in hundredths of a percent that kist_speziell uses to split kist_gesamt when one side
    /// is rk and the other ev; 5000 splits half and half. The int constructor overrides it, and
    /// streams below version 5 reset it to 5000.
    /// </summary>
    public int kistrk = 5000;
    public int svtage = 30;
    /// <summary>
    /// GetObjectData stores this as the enum and the reader casts it back from a 64-bit integer, so
    /// the numeric values must stay fixed for existing streams.
    /// </summary>
    public enum Gleitzone {
      leer = 0,
      keine = 1,
      staendig = 2,
      wechselnd = 3,
      rv = 4,
      av = 5
    }
    public Gleitzone gleitzone = Gleitzone.keine;
    /// <summary>
    /// Values are persisted as numbers the same way, so existing numbers must not change. Members
    /// declared after na have no explicit value and continue from 33 in declaration order, which
    /// puts them above every value ReligionFromIndex can return.
    /// </summary>
    public enum Religion {
      keine = 0,
      ev = 9,
      rk = 10,
      andere = 11,
      ak = 20,
      fa = 21,
      fb = 22,
      fg = 23,
      fm = 24,
      fs = 25,
      ib = 26,
      il = 27,
      iS = 28,
      iw = 29,
      jd = 30,
      jh = 31,
      na = 32,
      // Further denominations that Renverio.exe lists apart from ev and rk.
      katholisch, Kath, roemisch_katholisch, roem_katholisch_sonst, mennonitisch_sonst, evangelisch_sonst,
      lutherisch_sonst, vereinigt_sonst, evangelisch_altreformiert, katholisch_erzdioezese,
      evangelisch_lutherisch, evangelisch_reformiert
    };

    /// <summary>
    /// The default 4 stays in place for streams below version 12. From version 12 on, a missing
    /// umlagestufe key gives 5 instead.
    /// </summary>
    public long umlagestufe = 4;
    public string uvtarif1 = "";
    public string uvtarif2 = "";
    public string uvtarif3 = "";
    public string uvtarif4 = "";
    public string uvbn2 = "";
    public string uvbn3 = "";
    public string uvbn4 = "";


    #region Konstruktor

    /// <summary>
    /// Builds an empty record: sets kistrk, creates the default eight Bezug and four Abzug entries,
    /// and makes a four-by-three ub array of zeros. berechnung stays null and isSum stays false.
    /// </summary>
    public An(int kistrk) {
      this.kistrk = kistrk;
      initGehaltsposten();
      ub = new int[4][];
      for (int i = 0; i < ub.Length; i++) {
        ub[i] = new int[3];
      }
    }

    /// <summary>
    /// Like solz_gesamt and kist_gesamt, this reads the stored fields directly, so in a sum record
    /// it reflects the values accumulated by muladd.
    /// </summary>
    public long lst_gesamt {
      get {
        return lst + lst_ag;
      }
    }

    public long solz_gesamt {
      get {
        return solz + solz_ag;
      }
    }

    /// <summary>
    /// kist_speziell splits this combined amount between the two religions.
    /// </summary>
    public long kist_gesamt {
      get {
        return kist + kist_ag;
      }
    }

    /// <summary>
    /// The part of kist_gesamt assigned to the spouse's religion. It is 0 when both religions
    /// match, because kist_speziell would otherwise give the whole amount to the record's own
    /// religion a second time. A sum record returns the total gathered by muladd instead.
    /// </summary>
    public long kist_ehegatte {
      get {
        if (isSum)
          return sum_kist_ehegatte;
        if (religionEhegatte != religion)
          return kist_speziell(religionEhegatte);
        else
          return 0;
      }
    }

    /// <summary>
    /// Share of kist_gesamt for one religion in a single record. The own religion normally gets
    /// everything and the spouse's religion nothing; only the rk/ev pairing is split, with rk
    /// getting kist_gesamt * kistrk / 10000 and ev the remainder, so both shares always add up to
    /// kist_gesamt. Example: kist_gesamt 1001 and kistrk 5000 give rk 500 and ev 501.
    /// </summary>
    public long kist_speziell(Religion fuerReligion) {
      // In a sum record the amounts come from the per-religion totals gathered by muladd, not from
      // a split of the record's own kist. na and any religion without a total give 0.
      if (isSum) {
        switch (fuerReligion) {
          case Religion.ev: return sum_kist_ev;
          case Religion.rk: return sum_kist_rk;
          case Religion.ak: return sum_kist_ak;
          case Religion.fa: return sum_kist_fa;
          case Religion.fb: return sum_kist_fb;
          case Religion.fg: return sum_kist_fg;
          case Religion.fm: return sum_kist_fm;
          case Religion.fs: return sum_kist_fs;
          case Religion.il: return sum_kist_il;
          case Religion.iS: return sum_kist_iS;
          case Religion.iw: return sum_kist_iw;
          case Religion.jd: return sum_kist_jd;
          case Religion.jh: return sum_kist_jh;
          case Religion.na: return 0;
          default: return 0;
        }
      }
      // When both sides share the religion, this branch answers first and returns the full amount,
      // so the spouse branch below only sees religions that differ.
      if (religion == fuerReligion) {
        if ((religion == Religion.rk) && (religionEhegatte == Religion.ev))
          return kist_gesamt * kistrk / 10000;

        if ((religion == Religion.ev) && (religionEhegatte == Religion.rk))
          return (kist_gesamt) - (kist_gesamt * kistrk / 10000);

        return kist_gesamt;

      }
      // Reached only when the requested religion is the spouse's and differs from the record's
      // own. Outside the rk/ev pairing, the spouse's religion gets 0.
      if (religionEhegatte == fuerReligion) {
        if ((religion == Religion.rk) && (religionEhegatte == Religion.ev))
          return (kist_gesamt) - (kist_gesamt * kistrk / 10000);

        if ((religion == Religion.ev) && (religionEhegatte == Religion.rk))
          return kist_gesamt * kistrk / 10000;

        return 0;
      }
      return 0;
    }

    /// <summary>
    /// Adds s times selected amounts of a onto this record and marks it as a sum; s = 1 adds a
    /// record and s = -1 takes one back out. Fields not listed here, such as lfd, sonst, svp or the
    /// amounts starting with m, keep their own values.
    /// </summary>
    public void muladd(An a, int s) {
      isSum = true;
      fb = fb + s * a.fb;
      kvp = kvp + s * a.kvp;
      rvp = rvp + s * a.rvp;
      avp = avp + s * a.avp;
      pvp = pvp + s * a.pvp;
      uvp = uvp + s * a.uvp;
      stpfl = stpfl + s * a.stpfl;
      lst = lst + s * a.lst;
      lst_ag = lst_ag + s * a.lst_ag;
      lst_sonst = lst_sonst + s * a.lst_sonst;
      lst_agsv = lst_agsv + s * a.lst_agsv;
      solz = solz + s * a.solz;
      solz_ag = solz_ag + s * a.solz_ag;
      solz_sonst = solz_sonst + s * a.solz_sonst;
      kist = kist + s * a.kist;
      kist_ag = kist_ag + s * a.kist_ag;
      kist_sonst = kist_sonst + s * a.kist_sonst;
      kv = kv + s * a.kv;
      rv = rv + s * a.rv;
      av = av + s * a.av;
      pv = pv + s * a.pv;
      kv_ag = kv_ag + s * a.kv_ag;
      rv_ag = rv_ag + s * a.rv_ag;
      av_ag = av_ag + s * a.av_ag;
      pv_ag = pv_ag + s * a.pv_ag;
      u1 = u1 + s * a.u1;
      u2 = u2 + s * a.u2;
      iu = iu + s * a.iu;
      kug = kug + s * a.kug;
      wag = wag + s * a.wag;
      pausch2 = pausch2 + s * a.pausch2;
      pausch5 = pausch5 + s * a.pausch5;
      pausch15 = pausch15 + s * a.pausch15;
      pausch20 = pausch20 + s * a.pausch20;
      pausch25 = pausch25 + s * a.pausch25;
      pausch30 = pausch30 + s * a.pausch30;
      // Per-religion totals go through a.kist_speziell, so when a is itself a sum record it passes
      // on its own totals, and sums can be nested.
      sum_kist_ev = sum_kist_ev + s * a.kist_speziell(Religion.ev);
      sum_kist_rk = sum_kist_rk + s * a.kist_speziell(Religion.rk);
      sum_kist_ak = sum_kist_ak + s * a.kist_speziell(Religion.ak);
      sum_kist_fa = sum_kist_fa + s * a.kist_speziell(Religion.fa);
      sum_kist_fb = sum_kist_fb + s * a.kist_speziell(Religion.fb);
      sum_kist_fg = sum_kist_fg + s * a.kist_speziell(Religion.fg);
      sum_kist_fm = sum_kist_fm + s * a.kist_speziell(Religion.fm);
      sum_kist_fs = sum_kist_fs + s * a.kist_speziell(Religion.fs);
      sum_kist_il = sum_kist_il + s * a.kist_speziell(Religion.il);
      sum_kist_iS = sum_kist_iS + s * a.kist_speziell(Religion.iS);
      sum_kist_iw = sum_kist_iw + s * a.kist_speziell(Religion.iw);
      sum_kist_jd = sum_kist_jd + s * a.kist_speziell(Religion.jd);
      sum_kist_jh = sum_kist_jh + s * a.kist_speziell(Religion.jh);
      // Gathered the same way through a.kist_ehegatte, which for a non-sum record is 0 whenever
      // both religions match.
      sum_kist_ehegatte = sum_kist_ehegatte + s * a.kist_ehegatte;
      kammer = kammer + s * a.kammer;
      altereb = altereb + s * a.altereb;
      rr = rr + s * a.rr;
      rrab = rrab + s * a.rrab;
      arbeitsstunden = arbeitsstunden + s * a.arbeitsstunden;
      // Entries are matched by position and only up to the shorter list, so extra entries on
      // either side are skipped. Only betrag changes, and entry types are not compared.
      for ( int i = 0; i < a.gehaltsposten.Count && i < gehaltsposten.Count; i++ ) {
        Gehaltsposten g = new Gehaltsposten((Gehaltsposten)a.gehaltsposten[i]);
        ((Gehaltsposten)gehaltsposten[i]).betrag = ((Gehaltsposten)gehaltsposten[i]).betrag + s * g.betrag;
      }
    }

    /// <summary>
    /// Adds s times 30 percent of a.pausch30 to lst_ag and marks this record as a sum; nothing else
    /// changes. Multiplication runs before the integer division: pausch30 333 with s 1 gives 9990 /
    /// 100 = 99, and s -1 gives -99, because division truncates toward zero.
    /// </summary>
    public void muladdPar37b(An a, int s) {
      isSum = true;
      lst_ag = lst_ag + s * a.pausch30 * 30 / 100;
    }

    /// <summary>
    /// Set by muladd and muladdPar37b and never cleared. While it is true, kist_speziell and
    /// kist_ehegatte answer from the sum_kist_ totals. New, copied and deserialized records all
    /// start with false.
    /// </summary>
    private bool isSum = false;

    /// <summary>
    /// Builds an independent copy: Gehaltsposten entries and berechnung are cloned through their
    /// own copy constructors, ub is copied element by element, and the remaining fields are
    /// assigned from g. isSum and the sum_kist_ totals are not copied, so a copy of a sum record is
    /// a plain record whose kist_speziell splits kist_gesamt again. frwkvbem is set to 0 rather
    /// than taken from g.
    /// </summary>
    public An(An g) {
      /* Gehaltposten */
      gehaltsposten = new System.Collections.ArrayList();
      for (int i = 0; i < g.gehaltsposten.Count; i++ ) {
        gehaltsposten.Add( new Gehaltsposten(((Gehaltsposten)g.gehaltsposten[i])));
      }
      

      if ( g.berechnung != null )
        berechnung = new Berechnung(g.berechnung);
      else berechnung = null;

      An a = g;

      bgsIntern = a.bgsIntern;
      check_u1 = a.check_u1;
      check_u2 = a.check_u2;
      check_iu = a.check_iu;
      eltern = a.eltern;
      no_lstja = a.no_lstja;
      pgs = a.pgs;
      stkl = a.stkl;
      religion = a.religion;
      religionEhegatte = a.religionEhegatte;
      kifb = a.kifb;
      fb = a.fb;
      hinzu = a.hinzu;
      versorgFb = a.versorgFb;
      vbez = a.vbez;
      eintritt = a.eintritt;
      austritt = a.austritt;
      unterbr = a.unterbr;
      wiederauf = a.wiederauf;
      tabelleB = a.tabelleB;
      kkasse = a.kkasse;
      umlagekasse = a.umlagekasse;
      gleitzone = a.gleitzone;
      rveigenanteil = a.rveigenanteil;
      kug = a.kug;
      wag = a.wag;
      meldegrund = a.meldegrund;
      unterbrgrund = a.unterbrgrund;
      kvprz = a.kvprz;
      stpfl = a.stpfl;
      sonst = a.sonst;
      lfd = a.lfd;
      lst = a.lst;
      solz = a.solz;
      kist = a.kist;
      lst_ag = a.lst_ag;
      lst_agsv = a.lst_agsv;
      kist_ag = a.kist_ag;
      kist_ag = a.kist_ag;
      solz_ag = a.solz_ag;
      lst_sonst = a.lst_sonst;
      kist_sonst = a.kist_sonst;
      solz_sonst = a.solz_sonst;
      pausch2 = a.pausch2;
      pausch5 = a.pausch5;
      pausch15 = a.pausch15;
      pausch20 = a.pausch20;
      pausch25 = a.pausch25;
      pausch30 = a.pausch30;
      svfrei = a.svfrei;
      svp = a.svp;
      lfz = a.lfz;
      svp_sonst = a.svp_sonst;
      kvp = a.kvp;
      rvp = a.rvp;
      avp = a.avp;
      pvp = a.pvp;
      uvp = a.uvp;
      kvp_rest = a.kvp_rest;
      rvp_rest = a.rvp_rest;
      kv = a.kv;
      rv = a.rv;
      av = a.av;
      pv = a.pv;
      kv_ag = a.kv_ag;
      rv_ag = a.rv_ag;
      av_ag = a.av_ag;
      pv_ag = a.pv_ag;
      u1 = a.u1;
      u2 = a.u2;
      iu = a.iu;
      atz = a.atz;
      mkv = a.mkv;
      mrv = a.mrv;
      mav = a.mav;
      mpv = a.mpv;
      mkv_ag = a.mkv_ag;
      mrv_ag = a.mrv_ag;
      mav_ag = a.mav_ag;
      mpv_ag = a.mpv_ag;
      mu1 = a.mu1;
      mu2 = a.mu2;
      mlst = a.mlst;
      msolz = a.msolz;
      mkist = a.mkist;
      mlst_ag = a.mlst_ag;
      mlst_agsv = a.mlst_agsv;
      mkist_ag = a.mkist_ag;
      msolz_ag = a.msolz_ag;
      b1 = a.b1;
      b2 = a.b2;
      b3 = a.b3;
      b4 = a.b4;
      taetigkeit = a.taetigkeit;
      nationalitaet = a.nationalitaet;
      maennl = a.maennl;
      mk = a.mk;
      rentner = a.rentner;
      vorruhe = a.vorruhe;
      status = a.status;
      mehrfach = a.mehrfach;
      aerv = a.aerv;
      aekv = a.aekv;
      kistrk = g.kistrk;
      kammer = a.kammer;
      altereb = a.altereb;
      fvbz = a.fvbz;
      fb_jahr = a.fb_jahr;
      umlagestufe = a.umlagestufe;
      svtage = a.svtage;
      krankengeld = a.krankengeld;
      vgl_netto = a.vgl_netto;
      privkv = a.privkv;
      privkvPAP = a.privkvPAP;
      pkv_svtohnekg = a.pkv_svtohnekg;
      pkv_svpbeikg = a.pkv_svpbeikg;
      kvp_sons = a.kvp_sons;
      rvp_sons = a.rvp_sons;
      avp_sons = a.avp_sons;
      pvp_sons = a.pvp_sons;
      uvp_sons = a.uvp_sons;
      rr = a.rr;
      rrab = a.rrab;
      svt_kv = a.svt_kv;
      svt_rv = a.svt_rv;
      svt_av = a.svt_av;
      svt_pv = a.svt_pv;
      monat = a.monat;
      jahr = a.jahr;
      arbeitstage = a.arbeitstage;
      rechtskreisAbw = a.rechtskreisAbw;
      sttage = a.sttage;
      mehrfachSV = a.mehrfachSV;
      mehrfachEGA = a.mehrfachEGA;
      mehrfach_pgs = a.mehrfach_pgs;
      mehrfach_bgs = a.mehrfach_bgs;
      unterbrgrundSpez = a.unterbrgrundSpez;
      faktor = a.faktor;
      arbeitsstunden = a.arbeitsstunden;
      nachtsvp  = a.nachtsvp;
      sonnsvp = a.sonnsvp;
      feiersvp =a.feiersvp;
      stundenlohn = a.stundenlohn;
      eintrittsgrund = a.eintrittsgrund;
      austrittsgrund = a.austrittsgrund;
      frwkvbem = 0;
      pkv_kv = a.pkv_kv;
      pkv_pv = a.pkv_pv;
      beschaeftgArt = a.beschaeftgArt;
      bundesland = a.bundesland;
      rente = a.rente;
      uvtarif1 = a.uvtarif1;
      uvtarif2 = a.uvtarif2;
      uvtarif3 = a.uvtarif3;
      uvtarif4 = a.uvtarif4;
      uvprz1 = a.uvprz1;
      uvprz2 = a.uvprz2;
      uvprz3 = a.uvprz3;
      uvprz4 = a.uvprz4;
      uvbn2 = a.uvbn2;
      uvbn3 = a.uvbn3;
      uvbn4 = a.uvbn4;
      lfdkv = a.lfdkv;
      lfdrv = a.lfdrv;
      lfdav = a.lfdav;
      lfdpv = a.lfdpv;
      lfdkv_ag = a.lfdkv_ag;
      lfdrv_ag = a.lfdrv_ag;
      lfdav_ag = a.lfdav_ag;
      lfdpv_ag = a.lfdpv_ag;
      lfdiu = a.lfdiu;
      egaverrfrkv = a.egaverrfrkv;
      kranktage = a.kranktage;
      // If g.ub is null, the exception is swallowed before anything is assigned, so ub stays null.
      // A null row leaves that row and all later rows unfilled.
      try {
        ub = new int[a.ub.Length][];
        for (int i = 0; i < a.ub.Length; i++) {
          ub[i] = new int[a.ub[i].Length];
          for (int j = 0; j < a.ub[i].Length; j++)
            ub[i][j] = a.ub[i][j];
        }
      } catch { }

      // Vortragswerte is copied only when isVortrag finds a non-zero value in one of its six
      // checked amounts; otherwise the copy keeps its own default. Any exception during these
      // assignments is swallowed.
      if (g.isVortrag()) {
        try {
          Vortragswerte.vkvp = a.Vortragswerte.vkvp;
          Vortragswerte.vrvp = a.Vortragswerte.vrvp;
          Vortragswerte.vavp = a.Vortragswerte.vavp;
          Vortragswerte.vpvp = a.Vortragswerte.vpvp;
          Vortragswerte.vuvp = a.Vortragswerte.vuvp;
          Vortragswerte.vfb = a.Vortragswerte.vfb;
          Vortragswerte.vbrutto = a.Vortragswerte.vbrutto;
          Vortragswerte.vstpfl = a.Vortragswerte.vstpfl;
          Vortragswerte.vsvtkv = a.Vortragswerte.vsvtkv;
          Vortragswerte.vsvtrv = a.Vortragswerte.vsvtrv;
          Vortragswerte.vsvtav = a.Vortragswerte.vsvtav;
          Vortragswerte.vsvtpv = a.Vortragswerte.vsvtpv;
          Vortragswerte.vbgs = a.Vortragswerte.vbgs;
          Vortragswerte.vpgs = a.Vortragswerte.vpgs;
          Vortragswerte.vkkasse = a.Vortragswerte.vkkasse;
          Vortragswerte.vrk = a.Vortragswerte.vrk;

        }
        catch { }
      }
      gleitzone2013 = a.gleitzone2013;
      energiepreispauschale = a.energiepreispauschale;
      kinder_pv = a.kinder_pv;
    }

    /// <summary>
    /// Replaces the list with eight Bezug entries followed by four Abzug entries. These counts
    /// match the fixed lengths that bezuege and nettoabzuege request.
    /// </summary>
    private void initGehaltsposten() {
      gehaltsposten = new System.Collections.ArrayList();
      for (int i = 0; i < 8; i++) {
        gehaltsposten.Add(
            new Gehaltsposten(Lohnart.Typ.Bezug));

      }
      for (int i = 0; i < 4; i++) {
        gehaltsposten.Add(
            new Gehaltsposten(Lohnart.Typ.Abzug));
      }
    }
    #endregion

    #region calcSum
    /// <summary>
    /// Berechnet die Auszahlungssumme
    /// </summary>
    public long calcAuszahlung {
      // Example: calcNetto 190000 and Abzug entries totalling 10000 give 180000.
      get {
        return calcNetto - calcSummeNettoabzuege;
      }
    }

    /// <summary>
    /// Berechnet die Bruttosumme aus lfd. Bezug + einmalige Bezüge
    /// </summary>
    public long calcBrutto {
      // Adds betrag of every Bezug entry, wherever it sits in the list; an empty list gives 0.
      get {
        long brutto = 0;
        for (int i = 0; i < gehaltsposten.Count; i++) {
          Gehaltsposten gp = ((Gehaltsposten)gehaltsposten[i]);
          if (gp.typ == Lohnart.Typ.Bezug)
            brutto = brutto + gp.betrag;
        }
        return brutto;
      }
    }

    /// <summary>
    /// Berechnet die Nettosumme.
    /// </summary>
    public long calcNetto {
      // Example: Bezug entries of 300000, with lst, kist, solz, kv, rv, av and pv adding up to
      // 110000, give 190000.
      get {
        return calcBrutto - calcSummeAbzuege;
      }
    }

    /// <summary>
    /// Berechnet die Summe der Sozialversicherungs-Bestandteile in lfd. Berechnung (KV,RV,AV,PV) + Summer der Steuern (LSt,KiSt, Soli)
    /// </summary>
    public long calcSvSteuer {
      // Only the fields without the _ag suffix enter this sum; lst_ag, kv_ag and the other _ag
      // amounts are left out.
      get {
        return lst + kist + solz + kv + av + rv + pv;
      }
    }

    /// <summary>
    /// Berechnet das Summe der lfd. steuerfreien Bezüge, die von der steuerpflichtigen Summe abgezogen werden können
    /// </summary>
    public long calcStfr {
      // Example: calcBrutto 300000, stpfl 280000 and calcPausch 5000 give 15000. The result is
      // negative whenever stpfl plus calcPausch exceeds calcBrutto.
      get {
        return calcBrutto - stpfl - calcPausch;
      }
    }

    /// <summary>
    /// lfd Berechnung
    /// </summary>
    public long calcSummeAbzuege {
      // The local sum is always 0, so the result always equals calcSvSteuer.
      get {
        long sum = 0;
        return (calcSvSteuer + sum);
      }
    }
    /// <summary>
    /// Nettoabzüge in lfd Berechnung afde. Abzuege 
    /// </summary>
    public long calcSummeNettoabzuege {
      // Adds betrag of every Abzug entry and ignores entries of other types.
      get {
        long sum = 0;
        foreach (Gehaltsposten gp in gehaltsposten) {
          if (gp.typ == Lohnart.Typ.Abzug) {
            sum = sum + gp.betrag;
          }
        }
        return sum;
      }
    }

    /// <summary>
    /// Summe aller Freibeträge in lfd. Berechnung.
    /// </summary>
    public long calcPausch {
      // Adds the six pausch fields. muladd accumulates each of them, so in a sum record this is
      // the total over all added records.
      get {
        return pausch2 + pausch5 + pausch15 + pausch20 + pausch25 + pausch30;
      }
    }

    #endregion

    #region Gehaltsposten
    /// <summary>
    /// Counts the entries of the type first, then asks for an array of exactly that length, so the
    /// overload below never throws when called from here.
    /// </summary>
    private Gehaltsposten[] getGehaltspostenArray(Lohnart.Typ typ) {
      int len = 0;
      for (int i = 0; i < gehaltsposten.Count; i++) {
        if (((Gehaltsposten)gehaltsposten[i]).typ == typ) {
          len = len + 1;
        }
      }
      return getGehaltspostenArray(typ, len);
    }
    /// <summary>
    /// Copies references to the matching entries into an array of the given length, in list order.
    /// More matches than the length throws; fewer leave the trailing slots null. The entries are
    /// shared, so changing betrag through the array changes this record.
    /// </summary>
    private Gehaltsposten[] getGehaltspostenArray(Lohnart.Typ typ, int length) {
      Gehaltsposten[] l = new Gehaltsposten[length];
      int c = 0;
      for (int i = 0; i < gehaltsposten.Count; i++) {
        if (((Gehaltsposten)gehaltsposten[i]).typ == typ) {
          if (c >= length) {
            throw (new Exception("An.getGehaltspostenArray : Zu viele Gehaltsposten für Arbeitnehmer vorhanden."));
          }
          l[c] = ((Gehaltsposten)gehaltsposten[i]);
          c = c + 1;
        }
      }
      return l;
    }
    /// <summary>
    /// Always eight slots: trailing slots are null when there are fewer Bezug entries, and more
    /// than eight Bezug entries throw.
    /// </summary>
    public Gehaltsposten[] bezuege {
      get {
        return getGehaltspostenArray(Lohnart.Typ.Bezug, 8);
      }
    }
    /// <summary>
    /// Always four slots for Abzug entries, with the same null padding and the same limit.
    /// </summary>
    public Gehaltsposten[] nettoabzuege {
      get {
        return getGehaltspostenArray(Lohnart.Typ.Abzug, 4);
      }
    }

    #endregion

    /// <summary>
    /// Berechnet den Altersentlastungsbetrag.
    /// </summary>
    /// <param name="p">Die Person für die der Freibetrag berechnet werden soll</param>
    /// <param name="jahr">Das Jahr, für das der EFB berechnet werden soll</param>
    /// <param name="zeitraum">Der Teiler, durch den der maximale Freibetrag geteilt wird</param>
    /// <param name="bezug">Der lfd. Bezug</param>
    /// <param name="prz">In der Höhe des Freibetrages</param>
    /// <param name="max">Der maximale Freibetrag</param>
    /// <returns>Den Altersentlastungsbetrag für den Zeitrunm</returns>
    public long alterseb(Person p, long jahr, long zeitraum, long bezug, out long prz, out long max) {
      // ret holds the year in which the person turns 65, that is, birth year plus 65.
      long ret;

      long altersEb = 0;
      prz = max = 0;

      // From 2008 on the method returns 0 straight away, with prz and max left at 0, so the steps
      // below only run for years before 2008.
      if (jahr >= 2008) {
        return 0;
      }

      // Birth years before 1900 also give 0.
      if (p.geburtstag.Year < 1900  || jahr > 2039)
        return 0;

      ret = p.geburtstag.Year + 65;
      // A person who is not yet 65 in jahr gets 0.
      if (ret > jahr)
        return 0;
      
      // Both limits fall linearly with the year of turning 65, counted from 2005, and are capped
      // at 4000 and 190000, so years up to 2005 get the caps. Example: born 1941 gives ret 2006,
      // prz 3840 and max 182400.
      prz = 4000 - (ret - 2005) * 160;
      max = 190000 - (ret - 2005) * 7600;
      if (prz > 4000)
        prz = 4000;
      if (max > 190000)
        max = 190000;
      // prz is applied to bezug in hundredths of a percent, and the result is capped by max spread
      // over zeitraum; zeitraum 0 throws DivideByZeroException. Example: bezug 300000 with prz
      // 3840 gives 115200, which is above 182400 / 12 = 15200, so 15200 is returned.
      altersEb = bezug * prz / 10000;
      if ( altersEb > max / zeitraum)
        return (max / zeitraum);
      return altersEb;
    }

    #region Serialize

    /// <summary>
    /// Restores a record from a stream written by GetObjectData. Keys present in every accepted
    /// stream are read without checks, and SerializationInfo throws when one of them is missing;
    /// keys tied to higher version numbers sit behind version checks or try blocks that leave a
    /// default in place. Field initializers such as kistrk 5000, svtage 30 and pgs 101 run before
    /// this body, so any key that is not read keeps them.
    /// </summary>
    public An(System.Runtime.Serialization.SerializationInfo s,
  System.Runtime.Serialization.StreamingContext c) {
      // A stream with a higher version byte than actVer is refused before any field is read.
      byte version = s.GetByte("version");
      if (version > actVer)
        throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
      if (version >= 1) {
        // The temporary list only supplies the type for GetValue. The stored list replaces it, so
        // its entry count and order are whatever was written.
        gehaltsposten = new System.Collections.ArrayList();
        gehaltsposten = (System.Collections.ArrayList)s.GetValue("gehaltsposten", gehaltsposten.GetType());
      } else {
        gehaltsposten = new System.Collections.ArrayList();
        initGehaltsposten();
      }
      // A berechnung that cannot be read is replaced by null instead of failing the whole record.
      if ( version >= 2 ) {
        berechnung = new Berechnung();
        try {
          berechnung = (Berechnung)s.GetValue("berechnung", berechnung.GetType());
        }
        catch { 
          berechnung = null;
        }
      } else {
        berechnung = null;
      }
      stkl = s.GetInt32("stkl");
      // GetObjectData added enums as enum values; here they are read back as 64-bit integers and
      // cast, so an unknown number yields an enum value with no named member rather than an error.
      religion = (Religion)s.GetInt64("religion");
      religionEhegatte = (Religion)s.GetInt64("religionEhegatte");
      kifb = s.GetInt32("kifb");
      // Rounds to a multiple of 5 by integer division: 17 gives 15, 5 stays 5, and negative values
      // round toward zero, so -7 gives -5.
      kifb = kifb / 5 * 5;
      fb = s.GetInt64("fb");
      hinzu = s.GetInt64("hinzu");
      versorgFb = s.GetInt64("versorgFb");
      tabelleB = s.GetBoolean("tabelleB");
      kkasse = s.GetString("kkasse");
      umlagekasse = s.GetString("umlagekasse");
      gleitzone = (Gleitzone)s.GetInt64("gleitzone");
      svtage = s.GetInt32("svtage");
      rveigenanteil = s.GetBoolean("rveigenanteil");
      eintritt = s.GetDateTime("eintritt");
      austritt = s.GetDateTime("austritt");
      unterbr = s.GetDateTime("unterbr");
      wiederauf = s.GetDateTime("wiederauf");

      meldegrund = s.GetInt32("meldegrund");
      unterbrgrund = s.GetInt32("unterbrgrund");
      kvprz = s.GetInt64("kvprz");
      // Assigned to bgsIntern directly, so the four-character check of the bgs setter does not
      // apply.
      bgsIntern = s.GetString("bgs");
      pgs = s.GetInt32("pgs");
      check_u1 = s.GetBoolean("check_u1");
      check_u2 = s.GetBoolean("check_u2");
      eltern = s.GetBoolean("eltern");
      no_lstja = s.GetBoolean("no_lstja");
      kug = s.GetInt64("kug");
      wag = s.GetInt64("wag");
      stpfl = s.GetInt64("stpfl");
      sonst = s.GetInt64("sonst");
      lfd = s.GetInt64("lfd");
      pausch2 = s.GetInt64("pausch2");
      pausch5 = s.GetInt64("pausch5");
      pausch15 = s.GetInt64("pausch15");
      pausch20 = s.GetInt64("pausch20");
      pausch25 = s.GetInt64("pausch25");
      // A missing pausch30 key leaves the field at 0.
      try {
        pausch30 = s.GetInt64("pausch30");
      }
      catch { }
      lst = s.GetInt64("lst");
      solz = s.GetInt64("solz");
      kist = s.GetInt64("kist");
      lst_ag = s.GetInt64("lst_ag");
      lst_agsv = s.GetInt64("lst_agsv");
      kist_ag = s.GetInt64("kist_ag");
      solz_ag = s.GetInt64("solz_ag");
      lst_sonst = s.GetInt64("lst_sonst");
      kist_sonst = s.GetInt64("kist_sonst");
      solz_sonst = s.GetInt64("solz_sonst");
      svp = s.GetInt64("svp");
      svp_sonst = s.GetInt64("svp_sonst");
      lfz = s.GetInt64("lfz");
      svp_sonst = s.GetInt64("svp_sonst");
      svfrei = s.GetInt64("svfrei");
      kvp = s.GetInt64("kvp");
      rvp = s.GetInt64("rvp");
      kvp_rest = s.GetInt64("kvp_rest");
      rvp_rest = s.GetInt64("rvp_rest");
      kv = s.GetInt64("kv");
      rv = s.GetInt64("rv");
      av = s.GetInt64("av");
      pv = s.GetInt64("pv");
      kv_ag = s.GetInt64("kv_ag");
      rv_ag = s.GetInt64("rv_ag");
      av_ag = s.GetInt64("av_ag");
      pv_ag = s.GetInt64("pv_ag");
      u1 = s.GetInt64("u1");
      u2 = s.GetInt64("u2");
      atz = s.GetInt64("atz");
      mkv = s.GetInt64("mkv");
      mrv = s.GetInt64("mrv");
      mav = s.GetInt64("mav");
      mpv = s.GetInt64("mpv");
      mkv_ag = s.GetInt64("mkv_ag");
      mrv_ag = s.GetInt64("mrv_ag");
      mav_ag = s.GetInt64("mav_ag");
      mpv_ag = s.GetInt64("mpv_ag");
      mu1 = s.GetInt64("mu1");
      mu2 = s.GetInt64("mu2");
      mlst = s.GetInt64("mlst");
      msolz = s.GetInt64("msolz");
      mkist = s.GetInt64("mkist");
      mlst_ag = s.GetInt64("mlst_ag");
      mlst_agsv = s.GetInt64("mlst_agsv");
      mkist_ag = s.GetInt64("mkist_ag");
      msolz_ag = s.GetInt64("msolz_ag");
      monat = s.GetInt32("monat");
      jahr = s.GetInt32("jahr");
      b1 = s.GetString("b1");
      b2 = s.GetString("b2");
      // If b3 or b4 is missing, all four b fields become empty, including b1 and b2 that were just
      // read. taetigkeit is also blanked there, but it is read from the stream right below.
      try {
        b3 = s.GetString("b3");
        b4 = s.GetString("b4");
      }
      catch {
        taetigkeit = "";
        b1 = "";
        b2 = "";
        b3 = "";
        b4 = "";
      }
      taetigkeit = s.GetString("taetigkeit");
      nationalitaet = s.GetString("nationalitaet");
      maennl = s.GetBoolean("maennl");
      vorruhe = s.GetBoolean("vorruhe");
      rentner = s.GetBoolean("rentner");
      status = s.GetInt32("status");
      mehrfach = s.GetBoolean("mehrfach");
      // Below version 4, aerv and aekv stay 0. The later version blocks set explicit defaults
      // instead, such as kistrk 5000 below version 5.
      if (version >= 4) {
        aerv = s.GetInt64("aerv");
        aekv = s.GetInt64("aekv");

      }
      if (version >= 5)
        kistrk = s.GetInt32("kistrk");
      else kistrk = 5000;
      if (version >= 7)
        kammer = s.GetInt64("kammer");
      else kammer = 0;
      if (version >= 8)
        altereb = s.GetInt64("altereb");
      else altereb = 0;
      if (version >= 9)
        vbez = s.GetInt64("vbez");
      else vbez = 0;
      if (version >= 10)
        fvbz = s.GetInt32("fvbz");
      else fvbz = 0;
      if (version >= 11)
        fb_jahr = s.GetInt32("fb_jahr");
      else
        fb_jahr = 0;
      /*
       * a 12
       * 	avp, pvp
       * 	umlagestufe
       * 	krenkengeld
       * 	privkv
       */
      if (version >= 12) {
        avp = s.GetInt64("avp");
        pvp = s.GetInt64("pvp");
        // A stream of version 12 or higher without umlagestufe gets 5, while streams below version
        // 12 keep the initializer value 4.
        try {
          umlagestufe = s.GetInt64("umlagestufe");
        }
        catch {
          umlagestufe = 5;
        }
        krankengeld = s.GetInt64("krankengeld");
        privkv = s.GetInt32("privkv");
      } else {
        avp = 0;
        pvp = 0;
        krankengeld = 0;
        privkv = 0;

      }

      if (version >= 13) {
        pkv_svtohnekg = s.GetInt32("pkv_svtohnekg");
        pkv_svpbeikg = s.GetInt64("pkv_svpbeikg");
        vgl_netto = s.GetInt64("vgl_netto");
        uvp = s.GetInt64("uvp");
        kvp_sons = s.GetInt64("kvp_sons");
        rvp_sons = s.GetInt64("rvp_sons");
        avp_sons = s.GetInt64("avp_sons");
        pvp_sons = s.GetInt64("pvp_sons");
        uvp_sons = s.GetInt64("uvp_sons");
      } else {
        pkv_svtohnekg = 0;
        pkv_svpbeikg = 0;
        vgl_netto = 0;
        uvp = 0;
        kvp_sons = 0;
        rvp_sons = 0;
        avp_sons = 0;
        pvp_sons = 0;
        uvp_sons = 0;
      }
      if ( version >= 14) {
        check_iu = s.GetBoolean("check_iu");
        iu = s.GetInt64("iu");
      } else {
        check_iu = true;
        iu = 0;
      }
      if (version >= 15) {
        rr = s.GetInt64("rr");
        rrab = s.GetInt64("rrab");
        mk = s.GetBoolean("mk");

        // If any svt_ key is missing, all four are set to 0 together, even those already read.
        try {
          svt_kv = s.GetInt32("svt_kv");
          svt_rv = s.GetInt32("svt_rv");
          svt_av = s.GetInt32("svt_av");
          svt_pv = s.GetInt32("svt_pv");
        }
        catch {
          svt_kv = svt_rv = svt_av = svt_pv = 0;
        }
      } else {
        rr = rrab = 0;
        mk = false;
        svt_kv = svt_rv = svt_av = svt_pv = 0;
      }

      if (version >= 16) {
        arbeitstage = s.GetInt32("arbeitstage");
        rechtskreisAbw = s.GetBoolean("rechtskreisAbw");
        sttage = s.GetInt32("sttage");
        // If any of these four keys is missing, mehrfachSV is taken from a key named mehrfachRV,
        // overwriting a value already read. Fields read before the failure keep their values, and
        // if mehrfachRV is missing too, the whole read fails.
        try {
          mehrfachSV = s.GetInt64("mehrfachSV");
          mehrfachEGA = s.GetInt64("mehrfachEGA");
          mehrfach_pgs = s.GetInt32("mehrfach_pgs");
          mehrfach_bgs = s.GetString("mehrfach_bgs");
        }
        catch {
          mehrfachSV = s.GetInt32("mehrfachRV");
        }
        
        unterbrgrundSpez = s.GetInt32("unterbrgrundSpez");
        faktor = s.GetInt32("faktor");
      } else {
        arbeitstage = 0;
        mehrfachSV = mehrfachEGA = sttage = unterbrgrundSpez = faktor = 0;
        rechtskreisAbw = false;
      }
      // Below version 17, arbeitsstunden stays 0.
      if (version >= 17) {
        arbeitsstunden = s.GetInt32("arbeitsstunden");
      }
      // These reads are not tied to a version. Reading stops at the first missing key, so a
      // missing kranktage also leaves egaverrfrkv and privkvPAP at 0.
      try {
        kranktage = s.GetInt32("kranktage");
        egaverrfrkv = s.GetInt64("egaverrfrkv");
        privkvPAP = s.GetInt64("privkvPAP");
      } catch { }
      // Everything in this block is read inside one try. The first missing key skips all later
      // reads, fields already read keep their values, and ub is reset to four rows of three zeros.
      // Only eintrittsgrund falls back to 0 without ending the block.
      if (version >= 18) {
        try {
          nachtsvp = s.GetInt64("nachtsvp");
          sonnsvp = s.GetInt64("sonnsvp");
          feiersvp = s.GetInt64("feiersvp");
          stundenlohn = s.GetInt64("stundenlohn");
          try {
            eintrittsgrund = s.GetInt32("eintrittsgrund");
          } catch {
            eintrittsgrund = 0;
          }
          austrittsgrund = s.GetInt32("austrittsgrund");
          frwkvbem = s.GetInt32("frwkvbem");
          pkv_kv = s.GetInt64("pkv_kv");
          pkv_pv = s.GetInt64("pkv_pv");
          // Stored strings equal to 0 are turned into empty strings. If reading them as strings
          // throws, the four values are read as 64-bit integers and converted to text, again
          // leaving 0 as the empty default.
          try {
            uvtarif1 = s.GetString("uvtarif1");
            uvtarif2 = s.GetString("uvtarif2");
            uvtarif3 = s.GetString("uvtarif3");
            uvtarif4 = s.GetString("uvtarif4");
            if (uvtarif1 == "0") uvtarif1 = "";
            if (uvtarif2 == "0") uvtarif2 = "";
            if (uvtarif3 == "0") uvtarif3 = "";
            if (uvtarif4 == "0") uvtarif4 = "";
          } catch {
            String tmp;
            tmp = s.GetInt64("uvtarif1").ToString();
            if (tmp != "0")
              uvtarif1 = tmp;
            tmp = s.GetInt64("uvtarif2").ToString();
            if (tmp != "0")
              uvtarif2 = tmp;

            tmp = s.GetInt64("uvtarif3").ToString();
            if (tmp != "0")
              uvtarif3 = tmp;

            tmp = s.GetInt64("uvtarif4").ToString();
            if (tmp != "0")
              uvtarif4 = tmp;

          }
          uvprz1 = s.GetInt64("uvprz1");
          uvprz2 = s.GetInt64("uvprz2");
          uvprz3 = s.GetInt64("uvprz3");
          uvprz4 = s.GetInt64("uvprz4");
          // Missing uvbn_ keys keep their empty-string initializers.
          try {
            uvbn2 = s.GetString("uvbn2");
            uvbn3 = s.GetString("uvbn3");
            uvbn4 = s.GetString("uvbn4");
          } catch { }
          rente = s.GetInt32("rente");
          beschaeftgArt = s.GetString("beschaeftgArt");
          bundesland = (Fst.Bundesland)s.GetInt32("bundesland");

          lfdkv = s.GetInt64("lfdkv");
          lfdrv = s.GetInt64("lfdrv");
          lfdav = s.GetInt64("lfdav");
          lfdpv = s.GetInt64("lfdpv");
          lfdkv_ag = s.GetInt64("lfdkv_ag");
          lfdrv_ag = s.GetInt64("lfdrv_ag");
          lfdav_ag = s.GetInt64("lfdav_ag");
          lfdpv_ag = s.GetInt64("lfdpv_ag");

          lfdiu = s.GetInt64("lfdiu");
          // ub is replaced by whatever array shape was stored.
          ub = (int[][])s.GetValue("unterbrechungen", typeof(int[][]));

        } catch {
          ub = new int[4][];
          for (int i = 0; i < ub.Length; i++) {
            ub[i] = new int[3];
          }
        }
      } else {
        // Below version 18, ub gets the same four-by-three zero array as the int constructor.
        ub = new int[4][];
        for (int i = 0; i < ub.Length; i++) {
          ub[i] = new int[3];
        }
      }
      // Streams below version 19 leave gleitzone2013 false, and streams below version 20 leave
      // kinder_pv at 0.
      if (version >= 19)
        gleitzone2013 = s.GetBoolean("gleitzone2013");
      if (version >= 20)
        kinder_pv = s.GetInt64("kinder_pv");
        
    }

    /// <summary>
    /// Returns false only when vkvp, vrvp, vavp, vpvp, vuvp and vstpfl are all 0. The other
    /// Vortragswerte fields, such as vfb, vbrutto or vkkasse, do not affect the answer.
    /// </summary>
    public bool isVortrag() {
      if (Vortragswerte.vkvp == 0 && Vortragswerte.vrvp == 0 && Vortragswerte.vavp == 0
      && Vortragswerte.vpvp == 0 && Vortragswerte.vuvp == 0 && Vortragswerte.vstpfl == 0)
        return false;
      return true;
    }

    /// <summary>
    /// Writes each persisted field by name under the current version byte. The names must match
    /// what the deserializing constructor reads, and every key it reads without a guard has to be
    /// written here. Vortragswerte, energiepreispauschale, isSum and the sum_kist_ totals are not
    /// written.
    /// </summary>
    public void GetObjectData(System.Runtime.Serialization.SerializationInfo s, System.Runtime.Serialization.StreamingContext c) {
      byte version = actVer;
      s.AddValue("version", version);
      s.AddValue("gehaltsposten", gehaltsposten);
      s.AddValue("berechnung", berechnung);
      s.AddValue("bgs", bgsIntern);
      s.AddValue("pgs", pgs);
      s.AddValue("check_u1", check_u1);
      s.AddValue("check_u2", check_u2);
      s.AddValue("eltern", eltern);
      s.AddValue("no_lstja", no_lstja);
      s.AddValue("stkl", stkl);
      // Enum fields are added as enum values; the reader converts them to 64-bit or 32-bit
      // integers before casting back.
      s.AddValue("religion", religion);
      s.AddValue("religionEhegatte", religionEhegatte);
      s.AddValue("kifb", kifb);
      s.AddValue("fb", fb);
      s.AddValue("hinzu", hinzu);
      s.AddValue("versorgFb", versorgFb);
      s.AddValue("eintritt", eintritt);
      s.AddValue("austritt", austritt);
      s.AddValue("unterbr", unterbr);
      s.AddValue("wiederauf", wiederauf);
      s.AddValue("tabelleB", tabelleB);
      s.AddValue("kkasse", kkasse);
      s.AddValue("umlagekasse", umlagekasse);
      s.AddValue("gleitzone", gleitzone);
      s.AddValue("rveigenanteil", rveigenanteil);
      s.AddValue("svtage", svtage);
      s.AddValue("meldegrund", meldegrund);
      s.AddValue("unterbrgrund", unterbrgrund);
      s.AddValue("kvprz", kvprz);
      s.AddValue("kug", kug);
      s.AddValue("wag", wag);
      s.AddValue("stpfl", stpfl);
      s.AddValue("sonst", sonst);
      s.AddValue("lfd", lfd);
      s.AddValue("pausch2", pausch2);
      s.AddValue("pausch5", pausch5);
      s.AddValue("pausch15", pausch15);
      s.AddValue("pausch20", pausch20);
      s.AddValue("pausch25", pausch25);
      s.AddValue("pausch30", pausch30);
      s.AddValue("lst", lst);
      s.AddValue("solz", solz);
      s.AddValue("kist", kist);
      s.AddValue("lst_ag", lst_ag);
      s.AddValue("lst_agsv", lst_agsv);
      s.AddValue("kist_ag", kist_ag);
      s.AddValue("solz_ag", solz_ag);
      s.AddValue("lst_sonst", lst_sonst);
      s.AddValue("kist_sonst", kist_sonst);
      s.AddValue("solz_sonst", solz_sonst);
      s.AddValue("svp", svp);
      s.AddValue("svp_sonst", svp_sonst);
      s.AddValue("lfz", lfz);
      s.AddValue("svfrei", svfrei);
      s.AddValue("kvp", kvp);
      s.AddValue("rvp", rvp);
      s.AddValue("kvp_rest", kvp_rest);
      s.AddValue("rvp_rest", rvp_rest);
      s.AddValue("kv", kv);
      s.AddValue("rv", rv);
      s.AddValue("av", av);
      s.AddValue("pv", pv);
      s.AddValue("kv_ag", kv_ag);
      s.AddValue("rv_ag", rv_ag);
      s.AddValue("av_ag", av_ag);
      s.AddValue("pv_ag", pv_ag);
      s.AddValue("u1", u1);
      s.AddValue("u2", u2);
      s.AddValue("atz", atz);
      s.AddValue("mkv", mkv);
      s.AddValue("mrv", mrv);
      s.AddValue("mav", mav);
      s.AddValue("mpv", mpv);
      s.AddValue("mkv_ag", mkv_ag);
      s.AddValue("mrv_ag", mrv_ag);
      s.AddValue("mav_ag", mav_ag);
      s.AddValue("mpv_ag", mpv_ag);
      s.AddValue("mu1", mu1);
      s.AddValue("mu2", mu2);
      s.AddValue("mlst", mlst);
      s.AddValue("msolz", msolz);
      s.AddValue("mkist", mkist);
      s.AddValue("mlst_ag", mlst_ag);
      s.AddValue("msolz_ag", msolz_ag);
      s.AddValue("mkist_ag", mkist_ag);
      s.AddValue("mlst_agsv", mlst_agsv);
      s.AddValue("monat", monat);
      s.AddValue("jahr", jahr);
      s.AddValue("b1", b1);
      s.AddValue("b2", b2);
      s.AddValue("b3", b3);
      s.AddValue("b4", b4);
      s.AddValue("taetigkeit", taetigkeit);
      s.AddValue("nationalitaet", nationalitaet);
      s.AddValue("maennl", maennl);
      s.AddValue("rentner", rentner);
      s.AddValue("vorruhe", vorruhe);
      s.AddValue("status", status);
      s.AddValue("mehrfach", mehrfach);
      s.AddValue("aerv", aerv);
      s.AddValue("aekv", aekv);
      s.AddValue("kistrk", kistrk);
      s.AddValue("kammer", kammer);
      s.AddValue("altereb", altereb);
      s.AddValue("vbez", vbez);
      s.AddValue("fvbz", fvbz);
      s.AddValue("fb_jahr", fb_jahr);

      s.AddValue("avp", avp);
      s.AddValue("pvp", pvp);
      s.AddValue("umlagestufe", umlagestufe);
      s.AddValue("krankengeld", krankengeld);
      s.AddValue("privkv", privkv);

      s.AddValue("pkv_svtohnekg", pkv_svtohnekg);
      s.AddValue("pkv_svpbeikg", pkv_svpbeikg);
      s.AddValue("vgl_netto", vgl_netto);
      s.AddValue("uvp", uvp);

      s.AddValue("kvp_sons", kvp_sons);
      s.AddValue("rvp_sons", rvp_sons);
      s.AddValue("avp_sons", avp_sons);
      s.AddValue("pvp_sons", pvp_sons);
      s.AddValue("uvp_sons", uvp_sons);

      s.AddValue("check_iu", check_iu);
      s.AddValue("iu", iu);

      s.AddValue("rr", rr);
      s.AddValue("rrab", rrab);
      s.AddValue("mk", mk);
      s.AddValue("svt_kv", svt_kv);
      s.AddValue("svt_rv", svt_rv);
      s.AddValue("svt_av", svt_av);
      s.AddValue("svt_pv", svt_pv);

      s.AddValue("arbeitstage", arbeitstage);
      s.AddValue("rechtskreisAbw", rechtskreisAbw);
      s.AddValue("sttage", sttage);

      s.AddValue("mehrfachSV", mehrfachSV);
      s.AddValue("mehrfachEGA", mehrfachEGA);
      s.AddValue("mehrfach_bgs", mehrfach_bgs);
      s.AddValue("mehrfach_pgs", mehrfach_pgs);

      s.AddValue("unterbrgrundSpez", unterbrgrundSpez);
      s.AddValue("faktor", faktor);
      s.AddValue("arbeitsstunden", arbeitsstunden);
      // The ub array is stored under the key unterbrechungen, not under its field name.
      s.AddValue("unterbrechungen", ub);

      s.AddValue("nachtsvp", nachtsvp);
      s.AddValue("sonnsvp", sonnsvp);
      s.AddValue("feiersvp", feiersvp);
      s.AddValue("stundenlohn", stundenlohn);
      s.AddValue("eintrittsgrund", eintrittsgrund);
      s.AddValue("austrittsgrund", austrittsgrund);
      s.AddValue("frwkvbem", frwkvbem);
      s.AddValue("pkv_kv", pkv_kv);
      s.AddValue("pkv_pv", pkv_pv);
      s.AddValue("uvtarif1", uvtarif1);
      s.AddValue("uvtarif2", uvtarif2);
      s.AddValue("uvtarif3", uvtarif3);
      s.AddValue("uvtarif4", uvtarif4);
      s.AddValue("uvprz1", uvprz1);
      s.AddValue("uvprz2", uvprz2);
      s.AddValue("uvprz3", uvprz3);
      s.AddValue("uvprz4", uvprz4);
      s.AddValue("uvbn2", uvbn2);
      s.AddValue("uvbn3", uvbn3);
      s.AddValue("uvbn4", uvbn4);
      s.AddValue("rente", rente);
      s.AddValue("beschaeftgArt", beschaeftgArt);
      s.AddValue("bundesland", bundesland);

      s.AddValue("lfdkv", lfdkv);
      s.AddValue("lfdrv", lfdrv);
      s.AddValue("lfdav", lfdav);
      s.AddValue("lfdpv", lfdpv);
      s.AddValue("lfdkv_ag", lfdkv_ag);
      s.AddValue("lfdrv_ag", lfdrv_ag);
      s.AddValue("lfdav_ag", lfdav_ag);
      s.AddValue("lfdpv_ag", lfdpv_ag);

      s.AddValue("lfdiu", lfdiu);
      s.AddValue("kranktage", kranktage);
      s.AddValue("egaverrfrkv", egaverrfrkv);
      try {
        s.AddValue("privkvPAP", privkvPAP);
      } catch { }
      s.AddValue("gleitzone2013", gleitzone2013);
      s.AddValue("kinder_pv", kinder_pv);
    }

    #endregion

  }
}
