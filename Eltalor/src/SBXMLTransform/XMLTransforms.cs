/*
 * Models XML Signature transforms as objects that take bytes, one DOM node or a node list, and
 * leave their result in fields of the object. An abstract base holds the algorithm URI, a set of
 * tp codes and the per-run outputs. Three subclasses pass input on, turn Base64 text into bytes
 * (or the reverse in an older mode), or canonicalize XML into UTF-8 bytes. Every TransformData
 * overload drops the previous run's output through ClearData, directly or through the byte
 * overload, and returns a tp code naming which output field holds the result. Each class has a
 * nested MetaClass singleton that reports default and supported algorithm URIs and creates
 * instances, while LoadFromXML and SaveToXML map a transform to and from a Transform element with
 * an Algorithm attribute.
 */
using System;
using System.Linq;
using SBXMLDefs;
using SBXMLCore;
using SBXMLUtils;
using SBUtils;
using SBStrUtils;
using SBEncoding;

namespace SBXMLTransform {
    /// <summary>
    /// Base of the transforms. Each subclass here supplies the three TransformData overloads and
    /// overrides GetMetaClass, so that the constructor, LoadFromXML and the support checks see that
    /// subclass's own algorithm URIs.
    /// </summary>
    internal abstract class TElXMLTransform : TElXMLCustomElement
    {
        /// <summary>
        /// Input and output kind codes, powers of two; TransformData returns one of them, and some
        /// subclass constructors list them in FTransformProperties.
        /// </summary>
        protected internal const short tpBinaryData = 1;
        protected internal const short tpNode = 2;
        protected internal const short tpNodeList = 4;

        /// <summary>
        /// Canonicalization method codes held by TElXMLC14NTransform and handed to the canonical
        /// serializer; cmNone is refused by SetCanonicalizationMethod, and the New codes select the
        /// version 1.1 URIs.
        /// </summary>
        protected internal const short cmNone = 0;
        protected internal const short cmNoComments = 1;
        protected internal const short cmWithComments = 2;
        protected internal const short cmExclusive = 3;
        protected internal const short cmExclusiveWithComments = 4;
        protected internal const short cmMinimal = 5;
        protected internal const short cmNoCommentsNew = 6;
        protected internal const short cmWithCommentsNew = 7;

        /// <summary>
        /// DOM node type numbers as in the standard DOM nodeType values: element 1, text 3, CDATA
        /// section 4, comment 8.
        /// </summary>
        protected internal const int ntElement = 1;
        protected internal const int ntText = 3;
        protected internal const int ntCDATASection = 4;
        protected internal const int ntComment = 8;

