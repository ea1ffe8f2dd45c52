#pragma warning disable 1591

namespace SBCryptoProvWin32 {
    
    using System;
    
    /// <summary>
    /// Provider class built on the external-provider base. Most of its members copy managed buffers
    /// into pinned arrays or CoTaskMem/HGlobal blocks before calling the native wrappers, and they
    /// free that memory in finally blocks or right after the call.
    /// </summary>
    internal class TElWin32CryptoProvider : SBCryptoProv.TElExternalCryptoProvider {
        
        /// <summary>
        /// Keys created or cloned by this provider while Options.StoreKeys is set. Every change
        /// happens under FLock. ClearKeys frees whatever is still listed when Deinit runs.
        /// </summary>
        protected internal System.Collections.ArrayList FKeys;
        
        /// <summary>
        /// Contexts returned by the Init methods while Options.StoreKeys is set.
        /// ReleaseCryptoContext removes single entries, and ClearContexts frees the rest at Deinit.
        /// </summary>
        protected internal System.Collections.ArrayList FContexts;
        
        /// <summary>
        /// Writer lock that guards FKeys and FContexts. Init creates it and Deinit frees it, so
        /// nothing may take it after Deinit.
        /// </summary>
        protected internal SBSharedResource.TElSharedResource FLock;
        
        /// <summary>
        /// When true, DecryptPKI tries a second, enhanced provider name after the base provider
        /// named in a certificate's key property fails to decrypt. Init sets it to true.
        /// </summary>
        protected internal bool FTryEnhancedCryptoProvider;
        
        /// <summary>
        /// Chooses how signature sizes are found. When true, TrySignHash and SignFinal ask the
        /// native API for the exact size. When false, they assume SB_MAX_OPRESULT_SIZE.
        /// </summary>
        protected internal bool FNativeSizeCalculation;
        
        /// <summary>
        /// Window handle reported through GetProviderProp. SetProviderProp ignores writes to that
        /// property, so it keeps the 0 that Init gives it.
        /// </summary>
        protected internal uint FWindowHandle;
        
        /// <summary>
        /// Ordered TElWin32ProviderInfo entries from RefreshProviderInfos. Lookups stop at the
        /// first match, so the order in which entries are added decides which provider serves an
        /// algorithm.
        /// </summary>
        protected internal System.Collections.ArrayList FProviderInfos;
        
        /// <summary>
        /// Text of the last signing or PKI decryption failure. SignPKI clears it at the start, and
        /// SignFinal puts it into the exception it throws.
        /// </summary>
        protected internal string FLastSigningError;
        
        /// <summary>
        /// Numeric code paired with FLastSigningError. SignPKI compares it with 1223 to decide
        /// whether to retry with the other key spec.
        /// </summary>
        protected internal uint FLastSigningErrorCode;
        
        /// <summary>
        /// Builds one provider info from a provider type and name and keeps it only if Init
        /// succeeds. A failed info is disposed and freed at once, so the list never holds
        /// half-initialised entries. The result tells callers such as the AES case whether to try a
        /// fallback name.
        /// </summary>
        protected internal bool AddProviderInfo(System.IntPtr Handle, string Name, bool FIPSCompliant) {
            TElWin32ProviderInfo ProvInfo = new TElWin32ProviderInfo();
            bool b;
            // The IntPtr carries a small provider type number and is narrowed to int for Init. The
            // third argument is always true here.
            b = ProvInfo.Init(((int)(Handle)), Name, true, FIPSCompliant);
            if (b) {
                FProviderInfos.Add(ProvInfo);
            }
            else {
                // Disposal runs in the same two steps used by ClearProviderInfos: first
                // SecurityCriticalDispose, then FreeAndNil through an object temporary, because
                // FreeAndNil takes a ref object.
                ProvInfo.SecurityCriticalDispose();
                object TempObj;
                TempObj = ProvInfo;
                SBUtils.__Global.FreeAndNil(ref TempObj);
                ProvInfo = ((TElWin32ProviderInfo)(TempObj));
            }
            return b;
        }
        
        /// <summary>
        /// CNG counterpart of AddProviderInfo. It takes no type or name and initialises through
        /// InitCNG instead of Init.
        /// </summary>
        protected internal bool AddCNGProviderInfo(bool FIPSCompliant) {
            TElWin32ProviderInfo ProvInfo = new TElWin32ProviderInfo();
            // The flag is set before InitCNG runs. VerifyInit later reads FCNGProviderInfo to
            // accept an entry whose FProvHandle is zero.
            ProvInfo.FCNGProviderInfo = true;
            bool b;
            b = ProvInfo.InitCNG(true, FIPSCompliant);
            if (b) {
                FProviderInfos.Add(ProvInfo);
            }
            else {
                ProvInfo.SecurityCriticalDispose();
                object TempObj4;
                TempObj4 = ProvInfo;
                SBUtils.__Global.FreeAndNil(ref TempObj4);
                ProvInfo = ((TElWin32ProviderInfo)(TempObj4));
            }
            return b;
        }
        
        /// <summary>
        /// Rebuilds FProviderInfos from the option flags, one guarded block per flag, always in the
        /// same order. Earlier blocks win later lookups. The third AddProviderInfo argument marks
        /// entries as FIPS compliant; only the enhanced, AES and enhanced DSS/DH entries set it, so
        /// FIPS mode skips the others. The cast assumes Options is a TElWin32CryptoProviderOptions,
        /// which CreateOptions guarantees.
        /// </summary>
        protected internal void RefreshProviderInfos() {
            // Clearing first lets the method run again after option changes without duplicating
            // entries.
            this.ClearProviderInfos();
            TElWin32CryptoProviderOptions WinOptions = (Options as TElWin32CryptoProviderOptions);
            if (WinOptions.FUseBaseCSP) {
                this.AddProviderInfo(((System.IntPtr)(1)), "Microsoft Base Cryptographic Provider v1.0", false);
            }
            if (WinOptions.FUseStrongCSP) {
                this.AddProviderInfo(((System.IntPtr)(1)), "Microsoft Strong Cryptographic Provider", false);
            }
            if (WinOptions.FUseEnhancedCSP) {
                this.AddProviderInfo(((System.IntPtr)(1)), "Microsoft Enhanced Cryptographic Provider v1.0", true);
            }
            if (WinOptions.FUseAESCSP) {
                // The AES option tries the first name and falls back to the prototype name only
                // when the first provider cannot be initialised. Both use type 24 and are marked
                // FIPS compliant.
                if (!this.AddProviderInfo(((System.IntPtr)(24)), "Microsoft Enhanced RSA and AES Cryptographic Provider", true)) {
                    this.AddProviderInfo(((System.IntPtr)(24)), "Microsoft Enhanced RSA and AES Cryptographic Provider (Prototype)", true);
                }
            }
            if (WinOptions.FUseDSSCSP) {
                this.AddProviderInfo(((System.IntPtr)(3)), "Microsoft Base DSS Cryptographic Provider", false);
            }
            if (WinOptions.FUseBaseDSSDHCSP) {
                this.AddProviderInfo(((System.IntPtr)(13)), "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider", false);
            }
            if (WinOptions.FUseEnhancedDSSDHCSP) {
                this.AddProviderInfo(((System.IntPtr)(13)), "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider", true);
            }
            if (WinOptions.FUseRSASchannelCSP) {
                this.AddProviderInfo(((System.IntPtr)(12)), "Microsoft RSA SChannel Cryptographic Provider", false);
            }
            if (WinOptions.FUseRSASignatureCSP) {
                this.AddProviderInfo(((System.IntPtr)(2)), "Microsoft RSA Signature Cryptographic Provider", false);
            }
            if (WinOptions.FUseECDSASigCSP) {
                // These four EC entries pass an empty name string and differ only by their type
                // numbers 14 to 17.
                this.AddProviderInfo(((System.IntPtr)(14)), "", false);
            }
            if (WinOptions.FUseECNRASigCSP) {
                this.AddProviderInfo(((System.IntPtr)(15)), "", false);
            }
            if (WinOptions.FUseECDSAFullCSP) {
                this.AddProviderInfo(((System.IntPtr)(16)), "", false);
            }
            if (WinOptions.FUseECNRAFullCSP) {
                this.AddProviderInfo(((System.IntPtr)(17)), "", false);
            }
            if (WinOptions.FUseDHSchannelCSP) {
                this.AddProviderInfo(((System.IntPtr)(18)), "Microsoft DH SChannel Cryptographic Provider", false);
            }
            if (WinOptions.FUseCPGOST) {
                // This option adds two providers, types 71 and 75, each added or dropped on its
                // own.
                this.AddProviderInfo(((System.IntPtr)(71)), "Crypto-Pro GOST R 34.10-94 Cryptographic Service Provider", false);
                this.AddProviderInfo(((System.IntPtr)(75)), "Crypto-Pro GOST R 34.10-2001 Cryptographic Service Provider", false);
            }
            // The CNG entry comes last, so every enabled CryptoAPI entry is checked before it in
            // each scan.
            if (WinOptions.FUseCNGProvider) {
                this.AddCNGProviderInfo(false);
            }
        }
        
        /// <summary>
        /// Disposes every provider info and empties the list. It takes no lock, so callers must not
        /// run it while another thread scans FProviderInfos.
        /// </summary>
        protected internal void ClearProviderInfos() {
            // Loop shape used all through this class: i0 starts at Count-1, is raised to Count,
            // and the do-while runs i1 from 0 until it equals Count. With Count 3 the body runs
            // for 0, 1 and 2; with Count 0 the guard skips the body entirely.
            int i0 = (this.FProviderInfos.Count - 1);
            int i1 = 0;
            if ((i1 <= i0)) {
                i0 = (i0 + 1);
                do {
                    ((TElWin32ProviderInfo)(this.FProviderInfos[i1])).SecurityCriticalDispose();
                    ((TElWin32ProviderInfo)(this.FProviderInfos[i1])).Dispose();
                    i1 = (i1 + 1);
                }
                while ((i0 != i1));
            }
            // Clear runs only after every entry has been disposed. The list then holds no
            // references to disposed infos.
            this.FProviderInfos.Clear();
        }
        
        /// <summary>
        /// Frees every stored key under the writer lock and empties FKeys. Any caller still holding
        /// one of these keys then holds a freed object.
        /// </summary>
        protected internal void ClearKeys() {
            this.FLock.WaitToWrite();
            try {
                int i2 = (this.FKeys.Count - 1);
                int i3 = 0;
                if ((i3 <= i2)) {
                    i2 = (i2 + 1);
                    do {
                        ((SBCryptoProv.TElCustomCryptoKey)(this.FKeys[i3])).Free();
                        i3 = (i3 + 1);
                    }
                    while ((i2 != i3));
                }
                this.FKeys.Clear();
            }
            finally {
                // Done in the finally releases the lock even when a key's Free throws.
                this.FLock.Done();
            }
        }
        
        /// <summary>
        /// Same pattern as ClearKeys, applied to the stored contexts.
        /// </summary>
        protected internal void ClearContexts() {
            this.FLock.WaitToWrite();
            try {
                int i4 = (this.FContexts.Count - 1);
                int i5 = 0;
                if ((i5 <= i4)) {
                    i4 = (i4 + 1);
                    do {
                        ((SBCryptoProv.TElCustomCryptoContext)(this.FContexts[i5])).Free();
                        i5 = (i5 + 1);
                    }
                    while ((i4 != i5));
                }
                this.FContexts.Clear();
            }
            finally {
                this.FLock.Done();
            }
        }
        
        /// <summary>
        /// Creates a key without the IsAlgorithmSupported check that CreateKey performs. DecryptKey
        /// uses it to wrap a handle it has already imported, and the algorithm comes from the OID
        /// with the non-strict lookup.
        /// </summary>
        protected internal SBCryptoProv.TElCustomCryptoKey InternalCreateKey(byte[] AlgOID, byte[] AlgParams, SBCryptoProv.TElCPParameters Params = null) {
            SBCryptoProv.TElCustomCryptoKey Key = new TElWin32CryptoKey(this);
            ((TElWin32CryptoKey)(Key)).FAlgorithm = SBConstants.__Global.GetAlgorithmByOID(AlgOID, false);
            // The new key is listed only when StoreKeys is set, the same rule CreateKey follows.
            if (this.FOptions.StoreKeys) {
                this.FLock.WaitToWrite();
                try {
                    this.FKeys.Add(Key);
                }
                finally {
                    this.FLock.Done();
                }
            }
            return Key;
        }
        
        /// <summary>
        /// Signs a CryptoAPI hash object with the given key spec and writes the signature at
        /// OutBuf[OutBufStartIndex]. It returns false with OutBufSize set to the needed size when
        /// the buffer is too small, and false with OutBufSize 0 when the native call fails. SignPKI
        /// tells these two cases apart before it decides to retry with the other key spec.
        /// </summary>
        protected internal bool TrySignHash(SBCryptoProv.TElCustomCryptoContext Context, System.IntPtr Hash, uint KeySpec, ref byte[] OutBuf, int OutBufStartIndex, ref int OutBufSize) {
            byte[] ResBuf = null;
            uint Size = 0;
            bool b;
            if (FNativeSizeCalculation) {
                // Query call: a null output pointer makes CryptSignHash report only the signature
                // length in Size.
                b = (SBWinCrypt.__Global.CryptSignHash(Hash, KeySpec, null, 0, System.IntPtr.Zero, ref Size) != 0);
            }
            else {
                // Without native sizing, the buffer is sized for the largest result the library
                // allows.
                Size = ((uint)(SBCryptoProvWin32.__Global.SB_MAX_OPRESULT_SIZE));
                b = true;
            }
            if (b) {
                // Algorithm 29698 gets 16 extra bytes because its raw R/S output is re-encoded
                // below into a longer form. A native 40 bytes becomes a 56-byte requirement.
                if ((Context.Algorithm == 29698)) {
                    Size = (Size + ((uint)(16)));
                }
                if ((OutBufSize < ((int)(Size)))) {
                    // A short buffer reports the needed size and skips signing, so the caller can
                    // allocate and call again.
                    OutBufSize = ((int)(Size));
                    b = false;
                }
                else {
                    SBUtils.__Global.SetLength(ref ResBuf, ((int)(Size)));
                    // ResBuf is pinned so the native call can write into the managed array. The
                    // handle is freed in finally even if the call throws.
                    System.Runtime.InteropServices.GCHandle ResBufPin = System.Runtime.InteropServices.GCHandle.Alloc(ResBuf, System.Runtime.InteropServices.GCHandleType.Pinned);
                    try {
                        b = (SBWinCrypt.__Global.CryptSignHash(Hash, KeySpec, null, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(ResBuf, 0), ref Size) != 0);
                    }
                    finally {
                        ResBufPin.Free();
                    }
                    if ((b == false)) {
                        // The Win32 error is stored before anything else can overwrite it.
                        // OutBufSize 0 marks this as a native failure rather than a size problem.
                        FLastSigningErrorCode = ((uint)(System.Runtime.InteropServices.Marshal.GetLastWin32Error()));
                        FLastSigningError = string.Format("Win32 error: {0}", FLastSigningErrorCode);
                        OutBufSize = 0;
                        return b;
                    }
                    if ((Context.Algorithm != 29698)) {
                        // CryptoAPI writes signatures least significant byte first, so the bytes
                        // are copied in reverse. With Size 3, ResBuf [a,b,c] becomes [c,b,a] in
                        // OutBuf. Size here is the length the second call returned.
                        int i0 = (((int)(Size)) - 1);
                        int i1 = 0;
                        if ((i1 <= i0)) {
                            i0 = (i0 + 1);
                            do {
                                OutBuf[(i1 + OutBufStartIndex)] = ResBuf[((((int)(Size)) - i1) - 1)];
                                i1 = (i1 + 1);
                            }
                            while ((i0 != i1));
                        }
                        OutBufSize = ((int)(Size));
                    }
                    else if ((Size == 40)) {
                        int i0 = (((int)((Size >> 1)))
                                    - 1);
                        int i1 = 0;
                        if ((i1 <= i0)) {
                            i0 = (i0 + 1);
                            do {
                                byte c2 = ResBuf[((((int)(Size)) - i1) - 1)];
                                ResBuf[((((int)(Size)) - i1) - 1)] = ResBuf[i1];
                                ResBuf[i1] = c2;
                                i1 = (i1 + 1);
                            }
                            while ((i0 != i1));
                        }
                        int ResultSize = 0;
                        // After the full reversal, the half that came first natively sits at
                        // offset 20 and is taken as R, and the half that came second sits at
                        // offset 0 and is taken as S. Each half is now most significant byte
                        // first.
                        byte[] PartR = SBUtils.__Global.CloneArray(ResBuf, 20, 20);
                        byte[] PartS = SBUtils.__Global.CloneArray(ResBuf, 0, 20);
                        // Two-pass encoding: the first call runs with ResultSize 0 to learn the
                        // encoded length, ResBuf is resized to that length, and the second call
                        // writes the encoding.
                        SBDSA.__Global.EncodeSignature(PartR, PartS, ref ResBuf, ref ResultSize);
                        SBUtils.__Global.SetLength(ref ResBuf, ResultSize);
                        SBDSA.__Global.EncodeSignature(PartR, PartS, ref ResBuf, ref ResultSize);
                        // The encoded form is checked against the caller's buffer once more,
                        // because its length is only known at this point.
                        if ((ResultSize > OutBufSize)) {
                            OutBufSize = ResultSize;
                            b = false;
                        }
                        else {
                            SBUtils.__Global.SBMove(ResBuf, 0, OutBuf, OutBufStartIndex, ResultSize);
                            OutBufSize = ResultSize;
                        }
                    }
                    else if ((((int)(Size)) 
                                > OutBufSize)) {
                        OutBufSize = ((int)(Size));
                        b = false;
                    }
                    else {
                        OutBufSize = ((int)(Size));
                        SBUtils.__Global.SBMove(ResBuf, 0, OutBuf, OutBufStartIndex, OutBufSize);
                    }
                }
            }
            else {
                OutBufSize = 0;
            }
            return b;
        }
        
