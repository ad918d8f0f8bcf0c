/*
 * Describes a client and its people as nested record classes with flat public fields: Renverio
 * holds the client number, an Fst block and a list of people, and Person holds one person's data.
 * getNMandanten reports 0 and getMandant returns null for any index. A loop from 0 to
 * getNMandanten() therefore never calls getMandant. Dispose follows the standard pattern: an
 * explicit call runs cleanup and then removes this object from finalization.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace RenverioPap
{
    public unsafe partial class Convert : IDisposable
    {
        /// <summary>
        /// One client record. personen is an untyped ArrayList, so the type of its elements is not
        /// checked when they are added.
        /// </summary>
        public class Renverio
        {
            /// <summary>
            /// A nested block of the client's settings: names, address, codes and bank fields as
            /// strings, and flags and levels as ints and a bool.
            /// </summary>
            public class Fst
            {
                public string vorsatz;
                public string name;
                public string strasse;
                public string plz;
                public string ort;
                public int bundesland;
                public string betriebsnr;
                public string stnr;
                public string auftraggeber;
                public string blz;
                public string kto;
                public string berName;
                public string berTitel;
                public string berStrasse;
                public string berPlz;
                public string berOrt;
                public int kistRegel;
                public int kistPausch;
                public int kistAntRk;
                public int umlagestufe;
                public int erstLohnfz;
                public bool lstja;
            };
            public string mandNr;
            public Fst fst;
            public ArrayList personen;
        };

        /// <summary>
        /// One person as a flat record. The numbered fields come in series: betrag, st and la run
        /// from 1 to 8, and abzug and laabz from 1 to 4. Amounts are int, and dates are kept as
        /// strings.
        /// </summary>
        public class Person
        {
            public string key;
            public string listname;
            public string nr;
            public bool gleitzone;
            public string bgs;
            public int pgs;
            public bool u1;
            public bool u2;
            public bool elterneigens;
            public bool eigenantRv;
            public string kk;
            public string kkUml;
            public string b1;
            public string b2;
            public string taetigkeit;
            public int stkl;
            public bool tabelleB;
            public int kifb;
            public int freibLtLstk;
            public int hinzurechng;
            public int religion;
            public int religionEheg;
            public int versorgFb;
            public string nationalitaet;
            public string vorname;
            public string name;
            public string strasse;
            public string plz;
            public string ort;
            public string rvnr;
            public string etin;
            public string geburtstag;
            public string eintritt;
            public string austritt;
            public string kto;
            public string blz;
            public string institut;
            public string inhaber;
            public string zweck;
            public int betrag1;
            public int betrag2;
            public int betrag3;
            public int betrag4;
            public int betrag5;
            public int betrag6;
            public int betrag7;
            public int betrag8;
            public int st1;
            public int st2;
            public int st3;
            public int st4;
            public int st5;
            public int st6;
            public int st7;
            public int st8;
            public string la1;
            public string la2;
            public string la3;
            public string la4;
            public string la5;
            public string la6;
            public string la7;
            public string la8;
            public int abzug1;
            public int abzug2;
            public int abzug3;
            public int abzug4;
            public string laabz1;
            public string laabz2;
            public string laabz3;
            public string laabz4;
        };

        private string renverio;


        /// <summary>
        /// result is fixed at 0 here, so callers always see an empty client list.
        /// </summary>
        public virtual int getNMandanten()
        {
            // The count was read from the old files by a native routine that is not here, so no
            // old client can be listed (see README).
            int result = 0;
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns null for every index, whether in range or not; it never throws for a bad index.
        /// </summary>
        public virtual Renverio getMandant(int idx)
        {
            return null;
        }

        /// <summary>
        /// cleanup runs only on an explicit Dispose. The finalizer path does nothing, since other
        /// managed objects may already be finalized by then.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                cleanup();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
