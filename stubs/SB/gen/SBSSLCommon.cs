// Stands in for the unit SBSSLCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLCommon
{
	internal partial class __Global : global::SBUtils.__Global
	{
		/// <summary>
		/// All three of these conversion helpers throw NotImplementedException in this stub, where
		/// the library returns a mapped value.
		/// </summary>
		public static object ConvertAlertDescriptionToErrorCode(object a1) => throw new System.NotImplementedException();
		public static global::SBSSLCommon.TSBAlertDescription ConvertSSLError(byte a1) => throw new System.NotImplementedException();
		public static int GetTlsCurveByCurve(int a1) => throw new System.NotImplementedException();
	}

	internal partial class TElSSLConstants
	{
		public TElSSLConstants() { }
		/// <summary>
		/// All these fields are left at zero in this stub, so any two of them compare equal, unlike
		/// TLS, where each of these extension and status types has its own number.
		/// </summary>
		public static int SSL_EXT_SRP;
		public static int SSL_EXT_SIGNATURE_ALGORITHMS;
		public static int SSL_EXT_S_RENEGOTIATION_INFO;
		public static int SSL_EXT_C_SESSION_TICKET;
		public static int SSL_EXT_C_STATUS_REQUESTv2;
		public static int SSL_EXT_C_STATUS_REQUEST;
		public static byte SSL_CERT_STATUS_OCSP;
		public static byte SSL_CERT_STATUS_OCSP_MULTI;
	}

	internal enum TSBAlertDescription
	{
		adCloseNotify,
		adUnexpectedMessage,
		adBadRecordMac,
		adDecompressionFailure,
		adHandshakeFailure,
		adNoCertificate,
		adBadCertificate,
		adUnsupportedCertificate,
		adCertificateRevoked,
		adCertificateExpired,
		adCertificateUnknown,
		adIllegalParameter,
		adInsufficientSecurity,
		adBadRecordMAC,
		adDecryptionFailed
	}

	internal enum TSBAlertLevel
	{
		alWarning,
		alFatal
	}

	internal enum TSBCAIdentifierType
	{
		caitPreAgreed,
		caitKeySHA1Hash,
		caitX509Name,
		caitCertSHA1Hash
	}

	internal enum TSBCertChainType
	{
		cctIndividualCerts
	}

	internal enum TSBCertificateStatusType
	{
		cstOCSPMulti,
		cstOCSP
	}

	internal enum TSBCloseReason
	{
		crClose,
		crError
	}

	internal delegate void TSBDataEvent(global::SBHTTPSClient.TElHTTPSClient a0, byte[] a1);

	internal enum TSBDigestAlgorithm
	{
		daNULL,
		daNONE,
		daMD5
	}

	internal enum TSBEncryptAlgorithm
	{
		eaNULL,
		eaRC4,
		eaRC2,
		eaDESCBC,
		eaTripleDESCBC,
		eaIDEACBC,
		eaAES128CBC,
		eaAES256CBC,
		eaCamellia128CBC,
		eaCamellia256CBC,
		eaSEEDCBC,
		eaAES128GCM,
		eaAES256GCM,
		eaCamellia128GCM,
		eaCamellia256GCM,
		eaChaCha20Poly1305,
		caNONE
	}

	internal enum TSBKeyExchangeAlgorithm
	{
		kaNULL,
		kaDHanon,
		kaPSK,
		kaRSA,
		kaRSAPSK,
		kaDH,
		kaDHE,
		kaDHEPSK,
		kaECDH_ECDSA,
		kaECDHE_ECDSA,
		kaECDH_RSA,
		kaECDHE_RSA,
		kaECDH_anon,
		kaECDHE_PSK,
		kaSRP
	}

	internal enum TSBSignatureAlgorithm
	{
		saNull,
		saRSA
	}

	internal partial class TSBSRPParams
	{
		public TSBSRPParams() { }
	}

	internal enum TSBSSLFragmentLength
	{
		fl512,
		fl1024,
		fl2048,
		fl4096,
		flUnknown
	}

	internal enum TSSL3ContentType
	{
		ctChangeCipherSpec,
		ctHandshake,
		ctAlert,
		cttHandshake,
		cttChangeCipherSpec,
		ctUnknown,
		ctApplicationData
	}

	internal enum TSSL3HandshakeType
	{
		htFinished,
		htClientKeyExchange,
		htCertificate,
		htCertificateVerify
	}

	internal enum TSSL3KeyExchangeAlgorithms
	{
		kaRSA,
		kaDHAnon,
		kaDHE,
		kaDH
	}

	internal partial class TSSL2CipherSuite
	{
		public byte First, Second, Third;
		public global::SBCryptoProv.TSB2EncryptionAlgorithm EncryptAlgorithm;
		public bool Exportable;
	}

	internal partial class TSSL3CipherSuite
	{
		public TSBEncryptAlgorithm EncryptAlgorithm;
		public int IVSize, HashSize;
		public TSSL3KeyExchangeAlgorithms KeyExchangeAlgorithm;
		public TSBDigestAlgorithm DigestAlgorithm;
	}

}
