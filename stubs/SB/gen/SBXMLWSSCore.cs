// Stands in for the unit SBXMLWSSCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLWSSCore
{
	internal partial class TSBXMLWSSEmbedCertificate
	{
		public TSBXMLWSSEmbedCertificate() { }
		public static object None;
		public static object InBinarySecurityToken;
		public static global::SBXMLWSSCore.TSBXMLWSSEmbedCertificate InBinarySecurityTokenAndSignature;
		public static global::SBXMLWSSCore.TSBXMLWSSEmbedCertificate InReference;
		public static global::SBXMLWSSCore.TSBXMLWSSEmbedCertificate InKeyValue;
	}

	internal partial class TSBXMLWSSETokenType
	{
		public TSBXMLWSSETokenType() { }
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType X509v3;
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType PKCS7;
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType X509PKIPathv1;
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType Unknown;
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType tt509v3;
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType ttPKCS7;
		public static global::SBXMLWSSCore.TSBXMLWSSETokenType ttPKIPath;
	}

}
