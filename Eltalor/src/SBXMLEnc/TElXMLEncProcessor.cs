/*
 * Builds the symmetric ciphers and resolves the RSA key material that an XML encryption processor
 * needs, on top of the base processor's crypto provider manager. GetSymmetricCrypto maps a short
 * method code and a key length in bytes to a cipher made by a factory bound to that manager.
 * UpdateRSAKeyMaterial inspects the key-encryption key data (RSA, X.509 or PGP) and caches RSA
 * material in a field, with a flag saying whether this object owns it. The encrypted-data object
 * is created lazily on first read, and Destroy frees it and, when owned, the RSA material before
 * chaining to the base class.
 */
using System.ComponentModel;
using SBXMLDefs;
using SBX509;
using SBXMLSec;
using SBSymmetricCrypto;
using SBPublicKeyCrypto;
using SBPGPKeys;
using SBUtils;

namespace SBXMLEnc
{
    /// <summary>
    /// Holds settings and cached objects shared through protected fields; the short fields store
    /// numeric codes, and only the symmetric method codes passed to GetSymmetricCrypto are
    /// interpreted in this class.
    /// </summary>
    [ToolboxItem(false)]
    internal class TElXMLEncProcessor : TElXMLProcessor 
    {
        protected string FMIMEType;
		/// <summary>
		/// Key-encryption key source read by UpdateRSAKeyMaterial; the property setter only stores
		/// the reference, so FRSAKeyMaterial is not refreshed until UpdateRSAKeyMaterial runs
		/// again.
		/// </summary>
		protected TElXMLKeyInfoData FKCKeyData;
        protected short FEncryptedDataType;
		protected short FEncryptionMethod;
		protected bool FEncryptKey;
		protected short FKeyEncryptionType;
		protected short FKeyTransportMethod;
		protected short FKeyWrapMethod;
		protected TElXMLEncryptedData FEncryptedData;
		/// <summary>
		/// RSA material resolved from FKCKeyData; FOwnRSAKeyMaterial tells whether this object
		/// frees it (set true only on the PGP path) or merely borrows it from RSA key info or a
		/// certificate.
		/// </summary>
		protected TElRSAKeyMaterial FRSAKeyMaterial;
		protected bool FOwnRSAKeyMaterial;
        
        protected TElSymmetricCrypto GetSymmetricCrypto(short AMethod, int KeySize)
        {
            TElSymmetricCrypto result = null;
            // The factory is needed only to build the cipher and is freed in the finally block
            // even when an invalid key size throws.
            TElSymmetricCryptoFactory factory = new TElSymmetricCryptoFactory();
            try
            {
                factory.CryptoProviderManager = FCryptoProviderManager;

                // Codes 1, 2 and 6 pick one of three algorithm identifiers by key length in bytes,
                // e.g. method 1 with KeySize 24 selects the middle identifier in CBC mode; codes
                // 0, 3, 4 and 5 ignore KeySize.
                switch (AMethod)
                {
                    case 0:
                        result = factory.CreateInstance(28675, TSBSymmetricCryptoMode.cmCBC);
                        break;
                    case 1:
                        // Any other length, for example 20, throws here rather than falling
                        // through to the generic method error below.
                        if (KeySize == 16)
                            result = factory.CreateInstance(28677, TSBSymmetricCryptoMode.cmCBC);
                        else if (KeySize == 24)
                            result = factory.CreateInstance(28678, TSBSymmetricCryptoMode.cmCBC);
                        else if (KeySize == 32)
                            result = factory.CreateInstance(28679, TSBSymmetricCryptoMode.cmCBC);
                        else
                            throw new EElXMLEncryptionError(726017, "The length of AES key is either 128, 192 or 256 bits.");
						break;
					case 6:
						if (KeySize == 16)
							result = factory.CreateInstance(28677, TSBSymmetricCryptoMode.cmGCM);
						else if (KeySize == 24)
							result = factory.CreateInstance(28678, TSBSymmetricCryptoMode.cmGCM);
						else if (KeySize == 32)
							result = factory.CreateInstance(28679, TSBSymmetricCryptoMode.cmGCM);
						else
							throw new EElXMLEncryptionError(726017, "The length of AES key is either 128, 192 or 256 bits.");
						// Tag size is fixed at 16 bytes for this authenticated mode.
						result.TagSize = 16;
						break;
                    case 2:
                        if (KeySize == 16)
                            result = factory.CreateInstance(28697, TSBSymmetricCryptoMode.cmCBC);
                        else if (KeySize == 24)
                            result = factory.CreateInstance(28698, TSBSymmetricCryptoMode.cmCBC);
                        else if (KeySize == 32)
                            result = factory.CreateInstance(28699, TSBSymmetricCryptoMode.cmCBC);
                        else
                            throw new EElXMLEncryptionError(726018, "The length of Camellia key is either 128, 192 or 256 bits.");
                        break;
                    case 3:
                        result = factory.CreateInstance(28674, TSBSymmetricCryptoMode.cmCBC);
                        break;
                    case 4:
                        result = factory.CreateInstance(28673, TSBSymmetricCryptoMode.cmDefault);
                        break;
                    case 5:
                        result = factory.CreateInstance(28704, TSBSymmetricCryptoMode.cmDefault);
                        break;
                }

                // Reached with null for any unlisted code such as 7 or -1, because the switch has
                // no default branch.
                if (result == null)
                    throw new EElXMLEncryptionError(726029, "The encryption method is incorrect.");

                // Block modes get PKCS#5 padding; GCM works like a stream mode and takes no
                // padding.
                if (AMethod != 6)
					result.Padding = TSBSymmetricCipherPadding.cpPKCS5;
				else
					result.Padding = TSBSymmetricCipherPadding.cpNone;
            }
            finally
            {
                // FreeAndNil takes an object by reference, so the factory goes through a local
                // object variable.
                object obj = factory;
                SBUtils.__Global.FreeAndNil(ref obj);
                factory = null;
            }

            return result;
        }
        
