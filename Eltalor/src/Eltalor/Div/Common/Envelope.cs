/*
 * Builds and reads envelope XML. CombineEnvelopeParts merges several part documents into one
 * envelope. Serialize and Deserialize convert between XML strings and XmlSerializer types in
 * SchemaNamespace. The string constants name the envelope's root elements, its section and
 * signature ids, its namespaces, and the SHA-512 digest and RSA-SHA512 signature algorithm
 * identifiers. EnvelopeContract, RecipientConfirmationContract and ServerConfirmationContract
 * reuse BaseEnvelopeContract's raw-XML pass-through and only add a schema provider that names
 * their schema type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Eltalor.Div.Common
{
    internal class Envelope
    {
        public const string SchemaNamespace = "http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0";
        public const string AddressSchemaNamespace = "http://schemas.example/XMLSchemas/100001/Address/v1-1";
        public const string SignatureSchemaNamespace = "http://www.w3.org/2000/09/xmldsig#";

        public const string ShaAlgorithm = "http://www.w3.org/2001/04/xmlenc#sha512";
        public const string RsaShaAlgorithm = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512";

        public const string SenderSectionId = "SenderSection";
        public const string SenderSignatureId = "SenderSignature";
        public const string ServerSectionId = "ServerSection";
        public const string ServerSignatureId = "ServerSignature";
        public const string RecipientSectionIdSuffix = "RecipientSection";
        public const string RecipientSignatureIdSuffix = "RecipientSignature";

        public const string EnvelopeElement = "Envelope";
        public const string ServerConfirmationElement = "ServerConfirmationPart";
        public const string RecipientConfirmationElement = "RecipientConfirmationPart";
        public const string SignatureElement = "Signature";

        /// <summary>
        /// Parses each part and searches it for sections according to its root's local name. The
        /// results go under a new rootElement in SchemaNamespace in a fixed order: SenderDocument,
        /// ServerTransportMetadata, RecipientConfirmations, Signatures, ArchiveMetadata, whatever
        /// the input order. An empty parts array yields just the empty root. Example: an Envelope
        /// part holding SenderDocument and two signatures, plus a RecipientConfirmationPart with
        /// one ConfirmationEntry, give a root holding SenderDocument, RecipientConfirmations with
        /// one entry, and Signatures with two.
        /// </summary>
        public static string CombineEnvelopeParts(string rootElement, string[] parts)
        {
            XmlNode senderDocumentPart = null;
            XmlNode serverTransportMetadataPart = null;
            XmlNode archiveMetadataPart = null;

            var recipientConfirmations = new List<XmlNode>(0);

            var signatures = new List<XmlNode>();

            // These flags are set per root but never reset. Once an Envelope part has been seen,
            // every later part is also searched for all sections.
            bool includeSenderDocument = false, includeServerTransportMetadata = false, 
                includeRecipientConfirmations = false, includeArchiveMetadata = false;

            foreach (var part in parts)
            {
                var doc = new XmlDocument();
                // Stops LoadXml from resolving external entities or DTD references.
                doc.XmlResolver = null;
                bool fromThisPartFound = false;

                doc.LoadXml(part);

                string nameOfXmlRoot = doc.DocumentElement.Name;
                // Drops a namespace prefix so that "en:Envelope" matches the switch. A name with
                // more than one colon stays unchanged and reaches the default case.
                if (nameOfXmlRoot.IndexOf(':') != -1)
                {
                    var sp = nameOfXmlRoot.Split(':');
                    if (sp.Length == 2)
                    {
                        nameOfXmlRoot = sp[1];
                    }
                }

                switch (nameOfXmlRoot)
                {
                    case EnvelopeElement:
                        includeArchiveMetadata = includeRecipientConfirmations =
                        includeServerTransportMetadata = includeSenderDocument = true;
                        break;

                    case ServerConfirmationElement:
                        includeServerTransportMetadata = true;
                        break;

                    case RecipientConfirmationElement:
                        includeRecipientConfirmations = true;
                        break;

                    // A bare Signature root is kept whole. It skips the section search and the
                    // no-content check below.
                    case SignatureElement:
                        signatures.Add(doc.DocumentElement);
                        continue;

                    default:
                        // Any other root name rejects the whole call.
                        throw new ApplicationException(string.Format(EnvelopeExceptionMessages.CombineInvalidXmlRoot, nameOfXmlRoot));
                }

                // The XPath queries below use the root's local name under the "en" prefix. A part
                // whose root is not in SchemaNamespace therefore finds no sections and is rejected
                // as empty.
                XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                manager.AddNamespace("en", SchemaNamespace);
                manager.AddNamespace("ds", SignatureSchemaNamespace);

                if (includeSenderDocument)
                {
                    var path = "/en:SenderDocument";
                    var partAsSection = doc.SelectSingleNode($"/en:{nameOfXmlRoot}{path}", manager);
                    if (partAsSection != null)
                    {
                        fromThisPartFound = true;
                        // SenderDocument, ServerTransportMetadata and ArchiveMetadata may each
                        // come from one part only. A second occurrence throws
                        // CombinePartAlreadyDefined with the XPath step.
                        if (senderDocumentPart == null)
                        {
                            senderDocumentPart = partAsSection;
                        }
                        else
                        {
                            throw new ApplicationException(string.Format(EnvelopeExceptionMessages.CombinePartAlreadyDefined, path));
                        }
                    }
                }

                if (includeServerTransportMetadata)
                {
                    var path = "/en:ServerTransportMetadata";
                    var partAsSection = doc.SelectSingleNode($"/en:{nameOfXmlRoot}{path}", manager);
                    if (partAsSection != null)
                    {
                        fromThisPartFound = true;
                        if (serverTransportMetadataPart == null)
                        {
                            serverTransportMetadataPart = partAsSection;
                        }
                        else
                        {
                            throw new ApplicationException(string.Format(EnvelopeExceptionMessages.CombinePartAlreadyDefined, path));
                        }
                    }
                }

                if (includeRecipientConfirmations)
                {
                    // Confirmation entries accumulate across parts in input order, and duplicates
                    // are not checked.
                    var partAsSigned = doc.SelectNodes($"/en:{nameOfXmlRoot}/en:RecipientConfirmations/en:ConfirmationEntry", manager);
                    if (partAsSigned.Count > 0)
                    {
                        fromThisPartFound = true;
                        recipientConfirmations.AddRange(partAsSigned.Cast<XmlNode>());
                    }
                }

                // Embedded signatures are collected from every part, whatever the include flags
                // say.
                var partAsSignatures = doc.SelectNodes($"/en:{nameOfXmlRoot}/en:Signatures/ds:Signature", manager);
                if (partAsSignatures.Count > 0)
                {
                    fromThisPartFound = true;
                    signatures.AddRange(partAsSignatures.Cast<XmlNode>());
                }

                if (includeArchiveMetadata)
                {
                    var path = "/en:ArchiveMetadata";
                    var partAsSection = doc.SelectSingleNode($"/en:{nameOfXmlRoot}{path}", manager);
                    if (partAsSection != null)
                    {
                        // Archive metadata does not set fromThisPartFound, so a part holding only
                        // ArchiveMetadata still fails the check below.
                        if (archiveMetadataPart == null)
                        {
                            archiveMetadataPart = partAsSection;
                        }
                        else
                        {
                            throw new ApplicationException(string.Format(EnvelopeExceptionMessages.CombinePartAlreadyDefined, path));
                        }
                    }
                }

                // Every non-signature part must contribute at least one section or entry.
                if (!fromThisPartFound)
                {
                    throw new ApplicationException(EnvelopeExceptionMessages.CombinePartNoInfo);
                }
            }

            var combinedDoc = new XmlDocument();
            var rootElementCombined = combinedDoc.CreateElement(rootElement, SchemaNamespace);
            combinedDoc.AppendChild(rootElementCombined);

            if (senderDocumentPart != null)
            {
                // ImportNode deep-copies the node into combinedDoc. Appending a node owned by
                // another XmlDocument would throw.
                var importedOrganization = combinedDoc.ImportNode(senderDocumentPart, true);
                rootElementCombined.AppendChild(importedOrganization);
            }

            if (serverTransportMetadataPart != null)
            {
                var importedTransport = combinedDoc.ImportNode(serverTransportMetadataPart, true);
                rootElementCombined.AppendChild(importedTransport);
            }

            if (recipientConfirmations.Count > 0)
            {
                // Wrapper elements for confirmations and signatures are created only when there is
                // at least one entry.
                var recipientConfirmationsEl = combinedDoc.CreateElement("RecipientConfirmations", SchemaNamespace);
                rootElementCombined.AppendChild(recipientConfirmationsEl);

                foreach (var recipientConfirmation in recipientConfirmations)
                {
                    var importedRecipientConfirmation = combinedDoc.ImportNode(recipientConfirmation, true);
                    recipientConfirmationsEl.AppendChild(importedRecipientConfirmation);
                }
            }

            if (signatures.Count > 0)
            {
                var signaturesEl = combinedDoc.CreateElement("Signatures", SchemaNamespace);
                rootElementCombined.AppendChild(signaturesEl);

                foreach (var signature in signatures)
                {
                    var importedSignature = combinedDoc.ImportNode(signature, true);
                    signaturesEl.AppendChild(importedSignature);
                }
            }

            if (archiveMetadataPart != null)
            {
                var importedMetadata = combinedDoc.ImportNode(archiveMetadataPart, true);
                rootElementCombined.AppendChild(importedMetadata);
            }

            // No XML declaration is added, so the string starts with the root element.
            return combinedDoc.InnerXml;
        }

        /// <summary>
        /// Example: "R1" gives "R1RecipientSection".
        /// </summary>
        public static string GetRecipientSectionId(string confirmationName)
        {
            return confirmationName + RecipientSectionIdSuffix;
        }

        /// <summary>
        /// Example: "R1" gives "R1RecipientSignature".
        /// </summary>
        public static string GetRecipientSignatureId(string confirmationName)
        {
            return confirmationName + RecipientSignatureIdSuffix;
        }

        /// <summary>
        /// The writer is disposed, and so flushed, before the stream is read, so the returned
        /// string holds the complete document. UTF8Encoding(false) omits the byte order mark, which
        /// would otherwise decode as a leading character. The decoded text then passes through
        /// NewLineCleaning.
        /// </summary>
        public static string Serialize<T>(T obj)
        {
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Encoding = new UTF8Encoding(false);
            writerSettings.NewLineHandling = NewLineHandling.None;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(memoryStream, writerSettings))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    // removing type of xml namespaces in fields, e.g. xsi and xsd
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // The empty prefix makes SchemaNamespace the default namespace, so elements in
                    // it are written without a prefix.
                    namespaces.Add("", Envelope.SchemaNamespace);

                    serializer.Serialize(writer, obj, namespaces);
                }
                return System.Text.Encoding.UTF8.GetString(memoryStream.ToArray()).NewLineCleaning();
            }
        }

        /// <summary>
        /// Reads with default XmlReaderSettings and builds a new XmlSerializer on each call.
        /// Malformed or mismatched XML surfaces as the serializer's InvalidOperationException.
        /// </summary>
        public static T Deserialize<T>(string xml)
        {
            using (var sr = new StringReader(xml))
            {
                using (XmlReader reader = XmlReader.Create(sr))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(T));
                    return (T)ser.Deserialize(reader);
                }
            }
        }
    }

    /// <summary>
    /// XmlSchemaProvider makes XmlSerializer call the static ExportSchema for this type's schema
    /// name, instead of relying on GetSchema, which returns null.
    /// </summary>
    [XmlSchemaProvider("ExportSchema")]
    internal class EnvelopeContract : BaseEnvelopeContract, IXmlSerializable
    {
        public EnvelopeContract() : base()
        {
        }

        public EnvelopeContract(string xml) : base(xml)
        {
        }

        /// <summary>
        /// Registers a default schema under EnvelopeStructure and returns that name as this
        /// contract's schema type.
        /// </summary>
        public static XmlQualifiedName ExportSchema(XmlSchemaSet targetXsdSet)
        {
            XmlQualifiedName schemaQName = EnvelopeTypeName;
            System.Runtime.Serialization.XmlSerializableServices.AddDefaultSchema(targetXsdSet, schemaQName);
            return schemaQName;
        }
    }

    /// <summary>
    /// Same pass-through as EnvelopeContract, exported as RecipientConfirmationPartStructure.
    /// </summary>
    [XmlSchemaProvider("ExportSchema")]
    internal class RecipientConfirmationContract : BaseEnvelopeContract, IXmlSerializable
    {
        public RecipientConfirmationContract() : base()
        {
        }

        public RecipientConfirmationContract(string xml) : base(xml)
        {
        }

        public static XmlQualifiedName ExportSchema(XmlSchemaSet targetXsdSet)
        {
            XmlQualifiedName schemaQName = RecipientConfirmationTypeName;
            System.Runtime.Serialization.XmlSerializableServices.AddDefaultSchema(targetXsdSet, schemaQName);
            return schemaQName;
        }
    }

    /// <summary>
    /// Same pattern, exported as ServerConfirmationPartStructure. It has only a parameterless
    /// constructor, so Xml is set through the property.
    /// </summary>
    [XmlSchemaProvider("ExportSchema")]
    internal class ServerConfirmationContract : BaseEnvelopeContract, IXmlSerializable
    {
        public static XmlQualifiedName ExportSchema(XmlSchemaSet targetXsdSet)
        {
            XmlQualifiedName schemaQName = ServerConfirmationTypeName;
            System.Runtime.Serialization.XmlSerializableServices.AddDefaultSchema(targetXsdSet, schemaQName);
            return schemaQName;
        }

        public ServerConfirmationContract()
        {

        }
    }

}
