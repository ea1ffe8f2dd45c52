using SBXMLTransform;
using SBXMLSig;

namespace SBXMLTransform {
    
    
    /// <remarks/>
    internal class TElXMLTransformChain : SBXMLCore.TElXMLCustomElement {
        
        /// <remarks/>
        static TElXMLTransformChain() {
            SBXMLTransform.__Global.Initialize();
        }
        
        private const int ElementNodeType = 1;
        
        private const int TextNodeType = 3;
        
        private const int CommentNodeType = 8;
        
        protected string FNamespaceURI;
        
        protected System.Collections.ArrayList FTransforms;
        
        /// <summary>
        /// Builds a new chain in which runs of canonicalization transforms are merged into one.
        /// Transforms whose property set holds flag 2 close a run, and so does the last transform.
        /// The caller owns the result and must free it; the chain itself is never changed.
        /// </summary>
        protected TElXMLTransformChain OptimizeTransformChain() {
            TElXMLTransformChain _Result = new TElXMLTransformChain("");

            TElXMLC14NTransform N = null;
            int Start = 0;

            int I = FTransforms.Count - 1;
            for (int i = 0; i <= I; i = i + 1) {
                if (SBUtils.TElSet.op_In(((short)(2)), ((TElXMLTransform)(this.FTransforms[i])).FTransformProperties) 
                    || (i >= (this.FTransforms.Count - 1))) {
                    N = new TElXMLC14NTransform();

                    // Process accumulated transforms.
                    bool Concat = false;
                    // When the current transform carries flag 2 it belongs to the run being
                    // flushed, so the inner loop reaches i. Otherwise only the pending ones up to
                    // i - 1 are flushed here, and the last transform is handled on its own below.
                    int J = SBUtils.TElSet.op_In(((short)(2)), ((TElXMLTransform)(this.FTransforms[i])).FTransformProperties) ? i : (i - 1);

                    for (int j = Start; j <= J; j = j + 1) {
                        TElXMLTransform tr = ((TElXMLTransform)(this.FTransforms[j]));

                        if ((tr is TElXMLC14NTransform)) {
                            // Each canonicalization transform that can be folded into N goes into
                            // N. One that cannot be folded is cloned into the result in place, so
                            // its order relative to the other transforms is kept.
                            if (N.ConcatTransforms(tr)) {
                                Concat = true;
                            } else {
                                _Result.Add(tr.Clone());
                            }
                        } else {
                            // Start is reused here as the count of the result so far, so it names
                            // the slot a flag-1 transform may fold into. It is set back to i + 1
                            // once the run ends.
                            Start = _Result.Count;

                            // A null transform is dropped. A transform with flag 1 is merged into
                            // the previous result entry when that entry accepts it. In every other
                            // case a clone is appended. The Start > 0 test keeps Start - 1 from
                            // reading before the first entry.
                            if (!((tr is TElXMLNullTransform))
                                && (!(SBUtils.TElSet.op_In(((short)(1)), tr.FTransformProperties) 
                                && (Start > 0)) 
                                || !((TElXMLTransform)(_Result.FTransforms[Start - 1])).ConcatTransforms(tr))) {
                                _Result.Add(tr.Clone());
                            }
                        }
                    }

                    // N is added only when something was folded into it, so a flush that holds no
                    // canonicalization transform adds no extra step. An unused N is freed at once.
                    if (Concat) {
                        _Result.Add(N);
                    } else {
                        object tmp_0 = N;
                        SBUtils.__Global.FreeAndNil(ref tmp_0);
                        N = ((TElXMLC14NTransform)(tmp_0));
                    }

                    // The last transform without flag 2 was not part of the flush above, so it
                    // gets the same null / merge / append rule here.
                    if (!SBUtils.TElSet.op_In(((short)(2)), ((TElXMLTransform)(this.FTransforms[i])).FTransformProperties)) {
                        Start = _Result.Count;

                        TElXMLTransform tr = ((TElXMLTransform)(this.FTransforms[i]));
                        if (!((tr is TElXMLNullTransform))
                            && (!(SBUtils.TElSet.op_In(((short)(1)), tr.FTransformProperties) 
                            && (Start > 0)) 
                            || !((TElXMLTransform)(_Result.FTransforms[Start - 1])).ConcatTransforms(tr))) {
                            _Result.Add(tr.Clone());
                        }
                    }

                    // The next run starts right after the transform that closed this one, for
                    // example after i = 3 the next run scans from index 4.
                    Start = i + 1;
                }
            }                  
            
            return _Result;
        }
        
