/*
 * Decrypts an XML Encryption EncryptedData element in two stages. Load reads the element into
 * EncryptedData, and InternalLoad turns the data type, the content cipher URI and any EncryptedKey
 * algorithm URI into short codes kept in inherited fields. Decrypt then works from those codes. It
 * first gets the content key, either by RSA key transport or symmetric key unwrap of an
 * EncryptedKey, or from key data the caller or KeyInfo supplied. It then decrypts the cipher bytes
 * and, for Element or Content data, parses the UTF-8 plaintext into DOM nodes. Load must run
 * before Decrypt; Load and the low-level helpers throw, while InternalDecrypt mostly reports
 * failure as a nonzero integer.
 */
using SBCryptoProv;
using SBPublicKeyCrypto;
using SBStrUtils;
using SBSymmetricCrypto;
using SBUtils;
using SBXMLCore;
using SBXMLDefs;
using SBXMLEnc;
using SBXMLSec;
using System;
using System.ComponentModel;

namespace SBXMLEnc
{
    [SBTypes.PopulateAsyncMethods(true)]
    [ToolboxItem(true)]
    internal partial class TElXMLDecryptor : TElXMLEncProcessor
    {
        /// <summary>
        /// Set when decrypted Element or Content XML has exactly one top-level node: a deep clone
        /// taken from the temporary parse element, which is then freed. ClearData frees it before
        /// each decryption.
        /// </summary>
        protected TElXMLDOMNode FDecryptedNode;

        /// <summary>
        /// Set when decrypted Content XML has more than one top-level node; it is built over the
        /// temporary wrapper element, which is not freed separately in that case.
        /// </summary>
        protected TElXMLDOMNodeList FDecryptedNodeList;

        /// <summary>
        /// Raw plaintext from the last content decryption. It is stored for every data type,
        /// including opaque data (type 2) that is never parsed.
        /// </summary>
        protected byte[] FDecryptedData;

        /// <summary>
        /// True when FKeyData was created here from an unwrapped EncryptedKey and must be freed by
        /// this object. False when the caller assigned it through KeyData, in which case it is only
        /// dropped, never freed.
        /// </summary>
        protected bool FOwnKeyData;

        /// <summary>
        /// Treats a null array as length 0, so the size checks below handle null and empty input
        /// the same way.
        /// </summary>
        private static int ArrayLength(byte[] Value)
        {
            return Value != null ? Value.Length : 0;
        }

        /// <summary>
        /// Drops the results of any earlier decryption so that a new run cannot leave stale nodes
        /// behind. FreeAndNil takes an Object by ref, so each field goes through a temporary and is
        /// written back as null.
        /// </summary>
        protected void ClearData()
        {
            Object tempObject34 = this.FDecryptedNode;
            SBUtils.__Global.FreeAndNil(ref tempObject34);
            this.FDecryptedNode = (TElXMLDOMNode)(tempObject34);
            Object tempObject35 = this.FDecryptedNodeList;
            SBUtils.__Global.FreeAndNil(ref tempObject35);
            this.FDecryptedNodeList = (TElXMLDOMNodeList)(tempObject35);
            SBUtils.__Global.SetLength(ref this.FDecryptedData, 0);
        }

