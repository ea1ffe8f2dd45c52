// Stands in for the unit SBWinCrypt, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWinCrypt
{
	internal partial class __Global
	{
		/// <summary>
		/// Fields here without an initializer stay 0 or null in this stub, while the Windows
		/// headers give these flags and identifiers nonzero values, for example PROV_RSA_FULL is 1
		/// and CRYPT_NEWKEYSET is 0x8, so flag tests and provider choices built on them differ from
		/// the real ones.
		/// </summary>
		public static uint CERT_STORE_READONLY_FLAG;
		/// <summary>
		/// Each function in this class throws NotImplementedException instead of calling the
		/// Windows CryptoAPI, CNG or certificate store function of the same name, so no handle is
		/// ever opened, returned or freed.
		/// </summary>
		public static global::System.IntPtr CertOpenStore(string a1, object a2, int a3, object a4, object a5) => throw new System.NotImplementedException();
		public static global::System.IntPtr CertEnumCertificatesInStore(global::System.IntPtr a1, global::System.IntPtr a2) => throw new System.NotImplementedException();
		public static global::System.IntPtr CertDuplicateCertificateContext(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static int CRYPT_ASN_ENCODING;
		public static void CertFreeCertificateContext(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static int RegOpenKeyEx(uint a1, string a2, int a3, uint a4, ref uint a5) => throw new System.NotImplementedException();
		public static object CERT_STORE_PROV_REG;
		public static int PKCS_7_ASN_ENCODING;
		public static uint CERT_STORE_OPEN_EXISTING_FLAG;
		public static global::System.IntPtr CertOpenStore2(global::System.IntPtr a1, object a2, int a3, object a4, global::System.IntPtr a5) => throw new System.NotImplementedException();
		public static void RegCloseKey(uint a1) => throw new System.NotImplementedException();
		public static void CertCloseStore(global::System.IntPtr a1, int a2) => throw new System.NotImplementedException();
		public static object PRIVATEKEYBLOB;
		public static uint CryptExportKey(object a1, object a2, object a3, int a4, global::System.IntPtr a5, ref uint a6) => throw new System.NotImplementedException();
		public const uint AT_KEYEXCHANGE = unchecked((uint)1);
		public const uint AT_SIGNATURE = unchecked((uint)2);
		public static int CryptGetUserKey(global::System.IntPtr a1, uint a2, ref global::System.IntPtr a3) => throw new System.NotImplementedException();
		public static void CryptDestroyKey(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static void CryptReleaseContext(global::System.IntPtr a1, int a2) => throw new System.NotImplementedException();
		public static int CryptCreateHash(global::System.IntPtr a1, uint a2, object a3, int a4, ref global::System.IntPtr a5) => throw new System.NotImplementedException();
		public static uint CryptHashData(global::System.IntPtr a1, global::System.IntPtr a2, uint a3, int a4) => throw new System.NotImplementedException();
		public static void CryptSetKeyParam(global::System.IntPtr a1, uint a2, global::System.IntPtr a3, int a4) => throw new System.NotImplementedException();
		public static uint CRYPT_MACHINE_KEYSET;
		public static uint CRYPT_NEWKEYSET;
		public static int CryptAcquireContext(ref global::System.IntPtr a1, string a2, string a3, object a4, object a5) => throw new System.NotImplementedException();
		public const int CRYPT_EXPORTABLE = 0x1;
		public const int CRYPT_USER_PROTECTED = 0x2;
		public static uint CALG_GR3411;
		public static object CALG_G28147;
		public static void CryptDeriveKey(global::System.IntPtr a1, object a2, global::System.IntPtr a3, int a4, ref global::System.IntPtr a5) => throw new System.NotImplementedException();
		public static uint KP_ALGID;
		public static uint CryptImportKey(global::System.IntPtr a1, global::System.IntPtr a2, uint a3, object a4, uint a5, ref global::System.IntPtr a6) => throw new System.NotImplementedException();
		public static void CryptDestroyHash(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static object PP_NAME;
		public static uint CryptGetProvParam(global::System.IntPtr a1, object a2, global::System.IntPtr a3, ref uint a4, object a5) => throw new System.NotImplementedException();
		public static object CERT_KEY_PROV_INFO_PROP_ID;
		public static int CertSetCertificateContextProperty(global::System.IntPtr a1, object a2, int a3, global::System.IntPtr a4) => throw new System.NotImplementedException();
		public static dynamic CertGetCertificateContextProperty(global::System.IntPtr a1, object a2, global::System.IntPtr a3, ref uint a4) => throw new System.NotImplementedException();
		public static uint NCryptOpenKey(global::System.IntPtr a1, ref global::System.IntPtr a2, object a3, int a4, object a5) => throw new System.NotImplementedException();
		public static uint PROV_RSA_AES;
		public static void CryptContextAddRef(global::System.IntPtr a1, global::System.IntPtr a2, int a3) => throw new System.NotImplementedException();
		public static void CryptGetKeyParam(global::System.IntPtr a1, uint a2, global::System.IntPtr a3, ref uint a4, int a5) => throw new System.NotImplementedException();
		public const byte PUBLICKEYBLOB = 0x6;
		public const byte PLAINTEXTKEYBLOB = 0x8;
		public const byte CUR_BLOB_VERSION = 2;
		public static uint CRYPT_MODE_ECB;
		public static uint CRYPT_VERIFYCONTEXT;
		public static uint CRYPT_DELETEKEYSET;
		public static object PP_ENUMCONTAINERS;
		public static int CRYPT_FIRST;
		public static int CRYPT_NEXT;
		public static global::System.IntPtr CertOpenSystemStore(int a1, string a2) => throw new System.NotImplementedException();
		public static uint CERT_STORE_ADD_NEW;
		public static uint CERT_STORE_ADD_ALWAYS;
		public static uint CertAddEncodedCertificateToStore(global::System.IntPtr a1, object a2, global::System.IntPtr a3, uint a4, uint a5, ref global::System.IntPtr a6) => throw new System.NotImplementedException();
		public static uint PROV_RSA_FULL;
		public static uint PP_KEYEXCHANGE_PIN;
		public static uint PP_SIGNATURE_PIN;
		public static void NCryptFreeObject(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static uint NCryptGetProperty(global::System.IntPtr a1, string a2, global::System.IntPtr a3, object a4, ref uint a5, int a6) => throw new System.NotImplementedException();
		public static void CryptSetProvParam(global::System.IntPtr a1, uint a2, global::System.IntPtr a3, int a4) => throw new System.NotImplementedException();
		public static int CertDeleteCertificateFromStore(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static uint CERT_STORE_CREATE_NEW_FLAG;
		public static uint CERT_STORE_DELETE_FLAG;
		public static void CryptUIDlgSelectCertificate(global::System.IntPtr a1) => throw new System.NotImplementedException();
		public static uint CERT_SYSTEM_STORE_LOCAL_MACHINE;
		public static uint CERT_SYSTEM_STORE_LOCAL_MACHINE_ENTERPRISE;
		public static uint CERT_SYSTEM_STORE_LOCAL_MACHINE_GROUP_POLICY;
		public static uint CERT_SYSTEM_STORE_SERVICES;
		public static uint CERT_SYSTEM_STORE_USERS;
		public static uint CERT_SYSTEM_STORE_CURRENT_SERVICE;
		public static uint CERT_SYSTEM_STORE_CURRENT_USER_GROUP_POLICY;
		public static uint CERT_SYSTEM_STORE_CURRENT_USER;
		public static uint PROV_DSS_DH;
		public static uint PROV_DSS;
		public static uint PROV_RSA_SCHANNEL;
		public static uint PROV_RSA_SIG;
		public static int CertEnumSystemStore(uint a1, global::System.IntPtr a2, global::System.IntPtr a3, object a4) => throw new System.NotImplementedException();
		public static void CertEnumPhysicalStore(global::System.IntPtr a1, uint a2, global::System.IntPtr a3, object a4) => throw new System.NotImplementedException();
		public static global::System.IntPtr CryptFindLocalizedName(string a1) => throw new System.NotImplementedException();
		public static int CryptUIWizImport(int a1, global::System.IntPtr a2, int a3, int a4, global::System.IntPtr a5) => throw new System.NotImplementedException();
		/// <summary>
		/// CryptoProvider is never assigned here and stays null.
		/// </summary>
		public static global::SBCryptoProvWin32.TElWin32CryptoProvider CryptoProvider;
		public static void CryptDuplicateKey(global::System.IntPtr a1, global::System.IntPtr a2, int a3, ref global::System.IntPtr a4) => throw new System.NotImplementedException();
		public static uint CRYPT_MODE_CBC;
		public static uint CRYPT_MODE_CFB;
		public static int CryptSignHash(global::System.IntPtr a1, uint a2, object a3, int a4, global::System.IntPtr a5, ref uint a6) => throw new System.NotImplementedException();
		public static uint CryptDecrypt(object a1, global::System.IntPtr a2, int a3, int a4, global::System.IntPtr a5, ref uint a6) => throw new System.NotImplementedException();
		public static object NCryptDecrypt(global::System.IntPtr a1, global::System.IntPtr a2, uint a3, global::System.IntPtr a4, global::System.IntPtr a5, uint a6, ref uint a7, int a8) => throw new System.NotImplementedException();
		public static uint CryptSetHashParam(global::System.IntPtr a1, int a2, global::System.IntPtr a3, int a4) => throw new System.NotImplementedException();
		public static uint NCryptSignHash(global::System.IntPtr a1, global::System.IntPtr a2, global::System.IntPtr a3, uint a4, global::System.IntPtr a5, uint a6, global::System.IntPtr a7, uint a8) => throw new System.NotImplementedException();
		public static uint CryptVerifySignature(global::System.IntPtr a1, global::System.IntPtr a2, uint a3, global::System.IntPtr a4, global::System.IntPtr a5, int a6) => throw new System.NotImplementedException();
		public static uint NCryptOpenStorageProvider(ref global::System.IntPtr a1, string a2, int a3) => throw new System.NotImplementedException();
		public static uint NCryptImportKey(global::System.IntPtr a1, global::System.IntPtr a2, string a3, global::System.IntPtr a4, ref global::System.IntPtr a5, global::System.IntPtr a6, uint a7, int a8) => throw new System.NotImplementedException();
		public static uint NCryptVerifySignature(global::System.IntPtr a1, global::System.IntPtr a2, global::System.IntPtr a3, uint a4, global::System.IntPtr a5, uint a6, int a7) => throw new System.NotImplementedException();
		public static uint CryptEncrypt(object a1, global::System.IntPtr a2, int a3, int a4, global::System.IntPtr a5, ref uint a6, object a7) => throw new System.NotImplementedException();
	}

	internal partial class _CRYPT_KEY_PROV_INFO
	{
		public _CRYPT_KEY_PROV_INFO() { }
		public uint dwProvType;
		public global::System.IntPtr pwszContainerName;
		public global::System.IntPtr pwszProvName;
		public object dwFlags;
		public uint dwKeySpec;
		public global::System.IntPtr rgProvParam;
		public int cProvParam;
	}

	internal partial class BCRYPT_PKCS1_PADDING_INFO
	{
		public BCRYPT_PKCS1_PADDING_INFO() { }
		public global::System.IntPtr pszAlgId;
	}

	[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Sequential)]
	internal partial class CERT_CONTEXT
	{
		public uint dwCertEncodingType;
		public global::System.IntPtr pbCertEncoded;
		public uint cbCertEncoded;
		public global::System.IntPtr pCertInfo;
		public global::System.IntPtr hCertStore;
	}

	internal partial class CRYPTUI_SELECTCERTIFICATE_STRUCT
	{
		public CRYPTUI_SELECTCERTIFICATE_STRUCT() { }
		public uint dwSize;
		public global::System.IntPtr hwndParent;
		public uint dwFlags;
		public object szTitle;
		public int dwDontUseColumn;
		public object szDisplayString;
		public global::System.IntPtr pFilterCallback;
		public global::System.IntPtr pDisplayCallback;
		public global::System.IntPtr pvCallbackData;
		public uint cDisplayStores;
		public global::System.IntPtr rghDisplayStores;
		public uint cStores;
		public object rghStores;
		public int cPropSheetPages;
		public global::System.IntPtr rgPropSheetPages;
		public global::System.IntPtr hSelectedCertStore;
	}

	internal partial class HMAC_INFO
	{
		public HMAC_INFO() { }
		public uint HashAlgid;
		public int cbInnerString;
		public int cbOuterString;
		public global::System.IntPtr pbInnerString;
		public global::System.IntPtr pbOuterString;
	}

	internal partial class PFN_CERT_ENUM_PHYSICAL_STORE
	{
		public PFN_CERT_ENUM_PHYSICAL_STORE() { }
		/// <summary>
		/// The constructor ignores its argument and keeps no callback, so nothing is invoked when
		/// the enumeration would call back, unlike the Windows callback type, which the enumeration
		/// calls for each store.
		/// </summary>
		public PFN_CERT_ENUM_PHYSICAL_STORE(object a1) { }
	}

	internal partial class PFN_CERT_ENUM_SYSTEM_STORE
	{
		public PFN_CERT_ENUM_SYSTEM_STORE() { }
		/// <summary>
		/// As above, the callback argument is ignored.
		/// </summary>
		public PFN_CERT_ENUM_SYSTEM_STORE(object a1) { }
	}

}
