/*
 * Wraps WS-Security header elements in an XML DOM so that callers can read and edit them in place.
 * A shared base class ties each wrapper to one DOM element. It either checks an existing element
 * in LoadFromXML or creates a new child under a parent and appends it. Subclasses expose that
 * element's text and attributes as properties, and each throws its own "not loaded" error when no
 * element is bound. The username-token wrapper owns optional wrappers for its Username, Password,
 * Nonce and Created children: it fills them from existing children on load, creates them on
 * demand, and frees them on Clear and Destroy. Static helpers find or set the element's Id
 * attribute and map X.509 token kinds to token-profile URIs, and every wrapper type has a
 * singleton MetaClass that reports its type and builds instances.
 */
using System;

namespace SBXMLWSSCore
{
#region Unit WSSConstants
    /// <summary>
    /// Holds the shared constants, message texts and static helpers for reading the Id attribute
    /// and naming token types, which the wrapper classes call directly.
    /// </summary>
    internal class __Global
    {
        public const short wsrtNone = 0;
        public const short wsrtReference = 1;
        public const short wsrtKeyIdentifier = 2;
        public const short wsrtEmbeddedReference = 3;

        // Resource strings
        internal const string SWSSNoHeaderBlockAvailable = "No header block available.";
        /// <summary>
        /// These texts are the same messages the wrappers pass literally to EElXMLWSSError; for
        /// example, a token with no bound element throws code 729346 with "Token is not loaded".
        /// </summary>
        internal const string SWSSElementNotLoaded = "Element is not loaded";
        internal const string SWSSBinarySecurityTokenNotLoaded = "BinarySecurityToken is not loaded";
        internal const string SWSSPasswordNotLoaded = "Password is not loaded";
        internal const string SWSSNonceNotLoaded = "Nonce is not loaded";
        internal const string SWSSDateTimeNotLoaded = "DateTime is not loaded";
        internal const string SWSSTokenNotLoaded = "Token is not loaded";
        internal const string SWSSInvalidValueType = "Invalid value type";
        internal const string SWSSFailedToAddToken = "Cannot add/move token element";
        internal const string SWSSUsernameTokenUsernameElementExists = "UsernameToken element already contains a Username element";
        internal const string SWSSUsernameTokenPasswordElementExists = "UsernameToken element already contains a Password element";
        internal const string SWSSUsernameTokenNonceElementExists = "UsernameToken element already contains a Nonce element";
        internal const string SWSSUsernameTokenCreatedElementExists = "UsernameToken element already contains a Created element";
        internal const string SWSSTimestampCreatedElementExists = "Timestamp element already contains a Created element";
        internal const string SWSSTimestampExpiresElementExists = "Timestamp element already contains a Expires element";

        /// <summary>
        /// Returns the value of the first attribute that counts as an element Id, or an empty
        /// string when there is none. A null element throws code 725003 before any attribute is
        /// read.
        /// </summary>
        public static string WSUGetElementId(SBXMLCore.TElXMLDOMElement Element)
        {
            if (Element == null)
            {
                throw new EElXMLWSSError(725003, "No XML element available.");
            }
            var Result = "";
            // With no attributes, LastIndex is -1, the J <= LastIndex test fails, the loop is
            // skipped, and the empty Result is returned.
            var LastIndex = Element.Attributes.Count - 1;
            var J = 0;
            if (J <= LastIndex)
            {
                var EndIndex = LastIndex + 1;
                do
                {
                    var Node = Element.Attributes[J];
                    // A match needs three things: the node is an attribute, its local name is
                    // exactly "Id", "ID" or "id", and its namespace is the wsu utility namespace,
                    // no namespace, or the wsse secext namespace. So a plain unprefixed id="a1"
                    // matches, but "iD" or an Id in another namespace does not.
                    if (Node.NodeType == SBXMLCore.__Global.ntAttribute && ((Node.LocalName == "Id") || (Node.LocalName == "ID") || (Node.LocalName == "id")) && ((Node.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd") || SBStrUtils.__Global.StringIsEmpty(Node.NamespaceURI) || (Node.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")))
                    {
                        // The first match in attribute order wins. If an element has both
                        // wsu:Id="x" and Id="y", the answer depends on which attribute comes
                        // first.
                        Result = Node.NodeValue;
                        return Result;
                    }
                    J++;
                } while (!(J == EndIndex));
            }
            return Result;
        }

