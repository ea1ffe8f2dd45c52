/*
 * Encrypts an XML element, element content, a node list or raw bytes into an XML Encryption
 * EncryptedData structure, then writes that structure to a DOM. The node and node-list Encrypt
 * overloads serialize their input to a UTF-8 byte buffer, and the byte overload passes its bytes
 * through. All three route into InternalEncrypt, which drops any previous result, encrypts with
 * the symmetric key in KeyData and fills in algorithm URIs, the data type or MIME type, and key
 * information. When EncryptKey is set, the content key is itself encrypted with a key-encryption
 * key (KEK), by RSA key transport or by symmetric key wrap, and stored as an EncryptedKey.
 * Properties only store settings that InternalEncrypt reads, so they must be set before Encrypt,
 * and Save or SaveToDocument must be called after it.
 */
using System;
using System.Collections.Generic;

namespace SBXMLEnc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using SBTypes;
    using SBUtils;
    using SBConstants;
    using SBXMLDefs;
    using SBXMLUtils;
    using SBASN1Tree;
    using SBXMLCore;
    using SBXMLSec;
    using SBCryptoProv;
    using SBHashFunction;
    using SBRandom;
    using SBPublicKeyCrypto;
    using SBSymmetricCrypto;
    using SBStrUtils;
    using SBXMLConsts;

    /// <summary>
    /// XML encryptor class.
    /// </summary>
    [ToolboxItem(true)]
    [PopulateAsyncMethods(true)]
    internal class TElXMLEncryptor : TElXMLEncProcessor
    {
        /// <summary>
        /// Creates an instance of TElXMLEncryptor.
        /// </summary>
        /// <param name="AOwner">The owner component of the created component.</param>
        public TElXMLEncryptor(Component AOwner) : base(AOwner)
        {
            // Defaults to true, so when key encryption is on, the KEK's key info is written into
            // the EncryptedKey element unless the caller turns this off.
            FIncludeKeyEncryptionKey = true;
        } // Create

        /// <summary>
        /// Delegates to the owner constructor with a null owner, so the default of
        /// FIncludeKeyEncryptionKey is applied here too.
        /// </summary>
        public TElXMLEncryptor() : this(null) {}

        /// <summary>
        /// Shared core of every Encrypt overload; Data holds the plaintext bytes. It stores the
        /// ciphertext first, then the data type or MIME type, then the content algorithm URI, and
        /// finally either the plain key info or a complete EncryptedKey. Fmethod is reused for each
        /// URI in turn, which works because each value is written out before it is overwritten.
        /// </summary>
        protected void InternalEncrypt(byte[] Data)
        {
            byte[] WrappedKey = null;
            // FreeAndNil takes a ref object, so the field goes through an object local and is then
            // assigned back (now null); each call therefore starts without the previous
            // EncryptedData.
            object encryptedData = FEncryptedData;
            SBUtils.__Global.FreeAndNil(ref encryptedData);
            FEncryptedData = (TElXMLEncryptedData)encryptedData;
            if (FKeyData == null)
                throw new EElXMLEncryptionError(725770, "No key data available.");
            // Only symmetric or derived key data can encrypt the content; any other key info type
            // is rejected before any encryption is attempted.
            if (!(FKeyData is TElXMLKeyInfoSymmetricData) && !(FKeyData is TElXMLKeyInfoDerivedKeyData))
                throw new EElXMLEncryptionError(725777, "Invalid key data.");
            // Both accepted key types expose symmetric key material through Key; the branch only
            // chooses the cast.
            if (FKeyData is TElXMLKeyInfoSymmetricData)
                this.EncryptedData.CipherData.CipherValue = EncryptData(Data, ((TElXMLKeyInfoSymmetricData)FKeyData).Key, FEncryptionMethod);
            else
                this.EncryptedData.CipherData.CipherValue = EncryptData(Data, ((TElXMLKeyInfoDerivedKeyData)FKeyData).Key, FEncryptionMethod);

            // Element and Content modes record the matching XML Encryption Type URI; any other
            // mode records FMIMEType instead, and only when it is non-empty, so DataType and
            // MimeType are never both set here.
            if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtElement)
                this.EncryptedData.DataType = "http://www.w3.org/2001/04/xmlenc#Element";
            else if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtContent)
                this.EncryptedData.DataType = "http://www.w3.org/2001/04/xmlenc#Content";
            else if ((FMIMEType != null ? FMIMEType.Length : 0) > 0)
                this.EncryptedData.MimeType = FMIMEType;

            {
                // adjust the EncryptionMethod
                string Fmethod = default(string);
                // Stays 0 for algorithms whose URI does not depend on the key length.
                int keysize = 0;
                try
                {
                    switch (FEncryptionMethod)
                    {
                        case (int)TSBSymmetricEncryptionAlgorithm.seaTripleDES:
                            Fmethod = "http://www.w3.org/2001/04/xmlenc#tripledes-cbc";
                            break;
                        case (int)TSBSymmetricEncryptionAlgorithm.seaAES:
                            // The AES URI is chosen from the content key length in bytes: 16 gives
                            // aes128, 24 gives aes192, and anything else, including 32 or a
                            // missing key (length 0), falls through to aes256. For example, a
                            // 24-byte key yields aes192-cbc.
                            keysize = (FKeyData is TElXMLKeyInfoSymmetricData) ? 
                                (((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key != null ? 
                                    ((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key.Length : 0) : 
                                (((TElXMLKeyInfoDerivedKeyData)FKeyData).Key.Key != null ? 
                                    ((TElXMLKeyInfoDerivedKeyData)FKeyData).Key.Key.Length : 0);
                            if (keysize == 16)
                                Fmethod = "http://www.w3.org/2001/04/xmlenc#aes128-cbc";
                            else if (keysize == 24)
                                Fmethod = "http://www.w3.org/2001/04/xmlenc#aes192-cbc";
                            else
                                Fmethod = "http://www.w3.org/2001/04/xmlenc#aes256-cbc";
                            break;
                        case (int)TSBSymmetricEncryptionAlgorithm.seaAESGCM:
                            // Same length rule as the AES case, but with the GCM URIs from the
                            // xmlenc11 namespace; 16 bytes gives aes128-gcm, and any length other
                            // than 16 or 24 gives aes256-gcm.
                            keysize = (FKeyData is TElXMLKeyInfoSymmetricData) ? 
                                (((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key != null ?
                                    ((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key.Length : 0) :
                                (((TElXMLKeyInfoDerivedKeyData)FKeyData).Key.Key != null ?
                                    ((TElXMLKeyInfoDerivedKeyData)FKeyData).Key.Key.Length : 0);
                            if (keysize == 16)
                                Fmethod = "http://www.w3.org/2009/xmlenc11#aes128-gcm";
                            else if (keysize == 24)
                                Fmethod = "http://www.w3.org/2009/xmlenc11#aes192-gcm";
                            else
                                Fmethod = "http://www.w3.org/2009/xmlenc11#aes256-gcm";
                            break;
                        case (int)TSBSymmetricEncryptionAlgorithm.seaCamellia:
                            // Same length rule again for Camellia: 16 bytes gives camellia128, 24
                            // gives camellia192, and any other length gives camellia256.
                            keysize = (FKeyData is TElXMLKeyInfoSymmetricData) ?
                                (((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key != null ? 
                                    ((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key.Length : 0) :
                                (((TElXMLKeyInfoDerivedKeyData)FKeyData).Key.Key != null ? 
                                    ((TElXMLKeyInfoDerivedKeyData)FKeyData).Key.Key.Length : 0);
                            if (keysize == 16)
                                Fmethod = "http://www.w3.org/2001/04/xmldsig-more#camellia128-cbc";
                            else if (keysize == 24)
                                Fmethod = "http://www.w3.org/2001/04/xmldsig-more#camellia192-cbc";
                            else
                                Fmethod = "http://www.w3.org/2001/04/xmldsig-more#camellia256-cbc";
                            break;
                        case (int)TSBSymmetricEncryptionAlgorithm.seaDES:
                            Fmethod = "http://www.w3.org/2001/04/xmlenc#des-cbc";
                            break;
                        case (int)TSBSymmetricEncryptionAlgorithm.seaRC4:
                            Fmethod = "http://www.w3.org/2001/04/xmldsig-more#arcfour";
                            // RC4 takes keys of variable length, so the key length in bytes is
                            // also written to EncryptionMethod.KeySize; this is the only case that
                            // sets KeySize.
                            this.EncryptedData.EncryptionMethod.KeySize = (FKeyData as TElXMLKeyInfoSymmetricData).Key.Key != null ? (FKeyData as TElXMLKeyInfoSymmetricData).Key.Key.Length : 0;
                            break;
                        case (int)TSBSymmetricEncryptionAlgorithm.seaSEED:
                            Fmethod = "http://www.w3.org/2007/05/xmldsig-more#seed128-cbc";
                            break;
                        default:
                            // An algorithm outside this list throws here; the finally block still
                            // runs.
                            throw new EElXMLEncryptionError(726029, "Unsupported algorithm");
                    }
                    // Stores the content algorithm URI now, because later branches overwrite
                    // Fmethod with key-encryption and digest URIs.
                    this.EncryptedData.EncryptionMethod.Algorithm = Fmethod;

                    // Without key encryption, the content key data itself and FKeyName go straight
                    // into the EncryptedData's KeyInfo.
                    if (!FEncryptKey)
                    {
                        this.EncryptedData.KeyInfo.SetKeyData(FKeyData);
                        this.EncryptedData.KeyInfo.KeyName = FKeyName;
                    }
                    else
                    {
                        // Key encryption needs a KEK; FKCKeyData holds it.
                        if (FKCKeyData == null)
                            throw new EElXMLEncryptionError(726026, "No Key Encryption Key (KEK) data available.");

                        if (this.KeyEncryptionType == (int)TSBXMLKeyEncryptionType.xetAsymmetricKey)
                        {
                            // After UpdateRSAKeyMaterial(false) runs, FRSAKeyMaterial must be
                            // non-null, otherwise the KEK is rejected as unusable for RSA key
                            // transport.
                            UpdateRSAKeyMaterial(false);
                            if (FRSAKeyMaterial == null)
                                throw new EElXMLEncryptionError(726027, "Invalid Key Encryption Key (KEK) data.");
                            // The transport URI follows KeyTransportMethod: PKCS1 gives rsa-1_5
                            // and OAEP gives rsa-oaep-mgf1p. Any other value throws before any RSA
                            // work is done.
                            if (this.KeyTransportMethod == (int)TSBRSAKeyTransportMethod.rktmPKCS1)
                                Fmethod = "http://www.w3.org/2001/04/xmlenc#rsa-1_5";
                            else if (this.KeyTransportMethod == (int)TSBRSAKeyTransportMethod.rktmOAEP)
                                Fmethod = "http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p";
                            else
                                throw new EElXMLEncryptionError(726034, "Unsupported Key Encryption Key (KEK) algorithm");

                            // RSA-encrypts the raw content key bytes using the transport method
                            // just checked.
                            WrappedKey = KeyTransportEncrypt(((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key, FRSAKeyMaterial, this.KeyTransportMethod);
                        }
                        else if (this.KeyEncryptionType == (int)TSBXMLKeyEncryptionType.xetSymmetricKey)
                        {
                            // Symmetric wrapping needs symmetric KEK material; any other KEK type
                            // is rejected here.
                            if (!(FKCKeyData is TElXMLKeyInfoSymmetricData))
                                throw new EElXMLEncryptionError(726027, "Invalid Key Encryption Key (KEK) data.");

                            // The URI depends only on KeyWrapMethod; KeyWrapEncrypt later checks
                            // that the KEK length matches the chosen method.
                            switch (this.KeyWrapMethod)
                            {
                                case (int)TSBXMLKeyWrapMethod.xkwTripleDES:
                                    Fmethod = "http://www.w3.org/2001/04/xmlenc#kw-tripledes";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwAES128:
                                    Fmethod = "http://www.w3.org/2001/04/xmlenc#kw-aes128";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwAES192:
                                    Fmethod = "http://www.w3.org/2001/04/xmlenc#kw-aes192";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwAES256:
                                    Fmethod = "http://www.w3.org/2001/04/xmlenc#kw-aes256";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwCamellia128:
                                    Fmethod = "http://www.w3.org/2001/04/xmldsig-more#kw-camellia128";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwCamellia192:
                                    Fmethod = "http://www.w3.org/2001/04/xmldsig-more#kw-camellia192";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwCamellia256:
                                    Fmethod = "http://www.w3.org/2001/04/xmldsig-more#kw-camellia256";
                                    break;
                                case (int)TSBXMLKeyWrapMethod.xkwSEED128:
                                    Fmethod = "http://www.w3.org/2007/05/xmldsig-more#kw-seed128";
                                    break;
                                default:
                                    throw new EElXMLEncryptionError(726033, "Unsupported Key Encryption Key (KEK) algorithm");
                            }

                            // Wraps the raw content key bytes with the raw KEK bytes.
                            WrappedKey = KeyWrapEncrypt(((TElXMLKeyInfoSymmetricData)FKeyData).Key.Key, ((TElXMLKeyInfoSymmetricData)FKCKeyData).Key.Key, this.KeyWrapMethod);
                        }
                        else
                        {
                            throw new EElXMLEncryptionError(726032, "Unsupported Key Encryption Key (KEK) algorithm");
                        }

                        // The EncryptedKey records how the key was encrypted, using the transport
                        // or wrap URI chosen above.
                        this.EncryptedData.EncryptedKey.EncryptionMethod.Algorithm = Fmethod;
                        // Only for RSA-OAEP are the digest and label recorded, so a decryptor can
                        // use the same OAEP parameters. The numeric HashAlgorithm of the RSA
                        // material is mapped to a digest URI, and any value outside the ten listed
                        // throws.
                        if (this.KeyEncryptionType == (int)TSBXMLKeyEncryptionType.xetAsymmetricKey && this.KeyTransportMethod == (int)TSBRSAKeyTransportMethod.rktmOAEP && FRSAKeyMaterial != null)
                        {
                            switch (FRSAKeyMaterial.HashAlgorithm)
                            {
                                case 28929:
                                    Fmethod = "http://www.w3.org/2000/09/xmldsig#sha1";
                                    break;
                                case 28930:
                                    Fmethod = "http://www.w3.org/2001/04/xmldsig-more#md5";
                                    break;
                                case 28935:
                                    Fmethod = "http://www.w3.org/2001/04/xmldsig-more#sha224";
                                    break;
                                case 28932:
                                    Fmethod = "http://www.w3.org/2001/04/xmlenc#sha256";
                                    break;
                                case 28933:
                                    Fmethod = "http://www.w3.org/2001/04/xmldsig-more#sha384";
                                    break;
                                case 28934:
                                    Fmethod = "http://www.w3.org/2001/04/xmlenc#sha512";
                                    break;
                                case 28943:
                                    Fmethod = "http://www.w3.org/2007/05/xmldsig-more#sha3-224";
                                    break;
                                case 28946:
                                    Fmethod = "http://www.w3.org/2007/05/xmldsig-more#sha3-256";
                                    break;
                                case 28944:
                                    Fmethod = "http://www.w3.org/2007/05/xmldsig-more#sha3-384";
                                    break;
                                case 28945:
                                    Fmethod = "http://www.w3.org/2007/05/xmldsig-more#sha3-512";
                                    break;
                                default:
                                    throw new EElXMLEncryptionError(725763, "Unsupported hash algorithm");
                            }

                            // Replaces the default digest description of the EncryptedKey's method
                            // with the URI selected above.
                            this.EncryptedData.EncryptedKey.EncryptionMethod.DigestMethod = Fmethod;
                            // The OAEP label is stored as the bytes of the RSA material's StrLabel
                            // string.
                            this.EncryptedData.EncryptedKey.EncryptionMethod.OAEPparams = SBUtils.__Global.BytesOfString(FRSAKeyMaterial.StrLabel);
                        }
                        // The encrypted content key becomes the EncryptedKey's cipher value.
                        this.EncryptedData.EncryptedKey.CipherData.CipherValue = WrappedKey;
                        // The KEK's key info is written only when IncludeKeyEncryptionKey is true,
                        // while FKeyName is always set on the EncryptedKey in this branch.
                        if (FIncludeKeyEncryptionKey)
                            this.EncryptedData.EncryptedKey.KeyInfo.SetKeyData(FKCKeyData);
                        this.EncryptedData.EncryptedKey.KeyInfo.KeyName = FKeyName;
                    }
                }
                finally
                {
                    // Runs on both success and failure, releasing the local wrapped-key buffer and
                    // the method string.
                    SBUtils.__Global.ReleaseArray(ref WrappedKey);
                    SBUtils.__Global.ReleaseString(ref Fmethod);
                }
            }
        }

        /// <summary>
        /// Encrypts Buf with KeyMaterial under algorithm AMethod and returns the bytes stored as
        /// CipherValue. Block ciphers return the IV followed by the ciphertext, AES-GCM returns a
        /// 12-byte random nonce followed by the AEAD output, and stream ciphers return the output
        /// alone. Each encrypt step calls the cipher twice: the first call, made with an empty
        /// result, obtains the needed length in outlen, and the second writes into a buffer of that
        /// size.
        /// </summary>
        protected byte[] EncryptData(byte[] Buf, TElSymmetricKeyMaterial KeyMaterial, short AMethod)
        {
            byte[] result = null;
            byte[] nonce = null;
            SBUtils.__Global.SetLength(ref result, 0);
            SBUtils.__Global.SetLength(ref nonce, 0);

            // The cipher object is chosen from the algorithm and the key length in bytes, and the
            // finally block frees it.
            TElSymmetricCrypto Crypto = GetSymmetricCrypto(AMethod, KeyMaterial.Key != null ? KeyMaterial.Key.Length : 0);
            try
            {
                Crypto.KeyMaterial = KeyMaterial;
                int outlen;
                if (AMethod != (int)TSBSymmetricEncryptionAlgorithm.seaAESGCM)
                {
                    outlen = 0;
                    // result has length 0 here, so this pass only yields the required output
                    // length in outlen.
                    Crypto.Encrypt(Buf, 0, Buf != null ? Buf.Length : 0, ref result, 0, ref outlen);
                    if (Crypto.IsStreamCipher)
                    {
                        // Stream cipher: the buffer is sized to outlen, the data is encrypted into
                        // it, and the buffer is trimmed to the length actually written.
                        SBUtils.__Global.SetLength(ref result, outlen);
                        Crypto.Encrypt(Buf, 0, Buf != null ? Buf.Length : 0, ref result, 0, ref outlen);
                        SBUtils.__Global.SetLength(ref result, outlen);
                    }
                    else
                    {
                        // Block cipher: BlockSize extra bytes are reserved at the front, the
                        // ciphertext is written at offset BlockSize, and the IV is copied into the
                        // gap. For example, a 16-byte block and an outlen of 48 give a 64-byte
                        // result, with the IV in bytes 0 to 15 and the ciphertext in bytes 16 to
                        // 63.
                        SBUtils.__Global.SetLength(ref result, outlen + Crypto.BlockSize);
                        Crypto.Encrypt(Buf, 0, Buf != null ? Buf.Length : 0, ref result, Crypto.BlockSize, ref outlen);
                        SBUtils.__Global.SBMove(KeyMaterial.IV, 0, result, 0, Crypto.BlockSize);
                        // Trims the buffer to the prefix plus the length actually written by the
                        // second pass.
                        SBUtils.__Global.SetLength(ref result, outlen + Crypto.BlockSize);
                    }
                }
                else
                {
                    // GCM gets a new 12-byte random nonce on every call. It is set on Crypto
                    // before both passes, so the sizing pass and the real pass use the same nonce.
                    SBUtils.__Global.SetLength(ref nonce, 12);
                    SBRandom.__Global.SBRndGenerate(ref nonce, nonce != null ? nonce.Length : 0);
                    Crypto.Nonce = nonce;
                    outlen = 0;
                    // The associated-data range is Buf with a count of 0, so no associated data is
                    // authenticated; this first pass only sizes the output.
                    Crypto.EncryptAEAD(Buf, 0, 0, Buf, 0, Buf != null ? Buf.Length : 0, ref result, 0, ref outlen);
                    // Reserves room for the nonce before the AEAD output. For example, an outlen
                    // of 50 gives a 62-byte buffer, with the nonce in bytes 0 to 11.
                    SBUtils.__Global.SetLength(ref result, outlen + nonce.Length);
                    Crypto.EncryptAEAD(Buf, 0, 0, Buf, 0, Buf != null ? Buf.Length : 0, ref result, nonce.Length, ref outlen);
                    SBUtils.__Global.SBMove(nonce, 0, result, 0, nonce.Length);
                    SBUtils.__Global.SetLength(ref result, outlen + nonce.Length);
                }
            }
            finally
            {
                // The cipher object and the nonce buffer are released whether or not encryption
                // succeeded.
                object cryptoObject = Crypto;
                SBUtils.__Global.FreeAndNil(ref cryptoObject);
                SBUtils.__Global.ReleaseArray(ref nonce);
            }
            return result;
        }

        /// <summary>
        /// Wraps the content key (the WrappedKey parameter) with the KEK. TripleDES uses its own
        /// routine, while the AES, Camellia and SEED methods all go through AESKeyWrapEncrypt with
        /// a numeric algorithm id. That id is chosen only when the method and the KEK length agree:
        /// xkwAES192 with a 24-byte KEK passes, but with a 16-byte or null KEK it throws error
        /// 726028.
        /// </summary>
        protected byte[] KeyWrapEncrypt(byte[] WrappedKey, byte[] KeyEncryptionKey, short AMethod)
        {
            byte[] result;
            if (AMethod == (int)TSBXMLKeyWrapMethod.xkwTripleDES)
                result = TripleDESKeyWrapEncrypt(WrappedKey, KeyEncryptionKey);
            else if (((AMethod == (int)TSBXMLKeyWrapMethod.xkwAES128 || AMethod == (int)TSBXMLKeyWrapMethod.xkwAES192) || AMethod == (int)TSBXMLKeyWrapMethod.xkwAES256) || AMethod == (int)TSBXMLKeyWrapMethod.xkwCamellia128 || AMethod == (int)TSBXMLKeyWrapMethod.xkwCamellia192 || AMethod == (int)TSBXMLKeyWrapMethod.xkwCamellia256 || AMethod == (int)TSBXMLKeyWrapMethod.xkwSEED128)
            {
                int alg;
                // Each branch requires both an exact KEK length and a matching method; a 32-byte
                // KEK with xkwAES128, for instance, reaches the throw.
                if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 16 && AMethod == (int)TSBXMLKeyWrapMethod.xkwAES128)
                    alg = 28677;
                else if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 24 && AMethod == (int)TSBXMLKeyWrapMethod.xkwAES192)
                    alg = 28678;
                else if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 32 && AMethod == (int)TSBXMLKeyWrapMethod.xkwAES256)
                    alg = 28679;
                else if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 16 && AMethod == (int)TSBXMLKeyWrapMethod.xkwCamellia128)
                    alg = 28697;
                else if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 24 && AMethod == (int)TSBXMLKeyWrapMethod.xkwCamellia192)
                    alg = 28698;
                else if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 32 && AMethod == (int)TSBXMLKeyWrapMethod.xkwCamellia256)
                    alg = 28699;
                else if (KeyEncryptionKey != null && KeyEncryptionKey.Length == 16 && AMethod == (int)TSBXMLKeyWrapMethod.xkwSEED128)
                    alg = 28704;
                else
                    throw new EElXMLEncryptionError(726028, "The Key Wrap method is incorrect for the current Key Encryption Key (KEK).");

                result = AESKeyWrapEncrypt(alg, WrappedKey, KeyEncryptionKey);
            }
            else
            {
                // Key wrap method values outside the listed ones are rejected.
                throw new EElXMLEncryptionError(726033, "The Key Wrap method is incorrect.");
            }
            return result;
        }

        /// <summary>
        /// RSA-encrypts TransportedKey with binary input and output, using FCryptoProviderManager.
        /// A method value of rktmPKCS1 selects PKCS#1, and any other value selects OAEP. The same
        /// two-pass pattern sizes the output: the first call fills writelen, the buffer is resized,
        /// and the second call writes the ciphertext.
        /// </summary>
        protected byte[] KeyTransportEncrypt(byte[] TransportedKey, TElRSAKeyMaterial RSAKey, short AMethod)
        {
            byte[] result = null;
            TElRSAPublicKeyCrypto RSAEnc = new TElRSAPublicKeyCrypto(FCryptoProviderManager, null);
            try
            {
                RSAEnc.KeyMaterial = RSAKey;
                RSAEnc.InputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
                RSAEnc.OutputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
                if (AMethod == (int)TSBRSAKeyTransportMethod.rktmPKCS1)
                    RSAEnc.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPKCS1;
                else
                    RSAEnc.CryptoType = TSBRSAPublicKeyCryptoType.rsapktOAEP;

                int writelen = 0;
                // result is still null, so this pass only yields the required length in writelen.
                RSAEnc.Encrypt(TransportedKey, 0, TransportedKey != null ? TransportedKey.Length : 0, ref result, 0, ref writelen);
                SBUtils.__Global.SetLength(ref result, writelen);
                RSAEnc.Encrypt(TransportedKey, 0, TransportedKey != null ? TransportedKey.Length : 0, ref result, 0, ref writelen);
                // Trims to the length the second pass actually wrote.
                SBUtils.__Global.SetLength(ref result, writelen);
            }
            finally
            {
                object rsaEncObject = RSAEnc;
                // The RSA object is freed even when encryption throws.
                SBUtils.__Global.FreeAndNil(ref rsaEncObject);
            }
            return result;
        }


        /// <summary>
        /// When either format callback is non-null, Save and SaveToDocument build their output
        /// through TElXMLFormatter instead of calling SaveToXML directly.
        /// </summary>
        protected TSBXMLFormatElementEvent FOnFormatElement;
        protected TSBXMLFormatTextEvent FOnFormatText;
        protected bool FIncludeKeyEncryptionKey;

        /// <summary>
        /// Encrypts an XML node.
        /// </summary>
        public void Encrypt(TElXMLDOMNode Data)
        {
            // Licence checks run before any input validation and throw EElLicenseError when the
            // required package is not enabled.
            SBUtils.__Global.CheckLicenseKey(2);
            if (!SBUtils.__Global.SwSPackageIncluded(4)) 
                throw new SBUtils.EElLicenseError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            if (SBUtils.__Global.GetTimeLen() != 1)
                SBXMLSec.__Global.TickCounter();
            if (Data == null)
                throw new EElXMLEncryptionError(725004, "No XML node available.");
            string s = default(string);
            byte[] plaintext = null;
            try
            {
                // Element mode encrypts the whole element, including its own start and end tags,
                // via OuterXML; a node that is not an element is rejected.
                if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtElement)
                {
                    if (!(Data is TElXMLDOMElement))
                        throw new EElXMLEncryptionError(725006, "No XML element available.");
                    s = ((TElXMLDOMElement)Data).OuterXML;
                }
                else if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtContent)
                {
                    // Content mode rejects attributes. For an element it takes InnerXML (children
                    // only), and for any other node, such as text, it takes the node's OuterXML.
                    if (Data is TElXMLDOMAttr)
                        throw new EElXMLEncryptionError(726040, "Cann't encrypt attribute.");

                    if (Data is TElXMLDOMElement)
                        s = ((TElXMLDOMElement)Data).InnerXML;
                    else
                        s = Data.OuterXML;
                }
                else
                {
                    // External mode is rejected for nodes; raw bytes must go through the byte
                    // overload instead.
                    throw new EElXMLEncryptionError(726020, "xedtExternal mode not allowed for Node encryption");
                }
                // The XML text is encoded as UTF-8 before encryption; the finally block releases
                // both the bytes and the string.
                plaintext = SBStrUtils.__Global.StrToUTF8(s);
                this.InternalEncrypt(plaintext);
            }
            finally
            {
                SBUtils.__Global.ReleaseArray(ref plaintext);
                SBUtils.__Global.ReleaseString(ref s);
            }
        } // Encrypt


        /// <summary>
        /// Encrypts an XML node list.
        /// </summary>
        public void Encrypt(TElXMLDOMNodeList Data)
        {
            string s = default(string);
            if (Data == null)
                throw new EElXMLEncryptionError(725005, "No XML node list available.");
            int i, k;
            byte[] plaintext = null;
            try
            {
                // Node lists are accepted only in Content mode. Element mode throws here, and any
                // other mode throws in the else branch.
                if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtElement)
                    throw new EElXMLEncryptionError(726022, "xedtElement mode not allowed for Node list encryption");
                if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtContent)
                {
                    // An empty list is an error rather than producing an empty ciphertext.
                    if (Data.Length <= 0)
                        throw new EElXMLEncryptionError(725007, "No XML node available.");
                    s = "";
                    {
                        // Concatenates each node's OuterXML in list order, with k running from 0
                        // to Length - 1. For example, nodes a, b and c give s = a + b + c, with no
                        // separator.
                        i = Data.Length - 1;
                        k = 0;
                        if (k <= i) do
                        {
                            s = s + Data[k].OuterXML;
                            k++;
                        } while (k != i + 1);
                    }
                }
                else
                {
                    throw new EElXMLEncryptionError(726021, "xedtExternal mode not allowed for Node list encryption");
                }
                plaintext = SBStrUtils.__Global.StrToUTF8(s);
                this.InternalEncrypt(plaintext);
            }
            finally
            {
                SBUtils.__Global.ReleaseArray(ref plaintext);
                SBUtils.__Global.ReleaseString(ref s);
            }
        } // Encrypt

        /// <summary>
        /// Raw bytes are accepted only outside Element and Content modes, so InternalEncrypt writes
        /// no DataType and sets MimeType when one is given. The bytes are passed on without
        /// conversion.
        /// </summary>
        public void Encrypt(byte[] Data)
        {
            if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtElement)
                throw new EElXMLEncryptionError(726023, "xedtElement mode not allowed for Binary encryption");
            else if (this.EncryptedDataType == (int)TSBXMLEncryptedDataType.xedtContent)
                throw new EElXMLEncryptionError(726024, "xedtContent mode not allowed for Binary encryption");
            this.InternalEncrypt(Data);
        } // Encrypt

        /// <summary>
        /// Saves an encrypted data element.
        /// </summary>
        public TElXMLDOMElement Save(TElXMLDOMDocument Document)
        {
            // Requires an EncryptedData to be present, normally from a prior Encrypt call;
            // otherwise it throws.
            if (FEncryptedData == null)
                throw new EElXMLEncryptionError(726025, "EncryptedData not loaded");

            TElXMLDOMElement Result;
            // With format callbacks set, the formatter builds the element in Document and the
            // callbacks apply; otherwise the EncryptedData serializes itself.
            if (FOnFormatText != null || FOnFormatElement != null)
            {
                TElXMLFormatter Formatter = new TElXMLFormatter();
                Formatter.OnFormatElement = FOnFormatElement;
                Formatter.OnFormatText = FOnFormatText;
                try
                {
                    Result = Formatter.AppendElement(null, FEncryptedData, Document);
                }
                finally
                {
                    object formatterObject = Formatter;
                    SBUtils.__Global.FreeAndNil(ref formatterObject);
                }
            }
            else
            {
                Result = FEncryptedData.SaveToXML(Document);
            }
            return Result;
        } // Save

        /// <summary>
        /// Saves an encrypted data element.
        /// </summary>
        public TElXMLDOMDocument SaveToDocument()
        {
            if (FEncryptedData == null)
                throw new EElXMLEncryptionError(726025, "EncryptedData not loaded");

            // Creates a new document and appends the EncryptedData element as its child, using the
            // same formatter-or-direct choice as Save.
            TElXMLDOMDocument result = new TElXMLDOMDocument();
            if (FOnFormatText != null || FOnFormatElement != null)
            {
                TElXMLFormatter Formatter = new TElXMLFormatter();
                Formatter.OnFormatElement = FOnFormatElement;
                Formatter.OnFormatText = FOnFormatText;
                try
                {
                    result.AppendChild(Formatter.AppendElement(null, FEncryptedData, result));
                }
                finally
                {
                    object formatterObject = Formatter;
                    SBUtils.__Global.FreeAndNil(ref formatterObject);
                }
            }
            else
            {
                result.AppendChild(FEncryptedData.SaveToXML(result));
            }
            return result;
        } // SaveToDocument

        /// <summary>
        /// Key which will be used for encryption.
        /// </summary>
        public TElXMLKeyInfoData KeyData
        {
            get
            {
                return FKeyData;
            }
            set
            {
                // By the time Encrypt runs, this must be symmetric or derived key data, or
                // InternalEncrypt throws.
                FKeyData = value;
            }
        } // Get KeyData

        /// <summary>
        /// Specifies whether or not to encrypt the encryption key.
        /// </summary>
        public bool EncryptKey
        {
            get
            {
                return FEncryptKey;
            }
            set
            {
                // When true, InternalEncrypt also requires a KEK and emits an EncryptedKey instead
                // of placing the content key in KeyInfo.
                FEncryptKey = value;
            }
        } // Get EncryptKey

        /// <summary>
        /// Specifies the name of the encryption key.
        /// </summary>
        public string KeyName
        {
            get
            {
                return FKeyName;
            }
            set
            {
                FKeyName = value;
            }
        } // Get KeyName

        /// <summary>
        /// Specifies the encrypted data type.
        /// </summary>
        public short EncryptedDataType
        {
            get
            {
                return FEncryptedDataType;
            }
            set
            {
                // Decides which Encrypt overloads accept input and whether DataType or MimeType is
                // written.
                FEncryptedDataType = value;
            }
        } // Get EncryptedDataType

        /// <summary>
        /// Specifies the encryption method that should be used to encrypt the data.
        /// </summary>
        public short EncryptionMethod
        {
            get
            {
                return FEncryptionMethod;
            }
            set
            {
                // Read by InternalEncrypt both to encrypt and to pick the algorithm URI; values
                // outside the handled list throw.
                FEncryptionMethod = value;
            }
        } // Get EncryptionMethod

        /// <summary>
        /// Specifies the key encryption type.
        /// </summary>
        public short KeyEncryptionType
        {
            get
            {
                return FKeyEncryptionType;
            }
            set
            {
                // Only the asymmetric and symmetric key values are handled; any other value throws
                // when key encryption is on.
                FKeyEncryptionType = value;
            }
        } // Get KeyEncryptionType

        /// <summary>
        /// Key transport algorithm.
        /// </summary>
        public short KeyTransportMethod
        {
            get
            {
                return FKeyTransportMethod;
            }
            set
            {
                // Only PKCS1 and OAEP are accepted in asymmetric mode; OAEP additionally records
                // the digest and label.
                FKeyTransportMethod = value;
            }
        } // Get KeyTransportMethod

        /// <summary>
        /// Key wrap algorithm.
        /// </summary>
        public short KeyWrapMethod
        {
            get
            {
                return FKeyWrapMethod;
            }
            set
            {
                // Must agree with the KEK length; KeyWrapEncrypt rejects mismatches.
                FKeyWrapMethod = value;
            }
        } // Get KeyWrapMethod

        /// <summary>
        /// Specifies whether or not to include the Key Encryption Key (KEK) in the EncryptedKey information.
        /// </summary>
        public bool IncludeKeyEncryptionKey
        {
            get
            {
                return FIncludeKeyEncryptionKey;
            }
            set
            {
                // Read only when EncryptKey is true.
                FIncludeKeyEncryptionKey = value;
            }
        } // Get IncludeKeyEncryptionKey

        /// <summary>
        /// MIME type of the contents of CipherData if they are encrypted binary content.
        /// </summary>
        public string MimeType
        {
            get
            {
                return FMIMEType;
            }
            set
            {
                // Used only outside Element and Content modes, and only when non-empty.
                FMIMEType = value;
            }
        } // Get MimeType

        public event TSBXMLFormatElementEvent OnFormatElement
        {
            add
            {
                // Delegate.Combine chains handlers, so several can be attached; any non-null value
                // switches Save onto the formatter path.
                FOnFormatElement = (TSBXMLFormatElementEvent)Delegate.Combine(FOnFormatElement, value);
            }
            remove
            {
                // Removing a handler that is not attached leaves the field unchanged; removing the
                // last one yields null, which restores direct serialization when the other
                // callback is also null.
                FOnFormatElement = (TSBXMLFormatElementEvent)Delegate.Remove(FOnFormatElement, value);
            }
        }

        public event TSBXMLFormatTextEvent OnFormatText
        {
            add
            {
                // Same chaining as OnFormatElement; either callback alone is enough to enable the
                // formatter.
                FOnFormatText = (TSBXMLFormatTextEvent)Delegate.Combine(FOnFormatText, value);
            }
            remove
            {
                // Delegate.Remove returns null once no handlers remain.
                FOnFormatText = (TSBXMLFormatTextEvent)Delegate.Remove(FOnFormatText, value);
            }
        }
    }
}
