/*
 * Wraps a Windows CryptoAPI or CNG key behind the generic crypto key contract and keeps both
 * native handles and managed copies of the key material. A key can come from three sources: a
 * certificate context set through SetKeyProp, imported RSA or DSA data converted to Microsoft key
 * blobs and imported into a newly created provider container, or symmetric bytes that
 * AcquireKeyObject later loads into a caller's provider. FProv with FReleaseProv marks whether the
 * provider is owned or borrowed. The FCached fields hold reference-counted contexts that are
 * reused when caching is on. FContName, FReleaseContainer and FDoPersistentiate decide whether a
 * container is deleted. Most size-dependent native and library calls run twice, first to learn a
 * length and then to fill a buffer of it.
 */
using System;
using System.Runtime.InteropServices;

using SBASN1Tree;
using SBCryptoProv;
using SBECCommon;
using SBUtils;
using SBWinCrypt;

using static SBUtils.__Global;
using static SBWinCrypt.__Global;
using static SBCryptoProv.__Global;
using static SBCryptoProvUtils.__Global;
using static SBConstants.__Global;
using static SBRandom.__Global;
using static SBCryptoProvWin32.__Global;

namespace SBCryptoProvWin32
{
	partial class TElWin32CryptoKey : TElCustomCryptoKey
	{
		/// <summary>
		/// Algorithm identifiers compared with FAlgorithm; Reset puts ALG_UNKNOWN there, and
		/// provider searches pass ALG_RSA or ALG_DSA to IsAlgorithmSupported.
		/// </summary>
		private const int ALG_RSA = 29697;

		private const int ALG_DSA = 29698;

		private const int ALG_UNKNOWN = 32767;

		/// <summary>
		/// Error codes passed as the first argument of EElWin32CryptoProviderError; exceptions
		/// raised with ERR_WIN32 also carry the Win32 last-error value read right after the failing
		/// call.
		/// </summary>
		private const int ERR_NOT_AVAILABLE = 88066;

		private const int ERR_INVALID_EC_VALUE = 88069;

		private const int ERR_INVALID_KEY_MATERIAL = 88070;

		private const int ERR_BUFFER_TOO_SMALL = 88080;

		private const int ERR_UNSUPPORTED_ALGORITHM = 88081;

		private const int ERR_INVALID_KEY_FORMAT = 88085;

		private const int ERR_CNG_CLONE_FAILED = 88093;

		private const int ERR_EXPORT_FAILED = 88107;

		private const int ERR_WIN32 = 88265;

		private const int ERR_PROVIDER = 88266;

		/// <summary>
		/// Field kinds kept in FECDomainParameters; Clone copies P when the field type equals
		/// EC_FIELD_PRIME and copies M and K1 to K3 for any other type, and SetKeyProp maps the
		/// custom field OID to EC_FIELD_CUSTOM.
		/// </summary>
		private const int EC_FIELD_PRIME = 24577;

		private const int EC_FIELD_BINARY = 24578;

		private const int EC_FIELD_CUSTOM = 24832;

		/// <summary>
		/// Clone copies the explicit domain values one by one only when Curve equals this value and
		/// no curve OID is set.
		/// </summary>
		private const int EC_CUSTOM_CURVE = 25088;

		/// <summary>
		/// The only curves SaveCNGPublicKeyBlob accepts; each selects the matching CNG ECDSA public
		/// magic, and any other curve value makes it throw.
		/// </summary>
		private const int EC_CURVE_P256 = 25101;

		private const int EC_CURVE_P384 = 25102;

		private const int EC_CURVE_P521 = 25103;

		/// <summary>
		/// ASN.1 tag number for INTEGER, used to check the single element expected in a DSA public
		/// key blob.
		/// </summary>
		private const byte ASN1_INTEGER = 2;

		/// <summary>
		/// Certificate context whose provider info locates the private key; Reset frees it with
		/// CertFreeCertificateContext, so each key must hold its own reference, which is why Clone
		/// duplicates it rather than sharing the pointer.
		/// </summary>
		protected internal IntPtr FCertContext;

		/// <summary>
		/// Private key bytes parsed out of an exported PRIVATEKEYBLOB, or copied unchanged by
		/// ImportSecret; ExportSecret returns exactly these bytes and loads them lazily when empty.
		/// </summary>
		protected internal byte[] FPrivateKeyBlob;

		/// <summary>
		/// Public key bytes as handed to ImportPublic or parsed from an exported public blob;
		/// RefreshPublicKeyValues decodes the RSA or DSA numbers from here.
		/// </summary>
		protected internal byte[] FPublicKeyBlob;

		/// <summary>
		/// Format flag handed to the RSA decoder when reading FPublicKeyBlob; set through
		/// SB_KEYPROP_RSA_RAWKEY and reset to false by Reset.
		/// </summary>
		protected internal bool FRawPublicKey;

		/// <summary>
		/// RSA modulus; with FRSAE it is filled by the RSA import methods and by
		/// RefreshPublicKeyValues, and compared by Equals.
		/// </summary>
		protected internal byte[] FRSAM;

		protected internal byte[] FRSAE;

		/// <summary>
		/// DSA domain values and public value; setting any of them through SetKeyProp triggers
		/// UpdateDSAPublicKey, which acts only once P, Q, G and Y are all non-empty.
		/// </summary>
		protected internal byte[] FDSAP;

		protected internal byte[] FDSAQ;

		protected internal byte[] FDSAG;

		protected internal byte[] FDSAY;

		protected internal int FAlgorithm;

		/// <summary>
		/// CryptoAPI key handle owned by this object; every path that replaces it destroys the old
		/// one first, and Clone gives the copy its own duplicate.
		/// </summary>
		protected internal IntPtr FHandle;

		/// <summary>
		/// Provider behind FHandle or FCNGKeyHandle; released only when FReleaseProv is true,
		/// through the CNG handle manager when IsCNGKey holds and with CryptReleaseContext
		/// otherwise.
		/// </summary>
		protected internal IntPtr FProv;

		/// <summary>
		/// CNG key handle; together with a non-zero FProv it marks the key as CNG-backed for
		/// IsCNGKey and GetIsPublic.
		/// </summary>
		protected internal IntPtr FCNGKeyHandle;

		/// <summary>
		/// Context reused across certificate operations when FCacheKeyContexts is on;
		/// ObtainCertificateContext adds a reference each time it hands it out, so callers release
		/// their copy normally and the cache keeps its own.
		/// </summary>
		protected internal IntPtr FCachedProv;

		protected internal IntPtr FCachedAESProv;

		/// <summary>
		/// Key spec recorded when the cache was filled, handed back with the cached context.
		/// </summary>
		protected internal uint FCachedKeySpec;

		/// <summary>
		/// CNG key handle kept with a CNG FCachedProv; CachedIsCNGKey needs both to be non-zero.
		/// </summary>
		protected internal IntPtr FCachedCNGKeyHandle;

		protected internal byte[] FValue;

		protected internal byte[] FIV;

		/// <summary>
		/// True when this object owns FProv; AcquireKeyObject sets it false because the provider
		/// there belongs to the caller, and the import paths set it true after creating their own
		/// container.
		/// </summary>
		protected internal bool FReleaseProv;

		protected internal int FProvType;

		protected internal string FProvName;

		protected internal string FContName;

		/// <summary>
		/// Overrides set through SetKeyProp; a non-empty value replaces the name recorded in the
		/// certificate's provider info on the CryptoAPI paths.
		/// </summary>
		protected internal string FUserProvName;

		protected internal string FUserContName;

		/// <summary>
		/// PINs sent to each provider context this key opens, and pushed at once to already-open
		/// contexts when changed through SetKeyProp.
		/// </summary>
		protected internal byte[] FKeyExchangePIN;

		protected internal byte[] FSignaturePIN;

		/// <summary>
		/// Along with FGeneratedPrivateKey, decides GetIsSecret for keys that live in a named
		/// container and have no certificate.
		/// </summary>
		protected internal bool FImportedPrivateKey;

		protected internal bool FGeneratedPrivateKey;

		/// <summary>
		/// True once CreatePrivateKeyContainer has made the current container; Reset and the import
		/// paths then call DestroyPrivateKeyContainer, and clones never receive it.
		/// </summary>
		protected internal bool FReleaseContainer;

		/// <summary>
		/// Set by Persistentiate; while true, DestroyPrivateKeyContainer forgets the container name
		/// without deleting the keyset.
		/// </summary>
		protected internal bool FDoPersistentiate;

		/// <summary>
		/// Key spec from the last provider info read on the CryptoAPI path;
		/// ObtainCertificateContext returns it and copies it into FCachedKeySpec.
		/// </summary>
		protected internal uint FLastKeySpec;

		protected internal uint FLastPubKeySpec;

		/// <summary>
		/// Guards SecurityCriticalDispose so its cleanup runs at most once.
		/// </summary>
		protected internal bool FSecCriticalDisposed;

		protected internal TElECDomainParameters FECDomainParameters;

		/// <summary>
		/// True only while both FECQX and FECQY are non-empty; recomputed whenever either changes
		/// through SetKeyProp.
		/// </summary>
		protected internal bool FECPublicKey;

		protected internal bool FECSecretKey;

		protected internal byte[] FECQX;

		protected internal byte[] FECQY;

		/// <summary>
		/// Encoded point exactly as given for SB_KEYPROP_EC_Q; its first byte decided the
		/// compression and hybrid flags.
		/// </summary>
		protected internal byte[] FECQ;

		protected internal byte[] FECD;

		protected internal bool FECCompressPoints;

		protected internal bool FECHybridPoints;

		protected internal bool FECStrictKeyValidation;

		protected internal int FHashAlgorithm;


		/// <summary>
		/// Returns false when no certificate context is set; otherwise loads the certificate's
		/// private key into FPrivateKeyBlob, or in presence mode only checks that an export would
		/// produce data.
		/// </summary>
		protected internal bool LoadPrivateKeyFromWin32(bool CheckPresenseOnly = false) {
			bool result;
			IntPtr CertStore = default(IntPtr);

			result = false;
			IntPtr tmpPtr = GetContextAndStore(ref CertStore);
			if ((IntPtr)tmpPtr == (IntPtr)0)
				return result;

			result = LoadPrivateKeyFromContext(tmpPtr, CheckPresenseOnly);
			return result;
		}


		/// <summary>
		/// Returns FCertContext and, when it is non-zero, reads the CERT_CONTEXT it points to so
		/// the owning store handle can be passed back; with no context CertStore is left as the
		/// caller gave it.
		/// </summary>
		protected internal IntPtr GetContextAndStore(ref IntPtr CertStore) {
			IntPtr result;
			CERT_CONTEXT CertContext;

			result = FCertContext;
			if ((IntPtr)result != (IntPtr)0)
			{
				CertContext = new CERT_CONTEXT();
				Marshal.PtrToStructure(result, CertContext);
				CertStore = CertContext.hCertStore;
			};

			return result;
		}


		protected internal bool LoadPrivateKeyFromContext(IntPtr Context, bool CheckPresenseOnly = false) {
			bool result;
			IntPtr Prov;
			IntPtr KeyA;
			IntPtr CNGKeyHandle;
			uint KeySpec = 0;
			uint AltKeySpec;

			Prov = default(IntPtr);
			KeyA = default(IntPtr);
			CNGKeyHandle = default(IntPtr);
			result = false;
			// The provider and key spec come from FCertContext through ObtainCertificateContext,
			// which may return the cached context with an added reference; the finally below drops
			// that reference, so a cached context stays open for later calls.
			if (ObtainCertificateContext(ref Prov, ref KeySpec, ref CNGKeyHandle, false, IsContextCachingEnabled()))
			{
				switch (KeySpec)
				{
					case AT_KEYEXCHANGE:
					case AT_SIGNATURE:
				       // AT_KEYEXCHANGE is 1 and AT_SIGNATURE is 2, so subtracting from 3 yields
				       // the other spec: a key recorded as 1 falls back to 2 and one recorded as 2
				       // falls back to 1. Any other recorded spec falls back to AT_SIGNATURE.
				       AltKeySpec = (uint)(3 - KeySpec);
						break;
					default:
						AltKeySpec = AT_SIGNATURE;
						break;
				};
				try
				{
					// The recorded spec is tried first and the alternative only when the container
					// has no key under it; each key handle is destroyed right after the export
					// since only the exported bytes are kept.
					if (CryptGetUserKey(Prov, KeySpec, ref KeyA) != 0)
					{
						try
						{
							result = LoadPrivateKeyFromKey(Prov, KeyA, CheckPresenseOnly);
						}
						finally
						{
							CryptDestroyKey(KeyA);
						};
					}
					else
					{
						if (CryptGetUserKey(Prov, AltKeySpec, ref KeyA) != 0)
						{
							try
							{
								result = LoadPrivateKeyFromKey(Prov, KeyA, CheckPresenseOnly);
							}
							finally
							{
								CryptDestroyKey(KeyA);
							};
						};
					};
				}
				finally
				{
					if ((IntPtr)Prov != (IntPtr)0)
						CryptReleaseContext(Prov, 0);
				};
			};

			return result;
		}


