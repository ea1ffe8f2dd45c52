// Stands in for the unit SBCertValidator, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCertValidator
{
	internal partial class TElCertificateLookup
	{
		public TElCertificateLookup() { }
		public TElCertificateLookup(object a1) { }
		public int Criteria;
		public int Options;
		public global::SBCookieMgr.TElCookie SubjectRDN;
		public object SubjectKeyIdentifier;
		public byte[] CertificateHash;
		public int CertificateHashAlgorithm;
		public global::SBCookieMgr.TElCookie IssuerRDN;
		public byte[] SerialNumber;
	}

	internal delegate void TSBCACertificateNeededEvent(object Sender, global::SBX509.TElX509Certificate Certificate, ref global::SBX509.TElX509Certificate CACertificate);

	/// <summary>
	/// Only three values, and cvOk is not first as in the library, so casts between this enum and
	/// int give other numbers.
	/// </summary>
	internal enum TSBCertificateValidity
	{
		cvChainUnvalidated,
		cvInvalid,
		cvOk
	}

	internal delegate void TSBXAdESAfterCertificateValidateEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBX509.TElX509Certificate a1, global::SBX509.TElX509CertificateValidator a2, global::SBCertValidator.TSBCertificateValidity a3, int a4);

	internal delegate void TSBXAdESBeforeCertificateValidateEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBX509.TElX509Certificate a1, global::SBX509.TElX509CertificateValidator a2);

	internal delegate void TSBXAdESCertificateNeededEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBCertValidator.TElCertificateLookup a1, ref global::SBX509.TElX509Certificate a2);

	internal delegate void TSBXAdESStoreCertificateEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBX509.TElX509Certificate a1, ref string a2);

}
