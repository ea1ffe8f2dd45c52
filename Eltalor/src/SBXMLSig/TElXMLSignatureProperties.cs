/*
 * SignatureProperties container fixed to the XML-DSig namespace, the "ds" prefix and the name
 * prefix "Signature".
 */
namespace SBXMLSig {
	internal class TElXMLSignatureProperties : SBXMLSec.TElXMLProperties  {
		public TElXMLSignatureProperties() {
			FNamePrefix = "Signature";
			FNamespaceURI = "http://www.w3.org/2000/09/xmldsig#";
			FPrefix = "ds";
		}
	} // TElXMLSignatureProperties
} // SBXMLSig
