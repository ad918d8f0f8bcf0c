/*
 * Adds the Kurzbezeichnung child element to the partial ADR record. The XmlType namespace on the
 * other part applies here as well.
 */
using System.Xml.Serialization;

namespace SyroZa
{
    public partial class BeitragssatzdateiADR
    {
        private string kurzbezeichnungField;

        public string Kurzbezeichnung
        {
            get
            {
                return this.kurzbezeichnungField;
            }
            set
            {
                this.kurzbezeichnungField = value;
            }
        }
    }
}
