/*
 * Defines the object model that XmlSerializer uses for a Beitragssatz file. The root element holds
 * one HDR header, repeated EBS, ADR, UME, KIBS and DAV elements, and a logische_version attribute.
 * Every type is bound to the XML namespace beitragssatz. That is why BeitragssatzdateiV5.loadFile
 * rewrites the namespace in the file text before deserializing. The header carries two file
 * descriptions, XML_Datei and Gesamt_Datei, each with a name, a date and a time. Each EBS record
 * carries its rates as text together with its validity dates.
 */
using System.Xml.Serialization;

namespace SyroZa // 26.06.2019I Zusatzbeitrag
{
	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="beitragssatz")]
    [System.Xml.Serialization.XmlRootAttribute("", Namespace="beitragssatz", IsNullable=false)]
	public class Beitragssatzdatei 
    {		
        /// <summary>
        /// The root element takes the class name Beitragssatzdatei because XmlRoot gives an empty
        /// element name. HDR maps to a single child element of that root.
        /// </summary>
        private BeitragssatzdateiHDR hDRField;
		
        /// <summary>
        /// The array properties use XmlElement and have no wrapper element, so each occurrence of
        /// EBS directly under the root becomes one array entry. The same holds for ADR, UME, KIBS
        /// and DAV.
        /// </summary>
        private BeitragssatzdateiEBS[] eBSField;
		
        private BeitragssatzdateiADR[] aDRField;
		
        private BeitragssatzdateiUME[] uMEField;
		
        private BeitragssatzdateiKIBS[] kIBSField;
		
        private BeitragssatzdateiDAV[] dAVField;
		
        /// <summary>
        /// This value is read from an attribute of the root element, not from a child element.
        /// </summary>
        private string logische_versionField;
		
        /// <remarks/>
		public BeitragssatzdateiHDR HDR {
			get {
				return this.hDRField;
			}
			set {
				this.hDRField = value;
			}
		}
		
        /// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("EBS")]
		public BeitragssatzdateiEBS[] EBS {
			get {
				return this.eBSField;
			}
			set {
				this.eBSField = value;
			}
		}
		
        /// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ADR")]
		public BeitragssatzdateiADR[] ADR {
			get {
				return this.aDRField;
			}
			set {
				this.aDRField = value;
			}
		}
		
        /// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("UME")]
		public BeitragssatzdateiUME[] UME {
			get {
				return this.uMEField;
			}
			set {
				this.uMEField = value;
			}
		}
		
        /// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("KIBS")]
		public BeitragssatzdateiKIBS[] KIBS {
			get {
				return this.kIBSField;
			}
			set {
				this.kIBSField = value;
			}
		}
		
        /// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("DAV")]
		public BeitragssatzdateiDAV[] DAV {
			get {
				return this.dAVField;
			}
			set {
				this.dAVField = value;
			}
		}
		
        /// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string logische_version {
			get {
				return this.logische_versionField;
			}
			set {
				this.logische_versionField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="beitragssatz")]
	public class BeitragssatzdateiHDR {
		
		private string erstellerField;
		
		private BeitragssatzdateiHDRXML_Datei xML_DateiField;
		
		private BeitragssatzdateiHDRGesamt_Datei gesamt_DateiField;
		
		private string dateiname_XSDField;
		
		/// <remarks/>
		public string Ersteller {
			get {
				return this.erstellerField;
			}
			set {
				this.erstellerField = value;
			}
		}
		
		/// <remarks/>
		public BeitragssatzdateiHDRXML_Datei XML_Datei {
			get {
				return this.xML_DateiField;
			}
			set {
				this.xML_DateiField = value;
			}
		}
		
		/// <remarks/>
		public BeitragssatzdateiHDRGesamt_Datei Gesamt_Datei {
			get {
				return this.gesamt_DateiField;
			}
			set {
				this.gesamt_DateiField = value;
			}
		}
		
		/// <remarks/>
		public string Dateiname_XSD {
			get {
				return this.dateiname_XSDField;
			}
			set {
				this.dateiname_XSDField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="beitragssatz")]
	public class BeitragssatzdateiHDRXML_Datei {
		
		private string dateinameField;
		
		/// <summary>
		/// DataType date maps to xs:date, so only the date part of the DateTime is read and
		/// written.
		/// </summary>
		private System.DateTime datumField;
		
		/// <summary>
		/// DataType time maps to xs:time, so only the time-of-day part of the DateTime carries
		/// meaning.
		/// </summary>
		private System.DateTime uhrzeitField;
		
		/// <remarks/>
		public string Dateiname {
			get {
				return this.dateinameField;
			}
			set {
				this.dateinameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="date")]
		public System.DateTime Datum {
			get {
				return this.datumField;
			}
			set {
				this.datumField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="time")]
		public System.DateTime Uhrzeit {
			get {
				return this.uhrzeitField;
			}
			set {
				this.uhrzeitField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="beitragssatz")]
	public class BeitragssatzdateiHDRGesamt_Datei {
		
		private string dateinameField;
		
		/// <summary>
		/// This class has the same three-part layout as XML_Datei (name, date-only Datum, time-only
		/// Uhrzeit), but it describes the other file named in the header.
		/// </summary>
		private System.DateTime datumField;
		
		private System.DateTime uhrzeitField;
		
		/// <remarks/>
		public string Dateiname {
			get {
				return this.dateinameField;
			}
			set {
				this.dateinameField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="date")]
		public System.DateTime Datum {
			get {
				return this.datumField;
			}
			set {
				this.datumField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="time")]
		public System.DateTime Uhrzeit {
			get {
				return this.uhrzeitField;
			}
			set {
				this.uhrzeitField = value;
			}
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="beitragssatz")]
	public class BeitragssatzdateiEBS {
		
		/// <summary>
		/// The rates stay raw text. BeitragssatzdateiV5.ToSatz copies Allgemein and Ermaessigt into
		/// Satz strings without parsing them.
		/// </summary>
		private string allgemeinField;
		
		private string ermaessigtField;
		
		private string zusatzbeitragField;

        /// <summary>
        /// DZBAN is the only EBS value that loadFile parses, using Decimal.Parse, to build the
        /// Zusatzbeitraege list. A missing value makes that parse throw.
        /// </summary>
        private string dZBANField;

        /// <summary>
        /// gueltig_ab and letzte_aenderung are attributes of the EBS element, not child elements.
        /// In BeitragssatzdateiV5, gueltig_ab drives the 2015 cutoff, the MM/yyyy datum and the
        /// newest-first ordering.
        /// </summary>
        private System.DateTime gueltig_abField;
		
		private System.DateTime letzte_aenderungField;
		
		/// <remarks/>
		public string Allgemein {
			get {
				return this.allgemeinField;
			}
			set {
				this.allgemeinField = value;
			}
		}
		
		/// <remarks/>
		public string Ermaessigt {
			get {
				return this.ermaessigtField;
			}
			set {
				this.ermaessigtField = value;
			}
		}
		
		/// <remarks/>
		public string Zusatzbeitrag {
			get {
				return this.zusatzbeitragField;
			}
			set {
				this.zusatzbeitragField = value;
			}
		}

        /// <remarks/>
        public string DZBAN {
            get {
                return this.dZBANField;
            }
            set {
                this.dZBANField = value;
            }
        }


		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
		public System.DateTime gueltig_ab {
			get {
				return this.gueltig_abField;
			}
			set {
				this.gueltig_abField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
		public System.DateTime letzte_aenderung {
			get {
				return this.letzte_aenderungField;
			}
			set {
				this.letzte_aenderungField = value;
			}
		}

    }
}
