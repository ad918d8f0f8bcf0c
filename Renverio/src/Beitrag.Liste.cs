/*
 * Builds per-insurer contribution lists for one month, both as plain text and as RTF from the
 * kkliste.rtf template. For each key in kks, every person in monat is checked against that key.
 * Matching current-month amounts are gathered in bdw, and retroactive corrections from other
 * months are gathered in bda. Each matching person adds up to three rows: main, remainder and
 * corrections. Each row goes into the text and is inserted before the [A] marker of the RTF copy,
 * and the person's figures also feed per-insurer sums for the Summe row. The per-insurer RTF
 * copies are then concatenated and joined into one document.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using SyroZa;

namespace Renverio
{
    public partial class Beitrag : System.Windows.Forms.Form
    {
        /// <summary>
        /// kks holds the insurer keys as strings (cast below), and monat supplies the period and
        /// the persons. einzelseite makes each insurer start on a new page and suppresses the text
        /// grand total. Both outputs start empty and grow only for insurers with at least one
        /// match.
        /// </summary>
        public void kklisteAusgabe(ArrayList kks, SyroZa.Renverio renverio, Monat monat, bool einzelseite, out string text, out string rtf)
        {
            rtf = "";
            text = "";

            string rtftemplate;
            string line = "";
            string rtfrow = "";

            // The text between [A] and [O] becomes rtfrow, the pattern for one list row, and the
            // template keeps only the [A] marker; the +3 skips the three-character marker.
            // Example: "X[A]row[O]Y" gives rtfrow "row" and template "X[A]Y". If a marker is
            // missing or out of order, rtfrow stays empty and rows add nothing to the RTF.
            rtftemplate = Rtf.readTemplate("kkliste.rtf");
            int p = rtftemplate.IndexOf("[A]");
            int q = rtftemplate.IndexOf("[O]");
            if (p >= 0 && q >= 0 && q > p)
            {
                rtfrow = rtftemplate.Substring(p + 3, q - p - 3);
                rtftemplate = rtftemplate.Substring(0, p + 3) + rtftemplate.Substring(q + 3);
            }
            else
            {
                p = 0;
            }
            string rtflines;
            string v1 = "";
            string m = "";
            // gsumme adds up every insurer's total, while gssumme is overwritten with the latest
            // insurer's total; the two only differ when more than one insurer contributed a
            // nonzero total.
            long gsumme = 0;
            long gssumme = 0;

            string vers;
            string hpv;
            string rtfTemp;
            long sumbg, sumbg2, sumbgkv;
            long sumbgr, sumbgr2, sumbgrv;
            long sumbgrko;
            long summerkomu;
            long sumag, sumag2, sumagv;
            long sumbg2r, sumag2r, sumbg2rv;
            long sumbgpv, sumpvag;
            long sumbgu1, sumu1ag;
            long sumbgu2, sumu2ag;
            long sumbgiu, sumiuag;
            long summexbgu1, excbgag;
            long summebg, summebg2r, summebgkv, summebgrv, summebgav, summebg2rv, summebgpv;
            long summebgu1, summebgu2, summebgiu, summebgrko, summebgust, summebgxbu1;

            Bdaten bdw;
            Bdaten bda;
            bool found, wrfound;
            An van = null, avan = null;

            // p is reused here as the index into kks.
            p = 0;
            for (; p < kks.Count; p++)
            {
                // Each insurer starts from a fresh copy of the template, which is appended to rtf
                // only if a person matched.
                rtflines = rtftemplate;
                
                vers = (string)kks[p];
                // For key "98000006" the fourth column is labelled LSt and later filled from the
                // st fields; other keys use PV and the bg0001/fKvPv fields. " PV" carries a
                // leading space so both labels are three characters and the text header stays
                // aligned.
                if (vers == "98000006")
                {
                    rtflines = rtflines.Replace("[HPV]", "LSt");
                    hpv = "LSt";
                }
                else
                {
                    rtflines = rtflines.Replace("[HPV]", "PV");
                    hpv = " PV";
                }
                rtflines = rtflines.Replace("[Ma.Name]", renverio.fst.ma.name1);
                rtflines = rtflines.Replace("[Kk.Name]", renverio.kkassen[vers].adresse.name);
                rtflines = rtflines.Replace("[KkListe.VonBis]", "");
                rtflines = rtflines.Replace("[Zeitraum]", vonbis(monat.monat, monat.jahr));

                // Per-insurer totals are reset for each key; they feed only this insurer's Summe
                // row.
                summebg = summebg2r = 0;
                summebgkv = summebgrv = summebgav = summebg2rv = summebgpv = 0;
                summebgu1 = summebgu2 = summebgiu = 0;
                summebgrko = summebgust = summebgxbu1 = 0;

                v1 = "Krankenkassenliste: ";
                // A list name longer than three characters takes precedence over ma.name1; the
                // same rule picks pe.name over anschrift.name1 for each person.
                if (renverio.fst.listname != null && renverio.fst.listname.Length > 3)
                    v1 += renverio.fst.listname +", ";
                else
                    v1 += renverio.fst.ma.name1 +", ";
                v1 += renverio.kkassen[vers].adresse.name + ", ";
                v1 += vonbis(monat.monat, monat.jahr);
                v1 += "\r\n";
                v1 += "----------------------------------------------------------------------------------------" +
                        "\r\n";
                v1 += "                        Brutto      KV      RV      AV     " + hpv + "      U1   U2/IU     Summe" + 
                        "\r\n";
                v1 += "----------------------------------------------------------------------------------------" + 
                        "\r\n";

                // bdw and bda are allocated once per insurer, so the fields read later are zeroed
                // and jahr is set again for every person before anything is added.
                bdw = new Bdaten();
                bda = new Bdaten();
                found = false;
                wrfound = false;
                // found records whether this insurer matched anyone and gates its Summe row and
                // output. wrfound is reset per person and gates that person's rows.
                foreach (string pkey in monat.personen.Keys) 
                {
                    Person pe = monat.personen[pkey];
                    bdw.jahr = monat.jahr;
                    bda.jahr = monat.jahr;
                    bdw.bg0100 = bdw.bg0300 = bdw.bg0500 = bdw.bg1000 = bdw.bg2000 = bdw.bg3000 = bdw.bg6000 = bdw.st = 
                    bdw.bg0010 = bdw.bg0020 = bdw.bg0001 = bdw.bgU1 = bdw.bgU2 = bdw.bgIU = bdw.erst = bdw.fKvKv = bdw.fKvPv = 0L;
                    bdw.bg0100AG = bdw.bg0300AG = bdw.bg1000AG = bdw.bg2000AG = bdw.bg3000AG = bdw.bg0010AG = bdw.bg0020AG = 
                    bdw.bg0001AG = bdw.fKvKvAG = bdw.fKvPvAG = 0L;
                    bda.bg0100 = bda.bg0300 = bda.bg0500 = bda.bg1000 = bda.bg2000 = bda.bg3000 = bda.bg6000 = bda.st = 
                    bda.bg0010 = bda.bg0020 = bda.bg0001 = bda.bgU1 = bda.bgU2 = bda.bgIU = bda.erst = bda.fKvKv = bda.fKvPv = 0L;
                    wrfound = false; 
                    // A person's current month counts for this insurer in three ways: by kkasse,
                    // by umlagekasse (see the note below), or by vsw.bn when the second character
                    // of bgs is '0'. Each adds into bdw with factor 1, and more than one can
                    // apply.
                    if (vers == pe.an.kkasse)
                    {
                        muladd(renverio, monat, ref bdw, pe.an, 1);
                        found = true;
                        wrfound = true;
                    }
                    // Umlage amounts from the separate umlagekasse are added here only up to 2010,
                    // and only when renverio.cert is false.
                    if (monat.jahr <= 2010 && vers == pe.an.umlagekasse && !renverio.cert)
                    {
                        muladdUmlage(ref bdw, pe.an, 1);
                        found = true;
                        wrfound = true;
                    }
                    if (pe.vsw != null && pe.vsw.bn != null && vers == pe.vsw.bn && pe.an.bgs[1] == '0')
                    {
                        muladdVsw(ref bdw, pe.an, 1);
                        found = true;
                        wrfound = true;
                    }
                    
                    // Every month that isRueckZeitraum accepts is searched for the same person by
                    // key. sucheAn yields van and avan for monat's period; van is added with
                    // factor 1 and avan with -1, so bda ends up holding their difference for the
                    // fields that match this insurer.
                    for (int j = 0; j < renverio.monate.Count; j++)
                    {
                        Monat vm  = renverio.monate[j];
                        if (renverio.isRueckZeitraum(renverio, monat, vm))
                        {
                            Person vpe = vm.personen[pe.key];
                            if (vpe != null)
                            {
                                if (vpe.sucheAn(monat.monat, monat.jahr, out van, out avan))
                                {
                                    if (vers == van.kkasse)
                                    {
                                        muladd(renverio, monat, ref bda, van, 1);
                                        found = true;
                                        wrfound = true;
                                    }
                                    if (vers == avan.kkasse)
                                    {
                                        muladd(renverio, monat, ref bda, avan, -1);
                                        found = true;
                                        wrfound = true;
                                    }
                                    	
                                    if (vers == van.umlagekasse)
                                    {
                                        muladdUmlage(ref bda, van, 1);
                                        found = true;
                                        wrfound = true;
                                    }
                                    if (vers == avan.umlagekasse)
                                    {
                                        muladdUmlage(ref bda, avan, -1);
                                        found = true;
                                        wrfound = true;
                                    }

                                    // This test uses the current person's vsw.bn, not the one from
                                    // vm, and applies both van and avan.
                                    if (pe.vsw != null && pe.vsw.bn != null && pe.vsw.bn == vers)
                                    {
                                        muladdVsw(ref bda, van, 1);
                                        muladdVsw(ref bda, avan, -1);
                                        found = true;
                                        wrfound = true;
                                    }
                                }
                            }
                        } // RückZeitraum
                    }

                    // A person matched only through corrections still gets a main row; its bdw
                    // figures are then all zero.
                    if (wrfound)
                    {
                        // Kranken
                        sumbg = bdw.bg1000 + bdw.bg2000 + bdw.bg3000 + bdw.bg6000 + bdw.fKvKv;
                        // sumbg - sumbg2 equals the AG fields plus all of bg6000, and that goes
                        // into the main row's KV; sumbg2 is the remainder. Example: bg1000=500,
                        // bg1000AG=250, rest zero gives sumbg 500, sumbg2 250, main row KV 250,
                        // remainder row KV 250.
                        sumbg2 = sumbg - bdw.bg1000AG - bdw.bg2000AG - bdw.bg3000AG - bdw.bg6000 - bdw.fKvKvAG;
                        sumbgr = bdw.bg0100 + bdw.bg0300 + bdw.bg0500;
                        // Same split for the RV group: the AG parts plus all of bg0500 go to the
                        // main row.
                        sumbgr2 = sumbgr - bdw.bg0100AG - bdw.bg0300AG - bdw.bg0500;

                        // The RV group is also kept as bg0100+bg0300 and bg0500 separately; the
                        // Summe row uses them for key "98000006" and for [RV1].
                        sumbgrko = bdw.bg0100 + bdw.bg0300;
                        summerkomu = bdw.bg0500;

                        // AV and the bg0001/fKvPv group are split into main and remainder parts in
                        // the same way as KV and RV.
                        sumag = bdw.bg0010 + bdw.bg0020;
                        sumag2 = sumag - (bdw.bg0010AG + bdw.bg0020AG);
                        sumbg2r = bdw.bg0001 + bdw.fKvPv;
                        sumag2r = sumbg2r - (bdw.bg0001AG + bdw.fKvPvAG);
                        // LSt, U1, U2 and IU values are taken whole, without an AG split.
                        sumbgpv = bdw.st;
                        sumbgu1 = bdw.bgU1;
                        sumbgu2 = bdw.bgU2;
                        sumbgiu = bdw.bgIU;
                        // summexbgu1 starts as the raw erst value and is rescaled only in the
                        // remainder row and in the correction step.
                        summexbgu1 = bdw.erst;
                        rtfTemp = rtfrow;
                        
                        m = "";
                        if (pe.name != null && pe.name.Length > 3)
                            m = pe.name;
                        else
                            m = pe.anschrift.name1;
                        rtfTemp = rtfTemp.Replace("[Name]", m);
                        // Text row layout: name padded to 20, Brutto 10, then six 8-wide columns
                        // (KV, RV, AV, PV/LSt, U1, U2) and Summe 10.
                        line = m.PadRight(20);
                        rtfTemp = rtfTemp.Replace("[Brutto]", Gehalt.zahl10(pe.an.calcBrutto));
                        line += Gehalt.zahl10(pe.an.calcBrutto).PadLeft(10);
                        rtfTemp = rtfTemp.Replace("[BGS]", pe.an.bgs);
                        
                        rtfTemp = rtfTemp.Replace("[RVBrutto]", Gehalt.zahl10(pe.an.rvp));
                        rtfTemp = rtfTemp.Replace("[KV]",       Gehalt.zahl10(sumbg-sumbg2));
                        line += Gehalt.zahl8kp(sumbg - sumbg2).PadLeft(8);
                        rtfTemp = rtfTemp.Replace("[RV]",       Gehalt.zahl10(sumbgr - sumbgr2));
                        line += Gehalt.zahl8kp(sumbgr - sumbgr2).PadLeft(8);
                        rtfTemp = rtfTemp.Replace("[AV]",       Gehalt.zahl10(sumag-sumag2));
                        line += Gehalt.zahl8kp(sumag - sumag2).PadLeft(8);
                        if (vers == "98000006")
                        {
                            rtfTemp = rtfTemp.Replace("[PV]",   Gehalt.zahl10(sumbgpv));
                            line += Gehalt.zahl8kp(sumbgpv).PadLeft(8);
                        }
                        else
                        {
                            rtfTemp = rtfTemp.Replace("[PV]",   Gehalt.zahl8kp(sumbg2r-sumag2r));
                            line += Gehalt.zahl8kp(sumbg2r - sumag2r).PadLeft(8);
                        }
                        
                        rtfTemp = rtfTemp.Replace("[U1]",       Gehalt.zahl8kp(sumbgu1));
                        line += Gehalt.zahl8kp(sumbgu1).PadLeft(8);
                        rtfTemp = rtfTemp.Replace("[U2]",       Gehalt.zahl8kp(sumbgu2));
                        line += Gehalt.zahl8kp(sumbgu2).PadLeft(8);
                        // If the remainder parts, erst and bgIU add up to zero, the person fits on
                        // one row and Summe is printed here. Otherwise Summe is left blank and
                        // printed on the remainder row.
                        if ( 0 == (sumbg2+sumbgr2+sumag2+sumag2r+bdw.erst+bdw.bgIU) )
                        {
                            rtfTemp = rtfTemp.Replace("[Summe]",  Gehalt.zahl10kp(sumbg+sumbgr+sumag+sumbg2r+sumbgpv+sumbgu1+sumbgu2));
                            line += Gehalt.zahl10(sumbg+sumbgr+sumag+sumbg2r+sumbgpv+
                                sumbgu1 + sumbgu2).PadLeft(10);
                        }
                        else
                        {
                            rtfTemp = rtfTemp.Replace("[Summe]", "");
                        }
                        line += "\n";
                        // The row is inserted before [A] and [A] is put back after it, so each
                        // following row lands after the previous one; the final marker is removed
                        // before the Summe row is filled.
                        rtflines = rtflines.Replace("[A]", rtfTemp+"[A]");
                        if ( 0 != (sumbg2+sumbgr2+sumag2+sumag2r+bdw.erst+bdw.bgIU) )
                        {
                            // The remainder row has blank name, Brutto, BGS and RVBrutto. In the
                            // text it follows the "\n" added above, starting with 20 spaces.
                            rtfTemp = rtfrow;
                            rtfTemp = rtfTemp.Replace("[Name]", m = "");
                            line += m.PadLeft(20);
                            m = "";
                            rtfTemp = rtfTemp.Replace("[Brutto]", "");
                            line += m.PadLeft(10);
                            m = "";
                            rtfTemp = rtfTemp.Replace("[BGS]", "");
                            rtfTemp = rtfTemp.Replace("[RVBrutto]", "");
                        
                            rtfTemp = rtfTemp.Replace("[KV]",       Gehalt.zahl10(sumbg2));
                            line += Gehalt.zahl8kp(sumbg2).PadLeft(8);
                            rtfTemp = rtfTemp.Replace("[RV]",       Gehalt.zahl10(sumbgr2));
                            line += Gehalt.zahl8kp(sumbgr2).PadLeft(8);
                            rtfTemp = rtfTemp.Replace("[AV]",       Gehalt.zahl10(sumag2));
                            line += Gehalt.zahl8kp(sumag2).PadLeft(8);
                            rtfTemp = rtfTemp.Replace("[PV]",       Gehalt.zahl8kp(sumag2r));
                            line += Gehalt.zahl8kp(sumag2r).PadLeft(8);

                            // Anpassung auf gesetzlichen Umlagesatz
                            summexbgu1 = summexbgu1 * (long)getErst(renverio, monat, renverio.kkassen[vers]) 
                                       * -1L / 10000L;
                            rtfTemp = rtfTemp.Replace("[U1]", Gehalt.zahl8kp(summexbgu1));
                            line += Gehalt.zahl8kp(summexbgu1).PadLeft(8);

                            rtfTemp = rtfTemp.Replace("[U2]", Gehalt.zahl8kp(sumbgiu));
                            line += Gehalt.zahl8kp(sumbgiu).PadLeft(8);

                            // sumbg, sumbgr and the others still hold the full values, so this
                            // Summe covers both rows plus the rescaled erst and bgIU.
                            rtfTemp = rtfTemp.Replace("[Summe]", Gehalt.zahl10(sumbg + sumbgr + sumag + sumbg2r
                                                                + sumbgpv + sumbgu1 + sumbgu2 +
                                                                summexbgu1 + sumbgiu));
                            line += Gehalt.zahl10(sumbg + sumbgr + sumag + sumbg2r + sumbgpv +
                                sumbgu1 + summexbgu1 + sumbgu2 + sumbgiu).PadLeft(10);
                            rtflines = rtflines.Replace("[A]", rtfTemp+"[A]");
			            }
                        // Corrections are folded in only after the main and remainder rows are
                        // written. Each chained assignment keeps the bda part alone (sumbgkv and
                        // so on) for the correction row, while the running value grows to include
                        // it for the per-insurer totals.
                        sumbg += sumbgkv = bda.bg1000 + bda.bg2000 + bda.bg3000 + bda.bg6000 + bda.fKvKv;
                        sumbgr += sumbgrv = bda.bg0100 + bda.bg0300 + bda.bg0500;
                        sumag += sumagv = bda.bg0010 + bda.bg0020;
                        
                        sumbg2r += sumbg2rv = bda.bg0001 + bda.fKvPv;
                        sumbgpv += sumpvag = bda.st;
                        
                        sumbgu1 += sumu1ag = bda.bgU1;
                        sumbgu2 += sumu2ag = bda.bgU2;
                        sumbgiu += sumiuag = bda.bgIU;

                        sumbgrko += bda.bg0100 + bda.bg0300;

                        summerkomu += bda.bg0500;
                        
                        // The erst correction is rescaled the same way as above, while excbgag
                        // keeps the raw bda.erst for the nonzero test below.
                        summexbgu1 += (excbgag = bda.erst) * (long)getErst(renverio, monat, renverio.kkassen[vers])
                                       * -1L / 10000L;

                        // The correction row appears only if some bda part is nonzero; in the text
                        // it starts on a new line.
                        if (sumbgkv != 0 || sumbgrv != 0 || sumagv != 0 || sumbg2rv != 0 || sumu1ag != 0 ||
                            sumu2ag != 0 || excbgag != 0 || sumpvag != 0)
                        {
                            rtfTemp = rtfrow;

                            line += "\r\n";
                            rtfTemp = rtfTemp.Replace("[Name]", m = "  Korr. Vormonate");
                            line += m.PadRight(20);
                            m = "";
                            rtfTemp = rtfTemp.Replace("[Brutto]", "");
                            line += m.PadLeft(10);
                            rtfTemp = rtfTemp.Replace("[BGS]", "");
                            rtfTemp = rtfTemp.Replace("[RVBrutto]", "");
                            rtfTemp = rtfTemp.Replace("[KV]",      Gehalt.zahl10(sumbgkv));
                            line += Gehalt.zahl8kp(sumbgkv).PadLeft(8);

                            rtfTemp = rtfTemp.Replace("[RV]",      Gehalt.zahl10(sumbgrv));
                            line += Gehalt.zahl8kp(sumbgrv).PadLeft(8);

                            rtfTemp = rtfTemp.Replace("[AV]",      Gehalt.zahl10(sumagv));
                            line += Gehalt.zahl8kp(sumagv).PadLeft(8);
                            // The PV/LSt column follows the same key rule as the header: st for
                            // "98000006", the bg0001/fKvPv group otherwise.
                            if (vers == "98000006")
                            {
                                rtfTemp = rtfTemp.Replace("[PV]",  Gehalt.zahl10(sumpvag));
                                line += Gehalt.zahl8kp(sumpvag).PadLeft(8);
                            }
                            else
                            {
                                rtfTemp = rtfTemp.Replace("[PV]",  Gehalt.zahl8kp(sumbg2rv));
                                line += Gehalt.zahl8kp(sumbg2rv).PadLeft(8);
                            }
                            rtfTemp = rtfTemp.Replace("[U1]",      Gehalt.zahl8kp(sumu1ag));
                            line += Gehalt.zahl8kp(sumu1ag).PadLeft(8);
                            rtfTemp = rtfTemp.Replace("[U2]",      Gehalt.zahl8kp(sumu2ag));
                            line += Gehalt.zahl8kp(sumu2ag).PadLeft(8);
                            rtfTemp = rtfTemp.Replace("[IU]",      Gehalt.zahl8kp(sumiuag));
                            line += Gehalt.zahl8kp(sumiuag).PadLeft(8);


                            rtfTemp = rtfTemp.Replace("[Summe]",   Gehalt.zahl10(sumbgkv + 
                                            sumbgrv + sumagv + sumbg2rv + sumpvag + sumu1ag + sumu2ag + sumiuag));
                            line += Gehalt.zahl10(sumbgkv + sumbgrv + sumagv + sumbg2rv + sumpvag +
                                sumu1ag + sumu2ag + sumiuag).PadLeft(10);

                            rtflines = rtflines.Replace("[A]", rtfTemp+"[A]");


                        }
                        
                        // Brutto and rvp come from pe.an only, while the contribution sums include
                        // bda corrections and the rescaled erst.
                        summebg += pe.an.calcBrutto;
                        summebg2r += pe.an.rvp;
                        summebgkv += sumbg;
                        summebgrv += sumbgr;
                        summebgav += sumag;
                        summebg2rv += sumbg2r;
                        summebgpv += sumbgpv;
                        summebgu1 += sumbgu1;
                        summebgu2 += sumbgu2;
                        summebgiu += sumbgiu;
                        summebgrko += sumbgrko;
                        summebgust += summerkomu;
                        summebgxbu1 += summexbgu1;
                        
                        // The person's text rows, including the remainder and correction rows, are
                        // appended as one block.
                        v1 += line + "\r\n";

                     }
                }
                // An insurer with no match adds nothing to either output.
                if (found)
                {
                    line = "----------------------------------------------------------------------------------------" +
                        "\r\n";
                    
                    // Each row is already filled, so the replacements below only reach the
                    // placeholders of the template outside the row pattern.
                    rtflines = rtflines.Replace("[A]","");
                    
                    rtflines = rtflines.Replace("[Name]", "Summe");
                    m = "Summe";
                    line += m.PadRight(20);
                    rtflines = rtflines.Replace("[Brutto]", Gehalt.zahl10(summebg));
                    line += Gehalt.zahl10(summebg).PadLeft(10);
                    rtflines = rtflines.Replace("[BGS]", "");
                    rtflines = rtflines.Replace("[RVBrutto]", Gehalt.zahl10(summebg2r));
                    
                    rtflines = rtflines.Replace("[KV]",      Gehalt.zahl10(summebgkv));
                    line += Gehalt.zahl8kp(summebgkv).PadLeft(8);
                    // For "98000006" the RV total shows only the bg0100+bg0300 part, and the
                    // bg0500 part is printed separately as [RV1]; other keys show the full RV
                    // total.
                    if (vers == "98000006")
                    {
                        rtflines = rtflines.Replace("[RV]",  Gehalt.zahl10(summebgrko));
                        line += Gehalt.zahl8kp(summebgrko).PadLeft(8);
                    }
                    else
                    {
                        rtflines = rtflines.Replace("[RV]",  Gehalt.zahl10(summebgrv));
                        line += Gehalt.zahl8kp(summebgrv).PadLeft(8);
                    }
                    rtflines = rtflines.Replace("[AV]",      Gehalt.zahl10(summebgav));
                    line += Gehalt.zahl8kp(summebgav).PadLeft(8);

                    if (vers == "98000006")
                    {
                        rtflines = rtflines.Replace("[PV]",  Gehalt.zahl10(summebgpv));
                        line += Gehalt.zahl8kp(summebgpv).PadLeft(8);
                    }
                    else
                    {
                        rtflines = rtflines.Replace("[PV]",  Gehalt.zahl8kp(summebg2rv));
                        line += Gehalt.zahl8kp(summebg2rv).PadLeft(8);
                    }
                    // The U1 total includes the rescaled erst amounts.
                    rtflines = rtflines.Replace("[U1]",      Gehalt.zahl8kp(summebgu1 + summebgxbu1));
                    line += Gehalt.zahl8kp(summebgu1 + summebgxbu1).PadLeft(8);
                    rtflines = rtflines.Replace("[U2]",      Gehalt.zahl8kp(summebgu2));
                    line += Gehalt.zahl8kp(summebgu2).PadLeft(8);

                    // summebgu2 is reused to hold this insurer's grand total, so this assignment
                    // must stay after the U2 column has been written from it.
                    rtflines = rtflines.Replace("[Summe]",   Gehalt.zahl10(summebgu2 = 
                                                        summebgkv+summebgrv+summebgav+summebg2rv+summebgpv+
                                                        summebgu1+summebgxbu1+summebgu2+summebgiu));
                    line += Gehalt.zahl10(summebgu2).PadLeft(10);
                    line += "\r\n";
                    // The padding skips the name, Brutto and KV columns (20+10+8) so RV1 falls
                    // under RV. The next padding skips AV, PV and U1 (3×8) so IU falls under U2.
                    line += "                                      ";
                    rtflines = rtflines.Replace("[RV1]", Gehalt.zahl8kp(summebgust));
                    line += Gehalt.zahl8kp(summebgust).PadLeft(8);
                    line += "                        ";
		            rtflines = rtflines.Replace("[IU]", Gehalt.zahl8kp(summebgiu));
                    line += Gehalt.zahl8kp(summebgiu).PadLeft(8);
                    v1 = v1 + line + "\r\n\r\n";
                    rtf += rtflines;
                    text += v1;
                    // gssumme keeps only the latest insurer's total, while gsumme keeps the
                    // running total over all insurers.
                    gssumme = summebgu2;
                    gsumme += summebgu2;
                }
            }
            // "\r\nGesamtsumme" holds 11 visible characters, so padding to 77 ends the grand total
            // at column 88.
            if (!einzelseite)
                if (gsumme != gssumme)
                {

                    text += "----------------------------------------------------------------------------------------" +
                        "\r\n";
                    text += "\r\nGesamtsumme" + Gehalt.zahl10(gsumme).PadLeft(77);
                }
            // With fewer than ten characters of RTF, no insurer produced output, and a plain
            // message replaces the RTF.
            if (rtf.Length < 10)
            {
                rtf = "Keine Beiträge für die gewählte Krankenkasse";
            }

            // Each appended template copy is its own RTF document. Replacing "}{\rtf1" where one
            // copy ends and the next begins merges them into one document, either with a page
            // break per insurer or as one continuous list.
            if (einzelseite)
            {
                rtf = rtf.Replace("}{\\rtf1", "\\page");
            }
            else
            {
                rtf = rtf.Replace("}{\\rtf1", "");
            }
        }
    }
}
