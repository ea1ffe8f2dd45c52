// Stands in for the unit SBUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUtils
{
	internal partial class __Global
	{
		public static byte[] SSL3ContentTypes;
		public static byte[] SSL3HandshakeTypes;
		public static int GetWkDay(string a1) => throw new System.NotImplementedException();
		public static int GetMon(string a1) => throw new System.NotImplementedException();
		public static global::System.TimeSpan StrToTimeEx(string a1) => throw new System.NotImplementedException();
		public static int GetWeekDay(object a1) => throw new System.NotImplementedException();
		public static void FreeAndNil(ref object a1) => throw new System.NotImplementedException();
	}

	internal partial class EConvertError : global::System.Exception
	{
		public EConvertError() { }
		public EConvertError(string a1) { }
	}

	internal partial class EElLicenseError : global::System.Exception
	{
		public EElLicenseError() { }
		public EElLicenseError(string a1) { }
	}

	internal partial class ESecureBlackboxError : global::System.Exception
	{
		public ESecureBlackboxError() { }
		public ESecureBlackboxError(int a1, int a2, string a3, string a4, string a5) { }
		public ESecureBlackboxError(int a1, int a2, string a3, int a4) { }
		public ESecureBlackboxError(int a1, string a2, int a3, int a4, int a5, int a6) { }
		public ESecureBlackboxError(int a1, string a2, int a3) { }
		public ESecureBlackboxError(int a1, string a2) { }
		public ESecureBlackboxError(string a1) { }
		public int ErrorCode;
	}

	internal partial class TElByteArrayList : global::SBCustomCertStorage.TElCustomCertStorage
	{
		public TElByteArrayList() { }
		public int Count;
		public void Delete(object a1) => throw new System.NotImplementedException();
		public void Add(object a1) => throw new System.NotImplementedException();
		public global::SBX509.TElX509Certificate this[int i] { get => throw new System.NotImplementedException(); set { } }
		public void Clear() => throw new System.NotImplementedException();
		public int IndexOf(byte[] a1) => throw new System.NotImplementedException();
		public void Insert(int a1, byte[] a2) => throw new System.NotImplementedException();
		public void Add(global::SBX509.TElX509Certificate a1, bool a2) => throw new System.NotImplementedException();
		public void RemoveAt(int a1) => throw new System.NotImplementedException();
		public void ExportTo(global::SBCustomCertStorage.TElCustomCertStorage a1) => throw new System.NotImplementedException();
		public string ToUpper(global::System.Globalization.CultureInfo a1) => throw new System.NotImplementedException();
	}

	internal partial class TElSet
	{
		public TElSet() { }
		public TElSet(object[] a1) { }
		public static bool op_In(short a1, global::SBUtils.TElSet a2) => throw new System.NotImplementedException();
	}

	internal partial class TSBComponentBase
	{
		public TSBComponentBase() { }
		public virtual void Destroy() => throw new System.NotImplementedException();
		public bool PrivateKeyExists;
		public object CertificateSize;
		public object CertificateBinary;
		public object IssuerRDN;
		public global::SBCookieMgr.TElCookie SerialNumber;
		public object SubjectRDN;
		public global::SBCookieMgr.TElCookie Extensions;
		public int PublicKeyAlgorithm;
	}

	internal partial class TSBControlBase
	{
		public TSBControlBase() { }
		public virtual void Destroy() => throw new System.NotImplementedException();
		public int FSSL3ClientSeqNum;
		public void DoSend(byte[] a1) => throw new System.NotImplementedException();
		public global::SBCustomCertStorage.TSSL3State FSSL3State;
		public bool FSecureHandshake;
		public bool FRenegotiating;
		public int[] FOutBuffer;
		public void DoCloseConnection(object a1) => throw new System.NotImplementedException();
		public global::SBSSLCommon.TElSSLConnectionInfo FSSL3CurrentCipherSuite;
		public byte[] FSSL3PreMasterSecret;
		public global::SBPublicKeyCrypto.TElRSAKeyMaterial FRSAParams;
		public object FSSL3DHPreMasterSecret;
		public global::SBUtils.TElByteArrayList FClientCertificates;
		public object FByteHandshakeBuffer;
		public object FByteHandshakeBufferIndex;
		public object FSSL3MasterSecret;
		public global::SBSSLCommon.TElSSLConnectionInfo FSSL3PrevCipherSuite;
		public global::SBSymmetricCrypto.TElSymmetricCrypto FOutputCrypto;
		public bool FNegotiationFailed;
		public bool FSessionClosed;
		public int FSSL3ServerSeqNum;
		public long[] FSSL2SessionID;
		public void SBMove(object a1, int a2, object a3, int a4, int a5) => throw new System.NotImplementedException();
		public global::SBASN1.TSSL2State FSSL2State;
		public void DoOpenConnectionInternal() => throw new System.NotImplementedException();
		public byte[] FSSL2Challenge;
		public void SSL2Error(object a1, bool a2) => throw new System.NotImplementedException();
		public bool CompareMem(byte[] a1, int a2, object a3, int a4) => throw new System.NotImplementedException();
		public long[] FSSL2CertificateChallengeData;
		public bool FCertificateRequestReceived;
		public global::SBUtils.TElByteArrayList FClientCertStorage;
		public void CopyClientCertificates() => throw new System.NotImplementedException();
		public object FOnCertificateNeededEx;
		public void RequestCertificateChain() => throw new System.NotImplementedException();
		public object ConvertAlertDescriptionToErrorCode(object a1) => throw new System.NotImplementedException();
		public void DoCertificateNeeded(ref byte[] a1, ref int a2, ref byte[] a3, ref int a4, object a5) => throw new System.NotImplementedException();
		public void SBRndGenerate(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public void SSL2CalcMACData(byte[] a1, int a2, int a3, object a4, ref byte[] a5) => throw new System.NotImplementedException();
		public byte[] CloneArray(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public void SetLength(ref byte[] a1, int a2) => throw new System.NotImplementedException();
		public void ReleaseArrays(ref byte[] a1, ref byte[] a2) => throw new System.NotImplementedException();
		public void FreeAndNil(ref object a1) => throw new System.NotImplementedException();
		public int FSSL2ClientSequenceNumber;
		public byte[] FSSL2ConnectionID;
		public byte[] FSSL2ClientCipherSuites;
		public uint SBRndGenerate(uint a1) => throw new System.NotImplementedException();
		public global::SBSSLCommon.TElSSLConnectionInfo FSSL2CurrentCipherSuite;
		public long[] FSSL2MasterKey;
		public void SSL2GenerateKeys() => throw new System.NotImplementedException();
		public bool DefaultExceptionHandler(global::System.Exception a1) => throw new System.NotImplementedException();
		public byte[] FSSL2ServerCipherSuites;
		public byte[] FSSL2InitVector;
		public byte[] SBConcatArrays(object a1, object a2) => throw new System.NotImplementedException();
		public object FSSL2ClientReadKey;
		public object FSSL2ClientWriteKey;
		public byte[] FSSL2ServerCertificate;
		public object SB_OID_MD5_RSAENCRYPTION;
		public object Min(object a1, long a2) => throw new System.NotImplementedException();
		public void SSL3GetCipherSuites() => throw new System.NotImplementedException();
		public void TLS1GetCipherSuites() => throw new System.NotImplementedException();
		public object FTLS1State;
		public int FHandshakeBufferToSecretIndex;
		public int FByteBufferIndex;
		public int FByteBufferNeeded;
		public object FSSL3ReceiveState;
		public bool FKeyAvailable;
		public void SSL3TLS1SendClientHello() => throw new System.NotImplementedException();
		public void SSL3SendClientHello() => throw new System.NotImplementedException();
		public void ReleaseArray(ref bool[] a1) => throw new System.NotImplementedException();
		public void Free() => throw new System.NotImplementedException();
		public byte[] TripleDESKeyWrapEncrypt(byte[] a1, byte[] a2) => throw new System.NotImplementedException();
		public byte[] AESKeyWrapEncrypt(int a1, byte[] a2, byte[] a3) => throw new System.NotImplementedException();
		public global::SBPublicKeyCrypto.TSBPublicKeyVerificationResult VerifyDSA(byte[] a1, byte[] a2, global::SBPublicKeyCrypto.TElDSAKeyMaterial a3, short a4) => throw new System.NotImplementedException();
		public global::SBPublicKeyCrypto.TSBPublicKeyVerificationResult VerifyECDSA(byte[] a1, byte[] a2, global::SBPublicKeyCrypto.TElECKeyMaterial a3, short a4) => throw new System.NotImplementedException();
		public void SetLength(ref byte[][] a1, int a2) => throw new System.NotImplementedException();
		public void SetLength(ref long[] a1, int a2) => throw new System.NotImplementedException();
		public void ReleaseArray(ref byte[] a1) => throw new System.NotImplementedException();
		public void SetLength(ref object a1, int a2) => throw new System.NotImplementedException();
		public void SetLength(ref bool[] a1, int a2) => throw new System.NotImplementedException();
		public void SetLength(ref int[] a1, int a2) => throw new System.NotImplementedException();
		public void ReleaseArray(ref int[] a1) => throw new System.NotImplementedException();
	}

	internal partial class TSBDisposableBase
	{
		public virtual void Destroy() => throw new System.NotImplementedException();
		public TSBDisposableBase() { }
		public void Free() => throw new System.NotImplementedException();
		public bool FDisposed;
		public byte[] SB_CERT_OID_COMMON_NAME;
		public byte[] SB_CERT_OID_COUNTRY;
		public byte[] SB_CERT_OID_ORGANIZATION;
		public byte[] SB_CERT_OID_ORGANIZATION_UNIT;
		public byte[] SB_CERT_OID_EMAIL;
		public byte[] SB_CERT_OID_LOCALITY;
		public byte[] SB_CERT_OID_STATE_OR_PROVINCE;
		public byte[] SB_CERT_OID_STREET_ADDRESS;
		public byte[] SB_CERT_OID_USER_ID;
		public byte[] SB_CERT_OID_DOMAIN_COMPONENT;
		public object CloneArray(byte[] a1) => throw new System.NotImplementedException();
		public bool CompareContent(object a1, byte[] a2) => throw new System.NotImplementedException();
		public string GetAttributeNS(string a1, string a2) => throw new System.NotImplementedException();
		public void SetAttributeNS(string a1, string a2, string a3) => throw new System.NotImplementedException();
		public string TextContent;
		public void RemoveAttribute(string a1) => throw new System.NotImplementedException();
		public global::SBSSLCommon.TSBEncryptAlgorithm EncryptAlgorithm;
		public int IVSize;
		public int HashSize;
		public string CreateWebSocketKey() => throw new System.NotImplementedException();
	}

	internal delegate void TSBProgressFunc(object Sender);

}
