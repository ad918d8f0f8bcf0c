/*
 * Keeps a mandant file's months as a chronological list of Monat objects, each with its own
 * Personen collection. neu only appends the month right after the last one, so list order is
 * calendar order and the last entry (letzter) is the current month. The lookup methods find a
 * month by comparing jahr and monat values, not by reference, then step to a neighbour by list
 * index. Deletion trims either the end (current month, rolling back each person's An) or the front
 * (oldest month or oldest year).
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SyroZa
{
    [Serializable]
    public class Monat
    {
        public readonly int jahr;
        public readonly int monat;
        public Personen personen;
        
        public Monat(int jahr, int monat)
        {
            this.jahr = jahr;
            this.monat = monat;
            personen = new Personen();
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", BC.StrFn.RightAligned("00" + monat.ToString(), 2), BC.StrFn.RightAligned("00" + jahr.ToString(), 2)); 
        }
    }

    [Serializable]
    public class Monate : Target
    {
        /// <summary>
        /// liste aller monate in diese mitarbeiter-datei
        /// </summary>
        ArrayList monate;

        /// <summary>
        /// The parent is stored in the field inherited from Target; enroll is overridden with an
        /// empty body, so commands sent to this node have no effect.
        /// </summary>
        public Monate(Target parent)
        {
            this.parent = parent;
            monate = new ArrayList();
        }

        public override void enroll(Command command)    
        {
        }

        /// <summary>
        /// der letzte Monat, in dem neue ANs entstehen können, also i.d.R. der aktuelle Monat, falls im Mandanten monate existieren
        /// </summary>
        public Monat letzter
        { 
            get
            {
                if (monate.Count > 0)
                    return (Monat) monate[monate.Count - 1];
                else
                    return null;
            }
        }

        /// <summary>
        /// der Monat mit dem angegebenen Index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public Monat this[int idx]
        {
            get
            {
                return (Monat) monate[idx];
            }
        }

        public int Count
        {
            get { return monate.Count; }
        }

        /// <summary>
        /// einen neuen Monat anlegen, falls möglich. 
        /// </summary>
        /// <param name="jahr"></param>
        /// <param name="monat"></param>
        /// <returns></returns>
        public Monat neu(int jahr, int monat)
        {
            // Months are compared as jahr*12+monat. Example: letzter is year 10, month 12, giving
            // 120+12+1 = 133; a new year 11, month 1 gives 132+1 = 133, so it is accepted. Any gap
            // or repeat throws. An empty list accepts any month.
            if (letzter != null && letzter.jahr * 12 + letzter.monat + 1 != jahr * 12 + monat)
                throw new Exception(string.Format("Monate.neu : Aktueller Monat ist {0}/{1}. Daher neuer Monat {2}/{3} unzulässig.",
                                    letzter.monat, letzter.jahr, monat, jahr));

            monate.Add(new Monat(jahr, monat));

            return (Monat) monate[monate.Count - 1];
        }

        public Monat aktmonatLoeschen()
        {
            Monat vm;
            // Month and year are captured before removal, because after Remove the letzter
            // property refers to the new last month.
            int mon = letzter.monat;
            int jahr = letzter.jahr;

            monate.Remove(letzter);
            // The new last month is returned. With only one month in the list, index -1 throws
            // here.
            vm = (Monat)monate[monate.Count - 1];
            
            foreach (Monat monat in monate)
            {
                foreach (string key in monat.personen.Keys)
                {
                    Person p = monat.personen[key];

                    // Only persons whose current An belongs to the removed month are touched;
                    // other persons keep their An.
                    if (p.an.monat == mon && p.an.jahr == jahr)
                    {
                        // The fallback An is looked up before removeAn, using the month currently
                        // being iterated, so it is still available afterwards.
                        An anAlt = p.sucheAnAlt(monat.monat, monat.jahr);

                        p.removeAn(mon, jahr);

                        try
                        {
                            // Reading p.an is only a probe. If the getter throws after the
                            // removal, the person has no current An left, and the fallback found
                            // above is assigned instead.
                            var dummy = p.an;
                        }
                        catch
                        {
                            p.an = anAlt;
                        }
                    }
                }

            }

            return vm;
        }

        public Monat altmonatLoeschen()
        {
            /* lösche den ersten monat (der älteste monat), außer er liegt im selben jahr wie der aktuelle monat
             */
            Monat akt = (Monat)monate[monate.Count - 1];
            Monat amon = (Monat)monate[0];

            // When nothing is removed, the oldest month is returned; after a removal, the current
            // month is returned. The caller can tell the two cases apart by the result.
            if (akt.jahr == amon.jahr)
                return amon;

            monate.RemoveAt(0);

            return akt;
        }

        public Monat altjahrLoeschen()
        {
            /* lösche alle monate des ältesten jahres, außer es liegt höchstens 7 jahre vor dem aktuellen jahr
             */
            Monat akt = (Monat)monate[monate.Count - 1];
            Monat amon = (Monat)monate[0];
            int jahr;

            // Example: current year 20 and oldest year 13 gives 13 <= 13, so nothing is removed.
            // With oldest year 12, every month of year 12 is removed.
            if (akt.jahr - 7 <= amon.jahr)
                return amon;

            jahr = amon.jahr;
            // The loop always stops before the list is empty, because the last month belongs to a
            // later year than the one being removed.
            while (true)
            {
                amon = (Monat)monate[0];
                if (amon.jahr != jahr)
                    break;

                monate.RemoveAt(0);
            }

            return akt;
        }

        /// <summary>
        /// isVormonat and vormonat work the same way: they return the month before the matching
        /// one, or null if the match is the first month or no match exists.
        /// </summary>
        public Monat isVormonat(Monat monat)
        {
            for (int i = 0; i < monate.Count; i++)
                if (this[i].monat == monat.monat && this[i].jahr == monat.jahr)
                {
                    if (i > 0)
                        return this[i - 1];
                }

            return null;
        }

        public Monat vormonat(Monat monat)
        {
            for (int i = 0; i < monate.Count; i++)
                if (this[i].monat == monat.monat && this[i].jahr == monat.jahr)
                {
                    if (i > 0)
                        return this[i - 1];
                }

            return null;
        }

        public Monat folgemonat(Monat monat)
        {
            try
            {
                for (int i = 0; i < monate.Count; i++)
                    if (this[i].monat == monat.monat && this[i].jahr == monat.jahr)
                        return this[i + 1];
            }
            catch
            {
                throw new Exception(string.Format("Monate.folgemonat : Folgemonat von {0}/{1} existiert nicht in dieser Mandantendatei.", monat.monat, monat.jahr));
            }

            return null;
        }

        public Monat getAktmonat(int jahr, int monat)
        {
            try
            {
                for (int i = 0; i < monate.Count; i++)
                    if (this[i].monat == monat && this[i].jahr == jahr)
                        return this[i];
            }
            catch
            {
                throw new Exception(string.Format("Monate.getAktmonat : Akt. Monat von {0}/{1} existiert nicht in dieser Mandantendatei.", monat, jahr));
            }

            return null;
        }

        public void folgemonatPerson(Monat monat, Person p, out Monat fm, out Person fp)
        {
            fm = null;
            fp = null;

            // The bound Count - 1 means the last month never matches, so fm and fp stay null for
            // it; fm is set only when a following month exists.
            for (int i = 0; i < monate.Count - 1; i++)
            if (this[i].monat == monat.monat && this[i].jahr == monat.jahr )
            {
                if (monate.Count > 1)
                {
                    fm = this[i + 1];
                    try
                    {
                        // Any failure to look up the person in the following month, such as a
                        // missing key, leaves fp null while fm stays set.
                        fp = fm.personen[p.key];
                    }
                    catch
                    {
                        fp = null;
                    }
               }
        }
        }

        public void vormonatPerson(Monat monat, Person p, out Monat vm, out Person vp)
        {
            vm = null;
            vp = null;

            for (int i = 0; i < monate.Count; i++)
                if (this[i].monat == monat.monat && this[i].jahr == monat.jahr)
                {
                    // The first month has no predecessor, so vm and vp stay null for it, just as
                    // they do when no month matches.
                    if (i > 0)
                    {
                        if (monate.Count > 1)
                        {
                            vm = this[i - 1];
                            try
                            {
                                vp = vm.personen[p.key];
                            }
                            catch
                            {
                                vp = null;
                            }
                        }
                    }
                }
        }
    }
}