        /// <summary>
        /// Re-resolves FRSAKeyMaterial from FKCKeyData; SecretKey true asks for material with a
        /// private part. Owned material from an earlier call is freed first, and the field stays
        /// null when FKCKeyData is null or yields no RSA key.
        /// </summary>
        protected void UpdateRSAKeyMaterial(bool SecretKey)
        {
            object obj;
            if (FOwnRSAKeyMaterial)
            {
                obj = FRSAKeyMaterial;
                SBUtils.__Global.FreeAndNil(ref obj);
                FRSAKeyMaterial = null;
            }
            else
            {
                // Borrowed material is only dropped, never freed.
                FOwnRSAKeyMaterial = false;
                FRSAKeyMaterial = null;
            }

            if (FKCKeyData == null)
                return;

            // RSA key info is borrowed directly, with no private-part check even when SecretKey is
            // true.
            if (FKCKeyData is TElXMLKeyInfoRSAData)
            {
                FOwnRSAKeyMaterial = false;
                FRSAKeyMaterial = (FKCKeyData as TElXMLKeyInfoRSAData).RSAKeyMaterial;
            }
            else if (FKCKeyData is TElXMLKeyInfoX509Data)
            {
                TElX509Certificate Cert = null;

                // An explicit certificate wins; otherwise storage gives the first certificate of
                // the first chain when chains exist, else the one at index 0.
                if ((FKCKeyData as TElXMLKeyInfoX509Data).Certificate != null)
                    Cert = (FKCKeyData as TElXMLKeyInfoX509Data).Certificate;
                else if ((FKCKeyData as TElXMLKeyInfoX509Data).CertStorage != null &&
                    (FKCKeyData as TElXMLKeyInfoX509Data).CertStorage.Count > 0)
                {
                    if ((FKCKeyData as TElXMLKeyInfoX509Data).CertStorage.ChainCount > 0)
                        Cert = (FKCKeyData as TElXMLKeyInfoX509Data).CertStorage[(FKCKeyData as TElXMLKeyInfoX509Data).CertStorage.get_Chains(0)];
                    else
                        Cert = (FKCKeyData as TElXMLKeyInfoX509Data).CertStorage[0];

                    // On the storage path only, a private-key request replaces a chosen
                    // certificate lacking a private key with the first certificate that has one,
                    // scanning from index 0; if none has one, Cert ends null.
                    if (Cert != null && !Cert.PrivateKeyExists && SecretKey)
                    {
                        Cert = null;
                        for (int i = 0; i < (FKCKeyData as TElXMLKeyInfoX509Data).CertStorage.Count; i++)
                            if ((FKCKeyData as TElXMLKeyInfoX509Data).CertStorage[i].PrivateKeyExists)
                            {
                                Cert = (FKCKeyData as TElXMLKeyInfoX509Data).CertStorage[i];
                                break;
                            }
                    }
                }

                // Material is taken only if it is RSA and, for private-key requests, the
                // certificate has a private key, so an explicit certificate without one leaves the
                // field null.
                if (Cert != null && Cert.KeyMaterial is TElRSAKeyMaterial && (!SecretKey || Cert.PrivateKeyExists))
                {
                    FOwnRSAKeyMaterial = false;
                    FRSAKeyMaterial = Cert.KeyMaterial as TElRSAKeyMaterial;
                }
            }
            else if (FKCKeyData is TElXMLKeyInfoPGPData)
            {
                // PGP material is exported as a new object, so this instance owns it and frees it
                // later.
                FOwnRSAKeyMaterial = true;
                TElPublicKeyMaterial material = null;

                // Public-key requests prefer the public key, falling back to the public part of a
                // secret key or secret subkey.
                if (!SecretKey)
                {
                    TElPGPCustomPublicKey PubKey;
                    if ((FKCKeyData as TElXMLKeyInfoPGPData).PublicKey != null)
                        PubKey = (FKCKeyData as TElXMLKeyInfoPGPData).PublicKey;
                    else if ((FKCKeyData as TElXMLKeyInfoPGPData).SecretKey != null)
                    {
                        if ((FKCKeyData as TElXMLKeyInfoPGPData).SecretKey is TElPGPSecretKey)
                            PubKey = ((FKCKeyData as TElXMLKeyInfoPGPData).SecretKey as TElPGPSecretKey).PublicKey;
                        else
                            if ((FKCKeyData as TElXMLKeyInfoPGPData).SecretKey is TElPGPSecretSubkey)
                                PubKey = ((FKCKeyData as TElXMLKeyInfoPGPData).SecretKey as TElPGPSecretSubkey).PublicKey;
                            else
                                PubKey = null;
                    }
                    else
                        PubKey = null;

                    if (PubKey != null)
                        material = PubKey.ExportKeyMaterial();
                }

                // Reached for private-key requests or when no public material was exported;
                // prefers the secret key, else the secret key attached to the public key or
                // subkey.
                if (material == null)
                {
                    TElPGPCustomSecretKey SecKey;
                    if ((FKCKeyData as TElXMLKeyInfoPGPData).SecretKey != null)
                        SecKey = (FKCKeyData as TElXMLKeyInfoPGPData).SecretKey;
                    else
                        if ((FKCKeyData as TElXMLKeyInfoPGPData).PublicKey != null)
                        {
                            if ((FKCKeyData as TElXMLKeyInfoPGPData).PublicKey is TElPGPPublicKey)
                                SecKey = ((FKCKeyData as TElXMLKeyInfoPGPData).PublicKey as TElPGPPublicKey).SecretKey;
                            else
                                if ((FKCKeyData as TElXMLKeyInfoPGPData).PublicKey is TElPGPPublicSubkey)
                                    SecKey = ((FKCKeyData as TElXMLKeyInfoPGPData).PublicKey as TElPGPPublicSubkey).SecretKey;
                                else
                                    SecKey = null;
                        }
                        else
                            SecKey = null;

                    if (SecKey != null)
                        material = SecKey.ExportKeyMaterial(false);
                }

                // Exported material of any other algorithm is freed at once, leaving
                // FRSAKeyMaterial null.
                if (material is TElRSAKeyMaterial)
                    FRSAKeyMaterial = material as TElRSAKeyMaterial;
                else
                {
                    obj = material;
                    SBUtils.__Global.FreeAndNil(ref obj);
                    material = null;
                }
            }
        }
        
	
		/// <summary>
		/// Creates the encrypted-data object on first access; the crypto provider manager is copied
		/// into it only at that moment.
		/// </summary>
		protected TElXMLEncryptedData GetEncryptedData()
		{
			if (FEncryptedData == null) 
			{
				FEncryptedData = new TElXMLEncryptedData();
				FEncryptedData.CryptoProviderManager = FCryptoProviderManager;
			}
			return FEncryptedData;
		}

