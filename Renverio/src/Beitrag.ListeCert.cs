/*
 * Builds a monthly contribution list per health-insurance fund as fixed-width text. Depending on
 * flags, it also gathers statement output for each fund, or builds, signs, encrypts and submits a
 * contribution record for each fund. kklisteAusgabeCert walks the fund numbers in kks and picks
 * the month's persons that belong to each fund. It prints their rows through druckeZeilenListe and
 * adds every row's amounts into one running total per fund, which feeds the summary block, the
 * statement and the submitted record. druckeZeilenListe reads the form's renverio and monat fields
 * rather than the arguments given to kklisteAusgabeCert, and dversenden is also read from the
 * form.
 */
#region Using directives

using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;

using System.Windows.Forms.PropertyGridInternal;

#endregion

namespace Renverio
{
    /// <summary>
    /// Summary description for Beitrag.
    /// </summary>
    public partial class Beitrag : Form
    {
        #region PrintListe
        /// <summary>
        /// Produces the list for every fund number in kks and returns it in text and rtf. If
        /// nachweis stays true, both outputs are replaced at the end by the joined statement RTF.
        /// Datensatz receives each record that is actually submitted. kks is modified, because it
        /// can gain an extra "98000006" entry.
        /// </summary>
        public void kklisteAusgabeCert(ArrayList kks, SyroZa.Renverio renverio, SyroZa.Monat monat,
            bool einzelseite, out string text, out string rtf, bool nachweis, out System.Collections.Generic.List<string> Datensatz)
        {
            // Submission and statement output exclude each other. With dversenden set, nachweis is
            // cleared, so the statement branch never runs and text and rtf end up as the plain
            // list.
            if (dversenden)
            {
                nachweis = false;
            }
            Datensatz = new System.Collections.Generic.List<string>();
            text = rtf = "";
            string ll = "\r\n";
            string bn;
            // Only the first "98000006" entry met in the second loop is printed as the
            // Minijobzentrale list. A later entry with the same number becomes an ordinary fund
            // list.
            bool once = true;
            string bnword;
            string beitragtext = "";
            // If kks holds "98000006" and at least one person of that fund is neither pgs 109/110
            // nor has a bgs starting with '6', a second "98000006" is appended. That fund then
            // gets two lists: one for mini-job persons and one for the rest.
            for (int i = 0; i < kks.Count; i++)
            {
                bnword = (string)kks[i];
                foreach (string key in monat.personen.Keys)
                {
                    SyroZa.Person ma = monat.personen[key];
                    if (bnword == ma.an.kkasse && bnword == "98000006"
                        && ma.an.pgs != 109 && ma.an.pgs != 110 && ma.an.bgs[0] != '6')
                    {
                        kks.Add("98000006");
                        // Pushing i past the end stops the outer loop after the first append, so
                        // at most one extra entry is added.
                        i = kks.Count + 20;
                        break;
                    }
                }
            }
            // This loop uses kks.Count fresh on every pass, so an entry appended by the loop above
            // is processed too.
            for (int ii = 0; ii < kks.Count; ii++)
            {
                // s is the running total for the current fund. Every printed row is added to it,
                // and it later drives the summary block, the statement and the submitted record.
                Bdaten s = new Bdaten();
                bnword = (string)kks[ii];
                string span;
                // The padding guarantees that the header strings are long enough for Remove(25).
                // For example, "Krankenkassenliste" (18 characters) plus padding is cut to exactly
                // 25 characters, which keeps the right-hand column aligned.
                string pdash = "                                                                          ";
                // A list name longer than 3 characters wins. Otherwise name1 is used, with the
                // first name appended only when that is longer than 3 characters.
                if (renverio.fst.listname != null && renverio.fst.listname.Length > 3)
                {
                    span = renverio.maName + " " + renverio.fst.listname;
                }
                else
                {
                    span = "";
                    span += renverio.fst.ma.name1;
                    if (renverio.fst.ma.vorname.Length > 3)
                        span += ", " + renverio.fst.ma.vorname;
                }
                string fname;
                // pdat supplies the month's contribution ceilings and percentage rates for the
                // rate line.
                SyroZa.ProgrammDaten pdat = new SyroZa.ProgrammDaten(renverio, monat);
                // Looking up renverio.kkassen[bnword] requires every entry of kks to be a known
                // fund number.
                fname = renverio.kkassen[bnword].adresse.name;
                bool minijobzentrale = false;
                if (bnword == "98000006" && once != false)
                {
                    fname = "Minijobzentrale" + pdash;
                    minijobzentrale = true;
                    once = false;
                }
                else
                    fname += pdash;
                string headline = "Krankenkassenliste" + pdash;
                DateTime dt = DateTime.Today;
                string date = dt.ToShortDateString();
                bn = bnword + pdash;
                // Three header lines follow, each with a 25-character left column: title, fund
                // name and fund number. Period, client and company number go on the right.
                text = text + headline.Remove(25) + "Zeitraum: " + vonbis(monat.monat, monat.jahr) + "          Datum: " + date + ll;
                text = text + fname.Remove(25) + "Mandant : " + span + ll;
                text = text + bn.Remove(25) + "Betr.-Nr: " + renverio.fst.bnr + ll;
                text = text + ll;
                text = text + "Beitragsbemessungsgrenzen  RV/AV-Beiträge  KK-Beiträge     Uml.-Prz.     Pauschal" + ll;
                text = text + "   KV/PV RV/AV/W RV/AV/O    RV    AV    PV  allg.  erm.  U1   U2   IU    RV    KV" + ll;
                // Rate line: the three ceilings are printed in the 8-wide format and the
                // percentages in the 6-wide format, below the two header lines just written.
                text = text + Gehalt.tzahl8kp(pdat.kvgrenze);
                text = text + Gehalt.tzahl8kp(pdat.rvgrenze);
                text = text + Gehalt.tzahl8kp(pdat.rvgrenzeAbw);
                text = text + Gehalt.tzahl6(pdat.rvprz);
                text = text + Gehalt.tzahl6(pdat.avprz);
                text = text + Gehalt.tzahl6(pdat.pvprz);
                // The locals are initialised because u1 is read even when umlagestufe matches no
                // case.
                int allg = 0, kvauf = 0, erh = 0, erm = 0, u11 = 0, u12 = 0, u13 = 0, u14 = 0, u2 = 0, u1 = 0;
                renverio.kkassen.getSaetze(monat.monat, monat.jahr, bnword, out allg, out kvauf, out erh,
                    out erm, out u11, out u12, out u13, out u14, out u2);
                // The column headed "U1" shows only one rate. umlagestufe picks it, from 1 to 4
                // for u11, u12, u13 and u14. Any other value leaves it at 0.
                switch (renverio.fst.umlagestufe)
                {
                    case 1:
                        u1 = u11;
                        break;
                    case 2:
                        u1 = u12;
                        break;
                    case 3:
                        u1 = u13;
                        break;
                    case 4:
                        u1 = u14;
                        break;
                }
                text = text + Gehalt.tzahl6(allg);
                text = text + Gehalt.tzahl6(erh);
                // Substring(1) drops the first character of each 6-wide field, so U1, U2 and IU
                // fit the narrower columns under "U1   U2   IU".
                text = text + Gehalt.tzahl6(u1).Substring(1);
                text = text + Gehalt.tzahl6(u2).Substring(1);
                text = text + Gehalt.tzahl6(pdat.iu).Substring(1);
                text = text + Gehalt.tzahl6(pdat.rv_pauschprz);
                text = text + Gehalt.tzahl6(pdat.kv_pauschprz) + ll;
                text = text + ll;
                // The mini-job header names the columns 6000, 0500 and 0100 because
                // druckeZeilenListe prints bg6000, bg0500 and bg0100 there for that list.
                if (minijobzentrale == false)
                    text = text + "PNr. /AG      BGS/GZ KVT AVT    KVP     AVP KV/1000 RV/0100 AV/0010 PV/0001 KV-frw." + ll;
                else
                    text = text + "PNr. /AG      BGS/GZ KVT AVT    KVP     AVP KV/6000 RV/0500 RV/0100 PV/0001 KV-frw." + ll;
                text = text + "Name /AG             RVT PVT    RVP     PVP KV/3000 RV/0300 AV/0020         PV-frw." + ll;
                text = text + "     /AN/Zul                  N-Zul   S-Zul KV/1000 RV/0100 AV/0010 PV/0001 KV-frw." + ll;
                text = text + "     /AN/Zul                          F-Zul KV/3000 RV/0300 AV/0020         PV-frw." + ll;
                text = text + "     /Uml/St                    U1P     U2P     IUP      U1      U2      IU   pauSt" + ll;
                text = text + "-----------------------------------------------------------------------------------" + ll;
                // blp and xn are reused scratch totals for the retroactive correction rows. They
                // are reset before each use.
                Bdaten blp = new Bdaten();
                Bdaten xn = new Bdaten();
                // gruppe counts printed row blocks. It is passed to printPage after each block.
                int gruppe = 3;
                foreach (string key in monat.personen.Keys)
                {
                    Bdaten blpx = new Bdaten();
                    Bdaten xnx = new Bdaten();
                    SyroZa.Person p0 = monat.personen[key];
                    // A person is skipped when all of these hold: the exit date lies after the
                    // entry date and before the report month, and kvp, rvp, avp and pvp are all
                    // zero. Example: exit in March 2023, report month May 2023, all four zero, so
                    // no row.
                    if (p0.an.austritt.Year > 2000 && (p0.an.austritt.Year < monat.jahr || (p0.an.austritt.Year == monat.jahr && p0.an.austritt.Month < monat.monat))
                        && p0.an.austritt > p0.an.eintritt && p0.an.kvp == 0 && p0.an.rvp == 0 && p0.an.avp == 0
                        && p0.an.pvp == 0)
                    { }
                    else
                    {
                        // The mini-job list takes only persons with pgs 109 or 110 or a bgs
                        // starting with '6'. Every other fund list takes only the rest.
                        if (minijobzentrale && p0.an.pgs != 109 && p0.an.pgs != 110 && p0.an.bgs[0] != '6')
                        { }
                        else if (!minijobzentrale && (p0.an.pgs == 109 || p0.an.pgs == 110 || p0.an.bgs[0] == '6'))
                            { }
                        else
                        {
                        blpx.jahr = monat.jahr;
                        if (p0.vsw != null && p0.vsw.bn != null && bnword == p0.vsw.bn && p0.an.bgs[1] == '0')
                        {
                            muladdVsw(ref blpx, p0.an, 1);
                        }
                        // Retroactive months that renverio.isRueckZeitraum accepts are printed as
                        // pairs of correction rows. The old record is entered with factor -1
                        // (reversed) and the new record with +1. Each row appears only on the list
                        // of the fund that the record names.
                        for (int mon = 0; mon < renverio.monate.Count; mon++)
                        {
                            SyroZa.Monat mp = renverio.monate[mon];
                            if (renverio.isRueckZeitraum(renverio, monat, mp))
                            {
                                // The person is looked up by the same key in the earlier month. If
                                // the person is missing from that month, no correction rows are
                                // printed.
                                SyroZa.Person pp = mp.personen[p0.key];
                                if (pp != null)
                                {
                                    SyroZa.An panNeu = null;
                                    SyroZa.An panAlt = null;
                                    // sucheAn yields the old and new record for the report month.
                                    // Rows are printed only when it returns true.
                                    if (pp.sucheAn(monat.monat, monat.jahr, out panNeu, out panAlt))
                                    {
                                        SyroZa.Person ppn = new SyroZa.Person(pp);
                                        if (bnword == panAlt.kkasse)
                                        {
                                            ppn.an = new SyroZa.An(renverio.fst.kistrk);
                                            blp = new Bdaten();
                                            // Factor -1 turns the old record's running values into
                                            // a reversal. blp.monat makes druckeZeilenListe label
                                            // the row "Mt n alt" (alt = 1).
                                            muladdlfd(ref blp, panAlt, -1);
                                            ppn.an = panAlt;
                                            blp.monat = mp.monat;
                                            druckeZeilenListe(ref text, ppn, blp, bnword, minijobzentrale, false, false, 1);
                                            // The reversal is added to the fund total, so the
                                            // totals are the net of the old and new values.
                                            mulAddBDaten(ref s, blp, 1);
                                            gruppe += 1;
                                            printPage(ref gruppe, ref text);
                                            // Second row for one-time payments. It holds muladd
                                            // scaled by -1 plus muladdlfd scaled by +1, which is
                                            // the negated difference between the two sums. The svt
                                            // values are negated to match.
                                            if (panAlt.svp_sonst > 0)
                                            {
                                                blp = new Bdaten();
                                                xn = new Bdaten();
                                                muladd(renverio, monat, ref blp, panAlt, -1);
                                                muladdlfd(ref xn, panAlt, 1);
                                                mulAddBDaten(ref blp, xn, 1);
                                                ppn.an = panAlt;
                                                blp.monat = mp.monat;
                                                blp.svtkv = ppn.an.svt_kv * -1;
                                                blp.svtrv = ppn.an.svt_rv * -1;
                                                blp.svtav = ppn.an.svt_av * -1;
                                                blp.svtpv = ppn.an.svt_pv * -1;
                                                druckeZeilenListe(ref text, ppn, blp, bnword, minijobzentrale, false, true, 1);
                                                mulAddBDaten(ref s, blp, 1);
                                                gruppe += 1;
                                                printPage(ref gruppe, ref text);
                                            }
                                        }
                                        // This mirrors the old-record block with positive sign and
                                        // the label "neu" (alt = 2). When both records name the
                                        // same fund, both rows appear on this list.
                                        if (bnword == panNeu.kkasse)
                                        {
                                            ppn.an = new SyroZa.An(renverio.fst.kistrk);
                                            blp = new Bdaten();
                                            muladdlfd(ref blp, panNeu, 1);
                                            ppn.an = panNeu;
                                            blp.monat = mp.monat;
                                            druckeZeilenListe(ref text, ppn, blp, bnword, minijobzentrale, false, false, 2);
                                            mulAddBDaten(ref s, blp, 1);
                                            gruppe += 1;
                                            printPage(ref gruppe, ref text);
                                            // The one-time row for the new record is muladd minus
                                            // muladdlfd, with the svt values taken unnegated.
                                            if (panNeu.svp_sonst > 0)
                                            {
                                                blp = new Bdaten();
                                                xn = new Bdaten();
                                                muladd(renverio, monat, ref blp, ppn.an, 1);
                                                muladdlfd(ref xn, ppn.an, -1);
                                                mulAddBDaten(ref blp, xn, 1);
                                                blp.monat = mp.monat;
                                                blp.svtkv = ppn.an.svt_kv;
                                                blp.svtrv = ppn.an.svt_rv;
                                                blp.svtav = ppn.an.svt_av;
                                                blp.svtpv = ppn.an.svt_pv;
                                                druckeZeilenListe(ref text, ppn, blp, bnword, minijobzentrale, false, true, 2);
                                                mulAddBDaten(ref s, blp, 1);
                                                gruppe += 1;
                                                printPage(ref gruppe, ref text);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Current-month row, printed only on the list of the fund named in an0.
                        // The row uses a new An built from an0 on a separate Person.
                        if (bnword == p0.an0.kkasse)
                        {
                            // nur eine Zeile
                            SyroZa.Person p0n = new SyroZa.Person(p0);
                            SyroZa.An pan1 = new SyroZa.An(p0.an0);
                            p0n.an = pan1;
                            xnx = new Bdaten();
                            // Only running values go into this row. alt = 0 leaves the month label
                            // blank.
                            muladdlfd(ref xnx, p0n.an, 1);
                            druckeZeilenListe(ref text, p0n, xnx, bnword, minijobzentrale, false, false, 0);
                            gruppe += 1;
                            printPage(ref gruppe, ref text);
                            mulAddBDaten(ref s, xnx, 1);

                            // If any of the four one-time amounts is positive, a second row prints
                            // muladd minus muladdlfd. sonst = true shows staG instead of the
                            // personnel number and blanks the name lines.
                            if (p0n.an.kvp_sons > 0 || p0n.an.rvp_sons > 0 || p0n.an.avp_sons > 0
                                || p0n.an.pvp_sons > 0)
                            {
                                blpx = new Bdaten();
                                xnx = new Bdaten();
                                muladd(renverio, monat, ref blpx, p0n.an, 1);
                                muladdlfd(ref xnx, p0n.an, -1);
                                mulAddBDaten(ref blpx, xnx, 1);
                                blpx.svtkv = p0n.an.svt_kv;
                                blpx.svtrv = p0n.an.svt_rv;
                                blpx.svtav = p0n.an.svt_av;
                                blpx.svtpv = p0n.an.svt_pv;
                                druckeZeilenListe(ref text, p0n, blpx, bnword, minijobzentrale, false, true, 0);
                                mulAddBDaten(ref s, blpx, 1);
                                gruppe += 1;
                                printPage(ref gruppe, ref text);
                            }
                        }
                        }
                    }
                }
                // The summary block passes a null person and summe = true, so druckeZeilenListe
                // prints totals and group sums from s.
                druckeZeilenListe(ref text, null, s, bnword, minijobzentrale, true, false, 0);
                text = text + ll;
                text = text + ll;
                text = text + ll;
                // At this point rtf is only a copy of the plain list. It is replaced after the
                // loop if nachweis holds.
                rtf = text;
                {
                    long textdauer = 0;
                    if (nachweis)
                    {
                        string crt;
                        string crtf;
                    // The statement for this fund uses the archive's file sequence number for the
                    // fund's wtl key and the fund total s. The last argument is true for every
                    // list except the Minijobzentrale one.
                    beitragAusgabe_cert(bnword, renverio, monat, renverio.meldearchiv.GetDateifolgenummer(false, renverio.kkassen[bnword].wtl),
                        out crt, out crtf, out textdauer, s, minijobzentrale == false);
                    // The RTF outputs of all funds are concatenated here and joined into one
                    // document after the loop.
                    beitragtext += crtf;
                    }
                
                // Versenden
                if (dversenden)
                {
                    bool vgen = false;
                    bool krnachsende = false;
                    // Checks the archive for a statement already sent for the same month, year and
                    // fund number. If one is found, the user is asked whether to resend it as a
                    // correction.
                    foreach (SyroZa.Beitragsnachweis liste in renverio.meldearchiv.Beitragsnachweise)
                    {
                        if (liste.Monat.Month == monat.monat)
                            if (liste.Monat.Year == monat.jahr)
                                if (liste.BN == bnword)
                                {
                                    vgen = true;
                                    break;
                                }
                    }
                    if (vgen)
                    {
                        if (MessageBox.Show("Für Monat " + monat.monat + "/" + monat.jahr + " wurde bereits ein Beitragsnachweis an " + bnword + " versendet. Wollen Sie diesen erneut versenden? Es wird das Korrekturkennzeichen gesetzt",
                        "Erneut versenden?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            krnachsende = true;
                        }
                        else
                        {
                            MessageBox.Show("Beitragsnachweis für Monat " + monat.monat + "/" + monat.jahr + "(KK " + bnword + ") wurde nicht erneut versandt",
                                "Kein Versand", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // This skips only the submission for this fund. Funds later in kks
                            // are still listed and submitted.
                            continue;
                        }
                    }
                    // The submitted record is built from the same fund total that was printed in
                    // the summary block.
                    Bdaten b = s;
                    SyroZa.Beitragsnachweis.Verarbeitungsmerkmal vm = 0;
                    Char textdauerchar = ' ';
                    // 'D' is used only when the total's dauer is 1. Any other value sends a blank.
                    if (b.dauer == 1) textdauerchar = 'D';
                    if (krnachsende)
                        vm = SyroZa.Beitragsnachweis.Verarbeitungsmerkmal.Korrekturnachweis;
                    else
                        vm = SyroZa.Beitragsnachweis.Verarbeitungsmerkmal.Nachweis;
                    bool echtdaten = true;
                    string annahmekasse = "<ABSENDER_BETRIEBSNUMMER>";
                    string annahmestellenschluessel = renverio.kkassen[bnword].wtl;
                    // The file sequence number is taken from the archive for the fund's wtl key.
                    int dateifolgenummer = renverio.meldearchiv.GetDateifolgenummer(false, renverio.kkassen[bnword].wtl);

                    // The period runs from the first to the last day of the report month. For
                    // example, 2/2024 gives 1 February to 29 February, because DaysInMonth returns
                    // 29. The rates come from the fund's satz for that month.
                    string btdatam = SyroZa.Beitragsnachweis.WriteBWNAC(
                        // Transferdaten
                        annahmekasse,
                        annahmestellenschluessel, // Annahmestellenschluessel
                        dateifolgenummer.ToString(), // Dateifolgenummer
                        "Musterfirma GmbH", // Name1 Absender
                        "<ABSENDER_BETRIEBSNUMMER>", // SteuerNummer
                        0,             // Version
                        "<ITSG_KUNDENNUMMER>", // ItsgPersNr
                        "<EINRICHTUNGSKENNUNG>", // EinrichtungsKennung1
                        "Musterfirma GmbH", // Name1 Absender
                        "", // Name2 Absender
                        "Musterstraße 1", // Strasse Absender
                        "Mustermann",
                        "12345",
                        "Musterstadt",
                        "0123456789", // Tel Absender
                        "kontakt@musterfirma.example", // Email Absender
                        "M", // Rechenzentrum ITSG
                        "J", // Elektronische Jahresmeldung
                        "", // RechenzentrumsWechsel
                        renverio.fst.bnr, // Firmennr.
                        bnword, // bn Beitragsnachweis
                        textdauerchar, // kurz oder lang
                        new System.DateTime(monat.jahr, monat.monat, 1), // vonDatum
                        new System.DateTime(monat.jahr, monat.monat, System.DateTime.DaysInMonth(monat.jahr, monat.monat)), // bisDatum
                        b.bg1000,
                        b.bg2000,
                        b.bg3000,
                        b.bg0001,
                        b.bg0100,
                        b.bg0300,
                        b.bg0010,
                        b.bg0020,
                        b.bgIU, // Insolvenzumlage
                        b.bgU1, // Umlage 1
                        b.bgU2, // U2
                        b.bg6000,
                        b.bg0500,
                        b.fKvKv,
                        b.fKvPv,
                        0,
                        b.st, // Steuer
                        // Absender
                        renverio.fst.ma.name1, // Name1
                        renverio.fst.ma.name2, // Name2
                        renverio.fst.ma.strasse, // Strasse
                        renverio.fst.ma.plz,
                        renverio.fst.ma.ort,
                        true,
                        renverio.kkassen[bnword].satz(monat.monat, monat.jahr).allg,
                        // umlagen
                        renverio.kkassen[bnword].satz(monat.monat, monat.jahr).erh,
                        renverio.kkassen[bnword].satz(monat.monat, monat.jahr).erm,
                        vm,
                        renverio.fst.stnr

                        );
                    
                    // If the generated record contains this fixed pattern, it is neither collected
                    // in Datensatz nor sent.
                    if (btdatam.Contains("+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000+00000000000-00000000000+00000000000+00000000000+00000000000+00000000000"))
                    { }
                    else
                    {
                    Datensatz.Add(btdatam);
                    int deinummer = renverio.meldearchiv.GetDateifolgenummer(false, renverio.kkassen[bnword].wtl);
                    // The certificate is loaded from a relative path, so it depends on the
                    // process's working directory.
                    X509Certificate2 itsgcert = new X509Certificate2("Resources\\Annahmestellen\\15451439.pem");
                    // GetTempFileName creates the file, and WriteAllBytes then replaces its
                    // contents with the signed and encrypted record.
                    var tempFilePath = Path.GetTempFileName();
                    string test = "";
                    File.WriteAllBytes(tempFilePath, Cryptography.SignAndEncrypt(btdatam, itsgcert, out test));
                    // The order record needs two lengths: the plain record's byte length and the
                    // length of the encrypted file read back from disk.
                    long btlen = SyroZa.Helpers.StringToByte(btdatam).Length;
                    long btdatlen = File.ReadAllBytes(tempFilePath).Length;

                    string btadat = SyroZa.Beitragsnachweis.CreateAuftragssatzDatei(
                        echtdaten, "BNA", bnword,
                        renverio.kkassen[bnword].wtl,
                        renverio.kkassen[bnword].physEmpf, renverio.fst.ma.email,
                        deinummer, btlen, btdatlen);
                    // The result of VersendeBeitragsnachweis only chooses between the success
                    // message and the error message. Later funds are processed either way.
                    if (renverio.meldearchiv.VersendeBeitragsnachweis(echtdaten,
                        renverio.kkassen[bnword].name, bnword, renverio.kkassen[bnword].mail,
                        renverio.kkassen[bnword].wtl, renverio.fst.bnr,
                        "GL0150", renverio.fst.ma.email, true, true, deinummer, -1, btadat, btdatam, monat))
                    {
                        MessageBox.Show("Der Beitragsnachweis der " + renverio.kkassen[bnword].name + " wurde erfolgreich übermittelt.");
                    }
                    else
                        MessageBox.Show("Es hat einen Fehler in der Übertragung gegeben. Bitte versuchen Sie den Vorgang in Kürze erneut.");
                    }
                }
                }
            }
            // With a statement requested, both outputs become the collected RTF. Replacing each
            // "}{\rtf1" junction with "\page" merges the concatenated RTF documents into one,
            // starting each fund on a new page.
            if (nachweis)
            {
                text = beitragtext;
                rtf = beitragtext;
                rtf = rtf.Replace("}{\\rtf1", "\\page");
            }
        }

        /// <summary>
        /// Appends one five-line row block plus a separator for a person, or, with summe set, the
        /// summary block with group sums and grand total. p01 must be non-null unless summe is
        /// true. alt 1 or 2 adds an "alt" or "neu" month label. sonst marks a one-time-payment row.
        /// </summary>
        private void druckeZeilenListe(ref string text, SyroZa.Person p01, Bdaten bl, string bn,
            bool minijobzentrale, bool summe, bool sonst, int alt)
        {
            string ll = "\r\n";
            string strich = "                                                                              ";
            string bnword;
            string text_s;
            // staG replaces the personnel number on one-time rows. It is " MK" when the person's
            // mk flag is set.
            string staG = "EGA";
            if (p01 != null && p01.an.mk)
                staG = " MK";
            SyroZa.ProgrammDaten pdat = new SyroZa.ProgrammDaten(renverio, monat);
            // For a bgs starting with '9' whose kvp is below the prorated ceiling, kvp is rebuilt
            // as aekv prorated over 30 days plus pkv_svpbeikg. Example: aekv 300 and pkv_svtohnekg
            // 15 give 300*15/30 = 150, plus the surcharge. One-time rows print zero instead.
            if (p01 != null && p01.an.bgs[0] == '9' && p01.an.kvp < pdat.kvgrenze * p01.an.pkv_svtohnekg / 30)
            {   //private Krankenvers
                bl.kvp = p01.an.aekv * p01.an.pkv_svtohnekg / 30;
                bl.kvp += p01.an.pkv_svpbeikg;
                if (sonst)
                    bl.kvp = 0;
                // The fourth bgs character '1' applies the same proration to pvp.
                if (p01.an.bgs[3] == '1')
                { // PV Pflicht
                    bl.pvp = p01.an.aekv * p01.an.pkv_svtohnekg / 30;
                    bl.pvp += p01.an.pkv_svpbeikg;
                    if (sonst)
                        bl.pvp = 0;
                }
            }
            // First line: personnel number (or staG) padded to 14, then bgs with "/0 " for the
            // rv/av sliding zone or "/1 " otherwise, then the right-aligned svt values.
            if (summe == false && p01 != null)
            {
                if (!sonst)
                    text = text + p01.nr.PadRight(14);
                else
                    text = text + staG.PadRight(14);
                if (p01.an.gleitzone == SyroZa.An.Gleitzone.rv || p01.an.gleitzone == SyroZa.An.Gleitzone.av)
                    bnword = p01.an.bgs + "/0 ";
                else
                    bnword = p01.an.bgs + "/1 ";
                text = text + bnword;
                bnword = "   " + bl.svtkv;
                // Prefixing three spaces and keeping the last three characters right-aligns the
                // value. For example, 30 becomes " 30". Values over three digits lose their
                // leading digits.
                bnword = bnword.Substring(bnword.Length - 3);
                text = text + bnword;
                bnword = "   " + bl.svtav;
                bnword = bnword.Substring(bnword.Length - 3);
            }
            else
                bnword = ("Summe AG" + strich).Remove(27);
            text = text + bnword;

            // The summary prints zero in the KVP and AVP columns, because per-person amounts are
            // not totalled there.
            if (summe)
                text = text + Gehalt.tzahl8kp(0);
            else
                text = text + Gehalt.tzahl8kp(bl.kvp);

            // Regular lists show the employer shares of groups 1000, 0100, 0010 and 0001 and of
            // the voluntary KV. The mini-job list shows the full bg6000, bg0500 and bg0100 amounts
            // and zeros.
            if (minijobzentrale == false)
            {
                if (summe)
                    text = text + Gehalt.tzahl8kp(0);
                else
                    text = text + Gehalt.tzahl8kp(bl.avp);
                text = text + Gehalt.tzahl8kp(bl.bg1000AG);
                text = text + Gehalt.tzahl8kp(bl.bg0100AG);
                text = text + Gehalt.tzahl8kp(bl.bg0010AG);
                text = text + Gehalt.tzahl8kp(bl.bg0001AG);
                text = text + Gehalt.tzahl8kp(bl.fKvKvAG);
            }
            else
            {
                if (summe)
                    text = text + Gehalt.tzahl8kp(0);
                else
                    text = text + Gehalt.tzahl8kp(bl.avp);
                text = text + Gehalt.tzahl8kp(bl.bg6000);
                text = text + Gehalt.tzahl8kp(bl.bg0500);
                text = text + Gehalt.tzahl8kp(bl.bg0100);
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(0);
            }       // minijobzentrale
            text = text + ll;
            // Second line: surname cut to 21 characters plus two 3-wide svt values gives the same
            // 27-character label width as the summary text.
            if (summe == false)
            {
                bnword = p01.anschrift.name1 + strich;
                if (sonst)
                    bnword = strich;
                text = text + bnword.Remove(21);
                bnword = "   " + bl.svtrv;
                text = text + bnword.Substring(bnword.Length - 3);
                bnword = "   " + bl.svtpv;
                text = text + bnword.Substring(bnword.Length - 3);
            }
            else
                text = text + ("Summe AG" + strich).Remove(27);

            if (summe)
            {
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(0);
            }
            else
            {
                text = text + Gehalt.tzahl8kp(bl.rvp);
                text = text + Gehalt.tzahl8kp(bl.pvp);
            }
            text = text + Gehalt.tzahl8kp(bl.bg3000AG);
            text = text + Gehalt.tzahl8kp(bl.bg0300AG);
            text = text + Gehalt.tzahl8kp(bl.bg0020AG);
            text = text + Gehalt.tzahl8kp(0);
            text = text + Gehalt.tzahl8kp(bl.fKvPvAG);
            text = text + ll;
            // Third line: the employee share of each group is the total minus the employer share.
            // For example, bg1000 120 and bg1000AG 70 print 50.
            if (summe)
                text = text + ("Summe AN" + strich).Substring(0, 27);
            else
            {
                bnword = p01.anschrift.vorname + strich;
                if (sonst)
                    bnword = strich;
                text = text + bnword.Remove(27);
            }

            // Night and Sunday values come from the person, so the summary prints zeros there.
            if (p01 != null)
            {
                text = text + Gehalt.tzahl8kp(p01.an.nachtsvp);
                text = text + Gehalt.tzahl8kp(p01.an.sonnsvp);
            }
            else
            {
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(0);
            }
            text = text + Gehalt.tzahl8kp(bl.bg1000 - bl.bg1000AG);
            text = text + Gehalt.tzahl8kp(bl.bg0100 - bl.bg0100AG);
            text = text + Gehalt.tzahl8kp(bl.bg0010 - bl.bg0010AG);
            text = text + Gehalt.tzahl8kp(bl.bg0001 - bl.bg0001AG);
            text = text + Gehalt.tzahl8kp(bl.fKvKv - bl.fKvKvAG);
            text = text + ll;

            if (summe)
                text = text + ("Summe AN" + strich).Substring(0, 27);
            else
            {
                // The month label appears only on correction rows. For example, "Mt 3 alt" is
                // padded and cut to 27 characters.
                bnword = "Mt " + bl.monat;
                if (alt == 1)
                    bnword = bnword + " alt" + strich;
                else if (alt == 2)
                    bnword = bnword + " neu" + strich;
                if (alt == 1 || alt == 2)
                    text = text + bnword.Substring(0, 27);
                else
                    text = text + strich.Substring(0, 27);
            }

            // Only the holiday value is taken from the person. The column before it is always
            // zero.
            if (p01 != null)
            {
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(p01.an.feiersvp);
            }
            else
            {
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(0);
            }
            text = text + Gehalt.tzahl8kp(bl.bg3000 - bl.bg3000AG);
            text = text + Gehalt.tzahl8kp(bl.bg0300 - bl.bg0300AG);
            text = text + Gehalt.tzahl8kp(bl.bg0020 - bl.bg0020AG);
            text = text + Gehalt.tzahl8kp(0);
            text = text + Gehalt.tzahl8kp(bl.fKvPv - bl.fKvPvAG);
            text = text + ll;
            if (summe)
            {
                text = text + ("Summe Uml/St" + strich).Substring(0, 27);
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(0);
            }
            else
            {
                text = text + strich.Substring(0, 27);
                if (!sonst)
                {
                    text = text + Gehalt.tzahl8kp(bl.mu1);
                    text = text + Gehalt.tzahl8kp(bl.mu1);
                }
                else
                {
                    text = text + Gehalt.tzahl8kp(0);
                    text = text + Gehalt.tzahl8kp(0);
                }
                text = text + Gehalt.tzahl8kp(bl.rvp);
            }
            // U1, U2 and IU are printed on every block. Tax appears only on the mini-job list.
            text = text + Gehalt.tzahl8kp(bl.bgU1);
            text = text + Gehalt.tzahl8kp(bl.bgU2);
            text = text + Gehalt.tzahl8kp(bl.bgIU);
            if (minijobzentrale == false)
            {
                text = text + Gehalt.tzahl8kp(0);
            }
            else
            {
                text = text + Gehalt.tzahl8kp(bl.st);
            }
            text = text + ll;

            // The summary closes with group sums and a grand total. The grand total adds all
            // group, levy, tax, voluntary KV/PV and mini-job amounts and uses the 10-wide format.
            if (summe)
            {
                text = text + "-----------------------------------------------------------------------------------" + ll;
                text = text + "Summe Gruppe 1  " + strich.Substring(0, 27);
                text_s = Gehalt.tzahl8kp(bl.bg1000);
                text_s = text_s + Gehalt.tzahl8kp(bl.bg0100);
                text_s = text_s + Gehalt.tzahl8kp(bl.bg0010);
                text_s = text_s + Gehalt.tzahl8kp(bl.bg0001);
                text_s = text_s + Gehalt.tzahl8kp(bl.fKvKv);
                text = text + text_s + ll;
                text = text + "Summe Gruppe 2/3" + strich.Substring(0, 27);
                text_s = Gehalt.tzahl8kp(bl.bg3000);
                text_s = text_s + Gehalt.tzahl8kp(bl.bg0300);
                text_s = text_s + Gehalt.tzahl8kp(bl.bg0020);
                text_s = text_s + Gehalt.tzahl8kp(0);
                text_s = text_s + Gehalt.tzahl8kp(bl.fKvPv);
                text = text + text_s + ll;
                text = text + "Summe Umlagen   " + strich.Substring(0, 27);
                text = text + Gehalt.tzahl8kp(0);
                text = text + Gehalt.tzahl8kp(bl.bgU1);
                text = text + Gehalt.tzahl8kp(bl.bgU2);
                text = text + Gehalt.tzahl8kp(bl.bgIU);
                text = text + Gehalt.tzahl8kp(0);
                text = text + ll;
                text = text + "-----------------------------------------------------------------------------------" + ll;
                text = text + "Gesamtsumme" + strich.Substring(0, 62);
                text_s = Gehalt.tzahl10kp(bl.bg1000 + bl.bg3000
                    + bl.bg0100 + bl.bg0300 + bl.bg0010 + bl.bg0020 + bl.bg0001 + bl.bgU1 + bl.bgU2 + bl.bgIU
                    + bl.st + bl.fKvKv + bl.fKvPv + bl.bg6000 + bl.bg0500);
                text = text + text_s + ll;
            }
            else
                text = text + "-----------------------------------------------------------------------------------" + ll;
        }

        /// <summary>
        /// Resets the row counter to 0 once it reaches 10. Below 10 it changes nothing, and text is
        /// left as it is.
        /// </summary>
        void printPage(ref int gruppe, ref string text)
        {
            if (gruppe >= 10)
            {
                gruppe = 0;
            }
        }
        #endregion
    }
}
