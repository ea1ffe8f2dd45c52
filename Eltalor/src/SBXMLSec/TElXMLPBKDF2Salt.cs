/*
 * Reads and writes the xenc11 Salt element of PBKDF2 parameters, holding the salt bytes from its
 * Specified child. Only the Specified form is handled. LoadFromXML base64-decodes that child's
 * text into FSpecified, and SaveToXML writes it back but refuses to produce a Salt without salt
 * bytes.
 */
using SBUtils;
using SBEncoding;
using SBXMLCore;
using SBXMLDefs;
using SBXMLUtils;

namespace SBXMLSec
{
    internal class TElXMLPBKDF2Salt : TElXMLCustomElement
    {
        protected byte[] FSpecified;
        
        public TElXMLPBKDF2Salt() : base() 
        {
            // Starts with an empty array, so SaveToXML throws until a salt is loaded or assigned.
            FSpecified = SBUtils.__Global.EmptyArray();
        }
        
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FSpecified);
            base.Destroy();
        }

        public override void LoadFromXML(TElXMLDOMElement Element)
        {
            if (Element == null)
                throw new EElXMLError(725003, "No XML element available.");

            if ((Element.LocalName != "Salt") || ((Element.NamespaceURI != "http://www.w3.org/2009/xmlenc11#") && (Element.Prefix != 
                    "xenc11"))) throw new EElXMLError(725009, "Invalid XML element.");

            // The Specified child is looked up by its name together with the xenc11 namespace.
            // When it is missing, the whole element is rejected.
            TElXMLDOMElement E = SBXMLUtils.__Global.FindElementByName(Element, "Specified", "http://www.w3.org/2009/xmlenc11#");
            if (E != null)
            {
                string S = E.TextContent;
                FSpecified = SBEncoding.__Global.Base64DecodeArray(S);
            }
            else
                throw new EElXMLError(725009, "Invalid XML element.");
        }

        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
        {
            if (Document == null)
                throw new EElXMLError(725002, "No XML document available.");

            var Result = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#", "Salt");
            // A null or empty salt throws instead of emitting a Salt element with no content.
            if ((FSpecified != null ? FSpecified.Length : 0) > 0)
            {
                var El = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#", "Specified");
                El.TextContent = SBEncoding.__Global.Base64EncodeArray(FSpecified, false);
                Result.AppendChild(El);
            }
            else
                throw new EElXMLError(725003, "No XML element available.");

            return Result;
        }

        /// <summary>
        /// The getter and setter share the array directly, and Destroy releases whichever array is
        /// stored last.
        /// </summary>
        public byte[] Specified
        {
            get
            {
                return FSpecified;
            }
            set
            {
                FSpecified = value;
            }
        }
    }
}
