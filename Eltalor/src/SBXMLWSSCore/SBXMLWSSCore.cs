/*
 * Maps WS-Security header content to objects and back: a Security element, the Timestamp,
 * BinarySecurityToken and UsernameToken children it recognises, and a standalone Reference
 * element. Each class keeps its data on a DOM element, so an object needs an element, either
 * loaded or created under a parent, before its XML-backed members work.
 * TElXMLWSSESecurity.LoadFromXML walks its children, builds a token object for each recognised one
 * and owns those objects until Clear or Destroy frees them. BinarySecurityToken turns a single
 * certificate, a PKCS#7 signed-data bundle or a PKIPath sequence into base64 text, and turns that
 * text back into certificates in a storage. Each class has a MetaClass singleton that reports its
 * type and constructs instances through the same constructor overloads.
 */
using System;
using System.Collections;

namespace SBXMLWSSCore
{
    /// <summary>
    /// Timestamp token whose optional Created and Expires children are kept as separate date-time
    /// objects next to the token's own element.
    /// </summary>
    internal class TElXMLWSUTimestamp : TElXMLWSSEBaseToken
    {
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        /// <summary>
        /// Null until a Created child is loaded, explicitly created, or made on demand by
        /// SetCreatedUTC.
        /// </summary>
        protected internal TElXMLWSUDateTime FCreated;
        protected internal TElXMLWSUDateTime FExpires;

        /// <summary>
        /// Returns DateTime.MinValue when there is no Created child, so callers cannot tell an
        /// absent value from a stored minimum value.
        /// </summary>
        protected internal DateTime GetCreatedUTC()
        {
            return FCreated != null ? FCreated.ValueUTC : DateTime.MinValue;
        }

        protected internal DateTime GetExpiresUTC()
        {
            return FExpires != null ? FExpires.ValueUTC : DateTime.MinValue;
        }

        /// <summary>
        /// Creates the Created child on first use, so setting CreatedUTC on a fresh timestamp needs
        /// no separate CreateCreated call. That path needs XMLElement to be set already.
        /// </summary>
        protected internal void SetCreatedUTC(DateTime Value)
        {
            if (FCreated == null)
                CreateCreated();
            FCreated.ValueUTC = Value;
        }

        /// <summary>
        /// Same lazy creation as SetCreatedUTC, applied to the Expires child.
        /// </summary>
        protected internal void SetExpiresUTC(DateTime Value)
        {
            if (FExpires == null)
                CreateExpires();
            FExpires.ValueUTC = Value;
        }

        public TElXMLWSUTimestamp() : this("Timestamp")
        {
        }

        /// <summary>
        /// Sets only the namespace. No DOM element exists yet, so CreateCreated and CreateExpires
        /// cannot attach children until an element is assigned or loaded.
        /// </summary>
        public TElXMLWSUTimestamp(string AName) : base(AName)
        {
            FNamespaceURI = WsuNamespace;
        }

        public TElXMLWSUTimestamp(SBXMLCore.TElXMLDOMElement ParentElement) : this(ParentElement, "Timestamp")
        {
        }

        /// <summary>
        /// Builds the wsu:Timestamp element in the parent's document and appends it as the parent's
        /// last child. A null parent raises error 725003 before anything is created.
        /// </summary>
        public TElXMLWSUTimestamp(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : this(AName)
        {
            if (ParentElement == null)
                throw new EElXMLWSSError(725003, "No XML element available.");

            FXMLElement = ParentElement.OwnerDocument.CreateElementNS(FNamespaceURI, FName);
            ParentElement.AppendChild(FXMLElement);
        }

        /// <summary>
        /// Frees the date-time children before the base class tears down the element they belong
        /// to.
        /// </summary>
        public override void Destroy()
        {
            FreeDateTimes();
            base.Destroy();
        }

        /// <summary>
        /// The base state is cleared first, then both date-time objects are freed and set to null,
        /// so the UTC getters return DateTime.MinValue afterwards.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FreeDateTimes();
        }