		/// <summary>
		/// Exports Key as a PRIVATEKEYBLOB and stores the private key parsed from it in
		/// FPrivateKeyBlob. Returns false if either export fails, for example for a key that may
		/// not be exported, or if parsing fails; in presence mode a successful size query with a
		/// non-zero size is enough for true.
		/// </summary>
		protected internal bool LoadPrivateKeyFromKey(IntPtr Prov, IntPtr Key, bool CheckPresenseOnly = false) {
			bool result;
			byte[] PrivBuf;
			byte[] KeyBuf;
			IntPtr HashHandle;
			HashHandle = default(IntPtr);
			byte[] Hash = null;
			GCHandle H;
			uint KeyparamValue;
			IntPtr Hnd;
			int KeybufLen;
			int Start;

			PrivBuf = null;
			KeyBuf = null;
			SetLength(ref Hash, 0);
			result = true;
			uint BufLen = 0;
			Hnd = (IntPtr)0;
			if (FAlgorithm == 29700)
			{
				CryptCreateHash(Prov, 32798u, IntPtr.Zero, 0, ref HashHandle);
				Hash = BytesOfString("password");
				H = GCHandle.Alloc(Hash, GCHandleType.Pinned);
				try
				{
					CryptHashData(HashHandle, Marshal.UnsafeAddrOfPinnedArrayElement(Hash, 0), (uint)((Hash != null)  ? Hash.Length : 0), 0);
				}
				finally
				{
					H.Free();
				};
				KeyparamValue = 26143u;
				SetLength(ref PrivBuf, 4);
				PrivBuf[0] = (byte)(KeyparamValue & 255);
				PrivBuf[1] = (byte)((KeyparamValue >> 8) & 255);
				PrivBuf[2] = (byte)((KeyparamValue >> 16) & 255);
				PrivBuf[3] = (byte)((KeyparamValue >> 24));
				H = GCHandle.Alloc(PrivBuf, GCHandleType.Pinned);
				try
				{
					CryptSetKeyParam(Hnd, 7u, Marshal.UnsafeAddrOfPinnedArrayElement(PrivBuf, 0), 0);
				}
				finally
				{
					H.Free();
				};
			};
			// A null output pointer makes CryptExportKey only report the needed size in BufLen; a
			// zero return here ends the method with false before any memory is allocated.
			if (CryptExportKey(Key, Hnd, PRIVATEKEYBLOB, 0, IntPtr.Zero, ref BufLen) == 0)
			{
				result = false;
				return result;
			}
			else
			{
				if (CheckPresenseOnly)
				{
					result = BufLen != 0;
					return result;
				}
				else
				{
					SetLength(ref KeyBuf, (int)BufLen);
					IntPtr KeyblobMem = Marshal.AllocCoTaskMem((int)BufLen);
					try
					{
						// Second export into native memory of the size just reported; BufLen may
						// come back smaller, so the managed copy is resized to it before copying.
						if (CryptExportKey(Key, Hnd, PRIVATEKEYBLOB, 0, KeyblobMem, ref BufLen) != 0)
						{
							Start = 0;
							SetLength(ref KeyBuf, (int)BufLen);
							Marshal.Copy(KeyblobMem, KeyBuf, 0, (int)BufLen);
							byte[] PlainPrivateKey = null;
							// ParseMSKeyBlob is called once with an empty output so it reports the
							// needed length in Start, the output is sized to that, and the second
							// call fills it. Only a zero result from the second call counts as
							// success; otherwise FPrivateKeyBlob keeps its earlier contents.
							SBMSKeyBlob.__Global.ParseMSKeyBlob(KeyBuf, ref PlainPrivateKey, ref Start, out KeybufLen);
							SetLength(ref PlainPrivateKey, Start);
							try
							{
								int tmpInt = SBMSKeyBlob.__Global.ParseMSKeyBlob(KeyBuf, ref PlainPrivateKey, ref Start, out KeybufLen);
								if (tmpInt == 0)
								{
									FPrivateKeyBlob = CloneArray(PlainPrivateKey);
								}
								else result = false;
							}
							finally
							{
							};
						}
						else
						{
							result = false;
						};

					}
					finally
					{
						// The managed copy is emptied and the native buffer freed on every path,
						// including parse failures and exceptions.
						SetLength(ref KeyBuf, 0);
						Marshal.FreeCoTaskMem(KeyblobMem);
					};
				};
			};
			return result;
		}


		/// <summary>
		/// Same two-call export and two-pass parse as the private path, with PUBLICKEYBLOB and no
		/// exchange key; the parsed key goes to FPublicKeyBlob, and any failed step returns false
		/// leaving the old blob in place.
		/// </summary>
		protected internal bool LoadPublicKeyFromKey(IntPtr Prov, IntPtr Key) {
			bool result;
			byte[] KeyBuf = null;
			result = true;
			uint BufLen = 0;
			if (CryptExportKey(Key, (IntPtr)0, PUBLICKEYBLOB, 0, (IntPtr)0, ref BufLen) == 0)
			{
				result = false;
				return result;
			};
			SetLength(ref KeyBuf, (int)BufLen);
			IntPtr KeyblobMem = Marshal.AllocCoTaskMem((int)BufLen);
			try
			{
				if (CryptExportKey(Key, (IntPtr)0, PUBLICKEYBLOB, 0, KeyblobMem, ref BufLen) != 0)
				{
					int Start = 0;
					SetLength(ref KeyBuf, (int)BufLen);
					Marshal.Copy(KeyblobMem, KeyBuf, 0, (int)BufLen);
					byte[] PlainPublicKey = null;
					int KeybufLen;
					SBMSKeyBlob.__Global.ParseMSKeyBlob(KeyBuf, ref PlainPublicKey, ref Start, out KeybufLen);
					SetLength(ref PlainPublicKey, Start);
					try
					{
						int tmpInt = SBMSKeyBlob.__Global.ParseMSKeyBlob(KeyBuf, ref PlainPublicKey, ref Start, out KeybufLen);
						if (tmpInt == 0)
						{
							FPublicKeyBlob = CloneArray(PlainPublicKey);
						}
						else result = false;
					}
					finally
					{
					};
				}
				else result = false;
			}
			finally
			{
				SetLength(ref KeyBuf, 0);
				Marshal.FreeCoTaskMem(KeyblobMem);
			};

			return result;
		}


		/// <summary>
		/// Opens the provider that holds the certificate's private key, using the
		/// CERT_KEY_PROV_INFO property. A non-zero provider type means a CryptoAPI CSP opened with
		/// CryptAcquireContext; type zero means a CNG key storage provider plus a key opened
		/// through NCrypt and returned in CNGKeyHandle. In presence mode nothing is opened and true
		/// only means the property was read. FLastKeySpec changes only on the CSP path.
		/// </summary>
		protected internal bool AcquireCertificateContext(ref IntPtr Prov, ref IntPtr CNGKeyHandle,
			bool CheckPresenseOnly = false) {
			bool result = false;
			uint BufLen;
			IntPtr MemS;
			_CRYPT_KEY_PROV_INFO ProvInfo;
			if ((IntPtr)FCertContext == (IntPtr)0)
				return result;
			BufLen = 0;

			// Called first with a null buffer just to learn the property size; its result isn't
			// checked, and the second call decides whether the certificate carries provider info
			// at all.
			CertGetCertificateContextProperty(FCertContext, CERT_KEY_PROV_INFO_PROP_ID, IntPtr.Zero, ref BufLen);
			MemS = Marshal.AllocCoTaskMem((int)BufLen);
			try
			{
				if (CertGetCertificateContextProperty(FCertContext, CERT_KEY_PROV_INFO_PROP_ID, MemS, ref BufLen) != 0)
				{
					ProvInfo = new _CRYPT_KEY_PROV_INFO();
					Marshal.PtrToStructure(MemS, ProvInfo);
					if (ProvInfo.dwProvType != 0)
					{
						// A container or provider name set through SetKeyProp wins over the one
						// recorded with the certificate; an empty override counts as unset.
						string CntName = ((((FUserContName != null)  ? FUserContName.Length : 0) == 0)  ? Marshal.PtrToStringUni(ProvInfo.pwszContainerName) : FUserContName);
						string PrvName = ((((FUserProvName != null)  ? FUserProvName.Length : 0) == 0)  ? Marshal.PtrToStringUni(ProvInfo.pwszProvName) : FUserProvName);

						if (!CheckPresenseOnly)
						{
							// The flags recorded with the certificate, such as a machine keyset
							// flag, are passed on unchanged; PINs are applied only after a
							// successful open.
							result = CryptAcquireContext(ref Prov, CntName, PrvName, ProvInfo.dwProvType,
								ProvInfo.dwFlags) != 0;
							if (result)
								SetProvPINs(Prov);
						}
						else
						{
							result = true;
						}
						FLastKeySpec = ProvInfo.dwKeySpec;
					}
					else if (!CheckPresenseOnly)
					{
						uint tmpInt;
						// The CNG branch uses the names recorded with the certificate and ignores
						// the user overrides.
						tmpInt = CNGCryptoProviderHandleManager().OpenCNGStorageProvider(ref Prov,
							ProvInfo.pwszProvName, 0);
						if (tmpInt == NTE_SUCCESS)
						{
							tmpInt = NCryptOpenKey(Prov, ref CNGKeyHandle, ProvInfo.pwszContainerName, 0,
								ProvInfo.dwFlags);
							if (tmpInt == NTE_SUCCESS)
							{
								result = true;
								SetProvPINs(Prov);
							}
							else
							{
								// If the key can't be opened, the storage provider is freed right
								// away and Prov zeroed, so the caller never holds a provider
								// without its key.
								CNGCryptoProviderHandleManager().FreeCNGStorageProvider(Prov);
								Prov = IntPtr.Zero;
							};
						};
					}
					else
					{
						result = true;
					};
				};
			}
			finally
			{
				Marshal.FreeCoTaskMem(MemS);
			};

			return result;
		}


		/// <summary>
		/// Reopens the certificate's container under PROV_RSA_AES with the default provider of that
		/// type, so AES work can run against a container recorded for another provider type;
		/// returns false with no certificate or no provider info.
		/// </summary>
		protected internal bool AcquireCertificateContextAES(ref IntPtr Prov) {
			bool result = false;
			uint BufLen;
			IntPtr MemS;
			_CRYPT_KEY_PROV_INFO ProvInfo;
			if ((IntPtr)FCertContext == (IntPtr)0)
				return result;
			BufLen = 0;
			CertGetCertificateContextProperty(FCertContext, CERT_KEY_PROV_INFO_PROP_ID, IntPtr.Zero, ref BufLen);
			MemS = Marshal.AllocCoTaskMem((int)BufLen);
			try
			{
				if (CertGetCertificateContextProperty(FCertContext, CERT_KEY_PROV_INFO_PROP_ID, MemS, ref BufLen) != 0)
				{
					ProvInfo = new _CRYPT_KEY_PROV_INFO();
					Marshal.PtrToStructure(MemS, ProvInfo);
					{
						string CntName = ((((FUserContName != null)  ? FUserContName.Length : 0) == 0)  ? Marshal.PtrToStringUni(ProvInfo.pwszContainerName) : FUserContName);
						string PrvName = ((((FUserProvName != null)  ? FUserProvName.Length : 0) == 0)  ? Marshal.PtrToStringUni(ProvInfo.pwszProvName) : FUserProvName);
						try
						{
							result = CryptAcquireContext(ref Prov, CntName, null, PROV_RSA_AES,
								ProvInfo.dwFlags) != 0;
						}
						finally
						{
						};
						FLastKeySpec = ProvInfo.dwKeySpec;
						if (result)
							SetProvPINs(Prov);

					}
				};

			}
			finally
			{
				Marshal.FreeCoTaskMem(MemS);
			};

			return result;
		}


		/// <summary>
		/// Opens the container this key created, under PROV_RSA_AES with the default provider and
		/// no flags, and records AT_SIGNATURE as the key spec whether or not the open succeeds.
		/// </summary>
		protected internal bool AcquireKeyContextAES(ref IntPtr Prov) {
			bool result;
			result = CryptAcquireContext(ref Prov, FContName, null, PROV_RSA_AES, 0) != 0;
			FLastKeySpec = AT_SIGNATURE;
			if (result)
				SetProvPINs(Prov);

			return result;
		}


		/// <summary>
		/// Opens the certificate's container with its recorded provider type and no flags, and
		/// records the key spec in FLastPubKeySpec, leaving FLastKeySpec alone. The spec is stored
		/// whenever the property was read, even if opening failed.
		/// </summary>
		protected internal bool AcquireCertificateContextPub(ref IntPtr Prov) {
			bool result = false;
			uint BufLen;
			IntPtr MemS;
			_CRYPT_KEY_PROV_INFO ProvInfo;
			if ((IntPtr)FCertContext == (IntPtr)0)
				return result;
			BufLen = 0;

			CertGetCertificateContextProperty(FCertContext, CERT_KEY_PROV_INFO_PROP_ID, IntPtr.Zero, ref BufLen);
			MemS = Marshal.AllocCoTaskMem((int)BufLen);
			try
			{
				if (CertGetCertificateContextProperty(FCertContext, CERT_KEY_PROV_INFO_PROP_ID, MemS, ref BufLen) != 0)
				{
					ProvInfo = new _CRYPT_KEY_PROV_INFO();
					Marshal.PtrToStructure(MemS, ProvInfo);

					{
						string CntName = ((((FUserContName != null)  ? FUserContName.Length : 0) == 0)  ? Marshal.PtrToStringUni(ProvInfo.pwszContainerName) : FUserContName);
						string PrvName = ((((FUserProvName != null)  ? FUserProvName.Length : 0) == 0)  ? Marshal.PtrToStringUni(ProvInfo.pwszProvName) : FUserProvName);
						try
						{
							result = CryptAcquireContext(ref Prov, CntName, PrvName, ProvInfo.dwProvType, 0) != 0;
							if (result)
								SetProvPINs(Prov);
						}
						finally
						{
						};
					}
					FLastPubKeySpec = ProvInfo.dwKeySpec;
				};
			}
			finally
			{
				Marshal.FreeCoTaskMem(MemS);
			};

			return result;
		}


