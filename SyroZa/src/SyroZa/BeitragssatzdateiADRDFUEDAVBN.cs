/*
 * Has the same single-attribute shape as the ASTBN type but stays a separate class for the DAVBN
 * element. bn is always written, as 0 if unset.
 */
namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiADRDFUEDAVBN
    {

        private uint bnField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint bn
        {
            get
            {
                return this.bnField;
            }
            set
            {
                this.bnField = value;
            }
        }
    }

}
