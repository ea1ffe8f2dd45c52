/*
 * Wraps a raw XML fragment so XmlSerializer can carry it unchanged as an IXmlSerializable member.
 * ReadXml stores the whole current element as text. WriteXml runs after the serializer has already
 * written the wrapping element, so it writes only the stored root's children; the stored root's
 * own tag and attributes are dropped. The three static type names feed the ExportSchema providers
 * of the derived contracts.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Eltalor.Div.Common
{

    internal class BaseEnvelopeContract : IXmlSerializable
    {
        const string TypePostfix = "Structure";

        const string XmlnsReplace = " xmlns=\"http://ivis.eps.gov.lv/XMLSchemas/100001/DIV/v1-0\"";

        public static XmlQualifiedName ServerConfirmationTypeName => new XmlQualifiedName("ServerConfirmationPartStructure", Envelope.SchemaNamespace);
        public static XmlQualifiedName EnvelopeTypeName => new XmlQualifiedName("EnvelopeStructure", Envelope.SchemaNamespace);
        public static XmlQualifiedName RecipientConfirmationTypeName => new XmlQualifiedName("RecipientConfirmationPartStructure", Envelope.SchemaNamespace);

        public string Xml { get; set; }

        public BaseEnvelopeContract()
        {

        }

        public BaseEnvelopeContract(string xml)
        {
            Xml = xml;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Xml = reader.ReadOuterXml();
        }

        public void WriteXml(XmlWriter writer)
        {
            // A null or empty Xml leaves the element empty.
            if (!string.IsNullOrEmpty(Xml))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                using (StringReader sr = new StringReader(Xml))
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {
                    // Steps past the stored root's start tag. The loop then copies each child
                    // until the reader reaches the root's end tag, where IsStartElement is false.
                    reader.ReadStartElement();

                    while (reader.IsStartElement())
                    {
                        string innerXmlPart = reader.ReadOuterXml();

                        // replacing namespace declaration from child elements to avoid duplication
                        innerXmlPart = innerXmlPart.Replace(XmlnsReplace, string.Empty);

                        writer.WriteRaw(innerXmlPart);
                    }
                }
            }
        }
    }
}
