/*
 * Models TLS hello extensions as subclasses of TElCustomSSLExtension. Each subclass fixes or
 * checks its own extension type number and converts its typed settings to and from the raw
 * extension body through the GetExtensionData and SetExtensionData overrides. The TElSSLCertURL,
 * TElSSLTrustedCA and TElSSLOCSPStatusRequest holders carry per-item data for the list-based
 * extensions. Those extensions own their items: Add creates them, Remove and Clear free them, and
 * Destroy calls Clear before releasing the list itself. Each Assign accepts only its own class,
 * otherwise throwing EConvertError, and runs the base Assign before copying its own fields.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SBSSLCommon
{
    /// <summary>
    /// Keeps the requested certificate types as one byte per entry in FCertTypes, in order. Entries
    /// added through AddCertType are never duplicated.
    /// </summary>
    internal class TElCertificateTypeRequest : TElCustomSSLExtension
    {
        /// <summary>
        /// Byte values of TElSSLCertificateType; entry 0 is what GetBaseCertType reports.
        /// </summary>
        private byte[] FCertTypes;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SBSSLConstants.TElSSLCertificateType GetCertType(int Index)
        {
            // Index must be below GetCertTypesCount(); an index equal to or above it raises
            // EElSSLError.
            if (Index >= GetCertTypesCount())
            {
                throw new EElSSLError("Certificate type number out of index!");
            }
            return (SBSSLConstants.TElSSLCertificateType)FCertTypes[Index];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetCertType(int Index, SBSSLConstants.TElSSLCertificateType Value)
        {
            if (Index >= GetCertTypesCount())
            {
                throw new EElSSLError("Certificate type number out of index!");
            }
            FCertTypes[Index] = (byte)Value;
        }

        protected override int GetExtensionType()
        {
            int extensionType = base.GetExtensionType();
            // Only three type numbers are kept from the base; anything else is reported as 9.
            // Example: a base value of 5 is returned as 9, while 20 is returned unchanged.
            if (extensionType != 19 && extensionType != 20 && extensionType != 9)
            {
                extensionType = 9;
            }
            return extensionType;
        }

        protected override void SetExtensionData(byte[] Value)
        {
            // The base receives the raw body, and the clone here becomes the type list, one byte
            // per type, so later edits to the caller's array do not change it.
            base.SetExtensionData(Value);
            FCertTypes = SBUtils.__Global.CloneArray(Value);
        }

        protected override byte[] GetExtensionData()
        {
            // Returns a copy, so a caller that changes the serialized body cannot change
            // FCertTypes.
            return SBUtils.__Global.CloneArray(FCertTypes);
        }

        public TElCertificateTypeRequest()
        {
            // Starts with an empty list, so GetBaseCertType falls back to ctX509 until a type is
            // added.
            SBUtils.__Global.SetLength(ref FCertTypes, 0);
        }

        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FCertTypes);
            Clear();
            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElCertificateTypeRequest))
            {
                throw new SBUtils.EConvertError("Invalid object type");
            }
            base.Assign(Source);
            TElCertificateTypeRequest source = (TElCertificateTypeRequest)Source;
            // The length is taken from the source first, so the loop below can write every slot
            // through SetCertType without tripping its bounds check; existing entries are
            // overwritten, not appended to.
            SBUtils.__Global.SetLength(ref FCertTypes, source.GetCertTypesCount());
            int count = GetCertTypesCount();
            for (int i = 0; i < count; i++)
            {
                SetCertType(i, source[i]);
            }
        }

        public void AddCertType(SBSSLConstants.TElSSLCertificateType Value)
        {
            // A value already present is ignored, so adding the same type twice leaves one entry.
            if (CheckCertType(Value))
            {
                return;
            }
            // Grows the array by one and writes the new last slot; an empty list becomes length 1
            // with the value at index 0.
            SBUtils.__Global.SetLength(ref FCertTypes, GetCertTypesCount() + 1);
            FCertTypes[GetCertTypesCount() - 1] = (byte)Value;
        }

        public void DelCertType(SBSSLConstants.TElSSLCertificateType Value)
        {
            // Returning early when the value is absent means the search below always meets a match
            // before it reaches the end of the array.
            if (!CheckCertType(Value))
            {
                return;
            }
            int index = 0;
            while ((int)Value != FCertTypes[index] && index < GetCertTypesCount())
            {
                index++;
            }
            // Shifts the tail left over the match, then cuts the length by one. Example: in
            // [0,1,2], deleting 1 stops the search at index 1, shifting gives [0,2,2], and
            // truncation leaves [0,2].
            while (index < GetCertTypesCount() - 1)
            {
                FCertTypes[index] = FCertTypes[index + 1];
                index++;
            }
            SBUtils.__Global.SetLength(ref FCertTypes, GetCertTypesCount() - 1);
        }

        public int GetCertTypesCount()
        {
            // A null array counts as empty, so the count is 0 before any allocation.
            return FCertTypes != null ? FCertTypes.Length : 0;
        }

        public void ClearCertTypes()
        {
            SBUtils.__Global.SetLength(ref FCertTypes, 0);
        }

        public bool CheckCertType(SBSSLConstants.TElSSLCertificateType Value)
        {
            int count = GetCertTypesCount();
            int index = 0;
            // Linear scan: the result is true only when the loop stopped on a match before
            // reaching count, so an empty list gives false.
            while (index < count && FCertTypes[index] != (int)Value)
            {
                index++;
            }
            return index < count;
        }

        public SBSSLConstants.TElSSLCertificateType GetBaseCertType()
        {
            // A disabled extension or an empty list reports ctX509; otherwise the first listed
            // type is reported, however many follow.
            if (!Enabled || GetCertTypesCount() == 0)
            {
                return SBSSLConstants.TElSSLCertificateType.ctX509;
            }
            return (SBSSLConstants.TElSSLCertificateType)FCertTypes[0];
        }

        [IndexerName("CertTypes")]
        public SBSSLConstants.TElSSLCertificateType this[int Index]
        {
            get { return GetCertType(Index); }
            set { SetCertType(Index, value); }
        }
    }

    /// <summary>
    /// Carries no body. The type number is fixed at 23, incoming data is dropped, and the
    /// serialized body is zero-length.
    /// </summary>
    internal class TElExtendedMasterSecretExtension : TElCustomSSLExtension
    {
        /// <summary>
        /// The empty override keeps the type at the value returned by GetExtensionType.
        /// </summary>
        protected override void SetExtensionType(int Value)
        {
        }

        protected override int GetExtensionType()
        {
            return 23;
        }

        /// <summary>
        /// The body is ignored: nothing is stored and nothing is passed to the base.
        /// </summary>
        protected override void SetExtensionData(byte[] Value)
        {
        }

        protected override byte[] GetExtensionData()
        {
            byte[] data = null;
            SBUtils.__Global.SetLength(ref data, 0);
            return data;
        }

        public TElExtendedMasterSecretExtension()
        {
        }

        public override void Destroy()
        {
            Clear();
            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElExtendedMasterSecretExtension))
            {
                throw new SBUtils.EConvertError("Invalid object type");
            }
            base.Assign(Source);
        }
    }

    /// <summary>
    /// Holds one fragment-length choice and maps it to and from a single-byte body, where 1, 2, 3
    /// and 4 stand for fl512, fl1024, fl2048 and fl4096.
    /// </summary>
    internal class TElMaxFragmentLengthSSLExtension : TElCustomSSLExtension
    {
        /// <summary>
        /// Clear sets this to fl4096; flUnknown marks a body byte outside the known range.
        /// </summary>
        private TSBSSLFragmentLength FLength;

        protected override void SetExtensionType(int Value)
        {
        }

        protected override int GetExtensionType()
        {
            return 1;
        }

        protected override void SetExtensionData(byte[] Value)
        {
            base.SetExtensionData(Value);
            // A null or empty body leaves FLength unchanged. Only the first byte is read, and any
            // value outside 1 to 4 becomes flUnknown. Example: a body of {3} gives fl2048, and {9}
            // gives flUnknown.
            if (Value != null && Value.Length > 0)
            {
                switch (Value[0])
                {
                    case 1:
                        FLength = TSBSSLFragmentLength.fl512;
                        break;
                    case 2:
                        FLength = TSBSSLFragmentLength.fl1024;
                        break;
                    case 3:
                        FLength = TSBSSLFragmentLength.fl2048;
                        break;
                    case 4:
                        FLength = TSBSSLFragmentLength.fl4096;
                        break;
                    default:
                        FLength = TSBSSLFragmentLength.flUnknown;
                        break;
                }
            }
        }

        protected override byte[] GetExtensionData()
        {
            byte[] data = null;
            // flUnknown serializes as an empty body instead of a byte.
            if (FLength != TSBSSLFragmentLength.flUnknown)
            {
                SBUtils.__Global.SetLength(ref data, 1);
                switch (FLength)
                {
                    case TSBSSLFragmentLength.fl512:
                        data[0] = 1;
                        break;
                    case TSBSSLFragmentLength.fl1024:
                        data[0] = 2;
                        break;
                    case TSBSSLFragmentLength.fl2048:
                        data[0] = 3;
                        break;
                    case TSBSSLFragmentLength.fl4096:
                        data[0] = 4;
                        break;
                }
            }
            else
            {
                data = SBUtils.__Global.EmptyArray();
            }
            return data;
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElMaxFragmentLengthSSLExtension))
            {
                throw new SBUtils.EConvertError("Invalid object type");
            }
            base.Assign(Source);
            FLength = ((TElMaxFragmentLengthSSLExtension)Source).FLength;
        }

        public override void Clear()
        {
            base.Clear();
            // The reset runs after the base reset, so fl4096 is the value left by Clear.
            FLength = TSBSSLFragmentLength.fl4096;
        }

        public TSBSSLFragmentLength MaxLength
        {
            get { return FLength; }
            set { FLength = value; }
        }

        public TElMaxFragmentLengthSSLExtension()
        {
        }
    }

    /// <summary>
    /// One client certificate URL entry: the URL string, its hash bytes and a reference to key
    /// material.
    /// </summary>
    internal class TElSSLCertURL : SBUtils.TSBDisposableBase
    {
        internal string FURL;
        internal byte[] FHash;
        internal SBPublicKeyCrypto.TElPublicKeyMaterial FPrivateKey;

        internal void SetHash(byte[] Value)
        {
            // Stores a clone, so the caller's array can change afterwards without affecting this
            // entry; the Hash getter returns the stored array itself.
            FHash = SBUtils.__Global.CloneArray(Value);
        }

        public override void Destroy()
        {
            FURL = "";
            SBUtils.__Global.ReleaseArray(ref FHash);
            // Only the reference is dropped here, and TElClientCertURLsSSLExtension.Assign copies
            // this same reference into other entries.
            FPrivateKey = null;
            base.Destroy();
        }

        public string URL
        {
            get { return FURL; }
            set { FURL = value; }
        }

        public byte[] Hash
        {
            get { return FHash; }
            set { SetHash(value); }
        }

        public SBPublicKeyCrypto.TElPublicKeyMaterial PrivateKey
        {
            get { return FPrivateKey; }
            set { FPrivateKey = value; }
        }

        public TElSSLCertURL()
        {
        }
    }

    /// <summary>
    /// Keeps a list of TElSSLCertURL entries plus a chain type. Its body serializes as empty and
    /// incoming bodies go only to the base, so entries are filled through Add and the indexer.
    /// </summary>
    internal class TElClientCertURLsSSLExtension : TElCustomSSLExtension
    {
        private TSBCertChainType FChainType;
        /// <summary>
        /// Owns its TElSSLCertURL items; Remove and Clear free each item before taking it out of
        /// the list.
        /// </summary>
        private ArrayList FURLs;

        private int GetCount()
        {
            return FURLs.Count;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TElSSLCertURL GetURL(int Index)
        {
            // Only Add puts items into the private list, so the cast finds a TElSSLCertURL for any
            // valid index.
            return FURLs[Index] as TElSSLCertURL;
        }

        protected override void SetExtensionType(int Value)
        {
        }

        protected override int GetExtensionType()
        {
            return 2;
        }

        protected override void SetExtensionData(byte[] Value)
        {
            base.SetExtensionData(Value);
        }

        protected override byte[] GetExtensionData()
        {
            return SBUtils.__Global.EmptyArray();
        }

        public TElClientCertURLsSSLExtension()
        {
            FURLs = new ArrayList();
            // cctIndividualCerts is the chain type until it is set.
            FChainType = TSBCertChainType.cctIndividualCerts;
        }

        public override void Destroy()
        {
            // Clear must run first because it walks FURLs and frees each entry, which could not
            // happen after the list is released below.
            Clear();
            // FreeAndNil takes its argument by ref as object, so the list passes through a local
            // and the value written back is stored in FURLs.
            object urls = FURLs;
            SBUtils.__Global.FreeAndNil(ref urls);
            FURLs = (ArrayList)urls;
            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElClientCertURLsSSLExtension))
            {
                throw new SBUtils.EConvertError("Invalid object type");
            }
            base.Assign(Source);
            TElClientCertURLsSSLExtension source = (TElClientCertURLsSSLExtension)Source;
            FChainType = source.FChainType;
            int count = source.Count;
            for (int i = 0; i < count; i++)
            {
                // Each source entry gets a new entry from Add. The URL string and the key
                // reference are copied as they are, while Hash goes through SetHash and is cloned.
                int index = Add();
                this[index].FURL = source[i].FURL;
                this[index].Hash = source[i].Hash;
                this[index].FPrivateKey = source[i].FPrivateKey;
            }
        }

        public int Add()
        {
            // Returns the new item's index, which the caller uses with the indexer to fill in the
            // blank entry.
            return FURLs.Add(new TElSSLCertURL());
        }

        public void Remove(int Index)
        {
            (FURLs[Index] as TElSSLCertURL).Free();
            // The entry was freed just above; removing the slot afterwards shifts later entries
            // down by one index.
            FURLs.RemoveAt(Index);
        }

        public override void Clear()
        {
            base.Clear();
            // The base is reset first, then every entry is freed before the list is emptied.
            for (int i = 0; i < FURLs.Count; i++)
            {
                (FURLs[i] as TElSSLCertURL).Free();
            }
            FURLs.Clear();
        }

        public TSBCertChainType ChainType
        {
            get { return FChainType; }
            set { FChainType = value; }
        }

        [IndexerName("URLs")]
        public TElSSLCertURL this[int Index]
        {
            get { return GetURL(Index); }
        }

        public int Count
        {
            get { return GetCount(); }
        }
    }

    /// <summary>
    /// One trusted CA entry: an identifier kind, and either raw bytes in FValue or a distinguished
    /// name in FRDN, depending on that kind.
    /// </summary>
    internal class TElSSLTrustedCA : SBUtils.TSBDisposableBase
    {
        internal TSBCAIdentifierType FIdentifierType;
        internal byte[] FValue;
        internal SBRDN.TElRelativeDistinguishedName FRDN;

        internal void SetValue(byte[] Value)
        {
            FValue = SBUtils.__Global.CloneArray(Value);
        }

        public TElSSLTrustedCA()
        {
            // The RDN object exists from construction on and is owned by this entry; Destroy frees
            // it.
            FRDN = new SBRDN.TElRelativeDistinguishedName();
        }

        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FValue);
            object rdn = FRDN;
            SBUtils.__Global.FreeAndNil(ref rdn);
            FRDN = (SBRDN.TElRelativeDistinguishedName)rdn;
            base.Destroy();
        }

        public void Import(SBX509.TElX509Certificate Cert)
        {
            SBTypes.TMessageDigest160 digest;
            // Reads the certificate according to IdentifierType, so the type must be set before
            // calling. caitPreAgreed empties Value, and the two SHA-1 kinds fill Value with a
            // 20-byte digest of the key or of the whole certificate. caitX509Name copies the
            // subject name into RDN and leaves Value as it was.
            switch (IdentifierType)
            {
                case TSBCAIdentifierType.caitPreAgreed:
                    SBUtils.__Global.SetLength(ref FValue, 0);
                    break;
                case TSBCAIdentifierType.caitKeySHA1Hash:
                    // 20 bytes is the SHA-1 digest size, matching TMessageDigest160.
                    SBUtils.__Global.SetLength(ref FValue, 20);
                    digest = Cert.GetKeyHashSHA1();
                    SBUtils.__Global.SBMove(SBUtils.__Global.DigestToByteArray160(digest), 0, FValue, 0, 20);
                    break;
                case TSBCAIdentifierType.caitX509Name:
                    FRDN.Assign(Cert.SubjectRDN);
                    break;
                case TSBCAIdentifierType.caitCertSHA1Hash:
                    SBUtils.__Global.SetLength(ref FValue, 20);
                    digest = Cert.GetHashSHA1();
                    SBUtils.__Global.SBMove(SBUtils.__Global.DigestToByteArray160(digest), 0, FValue, 0, 20);
                    break;
            }
        }

        public TSBCAIdentifierType IdentifierType
        {
            get { return FIdentifierType; }
            set { FIdentifierType = value; }
        }

        public byte[] Value
        {
            get { return FValue; }
            set { SetValue(value); }
        }

        public SBRDN.TElRelativeDistinguishedName RDN
        {
            get { return FRDN; }
        }
    }

    /// <summary>
    /// Serializes the trusted-CA list on the client side. The body is a two-byte big-endian total
    /// length, then for each CA a kind byte followed by that kind's identifier bytes.
    /// </summary>
    internal class TElTrustedCAsSSLExtension : TElCustomSSLExtension
    {
        private ArrayList FTrustedCAs;

        private int GetCount()
        {
            return FTrustedCAs.Count;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TElSSLTrustedCA GetTrustedCA(int Index)
        {
            return FTrustedCAs[Index] as TElSSLTrustedCA;
        }

        protected override void SetExtensionType(int Value)
        {
        }

        protected override int GetExtensionType()
        {
            return 3;
        }

        protected override byte[] GetExtensionData()
        {
            byte[] result = null;
            byte[] identifier = null;
            byte[] buffer = null;
            try
            {
                // On the server side the body is empty.
                if (Server)
                {
                    result = SBUtils.__Global.EmptyArray();
                }
                else
                {
                    // The first two bytes are reserved for the total length, which is filled in
                    // after the loop.
                    SBUtils.__Global.SetLength(ref result, 2);
                    int count = Count;
                    for (int i = 0; i < count; i++)
                    {
                        byte kind;
                        switch (this[i].IdentifierType)
                        {
                            // Kind 0 has no identifier bytes; kinds 1 and 3 carry a clone of the
                            // stored Value, which is 20 bytes after Import.
                            case TSBCAIdentifierType.caitPreAgreed:
                                SBUtils.__Global.SetLength(ref identifier, 0);
                                kind = 0;
                                break;
                            case TSBCAIdentifierType.caitKeySHA1Hash:
                                identifier = SBUtils.__Global.CloneArray(this[i].Value);
                                kind = 1;
                                break;
                            case TSBCAIdentifierType.caitCertSHA1Hash:
                                identifier = SBUtils.__Global.CloneArray(this[i].Value);
                                kind = 3;
                                break;
                            case TSBCAIdentifierType.caitX509Name:
                                SBASN1Tree.TElASN1ConstrainedTag tag = SBASN1Tree.TElASN1ConstrainedTag.CreateInstance();
                                try
                                {
                                    this[i].RDN.SaveToTag(tag);
                                    // The first SaveToBuffer call starts with size 0 and is used
                                    // only for the size it reports; the buffer is then allocated
                                    // to that size and the tag is written for real.
                                    int size = 0;
                                    tag.SaveToBuffer(ref identifier, ref size);
                                    SBUtils.__Global.SetLength(ref identifier, size + 2);
                                    SBUtils.__Global.SetLength(ref buffer, size);
                                    tag.SaveToBuffer(ref buffer, ref size);
                                    SBUtils.__Global.SetLength(ref identifier, size + 2);
                                    // The encoded name gets its own two-byte big-endian length
                                    // prefix, so a 300-byte name is preceded by 0x01 0x2C.
                                    identifier[0] = (byte)(size >> 8 & 255);
                                    identifier[1] = (byte)(size & 255);
                                    SBUtils.__Global.SBMove(buffer, 0, identifier, 2, size);
                                }
                                finally
                                {
                                    // The tag is freed even when encoding throws.
                                    object tagObject = tag;
                                    SBUtils.__Global.FreeAndNil(ref tagObject);
                                }
                                kind = 2;
                                break;
                            default:
                                // Identifier types outside the four handled ones add nothing to
                                // the body.
                                continue;
                        }
                        // Appends one entry: the array grows by one kind byte plus the identifier
                        // length, the kind goes at the old end, and the identifier follows it.
                        int offset = result != null ? result.Length : 0;
                        int identifierLength = identifier != null ? identifier.Length : 0;
                        SBUtils.__Global.SetLength(ref result, offset + identifierLength + 1);
                        result[offset] = kind;
                        SBUtils.__Global.SBMove(identifier, 0, result, offset + 1, identifierLength);
                    }
                    // The length field excludes its own two bytes. Example: one caitKeySHA1Hash
                    // entry makes the array 2 + 1 + 20 = 23 bytes, so the field is 21, written as
                    // 0x00 0x15; with no entries it is 0x00 0x00.
                    int length = (result != null ? result.Length : 0) - 2;
                    result[0] = (byte)(length >> 8 & 255);
                    result[1] = (byte)(length & 255);
                }
            }
            finally
            {
                // The scratch arrays are released on every path, including exceptions.
                SBUtils.__Global.ReleaseArray(ref buffer);
                SBUtils.__Global.ReleaseArray(ref identifier);
            }
            return result;
        }

        public TElTrustedCAsSSLExtension()
        {
            FTrustedCAs = new ArrayList();
        }

        public override void Destroy()
        {
            // Clear must run before the list is released, because it frees each entry through the
            // list.
            Clear();
            object trustedCAs = FTrustedCAs;
            SBUtils.__Global.FreeAndNil(ref trustedCAs);
            FTrustedCAs = (ArrayList)trustedCAs;
            base.Destroy();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElTrustedCAsSSLExtension))
            {
                throw new SBUtils.EConvertError("Invalid object type");
            }
            base.Assign(Source);
            TElTrustedCAsSSLExtension source = (TElTrustedCAsSSLExtension)Source;
            int count = source.Count;
            for (int i = 0; i < count; i++)
            {
                // Each source CA becomes a new entry. Value is cloned through its setter, and the
                // RDN is copied with Assign into the RDN object the new entry already owns.
                int index = Add();
                this[index].FIdentifierType = source[i].FIdentifierType;
                this[index].Value = source[i].Value;
                this[index].FRDN.Assign(source[i].FRDN);
            }
        }

        public int Add()
        {
            return FTrustedCAs.Add(new TElSSLTrustedCA());
        }

        public void Remove(int Index)
        {
            (FTrustedCAs[Index] as TElSSLTrustedCA).Free();
            FTrustedCAs.RemoveAt(Index);
        }

        public override void Clear()
        {
            // Entries are freed before the list is emptied and before the base reset.
            for (int i = 0; i < FTrustedCAs.Count; i++)
            {
                (FTrustedCAs[i] as TElSSLTrustedCA).Free();
            }
            FTrustedCAs.Clear();
            base.Clear();
        }

        [IndexerName("TrustedCAs")]
        public TElSSLTrustedCA this[int Index]
        {
            get { return GetTrustedCA(Index); }
        }

        public int Count
        {
            get { return GetCount(); }
        }
    }

    /// <summary>
    /// Fixed type 4 with an empty body; incoming bodies go only to the base, and the class has no
    /// settings of its own.
    /// </summary>
    internal class TElTruncatedHMACSSLExtension : TElCustomSSLExtension
    {
        protected override void SetExtensionType(int Value)
        {
        }

        protected override int GetExtensionType()
        {
            return 4;
        }

        protected override void SetExtensionData(byte[] Value)
        {
            base.SetExtensionData(Value);
        }

        protected override byte[] GetExtensionData()
        {
            return SBUtils.__Global.EmptyArray();
        }

        public override void Assign(TElCustomSSLExtension Source)
        {
            if (!(Source is TElTruncatedHMACSSLExtension))
            {
                throw new SBUtils.EConvertError("Invalid object type");
            }
            base.Assign(Source);
        }

        public TElTruncatedHMACSSLExtension()
        {
        }
    }

    /// <summary>
    /// Holds responder IDs as a list of byte arrays, plus one raw extensions block.
    /// </summary>
    internal class TElSSLOCSPStatusRequest : SBUtils.TSBDisposableBase
    {
        internal byte[] FExtensions;
        internal SBUtils.TElByteArrayList FResponderIDs;

        internal int GetResponderIDCount()
        {
            return FResponderIDs.Count;
        }

        internal void SetResponderIDCount(int Value)
        {
            // Resizing trims from the end or pads with empty arrays. Setting a count of 3 to 1
            // deletes the last two IDs, setting 1 to 3 adds two empty IDs, and an equal value does
            // nothing.
            if (Value < FResponderIDs.Count)
            {
                while (FResponderIDs.Count > Value)
                {
                    FResponderIDs.Delete(FResponderIDs.Count - 1);
                }
            }
            else if (Value > FResponderIDs.Count)
            {
                while (FResponderIDs.Count < Value)
                {
                    FResponderIDs.Add(SBUtils.__Global.EmptyArray());
                }
            }
        }

        internal void SetExtensions(byte[] Value)
        {
            FExtensions = SBUtils.__Global.CloneArray(Value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] GetResponderID(int Index)
        {
            // Returns the stored array itself, not a copy; SetResponderID stores a clone.
            return FResponderIDs[Index];
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetResponderID(int Index, byte[] Value)
        {
            FResponderIDs[Index] = SBUtils.__Global.CloneArray(Value);
        }

        public TElSSLOCSPStatusRequest()
        {
            FResponderIDs = new SBUtils.TElByteArrayList();
        }

        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FExtensions);
            object responderIDs = FResponderIDs;
            SBUtils.__Global.FreeAndNil(ref responderIDs);
            FResponderIDs = (SBUtils.TElByteArrayList)responderIDs;
            base.Destroy();
        }

        [IndexerName("ResponderIDs")]
        public byte[] this[int Index]
        {
            get { return GetResponderID(Index); }
            set { SetResponderID(Index, value); }
        }

        public int ResponderIDCount
        {
            get { return GetResponderIDCount(); }
            set { SetResponderIDCount(value); }
        }

        public byte[] Extensions
        {
            get { return FExtensions; }
            set { SetExtensions(value); }
        }
    }
}