        /// <summary>
        /// Returns 0 on success or a nonzero code. It resolves the content key, decrypts the cipher
        /// bytes with DecryptData, then builds DOM nodes for Element and Content data. Most crypto
        /// exceptions become codes unless DefaultExceptionHandler asks for a rethrow.
        /// </summary>
        protected int InternalDecrypt(TElXMLDOMDocument OwnerDocument)
        {
            TElXMLDecryptor anonymousThis35 = this;
            String DigestMethod_Renamed = null;
            byte[] Key = null;
            SBUtils.__Global.SetLength(ref Key, 0);
            anonymousThis35.ClearData();
            // -1 means no digest override. Only a positive value is later applied to the RSA key
            // material, so the key's own default hash stays in effect.
            int HashAlgorithm_Renamed = -1;

            // Load has not run, or it freed the previous data and then failed.
            if (this.FEncryptedData == null)
                return 34049;
            // Element (0) and Content (1) results are created as nodes of OwnerDocument, so it is
            // required for them. Opaque data (2) never touches it.
            if ((this.FEncryptedDataType != 2) && OwnerDocument == null)
                return 34056;
            // Method 4, set in InternalLoad for the arcfour URI, gets no key length from its URI
            // here, so the EncryptedData must declare a positive KeySize.
            if ((this.FEncryptionMethod == 4) && (anonymousThis35.EncryptedData.EncryptionMethod.KeySize <= 0))
                return 34054;
            try
            {
                String TempKT = null;

                // Unwrap path: taken when an EncryptedKey was loaded and either a key-encryption
                // key is supplied in FKCKeyData or no content key is set. If FKeyData is already
                // set and FKCKeyData is null, the else branch uses FKeyData as the content key
                // directly.
                if (this.FEncryptKey && ((this.FKCKeyData != null) || (this.FKeyData == null)))
                {
                    // Only for RSA-OAEP: the EncryptedKey's DigestMethod URI is mapped to a hash
                    // constant. An unrecognised non-empty URI returns 34053. A null or empty URI
                    // leaves -1.
                    if ((anonymousThis35.KeyEncryptionType == 0) && (anonymousThis35.KeyTransportMethod == 1))
                    {
                        DigestMethod_Renamed = anonymousThis35.EncryptedData.EncryptedKey.EncryptionMethod.DigestMethod;
                        if (DigestMethod_Renamed == "http://www.w3.org/2000/09/xmldsig#sha1")
                            HashAlgorithm_Renamed = 28929;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2001/04/xmldsig-more#md5")
                            HashAlgorithm_Renamed = 28930;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2001/04/xmldsig-more#sha224")
                            HashAlgorithm_Renamed = 28935;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2001/04/xmlenc#sha256")
                            HashAlgorithm_Renamed = 28932;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2001/04/xmldsig-more#sha384")
                            HashAlgorithm_Renamed = 28933;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2001/04/xmlenc#sha512")
                            HashAlgorithm_Renamed = 28934;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2007/05/xmldsig-more#sha3-224")
                            HashAlgorithm_Renamed = 28943;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2007/05/xmldsig-more#sha3-256")
                            HashAlgorithm_Renamed = 28946;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2007/05/xmldsig-more#sha3-384")
                            HashAlgorithm_Renamed = 28944;
                        else if (DigestMethod_Renamed == "http://www.w3.org/2007/05/xmldsig-more#sha3-512")
                            HashAlgorithm_Renamed = 28945;
                        else if ((DigestMethod_Renamed != null) && (DigestMethod_Renamed.Length > 0))
                            return 34053;
                    }

                    // Reached only when FKCKeyData is null and FKeyData is also null, so there is
                    // nothing to unwrap with.
                    if (this.FKCKeyData == null)
                        return 34130;

                    // KeyEncryptionType 0 is set in InternalLoad for the two RSA URIs; any other
                    // value means symmetric key wrap with FKeyWrapMethod.
                    if (this.FKeyEncryptionType == 0)
                    {
                        // After this call, a null FRSAKeyMaterial means no RSA key could be
                        // obtained, and 34131 is returned.
                        anonymousThis35.UpdateRSAKeyMaterial(true);
                        if (this.FRSAKeyMaterial == null)
                        {
                            return 34131;
                        }

                        // The OAEP hash and the label taken from OAEPparams are written onto
                        // FRSAKeyMaterial itself, so they remain set on that object after this
                        // call.
                        if (anonymousThis35.KeyTransportMethod == 1)
                        {
                            if (HashAlgorithm_Renamed > 0)
                            {
                                this.FRSAKeyMaterial.HashAlgorithm = HashAlgorithm_Renamed;
                            }

                            if (ArrayLength(anonymousThis35.EncryptedData.EncryptedKey.EncryptionMethod.OAEPparams) > 0)
                            {
                                this.FRSAKeyMaterial.StrLabel = SBUtils.__Global.StringOfBytes(anonymousThis35.EncryptedData.EncryptedKey.EncryptionMethod.OAEPparams);
                            }
                        }
                        // A failure in RSA decryption, such as a wrong key or bad padding, is
                        // reported as 34128 unless the default handler rethrows it.
                        try
                        {
                            Key = anonymousThis35.KeyTransportDecrypt(anonymousThis35.EncryptedData.EncryptedKey.CipherData.CipherValue, this.FRSAKeyMaterial, this.FKeyTransportMethod);
                        }
                        catch (System.Exception E)
                        {
                            if (SBUtils.__Global.DefaultExceptionHandler(E))
                            {
                                throw;
                            }
                            return 34128;
                        }
                    }
                    else
                    {
                        // A key wrap needs the key-encryption key as symmetric key-info data. Its
                        // raw bytes are passed to KeyWrapDecrypt.
                        if (!(this.FKCKeyData is TElXMLKeyInfoSymmetricData))
                            return 34131;
                        try
                        {
                            Key = anonymousThis35.KeyWrapDecrypt(anonymousThis35.EncryptedData.EncryptedKey.CipherData.CipherValue, ((TElXMLKeyInfoSymmetricData)(this.FKCKeyData)).Key.Key, this.FKeyWrapMethod);
                        }
                        catch (System.Exception E)
                        {
                            if (SBUtils.__Global.DefaultExceptionHandler(E))
                            {
                                throw;
                            }
                            return 34128;
                        }
                    }
                    // The unwrapped key replaces FKeyData. Data this object owned is freed, and
                    // data the caller assigned is only dereferenced because the caller still owns
                    // it. The new object is marked as owned so that SetKeyData or Destroy frees it
                    // later.
                    if (this.FOwnKeyData)
                    {
                        Object tempObject36 = this.FKeyData;
                        SBUtils.__Global.FreeAndNil(ref tempObject36);
                        this.FKeyData = (TElXMLKeyInfoData)(tempObject36);
                    }
                    else
                        this.FKeyData = null;
                    this.FOwnKeyData = true;
                    this.FKeyData = new TElXMLKeyInfoSymmetricData(true, this.FCryptoProviderManager, null);
                    ((TElXMLKeyInfoSymmetricData)(this.FKeyData)).Key.Key = Key;
                }
                else
                {
                    // Direct path: the caller, or a derived key found by InternalLoad, must supply
                    // the content key.
                    if (this.FKeyData == null)
                        return 34098;
                    if (!(this.FKeyData is TElXMLKeyInfoSymmetricData) && !(this.FKeyData is TElXMLKeyInfoDerivedKeyData))
                        return 34099;
                }

                // A declared KeySize must equal the key's byte length exactly. For example,
                // KeySize 16 with a 24-byte key returns 34055.
                if (anonymousThis35.EncryptedData.EncryptionMethod.KeySize > 0)
                {
                    if (((this.FKeyData is TElXMLKeyInfoSymmetricData) && (ArrayLength(((TElXMLKeyInfoSymmetricData)(this.FKeyData)).Key.Key) != anonymousThis35.EncryptedData.EncryptionMethod.KeySize)) || ((this.FKeyData is TElXMLKeyInfoDerivedKeyData) && (ArrayLength(((TElXMLKeyInfoDerivedKeyData)(this.FKeyData)).Key.Key) != anonymousThis35.EncryptedData.EncryptionMethod.KeySize)))
                        return 34055;
                }
                try
                {
                    // The cipher bytes come from the inline CipherValue. When that is empty and a
                    // CipherReference exists, they come from the reference's CipherValue instead.
                    // The local Key is reused to hold the plaintext.
                    if (this.FKeyData is TElXMLKeyInfoSymmetricData)
                    {
                        if ((ArrayLength(anonymousThis35.EncryptedData.CipherData.CipherValue) == 0) && (anonymousThis35.EncryptedData.CipherData.FCipherReference != null))
                        {
                            Key = anonymousThis35.DecryptData(anonymousThis35.EncryptedData.CipherData.CipherReference.CipherValue, ((TElXMLKeyInfoSymmetricData)(this.FKeyData)).Key, this.FEncryptionMethod);
                        }
                        else
                        {
                            Key = anonymousThis35.DecryptData(anonymousThis35.EncryptedData.CipherData.CipherValue, ((TElXMLKeyInfoSymmetricData)(this.FKeyData)).Key, this.FEncryptionMethod);
                        }
                    }
                    else
                    {
                        if ((ArrayLength(anonymousThis35.EncryptedData.CipherData.CipherValue) == 0) && (anonymousThis35.EncryptedData.CipherData.FCipherReference != null))
                        {
                            Key = anonymousThis35.DecryptData(anonymousThis35.EncryptedData.CipherData.CipherReference.CipherValue, ((TElXMLKeyInfoDerivedKeyData)(this.FKeyData)).Key, this.FEncryptionMethod);
                        }
                        else
                        {
                            Key = anonymousThis35.DecryptData(anonymousThis35.EncryptedData.CipherData.CipherValue, ((TElXMLKeyInfoDerivedKeyData)(this.FKeyData)).Key, this.FEncryptionMethod);
                        }
                    }
                }
                catch (System.Exception E)
                {
                    if (SBUtils.__Global.DefaultExceptionHandler(E))
                    {
                        throw;
                    }
                    return 34096;
                }
                // FDecryptedData is set before parsing, so it holds the plaintext even when
                // parsing then returns 34050.
                this.FDecryptedData = Key;
                // Parsing is skipped for opaque data. Empty Content plaintext succeeds with no
                // nodes. Empty Element plaintext still enters this branch and fails at the child
                // check with 34050.
                if ((this.FEncryptedDataType != 2) && (ArrayLength(Key) > 0 || (this.FEncryptedDataType != 1)))
                {
                    // The plaintext is read as UTF-8 and parsed as the inner XML of a throwaway
                    // "none" element in OwnerDocument, so the resulting nodes belong to that
                    // document.
                    TempKT = SBStrUtils.__Global.UTF8ToStr(Key);
                    TElXMLDOMElement Elem = OwnerDocument.CreateElement("none");
                    Elem.InnerXML = TempKT;
                    // Nothing was parsed, so the wrapper is freed and 34050 is returned.
                    if (!Elem.HasChildNodes())
                    {
                        Object tempObject37 = Elem;
                        SBUtils.__Global.FreeAndNil(ref tempObject37);
                        Elem = (TElXMLDOMElement)(tempObject37);
                        return 34050;
                    }
                    // More than one top-level node is rejected for Element data, which must hold a
                    // single node. For Content data every sibling is kept through a node list over
                    // the wrapper.
                    if (Elem.FirstChild.NextSibling != null)
                    {
                        if (this.FEncryptedDataType == 0)
                        {
                            Object tempObject38 = Elem;
                            SBUtils.__Global.FreeAndNil(ref tempObject38);
                            Elem = (TElXMLDOMElement)(tempObject38);
                            return 34050;
                        }
                        this.FDecryptedNodeList = new TElXMLDOMNodeList(Elem, true);
                    }
                    else
                    {
                        // Exactly one node: it is deep-cloned before the wrapper is freed. A
                        // single non-element node, such as text, is accepted here for Element data
                        // as well.
                        this.FDecryptedNode = Elem.FirstChild.CloneNode(true);
                        Object tempObject39 = Elem;
                        SBUtils.__Global.FreeAndNil(ref tempObject39);
                        Elem = (TElXMLDOMElement)(tempObject39);
                    }
                }
                return 0;
            }
            finally
            {
                // Runs on every exit, including the early numeric returns, and releases the local
                // key/plaintext buffer and the digest string.
                SBUtils.__Global.ReleaseArray(ref Key);
                SBUtils.__Global.ReleaseString(ref DigestMethod_Renamed);
            }
        }

