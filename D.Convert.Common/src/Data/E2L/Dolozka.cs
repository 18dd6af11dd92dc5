/*
 * Maps the conversion clause onto classes that XmlSerializer writes to XML and reads back. The
 * root class carries the XmlRoot and reaches every other type through its properties: source
 * document info, that document's authorization with time stamps, the new paper document, the
 * person who performed the conversion, the record's evidence number and the execution time.
 * Code-list values throughout use CodelistDataElementCType, which nests the list code, the item
 * code and a language-tagged item name. All types share the namespace held in Ns, so XmlSerializer
 * rejects a root element in any other namespace with an InvalidOperationException.
 */
using System;
using System.Xml.Serialization;

namespace D.Convert.Data.E2L.Dolozka
{
    // The conversion clause of an E2L conversion (osvedčovacia doložka), which is printed with the paper copy, as
    // XmlSerializer classes in the style of xsd.exe output. Every element is in the clause's namespace.

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    [XmlRoot("ConversionCertificateOfElectronicDocumentToPaper", Namespace = Ns.Dolozka, IsNullable = false)]
    public partial class ConversionCertificateOfElectronicDocumentToPaperCType
    {
        /// <summary>
        /// Because XmlElement is on an array, each item is written as its own OriginalDocumentInfo
        /// element directly under the root, with no wrapping element; a null array writes none.
        /// </summary>
        [XmlElement("OriginalDocumentInfo")]
        public OriginalDocumentInfoCType[] OriginalDocumentInfo { get; set; }

        public OriginalDocumentAuthorizationCType OriginalDocumentAuthorization { get; set; }

        public NewDocumentInfoCType NewDocumentInfo { get; set; }

        public PersonPerformingConversionCType PersonPerformingConversion { get; set; }

        public string ConversionRecordEvidenceNumber { get; set; }

        /// <summary>
        /// A DateTime has no Specified companion here, so this element is always written, even when
        /// the property was never set.
        /// </summary>
        public DateTime ConversionExecutionDateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class OriginalDocumentInfoCType
    {
        public string OriginalDocumentName { get; set; }

        public CodelistDataElementCType OriginalDocumentFormat { get; set; }

        public CodelistDataElementCType ElectronicFingerprintCalculationMethod { get; set; }

        /// <summary>
        /// The base64Binary type makes the fingerprint bytes appear as Base64 text inside the
        /// element.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] ElectronicFingerprintValue { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class OriginalDocumentAuthorizationCType
    {
        /// <summary>
        /// As a bool, this is always written as true or false, whether or not any authorization
        /// elements follow.
        /// </summary>
        public bool OriginalDocumentAuthorizationOccurance { get; set; }

        [XmlElement("OriginalDocumentAuthorization")]
        public DocumentAuthorizationCType[] OriginalDocumentAuthorization { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class DocumentAuthorizationCType
    {
        public CodelistDataElementCType AuthorizationType { get; set; }

        [XmlElement("AuthorizedDocument")]
        public DocumentAuthorizationCTypeAuthorizedDocument[] AuthorizedDocument { get; set; }

        public CodelistDataElementCType AuthorizationState { get; set; }

        public DateTime AuthorizationTime { get; set; }

        /// <summary>
        /// XmlSerializer pairs this flag with AuthorizationTime by name. AuthorizationTime is
        /// written only when the flag is true, and the flag is set to true after reading when the
        /// element was present; XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool AuthorizationTimeSpecified { get; set; }

        /// <summary>
        /// This property has no Specified flag, so it is always written, unlike AuthorizationTime.
        /// </summary>
        public DateTime AuthorizationValidationTime { get; set; }

        public string AuthorizationLocation { get; set; }

        public DocumentAuthorizationCTypeAuthorizationPerson AuthorizationPerson { get; set; }

        /// <summary>
        /// Repeated TimeStamp elements sit directly under the authorization element, one per array
        /// item.
        /// </summary>
        [XmlElement("TimeStamp")]
        public DocumentAuthorizationCTypeTimeStamp[] TimeStamp { get; set; }

        public string OtherAuthorizationInfo { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = Ns.Dolozka)]
    public partial class DocumentAuthorizationCTypeAuthorizedDocument
    {
        public string AuthorizedDocumentName { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = Ns.Dolozka)]
    public partial class DocumentAuthorizationCTypeAuthorizationPerson
    {
        public string PersonID { get; set; }

        public string Mandant { get; set; }

        public string Mandate { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = Ns.Dolozka)]
    public partial class DocumentAuthorizationCTypeTimeStamp
    {
        public CodelistDataElementCType TimeStampType { get; set; }

        public CodelistDataElementCType TimeStampState { get; set; }

        public DateTime TimeStampCreated { get; set; }

        public string TimeStampPublisher { get; set; }

        public DateTime TimeStampValidationTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class NewDocumentInfoCType
    {
        /// <summary>
        /// Both counts are plain ints, so 0 is written when they are not set.
        /// </summary>
        public int NewDocumentNumberOfSheets { get; set; }

        public int NewDocumentNonEmptyPageCount { get; set; }

        /// <summary>
        /// There is one NewDocumentPaperSize element per entry. Each pairs a code-list PaperSize or
        /// a free-text PaperSizeOther with its sheet count.
        /// </summary>
        [XmlElement("NewDocumentPaperSize")]
        public NewDocumentInfoCTypeNewDocumentPaperSize[] NewDocumentPaperSize { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = Ns.Dolozka)]
    public partial class NewDocumentInfoCTypeNewDocumentPaperSize
    {
        public CodelistDataElementCType PaperSize { get; set; }

        public string PaperSizeOther { get; set; }

        public int PaperSizeNumberOfSheets { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class PersonPerformingConversionCType
    {
        public PersonDataCType PersonData { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class PersonDataCType
    {
        public IDCType ID { get; set; }

        /// <summary>
        /// LegalSubject and PhysicalPerson are separate properties; one left null is omitted from
        /// the XML.
        /// </summary>
        public LegalSubjectCType LegalSubject { get; set; }

        public PhysicalPersonCType PhysicalPerson { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class IDCType
    {
        public string IdentifierValue { get; set; }

        public CodelistDataElementCType IdentifierType { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class LegalSubjectCType
    {
        public string Name { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class PhysicalPersonCType
    {
        public PersonNameCType PersonName { get; set; }

        public string Position { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class PersonNameCType
    {
        public string GivenName { get; set; }

        public string FamilyName { get; set; }
    }

    /// <summary>A value from a code list: the list's code and the item.</summary>
    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class CodelistDataElementCType
    {
        public CodelistCType Codelist { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class CodelistCType
    {
        public string CodelistCode { get; set; }

        public CodelistItemCType CodelistItem { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class CodelistItemCType
    {
        public string ItemCode { get; set; }

        public ItemNameSCType ItemName { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = Ns.Dolozka)]
    public partial class ItemNameSCType
    {
        /// <summary>
        /// This becomes a Language attribute on the ItemName element, while Value becomes the
        /// element's text content.
        /// </summary>
        [XmlAttribute]
        public string Language { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Holds the namespace URI shared by every XmlType and by the root. Changing it changes the
    /// namespace of every element that is written or accepted.
    /// </summary>
    internal static class Ns
    {
        public const string Dolozka = "http://data.gov.sk/doc/eform/50349287.ConversionCertificateOfElectronicDocumentToPaper.sk/1.0";
    }
}