        /// <summary>
        /// Runs the merged chain over one kind of input. Node list is tried first, then node, then
        /// bytes. Each transform reports through Status whether it produced bytes (1), a node (2)
        /// or a node list (4), and that output becomes the input of the next step.
        /// </summary>
        protected byte[] TransformData(byte[] Data, SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLDOMNodeList Nodes, 
                SBXMLCore.TElXMLDOMNode ReferenceNode, SBXMLCore.TElXMLDOMNode[] ReferenceNodes, short CanonicalizationMethod) {
            // A null or empty input is replaced with an empty array, so the later Length checks
            // never see null.
            byte[] _Result = ((Data != null) && (((System.Array)(Data)).Length > 0)) ? Data : SBUtils.__Global.EmptyArray();
            short Status = ((short)(1));

            // The merged copy is what runs, so the transforms stored in this chain keep their own
            // state between calls. The copy is freed in the finally block even when a transform
            // throws.
            TElXMLTransformChain Chain = OptimizeTransformChain();
            try {
                int I = Chain.Count - 1;
                for (int i = 0; i <= I; i = i + 1) {
                    TElXMLTransform Transform = Chain[i];
                    // An XPath Filter2 transform is accepted only at position 0 of the merged
                    // chain. Anywhere else it raises error 725510.
                    if (((Transform is TElXMLXPathFilter2Transform)) && (i > 0))
                        throw new SBXMLDefs.EElXMLTransformError(
                            725510, 
                            "XPath Filter2 transform should be a first transform (not supported)");

                    if (Nodes != null) {
                        Status = Transform.TransformData(Nodes, ReferenceNodes);
                        // Each input is cleared once it has been handed over, so the next step
                        // takes whatever this transform produced rather than the original input
                        // again.
                        Nodes = null;
                    } else if (Node != null) {
                        Status = Transform.TransformData(Node, ReferenceNode);
                        Node = null;
                    } else if ((_Result != null) && (((System.Array)(_Result)).Length > 0)) {
                        Status = Transform.TransformData(_Result);
                        SBUtils.__Global.SetLength(ref _Result, 0);
                    } else if (Status == ((short)(4))) {
                        Status = Transform.TransformData(Nodes, ReferenceNodes);
                    } else if (Status == ((short)(2))) {
                        Status = Transform.TransformData(Node, ReferenceNode);
                    } else {
                        Status = Transform.TransformData(_Result);
                    }
                    
                    if (Status == ((short)(1))) {
                        _Result = Transform.TransformedData;
                    } else if (Status == ((short)(2))) {
                        Node = Transform.TransformedNode;
                        ReferenceNode = Transform.ReferenceNode;
                    } else if (Status == ((short)(4))) {
                        Nodes = Transform.TransformedNodes;
                        ReferenceNodes = Transform.ReferenceNodes;
                    }
                }
                
                // When the chain ends on a node or node list, it is canonicalized with
                // CanonicalizationMethod so the caller always gets bytes back. Output that is
                // already bytes is returned as it is.
                if (Nodes != null) {
                    _Result = SBXMLTransform.__Global.TransformNodesToData(Nodes, ReferenceNodes, CanonicalizationMethod, 
                        "");
                } else if (Node != null) {
                    _Result = SBXMLTransform.__Global.TransformNodeToData(Node, ReferenceNode, CanonicalizationMethod);
                }
            } finally {
                object tmp_1 = Chain;
                SBUtils.__Global.FreeAndNil(ref tmp_1);
                Chain = ((TElXMLTransformChain)(tmp_1));
            }

            return _Result;
        }
        
