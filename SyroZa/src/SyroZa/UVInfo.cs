using System;

namespace SyroZa
{
    /// <summary>
    /// Eine Zeile der Unfallversicherung (DBUV) einer Meldung: Gefahrtarifstelle mit Entgelt und
    /// Arbeitsstunden (beide in Hundertsteln). Ein struct, Meldearchiv2 kopiert, ändert und
    /// schreibt die Elemente zurück.
    /// </summary>
    [Serializable]
    public struct UVInfo
    {
        public string Gefahrtarifstelle;
        public string BNGefahrtarifstelle;
        public long Entgelt;
        public long Stunden;
    }
}
