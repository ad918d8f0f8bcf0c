using System;

namespace SyroZa
{
    /// <summary>
    /// Ein Gehaltsposten eines An: Betrag zu einer Lohnart, bei Stundenlohn auch Stunden und
    /// Stundenlohn. Beträge in Cent. An hält 8 Bezüge und 4 Abzüge (An.initGehaltsposten).
    /// </summary>
    [Serializable]
    public class Gehaltsposten
    {
        public long betrag;
        /// <summary>
        /// Schlüssel in renverio.lohnarten; 0 heißt keine Lohnart.
        /// </summary>
        public int lohnart;
        public long stAnz;
        public long stLohn;
        public Lohnart.Typ typ;

        /// <summary>
        /// The names 003 compares typ with; they stand for Lohnart.Typ values.
        /// </summary>
        public static class Kategorie
        {
            public const Lohnart.Typ bezug = Lohnart.Typ.Bezug;
        }
        public static class Typ
        {
            public const Lohnart.Typ AGRVUmlage = Lohnart.Typ.AGRVUmlage;
        }

        public Gehaltsposten(Lohnart.Typ typ)
        {
            this.typ = typ;
        }

        public Gehaltsposten(Gehaltsposten g)
        {
            betrag = g.betrag;
            lohnart = g.lohnart;
            stAnz = g.stAnz;
            stLohn = g.stLohn;
            typ = g.typ;
        }
    }
}