        /// <summary>
        /// Applies all the transform in the chain to the specified data and returns the resulting data.
        /// </summary>
        /// <param name="Data">Input data</param>
        /// <returns>Output data</returns>
        /// <exception cref="!:EElXMLTransformError">The exception is raised in case of error.</exception>
        /// <exception cref="!:EBBadArguments">The exception is raised in case actual arguments can not be used together.</exception>
        public byte[] TransformData(byte[] Data, short CanonicalizationMethod) {
            return this.TransformData(Data, null, null, null, null, CanonicalizationMethod);
        }
        
        /// <summary>
        /// Applies all the transform in the chain to the + node and returns the resulting data.
        /// </summary>
        /// <param name="Node">Input data</param>
        /// <returns>Output data</returns>
        /// <exception cref="!:EElXMLTransformError">The exception is raised in case of error.</exception>
        /// <exception cref="!:EBBadArguments">The exception is raised in case actual arguments can not be used together.</exception>
        public byte[] TransformData(SBXMLCore.TElXMLDOMNode Node, short CanonicalizationMethod) {
            return this.TransformData(SBUtils.__Global.EmptyArray(), Node, null, null, null, CanonicalizationMethod);
        }
        
        /// <summary>
        /// Applies all the transform in the chain to the + node and returns the resulting data.
        /// </summary>
        /// <param name="Node">Input node</param>
        /// <param name="ReferenceNode">Node that is being signed</param>
        /// <returns>Output data</returns>
        /// <exception cref="!:EElXMLTransformError">The exception is raised in case of error.</exception>
        /// <exception cref="!:EBBadArguments">The exception is raised in case actual arguments can not be used together.</exception>
        public byte[] TransformData(SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLDOMNode ReferenceNode, short CanonicalizationMethod) {
            return this.TransformData(SBUtils.__Global.EmptyArray(), Node, null, ReferenceNode, null, CanonicalizationMethod);
        }
        
        /// <summary>
        /// Applies all the transform in the chain to the + node list and returns the resulting data.
        /// </summary>
        /// <param name="Nodes">Input nodes</param>
        /// <returns>Output data</returns>
        /// <exception cref="!:EElXMLTransformError">The exception is raised in case of error.</exception>
        /// <exception cref="!:EBBadArguments">The exception is raised in case actual arguments can not be used together.</exception>
        public byte[] TransformData(SBXMLCore.TElXMLDOMNodeList Nodes, short CanonicalizationMethod) {
            return this.TransformData(SBUtils.__Global.EmptyArray(), null, Nodes, null, null, CanonicalizationMethod);
        }
        
        /// <summary>
        /// Applies all the transform in the chain to the + node list and returns the resulting data.
        /// </summary>
        /// <param name="Nodes">Input nodes</param>
        /// <param name="ReferenceNodes">Nodes that are being signed</param>
        /// <returns>Output data</returns>
        /// <exception cref="!:EElXMLTransformError">The exception is raised in case of error.</exception>
        /// <exception cref="!:EBBadArguments">The exception is raised in case actual arguments can not be used together.</exception>
        public byte[] TransformData(SBXMLCore.TElXMLDOMNodeList Nodes, SBXMLCore.TElXMLDOMNode[] ReferenceNodes, short CanonicalizationMethod) {
            return this.TransformData(SBUtils.__Global.EmptyArray(), null, Nodes, null, ReferenceNodes, CanonicalizationMethod);
        }
        
        protected int GetCount() {
            return this.FTransforms.Count;
        }
        
        /// <summary>
        /// Valid indexes run from 0 to Count - 1. Anything else raises error 724995 with the index
        /// in the message.
        /// </summary>
        protected TElXMLTransform GetTransform(int Index) {
            if ((Index >= 0) && (Index < this.Count))
                return ((TElXMLTransform)(this.FTransforms[Index]));
            
            throw new SBXMLDefs.EElXMLTransformError(724995, "Index out of bounds (" +
                "{0}).", new object[] {
                    Index});
        }
        
