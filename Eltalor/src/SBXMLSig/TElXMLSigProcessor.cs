using SBXMLDefs;
using SBXMLSec;
using SBX509;
using SBUtils;
using SBPublicKeyCrypto;
using SBHashFunction;
using SBPGPKeys;
using SBCryptoProv;
namespace SBXMLSig
{
    /// <summary>
    /// Holds the settings that XML signature processing shares: the canonicalization, signature and
    /// MAC method codes, the reference list, a signature object created on first use, and the key
    /// material picked for the current operation. Several fields have an "own" flag. The flag
    /// decides whether this object frees the referenced value or only drops its reference.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class TElXMLSigProcessor : TElXMLProcessor
    {
        /// <summary>
        /// These are numeric method codes compared as plain numbers. UpdateKeyMaterial reads
        /// FSignatureMethod to decide which RSA-PSS settings to apply to an RSA key.
        /// </summary>
        protected short FCanonicalizationMethod;
        protected short FSignatureCompliance;
        protected short FMACMethod;
        protected short FSignatureMethod;
        protected short FSignatureMethodType;
        /// <summary>
        /// Optional parameters for the signature method. This class frees them only while
        /// FOwnSignatureMethodParameters is true.
        /// </summary>
        protected TElXMLAlgorithmParameters FSignatureMethodParameters;
        protected TElXMLReferenceList FReferences;
        protected string FInclNSPrefixList;
        protected TElXMLSignature FSignature;
        /// <summary>
        /// Byte buffer that the constructor sets to length zero and Destroy releases.
        /// </summary>
        protected byte[] FSignedInfo;
        /// <summary>
        /// Key material picked by UpdateKeyMaterial. It is borrowed from a key-info item or
        /// certificate, or, on the PGP path, exported and marked as owned in FOwnKeyMaterial.
        /// </summary>
        protected TElPublicKeyMaterial FKeyMaterial;
        /// <summary>
        /// Certificate that supplied the key material. It is set only on the X.509 path and is
        /// never freed here.
        /// </summary>
        protected TElX509Certificate FSignerCertificate;
        protected TElXMLKeyInfoData FSignerKeyData;
        /// <summary>
        /// Ownership flags. When a flag is true, Destroy or the matching clear or replace routine
        /// frees the referenced object. When it is false, the reference is only set to null.
        /// </summary>
        protected bool FOwnKeyMaterial;
        protected bool FOwnReferences;
        protected bool FOwnSignatureMethodParameters;

        /// <summary>
        /// Computes a keyed hash of Buf. It maps aMethod (0 to 6) to a hash algorithm code, then
        /// feeds the whole buffer through one TElHashFunction built with Key and the processor's
        /// crypto provider manager. A null Buf is hashed as zero bytes. Any other aMethod throws
        /// EElXMLSecurityError before a hash object is created.
        /// </summary>
        protected byte[] CalculateHMAC(byte[] Buf, TElHMACKeyMaterial Key, short aMethod)
        {
            byte[] Result;
            int BufSize;
            Result = null;
            SBUtils.__Global.SetLength(ref Result, 0);
            if (Buf != null)
                BufSize = Buf.Length;
            else
                BufSize = 0;
            int TempAlgorithm;
            // The mapping is not in plain offset order: 1 to 5 map to consecutive codes, 0 maps to
            // the code after 5, and 6 to the one after that. A new method therefore needs its code
            // chosen explicitly.
            if (aMethod == 0)
                TempAlgorithm = 29446;
            else if (aMethod == 1)
                TempAlgorithm = 29441;
            else if (aMethod == 2)
                TempAlgorithm = 29442;
            else if (aMethod == 3)
                TempAlgorithm = 29443;
            else if (aMethod == 4)
                TempAlgorithm = 29444;
            else if (aMethod == 5)
                TempAlgorithm = 29445;
            else if (aMethod == 6)
                TempAlgorithm = 29447;
            else
                throw new EElXMLSecurityError(725778, "HMAC method not supported.");
            TElHashFunction HashFunc;
            HashFunc = new TElHashFunction(TempAlgorithm, Key, FCryptoProviderManager, (TElCustomCryptoProvider)null);
            // The finally block frees the hash object even when Update or Finish throws.
            try {
                HashFunc.Update(Buf, 0, BufSize);
                Result = HashFunc.Finish();
            }
            finally {
                object Obj = HashFunc;
                SBUtils.__Global.FreeAndNil(ref Obj);
                HashFunc = null;
            }
            return Result;
        }

        /// <summary>
        /// Picks the key material for the next sign or verify step and stores it in FKeyMaterial,
        /// FSignerCertificate and FSignerKeyData. The KeyData property wins when set. Otherwise,
        /// for verification only, the signature's KeyInfo items are searched. SecretKey true means
        /// a private key is needed, which changes how certificates and PGP keys are picked. For RSA
        /// keys it then copies the RSA-PSS settings implied by FSignatureMethod onto the key
        /// material. ARemoteSigningParams only affects which stored certificate is chosen.
        /// </summary>
        protected void UpdateKeyMaterial(bool SecretKey, TElRemoteSigningParams ARemoteSigningParams = null)
        {
            int I;
            object Obj;
            TElXMLKeyInfoItem KeyInfoItem;
            TElXMLKeyInfoData KeyData;
            TElPublicKeyMaterial PK;
            TElPGPCustomPublicKey PublicKey;
            TElPGPCustomSecretKey SecretKey_;
            TElX509Certificate Certificate;
            KeyData = FKeyData;
            // Earlier state is dropped first. A call that finds no key therefore leaves
            // FKeyMaterial, FSignerCertificate and FSignerKeyData null rather than stale from a
            // previous call.
            if (FOwnKeyMaterial) {
                Obj = FKeyMaterial;
                SBUtils.__Global.FreeAndNil(ref Obj);
                FKeyMaterial = null;
            } else {
                FKeyMaterial = null;
            }
            FOwnKeyMaterial = false;
            FSignerCertificate = null;
            FSignerKeyData = null;
            if (KeyData == null) {
                // Without an explicit KeyData, signing gets no key at all, because key-info items
                // read from a signature are never used as a private-key source.
                if (SecretKey) {
                    return;
                }
                if (Signature.FKeyInfo != null) {
                    {
                        var endVar_ = Signature.KeyInfo.Count - 1;
                        I = 0;
                        if (I <= endVar_)
                        {
                            endVar_++;
                            do
                            {
                                KeyInfoItem = Signature.KeyInfo[I];
                                // The first pass prefers items that can supply a certificate or
                                // PGP key. These are X.509 data holding a certificate or a
                                // certificate storage, or PGP data holding a public or secret key.
                                // The first match wins.
                                if ((KeyInfoItem is TElXMLKeyInfoX509Data) && (((KeyInfoItem as TElXMLKeyInfoX509Data).Certificate != null) || ((KeyInfoItem as TElXMLKeyInfoX509Data).CertStorage != null)) || (KeyInfoItem is TElXMLKeyInfoPGPData) && (((KeyInfoItem as TElXMLKeyInfoPGPData).PublicKey != null) || ((KeyInfoItem as TElXMLKeyInfoPGPData).SecretKey != null))) {
                                    KeyData = KeyInfoItem as TElXMLKeyInfoData;
                                    break;
                                }
                                I++;
                            } while (I != endVar_);
                        }
                    }
                    // Only if no such item exists does a second pass look for RSA, GOST 2001, EC
                    // or DSA key values whose key material is flagged as public.
                    if (KeyData == null) {
                        {
                            var endVar_ = Signature.KeyInfo.Count - 1;
                            I = 0;
                            if (I <= endVar_)
                            {
                                endVar_++;
                                do
                                {
                                    KeyInfoItem = Signature.KeyInfo[I];
                                    if (KeyInfoItem is TElXMLKeyInfoRSAData && (KeyInfoItem as TElXMLKeyInfoRSAData).RSAKeyMaterial.PublicKey || KeyInfoItem is TElXMLKeyInfoGOST2001Data && (KeyInfoItem as TElXMLKeyInfoGOST2001Data).GOST2001KeyMaterial.PublicKey || KeyInfoItem is TElXMLKeyInfoECData && (KeyInfoItem as TElXMLKeyInfoECData).ECKeyMaterial.PublicKey || KeyInfoItem is TElXMLKeyInfoDSAData && (KeyInfoItem as TElXMLKeyInfoDSAData).DSAKeyMaterial.PublicKey) {
                                        KeyData = KeyInfoItem as TElXMLKeyInfoData;
                                        break;
                                    }
                                    I++;
                                } while (I != endVar_);
                            }
                        }
                    }
                }
                // No usable item was found, so the method returns with all key fields cleared.
                if (KeyData == null) {
                    return;
                }
            }
            // FSignerKeyData is set even when the branches below end with no key material, such as
            // an X.509 item whose certificate is rejected.
            FSignerKeyData = KeyData;
            // Key-value items lend their embedded key material directly. The item keeps it, so
            // FOwnKeyMaterial is false.
            if (KeyData is TElXMLKeyInfoDSAData) {
                FOwnKeyMaterial = false;
                FKeyMaterial = (KeyData as TElXMLKeyInfoDSAData).DSAKeyMaterial;
            } else if (KeyData is TElXMLKeyInfoRSAData) {
                FOwnKeyMaterial = false;
                FKeyMaterial = (KeyData as TElXMLKeyInfoRSAData).RSAKeyMaterial;
            } else if (KeyData is TElXMLKeyInfoGOST2001Data) {
                FOwnKeyMaterial = false;
                FKeyMaterial = (KeyData as TElXMLKeyInfoGOST2001Data).GOST2001KeyMaterial;
            } else if (KeyData is TElXMLKeyInfoECData) {
                FOwnKeyMaterial = false;
                FKeyMaterial = (KeyData as TElXMLKeyInfoECData).ECKeyMaterial;
            } else if (KeyData is TElXMLKeyInfoX509Data) {
                Certificate = null;
                // A directly attached certificate takes precedence over the storage.
                if ((KeyData as TElXMLKeyInfoX509Data).Certificate != null) {
                    Certificate = (KeyData as TElXMLKeyInfoX509Data).Certificate;
                } else if (((KeyData as TElXMLKeyInfoX509Data).CertStorage != null) && ((KeyData as TElXMLKeyInfoX509Data).CertStorage.Count > 0)) {
                    // A CertificateIndex of 0 or less counts as not given. The choice then falls
                    // through to the first chain or, with no chains, to the storage's first
                    // certificate. For example, index 2 picks CertStorage[2].
                    if ((ARemoteSigningParams != null) && (ARemoteSigningParams.CertificateIndex > 0)) {
                        Certificate = (KeyData as TElXMLKeyInfoX509Data).CertStorage[ARemoteSigningParams.CertificateIndex];
                    } else if ((KeyData as TElXMLKeyInfoX509Data).CertStorage.ChainCount > 0) {
                        // The storage index returned by get_Chains(0) selects the certificate that
                        // is used.
                        Certificate = (KeyData as TElXMLKeyInfoX509Data).CertStorage[(KeyData as TElXMLKeyInfoX509Data).CertStorage.get_Chains(0)];
                    } else {
                        Certificate = (KeyData as TElXMLKeyInfoX509Data).CertStorage[0];
                    }
                    // When signing and the picked certificate has no private key, the storage is
                    // scanned from the start and the first certificate with a private key is used
                    // instead. If none has one, Certificate ends up null. This scan is not run for
                    // a directly attached certificate.
                    if ((Certificate != null) && SecretKey && !Certificate.PrivateKeyExists) {
                        Certificate = null;
                        {
                            var endVar_ = (KeyData as TElXMLKeyInfoX509Data).CertStorage.Count - 1;
                            I = 0;
                            if (I <= endVar_)
                            {
                                endVar_++;
                                do
                                {
                                    if ((KeyData as TElXMLKeyInfoX509Data).CertStorage[I].PrivateKeyExists) {
                                        Certificate = (KeyData as TElXMLKeyInfoX509Data).CertStorage[I];
                                        break;
                                    }
                                    I++;
                                } while (I != endVar_);
                            }
                        }
                    }
                }
                // A certificate is used only if it has a private key when signing, and its public
                // key algorithm is one of nine listed codes. Otherwise FKeyMaterial and
                // FSignerCertificate both stay null.
                if ((Certificate != null) && (SecretKey ? Certificate.PrivateKeyExists : true)) {
                    if ((Certificate.PublicKeyAlgorithm == 0) || (Certificate.PublicKeyAlgorithm == 12) || (Certificate.PublicKeyAlgorithm == 11) || (Certificate.PublicKeyAlgorithm == 4) || (Certificate.PublicKeyAlgorithm == 23) || (Certificate.PublicKeyAlgorithm == 25) || (Certificate.PublicKeyAlgorithm == 24) || (Certificate.PublicKeyAlgorithm == 26) || (Certificate.PublicKeyAlgorithm == 21)) {
                        FOwnKeyMaterial = false;
                        // The certificate's key material is borrowed, not owned.
                        FKeyMaterial = Certificate.KeyMaterial;
                        FSignerCertificate = Certificate;
                    }
                }
            } else if (KeyData is TElXMLKeyInfoPGPData) {
                // Material exported from a PGP key is marked as owned, so Destroy or the next call
                // to this method frees it.
                FOwnKeyMaterial = true;
                PK = null;
                // For verification the public key is tried first. This is either the item's own
                // public key or the public key attached to its secret key or secret subkey.
                if (!SecretKey) {
                    if ((KeyData as TElXMLKeyInfoPGPData).PublicKey != null) {
                        PublicKey = (KeyData as TElXMLKeyInfoPGPData).PublicKey;
                    } else if ((KeyData as TElXMLKeyInfoPGPData).SecretKey != null) {
                        if ((KeyData as TElXMLKeyInfoPGPData).SecretKey is TElPGPSecretKey) {
                            PublicKey = ((KeyData as TElXMLKeyInfoPGPData).SecretKey as TElPGPSecretKey).PublicKey;
                        } else if ((KeyData as TElXMLKeyInfoPGPData).SecretKey is TElPGPSecretSubkey) {
                            PublicKey = ((KeyData as TElXMLKeyInfoPGPData).SecretKey as TElPGPSecretSubkey).PublicKey;
                        } else {
                            PublicKey = null;
                        }
                    } else {
                        PublicKey = null;
                    }
                    if (PublicKey != null) {
                        PK = PublicKey.ExportKeyMaterial();
                    }
                }
                // Signing, or verification that found no public key, falls back to a secret key.
                // This is the item's own secret key or the one linked from its public key or
                // public subkey.
                if (PK == null) {
                    if ((KeyData as TElXMLKeyInfoPGPData).SecretKey != null) {
                        SecretKey_ = (KeyData as TElXMLKeyInfoPGPData).SecretKey;
                    } else if ((KeyData as TElXMLKeyInfoPGPData).PublicKey != null) {
                        if ((KeyData as TElXMLKeyInfoPGPData).PublicKey is TElPGPPublicKey) {
                            SecretKey_ = ((KeyData as TElXMLKeyInfoPGPData).PublicKey as TElPGPPublicKey).SecretKey;
                        } else if ((KeyData as TElXMLKeyInfoPGPData).PublicKey is TElPGPPublicSubkey) {
                            SecretKey_ = ((KeyData as TElXMLKeyInfoPGPData).PublicKey as TElPGPPublicSubkey).SecretKey;
                        } else {
                            SecretKey_ = null;
                        }
                    } else {
                        SecretKey_ = null;
                    }
                    if (SecretKey_ != null) {
                        PK = SecretKey_.ExportKeyMaterial(false);
                    }
                }
                // Only RSA or DSA material is kept. Any other exported type is freed at once and
                // FKeyMaterial stays null.
                if ((PK is TElRSAKeyMaterial) || (PK is TElDSAKeyMaterial)) {
                    FKeyMaterial = PK;
                } else {
                    Obj = PK;
                    SBUtils.__Global.FreeAndNil(ref Obj);
                    PK = null;
                }
            }
            // RSA-PSS settings are applied only when the selected key is RSA and FSignatureMethod
            // is in 19..27. Other methods leave the key material settings untouched.
            if ((FKeyMaterial is TElRSAKeyMaterial) && ((FSignatureMethod >= 19) && (FSignatureMethod <= 27))) {
                switch (FSignatureMethod) {
                    // Method 19 takes its settings from FSignatureMethodParameters when present,
                    // and these must then be TElXMLRSAPSSParameters or an EElXMLSecurityError is
                    // thrown. With no parameters the key gets the same values as method 23.
                    case 19:
                        if (FSignatureMethodParameters == null) {
                            (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                            (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28932;
                            (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 32;
                            (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                            if (SecretKey && (((FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm != 28932) || ((FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm != 513) || ((FKeyMaterial as TElRSAKeyMaterial).SaltSize != 32) || ((FKeyMaterial as TElRSAKeyMaterial).TrailerField != 1))) {
                                // Parameters created here are owned, so
                                // ClearSignatureMethodParameters or a later setter call frees
                                // them.
                                FSignatureMethodParameters = new TElXMLRSAPSSParameters();
                                FOwnSignatureMethodParameters = true;
                                (FSignatureMethodParameters as TElXMLRSAPSSParameters).MaskGenerationFunction = (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm;
                                (FSignatureMethodParameters as TElXMLRSAPSSParameters).DigestMethod = SBXMLSec.__Global.HashAlgorithmToDigestMethod((FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm);
                                (FSignatureMethodParameters as TElXMLRSAPSSParameters).SaltLength = (FKeyMaterial as TElRSAKeyMaterial).SaltSize;
                                (FSignatureMethodParameters as TElXMLRSAPSSParameters).TrailerField = (FKeyMaterial as TElRSAKeyMaterial).TrailerField;
                            }
                        } else {
                            // The given parameters override the key's mask generation function,
                            // hash algorithm, salt size and trailer field. The digest method is
                            // converted to a hash algorithm code on the way.
                            if (!(FSignatureMethodParameters is TElXMLRSAPSSParameters)) {
                                throw new EElXMLSecurityError(725786, "RSA-PSS parameters expected");
                            }
                            (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = (FSignatureMethodParameters as TElXMLRSAPSSParameters).MaskGenerationFunction;
                            (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = SBXMLSec.__Global.DigestMethodToHashAlgorithm((FSignatureMethodParameters as TElXMLRSAPSSParameters).DigestMethod);
                            (FKeyMaterial as TElRSAKeyMaterial).SaltSize = (FSignatureMethodParameters as TElXMLRSAPSSParameters).SaltLength;
                            (FKeyMaterial as TElRSAKeyMaterial).TrailerField = (FSignatureMethodParameters as TElXMLRSAPSSParameters).TrailerField;
                        }
                        break;
                    // Methods 20 to 27 each imply fixed settings, so any explicit parameters are
                    // cleared first. The key then gets its preset mask generation function, hash
                    // code, salt size and trailer field. Only the hash code and salt size differ
                    // between these cases.
                    case 20:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28930;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 16;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 21:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28929;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 20;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 22:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28935;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 28;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 23:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28932;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 32;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 24:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28933;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 48;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 25:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28934;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 64;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 26:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28937;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 20;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                    case 27:
                        ClearSignatureMethodParameters();
                        (FKeyMaterial as TElRSAKeyMaterial).MGFAlgorithm = 513;
                        (FKeyMaterial as TElRSAKeyMaterial).HashAlgorithm = 28941;
                        (FKeyMaterial as TElRSAKeyMaterial).SaltSize = 64;
                        (FKeyMaterial as TElRSAKeyMaterial).TrailerField = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the signature object on first access and hands it the processor's current crypto
        /// provider manager. This code does not pass a manager assigned later to an existing
        /// signature.
        /// </summary>
        protected TElXMLSignature GetSignature()
        {
            TElXMLSignature Result;
            if (FSignature == null) {
                FSignature = new TElXMLSignature();
                FSignature.CryptoProviderManager = FCryptoProviderManager;
            }
            Result = FSignature;
            return Result;
        }

        /// <summary>
        /// Replaces the parameters, freeing the old object only if this class owns it. The identity
        /// check prevents freeing a value that is about to be stored again. A value passed in here
        /// is never owned.
        /// </summary>
        protected void SetSignatureMethodParameters(TElXMLAlgorithmParameters Value)
        {
            if (Value == FSignatureMethodParameters) {
                return;
            }
            if (FOwnSignatureMethodParameters) {
                object Obj = FSignatureMethodParameters;
                SBUtils.__Global.FreeAndNil(ref Obj);
                FSignatureMethodParameters = null;
            }
            FSignatureMethodParameters = Value;
            FOwnSignatureMethodParameters = false;
        }

        /// <summary>
        /// Sets default method codes and leaves references, signature, key material and parameters
        /// unset and unowned. GetSignature creates the signature object later.
        /// </summary>
        public TElXMLSigProcessor(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FCanonicalizationMethod = 1;
            FInclNSPrefixList = SBXMLDefs.__Global.EmptyXMLString;
            FSignatureCompliance = 0;
            FMACMethod = 1;
            FSignatureMethod = 2;
            FSignatureMethodType = 0;
            FReferences = null;
            FOwnReferences = false;
            FSignature = null;
            SBUtils.__Global.SetLength(ref FSignedInfo, 0);
            FKeyMaterial = null;
            FOwnKeyMaterial = false;
            FSignatureMethodParameters = null;
            FOwnSignatureMethodParameters = false;
            FSignerCertificate = null;
            FSignerKeyData = null;
        }

        /// <summary>
        /// Uses the same defaults with no owner component.
        /// </summary>
        public TElXMLSigProcessor() : this((System.ComponentModel.Component)null)
        {
        }

        /// <summary>
        /// Frees references, key material and method parameters only where the ownership flags say
        /// so. It always frees the signature object, since GetSignature created it. The signer
        /// certificate and key data belong to other objects and are only cleared before the base
        /// Destroy runs.
        /// </summary>
        public override void Destroy()
        {
            object Obj;
            if (FOwnReferences) {
                Obj = FReferences;
                SBUtils.__Global.FreeAndNil(ref Obj);
                FReferences = null;
            } else {
                FReferences = null;
            }
            if (FOwnKeyMaterial) {
                Obj = FKeyMaterial;
                SBUtils.__Global.FreeAndNil(ref Obj);
                FKeyMaterial = null;
            } else {
                FKeyMaterial = null;
            }
            ClearSignatureMethodParameters();
            Obj = FSignature;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FSignature = null;
            SBUtils.__Global.ReleaseArray(ref FSignedInfo);
            SBUtils.__Global.ReleaseString(ref FInclNSPrefixList);
            FSignerCertificate = null;
            FSignerKeyData = null;
            base.Destroy();
        }

        /// <summary>
        /// Frees owned parameters, drops borrowed ones, and resets ownership so the next assignment
        /// starts unowned. UpdateKeyMaterial calls this for methods 20 to 27 before applying their
        /// fixed settings.
        /// </summary>
        public void ClearSignatureMethodParameters()
        {
            if (FOwnSignatureMethodParameters) {
                object Obj = FSignatureMethodParameters;
                SBUtils.__Global.FreeAndNil(ref Obj);
                FSignatureMethodParameters = null;
            } else {
                FSignatureMethodParameters = null;
            }
            FOwnSignatureMethodParameters = false;
        }

        /// <summary>
        /// Explicit key source; when it is set, UpdateKeyMaterial uses it instead of searching the
        /// signature's KeyInfo. Assigning only stores the reference, and no key material is read
        /// until UpdateKeyMaterial runs.
        /// </summary>
        public TElXMLKeyInfoData KeyData
        {
            get { return FKeyData; }
            set {
                FKeyData = value;
            }
        }

        /// <summary>
        /// The first read creates the signature, so reading this property never yields null.
        /// </summary>
        public TElXMLSignature Signature
        {
            get { return GetSignature(); }
        }

        /// <summary>
        /// Setting goes through SetSignatureMethodParameters, so the assigned object is not owned
        /// and this class does not free it.
        /// </summary>
        public TElXMLAlgorithmParameters SignatureMethodParameters
        {
            get { return FSignatureMethodParameters; }
            set {
                SetSignatureMethodParameters(value);
            }
        }
    }

}
