/*
 * Shared static state and helpers for the Win32 provider: message formats, identifier byte
 * constants, capability bits, the process-wide provider and CNG handle-manager instances, and
 * routines that reopen CNG handles. The two accessors create their object on first call and return
 * the same one afterwards. The Duplicate routines query a property with a null buffer to learn its
 * size, then allocate and pin a byte array and read the property into it. They then open a new
 * handle from what they read, returning IntPtr.Zero if a read fails.
 */
using System;

namespace SBCryptoProvWin32 
{
    
    internal partial class __Global
    {
        /// <summary>
        /// Null until the first Win32CryptoProvider call. After that it holds the one shared
        /// provider that both overloads return.
        /// </summary>
        internal static SBCryptoProv.TElCustomCryptoProvider Win32CryptoProv;
        internal const int ERROR_CANCELLED = 1223;
        /// <summary>
        /// Format strings with placeholders: {0} is the single argument.
        /// SFailedToAcquireProviderContext takes the provider type as {0} and its name as {1}.
        /// </summary>
        internal const string SWin32Error = "Win32 error: {0}";
        internal const string SFailedToAcquireProviderContext = "Failed to acquire provider context. Provider type: {0}, name: {1}.";
        internal const string SSigningFailedInfo = "Signing failed: {0}";
        internal const string SFailedToImportSymmetricKey = "Failed to import symmetric key material";
        internal const string SFailedToAcquireKeyContext = "Failed to acquire key context";
        internal const string SBadKeyProvInfo = "Bad key provider info";
        internal const string SFailedToCloneCNGKey = "Failed to clone CNG key handle";
        internal const string SProviderRequiresElevatedPermissions = "TElWin32CryptoProvider requires elevated permissions";
        internal static readonly SBConstants.TByteArrayConst CALG_RSA_KEYX_ID = (SBConstants.TByteArrayConst)"\0¤\0\0";

         internal static readonly SBConstants.TByteArrayConst 
		CALG_DES_ID = 
            (SBConstants.TByteArrayConst)"\u0001f\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_3DES_ID = 
            (SBConstants.TByteArrayConst)"\u0003f\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_RC2_ID = 
            (SBConstants.TByteArrayConst)"\u0002f\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_RC4_ID = 
            (SBConstants.TByteArrayConst)"\u0001h\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_AES_128_ID = 
            (SBConstants.TByteArrayConst)"\u000Ef\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_AES_192_ID = 
            (SBConstants.TByteArrayConst)"\u000Ff\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_AES_256_ID = 
            (SBConstants.TByteArrayConst)"\u0010f\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		CALG_AES_ID = 
            (SBConstants.TByteArrayConst)"\u0011f\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		BLOB_ID_AND_RESERVED = 
            (SBConstants.TByteArrayConst)"\u0001\u0002\0\0";

        internal static readonly SBConstants.TByteArrayConst 
		SB_ALGSCHEME_PKCS1 = 
            (SBConstants.TByteArrayConst)"pkcs#1";

        internal static readonly SBConstants.TByteArrayConst 
		SB_ALGSCHEME_PKCS5 = 
            (SBConstants.TByteArrayConst)"pkcs#5";

        internal static readonly SBConstants.TByteArrayConst 
		SB_ALGSCHEME_OAEP = 
            (SBConstants.TByteArrayConst)"oaep";

        internal static readonly SBConstants.TByteArrayConst 
		SB_ALGSCHEME_PSS = 
            (SBConstants.TByteArrayConst)"pss";

        internal static readonly SBConstants.TByteArrayConst 
		SB_KEYPROP_RSA_KEYFORMAT_PKCS1 = 
            (SBConstants.TByteArrayConst)"pkcs#1";

        internal static readonly uint 
		KP_IV = 
            1u;

        internal static readonly uint 
		KP_MODE = 
            4u;

        internal static readonly uint 
		KP_MODE_BITS = 
            5u;

        /// <summary>
        /// Neither const nor readonly, so code can raise or lower this limit of 16384 (16 * 1024)
        /// at run time.
        /// </summary>
        internal static int 
		 
            SB_MAX_OPRESULT_SIZE = 16384;
        
        internal const int 
		PP_CLIENT_HWND = 
            1;

        internal const string 
		SB_DEF_KEY_CONTAINER = 
            "_5D84F7E9_CB41_448C_8EBC_3745E989BB00";

        internal static TElCNGCryptoProviderHandleManager 
		G_CNGCryptoProviderHandleManager = 
            null;