        /// <summary>
        /// Fills the descriptor fields from the loaded EncryptedData and throws on structural or
        /// algorithm problems. Both Load overloads call it after LoadFromXML. MIME type, key name
        /// and FEncryptKey are reset first so that values from a previous load do not carry over.
        /// </summary>
        protected void InternalLoad()
        {
            TElXMLDecryptor anonymousThis36 = this;
            String Alg = null;
            this.FMIMEType = SBXMLDefs.__Global.EmptyXMLString;
            this.FKeyName = SBXMLDefs.__Global.EmptyXMLString;
            this.FEncryptKey = false;
            if (this.FEncryptedData == null)
                throw new SBXMLDefs.EElXMLDecryptionError(726025, "EncryptedData not loaded");
            if (anonymousThis36.EncryptedData.EncryptionMethod.IsEmpty())
                throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725010, "XML element '{0}' not found.", "EncryptionMethod");
            // Only the Element and Content URIs are recognised. Any other DataType, including an
            // empty one, is treated as opaque data (2), and its MimeType is recorded.
            if (anonymousThis36.EncryptedData.DataType == "http://www.w3.org/2001/04/xmlenc#Element")
                this.FEncryptedDataType = 0;
            else if (anonymousThis36.EncryptedData.DataType == "http://www.w3.org/2001/04/xmlenc#Content")
                this.FEncryptedDataType = 1;
            else
            {
                this.FMIMEType = anonymousThis36.EncryptedData.MimeType;
                this.FEncryptedDataType = 2;
            }

