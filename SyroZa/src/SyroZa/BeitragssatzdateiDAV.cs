/*
 * Maps a DAV record: a byte OrgTyp, the DAVBZ and DAVEmail strings, three optional child elements
 * and the bn and letzte_aenderung attributes. Unlike the ADR record, the optional dates here are
 * child elements, not attributes. Each optional element, the two dates and DAV_nachfolge_bn, is
 * paired with a flag that XmlSerializer reads before writing and sets to true after reading.
 */
using System;

namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiDAV
    {

        private byte orgTypField;

        private string dAVBZField;

        private string dAVEmailField;

        private System.DateTime dAV_gueltig_abField;

        private bool dAV_gueltig_abFieldSpecified;

        private System.DateTime dAV_gueltig_bisField;

        private bool dAV_gueltig_bisFieldSpecified;

        private uint dAV_nachfolge_bnField;

        private bool dAV_nachfolge_bnFieldSpecified;

        private uint bnField;

        private System.DateTime letzte_aenderungField;

        /// <summary>
        /// OrgTyp has no flag, so it is always written, as 0 when unset. When read, its value must
        /// fit 0 through 255 or deserialization throws.
        /// </summary>
        public byte OrgTyp
        {
            get
            {
                return this.orgTypField;
            }
            set
            {
                this.orgTypField = value;
            }
        }

        /// <summary>
        /// A null DAVBZ or DAVEmail writes no element, and a missing element leaves the property
        /// null.
        /// </summary>
        public string DAVBZ
        {
            get
            {
                return this.dAVBZField;
            }
            set
            {
                this.dAVBZField = value;
            }
        }

        public string DAVEmail
        {
            get
            {
                return this.dAVEmailField;
            }
            set
            {
                this.dAVEmailField = value;
            }
        }

        /// <summary>
        /// Written as a DAV_gueltig_ab child element in xs:date form, dropping any time of day. It
        /// is written only while DAV_gueltig_abSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime DAV_gueltig_ab
        {
            get
            {
                return this.dAV_gueltig_abField;
            }
            set
            {
                this.dAV_gueltig_abField = value;
            }
        }

        /// <summary>
        /// If this flag stays false, DAV_gueltig_ab is dropped on output even when assigned. The
        /// serializer sets the flag to true when the element is read, and XmlIgnore keeps the flag
        /// out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DAV_gueltig_abSpecified
        {
            get
            {
                return this.dAV_gueltig_abFieldSpecified;
            }
            set
            {
                this.dAV_gueltig_abFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime DAV_gueltig_bis
        {
            get
            {
                return this.dAV_gueltig_bisField;
            }
            set
            {
                this.dAV_gueltig_bisField = value;
            }
        }

        /// <summary>
        /// Pairs with DAV_gueltig_bis exactly as DAV_gueltig_abSpecified pairs with DAV_gueltig_ab.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DAV_gueltig_bisSpecified
        {
            get
            {
                return this.dAV_gueltig_bisFieldSpecified;
            }
            set
            {
                this.dAV_gueltig_bisFieldSpecified = value;
            }
        }

        /// <summary>
        /// With no XmlElement attribute, DAV_nachfolge_bn maps to a child element named after the
        /// property. Its flag lets a written 0 be told apart from no element at all.
        /// </summary>
        public uint DAV_nachfolge_bn
        {
            get
            {
                return this.dAV_nachfolge_bnField;
            }
            set
            {
                this.dAV_nachfolge_bnField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DAV_nachfolge_bnSpecified
        {
            get
            {
                return this.dAV_nachfolge_bnFieldSpecified;
            }
            set
            {
                this.dAV_nachfolge_bnFieldSpecified = value;
            }
        }

        /// <summary>
        /// bn and letzte_aenderung are attributes with no flag, so both are always written, as 0
        /// and the default DateTime when unset.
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
