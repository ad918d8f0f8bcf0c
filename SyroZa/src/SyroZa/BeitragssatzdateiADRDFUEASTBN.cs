/*
 * Wraps the single bn attribute of the ASTBN element under DFUE. An absent attribute reads as 0,
 * and 0 is still written on output.
 */
namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiADRDFUEASTBN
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