        /// <summary>
        /// Read from and written to the Algorithm attribute; the constructor fills it from the meta
        /// class default.
        /// </summary>
        protected internal string FTransformAlgorithmURI;
        /// <summary>
        /// Set of tp codes chosen by each constructor; the base and the Base64 transform leave it
        /// empty.
        /// </summary>
        protected internal TElSet FTransformProperties;
        /// <summary>
        /// Outputs of the last TransformData call; the field that is filled matches the returned tp
        /// code. ClearData frees the node and node list, so the object owns whatever they hold.
        /// </summary>
        protected internal byte[] FTransformedData;
        protected internal TElXMLDOMNode FTransformedNode;
        protected internal TElXMLDOMNodeList FTransformedNodes;
        /// <summary>
        /// Reference context of the last node or node list run; ClearData resets these without
        /// freeing them.
        /// </summary>
        protected internal TElXMLDOMNode FReferenceNode;
        protected internal TElXMLDOMNode[] FReferenceNodes;
        /// <summary>
        /// Freed in Destroy after ClearData.
        /// </summary>
        protected internal TElXMLDOMDocument FLoadedDocument;
        public abstract short TransformData(byte[] Data);
        public abstract short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference);
        public abstract short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[] Reference);
        /// <summary>
        /// Resets all per-run output before each TransformData call. The algorithm URI and the
        /// property set stay, as they describe the transform and not one run.
        /// </summary>
        protected internal virtual void ClearData() {
            SBUtils.__Global.SetLength(ref FTransformedData, 0);
            // FreeAndNil takes its argument by ref, and a ref argument must have exactly the
            // parameter's type, so each field goes through an object local and the cast writes
            // back whatever FreeAndNil left there.
            object Obj = FTransformedNode;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FTransformedNode = (TElXMLDOMNode)Obj;
            Obj = FTransformedNodes;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FTransformedNodes = (TElXMLDOMNodeList)Obj;
            FReferenceNode = null;
            // An empty array rather than null, as in the constructor, so Length can be read
            // without a null check.
            FReferenceNodes = new TElXMLDOMNode[0];
        }
        /// <summary>
        /// Returns a new transform with the same settings and no run output; the base has nothing
        /// to copy and returns null.
        /// </summary>
        protected internal virtual TElXMLTransform Clone() {
            return null;
        }
        /// <summary>
        /// Tries to fold the settings of Transform into this object and returns true when they
        /// merged; the base never merges.
        /// </summary>
        protected internal virtual bool ConcatTransforms(TElXMLTransform Transform) {
            return false;
        }
        /// <summary>
        /// GetMetaClass is virtual and C# dispatches to the override even while the base
        /// constructor runs, so a TElXMLNullTransform starts with its null URI and a C14N transform
        /// with the canonicalization default before its own constructor body runs.
        /// </summary>
        public TElXMLTransform()
        : base(){
            FTransformAlgorithmURI = GetMetaClass().GetDefaultTransformAlgorithmURI();
            FTransformProperties = new TElSet(new object[0]);
            SBUtils.__Global.SetLength(ref FTransformedData, 0);
            FReferenceNodes = new TElXMLDOMNode[0];
            FTransformedNode = null;
            FTransformedNodes = null;
            FReferenceNode = null;
            FLoadedDocument = null;
        }
        /// <summary>
        /// Run output goes first through ClearData, then the loaded document is freed, then the
        /// base class tears down.
        /// </summary>
        public override void Destroy() {
            ClearData();
            object Obj = FLoadedDocument;
            SBUtils.__Global.FreeAndNil(ref Obj);
            FLoadedDocument = (TElXMLDOMDocument)Obj;
            base.Destroy();
        }
        /// <summary>
        /// Static calls bind to the class named in the call, so these base versions ask the base
        /// meta class and answer an empty URI and false; each subclass declares same-named statics
        /// that ask its own MetaClass.
        /// </summary>
        public static string GetDefaultTransformAlgorithmURI() {
            return TElXMLTransform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
        }
        public static bool IsTransformAlgorithmSupported(string Algorithm) {
            return TElXMLTransform.MetaClass.fInstance.IsTransformAlgorithmSupported(Algorithm);
        }
        /// <summary>
        /// Only the algorithm URI is reset here; run output is left to ClearData.
        /// </summary>
        public override void Clear() {
            base.Clear();
            FTransformAlgorithmURI = SBXMLDefs.__Global.EmptyXMLString;
        }
        /// <summary>
        /// Clear runs before the null check, so even a failed load leaves the URI emptied. The
        /// support check goes through the virtual GetMetaClass: on a TElXMLBase64Transform an
        /// Algorithm naming the null transform fails with 725508, after FXMLElement and the URI
        /// have already been stored.
        /// </summary>
        public override void LoadFromXML(TElXMLDOMElement Element) {
            this.Clear();
            if (Element == null) {
                throw new EElXMLTransformError(725003, "No XML element available.");
            }
            FXMLElement = Element;
            FTransformAlgorithmURI = Element["Algorithm"];
            if (!this.GetMetaClass().IsTransformAlgorithmSupported(FTransformAlgorithmURI)) {
                throw new EElXMLTransformError(725508, "Bad transform algorithm.");
            }
        }
        /// <summary>
        /// At this level only the Algorithm attribute is written and Formatter is not consulted;
        /// the C14N override appends its child and uses Formatter.
        /// </summary>
        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter) {
            if (Document == null) {
                throw new EElXMLTransformError(725002, "No XML document available.");
            }

            TElXMLDOMElement Result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Transform");
            FXMLElement = Result;
            Result["Algorithm"] = FTransformAlgorithmURI;
            return Result;
        }
        /// <summary>
        /// Overridden by each subclass to return its own MetaClass singleton.
        /// </summary>
        public virtual TElXMLTransform.MetaClass GetMetaClass() {
            return TElXMLTransform.MetaClass.fInstance;
        }
        public string TransformAlgorithmURI {
            get {
                return this.FTransformAlgorithmURI;
            }
            set {
                this.FTransformAlgorithmURI = value;
            }
        }
        public byte[] TransformedData {
            get {
                return this.FTransformedData;
            }
            set {
                this.FTransformedData = value;
            }
        }
        /// <summary>
        /// Assigning an output property replaces the field without freeing the old value, and the
        /// next ClearData frees the node or node list assigned here.
        /// </summary>
        public TElXMLDOMNode TransformedNode {
            get {
                return this.FTransformedNode;
            }
            set {
                this.FTransformedNode = value;
            }
        }
        public TElXMLDOMNodeList TransformedNodes {
            get {
                return this.FTransformedNodes;
            }
            set {
                this.FTransformedNodes = value;
            }
        }
        public TElXMLDOMNode ReferenceNode {
            get {
                return this.FReferenceNode;
            }
            set {
                this.FReferenceNode = value;
            }
        }
        public TElXMLDOMNode[] ReferenceNodes {
            get {
                return this.FReferenceNodes;
            }
            set {
                this.FReferenceNodes = value;
            }
        }
        public class MetaClass {
            internal static readonly TElXMLTransform.MetaClass fInstance;
            public MetaClass(){}
            public static TElXMLTransform.MetaClass Instance {
                get {
                    return fInstance;
                }
            }
            public virtual Type ActualType {
                get {
                    return typeof(TElXMLTransform);
                }
            }
            static MetaClass() {
                fInstance = new TElXMLTransform.MetaClass();
            }
            /// <summary>
            /// The base class is abstract, so its factory throws.
            /// </summary>
            public virtual object @new() {
                throw new Exception("abstract method");
            }
            public virtual string GetDefaultTransformAlgorithmURI() {
                return SBXMLDefs.__Global.EmptyXMLString;
            }
            public virtual bool IsTransformAlgorithmSupported(string Algorithm) {
                return false;
            }
        }
    }
    /// <summary>
    /// Passes its input on: bytes through CloneArray, a node through CloneNode with the deep flag
    /// set, and reference nodes as given. Its property set lists binary data and node input.
    /// </summary>
    internal class TElXMLNullTransform : TElXMLTransform
    {
        /// <summary>
        /// Copies only the URI; the new object has no run output.
        /// </summary>
        protected internal override TElXMLTransform Clone() {
            TElXMLTransform NewTransform = new TElXMLNullTransform();
            NewTransform.FTransformAlgorithmURI = FTransformAlgorithmURI;
            return NewTransform;
        }
        /// <summary>
        /// Merges only with another null transform.
        /// </summary>
        protected internal override bool ConcatTransforms(TElXMLTransform Transform) {
            return (Transform is TElXMLNullTransform);
        }
        public TElXMLNullTransform()
        : base(){
            FTransformProperties = new TElSet(new object[]{tpBinaryData, tpNode});
        }
        public static string GetDefaultTransformAlgorithmURI() {
            return TElXMLNullTransform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
        }
        public static bool IsTransformAlgorithmSupported(string Algorithm) {
            return TElXMLNullTransform.MetaClass.fInstance.IsTransformAlgorithmSupported(
                Algorithm);
        }
        /// <summary>
        /// Result is CloneArray of Data with no checks on Data itself.
        /// </summary>
        public override short TransformData(byte[] Data) {
            this.ClearData();
            short Result = tpBinaryData;
            FTransformedData = SBUtils.__Global.CloneArray(Data);
            return Result;
        }
        /// <summary>
        /// A null Node returns tpNode, with FTransformedNode left null by ClearData. Without a
        /// Reference, the parent of the original node, not of the clone, becomes the reference.
        /// </summary>
        public override short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference) {
            this.ClearData();
            short Result = tpNode;
            if (Node == null) {
                return Result;
            }
            FTransformedNode = Node.CloneNode(true);
            if (Reference != null) {
                FReferenceNode = Reference;
            } else {
                FReferenceNode = Node.ParentNode;
            }
            return Result;
        }
        /// <summary>
        /// A null or empty list returns tpNodeList with FTransformedNodes still null. Otherwise a
        /// new list is built on the first node's parent, and Reference entries are copied one by
        /// one into a fresh array, so later changes to the caller's array do not reach
        /// FReferenceNodes; a null or empty Reference leaves the empty array from ClearData.
        /// </summary>
        public override short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[]
             Reference) {
            this.ClearData();
            short Result = tpNodeList;
            if (Nodes == null || Nodes.Length <= 0) {
                return Result;
            }
            FTransformedNodes = new TElXMLDOMNodeList(Nodes[0].ParentNode, false);
            if (Reference != null && Reference.Length > 0) {
                FReferenceNodes = new TElXMLDOMNode[Reference.Length];
                for (int i = 0; i < Reference.Length; i++) {
                    FReferenceNodes[i] = Reference[i];
                }
            }
            return Result;
        }
        public override TElXMLTransform.MetaClass GetMetaClass() {
            return TElXMLNullTransform.MetaClass.fInstance;
        }
        public new class MetaClass : TElXMLTransform.MetaClass {
            internal static new readonly TElXMLNullTransform.MetaClass fInstance;
            public MetaClass(){}
            public new static TElXMLNullTransform.MetaClass Instance {
                get {
                    return fInstance;
                }
            }
            public override Type ActualType {
                get {
                    return typeof(TElXMLNullTransform);
                }
            }
            static MetaClass() {
                fInstance = new TElXMLNullTransform.MetaClass();
            }
            public override object @new() {
                return new TElXMLNullTransform();
            }
            public override string GetDefaultTransformAlgorithmURI() {
                return "http://www.w3.org/2000/09/xmldsig#null";
            }
            public override bool IsTransformAlgorithmSupported(string Algorithm) {
                return (Algorithm == "http://www.w3.org/2000/09/xmldsig#null");
            }
        }
    }
    /// <summary>
    /// FOldMode picks the direction: by default the text found in the input is Base64-decoded into
    /// bytes; in old mode nodes are serialized with cmNoComments and the bytes are Base64-encoded.
    /// Every path ends in the byte overload, so output is binary data.
    /// </summary>
    internal class TElXMLBase64Transform : TElXMLTransform
    {
        /// <summary>
        /// False decodes, true encodes; copied by Clone and set through OldMode.
        /// </summary>
        protected internal bool FOldMode;
        protected internal override TElXMLTransform Clone() {
            TElXMLTransform NewTansform = new TElXMLBase64Transform();
            NewTansform.FTransformAlgorithmURI = FTransformAlgorithmURI;
            (NewTansform as TElXMLBase64Transform).FOldMode = FOldMode;
            return NewTansform;
        }
        public TElXMLBase64Transform()
        : base(){
            FTransformProperties = new TElSet(new object[0]);
            FOldMode = false;
        }
        public static string GetDefaultTransformAlgorithmURI() {
            return TElXMLBase64Transform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
        }
        public static bool IsTransformAlgorithmSupported(string Algorithm) {
            return TElXMLBase64Transform.MetaClass.fInstance.IsTransformAlgorithmSupported(
                Algorithm);
        }
        /// <summary>
        /// Null or empty input gives tpBinaryData with empty output and no error.
        /// </summary>
        public override short TransformData(byte[] Data) {
            this.ClearData();
            short Result = tpBinaryData;
            if (Data == null || Data.Length <= 0) {
                SBUtils.__Global.SetLength(ref FTransformedData, 0);
                return Result;
            }

            // Each branch calls the codec twice: the first call starts with a length of 0 and its
            // result is ignored, the value it leaves in i sizes the buffer, and after the second
            // call i holds the count used to trim the array. Encoding fails on a false result,
            // decoding on any nonzero code, and both raise 725511.
            int i;
            if (FOldMode) {
                i = 0;
                SBEncoding.__Global.Base64Encode(Data, ref FTransformedData, ref i, false);
                SBUtils.__Global.SetLength(ref FTransformedData, i);
                if (!SBEncoding.__Global.Base64Encode(Data, ref FTransformedData, ref i, false)) {
                    throw new EElXMLTransformError(725511, "Transform from Base64 failed.");
                }
                SBUtils.__Global.SetLength(ref FTransformedData, i);
            }
            else {
                i = 0;
                SBEncoding.__Global.Base64Decode(Data, ref FTransformedData, ref i);
                SBUtils.__Global.SetLength(ref FTransformedData, i);
                if (SBEncoding.__Global.Base64Decode(Data, ref FTransformedData, ref i) != 0) {
                    throw new EElXMLTransformError(725511, "Transform from Base64 failed.");
                }
                SBUtils.__Global.SetLength(ref FTransformedData, i);
            }
            return Result;
        }
        /// <summary>
        /// In default mode the text comes from the node: an element's text through
        /// GetTextFromXMLElement, a text or CDATA node's Data, and null for any other node type,
        /// which the byte overload turns into empty output. Reference is used only in old mode,
        /// where the node is serialized first.
        /// </summary>
        public override short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference) {
            short Result;
            if (FOldMode) {
                Result = TransformData(__Global.TransformNodeToData(Node,
                    Reference, cmNoComments));
            }
            else if (Node is TElXMLDOMElement) {
                Result = TransformData(SBUtils.__Global.BytesOfString(SBXMLUtils.__Global.
                    GetTextFromXMLElement(Node as TElXMLDOMElement)));
            }
            else if ((Node.NodeType == ntText) || (Node.NodeType == ntCDATASection)) {
                Result = TransformData(SBUtils.__Global.BytesOfString((Node as
                    TElXMLDOMCharacterData).Data));
            }
            else {
                // The cast selects the byte overload; a bare null would match more than one
                // overload.
                Result = TransformData((byte[])null);
            }
            return Result;
        }
        /// <summary>
        /// Default mode joins, in list order, the text of each element and of each text or CDATA
        /// node, skips every other node type, and decodes the joined string once. For example an
        /// element with text "AB" followed by a text node "CD" yields "ABCD" before decoding, so a
        /// Base64 string split across nodes is rejoined first. Reference is not used on this path.
        /// </summary>
        public override short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[
            ] Reference) {
            short Result;
            if (FOldMode) {
                Result = TransformData(__Global.TransformNodesToData(Nodes,
                    Reference, cmNoComments, ""));
            }
            else {
                string TextToHash = "";
                try {
                    for (int i = 0; i < Nodes.Length; i++) {
                        if (Nodes[i] is TElXMLDOMElement) {
                            TextToHash += SBXMLUtils.__Global.GetTextFromXMLElement(Nodes
                                [i] as TElXMLDOMElement);
                        }
                        else if ((Nodes[i].NodeType == ntText) ||
                            (Nodes[i].NodeType == ntCDATASection)) {
                            TextToHash += (Nodes[i] as TElXMLDOMCharacterData).
                                Data;
                        }
                    }
                    Result = TransformData(SBUtils.__Global.BytesOfString(TextToHash));
                }
                finally {
                    // Runs even when decoding throws.
                    SBUtils.__Global.ReleaseString(ref TextToHash);
                }
            }
            return Result;
        }
        internal bool OldMode {
            get {
                return this.FOldMode;
            }
            set {
                this.FOldMode = value;
            }
        }
        public override TElXMLTransform.MetaClass GetMetaClass() {
            return TElXMLBase64Transform.MetaClass.fInstance;
        }
        public new class MetaClass : TElXMLTransform.MetaClass {
            internal static new readonly TElXMLBase64Transform.MetaClass fInstance;
            public MetaClass(){}
            public new static TElXMLBase64Transform.MetaClass Instance {
                get {
                    return fInstance;
                }
            }
            public override Type ActualType {
                get {
                    return typeof(TElXMLBase64Transform);
                }
            }
            static MetaClass() {
                fInstance = new TElXMLBase64Transform.MetaClass();
            }
            public override object @new() {
                return new TElXMLBase64Transform();
            }
            public override string GetDefaultTransformAlgorithmURI() {
                return "http://www.w3.org/2000/09/xmldsig#base64";
            }
            public override bool IsTransformAlgorithmSupported(string Algorithm) {
                return (Algorithm == "http://www.w3.org/2000/09/xmldsig#base64");
            }
        }
    }
    /// <summary>
    /// Canonicalizes XML into UTF-8 bytes by the cm method in FCanonicalizationMethod, which also
    /// fixes the algorithm URI. Exclusive methods carry an inclusive namespace prefix list, written
    /// as an InclusiveNamespaces child on save. Binary input is parsed first, and each run returns
    /// tpBinaryData.
    /// </summary>
    internal class TElXMLC14NTransform : TElXMLTransform
    {
        /// <summary>
        /// One of the cm codes; the property setter also rewrites the URI, while Clear and
        /// ConcatTransforms write this field directly.
        /// </summary>
        protected internal short FCanonicalizationMethod;
        /// <summary>
        /// Space-separated namespace prefixes; the setters keep it empty under non-exclusive
        /// methods.
        /// </summary>
        protected internal string FInclNSPrefixList;
        /// <summary>
        /// Prefix bound to the exclusive canonicalization namespace on the saved
        /// InclusiveNamespaces element; "ec" by default.
        /// </summary>
        protected internal string FExclCanonPrefix;
        protected internal override TElXMLTransform Clone() {
            TElXMLTransform NewTransform = new TElXMLC14NTransform();
            NewTransform.FTransformAlgorithmURI = FTransformAlgorithmURI;
            (NewTransform as TElXMLC14NTransform).FCanonicalizationMethod = FCanonicalizationMethod;
            (NewTransform as TElXMLC14NTransform).FInclNSPrefixList = FInclNSPrefixList;
            (NewTransform as TElXMLC14NTransform).FExclCanonPrefix = FExclCanonPrefix;
            return NewTransform;
        }
        /// <summary>
        /// Folds the canonicalization of Transform into this one and returns true when they merge.
        /// A Transform set to cmNoComments always merges and turns this one into cmNoComments with
        /// an empty list. Otherwise this object's method decides: cmNone takes the other's
        /// settings, cmNoComments or cmNoCommentsNew followed by the with-comments method of the
        /// same version becomes that method, and a with-comments method merges with itself. Every
        /// other pair returns false and leaves this object unchanged.
        /// </summary>
        protected internal override bool ConcatTransforms(TElXMLTransform Transform) {
            bool Result = false;
            if (!(Transform is TElXMLC14NTransform)) {
                return Result;
            }
            if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod == cmNoComments) {
                FCanonicalizationMethod = cmNoComments;
                FInclNSPrefixList = "";
                Result = true;
                return Result;
            }
            switch (FCanonicalizationMethod) {
                case cmNone:
                    FCanonicalizationMethod = (Transform as TElXMLC14NTransform).FCanonicalizationMethod;
                    FInclNSPrefixList = (Transform as TElXMLC14NTransform).FInclNSPrefixList;
                    Result = true;
                    break;
                case cmNoComments:
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod ==
                        cmWithComments) {
                        FCanonicalizationMethod = cmWithComments;
                        FInclNSPrefixList = "";
                        Result = true;
                    }
                    break;
                case cmWithComments:
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod ==
                        cmWithComments) {
                        FInclNSPrefixList = "";
                        Result = true;
                    }
                    break;
                case cmNoCommentsNew:
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod ==
                        cmWithCommentsNew) {
                        FCanonicalizationMethod = cmWithCommentsNew;
                        FInclNSPrefixList = "";
                        Result = true;
                    }
                    break;
                case cmWithCommentsNew:
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod ==
                        cmWithCommentsNew) {
                        FInclNSPrefixList = "";
                        Result = true;
                    }
                    break;
                // Two transforms of the same exclusive kind join their prefix lists.
                case cmExclusive:
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod ==
                        cmExclusive) {
                        Result = true;
                        string InclPrefix = (Transform as TElXMLC14NTransform).
                            FInclNSPrefixList;
                        if (InclPrefix != null && InclPrefix.Length > 0) {
                            // Example: lists "a" and "b" give "a b"; an empty list on Transform
                            // leaves this list as it was.
                            FInclNSPrefixList = FInclNSPrefixList + " " + (Transform as
                                TElXMLC14NTransform).FInclNSPrefixList;
                        }
                    }
                    break;
                case cmExclusiveWithComments:
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod ==
                        cmExclusiveWithComments) {
                        Result = true;
                        string InclPrefix = (Transform as TElXMLC14NTransform).
                            FInclNSPrefixList;
                        if (InclPrefix != null && InclPrefix.Length > 0) {
                            FInclNSPrefixList = FInclNSPrefixList + " " + (Transform as
                                TElXMLC14NTransform).FInclNSPrefixList;
                        }
                    }
                    break;
                case cmMinimal:
                    // cmMinimal merges with anything and keeps its own settings only when
                    // Transform is cmNone.
                    Result = true;
                    if ((Transform as TElXMLC14NTransform).FCanonicalizationMethod !=
                        cmNone) {
                        FCanonicalizationMethod = (Transform as TElXMLC14NTransform).
                            FCanonicalizationMethod;
                        FInclNSPrefixList = (Transform as TElXMLC14NTransform).FInclNSPrefixList;
                    }
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Rejects cmNone at once, empties the prefix list for non-exclusive methods, then sets the
        /// URI to the default version of the chosen family. For example cmWithCommentsNew picks
        /// xmlCanonicalizationWithComments_v1_1.DefaultVersion and empties the list, while
        /// cmExclusive keeps whatever list was there. A code outside the switch raises 725057.
        /// </summary>
        protected internal void SetCanonicalizationMethod(short Value) {
            TElXMLC14NTransform self = this;
            if (Value == cmNone) {
                throw new EElXMLTransformError(725057,
                    "Bad canonicalization method.");
            }
            FCanonicalizationMethod = Value;
            if ((self.CanonicalizationMethod != cmExclusive) &&
                (self.CanonicalizationMethod != cmExclusiveWithComments)) {
                FInclNSPrefixList = "";
            }
            switch (self.CanonicalizationMethod) {
                case cmNoComments:
                    FTransformAlgorithmURI = SBXMLDefs.__Global.xmlCanonicalization.
                        DefaultVersion;
                    break;
                case cmWithComments:
                    FTransformAlgorithmURI = SBXMLDefs.__Global.xmlCanonicalizationWithComments.
                        DefaultVersion;
                    break;
                case cmNoCommentsNew:
                    FTransformAlgorithmURI = SBXMLDefs.__Global.xmlCanonicalization_v1_1.
                        DefaultVersion;
                    break;
                case cmWithCommentsNew:
                    FTransformAlgorithmURI = SBXMLDefs.__Global.xmlCanonicalizationWithComments_v1_1.
                        DefaultVersion;
                    break;
                case cmExclusive:
                    FTransformAlgorithmURI = SBXMLDefs.__Global.xmlCanonicalizationExcl.
                        DefaultVersion;
                    break;
                case cmExclusiveWithComments:
                    FTransformAlgorithmURI = SBXMLDefs.__Global.xmlCanonicalizationExclWithComments.
                        DefaultVersion;
                    break;
                case cmMinimal:
                    FTransformAlgorithmURI = "http://www.w3.org/2000/09/xmldsig#minimal";
                    break;
                default:
                    throw new EElXMLTransformError(725057, "Bad canonicalization method.");
            }
        }
        /// <summary>
        /// Only exclusive methods accept a list, and any other method raises 724996 even for an
        /// empty value, so the method must be made exclusive before the list is assigned.
        /// </summary>
        protected internal void SetInclusiveNamespacesPrefixList(string Value) {
            TElXMLC14NTransform self = this;
            if (self.CanonicalizationMethod == cmExclusive ||
                self.CanonicalizationMethod == cmExclusiveWithComments) {
                FInclNSPrefixList = Value;
            }
            else {
                throw new EElXMLTransformError(724996,
                    "Canonicalization method doesn't support InclusiveNamespaces PrefixList.");
            }
        }
        /// <summary>
        /// SetCanonicalizationMethod replaces the URI set by the base constructor, and the list is
        /// then set to EmptyXMLString.
        /// </summary>
        public TElXMLC14NTransform()
        : base(){
            TElXMLC14NTransform self = this;
            FTransformProperties = new TElSet(new object[]{tpBinaryData, tpNode});
            self.SetCanonicalizationMethod(cmNoComments);
            FInclNSPrefixList = SBXMLDefs.__Global.EmptyXMLString;
            FExclCanonPrefix = "ec";
        }
        /// <summary>
        /// AMethod is checked by SetCanonicalizationMethod, so cmNone or an unknown code makes the
        /// constructor throw.
        /// </summary>
        public TElXMLC14NTransform(short AMethod)
        : base(){
            TElXMLC14NTransform self = this;
            FTransformProperties = new TElSet(new object[]{tpBinaryData, tpNode});
            self.SetCanonicalizationMethod(AMethod);
            FInclNSPrefixList = SBXMLDefs.__Global.EmptyXMLString;
            FExclCanonPrefix = "ec";
        }
        /// <summary>
        /// Both strings go through ReleaseString before the base teardown.
        /// </summary>
        public override void Destroy() {
            SBUtils.__Global.ReleaseString(ref FInclNSPrefixList);
            SBUtils.__Global.ReleaseString(ref FExclCanonPrefix);
            base.Destroy();
        }
        public static string GetDefaultTransformAlgorithmURI() {
            return TElXMLC14NTransform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
        }
        public static bool IsTransformAlgorithmSupported(string Algorithm) {
            return TElXMLC14NTransform.MetaClass.fInstance.IsTransformAlgorithmSupported(
                Algorithm);
        }
        /// <summary>
        /// The field is written directly, so the URI keeps the value base Clear gave it until
        /// LoadFromXML or the property setter writes one.
        /// </summary>
        public override void Clear() {
            base.Clear();
            FCanonicalizationMethod = cmNoComments;
            FInclNSPrefixList = SBXMLDefs.__Global.EmptyXMLString;
        }
        /// <summary>
        /// The base LoadFromXML is not called; the URI is matched against each canonicalization
        /// family in turn, and on a match the property setter rewrites FTransformAlgorithmURI to
        /// that family's DefaultVersion. Non-exclusive methods return at once, without storing
        /// FXMLElement or reading children, and cmMinimal is matched by exact string comparison.
        /// </summary>
        public override void LoadFromXML(TElXMLDOMElement Element) {
            TElXMLC14NTransform self = this;
            self.Clear();
            if (Element == null) {
                throw new EElXMLTransformError(725003, "No XML element available.");
            }

            FTransformAlgorithmURI = Element["Algorithm"];
            if (SBXMLDefs.__Global.xmlCanonicalization.IsEqual(FTransformAlgorithmURI)) {
                self.CanonicalizationMethod = cmNoComments;
                return;
            }
            if (SBXMLDefs.__Global.xmlCanonicalizationWithComments.IsEqual(
                FTransformAlgorithmURI)) {
                self.CanonicalizationMethod = cmWithComments;
                return;
            }
            if (SBXMLDefs.__Global.xmlCanonicalization_v1_1.IsEqual(FTransformAlgorithmURI)) {
                self.CanonicalizationMethod = cmNoCommentsNew;
                return;
            }
            if (SBXMLDefs.__Global.xmlCanonicalizationWithComments_v1_1.IsEqual(
                FTransformAlgorithmURI)) {
                self.CanonicalizationMethod = cmWithCommentsNew;
                return;
            }
            if ("http://www.w3.org/2000/09/xmldsig#minimal" == FTransformAlgorithmURI) {
                self.CanonicalizationMethod = cmMinimal;
                return;
            }
            if (SBXMLDefs.__Global.xmlCanonicalizationExcl.IsEqual(FTransformAlgorithmURI)) {
                self.CanonicalizationMethod = cmExclusive;
            }
            else if (SBXMLDefs.__Global.xmlCanonicalizationExclWithComments.IsEqual(
                FTransformAlgorithmURI)) {
                self.CanonicalizationMethod = cmExclusiveWithComments;
            }
            else {
                throw new EElXMLTransformError(725508, "Bad transform algorithm.");
            }

            // Only exclusive methods get here. An InclusiveNamespaces child in the exclusive
            // canonicalization namespace supplies the PrefixList, which the setter accepts because
            // the method is already exclusive, and a later one replaces an earlier one; text and
            // comment children are skipped, and any other child raises 725009.
            FXMLElement = Element;
            TElXMLDOMNode Child = Element.FirstChild;
            while (Child != null) {
                if ((Child.NodeType == ntElement) && (Child.LocalName == "InclusiveNamespaces" &&
                    Child.NamespaceURI == "http://www.w3.org/2001/10/xml-exc-c14n#")) {
                    self.InclusiveNamespacesPrefixList = (Child as TElXMLDOMElement)["PrefixList"];
                }
                else if ((Child.NodeType != ntText) && (Child.NodeType != ntComment)) {
                    throw new EElXMLTransformError(725009, "Invalid XML element.");
                }
                Child = Child.NextSibling;
            }
        }
        /// <summary>
        /// The base call checks Document and writes the Transform element with the current URI. The
        /// InclusiveNamespaces child is added only for exclusive methods with a non-empty list;
        /// AddPrefixes binds FExclCanonPrefix to its namespace, and a Formatter, when given, places
        /// it in place of a plain AppendChild.
        /// </summary>
        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document,
            TElXMLCustomFormatter Formatter) {
            TElXMLC14NTransform self = this;
            TElXMLDOMElement Result = base.SaveToXML(Document, Formatter);
            if (((self.CanonicalizationMethod == cmExclusive) ||
                (self.CanonicalizationMethod == cmExclusiveWithComments)) &&
                (self.InclusiveNamespacesPrefixList != null &&
                self.InclusiveNamespacesPrefixList.Length > 0)) {
                TElXMLDOMElement InclusiveNsEl = Document.CreateElementNS(
                    "http://www.w3.org/2001/10/xml-exc-c14n#", "InclusiveNamespaces");
                SBXMLUtils.__Global.AddPrefixes(InclusiveNsEl, FExclCanonPrefix,
                    "http://www.w3.org/2001/10/xml-exc-c14n#");
                InclusiveNsEl["PrefixList"] = self.InclusiveNamespacesPrefixList;
                if (Formatter != null) {
                    Formatter.AppendElement(Result, InclusiveNsEl);
                }
                else {
                    Result.AppendChild(InclusiveNsEl);
                }
            }
            return Result;
        }
        /// <summary>
        /// Parses Data into a temporary document and canonicalizes its document element with no
        /// reference. The document is freed in finally after the node overload has written
        /// FTransformedData, and the returned code still reaches the caller. A failure raises
        /// 725514 with the original message unless DefaultExceptionHandler returns true, in which
        /// case the original exception is rethrown.
        /// </summary>
        public override short TransformData(byte[] Data) {
            this.ClearData();
            try {
                TElXMLDOMDocument Document = __Global.LoadDocumentFromData(Data);
                try {
                    return TransformData(Document.DocumentElement, (TElXMLDOMNode)null);
                }
                finally {
                    object Obj = Document;
                    SBUtils.__Global.FreeAndNil(ref Obj);
                    Document = (TElXMLDOMDocument)Obj;
                }
            }
            catch (Exception E) {
                if (SBUtils.__Global.DefaultExceptionHandler(E)) {
                    throw;
                }
                throw new EElXMLTransformError(725514,
                    "Cann't apply {0} transform to binary data. ({1})", "C14N", E.Message);
            }
        }
        /// <summary>
        /// A null Node still returns tpBinaryData, with empty output. Inclusive methods pass
        /// Reference along when canonicalizing an element and canonicalize other nodes without it;
        /// exclusive methods pass the prefix list instead and do not use Reference. The canonical
        /// string is stored as UTF-8.
        /// </summary>
        public override short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference) {
            TElXMLC14NTransform self = this;
            this.ClearData();
            short Result = tpBinaryData;
            if (Node == null) {
                return Result;
            }
            string Xml;
            if ((self.CanonicalizationMethod != cmExclusive) &&
                (self.CanonicalizationMethod != cmExclusiveWithComments)) {
                if (Node is TElXMLDOMElement) {
                    Xml = (Node as TElXMLDOMElement).GetOuterXMLCanonical(self.
                        CanonicalizationMethod, Reference);
                }
                else {
                    Xml = Node.GetOuterXMLCanonical(self.CanonicalizationMethod);
                }
            }
            else {
                Xml = Node.GetOuterXMLCanonical(self.CanonicalizationMethod, self.
                    InclusiveNamespacesPrefixList);
            }
            try {
                FTransformedData = SBStrUtils.__Global.StrToUTF8(Xml);
            }
            finally {
                SBUtils.__Global.ReleaseString(ref Xml);
            }
            return Result;
        }
        /// <summary>
        /// A null list returns tpBinaryData with empty output; any other list, empty included, goes
        /// to TransformNodesToData with the method and the prefix list.
        /// </summary>
        public override short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[
            ] Reference) {
            TElXMLC14NTransform self = this;
            this.ClearData();
            short Result = tpBinaryData;
            if (Nodes == null) {
                return Result;
            }
            FTransformedData = __Global.TransformNodesToData(Nodes, Reference,
                self.CanonicalizationMethod, self.InclusiveNamespacesPrefixList);
            return Result;
        }
        /// <summary>
        /// The setter runs SetCanonicalizationMethod, so the URI and the prefix list follow each
        /// change.
        /// </summary>
        public short CanonicalizationMethod {
            get {
                return this.FCanonicalizationMethod;
            }
            set {
                TElXMLC14NTransform self = this;
                self.SetCanonicalizationMethod(value);
            }
        }
        public string ExclusiveCanonicalizationPrefix {
            get {
                return this.FExclCanonPrefix;
            }
            set {
                this.FExclCanonPrefix = value;
            }
        }
        /// <summary>
        /// Checked by SetInclusiveNamespacesPrefixList; set CanonicalizationMethod first.
        /// </summary>
        public string InclusiveNamespacesPrefixList {
            get {
                return this.FInclNSPrefixList;
            }
            set {
                TElXMLC14NTransform self = this;
                self.SetInclusiveNamespacesPrefixList(value);
            }
        }
        public override TElXMLTransform.MetaClass GetMetaClass() {
            return TElXMLC14NTransform.MetaClass.fInstance;
        }
        /// <summary>
        /// Recognises all six canonicalization families through IsEqual, plus the minimal URI by
        /// exact match; the default is xmlCanonicalization.DefaultVersion.
        /// </summary>
        public new class MetaClass : TElXMLTransform.MetaClass {
            internal static new readonly TElXMLC14NTransform.MetaClass fInstance;
            public MetaClass(){}
            public new static TElXMLC14NTransform.MetaClass Instance {
                get {
                    return fInstance;
                }
            }
            public override Type ActualType {
                get {
                    return typeof(TElXMLC14NTransform);
                }
            }
            static MetaClass() {
                fInstance = new TElXMLC14NTransform.MetaClass();
            }
            public override object @new() {
                return new TElXMLC14NTransform();
            }
            /// <summary>
            /// Non-virtual factory taking a method code; like the constructor it calls, it throws
            /// for cmNone or an unknown code.
            /// </summary>
            public object @new(short AMethod) {
                return new TElXMLC14NTransform(AMethod);
            }
            public override string GetDefaultTransformAlgorithmURI() {
                return SBXMLDefs.__Global.xmlCanonicalization.DefaultVersion;
            }
            public override bool IsTransformAlgorithmSupported(string Algorithm) {
                return SBXMLDefs.__Global.xmlCanonicalization.IsEqual(Algorithm) ||
                    SBXMLDefs.__Global.xmlCanonicalizationWithComments.IsEqual(Algorithm) ||
                    SBXMLDefs.__Global.xmlCanonicalization_v1_1.IsEqual(Algorithm) ||
                    SBXMLDefs.__Global.xmlCanonicalizationWithComments_v1_1.IsEqual(Algorithm) ||
                    SBXMLDefs.__Global.xmlCanonicalizationExcl.IsEqual(Algorithm) ||
                    SBXMLDefs.__Global.xmlCanonicalizationExclWithComments.IsEqual(Algorithm) ||
                    ("http://www.w3.org/2000/09/xmldsig#minimal" == Algorithm);
            }
        }
    }
}