        /// <summary>
        /// Creates TElXMLTransformChain instance.
        /// </summary>
        public TElXMLTransformChain(string ANamespaceURI = "") {
            this.FNamespaceURI = ANamespaceURI;
            this.FTransforms = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Destroys the TElXMLTransformChain instance.
        /// </summary>
        public override void Destroy() {
            // The transforms are freed through Clear before the list is released, because the
            // chain owns every transform it holds.
            Clear();
            object tmp_0 = this.FTransforms;
            SBUtils.__Global.FreeAndNil(ref tmp_0);
            
            this.FTransforms = ((System.Collections.ArrayList)(tmp_0));
            SBUtils.__Global.ReleaseString(ref this.FNamespaceURI);
            base.Destroy();
        }
        
        /// <summary>
        /// Returns copy of the chain.
        /// </summary>
        /// <param name="ANamespaceURI">XML namespace for the transform chain element in XML.</param>
        /// <returns>Result chain.</returns>
        public TElXMLTransformChain CloneTransforms(string ANamespaceURI) {
            // Every transform is cloned, so the copy can be freed on its own without touching this
            // chain.
            TElXMLTransformChain _Result = new TElXMLTransformChain();
            _Result.FNamespaceURI = ANamespaceURI;
            
            int I = FTransforms.Count - 1;
            
            for (int i = 0; i <= I; i = i + 1) {
                _Result.Add(((TElXMLTransform)(FTransforms[i])).Clone());
            }
            
            return _Result;
        }
        
        /// <summary>
        /// Adds the transform to the chain.
        /// </summary>
        /// <param name="Transform">
        /// The transform to add. The ownership over the transform is taken by the chain. Please do not
        /// free the transform after adding it.
        /// </param>
        /// <returns>Index of the transform in chain.</returns>
        public int Add(TElXMLTransform Transform) {
            // A null transform is ignored and -1 is returned in place of an index.
            return ((Transform != null)) ? this.FTransforms.Add(Transform) : (-1);
        }
        
        /// <summary>
        /// Adds canonicalization transform to the chain.
        /// </summary>
        /// <param name="AMethod"></param>
        /// <returns></returns>
        public int AddCanonicalizationTransform(short AMethod) {
            return this.FTransforms.Add(new TElXMLC14NTransform(AMethod));
        }
        
        /// <summary>
        /// Adds enveloped signature transform to the chain.
        /// </summary>
        /// <returns></returns>
        public int AddEnvelopedSignatureTransform() {
            return this.FTransforms.Add(new TElXMLEnvelopedSignatureTransform());
        }
        
        /// <summary>
        /// Inserts the transform into the chain.
        /// </summary>
        /// <param name="Index">Index where to insert.</param>
        /// <param name="Transform">
        /// The transform to insert. The ownership over the transform is taken by the chain. Please do not
        /// free the transform after inserting it.
        /// </param>
        public void Insert(int Index, TElXMLTransform Transform) {
            // A null transform is ignored without error. An index outside 0..Count is left to
            // ArrayList.Insert to reject.
            if (Transform != null)
                this.FTransforms.Insert(Index, Transform);
        }
        
        /// <summary>
        /// Delete the transform from the chain.
        /// </summary>
        /// <param name="Index">Index of the transform to delete.</param>
        public void Delete(int Index) {
            // The transform is freed before it leaves the list because the chain owns it. Any
            // reference a caller still holds becomes invalid.
            if ((Index >= 0) && (Index < this.Count)) {
                ((TElXMLTransform)(this.FTransforms[Index])).Free();
                this.FTransforms.RemoveAt(Index);
                return;
            }
            
            throw new SBXMLDefs.EElXMLTransformError(724995, "Index out of bounds (" +
                "{0}).", new object[] {
                    Index});
        }
        
        /// <summary>
        /// Clears the chain.
        /// </summary>
        public override void Clear() {
            base.Clear();
            
            int I = FTransforms.Count - 1;
            
            for (int i = 0; i <= I; i = i + 1) {
                ((TElXMLTransform)(FTransforms[i])).Free();
                FTransforms[i] = null;
            }
            
            FTransforms.Clear();
        }
        
        /// <summary>
        /// Return index of specified transform in chain.
        /// </summary>
        /// <param name="Transform">Transform to index</param>
        /// <returns>Index of the tranform</returns>
        public int IndexOf(TElXMLTransform Transform) {
            return this.FTransforms.IndexOf(Transform);
        }
        
        /// <summary>
        /// Returns true if chain is empty.
        /// </summary>
        /// <returns>True for empty chain.</returns>
        public bool IsEmpty() {
            return (FTransforms.Count == 0);
        }
        
        /// <summary>
        /// Loads the chain from XML. Overriden method from SBXMLCore.TElXMLCustomElement.
        /// </summary>
        /// <param name="Element">XML element from where to load.</param>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element) {
            if (Element == null)
                throw new SBXMLDefs.EElXMLTransformError(725003, "No XML elem" +
                        "ent available.");

            // Only the local name is checked, so a Transforms element in any namespace is
            // accepted.
            if (Element.LocalName != "Transforms")
                throw new SBXMLDefs.EElXMLTransformError(725009, "Invalid X" +
                        "ML elem" +
                        "ent.");
                
            Clear();
            FXMLElement = Element;
            SBXMLCore.TElXMLDOMNode N = Element.FirstChild;
            
            while (N != null) {
                // Each Transform child becomes one transform, taken from the class registered for
                // its Algorithm attribute. An unknown algorithm still loads as
                // TElXMLUnsupportedTransform, which fails only when it is applied or saved. Text
                // and comment nodes are skipped; any other node raises 725009.
                if ((N.NodeType == ElementNodeType) && (N.LocalName == "Transform")) {
                    SBXMLCore.TElXMLDOMElement E = (N as SBXMLCore.TElXMLDOMElement);
                    TElXMLTransform.MetaClass ClassRef = SBXMLTransform.__Global.FindTransformClass(E["Algorithm"]);

                    TElXMLTransform Transform;
                    if (ClassRef != null) {
                        Transform = ClassRef.@new() as TElXMLTransform;
                    } else {
                        Transform = new TElXMLUnsupportedTransform();
                    }

                    // The transform is added before LoadFromXML runs, so if the load throws, the
                    // chain still owns the transform and will free it.
                    Add(Transform);
                    Transform.LoadFromXML(E);
                } else if (!((N.NodeType == TextNodeType)
                            || (N.NodeType == CommentNodeType))) {
                    throw new SBXMLDefs.EElXMLTransformError(725009, "Invalid X" +
                            "ML elem" +
                            "ent.");
                }
                
                N = N.NextSibling;
            }
        }
        
