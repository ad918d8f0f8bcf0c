/*
 * Holds one ADR record of the "beitragssatz" XML namespace for XmlSerializer. The string
 * properties become child elements, the two arrays become repeated Anschrift and Kontodaten
 * elements, and DFUE nests one child object. The number and date properties become attributes, and
 * three of these attributes are optional. Each optional attribute is paired with a bool flag that
 * the serializer reads before writing and sets after reading. The class is partial, so
 * Kurzbezeichnung, declared in the other part, takes part in the same mapping.
 */
using System;

namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiADR
    {
        private string name1Field;

        private string name2Field;

        private string name3Field;

        private BeitragssatzdateiADRAnschrift[] anschriftField;

        private BeitragssatzdateiADRKontodaten[] kontodatenField;

        private BeitragssatzdateiADRDFUE dFUEField;

        private uint bnField;

        private byte kassenartField;

        private System.DateTime gueltig_bisField;

        private bool gueltig_bisFieldSpecified;

        private uint nachfolge_bnField;

        private bool nachfolge_bnFieldSpecified;

        private System.DateTime letzte_aenderungField;

        private System.DateTime gueltig_abField;

        private bool gueltig_abFieldSpecified;

        public string Name1
        {
            get
            {
                return this.name1Field;
            }
            set
            {
                this.name1Field = value;
            }
        }

        public string Name2
        {
            get
            {
                return this.name2Field;
            }
            set
            {
                this.name2Field = value;
            }
        }

        public string Name3
        {
            get
            {
                return this.name3Field;
            }
            set
            {
                this.name3Field = value;
            }
        }

        /// <summary>
        /// With no wrapping element, each array item is written as its own Anschrift element
        /// directly under the record. A null array writes none, and on reading all Anschrift
        /// elements are collected into the array in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Anschrift")]
        public BeitragssatzdateiADRAnschrift[] Anschrift
        {
            get
            {
                return this.anschriftField;
            }
            set
            {
                this.anschriftField = value;
            }
        }

        /// <summary>
        /// Uses the same repeated-element mapping as Anschrift, with one Kontodaten element per
        /// array item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Kontodaten")]
        public BeitragssatzdateiADRKontodaten[] Kontodaten
        {
            get
            {
                return this.kontodatenField;
            }
            set
            {
                this.kontodatenField = value;
            }
        }

        /// <summary>
        /// A null DFUE writes no DFUE element. When the element is present, it is read into one
        /// BeitragssatzdateiADRDFUE instance.
        /// </summary>
        public BeitragssatzdateiADRDFUE DFUE
        {
            get
            {
                return this.dFUEField;
            }
            set
            {
                this.dFUEField = value;
            }
        }

        /// <summary>
        /// As a uint with no Specified flag, bn is always written, as 0 when unset. An absent
        /// attribute leaves it 0 after reading, and negative or non-numeric text makes
        /// deserialization throw.
        /// </summary>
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

        /// <summary>
        /// A byte holds only 0 through 255, so an attribute value outside that range makes
        /// deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte kassenart
        {
            get
            {
                return this.kassenartField;
            }
            set
            {
                this.kassenartField = value;
            }
        }

        /// <summary>
        /// DataType "date" writes only the calendar date in xs:date form, so any time of day in the
        /// value is not written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public System.DateTime gueltig_bis
        {
            get
            {
                return this.gueltig_bisField;
            }
            set
            {
                this.gueltig_bisField = value;
            }
        }

        /// <summary>
        /// XmlSerializer writes gueltig_bis only while this flag is true, and it sets the flag to
        /// true when the attribute is read. XmlIgnore keeps the flag itself out of the XML.
        /// Assigning gueltig_bis while the flag stays false therefore drops the value on output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gueltig_bisSpecified
        {
            get
            {
                return this.gueltig_bisFieldSpecified;
            }
            set
            {
                this.gueltig_bisFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint nachfolge_bn
        {
            get
            {
                return this.nachfolge_bnField;
            }
            set
            {
                this.nachfolge_bnField = value;
            }
        }

        /// <summary>
        /// Pairs with nachfolge_bn the same way. It lets a written 0 be told apart from an absent
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nachfolge_bnSpecified
        {
            get
            {
                return this.nachfolge_bnFieldSpecified;
            }
            set
            {
                this.nachfolge_bnFieldSpecified = value;
            }
        }

        /// <summary>
        /// Unlike the other two dates, letzte_aenderung has no Specified flag. It is always
        /// written, as the default DateTime when never set.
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

        /// <summary>
        /// Controls gueltig_ab the same way gueltig_bisSpecified controls gueltig_bis.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gueltig_abSpecified
        {
            get
            {
                return this.gueltig_abFieldSpecified;
            }
            set
            {
                this.gueltig_abFieldSpecified = value;
            }
        }
    }
}