        /// <summary>
        /// FreeAndNil takes an object by reference, so each field goes through an object local and
        /// the nulled result is cast back into the field.
        /// </summary>
        private void FreeDateTimes()
        {
            object created = FCreated;
            SBUtils.__Global.FreeAndNil(ref created);
            FCreated = (TElXMLWSUDateTime)created;

            object expires = FExpires;
            SBUtils.__Global.FreeAndNil(ref expires);
            FExpires = (TElXMLWSUDateTime)expires;
        }

        /// <summary>
        /// Only one Created child is allowed. A second call raises 729357 instead of appending a
        /// duplicate element.
        /// </summary>
        public void CreateCreated()
        {
            if (FCreated != null)
                throw new EElXMLWSSError(729357, "Timestamp element already contains a Created element");

            FCreated = new TElXMLWSUDateTime(XMLElement, "Created");
        }

        /// <summary>
        /// Same single-child rule as CreateCreated, with error 729358.
        /// </summary>
        public void CreateExpires()
        {
            if (FExpires != null)
                throw new EElXMLWSSError(729358, "Timestamp element already contains a Expires element");

            FExpires = new TElXMLWSUDateTime(XMLElement, "Expires");
        }

        /// <summary>
        /// Looks up Created and Expires only in the wsu namespace, so same-named children in other
        /// namespaces are ignored. A missing child leaves its field as it was.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            base.LoadFromXML(Element);

            SBXMLCore.TElXMLDOMElement child = SBXMLUtils.__Global.FindChildElement(Element, "Created", WsuNamespace, "");
            if (child != null)
            {
                FCreated = new TElXMLWSUDateTime("Created");
                FCreated.LoadFromXML(child);
            }

            child = SBXMLUtils.__Global.FindChildElement(Element, "Expires", WsuNamespace, "");
            if (child != null)
            {
                FExpires = new TElXMLWSUDateTime("Expires");
                FExpires.LoadFromXML(child);
            }
        }

        public TElXMLWSUDateTime Created
        {
            get { return FCreated; }
        }

        public DateTime CreatedUTC
        {
            get { return GetCreatedUTC(); }
            set { SetCreatedUTC(value); }
        }

        public TElXMLWSUDateTime Expires
        {
            get { return FExpires; }
        }