        /// <summary>
        /// Sets the element's Id. It overwrites the first attribute that WSUGetElementId would
        /// find, or adds a new wsu:Id when none matches, so a value set here is what a later
        /// WSUGetElementId call returns.
        /// </summary>
        public static void WSUSetElementId(SBXMLCore.TElXMLDOMElement Element, string Value)
        {
            if (Element == null)
            {
                throw new EElXMLWSSError(725003, "No XML element available.");
            }
            var LastIndex = Element.Attributes.Count - 1;
            var J = 0;
            if (J <= LastIndex)
            {
                var EndIndex = LastIndex + 1;
                do
                {
                    var Node = Element.Attributes[J];
                    // This uses the same matching rule as WSUGetElementId. Changing one without
                    // the other would let a later get read a different attribute than the one just
                    // written.
                    if (Node.NodeType == SBXMLCore.__Global.ntAttribute && ((Node.LocalName == "Id") || (Node.LocalName == "ID") || (Node.LocalName == "id")) && ((Node.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd") || SBStrUtils.__Global.StringIsEmpty(Node.NamespaceURI) || (Node.NamespaceURI == "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")))
                    {
                        // Only the value changes, so an existing attribute keeps its own name and
                        // namespace; for example, a plain ID="old" becomes ID="new" instead of
                        // gaining a wsu:Id.
                        Node.NodeValue = Value;
                        return;
                    }
                    J++;
                } while (!(J == EndIndex));
            }
            // Reached only when no attribute matched. The new attribute takes the wsu prefix in
            // the utility namespace, which the matching rule above accepts on the next lookup.
            Element.SetAttributeNS("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd", "wsu:Id", Value);
        }

        /// <summary>
        /// Maps the three X.509 token kinds to their token-profile value-type URIs. Any other enum
        /// value yields EmptyXMLString, so callers must check for an empty result instead of
        /// expecting an exception.
        /// </summary>
        public static string WSSETokenTypeToURI(TSBXMLWSSETokenType TokenType)
        {
            string Result;
            if (TokenType == TSBXMLWSSETokenType.tt509v3)
            {
                Result = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509v3";
            }
            else if (TokenType == TSBXMLWSSETokenType.ttPKCS7)
            {
                Result = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#PKCS7";
            }
            else if (TokenType == TSBXMLWSSETokenType.ttPKIPath)
            {
                Result = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-x509-token-profile-1.0#X509PKIPathv1";
            }
            else
            {
                Result = SBXMLDefs.__Global.EmptyXMLString;
            }
            return Result;
        }
    }

    /// <summary>
    /// An empty subclass, so the constants and helpers of __Global can also be reached through the
    /// name Unit.
    /// </summary>
    internal class Unit : __Global
    {
    }
#endregion

#region Unit WWSSExceptions
    /// <summary>
    /// The error type thrown by every wrapper in this file. Each constructor only forwards its
    /// error code, any supplementary code, the message or format string, and the format arguments
    /// to the SOAP error base, so formatting follows that base.
    /// </summary>
    internal class EElXMLWSSError : SBXMLSOAPCore.EElXMLSOAPError
    {
        public EElXMLWSSError(string AMessage)
            : base(AMessage)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessage)
            : base(AErrorCode,AMessage)
        {
        }

        public EElXMLWSSError(int AErrorCode, int ASupplErrorCode, string AMessage)
            : base(AErrorCode,ASupplErrorCode,AMessage)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessage, System.Exception InnerException)
            : base(AErrorCode,AMessage,InnerException)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessage, bool AInsertErrorCodeToMessage)
            : base(AErrorCode,AMessage,AInsertErrorCodeToMessage)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, string Param1)
            : base(AErrorCode,AMessageFormat,Param1)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, int Param1)
            : base(AErrorCode,AMessageFormat,Param1)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, string Param1, int Param2)
            : base(AErrorCode,AMessageFormat,Param1,Param2)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, int Param1, string Param2)
            : base(AErrorCode,AMessageFormat,Param1,Param2)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, int Param1, int Param2)
            : base(AErrorCode,AMessageFormat,Param1,Param2)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, string Param1, string Param2)
            : base(AErrorCode,AMessageFormat,Param1,Param2)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, string Param1, int Param2, int Param3)
            : base(AErrorCode,AMessageFormat,Param1,Param2,Param3)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3)
            : base(AErrorCode,AMessageFormat,Param1,Param2,Param3)
        {
        }

        public EElXMLWSSError(int AErrorCode, string AMessageFormat, int Param1, int Param2, int Param3, int Param4)
            : base(AErrorCode,AMessageFormat,Param1,Param2,Param3,Param4)
        {
        }

        public EElXMLWSSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1)
            : base(AErrorCode,ASupplErrorCode,AMessageFormat,Param1)
        {
        }

        public EElXMLWSSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1)
            : base(AErrorCode,ASupplErrorCode,AMessageFormat,Param1)
        {
        }

        public EElXMLWSSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, int Param2)
            : base(AErrorCode,ASupplErrorCode,AMessageFormat,Param1,Param2)
        {
        }

        public EElXMLWSSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, int Param1, string Param2)
            : base(AErrorCode,ASupplErrorCode,AMessageFormat,Param1,Param2)
        {
        }

        public EElXMLWSSError(int AErrorCode, int ASupplErrorCode, string AMessageFormat, string Param1, string Param2)
            : base(AErrorCode,ASupplErrorCode,AMessageFormat,Param1,Param2)
        {
        }
    }