        /// <summary>
        /// Decrypts a raw public-key ciphertext with the context's private key and writes the
        /// plaintext at OutBuffer[OutStartIndex]. OAEP contexts go to DecryptPKIOAEP. For the
        /// others, the key handle is taken from cached handles, from a certificate's key-provider
        /// property, or from the key's own CryptoAPI or CNG handle. It returns false instead of
        /// throwing when decryption fails, and DecryptFinal turns that into an exception.
        /// </summary>
        protected internal bool DecryptPKI(SBCryptoProv.TElCustomCryptoContext Context, byte[] Buffer, int StartIndex, int Size, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize) {
            byte[] Str = null;
            uint PropSize = 0;
            System.IntPtr Key = System.IntPtr.Zero;
            if ((Context is TElWin32CryptoContext) == false) {
                // Only this provider's own context type carries the key and flags that the code
                // below needs.
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            bool Result;
            if (WinCtx.FUseOAEP) {
                Result = this.DecryptPKIOAEP(Context, Buffer, StartIndex, Size, ref OutBuffer, OutStartIndex, ref OutSize);
                return Result;
            }
            Result = false;
            // The output must hold at least the key length in bytes, ((Bits-1)>>3)+1. For a
            // 2048-bit key that is 255+1 = 256. A shorter buffer gets this size back with a false
            // result, which is how DecryptFinal sizes its call.
            if ((OutSize < ((((WinCtx.FKey.Bits - 1)
                            >> 3)
                            + 1)))) {
                OutSize = (((WinCtx.FKey.Bits - 1)
                            >> 3)
                            + 1);
                return Result;
            }
            SBUtils.__Global.SetLength(ref Str, Size);
            // Str holds the ciphertext reversed into CryptoAPI's little-endian order. The CNG
            // calls below read the unreversed Buffer directly.
            int i6 = (Size - 1);
            int i7 = 0;
            if ((i7 <= i6)) {
                i6 = (i6 + 1);
                do {
                    Str[i7] = Buffer[((StartIndex + Size) - i7)
                        - 1];
                    i7 = (i7 + 1);
                }
                while ((i6 != i7));
            }
            bool IsCNG = false;
            System.IntPtr CryptKeyHandle = System.IntPtr.Zero;
            // SecVal is the CNG output buffer. It is resized to the caller's capacity before each
            // NCryptDecrypt.
            byte[] SecVal = SBUtils.__Global.EmptyArray();
            TElWin32CryptoKey WinKey = (WinCtx.FKey as TElWin32CryptoKey);
            TElWin32CryptoProviderOptions WinOptions = (FOptions as TElWin32CryptoProviderOptions);
            System.IntPtr CertCtx = System.IntPtr.Zero;
            bool HasCertContext;
            // A certificate context on the key means the private key lives in a container named by
            // the certificate, not in FHandle.
            if ((WinKey.FCertContext != System.IntPtr.Zero)) {
                CertCtx = WinKey.FCertContext;
                HasCertContext = true;
            }
            else {
                HasCertContext = false;
            }
            uint Size1;
            System.IntPtr StrPtr;
            uint RetVal;
            System.Runtime.InteropServices.GCHandle BufPin;
            System.IntPtr BufPtr;
            System.Runtime.InteropServices.GCHandle SecPin;
            System.IntPtr SecPtr;
            int Status;
            if (HasCertContext) {
                // Cached path: an earlier call with caching on left a provider context on the key,
                // so no certificate property lookup is needed.
                if ((WinOptions.FCacheKeyContexts && (WinKey.FCachedProv != System.IntPtr.Zero))) {
                    if (!WinKey.CachedIsCNGKey()) {
                        // A fresh key handle is taken from the cached context and key spec, and it
                        // is destroyed after this single decryption.
                        if ((SBWinCrypt.__Global.CryptGetUserKey(WinKey.FCachedProv, WinKey.FCachedKeySpec, ref Key) != 0)) {
                            Size1 = ((uint)(((Str != null) ? Str.Length : 0)));
                            // CryptDecrypt works in place and updates Size1 to the plaintext
                            // length, so the reversed ciphertext is copied into unmanaged memory
                            // first.
                            StrPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(((int)(Size1)));
                            System.Runtime.InteropServices.Marshal.Copy(Str, 0, StrPtr, ((int)(Size1)));
                            if ((SBWinCrypt.__Global.CryptDecrypt(Key, System.IntPtr.Zero, 1, 0, StrPtr, ref Size1) != 0)) {
                                // The copy relies on the earlier check that OutSize is at least
                                // the key length, which also bounds the plaintext.
                                System.Runtime.InteropServices.Marshal.Copy(StrPtr, OutBuffer, OutStartIndex, ((int)(Size1)));
                                OutSize = ((int)(Size1));
                                Result = true;
                            }
                            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(StrPtr);
                            SBWinCrypt.__Global.CryptDestroyKey(Key);
                        }
                    }
                    else {
                        // RetVal goes in as the output capacity and comes back as the number of
                        // plaintext bytes NCryptDecrypt wrote.
                        RetVal = ((uint)(OutSize));
                        SBUtils.__Global.SetLength(ref SecVal, ((int)(RetVal)));
                        // Both the input and the output arrays stay pinned only for the native
                        // call. The nested finally blocks unpin them in reverse order.
                        BufPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                        try {
                            BufPtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex);
                            SecPin = System.Runtime.InteropServices.GCHandle.Alloc(SecVal, System.Runtime.InteropServices.GCHandleType.Pinned);
                            try {
                                SecPtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(SecVal, 0);
                                Status = ((int)(SBWinCrypt.__Global.NCryptDecrypt(WinKey.FCachedCNGKeyHandle, BufPtr, ((uint)(Size)), System.IntPtr.Zero, SecPtr, RetVal, ref RetVal, 2)));
                            }
                            finally {
                                SecPin.Free();
                            }
                        }
                        finally {
                            BufPin.Free();
                        }
                        if ((Status == 0)) {
                            OutSize = ((int)(RetVal));
                            SBUtils.__Global.SBMove(SecVal, 0, OutBuffer, OutStartIndex, OutSize);
                            Result = true;
                        }
                        else {
                            // CNG failures are recorded in the same fields that signing uses, so
                            // the last PKI error from either path can be read there.
                            FLastSigningErrorCode = ((uint)(Status));
                            FLastSigningError = string.Format("Win32 error: {0}", Status);
                        }
                    }
                }
                else {
                    // Two-call property read: the first call with a null buffer gets PropSize, and
                    // the second fills a CoTaskMem block of that size.
                    SBWinCrypt.__Global.CertGetCertificateContextProperty(CertCtx, 2, System.IntPtr.Zero, ref PropSize);
                    System.IntPtr ProvInfo = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(((int)(PropSize)));
                    if ((SBWinCrypt.__Global.CertGetCertificateContextProperty(CertCtx, 2, ProvInfo, ref PropSize) != 0)) {
                        System.IntPtr ProvCtx = System.IntPtr.Zero;
                        SBWinCrypt._CRYPT_KEY_PROV_INFO ProvDescr = new SBWinCrypt._CRYPT_KEY_PROV_INFO();
                        System.Runtime.InteropServices.Marshal.PtrToStructure(ProvInfo, ProvDescr);
                        // A nonzero provider type in the property selects a CryptoAPI container. A
                        // zero type is handled below as a CNG key storage provider.
                        if ((ProvDescr.dwProvType != 0)) {
                            string ContName;
                            // Container and provider names set by the user on the key take
                            // priority over the names stored with the certificate.
                            if (string.IsNullOrEmpty(WinKey.FUserContName)) {
                                ContName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ProvDescr.pwszContainerName);
                            }
                            else {
                                ContName = WinKey.FUserContName;
                            }
                            string ProvName;
                            if (string.IsNullOrEmpty(WinKey.FUserProvName)) {
                                ProvName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ProvDescr.pwszProvName);
                            }
                            else {
                                ProvName = WinKey.FUserProvName;
                            }
                            if ((SBWinCrypt.__Global.CryptAcquireContext(ref ProvCtx, ContName, ProvName, ProvDescr.dwProvType, ProvDescr.dwFlags) != 0)) {
                                // PINs are applied to the new context before the private key is
                                // first used.
                                WinKey.SetProvPINs(ProvCtx);
                                if ((SBWinCrypt.__Global.CryptGetUserKey(ProvCtx, ProvDescr.dwKeySpec, ref Key) != 0)) {
                                    Size1 = ((uint)(((Str != null) ? Str.Length : 0)));
                                    StrPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(((int)(Size1)));
                                    System.Runtime.InteropServices.Marshal.Copy(Str, 0, StrPtr, ((int)(Size1)));
                                    if ((SBWinCrypt.__Global.CryptDecrypt(Key, System.IntPtr.Zero, 1, 0, StrPtr, ref Size1) != 0)) {
                                        System.Runtime.InteropServices.Marshal.Copy(StrPtr, OutBuffer, OutStartIndex, ((int)(Size1)));
                                        OutSize = ((int)(Size1));
                                        Result = true;
                                    }
                                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(StrPtr);
                                    SBWinCrypt.__Global.CryptDestroyKey(Key);
                                }
                                // With caching on, the context and key spec move to the key for
                                // the cached path next time, even if this decryption failed.
                                // Otherwise the context is released here.
                                if (WinOptions.FCacheKeyContexts) {
                                    WinKey.FCachedProv = ProvCtx;
                                    WinKey.FCachedKeySpec = ProvDescr.dwKeySpec;
                                }
                                else if ((ProvCtx != System.IntPtr.Zero)) {
                                    SBWinCrypt.__Global.CryptReleaseContext(ProvCtx, 0);
                                }
                            }
                            // Retry only when nothing has succeeded yet, the option allows it, the
                            // resolved provider name is exactly the base provider's name, and the
                            // enhanced provider can be opened with the same container and flags.
                            // ProvCtx is reused, so with caching on the cache ends up holding this
                            // second context.
                            if ((!Result && FTryEnhancedCryptoProvider && (ProvName == "Microsoft Base Cryptographic Provider v1.0") 
                                        && (SBWinCrypt.__Global.CryptAcquireContext(ref ProvCtx, ContName, "Microsoft Enhanced Cryptographic Provider v1.0", ProvDescr.dwProvType, ProvDescr.dwFlags) != 0))) {
                                WinKey.SetProvPINs(ProvCtx);
                                if ((SBWinCrypt.__Global.CryptGetUserKey(ProvCtx, ProvDescr.dwKeySpec, ref Key) != 0)) {
                                    Size1 = ((uint)(((Str != null) ? Str.Length : 0)));
                                    StrPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(((int)(Size1)));
                                    System.Runtime.InteropServices.Marshal.Copy(Str, 0, StrPtr, ((int)(Size1)));
                                    if ((SBWinCrypt.__Global.CryptDecrypt(Key, System.IntPtr.Zero, 1, 0, StrPtr, ref Size1) != 0)) {
                                        System.Runtime.InteropServices.Marshal.Copy(StrPtr, OutBuffer, OutStartIndex, ((int)(Size1)));
                                        OutSize = ((int)(Size1));
                                        Result = true;
                                    }
                                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(StrPtr);
                                    SBWinCrypt.__Global.CryptDestroyKey(Key);
                                }
                                if (WinOptions.FCacheKeyContexts) {
                                    WinKey.FCachedProv = ProvCtx;
                                    WinKey.FCachedKeySpec = ProvDescr.dwKeySpec;
                                }
                                else if ((ProvCtx != System.IntPtr.Zero)) {
                                    SBWinCrypt.__Global.CryptReleaseContext(ProvCtx, 0);
                                }
                            }
                        }
                        else if ((SBCryptoProvWin32.__Global.CNGCryptoProviderHandleManager().OpenCNGStorageProvider(ref ProvCtx, ProvDescr.pwszProvName, 0) == 0)) {
                            if ((SBWinCrypt.__Global.NCryptOpenKey(ProvCtx, ref CryptKeyHandle, ProvDescr.pwszContainerName, 0, ProvDescr.dwFlags) == 0)) {
                                WinKey.SetProvPINs(ProvCtx);
                                RetVal = ((uint)(OutSize));
                                SBUtils.__Global.SetLength(ref SecVal, ((int)(RetVal)));
                                BufPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                try {
                                    BufPtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex);
                                    SecPin = System.Runtime.InteropServices.GCHandle.Alloc(SecVal, System.Runtime.InteropServices.GCHandleType.Pinned);
                                    try {
                                        SecPtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(SecVal, 0);
                                        Status = ((int)(SBWinCrypt.__Global.NCryptDecrypt(CryptKeyHandle, BufPtr, ((uint)(Size)), System.IntPtr.Zero, SecPtr, RetVal, ref RetVal, 2)));
                                    }
                                    finally {
                                        SecPin.Free();
                                    }
                                }
                                finally {
                                    BufPin.Free();
                                }
                                if ((Status == 0)) {
                                    OutSize = ((int)(RetVal));
                                    SBUtils.__Global.SBMove(SecVal, 0, OutBuffer, OutStartIndex, OutSize);
                                    Result = true;
                                }
                                else {
                                    FLastSigningErrorCode = ((uint)(Status));
                                    FLastSigningError = string.Format("Win32 error: {0}", Status);
                                }
                                // CNG handles are cached only if no context is cached yet. The key
                                // spec is then set to 0 and any cached AES context is cleared, so
                                // CachedIsCNGKey can identify this form. If they are not cached,
                                // both handles are freed now.
                                if ((WinOptions.FCacheKeyContexts && (WinKey.FCachedProv == System.IntPtr.Zero))) {
                                    WinKey.FCachedProv = ProvCtx;
                                    WinKey.FCachedKeySpec = 0;
                                    WinKey.FCachedAESProv = System.IntPtr.Zero;
                                    WinKey.FCachedCNGKeyHandle = CryptKeyHandle;
                                }
                                else {
                                    SBWinCrypt.__Global.NCryptFreeObject(CryptKeyHandle);
                                    SBCryptoProvWin32.__Global.CNGCryptoProviderHandleManager().FreeCNGStorageProvider(ProvCtx);
                                }
                            }
                            else {
                                // The key could not be opened, so only the provider handle exists
                                // and it goes back to the handle manager.
                                SBCryptoProvWin32.__Global.CNGCryptoProviderHandleManager().FreeCNGStorageProvider(ProvCtx);
                                ProvCtx = System.IntPtr.Zero;
                            }
                        }
                    }
                    // The property buffer is freed after both branches. This is plain code, not a
                    // finally, so an exception thrown above skips it.
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ProvInfo);
                }
            }
            else {
                // Without a certificate context the key's own handle is used. IsCNGKey chooses
                // between FHandle with CryptDecrypt and FCNGKeyHandle with NCryptDecrypt.
                Size1 = ((uint)(((Str != null) ? Str.Length : 0)));
                IsCNG = WinKey.IsCNGKey();
                if (!IsCNG) {
                    StrPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(((int)(Size1)));
                    System.Runtime.InteropServices.Marshal.Copy(Str, 0, StrPtr, ((int)(Size1)));
                    if ((SBWinCrypt.__Global.CryptDecrypt(WinKey.FHandle, System.IntPtr.Zero, 1, 0, StrPtr, ref Size1) != 0)) {
                        System.Runtime.InteropServices.Marshal.Copy(StrPtr, OutBuffer, OutStartIndex, ((int)(Size1)));
                        OutSize = ((int)(Size1));
                        Result = true;
                    }
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(StrPtr);
                }
                else {
                    RetVal = ((uint)(OutSize));
                    SBUtils.__Global.SetLength(ref SecVal, ((int)(RetVal)));
                    BufPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                    try {
                        BufPtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex);
                        SecPin = System.Runtime.InteropServices.GCHandle.Alloc(SecVal, System.Runtime.InteropServices.GCHandleType.Pinned);
                        try {
                            SecPtr = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(SecVal, 0);
                            Status = ((int)(SBWinCrypt.__Global.NCryptDecrypt(WinKey.FCNGKeyHandle, BufPtr, ((uint)(Size)), System.IntPtr.Zero, SecPtr, RetVal, ref RetVal, 2)));
                        }
                        finally {
                            SecPin.Free();
                        }
                    }
                    finally {
                        BufPin.Free();
                    }
                    if ((Status == 0)) {
                        OutSize = ((int)(RetVal));
                        SBUtils.__Global.SBMove(SecVal, 0, OutBuffer, OutStartIndex, OutSize);
                        Result = true;
                    }
                    else {
                        FLastSigningErrorCode = ((uint)(Status));
                        FLastSigningError = string.Format("Win32 error: {0}", Status);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// OAEP decryption in software: the private key is exported, imported into a key of a
        /// provider chosen by the manager, and the ciphertext is decrypted there. Non-exportable
        /// keys cause an exception rather than a false result.
        /// </summary>
        protected internal bool DecryptPKIOAEP(SBCryptoProv.TElCustomCryptoContext Context, byte[] Buffer, int StartIndex, int Size, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize) {
            byte[] Str = null;
            bool Result;
            Result = false;
            // The minimum size here is (Bits>>3)+1, one byte more than DecryptPKI requires. A
            // 2048-bit key asks for 257.
            int MinSize = ((((TElWin32CryptoContext)(Context)).FKey.Bits >> 3) + 1);
            if ((OutSize < MinSize)) {
                OutSize = MinSize;
                return Result;
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            if ((WinCtx.FKey.IsExportable == false)) {
                throw new EElWin32CryptoProviderError(88107, "Failed to export secret key");
            }
            SBCryptoProv.TElCPParameters MgrPars = new SBCryptoProv.TElCPParameters();
            try {
                this.SetupDecOAEPContextParameters(MgrPars, WinCtx);
                // Operation code 2 is the one DecryptInit checks with, and algorithm 29697 is the
                // one GetCALGIdByOID maps to the RSA key-exchange ID.
                SBCryptoProv.TElCustomCryptoProvider Prov = this.ReturnCryptoProviderManager().GetSuitableProvider(2, 29697, 0, WinCtx.FKey, MgrPars);
                SBCryptoProv.TElCustomCryptoKey SoftKey = Prov.CreateKey(29697, 0, null);
                try {
                    int Sz = 0;
                    // Two-pass export: the first call reports the secret's size in Sz, and the
                    // second fills Str once it has that length.
                    WinCtx.FKey.ExportSecret(ref Str, 0, ref Sz, null);
                    SBUtils.__Global.SetLength(ref Str, Sz);
                    WinCtx.FKey.ExportSecret(ref Str, 0, ref Sz, null);
                    SoftKey.ImportSecret(Str, 0, Sz, null);
                    Prov.Decrypt(29697, 0, SoftKey, Buffer, StartIndex, Size, ref OutBuffer, OutStartIndex, ref OutSize, MgrPars, null, null);
                    Result = true;
                }
                finally {
                    // The software key is released in finally, so the exported key material does
                    // not outlive this call even when Decrypt throws.
                    Prov.ReleaseKey(ref SoftKey);
                }
            }
            finally {
                // MgrPars is freed whether or not the delegate succeeded.
                object TempObj;
                TempObj = MgrPars;
                SBUtils.__Global.FreeAndNil(ref TempObj);
                MgrPars = ((SBCryptoProv.TElCPParameters)(TempObj));
            }
            return Result;
        }
        
        /// <summary>
        /// Signs a digest with the context's private key. PSS contexts go to SignPKIPSS. Otherwise
        /// it strips a DigestInfo wrapper when asked, maps the hash algorithm to CryptoAPI and CNG
        /// identifiers, gets a provider context from the cache, the certificate, or the key itself,
        /// and signs with CryptSignHash or NCryptSignHash. The finally either caches the handles it
        /// acquired or releases them. It returns false and fills FLastSigningError instead of
        /// throwing for native failures.
        /// </summary>
        protected internal bool SignPKI(SBCryptoProv.TElCustomCryptoContext Context, byte[] Buffer, int StartIndex, int Size, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize) {
            System.IntPtr Hash;
            Hash = System.IntPtr.Zero;
            uint PropSize = 0;
            SBWinCrypt.BCRYPT_PKCS1_PADDING_INFO padInf;
            padInf = default(SBWinCrypt.BCRYPT_PKCS1_PADDING_INFO);
            SBWinCrypt.BCRYPT_PKCS1_PADDING_INFO pPaddingInfo = padInf;
            byte[] Buf = null;
            long[] SizeArr = null;
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            bool Result;
            if (WinCtx.FUsePSS) {
                Result = this.SignPKIPSS(Context, Buffer, StartIndex, Size, ref OutBuffer, OutStartIndex, ref OutSize);
                return Result;
            }
            Result = false;
            // The error fields are cleared so that a failure reported later in this call comes
            // from this call.
            FLastSigningError = "";
            FLastSigningErrorCode = 0;
            byte[] ActBuf;
            if ((WinCtx.FUseAlgorithmPrefix == false)) {
                // Without the algorithm prefix the input may be a full DigestInfo.
                // TryDecodeASN1EncodedHash returns the bare digest and can change FHashAlgorithm
                // to the algorithm named inside it.
                ActBuf = this.TryDecodeASN1EncodedHash(SBUtils.__Global.CloneArray(Buffer, StartIndex, Size), ref WinCtx.FHashAlgorithm);
            }
            else {
                ActBuf = SBUtils.__Global.CloneArray(Buffer, StartIndex, Size);
            }
            uint KeySpec = 0;
            uint AltKeySpec = 0;
            bool ReleaseProv = false;
            System.IntPtr CertCtx = System.IntPtr.Zero;
            bool IsCNG = false;
            System.IntPtr CNGKeyHandle = System.IntPtr.Zero;
            TElWin32CryptoKey WinKey = (WinCtx.FKey as TElWin32CryptoKey);
            TElWin32CryptoProviderOptions WinOptions = (FOptions as TElWin32CryptoProviderOptions);
            bool HasCertContext;
            if ((WinKey.FCertContext != System.IntPtr.Zero)) {
                CertCtx = WinKey.FCertContext;
                HasCertContext = true;
            }
            else {
                HasCertContext = false;
            }
            uint HashAlg;
            string HashAlgName;
            // Each supported hash gets a CryptoAPI algorithm ID for CryptCreateHash and a name for
            // CNG PKCS#1 padding. Any other value throws before any handle is acquired.
            switch (WinCtx.FHashAlgorithm) {
                case 28929:
                    HashAlg = 32772;
                    HashAlgName = "SHA1";
                    break;
                case 28930:
                    HashAlg = 32771;
                    HashAlgName = "MD5";
                    break;
                case 28931:
                    HashAlg = 32769;
                    HashAlgName = "MD2";
                    break;
                case 28932:
                    HashAlg = 32780;
                    HashAlgName = "SHA256";
                    break;
                case 28933:
                    HashAlg = 32781;
                    HashAlgName = "SHA384";
                    break;
                case 28934:
                    HashAlg = 32782;
                    HashAlgName = "SHA512";
                    break;
                case 28939:
                    HashAlg = 32776;
                    HashAlgName = "";
                    break;
                default:
                    throw new EElWin32CryptoProviderError(88081, "Unsupported hash algorithm ({0})", WinCtx.FHashAlgorithm);
            }
            // IsSHA2 covers the three cases named SHA256, SHA384 and SHA512. Only these may need
            // the extra type-24 AES context, because the main provider context can fail to create
            // their hash objects.
            bool IsSHA2 = ((WinCtx.FHashAlgorithm == 28932) 
                        || (WinCtx.FHashAlgorithm == 28933) 
                        || (WinCtx.FHashAlgorithm == 28934));
            System.IntPtr AESProv = System.IntPtr.Zero;
            System.IntPtr ProvCtx = System.IntPtr.Zero;
            if (HasCertContext) {
                // Cached path: the provider context, key spec and CNG handle come from the key,
                // and ReleaseProv stays false because the key owns them.
                if ((WinOptions.FCacheKeyContexts && (WinKey.FCachedProv != System.IntPtr.Zero))) {
                    ProvCtx = WinKey.FCachedProv;
                    if (IsSHA2) {
                        AESProv = WinKey.FCachedAESProv;
                        // The AES context is acquired once and stored on the key, so later SHA-2
                        // signatures reuse it.
                        if (((AESProv == System.IntPtr.Zero) 
                                    && WinKey.AcquireCertificateContextAES(ref AESProv))) {
                            WinKey.FCachedAESProv = AESProv;
                        }
                    }
                    KeySpec = WinKey.FCachedKeySpec;
                    // The alternative spec is the other of 1 and 2. A cached spec of 2 gives 1,
                    // and any other value gives 2.
                    if ((KeySpec == 2)) {
                        AltKeySpec = 1;
                    }
                    else {
                        AltKeySpec = 2;
                    }
                    IsCNG = WinKey.CachedIsCNGKey();
                    CNGKeyHandle = WinKey.FCachedCNGKeyHandle;
                    ReleaseProv = false;
                }
                else {
                    SBWinCrypt.__Global.CertGetCertificateContextProperty(CertCtx, 2, System.IntPtr.Zero, ref PropSize);
                    System.IntPtr ProvInfo = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(((int)(PropSize)));
                    try {
                        // Same two-call property read as in DecryptPKI, but here the buffer is
                        // freed in finally.
                        if ((SBWinCrypt.__Global.CertGetCertificateContextProperty(CertCtx, 2, ProvInfo, ref PropSize) != 0)) {
                            SBWinCrypt._CRYPT_KEY_PROV_INFO ProvDescr = new SBWinCrypt._CRYPT_KEY_PROV_INFO();
                            System.Runtime.InteropServices.Marshal.PtrToStructure(ProvInfo, ProvDescr);
                            if ((ProvDescr.dwProvType != 0)) {
                                string ContName;
                                if (string.IsNullOrEmpty(WinKey.FUserContName)) {
                                    ContName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ProvDescr.pwszContainerName);
                                }
                                else {
                                    ContName = WinKey.FUserContName;
                                }
                                string ProvName;
                                if (string.IsNullOrEmpty(WinKey.FUserProvName)) {
                                    ProvName = System.Runtime.InteropServices.Marshal.PtrToStringUni(ProvDescr.pwszProvName);
                                }
                                else {
                                    ProvName = WinKey.FUserProvName;
                                }
                                if ((SBWinCrypt.__Global.CryptAcquireContext(ref ProvCtx, ContName, ProvName, ProvDescr.dwProvType, ProvDescr.dwFlags) != 0)) {
                                    WinKey.SetProvPINs(ProvCtx);
                                    // ReleaseProv records that this call acquired the context, so
                                    // the finally must either cache it or release it.
                                    ReleaseProv = true;
                                }
                                if (IsSHA2) {
                                    // For SHA-2, a second context of type 24 is opened on the same
                                    // container. It is used only if the main context cannot create
                                    // the hash.
                                    SBWinCrypt.__Global.CryptAcquireContext(ref AESProv, ContName, "", 24, ProvDescr.dwFlags);
                                    if ((AESProv != System.IntPtr.Zero)) {
                                        WinKey.SetProvPINs(AESProv);
                                    }
                                }
                                KeySpec = ProvDescr.dwKeySpec;
                                if ((KeySpec == 2)) {
                                    AltKeySpec = 1;
                                }
                                else {
                                    AltKeySpec = 2;
                                }
                            }
                            else if ((SBCryptoProvWin32.__Global.CNGCryptoProviderHandleManager().OpenCNGStorageProvider(ref ProvCtx, ProvDescr.pwszProvName, 0) == 0)) {
                                if ((SBWinCrypt.__Global.NCryptOpenKey(ProvCtx, ref CNGKeyHandle, ProvDescr.pwszContainerName, 0, ProvDescr.dwFlags) == 0)) {
                                    WinKey.SetProvPINs(ProvCtx);
                                    IsCNG = true;
                                    ReleaseProv = true;
                                }
                                else {
                                    SBCryptoProvWin32.__Global.CNGCryptoProviderHandleManager().FreeCNGStorageProvider(ProvCtx);
                                    ProvCtx = System.IntPtr.Zero;
                                }
                            }
                        }
                    }
                    finally {
                        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ProvInfo);
                    }
                }
            }
            else {
                // No certificate: the key's own context is used and ReleaseProv stays false, since
                // the key owns FProv. CryptoAPI keys start with spec 1 and fall back to 2.
                IsCNG = WinKey.IsCNGKey();
                ProvCtx = WinKey.FProv;
                if ((IsSHA2 && !IsCNG)) {
                    AESProv = WinKey.FCachedAESProv;
                    if (((AESProv == System.IntPtr.Zero) 
                                && WinKey.AcquireKeyContextAES(ref AESProv))) {
                        WinKey.FCachedAESProv = AESProv;
                    }
                }
                if (IsCNG) {
                    CNGKeyHandle = WinKey.FCNGKeyHandle;
                }
                else {
                    KeySpec = 1;
                    AltKeySpec = 2;
                }
            }
            // Without a provider context there is nothing to sign with. Any AES context is
            // released and false is returned with a message but no code.
            if ((ProvCtx == System.IntPtr.Zero)) {
                if ((AESProv != System.IntPtr.Zero)) {
                    SBWinCrypt.__Global.CryptReleaseContext(AESProv, 0);
                }
                FLastSigningError = "Failed to acquire key context";
                return Result;
            }
            try {
                System.Runtime.InteropServices.GCHandle HashPin;
                int SigSize;
                if (!IsCNG) {
                    // The hash object is created on the main context first and on the AES context
                    // only if that fails for a SHA-2 hash.
                    bool HashCreated = (SBWinCrypt.__Global.CryptCreateHash(ProvCtx, HashAlg, System.IntPtr.Zero, 0, ref Hash) != 0);
                    if ((!HashCreated && IsSHA2 && (AESProv != System.IntPtr.Zero))) {
                        HashCreated = (SBWinCrypt.__Global.CryptCreateHash(AESProv, HashAlg, System.IntPtr.Zero, 0, ref Hash) != 0);
                    }
                    if (HashCreated) {
                        HashPin = System.Runtime.InteropServices.GCHandle.Alloc(ActBuf, System.Runtime.InteropServices.GCHandleType.Pinned);
                        try {
                            // Parameter 2 hands the precomputed digest in ActBuf to the hash
                            // object, so no data is hashed here.
                            if ((SBWinCrypt.__Global.CryptSetHashParam(Hash, 2, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(ActBuf, 0), 0) != 0)) {
                                // SigSize keeps the caller's capacity, because TrySignHash
                                // overwrites OutSize and the retry needs the original value.
                                SigSize = OutSize;
                                Result = this.TrySignHash(Context, Hash, KeySpec, ref OutBuffer, OutStartIndex, ref OutSize);
                                bool TryAlternative;
                                // A retry is only considered after a native failure, where OutSize
                                // is 0 rather than a needed size. Error code 1223 rules it out,
                                // and the option must also allow it.
                                if ((!Result && (OutSize == 0))) {
                                    TryAlternative = (FLastSigningErrorCode != 1223);
                                }
                                else {
                                    TryAlternative = false;
                                }
                                if ((TryAlternative && WinOptions.FTryAlternativeKeySpecOnFailure)) {
                                    OutSize = SigSize;
                                    Result = this.TrySignHash(Context, Hash, AltKeySpec, ref OutBuffer, OutStartIndex, ref OutSize);
                                }
                            }
                        }
                        finally {
                            HashPin.Free();
                        }
                        // The hash object is destroyed after signing whether or not signing
                        // succeeded.
                        SBWinCrypt.__Global.CryptDestroyHash(Hash);
                    }
                    else {
                        FLastSigningErrorCode = ((uint)(System.Runtime.InteropServices.Marshal.GetLastWin32Error()));
                        FLastSigningError = string.Format("Win32 error: {0}", FLastSigningErrorCode);
                    }
                }
                else {
                    uint PadFlags;
                    // Padding flags for NCryptSignHash: 2 for algorithm 29697 with a prefix, 1 for
                    // 29697 without one, and 0 for other algorithms. Only flag 2 builds a
                    // padding-info structure.
                    if ((WinCtx.Algorithm == 29697)) {
                        if (WinCtx.FUseAlgorithmPrefix) {
                            PadFlags = 2;
                        }
                        else {
                            PadFlags = 1;
                        }
                    }
                    else {
                        PadFlags = 0;
                    }
                    System.IntPtr pPaddingInfoPtr;
                    if ((PadFlags == 2)) {
                        padInf = default(SBWinCrypt.BCRYPT_PKCS1_PADDING_INFO);
                        pPaddingInfo = padInf;
                        // The hash name is copied into CoTaskMem and the structure into HGlobal,
                        // because the native call needs stable pointers. Both are freed in the
                        // outer finally.
                        pPaddingInfo.pszAlgId = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(HashAlgName);
                        pPaddingInfoPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(pPaddingInfo));
                        System.Runtime.InteropServices.Marshal.StructureToPtr(pPaddingInfo, pPaddingInfoPtr, false);
                    }
                    else {
                        pPaddingInfoPtr = System.IntPtr.Zero;
                    }
                    int ActLen = ((ActBuf != null) ? ActBuf.Length : 0);
                    uint Res;
                    try {
                        HashPin = System.Runtime.InteropServices.GCHandle.Alloc(ActBuf, System.Runtime.InteropServices.GCHandleType.Pinned);
                        try {
                            System.IntPtr OutPtr;
                            // A null OutBuffer gives a null output pointer, so the native calls
                            // only report the size.
                            if ((OutBuffer == null)) {
                                OutPtr = System.IntPtr.Zero;
                            }
                            else {
                                OutPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(OutSize);
                            }
                            try {
                                // Four longs make 32 bytes, the same as the HGlobal block. The
                                // native call writes the result length at its start, and
                                // SizeArr[0] reads it back.
                                SBUtils.__Global.SetLength(ref SizeArr, 4);
                                System.IntPtr SizePtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(32);
                                try {
                                    System.Runtime.InteropServices.Marshal.Copy(SizeArr, 0, SizePtr, ((SizeArr != null) ? SizeArr.Length : 0));
                                    // The first call runs without an output buffer to learn the
                                    // signature length. SigSize becomes the smaller of that length
                                    // and OutSize, so 256 against a capacity of 512 gives 256, and
                                    // 256 against 100 gives 100.
                                    SBWinCrypt.__Global.NCryptSignHash(CNGKeyHandle, pPaddingInfoPtr, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(ActBuf, 0), ((uint)(ActLen)), System.IntPtr.Zero, 0, SizePtr, PadFlags);
                                    System.Runtime.InteropServices.Marshal.Copy(SizePtr, SizeArr, 0, 4);
                                    if ((SizeArr[0] < OutSize)) {
                                        SigSize = ((int)(SizeArr[0]));
                                    }
                                    else {
                                        SigSize = OutSize;
                                    }
                                    // The second call writes the signature into OutPtr, and the
                                    // length it reports replaces SigSize.
                                    Res = SBWinCrypt.__Global.NCryptSignHash(CNGKeyHandle, pPaddingInfoPtr, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(ActBuf, 0), ((uint)(ActLen)), OutPtr, ((uint)(SigSize)), SizePtr, PadFlags);
                                    System.Runtime.InteropServices.Marshal.Copy(SizePtr, SizeArr, 0, ((SizeArr != null) ? SizeArr.Length : 0));
                                    SigSize = ((int)(SizeArr[0]));
                                }
                                finally {
                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(SizePtr);
                                }
                                // The signature is copied from unmanaged memory only on success
                                // and only when the caller supplied a buffer.
                                if (((Res == 0) 
                                            && (OutBuffer != null))) {
                                    System.Runtime.InteropServices.Marshal.Copy(OutPtr, OutBuffer, OutStartIndex, SigSize);
                                }
                            }
                            finally {
                                if ((OutPtr != System.IntPtr.Zero)) {
                                    System.Runtime.InteropServices.Marshal.FreeHGlobal(OutPtr);
                                }
                            }
                        }
                        finally {
                            HashPin.Free();
                        }
                    }
                    finally {
                        // pPaddingInfo.pszAlgId is set only when the padding pointer was
                        // allocated, so both are freed under the same check.
                        if ((pPaddingInfoPtr != System.IntPtr.Zero)) {
                            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pPaddingInfo.pszAlgId);
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(pPaddingInfoPtr);
                        }
                    }
                    if ((Res != 0)) {
                        FLastSigningErrorCode = Res;
                        FLastSigningError = string.Format("Win32 error: {0}", Res);
                    }
                    else {
                        // CNG returns EC signatures as two equal halves, R followed by S. Unless
                        // plain output is requested, they are DER-encoded in two passes and
                        // written back over OutBuffer. A 64-byte result gives 32-byte R at
                        // OutStartIndex and S at OutStartIndex+32.
                        if ((SBCryptoProvWin32.__Global.IsECAlgorithm(WinCtx.Algorithm) && !WinCtx.FPlainECDSA && (SigSize > 2))) {
                            int KeySize1 = (SigSize >> 1);
                            OutSize = 0;
                            this.EncodeECDSASignature(OutBuffer, OutStartIndex, KeySize1, OutBuffer, (OutStartIndex + KeySize1), KeySize1, ref Buf, 0, ref OutSize);
                            SBUtils.__Global.SetLength(ref Buf, OutSize);
                            this.EncodeECDSASignature(OutBuffer, OutStartIndex, KeySize1, OutBuffer, (OutStartIndex + KeySize1), KeySize1, ref Buf, 0, ref OutSize);
                            SBUtils.__Global.SBMove(Buf, 0, OutBuffer, OutStartIndex, OutSize);
                        }
                        else {
                            OutSize = SigSize;
                        }
                        Result = true;
                    }
                }
            }
            finally {
                // Handles acquired by this call are cached on the key only when caching is on and
                // nothing is cached yet. Otherwise they are released here, CryptoAPI and CNG each
                // in their own way. The AES context is stored when caching is on and released when
                // it is off.
                if (((WinOptions.FCacheKeyContexts && (WinKey.FCachedProv == System.IntPtr.Zero)) 
                            && ReleaseProv)) {
                    WinKey.FCachedProv = ProvCtx;
                    WinKey.FCachedKeySpec = KeySpec;
                    WinKey.FCachedAESProv = AESProv;
                    WinKey.FCachedCNGKeyHandle = CNGKeyHandle;
                }
                else {
                    if (ReleaseProv) {
                        if (!IsCNG) {
                            if ((ProvCtx != System.IntPtr.Zero)) {
                                SBWinCrypt.__Global.CryptReleaseContext(ProvCtx, 0);
                            }
                        }
                        else {
                            SBWinCrypt.__Global.NCryptFreeObject(CNGKeyHandle);
                            SBCryptoProvWin32.__Global.CNGCryptoProviderHandleManager().FreeCNGStorageProvider(ProvCtx);
                        }
                    }
                    if (WinOptions.FCacheKeyContexts) {
                        WinKey.FCachedAESProv = AESProv;
                    }
                    else if ((AESProv != System.IntPtr.Zero)) {
                        SBWinCrypt.__Global.CryptReleaseContext(AESProv, 0);
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// PSS counterpart of DecryptPKIOAEP. It exports the key, imports it into a manager-chosen
        /// provider for operation 4 (the code SignInit checks), and signs there with the input
        /// marked as a hash.
        /// </summary>
        protected internal bool SignPKIPSS(SBCryptoProv.TElCustomCryptoContext Context, byte[] Buffer, int StartIndex, int Size, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize) {
            byte[] Str = null;
            bool Result;
            Result = false;
            // Same sizing rule as DecryptPKIOAEP: a buffer below (Bits>>3)+1 bytes gets that size
            // back with false.
            int MinSize = ((((TElWin32CryptoContext)(Context)).FKey.Bits >> 3) + 1);
            if ((OutSize < MinSize)) {
                OutSize = MinSize;
                return Result;
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            if ((WinCtx.FKey.IsExportable == false)) {
                throw new EElWin32CryptoProviderError(88107, "Failed to export secret key");
            }
            SBCryptoProv.TElCPParameters MgrPars = new SBCryptoProv.TElCPParameters();
            try {
                this.SetupSigPSSContextParameters(MgrPars, WinCtx);
                SBCryptoProv.TElCustomCryptoProvider Prov = this.ReturnCryptoProviderManager().GetSuitableProvider(4, 29697, 0, WinCtx.FKey, MgrPars);
                SBCryptoProv.TElCustomCryptoKey SoftKey = Prov.CreateKey(29697, 0, null);
                try {
                    int Sz = 0;
                    // Two-pass export, first for the size and then for the bytes.
                    WinCtx.FKey.ExportSecret(ref Str, 0, ref Sz, null);
                    SBUtils.__Global.SetLength(ref Str, Sz);
                    WinCtx.FKey.ExportSecret(ref Str, 0, ref Sz, null);
                    SoftKey.ImportSecret(Str, 0, Sz, null);
                    // The Sign call takes its detached argument as true and receives the PSS
                    // parameters prepared in MgrPars.
                    Prov.Sign(29697, SoftKey, true, Buffer, StartIndex, Size, ref OutBuffer, OutStartIndex, ref OutSize, MgrPars, null, null);
                    Result = true;
                }
                finally {
                    Prov.ReleaseKey(ref SoftKey);
                }
            }
            finally {
                object TempObj;
                TempObj = MgrPars;
                SBUtils.__Global.FreeAndNil(ref TempObj);
                MgrPars = ((SBCryptoProv.TElCPParameters)(TempObj));
            }
            return Result;
        }
        
        /// <summary>
        /// Verifies SigBuffer over HashBuffer and returns 0 when the signature matches, 1 or 2 for
        /// specific native failure codes, and 3 otherwise. Other native errors on the CryptoAPI
        /// path throw. EC signatures are checked with CNG, and the others with CryptVerifySignature
        /// after being turned into CryptoAPI's byte order.
        /// </summary>
        protected internal int VerifyPKI(SBCryptoProv.TElCustomCryptoContext Context, byte[] HashBuffer, byte[] SigBuffer) {
            byte[] Str = null;
            byte[] R = null;
            byte[] S = null;
            System.IntPtr Hash;
            Hash = System.IntPtr.Zero;
            System.IntPtr hCryptKey;
            hCryptKey = System.IntPtr.Zero;
            System.IntPtr StorageProv;
            StorageProv = System.IntPtr.Zero;
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            int RetVal;
            // 3 is the result whenever no branch below sets another value.
            RetVal = 3;
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            TElWin32CryptoKey WinKey = (WinCtx.FKey as TElWin32CryptoKey);
            int SigSize;
            SigSize = ((SigBuffer != null) ? SigBuffer.Length : 0);
            bool IsCNGAlgorithm = false;
            byte[] ActBuf;
            // EC signatures use the CNG path whatever kind of key handle the key holds.
            if (SBCryptoProvWin32.__Global.IsECAlgorithm(Context.Algorithm)) {
                IsCNGAlgorithm = true;
                ActBuf = SBUtils.__Global.CloneArray(HashBuffer);
                if ((WinCtx.FPlainECDSA == false)) {
                    int RealRLen = 0;
                    int RealSLen = 0;
                    // Two-pass decode: the first call reports the lengths of R and S, the arrays
                    // are sized, and the second call fills them. Only the second result is
                    // checked.
                    SBDSA.__Global.DecodeSignature(SigBuffer, ref R, ref RealRLen, ref S, ref RealSLen);
                    SBUtils.__Global.SetLength(ref R, RealRLen);
                    SBUtils.__Global.SetLength(ref S, RealSLen);
                    if ((SBDSA.__Global.DecodeSignature(SigBuffer, ref R, ref RealRLen, ref S, ref RealSLen) == false)) {
                        throw new EElWin32CryptoProviderError("Bad signature formatting");
                    }
                    R = SBCryptoProvWin32.__Global.TrimParam(R);
                    S = SBCryptoProvWin32.__Global.TrimParam(S);
                    RealRLen = ((R != null) ? R.Length : 0);
                    RealSLen = ((S != null) ? S.Length : 0);
                    // Each half is at least the key size in bytes, ((Bits+7)>>3), and grows to fit
                    // a longer R or S. Bits 256 gives Half 32.
                    int Half = ((WinCtx.FKey.Bits + 7) >> 3);
                    if ((Half < RealRLen)) {
                        Half = RealRLen;
                    }
                    if ((Half < RealSLen)) {
                        Half = RealSLen;
                    }
                    // Str is Half+Half zero bytes with R and S each right-aligned in their half.
                    // With Half 32 and a 31-byte R, R fills Str[1..31] and Str[0] stays zero.
                    SBUtils.__Global.SetLength(ref Str, Half + Half);
                    SBUtils.__Global.FillChar(Str, ((Str != null) ? Str.Length : 0), ((byte)(0)), 0);
                    int i8 = (RealRLen
                                - 1);
                    int i9 = 0;
                    if ((i9 <= i8)) {
                        i8 = (i8 + 1);
                        do {
                            Str[(Half - RealRLen) + i9] = R[i9];
                            i9 = (i9 + 1);
                        }
                        while ((i8 != i9));
                    }
                    int i10 = (RealSLen
                                - 1);
                    int i11 = 0;
                    if ((i11 <= i10)) {
                        i10 = (i10 + 1);
                        do {
                            Str[((Half + Half) - RealSLen) + i11] = S[i11];
                            i11 = (i11 + 1);
                        }
                        while ((i10 != i11));
                    }
                }
                else {
                    Str = SBUtils.__Global.CloneArray(SigBuffer);
                }
            }
            else if ((Context.Algorithm != 29698)) {
                // Non-EC, non-29698 signatures are reversed byte for byte into CryptoAPI's
                // little-endian order.
                SBUtils.__Global.SetLength(ref Str, SigSize);
                int i12 = (SigSize - 1);
                int i13 = 0;
                if ((i13 <= i12)) {
                    i12 = (i12 + 1);
                    do {
                        Str[i13] = SigBuffer[(SigSize - i13)
                            - 1];
                        i13 = (i13 + 1);
                    }
                    while ((i12 != i13));
                }
                if ((WinCtx.FUseAlgorithmPrefix == false)) {
                    // The digest is unwrapped the same way as in SignPKI, which can also change
                    // FHashAlgorithm.
                    ActBuf = this.TryDecodeASN1EncodedHash(HashBuffer, ref WinCtx.FHashAlgorithm);
                }
                else {
                    ActBuf = SBUtils.__Global.CloneArray(HashBuffer);
                }
            }
            else {
                // Algorithm 29698 signatures are DER R/S pairs. They are decoded in two passes,
                // trimmed, and written in reverse into a zeroed 40-byte buffer: R at 0..19 and S
                // at 20..39.
                int SigSize1 = 0;
                int SigSize2 = 0;
                SBDSA.__Global.DecodeSignature(SigBuffer, ref R, ref SigSize1, ref S, ref SigSize2);
                SBUtils.__Global.SetLength(ref R, SigSize1);
                SBUtils.__Global.SetLength(ref S, SigSize2);
                if ((SBDSA.__Global.DecodeSignature(SigBuffer, ref R, ref SigSize1, ref S, ref SigSize2) == false)) {
                    throw new EElWin32CryptoProviderError(88110, "Bad signature formatting");
                }
                R = SBCryptoProvWin32.__Global.TrimParam(R);
                S = SBCryptoProvWin32.__Global.TrimParam(S);
                SBUtils.__Global.SetLength(ref Str, 40);
                SBUtils.__Global.FillChar(Str, ((Str != null) ? Str.Length : 0), ((byte)(0)), 0);
                int RLen = ((R != null) ? R.Length : 0);
                int i14 = (RLen
                            - 1);
                int i15 = 0;
                if ((i15 <= i14)) {
                    i14 = (i14 + 1);
                    do {
                        // Reversal puts the least significant byte first. A 19-byte R fills
                        // Str[0..18], and Str[19], its top byte, stays zero.
                        Str[i15] = R[(RLen - i15)
                            - 1];
                        i15 = (i15 + 1);
                    }
                    while ((i14 != i15));
                }
                int SLen = ((S != null) ? S.Length : 0);
                int i16 = (SLen
                            - 1);
                int i17 = 0;
                if ((i17 <= i16)) {
                    i16 = (i16 + 1);
                    do {
                        Str[20+i17] = S[(SLen - i17)
                            - 1];
                        i17 = (i17 + 1);
                    }
                    while ((i16 != i17));
                }
                ActBuf = SBUtils.__Global.CloneArray(HashBuffer);
            }
            uint Alg;
            // Same hash mapping as SignPKI, without the CNG names.
            switch (WinCtx.FHashAlgorithm) {
                case 28929:
                    Alg = ((uint)(32772));
                    break;
                case 28930:
                    Alg = ((uint)(32771));
                    break;
                case 28931:
                    Alg = ((uint)(32769));
                    break;
                case 28932:
                    Alg = ((uint)(32780));
                    break;
                case 28933:
                    Alg = ((uint)(32781));
                    break;
                case 28934:
                    Alg = ((uint)(32782));
                    break;
                case 28939:
                    Alg = ((uint)(32776));
                    break;
                default:
                    throw new EElWin32CryptoProviderError(88081, "Unsupported hash algorithm ({0})", WinCtx.FHashAlgorithm);
            }
            int LastError;
            LastError = 0;
            // A key with its own context uses the cached key spec when it is 1 or 2 and otherwise
            // 2. A key without one gets a public-key context from its certificate, and that
            // context is released by this method.
            System.IntPtr Prov = WinKey.FProv;
            bool ReleaseProv;
            uint PubKeySpec;
            if ((Prov != System.IntPtr.Zero)) {
                ReleaseProv = false;
                PubKeySpec = WinKey.FCachedKeySpec;
                if (((PubKeySpec != 2) 
                            && (PubKeySpec != 1))) {
                    PubKeySpec = ((uint)(2));
                }
            }
            else {
                WinKey.AcquireCertificateContextPub(ref Prov);
                PubKeySpec = WinKey.FLastPubKeySpec;
                ReleaseProv = true;
            }
            System.Runtime.InteropServices.GCHandle SigPin;
            System.Runtime.InteropServices.GCHandle DataPin;
            uint Res;
            // CryptoAPI verification needs a context, a non-CNG key and a non-EC algorithm.
            if (((Prov != System.IntPtr.Zero) 
                        && (WinKey.IsCNGKey() == false) 
                        && (IsCNGAlgorithm == false))) {
                // PubKeySpec2 is the other of 1 and 2, tried when the first spec has no key.
                uint PubKeySpec2;
                if ((PubKeySpec == 2)) {
                    PubKeySpec2 = ((uint)(1));
                }
                else {
                    PubKeySpec2 = ((uint)(2));
                }
                try {
                    if ((SBWinCrypt.__Global.CryptCreateHash(Prov, Alg, System.IntPtr.Zero, 0, ref Hash) != 0)) {
                        try {
                            DataPin = System.Runtime.InteropServices.GCHandle.Alloc(ActBuf, System.Runtime.InteropServices.GCHandleType.Pinned);
                            try {
                                // The digest is handed over with parameter 2, as in SignPKI, so
                                // CryptVerifySignature checks it without hashing any data.
                                Res = SBWinCrypt.__Global.CryptSetHashParam(Hash, 2, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(ActBuf, 0), 0);
                            }
                            finally {
                                DataPin.Free();
                            }
                            if ((Res != 0)) {
                                System.IntPtr Key = WinKey.FHandle;
                                bool HashIsSigData;
                                // A key with FHandle verifies with it. Otherwise a user key is
                                // fetched from the context, and HashIsSigData records that this
                                // handle must be destroyed afterwards.
                                if ((Key != System.IntPtr.Zero)) {
                                    HashIsSigData = false;
                                }
                                else {
                                    Key = System.IntPtr.Zero;
                                    if (((SBWinCrypt.__Global.CryptGetUserKey(Prov, PubKeySpec, ref Key) == 0) 
                                                && (SBWinCrypt.__Global.CryptGetUserKey(Prov, PubKeySpec2, ref Key) == 0))) {
                                        Key = System.IntPtr.Zero;
                                    }
                                    HashIsSigData = (Key != System.IntPtr.Zero);
                                }
                                try {
                                    SigPin = System.Runtime.InteropServices.GCHandle.Alloc(Str, System.Runtime.InteropServices.GCHandleType.Pinned);
                                    try {
                                        Res = SBWinCrypt.__Global.CryptVerifySignature(Hash, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Str, 0), ((uint)(((Str != null) ? Str.Length : 0))), Key, System.IntPtr.Zero, 0);
                                    }
                                    finally {
                                        SigPin.Free();
                                    }
                                    if ((Res != 0)) {
                                        RetVal = 0;
                                    }
                                    else {
                                        int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                        // -2146893818 is the same 32-bit value as 2148073478 in
                                        // the CNG branch, read as signed instead of unsigned, so
                                        // both paths map that status to 1.
                                        if ((Error == -2146893818)) {
                                            RetVal = 1;
                                        }
                                        else {
                                            // Other errors are kept and thrown after the finally
                                            // blocks have destroyed the hash and released the
                                            // context.
                                            LastError = Error;
                                        }
                                    }
                                }
                                finally {
                                    if (HashIsSigData) {
                                        SBWinCrypt.__Global.CryptDestroyKey(Key);
                                    }
                                }
                            }
                            else {
                                LastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                            }
                        }
                        finally {
                            SBWinCrypt.__Global.CryptDestroyHash(Hash);
                        }
                    }
                    else {
                        LastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                    }
                }
                finally {
                    if ((ReleaseProv && (Prov != System.IntPtr.Zero))) {
                        SBWinCrypt.__Global.CryptReleaseContext(Prov, 0);
                    }
                }
                if ((LastError != 0)) {
                    throw new EElWin32CryptoProviderError(88265, LastError, "Win32 error: {0}", LastError);
                }
            }
            else if (SBCryptoProvWin32.__Global.IsECAlgorithm(Context.Algorithm)) {
                // CNG path. If the key has no CNG handle, a software key storage provider is
                // opened by name and the key's public blob is imported. FreeKey and ReleaseProv
                // record what must be freed.
                bool FreeKey = false;
                ReleaseProv = false;
                try {
                    uint Status;
                    if ((WinKey.FCNGKeyHandle == System.IntPtr.Zero)) {
                        Status = SBWinCrypt.__Global.NCryptOpenStorageProvider(ref StorageProv, "Microsoft Software Key Storage Provider", 0);
                        if ((Status == 0)) {
                            ReleaseProv = true;
                            byte[] t = WinKey.SaveCNGPublicKeyBlob();
                            System.Runtime.InteropServices.GCHandle BlPin = System.Runtime.InteropServices.GCHandle.Alloc(t, System.Runtime.InteropServices.GCHandleType.Pinned);
                            try {
                                Status = SBWinCrypt.__Global.NCryptImportKey(StorageProv, System.IntPtr.Zero, "ECCPUBLICBLOB", System.IntPtr.Zero, ref hCryptKey, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(t, 0), ((uint)(((t != null) ? t.Length : 0))), 0);
                            }
                            finally {
                                BlPin.Free();
                            }
                            if ((Status == 0)) {
                                FreeKey = true;
                            }
                        }
                    }
                    else {
                        // An existing CNG handle is reused, and neither it nor the provider is
                        // freed afterwards.
                        StorageProv = Prov;
                        hCryptKey = WinKey.FCNGKeyHandle;
                        Status = 0;
                    }
                    if ((Status == 0)) {
                        SigPin = System.Runtime.InteropServices.GCHandle.Alloc(Str, System.Runtime.InteropServices.GCHandleType.Pinned);
                        try {
                            DataPin = System.Runtime.InteropServices.GCHandle.Alloc(ActBuf, System.Runtime.InteropServices.GCHandleType.Pinned);
                            try {
                                Status = SBWinCrypt.__Global.NCryptVerifySignature(hCryptKey, System.IntPtr.Zero, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(ActBuf, 0), ((uint)(((ActBuf != null) ? ActBuf.Length : 0))), System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Str, 0), ((uint)(((Str != null) ? Str.Length : 0))), 0);
                            }
                            finally {
                                DataPin.Free();
                            }
                        }
                        finally {
                            SigPin.Free();
                        }
                        // Status mapping: 0 gives 0, 2148073478 gives 1, 2148073510 gives 2, and
                        // anything else gives 3.
                        if ((Status == 0)) {
                            RetVal = 0;
                        }
                        else if ((Status == 2148073478)) {
                            RetVal = 1;
                        }
                        else if ((Status == 2148073510)) {
                            RetVal = 2;
                        }
                        else {
                            RetVal = 3;
                        }
                    }
                    else {
                        // Reached when the storage provider cannot be opened or the public blob
                        // cannot be imported.
                        throw new EElWin32CryptoProviderError("Unsupported public key format");
                    }
                }
                finally {
                    if (FreeKey) {
                        SBWinCrypt.__Global.NCryptFreeObject(hCryptKey);
                    }
                    if (ReleaseProv) {
                        SBWinCrypt.__Global.NCryptFreeObject(StorageProv);
                    }
                }
            }
            else {
                // Reached when no CryptoAPI context could be used for a non-EC algorithm,
                // including a CNG key with a non-EC algorithm.
                throw new EElWin32CryptoProviderError(88266, "Failed to acquire provider context. Provider type: {0}, name: {1}.", 0, "");
            }
            return RetVal;
        }
        
        /// <summary>
        /// Accepts a DigestInfo-like encoding: exactly one tag 48 holding a tag 48 algorithm
        /// identifier and a tag 4 value. It returns that value and stores the hash algorithm in
        /// DefHashAlgorithm. On any mismatch it returns a copy of the input and leaves
        /// DefHashAlgorithm untouched, so raw digests pass through unchanged.
        /// </summary>
        protected internal byte[] TryDecodeASN1EncodedHash(byte[] HashBuffer, ref int DefHashAlgorithm) {
            byte[] OID = null;
            byte[] Params = null;
            byte[] ResBuffer = SBUtils.__Global.CloneArray(HashBuffer);
            SBASN1Tree.TElASN1ConstrainedTag Tag = SBASN1Tree.TElASN1ConstrainedTag.CreateInstance();
            try {
                if ((Tag.LoadFromBuffer(HashBuffer) == false)) {
                    return ResBuffer;
                }
                if (((Tag.Count != 1) 
                            || (Tag.GetField(0).CheckType(48, true) == false))) {
                    return ResBuffer;
                }
                SBASN1Tree.TElASN1ConstrainedTag SubTag = SBASN1Tree.TElASN1CustomTag.op_Implicit(Tag.GetField(0));
                if (((SubTag.Count != 2) 
                            || (SubTag.GetField(0).CheckType(48, true) == false) 
                            || (SubTag.GetField(1).CheckType(4, false) == false))) {
                    return ResBuffer;
                }
                if ((SBPKCS7Utils.__Global.ProcessAlgorithmIdentifier(SubTag.GetField(0), ref OID, ref Params, false) != 0)) {
                    return ResBuffer;
                }
                // A signature-algorithm OID is reduced to its hash algorithm. 32767, the value
                // HashInit also treats as not found, leaves the caller's algorithm unchanged while
                // the digest is still unwrapped.
                int ThrIndex = SBConstants.__Global.GetAlgorithmByOID(OID, true);
                if ((SBConstants.__Global.IsHashAlgorithm(ThrIndex) == false)) {
                    ThrIndex = SBConstants.__Global.GetHashAlgorithmBySigAlgorithm(ThrIndex);
                }
                if ((ThrIndex != 32767)) {
                    DefHashAlgorithm = ThrIndex;
                }
                ResBuffer = SBASN1Tree.TElASN1CustomTag.op_Implicit(SubTag.GetField(1)).Content;
            }
            finally {
                // The parsed tree is freed in finally, on the early returns as well.
                object TempObj;
                TempObj = Tag;
                SBUtils.__Global.FreeAndNil(ref TempObj);
                Tag = ((SBASN1Tree.TElASN1ConstrainedTag)(TempObj));
            }
            return ResBuffer;
        }
        
        /// <summary>
        /// The provider manager is the one assigned to this provider, or the global default when
        /// none is assigned.
        /// </summary>
        protected internal SBCryptoProv.TElCustomCryptoProviderManager ReturnCryptoProviderManager() {
            SBCryptoProv.TElCustomCryptoProviderManager result;
            if ((this.FCryptoProviderManager != null)) {
                result = this.FCryptoProviderManager;
            }
            else {
                result = SBCryptoProvManager.__Global.DefaultCryptoProviderManager();
            }
            return result;
        }
        
        /// <summary>
        /// DER-encodes R and S into Sig[SigIndex] and always reports the full encoded length in
        /// SigSize. Bytes are copied only when that length fits the incoming SigSize, so callers
        /// pass 0 first to learn the size, as SignPKI does.
        /// </summary>
        protected internal void EncodeECDSASignature(byte[] R, int RIndex, int RSize, byte[] S, int SIndex, int SSize, ref byte[] Sig, int SigIndex, ref int SigSize) {
            byte[] ResBuf = null;
            
            byte[] PartR = null;
            byte[] PartS = null;
            try {
                PartR = SBStrUtils.__Global.Copy(R, RIndex, RSize);
                PartS = SBStrUtils.__Global.Copy(S, SIndex, SSize);
                SBUtils.__Global.SetLength(ref ResBuf, SigSize);
                int tmpSigSize = SigSize;
                // tmpSigSize keeps the caller's capacity in SigSize for the fit check after
                // encoding.
                SBDSA.__Global.EncodeSignature(PartR, PartS, ref ResBuf, ref tmpSigSize);
                if ((tmpSigSize <= SigSize)) {
                    SBUtils.__Global.SBMove(ResBuf, 0, Sig, SigIndex, tmpSigSize);
                }
                SigSize = tmpSigSize;
            }
            finally {
                // The temporary arrays are released in finally, after any error.
                SBUtils.__Global.ReleaseArray(ref PartR);
                SBUtils.__Global.ReleaseArray(ref PartS);
                SBUtils.__Global.ReleaseArray(ref ResBuf);
            }
        }
        
        /// <summary>
        /// Reverse of EncodeECDSASignature: decodes into temporary arrays and copies R and S out
        /// only when both fit their given sizes. It always reports the decoded lengths so a caller
        /// can size a second call.
        /// </summary>
        protected internal void DecodeECDSASignature(byte[] Sig, int SigIndex, int SigSize, ref byte[] R, int RIndex, ref int RSize, ref byte[] S, int SIndex, ref int SSize) {
            byte[] TempBuf = null;
            
            byte[] TempR = null;
            
            byte[] TempS = null;
            try {
                TempBuf = SBStrUtils.__Global.Copy(Sig, SigIndex, SigSize);
                SBUtils.__Global.SetLength(ref TempR, RSize);
                SBUtils.__Global.SetLength(ref TempS, SSize);
                int tmpRSize = RSize;
                int tmpSSize = SSize;
                SBDSA.__Global.DecodeSignature(TempBuf, ref TempR, ref tmpRSize, ref TempS, ref tmpSSize);
                if (((tmpRSize <= RSize) 
                            && (tmpSSize <= SSize))) {
                    SBUtils.__Global.SBMove(TempR, 0, R, RIndex, tmpRSize);
                    SBUtils.__Global.SBMove(TempS, 0, S, SIndex, tmpSSize);
                }
                RSize = tmpRSize;
                SSize = tmpSSize;
            }
            finally {
                SBUtils.__Global.ReleaseArray(ref TempR);
                SBUtils.__Global.ReleaseArray(ref TempS);
                SBUtils.__Global.ReleaseArray(ref TempBuf);
            }
        }
        
        /// <summary>
        /// Every cast of Options or FOptions to TElWin32CryptoProviderOptions in this class relies
        /// on this factory.
        /// </summary>
        protected override SBCryptoProv.TElCustomCryptoProviderOptions CreateOptions() {
            return new TElWin32CryptoProviderOptions();
        }
        
        /// <summary>
        /// Allocates the lists and the lock and sets the defaults, then builds FProviderInfos.
        /// RefreshProviderInfos must come last because it needs the list and the options.
        /// </summary>
        public override void Init() {
            this.FKeys = new System.Collections.ArrayList();
            this.FContexts = new System.Collections.ArrayList();
            this.FLock = new SBSharedResource.TElSharedResource();
            this.FTryEnhancedCryptoProvider = true;
            this.FNativeSizeCalculation = false;
            this.FWindowHandle = 0;
            this.FProviderInfos = new System.Collections.ArrayList();
            this.FLastSigningError = "";
            this.FLastSigningErrorCode = 0;
            this.RefreshProviderInfos();
        }
        
        /// <summary>
        /// The three Clear calls run first because ClearKeys and ClearContexts still take FLock.
        /// Only then are the lists and the lock freed and set to null.
        /// </summary>
        public override void Deinit() {
            this.ClearKeys();
            this.ClearContexts();
            this.ClearProviderInfos();
            object TempObj;
            TempObj = FKeys;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            this.FKeys = ((System.Collections.ArrayList)(TempObj));
            TempObj = FContexts;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            this.FContexts = ((System.Collections.ArrayList)(TempObj));
            TempObj = FLock;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            this.FLock = ((SBSharedResource.TElSharedResource)(TempObj));
            TempObj = FProviderInfos;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            this.FProviderInfos = ((System.Collections.ArrayList)(TempObj));
        }
        
        /// <summary>
        /// Registers this provider type as the default through its singleton metaclass.
        /// </summary>
        public static void SetAsDefault() {
            TElWin32CryptoProvider.MetaClass.fInstance.SetAsDefault();
        }
        
        /// <summary>
        /// Decides whether any enabled provider info supports an algorithm. The algorithm is
        /// normalised, the option switches for the symmetric, hash/MAC and public-key families are
        /// applied, HMACs are reduced to their hash, and symmetric algorithms are limited to modes
        /// 0, 1 and 2. In FIPS mode non-compliant providers are skipped, and the scan stops at the
        /// first hit.
        /// </summary>
        public override bool IsAlgorithmSupported(int Algorithm, int Mode) {
            Algorithm = SBConstants.__Global.NormalizeAlgorithmConstant(Algorithm);
            TElWin32CryptoProviderOptions WinOptions = (FOptions as TElWin32CryptoProviderOptions);
            if ((((SBConstants.__Global.IsSymmetricKeyAlgorithm(Algorithm) 
                        && (WinOptions.FUseForSymmetricKeyOperations == false)) 
                        || ((SBConstants.__Global.IsHashAlgorithm(Algorithm) 
                            || SBConstants.__Global.IsMACAlgorithm(Algorithm)) 
                        && (WinOptions.FUseForHashingOperations == false))) 
                        || (SBConstants.__Global.IsPublicKeyAlgorithm(Algorithm) 
                        && (WinOptions.FUseForPublicKeyOperations == false)))) {
                return false;
            }
            bool Result = false;
            bool IsHMAC;
            bool SHA1;
            if (SBConstants.__Global.IsMACAlgorithm(Algorithm)) {
                IsHMAC = true;
                // SHA1 marks the HMAC constant 29448 itself, which has a shortcut below.
                SHA1 = (Algorithm == 29448);
                Algorithm = SBConstants.__Global.GetHashAlgorithmByHMACAlgorithm(Algorithm);
            }
            else {
                IsHMAC = false;
                SHA1 = false;
            }
            if ((SBConstants.__Global.IsSymmetricKeyAlgorithm(Algorithm) 
                        && (((Mode != 0) 
                            && (Mode != 2) 
                        && (Mode != 1))))) {
                return Result;
            }
            // For algorithm 28706 any symmetric algorithm listed by a provider counts as support.
            bool CanUseRC2_5 = (Algorithm == 28706);
            int ThrIndex = (FProviderInfos.Count - 1);
            int TypIndex = 0;
            if ((TypIndex <= ThrIndex)) {
                ThrIndex = (ThrIndex + 1);
                do {
                    TElWin32ProviderInfo ProvInfo = ((TElWin32ProviderInfo)(FProviderInfos[TypIndex]));
                    // An empty branch: a non-compliant provider in FIPS mode is passed over and
                    // the loop moves on.
                    if ((WinOptions.FFIPSMode && (ProvInfo.FFIPSCompliant == false))) {
                    }
                    else if (((IsHMAC && SHA1) 
                                && ProvInfo.IsAlgorithmSupported(29448, 0, 0, WinOptions.FFIPSMode))) {
                        Result = true;
                        break;
                    }
                    else {
                        int ThrIndex1 = (ProvInfo.FSupportedAlgorithms.Count - 1);
                        int TypIndex1 = 0;
                        if ((TypIndex1 <= ThrIndex1)) {
                            ThrIndex1 = (ThrIndex1 + 1);
                            do {
                                TElWin32AlgorithmInfo AlgInfo = ((TElWin32AlgorithmInfo)(ProvInfo.FSupportedAlgorithms[TypIndex1]));
                                // A match needs the same algorithm. For an HMAC the provider must
                                // also support 29448, and in FIPS mode the algorithm entry itself
                                // must be compliant.
                                if ((((AlgInfo.FAlgorithm == Algorithm) 
                                            && (IsHMAC ? ProvInfo.IsAlgorithmSupported(29448, 0, 0, WinOptions.FFIPSMode) : true)) 
                                            && (WinOptions.FFIPSMode ? AlgInfo.FFIPSCompliant : true))) {
                                    Result = true;
                                    break;
                                }
                                if ((CanUseRC2_5 
                                            && SBConstants.__Global.IsSymmetricKeyAlgorithm(AlgInfo.FAlgorithm))) {
                                    Result = true;
                                    break;
                                }
                                TypIndex1 = (TypIndex1 + 1);
                            }
                            while ((ThrIndex1 != TypIndex1));
                        }
                        // The inner break only leaves the algorithm loop, so this check leaves the
                        // provider loop too.
                        if ((Result == true)) {
                            break;
                        }
                    }
                    TypIndex = (TypIndex + 1);
                }
                while ((ThrIndex != TypIndex));
            }
            return Result;
        }
        
        public override bool IsAlgorithmSupported(byte[] AlgOID, byte[] AlgParams, int Mode) {
            // The OID is turned into a constant with the strict lookup, and AlgParams are not
            // used.
            return IsAlgorithmSupported(SBConstants.__Global.GetAlgorithmByOID(AlgOID, true), Mode);
        }
        
        /// <summary>
        /// Decides whether some provider info supports an operation. The same family switches apply
        /// without normalising, public-key operations 1, 5 and 6 also need
        /// FUseForNonPrivateOperations, and FIPS mode skips non-compliant providers. A non-null key
        /// must be a TElWin32CryptoKey unless the algorithm is a MAC.
        /// </summary>
        public override bool IsOperationSupported(int Operation, int Algorithm, int Mode, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params) {
            TElWin32CryptoProviderOptions WinOptions = (FOptions as TElWin32CryptoProviderOptions);
            if ((((SBConstants.__Global.IsSymmetricKeyAlgorithm(Algorithm) 
                            && (WinOptions.FUseForSymmetricKeyOperations == false)) 
                            || ((SBConstants.__Global.IsHashAlgorithm(Algorithm) 
                                || SBConstants.__Global.IsMACAlgorithm(Algorithm)) 
                                && (WinOptions.FUseForHashingOperations == false))) 
                            || (SBConstants.__Global.IsPublicKeyAlgorithm(Algorithm) 
                            && (WinOptions.FUseForPublicKeyOperations == false)))) {
                return false;
            }
            if (((SBConstants.__Global.IsPublicKeyAlgorithm(Algorithm) 
                            && (((Operation == 1) 
                                || (Operation == 5) 
                            || (Operation == 6)))) 
                            && (WinOptions.FUseForNonPrivateOperations == false))) {
                return false;
            }
            bool Result = false;
            int ThrIndex = (FProviderInfos.Count - 1);
            int TypIndex = 0;
            if ((TypIndex <= ThrIndex)) {
                ThrIndex = (ThrIndex + 1);
                do {
                    if ((WinOptions.FFIPSMode && (((TElWin32ProviderInfo)(FProviderInfos[TypIndex])).FFIPSCompliant == false))) {
                    }
                    else if ((Operation == 11)) {
                        if ((((TElWin32ProviderInfo)(FProviderInfos[TypIndex])).IsAlgorithmSupported(Algorithm, Mode, 0, WinOptions.FFIPSMode) == true)) {
                            Result = true;
                            return Result;
                        }
                    }
                    else if ((((TElWin32ProviderInfo)(FProviderInfos[TypIndex])).IsAlgorithmSupported(Algorithm, Mode, Operation, WinOptions.FFIPSMode) == true)) {
                        Result = true;
                        break;
                    }
                    TypIndex = (TypIndex + 1);
                }
                while ((ThrIndex != TypIndex));
            }
            // A foreign key class fails here even when a provider supports the operation, so
            // callers fall back to another provider.
            return Result && ((Key == null || (Key is TElWin32CryptoKey)) || SBConstants.__Global.IsMACAlgorithm(Algorithm));
        }
        
        public override bool IsOperationSupported(int Operation, byte[] AlgOID, byte[] AlgParams, int Mode, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params) {
            // This overload always passes mode 0, whatever Mode the caller gives.
            return IsOperationSupported(Operation, SBConstants.__Global.GetAlgorithmByOID(AlgOID, true), 0, Key, Params);
        }
        
        /// <summary>
        /// Supported algorithms answer the default key size, block size or digest size from the
        /// first provider with matching algorithm info. Any other property ID returns an empty
        /// array. Unsupported algorithms are handed to the manager.
        /// </summary>
        public override byte[] GetAlgorithmProperty(int Algorithm, int Mode, byte[] PropID) {
            if (IsAlgorithmSupported(Algorithm, Mode)) {
                byte[] Res = SBUtils.__Global.EmptyArray();
                if ((SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_DEFAULT_KEY_SIZE) 
                            || (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_BLOCK_SIZE) 
                            || SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_DIGEST_SIZE)))) {
                    int ThrIndex = (FProviderInfos.Count - 1);
                    int TypIndex = 0;
                    if ((TypIndex <= ThrIndex)) {
                        ThrIndex = (ThrIndex + 1);
                        do {
                            TElWin32AlgorithmInfo pinfo = ((TElWin32ProviderInfo)(FProviderInfos[TypIndex])).GetAlgorithmInfo(Algorithm, Mode, 0, false, 0);
                            if ((pinfo != null)) {
                                if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_DEFAULT_KEY_SIZE)) {
                                    Res = SBCryptoProvUtils.__Global.GetBufferFromInteger(pinfo.FDefaultKeySize);
                                }
                                else if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_BLOCK_SIZE)) {
                                    Res = SBCryptoProvUtils.__Global.GetBufferFromInteger(pinfo.FDefaultBlockSize);
                                }
                                else if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_DIGEST_SIZE)) {
                                    Res = SBCryptoProvUtils.__Global.GetBufferFromInteger(pinfo.FBits);
                                }
                                // The first provider with info for the algorithm ends the search,
                                // even if the property ID matched none of the three branches.
                                break;
                            }
                            TypIndex = (TypIndex + 1);
                        }
                        while ((ThrIndex != TypIndex));
                    }
                }
                return Res;
            }
            else {
                return ReturnCryptoProviderManager().GetAlgorithmProperty(Algorithm, Mode, PropID);
            }
        }
        
        /// <summary>
        /// OID overload. Unlike the constant version it answers only key size and block size, and
        /// it resolves the algorithm with the non-strict lookup.
        /// </summary>
        public override byte[] GetAlgorithmProperty(byte[] AlgOID, byte[] AlgParams, int Mode, byte[] PropID) {
            if (IsAlgorithmSupported(AlgOID, AlgParams, Mode)) {
                byte[] Res = SBUtils.__Global.EmptyArray();
                if ((SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_DEFAULT_KEY_SIZE) 
                            || SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_BLOCK_SIZE))) {
                    int Alg = SBConstants.__Global.GetAlgorithmByOID(AlgOID, false);
                    int ThrIndex = (FProviderInfos.Count - 1);
                    int TypIndex = 0;
                    if ((TypIndex <= ThrIndex)) {
                        ThrIndex = (ThrIndex + 1);
                        do {
                            TElWin32AlgorithmInfo pinfo = ((TElWin32ProviderInfo)(FProviderInfos[TypIndex])).GetAlgorithmInfo(Alg, Mode, 0, false, 0);
                            if ((pinfo != null)) {
                                if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_DEFAULT_KEY_SIZE)) {
                                    Res = SBCryptoProvUtils.__Global.GetBufferFromInteger(pinfo.FDefaultKeySize);
                                }
                                else if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_ALGPROP_BLOCK_SIZE)) {
                                    Res = SBCryptoProvUtils.__Global.GetBufferFromInteger(pinfo.FDefaultBlockSize);
                                }
                                break;
                            }
                            TypIndex = (TypIndex + 1);
                        }
                        while ((ThrIndex != TypIndex));
                    }
                }
                return Res;
            }
            else {
                return ReturnCryptoProviderManager().GetAlgorithmProperty(AlgOID, AlgParams, Mode, PropID);
            }
        }
        
        /// <summary>
        /// Class 3 is reported for anything supported in mode 0. Other algorithms are classified by
        /// the manager.
        /// </summary>
        public override int GetAlgorithmClass(int Algorithm) {
            if (IsAlgorithmSupported(Algorithm, 0)) {
                return 3;
            }
            else {
                return ReturnCryptoProviderManager().GetAlgorithmClass(Algorithm);
            }
        }
        
        public override int GetAlgorithmClass(byte[] AlgOID, byte[] AlgParams) {
            if (IsAlgorithmSupported(AlgOID, AlgParams, 0)) {
                return 3;
            }
            else {
                return ReturnCryptoProviderManager().GetAlgorithmClass(AlgOID, AlgParams);
            }
        }
        
        /// <summary>
        /// Creates the global instance on first use and registers it once. Later calls return the
        /// same object.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoProvider GetDefaultInstance() {
            if ((SBCryptoProvWin32.__Global.Win32CryptoProv == null)) {
                SBCryptoProvWin32.__Global.Win32CryptoProv = new TElWin32CryptoProvider();
                SBUtils.__Global.RegisterGlobalObject(SBCryptoProvWin32.__Global.Win32CryptoProv);
            }
            return SBCryptoProvWin32.__Global.Win32CryptoProv;
        }
        
        /// <summary>
        /// Creates an empty key bound to this provider after the support check, and stores it when
        /// StoreKeys is set. Unsupported algorithms throw and no key is created.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoKey CreateKey(int Algorithm, int Mode, SBCryptoProv.TElCPParameters Params = null) {
            SBCryptoProv.TElCustomCryptoKey Result;
            if (this.IsAlgorithmSupported(Algorithm, Mode)) {
                Result = new TElWin32CryptoKey(this);
                ((TElWin32CryptoKey)(Result)).FAlgorithm = Algorithm;
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FKeys.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88081, "Unsupported algorithm ({0})", Algorithm);
            }
            return Result;
        }
        
        /// <summary>
        /// OID overload. Support is checked in mode 0 with the strict lookup, the key's algorithm
        /// is set with the non-strict lookup, and the error message shows the OID as text.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoKey CreateKey(byte[] AlgOID, byte[] AlgParams, SBCryptoProv.TElCPParameters Params = null) {
            SBCryptoProv.TElCustomCryptoKey Result;
            if (this.IsAlgorithmSupported(AlgOID, AlgParams, 0)) {
                Result = new TElWin32CryptoKey(this);
                ((TElWin32CryptoKey)(Result)).FAlgorithm = SBConstants.__Global.GetAlgorithmByOID(AlgOID, false);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FKeys.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88081, "Unsupported algorithm ({0})", SBStrUtils.__Global.OIDToStr(AlgOID));
            }
            return Result;
        }
        
        /// <summary>
        /// Clones only keys this provider owns. The IndexOf check keeps one object from being
        /// listed twice when StoreKeys is set.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoKey CloneKey(SBCryptoProv.TElCustomCryptoKey Key) {
            if ((this.OwnsObject(Key) == false)) {
                throw new EElWin32CryptoProviderError(88070, "Invalid key material");
            }
            SBCryptoProv.TElCustomCryptoKey Result = Key.Clone(null);
            if (this.FOptions.StoreKeys) {
                this.FLock.WaitToWrite();
                try {
                    if ((this.FKeys.IndexOf(Result) < 0)) {
                        this.FKeys.Add(Result);
                    }
                }
                finally {
                    this.FLock.Done();
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Removes an owned key from FKeys under the lock, then disposes it outside the lock and
        /// sets the caller's reference to null. Keys this provider does not own are left untouched,
        /// without an error.
        /// </summary>
        public override void ReleaseKey(ref SBCryptoProv.TElCustomCryptoKey Key) {
            if ((this.OwnsObject(Key) == true)) {
                this.FLock.WaitToWrite();
                int i18;
                try {
                    i18 = this.FKeys.IndexOf(Key);
                    if ((i18 >= 0)) {
                        this.FKeys.RemoveAt(i18);
                    }
                }
                finally {
                    this.FLock.Done();
                }
                // Only this provider's key class needs the extra SecurityCriticalDispose before
                // FreeAndNil.
                if ((Key is TElWin32CryptoKey)) {
                    ((TElWin32CryptoKey)(Key)).SecurityCriticalDispose();
                }
                object TempObj;
                TempObj = Key;
                SBUtils.__Global.FreeAndNil(ref TempObj);
                Key = ((SBCryptoProv.TElCustomCryptoKey)(TempObj));
            }
        }
        
        public override void DeleteKey(ref SBCryptoProv.TElCustomCryptoKey Key) {
            throw new EElWin32CryptoProviderError(88066, "Feature not available");
        }
        
        /// <summary>
        /// Unwraps an encrypted symmetric key with the private key of a certificate-bound
        /// TElWin32CryptoKey. It builds a key blob, imports it with CryptImportKey, and returns a
        /// new key that owns the imported handle and the provider context. Failures throw, so null
        /// is never returned.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoKey DecryptKey(byte[] EncKey, int EncKeyStartIndex, int EncKeySize, byte[] EncKeyAlgOID, byte[] EncKeyAlgParams, SBCryptoProv.TElCustomCryptoKey Key, byte[] KeyAlgOID, byte[] KeyAlgParams, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            System.IntPtr UserKey;
            UserKey = System.IntPtr.Zero;
            byte[] TreatedKey = null;
            System.IntPtr KeyHandle;
            KeyHandle = System.IntPtr.Zero;
            int Len = 0;
            byte[] IV = null;
            if ((Key is TElWin32CryptoKey) == false) {
                throw new EElWin32CryptoProviderError(88070, "Unsupported key material");
            }
            TElWin32CryptoKey WinKey = ((TElWin32CryptoKey)(Key));
            System.IntPtr CtxData = WinKey.FCertContext;
            uint Status = 0;
            SBCryptoProv.TElCustomCryptoKey Result = null;
            uint KeySpec = 0;
            System.IntPtr Prov = System.IntPtr.Zero;
            System.IntPtr ObtainedCtx = System.IntPtr.Zero;
            // ObtainCertificateContext gives the provider context and the default key spec.
            // Caching on the key decides whether the context is shared.
            if (WinKey.ObtainCertificateContext(ref Prov, ref KeySpec, ref ObtainedCtx, false, WinKey.IsContextCachingEnabled())) {
                try {
                    uint PropLen = 4;
                    uint PropValue = 0;
                    // GCHandle.Alloc boxes the uint, so the native call writes into the box and
                    // the value has to be read back from Target, not from PropValue.
                    System.Runtime.InteropServices.GCHandle PropPin = System.Runtime.InteropServices.GCHandle.Alloc(PropValue, System.Runtime.InteropServices.GCHandleType.Pinned);
                    uint PropRes = SBWinCrypt.__Global.CertGetCertificateContextProperty(CtxData, 6, PropPin.AddrOfPinnedObject(), ref PropLen);
                    if ((PropRes != 0)) {
                        PropValue = ((uint)(PropPin.Target));
                    }
                    else {
                        // Without property 6 on the certificate, the key spec from
                        // ObtainCertificateContext is used.
                        PropValue = KeySpec;
                    }
                    PropPin.Free();
                    if ((SBWinCrypt.__Global.CryptGetUserKey(Prov, PropValue, ref UserKey) != 0)) {
                        try {
                            byte[] KeyAlgId = this.GetCALGIdByOID(SBConstants.__Global.GetOIDByAlgorithm(WinKey.Algorithm));
                            byte[] EncKeyAlgId = this.GetCALGIdByOID(EncKeyAlgOID);
                            SBUtils.__Global.SetLength(ref TreatedKey, EncKeySize);
                            int i24 = (EncKeySize - 1);
                            int i25 = 0;
                            if ((i25 <= i24)) {
                                i24 = (i24 + 1);
                                do {
                                    // The encrypted key is reversed into little-endian order, as
                                    // CryptImportKey expects for the blob body.
                                    TreatedKey[i25] = EncKey[((EncKeyStartIndex + EncKeySize) - i25) - 1];
                                    i25 = (i25 + 1);
                                }
                                while ((i24 != i25));
                            }
                            // Blob layout: the fixed header bytes, the ID for EncKeyAlgOID (also
                            // the algorithm of the returned key), the ID of the certificate key's
                            // algorithm, then the reversed encrypted key.
                            byte[] KeyBlob = SBUtils.__Global.SBConcatMultipleArrays(new byte[][] {
                                        ((byte[])(SBCryptoProvWin32.__Global.BLOB_ID_AND_RESERVED)),
                                        EncKeyAlgId,
                                        KeyAlgId,
                                        TreatedKey});
                            System.Runtime.InteropServices.GCHandle BlobPin = System.Runtime.InteropServices.GCHandle.Alloc(KeyBlob, System.Runtime.InteropServices.GCHandleType.Pinned);
                            try {
                                Status = SBWinCrypt.__Global.CryptImportKey(Prov, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(KeyBlob, 0), ((uint)(((KeyBlob != null) ? KeyBlob.Length : 0))), UserKey, 16, ref KeyHandle);
                            }
                            finally {
                                BlobPin.Free();
                            }
                            if ((Status == 0)) {
                                throw new EElWin32CryptoProviderError("Key decryption failed");
                            }
                            // Len and IV come from the algorithm parameters. Len is used only as
                            // the RC2 effective key length.
                            SBCryptoProvUtils.__Global.ExtractSymmetricCipherParams(EncKeyAlgOID, EncKeyAlgParams, ref Len, ref IV);
                            SBCryptoProv.TElCPParameters KeyParams = new SBCryptoProv.TElCPParameters();
                            TElWin32CryptoKey NewKey;
                            try {
                                if (SBUtils.__Global.CompareContent(EncKeyAlgOID, SBConstants.__Global.SB_OID_RC2_CBC)) {
                                    KeyParams.Add(((byte[])(SBCryptoProv.__Global.SB_KEYPROP_EFFECTIVE_KEY_LENGTH)), SBCryptoProvUtils.__Global.GetBufferFromInteger(Len), 0);
                                }
                                // InternalCreateKey skips the support check, and the new key takes
                                // over the imported handle and the context with FReleaseProv set.
                                // The IV is attached for every algorithm except RC4.
                                NewKey = (this.InternalCreateKey(EncKeyAlgOID, EncKeyAlgParams, KeyParams) as TElWin32CryptoKey);
                                NewKey.FCertContext = System.IntPtr.Zero;
                                NewKey.FHandle = KeyHandle;
                                NewKey.FProv = Prov;
                                NewKey.FReleaseProv = true;
                                if ((SBUtils.__Global.CompareContent(EncKeyAlgOID, SBConstants.__Global.SB_OID_RC4) == false)) {
                                    NewKey.IV = IV;
                                }
                            }
                            finally {
                                object TempObj;
                                TempObj = KeyParams;
                                SBUtils.__Global.FreeAndNil(ref TempObj);
                                KeyParams = ((SBCryptoProv.TElCPParameters)(TempObj));
                            }
                            Result = NewKey;
                        }
                        finally {
                            // The unwrapping key handle is needed only for the import and is
                            // destroyed whatever the outcome.
                            SBWinCrypt.__Global.CryptDestroyKey(UserKey);
                        }
                    }
                }
                finally {
                    // Status stays 0 when the user key or the import failed, and then the context
                    // is released here. After a successful import the new key owns it.
                    if (((Status == 0) 
                                && (Prov != System.IntPtr.Zero))) {
                        SBWinCrypt.__Global.CryptReleaseContext(Prov, 0);
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError("Key decryption failed");
            }
            return Result;
        }
        
        /// <summary>
        /// Starts symmetric or public-key encryption. After the support check, the first provider
        /// info with algorithm info for this algorithm, mode, operation and key size supplies a
        /// provider handle. AcquireKeyObject then binds the key to that provider before the context
        /// is created.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoContext EncryptInit(int Algorithm, int Mode, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(1, Algorithm, Mode, Key, Params)) {
                if ((Key is TElWin32CryptoKey) == false) {
                    throw new EElWin32CryptoProviderError(88070, "Unsupported key material");
                }
                System.IntPtr Prov;
                Prov = System.IntPtr.Zero;
                TElWin32AlgorithmInfo AlgInfo;
                AlgInfo = null;
                int Bits;
                // Key size matters only when choosing a provider for symmetric algorithms. Other
                // algorithms pass 0.
                if (SBConstants.__Global.IsSymmetricKeyAlgorithm(Algorithm)) {
                    Bits = Key.Bits;
                }
                else {
                    Bits = 0;
                }
                int ThrIndex2 = (this.FProviderInfos.Count - 1);
                int TypIndex2 = 0;
                if ((TypIndex2 <= ThrIndex2)) {
                    ThrIndex2 = (ThrIndex2 + 1);
                    do {
                        AlgInfo = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex2])).GetAlgorithmInfo(Algorithm, Mode, 1, ((TElWin32CryptoProviderOptions)(this.Options)).FFIPSMode, Bits);
                        if ((AlgInfo != null)) {
                            Prov = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex2])).FProvHandle;
                            break;
                        }
                        TypIndex2 = (TypIndex2 + 1);
                    }
                    while ((ThrIndex2 != TypIndex2));
                }
                // Support in general is not enough: if no single provider matches with these exact
                // arguments, the call throws.
                if ((Prov == System.IntPtr.Zero)) {
                    throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
                }
                ((TElWin32CryptoKey)(Key)).AcquireKeyObject(AlgInfo, Mode, Prov);
                Result = new TElWin32CryptoContext(Algorithm, Mode, Key, TSBWin32CryptoContextOperation.ccoEncrypt, this, Params);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FContexts.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        public override SBCryptoProv.TElCustomCryptoContext EncryptInit(byte[] AlgOID, byte[] AlgParams, int Mode, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            // Strict OID lookup, then the constant overload.
            return EncryptInit(SBConstants.__Global.GetAlgorithmByOID(AlgOID, true), Mode, Key, Params, ProgressFunc, ProgressData);
        }
        
        /// <summary>
        /// Decryption counterpart of EncryptInit. The support check uses operation 2, while the
        /// provider lookup passes operation 1 to GetAlgorithmInfo as EncryptInit does.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoContext DecryptInit(int Algorithm, int Mode, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(2, Algorithm, Mode, Key, Params)) {
                if ((Key is TElWin32CryptoKey) == false) {
                    throw new EElWin32CryptoProviderError(88070, "Unsupported key material");
                }
                System.IntPtr Prov;
                Prov = System.IntPtr.Zero;
                TElWin32AlgorithmInfo AlgInfo;
                AlgInfo = null;
                int Bits;
                if (SBConstants.__Global.IsSymmetricKeyAlgorithm(Algorithm)) {
                    Bits = Key.Bits;
                }
                else {
                    Bits = 0;
                }
                int ThrIndex3 = (this.FProviderInfos.Count - 1);
                int TypIndex3 = 0;
                if ((TypIndex3 <= ThrIndex3)) {
                    ThrIndex3 = (ThrIndex3 + 1);
                    do {
                        AlgInfo = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex3])).GetAlgorithmInfo(Algorithm, Mode, 1, ((TElWin32CryptoProviderOptions)(this.Options)).FFIPSMode, Bits);
                        if ((AlgInfo != null)) {
                            Prov = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex3])).FProvHandle;
                            break;
                        }
                        TypIndex3 = (TypIndex3 + 1);
                    }
                    while ((ThrIndex3 != TypIndex3));
                }
                if ((Prov == System.IntPtr.Zero)) {
                    throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
                }
                ((TElWin32CryptoKey)(Key)).AcquireKeyObject(AlgInfo, Mode, Prov);
                Result = new TElWin32CryptoContext(Algorithm, Mode, Key, TSBWin32CryptoContextOperation.ccoDecrypt, this, Params);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FContexts.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        /// <summary>
        /// OID overload done in place rather than delegated. It uses the non-strict lookup for the
        /// provider search and the OID constructor of the context.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoContext DecryptInit(byte[] AlgOID, byte[] AlgParams, int Mode, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(2, AlgOID, AlgParams, Mode, Key, Params)) {
                if ((Key is TElWin32CryptoKey) == false) {
                    throw new EElWin32CryptoProviderError(88070, "Unsupported key material");
                }
                System.IntPtr Prov;
                Prov = System.IntPtr.Zero;
                TElWin32AlgorithmInfo AlgInfo;
                AlgInfo = null;
                int Alg = SBConstants.__Global.GetAlgorithmByOID(AlgOID, false);
                int Bits;
                if (SBConstants.__Global.IsSymmetricKeyAlgorithm(Alg)) {
                    Bits = Key.Bits;
                }
                else {
                    Bits = 0;
                }
                int ThrIndex4 = (this.FProviderInfos.Count - 1);
                int TypIndex4 = 0;
                if ((TypIndex4 <= ThrIndex4)) {
                    ThrIndex4 = (ThrIndex4 + 1);
                    do {
                        AlgInfo = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex4])).GetAlgorithmInfo(Alg, Mode, 1, ((TElWin32CryptoProviderOptions)(this.Options)).FFIPSMode, Bits);
                        if ((AlgInfo != null)) {
                            Prov = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex4])).FProvHandle;
                            break;
                        }
                        TypIndex4 = (TypIndex4 + 1);
                    }
                    while ((ThrIndex4 != TypIndex4));
                }
                if ((Prov == System.IntPtr.Zero)) {
                    throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
                }
                ((TElWin32CryptoKey)(Key)).AcquireKeyObject(AlgInfo, Mode, Prov);
                Result = new TElWin32CryptoContext(AlgOID, AlgParams, Mode, Key, TSBWin32CryptoContextOperation.ccoDecrypt, this, Params);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FContexts.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        /// <summary>
        /// Creates a detached signing context. No provider is chosen here; signing happens in
        /// SignFinal. Non-detached requests throw.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoContext SignInit(int Algorithm, SBCryptoProv.TElCustomCryptoKey Key, bool Detached, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(4, Algorithm, 0, Key, Params)) {
                if ((Detached == false)) {
                    throw new EElWin32CryptoProviderError(88066, "Feature not available");
                }
                Result = new TElWin32CryptoContext(Algorithm, 0, Key, TSBWin32CryptoContextOperation.ccoSignDetached, this, Params);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FContexts.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        public override SBCryptoProv.TElCustomCryptoContext SignInit(byte[] AlgOID, byte[] AlgParams, SBCryptoProv.TElCustomCryptoKey Key, bool Detached, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(4, AlgOID, AlgParams, 0, Key, Params)) {
                if ((Detached == false)) {
                    throw new EElWin32CryptoProviderError(88066, "Feature not available");
                }
                Result = new TElWin32CryptoContext(AlgOID, AlgParams, 0, Key, TSBWin32CryptoContextOperation.ccoSignDetached, this, Params);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FContexts.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        /// <summary>
        /// Creates a detached verification context and keeps a copy of the signature for
        /// VerifyFinal.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoContext VerifyInit(int Algorithm, SBCryptoProv.TElCustomCryptoKey Key, byte[] SigBuffer, int SigStartIndex, int SigSize, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(6, Algorithm, 0, Key, Params)) {
                if ((Key is TElWin32CryptoKey) == false) {
                    throw new EElWin32CryptoProviderError(88070, "Unsupported key material");
                }
                System.IntPtr Prov;
                Prov = System.IntPtr.Zero;
                TElWin32ProviderInfo WinProv = null;
                int ThrIndex5 = (this.FProviderInfos.Count - 1);
                int TypIndex5 = 0;
                if ((TypIndex5 <= ThrIndex5)) {
                    ThrIndex5 = (ThrIndex5 + 1);
                    do {
                        if ((((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex5])).GetAlgorithmInfo(Algorithm, 0, 6, ((TElWin32CryptoProviderOptions)(this.Options)).FFIPSMode, 0) != null)) {
                            Prov = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex5])).FProvHandle;
                            WinProv = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex5]));
                            break;
                        }
                        TypIndex5 = (TypIndex5 + 1);
                    }
                    while ((ThrIndex5 != TypIndex5));
                }
                // An entry found with a zero handle is accepted only when it is the CNG entry.
                if (((Prov == System.IntPtr.Zero) 
                            && (WinProv.FCNGProviderInfo == false))) {
                    throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
                }
                Result = new TElWin32CryptoContext(Algorithm, 0, Key, TSBWin32CryptoContextOperation.ccoVerifyDetached, this, Params);
                ((TElWin32CryptoContext)(Result)).FSignature = SBUtils.__Global.CloneArray(SigBuffer, SigStartIndex, SigSize);
                if (this.FOptions.StoreKeys) {
                    this.FLock.WaitToWrite();
                    try {
                        this.FContexts.Add(Result);
                    }
                    finally {
                        this.FLock.Done();
                    }
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        public override SBCryptoProv.TElCustomCryptoContext VerifyInit(byte[] AlgOID, byte[] AlgParams, SBCryptoProv.TElCustomCryptoKey Key, byte[] SigBuffer, int SigStartIndex, int SigSize, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            return VerifyInit(SBConstants.__Global.GetAlgorithmByOID(AlgOID, true), Key, SigBuffer, SigStartIndex, SigSize, Params, ProgressFunc, ProgressData);
        }
        
        /// <summary>
        /// Encrypt contexts buffer input to whole blocks and encrypt them in place in OutBuffer
        /// with CryptEncrypt, while algorithm 28673 encrypts byte for byte without buffering.
        /// Hash-type contexts only collect input for EncryptFinal. A null OutBuffer or zero OutSize
        /// asks for the needed size.
        /// </summary>
        public override void EncryptUpdate(SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            if ((Context is TElWin32CryptoContext)) {
                TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
                switch (WinCtx.FContextType) {
                    case TSBWin32CryptoContextType.WCCT_Encrypt:
                        uint Res;
                        Res = ((uint)(InSize));
                        // Size query: with a null data pointer, CryptEncrypt reports in Res the
                        // output length for InSize bytes.
                        SBWinCrypt.__Global.CryptEncrypt(WinCtx.FKeyHandle, System.IntPtr.Zero, 0, 0, System.IntPtr.Zero, ref Res, 0);
                        int SpoolLen;
                        SpoolLen = ((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0);
                        if ((OutBuffer == null || OutSize == 0)) {
                            OutSize = ((int)(Res));
                            // The size reported is at least InSize plus the spooled bytes, since
                            // all of them may be emitted.
                            if ((OutSize < (InSize + SpoolLen))) {
                                OutSize = (InSize + SpoolLen);
                            }
                        }
                        else {
                            // 28673 is the algorithm GetCALGIdByOID maps to CALG_RC4_ID. It needs
                            // no block buffering.
                            if ((WinCtx.FAlgorithm != 28673)) {
                                if ((OutSize < (InSize + SpoolLen))) {
                                    throw new EElWin32CryptoProviderError(88080, "Buffer too small");
                                }
                                // Less than one block in total: the input is appended to FSpool
                                // and nothing is output.
                                if (((InSize + SpoolLen) 
                                            < WinCtx.BlockSize)) {
                                    SBUtils.__Global.SetLength(ref WinCtx.FSpool, (InSize + SpoolLen));
                                    SBUtils.__Global.SBMove(InBuffer, InStartIndex, WinCtx.FSpool, SpoolLen, InSize);
                                    OutSize = 0;
                                }
                                else {
                                    int Left;
                                    // Left is the whole-block part of spool plus input. With
                                    // BlockSize 16, 5 spooled and 30 new bytes, Left is 32: the 5
                                    // spooled and 27 input bytes go out, and the last 3 input
                                    // bytes become the new spool.
                                    Left = (((SpoolLen + InSize) 
                                                / WinCtx.BlockSize) 
                                                * WinCtx.BlockSize);
                                    if ((SpoolLen > 0)) {
                                        SBUtils.__Global.SBMove(WinCtx.FSpool, 0, OutBuffer, OutStartIndex, SpoolLen);
                                    }
                                    SBUtils.__Global.SBMove(InBuffer, InStartIndex, OutBuffer, (OutStartIndex + SpoolLen), (Left - SpoolLen));
                                    SBUtils.__Global.SetLength(ref WinCtx.FSpool, (InSize - (Left - SpoolLen)));
                                    SBUtils.__Global.SBMove(InBuffer, (InStartIndex + (Left - SpoolLen)), WinCtx.FSpool, 0, ((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0));
                                    Res = ((uint)(Left));
                                    System.Runtime.InteropServices.GCHandle OutPin = System.Runtime.InteropServices.GCHandle.Alloc(OutBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                    try {
                                        // Encryption runs in place over Left bytes at
                                        // OutStartIndex, with OutSize as buffer length, and is not
                                        // final. Res then holds the bytes written.
                                        uint temp2 = SBWinCrypt.__Global.CryptEncrypt(WinCtx.FKeyHandle, System.IntPtr.Zero, 0, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(OutBuffer, OutStartIndex), ref Res, ((uint)(OutSize)));
                                        if ((temp2 != 0)) {
                                            OutSize = ((int)(Res));
                                        }
                                        else {
                                            int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                            throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                        }
                                    }
                                    finally {
                                        OutPin.Free();
                                    }
                                }
                            }
                            else {
                                // Stream path: the input is copied into OutBuffer and encrypted
                                // there.
                                SBUtils.__Global.SBMove(InBuffer, InStartIndex, OutBuffer, OutStartIndex, InSize);
                                Res = ((uint)(InSize));
                                System.Runtime.InteropServices.GCHandle OutPin = System.Runtime.InteropServices.GCHandle.Alloc(OutBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                try {
                                    uint temp3 = SBWinCrypt.__Global.CryptEncrypt(WinCtx.FKeyHandle, System.IntPtr.Zero, 0, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(OutBuffer, OutStartIndex), ref Res, ((uint)(OutSize)));
                                    if ((temp3 != 0)) {
                                        OutSize = ((int)(Res));
                                    }
                                    else {
                                        int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                        throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                    }
                                }
                                finally {
                                    OutPin.Free();
                                }
                            }
                        }
                        break;
                    case TSBWin32CryptoContextType.WCCT_Hash:
                        // Hash-type contexts keep the whole input for the one public-key operation
                        // at EncryptFinal. OutSize 1 answers a size query with a non-zero value.
                        if ((OutBuffer != null)) {
                            int Sz;
                            Sz = ((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0);
                            SBUtils.__Global.SetLength(ref WinCtx.FSpool, (Sz + InSize));
                            SBUtils.__Global.SBMove(InBuffer, InStartIndex, WinCtx.FSpool, Sz, InSize);
                            OutSize = 0;
                        }
                        else {
                            OutSize = 1;
                        }
                        break;
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
        }
        
        /// <summary>
        /// Hash-type contexts collect ciphertext in FSpool for DecryptPKI at final time. Symmetric
        /// contexts keep partial ciphertext blocks in FOtherSpool. With Padding 1 the last
        /// decrypted block is held back in FSpool, so DecryptFinal can strip the padding from it.
        /// </summary>
        public override void DecryptUpdate(SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            int Passed = 0;
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            TElWin32CryptoContext Ctx = ((TElWin32CryptoContext)(Context));
            switch (Ctx.FContextType) {
                case TSBWin32CryptoContextType.WCCT_Hash:
                    if ((OutBuffer != null)) {
                        int SpoolSz;
                        SpoolSz = ((Ctx.FSpool != null) ? Ctx.FSpool.Length : 0);
                        SBUtils.__Global.SetLength(ref Ctx.FSpool, (SpoolSz + InSize));
                        SBUtils.__Global.SBMove(InBuffer, InStartIndex, Ctx.FSpool, SpoolSz, InSize);
                        OutSize = 0;
                    }
                    else {
                        OutSize = 1;
                    }
                    break;
                default:
                    // Symmetric decryption needs a TElWin32CryptoKey with a native handle.
                    // Otherwise the call throws.
                    if ((((Ctx.FKey is TElWin32CryptoKey) 
                                && ((TElWin32CryptoKey)(Ctx.FKey)).FHandle != System.IntPtr.Zero))) {
                        uint Res;
                        Res = ((uint)(InSize));
                        if ((OutBuffer == null || OutSize == 0)) {
                            if ((Ctx.FAlgorithm != 28673)) {
                                // The size query reports only whole blocks of held plus new
                                // ciphertext; for 28673 it reports InSize.
                                OutSize = (((((Ctx.FOtherSpool != null) ? Ctx.FOtherSpool.Length : 0) + InSize) / Ctx.BlockSize) * Ctx.BlockSize);
                            }
                            else {
                                OutSize = InSize;
                            }
                        }
                        else {
                            if ((Ctx.FAlgorithm != 28673)) {
                                int Sz;
                                Sz = ((Ctx.FOtherSpool != null) ? Ctx.FOtherSpool.Length : 0);
                                if ((OutSize < (((InSize + Sz) 
                                                / Ctx.BlockSize) 
                                                * Ctx.BlockSize))) {
                                    throw new EElWin32CryptoProviderError(88080, "Buffer too small");
                                }
                                // Less than a block in total: the input is appended to FOtherSpool
                                // and nothing is output.
                                if (((InSize + Sz) 
                                            < Ctx.BlockSize)) {
                                    SBUtils.__Global.SetLength(ref Ctx.FOtherSpool, (InSize + Sz));
                                    SBUtils.__Global.SBMove(InBuffer, InStartIndex, Ctx.FOtherSpool, Sz, InSize);
                                    OutSize = 0;
                                }
                                else {
                                    int Left;
                                    Left = (((Sz + InSize) 
                                                / Ctx.BlockSize) 
                                                * Ctx.BlockSize);
                                    // With Padding 1, the block held from the previous call
                                    // (Passed bytes) is written first unchanged, and all but the
                                    // last ciphertext block are decrypted behind it.
                                    if ((Ctx.Padding == 1)) {
                                        Passed = ((Ctx.FSpool != null) ? Ctx.FSpool.Length : 0);
                                        SBUtils.__Global.SBMove(Ctx.FSpool, 0, OutBuffer, OutStartIndex, Passed);
                                        SBUtils.__Global.SBMove(Ctx.FOtherSpool, 0, OutBuffer, (OutStartIndex + Passed), Sz);
                                        SBUtils.__Global.SBMove(InBuffer, InStartIndex, OutBuffer, (OutStartIndex + (Passed + Sz)), (Left - Sz - Ctx.BlockSize));
                                        Res = ((uint)(Left - Ctx.BlockSize));
                                    }
                                    else {
                                        Passed = 0;
                                        SBUtils.__Global.SBMove(Ctx.FOtherSpool, 0, OutBuffer, (OutStartIndex + Passed), Sz);
                                        SBUtils.__Global.SBMove(InBuffer, InStartIndex, OutBuffer, (OutStartIndex + (Passed + Sz)), (Left - Sz));
                                        Res = ((uint)(Left));
                                    }
                                    System.Runtime.InteropServices.GCHandle OutPin = System.Runtime.InteropServices.GCHandle.Alloc(OutBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                    try {
                                        // Decryption starts after the Passed plaintext bytes,
                                        // because those were already decrypted last time.
                                        uint temp4 = SBWinCrypt.__Global.CryptDecrypt(Ctx.FKeyHandle, System.IntPtr.Zero, 0, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(OutBuffer, (OutStartIndex + Passed)), ref Res);
                                        if ((temp4 != 0)) {
                                            // Output is the newly decrypted bytes plus the held
                                            // block. With BlockSize 16, no spool, 48 input bytes
                                            // and an empty FSpool, OutSize is 32.
                                            OutSize = (((int)(Res)) + Passed);
                                            if ((Ctx.Padding == 1)) {
                                                // The last ciphertext block, at input offset
                                                // Left-Sz-BlockSize (32 in that example), is
                                                // decrypted on its own into FSpool and held for the
                                                // next call or DecryptFinal.
                                                SBUtils.__Global.SetLength(ref Ctx.FSpool, Ctx.BlockSize);
                                                SBUtils.__Global.SBMove(InBuffer, ((InStartIndex + Left) 
                                                                - Sz - Ctx.BlockSize), Ctx.FSpool, 0, Ctx.BlockSize);
                                                Res = ((uint)(Ctx.BlockSize));
                                                System.Runtime.InteropServices.GCHandle TempPin = System.Runtime.InteropServices.GCHandle.Alloc(Ctx.FSpool, System.Runtime.InteropServices.GCHandleType.Pinned);
                                                try {
                                                    if ((SBWinCrypt.__Global.CryptDecrypt(Ctx.FKeyHandle, System.IntPtr.Zero, 0, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Ctx.FSpool, 0), ref Res) == 0)) {
                                                        int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                                        throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                                    }
                                                }
                                                finally {
                                                    TempPin.Free();
                                                }
                                            }
                                            // The tail beyond Left is kept as FOtherSpool. With Sz
                                            // 5, InSize 30 and Left 32, three bytes from input
                                            // offset 27 remain.
                                            if (((InSize - Left) 
                                                        + Sz) > 0) {
                                                SBUtils.__Global.SetLength(ref Ctx.FOtherSpool, ((InSize - Left) 
                                                                + Sz));
                                                SBUtils.__Global.SBMove(InBuffer, (InStartIndex + (Left - Sz)), Ctx.FOtherSpool, 0, ((InSize - Left) 
                                                                + Sz));
                                            }
                                            else {
                                                SBUtils.__Global.SetLength(ref Ctx.FOtherSpool, 0);
                                            }
                                        }
                                        else {
                                            int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                            throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                        }
                                    }
                                    finally {
                                        OutPin.Free();
                                    }
                                }
                            }
                            else {
                                // Stream path: the ciphertext is copied into OutBuffer, decrypted
                                // in place, and OutSize equals InSize.
                                SBUtils.__Global.SBMove(InBuffer, InStartIndex, OutBuffer, OutStartIndex, InSize);
                                Res = ((uint)(InSize));
                                System.Runtime.InteropServices.GCHandle OutPin = System.Runtime.InteropServices.GCHandle.Alloc(OutBuffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                try {
                                    uint temp5 = SBWinCrypt.__Global.CryptDecrypt(Ctx.FKeyHandle, System.IntPtr.Zero, 0, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(OutBuffer, OutStartIndex), ref Res);
                                    if ((temp5 != 0)) {
                                        OutSize = InSize;
                                    }
                                    else {
                                        int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                        throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                    }
                                }
                                finally {
                                    OutPin.Free();
                                }
                            }
                        }
                    }
                    else {
                        throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Hash-type signing contexts either gather a precomputed digest in FSpool or feed data to
        /// FHashContext, another provider's hash context. Other context types are ignored. A null
        /// OutBuffer makes OutSize 1.
        /// </summary>
        public override void SignUpdate(SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            switch (((TElWin32CryptoContext)(Context)).FContextType) {
                case TSBWin32CryptoContextType.WCCT_Hash:
                    if ((OutBuffer != null)) {
                        TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
                        if (WinCtx.FInputIsHash) {
                            int Sz;
                            Sz = ((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0);
                            SBUtils.__Global.SetLength(ref WinCtx.FSpool, (Sz + InSize));
                            SBUtils.__Global.SBMove(InBuffer, InStartIndex, WinCtx.FSpool, Sz, InSize);
                            OutSize = 0;
                        }
                        else {
                            WinCtx.FHashContext.CryptoProvider.HashUpdate(WinCtx.FHashContext, InBuffer, InStartIndex, InSize, Params, null, null);
                            OutSize = 0;
                        }
                    }
                    else {
                        OutSize = 1;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Same logic as SignUpdate for verification contexts.
        /// </summary>
        public override void VerifyUpdate(SBCryptoProv.TElCustomCryptoContext Context, byte[] InBuffer, int InStartIndex, int InSize, ref byte[] OutBuffer, int OutStartIndex, ref int OutSize, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            switch (((TElWin32CryptoContext)(Context)).FContextType) {
                case TSBWin32CryptoContextType.WCCT_Hash:
                    if ((OutBuffer != null)) {
                        TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
                        if (WinCtx.FInputIsHash) {
                            int Sz;
                            Sz = ((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0);
                            SBUtils.__Global.SetLength(ref WinCtx.FSpool, (Sz + InSize));
                            SBUtils.__Global.SBMove(InBuffer, InStartIndex, WinCtx.FSpool, Sz, InSize);
                            OutSize = 0;
                        }
                        else {
                            WinCtx.FHashContext.CryptoProvider.HashUpdate(WinCtx.FHashContext, InBuffer, InStartIndex, InSize, Params, null, null);
                            OutSize = 0;
                        }
                    }
                    else {
                        OutSize = 1;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Finishes encryption. Symmetric contexts encrypt the spooled bytes with the final flag so
        /// the cipher adds its closing output. Hash-type contexts encrypt the whole spool with the
        /// public key, taken from the key handle or the certificate, and reverse the result into
        /// big-endian order.
        /// </summary>
        public override void EncryptFinal(SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            uint SpoolLen = 0;
            System.IntPtr Prov;
            Prov = System.IntPtr.Zero;
            if ((Context is TElWin32CryptoContext)) {
                TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
                uint Res;
                switch (WinCtx.FContextType) {
                    case TSBWin32CryptoContextType.WCCT_Encrypt:
                        if ((WinCtx.FAlgorithm != 28673)) {
                            // The final-size query covers the spooled bytes. For 28673 there is
                            // nothing left, so Res is 0.
                            SpoolLen = ((uint)(((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0)));
                            Res = SpoolLen;
                            SBWinCrypt.__Global.CryptEncrypt(WinCtx.FKeyHandle, System.IntPtr.Zero, 1, 0, System.IntPtr.Zero, ref Res, 0);
                        }
                        else {
                            Res = 0;
                        }
                        if ((Buffer == null || Size == 0)) {
                            if ((Res != 0)) {
                                Size = ((int)(Res));
                            }
                            else {
                                // A query with nothing to report still returns 1, so callers
                                // allocate a buffer.
                                Size = 1;
                            }
                        }
                        else {
                            if ((WinCtx.FAlgorithm != 28673)) {
                                if ((SpoolLen > 0)) {
                                    // The spool is copied into the caller's buffer and encrypted
                                    // there in place. SpoolLen goes in as the data length and
                                    // comes back as the output length.
                                    SBUtils.__Global.SBMove(WinCtx.FSpool, 0, Buffer, StartIndex, ((int)(SpoolLen)));
                                }
                                System.Runtime.InteropServices.GCHandle OutPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                try {
                                    uint temp6 = SBWinCrypt.__Global.CryptEncrypt(WinCtx.FKeyHandle, System.IntPtr.Zero, 1, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex), ref SpoolLen, ((uint)(Size)));
                                    if ((temp6 != 0)) {
                                        Size = ((int)(SpoolLen));
                                        // The spool is emptied only after a successful final
                                        // encryption.
                                        SBUtils.__Global.SetLength(ref WinCtx.FSpool, 0);
                                    }
                                    else {
                                        int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                        throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                    }
                                }
                                finally {
                                    OutPin.Free();
                                }
                            }
                            else {
                                Size = 0;
                            }
                        }
                        break;
                    case TSBWin32CryptoContextType.WCCT_Hash:
                        SpoolLen = ((uint)(((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0)));
                        Res = SpoolLen;
                        System.IntPtr Key = ((TElWin32CryptoKey)(WinCtx.FKey)).FHandle;
                        bool FreeKey;
                        // Without a key handle, the public key comes from the certificate's
                        // context: first the last used key spec, then the other of 1 and 2.
                        // FreeKey makes the finally destroy both handles.
                        if ((Key == System.IntPtr.Zero)) {
                            ((TElWin32CryptoKey)(WinCtx.FKey)).AcquireCertificateContextPub(ref Prov);
                            if ((Prov != System.IntPtr.Zero)) {
                                uint PubKeySpec = ((TElWin32CryptoKey)(WinCtx.FKey)).FLastPubKeySpec;
                                uint PubKeySpec2;
                                if ((PubKeySpec == 2)) {
                                    PubKeySpec2 = ((uint)(1));
                                }
                                else {
                                    PubKeySpec2 = ((uint)(2));
                                }
                                if (((SBWinCrypt.__Global.CryptGetUserKey(Prov, PubKeySpec, ref Key) == 0) 
                                            && (SBWinCrypt.__Global.CryptGetUserKey(Prov, PubKeySpec2, ref Key) == 0))) {
                                    Key = System.IntPtr.Zero;
                                }
                            }
                            FreeKey = true;
                        }
                        else {
                            FreeKey = false;
                        }
                        try {
                            // Size query for the public-key result, with Size as the buffer
                            // length.
                            SBWinCrypt.__Global.CryptEncrypt(Key, System.IntPtr.Zero, 1, 0, System.IntPtr.Zero, ref Res, ((uint)(Size)));
                            if ((Buffer == null || Size == 0)) {
                                if ((Res != 0)) {
                                    Size = ((int)(Res));
                                }
                                else {
                                    Size = 1;
                                }
                            }
                            else {
                                if ((SpoolLen > 0)) {
                                    SBUtils.__Global.SBMove(WinCtx.FSpool, 0, Buffer, StartIndex, ((int)(SpoolLen)));
                                }
                                System.Runtime.InteropServices.GCHandle OutPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                                try {
                                    uint temp7 = SBWinCrypt.__Global.CryptEncrypt(Key, System.IntPtr.Zero, 1, 0, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex), ref SpoolLen, ((uint)(Size)));
                                    if ((temp7 != 0)) {
                                        Size = ((int)(SpoolLen));
                                        SBUtils.__Global.SetLength(ref WinCtx.FSpool, 0);
                                        // The CryptoAPI output is reversed in place into
                                        // big-endian order by swapping Size>>1 pairs. For Size 4,
                                        // [a,b,c,d] becomes [d,c,b,a]; an odd middle byte stays
                                        // where it is.
                                        int i19 = ((Size >> 1)
                                                    - 1);
                                        int i20 = 0;
                                        if ((i20 <= i19)) {
                                            i19 = (i19 + 1);
                                            do {
                                                byte temp = Buffer[(StartIndex + i20)];
                                                Buffer[(StartIndex + i20)] = Buffer[((StartIndex + Size)
                                                    - i20)
                                                    - 1];
                                                Buffer[((StartIndex + Size)
                                                    - i20)
                                                    - 1] = temp;
                                                i20 = (i20 + 1);
                                            }
                                            while ((i19 != i20));
                                        }
                                    }
                                    else {
                                        int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                        throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                                    }
                                }
                                finally {
                                    OutPin.Free();
                                }
                            }
                        }
                        finally {
                            if ((FreeKey == true)) {
                                if ((Key != System.IntPtr.Zero)) {
                                    SBWinCrypt.__Global.CryptDestroyKey(Key);
                                }
                                if ((Prov != System.IntPtr.Zero)) {
                                    SBWinCrypt.__Global.CryptReleaseContext(Prov, 0);
                                }
                            }
                        }
                        break;
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
        }
        
        /// <summary>
        /// Finishes decryption. Hash-type contexts decrypt the spool with DecryptPKI, first to
        /// learn the size and then into the caller's buffer. Symmetric contexts emit the held last
        /// block with its padding checked and removed.
        /// </summary>
        public override void DecryptFinal(SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            byte[] Str = null;
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            int SpoolLen = ((WinCtx.FSpool != null) ? WinCtx.FSpool.Length : 0);
            switch (WinCtx.FContextType) {
                case TSBWin32CryptoContextType.WCCT_Hash:
                    int StrLen = 0;
                    // Called with capacity 0, DecryptPKI returns false and sets StrLen to the
                    // key's byte length, which serves as the size estimate.
                    this.DecryptPKI(WinCtx, WinCtx.FSpool, 0, SpoolLen, ref Str, 0, ref StrLen);
                    if ((Buffer == null)) {
                        Size = StrLen;
                        if ((Size == 0)) {
                            Size = 1;
                        }
                    }
                    else {
                        if ((Size < StrLen)) {
                            throw new EElWin32CryptoProviderError(88080, "Buffer too small");
                        }
                        // A false result after a large enough buffer means decryption itself
                        // failed.
                        bool WasUsed = this.DecryptPKI(WinCtx, WinCtx.FSpool, 0, SpoolLen, ref Buffer, StartIndex, ref Size);
                        if ((WasUsed == false)) {
                            throw new EElWin32CryptoProviderError(88112, "Decryption failed");
                        }
                    }
                    break;
                default:
                    if (((WinCtx.FKey is TElWin32CryptoKey) 
                                && ((TElWin32CryptoKey)(WinCtx.FKey)).FHandle != System.IntPtr.Zero)) {
                        // Size 0 asks how much is held. The full held length is reported before
                        // padding is removed.
                        if ((Size == 0)) {
                            Size = SpoolLen;
                        }
                        else if ((SpoolLen > 0)) {
                            int Prev;
                            // The last byte gives the padding length, which must not exceed the
                            // held length, and the last Prev bytes must all equal Prev. 16 held
                            // bytes ending in four 0x04 give Size 12, and a final 0 leaves all 16.
                            Prev = WinCtx.FSpool[(SpoolLen - 1)];
                            int BlockSize;
                            BlockSize = SpoolLen;
                            if ((Prev > BlockSize)) {
                                throw new EElWin32CryptoProviderError(88078, "Invalid symmetric cipher padding");
                            }
                            int i21 = (Prev
                                        - 1);
                            int i22 = 0;
                            if ((i22 <= i21)) {
                                i21 = (i21 + 1);
                                do {
                                    if ((WinCtx.FSpool[((BlockSize
                                                        - i22)
                                                        - 1)] != Prev)) {
                                        throw new EElWin32CryptoProviderError(88078, "Invalid symmetric cipher padding");
                                    }
                                    i22 = (i22 + 1);
                                }
                                while ((i21 != i22));
                            }
                            Size = (BlockSize - Prev);
                            SBUtils.__Global.SBMove(WinCtx.FSpool, 0, Buffer, StartIndex, Size);
                        }
                        else {
                            Size = 0;
                        }
                    }
                    else {
                        // A key without a native handle has nothing held, so the output is empty.
                        Size = 0;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Builds the signing input once per context and signs it with SignPKI. Failure throws with
        /// the stored error code and text. Other context types do nothing.
        /// </summary>
        public override void SignFinal(SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            byte[] Str = null;
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            switch (WinCtx.FContextType) {
                case TSBWin32CryptoContextType.WCCT_Hash:
                    // FSignSource is built only once, so a size query followed by the real call
                    // does not finalise the hash twice.
                    if ((WinCtx.FSignSource == null || WinCtx.FSignSource.Length == 0)) {
                        if (WinCtx.FInputIsHash) {
                            WinCtx.FSignSource = SBUtils.__Global.CloneArray(WinCtx.FSpool);
                        }
                        else {
                            byte[] TempBuf = null;
                            if ((WinCtx.FHashContext != null)) {
                                // The hash context is finalised and then released, so later calls
                                // depend on FSignSource being set.
                                TempBuf = WinCtx.FHashContext.CryptoProvider.HashFinal(WinCtx.FHashContext, null, null, null);
                                if ((WinCtx.FHashContext.CryptoProvider != null)) {
                                    WinCtx.FHashContext.CryptoProvider.ReleaseCryptoContext(ref WinCtx.FHashContext);
                                }
                            }
                            else {
                                TempBuf = SBUtils.__Global.EmptyArray();
                            }
                            WinCtx.FSignSource = SBUtils.__Global.CloneArray(TempBuf);
                        }
                    }
                    int SignSourceLen = ((WinCtx.FSignSource != null) ? WinCtx.FSignSource.Length : 0);
                    int TempSize;
                    // Native sizing runs SignPKI with capacity 0 only to learn the size.
                    if ((this.FNativeSizeCalculation == true)) {
                        TempSize = 0;
                        this.SignPKI(WinCtx, WinCtx.FSignSource, 0, SignSourceLen, ref Str, 0, ref TempSize);
                    }
                    else {
                        // Without native sizing the estimate is the library maximum, plus the same
                        // 16 bytes TrySignHash adds for 29698.
                        TempSize = SBCryptoProvWin32.__Global.SB_MAX_OPRESULT_SIZE;
                        if ((Context.Algorithm == 29698)) {
                            TempSize = (TempSize + 16);
                        }
                    }
                    if ((Buffer == null)) {
                        Size = TempSize;
                        if ((Size == 0)) {
                            Size = 1;
                        }
                    }
                    else {
                        if ((Size < TempSize)) {
                            throw new EElWin32CryptoProviderError(88080, "Buffer too small");
                        }
                        bool Res = this.SignPKI(WinCtx, WinCtx.FSignSource, 0, SignSourceLen, ref Buffer, StartIndex, ref Size);
                        if ((Res == false)) {
                            throw new EElWin32CryptoProviderError(88113, ((int)(this.FLastSigningErrorCode)), "Signing failed: {0}", this.FLastSigningError);
                        }
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Runs VerifyPKI once per context and stores the outcome. Repeated calls return the stored
        /// result without verifying again. Non-hash contexts return 3.
        /// </summary>
        public override int VerifyFinal(SBCryptoProv.TElCustomCryptoContext Context, ref byte[] Buffer, int StartIndex, ref int Size, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            int Res;
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            switch (WinCtx.FContextType) {
                case TSBWin32CryptoContextType.WCCT_Hash:
                    if (WinCtx.FOperationDone) {
                        Res = WinCtx.FOperationResult;
                    }
                    else {
                        if ((WinCtx.FSignSource == null || WinCtx.FSignSource.Length == 0)) {
                            if (WinCtx.FInputIsHash) {
                                WinCtx.FSignSource = SBUtils.__Global.CloneArray(WinCtx.FSpool);
                            }
                            else {
                                byte[] TempBuf = null;
                                if ((WinCtx.FHashContext != null)) {
                                    // The finalised digest is cloned before the hash context is
                                    // released.
                                    TempBuf = SBUtils.__Global.CloneArray(WinCtx.FHashContext.CryptoProvider.HashFinal(WinCtx.FHashContext, null, null, null));
                                    if ((WinCtx.FHashContext.CryptoProvider != null)) {
                                        WinCtx.FHashContext.CryptoProvider.ReleaseCryptoContext(ref WinCtx.FHashContext);
                                    }
                                }
                                else {
                                    TempBuf = SBUtils.__Global.EmptyArray();
                                }
                                WinCtx.FSignSource = SBUtils.__Global.CloneArray(TempBuf);
                            }
                        }
                        // FSignature is the copy VerifyInit made.
                        Res = this.VerifyPKI(WinCtx, WinCtx.FSignSource, WinCtx.FSignature);
                        WinCtx.FOperationResult = Res;
                        WinCtx.FOperationDone = true;
                    }
                    break;
                default:
                    Res = 3;
                    break;
            }
            return Res;
        }
        
        /// <summary>
        /// Creates a hash or HMAC context on the first provider that supports the algorithm for
        /// operation 7. The native hash objects are set up under the writer lock, in the same
        /// locked section that stores the context.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoContext HashInit(int Algorithm, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            SBCryptoProv.TElCustomCryptoContext Result;
            if (this.IsOperationSupported(7, Algorithm, 0, Key, Params)) {
                System.IntPtr Prov;
                Prov = System.IntPtr.Zero;
                TElWin32AlgorithmInfo AlgInfo;
                AlgInfo = null;
                int ThrIndex6 = (this.FProviderInfos.Count - 1);
                int TypIndex6 = 0;
                if ((TypIndex6 <= ThrIndex6)) {
                    ThrIndex6 = (ThrIndex6 + 1);
                    do {
                        AlgInfo = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex6])).GetAlgorithmInfo(Algorithm, 0, 7, ((TElWin32CryptoProviderOptions)(this.Options)).FFIPSMode, 0);
                        if ((AlgInfo != null)) {
                            Prov = ((TElWin32ProviderInfo)(this.FProviderInfos[TypIndex6])).FProvHandle;
                            break;
                        }
                        TypIndex6 = (TypIndex6 + 1);
                    }
                    while ((ThrIndex6 != TypIndex6));
                }
                if ((Prov == System.IntPtr.Zero)) {
                    throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
                }
                Result = new TElWin32CryptoContext(Algorithm, 0, Key, TSBWin32CryptoContextOperation.ccoHash, this, Params);
                System.IntPtr hHash;
                hHash = System.IntPtr.Zero;
                System.IntPtr hKey;
                hKey = System.IntPtr.Zero;
                this.FLock.WaitToWrite();
                try {
                    if (this.FOptions.StoreKeys) {
                        this.FContexts.Add(Result);
                    }
                    if ((SBConstants.__Global.IsMACAlgorithm(Algorithm) == false)) {
                        // Algorithm 28939 gets two hash objects, using the two IDs SignPKI pairs
                        // with MD5 and SHA1. HashUpdate feeds both.
                        if ((AlgInfo.FAlgorithm != 28939)) {
                            hHash = System.IntPtr.Zero;
                            // If hash creation fails, the handles on the context stay zero and no
                            // error is raised here.
                            if ((SBWinCrypt.__Global.CryptCreateHash(Prov, ((uint)(AlgInfo.FWin32Algorithm)), System.IntPtr.Zero, 0, ref hHash) != 0)) {
                                ((TElWin32CryptoContext)(Result)).FProvHandle = Prov;
                                ((TElWin32CryptoContext)(Result)).FHashHandle = hHash;
                            }
                        }
                        else {
                            hHash = System.IntPtr.Zero;
                            if ((SBWinCrypt.__Global.CryptCreateHash(Prov, 32771, System.IntPtr.Zero, 0, ref hHash) != 0)) {
                                ((TElWin32CryptoContext)(Result)).FProvHandle = Prov;
                                ((TElWin32CryptoContext)(Result)).FHashHandle = hHash;
                            }
                            hHash = System.IntPtr.Zero;
                            if ((SBWinCrypt.__Global.CryptCreateHash(Prov, 32772, System.IntPtr.Zero, 0, ref hHash) != 0)) {
                                ((TElWin32CryptoContext)(Result)).FExtraHashHandle = hHash;
                            }
                        }
                    }
                    else {
                        byte[] HmacKeyBlob = null;
                        int KeyLen;
                        KeyLen = ((Key.Value != null) ? Key.Value.Length : 0);
                        // The HMAC key goes into a blob with a 12-byte header. Bytes 8 to 11 hold
                        // the key length in little-endian order: KeyLen 20 gives 14 00 00 00,
                        // followed by the key bytes.
                        SBUtils.__Global.SetLength(ref HmacKeyBlob, (12 + KeyLen));
                        HmacKeyBlob[0] = 8;
                        HmacKeyBlob[1] = 2;
                        HmacKeyBlob[2] = 0;
                        HmacKeyBlob[3] = 0;
                        HmacKeyBlob[4] = 2;
                        HmacKeyBlob[5] = 102;
                        HmacKeyBlob[6] = 0;
                        HmacKeyBlob[7] = 0;
                        HmacKeyBlob[8] = ((byte)((KeyLen & 255)));
                        HmacKeyBlob[9] = ((byte)(((KeyLen >> 8) 
                                        & 255)));
                        HmacKeyBlob[10] = ((byte)(((KeyLen >> 16) 
                                        & 255)));
                        HmacKeyBlob[11] = ((byte)(((KeyLen >> 24) 
                                        & 255)));
                        SBUtils.__Global.SBMove(Key.Value, 0, HmacKeyBlob, 12, KeyLen);
                        System.Runtime.InteropServices.GCHandle BlobPin = System.Runtime.InteropServices.GCHandle.Alloc(HmacKeyBlob, System.Runtime.InteropServices.GCHandleType.Pinned);
                        uint Res;
                        try {
                            // The key is imported with flag 256, and the resulting handle becomes
                            // the key of the hash created with ID 32777.
                            Res = SBWinCrypt.__Global.CryptImportKey(Prov, BlobPin.AddrOfPinnedObject(), ((uint)(HmacKeyBlob.Length)), System.IntPtr.Zero, 256, ref hKey);
                        }
                        finally {
                            BlobPin.Free();
                        }
                        if ((Res != 0)) {
                            if ((SBWinCrypt.__Global.CryptCreateHash(Prov, 32777, hKey, 0, ref hHash) != 0)) {
                                SBWinCrypt.HMAC_INFO HMACInfo = default(SBWinCrypt.HMAC_INFO);
                                // Parameter 5 passes the HMAC settings. Only the inner hash
                                // algorithm is set; the inner and outer strings are left empty.
                                HMACInfo.HashAlgid = ((uint)(AlgInfo.FWin32Algorithm));
                                HMACInfo.cbInnerString = 0;
                                HMACInfo.cbOuterString = 0;
                                HMACInfo.pbInnerString = System.IntPtr.Zero;
                                HMACInfo.pbOuterString = System.IntPtr.Zero;
                                BlobPin = System.Runtime.InteropServices.GCHandle.Alloc(HMACInfo, System.Runtime.InteropServices.GCHandleType.Pinned);
                                try {
                                    SBWinCrypt.__Global.CryptSetHashParam(hHash, 5, BlobPin.AddrOfPinnedObject(), 0);
                                }
                                finally {
                                    BlobPin.Free();
                                }
                                ((TElWin32CryptoContext)(Result)).FProvHandle = Prov;
                                ((TElWin32CryptoContext)(Result)).FHashHandle = hHash;
                                ((TElWin32CryptoContext)(Result)).FKeyHandle = hKey;
                            }
                            else {
                                // Native failures throw with the Win32 error. The finally still
                                // releases the lock, but the context may already be stored.
                                int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                                throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                            }
                        }
                        else {
                            int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                            throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                        }
                    }
                }
                finally {
                    this.FLock.Done();
                }
            }
            else {
                throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
            }
            return Result;
        }
        
        public override SBCryptoProv.TElCustomCryptoContext HashInit(byte[] AlgOID, byte[] AlgParams, SBCryptoProv.TElCustomCryptoKey Key, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            // 32767 means the OID names no known hash, and the method throws before any context is
            // created.
            int Alg = SBConstants.__Global.GetHashAlgorithmByOID(AlgOID);
            if ((Alg == 32767)) {
                throw new EElWin32CryptoProviderError(88081, "Unsupported algorithm ({0})", SBStrUtils.__Global.OIDToStr(AlgOID));
            }
            return HashInit(Alg, Key, Params, ProgressFunc, ProgressData);
        }
        
        /// <summary>
        /// Feeds data to the context's main hash object and, for dual-hash contexts, to the extra
        /// one as well. The buffer is pinned for each call separately.
        /// </summary>
        public override void HashUpdate(SBCryptoProv.TElCustomCryptoContext Context, byte[] Buffer, int StartIndex, int Size, SBCryptoProv.TElCPParameters Params = null, SBUtils.TSBProgressFunc ProgressFunc = null, object ProgressData = null) {
            if ((Context is TElWin32CryptoContext) == false) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            TElWin32CryptoContext WinCtx = ((TElWin32CryptoContext)(Context));
            System.Runtime.InteropServices.GCHandle DataPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
            uint Res;
            try {
                Res = SBWinCrypt.__Global.CryptHashData(WinCtx.FHashHandle, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex), ((uint)(Size)), 0);
            }
            finally {
                DataPin.Free();
            }
            if ((Res == 0)) {
                int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
            }
            if ((WinCtx.FExtraHashHandle != System.IntPtr.Zero)) {
                DataPin = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                try {
                    Res = SBWinCrypt.__Global.CryptHashData(WinCtx.FExtraHashHandle, System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(Buffer, StartIndex), ((uint)(Size)), 0);
                }
                finally {
                    DataPin.Free();
                }
                if ((Res == 0)) {
                    int Error = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                    throw new EElWin32CryptoProviderError(88265, Error, "Win32 error: {0}", Error);
                }
            }
        }
        
        /// <summary>
        /// Only this provider's own contexts are accepted. The context is removed from FContexts
        /// under the lock, disposed outside it, and the caller's reference is set to null.
        /// </summary>
        public override void ReleaseCryptoContext(ref SBCryptoProv.TElCustomCryptoContext Context) {
            if (((Context is TElWin32CryptoContext) == false) 
                        || (((object)(Context.CryptoProvider)) == ((object)(this)) == false)) {
                throw new EElWin32CryptoProviderError(88074, "Invalid context");
            }
            this.FLock.WaitToWrite();
            int i23;
            try {
                i23 = this.FContexts.IndexOf(Context);
                if ((i23 >= 0)) {
                    this.FContexts.RemoveAt(i23);
                }
            }
            finally {
                this.FLock.Done();
            }
            ((TElWin32CryptoContext)(Context)).SecurityCriticalDispose();
            object TempObj;
            TempObj = Context;
            SBUtils.__Global.FreeAndNil(ref TempObj);
            Context = ((SBCryptoProv.TElCustomCryptoContext)(TempObj));
        }
        
        /// <summary>
        /// Generic crypto objects are not supported: create and clone return null.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoObject CreateObject(SBCryptoProv.TElCPParameters Params = null) {
            return null;
        }
        
        public override SBCryptoProv.TElCustomCryptoObject CloneObject(SBCryptoProv.TElCustomCryptoObject Obj) {
            return null;
        }
        
        /// <summary>
        /// Releasing an object is a no-op.
        /// </summary>
        public override void ReleaseObject(ref SBCryptoProv.TElCustomCryptoObject Obj) {
            
        }
        
        /// <summary>
        /// Deleting an object is a no-op.
        /// </summary>
        public override void DeleteObject(ref SBCryptoProv.TElCustomCryptoObject Obj) {
            
        }
        
        /// <summary>
        /// Key containers cannot be created through this provider.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoKeyContainer CreateKeyContainer(bool Persistent, string ID, SBCryptoProv.TSBKeyContainerAccessMode AccessMode, SBCryptoProv.TElCPParameters Params = null) {
            throw new EElWin32CryptoProviderError(88066, "Feature not available");
        }
        
        /// <summary>
        /// Opening a key container returns null instead of throwing.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoKeyContainer OpenKeyContainer(string ID, SBCryptoProv.TSBKeyContainerAccessMode AccessMode, bool ReadOnly, SBCryptoProv.TElCPParameters Params = null) {
            return null;
        }
        
        public override void ReleaseKeyContainer(ref SBCryptoProv.TElCustomCryptoKeyContainer KeyContainer) {
            throw new EElWin32CryptoProviderError(88066, "Feature not available");
        }
        
        public override void DeleteKeyContainer(ref SBCryptoProv.TElCustomCryptoKeyContainer KeyContainer) {
            throw new EElWin32CryptoProviderError(88066, "Feature not available");
        }
        
        /// <summary>
        /// Listing key containers always reports zero.
        /// </summary>
        public override int ListKeyContainers(SBStringList.TElStringList IDList, SBCryptoProv.TElCPParameters Params = null) {
            return 0;
        }
        
        public override int ListKeyContainers(SBStringList.TElStringList IDList, int StartIndex, int MaxCount, SBCryptoProv.TElCPParameters Params = null) {
            return 0;
        }
        
        /// <summary>
        /// Random generation is not offered. All four Random methods throw.
        /// </summary>
        public override void RandomInit(byte[] BaseData, int BaseStartIndex, int BaseDataSize, SBCryptoProv.TElCPParameters Params = null) {
            throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
        }
        
        public override void RandomSeed(byte[] Data, int DataStartIndex, int DataSize) {
            throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
        }
        
        public override void RandomGenerate(ref byte[] Buffer, int StartIndex, int Size) {
            throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
        }
        
        public override int RandomGenerate(int MaxValue) {
            throw new EElWin32CryptoProviderError(88067, "Unsupported operation");
        }
        
        /// <summary>
        /// The window handle property is answered from FWindowHandle. Every other property comes
        /// from the base class.
        /// </summary>
        public override byte[] GetProviderProp(byte[] PropID, byte[] Default = null) {
            byte[] Result;
            if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_PROVPROP_WINDOW_HANDLE)) {
                Result = SBCryptoProvUtils.__Global.GetBufferFromInteger(((int)(this.FWindowHandle)));
            }
            else {
                Result = base.GetProviderProp(PropID, Default);
            }
            return Result;
        }
        
        /// <summary>
        /// Writes to the window handle property are ignored by the empty branch. Other properties
        /// go to the base class.
        /// </summary>
        public override void SetProviderProp(byte[] PropID, byte[] Value) {
            if (SBUtils.__Global.CompareContent(PropID, SBCryptoProv.__Global.SB_PROVPROP_WINDOW_HANDLE)) {
            }
            else {
                base.SetProviderProp(PropID, Value);
            }
        }
        
        /// <summary>
        /// Exposes FTryEnhancedCryptoProvider, read by DecryptPKI's retry.
        /// </summary>
        public bool TryEnhancedCryptoProvider {
            get {
                return this.FTryEnhancedCryptoProvider;
            }
            set {
                this.FTryEnhancedCryptoProvider = value;
            }
        }
        
        /// <summary>
        /// Exposes FNativeSizeCalculation, read by TrySignHash and SignFinal.
        /// </summary>
        public bool NativeSizeCalculation {
            get {
                return this.FNativeSizeCalculation;
            }
            set {
                this.FNativeSizeCalculation = value;
            }
        }
        
        /// <summary>
        /// Returns the singleton metaclass used by SetAsDefault and by the framework's factories.
        /// </summary>
        public override SBCryptoProv.TElCustomCryptoProvider.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public TElWin32CryptoProvider() {
        }
        
        /// <summary>
        /// Passes caller options to the base. Elsewhere the class assumes they are
        /// TElWin32CryptoProviderOptions.
        /// </summary>
        public TElWin32CryptoProvider(SBCryptoProv.TElCustomCryptoProviderOptions Options) : base(Options) {
        }
        
        /// <summary>
        /// Maps an OID to the CryptoAPI algorithm-ID bytes that DecryptKey puts in its key blob.
        /// Unknown algorithms throw with the OID as text.
        /// </summary>
        private byte[] GetCALGIdByOID(byte[] OID) {
            byte[] r;
            switch (SBConstants.__Global.GetAlgorithmByOID(OID, true)) {
                case 29697:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_RSA_KEYX_ID));
                    break;
                case 28674:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_DES_ID));
                    break;
                case 28675:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_3DES_ID));
                    break;
                case 28676:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_RC2_ID));
                    break;
                case 28673:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_RC4_ID));
                    break;
                case 28677:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_AES_128_ID));
                    break;
                case 28678:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_AES_192_ID));
                    break;
                case 28679:
                    r = ((byte[])(SBCryptoProvWin32.__Global.CALG_AES_256_ID));
                    break;
                default:
                    throw new EElWin32CryptoProviderError(88081, "Unsupported algorithm ({0})", SBStrUtils.__Global.OIDToStr(OID));
            }
            return r;
        }
        
        /// <summary>
        /// Fills the parameters DecryptPKIOAEP hands to the delegate provider: the hash algorithm,
        /// the hash function OID and the OAEP scheme.
        /// </summary>
        private void SetupDecOAEPContextParameters(SBCryptoProv.TElCPParameters Pars, TElWin32CryptoContext WinCtx) {
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_USE_ALGORITHM_PREFIX)), SBCryptoProvUtils.__Global.GetBufferFromBool(true), 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_HASH_ALGORITHM)), SBConstants.__Global.GetOIDByAlgorithm(WinCtx.FHashAlgorithm), 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_USE_ALGORITHM_PREFIX)), SBCryptoProvUtils.__Global.GetBufferFromBool(WinCtx.FInputIsHash), 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_HASH_FUNC_OID)), WinCtx.FHashFuncOID, 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_ALGORITHM_SCHEME)), ((byte[])(SBCryptoProvWin32.__Global.SB_ALGSCHEME_OAEP)), 0);
        }
        
        /// <summary>
        /// Fills the parameters SignPKIPSS hands to the delegate provider: the hash algorithm, a
        /// flag marking the input as a hash, the hash function OID and the PSS scheme.
        /// </summary>
        private void SetupSigPSSContextParameters(SBCryptoProv.TElCPParameters Pars, TElWin32CryptoContext WinCtx) {
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_USE_ALGORITHM_PREFIX)), SBCryptoProvUtils.__Global.GetBufferFromBool(true), 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_HASH_ALGORITHM)), SBConstants.__Global.GetOIDByAlgorithm(WinCtx.FHashAlgorithm), 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_INPUT_IS_HASH)), SBCryptoProvUtils.__Global.GetBufferFromBool(true), 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_HASH_FUNC_OID)), WinCtx.FHashFuncOID, 0);
            Pars.Add(((byte[])(SBCryptoProv.__Global.SB_CTXPROP_ALGORITHM_SCHEME)), ((byte[])(SBCryptoProvWin32.__Global.SB_ALGSCHEME_PSS)), 0);
        }
        
        /// <summary>
        /// Metaclass that creates providers and registers this type as the default. fInstance is
        /// its single shared instance.
        /// </summary>
        public class MetaClass : SBCryptoProv.TElExternalCryptoProvider.MetaClass {
            
            /// <summary>
            /// Created once at type load and returned by Instance and GetMetaClass.
            /// </summary>
            internal static readonly TElWin32CryptoProvider.MetaClass fInstance = new TElWin32CryptoProvider.MetaClass();
            
            public MetaClass()
            {
            }
            
            public static TElWin32CryptoProvider.MetaClass Instance
            {
                get {
                    return fInstance;
                }
            }
            
            public override System.Type ActualType {
                get {
                    return typeof(TElWin32CryptoProvider);
                }
            }
            
            /// <summary>
            /// Registers the shared metaclass instance, not a new one.
            /// </summary>
            public override void SetAsDefault() {
                DoSetAsDefault(Instance);
            }
            
            /// <summary>
            /// Factory methods that create providers with default or given options.
            /// </summary>
            public override object @new() {
                return new TElWin32CryptoProvider();
            }
            
            public override object @new(SBCryptoProv.TElCustomCryptoProviderOptions Options) {
                return new TElWin32CryptoProvider(Options);
            }
        }
    }
}

#pragma warning restore 1591