            try
            {
                // All AES-CBC sizes share code 1, all GCM sizes share code 6 and all Camellia
                // sizes share code 2. The actual key length is taken from the key bytes in
                // DecryptData. An unlisted URI throws 726029.
                Alg = anonymousThis36.EncryptedData.EncryptionMethod.Algorithm;
                if (Alg == "http://www.w3.org/2001/04/xmlenc#tripledes-cbc")
                    this.FEncryptionMethod = 0;
                else if ((Alg == "http://www.w3.org/2001/04/xmlenc#aes128-cbc") || (Alg == "http://www.w3.org/2001/04/xmlenc#aes192-cbc") || (Alg == "http://www.w3.org/2001/04/xmlenc#aes256-cbc"))
                    this.FEncryptionMethod = 1;
                else if ((Alg == "http://www.w3.org/2009/xmlenc11#aes128-gcm") || (Alg == "http://www.w3.org/2009/xmlenc11#aes192-gcm") || (Alg == "http://www.w3.org/2009/xmlenc11#aes256-gcm"))
                    this.FEncryptionMethod = 6;
                else if (Alg == "http://www.w3.org/2001/04/xmlenc#des-cbc")
                    this.FEncryptionMethod = 3;
                else if ((Alg == "http://www.w3.org/2001/04/xmldsig-more#camellia128-cbc") || (Alg == "http://www.w3.org/2001/04/xmldsig-more#camellia192-cbc") || (Alg == "http://www.w3.org/2001/04/xmldsig-more#camellia256-cbc"))
                    this.FEncryptionMethod = 2;
                else if (Alg == "http://www.w3.org/2001/04/xmldsig-more#arcfour")
                    this.FEncryptionMethod = 4;
                else if (Alg == "http://www.w3.org/2007/05/xmldsig-more#seed128-cbc")
                    this.FEncryptionMethod = 5;
                else
                    throw new SBXMLDefs.EElXMLDecryptionError(726029, "Unsupported algorithm");
                // With no usable inline EncryptedKey, the first RetrievalMethod in KeyInfo is
                // followed. Its URI must be a same-document reference whose id resolves through
                // FindElementById from the document root; the element found is loaded as the
                // EncryptedKey. Alg is reused as scratch space for the URI and then the id.
                if ((anonymousThis36.EncryptedData.FEncryptedKey == null) || anonymousThis36.EncryptedData.EncryptedKey.IsEmpty())
                {
                    Alg = "";
                    for (int i_Renamed = 0; i_Renamed <= anonymousThis36.EncryptedData.KeyInfo.Count - 1; i_Renamed++)
                    {
                        if (anonymousThis36.EncryptedData.KeyInfo.get_ItemsDefault(i_Renamed) is TElXMLKeyInfoRetrievalMethod)
                        {
                            Alg = ((TElXMLKeyInfoRetrievalMethod)(anonymousThis36.EncryptedData.KeyInfo.get_ItemsDefault(i_Renamed))).URI;
                            break;
                        }
                    }
                    if (SBXMLUtils.__Global.ExtractIdFromLocalURI(Alg, out Alg) && (Alg != null) && (Alg.Length > 0))
                    {
                        TElXMLDOMElement Elem = SBXMLUtils.__Global.FindElementById(anonymousThis36.EncryptedData.XMLElement.OwnerDocument.DocumentElement, Alg);
                        if (Elem != null)
                        {
                            anonymousThis36.EncryptedData.EncryptedKey.LoadFromXML(Elem);
                        }
                    }
                }
                // The first derived-key entry in KeyInfo becomes FKeyData. The assignment does not
                // change FOwnKeyData.
                for (int i_Renamed = 0; i_Renamed <= anonymousThis36.EncryptedData.KeyInfo.Count - 1; i_Renamed++)
                {
                    if (anonymousThis36.EncryptedData.KeyInfo.get_ItemsDefault(i_Renamed) is TElXMLKeyInfoDerivedKeyData)
                    {
                        this.FKeyData = anonymousThis36.EncryptedData.KeyInfo.get_ItemsDefault(i_Renamed) as TElXMLKeyInfoDerivedKeyData;
                        break;
                    }
                }
                // The EncryptedKey's Type attribute may be absent or empty, but if given it must
                // be the EncryptedKey URI.
                if (anonymousThis36.EncryptedData.FEncryptedKey != null)
                {
                    if ((anonymousThis36.EncryptedData.EncryptedKey.DataType != "http://www.w3.org/2001/04/xmlenc#EncryptedKey") && (anonymousThis36.EncryptedData.EncryptedKey.DataType != null) && (anonymousThis36.EncryptedData.EncryptedKey.DataType.Length > 0))
                        throw new SBXMLDefs.EElXMLDecryptionError(725009, "Invalid XML element.");
                    this.FEncryptKey = true;
                    if (anonymousThis36.EncryptedData.EncryptedKey.EncryptionMethod.IsEmpty())
                        throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725010, "XML element '{0}' not found.", "EncryptedKey\\EncryptionMethod");
                    Alg = anonymousThis36.EncryptedData.EncryptedKey.EncryptionMethod.Algorithm;
                    // Defaults to key wrap (1). The two RSA URIs switch it to transport (0):
                    // method 0 for PKCS#1 v1.5 and method 1 for OAEP. Wrap URIs map to codes 0 to
                    // 7, which KeyWrapDecrypt checks against the KEK length.
                    this.FKeyEncryptionType = 1;
                    if (Alg == "http://www.w3.org/2001/04/xmlenc#rsa-1_5")
                    {
                        this.FKeyEncryptionType = 0;
                        this.FKeyTransportMethod = 0;
                    }
                    else if (Alg == "http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p")
                    {
                        this.FKeyEncryptionType = 0;
                        this.FKeyTransportMethod = 1;
                    }
                    else if (Alg == "http://www.w3.org/2001/04/xmlenc#kw-tripledes")
                        this.FKeyWrapMethod = 0;
                    else if (Alg == "http://www.w3.org/2001/04/xmlenc#kw-aes128")
                        this.FKeyWrapMethod = 1;
                    else if (Alg == "http://www.w3.org/2001/04/xmlenc#kw-aes192")
                        this.FKeyWrapMethod = 2;
                    else if (Alg == "http://www.w3.org/2001/04/xmlenc#kw-aes256")
                        this.FKeyWrapMethod = 3;
                    else if (Alg == "http://www.w3.org/2001/04/xmldsig-more#kw-camellia128")
                        this.FKeyWrapMethod = 4;
                    else if (Alg == "http://www.w3.org/2001/04/xmldsig-more#kw-camellia192")
                        this.FKeyWrapMethod = 5;
                    else if (Alg == "http://www.w3.org/2001/04/xmldsig-more#kw-camellia256")
                        this.FKeyWrapMethod = 6;
                    else if (Alg == "http://www.w3.org/2007/05/xmldsig-more#kw-seed128")
                        this.FKeyWrapMethod = 7;
                    else
                        throw new SBXMLDefs.EElXMLDecryptionError(726031, "Unsupported Key Encryption Key (KEK) algorithm");
                    // With an EncryptedKey present, the key name comes from the EncryptedKey's own
                    // KeyInfo. Otherwise it comes from the EncryptedData's KeyInfo.
                    this.FKeyName = anonymousThis36.EncryptedData.EncryptedKey.KeyInfo.KeyName;
                }
                else
                    this.FKeyName = anonymousThis36.EncryptedData.KeyInfo.KeyName;
            }
            finally
            {
                SBUtils.__Global.ReleaseString(ref Alg);
            }
        }

        /// <summary>
        /// Creates a cipher sized to the key and handles three input layouts. GCM (method 6)
        /// expects a 12-byte nonce followed by the ciphertext and tag, with no associated data
        /// (offset 0, length 0). For example, a 40-byte buffer gives a 12-byte nonce and 28 bytes
        /// passed to DecryptAEAD. Input of 12 bytes or fewer throws.
        /// </summary>
        protected byte[] DecryptData(byte[] Buf, TElSymmetricKeyMaterial KeyMaterial, short AMethod)
        {
            TElXMLDecryptor anonymousThis37 = this;
            byte[] Buf2 = null;
            byte[] Res = null;
            SBUtils.__Global.SetLength(ref Res, 0);
            TElSymmetricCrypto SymCrypto = null;
            SymCrypto = anonymousThis37.GetSymmetricCrypto(AMethod, ArrayLength(KeyMaterial.Key));
            try
            {
                int Len = 0;
                if (AMethod == 6)
                {
                    if (ArrayLength(Buf) <= 12)
                    {
                        throw new SBXMLDefs.EElXMLDecryptionError(726038, "The encrypted data is corrupted or Key is incorrect.");
                    }
                    SymCrypto.KeyMaterial = KeyMaterial;
                    SBUtils.__Global.SetLength(ref Buf2, 12);

                    SBUtils.__Global.SBMove(Buf, 0, Buf2, 0, Buf2.Length);
                    SymCrypto.Nonce = Buf2;
                    Len = Buf.Length - Buf2.Length;
                    SBUtils.__Global.SetLength(ref Res, Len);
                    SymCrypto.DecryptAEAD(Buf, 0, 0, Buf, Buf2.Length, Buf.Length - Buf2.Length, ref Res, 0, ref Len);
                }
                else
                {
                    // A stream cipher has no IV. The first Decrypt call with Len 0 returns the
                    // required size, and the second call fills Res.
                    if (SymCrypto.IsStreamCipher)
                    {
                        SymCrypto.KeyMaterial = KeyMaterial;
                        Len = 0;
                        SymCrypto.Decrypt(Buf, 0, ArrayLength(Buf), ref Res, 0, ref Len);
                        SBUtils.__Global.SetLength(ref Res, Len);
                        SymCrypto.Decrypt(Buf, 0, ArrayLength(Buf), ref Res, 0, ref Len);
                    }
                    else
                    {
                        // CBC layout: the first block is the IV. The length must be a whole number
                        // of blocks and more than one block. With 16-byte blocks, a 48-byte buffer
                        // gives a 16-byte IV and 32 bytes of ciphertext. The IV is set on the
                        // caller's key material object and stays there.
                        if ((ArrayLength(Buf) % SymCrypto.BlockSize != 0) || (ArrayLength(Buf) <= SymCrypto.BlockSize))
                            throw new SBXMLDefs.EElXMLDecryptionError(726038, "The encrypted data is corrupted or Key is incorrect.");
                        SBUtils.__Global.SetLength(ref Buf2, SymCrypto.BlockSize);
                        SBUtils.__Global.SBMove(Buf, 0, Buf2, 0, SymCrypto.BlockSize);
                        KeyMaterial.IV = Buf2;
                        SymCrypto.KeyMaterial = KeyMaterial;
                        Len = Buf.Length - Buf2.Length;
                        SBUtils.__Global.SetLength(ref Res, Len);
                        SymCrypto.Decrypt(Buf, Buf2.Length, Buf.Length - Buf2.Length, ref Res, 0, ref Len);
                    }
                }
                // A negative output length from the cipher is reported as corrupted data or a
                // wrong key.
                if (Len < 0)
                {
                    throw new SBXMLDefs.EElXMLDecryptionError(726038, "The encrypted data is corrupted or Key is incorrect.");
                }
                // Trims Res to the length the cipher reported, which drops removed padding.
                SBUtils.__Global.SetLength(ref Res, Len);
                return Res;
            }
            finally
            {
                // The cipher object is freed and the nonce or IV copy released whether decryption
                // succeeded or threw.
                Object tempObject40 = SymCrypto;
                SBUtils.__Global.FreeAndNil(ref tempObject40);
                SymCrypto = (TElSymmetricCrypto)(tempObject40);
                SBUtils.__Global.ReleaseArray(ref Buf2);
            }
        }

        /// <summary>
        /// Unwraps a Triple DES key-wrapped key. It decrypts the whole input with the fixed wrap IV
        /// and no padding, then reverses the bytes. The first block of the reversed data is the IV
        /// for a second CBC pass over the rest. The last 8 bytes of that result must equal the
        /// first 8 bytes of the SHA-1 of the key. For example, 40 input bytes become 32 after the
        /// second pass, leaving a 24-byte key and an 8-byte check value.
        /// </summary>
        protected byte[] TripleDESKeyWrapDecrypt(byte[] EncryptedWrappedKey, byte[] KeyEncryptionKey)
        {
            byte[] Buf = null;
            byte[] IV = null;
            byte[] Buf2 = null;
            byte[] Result = null;
            if ((ArrayLength(EncryptedWrappedKey) != 32) && (ArrayLength(EncryptedWrappedKey) != 40) && (ArrayLength(EncryptedWrappedKey) != 48))
                throw new SBXMLDefs.EElXMLDecryptionError(726039, "The length of the data in Encrypted Wrapped Key is either 16, 24 or 32 bytes.");
            try
            {
                TEl3DESSymmetricCrypto DESCrypto = new TEl3DESSymmetricCrypto(28675, TSBSymmetricCryptoMode.cmCBC, this.FCryptoProviderManager, null);
                DESCrypto.Padding = TSBSymmetricCipherPadding.cpNone;
                TElSymmetricKeyMaterial KeyMaterial = new TElSymmetricKeyMaterial(this.FCryptoProviderManager, null);
                try
                {
                    KeyMaterial.Key = KeyEncryptionKey;
                    SBUtils.__Global.SetLength(ref IV, DESCrypto.BlockSize);
                    SBUtils.__Global.SBMove(__Global.KeyWrap_TripleDES_IV, 0, IV, 0, ArrayLength(__Global.KeyWrap_TripleDES_IV));
                    KeyMaterial.IV = IV;
                    DESCrypto.KeyMaterial = KeyMaterial;
                    int Len = ArrayLength(EncryptedWrappedKey);
                    SBUtils.__Global.SetLength(ref Buf2, Len);
                    DESCrypto.Decrypt(EncryptedWrappedKey, 0, Len, ref Buf2, 0, ref Len);

                    // Reverses Buf2 in place by swapping mirrored pairs; a 40-byte buffer needs 20
                    // swaps.
                    int Last = ArrayLength(Buf2);
                    for (int i_Renamed = 0; i_Renamed <= (ArrayLength(Buf2) >> 1) - 1; i_Renamed++)
                    {
                        Last--;
                        byte Tmp = Buf2[i_Renamed];
                        Buf2[i_Renamed] = Buf2[Last];
                        Buf2[Last] = Tmp;
                    }

                    Len = ArrayLength(Buf2) - DESCrypto.BlockSize;
                    SBUtils.__Global.SetLength(ref Buf, Len);
                    // Copies the first reversed block into the array returned by KeyMaterial.IV
                    // before the second decryption pass.
                    SBUtils.__Global.SBMove(Buf2, 0, KeyMaterial.IV, 0, DESCrypto.BlockSize);
                    DESCrypto.Decrypt(Buf2, DESCrypto.BlockSize, Len, ref Buf, 0, ref Len);
                }
                finally
                {
                    Object tempObject46 = DESCrypto;
                    SBUtils.__Global.FreeAndNil(ref tempObject46);
                    DESCrypto = (TEl3DESSymmetricCrypto)(tempObject46);
                    Object tempObject47 = KeyMaterial;
                    SBUtils.__Global.FreeAndNil(ref tempObject47);
                    KeyMaterial = (TElSymmetricKeyMaterial)(tempObject47);
                }

                // Drops the trailing 8 check bytes to get the key.
                SBUtils.__Global.SetLength(ref Result, ArrayLength(Buf) - 8);
                SBUtils.__Global.SBMove(Buf, 0, Result, 0, ArrayLength(Result));
                // IV is reused to hold the SHA-1 digest of the key. A mismatch in any of the first
                // 8 bytes throws 726037.
                IV = SBUtils.__Global.DigestToByteArray160(SBSHA.__Global.HashSHA1(Result));

                for (int i_Renamed = 0; i_Renamed <= 7; i_Renamed++)
                {
                    if (IV[i_Renamed] != Buf[ArrayLength(Result) + i_Renamed])
                    {
                        throw new SBXMLDefs.EElXMLDecryptionError(726037, "The encrypted data in Key Wrap is corrupted or Key Encryption Key (KEK) is incorrect.");
                    }
                }
            }
            finally
            {
                SBUtils.__Global.ReleaseArray(ref Buf);
                SBUtils.__Global.ReleaseArray(ref IV);
                SBUtils.__Global.ReleaseArray(ref Buf2);
            }
            return Result;
        }

        /// <summary>
        /// Method 0 goes to the Triple DES routine. Methods 1 to 7 each accept exactly one KEK
        /// length, checked below, and pass a matching algorithm constant to the inherited
        /// AESKeyWrapDecrypt. For example, method 2 with a 16-byte KEK throws 726028. Any other
        /// method throws 726033.
        /// </summary>
        protected byte[] KeyWrapDecrypt(byte[] EncryptedWrappedKey, byte[] KeyEncryptionKey, short AMethod)
        {
            TElXMLDecryptor anonymousThis43 = this;
            byte[] Result = null;
            if (AMethod == 0)
            {
                Result = anonymousThis43.TripleDESKeyWrapDecrypt(EncryptedWrappedKey, KeyEncryptionKey);
            }
            else if ((AMethod == 1) || (AMethod == 2) || (AMethod == 3) || (AMethod == 4) || (AMethod == 5) || (AMethod == 6) || (AMethod == 7))
            {
                var Code = 0;
                if ((ArrayLength(KeyEncryptionKey) == 16) && (AMethod == 1))
                    Code = 28677;
                else if ((ArrayLength(KeyEncryptionKey) == 24) && (AMethod == 2))
                    Code = 28678;
                else if ((ArrayLength(KeyEncryptionKey) == 32) && (AMethod == 3))
                    Code = 28679;
                else if ((ArrayLength(KeyEncryptionKey) == 16) && (AMethod == 4))
                    Code = 28697;
                else if ((ArrayLength(KeyEncryptionKey) == 24) && (AMethod == 5))
                    Code = 28698;
                else if ((ArrayLength(KeyEncryptionKey) == 32) && (AMethod == 6))
                    Code = 28699;
                else if ((ArrayLength(KeyEncryptionKey) == 16) && (AMethod == 7))
                    Code = 28704;
                else
                    throw new SBXMLDefs.EElXMLDecryptionError(726028, "The Key Wrap method is incorrect for the current Key Encryption Key (KEK).");
                Result = anonymousThis43.AESKeyWrapDecrypt(Code, EncryptedWrappedKey, KeyEncryptionKey);
            }
            else
                throw new SBXMLDefs.EElXMLDecryptionError(726033, "The Key Wrap method is incorrect.");
            return Result;
        }

        /// <summary>
        /// Method 0 decrypts with PKCS#1 v1.5 and any other value with OAEP; the OAEP hash and
        /// label were already set on RSAKey by InternalDecrypt. The first Decrypt call with Len 0
        /// returns the output size, and the second fills Res, which is then trimmed. Only the RSA
        /// crypto object is freed; RSAKey is not.
        /// </summary>
        protected byte[] KeyTransportDecrypt(byte[] EncryptedTransportedKey, TElRSAKeyMaterial RSAKey, short AMethod)
        {
            TElRSAPublicKeyCrypto RSA = new TElRSAPublicKeyCrypto(this.FCryptoProviderManager, null);
            int Len = 0;
            byte[] Res = null;
            try
            {
                RSA.KeyMaterial = RSAKey;
                RSA.InputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
                RSA.OutputEncoding = TSBPublicKeyCryptoEncoding.pkeBinary;
                if (AMethod == 0)
                    RSA.CryptoType = TSBRSAPublicKeyCryptoType.rsapktPKCS1;
                else
                    RSA.CryptoType = TSBRSAPublicKeyCryptoType.rsapktOAEP;
                Len = 0;
                RSA.Decrypt(EncryptedTransportedKey, 0, ArrayLength(EncryptedTransportedKey), ref Res, 0, ref Len);
                SBUtils.__Global.SetLength(ref Res, Len);
                RSA.Decrypt(EncryptedTransportedKey, 0, ArrayLength(EncryptedTransportedKey), ref Res, 0, ref Len);
                SBUtils.__Global.SetLength(ref Res, Len);
            }
            finally
            {
                Object tempObject41 = RSA;
                SBUtils.__Global.FreeAndNil(ref tempObject41);
                RSA = (TElRSAPublicKeyCrypto)(tempObject41);
            }
            return Res;
        }

        /// <summary>
        /// Frees key data this object owned, then adopts Value without taking ownership. The caller
        /// stays responsible for freeing Value.
        /// </summary>
        protected void SetKeyData(TElXMLKeyInfoData Value)
        {
            if (this.FOwnKeyData)
            {
                Object tempObject42 = this.FKeyData;
                SBUtils.__Global.FreeAndNil(ref tempObject42);
                this.FKeyData = (TElXMLKeyInfoData)(tempObject42);
            }
            this.FOwnKeyData = false;
            this.FKeyData = Value;
        }

        /// <summary>
        /// Starts with no results and with key data marked as not owned, so nothing is freed until
        /// this object creates key data itself.
        /// </summary>
        public TElXMLDecryptor(Component AOwner) : base(AOwner)
        {
            this.FDecryptedNode = null;
            this.FDecryptedNodeList = null;
            SBUtils.__Global.SetLength(ref this.FDecryptedData, 0);
            this.FOwnKeyData = false;
        }

        /// <summary>
        /// Creates the component with no owner.
        /// </summary>
        public TElXMLDecryptor() : this(null)
        {
        }

        /// <summary>
        /// Frees the decryption results and the key data only if this object owns it, releases the
        /// plaintext buffer, and then runs the base teardown.
        /// </summary>
        public override void Destroy()
        {
            TElXMLDecryptor anonymousThis28 = this;
            anonymousThis28.ClearData();
            if (this.FOwnKeyData)
            {
                Object tempObject43 = this.FKeyData;
                SBUtils.__Global.FreeAndNil(ref tempObject43);
                this.FKeyData = (TElXMLKeyInfoData)(tempObject43);
            }
            else
                this.FKeyData = null;
            SBUtils.__Global.ReleaseArray(ref this.FDecryptedData);
            base.Destroy();
        }

        /// <summary>
        /// Public entry point. It throws a licence error when the required package is not enabled,
        /// and otherwise returns InternalDecrypt's code.
        /// </summary>
        public int Decrypt(TElXMLDOMDocument OwnerDocument)
        {
            TElXMLDecryptor anonymousThis29 = this;
            SBUtils.__Global.CheckLicenseKey(2);
            if (!SBUtils.__Global.SwSPackageIncluded(4))
            {
                throw new SBUtils.EElLicenseError("Your SecureBlackbox license key doesn't enable the requested functionality. Please check if you have a license for the components that you are trying to use.");
            }

            if (1u - SBUtils.__Global.GetTimeLen() != 0)
            {
                SBXMLSec.__Global.TickCounter();
            }

            return anonymousThis29.InternalDecrypt(OwnerDocument);
        }

        /// <summary>
        /// The previous EncryptedData is freed before validation, so a failed Load leaves nothing
        /// loaded and a later Decrypt returns 34049. The EncryptedData element is located from
        /// Element by name within the XML Encryption namespace.
        /// </summary>
        public void Load(TElXMLDOMElement Element)
        {
            TElXMLDecryptor anonymousThis30 = this;
            Object tempObject44 = this.FEncryptedData;
            SBUtils.__Global.FreeAndNil(ref tempObject44);
            this.FEncryptedData = (TElXMLEncryptedData)(tempObject44);
            if (Element == null)
                throw new SBXMLDefs.EElXMLDecryptionError(725003, "No XML element available.");
            Element = SBXMLUtils.__Global.FindElementByName(Element, "EncryptedData", "http://www.w3.org/2001/04/xmlenc#");
            if (Element == null)
                throw new SBXMLDefs.EElXMLDecryptionError(725009, "Invalid XML element.");
            anonymousThis30.EncryptedData.LoadFromXML(Element);
            anonymousThis30.InternalLoad();
        }

        /// <summary>
        /// Uses the document's root element directly, with no search by name or namespace, then
        /// loads it in the same way as the element overload.
        /// </summary>
        public void Load(TElXMLDOMDocument Document)
        {
            TElXMLDecryptor anonymousThis31 = this;
            Object tempObject45 = this.FEncryptedData;
            SBUtils.__Global.FreeAndNil(ref tempObject45);
            this.FEncryptedData = (TElXMLEncryptedData)(tempObject45);
            if (Document == null)
                throw new SBXMLDefs.EElXMLDecryptionError(725002, "No XML document available.");
            TElXMLDOMElement Element = Document.DocumentElement;
            if (Element == null)
                throw new SBXMLDefs.EElXMLDecryptionError(725009, "Invalid XML element.");
            anonymousThis31.EncryptedData.LoadFromXML(Element);
            anonymousThis31.InternalLoad();
        }

        /// <summary>
        /// The setter swaps the reference without freeing the old node. An assigned node is freed
        /// by the next decryption's ClearData or by Destroy.
        /// </summary>
        public TElXMLDOMNode DecryptedNode
        {
            get
            {
                return FDecryptedNode;
            }
            set
            {
                FDecryptedNode = value;
            }
        }

        /// <summary>
        /// Same ownership rule as DecryptedNode: an assigned list is freed by ClearData on the next
        /// decryption or by Destroy.
        /// </summary>
        public TElXMLDOMNodeList DecryptedNodeList
        {
            get
            {
                return FDecryptedNodeList;
            }
            set
            {
                FDecryptedNodeList = value;
            }
        }

        /// <summary>
        /// Plaintext bytes of the last decryption. Destroy releases them.
        /// </summary>
        public byte[] DecryptedData
        {
            get
            {
                return FDecryptedData;
            }
            set
            {
                FDecryptedData = value;
            }
        }

        /// <summary>
        /// 0 for Element, 1 for Content and 2 for any other DataType, as set by InternalLoad.
        /// </summary>
        public short EncryptedDataType
        {
            get
            {
                return FEncryptedDataType;
            }
        }

        /// <summary>
        /// Content cipher code from InternalLoad; AES sizes share one code, and so do GCM and
        /// Camellia sizes.
        /// </summary>
        public short EncryptionMethod
        {
            get
            {
                return FEncryptionMethod;
            }
        }

        /// <summary>
        /// True when an EncryptedKey was present at load time, which steers Decrypt toward
        /// unwrapping.
        /// </summary>
        public bool EncryptKey
        {
            get
            {
                return FEncryptKey;
            }
        }

        public String KeyName
        {
            get
            {
                return FKeyName;
            }
        }

        /// <summary>
        /// 0 for RSA transport and 1 for key wrap; it is set by InternalLoad only when EncryptKey
        /// is true.
        /// </summary>
        public short KeyEncryptionType
        {
            get
            {
                return FKeyEncryptionType;
            }
        }

        /// <summary>
        /// 0 for PKCS#1 v1.5 and 1 for OAEP; InternalLoad sets it only for the two RSA URIs.
        /// </summary>
        public short KeyTransportMethod
        {
            get
            {
                return FKeyTransportMethod;
            }
        }

        /// <summary>
        /// Wrap code from 0 to 7; InternalLoad sets it only for the key-wrap URIs.
        /// </summary>
        public short KeyWrapMethod
        {
            get
            {
                return FKeyWrapMethod;
            }
        }

        /// <summary>
        /// Set only for opaque data (type 2); otherwise it is reset to the empty XML string.
        /// </summary>
        public String MimeType
        {
            get
            {
                return FMIMEType;
            }
        }

        /// <summary>
        /// Values assigned here go through SetKeyData and are not owned. After Decrypt unwraps an
        /// EncryptedKey, the getter returns an owned symmetric key that holds the unwrapped bytes.
        /// </summary>
        public TElXMLKeyInfoData KeyData
        {
            get
            {
                return FKeyData;
            }
            set
            {
                TElXMLDecryptor anonymousThis32 = this;
                anonymousThis32.SetKeyData(value);
            }
        }
    }
}