        /// <summary>
        /// Property names passed to NCryptGetProperty. The provider-handle property returns the
        /// handle value as raw bytes, and the name property returns a null-terminated UTF-16
        /// string, as DuplicateCNGKeyHandle reads them.
        /// </summary>
        internal const string 
		NCRYPT_PROVIDER_HANDLE_PROPERTY = 
            "Provider Handle";

        internal const string 
		NCRYPT_NAME_PROPERTY = 
            "Name";

        internal const string 
		NCRYPT_LENGTH_PROPERTY = 
            "Length";

        /// <summary>
        /// Capability bits are distinct powers of two, so they combine in one mask: GENERATE | SIGN
        /// is 1 + 4 = 5, and mask &amp; SB_ALGCAP_SIGN then gives 4, not zero.
        /// </summary>
        internal const int 
		SB_ALGCAP_GENERATE = 
            1;

        internal const int 
		SB_ALGCAP_ENCRYPT = 
            2;

        internal const int 
		SB_ALGCAP_SIGN = 
            4;

        internal const int 
		SB_ALGCAP_DIGEST = 
            8;

        internal const int 
		SB_ALGCAP_KEX = 
            16;

        /// <summary>
        /// Creates the provider with default options on first call and registers it once through
        /// RegisterGlobalObject. Every later call returns that same instance.
        /// </summary>
        public static SBCryptoProv.TElCustomCryptoProvider Win32CryptoProvider()
        {
            if (Win32CryptoProv == null)
            {
                Win32CryptoProv = new TElWin32CryptoProvider();
                SBUtils.__Global.RegisterGlobalObject(Win32CryptoProv);
            }

            return Win32CryptoProv;
        }

        /// <summary>
        /// OptionsTemplate only matters on the call that creates the provider. If either overload
        /// already created it, the template is ignored and the existing instance comes back.
        /// </summary>
        public static SBCryptoProv.TElCustomCryptoProvider Win32CryptoProvider(
            TElWin32CryptoProviderOptions OptionsTemplate)
        {
            if (Win32CryptoProv == null)
            {
                Win32CryptoProv = new TElWin32CryptoProvider(
                    OptionsTemplate);
                SBUtils.__Global.RegisterGlobalObject(Win32CryptoProv);
            }

            return Win32CryptoProv;
        }

        /// <summary>
        /// Lazily builds the single CNG handle manager used by DuplicateCNGProviderContext. Unlike
        /// the provider, it is not passed to RegisterGlobalObject.
        /// </summary>
        internal static TElCNGCryptoProviderHandleManager 
		CNGCryptoProviderHandleManager()
        {
            if (G_CNGCryptoProviderHandleManager == null)
            {
                G_CNGCryptoProviderHandleManager =
                new TElCNGCryptoProviderHandleManager();
            }

            return G_CNGCryptoProviderHandleManager;
        }

        /// <summary>
        /// Matches exactly three integer ids: 29701, 29702 and 29705 give true, and any other
        /// value, such as 29703, gives false.
        /// </summary>
        internal static bool IsECAlgorithm(int Value)
        {
            return Value == 29701 ||
                Value == 29702 ||
                Value == 29705;
        }
        
        /// <summary>
        /// Opens a second storage-provider handle by reading Prov's name and asking the shared
        /// handle manager to open a provider by that name. Returns IntPtr.Zero when the name read
        /// fails.
        /// </summary>
        internal static IntPtr DuplicateCNGProviderContext(
            IntPtr Prov)
        {
            uint SizeNeeded = 0;
            byte[] Buf = null;
            IntPtr Res = (IntPtr)0;

            uint ErrorCode;
            String s;

            // Size query only: with a null buffer and zero length, the call just stores the needed
            // byte count in SizeNeeded, and its status is not used.
            SBWinCrypt.__Global.NCryptGetProperty(
                Prov, NCRYPT_NAME_PROPERTY, (IntPtr)0, 0, ref SizeNeeded, 0);
            SBUtils.__Global.SetLength(ref Buf, (int)SizeNeeded);

            // Pinning keeps the array from moving while native code writes into it through
            // nameBuf. The finally block frees the pin on every path, including the early return.
            System.Runtime.InteropServices.GCHandle h = 
                System.Runtime.InteropServices.GCHandle.Alloc(
                Buf, System.Runtime.InteropServices.GCHandleType.Pinned);

            try
            {
                IntPtr nameBuf = 
                    System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(
                        Buf, 0);
        
                ErrorCode = SBWinCrypt.__Global.NCryptGetProperty(
                    Prov, NCRYPT_NAME_PROPERTY, nameBuf, SizeNeeded, ref SizeNeeded, 0);

                if (0 != ErrorCode)
                {
                    return Res;
                }

                s = 
                    System.Runtime.InteropServices.Marshal.PtrToStringUni(
                        nameBuf);
            }
            finally
            {
                h.Free();
            }

            CNGCryptoProviderHandleManager().OpenCNGStorageProvider(ref Res,
                s, 0);
                    
            return Res;
        }