        /// <summary>
        /// All codes start at 0 and objects at null; nothing is allocated until GetEncryptedData or
        /// UpdateRSAKeyMaterial runs.
        /// </summary>
        public TElXMLEncProcessor(Component AOwner) : base(AOwner)
        {
			FMIMEType = SBXMLDefs.__Global.EmptyXMLString;
			FKCKeyData = null;
			FEncryptedDataType = 0;
			FEncryptionMethod = 0;
			FEncryptKey = false;
			FKeyEncryptionType = 0;
			FKeyTransportMethod = 0;
			FKeyWrapMethod = 0;
			FEncryptedData = null;
			FRSAKeyMaterial = null;
			FOwnRSAKeyMaterial = false;
        }
        
        public TElXMLEncProcessor() : this(null)
        {
        }

        /// <summary>
        /// Frees FEncryptedData whether it was created lazily or assigned through the setter;
        /// FKCKeyData is only dropped, not freed.
        /// </summary>
        public override void Destroy()
        {
			object obj = FEncryptedData;
			SBUtils.__Global.FreeAndNil(ref obj);
			FEncryptedData = null;
			if (FOwnRSAKeyMaterial)
			{
				obj = FRSAKeyMaterial;
				SBUtils.__Global.FreeAndNil(ref obj);
				FRSAKeyMaterial = null;
			}
			else
				FRSAKeyMaterial = null;

			FKCKeyData = null;
			SBUtils.__Global.ReleaseString(ref FMIMEType);

            base.Destroy();
        }
        
		public TElXMLKeyInfoData KeyEncryptionKeyData
		{
			get 
			{
				return FKCKeyData;
			}
			set 
			{
				FKCKeyData = value;
			}
		
		}

		/// <summary>
		/// The getter never returns null because it creates on demand; the setter replaces the
		/// reference without freeing the previous object, and Destroy frees whatever was assigned
		/// last.
		/// </summary>
		public TElXMLEncryptedData EncryptedData
		{
			get 
			{
				return GetEncryptedData();
			}
			set 
			{
				FEncryptedData = value;
			}
		
		}

	}
}