        public DateTime ExpiresUTC
        {
            get { return GetExpiresUTC(); }
            set { SetExpiresUTC(value); }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        /// <summary>
        /// Singleton type descriptor used through GetMetaClass. Its factory methods forward to the
        /// matching constructors, so a generic caller can build a timestamp without naming the
        /// class.
        /// </summary>
        public new class MetaClass : TElXMLWSSEBaseToken.MetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass();

            public MetaClass()
            {
            }

            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override Type ActualType
            {
                get { return typeof(TElXMLWSUTimestamp); }
            }

            /// <summary>
            /// Not an override. It is reachable only when the caller holds this concrete MetaClass
            /// type.
            /// </summary>
            public object @new()
            {
                return new TElXMLWSUTimestamp();
            }

            public override object @new(string AName)
            {
                return new TElXMLWSUTimestamp(AName);
            }

            public object @new(SBXMLCore.TElXMLDOMElement ParentElement)
            {
                return new TElXMLWSUTimestamp(ParentElement);
            }

            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                return new TElXMLWSUTimestamp(ParentElement, AName);
            }
        }
    }

    /// <summary>
    /// Binary security token whose payload is the base64 text content of its element. ValueType and
    /// EncodingType are attributes on that element, and together they decide TokenType.
    /// </summary>
    internal class TElXMLWSSEBinarySecurityToken : TElXMLWSSEBaseToken
    {
        private const string X509v1ValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v1";
        private const string X509v3ValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
        private const string PKCS7ValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#PKCS7";
        private const string PKIPathValueType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509PKIPathv1";
        private const string Base64BinaryEncoding = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";

        /// <summary>
        /// Decodes Data into Cert. Only X509v3 tokens (X509v1 or X509v3 value type) are accepted.
        /// When Data decodes to nothing, Cert is left untouched. The decoded buffer is released
        /// even if loading fails.
        /// </summary>
        protected internal void ExtractCertificate(SBX509.TElX509Certificate Cert)
        {
            if (TokenType != TSBXMLWSSETokenType.X509v3)
                throw new EElXMLWSSError(729352, "Invalid value type");

            byte[] buffer = SBXMLUtils.__Global.ConvertFromBase64String(Data);
            if (buffer != null && buffer.Length > 0)
            {
                try
                {
                    Cert.LoadFromBuffer(buffer, 0, buffer.Length);
                }
                finally
                {
                    SBUtils.__Global.ReleaseArray(ref buffer);
                }
            }
        }

        /// <summary>
        /// Adds the certificates from a PKCS#7 signed-data payload to CertStorage. Empty data, a
        /// load result other than 0, or any other content type adds nothing and raises no error.
        /// </summary>
        protected internal void ExtractCertificatesFromPKCS7(SBCustomCertStorage.TElCustomCertStorage CertStorage)
        {
            if (TokenType != TSBXMLWSSETokenType.PKCS7)
                throw new EElXMLWSSError(729352, "Invalid value type");

            byte[] buffer = SBXMLUtils.__Global.ConvertFromBase64String(Data);
            if (buffer == null || buffer.Length == 0)
                return;

            SBPKCS7.TElPKCS7Message message = new SBPKCS7.TElPKCS7Message();
            try
            {
                int result = message.LoadFromBuffer(buffer);
                if (result == 0 && message.ContentType == SBPKCS7.TSBPKCS7ContentType.ctSignedData)
                    message.SignedData.Certificates.ExportTo(CertStorage);
            }
            finally
            {
                object messageObject = message;
                SBUtils.__Global.FreeAndNil(ref messageObject);
                message = null;
                SBUtils.__Global.ReleaseArray(ref buffer);
            }
        }

        /// <summary>
        /// Reads a PKIPath payload: one ASN.1 SEQUENCE (tag 48, constructed) whose fields are
        /// encoded certificates. Any other top-level shape returns with nothing added.
        /// </summary>
        protected internal void ExtractCertificatesFromPKIPath(SBCustomCertStorage.TElCustomCertStorage CertStorage)
        {
            if (TokenType != TSBXMLWSSETokenType.X509PKIPathv1)
                throw new EElXMLWSSError(729352, "Invalid value type");

            byte[] buffer = SBXMLUtils.__Global.ConvertFromBase64String(Data);
            if (buffer == null || buffer.Length == 0)
                return;

            SBX509.TElX509Certificate cert = new SBX509.TElX509Certificate((SBUtils.TSBComponentBase)null);
            SBASN1Tree.TElASN1ConstrainedTag tag = SBASN1Tree.TElASN1ConstrainedTag.CreateInstance();
            try
            {
                int size = tag.LoadFromBufferSingle(buffer);
                if (size == -1 || tag.Count != 1 || !tag.GetField(0).CheckType(48, true))
                    return;

                SBASN1Tree.TElASN1ConstrainedTag sequence = (SBASN1Tree.TElASN1ConstrainedTag)tag.GetField(0);
                int count = sequence.Count;
                // Each field is encoded again into the shared buffer and loaded into the one
                // reused certificate object before it is added to the storage.
                for (int i = 0; i < count; i++)
                {
                    // Two-pass encoding. The first SaveToBuffer on an empty buffer with size 0
                    // only reports the needed size; the second fills the resized buffer.
                    size = 0;
                    try
                    {
                        SBUtils.__Global.SetLength(ref buffer, size);
                        sequence.GetField(i).SaveToBuffer(ref buffer, ref size);
                        SBUtils.__Global.SetLength(ref buffer, size);
                        sequence.GetField(i).SaveToBuffer(ref buffer, ref size);
                        cert.LoadFromBuffer(buffer);
                        CertStorage.Add(cert, true);
                    }
                    catch (Exception ex)
                    {
                        if (SBUtils.__Global.DefaultExceptionHandler(ex))
                            throw;
                    }
                }
            }
            finally
            {
                object tagObject = tag;
                SBUtils.__Global.FreeAndNil(ref tagObject);
                tag = null;
                object certObject = cert;
                SBUtils.__Global.FreeAndNil(ref certObject);
                cert = null;
                SBUtils.__Global.ReleaseArray(ref buffer);
            }
        }

        /// <summary>
        /// Writes every certificate in CertStorage, in storage order, as one DER SEQUENCE, then
        /// stores it as base64 Data with the PKIPath value type.
        /// </summary>
        protected internal void SetCertificatesToPKIPath(SBCustomCertStorage.TElCustomCertStorage CertStorage)
        {
            byte[] buffer = null;
            SBASN1Tree.TElASN1ConstrainedTag path = SBASN1Tree.TElASN1ConstrainedTag.CreateInstance();
            try
            {
                path.TagId = 48;
                int count = CertStorage.Count;
                for (int i = 0; i < count; i++)
                {
                    // With WriteHeader false, the simple tag emits its content bytes as they are.
                    // Each certificate's own DER encoding therefore becomes one element of the
                    // sequence instead of being wrapped in another tag.
                    SBASN1Tree.TElASN1SimpleTag certTag = (SBASN1Tree.TElASN1SimpleTag)path.GetField(path.AddField(false));
                    certTag.WriteHeader = false;
                    SBX509.TElX509Certificate cert = CertStorage[i];
                    SBUtils.__Global.SetLength(ref buffer, cert.CertificateSize);
                    // The buffer is resized to exactly CertificateSize bytes before the copy.
                    // CloneArray then gives each tag its own copy, because the same buffer is
                    // reused for the next certificate.
                    SBUtils.__Global.SBMove(cert.CertificateBinary, 0, buffer, 0, buffer != null ? buffer.Length : 0);
                    certTag.Content = SBUtils.__Global.CloneArray(buffer);
                }

                // Size query, then fill, then trim. For example, two certificates of 800 and 900
                // bytes give 1700 content bytes plus a 4-byte SEQUENCE header (30 82 06 A4), so
                // 1704 bytes.
                int size = 0;
                path.SaveToBuffer(ref buffer, ref size);
                SBUtils.__Global.SetLength(ref buffer, size);
                path.SaveToBuffer(ref buffer, ref size);
                SBUtils.__Global.SetLength(ref buffer, size);

                Data = SBXMLUtils.__Global.ConvertToBase64String(buffer);
                ValueType = PKIPathValueType;
                EncodingType = Base64BinaryEncoding;
            }
            finally
            {
                object pathObject = path;
                SBUtils.__Global.FreeAndNil(ref pathObject);
                path = null;
                SBUtils.__Global.ReleaseArray(ref buffer);
            }
        }

        /// <summary>
        /// The token text comes straight from the element, so a token built by name only raises
        /// 729347 until it has an element.
        /// </summary>
        protected internal string GetData()
        {
            if (FXMLElement == null)
                throw new EElXMLWSSError(729347, "Element is not loaded");

            return SBXMLUtils.__Global.GetTextFromXMLElement(FXMLElement);
        }

        protected internal string GetEncodingType()
        {
            if (FXMLElement == null)
                throw new EElXMLWSSError(729348, "BinarySecurityToken is not loaded");

            return FXMLElement["EncodingType"];
        }

        /// <summary>
        /// Maps the attribute pair to a token kind. X509v1 and X509v3 both map to X509v3, and any
        /// encoding other than Base64Binary gives Unknown. Reading the attributes raises 729348
        /// when no element is loaded.
        /// </summary>
        protected internal TSBXMLWSSETokenType GetTokenType()
        {
            string valueType = ValueType;
            string encodingType = EncodingType;
            try
            {
                if ((valueType == X509v1ValueType || valueType == X509v3ValueType) && encodingType == Base64BinaryEncoding)
                    return TSBXMLWSSETokenType.X509v3;
                else if (valueType == PKCS7ValueType && encodingType == Base64BinaryEncoding)
                    return TSBXMLWSSETokenType.PKCS7;
                else if (valueType == PKIPathValueType && encodingType == Base64BinaryEncoding)
                    return TSBXMLWSSETokenType.X509PKIPathv1;
                else
                    return TSBXMLWSSETokenType.Unknown;
            }
            finally
            {
                SBUtils.__Global.ReleaseString(ref valueType);
                SBUtils.__Global.ReleaseString(ref encodingType);
            }
        }

        protected internal string GetValueType()
        {
            if (FXMLElement == null)
                throw new EElXMLWSSError(729348, "BinarySecurityToken is not loaded");

            return FXMLElement["ValueType"];
        }

        /// <summary>
        /// Replaces the whole text content of the element with the given string.
        /// </summary>
        protected internal void SetData(string Value)
        {
            if (FXMLElement == null)
                throw new EElXMLWSSError(729347, "Element is not loaded");

            FXMLElement.TextContent = Value;
        }

        protected internal void SetEncodingType(string Value)
        {
            if (FXMLElement == null)
                throw new EElXMLWSSError(729348, "BinarySecurityToken is not loaded");

            FXMLElement["EncodingType"] = Value;
        }

        protected internal void SetValueType(string Value)
        {
            if (FXMLElement == null)
                throw new EElXMLWSSError(729348, "BinarySecurityToken is not loaded");

            FXMLElement["ValueType"] = Value;
        }

        public TElXMLWSSEBinarySecurityToken() : this("BinarySecurityToken")
        {
        }

        /// <summary>
        /// Leaves the element unset. Data, ValueType and EncodingType raise until the token is
        /// loaded or added through TElXMLWSSESecurity.AddToken.
        /// </summary>
        public TElXMLWSSEBinarySecurityToken(string AName) : base(AName)
        {
        }

        public TElXMLWSSEBinarySecurityToken(SBXMLCore.TElXMLDOMElement ParentElement) : this(ParentElement, "BinarySecurityToken")
        {
        }

        public TElXMLWSSEBinarySecurityToken(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement, AName)
        {
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void Clear()
        {
            base.Clear();
        }

        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            base.LoadFromXML(Element);
        }

        /// <summary>
        /// Dispatches on TokenType. Unknown tokens add nothing. For X509v3, a temporary certificate
        /// is filled, added to the storage and freed here whether or not the add succeeds.
        /// </summary>
        public void ExtractCertificates(SBCustomCertStorage.TElCustomCertStorage CertStorage)
        {
            TSBXMLWSSETokenType tokenType = TokenType;
            if (tokenType == TSBXMLWSSETokenType.X509v3)
            {
                SBX509.TElX509Certificate cert = new SBX509.TElX509Certificate((SBUtils.TSBComponentBase)null);
                try
                {
                    ExtractCertificate(cert);
                    CertStorage.Add(cert, true);
                }
                finally
                {
                    object certObject = cert;
                    SBUtils.__Global.FreeAndNil(ref certObject);
                    cert = null;
                }
            }
            else if (tokenType == TSBXMLWSSETokenType.PKCS7)
            {
                ExtractCertificatesFromPKCS7(CertStorage);
            }
            else if (tokenType == TSBXMLWSSETokenType.X509PKIPathv1)
            {
                ExtractCertificatesFromPKIPath(CertStorage);
            }
        }

        /// <summary>
        /// Stores one certificate as base64 of its CertificateSize bytes and marks the token as
        /// X509v3 with Base64Binary encoding.
        /// </summary>
        public void SetCertificate(SBX509.TElX509Certificate Cert)
        {
            byte[] buffer = null;
            SBUtils.__Global.SetLength(ref buffer, Cert.CertificateSize);
            SBUtils.__Global.SBMove(Cert.CertificateBinary, 0, buffer, 0, Cert.CertificateSize);
            Data = SBXMLUtils.__Global.ConvertToBase64String(buffer);
            SBUtils.__Global.ReleaseArray(ref buffer);
            ValueType = X509v3ValueType;
            EncodingType = Base64BinaryEncoding;
        }

        /// <summary>
        /// PKCS7 and PKIPath wrap the single certificate in a temporary memory storage so the
        /// multi-certificate writers can be reused. Every other kind, Unknown included, falls back
        /// to the single-certificate form.
        /// </summary>
        public void SetCertificate(SBX509.TElX509Certificate Cert, TSBXMLWSSETokenType TokenType)
        {
            if (TokenType == TSBXMLWSSETokenType.PKCS7 || TokenType == TSBXMLWSSETokenType.X509PKIPathv1)
            {
                SBCustomCertStorage.TElMemoryCertStorage storage = new SBCustomCertStorage.TElMemoryCertStorage((System.ComponentModel.Component)null);
                try
                {
                    storage.Add(Cert, false);
                    if (TokenType == TSBXMLWSSETokenType.PKCS7)
                        SetCertificates(storage);
                    else
                        SetCertificatesToPKIPath(storage);
                }
                finally
                {
                    object storageObject = storage;
                    SBUtils.__Global.FreeAndNil(ref storageObject);
                    storage = null;
                }
            }
            else
            {
                SetCertificate(Cert);
            }
        }

        /// <summary>
        /// Builds a certificates-only PKCS#7 signed-data structure whose inner content type is the
        /// data OID. It is encoded with the same size-then-fill pass and stored as base64 Data with
        /// the PKCS7 value type.
        /// </summary>
        public void SetCertificates(SBCustomCertStorage.TElCustomCertStorage CertStorage)
        {
            byte[] buffer = null;
            SBPKCS7.TElPKCS7Message message = new SBPKCS7.TElPKCS7Message();
            try
            {
                message.ContentType = SBPKCS7.TSBPKCS7ContentType.ctSignedData;
                CertStorage.ExportTo(message.SignedData.Certificates);
                message.SignedData.ContentType = (byte[])SBPKCS7.__Global.SB_OID_PKCS7_DATA;

                int size = 0;
                message.SaveToBuffer(ref buffer, ref size);
                SBUtils.__Global.SetLength(ref buffer, size);
                message.SaveToBuffer(ref buffer, ref size);
                SBUtils.__Global.SetLength(ref buffer, size);

                Data = SBXMLUtils.__Global.ConvertToBase64String(buffer);
                ValueType = PKCS7ValueType;
                EncodingType = Base64BinaryEncoding;
            }
            finally
            {
                object messageObject = message;
                SBUtils.__Global.FreeAndNil(ref messageObject);
                message = null;
                SBUtils.__Global.ReleaseArray(ref buffer);
            }
        }

        /// <summary>
        /// X509v3 takes only the first certificate, and an empty storage leaves the token
        /// unchanged. Any kind other than PKIPath or X509v3 is written as PKCS#7.
        /// </summary>
        public void SetCertificates(SBCustomCertStorage.TElCustomCertStorage CertStorage, TSBXMLWSSETokenType TokenType)
        {
            if (TokenType == TSBXMLWSSETokenType.X509PKIPathv1)
            {
                SetCertificatesToPKIPath(CertStorage);
            }
            else if (TokenType == TSBXMLWSSETokenType.X509v3)
            {
                if (CertStorage.Count > 0)
                    SetCertificate(CertStorage[0]);
            }
            else
            {
                SetCertificates(CertStorage);
            }
        }

        public string Data
        {
            get { return GetData(); }
            set { SetData(value); }
        }

        public string EncodingType
        {
            get { return GetEncodingType(); }
            set { SetEncodingType(value); }
        }

        public string ValueType
        {
            get { return GetValueType(); }
            set { SetValueType(value); }
        }

        public TSBXMLWSSETokenType TokenType
        {
            get { return GetTokenType(); }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        /// <summary>
        /// Singleton descriptor for BinarySecurityToken. Its factory methods mirror the four
        /// constructors.
        /// </summary>
        public new class MetaClass : TElXMLWSSEBaseToken.MetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass();

            public MetaClass()
            {
            }

            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override Type ActualType
            {
                get { return typeof(TElXMLWSSEBinarySecurityToken); }
            }

            public object @new()
            {
                return new TElXMLWSSEBinarySecurityToken();
            }

            public override object @new(string AName)
            {
                return new TElXMLWSSEBinarySecurityToken(AName);
            }

            public object @new(SBXMLCore.TElXMLDOMElement ParentElement)
            {
                return new TElXMLWSSEBinarySecurityToken(ParentElement);
            }

            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                return new TElXMLWSSEBinarySecurityToken(ParentElement, AName);
            }
        }
    }

    /// <summary>
    /// The wsse:Security header element together with the ordered list of token objects parsed from
    /// it or added to it.
    /// </summary>
    internal class TElXMLWSSESecurity : TElXMLWSSEElement
    {
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        private const string WsuNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        /// <summary>
        /// The SOAP header block this security element was loaded from or assigned to. It is only
        /// referenced: Clear and Destroy set it to null without freeing it.
        /// </summary>
        protected internal SBXMLSOAPCore.TElXMLSOAPHeaderBlock FHeaderBlock;
        /// <summary>
        /// Owns its tokens: ClearTokens frees each one. Order follows document order for loaded
        /// tokens and call order for added ones.
        /// </summary>
        protected internal ArrayList FTokens;

        /// <summary>
        /// Frees every token and nulls its slot before emptying the list, so no entry refers to a
        /// freed object.
        /// </summary>
        protected internal void ClearTokens()
        {
            for (int i = 0; i < FTokens.Count; i++)
            {
                (FTokens[i] as TElXMLWSSEBaseToken).Free();
                FTokens[i] = null;
            }
            FTokens.Clear();
        }

        /// <summary>
        /// Raises 724995 with the bad index for anything outside 0..Count-1. For example, Index 3
        /// with 3 tokens is rejected.
        /// </summary>
        protected internal TElXMLWSSEBaseToken GetToken(int Index)
        {
            if (Index < 0 || Index >= FTokens.Count)
                throw new EElXMLWSSError(724995, "Index out of bounds ({0}).", Index);

            return FTokens[Index] as TElXMLWSSEBaseToken;
        }

        protected internal int GetTokenCount()
        {
            return FTokens.Count;
        }

        public TElXMLWSSESecurity() : this("Security")
        {
        }

        public TElXMLWSSESecurity(string AName) : base(AName)
        {
            FTokens = new ArrayList();
        }

        public TElXMLWSSESecurity(SBXMLCore.TElXMLDOMElement ParentElement) : this(ParentElement, "Security")
        {
        }

        /// <summary>
        /// Declares the wsse prefix on the new element so that children created later can use it.
        /// </summary>
        public TElXMLWSSESecurity(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement, AName)
        {
            SBXMLUtils.__Global.AddPrefixes(FXMLElement, "wsse", WsseNamespace);
            FTokens = new ArrayList();
        }

        /// <summary>
        /// Frees the tokens, then the list, then drops the header block reference before the base
        /// class tears down the element.
        /// </summary>
        public override void Destroy()
        {
            ClearTokens();
            object tokens = FTokens;
            SBUtils.__Global.FreeAndNil(ref tokens);
            FTokens = (ArrayList)tokens;
            FHeaderBlock = null;
            base.Destroy();
        }

        public override void Clear()
        {
            base.Clear();
            ClearTokens();
            FHeaderBlock = null;
        }

        /// <summary>
        /// Parses element children only (DOM node type 1). A child becomes a token only for wsse
        /// UsernameToken, wsse BinarySecurityToken or wsu Timestamp; every other node is skipped.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            base.LoadFromXML(Element);

            SBXMLCore.TElXMLDOMNode node = FXMLElement.FirstChild;
            while (node != null)
            {
                if (node.NodeType == 1)
                {
                    TElXMLWSSEBaseToken token = null;
                    if (node.NamespaceURI == WsseNamespace)
                    {
                        if (node.LocalName == "UsernameToken")
                            token = new TElXMLWSSEUsernameToken();
                        else if (node.LocalName == "BinarySecurityToken")
                            token = new TElXMLWSSEBinarySecurityToken();
                    }
                    else if (node.NamespaceURI == WsuNamespace && node.LocalName == "Timestamp")
                    {
                        token = new TElXMLWSUTimestamp();
                    }

                    if (token != null)
                    {
                        // If a token fails to load, that token is freed and the exception
                        // propagates. Tokens parsed before it stay in FTokens.
                        try
                        {
                            token.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
                            FTokens.Add(token);
                        }
                        catch (Exception)
                        {
                            object tokenObject = token;
                            SBUtils.__Global.FreeAndNil(ref tokenObject);
                            token = null;
                            throw;
                        }
                    }
                }
                node = node.NextSibling;
            }
        }

        /// <summary>
        /// The header block is remembered only after its element has loaded without an exception.
        /// </summary>
        public void LoadFromHeaderBlock(SBXMLSOAPCore.TElXMLSOAPHeaderBlock AHeaderBlock)
        {
            if (AHeaderBlock == null)
                throw new EElXMLWSSError(729345, "No header block available.");

            LoadFromXML(AHeaderBlock.XMLElement);
            FHeaderBlock = AHeaderBlock;
        }

        /// <summary>
        /// The token must not have an element yet; one that already belongs to a document raises
        /// 729351. This security object's element must exist, because the new child is created in
        /// its owner document. Returns the token's zero-based index in the list.
        /// </summary>
        public int AddToken(TElXMLWSSEBaseToken AToken)
        {
            if (AToken.XMLElement != null)
                throw new EElXMLWSSError(729351, "Cannot add/move token element");

            AToken.XMLElement = FXMLElement.OwnerDocument.CreateElementNS(AToken.FNamespaceURI, AToken.FName);
            FXMLElement.AppendChild(AToken.XMLElement);
            return FTokens.Add(AToken);
        }

        public SBXMLSOAPCore.TElXMLSOAPHeaderBlock HeaderBlock
        {
            get { return FHeaderBlock; }
            set { FHeaderBlock = value; }
        }

        public int TokenCount
        {
            get { return GetTokenCount(); }
        }

        [System.Runtime.CompilerServices.IndexerName("Tokens")]
        public TElXMLWSSEBaseToken this[int Index]
        {
            get { return GetToken(Index); }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        public new class MetaClass : TElXMLWSSEElement.MetaClass
        {
            internal static readonly MetaClass fInstance = new MetaClass();

            public MetaClass()
            {
            }

            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            public override Type ActualType
            {
                get { return typeof(TElXMLWSSESecurity); }
            }

            public object @new()
            {
                return new TElXMLWSSESecurity();
            }

            public override object @new(string AName)
            {
                return new TElXMLWSSESecurity(AName);
            }

            public object @new(SBXMLCore.TElXMLDOMElement ParentElement)
            {
                return new TElXMLWSSESecurity(ParentElement);
            }

            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                return new TElXMLWSSESecurity(ParentElement, AName);
            }
        }
    }

    /// <summary>
    /// A wsse:Reference element holding the URI and ValueType attributes as plain strings, which
    /// can be loaded from or saved to a DOM element.
    /// </summary>
    internal class TElXMLWSSEReference : SBXMLCore.TElXMLCustomElement
    {
        private const string WsseNamespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        protected internal string FURI;
        protected internal string FValueType;

        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FURI);
            SBUtils.__Global.ReleaseString(ref FValueType);
            base.Destroy();
        }

        /// <summary>
        /// Resets both attributes to the shared empty XML string after the base state is cleared.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FURI = SBXMLDefs.__Global.EmptyXMLString;
            FValueType = SBXMLDefs.__Global.EmptyXMLString;
        }

        /// <summary>
        /// Clears first, so a null or mismatched element raises 725003 or 725009 only after the
        /// previous URI and ValueType have already been reset.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            Clear();
            if (Element == null)
                throw new EElXMLWSSError(725003, "No XML element available.");

            if (Element.LocalName != "Reference" || Element.NamespaceURI != WsseNamespace)
                throw new EElXMLWSSError(725009, "Invalid XML element.");

            FXMLElement = Element;
            FURI = FXMLElement["URI"];
            FValueType = FXMLElement["ValueType"];
        }

        /// <summary>
        /// Creates a new Reference element in Document and makes it the current element. Each
        /// attribute is written only when its string is non-empty, so an empty URI produces no URI
        /// attribute.
        /// </summary>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            if (Document == null)
                throw new EElXMLWSSError(725002, "No XML document available.");

            SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS(WsseNamespace, "Reference");
            FXMLElement = element;

            if (!string.IsNullOrEmpty(FURI))
                FXMLElement["URI"] = FURI;

            if (!string.IsNullOrEmpty(FValueType))
                FXMLElement["ValueType"] = FValueType;

            return element;
        }

        public string URI
        {
            get { return FURI; }
            set { FURI = value; }
        }

        public string ValueType
        {
            get { return FValueType; }
            set { FValueType = value; }
        }

        public TElXMLWSSEReference()
        {
        }
    }
}
