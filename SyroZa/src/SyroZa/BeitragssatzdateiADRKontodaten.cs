/*
 * Maps one Kontodaten element of the ADR record. It holds four child elements and a
 * letzte_aenderung date attribute that is always written, having no Specified flag.
 */
using System;

namespace SyroZa
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "beitragssatz")]
    public partial class BeitragssatzdateiADRKontodaten
    {

        /// <summary>
        /// As a ulong, Kontonummer cannot keep leading zeros. Text with leading zeros reads back as
        /// the bare number and is written without them.
        /// </summary>
        private ulong kontonummerField;

        /// <summary>
        /// BLZ behaves the same way as a uint. IBAN and BIC stay strings, keep their text
        /// unchanged, and are omitted when null.
        /// </summary>
        private uint bLZField;

        private string iBANField;

        private string bICField;

        private System.DateTime letzte_aenderungField;

        public ulong Kontonummer
        {
            get
            {
                return this.kontonummerField;
            }
            set
            {
                this.kontonummerField = value;
            }
        }

        public uint BLZ
        {
            get
            {
                return this.bLZField;
            }
            set
            {
                this.bLZField = value;
            }
        }

        public string IBAN
        {
            get
            {
                return this.iBANField;
            }
            set
            {
                this.iBANField = value;
            }
        }

        public string BIC
        {
            get
            {
                return this.bICField;
            }
            set
            {
                this.bICField = value;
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
