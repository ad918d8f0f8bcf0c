/*
 * Maps the DFUE element nested in an ADR record. DAVBN and ASTBN are child objects that each carry
 * only a bn attribute, and two date attributes sit on DFUE itself.
 */
using System;

namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiADRDFUE
    {

        private BeitragssatzdateiADRDFUEDAVBN dAVBNField;

        private BeitragssatzdateiADRDFUEASTBN aSTBNField;

        private System.DateTime letzte_aenderungField;

        private System.DateTime gueltig_abField;

        /// <summary>
        /// A null DAVBN or ASTBN writes no element. A missing element leaves the property null
        /// after reading, so callers must check before reading bn.
        /// </summary>
        public BeitragssatzdateiADRDFUEDAVBN DAVBN
        {
            get
            {
                return this.dAVBNField;
            }
            set
            {
                this.dAVBNField = value;
            }
        }

        public BeitragssatzdateiADRDFUEASTBN ASTBN
        {
            get
            {
                return this.aSTBNField;
            }
            set
            {
                this.aSTBNField = value;
            }
        }

        /// <summary>
        /// Neither date has a Specified flag. Both attributes are always written, as the default
        /// DateTime if never set, and only the date part appears in xs:date form.
        /// </summary>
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

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime gueltig_ab
        {
            get
            {
                return this.gueltig_abField;
            }
            set
            {
                this.gueltig_abField = value;
            }
        }
    }

}