        /// <summary>
        /// Makes a new key handle for the same stored key as Handle: it reads the key's provider
        /// handle and name, then calls NCryptOpenKey with both. Returns IntPtr.Zero if either read
        /// fails. The provider handle is reused, not duplicated.
        /// </summary>
        internal static IntPtr DuplicateCNGKeyHandle(IntPtr Handle)
        {
            byte[] Buf = null;
            IntPtr Res = IntPtr.Zero;
            uint sizeNeeded = 0, errorCode;
            IntPtr nameBuf;
            IntPtr providerHandle;
            string s;

            SBWinCrypt.__Global.NCryptGetProperty(
                Handle, NCRYPT_PROVIDER_HANDLE_PROPERTY, (IntPtr)0, 0, 
                ref sizeNeeded, 0);

            SBUtils.__Global.SetLength(ref Buf, (int)sizeNeeded);

            System.Runtime.InteropServices.GCHandle h = 
                System.Runtime.InteropServices.GCHandle.Alloc(
                Buf, System.Runtime.InteropServices.GCHandleType.Pinned);

            try
            {
                nameBuf = 
                    System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(
                        Buf, 0);
        
                errorCode = SBWinCrypt.__Global.NCryptGetProperty(
                    Handle, 
                    NCRYPT_PROVIDER_HANDLE_PROPERTY, 
                    nameBuf, 
                    sizeNeeded, 
                    ref sizeNeeded, 
                    0);

                if (0 != errorCode)
                {
                    return Res;
                }

                // The property value is the handle itself, so its bytes are turned into an IntPtr
                // before the buffer is unpinned.
                providerHandle = IntPtrFromBuffer(Buf, 0, (int)sizeNeeded);
            }
            finally
            {
                h.Free();
            }

            sizeNeeded = 0;
            SBWinCrypt.__Global.NCryptGetProperty(
                Handle, NCRYPT_NAME_PROPERTY, (IntPtr)0, 0, 
                ref sizeNeeded, 0);

            SBUtils.__Global.SetLength(ref Buf, (int)sizeNeeded);
            h = 
                System.Runtime.InteropServices.GCHandle.Alloc(
                Buf, System.Runtime.InteropServices.GCHandleType.Pinned);

            try
            {
                nameBuf 
				= 
                    System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(
                        Buf, 0);
        
                errorCode = SBWinCrypt.__Global.NCryptGetProperty(
                    Handle, 
                    NCRYPT_NAME_PROPERTY, 
                    nameBuf, 
                    sizeNeeded, 
                    ref sizeNeeded, 
                    0);

                if (0 != errorCode)
                {
                    return Res;
                }

                s = 
                    System.Runtime.InteropServices.Marshal.PtrToStringUni(
                        nameBuf);
            }
            finally
            {
                h.Free();
            }

            SBWinCrypt.__Global.NCryptOpenKey(providerHandle, 
                ref Res, s, 0, 0);

            return Res;
        }

        /// <summary>
        /// Strips leading zero bytes and returns the rest, keeping inner and trailing zeros: {0, 0,
        /// 5, 0} gives {5, 0}.
        /// </summary>
        internal static byte[] TrimParam(byte[] Par)
        {
            int i = 0;

            while ((i < (((Par != null) ? ((System.Array)Par).Length : 0)) && 
                    (Par[i] == 0)))
            {
                i = i + 1;
            }

            byte[] buff = SBStrUtils.__Global.Copy(Par, i, 
                ((Par != null) ? ((System.Array)Par).Length : 0) - i);
            {
                var _with1 = buff;
                // An empty result, from all-zero or empty input, becomes the single byte {0}, so
                // the result is never empty. For example, {0, 0, 0} makes i = 3, copies 0 bytes,
                // and returns {0}.
                if (((_with1 != null) ? ((System.Array)_with1).Length : 0) == 0)
                {
                    SBUtils.__Global.SetLength(ref buff, 1);
                    buff[0] = 0;
                }
            }

            return buff;
        }
    }
} // namespace SBCryptoProvWin32
