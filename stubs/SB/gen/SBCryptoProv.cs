// Stands in for the unit SBCryptoProv, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCryptoProv
{
	internal partial class __Global
	{
		public static byte[] SB_KEYPROP_GOST_R3410_DIGEST_PARAMSET;
		public static object SB_ALGPROP_DEFAULT_KEY_SIZE;
		public static object SB_ALGPROP_BLOCK_SIZE;
		public static object SB_ALGPROP_DIGEST_SIZE;
		public static object SB_KEYPROP_EFFECTIVE_KEY_LENGTH;
		public static object SB_PROVPROP_WINDOW_HANDLE;
		public static object SB_CTXPROP_USE_ALGORITHM_PREFIX;
		public static object SB_CTXPROP_HASH_ALGORITHM;
		public static object SB_CTXPROP_HASH_FUNC_OID;
		public static object SB_CTXPROP_ALGORITHM_SCHEME;
		public static object SB_CTXPROP_INPUT_IS_HASH;
	}

	internal partial class _CRYPT_KEY_PROV_INFO
	{
		public _CRYPT_KEY_PROV_INFO() { }
	}

	internal partial class TElCPParameters
	{
		public TElCPParameters() { }
		public void Add(byte[] a1, object a2, int a3) => throw new System.NotImplementedException();
	}

	internal partial class TElCustomCryptoContext
	{
		public TElCustomCryptoContext() { }
		public void Free() => throw new System.NotImplementedException();
		public int Algorithm;
		public object CryptoProvider;
	}

	internal partial class TElCustomCryptoKey
	{
		public TElCustomCryptoKey() { }
		protected virtual bool GetIsPublic() => throw new System.NotImplementedException();
		protected virtual bool GetIsSecret() => throw new System.NotImplementedException();
		protected virtual bool GetIsExportable() => throw new System.NotImplementedException();
		protected virtual bool GetIsPersistent() => throw new System.NotImplementedException();
		protected virtual bool GetIsValid() => throw new System.NotImplementedException();
		protected virtual int GetAlgorithm() => throw new System.NotImplementedException();
		protected virtual global::SBCryptoProv.TElCustomCryptoKeyContainer GetKeyContainer() => throw new System.NotImplementedException();
		protected virtual int GetMode() => throw new System.NotImplementedException();
		protected virtual void SetMode(int Value) => throw new System.NotImplementedException();
		protected virtual byte[] GetIV() => throw new System.NotImplementedException();
		protected virtual void SetIV(byte[] Value) => throw new System.NotImplementedException();
		protected virtual byte[] GetValue() => throw new System.NotImplementedException();
		protected virtual void SetValue(byte[] Value) => throw new System.NotImplementedException();
		protected virtual void Dispose(bool Disposing) => throw new System.NotImplementedException();
		protected virtual string GetKeyHandle() => throw new System.NotImplementedException();
		public virtual void Reset() => throw new System.NotImplementedException();
		public virtual void Generate(int Bits, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void ChangeAlgorithm(int Algorithm) => throw new System.NotImplementedException();
		public virtual void ImportPublic(byte[] Buffer, int StartIndex, int Size, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void ImportSecret(byte[] Buffer, int StartIndex, int Size, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void ExportPublic(ref byte[] Buffer, int StartIndex, ref int Size, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void ExportSecret(ref byte[] Buffer, int StartIndex, ref int Size, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKey Clone(global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKey ClonePublic(global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void ClearPublic() => throw new System.NotImplementedException();
		public virtual void ClearSecret() => throw new System.NotImplementedException();
		public virtual void SetKeyProp(byte[] PropID, byte[] Value) => throw new System.NotImplementedException();
		public virtual byte[] GetKeyAttribute(byte[] AttrID, ref bool Protected, byte[] Default) => throw new System.NotImplementedException();
		public virtual void SetKeyAttribute(byte[] AttrID, byte[] AttrValue, bool Protected) => throw new System.NotImplementedException();
		public virtual void PrepareForEncryption(bool MultiUse) => throw new System.NotImplementedException();
		public virtual void PrepareForSigning(bool MultiUse) => throw new System.NotImplementedException();
		public virtual void CancelPreparation() => throw new System.NotImplementedException();
		public virtual bool AsyncOperationFinished() => throw new System.NotImplementedException();
		public virtual bool Equals(global::SBCryptoProv.TElCustomCryptoKey Source, bool PublicOnly, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void Persistentiate(global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void Update(global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void Commit(global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKey.MetaClass GetMetaClass() => throw new System.NotImplementedException();
		public void Free() => throw new System.NotImplementedException();
		public int Bits;
		public byte[] Value;
		public byte[] BytesOfString(string a1) => throw new System.NotImplementedException();
		public byte[] CloneArray(object a1) => throw new System.NotImplementedException();
		public int CertGetCertificateContextProperty(global::System.IntPtr a1, object a2, global::System.IntPtr a3, ref uint a4) => throw new System.NotImplementedException();
		public uint NTE_SUCCESS;
		public uint NCryptOpenKey(global::System.IntPtr a1, ref global::System.IntPtr a2, object a3, int a4, object a5) => throw new System.NotImplementedException();
		public void CryptContextAddRef(global::System.IntPtr a1, global::System.IntPtr a2, int a3) => throw new System.NotImplementedException();
		public object PLAINTEXTKEYBLOB;
		public object CUR_BLOB_VERSION;
		public void SBMove(byte[] a1, int a2, byte[] a3, int a4, int a5) => throw new System.NotImplementedException();
		public uint CRYPT_MODE_ECB;
		public void SBRndGenerate(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public string BinaryToString(byte[] a1) => throw new System.NotImplementedException();
		public global::SBHTTPSClient.TElHTTPSClient FCryptoProvider;
		public uint PP_KEYEXCHANGE_PIN;
		public uint PP_SIGNATURE_PIN;
		public void NCryptFreeObject(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public int NCryptGetProperty(global::System.IntPtr a1, string a2, global::System.IntPtr a3, int a4, ref uint a5, int a6) => throw new System.NotImplementedException();
		public uint GetDWordLEFromByteArray(byte[] a1, int a2) => throw new System.NotImplementedException();
		public void CryptSetProvParam(global::System.IntPtr a1, uint a2, global::System.IntPtr a3, int a4) => throw new System.NotImplementedException();
		public bool FDisposed;
		public TElCustomCryptoKey(global::SBCryptoProv.TElCustomCryptoProvider a1) { }
		public void GenerateRSAKeyPair(int a1, global::SBCryptoProv.TElCPParameters a2) => throw new System.NotImplementedException();
		public byte[] SB_KEYPROP_EC_Q;
		public void InternalImportPublic(byte[] a1, int a2, int a3, ref int a4, ref byte[] a5, ref byte[] a6) => throw new System.NotImplementedException();
		public void ReleaseArrays(ref byte[] a1, ref byte[] a2) => throw new System.NotImplementedException();
		public void InternalExportPublic(int a1, byte[] a2, byte[] a3, ref byte[] a4, int a5, ref int a6) => throw new System.NotImplementedException();
		public bool IsExportable;
		public byte[] CloneArray(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3, ref byte[] a4, ref byte[] a5, ref byte[] a6, ref byte[] a7, ref byte[] a8, ref byte[] a9) => throw new System.NotImplementedException();
		public void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3, ref byte[] a4, ref byte[] a5, ref byte[] a6) => throw new System.NotImplementedException();
		public void ReleaseArrays(ref byte[] a1, ref byte[] a2, ref byte[] a3) => throw new System.NotImplementedException();
		public global::SBCryptoProv.TElCustomCryptoProvider CryptoProvider;
		public byte[] SB_KEYPROP_WIN32_CERTCONTEXT;
		public byte[] GetBufferFromPointer(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public void CryptDuplicateKey(global::System.IntPtr a1, global::System.IntPtr a2, int a3, ref global::System.IntPtr a4) => throw new System.NotImplementedException();
		public bool CompareContent(byte[] a1, object a2) => throw new System.NotImplementedException();
		public global::System.IntPtr GetPointerFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		public object SB_KEYPROP_RSA_RAWKEY;
		public bool GetBoolFromBuffer(byte[] a1, bool a2) => throw new System.NotImplementedException();
		public object SB_KEYPROP_WIN32_CONTAINERNAME;
		public object SB_KEYPROP_WIN32_PROVIDERNAME;
		public object SB_KEYPROP_WIN32_KEYEXCHANGEPIN;
		public object SB_KEYPROP_WIN32_SIGNATUREPIN;
		public object SB_KEYPROP_WIN32_CNG_KEY_HANDLE;
		public object SB_KEYPROP_WIN32_CNG_PROV_HANDLE;
		public object GetInt64BEFromByteArray(byte[] a1, int a2) => throw new System.NotImplementedException();
		public object SB_KEYPROP_DSA_P;
		public object SB_KEYPROP_DSA_Q;
		public object SB_KEYPROP_DSA_G;
		public object SB_KEYPROP_DSA_Y;
		public object SB_KEYPROP_EC_CURVE;
		public object SB_KEYPROP_EC_CURVE_INT;
		public int GetIntegerPropFromBuffer(byte[] a1, int a2) => throw new System.NotImplementedException();
		public object SB_KEYPROP_EC_FIELD;
		public object SB_OID_FLD_CUSTOM;
		public object SB_KEYPROP_EC_FIELD_INT;
		public object SB_KEYPROP_EC_FIELD_TYPE;
		public object SB_OID_FLD_TYPE_FP;
		public object SB_OID_FLD_TYPE_F2M;
		public object SB_KEYPROP_EC_FIELD_TYPE_INT;
		public object SB_KEYPROP_EC_P;
		public object SB_KEYPROP_EC_M;
		public object SB_KEYPROP_EC_K1;
		public object SB_KEYPROP_EC_K2;
		public object SB_KEYPROP_EC_K3;
		public object SB_KEYPROP_EC_A;
		public object SB_KEYPROP_EC_B;
		public object SB_KEYPROP_EC_N;
		public object SB_KEYPROP_EC_H;
		public object SB_KEYPROP_EC_X;
		public object SB_KEYPROP_EC_Y;
		public object SB_KEYPROP_EC_SEED;
		public object SB_KEYPROP_EC_BP;
		public object SB_KEYPROP_EC_QX;
		public object SB_KEYPROP_EC_QY;
		public object SB_KEYPROP_EC_D;
		public object SB_KEYPROP_EC_COMPRESS_POINTS;
		public object SB_KEYPROP_EC_HYBRID_POINTS;
		public object SB_KEYPROP_HASH_ALGORITHM;
		public int Algorithm;
		public bool IsSecret;
		public byte[] GetKeyProp(object a1, object a2) => throw new System.NotImplementedException();
		public object SB_KEYPROP_MGF_ALGORITHM;
		public object SB_KEYPROP_KEYFORMAT;
		public object SB_KEYPROP_RSA_M;
		public bool CompareMem(byte[] a1, int a2, byte[] a3, int a4, int a5) => throw new System.NotImplementedException();
		public object SB_KEYPROP_RSA_E;
		public object SB_KEYPROP_RSA_D;
		public object SB_KEYPROP_DSA_X;
		public uint BCRYPT_ECDSA_PUBLIC_P256_MAGIC;
		public uint BCRYPT_ECDSA_PUBLIC_P384_MAGIC;
		public uint BCRYPT_ECDSA_PUBLIC_P521_MAGIC;
		public byte[] PrefixByteArray(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public void GetByteArrayFromDWordLE(uint a1, byte[] a2, int a3) => throw new System.NotImplementedException();
		public uint CRYPT_MODE_CBC;
		public uint CRYPT_MODE_CFB;
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual object @new(global::SBCryptoProv.TElCustomCryptoProvider CryptoProvider) => throw new System.NotImplementedException();
		}

	}

	internal partial class TElCustomCryptoKeyContainer
	{
		public TElCustomCryptoKeyContainer() { }
	}

	internal partial class TElCustomCryptoObject
	{
		public TElCustomCryptoObject() { }
	}

	internal partial class TElCustomCryptoProvider
	{
		public TElCustomCryptoProvider() { }
		public global::SBCryptoProv.TElCustomCryptoKey CreateKey(int a1, int a2, object a3) => throw new System.NotImplementedException();
		public void Decrypt(int a1, int a2, global::SBCryptoProv.TElCustomCryptoKey a3, byte[] a4, int a5, int a6, ref byte[] a7, int a8, ref int a9, global::SBCryptoProv.TElCPParameters a10, object a11, object a12) => throw new System.NotImplementedException();
		public virtual void ReleaseKey(ref global::SBCryptoProv.TElCustomCryptoKey Key) => throw new System.NotImplementedException();
		public void Sign(int a1, global::SBCryptoProv.TElCustomCryptoKey a2, bool a3, byte[] a4, int a5, int a6, ref byte[] a7, int a8, ref int a9, global::SBCryptoProv.TElCPParameters a10, object a11, object a12) => throw new System.NotImplementedException();
		internal partial class MetaClass
		{
			public MetaClass() { }
			public virtual global::System.Type ActualType { get => throw new System.NotImplementedException(); }
			public virtual void SetAsDefault() => throw new System.NotImplementedException();
			public virtual object @new() => throw new System.NotImplementedException();
			public virtual object @new(global::SBCryptoProv.TElCustomCryptoProviderOptions Options) => throw new System.NotImplementedException();
			public void DoSetAsDefault(global::SBCryptoProvWin32.TElWin32CryptoProvider.MetaClass a1) => throw new System.NotImplementedException();
		}

	}

	internal partial class TElCustomCryptoProviderManager
	{
		public TElCustomCryptoProviderManager() { }
		public global::SBCryptoProv.TElCustomCryptoProvider GetSuitableProvider(int a1, int a2, int a3, object a4, global::SBCryptoProv.TElCPParameters a5) => throw new System.NotImplementedException();
		public byte[] GetAlgorithmProperty(int a1, int a2, byte[] a3) => throw new System.NotImplementedException();
		public byte[] GetAlgorithmProperty(byte[] a1, byte[] a2, int a3, byte[] a4) => throw new System.NotImplementedException();
		public int GetAlgorithmClass(int a1) => throw new System.NotImplementedException();
		public int GetAlgorithmClass(byte[] a1, byte[] a2) => throw new System.NotImplementedException();
	}

	internal partial class TElCustomCryptoProviderOptions
	{
		public TElCustomCryptoProviderOptions() { }
		protected virtual void Init() => throw new System.NotImplementedException();
		public virtual void Assign(global::SBCryptoProv.TElCustomCryptoProviderOptions Options) => throw new System.NotImplementedException();
	}

	internal partial class TElExternalCryptoProvider : global::SBCryptoProv.TElCustomCryptoProvider
	{
		public TElExternalCryptoProvider() { }
		public object Options;
		public object FOptions;
		public global::SBCryptoProv.TElCustomCryptoProviderManager FCryptoProviderManager;
		public bool OwnsObject(global::SBCryptoProv.TElCustomCryptoKey a1) => throw new System.NotImplementedException();
		public TElExternalCryptoProvider(object a1) { }
		protected virtual global::SBCryptoProv.TElCustomCryptoProviderOptions CreateOptions() => throw new System.NotImplementedException();
		public virtual void Init() => throw new System.NotImplementedException();
		public virtual void Deinit() => throw new System.NotImplementedException();
		public virtual bool IsAlgorithmSupported(int Algorithm, int Mode) => throw new System.NotImplementedException();
		public virtual bool IsAlgorithmSupported(byte[] AlgOID, byte[] AlgParams, int Mode) => throw new System.NotImplementedException();
		public virtual bool IsOperationSupported(int Operation, int Algorithm, int Mode, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual bool IsOperationSupported(int Operation, byte[] AlgOID, byte[] AlgParams, int Mode, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual byte[] GetAlgorithmProperty(int Algorithm, int Mode, byte[] PropID) => throw new System.NotImplementedException();
		public virtual byte[] GetAlgorithmProperty(byte[] AlgOID, byte[] AlgParams, int Mode, byte[] PropID) => throw new System.NotImplementedException();
		public virtual int GetAlgorithmClass(int Algorithm) => throw new System.NotImplementedException();
		public virtual int GetAlgorithmClass(byte[] AlgOID, byte[] AlgParams) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoProvider GetDefaultInstance() => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKey CreateKey(int Algorithm, int Mode, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKey CloneKey(global::SBCryptoProv.TElCustomCryptoKey Key) => throw new System.NotImplementedException();
		public virtual void DeleteKey(ref global::SBCryptoProv.TElCustomCryptoKey Key) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKey DecryptKey(byte[] EncKey, int EncKeyStartIndex, int EncKeySize, byte[] EncKeyAlgOID, byte[] EncKeyAlgParams, global::SBCryptoProv.TElCustomCryptoKey Key, byte[] KeyAlgOID, byte[] KeyAlgParams, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext EncryptInit(int Algorithm, int Mode, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext EncryptInit(byte[] AlgOID, byte[] AlgParams, int Mode, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext DecryptInit(int Algorithm, int Mode, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext DecryptInit(byte[] AlgOID, byte[] AlgParams, int Mode, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext SignInit(int Algorithm, global::SBCryptoProv.TElCustomCryptoKey Key, bool Detached, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext SignInit(byte[] AlgOID, byte[] AlgParams, global::SBCryptoProv.TElCustomCryptoKey Key, bool Detached, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext VerifyInit(int Algorithm, global::SBCryptoProv.TElCustomCryptoKey Key, byte[] SigBuffer, int SigStartIndex, int SigSize, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext VerifyInit(byte[] AlgOID, byte[] AlgParams, global::SBCryptoProv.TElCustomCryptoKey Key, byte[] SigBuffer, int SigStartIndex, int SigSize, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void EncryptUpdate(global::SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void DecryptUpdate(global::SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void SignUpdate(global::SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void VerifyUpdate(global::SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void EncryptFinal(global::SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void DecryptFinal(global::SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void SignFinal(global::SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual int VerifyFinal(global::SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext HashInit(int Algorithm, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoContext HashInit(byte[] AlgOID, byte[] AlgParams, global::SBCryptoProv.TElCustomCryptoKey Key, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void HashUpdate(global::SBCryptoProv.TElCustomCryptoContext Context, byte[] Buffer, int StartIndex, int Size, global::SBCryptoProv.TElCPParameters Params, global::SBUtils.TSBProgressFunc ProgressFunc, object ProgressData) => throw new System.NotImplementedException();
		public virtual void ReleaseCryptoContext(ref global::SBCryptoProv.TElCustomCryptoContext Context) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoObject CreateObject(global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoObject CloneObject(global::SBCryptoProv.TElCustomCryptoObject Obj) => throw new System.NotImplementedException();
		public virtual void ReleaseObject(ref global::SBCryptoProv.TElCustomCryptoObject Obj) => throw new System.NotImplementedException();
		public virtual void DeleteObject(ref global::SBCryptoProv.TElCustomCryptoObject Obj) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKeyContainer CreateKeyContainer(bool Persistent, string ID, global::SBCryptoProv.TSBKeyContainerAccessMode AccessMode, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoKeyContainer OpenKeyContainer(string ID, global::SBCryptoProv.TSBKeyContainerAccessMode AccessMode, bool ReadOnly, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void ReleaseKeyContainer(ref global::SBCryptoProv.TElCustomCryptoKeyContainer KeyContainer) => throw new System.NotImplementedException();
		public virtual void DeleteKeyContainer(ref global::SBCryptoProv.TElCustomCryptoKeyContainer KeyContainer) => throw new System.NotImplementedException();
		public virtual int ListKeyContainers(global::SBStringList.TElStringList IDList, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual int ListKeyContainers(global::SBStringList.TElStringList IDList, int StartIndex, int MaxCount, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void RandomInit(byte[] BaseData, int BaseStartIndex, int BaseDataSize, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
		public virtual void RandomSeed(byte[] Data, int DataStartIndex, int DataSize) => throw new System.NotImplementedException();
		public virtual void RandomGenerate(ref byte[] Buffer, int StartIndex, int Size) => throw new System.NotImplementedException();
		public virtual int RandomGenerate(int MaxValue) => throw new System.NotImplementedException();
		public virtual byte[] GetProviderProp(byte[] PropID, byte[] Default) => throw new System.NotImplementedException();
		public virtual void SetProviderProp(byte[] PropID, byte[] Value) => throw new System.NotImplementedException();
		public virtual global::SBCryptoProv.TElCustomCryptoProvider.MetaClass GetMetaClass() => throw new System.NotImplementedException();
	}

	internal enum TSB2EncryptionAlgorithm
	{
		eaRC4,
		eaRC2,
		eaIDEA,
		eaDES,
		eaTripleDES
	}

	internal partial class TSBKeyContainerAccessMode
	{
		public TSBKeyContainerAccessMode() { }
	}

	internal enum TSBXMLKeyEncryptionType
	{
		xetAsymmetricKey,
		xetSymmetricKey
	}

}
