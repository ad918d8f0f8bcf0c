/*
 * Collects the health insurer numbers entered on the form, builds contribution proofs and lists
 * from them, and accumulates per-person contribution values into Bdaten totals for one insurer
 * number. The two click handlers read up to 20 form rows through getKks. They hand the insurer
 * numbers to an output routine chosen by the cert flag, then write the returned text or RTF to a
 * file and open it. The static muladd helpers add one person's An values into a Bdaten, scaled by
 * a faktor of +1 or -1, so corrections can add new values and remove old ones. buildwerte uses
 * them to produce current-month, correction-only and combined totals.
 */
using SyroZa;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renverio {
  public partial class Beitrag:Form {

    /// <summary>
    /// In non-cert mode the total returned by beitragAusgabe is not used here; only the text and
    /// RTF outputs are written.
    /// </summary>
    private void Nachweise_Click(object sender, EventArgs e)
    {
      ArrayList kks = getKks(false);
      string rtf, txt;
      if (!renverio.cert)
      {
        long summe;
        beitragAusgabe(kks, renverio, monat, out txt, out rtf, out summe);
      }
      else
      {
        List<string> psumme;
        kklisteAusgabeCert(kks, renverio, monat, true, out txt, out rtf, true, out psumme);
      }
      // Index 1 writes the plain text with a txt extension; any other index, including -1 when
      // nothing is selected, writes the RTF.
      if (Ausgabeart.SelectedIndex == 1)
      {
        filename = Rtf.writeExt(txt, "txt");
        Rtf.open(filename);
      }
      else
      {
        filename = Rtf.write(rtf);
        Rtf.open(filename);
      }
    }

    private void Listen_Click(object sender, EventArgs e)
    {
      ArrayList kks = getKks(false);
      string rtf, txt;
      List<string> psumme;
      if (renverio.cert)
      {
        // The Einzelseite checkbox is passed through unchanged to both list routines.
        kklisteAusgabeCert(kks, renverio, monat, Einzelseite.Checked, out txt, out rtf, false, out psumme);
      }
      else
      {
        kklisteAusgabe(kks, renverio, monat, Einzelseite.Checked, out txt, out rtf);
      }
      int i = Ausgabeart.SelectedIndex;
      // Cert mode forces the text output whatever Ausgabeart shows, so the RTF from
      // kklisteAusgabeCert is not written.
      if (renverio.cert) i = 1;
      if (i == 1)
      {
        filename = Rtf.writeExt(txt, "txt");
        Rtf.open(filename);
      }
      else
      {
        filename = Rtf.write(rtf);
        Rtf.open(filename);
      }
    }

    /// <summary>
    /// Scans the 20 rows 0 to 19 in order and keeps only rows with non-empty insurer text whose ak
    /// box is checked; duplicates are kept as entered.
    /// </summary>
    public ArrayList getKks(bool mitBoolfeldern)
    {
      ArrayList kks = new ArrayList();
      for (int z = 0; z < 20; z++)
      {
        getLine(z, out _, out TextBox tkk, out _, out _, out CheckBox ak, out CheckBox bu, out CheckBox naf);
        if (tkk.Text != null && tkk.Text != "" && ak.Checked)
        {
          if (mitBoolfeldern)
          {
            // With mitBoolfeldern each entry becomes the text plus 1/0 flags for bu and naf, e.g.
            // "12345678;1;0;" for bu checked and naf unchecked.
            kks.Add(tkk.Text + ";" + (bu.Checked ? "1" : "0") + ";" + (naf.Checked ? "1" : "0") + ";");
          }
          else
          {
            kks.Add(tkk.Text);
          }
        }
      }
      return kks;
    }

    /// <summary>
    /// Same row scan as getKks, but ignores the ak checkbox and never appends flags.
    /// </summary>
    public ArrayList getAllKks()
    {
      ArrayList kks = new ArrayList();
      for (int z = 0; z < 20; z++)
      {
        getLine(z, out _, out TextBox tkk, out _, out _, out _, out _, out _);
        if (tkk.Text != null && tkk.Text != "") kks.Add(tkk.Text);
      }
      return kks;
    }

    /// <summary>
    /// Routes one person's KV, RV, AV and PV amounts into buckets chosen by the characters of
    /// an.bgs, so bgs needs at least three characters. A character not listed in a switch adds
    /// nothing for that branch.
    /// </summary>
    private static void muladd(SyroZa.Renverio renverio, Monat monat, ref Bdaten b, An an, int faktor)
    {
      string s = an.bgs;
      long kvzbSatz = 0;
      long kvpUmlage = 0;
      long kv;
      // When kvzbAg returns false, the insurer's Zusatzbeitrag rate for the month is used instead
      // of the rate it returns.
      if (!renverio.kvzbAg(renverio, monat, an.pgs, an.kvp, an.svtage, out kvzbSatz))
      {
        int zb;
        renverio.kkassen.getZusatzBeitrag(monat.monat, monat.jahr, an.kkasse, out zb);
        kvzbSatz = zb;
      }
      // kv is the employee KV amount minus the Zusatzbeitrag share; it feeds only the Ne totals,
      // while plain totals use the full an.kv. Before 2015 kvpUmlage stays 0, so both are equal.
      kv = an.kv;
      if (b.jahr >= 2015)
      {
        if (b.jahr < 2019)
        {
          kvpUmlage = (an.kvp * kvzbSatz + 5000) / 10000;
          kv = an.kv - kvpUmlage;
        }
        else
        {
          // Rounds on half the value and doubles it, so the result is always even. Example: kvp
          // 100 and rate 130 give 13000, which yields 1 under the pre-2019 formula but
          // (13000+10000)/20000 = 1, times 2 = 2 here.
          kvpUmlage = (an.kvp * kvzbSatz + 10000) / 20000;
          kvpUmlage *= 2;
          kv = an.kv - kvpUmlage;
        }
      }
      switch (s[0])
      {
        case '9':
          b.fKvKv += (an.kv + an.kv_ag) * faktor;
          b.fKvKvNe += (kv + an.kv_ag) * faktor;
          b.fKvKvAG += an.kv_ag * faktor;
          b.fKvZb += kvpUmlage * faktor;
          break;
        case '1':
          b.bg1000 += (an.kv + an.kv_ag) * faktor;
          b.bg1000Ne += (kv + an.kv_ag) * faktor;
          b.bg1000AG += an.kv_ag * faktor;
          b.bgKvZb += kvpUmlage * faktor;
          break;
        // Character '6' feeds only the combined bg6000 total, with no Ne, AG or Zusatzbeitrag
        // part.
        case '6':
          b.bg6000 += (an.kv + an.kv_ag) * faktor;
          break;
        case '2':
          b.bg2000 += (an.kv + an.kv_ag) * faktor;
          b.bg2000Ne += (kv + an.kv_ag) * faktor;
          b.bg2000AG += an.kv_ag * faktor;
          b.bgKvZb += kvpUmlage * faktor;
          break;
        case '3':
          b.bg3000 += (an.kv + an.kv_ag) * faktor;
          b.bg3000Ne += (kv + an.kv_ag) * faktor;
          b.bg3000AG += an.kv_ag * faktor;
          b.bgKvZb += kvpUmlage * faktor;
          break;
      }
      // RV characters pair up: 1 and 2 share bg0100, 3 and 4 share bg0300, and 5 and 6 add only to
      // bg0500 without an AG part.
      switch (s[1])
      {
        case '1':
        case '2':
          b.bg0100 += (an.rv + an.rv_ag) * faktor;
          b.bg0100AG += an.rv_ag * faktor;
          break;
        case '3':
        case '4':
          b.bg0300 += (an.rv + an.rv_ag) * faktor;
          b.bg0300AG += an.rv_ag * faktor;
          break;
        case '5':
        case '6':
          b.bg0500 += (an.rv + an.rv_ag) * faktor;
          break;
      }
      switch (s[2])
      {
        case '1':
          b.bg0010 += (an.av + an.av_ag) * faktor;
          b.bg0010AG += an.av_ag * faktor;
          break;
        case '2':
          b.bg0020 += (an.av + an.av_ag) * faktor;
          b.bg0020AG += an.av_ag * faktor;
          break;
      }
      // PV goes to the fKv fields whenever the KV character is '9', independent of any other bgs
      // position.
      if (s[0] == '9')
      {
        b.fKvPv += (an.pv + an.pv_ag) * faktor; ;
        b.fKvPvAG += an.pv_ag * faktor;
      }
      else
      {
        b.bg0001 += (an.pv + an.pv_ag) * faktor; ;
        b.bg0001AG += an.pv_ag * faktor;
      }
      // A year below 2000, such as an unset 0, is replaced by the person's year before the
      // year-dependent checks below.
      if (b.jahr < 2000) { b.jahr = an.jahr; }
      if (b.jahr >= 2009) { b.bgIU += an.iu * faktor; }
      else { b.bgIU = 0; }
      if (b.jahr > 2010) {
        b.bgU1 += an.u1 * faktor;
        b.bgU2 += an.u2 * faktor;
      }
      b.erst += an.lfz * faktor;
      // lst_agsv is added only for insurer number 98000006 combined with tax class 7.
      if (an.kkasse == "98000006" && an.stkl == 7) {
        b.st += an.lst_agsv * faktor;
      }
      b.kvp += an.kvp * faktor;
      b.rvp += an.rvp * faktor;
      b.avp += an.avp * faktor;
      b.pvp += an.pvp * faktor;
      b.uvp += an.rvp * faktor;
    }

    /// <summary>
    /// Like muladd but uses the lfd amounts, has no Zusatzbeitrag split or Ne totals, adds U1/U2
    /// regardless of year, and also counts SV days. It reads bgs[3], so bgs needs four characters.
    /// </summary>
    private static void muladdlfd(ref Bdaten b, An an, int faktor)
    {
      string s = an.bgs;
      switch (s[0])
      {
        case '9':
          b.fKvKv += (an.lfdkv + an.lfdkv_ag) * faktor;
          b.fKvKvAG += an.lfdkv_ag * faktor;
          break;
        case '1':
          b.bg1000 += (an.lfdkv + an.lfdkv_ag) * faktor;
          b.bg1000AG += an.lfdkv_ag * faktor;
          break;
        case '6':
          b.bg6000 += an.lfdkv_ag * faktor;
          break;
        case '2':
          b.bg2000 += (an.lfdkv + an.lfdkv_ag) * faktor;
          b.bg2000AG += an.lfdkv_ag * faktor;
          break;
        case '3':
          b.bg3000 += (an.lfdkv + an.lfdkv_ag) * faktor;
          b.bg3000AG += an.lfdkv_ag * faktor;
          break;
      }
      switch (s[1])
      {
        case '1':
        case '2':
          b.bg0100 += (an.lfdrv + an.lfdrv_ag) * faktor;
          b.bg0100AG += an.lfdrv_ag * faktor;
          break;
        case '3':
        case '4':
          b.bg0300 += (an.lfdrv + an.lfdrv_ag) * faktor;
          b.bg0300AG += an.lfdrv_ag * faktor;
          break;
        case '5':
        case '6':
          b.bg0500 += (an.lfdrv + an.lfdrv_ag) * faktor;
          break;
      }
      switch (s[2])
      {
        case '1':
          b.bg0010 += (an.lfdav + an.lfdav_ag) * faktor;
          b.bg0010AG += an.lfdav_ag * faktor;
          break;
        case '2':
          b.bg0020 += (an.lfdav + an.lfdav_ag) * faktor;
          b.bg0020AG += an.lfdav_ag * faktor;
          break;
      }
      if (s[0] == '9')
      {
        b.fKvPv += (an.lfdpv + an.lfdpv_ag) * faktor;
        b.fKvPvAG += an.lfdpv_ag * faktor;
      }
      else
      {
        b.bg0001 += (an.lfdpv + an.lfdpv_ag) * faktor;
        b.bg0001AG += an.lfdpv_ag * faktor;
      }
      if (b.jahr < 2000) { b.jahr = an.jahr; }
      if (b.jahr >= 2009) { b.bgIU += an.lfdiu * faktor; } else { b.bgIU = 0; }

      b.bgU1 += an.u1 * faktor;
      b.bgU2 += an.u2 * faktor;
      b.erst += an.lfz * faktor;
      if (an.kkasse == "98000006" && an.stkl == 7)
      {
        b.st += an.lst_agsv * faktor;
      }
      // Each p-value counts, minus its _sons part, only where that branch character is neither a
      // space nor '0'; e.g. bgs "1101" skips avp and svtav.
      b.kvp += ((an.bgs[0] != ' ' && an.bgs[0] != '0') ? an.kvp - an.kvp_sons : 0) * faktor;
      b.rvp += ((an.bgs[1] != ' ' && an.bgs[1] != '0') ? an.rvp - an.rvp_sons : 0) * faktor;
      b.avp += ((an.bgs[2] != ' ' && an.bgs[2] != '0') ? an.avp - an.avp_sons : 0) * faktor;
      b.pvp += ((an.bgs[3] != ' ' && an.bgs[3] != '0') ? an.pvp - an.pvp_sons : 0) * faktor;
      b.mu1 += an.mu1;
      b.svtkv += ((an.bgs[0] != ' ' && an.bgs[0] != '0') ? an.svtage : 0) * faktor;
      b.svtrv += ((an.bgs[1] != ' ' && an.bgs[1] != '0') ? an.svtage : 0) * faktor;
      b.svtav += ((an.bgs[2] != ' ' && an.bgs[2] != '0') ? an.svtage : 0) * faktor;
      b.svtpv += ((an.bgs[3] != ' ' && an.bgs[3] != '0') ? an.svtage : 0) * faktor;
    }

    /// <summary>
    /// Adds only the U1 and U2 amounts; buildwerte uses it for the umlagekasse through 2010 outside
    /// cert mode.
    /// </summary>
    private static void muladdUmlage(ref Bdaten b, An an, int faktor)
    {
      b.bgU1 += an.u1 * faktor;
      b.bgU2 += an.u2 * faktor;
    }

    private static void muladdVsw(ref Bdaten b, An an, int faktor)
    {
      // The RV total is added only when the RV character is '0'.
      if (an.bgs[1] == '0') { b.bg0100 += (an.rv + an.rv_ag) * faktor; }
      b.bg0100AG += an.rv_ag * faktor;
    }

    /// <summary>
    /// Adds b into a scaled by faktor and derives the employee shares as total minus AG part:
    /// bg1000 500 and bg1000AG 240 add 260 to an1000 with faktor 1.
    /// </summary>
    private static void mulAddBDaten(ref Bdaten a, Bdaten b, int faktor)
    {
      a.kvp += b.kvp * faktor;
      a.rvp += b.rvp * faktor;
      a.avp += b.avp * faktor;
      a.pvp += b.pvp * faktor;
      a.uvp += b.uvp * faktor;
      a.mu1 += b.mu1 * faktor;
      a.bg1000 += b.bg1000 * faktor;
      a.bg2000 += b.bg2000 * faktor;
      a.bg3000 += b.bg3000 * faktor;
      a.bg1000AG += b.bg1000AG * faktor;
      a.bg2000AG += b.bg2000AG * faktor;
      a.bg3000AG += b.bg3000AG * faktor;
      a.bg6000 += b.bg6000 * faktor;

      a.bg0100 += b.bg0100 * faktor;
      a.bg0300 += b.bg0300 * faktor;
      a.bg0500 += b.bg0500 * faktor;
      a.bg0100AG += b.bg0100AG * faktor;
      a.bg0300AG += b.bg0300AG * faktor;
      a.bg0500AG += b.bg0500 * faktor;
      a.bg0010 += b.bg0010 * faktor;
      a.bg0020 += b.bg0020 * faktor;
      a.bg0001 += b.bg0001 * faktor;
      a.bg0010AG += b.bg0010AG * faktor;
      a.bg0020AG += b.bg0020AG * faktor;
      a.bg0001AG += b.bg0001AG * faktor;

      a.an1000 += (b.bg1000 - b.bg1000AG) * faktor;
      a.an2000 += (b.bg2000 - b.bg2000AG) * faktor;
      a.an3000 += (b.bg3000 - b.bg3000AG) * faktor;
      a.an0100 += (b.bg0100 - b.bg0100AG) * faktor;
      a.an0300 += (b.bg0300 - b.bg0300AG) * faktor;
      a.an0010 += (b.bg0010 - b.bg0010AG) * faktor;
      a.an0020 += (b.bg0020 - b.bg0020AG) * faktor;
      a.an0001 += (b.bg0001 - b.bg0001AG) * faktor;
      a.anfKvKv += (b.fKvKv - b.fKvKvAG) * faktor;
      a.anfKvPv += (b.fKvPv - b.fKvPvAG) * faktor;
      a.bgU1 += b.bgU1 * faktor;
      a.bgU2 += b.bgU2 * faktor;
      a.bgIU += b.bgIU * faktor;
      a.st += b.st * faktor;
      a.fKvKv += b.fKvKv * faktor;
      a.fKvPv += b.fKvPv * faktor;
      a.fKvKvAG += b.fKvKvAG * faktor;
      a.fKvPvAG += b.fKvPvAG * faktor;
      a.erst += b.erst * faktor;
    }

    /// <summary>
    /// Builds three totals for insurer number bn: bOhneRR holds the current month, bRR holds only
    /// corrections from earlier periods, and bMitRR holds both.
    /// </summary>
    private static void buildwerte(SyroZa.Renverio renverio, Monat monat, string bn, out Bdaten bMitRR, out Bdaten bRR, out Bdaten bOhneRR, bool buknfirst)
    {
      An anNeu, anAlt;
      bMitRR = new Bdaten();
      bRR = new Bdaten();
      bOhneRR = new Bdaten();
      bMitRR.jahr = monat.jahr;
      bRR.jahr = monat.jahr;
      bOhneRR.jahr = monat.jahr;
      foreach (string pnr in monat.personen.Keys)
      {
        Person p = monat.personen[pnr];
        An an = new An(p.an);
        // For 98000006, buknfirst true keeps only persons with pgs 109 or 110 or KV character '6',
        // while false skips exactly those, so the two calls split the persons into disjoint sets.
        // The correction loop applies no such filter.
        if (bn == "98000006")
        {
          if (buknfirst)
          {
            if (!(p.an.pgs == 109 || p.an.pgs == 110 || p.an.bgs[0] == '6')) continue;
          }
        }
        if (bn == "98000006" && !buknfirst)
        {
          if (p.an.pgs == 109 || p.an.pgs == 110 || p.an.bgs[0] == '6') continue;
        }
        if (bn == an.kkasse)
        {
          muladd(renverio, monat, ref bOhneRR, an, 1);
          muladd(renverio, monat, ref bMitRR, an, 1);
        }
        // Through 2010 a person's U1/U2 are counted for bn via umlagekasse even when kkasse
        // differs.
        if (monat.jahr <= 2010 && bn == an.umlagekasse && !renverio.cert)
        {
          muladdUmlage(ref bOhneRR, an, 1);
          muladdUmlage(ref bMitRR, an, 1);
        }
        // A person whose vsw insurer is bn adds RV values through muladdVsw, independent of
        // kkasse.
        if (p.vsw != null && p.vsw.bn != null && p.vsw.bn == bn)
        {
          muladdVsw(ref bOhneRR, an, 1);
          muladdVsw(ref bMitRR, an, 1);
        }
      }
      for (int i = 0; i < renverio.monate.Count; i++)
      {
        Monat rz = renverio.monate[i];
        // Only months that isRueckZeitraum marks as correction periods for the current month are
        // scanned.
        if (renverio.isRueckZeitraum(renverio, monat, rz))
        {
          foreach (string pnr in rz.personen.Keys)
          {
            Person p = rz.personen[pnr];
            // anNeu is added and anAlt subtracted, so bMitRR minus bOhneRR equals bRR. Calculation
            // values come from the current month, not from rz.
            if (p.sucheAn(monat.monat, monat.jahr, out anNeu, out anAlt))
            {
              if (bn == anNeu.kkasse)
              {
                muladd(renverio, monat, ref bMitRR, anNeu, 1);
                muladd(renverio, monat, ref bRR, anNeu, 1);
              }
              if (bn == anAlt.kkasse)
              {
                muladd(renverio, monat, ref bMitRR, anAlt, -1);
                muladd(renverio, monat, ref bRR, anAlt, -1);
              }
              // Umlage corrections are applied only when the current month's year is 2010 or
              // earlier.
              if (monat.jahr <= 2010)
              {
                if (bn == anNeu.umlagekasse && !renverio.cert)
                {
                  muladdUmlage(ref bMitRR, anNeu, 1);
                  muladdUmlage(ref bRR, anNeu, 1);
                }
                if (bn == anAlt.umlagekasse && !renverio.cert)
                {
                  muladdUmlage(ref bMitRR, anAlt, -1);
                  muladdUmlage(ref bRR, anAlt, -1);
                }
              }
              // These corrections go to bRR and bMitRR, so bRR still equals bMitRR minus bOhneRR.
              if (p.vsw != null && p.vsw.bn != null && p.vsw.bn == bn)
              {
                muladdVsw(ref bRR, anNeu, 1);
                muladdVsw(ref bMitRR, anNeu, 1);
                muladdVsw(ref bRR, anAlt, -1);
                muladdVsw(ref bMitRR, anAlt, -1);
              }
            }
          }
        }
      }
    }
  }
}
