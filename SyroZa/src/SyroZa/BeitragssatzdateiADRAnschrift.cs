/*
 * Maps one Anschrift element of the ADR record, all held as strings. Postfach, Strasse, PLZ and
 * Ort are child elements, and art is an attribute.
 */
namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiADRAnschrift
    {

        private string postfachField;

        private string strasseField;

        private string pLZField;

        private string ortField;

        private string artField;

        public string Postfach
        {
            get
            {
                return this.postfachField;
            }
            set
            {
                this.postfachField = value;
            }
        }

        public string Strasse
        {
            get
            {
                return this.strasseField;
            }
            set
            {
                this.strasseField = value;
            }
        }

        /// <summary>
        /// PLZ stays a string, so leading zeros are kept exactly as they appear in the XML.
        /// </summary>
        public string PLZ
        {
            get
            {
                return this.pLZField;
            }
            set
            {
                this.pLZField = value;
            }
        }

        public string Ort
        {
            get
            {
                return this.ortField;
            }
            set
            {
                this.ortField = value;
            }
        }

        /// <summary>
        /// A null art leaves the attribute out. A null element property likewise writes no element,
        /// and an element missing on reading leaves its property null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string art
        {
            get
            {
                return this.artField;
            }
            set
            {
                this.artField = value;
            }
        }
    }
}
