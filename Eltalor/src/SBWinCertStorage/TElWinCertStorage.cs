using System;
using SBCustomCertStorage;
using SBLDAP;
using SBSConnectProviders;
using SBStringList;
using SBUtils;
using SBX509;
using SBAlgorithmIdentifier;
using SBASN1Tree;
using SBX509Extensions;
using SBSConnect;
using SBPKCS7;
using SBPKCS7Utils;
using SBPDFCore;
using SBGraphics;
using SBSignatureDlg;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using SBUPolicyInformation;
using SBUTrustStatus;
using SBSMIME;
using SBConstants;
using SBMessages;
using SBLDAPCommon;
using SBPKCS10;
using SBTSPClient;
using SBPKCS12;
using SBCRMFCommon;
using SBCustomCertStorage;
using SBCryptoProv;
using SBPublicKeyCrypto;
using SBECCommon;
using SBRSA;
using SBMSKeyBlob;
using SBTSPCommon;
using SBOCSPClient;
using SBOCSPCommon;
using SBCMSCommon;
using SBHTTPSConnection;
using SBCDPClient;

#if !SB_NO_WINCERTSTORAGE

#pragma warning disable 1591

namespace SBWinCertStorage
{
    // The file reads WinCrypt constants through the unit name; the alias names a class that holds them and __Global.
    using SBWinCrypt = global::SBWinCrypt.WinCryptUnit;
    [ToolboxItem(true)]
    [SBTypes.PopulateAsyncMethods(true)]
    internal class TElWinCertStorage : TElCustomCertStorage
    {
        private const int AlgorithmRsa = 0;
        private const int AlgorithmDsa = 4;
        private const int AlgorithmGost94 = 23;
        private const int AlgorithmGost2001 = 24;
        private const uint ProvGost94 = 71;
        private const uint ProvGost2001 = 75;
        private const uint CalgProExport = 0x661f;
        private const uint KeyParamCertificate = 26;
        private const int CryptErrorExists = unchecked((int)0x80092005);
        private const uint SelectCertMultiSelect = 1;
        private const int BelongsToWindows = 1;

        #region Static Methods

        [Description("Returns the list of available system stores")]
        public static void GetAvailableStores(TElStringList Stores,
        TSBStorageAccessType AccessType = TSBStorageAccessType.atCurrentUser)
        {
            MetaClass.fInstance.GetAvailableStores(Stores, AccessType);
        }

        [Description("Returns the list of available physical stores")]
        public static void GetAvailablePhysicalStores(string SystemStore, TElStringList Stores,
        TSBStorageAccessType AccessType = TSBStorageAccessType.atCurrentUser)
        {
            MetaClass.fInstance.GetAvailablePhysicalStores(SystemStore, Stores, AccessType);
        }

        [Description("Returns the friendly name for a system store")]
        public static string GetStoreFriendlyName(string StoreName)
        {    
            return MetaClass.fInstance.GetStoreFriendlyName(StoreName);
        }

        #endregion

        private TElStringList FStores;
        private TElStringList FPhysicalStores;
        private TSBStorageType FStorageType;
        private TSBStorageAccessType FAccessType;
        private TSBStorageProviderType FProvider;
        private bool FReadOnly;
        private bool FAllowDuplicates;
        private System.Collections.ArrayList FCtxList;
        private System.Collections.ArrayList FStoreIndexes;
        private IntPtr[] FSystemStoresCtx;
        private bool FTryCurrentUser;

        private TElCustomCryptoProvider FCryptoProvider;

        private TElCustomCryptoProvider GetSuitableCryptoProvider()
        {
            TElCustomCryptoProvider result;

            if (FCryptoProvider != null)
            {
                result = FCryptoProvider;
            }
            else
            {
                result = SBCryptoProvWin32.__Global.Win32CryptoProvider();
            }

            return result;
        }

        #region Common Methods


        internal static uint SetupAccessRights(TSBStorageAccessType Access)
        {
            return MetaClass.fInstance.SetupAccessRights(Access);
        }

        internal static string GetProviderString(TSBStorageProviderType Prov)
        {
            return MetaClass.fInstance.GetProviderString(Prov);
        }

        internal static uint GetProviderType(TSBStorageProviderType Prov, int Alg)
        {
            return MetaClass.fInstance.GetProviderType(Prov, Alg);
        }

        #endregion
        #region Property handlers

        private void SetPhysicalStores(TElStringList Value)
        {
            FPhysicalStores.Assign(Value);
        }

        private void SetStores(TElStringList Value)
        {
            FStores.Assign(Value);
        }

        private void SetStorageType(TSBStorageType Value)
        {
            if (FStorageType != Value)
            {
                FStorageType = Value;
                bool emptyStores = FStores.Count <= 0;
                if (!emptyStores || FStorageType == TSBStorageType.stMemory)
                {
                    HandleStoresChange(null);
                }
            }
        }

        private void SetAccessType(TSBStorageAccessType Value)
        {
            if (FAccessType != Value)
            {
                FAccessType = Value;
                if (FStores.Count > 0)
                {
                    HandleStoresChange(null);
                }
            }
        }

        #endregion