        /// <summary>
        /// Saves the chain to XML. Overriden method from SBXMLCore.TElXMLCustomElement.
        /// </summary>
        /// <param name="Document">XML document to store to.</param>
        /// <param name="Formatter">XML Formatter to use.</param>
        /// <returns>XML element the result was stored to.</returns>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter) {
            if (Document == null)
                throw new SBXMLDefs.EElXMLTransformError(725002, "No XML d" +
                        "ocume" +
                        "nt available.");

            SBXMLCore.TElXMLDOMElement E;
            // A namespace that is null or empty falls back to the XML-DSig namespace.
            if (!(FNamespaceURI == null) && (((System.String)(FNamespaceURI)).Length > 0)) {
                E = Document.CreateElementNS(this.FNamespaceURI, "Transforms");
            } else {
                E = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Transforms");
            }
            
            FXMLElement = E;

            int I = Count - 1;
            for (int i = 0; i <= I; i = i + 1) {
                TElXMLTransform tr = FTransforms[i] as TElXMLTransform;
                // With a formatter, it appends each child element itself. Without one, each
                // child's plain SaveToXML output is appended.
                if (Formatter != null)
                    Formatter.AppendElement(E, tr, Document);
                else
                    E.AppendChild(tr.SaveToXML(Document));
            }
            
            return E;
        }

        /// <summary>
        /// Transform count.
        /// </summary>
        public int Count {
            get {
                return GetCount();
            }
        }
        