		/// <summary>
		/// Returns a provider, plus a key handle for CNG, for the certificate key. Presence checks
		/// and uncached calls acquire afresh; a filled cache is handed out with one more reference;
		/// an empty cache is filled from a fresh acquire. In each non-presence case the provider
		/// reference returned is the caller's to release, while a CNG key handle taken from the
		/// cache is the cached handle itself.
		/// </summary>
		protected internal bool ObtainCertificateContext(ref IntPtr Prov, ref uint KeySpec, ref IntPtr CNGKeyHandle, bool CheckPresenseOnly, bool UseCache) {
			bool result;
			CNGKeyHandle = IntPtr.Zero;
			if (CheckPresenseOnly || !UseCache)
			{
				result = AcquireCertificateContext(ref Prov,
					ref CNGKeyHandle, CheckPresenseOnly);
				if (result)
					KeySpec = FLastKeySpec;
			}
			else if ((IntPtr)FCachedProv != (IntPtr)0)
			{
				Prov = FCachedProv;
				KeySpec = FCachedKeySpec;
				if (!CachedIsCNGKey())
				{
					// The extra reference balances the release the caller will make, so the
					// cache's own reference survives.
					CryptContextAddRef(Prov, IntPtr.Zero, 0);
				}
				else
				{
					CNGKeyHandle = FCachedCNGKeyHandle;
					var tmpObj = CNGCryptoProviderHandleManager();
					var tmpRef = (IntPtr)Prov;
					tmpObj.CNGStorageProviderAddRef(tmpRef);
					Prov = tmpRef;
				};
				result = true;
			}
			else
			{
				// With an empty cache the context is acquired normally; a failure or zero provider
				// leaves the cache untouched and returns the failure.
				result = AcquireCertificateContext(ref Prov,
					ref CNGKeyHandle, CheckPresenseOnly);
				if (result && (IntPtr)Prov != (IntPtr)0)
				{
					KeySpec = FLastKeySpec;
					// The fresh context becomes the cache and gets a second reference, one kept by
					// FCachedProv and one for the caller. CachedIsCNGKey is checked only after
					// both cache fields are assigned because it reads them.
					FCachedProv = Prov;
					FCachedCNGKeyHandle = CNGKeyHandle;
					if (!CachedIsCNGKey())
					{
						CryptContextAddRef(Prov, IntPtr.Zero, 0);
					}
					else
					{
						var tmpObj = CNGCryptoProviderHandleManager();
						var tmpRef = (IntPtr)Prov;
						tmpObj.CNGStorageProviderAddRef(tmpRef);
						Prov = tmpRef;
					};
					FCachedKeySpec = FLastKeySpec;
				};
			};
			return result;
		}


		/// <summary>
		/// Derives the RSA modulus and exponent, or the DSA public value, from FPublicKeyBlob. An
		/// empty blob or any other algorithm leaves every field as it was; a decoding failure
		/// clears the affected values instead of keeping stale ones.
		/// </summary>
		protected internal void RefreshPublicKeyValues() {
			int M;
			int E;
			byte[] PubParam;
			byte[] TmpBuf;
			SBASN1Tree.TElASN1ConstrainedTag PubParams;

			PubParam = null;
			TmpBuf = null;
			if (((FPublicKeyBlob != null) ? FPublicKeyBlob.Length : 0) > 0)
			{
				if (Algorithm == ALG_RSA)
				{
					M = 0;
					E = 0;
					// Size query: TmpBuf stands in for both outputs, so only the reported lengths
					// M and E matter. A length of zero or less means the blob does not decode as
					// an RSA public key.
					SBRSA.__Global.DecodePublicKey(FPublicKeyBlob, ref TmpBuf, ref M, ref TmpBuf, ref E, ref PubParam, FRawPublicKey);
					if (M <= 0 || E <= 0)
					{
						SetLength(ref FRSAM, 0);
						SetLength(ref FRSAE, 0);
					}
					else
					{
						SetLength(ref FRSAM, M);
						SetLength(ref FRSAE, E);
						// Decoded into arrays of exactly the reported sizes, then shrunk to the
						// lengths actually written.
						if (SBRSA.__Global.DecodePublicKey(FPublicKeyBlob, ref FRSAM, ref M, ref FRSAE, ref E, ref PubParam, FRawPublicKey))
						{
							SetLength(ref FRSAM, M);
							SetLength(ref FRSAE, E);
							// TrimParams passes all six RSA and DSA fields through TrimParam, not
							// just the two just decoded.
							TrimParams();
						}
						else
						{
							SetLength(ref FRSAM, 0);
							SetLength(ref FRSAE, 0);
						}
					};
				}
				else if (Algorithm == ALG_DSA)
				{
					// The DSA public blob must parse as ASN.1 holding exactly one INTEGER element,
					// whose content becomes FDSAY. A parse failure, more than one element or a
					// different tag clears FDSAY.
					PubParams = TElASN1ConstrainedTag.CreateInstance();
					try
					{
						bool KeyFound = false;
						if (PubParams.LoadFromBuffer(FPublicKeyBlob, 0, (FPublicKeyBlob != null)  ? FPublicKeyBlob.Length : 0))
						{
							if (PubParams.Count == 1)
							{
								if (((TElASN1CustomTag)PubParams.GetField(0)).CheckType(ASN1_INTEGER, false))
								{
									FDSAY = ((TElASN1SimpleTag)PubParams.GetField(0)).Content;
									KeyFound = true;
								};
							};
						};
						if (!KeyFound)
						{
							SetLength(ref FDSAY, 0);
						};
					}
					finally
					{
						// FreeAndNil needs an object reference, so the tag is passed through a
						// temporary and the cast-back result is null.
						object tmpRefParam = PubParams;
						FreeAndNil(ref tmpRefParam);
						PubParams = (TElASN1ConstrainedTag)tmpRefParam;
					};
				};
			};
		}


		/// <summary>
		/// Passes each RSA and DSA number field through TrimParam; null or empty fields are passed
		/// too.
		/// </summary>
		protected internal void TrimParams() {
			FRSAM = TrimParam(FRSAM);
			FRSAE = TrimParam(FRSAE);
			FDSAP = TrimParam(FDSAP);
			FDSAQ = TrimParam(FDSAQ);
			FDSAG = TrimParam(FDSAG);
			FDSAY = TrimParam(FDSAY);
		}


		/// <summary>
		/// For symmetric algorithms only, replaces FHandle with a native key built from FValue and
		/// imported into Prov, the caller's provider, which this key then refers to without owning.
		/// For any other algorithm the method changes nothing.
		/// </summary>
		protected internal void AcquireKeyObject(TElWin32AlgorithmInfo AlgInfo, int Mode,
			IntPtr Prov) {
			uint MemSize;
			GCHandle H;
			IntPtr RawKey;
			byte[] RawKeyBuf;
			uint MSMode;
			byte[] PomBuf;

			RawKeyBuf = null;
			PomBuf = null;
			if (IsSymmetricKeyAlgorithm(AlgInfo.FAlgorithm))
			{
				if ((IntPtr)FHandle != (IntPtr)0)
					CryptDestroyKey(FHandle);
				FHandle = (IntPtr)0;
				int FValueLen = (FValue != null)  ? FValue.Length : 0;
				// The PLAINTEXTKEYBLOB is a BLOBHEADER (type, version, two reserved bytes,
				// little-endian algorithm id) followed by a little-endian key length and the key
				// bytes. A 16-byte FValue gives a 28-byte buffer with 16 in bytes 8 to 11; an
				// empty FValue still yields the 12-byte header with length zero.
				MemSize = (uint)(FValueLen + 12);
				RawKeyBuf = new byte[MemSize];
				RawKeyBuf[0] = (byte)PLAINTEXTKEYBLOB;
				RawKeyBuf[1] = (byte)CUR_BLOB_VERSION;
				RawKeyBuf[2] = 0;
				RawKeyBuf[3] = 0;
				RawKeyBuf[4] = (byte)(AlgInfo.FWin32Algorithm & 255);
				RawKeyBuf[5] = (byte)((AlgInfo.FWin32Algorithm >> 8) & 255);
				RawKeyBuf[6] = (byte)((AlgInfo.FWin32Algorithm >> 16) & 255);
				RawKeyBuf[7] = (byte)((AlgInfo.FWin32Algorithm >> 24));
				RawKeyBuf[8] = (byte)(FValueLen & 255);
				RawKeyBuf[9] = (byte)((FValueLen >> 8) & 255);
				RawKeyBuf[10] = (byte)((FValueLen >> 16) & 255);
				RawKeyBuf[11] = (byte)((FValueLen >> 24));
				SBMove(FValue, 0, RawKeyBuf, 12, FValueLen);
				RawKey = (IntPtr)0;
				GCHandle tmpRefParam0 = GCHandle.Alloc(RawKeyBuf, GCHandleType.Pinned);
				try
				{
					// An import failure throws with the Win32 last error; FHandle has already been
					// zeroed, so the key is left without a native handle.
					if (CryptImportKey(Prov, Marshal.UnsafeAddrOfPinnedArrayElement(RawKeyBuf, 0), (uint)((RawKeyBuf != null)  ? RawKeyBuf.Length : 0), IntPtr.Zero, 0, ref RawKey) == 0)
					{
						int LastErr = Marshal.GetLastWin32Error();
						throw new EElWin32CryptoProviderError(ERR_WIN32, LastErr, "Win32 error: {0}", LastErr);
					};
				}
				finally
				{
					tmpRefParam0.Free();
				};

				// IV and cipher mode are applied only when Mode is neither 1 nor 5 and an IV is
				// held; in every other case the key is set to ECB. Mode 2 with an 8-byte IV, for
				// example, sets that IV and selects CBC.
				if (Mode != 1 && Mode != 5 && ((FIV != null) ? FIV.Length : 0) > 0)
				{
					H = GCHandle.Alloc(FIV, GCHandleType.Pinned);
					try
					{

						CryptSetKeyParam(RawKey, __Global.KP_IV, Marshal.UnsafeAddrOfPinnedArrayElement(FIV, 0), 0);
					}
					finally
					{
						H.Free();
					};
					// ToWin32CipherMode returns 0 for modes it doesn't map, and that value is
					// still written as the key mode.
					MSMode = ToWin32CipherMode(Mode);
					// KP_MODE takes a little-endian DWORD, written byte by byte into a pinned
					// buffer.
					SetLength(ref PomBuf, 4);
					PomBuf[0] = (byte)(MSMode & 255);
					PomBuf[1] = (byte)((MSMode >> 8) & 255);
					PomBuf[2] = (byte)((MSMode >> 16) & 255);
					PomBuf[3] = (byte)((MSMode >> 24));
					H = GCHandle.Alloc(PomBuf, GCHandleType.Pinned);
					try
					{

						CryptSetKeyParam(RawKey, __Global.KP_MODE, Marshal.UnsafeAddrOfPinnedArrayElement(PomBuf, 0), 0);
					}
					finally
					{
						H.Free();
					};
				}
				else
				{
					MSMode = CRYPT_MODE_ECB;
					SetLength(ref PomBuf, 4);
					PomBuf[0] = (byte)(MSMode & 255);
					PomBuf[1] = (byte)((MSMode >> 8) & 255);
					PomBuf[2] = (byte)((MSMode >> 16) & 255);
					PomBuf[3] = (byte)((MSMode >> 24));
					H = GCHandle.Alloc(PomBuf, GCHandleType.Pinned);
					try
					{

						CryptSetKeyParam(RawKey, __Global.KP_MODE, Marshal.UnsafeAddrOfPinnedArrayElement(PomBuf, 0), 0);
					}
					finally
					{
						H.Free();
					};
				};
				// FReleaseProv false: Prov stays the caller's, so Reset and the import paths will
				// not release it.
				FHandle = RawKey;
				FProv = Prov;
				FReleaseProv = false;
			};
		}


		/// <summary>
		/// Opens a new keyset and makes it the current FProv, after releasing an earlier owned
		/// provider. Without a name, one is built from "SBB" and 16 random bytes. In-memory
		/// containers use CRYPT_VERIFYCONTEXT with an empty name, so there is nothing in the key
		/// store to delete later. Failure throws ERR_PROVIDER. FReleaseProv is not set here; the
		/// callers set it.
		/// </summary>
		protected internal void CreatePrivateKeyContainer(int ProvType, string ProvName, string ContainerName = "",
			bool InMemoryContainer = false) {
			byte[] RndData = null;
			if ((IntPtr)FProv != (IntPtr)0 && FReleaseProv)
				CryptReleaseContext(FProv, 0);
			if (((ContainerName != null) ? ContainerName.Length : 0) == 0)
			{
				SetLength(ref RndData, 16);
				SBRndGenerate(RndData, 0, (RndData != null)  ? RndData.Length : 0);
				FContName = "SBB" + BinaryToString(RndData);
			}
			else
				FContName = ContainerName;
			uint Flags = CRYPT_NEWKEYSET;
			if (InMemoryContainer)
			{
				Flags |= CRYPT_VERIFYCONTEXT;
				FContName = string.Empty;
			}
			// With FUseLocalMachineAccount the keyset is created in the machine store;
			// DestroyPrivateKeyContainer reads the same option when deleting, so changing it
			// between the two calls targets a different store.
			if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FUseLocalMachineAccount)
				Flags |= CRYPT_MACHINE_KEYSET;
			// An empty provider name is passed as null so CryptoAPI picks the default provider for
			// the type.
			if (CryptAcquireContext(ref FProv, FContName, (((ProvName != null)  ? ProvName.Length : 0) == 0)  ? null : ProvName, (uint)ProvType, Flags) == 0)
				throw new EElWin32CryptoProviderError(ERR_PROVIDER, "Failed to acquire provider context. Provider type: {0}, name: {1}.", ProvType, ProvName);
			SetProvPINs(FProv);
			FProvType = ProvType;
			FProvName = ProvName;
			FReleaseContainer = true;
			// A new container starts unpersisted and is deleted on reset unless Persistentiate is
			// called first.
			FDoPersistentiate = false;
		}