        protected void Open()
        {
            int i;
            IntPtr hStore, hCert, hNextCert;

            i = 0;
            if (FStorageType != TSBStorageType.stMemory)
            {
                ClearInfo();
            }

            if (0 == FStores.Count && FStorageType != TSBStorageType.stMemory)
            {
                return;
            }

            uint dwAccess = ((MetaClass)GetMetaClass()).SetupAccessRights(FAccessType);
            if (FReadOnly)
            {
                dwAccess |= SBWinCrypt.CERT_STORE_READONLY_FLAG;
            }
            bool bFailed = true;

            FSharedResource.WaitToWrite();
            try
            {
                hNextCert = IntPtr.Zero;
                if (FStorageType == TSBStorageType.stMemory)
                {
                    if (FSystemStoresCtx == null || FSystemStoresCtx.Length != 1)
                    {
                        hStore = SBWinCrypt.__Global.CertOpenStore("Memory", 0, 0, 0, 0);
                        if (hStore != IntPtr.Zero)
                        {
                            SBUtils.__Global.SetLength(ref FSystemStoresCtx, 1);
                            FSystemStoresCtx[0] = hStore;
                            bFailed = false;
                        }
                    }
                    else
                    {
                        for (int k = 0; k <= FList.Count - 1; k++)
                        {
                            if (FList[k] != null)
                            {
                                (FList[k] as TElX509Certificate).Free();
                            }

                            if (FCtxList[k] != null)
                            {
                                SBWinCrypt.__Global.CertFreeCertificateContext((IntPtr) FCtxList[k]);
                            }
                        }
                        FList.Clear();
                        FCtxList.Clear();
                        FStoreIndexes.Clear();

                        hStore = FSystemStoresCtx[0];
                        if (hStore != IntPtr.Zero)
                        {
                            bFailed = false;
                            hNextCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hStore, IntPtr.Zero);
                            while (hNextCert != IntPtr.Zero)
                            {
                                hCert = SBWinCrypt.__Global.CertDuplicateCertificateContext(hNextCert);
                                FCtxList.Add(hCert);
                                FStoreIndexes.Add(i);
                                hNextCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hStore, hNextCert);
                            }
                        }
                    }
                }
                else
                {
                    if (0 == FPhysicalStores.Count || FStorageType == TSBStorageType.stRegistry || FStorageType == TSBStorageType.stLDAP)
                    {
                        SBUtils.__Global.SetLength(ref FSystemStoresCtx, FStores.Count);
                        for (i = 0; i <= FStores.Count - 1; i++)
                        {
                            if (FStorageType == TSBStorageType.stRegistry)
                            {
                                hStore = OpenRegistryStore(FStores[i], dwAccess);
                            }
                            else if (FStorageType == TSBStorageType.stLDAP)
                            {
                                hStore = OpenLDAPStore(FStores[i], dwAccess);
                            }
                            else if (FStorageType == TSBStorageType.stSystem)
                            {
                                var storeNamePointer = Marshal.StringToCoTaskMemUni(FStores[i]);
                                try
                                {
                                    hStore = SBWinCrypt.__Global.CertOpenStore("System", SBWinCrypt.CRYPT_ASN_ENCODING,
                                    0, dwAccess, storeNamePointer);
                                }
                                catch (Exception ex)
                                {
                                    if (SBUtils.__Global.DefaultExceptionHandler(ex))
                                        throw;
                                    hStore = IntPtr.Zero;
                                }
                                finally
                                {
                                    Marshal.FreeCoTaskMem(storeNamePointer);
                                }
                            }
                            else
                            {
                                hStore = IntPtr.Zero;
                            }

                            FSystemStoresCtx[i] = hStore;
                            if (hStore != IntPtr.Zero)
                            {
                                bFailed = false;
                                hNextCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hStore, IntPtr.Zero);
                                while (hNextCert != IntPtr.Zero)
                                {
                                    hCert = SBWinCrypt.__Global.CertDuplicateCertificateContext(hNextCert);
                                    FCtxList.Add(hCert);
                                    FStoreIndexes.Add(i);
                                    hNextCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hStore, hNextCert);
                                }
                            }
                        } // For i

                    }
                    else
                    {
                        SBUtils.__Global.SetLength(ref FSystemStoresCtx,FStores.Count * FPhysicalStores.Count);
                        var list = new SBStringList.TElStringList();
                        for (i = 0; i <= FStores.Count - 1; i++)
                        {
                            for (var j = 0; j <= FPhysicalStores.Count - 1; j++)
                            {
                                list.Add(FStores[i] + @"\" + FPhysicalStores[j]);
                            } // For j
                        } // For i

                        for (i = 0; i <= list.Count - 1; i++)
                        {
                            IntPtr storeNamePointer = Marshal.StringToCoTaskMemUni(list[i]);
                            try
                            {
                                hStore = SBWinCrypt.__Global.CertOpenStore("Physical", SBWinCrypt.CRYPT_ASN_ENCODING, 0,
                                dwAccess, storeNamePointer);
                                FSystemStoresCtx[i] = hStore;
                                if (hStore != IntPtr.Zero)
                                {
                                    bFailed = false;
                                    hNextCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hStore, IntPtr.Zero);

                                    while (hNextCert != IntPtr.Zero)
                                    {
                                        hCert = SBWinCrypt.__Global.CertDuplicateCertificateContext(hNextCert);
                                        FCtxList.Add(hCert);
                                        FStoreIndexes.Add(i);
                                        hNextCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hStore, hNextCert);
                                    }
                                }
                            }
                            finally
                            {
                                Marshal.FreeCoTaskMem(storeNamePointer);
                            }
                        } // For i

                    } // else
                }

                if (hNextCert != IntPtr.Zero)
                {
                    SBWinCrypt.__Global.CertFreeCertificateContext(hNextCert);
                }

                 while (FList.Count < FCtxList.Count)
                     FList.Add(null);

                FRebuildChains = true;

            }
            finally
            {
                FSharedResource.Done();
            }

            if (bFailed)
                throw new EElCertStorageError("Failed to open storage");

        }

        protected IntPtr OpenRegistryStore(string Name, uint UserRights)
        {
            IntPtr lResult;
            string strName;
            uint hCategory;
            uint hKey;
            string [] RootNames = {
                                      "HKEY_CLASSES_ROOT", "HKEY_CURRENT_CONFIG",
                                      "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE",
                                      "HKEY_USERS"
                                  };
            uint [] RootValues = {
                                      0x80000000u, 0x80000005u,
                                      0x80000001u, 0x80000002u,
                                      0x80000003u
                                };
            int categoryIndex = -1;

            strName = null;
            hKey = 0;
            lResult = IntPtr.Zero;

            for (int i = 0; i <= RootNames.Length - 1; i++)
            {
                if (SBStrUtils.__Global.StringIndexOf(Name, RootNames[i]) >= 0)
                {
                    categoryIndex = i;
                    strName = SBStrUtils.__Global.StringSubstring(Name, 1 + RootNames[i].Length);
                    break;
                }
            }

            if (categoryIndex == -1)
                return lResult;
            hCategory = RootValues[categoryIndex];
            if (SBWinCrypt.__Global.RegOpenKeyEx(hCategory, strName, 0, 0x20019u, ref hKey) != 0)
                return lResult;
            try
            {
                lResult = SBWinCrypt.__Global.CertOpenStore2((IntPtr) SBWinCrypt.CERT_STORE_PROV_REG, SBWinCrypt.CRYPT_ASN_ENCODING | SBWinCrypt.PKCS_7_ASN_ENCODING,
                0, UserRights | SBWinCrypt.CERT_STORE_OPEN_EXISTING_FLAG, new IntPtr((int) hKey));
            }
            catch (Exception ex)
            {
                if (SBUtils.__Global.DefaultExceptionHandler(ex))
                    throw;
                lResult = IntPtr.Zero;
            }
            SBWinCrypt.__Global.RegCloseKey(hKey);
            return lResult;
        }

        protected IntPtr OpenLDAPStore(string Name, uint UserRights)
        {
            IntPtr lResult;
            IntPtr name = IntPtr.Zero;
            try
            {
                name = Marshal.StringToCoTaskMemUni(Name);
                lResult = SBWinCrypt.__Global.CertOpenStore("Ldap", SBWinCrypt.CRYPT_ASN_ENCODING | SBWinCrypt.PKCS_7_ASN_ENCODING,
                0, UserRights | SBWinCrypt.CERT_STORE_OPEN_EXISTING_FLAG, name);

                return lResult;
            }
            finally
            {
                Marshal.FreeCoTaskMem (name);
            }
        }

        protected void ClearInfo()
        {
            int i;
            FSharedResource.WaitToWrite();
            try
            {
                for (i = 0; i <= FList.Count - 1; i++)
                {
                    if (FList[i] != null)
                    {
                        (FList[i] as TElX509Certificate).Free();
                    }

                    if (FCtxList[i] != null)
                    {
                        SBWinCrypt.__Global.CertFreeCertificateContext ((IntPtr) FCtxList[i]);
                    }
                }

                for (i = 0; i <= (FSystemStoresCtx == null ? 0 : FSystemStoresCtx.Length) - 1; i++)
                {
                    SBWinCrypt.__Global.CertCloseStore(FSystemStoresCtx[i], 0);
                }

                FSystemStoresCtx = new IntPtr[0];

                FList.Clear();
                FCtxList.Clear();
                FStoreIndexes.Clear();

                FRebuildChains = true;
            }
            finally
            {
                FSharedResource.Done();
            }
        }

        protected void HandleStoresChange(object Sender)
        {
            Open();
        }

        protected bool LoadPrivateKey(TElX509Certificate Cert, int Key)
        {
            byte [] pvBlob = null;
            bool bResult = true;
            if (Cert == null)
            {
                bResult = false;
                return bResult;
            }

                uint dwSize = 0;
                SBWinCrypt.__Global.CryptExportKey(Key, 0, SBWinCrypt.PRIVATEKEYBLOB, 0, IntPtr.Zero, ref dwSize);
                IntPtr mem = Marshal.AllocCoTaskMem((int) dwSize);
                try
                {
                    if (SBWinCrypt.__Global.CryptExportKey(Key, 0, SBWinCrypt.PRIVATEKEYBLOB, 0, mem, ref dwSize) != 0)
                    {
                        int pos = 0;

                        SBUtils.__Global.SetLength(ref pvBlob, (int) dwSize);
                        Marshal.Copy(mem, pvBlob, 0, (int) dwSize);

                        byte [] tempKey = null;
                        int blobType;
                        
                        
                        SBMSKeyBlob.__Global.ParseMSKeyBlob(pvBlob, ref tempKey, ref pos, out blobType);
                        SBUtils.__Global.SetLength(ref tempKey, pos);                        
                        if (SBMSKeyBlob.__Global.ParseMSKeyBlob(pvBlob, ref tempKey, ref pos, out blobType) == 0)
                        {
                            Cert.LoadKeyFromBuffer(tempKey);
                        }
                        else
                        {
                            bResult = false; //invalid key blob              
                        }
                    } // export
                    else
                    {
                        bResult = false; //export failed
                                         
                    }
                }
                finally
                {
                    Marshal.FreeCoTaskMem(mem);
                }

                

            return bResult;
            
        }

        protected void SetPrivateKeyForCertificate(IntPtr Context, TElX509Certificate Cert, bool Exportable = true, bool Protected = true)
        {
            IntPtr hProv = new IntPtr(), hKey = new IntPtr(), hSessionKey = new IntPtr(), hHash = new IntPtr();
            byte [] pvBlob = null, tempKey = null;
            byte [] password = null, vKeySpec = null;
            uint dwFlags, dwProvType;
            string strContainer, strProvName;

            SBUtils.__Global.SetLength(ref password, 0);
            int vBlobSize = 0;
            SBUtils.__Global.SetLength(ref pvBlob, vBlobSize);
            Cert.SaveKeyToBuffer(ref pvBlob, ref vBlobSize);
            if (vBlobSize == 0)
            {
                throw new EElCertStorageError("Failed to retrieve certificate private key");
            }

            SBUtils.__Global.SetLength(ref pvBlob, vBlobSize);
            Cert.SaveKeyToBuffer(ref pvBlob, ref vBlobSize);
            SBUtils.__Global.SetLength(ref pvBlob, vBlobSize);

            int pos = 0;
            strContainer = Guid.NewGuid().ToString("B");

            if (!((Cert.PublicKeyAlgorithmIdentifier is TElRSAAlgorithmIdentifier) ||
                (Cert.PublicKeyAlgorithmIdentifier is TElDSAAlgorithmIdentifier) ||
                (Cert.PublicKeyAlgorithmIdentifier is TElGOST3410AlgorithmIdentifier)))
                throw new EElCertStorageError("Failed to retrieve certificate private key");

            if (Cert.PublicKeyAlgorithm == AlgorithmGost94)
            {
                strProvName = "Crypto-Pro GOST R 34.10-94 Cryptographic Service Provider";
                dwProvType = ProvGost94;
            }
            else if (Cert.PublicKeyAlgorithm == AlgorithmGost2001)
            {
                strProvName = "Crypto-Pro GOST R 34.10-2001 Cryptographic Service Provider";
                dwProvType = ProvGost2001;
            }
            else
            {
                strProvName = ((MetaClass)GetMetaClass()).GetProviderString(FProvider);
                dwProvType = ((MetaClass)GetMetaClass()).GetProviderType(FProvider, Cert.PublicKeyAlgorithm);
            }

            if ((strProvName == null) || (strProvName.Length == 0))
            {
                strProvName = null;
            }

            switch (AccessType)
            {
                case TSBStorageAccessType.atLocalMachine:
                case TSBStorageAccessType.atLocalMachineEnterprise:
                case TSBStorageAccessType.atLocalMachineGroupPolicy:
                case TSBStorageAccessType.atServices:
                case TSBStorageAccessType.atUsers:
                    dwFlags = SBWinCrypt.CRYPT_MACHINE_KEYSET;
                    break;
                default:
                    dwFlags = 0;
                    break;
            }

            if (0 == SBWinCrypt.__Global.CryptAcquireContext(ref hProv, strContainer, strProvName,
            dwProvType, SBWinCrypt.CRYPT_NEWKEYSET | dwFlags))
            {
                uint e = (uint) Marshal.GetLastWin32Error();
                throw new EElCertStorageError("Win32 error " + e);
            }


            pos = 0;
                SBUtils.__Global.SetLength(ref tempKey, 0);
            SBMSKeyBlob.__Global.WriteMSKeyBlobEx(pvBlob, ref tempKey, ref pos, Cert.PublicKeyAlgorithmIdentifier);
            SBUtils.__Global.SetLength(ref tempKey, pos);

            if (!SBMSKeyBlob.__Global.WriteMSKeyBlobEx(pvBlob, ref tempKey, ref pos, Cert.PublicKeyAlgorithmIdentifier))
            {
                throw new EElCertStorageError("Invalid private key");
            }

            int flags = 0;
            if (Exportable)
                flags |= SBWinCrypt.CRYPT_EXPORTABLE;
            if (Protected)
                flags |= SBWinCrypt.CRYPT_USER_PROTECTED;

            SBUtils.__Global.SetLength(ref tempKey, pos); //to clear up not overwritten data  
            // import key
            if (Cert.PublicKeyAlgorithm == AlgorithmGost94 ||
            Cert.PublicKeyAlgorithm == AlgorithmGost2001)
            {
                SBWinCrypt.__Global.CryptCreateHash(hProv, SBWinCrypt.CALG_GR3411, 0, 0, ref hHash);
                password = SBUtils.__Global.BytesOfString("password");
                var gcH = GCHandle.Alloc(password, GCHandleType.Pinned);
                try
                {
                    SBWinCrypt.__Global.CryptHashData(hHash, Marshal.UnsafeAddrOfPinnedArrayElement(password, 0),
                    (uint) (password == null ? 0 : password.Length), 0);
                }
                finally
                {
                    gcH.Free();
                }

                SBWinCrypt.__Global.CryptDeriveKey(hProv, SBWinCrypt.CALG_G28147, hHash, 1, ref hSessionKey);
                uint dwParam = CalgProExport;
                SBUtils.__Global.SetLength(ref vKeySpec, 4);
                vKeySpec[0] = (byte) (dwParam & 0xff);
                vKeySpec[1] = (byte) ((dwParam >> 8) & 0xff);
                vKeySpec[2] = (byte) ((dwParam >> 16) & 0xff);
                vKeySpec[3] = (byte) ((dwParam >> 24) & 0xff);
                gcH = GCHandle.Alloc(vKeySpec, GCHandleType.Pinned);
                try
                {
                    SBWinCrypt.__Global.CryptSetKeyParam(hSessionKey, SBWinCrypt.KP_ALGID, Marshal.UnsafeAddrOfPinnedArrayElement(vKeySpec, 0), 0);
                }
                finally
                {
                    gcH.Free();
                }

                var gcH2 = GCHandle.Alloc(tempKey, GCHandleType.Pinned);
                uint tmp = SBWinCrypt.__Global.CryptImportKey(hProv, Marshal.UnsafeAddrOfPinnedArrayElement(tempKey, 0),
                (uint) (tempKey == null ? 0 : tempKey.Length), 0, (uint) flags, ref hKey);
                gcH2.Free();

                if (tmp == 0)
                {
                    uint err = (uint) Marshal.GetLastWin32Error();
                    SBWinCrypt.__Global.CryptDestroyHash(hHash);
                    SBWinCrypt.__Global.CryptDestroyKey(hSessionKey);
                    SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
                    throw new EElCertStorageError("Win32 error " + err);
                }
                SBWinCrypt.__Global.CryptDestroyHash(hHash);
                SBWinCrypt.__Global.CryptDestroyKey(hSessionKey);
            }
            else
            {
                var gcH = GCHandle.Alloc(tempKey, GCHandleType.Pinned);
                uint tmp = SBWinCrypt.__Global.CryptImportKey(hProv, Marshal.UnsafeAddrOfPinnedArrayElement(tempKey, 0),
                (uint) (tempKey == null ? 0 : tempKey.Length), 0, (uint) flags, ref hKey);
                gcH.Free();
                if (tmp == 0)
                {
                    uint err = (uint) Marshal.GetLastWin32Error();
                    SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
                    throw new EElCertStorageError("Win32 error " + err);
                }
            }

            global::SBWinCrypt._CRYPT_KEY_PROV_INFO provInfo = new global::SBWinCrypt._CRYPT_KEY_PROV_INFO();

            provInfo.pwszContainerName = Marshal.StringToCoTaskMemUni(strContainer);
            uint dwSize = 0;
            SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_NAME, IntPtr.Zero, ref dwSize, 0);
            var mem = Marshal.AllocCoTaskMem((int)dwSize);
            SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_NAME, mem, ref dwSize, 0);
            strContainer = Marshal.PtrToStringAnsi(mem);

            provInfo.pwszProvName = Marshal.StringToCoTaskMemUni(strContainer);
            provInfo.rgProvParam = IntPtr.Zero;
            provInfo.dwProvType = dwProvType;
            provInfo.dwFlags = dwFlags;
            provInfo.cProvParam = 0;
            provInfo.dwKeySpec = SBWinCrypt.AT_KEYEXCHANGE;

            var gch = GCHandle.Alloc(provInfo, GCHandleType.Pinned);

            if (SBWinCrypt.__Global.CertSetCertificateContextProperty(Context, SBWinCrypt.CERT_KEY_PROV_INFO_PROP_ID, 0, gch.AddrOfPinnedObject()) == 0)
            {
                uint e = (uint) Marshal.GetLastWin32Error();
                gch.Free();
                SBWinCrypt.__Global.CryptDestroyKey(hKey);
                SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
                throw new EElCertStorageError("Win32 error " + e);
            }
            gch.Free();

            SBWinCrypt.__Global.CryptDestroyKey(hKey);
            SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
        }

        protected void SetPrivateKeyForCertificate(IntPtr Context, string ProvName, string ContName, uint ProvType, uint KeySpec)
        {
            {
                IntPtr hProv = new IntPtr();
                IntPtr str = IntPtr.Zero;
                string strProvName = ProvName;
                uint dwFlags;
                global::SBWinCrypt._CRYPT_KEY_PROV_INFO keyProvInfo = new global::SBWinCrypt._CRYPT_KEY_PROV_INFO();
                keyProvInfo.pwszContainerName = Marshal.StringToCoTaskMemUni(ContName);
                switch (AccessType)
                {
                    case TSBStorageAccessType.atLocalMachine:
                    case TSBStorageAccessType.atLocalMachineEnterprise:
                    case TSBStorageAccessType.atLocalMachineGroupPolicy:
                    case TSBStorageAccessType.atServices:
                    case TSBStorageAccessType.atUsers:
                        dwFlags = SBWinCrypt.CRYPT_MACHINE_KEYSET;
                        break;
                    default:
                        dwFlags = 0;
                        break;
                }
                if ((strProvName == null) || (strProvName.Length == 0))
                {
                    if (SBWinCrypt.__Global.CryptAcquireContext(ref hProv, ContName, null, ProvType, dwFlags) == 0)
                    {
                        int err = Marshal.GetLastWin32Error();
                        throw new EElCertStorageError("Win32 error " + err);
                    }

                    uint len = 0;
                    SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_NAME, IntPtr.Zero, ref len, 0);
                    str = Marshal.AllocCoTaskMem((int)len);
                    SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_NAME, str, ref len, 0);
                    strProvName = Marshal.PtrToStringAnsi(str);
                    SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
                }
                if ((strProvName != null) && (strProvName.Length > 0))
                {
                    keyProvInfo.pwszProvName = Marshal.StringToCoTaskMemUni(strProvName);
                }
                else
                {
                    keyProvInfo.pwszProvName = IntPtr.Zero;
                }
                keyProvInfo.dwProvType = ProvType;
                keyProvInfo.dwFlags = dwFlags;
                keyProvInfo.cProvParam = 0;
                keyProvInfo.rgProvParam = IntPtr.Zero;
                keyProvInfo.dwKeySpec = KeySpec;
                var gch = GCHandle.Alloc(keyProvInfo, GCHandleType.Pinned);

                if (SBWinCrypt.__Global.CertSetCertificateContextProperty(Context, SBWinCrypt.CERT_KEY_PROV_INFO_PROP_ID, 0, gch.AddrOfPinnedObject()) == 0)
                {
                    int e = Marshal.GetLastWin32Error();
                    gch.Free();
                    throw new EElCertStorageError("Win32 error " + e);
                }
                gch.Free();
            }
        }

        protected bool KeyMatches(IntPtr Key, uint KeySp, byte [] CertRSAM, byte [] CertRSAE)
        {
            byte [] pvBlob = null, keyModule = null, keyExponent = null, PublicBlob = null, keyAlgorithm = null;
            int keyBits = 0, PublicBlobSize = 0;
            bool bResult = false;
            uint dwSize = 0;

                SBWinCrypt.__Global.CryptGetKeyParam(Key, KeyParamCertificate, IntPtr.Zero, ref dwSize, 0);
                if (dwSize > 0)
                {
                    return bResult;
                }

                dwSize = 0;
                SBWinCrypt.__Global.CryptExportKey(Key, 0, SBWinCrypt.PUBLICKEYBLOB, 0, IntPtr.Zero, ref dwSize);
                SBUtils.__Global.SetLength(ref pvBlob, (int) dwSize);
                var gch = GCHandle.Alloc(pvBlob, GCHandleType.Pinned);
                uint tmp;
                try
                {
                    tmp = SBWinCrypt.__Global.CryptExportKey(Key, 0, SBWinCrypt.PUBLICKEYBLOB, 0,
                                                             Marshal.UnsafeAddrOfPinnedArrayElement(pvBlob, 0), ref dwSize);
                }
                finally
                {
                    gch.Free();
                }

                if (0 != tmp)
                {
                    int pos = 0;
                    SBUtils.__Global.SetLength(ref pvBlob, (int) dwSize);
                    int blobType;

                    SBMSKeyBlob.__Global.ParseMSKeyBlob(pvBlob, ref PublicBlob, ref PublicBlobSize, out blobType);
                    SBUtils.__Global.SetLength(ref PublicBlob, PublicBlobSize);
                    if (SBMSKeyBlob.__Global.ParseMSKeyBlob(pvBlob, ref PublicBlob, ref PublicBlobSize, out blobType) == 0)
                    {
                        pos = 0;
                        SBUtils.__Global.SetLength(ref PublicBlob, PublicBlobSize);
                        SBRSA.__Global.DecodePublicKey(PublicBlob, ref keyModule, ref pos, ref keyExponent, ref keyBits, ref keyAlgorithm, true);

                        SBUtils.__Global.SetLength(ref keyModule, pos);
                        SBUtils.__Global.SetLength(ref keyExponent, keyBits);
                        if (SBRSA.__Global.DecodePublicKey(PublicBlob, ref keyModule, ref pos, ref keyExponent, ref keyBits, ref keyAlgorithm, true))
                        {
                            SBUtils.__Global.SetLength(ref keyModule, pos);
                            SBUtils.__Global.SetLength(ref keyExponent, keyBits);
                            keyModule = SBUtils.__Global.TrimLeadingZeros(keyModule);
                            keyExponent = SBUtils.__Global.TrimLeadingZeros(keyExponent);
                            bResult = SBUtils.__Global.CompareMem(keyModule, CertRSAM) && SBUtils.__Global.CompareMem(keyExponent, CertRSAE);
                        }
                    }
                } 

            return bResult;
        }

        protected bool FindMatchingPrivateKey(TElX509Certificate Certificate, string ProposedContainerName, ref string ContainerName, ref string ProvName,
        ref uint ProvType, ref uint KeySpec)
        {
            IntPtr hProv = new IntPtr();
            string strContName = null;
            IntPtr hKey = new IntPtr();
            byte [] certRSAM = null, certRSAE = null;
            int certRSAMLen = 0, certRSAELen = 0;
            bool bResult = false;

            if (Certificate.PublicKeyAlgorithm != AlgorithmRsa)
            {
                throw new ESecureBlackboxError("Unsupported algorithm");
            }

            Certificate.GetRSAParams(ref certRSAM, ref certRSAMLen, ref certRSAE, ref certRSAELen);
            SBUtils.__Global.SetLength(ref certRSAM, certRSAMLen);
            SBUtils.__Global.SetLength(ref certRSAE, certRSAELen);
            Certificate.GetRSAParams(ref certRSAM, ref certRSAMLen, ref certRSAE, ref certRSAELen);
            SBUtils.__Global.SetLength(ref certRSAM, certRSAMLen);
            SBUtils.__Global.SetLength(ref certRSAE, certRSAELen);
            certRSAM = SBUtils.__Global.TrimLeadingZeros(certRSAM);
            certRSAE = SBUtils.__Global.TrimLeadingZeros(certRSAE);
            string strProv = ((MetaClass)GetMetaClass()).GetProviderString(FProvider);
            uint dwProvType = ((MetaClass)GetMetaClass()).GetProviderType(FProvider, Certificate.PublicKeyAlgorithm);

            if ((strProv == null) || (strProv.Length == 0))
            {
                strProv = null;
            }

            uint dwFlags;
            switch (AccessType)
            {
                case TSBStorageAccessType.atLocalMachine:
                case TSBStorageAccessType.atLocalMachineEnterprise:
                case TSBStorageAccessType.atLocalMachineGroupPolicy:
                case TSBStorageAccessType.atServices:
                case TSBStorageAccessType.atUsers:
                    dwFlags = SBWinCrypt.CRYPT_MACHINE_KEYSET;
                    break;
                default:
                    dwFlags = 0;
                    break;
            }

            dwFlags = dwFlags | (uint) SBWinCrypt.CRYPT_VERIFYCONTEXT;
            if (SBWinCrypt.__Global.CryptAcquireContext(ref hProv, "", strProv, dwProvType, dwFlags) == 0)
            {
                int i = Marshal.GetLastWin32Error();
                throw new EElCertStorageError("Win32 error " + i);
            }

            var contsList = new SBStringList.TElStringList();
            try
            {
                if ((ProposedContainerName == null) || (ProposedContainerName.Length == 0))
                {
                    try
                    {
                        {
                            uint dataLen = 0;
                            IntPtr bData;
                            SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, IntPtr.Zero, ref dataLen, SBWinCrypt.CRYPT_FIRST);
                            bData = Marshal.AllocCoTaskMem((int)dataLen);
                            uint ires;
                            try
                            {
                                ires = SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, bData, ref dataLen, SBWinCrypt.CRYPT_FIRST);
                                if (0 != ires)
                                {
                                    strContName = Marshal.PtrToStringAnsi(bData);
                                }
                            }
                            finally
                            {
                                Marshal.FreeCoTaskMem(bData);
                            }

                            while (0 != ires)
                            {
                                contsList.Add(strContName);
                                dataLen = 0;
                                SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, IntPtr.Zero, ref dataLen, SBWinCrypt.CRYPT_NEXT);
                                bData = Marshal.AllocCoTaskMem((int)dataLen);
                                try
                                {
                                    ires = SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, bData, ref dataLen, SBWinCrypt.CRYPT_NEXT);
                                    if (0 != ires)
                                    {
                                        strContName = Marshal.PtrToStringAnsi(bData);
                                    }
                                }
                                finally
                                {
                                    Marshal.FreeCoTaskMem(bData);
                                }
                            } // while (0 != ires)
                        }
                    }
                    finally
                    {
                        SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
                    }
                }
                else
                {
                    contsList.Add(ProposedContainerName);
                }

                for (int i = 0; i <= contsList.Count - 1; i++)
                {
                    strContName = contsList[i];
                    if (strContName == null || strContName.Length == 0)
                    {
                        strContName = null;
                    }

                    dwFlags &= 0x0fffffff;
                    if (0 != SBWinCrypt.__Global.CryptAcquireContext(ref hProv, strContName, strProv, dwProvType, dwFlags))
                    {
                        try
                        {
                            if (0 != SBWinCrypt.__Global.CryptGetUserKey(hProv,
                            SBWinCrypt.AT_SIGNATURE, ref hKey))
                            {
                                try
                                {
                                    bResult = KeyMatches(hKey, SBWinCrypt.AT_SIGNATURE, certRSAM, certRSAE);
                                    if (bResult)
                                    {
                                        ContainerName = strContName;
                                        ProvName = strProv;
                                        ProvType = dwProvType;
                                        KeySpec = SBWinCrypt.AT_SIGNATURE;
                                        break;
                                    }
                                }
                                finally
                                {
                                    SBWinCrypt.__Global.CryptDestroyKey(hKey);
                                }
                            }

                            if (0 != SBWinCrypt.__Global.CryptGetUserKey(hProv,
                            SBWinCrypt.AT_KEYEXCHANGE, ref hKey))
                            {
                                try
                                {
                                    bResult = KeyMatches(hKey, SBWinCrypt.AT_KEYEXCHANGE, certRSAM, certRSAE);
                                    if (bResult)
                                    {
                                        ContainerName = strContName;
                                        ProvName = strProv;
                                        ProvType = dwProvType;
                                        KeySpec = SBWinCrypt.AT_KEYEXCHANGE;
                                        break;
                                    }
                                }
                                finally
                                {
                                    SBWinCrypt.__Global.CryptDestroyKey(hKey);
                                }
                            }
                        }
                        finally
                        {
                            SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
                        }
                    }
                }
            }
            finally
            {
                object obj = contsList;
                SBUtils.__Global.FreeAndNil(ref obj);
                contsList = (SBStringList.TElStringList) obj;
            }

            return bResult;
        }

        protected void InternalAdd
            (
            TElX509Certificate Certificate,
            string StoreName,
            bool CopyPrivateKey,
            bool Exportable,
            bool Protected,
            bool BindToExistingPrivateKey,
            string PrivateKeyContainerName
            )
        {
            IntPtr hCert = new IntPtr();

            string strProv, strCont;
            uint dwProvType, KeySpec;

            SBUtils.__Global.CheckLicenseKey();

            strProv = null;
            strCont = null;

            dwProvType = 0;
            KeySpec = 0;
            if (BindToExistingPrivateKey)
                if (!FindMatchingPrivateKey(Certificate, PrivateKeyContainerName, ref strCont, ref strProv, ref dwProvType, ref KeySpec))
                    throw new ESecureBlackboxError("Matching private key not found");

            FRebuildChains = true;
            uint dwAccess = ((MetaClass)GetMetaClass()).SetupAccessRights(FAccessType);
            if (FReadOnly)
            {
                dwAccess |= SBWinCrypt.CERT_STORE_READONLY_FLAG;
            }

            IntPtr store;
            if (StorageType == TSBStorageType.stSystem)
            {
                var storeNamePointer = Marshal.StringToCoTaskMemUni(StoreName);
                try
                {
                    store = SBWinCrypt.__Global.CertOpenStore("System", SBWinCrypt.CRYPT_ASN_ENCODING | SBWinCrypt.PKCS_7_ASN_ENCODING, 0, dwAccess, storeNamePointer);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(storeNamePointer);
                }
                if ((store == IntPtr.Zero) && FTryCurrentUser)
                {
                    store = SBWinCrypt.__Global.CertOpenSystemStore(0, StoreName);
                }
            }
            else if (FStorageType == TSBStorageType.stRegistry)
            {
                store = OpenRegistryStore(StoreName, dwAccess);
            }
            else if (FStorageType == TSBStorageType.stLDAP)
            {
                store = OpenLDAPStore(StoreName, dwAccess);
            }
            else if (StorageType == TSBStorageType.stMemory)
            {
                if ((FSystemStoresCtx == null) || (FSystemStoresCtx.Length != 1))
                {
                    store = SBWinCrypt.__Global.CertOpenStore("Memory", 0, 0, 0, 0);
                }
                else
                {
                    store = FSystemStoresCtx[0];
                }
            }
            else
            {
                store = IntPtr.Zero;
            }

            uint flags;
            if (FAllowDuplicates == false)
            {
                flags = SBWinCrypt.CERT_STORE_ADD_NEW;
            }
            else
            {
                flags = SBWinCrypt.CERT_STORE_ADD_ALWAYS;
            }
            uint certAdd;
            if (store != IntPtr.Zero)
            {
                IntPtr certificateUnmanaged = Marshal.AllocCoTaskMem(Certificate.CertificateSize);
                try
                {
                    Marshal.Copy(Certificate.CertificateBinary, 0, certificateUnmanaged, Certificate.CertificateSize);
                    certAdd = SBWinCrypt.__Global.CertAddEncodedCertificateToStore(store, SBWinCrypt.CRYPT_ASN_ENCODING, certificateUnmanaged, (uint) Certificate.CertificateSize, flags, ref hCert);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(certificateUnmanaged);
                }
                if (certAdd == 0)
                {
                    int lastError = Marshal.GetLastWin32Error();
                    if (StorageType != TSBStorageType.stMemory)
                    {
                        SBWinCrypt.__Global.CertCloseStore(store, 0);
                    }
                    if (lastError == CryptErrorExists)
                    {
                        throw new EElDuplicateCertError(CryptErrorExists, "Certificate already exists");
                    }
                    else
                    {
                        throw new EElCertStorageError(lastError, "Failed to add certificate to Windows storage due to error %d", lastError);
                    }
                }

                try
                {
                    if (CopyPrivateKey)
                    {
                        if (Certificate.PrivateKeyExists)
                        {
                            int i = 0;
                            byte [] tempBlob = SBUtils.__Global.EmptyArray();
                            Certificate.SaveKeyToBuffer(ref tempBlob, ref i);
                            if (i == 0)
                            {
                                throw new EElCertStorageError(0, "Failed to retrieve certificate private key");
                            }

                            SetPrivateKeyForCertificate(hCert, Certificate, Exportable, Protected);
                        }
                    }
                    else if (BindToExistingPrivateKey)
                    {
                        SetPrivateKeyForCertificate(hCert, strProv, strCont, dwProvType, KeySpec);
                    }

                    Certificate.StorageName = StoreName;
                }
                finally
                {
                    SBWinCrypt.__Global.CertFreeCertificateContext(hCert);
                    if (StorageType != TSBStorageType.stMemory)
                    {
                        SBWinCrypt.__Global.CertCloseStore(store, 0);
                    }
                }
            }
            else
            {
                throw new ESecureBlackboxError("Failed to open storage");
            }

            HandleStoresChange(FStores);
        }

        protected TElX509Certificate CertContextToSBB(IntPtr Ctx)
        {
            byte [] pvCert = null;
            TElX509Certificate result = null;
            if (Ctx == IntPtr.Zero)
            {
                return result;
            }

            result = new TElX509Certificate(null);
            try
            {
                result.CryptoProvider = GetSuitableCryptoProvider();
                result.CertStorage = this;
                result.StorageName = "";

                global::SBWinCrypt.CERT_CONTEXT CertCtx = new global::SBWinCrypt.CERT_CONTEXT();
                Marshal.PtrToStructure(Ctx, CertCtx);

                SBUtils.__Global.SetLength(ref pvCert, (int) CertCtx.cbCertEncoded);
                Marshal.Copy(CertCtx.pbCertEncoded, pvCert, 0, (int) CertCtx.cbCertEncoded);
                try
                {
                    result.LoadFromBuffer(pvCert);
                }
                catch (Exception ex)
                {
                    if (SBUtils.__Global.DefaultExceptionHandler(ex))
                        throw;
                }

                result.CertHandle = SBWinCrypt.__Global.CertDuplicateCertificateContext(Ctx);
                result.BelongsTo = BelongsToWindows;
            }
            catch (Exception ex)
            {
                if (SBUtils.__Global.DefaultExceptionHandler(ex))
                    throw;
                object obj = result;
                SBUtils.__Global.FreeAndNil(ref obj);
                result = (TElX509Certificate) obj;
            }
            return result;
        }

        #region Abstract Methods Implementation

        protected override int GetCount()
        {
            return FCtxList.Count;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override TElX509Certificate GetCertificates(int Index)
        {
            byte [] certEncoded = null;

            SBUtils.__Global.CheckLicenseKey();

            FSharedResource.WaitToRead();

            if (Index >= FList.Count)
            {
                TElX509Certificate result = null;
                FSharedResource.Done();
                return result;
            }

            TElX509Certificate Cert = (Index < FList.Count ? FList[Index] as TElX509Certificate : null);
            if (Cert != null)
            {
                FSharedResource.Done();
                return Cert;
            }

            try
            {
                Cert = new TElX509Certificate(null);
                Cert.CryptoProvider = GetSuitableCryptoProvider();
                Cert.CertStorage = this;
                int storeIndex = (int) FStoreIndexes[Index];
                int i = 0;
                Cert.StorageName = "";
                if ((FPhysicalStores.Count == 0) && (storeIndex < FStores.Count) && (storeIndex >= 0))
                {
                    Cert.StorageName = FStores[storeIndex];
                }
                else
                {
                    for (int j = 0; j <= FStores.Count - 1; j++)
                    {
                        for (int k = 0; k <= FPhysicalStores.Count - 1; k++)
                        {
                            if (i == storeIndex)
                            {
                                Cert.StorageName = FStores[j] + '\\' + FPhysicalStores[k];
                                break;
                            }
                            i += 1;
                        }
                        if (i == storeIndex)
                            break;
                    }
                }

                var ctx = (IntPtr)FCtxList[Index];

                global::SBWinCrypt.CERT_CONTEXT CertCtx = new global::SBWinCrypt.CERT_CONTEXT();
                Marshal.PtrToStructure(ctx, CertCtx);
                SBUtils.__Global.SetLength(ref certEncoded, (int) CertCtx.cbCertEncoded);
                Marshal.Copy(CertCtx.pbCertEncoded, certEncoded, 0, (int) CertCtx.cbCertEncoded);
                try
                {
                    Cert.LoadFromBuffer(certEncoded);
                }
                catch (Exception ex)
                {
                    if (SBUtils.__Global.DefaultExceptionHandler(ex))
                        throw;
                }
                Cert.CertHandle = SBWinCrypt.__Global.CertDuplicateCertificateContext(ctx);
                FList[Index] = Cert;
                Cert.BelongsTo = BelongsToWindows;
            }
            finally
            {
                FSharedResource.Done();
            }

            return Cert;
        }

        #endregion

        public TElWinCertStorage(System.ComponentModel.Component Owner)
            : base(Owner)
        {
            FStores = new TElStringList ();
            FPhysicalStores = new TElStringList ();
            FStores.OnChange += HandleStoresChange;
            FPhysicalStores.OnChange += HandleStoresChange;
            FList = new TSBDisposableObjectList ();
            FCtxList = new System.Collections.ArrayList();
            FStoreIndexes = new System.Collections.ArrayList();
            FStorageType = TSBStorageType.stSystem;
            FAccessType = TSBStorageAccessType.atCurrentUser;
            FProvider = TSBStorageProviderType.ptDefault;
            FReadOnly = false;
            FTryCurrentUser = true;
            FAllowDuplicates = true;
        }

        public TElWinCertStorage()
            : this(null)
        {
        }
        
        public override void Destroy()
        {
            ClearInfo();
            object obj = FList;
            SBUtils.__Global.FreeAndNil(ref obj);
            FList = (TSBDisposableObjectList) obj;
            obj = FCtxList;
            SBUtils.__Global.FreeAndNil(ref obj);
            FCtxList = (System.Collections.ArrayList) obj;
            obj = FStores;
            SBUtils.__Global.FreeAndNil(ref obj);
            FStores = (TElStringList) obj;
            obj = FPhysicalStores;
            SBUtils.__Global.FreeAndNil(ref obj);
            FPhysicalStores = (TElStringList) obj;
            obj = FStoreIndexes;
            SBUtils.__Global.FreeAndNil(ref obj);
            FStoreIndexes = (System.Collections.ArrayList) obj;

            FCryptoProvider = null;

            base.Destroy();
        }

        public override void Add(TElX509Certificate Certificate, bool CopyPrivateKey = true)
        {
            if (FStores.Count == 0)
                Add(Certificate, "ROOT", CopyPrivateKey);
            else
                Add(Certificate, FStores[0], CopyPrivateKey);
        }

        [Category("Behavior")]
        [Description("Adds certificate to store")]
        public void Add
            (
            TElX509Certificate Certificate,
            string StoreName,
            bool CopyPrivateKey = false,
            bool Exportable = true,
            bool Protected = true
            )
        {
            InternalAdd(Certificate, StoreName, CopyPrivateKey, Exportable, Protected, false, "");
        }

        public void Add
            (
            TElX509Certificate Certificate,
            bool BindToExistingPrivateKey,
            string StoreName,
            string PrivateKeyContainerName
            )
        {
            InternalAdd(Certificate, StoreName, false, false, false, BindToExistingPrivateKey, PrivateKeyContainerName);
        }

        public override void Remove(int Index)
        {
            SBUtils.__Global.CheckLicenseKey();

            if (Index >= FList.Count || Index < 0)
            {
                throw new EElCertStorageError("Index out of bounds");
            }

            IntPtr hCert = (IntPtr) FCtxList[Index];
            IntPtr retCert = SBWinCrypt.__Global.CertDuplicateCertificateContext(hCert);

            if (0 == SBWinCrypt.__Global.CertDeleteCertificateFromStore(retCert))
            {
                throw new EElCertStorageError("Unable to delete certificate");
            }

            SBWinCrypt.__Global.CertFreeCertificateContext((IntPtr) FCtxList[Index]);

            FCtxList.RemoveAt(Index);
            FList.RemoveAt(Index);
            FStoreIndexes.RemoveAt(Index);
            FRebuildChains = true;
        }

        public void Refresh()
        {
            Open();
        }

        public void PreloadCertificates()
        {
            for (int i = 0; i <= Count - 1; i++)
            {
                GetCertificates(i);
            }
        }

        public void CreateStore(string StoreName)
        {
            uint dwAccess = ((MetaClass)GetMetaClass()).SetupAccessRights(FAccessType);
            if (FReadOnly)
            {
                dwAccess |= SBWinCrypt.CERT_STORE_READONLY_FLAG;
            }
            var bName = Marshal.StringToCoTaskMemUni(StoreName);
            IntPtr store;
            try
            {
                store = SBWinCrypt.__Global.CertOpenStore("System", SBWinCrypt.CRYPT_ASN_ENCODING | SBWinCrypt.PKCS_7_ASN_ENCODING, 0, dwAccess |
                SBWinCrypt.CERT_STORE_CREATE_NEW_FLAG, bName);
            }
            finally
            {
                Marshal.FreeCoTaskMem(bName);
            }
            if (store != IntPtr.Zero)
            {
                SBWinCrypt.__Global.CertCloseStore(store, 0);
            }
            else
            {
                int err = Marshal.GetLastWin32Error();
                throw new EElCertStorageError("Win32 error " + err);
            }
        }

        public void DeleteStore(string StoreName)
        {
            uint dwAccess = ((MetaClass)GetMetaClass()).SetupAccessRights(FAccessType);
            if (FReadOnly)
            {
                dwAccess |= SBWinCrypt.CERT_STORE_READONLY_FLAG;
            }
            var bName = Marshal.StringToCoTaskMemUni(StoreName);
            try
            {
                SBWinCrypt.__Global.CertOpenStore("System", SBWinCrypt.CRYPT_ASN_ENCODING | SBWinCrypt.PKCS_7_ASN_ENCODING, 0, dwAccess |
                SBWinCrypt.CERT_STORE_DELETE_FLAG, bName);
            }
            finally
            {
                Marshal.FreeCoTaskMem(bName);
            }
            int err = Marshal.GetLastWin32Error();
            if (err != 0)
            {
                throw new EElCertStorageError("Win32 error " + err);
            }
        }

        public void ListKeyContainers(TElStringList List)
        {
            ListKeyContainers(List, FProvider);
        }

        public string[] ListKeyContainers()
        {
            var lst = new TElStringList();
            string[] result = default;
            try
            {
                ListKeyContainers(lst);
                SBUtils.__Global.SetLength(ref result, lst.Count);
                for (int i = 0; i <= lst.Count - 1; ++i)
                    result[i] = lst[i];
            }
            finally
            {
                object obj = lst;
                SBUtils.__Global.FreeAndNil(ref obj);
                lst = (TElStringList) obj;
            }
            return result;
        }

        public void ListKeyContainers(TElStringList List, TSBStorageProviderType ProvType)
        {
            IntPtr hProv = new IntPtr();
            string strContName = null;

            string strProv = ((MetaClass)GetMetaClass()).GetProviderString(ProvType);
            uint dwProvType = (ProvType == TSBStorageProviderType.ptDefault ? SBWinCrypt.PROV_RSA_FULL : ((MetaClass)GetMetaClass()).GetProviderType(ProvType, 0));
            if ((strProv == null) || (strProv.Length == 0))
            {
                strProv = null;
            }

            uint dwFlags;
            switch (AccessType)
            {
                case TSBStorageAccessType.atLocalMachine:
                case TSBStorageAccessType.atLocalMachineEnterprise:
                case TSBStorageAccessType.atLocalMachineGroupPolicy:
                case TSBStorageAccessType.atServices:
                case TSBStorageAccessType.atUsers:
                    dwFlags = SBWinCrypt.CRYPT_MACHINE_KEYSET;
                    break;
                default:
                    dwFlags = 0;
                    break;
            }

            dwFlags |= (uint) SBWinCrypt.CRYPT_VERIFYCONTEXT;

            if (SBWinCrypt.__Global.CryptAcquireContext(ref hProv, "", strProv, dwProvType, dwFlags) == 0)
            {
                int err = Marshal.GetLastWin32Error();
                throw new EElCertStorageError("Win32 error " + err);
            }

            try
            {
                uint dataLen = 0;
                SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, IntPtr.Zero, ref dataLen, SBWinCrypt.CRYPT_FIRST);
                var bData = Marshal.AllocCoTaskMem((int)dataLen);
                uint ires;
                try
                {
                    ires = SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, bData,
                    ref dataLen, SBWinCrypt.CRYPT_FIRST);
                    if (0 != ires)
                    {
                        strContName = Marshal.PtrToStringAnsi(bData);
                    }
                }
                finally
                {
                    Marshal.FreeCoTaskMem(bData);
                }

                while (0 != ires)
                {
                    List.Add(strContName);
                    dataLen = 0;
                    SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, IntPtr.Zero, ref dataLen, SBWinCrypt.CRYPT_NEXT);
                    bData = Marshal.AllocCoTaskMem((int)dataLen);
                    try
                    {
                        ires = SBWinCrypt.__Global.CryptGetProvParam(hProv, SBWinCrypt.PP_ENUMCONTAINERS, bData,
                        ref dataLen, SBWinCrypt.CRYPT_NEXT);
                        if (0 != ires)
                        {
                            strContName = Marshal.PtrToStringAnsi(bData);
                        }
                    }
                    finally
                    {
                        Marshal.FreeCoTaskMem(bData);
                    }
                }
            }
            finally
            {
                SBWinCrypt.__Global.CryptReleaseContext(hProv, 0);
            }
        }

        public void DeleteKeyContainer(string ContainerName)
        {
            IntPtr hProv = new IntPtr();

            if ((ContainerName != null) && (ContainerName.Length > 0))
            {
                uint dwFlags;
                switch (AccessType)
                {
                    case TSBStorageAccessType.atLocalMachine:
                    case TSBStorageAccessType.atLocalMachineEnterprise:
                    case TSBStorageAccessType.atLocalMachineGroupPolicy:
                    case TSBStorageAccessType.atServices:
                    case TSBStorageAccessType.atUsers:
                        dwFlags = SBWinCrypt.CRYPT_MACHINE_KEYSET;
                        break;
                    default:
                        dwFlags = 0;
                        break;
                }

                string strProv = ((MetaClass)GetMetaClass()).GetProviderString(FProvider);
                uint dwProvType = ((MetaClass)GetMetaClass()).GetProviderType(FProvider, 0);

                if (0 == SBWinCrypt.__Global.CryptAcquireContext(ref hProv, ContainerName, strProv, dwProvType, SBWinCrypt.CRYPT_DELETEKEYSET | dwFlags))
                {
                    int err = Marshal.GetLastWin32Error();
                    throw new EElCertStorageError("Win32 error " + err);
                }
            }
        }

        public bool Select(IntPtr Owner, TElCustomCertStorage SelectedList)
        {
            bool bResult = false;
            IntPtr hCertStore = SBWinCrypt.__Global.CertOpenStore("Memory", 0, 0, 0, 0);
            if (hCertStore != IntPtr.Zero)
            {
                try
                {
                    global::SBWinCrypt.CRYPTUI_SELECTCERTIFICATE_STRUCT selectCert = new global::SBWinCrypt.CRYPTUI_SELECTCERTIFICATE_STRUCT();
                    var pinnedStores = GCHandle.Alloc(FSystemStoresCtx, GCHandleType.Pinned);
                    IntPtr suPtr;
                    int certNum;
                    IntPtr ctxCert;
                    TElX509Certificate Cert;
                    object obj;
                    try
                    {
                        selectCert.dwSize = (uint)Marshal.SizeOf(selectCert);
                        selectCert.hwndParent = Owner;
                        selectCert.dwFlags = SelectCertMultiSelect;
                        selectCert.szTitle = null;
                        selectCert.dwDontUseColumn = 0;
                        selectCert.szDisplayString = null;
                        selectCert.pFilterCallback = IntPtr.Zero;
                        selectCert.pDisplayCallback = IntPtr.Zero;
                        selectCert.pvCallbackData = IntPtr.Zero;
                        selectCert.cDisplayStores = (uint) (FSystemStoresCtx == null ? 0 : FSystemStoresCtx.Length);
                        selectCert.rghDisplayStores = Marshal.UnsafeAddrOfPinnedArrayElement(FSystemStoresCtx, 0);
                        selectCert.cStores = (uint) (FSystemStoresCtx == null ? 0 : FSystemStoresCtx.Length);
                        selectCert.rghStores = selectCert.rghDisplayStores;
                        selectCert.cPropSheetPages = 0;
                        selectCert.rgPropSheetPages = IntPtr.Zero;

                        selectCert.hSelectedCertStore = hCertStore;
                        suPtr = Marshal.AllocHGlobal(Marshal.SizeOf(selectCert));
                        try
                        {
                            Marshal.StructureToPtr(selectCert, suPtr, false);
                            SBWinCrypt.__Global.CryptUIDlgSelectCertificate(suPtr);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(suPtr);
                        }

                        certNum = 0;
                        ctxCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hCertStore, IntPtr.Zero);
                        do
                        {
                            Cert = CertContextToSBB(ctxCert);
                            if (Cert != null)
                            {
                                SelectedList.Add(Cert, true);
                                certNum++;
                                obj = Cert;
                                SBUtils.__Global.FreeAndNil(ref obj);
                                Cert = (TElX509Certificate)obj;
                            }
                            ctxCert = SBWinCrypt.__Global.CertEnumCertificatesInStore(hCertStore, ctxCert);
                        } while (!(ctxCert == IntPtr.Zero));

                        bResult = (certNum > 0) ? true : false;
                    }
                    finally
                    {
                        pinnedStores.Free();
                        obj = selectCert;
                        SBUtils.__Global.FreeAndNil(ref obj);
                        selectCert = (global::SBWinCrypt.CRYPTUI_SELECTCERTIFICATE_STRUCT)obj;
                    }
                }
                finally
                {
                    SBWinCrypt.__Global.CertCloseStore(hCertStore, 0);
                }
            }
            return bResult;
        }

        public static bool ImportWizard(IntPtr Owner)
        {
            return MetaClass.fInstance.ImportWizard(Owner);
        }
        
        /// <summary>
        /// Returns the total number of certificates contained in store
        /// </summary>
        [Description("Returns the total number of certificates contained in store")]
        public int Count => GetCount();

        /// <summary>
        /// Gives access to a list of certificate objects
        /// </summary>
        [Description("Gives access to a list of certificate objects")]
        [System.Runtime.CompilerServices.IndexerName("Certificates")]
        public TElX509Certificate this[int Index] => GetCertificates(Index);

        /// <summary>
        /// Specifies a list of system stores
        /// </summary>
        [Description("Specifies a list of system stores")]
        public TElStringList SystemStores
        {
            get { return FStores; }
            set { SetStores(value); }
        }

        /// <summary>
        /// Specifies a list of physical stores
        /// </summary>
        [Description("Specifies a list of physical stores")]
        public TElStringList PhysicalStores
        {
            get { return FPhysicalStores; }
            set { SetPhysicalStores(value); }
        }

        /// <summary>
        /// Specifies the certificate storage type
        /// </summary>
        [Description("Specifies the certificate storage type")]
        public TSBStorageType StorageType
        {
            get { return FStorageType; }
            set { SetStorageType(value); }
        }

        /// <summary>
        /// Specifies the owner of certificate store
        /// </summary>
        [Description("Specifies the owner of certificate store")]
        public TSBStorageAccessType AccessType
        {
            get { return FAccessType; }
            set { SetAccessType(value); }
        }

        public TSBStorageProviderType Provider
        {
            get { return FProvider; }
            set { FProvider = value; }
        }

        public bool ReadOnly
        {
            get { return FReadOnly; }
            set { FReadOnly = value; }
        }

        public TElCustomCryptoProvider CryptoProvider
        {
            get { return FCryptoProvider; }
            set { FCryptoProvider = value; }
        }

        public bool AllowDuplicates
        {
            get { return FAllowDuplicates; }
            set { FAllowDuplicates = value; }
        }

        public bool TryCurrentUser
        {
            get { return FTryCurrentUser; }
            set { FTryCurrentUser = value; }
        }

        public override TElCustomCertStorage.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        public new class MetaClass : TElCustomCertStorage.MetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass();
            public MetaClass()
            {
            }

            public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}
            
            public override System.Type ActualType
			{
				get
				{
					return typeof(TElWinCertStorage);
				}
			}

            internal virtual uint SetupAccessRights(TSBStorageAccessType Access)
            {
                switch (Access)
                {
                    case TSBStorageAccessType.atLocalMachine:
                        return SBWinCrypt.CERT_SYSTEM_STORE_LOCAL_MACHINE;
                    case TSBStorageAccessType.atLocalMachineEnterprise:
                        return SBWinCrypt.CERT_SYSTEM_STORE_LOCAL_MACHINE_ENTERPRISE;
                    case TSBStorageAccessType.atLocalMachineGroupPolicy:
                        return SBWinCrypt.CERT_SYSTEM_STORE_LOCAL_MACHINE_GROUP_POLICY;
                    case TSBStorageAccessType.atServices:
                        return SBWinCrypt.CERT_SYSTEM_STORE_SERVICES;
                    case TSBStorageAccessType.atUsers:
                        return SBWinCrypt.CERT_SYSTEM_STORE_USERS;
                    case TSBStorageAccessType.atCurrentService:
                        return SBWinCrypt.CERT_SYSTEM_STORE_CURRENT_SERVICE;
                    case TSBStorageAccessType.atCurrentUserGroupPolicy:
                        return SBWinCrypt.CERT_SYSTEM_STORE_CURRENT_USER_GROUP_POLICY;
                    case TSBStorageAccessType.atCurrentUser:
                        return SBWinCrypt.CERT_SYSTEM_STORE_CURRENT_USER;
                    default:
                        return 0;
                }
            }

            internal virtual string GetProviderString(TSBStorageProviderType Prov)
            {
                switch (Prov)
                {
                    case TSBStorageProviderType.ptDefault:
                        return "";
                    case TSBStorageProviderType.ptMicrosoftBaseDSS:
                        return "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider";
                    case TSBStorageProviderType.ptMicrosoftBaseDSS2:
                        return "Microsoft Base DSS Cryptographic Provider";
                    case TSBStorageProviderType.ptMicrosoftBase:
                        return "Microsoft Base Cryptographic Provider v1.0";
                    case TSBStorageProviderType.ptMicrosoftSChannel:
                        return "Microsoft RSA SChannel Cryptographic Provider";
                    case TSBStorageProviderType.ptMicrosoftSigProv:
                        return "Microsoft RSA Signature Cryptographic Provider";
                    case TSBStorageProviderType.ptMicrosoftEnhanced:
                        return "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider";
                    case TSBStorageProviderType.ptMicrosoftEnhancedAES:
                        return "Microsoft Enhanced RSA and AES Cryptographic Provider";
                    case TSBStorageProviderType.ptMicrosoftEnhanced10:
                        return "Microsoft Enhanced Cryptographic Provider v1.0";
                    case TSBStorageProviderType.ptMicrosoftSmartCard:
                        return "Microsoft Base Smart Card Crypto Provider";
                    case TSBStorageProviderType.ptMicrosoftStrong:
                        return "Microsoft Strong Cryptographic Provider";
                    case TSBStorageProviderType.ptCSPGostR34_10_1994:
                        return "Crypto-Pro GOST R 34.10-94 Cryptographic Service Provider";
                    case TSBStorageProviderType.ptCSPGostR34_10_2001:
                        return "Crypto-Pro GOST R 34.10-2001 Cryptographic Service Provider";
                    default:
                        return "";
                }
            }

            internal virtual uint GetProviderType(TSBStorageProviderType Prov, int Alg)
            {
                switch (Prov)
                {
                    case TSBStorageProviderType.ptMicrosoftBaseDSS:
                    case TSBStorageProviderType.ptMicrosoftEnhanced:
                        return SBWinCrypt.PROV_DSS_DH;


                    case TSBStorageProviderType.ptMicrosoftBaseDSS2:
                        return SBWinCrypt.PROV_DSS;

                    case TSBStorageProviderType.ptMicrosoftSChannel:
                        return SBWinCrypt.PROV_RSA_SCHANNEL;

                    case TSBStorageProviderType.ptMicrosoftSigProv:
                        return SBWinCrypt.PROV_RSA_SIG;

                    case TSBStorageProviderType.ptMicrosoftEnhancedAES:
                        return SBWinCrypt.PROV_RSA_AES;

                    case TSBStorageProviderType.ptCSPGostR34_10_1994:
                        return ProvGost94;

                    case TSBStorageProviderType.ptCSPGostR34_10_2001:
                        return ProvGost2001;

                    default:
                        if (Alg == AlgorithmRsa)
                        {
                            return SBWinCrypt.PROV_RSA_FULL;
                        }
                        else if (Alg == AlgorithmDsa)
                        {
                            return SBWinCrypt.PROV_DSS;
                        }
                        else if (Alg == AlgorithmGost94)
                        {
                            return ProvGost94;
                        }
                        else if (Alg == AlgorithmGost2001)
                        {
                            return ProvGost2001;
                        }
                        else
                        {
                            return SBWinCrypt.PROV_DSS_DH;
                        }
                } //switch
            }

            public object @new(System.ComponentModel.Component Owner)
            {
                return new TElWinCertStorage(Owner);
            }

            public object @new()
            {
                return new TElWinCertStorage();
            }

            public virtual void GetAvailableStores(TElStringList Stores, TSBStorageAccessType AccessType)
            {
                Stores.BeginUpdate();
                try
                {
                    Stores.Clear();
                    bool bFailed = true;
                    uint dwAccess = SetupAccessRights(AccessType);
                    var pinnedStores = GCHandle.Alloc(Stores);

                    Stores.BeginUpdate();
                    try
                    {
                        if (bFailed && (SBWinCrypt.__Global.CertEnumSystemStore(dwAccess, IntPtr.Zero, (IntPtr)pinnedStores, new global::SBWinCrypt.PFN_CERT_ENUM_SYSTEM_STORE(__Global.CBF)) == 0))
                        {
                            Stores.Add("ROOT");
                            Stores.Add("CA");
                            Stores.Add("MY");
                            Stores.Add("SPC");
                        }
                    }
                    finally
                    {
                        pinnedStores.Free();
                        Stores.EndUpdate();
                    }
                }
                finally
                {
                    Stores.EndUpdate();
                }
            }

            public virtual void GetAvailablePhysicalStores(string SystemStore, TElStringList Stores,
            TSBStorageAccessType AccessType)
            {
                Stores.BeginUpdate();
                try
                {
                    Stores.Clear();
                    uint dwAccess = SetupAccessRights(AccessType);
                    var pinnedStore = GCHandle.Alloc(Stores);
                    try
                    {
                        IntPtr strPtr = Marshal.StringToCoTaskMemUni(SystemStore);
                        SBWinCrypt.__Global.CertEnumPhysicalStore(strPtr, dwAccess, (IntPtr)pinnedStore, new global::SBWinCrypt.PFN_CERT_ENUM_PHYSICAL_STORE(__Global.CBFPhysical));
                        Marshal.FreeCoTaskMem(strPtr);
                    }
                    finally
                    {
                        pinnedStore.Free();
                    }

                }
                finally
                {
                    Stores.EndUpdate();
                }
            }

            public virtual string GetStoreFriendlyName(string StoreName)
            {
                try
                {
                    IntPtr result = SBWinCrypt.__Global.CryptFindLocalizedName(StoreName);
                    return Marshal.PtrToStringUni(result);
                }
                catch (Exception E)
                {
                    if (SBUtils.__Global.DefaultExceptionHandler(E))
                        throw;
                    return "";
                }
            }

            public virtual bool ImportWizard(IntPtr Owner)
            {
                return SBWinCrypt.__Global.CryptUIWizImport(0, Owner, 0, 0, IntPtr.Zero) != 0;
            }
        }
    }
}
#pragma warning restore 1591

#endif
