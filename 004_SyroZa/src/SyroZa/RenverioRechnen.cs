using System;

namespace SyroZa
{
    /// <summary>
    /// Field of the person's standard values that Renverio.aktualisierePStd brings up to date.
    /// </summary>
    public enum PStandardFeld { ANZ_PAUSCHRAUS_KALENDER, ANZ_PAUSCHN_ANKALEND, ANZ_HINZUVAUFWEN_KALEND }

    /// <summary>
    /// Compile stubs of the calculating members of Renverio, with the signatures their callers
    /// use; the payroll calculation (issue 4) replaces this file.
    /// </summary>
    public partial class Renverio
    {
        public long berechnungssumme;
        public string berechnungs_pnr;
        public int berechnungs_lakey;
        public int berechnungs_monat;

        public void monatNeuberechnen(Monat monat) { }
        public void monatPersonNeuberechnen(Monat monat, Person p) { }
        public void calcLohnliste(Person p, out An[] lohnliste, out An[] rueckliste) { lohnliste = new An[0]; rueckliste = new An[0]; }
        public long calcUvPflichtig(An an) { return 0; }
        public void getBMG(An an, int art) { }
        public void getRueckAn(Renverio renverio, Person p, Monat monat, out An rueck, out An vor, out string key) { rueck = p.an; vor = p.an; key = p.key; }
        public bool isRueckZeitraum(Renverio renverio, Monat monat, Monat aktMonat) { return false; }
        public void getLohnartTags(An an, out long t1, out long t2, out long t3, out long t4, out long t5, out long t6, out long t7) { t1 = t2 = t3 = t4 = t5 = t6 = t7 = 0; }
        public bool isAnIdentisch(An a, An b) { return false; }
        public void aktualisierePStd(Monat monat, Person p, out bool geaendert, PStandardFeld feld) { geaendert = false; }
        public int getUmlagestufe(Monat monat, Person p, string kkasse) { return 0; }
        public void SvTage2011(Monat monat, ref Person p) { }
        public bool getUnterbrechung(Monat monat, Person p, ref DateTime unterbr, ref int grund, ref DateTime wiederauf, ref DateTime von, ref DateTime bis) { return false; }
        public void getUnterbrechung2010(Monat monat, Person p, ref DateTime unterbr, ref int grund) { }
        public bool getUnterbrkrank(An an) { return false; }
        public void getFehlzeitenListe(Person p, Monat monat, ref string liste, bool rtf, ref int tage) { }
        public string pruefeFehlzeit(Monat monat, Person p, ref int grund) { return ""; }
        public void pruefeFehlzeitFM(Monat monat, Person p, ref string meldung) { }
        public void setEndeFZ(An an) { }
        public void IstInPause(Person p, Monat monat, ref int inPause, ref int grund, bool isRR) { }
    }
}