		/// <summary>
		/// Releases the owned provider and both cached CryptoAPI contexts, then deletes the keyset
		/// named by FContName unless Persistentiate was called. The name fields and
		/// FReleaseContainer are cleared either way, so a repeat call leaves the key store alone.
		/// </summary>
		protected internal void DestroyPrivateKeyContainer() {
			IntPtr Prov;

			Prov = default(IntPtr);
			if ((IntPtr)FProv != (IntPtr)0 && FReleaseProv)
			{
				CryptReleaseContext(FProv, 0);
				FProv = (IntPtr)0;
			};
			if ((IntPtr)FCachedProv != (IntPtr)0)
			{
				CryptReleaseContext(FCachedProv, 0);
				FCachedProv = (IntPtr)0;
			};
			if ((IntPtr)FCachedAESProv != (IntPtr)0)
			{
				CryptReleaseContext(FCachedAESProv, 0);
				FCachedAESProv = (IntPtr)0;
			};
			FCachedKeySpec = 0;
			uint Flags = ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).UseLocalMachineAccount ? CRYPT_MACHINE_KEYSET : 0;
			if (((FContName != null)  ? FContName.Length : 0) != 0)
			{
				if (!FDoPersistentiate)
				{
					// With CRYPT_DELETEKEYSET the call removes the container and returns no usable
					// context, so Prov is not released afterwards; the result isn't checked.
					CryptAcquireContext(ref Prov, FContName, FProvName, (uint)FProvType, CRYPT_DELETEKEYSET | Flags);
				};
				FContName = string.Empty;
				FProvName = string.Empty;
				FReleaseContainer = false;
			};
		}


		/// <summary>
		/// Rebuilds the native DSA public key from FDSAP, FDSAQ, FDSAG and FDSAY and does nothing
		/// until all four are non-empty, so the properties can arrive in any order. Each rebuild
		/// drops the old handle, the owned provider and an owned container before creating a fresh
		/// one.
		/// </summary>
		protected internal void UpdateDSAPublicKey() {
			byte[] KeyBuf;
			IntPtr RawKey;
			GCHandle H;

			KeyBuf = null;
			try
			{
				RawKey = new IntPtr();
				if ((((FDSAP != null)  ? FDSAP.Length : 0) > 0) && (((FDSAQ != null)  ? FDSAQ.Length : 0) > 0) && (((FDSAG != null)  ? FDSAG.Length : 0) > 0) && (((FDSAY != null)  ? FDSAY.Length : 0) > 0))
				{
					if ((IntPtr)FHandle != (IntPtr)0)
					{
						CryptDestroyKey(FHandle);
						FHandle = (IntPtr)0;
					};
					if ((IntPtr)FProv != (IntPtr)0 && FReleaseProv)
						CryptReleaseContext(FProv, 0);
					FProv = (IntPtr)0;
					if (FReleaseContainer && ((FContName != null)  ? FContName.Length : 0) > 0)
						DestroyPrivateKeyContainer();
					bool ProviderFound = false;
					TElWin32ProviderInfo DSSProviderInfo = null;
					// Takes the first listed provider that supports DSA; in FIPS mode providers
					// not flagged compliant are skipped. If none qualifies the method throws
					// before touching the key store.
					var ForEndVar = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos.Count - 1;
					for (int i = 0; i <= ForEndVar; i++)
					{
						DSSProviderInfo = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos[i] as TElWin32ProviderInfo;
						if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode && !DSSProviderInfo.FFIPSCompliant)
							continue;
						if (DSSProviderInfo.IsAlgorithmSupported(ALG_DSA, 0,
							0, ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode))
						{
							ProviderFound = true;
							break;
						};
					};
					if (!ProviderFound)
						throw new EElWin32CryptoProviderError(ERR_UNSUPPORTED_ALGORITHM, "Unsupported algorithm ({0})", ALG_DSA);
					int Start = 0;
					SetLength(ref KeyBuf, 0);
					// WriteMSDSSPublicKeyBlob is called once to report the needed length in Start
					// and again to fill the sized buffer; only the second result is checked.
					SBMSKeyBlob.__Global.WriteMSDSSPublicKeyBlob(FDSAP, FDSAQ, FDSAG,
						FDSAY, ref KeyBuf, 0, ref Start);
					SetLength(ref KeyBuf, Start);
					if (!SBMSKeyBlob.__Global.WriteMSDSSPublicKeyBlob(FDSAP, FDSAQ, FDSAG,
						FDSAY, ref KeyBuf, 0, ref Start))
					{
						throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
					};
					SetLength(ref KeyBuf, Start);
					// A user provider name overrides the one found; whether the container lives
					// only in memory follows FStorePublicKeysInMemoryContainers.
					CreatePrivateKeyContainer(DSSProviderInfo.FProviderType, (((FUserProvName != null)  ? FUserProvName.Length : 0) > 0) ? FUserProvName : DSSProviderInfo.FProviderName, FUserContName, ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FStorePublicKeysInMemoryContainers);
					H = GCHandle.Alloc(KeyBuf, GCHandleType.Pinned);
					uint tmpInt;
					try
					{
						tmpInt = CryptImportKey(FProv, Marshal.UnsafeAddrOfPinnedArrayElement(KeyBuf, 0),
							(uint)((KeyBuf != null)  ? KeyBuf.Length : 0), IntPtr.Zero, 0, ref RawKey);
					}
					finally
					{
						H.Free();
					};
					if (tmpInt == 0)
					{
						int LastErr = Marshal.GetLastWin32Error();
						throw new EElWin32CryptoProviderError(ERR_WIN32, LastErr, "Win32 error: {0}", LastErr);
					};
					FHandle = RawKey;
					// The key now owns its provider and holds only a public key, so both
					// private-key flags are cleared.
					FReleaseProv = true;
					FImportedPrivateKey = false;
					FGeneratedPrivateKey = false;
				};
			}
			finally
			{
				ReleaseArray(ref KeyBuf);
			};
		}


		/// <summary>
		/// Caching is off whenever the owning provider isn't a TElWin32CryptoProvider; otherwise
		/// FCacheKeyContexts decides.
		/// </summary>
		protected internal bool IsContextCachingEnabled() {

			return (((FCryptoProvider) is TElWin32CryptoProvider))
				? ((TElWin32CryptoProviderOptions)(((TElWin32CryptoProvider)(FCryptoProvider)).Options)).FCacheKeyContexts : false;
		}


		/// <summary>
		/// Swaps the base RSA provider for the enhanced one for keys over 1024 bits when
		/// FUseEnhancedCSP is on and either selection option is set. FAutoSelectEnhancedCSP takes
		/// precedence and swaps only on OS major version 6 or later. Example: a 2048-bit key with
		/// auto-select on major version 10 gets the enhanced provider if it is listed; if it isn't,
		/// or the key has 1024 bits, Info comes back unchanged.
		/// </summary>
		protected internal TElWin32ProviderInfo SubstituteRSAProviderIfNeeded(TElWin32ProviderInfo Info, int KeyBits) {
			TElWin32ProviderInfo Result;
			bool NeedEnhanced;
			Result = Info;
			if (KeyBits > 1024 && (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FForceEnhancedCSPForLongKeys || ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FAutoSelectEnhancedCSP) &&
			((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FUseEnhancedCSP)
				if (Info.FProviderType == PROV_RSA_FULL && Info.FProviderName == "Microsoft Base Cryptographic Provider v1.0")
				{
					NeedEnhanced = false;
					if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FAutoSelectEnhancedCSP)
					{
						if (Environment.OSVersion.Version.Major >= 6)
							NeedEnhanced = true;
					}
					else if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FForceEnhancedCSPForLongKeys)
						NeedEnhanced = true;
					if (NeedEnhanced)
					{
						var ForEndVar = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos.Count - 1;
						for (int i = 0; i <= ForEndVar; i++)
						{
							TElWin32ProviderInfo tmpInfo = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos[i] as TElWin32ProviderInfo;
							if (tmpInfo.FProviderType == PROV_RSA_FULL && tmpInfo.FProviderName == "Microsoft Enhanced Cryptographic Provider v1.0")
							{
								Result = tmpInfo;
								break;
							};
						};
					};
				};
			return Result;
		}


		/// <summary>
		/// Runs Reset and frees the domain parameters once; the flag is set in a finally, so even a
		/// throwing Reset isn't repeated.
		/// </summary>
		protected internal void SecurityCriticalDispose() {
			if (!FSecCriticalDisposed)
			{
				try
				{
					Reset();
					object tmpRefParam = FECDomainParameters;
					FreeAndNil(ref tmpRefParam);
					FECDomainParameters = (TElECDomainParameters)tmpRefParam;
				}
				finally
				{
					FSecCriticalDisposed = true;
				};
			};
		}


		/// <summary>
		/// Only non-empty PINs are sent; an empty one leaves whatever PIN the provider already
		/// holds.
		/// </summary>
		protected internal void SetProvPINs(IntPtr Prov) {
			if (((FKeyExchangePIN != null)  ? FKeyExchangePIN.Length : 0) > 0)
				SetProvPIN(Prov, PP_KEYEXCHANGE_PIN, FKeyExchangePIN);
			if (((FSignaturePIN != null)  ? FSignaturePIN.Length : 0) > 0)
				SetProvPIN(Prov, PP_SIGNATURE_PIN, FSignaturePIN);
		}


		/// <summary>
		/// Both handles must be non-zero; Reset and Clone read this before the CNG key handle is
		/// freed or copied, to choose the CNG release and reference calls.
		/// </summary>
		protected internal bool IsCNGKey() {
			return (IntPtr)FProv != (IntPtr)0 && (IntPtr)FCNGKeyHandle != (IntPtr)0;
		}


		protected internal bool CachedIsCNGKey() {
			return (IntPtr)FCachedProv != (IntPtr)0 && (IntPtr)FCachedCNGKeyHandle != (IntPtr)0;
		}

		/// <summary>
		/// Non-EC keys always report a public part; EC keys only when both Q coordinates are held
		/// or a CNG key handle is set.
		/// </summary>
		protected override bool GetIsPublic() {
			return ((IsECAlgorithm(FAlgorithm))) ? (FECPublicKey || (((IntPtr)FCNGKeyHandle) != (IntPtr)0)) :  true;
		}


		/// <summary>
		/// With a certificate, secrecy rests on its provider info; with a key in a named container,
		/// on whether this object imported or generated the private key; with a bare CNG handle, on
		/// its Key Usage property. Anything else is not secret.
		/// </summary>
		protected override bool GetIsSecret() {
			bool result;
			IntPtr CryptContext;
			IntPtr Key;
			IntPtr CertKey;
			uint Size;
			uint KeyUsage;
			uint Value;
			bool CNGResult;
			byte[] PomBuf = null;

			CertKey = default(IntPtr);
			Key = default(IntPtr);
			Size = 0;
			if ((IntPtr)FCertContext != (IntPtr)0)
			{
				CryptContext = (IntPtr)0;
				CertKey = (IntPtr)0;
				// In presence mode the acquire call opens nothing, so true here means the
				// certificate carries provider info.
				if (AcquireCertificateContext(ref CryptContext, ref CertKey, true))
				{
					if ((IntPtr)CryptContext != (IntPtr)0)
					{
						if ((IntPtr)CertKey == (IntPtr)0)
						{
							try
							{
								result = CryptGetUserKey(CryptContext, AT_SIGNATURE, ref Key) != 0;
								if (!result)
									result = CryptGetUserKey(CryptContext, AT_KEYEXCHANGE, ref Key) != 0;
								if (result)
									CryptDestroyKey(Key);
								return result;
							}
							finally
							{
								CryptReleaseContext(CryptContext, 0);
							};
						}
						else
						{
							result = true;
							NCryptFreeObject(CertKey);
							CNGCryptoProviderHandleManager().FreeCNGStorageProvider(CryptContext);
						};
					}
					else result = true;
				}
				else result = false;
			}
			else if ((IntPtr)FHandle != (IntPtr)0 && (!string.IsNullOrEmpty(FContName)))
				result = FImportedPrivateKey || FGeneratedPrivateKey;
			else if ((IntPtr)FCNGKeyHandle != (IntPtr)0)
			{
				// For a bare CNG handle, the 4-byte Key Usage property decides: if either of the
				// two lowest bits is set the key counts as secret. Values 1, 2 and 3 give true, 4
				// gives false, and a failed property read gives false.
				result = false;
				SetLength(ref PomBuf, 4);
				GCHandle gch = GCHandle.Alloc(PomBuf, GCHandleType.Pinned);
				try
				{
					var hPomBuf = Marshal.UnsafeAddrOfPinnedArrayElement(PomBuf, 0);
					CNGResult = NCryptGetProperty(FCNGKeyHandle, "Key Usage", hPomBuf, 4,
						ref Size, 0) == 0;
				}
				finally
				{
					gch.Free();
				};
				Value = GetDWordLEFromByteArray(PomBuf, 0);
				if (CNGResult)
				{
					KeyUsage = (uint)(2u & Value);
					if (KeyUsage == 2u)
						result = true;
					else
					{
						KeyUsage = (uint)(1u & Value);
						if (KeyUsage == 1u)
							result = true;
					};
				};
			}
			else
				result = false;
			return result;
		}


		/// <summary>
		/// Exportable when private bytes are already held; otherwise LoadPrivateKeyFromWin32 probes
		/// whether the certificate key's export size can be read. Keys without a certificate and
		/// with no held bytes report false.
		/// </summary>
		protected override bool GetIsExportable() {
			return (((FPrivateKeyBlob != null) ? FPrivateKeyBlob.Length : 0) > 0) || LoadPrivateKeyFromWin32(true);
		}


		protected override bool GetIsPersistent() {
			return true;
		}

		protected override bool GetIsValid() {
			return true;
		}


		protected override int GetAlgorithm() {
			return FAlgorithm;
		}

		protected override TElCustomCryptoKeyContainer GetKeyContainer() {
			return null;
		}

		protected override int GetMode() {
			throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Feature not available");
		}

		protected override void SetMode(int Value) {
			throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Feature not available");
		}


		protected override byte[] GetIV() {
			return FIV;
		}

		/// <summary>
		/// The live key gets the new IV only when a handle exists and the IV has at least 8 bytes;
		/// shorter values are just stored. The stored copy is what AcquireKeyObject applies to
		/// later handles.
		/// </summary>
		protected override void SetIV(byte[] Value) {
			if ((IntPtr)FHandle != (IntPtr)0 && ((Value != null)  ? Value.Length : 0) >= 8)
			{
				GCHandle tmpRefParam0 = GCHandle.Alloc(Value, GCHandleType.Pinned);
				try
				{
					CryptSetKeyParam(FHandle, __Global.KP_IV, Marshal.UnsafeAddrOfPinnedArrayElement(Value, 0), 0);
				}
				finally
				{
					tmpRefParam0.Free();
				};
			};
			FIV = CloneArray(Value);
		}

		protected override byte[] GetValue() {
			return FValue;
		}

		/// <summary>
		/// Stores a copy; an existing FHandle keeps the old key until AcquireKeyObject rebuilds it.
		/// </summary>
		protected override void SetValue(byte[] Value) {
			FValue = CloneArray(Value);
		}


		/// <summary>
		/// Sends the PIN as a zero-terminated string: a 4-byte PIN goes out as 5 bytes ending in
		/// zero, and a null PIN sends just the terminator. The result of CryptSetProvParam isn't
		/// checked.
		/// </summary>
		protected void SetProvPIN(IntPtr Prov, uint PinParamConst, byte[] Value) {
			byte[] Buf = null;
			SetLength(ref Buf, (Value != null) ? Value.Length + 1 : 1);
			SBMove(Value, 0, Buf, 0, (Value != null)  ? Value.Length : 0);
			Buf[((Buf != null)  ? Buf.Length : 0) - 1] = 0;
			GCHandle H = GCHandle.Alloc(Buf, GCHandleType.Pinned);
			try
			{

				CryptSetProvParam(Prov, PinParamConst, Marshal.UnsafeAddrOfPinnedArrayElement(Buf, 0), 0);
			}
			finally
			{
				H.Free();
			};
		}


		/// <summary>
		/// Cleanup runs only on explicit disposal and at most once; the base dispose runs even if
		/// the cleanup throws.
		/// </summary>
		protected override void Dispose(bool Disposing) {
			if (Disposing)
			{
				try
				{
					if (!FDisposed && !FSecCriticalDisposed)
					{
						SecurityCriticalDispose();
					};
				}
				finally
				{
					base.Dispose(Disposing);
				};
			};
		}

		protected override string GetKeyHandle() {
			string temp_Get_KeyHandle = default(string);
			return temp_Get_KeyHandle;
		}

		/// <summary>
		/// FECDomainParameters must exist before Reset runs because Reset calls its Reset.
		/// FReleaseProv starts true, so a provider set later is owned unless AcquireKeyObject or
		/// Clone says otherwise.
		/// </summary>
		public TElWin32CryptoKey(TElCustomCryptoProvider CryptoProvider) : base(CryptoProvider) {
			FCertContext = (IntPtr)0;
			FHandle = (IntPtr)0;
			FProv = (IntPtr)0;
			FReleaseProv = true;
			FReleaseContainer = false;
			FCachedProv = (IntPtr)0;
			FCachedAESProv = (IntPtr)0;
			FCachedKeySpec = 0;
			FCachedCNGKeyHandle = (IntPtr)0;
			FCNGKeyHandle = (IntPtr)0;
			FSecCriticalDisposed = false;
			FECDomainParameters = new TElECDomainParameters();
			Reset();
		}

		/// <summary>
		/// Releases every native resource, then clears names, blobs, PINs and EC values and sets
		/// ALG_UNKNOWN. FValue, FIV and the RSA and DSA number fields are not cleared here.
		/// </summary>
		public override void Reset() {
			if ((IntPtr)FCertContext != (IntPtr)0)
			{
				CertFreeCertificateContext(FCertContext);
				FCertContext = (IntPtr)0;
			};
			if ((IntPtr)FHandle != (IntPtr)0)
			{
				CryptDestroyKey(FHandle);
				FHandle = (IntPtr)0;
			};
			if ((IntPtr)FProv != (IntPtr)0)
			{
				if (FReleaseProv)
				{
					// IsCNGKey reads FCNGKeyHandle, so the provider is released before that handle
					// is freed; reversing the steps would send a CNG provider to
					// CryptReleaseContext.
					if (IsCNGKey())
					{
						CNGCryptoProviderHandleManager().FreeCNGStorageProvider(FProv);
					}
					else
					{
						CryptReleaseContext(FProv, 0);
					}
				};
				FProv = (IntPtr)0;
			};
			if ((IntPtr)FCNGKeyHandle != (IntPtr)0)
			{
				NCryptFreeObject(FCNGKeyHandle);
				FCNGKeyHandle = (IntPtr)0;
			};
			if ((IntPtr)FCachedProv != (IntPtr)0)
			{
				// Same ordering for the cache: CachedIsCNGKey is read before FCachedCNGKeyHandle
				// is freed.
				if (CachedIsCNGKey())
					CNGCryptoProviderHandleManager().FreeCNGStorageProvider(FCachedProv);
				else
					CryptReleaseContext(FCachedProv, 0);
				FCachedProv = (IntPtr)0;
			};
			if ((IntPtr)FCachedCNGKeyHandle != (IntPtr)0)
			{
				NCryptFreeObject(FCachedCNGKeyHandle);
				FCachedCNGKeyHandle = (IntPtr)0;
			};
			if ((IntPtr)FCachedAESProv != (IntPtr)0)
			{
				CryptReleaseContext(FCachedAESProv, 0);
				FCachedAESProv = (IntPtr)0;
			};
			FCachedKeySpec = 0;
			// FProv and the cached contexts are already zero here, so DestroyPrivateKeyContainer
			// only deletes the keyset, and only when this key created it.
			if (FReleaseContainer && !string.IsNullOrEmpty((FContName)))
				DestroyPrivateKeyContainer();
			FContName = string.Empty;
			FUserContName = string.Empty;
			FUserProvName = string.Empty;
			SetLength(ref FPrivateKeyBlob, 0);
			SetLength(ref FPublicKeyBlob, 0);
			FRawPublicKey = false;
			FAlgorithm = ALG_UNKNOWN;
			FCertContext = (IntPtr)0;
			FHandle = (IntPtr)0;
			FProv = (IntPtr)0;
			FImportedPrivateKey = false;
			FGeneratedPrivateKey = false;
			FDoPersistentiate = false;
			SetLength(ref FKeyExchangePIN, 0);
			SetLength(ref FSignaturePIN, 0);
			FECDomainParameters.Reset();
			FECPublicKey = false;
			FECSecretKey = false;
			SetLength(ref FECQX, 0);
			SetLength(ref FECQY, 0);
			SetLength(ref FECD, 0);
		}

		/// <summary>
		/// For symmetric keys, Reset sets FAlgorithm to ALG_UNKNOWN, so the algorithm is saved and
		/// restored around it; the key becomes Bits/8 random bytes, so 256 bits give 32 bytes and
		/// 130 bits give 16. RSA goes to GenerateRSAKeyPair; anything else throws.
		/// </summary>
		public override void Generate(int Bits, TElCPParameters Params = null,
			TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
			if (IsSymmetricKeyAlgorithm(FAlgorithm))
			{
				int tmpAlgorithm = FAlgorithm;
				Reset();
				FAlgorithm = tmpAlgorithm;
				SetLength(ref FValue, (Bits >> 3));
				SBRndGenerate(FValue, 0, (FValue != null) ? FValue.Length : 0);
			}
			else if (FAlgorithm == ALG_RSA)
				GenerateRSAKeyPair(Bits, Params);
			else
				throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Feature not available");
		}

		public override void ChangeAlgorithm(int Algorithm) {
			throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Feature not available");
		}

		/// <summary>
		/// Stores the public bytes, drops any native key, owned provider and owned container, and
		/// imports them again. RSA gets a new native key, EC is decoded through SetKeyProp, and
		/// other algorithms keep only the bytes. RefreshPublicKeyValues then re-derives the public
		/// numbers.
		/// </summary>
		public override void ImportPublic(byte[] Buffer, int StartIndex, int Size,
			TElCPParameters Params = null) {
			SetLength(ref FPublicKeyBlob, Size);
			SBMove(Buffer, StartIndex, FPublicKeyBlob, 0, (FPublicKeyBlob != null)  ? FPublicKeyBlob.Length : 0);
			if ((IntPtr)FHandle != (IntPtr)0)
			{
				CryptDestroyKey(FHandle);
				FHandle = (IntPtr)0;
			};
			if ((IntPtr)FProv != (IntPtr)0 && FReleaseProv)
				CryptReleaseContext(FProv, 0);
			FProv = (IntPtr)0;
			if (FReleaseContainer && !string.IsNullOrEmpty(FContName))
				DestroyPrivateKeyContainer();
			FImportedPrivateKey = false;
			FGeneratedPrivateKey = false;
			if (FAlgorithm == ALG_RSA)
				ImportRSAPublicKey(Buffer, StartIndex, Size);
			else if (IsECAlgorithm(FAlgorithm))
				SetKeyProp(SB_KEYPROP_EC_Q, FPublicKeyBlob);
			RefreshPublicKeyValues();
		}

		public override void ImportSecret(byte[] Buffer, int StartIndex, int Size,
			TElCPParameters Params = null) {
			int ActualAlgorithm = 0;
			byte[] ActualValue = null;
			byte[] IV = null;
			try
			{
				if (IsSymmetricKeyAlgorithm(FAlgorithm))
				{
					// For symmetric keys the buffer is decoded into algorithm, key value and IV,
					// which replace the current ones; SetIV also applies the IV to a live handle
					// if one exists.
					InternalImportPublic(Buffer, StartIndex, Size, ref ActualAlgorithm, ref ActualValue,
						ref IV);
					FAlgorithm = ActualAlgorithm;
					SetValue(ActualValue);
					SetIV(IV);
				}
				else
				{
					// Asymmetric secrets are stored verbatim in FPrivateKeyBlob and the native
					// state is torn down before the algorithm-specific import creates a new
					// container.
					SetLength(ref FPrivateKeyBlob, Size);
					SBMove(Buffer, StartIndex, FPrivateKeyBlob, 0, (FPrivateKeyBlob != null)  ? FPrivateKeyBlob.Length : 0);
					if ((IntPtr)FHandle != (IntPtr)0)
					{
						CryptDestroyKey(FHandle);
						FHandle = (IntPtr)0;
					};
					if ((IntPtr)FProv != (IntPtr)0 && FReleaseProv)
						CryptReleaseContext(FProv, 0);
					FProv = (IntPtr)0;
					if (FReleaseContainer && ((FContName != null)  ? FContName.Length : 0) > 0)
						DestroyPrivateKeyContainer();
					if (FAlgorithm == ALG_RSA)
						ImportRSAPrivateKey(Buffer, StartIndex, Size);
					else if (FAlgorithm == ALG_DSA)
						ImportDSAPrivateKey(Buffer, StartIndex, Size);
					// Set for every asymmetric algorithm reaching here, including ones that are
					// neither RSA nor DSA and only had their bytes stored.
					FImportedPrivateKey = true;
				};
			}
			finally
			{
				ReleaseArrays(ref ActualValue, ref IV);
			};
		}

		/// <summary>
		/// A zero Size or null Buffer is a size query. Example with a 140-byte blob: Size 0 returns
		/// 140; Size 256 copies 140 bytes at StartIndex and sets Size to 140; Size 100 throws
		/// ERR_BUFFER_TOO_SMALL. Symmetric keys are serialized with InternalExportPublic instead.
		/// </summary>
		public override void ExportPublic(ref byte[] Buffer, int StartIndex, ref int Size,
			TElCPParameters Params = null) {
			if (IsSymmetricKeyAlgorithm(FAlgorithm))
				InternalExportPublic(FAlgorithm, FValue, FIV, ref Buffer, StartIndex, ref Size);
			else if (Size == 0 || Buffer == null)
				Size = (FPublicKeyBlob != null) ? FPublicKeyBlob.Length : 0;
			else
			{
				if (Size >= ((FPublicKeyBlob != null)  ? FPublicKeyBlob.Length : 0))
				{
					Size = (FPublicKeyBlob != null)  ? FPublicKeyBlob.Length : 0;
					SBMove(FPublicKeyBlob, 0, Buffer, StartIndex, Size);
				}
				else
					throw new EElWin32CryptoProviderError(ERR_BUFFER_TOO_SMALL, "Buffer too small");
			};
		}

		/// <summary>
		/// Keys that can't be exported just report Size 0. Held bytes are used as they are; when
		/// none are held they are first loaded from the certificate, then the same size-query and
		/// copy rules as ExportPublic apply.
		/// </summary>
		public override void ExportSecret(ref byte[] Buffer, int StartIndex, ref int Size,
			TElCPParameters Params = null) {

			if (IsExportable)
			{
				if ((FPrivateKeyBlob != null) ? FPrivateKeyBlob.Length == 0 : true)
					LoadPrivateKeyFromWin32(false);
				if (Size == 0 || Buffer == null)
					Size = (FPrivateKeyBlob != null) ? FPrivateKeyBlob.Length : 0;
				else
				{
					if (Size >= ((FPrivateKeyBlob != null)  ? FPrivateKeyBlob.Length : 0))
					{
						Size = (FPrivateKeyBlob != null)  ? FPrivateKeyBlob.Length : 0;
						SBMove(FPrivateKeyBlob, 0, Buffer, StartIndex, Size);
					}
					else
						throw new EElWin32CryptoProviderError(ERR_BUFFER_TOO_SMALL, "Buffer too small");
				};
			}
			else
				Size = 0;
		}

		/// <summary>
		/// Decodes a private RSA key, converts it to a Microsoft private key blob and imports it.
		/// Unless IntoCurrentContainer is set, a new container is created with a random name on the
		/// first provider supporting RSA, possibly replaced by the enhanced one. Prot and
		/// Exportable add CRYPT_USER_PROTECTED and CRYPT_EXPORTABLE. Only the modulus and exponent
		/// are kept in managed fields.
		/// </summary>
		public void ImportRSAPrivateKey(byte[] Buffer, int StartIndex, int Size, bool IntoCurrentContainer = false,
			bool Prot = false, bool Exportable = false) {
			byte[] MKBlob = null;
			byte[] WModulus = null;
			byte[] PubExp = null;
			byte[] Prime1 = null;
			byte[] Prime2 = null;
			byte[] Expo1 = null;
			byte[] Expo2 = null;
			byte[] Cpm = null;
			byte[] PrivExp = null;
			uint BufSize = 0;
			int BufLen = 0;
			int BufLenn = 0;
			int BufLene = 0;
			int BufLenp = 0;
			int BufLenq = 0;
			int BufLend = 0;
			int BufLendp = 0;
			int BufLendq = 0;
			int BufLendc = 0;
			IntPtr ImpKey;
			ImpKey = default(IntPtr);
			try
			{
				// First decode reports each component's length; the arrays are sized and the
				// second decode, whose result is checked, fills them.
				SBRSA.__Global.DecodePrivateKey(CloneArray(Buffer, StartIndex, Size), ref WModulus, ref BufLenn, ref PubExp,
					ref BufLene, ref Prime1, ref BufLenp, ref Prime2, ref BufLenq, ref Expo1, ref BufLendp,
					ref Expo2, ref BufLendq, ref Cpm, ref BufLendc, ref PrivExp, ref BufLend);
				SetLength(ref WModulus, BufLenn);
				SetLength(ref PubExp, BufLene);
				SetLength(ref Prime1, BufLenp);
				SetLength(ref Prime2, BufLenq);
				SetLength(ref Expo1, BufLendp);
				SetLength(ref Expo2, BufLendq);
				SetLength(ref Cpm, BufLendc);
				SetLength(ref PrivExp, BufLend);
				if (!SBRSA.__Global.DecodePrivateKey(CloneArray(Buffer, StartIndex, Size), ref WModulus, ref BufLenn, ref PubExp,
					ref BufLene, ref Prime1, ref BufLenp, ref Prime2, ref BufLenq, ref Expo1, ref BufLendp,
					ref Expo2, ref BufLendq, ref Cpm, ref BufLendc, ref PrivExp, ref BufLend))
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
				};
				SetLength(ref WModulus, BufLenn);
				SetLength(ref PubExp, BufLene);
				// Modulus bit count decides whether SubstituteRSAProviderIfNeeded swaps in the
				// enhanced provider.
				int tmpInt1 = SBUtils.__Global.BufferBitCount(WModulus, 0, (WModulus != null) ? WModulus.Length : 0);
				if (!IntoCurrentContainer)
				{
					bool ProviderFound = false;
					TElWin32ProviderInfo RSAProviderInfo = null;
					var ForEndVar = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos.Count - 1;
					for (int i = 0; i <= ForEndVar; i++)
					{
						RSAProviderInfo = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos[i] as TElWin32ProviderInfo;
						if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode && !RSAProviderInfo.FFIPSCompliant)
							continue;
						if (RSAProviderInfo.IsAlgorithmSupported(ALG_RSA, 0,
							0, ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode))
						{
							ProviderFound = true;
							break;
						};
					};
					if (!ProviderFound)
						throw new EElWin32CryptoProviderError(ERR_UNSUPPORTED_ALGORITHM, "Unsupported algorithm ({0})", ALG_RSA);
					RSAProviderInfo = SubstituteRSAProviderIfNeeded(RSAProviderInfo, tmpInt1);
					CreatePrivateKeyContainer(RSAProviderInfo.FProviderType, RSAProviderInfo.FProviderName, "", false);
				};
				BufLen = 0;
				SetLength(ref MKBlob, 0);
				// WriteMSKeyBlob is run once for the length and again into the sized buffer; only
				// the second result is checked.
				SBMSKeyBlob.__Global.WriteMSKeyBlob(CloneArray(Buffer, StartIndex, Size), ref MKBlob, ref BufLen, 1);
				SetLength(ref MKBlob, BufLen);
				if (!SBMSKeyBlob.__Global.WriteMSKeyBlob(CloneArray(Buffer, StartIndex, Size), ref MKBlob, ref BufLen, 1))
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
				};
				SetLength(ref MKBlob, BufLen);
				BufSize = 0;
				if (Exportable)
					BufSize |= CRYPT_EXPORTABLE;
				if (Prot)
					BufSize |= CRYPT_USER_PROTECTED;
				GCHandle H = GCHandle.Alloc(MKBlob, GCHandleType.Pinned);
				uint ImportResult;
				try
				{
					ImportResult = CryptImportKey(FProv, Marshal.UnsafeAddrOfPinnedArrayElement(MKBlob, 0),
						(uint)((MKBlob != null)  ? MKBlob.Length : 0), IntPtr.Zero, BufSize, ref ImpKey);
				}
				finally
				{
					H.Free();
				};
				if (ImportResult == 0)
				{
					int LastErr = Marshal.GetLastWin32Error();
					throw new EElWin32CryptoProviderError(ERR_WIN32, LastErr, "Win32 error: {0}",
						LastErr);
				};
				FHandle = ImpKey;
				// Ownership of FProv is taken only for a container created here; importing into
				// the current container leaves FReleaseProv as it was.
				if (!IntoCurrentContainer)
				{
					FReleaseProv = true;
				};
				FRSAM = CloneArray(WModulus);
				FRSAE = CloneArray(PubExp);
			}
			finally
			{
				ReleaseArrays(ref MKBlob, ref WModulus, ref PubExp, ref Prime1, ref Prime2, ref Expo1, ref Expo2, ref Cpm,
					ref PrivExp);
			};
		}

		/// <summary>
		/// Decodes a private DSA key, converts it to a Microsoft key blob and imports it into a new
		/// randomly named container on the first DSA-capable provider. There is no provider
		/// substitution and no import flags, and the private value is not kept in managed fields.
		/// </summary>
		public void ImportDSAPrivateKey(byte[] Buffer, int StartIndex, int Size) {
			byte[] DSAPrime = null;
			byte[] DSAGenerator = null;
			byte[] DSAPub = null;
			byte[] DSAPriv = null;
			byte[] DSAQ = null;
			int BufLen = 0;
			int BufLenp = 0;
			int BufLenq = 0;
			int BufLeng = 0;
			int BufLeny = 0;
			int BufLenx = 0;
			byte[] MKBlob = null;
			uint BufSize = 0;
			IntPtr ImpKey;
			ImpKey = default(IntPtr);
			try
			{
				SBDSA.__Global.DecodePrivateKey(CloneArray(Buffer, StartIndex, Size), DSAPrime, ref BufLenp, ref DSAQ,
					ref BufLenq, ref DSAGenerator, ref BufLeng, ref DSAPub, ref BufLeny,
					ref DSAPriv, ref BufLenx);
				SetLength(ref DSAPrime, BufLenp);
				SetLength(ref DSAQ, BufLenq);
				SetLength(ref DSAGenerator, BufLeng);
				SetLength(ref DSAPub, BufLeny);
				SetLength(ref DSAPriv, BufLenx);
				if (!SBDSA.__Global.DecodePrivateKey(CloneArray(Buffer, StartIndex, Size), DSAPrime, ref BufLenp, ref DSAQ,
					ref BufLenq, ref DSAGenerator, ref BufLeng, ref DSAPub, ref BufLeny,
					ref DSAPriv, ref BufLenx))
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
				};
				SetLength(ref DSAPrime, BufLenp);
				SetLength(ref DSAQ, BufLenq);
				SetLength(ref DSAGenerator, BufLeng);
				SetLength(ref DSAPub, BufLeny);
				SetLength(ref DSAPriv, BufLenx);
				bool ProviderFound = false;
				TElWin32ProviderInfo DSSProviderInfo = null;
				var ForEndVar = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos.Count - 1;
				for (int i = 0; i <= ForEndVar; i++)
				{
					DSSProviderInfo = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos[i] as TElWin32ProviderInfo;
					if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode && !DSSProviderInfo.FFIPSCompliant)
						continue;
					if (DSSProviderInfo.IsAlgorithmSupported(ALG_DSA, 0,
						0, ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode))
					{
						ProviderFound = true;
						break;
					};
				};
				if (!ProviderFound)
					throw new EElWin32CryptoProviderError(ERR_UNSUPPORTED_ALGORITHM, "Unsupported algorithm ({0})", ALG_DSA);
				// No container name and no user overrides are passed here, so the container always
				// gets a random name and lives in the key store.
				CreatePrivateKeyContainer(DSSProviderInfo.FProviderType, DSSProviderInfo.FProviderName);
				BufLen = 0;
				SetLength(ref MKBlob, 0);
				SBMSKeyBlob.__Global.WriteMSKeyBlob(CloneArray(Buffer, StartIndex, Size), ref MKBlob, ref BufLen, 2);
				SetLength(ref MKBlob, BufLen);
				if (!SBMSKeyBlob.__Global.WriteMSKeyBlob(CloneArray(Buffer, StartIndex, Size), ref MKBlob, ref BufLen, 2))
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
				};
				SetLength(ref MKBlob, BufLen);
				BufSize = 0;
				GCHandle H = GCHandle.Alloc(MKBlob, GCHandleType.Pinned);
				uint ImportResult;
				try
				{
					ImportResult = CryptImportKey(FProv, Marshal.UnsafeAddrOfPinnedArrayElement(MKBlob, 0),
						(uint)((MKBlob != null)  ? MKBlob.Length : 0), IntPtr.Zero, BufSize, ref ImpKey);
				}
				finally
				{
					H.Free();
				};
				if (ImportResult == 0)
				{
					int LastErr = Marshal.GetLastWin32Error();
					throw new EElWin32CryptoProviderError(ERR_WIN32, LastErr, "Win32 error: {0}",
						LastErr);
				};
				FHandle = ImpKey;
				FReleaseProv = true;
				FDSAP = CloneArray(DSAPrime);
				FDSAQ = CloneArray(DSAQ);
				FDSAG = CloneArray(DSAGenerator);
				FDSAY = CloneArray(DSAPub);
			}
			finally
			{
				ReleaseArrays(ref MKBlob, ref DSAPrime, ref DSAQ, ref DSAGenerator, ref DSAPub, ref DSAPriv);
			};
		}

		/// <summary>
		/// Imports an RSA public key into a new container. The buffer is decoded first with the raw
		/// format flag set; if that fails it is decoded with the flag clear and re-encoded with it
		/// set, so WriteMSPublicKeyBlob always receives the form selected by true. A buffer failing
		/// both decodes throws ERR_INVALID_KEY_FORMAT.
		/// </summary>
		public void ImportRSAPublicKey(byte[] Buffer, int StartIndex, int Size) {
			byte[] MKBlob = null;
			byte[] WModulus = null;
			byte[] PubExp = null;
			IntPtr ImpKey;
			ImpKey = default(IntPtr);
			byte[] Params = default(byte[]);
			byte[] KeyBlob = null;
			try
			{
				int BufLenn = 0;
				int BufLene = 0;
				int BufSize;
				SBRSA.__Global.DecodePublicKey(CloneArray(Buffer, StartIndex, Size), ref WModulus, ref BufLenn, ref PubExp,
					ref BufLene, ref Params, true);
				SetLength(ref WModulus, BufLenn);
				SetLength(ref PubExp, BufLene);
				if (!SBRSA.__Global.DecodePublicKey(CloneArray(Buffer, StartIndex, Size), ref WModulus, ref BufLenn, ref PubExp,
					ref BufLene, ref Params, true))
				{
					BufLenn = 0;
					BufLene = 0;
					SBRSA.__Global.DecodePublicKey(CloneArray(Buffer, StartIndex, Size), ref WModulus, ref BufLenn, ref PubExp,
						ref BufLene, ref Params, false);
					SetLength(ref WModulus, BufLenn);
					SetLength(ref PubExp, BufLene);
					if (!SBRSA.__Global.DecodePublicKey(CloneArray(Buffer, StartIndex, Size), ref WModulus, ref BufLenn, ref PubExp,
						ref BufLene, ref Params, false))
					{
						throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
					};
					SetLength(ref WModulus, BufLenn);
					SetLength(ref PubExp, BufLene);
					BufSize = 0;
					// EncodePublicKey is called first to learn BufSize and then into the sized
					// array.
					SBRSA.__Global.EncodePublicKey(WModulus, PubExp, EmptyArray(), ref KeyBlob, ref BufSize, true);
					SetLength(ref KeyBlob, BufSize);
					SBRSA.__Global.EncodePublicKey(WModulus, PubExp, EmptyArray(), ref KeyBlob, ref BufSize, true);
					SetLength(ref KeyBlob, BufSize);
				}
				else
					KeyBlob = CloneArray(Buffer, StartIndex, Size);
				SetLength(ref WModulus, BufLenn);
				SetLength(ref PubExp, BufLene);
				// Modulus bit count drives the provider substitution the same way as for private
				// keys.
				int tmpInt = SBUtils.__Global.BufferBitCount(WModulus, 0, (WModulus != null) ? WModulus.Length : 0);
				bool ProviderFound = false;
				TElWin32ProviderInfo RSAProviderInfo = null;
				var ForEndVar = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos.Count - 1;
				for (int i = 0; i <= ForEndVar; i++)
				{
					RSAProviderInfo = ((TElWin32CryptoProvider)FCryptoProvider).FProviderInfos[i] as TElWin32ProviderInfo;
					if (((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode && !RSAProviderInfo.FFIPSCompliant)
						continue;
					if (RSAProviderInfo.IsAlgorithmSupported(ALG_RSA, 0,
						0, ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FFIPSMode))
					{
						ProviderFound = true;
						break;
					};
				};
				if (!ProviderFound)
					throw new EElWin32CryptoProviderError(ERR_UNSUPPORTED_ALGORITHM, "Unsupported algorithm ({0})", ALG_RSA);
				RSAProviderInfo = SubstituteRSAProviderIfNeeded(RSAProviderInfo, tmpInt);
				BufSize = 0;
				SetLength(ref MKBlob, 0);
				SBMSKeyBlob.__Global.WriteMSPublicKeyBlob(KeyBlob, 0, (KeyBlob != null)  ? KeyBlob.Length : 0, ref MKBlob, 0,
					ref BufSize, 1);
				SetLength(ref MKBlob, BufSize);
				if (!SBMSKeyBlob.__Global.WriteMSPublicKeyBlob(KeyBlob, 0, (KeyBlob != null)  ? KeyBlob.Length : 0, ref MKBlob, 0,
					ref BufSize, 1))
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Invalid key format");
				};
				SetLength(ref MKBlob, BufSize);
				// User overrides and the in-memory option apply here, unlike the private-key
				// imports.
				CreatePrivateKeyContainer(RSAProviderInfo.FProviderType, (((FUserProvName != null) ? FUserProvName.Length : 0) > 0)  ? FUserProvName : RSAProviderInfo.FProviderName, FUserContName, ((TElWin32CryptoProviderOptions)FCryptoProvider.Options).FStorePublicKeysInMemoryContainers);
				GCHandle tmpRefParam = GCHandle.Alloc(MKBlob, GCHandleType.Pinned);
				uint tmpVar;
				try
				{
					tmpVar = CryptImportKey(FProv, Marshal.UnsafeAddrOfPinnedArrayElement(MKBlob, 0),
						(uint)((MKBlob != null)  ? MKBlob.Length : 0), IntPtr.Zero, 0, ref ImpKey);
				}
				finally
				{
					tmpRefParam.Free();
				};
				if (tmpVar == 0)
				{
					int LastErr = Marshal.GetLastWin32Error();
					throw new EElWin32CryptoProviderError(ERR_WIN32, LastErr, "Win32 error: {0}",
						LastErr);
				};
				FHandle = ImpKey;
				FReleaseProv = true;
				FRSAM = CloneArray(WModulus);
				FRSAE = CloneArray(PubExp);
			}
			finally
			{
				ReleaseArrays(ref MKBlob, ref WModulus, ref PubExp);
			};
		}

		/// <summary>
		/// Builds a new key through the provider and copies managed material, EC domain data, and
		/// native state. Certificate contexts and key handles are duplicated; provider contexts are
		/// shared with an added reference when owned. The clone never deletes the container, so the
		/// original's reset alone decides its fate.
		/// </summary>
		public override TElCustomCryptoKey Clone(TElCPParameters Params = null) {
			TElWin32CryptoKey ClonedEC;
			IntPtr DupCertContext;
			DupCertContext = default(IntPtr);
			IntPtr ClonedHandle = default(IntPtr);
			IntPtr tmpPtr;
			TElCustomCryptoKey tmpResult = CryptoProvider.CreateKey(FAlgorithm, 0, Params);
			ClonedEC = (TElWin32CryptoKey)tmpResult;
			ClonedEC.FPrivateKeyBlob = CloneArray(FPrivateKeyBlob);
			ClonedEC.FPublicKeyBlob = CloneArray(FPublicKeyBlob);
			ClonedEC.FRawPublicKey = FRawPublicKey;
			ClonedEC.FRSAM = CloneArray(FRSAM);
			ClonedEC.FRSAE = CloneArray(FRSAE);
			ClonedEC.FDSAP = CloneArray(FDSAP);
			ClonedEC.FDSAQ = CloneArray(FDSAQ);
			ClonedEC.FDSAG = CloneArray(FDSAG);
			ClonedEC.FDSAY = CloneArray(FDSAY);
			if (IsECAlgorithm(FAlgorithm))
			{
				// A curve OID is enough to name the curve; only an explicit custom curve without
				// an OID has each domain value copied.
				if (((FECDomainParameters.CurveOID != null)  ? FECDomainParameters.CurveOID.Length : 0) > 0)
				{
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.CurveOID = CloneArray(FECDomainParameters.CurveOID);
				}
				else if (FECDomainParameters.Curve == EC_CUSTOM_CURVE && ((FECDomainParameters.CurveOID != null)  ? FECDomainParameters.CurveOID.Length : 0) == 0)
				{
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.Field = FECDomainParameters.Field;
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.FieldType = FECDomainParameters.FieldType;
					if (FECDomainParameters.FieldType == EC_FIELD_PRIME)
					{
						((TElWin32CryptoKey)tmpResult).FECDomainParameters.P = CloneArray(FECDomainParameters.P);
					}
					else
					{
						((TElWin32CryptoKey)tmpResult).FECDomainParameters.M = FECDomainParameters.M;
						((TElWin32CryptoKey)tmpResult).FECDomainParameters.K1 = FECDomainParameters.K1;
						((TElWin32CryptoKey)tmpResult).FECDomainParameters.K2 = FECDomainParameters.K2;
						((TElWin32CryptoKey)tmpResult).FECDomainParameters.K3 = FECDomainParameters.K3;
					};
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.A = CloneArray(FECDomainParameters.A);
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.B = CloneArray(FECDomainParameters.B);
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.N = CloneArray(FECDomainParameters.N);
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.X = CloneArray(FECDomainParameters.X);
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.Y = CloneArray(FECDomainParameters.Y);
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.H = FECDomainParameters.H;
					((TElWin32CryptoKey)tmpResult).FECDomainParameters.Seed = CloneArray(FECDomainParameters.Seed);
				};
			};
			//Duplicate cert store if possible
			if ((IntPtr)FCertContext != (IntPtr)0)
			{
				// The duplicate is handed over through SetKeyProp, so the clone's Reset frees its
				// own reference and leaves the original's context intact.
				DupCertContext = CertDuplicateCertificateContext(FCertContext);
				tmpResult.SetKeyProp(SB_KEYPROP_WIN32_CERTCONTEXT,
					GetBufferFromPointer(DupCertContext));
			};

			//Duplicate key handle if any
			if ((IntPtr)FHandle != (IntPtr)0)
			{
				tmpPtr = ClonedHandle;
				// The clone gets its own duplicate key handle, so destroying one side's FHandle
				// doesn't affect the other.
				CryptDuplicateKey(FHandle, IntPtr.Zero, 0, ref tmpPtr);
				ClonedHandle = tmpPtr;
				ClonedEC.FHandle = ClonedHandle;
			};
			if ((IntPtr)FProv != (IntPtr)0)
			{
				// The clone shares the provider and copies FReleaseProv; when the original owns it
				// a reference is added, so either side can release without closing the other's. A
				// borrowed provider is shared without a reference and neither side releases it.
				ClonedEC.FProv = FProv;
				ClonedEC.FReleaseProv = FReleaseProv;
				ClonedEC.FCNGKeyHandle = FCNGKeyHandle;
				if (FReleaseProv)
				{
					if (IsCNGKey())
					{
						var tmpRef = (IntPtr)FProv;
						CNGCryptoProviderHandleManager().CNGStorageProviderAddRef(tmpRef);
						FProv = tmpRef;
						// A CNG key handle is duplicated rather than shared because Reset frees it
						// on each side; a failed duplicate throws after the provider reference was
						// already added.
						ClonedEC.FCNGKeyHandle = DuplicateCNGKeyHandle(FCNGKeyHandle);
						if ((IntPtr)ClonedEC.FCNGKeyHandle == (IntPtr)0)
						{
							throw new EElWin32CryptoProviderError(ERR_CNG_CLONE_FAILED, "Failed to clone CNG key handle");
						}
					}
					else
					{
						CryptContextAddRef(FProv, IntPtr.Zero, 0);
					};
				};
			};
			//Duplicate cached handles if exist
			if ((IntPtr)FCachedProv != (IntPtr)0)
			{
				// The choice here follows the cache's own CNG flag, not the clone's live-key type.
				if (CachedIsCNGKey())
				{
					ClonedEC.FCachedProv = FCachedProv;
					var tmpRef = (IntPtr)FCachedProv;
					CNGCryptoProviderHandleManager().CNGStorageProviderAddRef(tmpRef);
					FCachedProv = tmpRef;
				}
				else
				{
					ClonedEC.FCachedProv = FCachedProv;
					CryptContextAddRef(FCachedProv, IntPtr.Zero, 0);
				};
				ClonedEC.FCachedKeySpec = FCachedKeySpec;
			};
			if ((IntPtr)FCachedAESProv != (IntPtr)0)
			{
				ClonedEC.FCachedAESProv = FCachedAESProv;
				// The AES context is shared with an added reference, balancing the release in each
				// key's Reset.
				CryptContextAddRef(FCachedAESProv, IntPtr.Zero, 0);
			};
			if ((IntPtr)FCachedCNGKeyHandle != (IntPtr)0)
			{
				// The cached CNG key handle is duplicated for the same reason as the live one, and
				// a failure throws.
				ClonedEC.FCachedCNGKeyHandle = DuplicateCNGKeyHandle(FCachedCNGKeyHandle);
				if ((IntPtr)ClonedEC.FCachedCNGKeyHandle == (IntPtr)0)
				{
					throw new EElWin32CryptoProviderError(ERR_CNG_CLONE_FAILED, "Failed to clone CNG key handle");
				}
			};
			//Copy other miscellaneous fields
			ClonedEC.FValue = CloneArray(FValue);
			ClonedEC.FIV = CloneArray(FIV);
			ClonedEC.FProvType = FProvType;
			ClonedEC.FProvName = FProvName;
			ClonedEC.FContName = FContName;
			ClonedEC.FUserContName = FUserContName;
			ClonedEC.FUserProvName = FUserProvName;
			// Only the original may delete the shared container, so the clone gets
			// FReleaseContainer false while still carrying the name.
			ClonedEC.FReleaseContainer = false;
			ClonedEC.FImportedPrivateKey = FImportedPrivateKey;
			ClonedEC.FGeneratedPrivateKey = FGeneratedPrivateKey;
			ClonedEC.FDoPersistentiate = FDoPersistentiate;
			ClonedEC.FKeyExchangePIN = CloneArray(FKeyExchangePIN);
			ClonedEC.FSignaturePIN = CloneArray(FSignaturePIN);
			return tmpResult;
		}

		/// <summary>
		/// Returns a full clone, private material included, not a public-only copy.
		/// </summary>
		public override TElCustomCryptoKey ClonePublic(TElCPParameters Params = null) {
			TElCustomCryptoKey result = Clone(Params);
			return result;
		}

		/// <summary>
		/// Clearing the public part resets the whole key, private part and native handles included.
		/// </summary>
		public override void ClearPublic() {
			Reset();
		}

		/// <summary>
		/// Drops the native key handle and held private bytes but keeps the provider, container,
		/// public data and certificate.
		/// </summary>
		public override void ClearSecret() {
			if ((IntPtr)FHandle != (IntPtr)0)
			{
				CryptDestroyKey(FHandle);
				FHandle = (IntPtr)0;
			};
			SetLength(ref FPrivateKeyBlob, 0);
		}

		/// <summary>
		/// Sets one property by identifier; identifiers not listed are ignored without error.
		/// </summary>
		public override void SetKeyProp(byte[] PropID, byte[] Value) {
			byte[] TempBuf = null;
			byte[] P = null;
			if (CompareContent(PropID, SB_KEYPROP_WIN32_CERTCONTEXT))
			{
				// The pointer is taken as given and later freed by Reset, so the caller hands over
				// one certificate-context reference.
				FCertContext = GetPointerFromBuffer(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_RSA_RAWKEY))
			{
				FRawPublicKey = GetBoolFromBuffer(Value, false);
			}
			else if (CompareContent(PropID, SB_KEYPROP_WIN32_CONTAINERNAME))
			{
				FUserContName = SBStrUtils.__Global.UTF8ToStr(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_WIN32_PROVIDERNAME))
			{
				FUserProvName = SBStrUtils.__Global.UTF8ToStr(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_WIN32_KEYEXCHANGEPIN))
			{
				// Only a changed PIN is stored, then pushed to each open context: the current
				// provider and both cached ones.
				if (!CompareContent(FKeyExchangePIN, Value))
				{
					FKeyExchangePIN = CloneArray(Value);
					if ((IntPtr)FProv != (IntPtr)0)
						SetProvPIN(FProv, PP_KEYEXCHANGE_PIN, Value);
					if ((IntPtr)FCachedProv != (IntPtr)0)
						SetProvPIN(FCachedProv, PP_KEYEXCHANGE_PIN, Value);
					if ((IntPtr)FCachedAESProv != (IntPtr)0)
						SetProvPIN(FCachedAESProv, PP_KEYEXCHANGE_PIN, Value);
				};
			}
			else if (CompareContent(PropID, SB_KEYPROP_WIN32_SIGNATUREPIN))
			{
				if (!CompareContent(FSignaturePIN, Value))
				{
					FSignaturePIN = CloneArray(Value);
					if ((IntPtr)FProv != (IntPtr)0)
						SetProvPIN(FProv, PP_SIGNATURE_PIN, Value);
					if ((IntPtr)FCachedProv != (IntPtr)0)
						SetProvPIN(FCachedProv, PP_SIGNATURE_PIN, Value);
					if ((IntPtr)FCachedAESProv != (IntPtr)0)
						SetProvPIN(FCachedAESProv, PP_SIGNATURE_PIN, Value);
				};
			}
			else if (CompareContent(PropID, SB_KEYPROP_WIN32_CNG_KEY_HANDLE))
			{
				FCNGKeyHandle = GetPointerFromBuffer(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_WIN32_CNG_PROV_HANDLE))
			{
				// The CNG provider handle arrives as a 64-bit big-endian integer, unlike the
				// certificate and CNG key pointers.
				FProv = (IntPtr)GetInt64BEFromByteArray(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_DSA_P))
			{
				// Each DSA value is copied and trimmed, then UpdateDSAPublicKey tries to rebuild
				// the native key, which happens only once all four are present.
				FDSAP = TrimParam(CloneArray(Value));
				UpdateDSAPublicKey();
			}
			else if (CompareContent(PropID, SB_KEYPROP_DSA_Q))
			{
				FDSAQ = TrimParam(CloneArray(Value));
				UpdateDSAPublicKey();
			}
			else if (CompareContent(PropID, SB_KEYPROP_DSA_G))
			{
				FDSAG = TrimParam(CloneArray(Value));
				UpdateDSAPublicKey();
			}
			else if (CompareContent(PropID, SB_KEYPROP_DSA_Y))
			{
				FDSAY = TrimParam(CloneArray(Value));
				UpdateDSAPublicKey();
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_CURVE))
			{
				// The curve OID array is stored without copying, unlike the other array-valued EC
				// properties.
				FECDomainParameters.CurveOID = Value;
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_CURVE_INT))
			{
				FECDomainParameters.Curve = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_FIELD))
			{
				if (CompareContent(Value, SB_OID_FLD_CUSTOM))
					FECDomainParameters.Field = EC_FIELD_CUSTOM;
				else
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_EC_VALUE, "Unknown elliptic curve field");
				};
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_FIELD_INT))
			{
				FECDomainParameters.Field = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_FIELD_TYPE))
			{
				if (CompareContent(Value, SB_OID_FLD_TYPE_FP))
					FECDomainParameters.FieldType = EC_FIELD_PRIME;
				else if (CompareContent(Value, SB_OID_FLD_TYPE_F2M))
					FECDomainParameters.FieldType = EC_FIELD_BINARY;
				else
				{
					throw new EElWin32CryptoProviderError(ERR_INVALID_EC_VALUE, "Unknown elliptic curve field");
				};
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_FIELD_TYPE_INT))
			{
				FECDomainParameters.FieldType = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_P))
			{
				FECDomainParameters.P = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_M))
			{
				FECDomainParameters.M = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_K1))
			{
				FECDomainParameters.K1 = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_K2))
			{
				FECDomainParameters.K2 = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_K3))
			{
				FECDomainParameters.K3 = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_A))
			{
				FECDomainParameters.A = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_B))
			{
				FECDomainParameters.B = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_N))
			{
				FECDomainParameters.N = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_H))
			{
				FECDomainParameters.H = GetIntegerPropFromBuffer(Value, 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_X))
			{
				FECDomainParameters.X = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_Y))
			{
				FECDomainParameters.Y = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_SEED))
			{
				FECDomainParameters.Seed = CloneArray(Value);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_BP))
			{
				int PSize = 0;
				int PsSize = 0;
				// The base point is decoded twice: first for the coordinate lengths, a zero length
				// throwing ERR_INVALID_EC_VALUE, then into arrays of those sizes; the coordinates
				// replace X and Y.
				SBECCommon.__Global.BufferToPoint(Value, FECDomainParameters, ref TempBuf, ref PSize, ref P, ref PsSize);
				if (PSize == 0 || PsSize == 0)
					throw new EElWin32CryptoProviderError(ERR_INVALID_EC_VALUE, "Unsupported property value ({0})", "EC point");
				SetLength(ref TempBuf, PSize);
				SetLength(ref P, PsSize);
				SBECCommon.__Global.BufferToPoint(Value, FECDomainParameters, ref TempBuf,
					ref PSize, ref P, ref PsSize);
				SetLength(ref TempBuf, PSize);
				SetLength(ref P, PsSize);
				FECDomainParameters.X = TempBuf;
				FECDomainParameters.Y = P;
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_QX))
			{
				FECQX = CloneArray(Value);
				FECPublicKey = (((FECQX != null)  ? FECQX.Length : 0) > 0) && (((FECQY != null)  ? FECQY.Length : 0) > 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_QY))
			{
				FECQY = CloneArray(Value);
				FECPublicKey = (((FECQX != null)  ? FECQX.Length : 0) > 0) && (((FECQY != null)  ? FECQY.Length : 0) > 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_Q))
			{
				// An empty value is ignored. Otherwise the point is decoded in two passes into
				// FECQX and FECQY against the current domain parameters, so the curve should be
				// set first. The first byte then sets the flags: 2 or 3 means compressed, 6 or 7
				// compressed and hybrid, and anything else such as 4 clears both.
				int TempBufferSize = 0;
				int SecondPointSize = 0;
				if (((Value != null)  ? Value.Length : 0) < 1)
					return;
				byte HeaderByte = Value[0];
				SBECCommon.__Global.BufferToPoint(Value, FECDomainParameters, ref FECQX, ref TempBufferSize, ref FECQY, ref SecondPointSize);
				if (TempBufferSize == 0 || SecondPointSize == 0)
					throw new EElWin32CryptoProviderError(ERR_INVALID_EC_VALUE, "Unsupported property value ({0})", "EC point");
				SetLength(ref FECQX, TempBufferSize);
				SetLength(ref FECQY, SecondPointSize);
				SBECCommon.__Global.BufferToPoint(Value, FECDomainParameters, ref FECQX,
					ref TempBufferSize, ref FECQY, ref SecondPointSize);
				SetLength(ref FECQX, TempBufferSize);
				SetLength(ref FECQY, SecondPointSize);
				FECPublicKey = (((FECQX != null)  ? FECQX.Length : 0) > 0) && (((FECQY != null)  ? FECQY.Length : 0) > 0);
				SetLength(ref FECQ, (Value != null)  ? Value.Length : 0);
				SBMove(Value, 0, FECQ, 0, (Value != null)  ? Value.Length : 0);
				if (HeaderByte == 2 || HeaderByte == 3)
					FECCompressPoints = true;
				else if (HeaderByte == 6 || HeaderByte == 7)
				{
					FECCompressPoints = true;
					FECHybridPoints = true;
				}
				else
				{
					FECCompressPoints = false;
					FECHybridPoints = false;
				};
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_D))
			{
				FECD = CloneArray(Value);
				// Secret only while D is non-empty; setting an empty value clears the flag.
				FECSecretKey = (((FECD != null)  ? FECD.Length : 0) > 0);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_COMPRESS_POINTS))
			{
				FECCompressPoints = GetBoolFromBuffer(Value, false);
			}
			else if (CompareContent(PropID, SB_KEYPROP_EC_HYBRID_POINTS))
			{
				FECHybridPoints = GetBoolFromBuffer(Value, false);
			}
			else if (CompareContent(PropID, SB_KEYPROP_HASH_ALGORITHM))
			{
				// The OID is mapped to a hash algorithm value.
				FHashAlgorithm = GetHashAlgorithmByOID(Value);
			};
		}

		public override byte[] GetKeyAttribute(byte[] AttrID, ref bool Protected, byte[] Default = null) {
			byte[] temp_Get_KeyAttribute = default(byte[]);
			return temp_Get_KeyAttribute;
		}

		public override void SetKeyAttribute(byte[] AttrID, byte[] AttrValue, bool Protected) {
		}

		public override void PrepareForEncryption(bool MultiUse = false) {
			throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Unsupported feature");
		}

		public override void PrepareForSigning(bool MultiUse = false) {
			throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Unsupported feature");
		}

		public override void CancelPreparation() {
		}

		public override bool AsyncOperationFinished() {
			return false;
		}

		/// <summary>
		/// Different algorithms return false without error. If either key is secret but not
		/// exportable, the method throws instead of comparing. Each component is compared by length
		/// first and then by bytes, and any mismatch makes the result false; algorithms other than
		/// RSA, DSA and EC always give false.
		/// </summary>
		public override bool Equals(TElCustomCryptoKey Source, bool PublicOnly, TElCPParameters Params = null) {
			bool result = false;
			byte[] ExpParam;
			byte[] PomBuf;
			if (Algorithm != Source.Algorithm)
				return result;
			result = true;
			if ((Source.IsSecret && !Source.IsExportable) || (IsSecret && !IsExportable))
				throw new EElWin32CryptoProviderError(ERR_EXPORT_FAILED, "Failed to export secret key");
			if (Algorithm == ALG_RSA)
			{
				result = result && GetKeyProp(SB_KEYPROP_MGF_ALGORITHM, null) == Source.GetKeyProp(SB_KEYPROP_MGF_ALGORITHM, null) && GetKeyProp(SB_KEYPROP_KEYFORMAT, null) == Source.GetKeyProp(SB_KEYPROP_KEYFORMAT, null);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_RSA_M, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FRSAM != null)  ? FRSAM.Length : 0)) && CompareMem(FRSAM, 0, ExpParam, 0, (FRSAM != null)  ? FRSAM.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_RSA_E, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FRSAE != null)  ? FRSAE.Length : 0)) && CompareMem(FRSAE, 0, ExpParam, 0, (FRSAE != null)  ? FRSAE.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_RSA_D, null);
				PomBuf = GetKeyProp(SB_KEYPROP_RSA_D, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((PomBuf != null)  ? PomBuf.Length : 0)) && CompareMem(PomBuf, 0, ExpParam, 0, (PomBuf != null)  ? PomBuf.Length : 0);
			}
			else if (Algorithm == ALG_DSA)
			{
				ExpParam = Source.GetKeyProp(SB_KEYPROP_DSA_P, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FDSAP != null)  ? FDSAP.Length : 0)) && CompareMem(FDSAP, 0, ExpParam, 0, (FDSAP != null)  ? FDSAP.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_DSA_Q, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FDSAQ != null)  ? FDSAQ.Length : 0)) && CompareMem(FDSAQ, 0, ExpParam, 0, (FDSAQ != null)  ? FDSAQ.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_DSA_G, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FDSAG != null)  ? FDSAG.Length : 0)) && CompareMem(FDSAG, 0, ExpParam, 0, (FDSAG != null)  ? FDSAG.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_DSA_X, null);
				PomBuf = GetKeyProp(SB_KEYPROP_DSA_X, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((PomBuf != null)  ? PomBuf.Length : 0)) && CompareMem(PomBuf, 0, ExpParam, 0, (PomBuf != null)  ? PomBuf.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_DSA_Y, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FDSAY != null)  ? FDSAY.Length : 0)) && CompareMem(FDSAY, 0, ExpParam, 0, (FDSAY != null)  ? FDSAY.Length : 0);
			}
			else if (IsECAlgorithm(Algorithm))
			{
				// The EC branch starts its running result from the curve check rather than from
				// the earlier true.
				result = GetKeyProp(SB_KEYPROP_EC_CURVE_INT, null) == Source.GetKeyProp(SB_KEYPROP_EC_CURVE_INT, null);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_P, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECDomainParameters.P != null)  ? FECDomainParameters.P.Length : 0)) && CompareMem(FECDomainParameters.P, 0, ExpParam, 0, (FECDomainParameters.P != null)  ? FECDomainParameters.P.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_A, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECDomainParameters.A != null)  ? FECDomainParameters.A.Length : 0)) && CompareMem(FECDomainParameters.A, 0, ExpParam, 0, (FECDomainParameters.A != null)  ? FECDomainParameters.A.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_B, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECDomainParameters.B != null)  ? FECDomainParameters.B.Length : 0)) && CompareMem(FECDomainParameters.B, 0, ExpParam, 0, (FECDomainParameters.B != null)  ? FECDomainParameters.B.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_N, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECDomainParameters.N != null)  ? FECDomainParameters.N.Length : 0)) && CompareMem(FECDomainParameters.N, 0, ExpParam, 0, (FECDomainParameters.N != null)  ? FECDomainParameters.N.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_X, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECDomainParameters.X != null)  ? FECDomainParameters.X.Length : 0)) && CompareMem(FECDomainParameters.X, 0, ExpParam, 0, (FECDomainParameters.X != null)  ? FECDomainParameters.X.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_Y, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECDomainParameters.Y != null)  ? FECDomainParameters.Y.Length : 0)) && CompareMem(FECDomainParameters.Y, 0, ExpParam, 0, (FECDomainParameters.Y != null)  ? FECDomainParameters.Y.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_D, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECD != null)  ? FECD.Length : 0)) && CompareMem(FECD, 0, ExpParam, 0, (FECD != null)  ? FECD.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_QX, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECQX != null)  ? FECQX.Length : 0)) && CompareMem(FECQX, 0, ExpParam, 0, (FECQX != null)  ? FECQX.Length : 0);
				ExpParam = Source.GetKeyProp(SB_KEYPROP_EC_QY, null);
				result = result && (((ExpParam != null)  ? ExpParam.Length : 0) == ((FECQY != null)  ? FECQY.Length : 0)) && CompareMem(FECQY, 0, ExpParam, 0, (FECQY != null)  ? FECQY.Length : 0);
			}
			else
				result = false;
			return result;
		}


		/// <summary>
		/// Only marks the container to be kept; DestroyPrivateKeyContainer then skips deleting the
		/// keyset.
		/// </summary>
		public override void Persistentiate(TElCPParameters Params = null) {
			FDoPersistentiate = true;
		}

		public override void Update(TElCPParameters Params = null) {
		}

		public override void Commit(TElCPParameters Params = null) {
		}


		/// <summary>
		/// Builds a CNG ECC public key blob from the EC point: a 4-byte little-endian magic for the
		/// curve, a 4-byte little-endian coordinate length, then X and Y. Non-EC keys, a missing
		/// coordinate or a curve other than P-256, P-384 and P-521 throw.
		/// </summary>
		public byte[] SaveCNGPublicKeyBlob() {
			if (!IsECAlgorithm(FAlgorithm))
				throw new EElWin32CryptoProviderError(ERR_NOT_AVAILABLE, "Feature not available");
			int xsz = (FECQX != null)  ? FECQX.Length : 0, ysz = (FECQY != null)  ? FECQY.Length : 0;
			if (xsz == 0 || ysz == 0)
				throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_MATERIAL, "Invalid key material");
			uint KeyMag;
			if (FECDomainParameters.Curve == EC_CURVE_P256)
				KeyMag = BCRYPT_ECDSA_PUBLIC_P256_MAGIC;
			else if (FECDomainParameters.Curve == EC_CURVE_P384)
				KeyMag = BCRYPT_ECDSA_PUBLIC_P384_MAGIC;
			else if (FECDomainParameters.Curve == EC_CURVE_P521)
				KeyMag = BCRYPT_ECDSA_PUBLIC_P521_MAGIC;
			else
				throw new EElWin32CryptoProviderError(ERR_INVALID_KEY_FORMAT, "Unsupported key material");
			byte[] X, Y;
			int Bound;
			// The shorter coordinate is left-padded with zeros to the longer one's length: X of 31
			// bytes with Y of 32 gets one zero in front, and Bound is 32.
			if (xsz < ysz)
			{    // xsz < ysz, pad
				Y = CloneArray(FECQY);
				X = PrefixByteArray(FECQX, ysz - xsz, 0);
				Bound = ysz;
			}
			else if (ysz < xsz)
			{ // ysz < xsz, pad
				X = CloneArray(FECQX);
				Y = PrefixByteArray(FECQY, xsz - ysz, 0);
				Bound = xsz;
			}
			else
			{           // xsz == ysz
				X = CloneArray(FECQX);
				Y = CloneArray(FECQY);
				Bound = xsz;
			};
			byte[] result = null;
			// With Bound 32 the blob is 72 bytes: magic at offset 0, 32 at offset 4, X from 8 and
			// Y from 40.
			SetLength(ref result, 2 * Bound + 8);
			SBMove(X, 0, result, 8, Bound);
			SBMove(Y, 0, result, 8 + Bound, Bound);
			GetByteArrayFromDWordLE(KeyMag, result, 0);
			GetByteArrayFromDWordLE((uint)Bound, result, 4);
			return result;
		}

		public override SBCryptoProv.TElCustomCryptoKey.MetaClass GetMetaClass() {
			return TElWin32CryptoKey.MetaClass.fInstance;
		}


		/// <summary>
		/// Maps this library's mode numbers to CryptoAPI modes: 0 and 2 become CBC, 3 CFB, 5 ECB,
		/// and anything else 0.
		/// </summary>
		private uint ToWin32CipherMode(int SBBMode) {
			uint result;
			switch (SBBMode)
			{
				case 0:
				case 2:
					result = CRYPT_MODE_CBC;
					break;
				case 3:
					result = CRYPT_MODE_CFB;
					break;
				case 5:
					result = CRYPT_MODE_ECB;
					break;
				default:
					result = 0;
					break;
			};
			return result;
		}

		public class MetaClass : TElCustomCryptoKey.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public MetaClass() {
			}

			public static MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override Type ActualType {
				get {
					return typeof(TElWin32CryptoKey);
				}
			}

			/// <summary>
			/// The single instance is created once in the static constructor and returned by
			/// Instance and by GetMetaClass.
			/// </summary>
			static MetaClass() {
				fInstance = new MetaClass();
			}

			public override object @new(TElCustomCryptoProvider CryptoProvider) {
				object result = new TElWin32CryptoKey(CryptoProvider);
				return result;
			}
		}
	}
}
