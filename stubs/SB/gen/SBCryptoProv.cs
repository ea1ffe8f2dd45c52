// Stands in for the unit SBCryptoProv, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCryptoProv
{
	internal partial class __Global
	{
		/// <summary>
		/// Never assigned, so null; the library's property IDs are byte arrays that providers look
		/// up.
		/// </summary>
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
		public static object SB_KEYPROP_GOST_R3410_DIGEST_PARAMSET;
	}

	internal partial class TElCPParameters
	{
		public TElCPParameters() { }
		public void Add(object a1, object a2, int a3) => throw new System.NotImplementedException();
	}

	internal partial class TElCustomCryptoContext
	{
		public TElCustomCryptoContext() { }
		/// <summary>
		/// Free throws NotImplementedException here, while the library's Free releases the context.
		/// </summary>
		public void Free() => throw new System.NotImplementedException();
		public int Algorithm;
		public object CryptoProvider;
	}

	internal partial class TElCustomCryptoKey
	{
		public TElCustomCryptoKey() { }
		/// <summary>
		/// These virtual getters and setters are not wired to the fields further down. Algorithm,
		/// IsSecret, IsExportable and Value are plain fields here, so an override of GetAlgorithm,
		/// GetIsSecret, GetIsExportable, GetValue or SetValue changes nothing that is read through
		/// them. In the library those properties call these methods.
		/// </summary>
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
		/// <summary>
		/// Free throws NotImplementedException here, while the library's Free releases the key.
		/// </summary>
		public void Free() => throw new System.NotImplementedException();
		public int Bits;
		public byte[] Value;
		public global::SBCryptoProv.TElCustomCryptoProvider FCryptoProvider;
		public TElCustomCryptoKey(global::SBCryptoProv.TElCustomCryptoProvider a1) { FCryptoProvider = a1; }
		public int Algorithm;
		public bool IsSecret;
		public bool IsExportable;
		public byte[] GetKeyProp(object a1, object a2) => throw new System.NotImplementedException();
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
		/// <summary>
		/// FOptions is never assigned in this stub, so Options is null unless a caller sets the
		/// field, unlike the library, whose provider builds its options when it is created.
		/// </summary>
		public global::SBCryptoProv.TElCustomCryptoProviderOptions Options => FOptions;
		public global::SBCryptoProv.TElCustomCryptoProviderOptions FOptions;
		public global::SBCryptoProv.TElCustomCryptoProviderManager FCryptoProviderManager;
		/// <summary>
		/// CreateKey, Decrypt, ReleaseKey and Sign throw NotImplementedException here, while the
		/// library's provider carries them out.
		/// </summary>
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
		/// <summary>
		/// Each lookup here throws NotImplementedException, while the library's manager queries its
		/// registered providers.
		/// </summary>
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
		public bool StoreKeys;
	}

	internal partial class TElExternalCryptoProvider : global::SBCryptoProv.TElCustomCryptoProvider
	{
		public TElExternalCryptoProvider() { }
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
		public virtual global::SBCryptoProv.TElCustomCryptoKey CreateKey(byte[] AlgOID, byte[] AlgParams, global::SBCryptoProv.TElCPParameters Params) => throw new System.NotImplementedException();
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
