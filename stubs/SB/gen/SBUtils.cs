// Stands in for the unit SBUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUtils
{
	internal partial class __Global
	{
		public static object FSSL2SessionID;
		public static void SBMove(byte[] a1, int a2, object a3, int a4, int a5) => throw new System.NotImplementedException();
		public static object FSSL2State;
		public static void DoOpenConnectionInternal() => throw new System.NotImplementedException();
		public static object FSSL2Challenge;
		public static void SSL2Error(object a1, bool a2) => throw new System.NotImplementedException();
		public static bool CompareMem(byte[] a1, int a2, object a3, int a4) => throw new System.NotImplementedException();
		public static bool FRenegotiating;
		public static object FSSL2CertificateChallengeData;
		public static bool FCertificateRequestReceived;
		public static object FClientCertStorage;
		public static void CopyClientCertificates() => throw new System.NotImplementedException();
		public static object FOnCertificateNeededEx;
		public static void RequestCertificateChain() => throw new System.NotImplementedException();
		public static object FClientCertificates;
		public static void DoError(object a1, bool a2, bool a3) => throw new System.NotImplementedException();
		public static object ConvertAlertDescriptionToErrorCode(object a1) => throw new System.NotImplementedException();
		public static void DoCloseConnection(object a1) => throw new System.NotImplementedException();
		public static void DoCertificateNeeded(ref byte[] a1, ref int a2, ref byte[] a3, ref int a4, object a5) => throw new System.NotImplementedException();
		public static object FOutputCrypto;
		public static void SBRndGenerate(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public static void SSL2CalcMACData(byte[] a1, int a2, int a3, object a4, ref byte[] a5) => throw new System.NotImplementedException();
		public static byte[] CloneArray(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public static int FSSL2ClientSequenceNumber;
		public static void DoSend(byte[] a1) => throw new System.NotImplementedException();
		public static byte[] FOutBuffer;
		public static object FSSL2ConnectionID;
		public static object FSSL2ClientCipherSuites;
		public static object SBRndGenerate(uint a1) => throw new System.NotImplementedException();
		public static object FSSL2CurrentCipherSuite;
		public static object FSSL2MasterKey;
		public static void SSL2GenerateKeys() => throw new System.NotImplementedException();
		public static bool DefaultExceptionHandler(global::System.Exception a1) => throw new System.NotImplementedException();
		public static object FRSAParams;
		public static byte[] FSSL2ServerCipherSuites;
		public static object FSSL2InitVector;
		public static byte[] SBConcatArrays(object a1, object a2) => throw new System.NotImplementedException();
		public static object FSSL2ClientReadKey;
		public static object FSSL2ClientWriteKey;
		public static object FSSL2ServerCertificate;
		public static object SB_OID_MD5_RSAENCRYPTION;
		public static object Min(object a1, long a2) => throw new System.NotImplementedException();
		public static void SSL3GetCipherSuites() => throw new System.NotImplementedException();
		public static void TLS1GetCipherSuites() => throw new System.NotImplementedException();
		public static object FSSL3State;
		public static object FTLS1State;
		public static int FSSL3ClientSeqNum;
		public static int FSSL3ServerSeqNum;
		public static int FByteHandshakeBufferIndex;
		public static int FHandshakeBufferToSecretIndex;
		public static int FByteBufferIndex;
		public static int FByteBufferNeeded;
		public static object FSSL3ReceiveState;
		public static bool FKeyAvailable;
		public static bool FSessionClosed;
		public static void SSL3TLS1SendClientHello() => throw new System.NotImplementedException();
		public static void SSL3SendClientHello() => throw new System.NotImplementedException();
		public static void SetLength(ref byte[] a1, int a2) => throw new System.NotImplementedException();
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2) => throw new System.NotImplementedException();
		public static void FreeAndNil(ref object a1) => throw new System.NotImplementedException();
		public static void ReleaseArray(ref bool[] a1) => throw new System.NotImplementedException();
		public static object FXMLElement;
		public static void ReleaseString(ref string a1) => throw new System.NotImplementedException();
		public static void Clear() => throw new System.NotImplementedException();
		public static byte[] BytesOfString(string a1) => throw new System.NotImplementedException();
		public static byte[] CloneArray(byte[] a1) => throw new System.NotImplementedException();
		public static void CertGetCertificateContextProperty(global::System.IntPtr a1, object a2, global::System.IntPtr a3, ref uint a4) => throw new System.NotImplementedException();
		public static uint NTE_SUCCESS;
		public static uint NCryptOpenKey(global::System.IntPtr a1, ref global::System.IntPtr a2, object a3, int a4, object a5) => throw new System.NotImplementedException();
		public static object FindChildElement(object a1, string a2, string a3, string a4) => throw new System.NotImplementedException();
		public static void CryptContextAddRef(global::System.IntPtr a1, global::System.IntPtr a2, int a3) => throw new System.NotImplementedException();
		public static int Algorithm;
		public static short XMLElement;
		public static int ELEMENT_NODE;
		public static byte[] SB_CERT_OID_COMMON_NAME;
		public static byte[] SB_CERT_OID_COUNTRY;
		public static byte[] SB_CERT_OID_ORGANIZATION;
		public static byte[] SB_CERT_OID_ORGANIZATION_UNIT;
		public static byte[] SB_CERT_OID_EMAIL;
		public static byte[] SB_CERT_OID_LOCALITY;
		public static byte[] SB_CERT_OID_STATE_OR_PROVINCE;
		public static byte[] SB_CERT_OID_STREET_ADDRESS;
		public static byte[] SB_CERT_OID_USER_ID;
		public static byte[] SB_CERT_OID_DOMAIN_COMPONENT;
		public static object PLAINTEXTKEYBLOB;
		public static object CUR_BLOB_VERSION;
		public static uint CRYPT_MODE_ECB;
		public static string BinaryToString(byte[] a1) => throw new System.NotImplementedException();
		public static object FCryptoProvider;
		public static bool CompareContent(object a1, byte[] a2) => throw new System.NotImplementedException();
		public static uint PP_KEYEXCHANGE_PIN;
		public static uint PP_SIGNATURE_PIN;
		public static void NCryptFreeObject(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static int NCryptGetProperty(global::System.IntPtr a1, string a2, global::System.IntPtr a3, int a4, ref uint a5, int a6) => throw new System.NotImplementedException();
		public static uint GetDWordLEFromByteArray(byte[] a1, int a2) => throw new System.NotImplementedException();
		public static void CryptSetProvParam(global::System.IntPtr a1, uint a2, global::System.IntPtr a3, int a4) => throw new System.NotImplementedException();
		public static bool FDisposed;
		public static void GenerateRSAKeyPair(int a1, object a2) => throw new System.NotImplementedException();
		public static byte[] SB_KEYPROP_EC_Q;
		public static void InternalImportPublic(byte[] a1, int a2, int a3, ref int a4, ref byte[] a5, ref byte[] a6) => throw new System.NotImplementedException();
		public static void InternalExportPublic(int a1, byte[] a2, byte[] a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public static bool IsExportable;
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3, ref byte[] a4, ref byte[] a5, ref byte[] a6, ref byte[] a7, ref byte[] a8, ref byte[] a9) => throw new System.NotImplementedException();
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3, ref byte[] a4, ref byte[] a5, ref byte[] a6) => throw new System.NotImplementedException();
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3) => throw new System.NotImplementedException();
		public static object CryptoProvider;
		public static object SB_KEYPROP_WIN32_CERTCONTEXT;
		public static object GetBufferFromPointer(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static void CryptDuplicateKey(global::System.IntPtr a1, global::System.IntPtr a2, int a3, ref global::System.IntPtr a4) => throw new System.NotImplementedException();
		public static global::System.IntPtr GetPointerFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		public static object SB_KEYPROP_RSA_RAWKEY;
		public static bool GetBoolFromBuffer(byte[] a1, bool a2) => throw new System.NotImplementedException();
		public static object SB_KEYPROP_WIN32_CONTAINERNAME;
		public static object SB_KEYPROP_WIN32_PROVIDERNAME;
		public static object SB_KEYPROP_WIN32_KEYEXCHANGEPIN;
		public static object SB_KEYPROP_WIN32_SIGNATUREPIN;
		public static object SB_KEYPROP_WIN32_CNG_KEY_HANDLE;
		public static object SB_KEYPROP_WIN32_CNG_PROV_HANDLE;
		public static object GetInt64BEFromByteArray(byte[] a1, int a2) => throw new System.NotImplementedException();
		public static object SB_KEYPROP_DSA_P;
		public static object SB_KEYPROP_DSA_Q;
		public static object SB_KEYPROP_DSA_G;
		public static object SB_KEYPROP_DSA_Y;
		public static object SB_KEYPROP_EC_CURVE;
		public static object SB_KEYPROP_EC_CURVE_INT;
		public static object GetIntegerPropFromBuffer(byte[] a1, int a2) => throw new System.NotImplementedException();
		public static object SB_KEYPROP_EC_FIELD;
		public static object SB_OID_FLD_CUSTOM;
		public static object SB_KEYPROP_EC_FIELD_INT;
		public static object SB_KEYPROP_EC_FIELD_TYPE;
		public static object SB_OID_FLD_TYPE_FP;
		public static object SB_OID_FLD_TYPE_F2M;
		public static object SB_KEYPROP_EC_FIELD_TYPE_INT;
		public static object SB_KEYPROP_EC_P;
		public static object SB_KEYPROP_EC_M;
		public static object SB_KEYPROP_EC_K1;
		public static object SB_KEYPROP_EC_K2;
		public static object SB_KEYPROP_EC_K3;
		public static object SB_KEYPROP_EC_A;
		public static object SB_KEYPROP_EC_B;
		public static object SB_KEYPROP_EC_N;
		public static object SB_KEYPROP_EC_H;
		public static object SB_KEYPROP_EC_X;
		public static object SB_KEYPROP_EC_Y;
		public static object SB_KEYPROP_EC_SEED;
		public static object SB_KEYPROP_EC_BP;
		public static object SB_KEYPROP_EC_QX;
		public static object SB_KEYPROP_EC_QY;
		public static object SB_KEYPROP_EC_D;
		public static object SB_KEYPROP_EC_COMPRESS_POINTS;
		public static object SB_KEYPROP_EC_HYBRID_POINTS;
		public static object SB_KEYPROP_HASH_ALGORITHM;
		public static bool IsSecret;
		public static int GetKeyProp(object a1, object a2) => throw new System.NotImplementedException();
		public static object SB_KEYPROP_MGF_ALGORITHM;
		public static object SB_KEYPROP_KEYFORMAT;
		public static object SB_KEYPROP_RSA_M;
		public static bool CompareMem(byte[] a1, int a2, byte[] a3, int a4, int a5) => throw new System.NotImplementedException();
		public static object SB_KEYPROP_RSA_E;
		public static object SB_KEYPROP_RSA_D;
		public static object SB_KEYPROP_DSA_X;
		public static uint BCRYPT_ECDSA_PUBLIC_P256_MAGIC;
		public static uint BCRYPT_ECDSA_PUBLIC_P384_MAGIC;
		public static uint BCRYPT_ECDSA_PUBLIC_P521_MAGIC;
		public static byte[] PrefixByteArray(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public static void GetByteArrayFromDWordLE(uint a1, byte[] a2, int a3) => throw new System.NotImplementedException();
		public static uint CRYPT_MODE_CBC;
		public static uint CRYPT_MODE_CFB;
		public static short xcmExclCanon;
		public static short xcmExclCanonComment;
		public static byte[] StrToUTF8(string a1) => throw new System.NotImplementedException();
		public static short xcmNone;
		public static int TEXT_NODE;
		public static int COMMENT_NODE;
		public static int PROCESSING_INSTRUCTION_NODE;
		public static byte[] SSL3ContentTypes;
		public static byte[] SSL3HandshakeTypes;
		public static int GetWkDay(string a1) => throw new System.NotImplementedException();
		public static int GetMon(string a1) => throw new System.NotImplementedException();
		public static global::System.TimeSpan StrToTimeEx(string a1) => throw new System.NotImplementedException();
		public static int GetWeekDay(object a1) => throw new System.NotImplementedException();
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
		public ESecureBlackboxError(int a1, int a2, string a3, int a4, string a5) { }
		public ESecureBlackboxError(int a1, int a2, string a3, int a4, int a5) { }
		public ESecureBlackboxError(int a1, int a2, string a3, int a4) { }
		public ESecureBlackboxError(int a1, int a2, string a3, string a4) { }
		public ESecureBlackboxError(int a1, string a2, int a3, int a4, int a5, int a6) { }
		public ESecureBlackboxError(int a1, string a2, int a3, int a4, int a5) { }
		public ESecureBlackboxError(int a1, string a2, string a3, int a4, int a5) { }
		public ESecureBlackboxError(int a1, string a2, string a3, string a4) { }
		public ESecureBlackboxError(int a1, string a2, int a3, int a4) { }
		public ESecureBlackboxError(int a1, string a2, int a3, string a4) { }
		public ESecureBlackboxError(int a1, string a2, string a3, int a4) { }
		public ESecureBlackboxError(int a1, string a2, int a3) { }
		public ESecureBlackboxError(int a1, string a2, string a3) { }
		public ESecureBlackboxError(int a1, string a2, bool a3) { }
		public ESecureBlackboxError(int a1, string a2, global::System.Exception a3) { }
		public ESecureBlackboxError(int a1, int a2, string a3) { }
		public ESecureBlackboxError(int a1, string a2) { }
		public ESecureBlackboxError(string a1) { }
		public int ErrorCode;
	}

	internal partial class TElByteArrayList
	{
		public TElByteArrayList() { }
		public int Count;
		public void Delete(object a1) => throw new System.NotImplementedException();
		public void Add(object a1) => throw new System.NotImplementedException();
		public byte[] this[int i] { get => throw new System.NotImplementedException(); set { } }
		public void Clear() => throw new System.NotImplementedException();
		public int IndexOf(byte[] a1) => throw new System.NotImplementedException();
		public void Insert(int a1, byte[] a2) => throw new System.NotImplementedException();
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
		public dynamic FClientCertificates;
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
		public int FSSL2ClientSequenceNumber;
		public byte[] FSSL2ConnectionID;
		public void SetLength(ref byte[] a1, int a2) => throw new System.NotImplementedException();
		public void ReleaseArrays(ref byte[] a1, ref byte[] a2) => throw new System.NotImplementedException();
		public void FreeAndNil(ref object a1) => throw new System.NotImplementedException();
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
		public void SetLength(ref bool[] a1, int a2) => throw new System.NotImplementedException();
		public void SetLength(ref long[] a1, int a2) => throw new System.NotImplementedException();
		public void ReleaseArray(ref byte[] a1) => throw new System.NotImplementedException();
		public void SetLength(ref object a1, int a2) => throw new System.NotImplementedException();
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
		public dynamic EncryptAlgorithm;
		public int IVSize;
		public int HashSize;
		public string CreateWebSocketKey() => throw new System.NotImplementedException();
	}

	internal delegate void TSBProgressFunc(object Sender);

}
