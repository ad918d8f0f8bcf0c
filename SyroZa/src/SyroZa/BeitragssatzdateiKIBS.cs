/*
 * Maps a KIBS record: a Beitragssatz child element, an AG_gueltig_ab date element, and the bn and
 * letzte_aenderung attributes.
 */
using System;

namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiKIBS
    {

        private string beitragssatzField;

        private System.DateTime aG_gueltig_abField;

        private uint bnField;

        private System.DateTime letzte_aenderungField;

        /// <summary>
        /// Beitragssatz is kept as text, so the serializer neither parses nor reformats it, and a
        /// null value writes no element.
        /// </summary>
        public string Beitragssatz
        {
            get
            {
                return this.beitragssatzField;
            }
            set
            {
                this.beitragssatzField = value;
            }
        }

        /// <summary>
        /// With no Specified flag, AG_gueltig_ab is always written in xs:date form, as the default
        /// DateTime when never set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime AG_gueltig_ab
        {
            get
            {
                return this.aG_gueltig_abField;
            }
            set
            {
                this.aG_gueltig_abField = value;
            }
        }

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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime letzte_aenderung
        {
            get
            {
                return this.letzte_aenderungField;
            }
            set
            {
                this.letzte_aenderungField = value;
            }
        }
    }
}
