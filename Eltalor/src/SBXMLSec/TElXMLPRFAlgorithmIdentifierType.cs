/*
 * Holds the PRF element of xenc11 key derivation parameters, which carries only an Algorithm URI
 * attribute. The URI defaults to HMAC-SHA256 from the xmldsig-more namespace. LoadFromXML replaces
 * it with the attribute's value, and SaveToXML writes it back on a new PRF element.
 */
using SBUtils;
using SBXMLCore;
using SBXMLDefs;

namespace SBXMLSec
{
    internal class TElXMLPRFAlgorithmIdentifierType : TElXMLCustomElement
    {
        protected string FAlgorithm;

        public TElXMLPRFAlgorithmIdentifierType() : base()
        {
            FAlgorithm = "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256";
        }
        
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FAlgorithm);
            base.Destroy();
        }

        public override void LoadFromXML(TElXMLDOMElement Element)
        {
            if (Element == null)
                throw new EElXMLError(725003, "No XML element available.");

            // Accepts a PRF element in the xenc11 namespace or with the xenc11 prefix. No child
            // elements are read.
            if ((Element.LocalName != "PRF") || ((Element.NamespaceURI != "http://www.w3.org/2009/xmlenc11#") && (Element.Prefix != 
                    "xenc11"))) throw new EElXMLError(725009, "Invalid XML element.");

            FAlgorithm = Element.GetAttribute("Algorithm");
        }

        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
        {
            if (Document == null)
                throw new EElXMLError(725002, "No XML document available.");

            var Result = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#", "PRF");
            // The attribute is written unconditionally, whatever value FAlgorithm currently holds.
            Result.SetAttribute("Algorithm", FAlgorithm);

            return Result;
        }

        public string Algorithm
        {
            get
            {
                return FAlgorithm;
            }
            set
            {
                FAlgorithm = value;
            }
        }
    }
}
