// Data structures of the Div service contract that Reference.cs, Reference.Addressee.cs, DivServiceReference.cs
// and the client classes name but do not hold. Public, because XmlSerializer processes only public types.
// They live in this namespace, so Notification, AddresseeUnit, Owner, AddresseeRecord and the rest in the
// contracts bind here and not to the client classes of Eltalor.Div.Client.
namespace Eltalor.Div.Client.Reference {
    using System;
    using System.Xml.Serialization;
    using Eltalor.Div.Common;

    /// <summary>
    /// XML namespace strings for the XmlType attributes below: Uui for the service's own types,
    /// Address for the address types; the envelope types use Envelope.SchemaNamespace instead.
    /// </summary>
    internal static class Ns {
        public const string Uui = "http://eltalor.gov.lv/xmlschemas/div/uui/2011/11";
        public const string Address = "http://ivis.eps.gov.lv/XMLSchemas/100001/Address/v1-1";
    }

    // ---- the envelope (DIV schema) ----

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    [XmlRoot("Envelope", Namespace=Envelope.SchemaNamespace)]
    public class EnvelopeStructure {
        /// <summary>
        /// Root of a serialized envelope; each member is a reference type, so one left null is
        /// simply omitted by XmlSerializer.
        /// </summary>
        public SenderDocumentStructure SenderDocument { get; set; }
        public ServerTransportMetadataStructure ServerTransportMetadata { get; set; }
        /// <summary>
        /// Serializes as a RecipientConfirmations wrapper element with one ConfirmationEntry child
        /// per array item; a null array writes no wrapper.
        /// </summary>
        [XmlArrayItem("ConfirmationEntry")]
        public ConfirmationEntryStructure[] RecipientConfirmations { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class SenderDocumentStructure {
        /// <summary>
        /// Id is written as an attribute of the SenderDocument element, not as a child element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }
        public string SenderEAddress { get; set; }
        public string SenderRefNumber { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Each of the four arrays below follows the same pattern: a wrapper named after the
        /// property and one named item element per entry.
        /// </summary>
        [XmlArrayItem("RecipientEntry")]
        public RecipientEntryStructure[] Recipients { get; set; }
        [XmlArrayItem("Correspondent")]
        public CorrespondentStructure[] Correspondents { get; set; }
        [XmlArrayItem("Officer")]
        public OfficerStructure[] Officers { get; set; }
        [XmlArrayItem("File")]
        public FileStructure[] Files { get; set; }
    }

    /// <summary>
    /// Has its own XmlRoot, so XmlSerializer can read or write the server metadata as a separate
    /// ServerConfirmationPart document.
    /// </summary>
    [XmlType(Namespace=Envelope.SchemaNamespace)]
    [XmlRoot("ServerConfirmationPart", Namespace=Envelope.SchemaNamespace)]
    public class ServerConfirmationPartStructure {
        public ServerTransportMetadataStructure ServerTransportMetadata { get; set; }
    }

    /// <summary>
    /// Root for recipient confirmations alone, using the same ConfirmationEntry item name as
    /// EnvelopeStructure.
    /// </summary>
    [XmlType(Namespace=Envelope.SchemaNamespace)]
    [XmlRoot("RecipientConfirmationPart", Namespace=Envelope.SchemaNamespace)]
    public class RecipientConfirmationPartStructure {
        [XmlArrayItem("ConfirmationEntry")]
        public ConfirmationEntryStructure[] RecipientConfirmations { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class ServerTransportMetadataStructure {
        public string ServerRefNumber { get; set; }
        /// <summary>
        /// The three DateTime members are non-nullable and so always written; one never set
        /// serializes as DateTime.MinValue.
        /// </summary>
        public DateTime ServerReceivedTime { get; set; }
        public DateTime DeliveryDeadline { get; set; }
        public DateTime AvailabilityTime { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class ConfirmationEntryStructure {
        /// <summary>
        /// Id is an attribute; Accepted is always written, false when unset, while null Code or
        /// Text are left out.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }
        public string RecipientEAddress { get; set; }
        public bool Accepted { get; set; }
        public string Code { get; set; }
        public string Text { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class RecipientEntryStructure {
        public string RecipientEAddress { get; set; }
        /// <summary>
        /// RecipientInfo reuses the correspondent choice element; EncryptionInfo is omitted when
        /// null.
        /// </summary>
        public CorrespondentStructure RecipientInfo { get; set; }
        public EncryptionInfoStructure EncryptionInfo { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class EncryptionInfoStructure {
        /// <summary>
        /// DataType base64Binary makes each byte array travel as base64 text inside its element.
        /// </summary>
        [XmlElement(DataType="base64Binary")]
        public byte[] CertificateThumbprint { get; set; }
        [XmlElement(DataType="base64Binary")]
        public byte[] Key { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class CorrespondentStructure {
        /// <summary>
        /// Choice element: the runtime type of Item picks the element name, e.g. an
        /// InstitutionDataStructure is written as Institution, and on reading the element name
        /// picks the type; any other type makes serialization throw.
        /// </summary>
        [XmlElement("Institution", typeof(InstitutionDataStructure))]
        [XmlElement("PrivatePerson", typeof(PrivatePersonDataStructure))]
        [XmlElement("InformationSystem", typeof(InformationSystemTypeStructure))]
        public object Item { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class InstitutionDataStructure {
        public string RegistrationNumber { get; set; }
        public string Title { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class PrivatePersonDataStructure {
        public string PersonCode { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        /// <summary>
        /// AddressStructure's own child elements are written in Ns.Address, not in the envelope
        /// namespace.
        /// </summary>
        public AddressStructure Address { get; set; }
    }

    /// <summary>
    /// XmlInclude lets a CodeStructure-typed value that is really an InformationSystemTypeStructure
    /// be serialized, marked with xsi:type.
    /// </summary>
    [XmlType(Namespace=Envelope.SchemaNamespace)]
    [XmlInclude(typeof(InformationSystemTypeStructure))]
    public class CodeStructure {
        public string Value { get; set; }
    }

    /// <summary>
    /// Adds no members; being a distinct type lets CorrespondentStructure map it to the
    /// InformationSystem element.
    /// </summary>
    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class InformationSystemTypeStructure : CodeStructure {
    }

    [XmlType(Namespace=Ns.Address)]
    public class AddressStructure {
        /// <summary>
        /// Same choice pattern as CorrespondentStructure.Item: LatvianAddress for
        /// PersonLivingPlaceLVAStructure, ForeignAddress for ForeignAddressStructure.
        /// </summary>
        [XmlElement("LatvianAddress", typeof(PersonLivingPlaceLVAStructure))]
        [XmlElement("ForeignAddress", typeof(ForeignAddressStructure))]
        public object Item { get; set; }
    }

    [XmlType(Namespace=Ns.Address)]
    public class PersonLivingPlaceLVAStructure {
        public string AddressCode { get; set; }
        public string AddressText { get; set; }
    }

    [XmlType(Namespace=Ns.Address)]
    public class ForeignAddressStructure {
        public string CountryCode { get; set; }
        public string AddressText { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class OfficerStructure {
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Position { get; set; }
    }

    [XmlType(Namespace=Envelope.SchemaNamespace)]
    public class FileStructure {
        /// <summary>
        /// MessageFile.SchemaType copies these two to and from its ContentId and Name.
        /// </summary>
        public string ContentId { get; set; }
        public string FileName { get; set; }
    }

    // ---- the service's own data types ----

    [XmlType(Namespace=Ns.Uui)]
    public class AttachmentOutput {
        public string ContentId { get; set; }
        /// <summary>
        /// Number of content sections of a received file, the same count MessageFile keeps
        /// internally.
        /// </summary>
        public long SectionCount { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public class MessageHeader {
        /// <summary>
        /// SentOn and IsDelivered are value types, so after deserialization they hold
        /// DateTime.MinValue and false when the response lacks them.
        /// </summary>
        public string MessageId { get; set; }
        public string Sender { get; set; }
        public DateTime SentOn { get; set; }
        public bool IsDelivered { get; set; }
    }

    /// <summary>
    /// Separate from the client-side NotificationType; values travel as their member names, and the
    /// two enums need an explicit conversion.
    /// </summary>
    [XmlType(Namespace=Ns.Uui)]
    public enum NotificationType { MessageDelivered, MessageAccepted, MessageRejected }

    /// <summary>
    /// Likewise a separate copy of the client MessageStatus, distinct as a C# type.
    /// </summary>
    [XmlType(Namespace=Ns.Uui)]
    public enum MessageStatus { Sent, Delivered, Accepted, Rejected }

    [XmlType(Namespace=Ns.Uui)]
    public class Notification {
        public long Id { get; set; }
        public NotificationType NotificationType { get; set; }
        public DateTime CreatedOn { get; set; }
        public string MessageId { get; set; }
        public string MessageClientId { get; set; }
        /// <summary>
        /// ServerStatus and NotificationType use the enums of this namespace, not the client enums
        /// of the same names.
        /// </summary>
        public MessageStatus ServerStatus { get; set; }
        public string Sender { get; set; }
        /// <summary>
        /// Recipients holds plain strings; a null array is omitted on writing.
        /// </summary>
        public string[] Recipients { get; set; }
        public string StatusCode { get; set; }
        public string StatusText { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public class Owner {
        /// <summary>
        /// All four members are optional strings; the type itself requires none of them.
        /// </summary>
        public string Code { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public class AddresseeUnit {
        /// <summary>
        /// With IsNullable=true a null value is written as an element flagged xsi:nil, and reading
        /// one back yields null; the same holds for every member marked this way below.
        /// </summary>
        [XmlElement(IsNullable=true)] public long? Version { get; set; }
        public string AddresseeOwnerCode { get; set; }
        public string ParentEAddress { get; set; }
        public string TypeCode { get; set; }
        /// <summary>
        /// Owner and the string members are left out entirely when null.
        /// </summary>
        public Owner Owner { get; set; }
        public string EAddress { get; set; }
        [XmlElement(IsNullable=true)] public long? MaxSizeLimit { get; set; }
        [XmlElement(IsNullable=true)] public long? MessageSizeLimit { get; set; }
        [XmlElement(IsNullable=true)] public long? DefaultArchiveTime { get; set; }
        [XmlElement(IsNullable=true)] public DateTime? ActiveFrom { get; set; }
        [XmlElement(IsNullable=true)] public DateTime? SuspendedFrom { get; set; }
        [XmlElement(IsNullable=true)] public DateTime? BlockedFrom { get; set; }
    }

    /// <summary>
    /// Type of ValidateEAddressInput; the other PersonType enums share its two members but are
    /// separate types that do not convert implicitly.
    /// </summary>
    [XmlType(Namespace=Ns.Uui)]
    public enum AddresseePersonType { NaturalPerson, LegalPerson }

    [XmlType(Namespace=Ns.Uui)]
    public class EAddressValidationResult {
        public string EAddress { get; set; }
        /// <summary>
        /// IsValid is always written; Reason may be null and is then omitted.
        /// </summary>
        public bool IsValid { get; set; }
        public string Reason { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public class RecipientPublicKey {
        public string EAddress { get; set; }
        /// <summary>Base64 DER certificate that holds the recipient's public key.</summary>
        public string PublicKey { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public class AddresseeRecord {
        /// <summary>
        /// Version is a plain long here and always present, unlike the nullable Version of
        /// AddresseeUnit.
        /// </summary>
        public long Version { get; set; }
        public string IdentificationNumber { get; set; }
        public string EAddress { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public Owner Owner { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public enum DeanullAddresseePersonType { NaturalPerson, LegalPerson }

    /// <summary>
    /// Three states written by member name; an unknown name in a response makes deserialization
    /// throw.
    /// </summary>
    [XmlType(Namespace=Ns.Uui)]
    public enum GetChangedAddresseeRecordListAsyncRequestStatus { InProgress, Completed, Failed }

    [XmlType(Namespace=Ns.Uui)]
    public enum AddresseeOwnerUpdatePersonType { NaturalPerson, LegalPerson }

    [XmlType(Namespace=Ns.Uui)]
    public class AddresseeOwnerUpdate {
        public string IdentificationNumber { get; set; }
        public Owner Owner { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public enum AddresseeStatusUpdatePersonType { NaturalPerson, LegalPerson }

    /// <summary>
    /// Sent together with AddresseeStatusUpdatePersonType in AddresseeStatusUpdateAsyncStartInput,
    /// which applies one status to a list of identification numbers.
    /// </summary>
    [XmlType(Namespace=Ns.Uui)]
    public enum AddresseeStatusUpdateStatusType { Active, Suspended, Blocked }

    [XmlType(Namespace=Ns.Uui)]
    public class ResultJournalRecord {
        public string IdentificationNumber { get; set; }
        public string ResultCode { get; set; }
        public string ResultText { get; set; }
    }

    [XmlType(Namespace=Ns.Uui)]
    public class AddresseeStatus {
        /// <summary>
        /// ChangedOn is a non-nullable DateTime and always serialized; Version is a plain long as
        /// in AddresseeRecord.
        /// </summary>
        public long Version { get; set; }
        public string IdentificationNumber { get; set; }
        public string Status { get; set; }
        public DateTime ChangedOn { get; set; }
    }
}
