/*
 * Maps a UME record and its Umlagesatz entries. The record holds bn, gueltig_ab and
 * letzte_aenderung as attributes and any number of Umlagesatz child elements. Each entry has an id
 * attribute and six child elements, and only BBG_U2_Beschaeftigungsverbot is optional through a
 * Specified flag. Erstattungssatz, Beitragssatz and Erstattung_Tat_Pausch are strings, and the
 * other three child values are bytes.
 */
using System;

namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiUME
    {

        private BeitragssatzdateiUMEUmlagesatz[] umlagesatzField;

        private uint bnField;

        private System.DateTime gueltig_abField;

        private System.DateTime letzte_aenderungField;

        /// <summary>
        /// Each array item becomes its own Umlagesatz element directly under UME. A null array
        /// writes none, and on reading all Umlagesatz elements are gathered in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Umlagesatz")]
        public BeitragssatzdateiUMEUmlagesatz[] Umlagesatz
        {
            get
            {
                return this.umlagesatzField;
            }
            set
            {
                this.umlagesatzField = value;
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

        /// <summary>
        /// Both dates lack a Specified flag and are always written in xs:date form, with any time
        /// of day dropped.
        /// </summary>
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

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiUMEUmlagesatz
    {

        /// <summary>
        /// Each instance maps one Umlagesatz element. Its string-typed values are kept exactly as
        /// read, with no numeric parsing, and are omitted on output when null.
        /// </summary>
        private string erstattungssatzField;

        private byte bBG_U1_U2_MutterschaftField;

        private string beitragssatzField;

        private byte bBG_U2_BeschaeftigungsverbotField;

        private bool bBG_U2_BeschaeftigungsverbotFieldSpecified;

        private byte erstattung_Beitrag_TPField;

        private string erstattung_Tat_PauschField;

        private string idField;

        public string Erstattungssatz
        {
            get
            {
                return this.erstattungssatzField;
            }
            set
            {
                this.erstattungssatzField = value;
            }
        }

        /// <summary>
        /// As a byte with no flag, BBG_U1_U2_Mutterschaft is always written, as 0 when unset. A
        /// value above 255 in the XML makes deserialization throw.
        /// </summary>
        public byte BBG_U1_U2_Mutterschaft
        {
            get
            {
                return this.bBG_U1_U2_MutterschaftField;
            }
            set
            {
                this.bBG_U1_U2_MutterschaftField = value;
            }
        }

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
        /// Written only while BBG_U2_BeschaeftigungsverbotSpecified is true, which lets a stored 0
        /// be told apart from an absent element.
        /// </summary>
        public byte BBG_U2_Beschaeftigungsverbot
        {
            get
            {
                return this.bBG_U2_BeschaeftigungsverbotField;
            }
            set
            {
                this.bBG_U2_BeschaeftigungsverbotField = value;
            }
        }

        /// <summary>
        /// XmlSerializer sets this flag to true when the element is read. Code that assigns
        /// BBG_U2_Beschaeftigungsverbot must also set the flag, or the element is left out on
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BBG_U2_BeschaeftigungsverbotSpecified
        {
            get
            {
                return this.bBG_U2_BeschaeftigungsverbotFieldSpecified;
            }
            set
            {
                this.bBG_U2_BeschaeftigungsverbotFieldSpecified = value;
            }
        }

        /// <summary>
        /// Has no flag, so like BBG_U1_U2_Mutterschaft it is always written and must fit 0 through
        /// 255.
        /// </summary>
        public byte Erstattung_Beitrag_TP
        {
            get
            {
                return this.erstattung_Beitrag_TPField;
            }
            set
            {
                this.erstattung_Beitrag_TPField = value;
            }
        }

        public string Erstattung_Tat_Pausch
        {
            get
            {
                return this.erstattung_Tat_PauschField;
            }
            set
            {
                this.erstattung_Tat_PauschField = value;
            }
        }

        /// <summary>
        /// id is the only attribute on an entry, and a null id leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }

}
