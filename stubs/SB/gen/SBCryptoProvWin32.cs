// Stands in for the unit SBCryptoProvWin32, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCryptoProvWin32
{
	internal partial class EElWin32CryptoProviderError : global::System.Exception
	{
		public EElWin32CryptoProviderError() { }
		public EElWin32CryptoProviderError(int a1, string a2) { }
		public EElWin32CryptoProviderError(int a1, string a2, object a3) { }
		/// <summary>
		/// This stub drops every argument, so Message gives the default text of System.Exception,
		/// while the library exception carries the text it is given.
		/// </summary>
		public EElWin32CryptoProviderError(string a1) { }
		public EElWin32CryptoProviderError(int a1, int a2, string a3, int a4) { }
		public EElWin32CryptoProviderError(int a1, string a2, int a3, string a4) { }
		public EElWin32CryptoProviderError(int a1, int a2, string a3, string a4) { }
	}

	partial class __Global
	{
		// A pointer-sized value read back from its bytes (4 or 8, little-endian).
		public static global::System.IntPtr IntPtrFromBuffer(byte[] a1, int a2, int a3) => a3 >= 8 ? (global::System.IntPtr)global::System.BitConverter.ToInt64(a1, a2) : (global::System.IntPtr)global::System.BitConverter.ToInt32(a1, a2);
	}

	internal partial class TElCNGCryptoProviderHandleManager
	{
		public TElCNGCryptoProviderHandleManager() { }
		/// <summary>
		/// Every member of this stub throws NotImplementedException instead of opening, freeing or
		/// counting a CNG storage provider handle, so any code path that reaches it fails here.
		/// </summary>
		public uint OpenCNGStorageProvider(ref global::System.IntPtr a1, global::System.IntPtr a2, int a3) => throw new System.NotImplementedException();
		public uint OpenCNGStorageProvider(ref global::System.IntPtr a1, string a2, int a3) => throw new System.NotImplementedException();
		public void FreeCNGStorageProvider(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public void CNGStorageProviderAddRef(global::System.IntPtr a1) => throw new System.NotImplementedException();
	}

	internal partial class TElWin32AlgorithmInfo
	{
		public TElWin32AlgorithmInfo() { }
		public int FAlgorithm;
		public bool FFIPSCompliant;
		public object FDefaultKeySize;
		public object FDefaultBlockSize;
		public object FBits;
		public int FWin32Algorithm;
	}

	internal partial class TElWin32CryptoContext : global::SBCryptoProv.TElCustomCryptoContext
	{
		public TElWin32CryptoContext() { }
		public bool FUseOAEP;
		public global::SBCryptoProv.TElCustomCryptoKey FKey;
		public bool FUsePSS;
		public bool FUseAlgorithmPrefix;
		public int FHashAlgorithm;
		public bool FPlainECDSA;
		public TElWin32CryptoContext(int a1, int a2, global::SBCryptoProv.TElCustomCryptoKey a3, object a4, global::SBCryptoProvWin32.TElWin32CryptoProvider a5, global::SBCryptoProv.TElCPParameters a6) { }
		public TElWin32CryptoContext(byte[] a1, byte[] a2, int a3, global::SBCryptoProv.TElCustomCryptoKey a4, object a5, global::SBCryptoProvWin32.TElWin32CryptoProvider a6, global::SBCryptoProv.TElCPParameters a7) { }
		public int FContextType;
		public global::System.IntPtr FKeyHandle;
		public byte[] FSpool;
		public int FAlgorithm;
		public int BlockSize;
		public byte[] FOtherSpool;
		public int Padding;
		public bool FInputIsHash;
		public dynamic FHashContext;
		public byte[] FSignSource;
		public bool FOperationDone;
		public int FOperationResult;
		public byte[] FSignature;
		public global::System.IntPtr FHashHandle;
		public global::System.IntPtr FExtraHashHandle;
		public byte[] FHashFuncOID;
		public global::System.IntPtr FProvHandle;
		public void SecurityCriticalDispose() => throw new System.NotImplementedException();
	}

	partial class TElWin32CryptoKey
	{
		public byte[] IV;
	}

	internal partial class TElWin32ProviderInfo
	{
		public TElWin32ProviderInfo() { }
		public bool Init(int a1, string a2, bool a3, bool a4) => throw new System.NotImplementedException();
		public void SecurityCriticalDispose() => throw new System.NotImplementedException();
		public bool FCNGProviderInfo;
		public bool InitCNG(bool a1, bool a2) => throw new System.NotImplementedException();
		public void Dispose() => throw new System.NotImplementedException();
		public bool FFIPSCompliant;
		public bool IsAlgorithmSupported(int a1, int a2, int a3, bool a4) => throw new System.NotImplementedException();
		public dynamic FSupportedAlgorithms;
		public global::SBCryptoProvWin32.TElWin32AlgorithmInfo GetAlgorithmInfo(int a1, int a2, int a3, bool a4, int a5) => throw new System.NotImplementedException();
		public global::System.IntPtr FProvHandle;
		public int FProviderType;
		public string FProviderName;
	}

	internal enum TSBWin32CryptoContextOperation
	{
		ccoEncrypt,
		ccoDecrypt,
		ccoSignDetached,
		ccoVerifyDetached,
		ccoHash
	}

	internal partial class TSBWin32CryptoContextType
	{
		public TSBWin32CryptoContextType() { }
		public const int WCCT_Encrypt = unchecked((int)1002);
		public const int WCCT_Hash = unchecked((int)1003);
	}

}