#endregion

#region Unit WSSUsernameToken
    /// <summary>
    /// Abstract base for every wrapper here. It records the expected local name and namespace, and
    /// it binds FXMLElement either by checking an existing element in LoadFromXML or by creating a
    /// child under a parent. Until one of these happens, FXMLElement is null and the subclasses'
    /// accessors throw their "not loaded" errors.
    /// </summary>
    internal abstract class TElXMLWSSEElement : SBXMLCore.TElXMLCustomElement
    {
        /// <summary>
        /// The expected local name. LoadFromXML compares it against the element, and the parent
        /// constructor uses it as the name of the new element.
        /// </summary>
        protected internal string FName;
        /// <summary>
        /// The expected namespace, set to the wsse secext namespace by the constructors.
        /// TElXMLWSUDateTime replaces it with the wsu utility namespace.
        /// </summary>
        protected internal string FNamespaceURI;

        /// <summary>
        /// Chains to the name constructor with EmptyXMLString. A wrapper built this way has no
        /// name, so LoadFromXML accepts only an element whose local name equals that value.
        /// </summary>
        public TElXMLWSSEElement() : this(SBXMLDefs.__Global.EmptyXMLString)
        {
        }

        /// <summary>
        /// Creates an unbound wrapper. No DOM element is made until LoadFromXML is called.
        /// </summary>
        public TElXMLWSSEElement(string AName)
        {
            FName = AName;
            FNamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        }

        /// <summary>
        /// Always throws code 729093. A subclass constructor that chains here can never finish, so
        /// only the name and parent-plus-name constructors give usable objects.
        /// </summary>
        public TElXMLWSSEElement(SBXMLCore.TElXMLDOMElement ParentElement)
        {
            throw new EElXMLWSSError(729093, "This operation is not supported");
        }

        /// <summary>
        /// Creates a new element in the secext namespace with FName as its qualified name and
        /// appends it as the last child of ParentElement. The new wrapper is bound from the start.
        /// A null parent throws code 725003 before any field is set.
        /// </summary>
        public TElXMLWSSEElement(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
        {
            if (ParentElement == null)
            {
                throw new EElXMLWSSError(725003, "No XML element available.");
            }
            FName = AName;
            FNamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
            FXMLElement = ParentElement.OwnerDocument.CreateElementNS("http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", FName);
            ParentElement.AppendChild(FXMLElement);
        }

        /// <summary>
        /// Releases the two string fields before the base Destroy runs.
        /// </summary>
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FName);
            SBUtils.__Global.ReleaseString(ref FNamespaceURI);
            base.Destroy();
        }

        /// <summary>
        /// Binds the wrapper to an existing element after checking that its local name and
        /// namespace match FName and FNamespaceURI.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            // Clear runs before the null and name checks, so a failed load still leaves the
            // wrapper cleared. Subclasses that override Clear, such as the username token, drop
            // their child wrappers here too.
            Clear();
            if (Element == null)
            {
                throw new EElXMLWSSError(725003, "No XML element available.");
            }
            // For example, a wrapper named "Nonce" given a Nonce element in the utility namespace
            // throws 725009, because both the name and the namespace must match.
            if (Element.LocalName != FName || Element.NamespaceURI != FNamespaceURI)
            {
                throw new EElXMLWSSError(725009, "Invalid XML element.");
            }
            FXMLElement = Element;
        }

        /// <summary>
        /// Always throws code 729093. These wrappers work on the DOM element they hold, so output
        /// comes from that element's document, not from this method.
        /// </summary>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            throw new EElXMLWSSError(729093, "This operation is not supported");
        }
        public class MetaClass
        {
            /// <summary>
            /// One shared instance per MetaClass type. Each subclass declares its own fInstance
            /// with new, and GetMetaClass returns the instance that matches the runtime type.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public virtual System.Type ActualType
            {
                get
                {
                    return typeof(TElXMLWSSEElement);
                }
            }

            public object @new()
            {
                throw new Exception("abstract method");
            }
            public virtual object @new(string AName)
            {
                throw new Exception("abstract method");
            }
            public object @new(SBXMLCore.TElXMLDOMElement ParentElement)
            {
                throw new Exception("abstract method");
            }
            public virtual object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                throw new Exception("abstract method");
            }
        }
        /// <summary>
        /// Virtual, so a call through a base reference returns the MetaClass of the object's actual
        /// class. Each subclass overrides it to return its own nested singleton.
        /// </summary>
        public virtual MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
    }

    /// <summary>
    /// A token wrapper that adds an ID property backed by the element's Id attribute, using the
    /// shared helpers for both get and set.
    /// </summary>
    internal class TElXMLWSSEBaseToken : TElXMLWSSEElement
    {
        /// <summary>
        /// Throws 729346 when no element is bound. Otherwise it returns an empty string when the
        /// element has no matching Id attribute.
        /// </summary>
        protected internal string GetID()
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729346, "Token is not loaded");
            }
            return __Global.WSUGetElementId(FXMLElement);
        }

        /// <summary>
        /// Throws 729346 when no element is bound. Otherwise it either updates the existing Id
        /// attribute or adds wsu:Id.
        /// </summary>
        protected internal void SetID(string Value)
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729346, "Token is not loaded");
            }
            __Global.WSUSetElementId(FXMLElement, Value);
        }
        public string ID
        {
            get
            {
                return GetID();
            }
            set
            {
                SetID(value);
            }
        }

        /// <summary>
        /// Returns the nested MetaClass singleton of this class, which reports TElXMLWSSEBaseToken
        /// and builds base tokens.
        /// </summary>
        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public TElXMLWSSEBaseToken()
        {
        }

        public TElXMLWSSEBaseToken(string AName) : base(AName)
        {
        }

        public TElXMLWSSEBaseToken(SBXMLCore.TElXMLDOMElement ParentElement) : base(ParentElement)
        {
        }

        public TElXMLWSSEBaseToken(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement,AName)
        {
        }
        public new class MetaClass : TElXMLWSSEElement.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public static new MetaClass Instance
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
                    return typeof(TElXMLWSSEBaseToken);
                }
            }

            public override object @new(string AName)
            {
                {
                    return new TElXMLWSSEBaseToken(AName);
                }
            }
            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                {
                    return new TElXMLWSSEBaseToken(ParentElement,AName);
                }
            }

            public new object @new()
            {
                return new TElXMLWSSEBaseToken();
            }
        }
    }

    /// <summary>
    /// A wrapper whose value is the text content of its element. It is used directly for Username
    /// and as the base for Password and Nonce.
    /// </summary>
    internal class TElXMLWSSETextElement : TElXMLWSSEElement
    {
        /// <summary>
        /// Throws 729347 when unbound. Otherwise it reads the element's text through the shared XML
        /// text helper.
        /// </summary>
        protected internal string GetData()
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729347, "Element is not loaded");
            }
            return SBXMLUtils.__Global.GetTextFromXMLElement(FXMLElement);
        }

        /// <summary>
        /// Assigns TextContent on the bound element. A null value is passed straight to TextContent
        /// with no check here.
        /// </summary>
        protected internal void SetData(string Value)
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729347, "Element is not loaded");
            }
            FXMLElement.TextContent = Value;
        }
        public string Data
        {
            get
            {
                return GetData();
            }
            set
            {
                SetData(value);
            }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public TElXMLWSSETextElement()
        {
        }

        public TElXMLWSSETextElement(string AName) : base(AName)
        {
        }

        public TElXMLWSSETextElement(SBXMLCore.TElXMLDOMElement ParentElement) : base(ParentElement)
        {
        }

        public TElXMLWSSETextElement(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement,AName)
        {
        }
        public new class MetaClass : TElXMLWSSEElement.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public static new MetaClass Instance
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
                    return typeof(TElXMLWSSETextElement);
                }
            }

            public override object @new(string AName)
            {
                {
                    return new TElXMLWSSETextElement(AName);
                }
            }
            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                {
                    return new TElXMLWSSETextElement(ParentElement,AName);
                }
            }

            public new object @new()
            {
                return new TElXMLWSSETextElement();
            }
        }
    }

    /// <summary>
    /// A password wrapper: the text comes from TElXMLWSSETextElement, and the Type attribute is
    /// read and written through PasswordType.
    /// </summary>
    internal class TElXMLWSSEPassword : TElXMLWSSETextElement
    {
        protected internal string GetPasswordType()
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729349, "Password is not loaded");
            }
            // Reads the unqualified Type attribute through the element's string indexer. Every
            // accessor in this class throws 729349 when no element is bound.
            return FXMLElement["Type"];
        }

        protected internal void SetPasswordType(string Value)
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729349, "Password is not loaded");
            }
            // Writes the Type attribute through the indexer. Unlike
            // TElXMLWSUDateTime.SetValueType, an empty value is written as is and does not remove
            // the attribute.
            FXMLElement["Type"] = Value;
        }
        public string PasswordType
        {
            get
            {
                return GetPasswordType();
            }
            set
            {
                SetPasswordType(value);
            }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public TElXMLWSSEPassword()
        {
        }

        public TElXMLWSSEPassword(string AName) : base(AName)
        {
        }

        public TElXMLWSSEPassword(SBXMLCore.TElXMLDOMElement ParentElement) : base(ParentElement)
        {
        }

        public TElXMLWSSEPassword(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement,AName)
        {
        }
        public new class MetaClass : TElXMLWSSETextElement.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public static new MetaClass Instance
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
                    return typeof(TElXMLWSSEPassword);
                }
            }

            public override object @new(string AName)
            {
                {
                    return new TElXMLWSSEPassword(AName);
                }
            }
            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                {
                    return new TElXMLWSSEPassword(ParentElement,AName);
                }
            }

            public new object @new()
            {
                return new TElXMLWSSEPassword();
            }
        }
    }

    /// <summary>
    /// A nonce wrapper: the text comes from TElXMLWSSETextElement, and the EncodingType attribute
    /// is read and written through its property. Every accessor throws 729350 when no element is
    /// bound.
    /// </summary>
    internal class TElXMLWSSENonce : TElXMLWSSETextElement
    {
        protected internal string GetEncodingType()
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729350, "Nonce is not loaded");
            }
            return FXMLElement["EncodingType"];
        }

        protected internal void SetEncodingType(string Value)
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729350, "Nonce is not loaded");
            }
            // Writes the value through the indexer with no check for empty values, the same way
            // PasswordType does.
            FXMLElement["EncodingType"] = Value;
        }
        public string EncodingType
        {
            get
            {
                return GetEncodingType();
            }
            set
            {
                SetEncodingType(value);
            }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public TElXMLWSSENonce()
        {
        }

        public TElXMLWSSENonce(string AName) : base(AName)
        {
        }

        public TElXMLWSSENonce(SBXMLCore.TElXMLDOMElement ParentElement) : base(ParentElement)
        {
        }

        public TElXMLWSSENonce(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement,AName)
        {
        }
        public new class MetaClass : TElXMLWSSETextElement.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public static new MetaClass Instance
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
                    return typeof(TElXMLWSSENonce);
                }
            }

            public override object @new(string AName)
            {
                {
                    return new TElXMLWSSENonce(AName);
                }
            }
            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                {
                    return new TElXMLWSSENonce(ParentElement,AName);
                }
            }

            public new object @new()
            {
                return new TElXMLWSSENonce();
            }
        }
    }

    /// <summary>
    /// A timestamp wrapper for an element in the wsu utility namespace. Its text is exposed as a
    /// raw string (Value), as a DateTime (ValueUTC), and with an optional ValueType attribute.
    /// Every accessor that touches the element throws 729356 when none is bound.
    /// </summary>
    internal class TElXMLWSUDateTime : TElXMLWSSEElement
    {
        protected internal string GetValue()
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729356, "DateTime is not loaded");
            }
            return SBXMLUtils.__Global.GetTextFromXMLElement(FXMLElement);
        }

        protected internal string GetValueType()
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729356, "DateTime is not loaded");
            }
            return FXMLElement["ValueType"];
        }

        /// <summary>
        /// Parses the Value text with the XML date helper, so it throws "DateTime is not loaded"
        /// when unbound, just as Value does.
        /// </summary>
        protected internal System.DateTime GetValueUTC()
        {
            return SBXMLUtils.__Global.XMLStringToDateTime(Value);
        }

        protected internal void SetValue(string AValue)
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729356, "DateTime is not loaded");
            }
            FXMLElement.TextContent = AValue;
        }

        protected internal void SetValueType(string AValue)
        {
            if (FXMLElement == null)
            {
                throw new EElXMLWSSError(729356, "DateTime is not loaded");
            }
            // A null or empty value removes the ValueType attribute instead of writing an empty
            // one, so ValueType = "" deletes the attribute.
            if ((AValue != null ? AValue.Length : 0) > 0)
            {
                FXMLElement["ValueType"] = AValue;
            }
            else
            {
                FXMLElement.RemoveAttribute("ValueType");
            }
        }

        /// <summary>
        /// Writes the date through the XML date helper and then clears ValueType. Setting
        /// CreatedUTC therefore leaves a plain date text with no ValueType attribute, even if one
        /// was there before.
        /// </summary>
        protected internal void SetValueUTC(System.DateTime AValue)
        {
            Value = SBXMLUtils.__Global.DateTimeToXMLString(AValue);
            ValueType = "";
        }
        public TElXMLWSUDateTime() : this(SBXMLDefs.__Global.EmptyXMLString)
        {
        }

        /// <summary>
        /// Runs the base name constructor first, then replaces its secext namespace with the wsu
        /// utility namespace. LoadFromXML therefore expects the utility namespace for every date
        /// element.
        /// </summary>
        public TElXMLWSUDateTime(string AName) : base(AName)
        {
            FNamespaceURI = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
        }

        public TElXMLWSUDateTime(SBXMLCore.TElXMLDOMElement ParentElement) : base(ParentElement)
        {
            throw new EElXMLWSSError(729093, "This operation is not supported");
        }

        /// <summary>
        /// Chains to this(AName) instead of the base parent constructor, so the namespace is
        /// already the utility namespace when the element is created below. The base parent
        /// constructor would create the element in secext.
        /// </summary>
        public TElXMLWSUDateTime(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : this(AName)
        {
            if (ParentElement == null)
            {
                throw new EElXMLWSSError(725003, "No XML element available.");
            }
            // Creates the element in the utility namespace using FName as its qualified name, then
            // appends it as the last child of ParentElement.
            FXMLElement = ParentElement.OwnerDocument.CreateElementNS(FNamespaceURI, FName);
            ParentElement.AppendChild(FXMLElement);
        }
        public string Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        public string ValueType
        {
            get
            {
                return GetValueType();
            }
            set
            {
                SetValueType(value);
            }
        }

        public System.DateTime ValueUTC
        {
            get
            {
                return GetValueUTC();
            }
            set
            {
                SetValueUTC(value);
            }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public new class MetaClass : TElXMLWSSEElement.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public static new MetaClass Instance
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
                    return typeof(TElXMLWSUDateTime);
                }
            }

            public new object @new()
            {
                {
                    return new TElXMLWSUDateTime();
                }
            }
            public override object @new(string AName)
            {
                {
                    return new TElXMLWSUDateTime(AName);
                }
            }
            public new object @new(SBXMLCore.TElXMLDOMElement ParentElement)
            {
                {
                    return new TElXMLWSUDateTime(ParentElement);
                }
            }
            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                {
                    return new TElXMLWSUDateTime(ParentElement,AName);
                }
            }
        }
    }

    /// <summary>
    /// The username token wrapper. It keeps one optional wrapper each for Username, Password, Nonce
    /// and Created. These are filled by LoadFromXML from existing children or made on demand by the
    /// Create methods, and each stays null until one of these happens.
    /// </summary>
    internal class TElXMLWSSEUsernameToken : TElXMLWSSEBaseToken
    {
        /// <summary>
        /// Child wrappers owned by this token. They are freed in Clear and Destroy, and a non-null
        /// field blocks a second Create call for the same child.
        /// </summary>
        protected internal TElXMLWSSETextElement FUsername;
        protected internal TElXMLWSSEPassword FPassword;
        protected internal TElXMLWSSENonce FNonce;
        protected internal TElXMLWSUDateTime FCreated;

        /// <summary>
        /// With no Created child this returns DateTime.MinValue instead of throwing. When the child
        /// exists, its text is parsed.
        /// </summary>
        protected internal System.DateTime GetCreatedUTC()
        {
            return FCreated != null ? FCreated.ValueUTC : System.DateTime.MinValue;
        }

        /// <summary>
        /// Creates the Created child first if it is missing, so setting CreatedUTC on a bound token
        /// always adds a Created element.
        /// </summary>
        protected internal void SetCreatedUTC(System.DateTime Value)
        {
            if (FCreated == null)
            {
                CreateCreated();
            }
            FCreated.ValueUTC = Value;
        }
        /// <summary>
        /// The default name is "UsernameToken", which LoadFromXML requires together with the secext
        /// namespace.
        /// </summary>
        public TElXMLWSSEUsernameToken() : this("UsernameToken")
        {
        }

        public TElXMLWSSEUsernameToken(string AName) : base(AName)
        {
        }

        /// <summary>
        /// Creates a new UsernameToken element under the parent and binds to it. After this, the
        /// Create methods can add children to it.
        /// </summary>
        public TElXMLWSSEUsernameToken(SBXMLCore.TElXMLDOMElement ParentElement) : this(ParentElement,"UsernameToken")
        {
        }

        public TElXMLWSSEUsernameToken(SBXMLCore.TElXMLDOMElement ParentElement, string AName) : base(ParentElement,AName)
        {
        }

        /// <summary>
        /// Frees the child wrappers before the base Destroy releases the name fields.
        /// </summary>
        public override void Destroy()
        {
            // Each field is copied into an object variable, because a ref argument must match the
            // parameter's declared type exactly. The result is then cast back into the field.
            object tmp1 = FUsername;
            SBUtils.__Global.FreeAndNil(ref tmp1);
            FUsername = (TElXMLWSSETextElement)tmp1;
            object tmp2 = FPassword;
            SBUtils.__Global.FreeAndNil(ref tmp2);
            FPassword = (TElXMLWSSEPassword)tmp2;
            object tmp3 = FNonce;
            SBUtils.__Global.FreeAndNil(ref tmp3);
            FNonce = (TElXMLWSSENonce)tmp3;
            object tmp4 = FCreated;
            SBUtils.__Global.FreeAndNil(ref tmp4);
            FCreated = (TElXMLWSUDateTime)tmp4;
            base.Destroy();
        }

        /// <summary>
        /// Calls the base Clear first and then frees all four child wrappers and sets them to null.
        /// LoadFromXML calls this before it rebuilds the children, so wrappers from an earlier load
        /// do not survive a reload.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            object tmp1 = FUsername;
            SBUtils.__Global.FreeAndNil(ref tmp1);
            FUsername = (TElXMLWSSETextElement)tmp1;
            object tmp2 = FPassword;
            SBUtils.__Global.FreeAndNil(ref tmp2);
            FPassword = (TElXMLWSSEPassword)tmp2;
            object tmp3 = FNonce;
            SBUtils.__Global.FreeAndNil(ref tmp3);
            FNonce = (TElXMLWSSENonce)tmp3;
            object tmp4 = FCreated;
            SBUtils.__Global.FreeAndNil(ref tmp4);
            FCreated = (TElXMLWSUDateTime)tmp4;
        }

        /// <summary>
        /// Adds a new Username element under this token's element. A second call throws 729355
        /// because FUsername is already set; Clear or a new LoadFromXML resets it.
        /// </summary>
        public void CreateUsername()
        {
            if (FUsername != null)
            {
                throw new EElXMLWSSError(729355, "UsernameToken element already contains a Username element");
            }
            // XMLElement is passed as the parent. If it is null, the child constructor throws
            // 725003 and FUsername stays null.
            FUsername = new TElXMLWSSETextElement(XMLElement, "Username");
        }

        public void CreatePassword()
        {
            if (FPassword != null)
            {
                throw new EElXMLWSSError(729354, "UsernameToken element already contains a Password element");
            }
            // A second call throws 729354 while FPassword is set. The new element is appended
            // after any existing children, so the order of calls decides the element order.
            FPassword = new TElXMLWSSEPassword(XMLElement, "Password");
        }

        public void CreateNonce()
        {
            if (FNonce != null)
            {
                throw new EElXMLWSSError(729353, "UsernameToken element already contains a Nonce element");
            }
            // A second call throws 729353 while FNonce is set.
            FNonce = new TElXMLWSSENonce(XMLElement, "Nonce");
        }

        public void CreateCreated()
        {
            if (FCreated != null)
            {
                throw new EElXMLWSSError(729359, "UsernameToken element already contains a Created element");
            }
            // A second call throws 729359 while FCreated is set. The date wrapper creates Created
            // in the utility namespace, not in the token's secext namespace.
            FCreated = new TElXMLWSUDateTime(XMLElement, "Created");
        }

        /// <summary>
        /// Checks and binds the token element through the base class, then wraps each known child
        /// it finds. A missing child leaves its field null, so callers must check Username,
        /// Password, Nonce and Created for null.
        /// </summary>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            // The base LoadFromXML calls Clear through virtual dispatch, which reaches this
            // class's override. Old child wrappers are freed before new ones are built, and a
            // rejected element leaves all four fields null.
            base.LoadFromXML(Element);
            // Username, Password and Nonce are searched for in the secext namespace. A child with
            // the right name in another namespace is not found, and its field stays null.
            var Child = SBXMLUtils.__Global.FindChildElement(Element, "Username", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", "");
            if (Child != null)
            {
                FUsername = new TElXMLWSSETextElement("Username");
                FUsername.LoadFromXML(Child);
            }
            Child = SBXMLUtils.__Global.FindChildElement(Element, "Password", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", "");
            if (Child != null)
            {
                FPassword = new TElXMLWSSEPassword("Password");
                FPassword.LoadFromXML(Child);
            }
            Child = SBXMLUtils.__Global.FindChildElement(Element, "Nonce", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd", "");
            if (Child != null)
            {
                FNonce = new TElXMLWSSENonce("Nonce");
                FNonce.LoadFromXML(Child);
            }
            // Created is searched for in the utility namespace, which matches the namespace
            // TElXMLWSUDateTime expects when its own LoadFromXML runs.
            Child = SBXMLUtils.__Global.FindChildElement(Element, "Created", "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd", "");
            if (Child != null)
            {
                FCreated = new TElXMLWSUDateTime("Created");
                FCreated.LoadFromXML(Child);
            }
        }
        /// <summary>
        /// These properties return the owned wrapper or null. They never create a child; use the
        /// Create methods or CreatedUTC for that.
        /// </summary>
        public TElXMLWSSETextElement Username
        {
            get
            {
                return FUsername;
            }
        }

        public TElXMLWSSEPassword Password
        {
            get
            {
                return FPassword;
            }
        }

        public TElXMLWSSENonce Nonce
        {
            get
            {
                return FNonce;
            }
        }

        public TElXMLWSUDateTime Created
        {
            get
            {
                return FCreated;
            }
        }

        public System.DateTime CreatedUTC
        {
            get
            {
                return GetCreatedUTC();
            }
            set
            {
                SetCreatedUTC(value);
            }
        }

        public override TElXMLWSSEElement.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }
        public new class MetaClass : TElXMLWSSEBaseToken.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();
            public static new MetaClass Instance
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
                    return typeof(TElXMLWSSEUsernameToken);
                }
            }

            public new object @new()
            {
                {
                    return new TElXMLWSSEUsernameToken();
                }
            }
            public override object @new(string AName)
            {
                {
                    return new TElXMLWSSEUsernameToken(AName);
                }
            }
            public new object @new(SBXMLCore.TElXMLDOMElement ParentElement)
            {
                {
                    return new TElXMLWSSEUsernameToken(ParentElement);
                }
            }
            public override object @new(SBXMLCore.TElXMLDOMElement ParentElement, string AName)
            {
                {
                    return new TElXMLWSSEUsernameToken(ParentElement,AName);
                }
            }
        }
    }

#endregion

} // SBXMLWSSCore
