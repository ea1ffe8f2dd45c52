// Stands in for the unit SBXMLWSSCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLWSSCore
{
	internal enum TSBXMLWSSEmbedCertificate
	{
		None,
		InBinarySecurityToken,
		InBinarySecurityTokenAndSignature,
		InReference,
		InKeyValue
	}

	internal enum TSBXMLWSSETokenType
	{
		Unknown,
		X509v3,
		PKCS7,
		X509PKIPathv1,
		tt509v3 = X509v3,
		ttPKCS7 = PKCS7,
		ttPKIPath = X509PKIPathv1
	}

}