        /// <summary>
        /// Transform at the specified position.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Transforms")]
        public TElXMLTransform this[int Index] {
            get {
                return GetTransform(Index);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TElXMLTransform get_TransformsDefault(int Index) {
            return GetTransform(Index);
        }
    }
    
    /// <summary>
    /// TElXMLUnsupportedTransform is handled when the parser encouters unknown transform.
    /// </summary>
    internal class TElXMLUnsupportedTransform : TElXMLTransform {
        
        /// <summary>
        /// The clone copies the algorithm URI and shares the same XML element. This keeps the
        /// loaded data for an algorithm that cannot be applied.
        /// </summary>
        protected internal override TElXMLTransform Clone() {
            TElXMLTransform _Result = new TElXMLUnsupportedTransform();
            _Result.FTransformAlgorithmURI = FTransformAlgorithmURI;
            _Result.XMLElement = FXMLElement;
            return _Result;
        }
        
        public TElXMLUnsupportedTransform() {
            // An empty property set means this transform never closes a run or merges with the
            // transform before it when the chain is merged.
            FTransformProperties = new SBUtils.TElSet(new object[0]);
        }
        
        public static new string GetDefaultTransformAlgorithmURI() {
            return TElXMLUnsupportedTransform.MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
        }
        
        public static new bool IsTransformAlgorithmSupported(string Algorithm) {
            return TElXMLUnsupportedTransform.MetaClass.fInstance.IsTransformAlgorithmSupported(Algorithm);
        }
        
        /// <summary>
        /// There's no XML representation of the unknown transform.
        /// </summary>
        /// <exception cref="!:EElXMLTransformError">
        /// Always raised
        /// </exception>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter) {
            // An unknown transform cannot be written back, so saving any chain that holds one
            // raises 725507.
            throw new SBXMLDefs.EElXMLTransformError(725507, "Unsupported transf" +
                    "orm.");
        }
        
        /// <summary>
        /// Not implemented for unsupported transform.
        /// </summary>
        /// <param name="Data">Data to transform. It is deleted after transformation and replaced with result.</param>
        /// <returns>Result of transformation (TransformedNode or TransformedNodes).</returns>
        /// <exception cref="!:EElXMLTransformError">
        /// Always raised
        /// </exception>
        public override short TransformData(byte[] Data) {
            throw new SBXMLDefs.EElXMLTransformError(725507, "Unsupported transf" +
                    "orm.");
        }
        
        /// <summary>
        /// Not implemented for unsupported transform.
        /// </summary>
        /// <param name="Node">Document that is being transformed in this chain.</param>
        /// <param name="Reference">
        /// Node that is to be signed. This is typically an XML document element though, but can be also other.
        /// In the particular case of enveloped signature, this is a reference to some element that is being signed
        /// by the [individual] signature that holds the current transform.
        /// </param>
        /// <returns>Result of transformation (0 for non-typed data, TransformedData for data, TransformedNodes for node lists</returns>
        /// <exception cref="!:EElXMLTransformError">
        /// Always raised
        /// </exception>
        public override short TransformData(SBXMLCore.TElXMLDOMNode Node, SBXMLCore.TElXMLDOMNode Reference) {
            throw new SBXMLDefs.EElXMLTransformError(725507, "Unsupported transf" +
                    "orm.");
        }
        
        /// <summary>
        /// Not implemented for unsupported transform.
        /// </summary>
        /// <param name="Nodes">Node list that is being transformed in this chain.</param>
        /// <param name="Reference">
        /// Nodes that are to be signed. This is typically an XML document element though, but can be also other.
        /// In the particular case of enveloped signature, these is a reference to some elements that are being
        /// signed by the [individual] signature that holds the current transform.
        /// </param>
        /// <returns>Result of transformation (0 for non-typed data, TransformedData for data, TransformedNodes for node lists</returns>
        /// <exception cref="!:EElXMLTransformError">
        /// Always raised
        /// </exception>
        public override short TransformData(SBXMLCore.TElXMLDOMNodeList Nodes, SBXMLCore.TElXMLDOMNode[] Reference) {
            throw new SBXMLDefs.EElXMLTransformError(725507, "Unsupported transf" +
                    "orm.");
        }
        
        public override TElXMLTransform.MetaClass GetMetaClass() {
            return TElXMLUnsupportedTransform.MetaClass.fInstance;
        }
        
        public class MetaClass : TElXMLTransform.MetaClass {
            
            public MetaClass() : 
                    base() {
            }
            
            public static MetaClass Instance {
                get {
                    return TElXMLUnsupportedTransform.MetaClass.fInstance;
                }
            }
            
            public override System.Type ActualType {
                get {
                    return typeof(TElXMLUnsupportedTransform);
                }
            }
            
            internal static readonly MetaClass fInstance;
            
            /// <remarks/>
            static MetaClass() {
                TElXMLUnsupportedTransform.MetaClass.fInstance = new MetaClass();
            }
            
            public override object @new() {
                return new TElXMLUnsupportedTransform();
            }
            
            public override string GetDefaultTransformAlgorithmURI() {
                return SBXMLDefs.__Global.EmptyXMLString;
            }
            
            /// <summary>
            /// This returns true for every algorithm, which is how any name can be mapped to this
            /// class.
            /// </summary>
            public override bool IsTransformAlgorithmSupported(string Algorithm) {
                return true;
            }
        }
    }
}

