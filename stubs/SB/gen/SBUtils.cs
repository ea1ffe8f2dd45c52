// Stands in for the unit SBUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUtils
{
	partial class __Global
	{
		/// <summary>
		/// Calls Dispose only when the object implements IDisposable and then sets the reference to
		/// null, so objects that are not IDisposable are simply dropped.
		/// </summary>
		public static void FreeAndNil<T>(ref T a1) where T : class { (a1 as global::System.IDisposable)?.Dispose(); a1 = null; }
		public static byte[] EmptyArray() => new byte[0];
		public static void SetLength<T>(ref T[] a1, int a2) => global::System.Array.Resize(ref a1, a2);
		public static void SetLength(ref object a1, int a2) { var a = (global::System.Array)a1; var r = global::System.Array.CreateInstance(a.GetType().GetElementType(), a2); global::System.Array.Copy(a, r, global::System.Math.Min(a.Length, a2)); a1 = r; }
		public static void ReleaseArray<T>(ref T[] a1) => a1 = null;
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2) { a1 = a2 = null; }
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3) { a1 = a2 = a3 = null; }
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3, ref byte[] a4, ref byte[] a5, ref byte[] a6) { a1 = a2 = a3 = a4 = a5 = a6 = null; }
		public static void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3, ref byte[] a4, ref byte[] a5, ref byte[] a6, ref byte[] a7, ref byte[] a8, ref byte[] a9) { a1 = a2 = a3 = a4 = a5 = a6 = a7 = a8 = a9 = null; }
		public static byte[] SBConcatArrays(params byte[][] a) => SBConcatMultipleArrays(a);
		public static byte[] SBConcatArrays(byte a1, byte[] a2) => SBConcatMultipleArrays(new[] { new[] { a1 }, a2 });
		public static byte[] SBConcatMultipleArrays(byte[][] a) { var r = new System.Collections.Generic.List<byte>(); foreach (var x in a) if (x != null) r.AddRange(x); return r.ToArray(); }
		public static void SBMove(global::System.Array a1, int a2, global::System.Array a3, int a4, int a5) => global::System.Array.Copy(a1, a2, a3, a4, a5);
		public static T[] CloneArray<T>(T[] a1) => a1 == null ? null : (T[])a1.Clone();
		public static byte[] CloneArray(byte[] a1, int a2, int a3) { var r = new byte[a3]; global::System.Array.Copy(a1, a2, r, 0, a3); return r; }
		public static int Length(global::System.Array a1) => a1 == null ? 0 : a1.Length;
		public static int Length(string a1) => a1 == null ? 0 : a1.Length;
		public static bool CompareContent(byte[] a1, object a2) => CompareMem(a1, a2 as byte[]);
		/// <summary>
		/// This method and every other member here whose body throws NotImplementedException fails
		/// on any call in this stub, where the library performs the work.
		/// </summary>
		public static bool DefaultExceptionHandler(global::System.Exception a1) => throw new System.NotImplementedException();
		public static void ReleaseString(ref string a1) => a1 = null;
		public static global::System.DateTime UTCNow() => global::System.DateTime.UtcNow;
		public static int GetTimeLen() => throw new System.NotImplementedException();
		public static object GetRemainingDays() => throw new System.NotImplementedException();
		public static global::System.DateTime EmptyDateTime() => throw new System.NotImplementedException();
		public static bool IsEmptyDateTime(global::System.DateTime a1) => throw new System.NotImplementedException();
		public static global::System.DateTime DateTimeUtcNow() => global::System.DateTime.UtcNow;
		public static bool DateTimeAfter(object a1, global::System.DateTime a2) => throw new System.NotImplementedException();
		public static int DateTimeCompare(global::System.DateTime a1, object a2) => throw new System.NotImplementedException();
		public static object DateTimeToString(global::System.DateTime a1) => throw new System.NotImplementedException();
		public static byte[] GetByteArrayFromByte(object a1) => throw new System.NotImplementedException();
		public static uint GetTickCount() => (uint)global::System.Environment.TickCount;
		public static void FillChar(byte[] a1, int a2, int a3, int a4) => throw new System.NotImplementedException();
		public static byte[] TrimLeadingZeros(object a1) => throw new System.NotImplementedException();
		public static uint TickDiff(uint a1, object a2) => throw new System.NotImplementedException();
		public static int Min(int a1, int a2) => global::System.Math.Min(a1, a2);
		public static long Min(long a1, long a2) => global::System.Math.Min(a1, a2);
		public static string StringOfBytes(byte[] a1) => a1 == null ? "" : new string(global::System.Array.ConvertAll(a1, b => (char)b));
		public static string IntToHex(int a1, int a2) => a1.ToString("X" + a2);
		public static byte[] BytesOfString(object a1) => global::System.Array.ConvertAll(global::System.Convert.ToString(a1).ToCharArray(), c => (byte)c);
		public static byte[] FSSL2SessionID;
		public static global::SBASN1.TSSL2State FSSL2State;
		public static void DoOpenConnectionInternal() => throw new System.NotImplementedException();
		public static byte[] FSSL2Challenge;
		public static void SSL2Error(object a1, bool a2) => throw new System.NotImplementedException();
		public static bool CompareMem(byte[] a1, int a2, object a3, int a4) => throw new System.NotImplementedException();
		public static byte[] FSSL2CertificateChallengeData;
		public static bool FCertificateRequestReceived;
		public static global::SBHTTPSCommon.TElHTTPMultipartList FClientCertStorage;
		public static void CopyClientCertificates() => throw new System.NotImplementedException();
		public static object FOnCertificateNeededEx;
		public static void RequestCertificateChain() => throw new System.NotImplementedException();
		public static void DoCertificateNeeded(ref byte[] a1, ref int a2, ref byte[] a3, ref int a4, object a5) => throw new System.NotImplementedException();
		public static void SSL2CalcMACData(byte[] a1, int a2, int a3, object a4, ref byte[] a5) => throw new System.NotImplementedException();
		public static int FSSL2ClientSequenceNumber;
		public static byte[] FSSL2ConnectionID;
		public static byte[] FSSL2MasterKey;
		public static void SSL2GenerateKeys() => throw new System.NotImplementedException();
		public static byte[] FSSL2InitVector;
		public static byte[] FSSL2ClientReadKey;
		public static byte[] FSSL2ClientWriteKey;
		public static byte[] FSSL2ServerCertificate;
		public static byte[] SB_OID_MD5_RSAENCRYPTION;
		public static void SSL3GetCipherSuites() => throw new System.NotImplementedException();
		public static void TLS1GetCipherSuites() => throw new System.NotImplementedException();
		public static object FTLS1State;
		public static int FHandshakeBufferToSecretIndex;
		public static int FByteBufferIndex;
		public static int FByteBufferNeeded;
		public static object FSSL3ReceiveState;
		public static bool FKeyAvailable;
		public static void SSL3TLS1SendClientHello() => throw new System.NotImplementedException();
		public static void SSL3SendClientHello() => throw new System.NotImplementedException();
		public static int CompareStr(string a1, string a2) => string.CompareOrdinal(a1, a2);
		public static byte[] DigestToByteArray160(object a1) => throw new System.NotImplementedException();
		public static void RegisterGlobalObject(object a1) => throw new System.NotImplementedException();
		public static void SwapUInt16(object a1, ref byte[] a2, ref int a3) => throw new System.NotImplementedException();
		/// <summary>
		/// HostToNetworkOrder reverses the bytes only on a little-endian host, so on a big-endian
		/// host this returns the value unchanged.
		/// </summary>
		public static long SwapInt64(long a1) => global::System.Net.IPAddress.HostToNetworkOrder(a1);
		public static ushort SwapUInt16(byte[] a1, uint a2) => (ushort)(a1[a2] << 8 | a1[a2 + 1]);
		public static uint NTE_SUCCESS;
		public static bool CompareMem(byte[] a1, byte[] a2) => global::System.Linq.Enumerable.SequenceEqual(a1 ?? new byte[0], a2 ?? new byte[0]);
		public static string BinaryToString(object a1) => BinaryToString((byte[])a1, 0, ((byte[])a1).Length);
		public static uint GetDWordLEFromByteArray(byte[] a1, int a2) => (uint)(a1[a2] | a1[a2 + 1] << 8 | a1[a2 + 2] << 16 | a1[a2 + 3] << 24);
		public static bool FDisposed;
		public static void GenerateRSAKeyPair(int a1, object a2) => throw new System.NotImplementedException();
		public static byte[] SB_KEYPROP_EC_Q;
		public static void InternalImportPublic(byte[] a1, int a2, int a3, ref int a4, ref byte[] a5, ref byte[] a6) => throw new System.NotImplementedException();
		public static void InternalExportPublic(int a1, byte[] a2, byte[] a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public static int BufferBitCount(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public static byte[] SB_KEYPROP_WIN32_CERTCONTEXT;
		public static byte[] GetBufferFromPointer(global::System.IntPtr a1) => throw new System.NotImplementedException();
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
		public static int GetIntegerPropFromBuffer(byte[] a1, int a2) => throw new System.NotImplementedException();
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
		public static bool DateTimeEquals(global::System.DateTime a1, global::System.DateTime a2) => a1 == a2;
		public static object SB_KEYPROP_MGF_ALGORITHM;
		public static object SB_KEYPROP_KEYFORMAT;
		public static object SB_KEYPROP_RSA_M;
		public static bool CompareMem(byte[] a1, int a2, byte[] a3, int a4, int a5) => global::System.Linq.Enumerable.SequenceEqual(CloneArray(a1, a2, a5), CloneArray(a3, a4, a5));
		public static object SB_KEYPROP_RSA_E;
		public static object SB_KEYPROP_RSA_D;
		public static object SB_KEYPROP_DSA_X;
		public static uint BCRYPT_ECDSA_PUBLIC_P256_MAGIC;
		public static uint BCRYPT_ECDSA_PUBLIC_P384_MAGIC;
		public static uint BCRYPT_ECDSA_PUBLIC_P521_MAGIC;
		public static byte[] PrefixByteArray(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public static void GetByteArrayFromDWordLE(uint a1, byte[] a2, int a3) => global::System.Array.Copy(global::System.BitConverter.GetBytes(a1), 0, a2, a3, 4);
		public static int GetDigestSizeBits(int a1) => throw new System.NotImplementedException();
		public static byte[] GetByteArrayFromDWordBE(uint a1) => new[] { (byte)(a1 >> 24), (byte)(a1 >> 16), (byte)(a1 >> 8), (byte)a1 };
		/// <summary>
		/// These OID fields and the other static byte-array constants without an initializer stay
		/// null in this stub, while the library gives them the encoded identifiers.
		/// </summary>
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
		public static void ReleaseString(ref string a1, bool a2) => a1 = null;
		public static int StringLength(string a1) => a1 == null ? 0 : a1.Length;
		public const int ELEMENT_NODE = 1;
		public static string BinaryToString(byte[] a1, int a2, int a3) => global::System.BitConverter.ToString(a1, a2, a3).Replace("-", "");
		public static byte[] DigestToBinary160(object a1) => throw new System.NotImplementedException();
		public static byte[] DigestToBinary128(object a1) => throw new System.NotImplementedException();
		public static void StringToBinary(string a1, ref byte[] a2, ref int a3) => throw new System.NotImplementedException();
		public const short xcmExclCanon = 3;
		public const short xcmExclCanonComment = 4;
		public const short xcmNone = 0;
		public const int TEXT_NODE = 3;
		public const int COMMENT_NODE = 8;
		public const int PROCESSING_INSTRUCTION_NODE = 7;
		public static void SwapUInt16(ushort a1, ref byte[] a2) => throw new System.NotImplementedException();
	}

	internal partial class EConvertError : global::System.Exception
	{
		public EConvertError() { }
		/// <summary>
		/// The message argument is discarded, so Message gives the default exception text rather
		/// than the passed string, as a standard exception constructor would keep it.
		/// </summary>
		public EConvertError(string a1) { }
	}

	internal partial class ESecureBlackboxError : global::System.Exception
	{
		public ESecureBlackboxError(int a1, string a2, params object[] a3) : base(a3.Length == 0 ? a2 : string.Format(a2, a3)) { ErrorCode = a1; }
		/// <summary>
		/// The second integer is ignored in this stub; only the first becomes ErrorCode.
		/// </summary>
		public ESecureBlackboxError(int a1, int a2, string a3, params object[] a4) : this(a1, a3, a4) { }
		public ESecureBlackboxError(int a1, string a2, global::System.Exception a3) : base(a2, a3) { ErrorCode = a1; }
		/// <summary>
		/// ErrorCode stays 0 with this constructor.
		/// </summary>
		public ESecureBlackboxError(string a1) : base(a1) { }
		public int ErrorCode;
	}

	internal partial class TElByteArrayList
	{
		public TElByteArrayList() { }
		/// <summary>
		/// Count is a plain field that Add, Delete, Insert and Clear never update, unlike a real
		/// list, whose count follows its items.
		/// </summary>
		public int Count;
		public void Clear() => throw new System.NotImplementedException();
		public void Add(object a1) => throw new System.NotImplementedException();
		/// <summary>
		/// The setter discards the assigned value, so nothing is stored at the index.
		/// </summary>
		public byte[] this[int i] { get => throw new System.NotImplementedException(); set { } }
		public void Delete(int a1) => throw new System.NotImplementedException();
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
		public byte[] FOutBuffer;
		public void DoCloseConnection(object a1) => throw new System.NotImplementedException();
		public void Free() => throw new System.NotImplementedException();
		public global::SBSSLCommon.TSSL3CipherSuite FSSL3CurrentCipherSuite;
		public byte[] FSSL3PreMasterSecret;
		public global::SBPublicKeyCrypto.TElRSAKeyMaterial FRSAParams;
		public byte[] FSSL3DHPreMasterSecret;
		public dynamic FClientCertificates;
		public byte[] FByteHandshakeBuffer;
		public int FByteHandshakeBufferIndex;
		public byte[] FSSL3MasterSecret;
		public global::SBSSLCommon.TSSL3CipherSuite FSSL3PrevCipherSuite;
		public global::SBSymmetricCrypto.TElSymmetricCrypto FOutputCrypto;
		public global::SBPublicKeyCrypto.TSBPublicKeyVerificationResult VerifyDSA(byte[] a1, byte[] a2, global::SBPublicKeyCrypto.TElDSAKeyMaterial a3, short a4) => throw new System.NotImplementedException();
		public global::SBPublicKeyCrypto.TSBPublicKeyVerificationResult VerifyECDSA(byte[] a1, byte[] a2, global::SBPublicKeyCrypto.TElECKeyMaterial a3, short a4) => throw new System.NotImplementedException();
		public bool FNegotiationFailed;
		public bool FSessionClosed;
		public int FSSL3ServerSeqNum;
		public byte[] TripleDESKeyWrapEncrypt(byte[] a1, byte[] a2) => throw new System.NotImplementedException();
		public byte[] AESKeyWrapEncrypt(int a1, byte[] a2, byte[] a3) => throw new System.NotImplementedException();
	}

	internal delegate void TSBProgressFunc(object Sender);

}
