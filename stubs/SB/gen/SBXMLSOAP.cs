// Stands in for the unit SBXMLSOAP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLSOAP
{
	internal partial class TSBXMLSOAPSignatureValidationStatus
	{
		public TSBXMLSOAPSignatureValidationStatus() { }
		public static global::SBXMLSOAP.TSBXMLSOAPSignatureValidationStatus Valid;
		public static global::SBXMLSOAP.TSBXMLSOAPSignatureValidationStatus InvalidReferenceDigest;
		public static global::SBXMLSOAP.TSBXMLSOAPSignatureValidationStatus NoKey;
		public static global::SBXMLSOAP.TSBXMLSOAPSignatureValidationStatus InvalidSignature;
	}

	internal delegate void TSBXMLSOAPSignEvent(global::SBXMLSOAP.TElXMLSOAPBaseSignatureHandler a0, global::SBXMLSig.TElXMLSigner a1);

}