namespace SBXMLSig {
    
    /// <remarks/>
    internal class __Global {
        
        internal const string SXMLNoKeyDataAvailable = "No key data availab" +
            "le.";
        
        internal const string SXMLHMACKeyDataExpected = "HMAC key data expe" +
            "cted.";
        
        internal const string SXMLDSAKeyDataExpected = "DSA key data expecte" +
            "d.";
        
        internal const string SXMLRSAKeyDataExpected = "RSA key data expecte" +
            "d.";
        
        internal const string SXMLGOST94KeyDataExpected = "GOST R 34.10-94 key " +
            "data expected.";
        
        internal const string SXMLGOST2001KeyDataExpected = "GOST R 34.10-2001 key" +
            " data expected.";
        
        internal const string SXMLECDSAKeyDataExpected = "ECDSA key " +
            "data expected";
        
        internal const string SXMLRSAPSSParametersExpected = "RSA-PSS" +
            " parameters expected";
        
        internal const string SXMLUnsupportedHMACMethod = "HMAC method no" +
            "t support" +
            "ed.";
        
        internal const string SXMLUnsupportedSignMethod = "Signature met" +
            "hod not sup" +
            "ported.";
        
        internal const string SXMLUnsupportedSignatureAlgorithm = "Unsupported sign" +
            "ature algorithm.";
        
        internal const string SXMLSignatureNotLoaded = "Signature not " +
            "loaded or already removed.";
        
        internal const string SXMLNoCanon = "No canonicalization method used.";
        
        internal const string SXMLCertUnsupportedSignMethod = "Signature meth" +
            "od not supported for" +
            " this type of the certificate.";
        
        internal const string SXMLTooManyQualifyingProperties = "Too man" +
            "y QualifyingProperties elements.";
        
        internal const string SXMLTooManySignatureProperties = "SignatureProperties el" +
            "ement exist in more than one QualifyingProperties.";
        
        internal const string SXMLNoSignatureProperties = "SignatureProperties element" +
            " doesn't exist in QualifyingProperties.";
        
        internal const string SXMLInternalError = "Internal error";
        
        internal const string SXMLBadAsyncState = "Ba" +
            "d asynchronous " +
            "operation state";
        
        internal const string SXMLAsyncSignatureNotFound = "Pre-signed Sig" +
            "nature" +
            " element not found";
        
        internal const string SXMLAsyncModeNotSupported = "Async mode is no" +
            "t supported for t" +
            "his signature method type.";
        
        internal const string SFXMLTimestampFailed = "Times" +
            "tamp faile" +
            "d ({0}).";
        
        /// <summary>
        /// These are the output lengths in bits that the HMAC code accepts; 160 appears twice in
        /// the list.
        /// </summary>
        public static readonly int[] HMACOutputLengthes = new int[] {
            128, 160, 224, 256, 384, 512, 160};
    }
    
    /// <remarks/>
    internal class Unit : SBXMLSig.__Global {
    }
}
