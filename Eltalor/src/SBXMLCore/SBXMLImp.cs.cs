/*
 * Holds an in-memory XML document: it reads a whole document from a stream, keeps the top-level
 * children, writes itself back with an optional XML declaration, and creates every other kind of
 * node. Loading frees any previous codec and parser and removes all children. It then wraps the
 * stream in a UTF-8 codec (fEnc) and builds a parser, and ParseFromStream reads the declaration
 * through ParseStartup before handing each top-level construct to a new child node that parses
 * itself. When the declaration names another encoding, ParseStartup swaps fEnc for a matching
 * codec during the parse. Saving attaches an output codec to the parser, writes the declaration,
 * then writes the children.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime;

using SBConstants;
using SBUtils;
using SBXMLDefs;
using SBXMLCharsets;

namespace SBXMLCore {
    internal class TElXMLDOMDocument : TElXMLDOMNode {

        /// <summary>
        /// Standalone flag from the declaration: -1 means the declaration has no standalone
        /// attribute, 0 means "no" and 1 means "yes". It is written only when above -1.
        /// </summary>
        protected internal int FStandAlone = default(int);

        /// <summary>
        /// Implementation object returned by Impl and copied by Clone; nothing in this class
        /// creates it.
        /// </summary>
        protected internal TElXMLDOMImplementation fImplementation = default(TElXMLDOMImplementation);

        /// <summary>
        /// Input codec over the loaded stream. LoadFromStream creates it and ParseStartup may
        /// replace it. InternalSaveToStream also uses its name when the parser has no output codec.
        /// </summary>
        protected internal SBXMLCharsets.TElXMLCodec fEnc = default(SBXMLCharsets.TElXMLCodec);

        /// <summary>
        /// Parser shared by reading and writing; parsing code reaches it through Parser(), and the
        /// save methods build a write-only one when it is null.
        /// </summary>
        protected internal TElXMLParser fParser = default(TElXMLParser);

        /// <summary>
        /// Version from the declaration. ParseStartup sets it to "" first, so a parsed document
        /// without a declaration has an empty version; a new document starts at "1.0".
        /// </summary>
        protected internal string FXMLVersion = default(string);

        /// <summary>
        /// Encoding name read from the declaration, or empty when none was declared;
        /// InternalSaveToStream uses it to decide whether to emit a declaration.
        /// </summary>
        protected internal string FOriginalEncoding = default(string);

        /// <summary>
        /// Applied to the UTF-8 codecs that the save methods create themselves; a codec passed in
        /// by the caller keeps its own setting.
        /// </summary>
        protected internal bool FWriteBOM = default(bool);

        /// <summary>
        /// Freed in Destroy; this class never assigns it beyond the constructor's null.
        /// </summary>
        protected internal TElXMLNamespaceMap FDefaultNSMap = default(TElXMLNamespaceMap);

        /// <summary>
        /// Attribute node for the predefined xml prefix binding, built in the constructor and freed
        /// in Destroy.
        /// </summary>
        protected internal TElXMLDOMAttr FXmlNS = default(TElXMLDOMAttr);

        /// <summary>
        /// The document keeps its own head and tail of the child chain; the getters and setters
        /// below expose these instead of the base storage.
        /// </summary>
        protected internal TElXMLDOMNode fFirstChild = default(TElXMLDOMNode);

        protected internal TElXMLDOMNode fLastChild = default(TElXMLDOMNode);

        protected internal TElXMLDOMNodeList fChildNodes = default(TElXMLDOMNodeList);

        /// <summary>
        /// 9 is the DOM node type code for a document.
        /// </summary>
        protected internal override int GetNodeType() {
            return 9;
        }

        protected internal override string GetLocalName() {
            return "#document";
        }

        protected internal override TElXMLDOMNode GetFirstChild() {
            return fFirstChild;
        }

        protected internal override TElXMLDOMNode GetLastChild() {
            return fLastChild;
        }

        protected internal override void SetFirstChild(TElXMLDOMNode Node) {
            fFirstChild = Node;
        }

        protected internal override void SetLastChild(TElXMLDOMNode Node) {
            fLastChild = Node;
        }

        /// <summary>
        /// The base call clears the children first, then both ends are reset so GetFirstChild and
        /// GetLastChild do not return freed nodes.
        /// </summary>
        protected internal override void ClearChilds() {
            base.ClearChilds();
            fFirstChild = null;
            fLastChild = null;
        }

        /// <summary>
        /// Built on first request and cached until Destroy, unlike GetElementsByTagName, which
        /// builds a new list on every call.
        /// </summary>
        protected internal override TElXMLDOMNodeList GetChildNodes() {
            if (fChildNodes == null) {
                fChildNodes = new TElXMLDOMNodeList(this, "*", false);
            }
            return fChildNodes;
        }

        /// <summary>
        /// Reads the document body. A reload only re-reads existing children. A normal parse reads
        /// the declaration, then loops until the parser reports end of input, turning each
        /// recognised construct into a child node; any other content becomes a text child. Failures
        /// surface as parser exceptions, so the method only ever returns true.
        /// </summary>
        protected internal override bool ParseFromStream(short Mode, bool aReload) {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMNode node = null;
            if (aReload) {
                // Reload leaves the declaration fields as they are and delegates entirely to the
                // children.
                ReloadChildrenFromStream(Mode);
            } else {
                // Must come first: it consumes the declaration, and it may swap the input codec
                // before any other content is decoded.
                ParseStartup();
                bool DocTypeSeen = false;
                while (!(thisObj.Parser().sEOF())) {
                    // The returned value selects the branch below: 35 builds a document type, 8 a
                    // processing instruction, 10 a comment and 4 an element; any other value falls
                    // through to text.
                    int val = thisObj.Parser().CheckForMulti(new int[]{35, 8, 10, 4}, true);
                    if (val == 35) {
                        // Only one document type is allowed; a second one raises an exception
                        // before any node is created.
                        if (DocTypeSeen) {
                            thisObj.Parser().RaiseExc("TElXMLDOMDocument: duplicate DTD");
                        }
                        node = new TElXMLDOMDocumentType(this);
                        // A node that fails to parse is freed before the exception, so it is never
                        // appended.
                        if (!(node.ParseFromStream(Mode, false))) {
                            object tempRefObject0 = node;
                            SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                            node = (TElXMLDOMNode)tempRefObject0;
                            thisObj.Parser().RaiseExc("TElXMLDOMDocument: DTD parsing error");
                        }
                        DocTypeSeen = true;
                        AppendChild(node);
                        // Parsing and appending are already done here, so the shared code after
                        // the if chain is skipped.
                        continue;
                    } else if (val == 8) {
                        // A single space passes the non-empty-target check in
                        // CreateProcessingInstruction; the node's own ParseFromStream then reads
                        // the real content.
                        node = CreateProcessingInstruction(" ", "");
                    } else if (val == 10) {
                        node = thisObj.CreateComment("");
                    } else if (val == 4) {
                        // The space gives the element a non-empty placeholder name so
                        // CreateElementNS does not throw; the element's parse follows below.
                        node = CreateElementNS("", " ");
                    } else {
                        // Collects text between constructs. If nothing can be collected, the input
                        // matches none of the probes and is not text either, so parsing stops with
                        // an error rather than looping forever.
                        string Data = thisObj.Parser().GetWhile(1);
                        try {
							string tempRefStringHelper0 = Data;
                            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                                thisObj.Parser().RaiseExc("TElXMLDOMDocument: element expected");
                            }
                            // fOwnerDocument is this document, set in the constructor.
                            AppendChild(fOwnerDocument.CreateTextNode(Data));
                        } finally {
                            // The collected text is released even when the empty-text exception is
                            // raised.
                            SBUtils.__Global.ReleaseString(ref Data);
                        }
                        continue;
                    }
                    // Shared path for processing instructions, comments and elements: parse, free
                    // on failure, otherwise append in document order.
                    if (!(node.ParseFromStream(Mode, false))) {
                        object tempRefObject1 = node;
                        SBUtils.__Global.FreeAndNil(ref tempRefObject1);
                        node = (TElXMLDOMNode)tempRefObject1;
                        thisObj.Parser().RaiseExc("TElXMLDOMDocument: parsing error");
                    }
                    AppendChild(node);
                }
                // When the parser still holds a character it has read but not consumed, that
                // trailing content is wrapped in a text node. The node is appended before it
                // parses itself.
                if (!(thisObj.Parser().FLastCharUsed)) {
                    node = fOwnerDocument.CreateTextNode("");
                    AppendChild(node);
                    if (!(node.ParseFromStream(Mode, false))) {
                        thisObj.Parser().RaiseExc("TElXMLDOMDocument: parsing error");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the optional XML declaration, then the children. aMethod values 6 and 7 are
        /// treated as canonical form: they need UTF-8 or UTF-16 output and get no declaration.
        /// Values 0 and 5 suppress the newline after the declaration.
        /// </summary>
        protected internal override void InternalSaveToStream(short aMethod) {
            TElXMLDOMDocument thisObj = this;
            string OEncoding = default(string), WriteVersion = default(string);
            try {
                // The output codec attached by SaveToStream wins; fEnc is the fallback when the
                // parser has none.
                if (thisObj.Parser().fOEnc != null) {
                    thisObj.Parser().fOEnc.WriteStartup();
                } else {
                    fEnc.WriteStartup();
                }
                if (thisObj.Parser().fOEnc != null) {
                    OEncoding = thisObj.Parser().fOEnc.Name;
                } else {
                    OEncoding = fEnc.Name;
                }
                // For example, method 6 with an output codec named "ISO-8859-1" throws 725055,
                // while "UTF-8" in any letter case passes because both sides are lowercased.
                if ((((aMethod == 6 || aMethod == 7) 
							&& OEncoding.ToLower(CultureInfo.InvariantCulture) != "utf-8") && OEncoding.ToLower(CultureInfo.InvariantCulture) != "utf-16")) {
                    throw new EElXMLEncodingError(725055, "Canonical form must be encoded in UTF-8");
                }
                // A version is invented only when the stored one is empty and the output encoding
                // differs from the original. For example, a parsed document with no declaration
                // saved as UTF-16 gets version "1.0" and a declaration, while the same document
                // saved as utf-8 gets none.
                WriteVersion = FXMLVersion;
				string tempRefStringHelper0 = WriteVersion;
                if ((((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) && FOriginalEncoding.ToLower(CultureInfo.InvariantCulture) != OEncoding.ToLower(CultureInfo.InvariantCulture)) {
					string tempRefStringHelper1 = FOriginalEncoding;
                    if (((tempRefStringHelper1 != null) ? tempRefStringHelper1.Length : 0) > 0) {
                        WriteVersion = "1.0";
                    } else {
						string tempRefStringHelper2 = FOriginalEncoding;
                        if (((tempRefStringHelper2 != null) ? tempRefStringHelper2.Length : 0) == 0) {
                            if (OEncoding.ToLower(CultureInfo.InvariantCulture) != "utf-8") {
                                WriteVersion = "1.0";
                            }
                        }
                    }
                }
				string tempRefStringHelper3 = WriteVersion;
                // The declaration is written only when a version is known and the method is not 6
                // or 7.
                if ((((((tempRefStringHelper3 != null) ? tempRefStringHelper3.Length : 0) > 0) && aMethod != 6) && aMethod != 7)) {
                    thisObj.Parser().Write("<?xml version=\"" + WriteVersion + "\"");
					string tempRefStringHelper4 = OEncoding;
                    if (((tempRefStringHelper4 != null) ? tempRefStringHelper4.Length : 0) > 0) {
                        thisObj.Parser().Write(" encoding=\"" + OEncoding + "\"");
                    }
                    // -1 means no standalone attribute was declared; 0 and 1 are written as "no"
                    // and "yes".
                    if (FStandAlone > -1) {
                        thisObj.Parser().Write(" standalone=\"" + thisObj.GetStandAloneText() + "\"");
                    }
                    thisObj.Parser().Write("?>");
                    // Methods 0 and 5 put the first child directly after "?>"; every other method
                    // starts it on a new line.
                    if (((aMethod != 0) && aMethod != 5)) {
                        thisObj.Parser().Write('\n');
                    }
                }
                // Runs only after the declaration, so the declaration stays at the very start of
                // the output.
                thisObj.SaveChildrenToStream(aMethod);
            } finally {
                SBUtils.__Global.ReleaseString(ref OEncoding);
                SBUtils.__Global.ReleaseString(ref WriteVersion);
            }
        }

        /// <summary>
        /// Returns the first child with DOM node type 1 (element), skipping any earlier comments,
        /// processing instructions, text or document type; returns null when there is none.
        /// </summary>
        protected internal TElXMLDOMElement GetDocumentElement() {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMElement result = null;
            TElXMLDOMNode child = thisObj.FirstChild;
            while (child != null) {
                if (child.NodeType == 1) {
                    result = child as TElXMLDOMElement;
                    break;
                }
                child = child.NextSibling;
            }
            return result;
        }

        /// <summary>
        /// Same scan as GetDocumentElement, but for node type 10 (document type); returns null when
        /// the document has no document type.
        /// </summary>
        protected internal TElXMLDOMDocumentType GetDocumentType() {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMDocumentType result = null;
            TElXMLDOMNode child = thisObj.FirstChild;
            while (child != null) {
                if (child.NodeType == 10) {
                    result = child as TElXMLDOMDocumentType;
                    break;
                }
                child = child.NextSibling;
            }
            return result;
        }

        /// <summary>
        /// A new document owns itself and has version "1.0", no standalone attribute, no codec, no
        /// parser and no children. The xml namespace attribute is created here so it exists before
        /// anything is loaded.
        /// </summary>
        public TElXMLDOMDocument() : 
                base(null) {
            fOwnerDocument = this;
            FOriginalEncoding = SBXMLDefs.__Global.EmptyXMLString;
            FXMLVersion = "1.0";
            FStandAlone = -1;
            fFirstChild = null;
            fLastChild = null;
            fChildNodes = null;
            FXmlNS = new TElXMLDOMAttr(this);
            FXmlNS.fPrefix = "xmlns";
            FXmlNS.fNodeName = "xml";
            FXmlNS.NodeValue = "http://www.w3.org/XML/1998/namespace";
            fEnc = null;
            fParser = null;
            FDefaultNSMap = null;
            fImplementation = null;
            // A BOM is written by default when the save methods create their own codec.
            FWriteBOM = true;
        }

        /// <summary>
        /// Frees the cached child list, codec, parser, namespace map and xml namespace attribute,
        /// and releases the strings, then lets the base class tear down the nodes.
        /// </summary>
        public override void Destroy() {
            TElXMLDOMDocument thisObj = this;
            if (fChildNodes != null) {
                object tempRefObject0 = fChildNodes;
                SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                fChildNodes = (TElXMLDOMNodeList)tempRefObject0;
            }
            object tempRefObject1 = fEnc;
            SBUtils.__Global.FreeAndNil(ref tempRefObject1);
            fEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject1;
            object tempRefObject2 = fParser;
            SBUtils.__Global.FreeAndNil(ref tempRefObject2);
            fParser = (TElXMLParser)tempRefObject2;
            object tempRefObject3 = FDefaultNSMap;
            SBUtils.__Global.FreeAndNil(ref tempRefObject3);
            FDefaultNSMap = (TElXMLNamespaceMap)tempRefObject3;
            object tempRefObject4 = FXmlNS;
            SBUtils.__Global.FreeAndNil(ref tempRefObject4);
            FXmlNS = (TElXMLDOMAttr)tempRefObject4;
            SBUtils.__Global.ReleaseString(ref FOriginalEncoding);
            SBUtils.__Global.ReleaseString(ref FXMLVersion);
            base.Destroy();
        }

        /// <summary>
        /// Loads with the default encoding "utf-8" and NEL normalisation on.
        /// </summary>
        public void LoadFromStream(System.IO.Stream aStream) {
            TElXMLDOMDocument thisObj = this;
            thisObj.LoadFromStream(aStream, "", true);
        }

        /// <summary>
        /// Frees any previous codec and parser and removes every child from the tail until none
        /// remain. It then wraps the stream, which it does not own, in a UTF-8 codec and parses
        /// fully. An empty or null DefaultEncoding becomes "utf-8". Codec and parser are freed
        /// afterwards, so a later save builds a fresh write-only parser.
        /// </summary>
        public void LoadFromStream(System.IO.Stream aStream, string DefaultEncoding, bool NormalizeNEL = true) {
            TElXMLDOMDocument thisObj = this;
            object tempRefObject0 = fEnc;
            SBUtils.__Global.FreeAndNil(ref tempRefObject0);
            fEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject0;
            object tempRefObject1 = fParser;
            SBUtils.__Global.FreeAndNil(ref tempRefObject1);
            fParser = (TElXMLParser)tempRefObject1;
            while (true) {
                if (fLastChild == null) {
                    break;
                }
                RemoveChild(fLastChild);
            }
            // The parse always starts with a UTF-8 codec; ParseStartup replaces it only if the
            // declaration names another encoding.
            fEnc = new TElXMLUTF8Codec();
            fEnc.Stream = aStream;
			string tempRefStringHelper0 = DefaultEncoding;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) > 0) {
                fParser = new TElXMLParser(this, true, DefaultEncoding, NormalizeNEL);
            } else {
                fParser = new TElXMLParser(this, true, "utf-8", NormalizeNEL);
            }
            thisObj.SafeParseFromStream(7, false);
            object tempRefObject2 = fEnc;
            SBUtils.__Global.FreeAndNil(ref tempRefObject2);
            fEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject2;
            object tempRefObject3 = fParser;
            SBUtils.__Global.FreeAndNil(ref tempRefObject3);
            fParser = (TElXMLParser)tempRefObject3;
        }

        /// <summary>
        /// Same as the five-argument overload with a "utf-8" default encoding and NEL normalisation
        /// on.
        /// </summary>
        public void LoadFromStream(System.IO.Stream aStream, bool OwnStream, short DataToLoad) {
            TElXMLDOMDocument thisObj = this;
            thisObj.LoadFromStream(aStream, OwnStream, DataToLoad, "", true);
        }

        /// <summary>
        /// Same reset and parser setup as the other LoadFromStream, but the caller picks how much
        /// to load and whether the codec takes the stream at construction. Unlike the other
        /// overload, codec and parser stay attached after parsing and are freed only by the next
        /// load or by Destroy.
        /// </summary>
        public void LoadFromStream(System.IO.Stream aStream, bool OwnStream, short DataToLoad, string DefaultEncoding, bool NormalizeNEL = true) {
            TElXMLDOMDocument thisObj = this;
            object tempRefObject0 = fEnc;
            SBUtils.__Global.FreeAndNil(ref tempRefObject0);
            fEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject0;
            object tempRefObject1 = fParser;
            SBUtils.__Global.FreeAndNil(ref tempRefObject1);
            fParser = (TElXMLParser)tempRefObject1;
            while (true) {
                if (fLastChild == null) {
                    break;
                }
                RemoveChild(fLastChild);
            }
            // With OwnStream the stream goes to the codec constructor; otherwise it is only
            // assigned to the codec's Stream property.
            if (OwnStream) {
                fEnc = new TElXMLUTF8Codec(aStream);
            } else {
                fEnc = new TElXMLUTF8Codec();
                fEnc.Stream = aStream;
            }
			string tempRefStringHelper0 = DefaultEncoding;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) > 0) {
                fParser = new TElXMLParser(this, true, DefaultEncoding, NormalizeNEL);
            } else {
                fParser = new TElXMLParser(this, true, "utf-8", NormalizeNEL);
            }
            thisObj.SafeParseFromStream(DataToLoad, false);
        }

        /// <summary>
        /// Saves with method 0 and UTF-8 output.
        /// </summary>
        public void SaveToStream(System.IO.Stream aStream) {
            TElXMLDOMDocument thisObj = this;
            thisObj.SaveToStream(aStream, 0, "");
        }

        public void SaveToStream(System.IO.Stream aStream, short aMethod) {
            TElXMLDOMDocument thisObj = this;
            thisObj.SaveToStream(aStream, aMethod, "");
        }

        /// <summary>
        /// Creates a write-only parser if none exists and attaches the output codec. A null
        /// aEncoding means a new UTF-8 codec that uses FWriteBOM and is freed afterwards. A
        /// caller's codec is only flushed and detached in the finally block, so the caller still
        /// owns it and must free it.
        /// </summary>
        public void SaveToStream(System.IO.Stream aStream, short aMethod, SBXMLCharsets.TElXMLCodec aEncoding) {
            TElXMLDOMDocument thisObj = this;
            if (fParser == null) {
                fParser = new TElXMLParser(this, false, "", true);
            }
            if (aEncoding == null) {
                fParser.fOEnc = new TElXMLUTF8Codec();
                fParser.fOEnc.WriteBOM = FWriteBOM;
            } else {
                fParser.fOEnc = aEncoding;
            }
            fParser.fOEnc.Stream = aStream;
            try {
                thisObj.SafeSaveToStream(aMethod);
            } finally {
                if (aEncoding == null) {
                    object tempRefObject0 = fParser.fOEnc;
                    SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                    fParser.fOEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject0;
                } else {
                    aEncoding.Flush();
                    fParser.fOEnc = null;
                }
            }
        }

        /// <summary>
        /// A non-empty charset selects a codec by name through
        /// TElXMLCodec.MetaClass.Instance.GetCodec; an empty or null one gives UTF-8. That codec is
        /// always freed afterwards, even when writing fails.
        /// </summary>
        public void SaveToStream(System.IO.Stream aStream, short aMethod, string aCharset) {
            TElXMLDOMDocument thisObj = this;
            if (fParser == null) {
                fParser = new TElXMLParser(this, false, "", true);
            }
			string tempRefStringHelper0 = aCharset;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) > 0) {
                fParser.fOEnc = SBXMLCharsets.TElXMLCodec.MetaClass.Instance.GetCodec(aCharset);
            } else {
                fParser.fOEnc = new TElXMLUTF8Codec();
            }
            // Unlike the codec overload, FWriteBOM is applied to whichever codec was chosen here.
            fParser.fOEnc.WriteBOM = FWriteBOM;
            fParser.fOEnc.Stream = aStream;
            try {
                thisObj.SafeSaveToStream(aMethod);
            } finally {
                object tempRefObject0 = fParser.fOEnc;
                SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                fParser.fOEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject0;
            }
        }

        /// <summary>
        /// Loads the file with the "utf-8" default encoding and NEL normalisation on.
        /// </summary>
        public void LoadFromFile(string aFileName) {
            TElXMLDOMDocument thisObj = this;
            thisObj.LoadFromFile(aFileName, "", true);
        }

        /// <summary>
        /// Opens the file read-only. That load overload frees its codec and parser when done, so
        /// the file stream is closed in finally right after the parse.
        /// </summary>
        public void LoadFromFile(string aFileName, string DefaultEncoding, bool NormalizeNEL = true) {
            TElXMLDOMDocument thisObj = this;
            System.IO.Stream fs = new System.IO.FileStream(aFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try {
                thisObj.LoadFromStream(fs, DefaultEncoding, NormalizeNEL);
            } finally {
                object tempRefObject0 = fs;
                SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                fs = (System.IO.Stream)tempRefObject0;
            }
        }

        /// <summary>
        /// Loads the file with the chosen data to load, "utf-8" and NEL normalisation on.
        /// </summary>
        public void LoadFromFile(string aFileName, short DataToLoad) {
            TElXMLDOMDocument thisObj = this;
            thisObj.LoadFromFile(aFileName, DataToLoad, "", true);
        }

        /// <summary>
        /// Opens the file read-only and passes it with OwnStream true. This method does not free
        /// the stream; it stays with the codec, which is kept after loading.
        /// </summary>
        public void LoadFromFile(string aFileName, short DataToLoad, string DefaultEncoding, bool NormalizeNEL = true) {
            TElXMLDOMDocument thisObj = this;
            System.IO.Stream fs = new System.IO.FileStream(aFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            thisObj.LoadFromStream(fs, true, DataToLoad, DefaultEncoding, NormalizeNEL);
        }

        /// <summary>
        /// Saves to the file with method 0 and UTF-8 output.
        /// </summary>
        public void SaveToFile(string aFileName) {
            TElXMLDOMDocument thisObj = this;
            thisObj.SaveToFile(aFileName, 0, "");
        }

        public void SaveToFile(string aFileName, short aMethod) {
            TElXMLDOMDocument thisObj = this;
            thisObj.SaveToFile(aFileName, aMethod, "");
        }

        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one before writing. The file
        /// stream is closed in finally once the codec has been flushed.
        /// </summary>
        public void SaveToFile(string aFileName, short aMethod, SBXMLCharsets.TElXMLCodec aEncoding) {
            TElXMLDOMDocument thisObj = this;
            System.IO.Stream fs = new System.IO.FileStream(aFileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            try {
                thisObj.SaveToStream(fs, aMethod, aEncoding);
            } finally {
                object tempRefObject0 = fs;
                SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                fs = (System.IO.Stream)tempRefObject0;
            }
        }

        /// <summary>
        /// Same file handling as the codec overload, with the output encoding chosen by charset
        /// name.
        /// </summary>
        public void SaveToFile(string aFileName, short aMethod, string aCharset) {
            TElXMLDOMDocument thisObj = this;
            System.IO.Stream fs = new System.IO.FileStream(aFileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            try {
                thisObj.SaveToStream(fs, aMethod, aCharset);
            } finally {
                object tempRefObject0 = fs;
                SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                fs = (System.IO.Stream)tempRefObject0;
            }
        }

        /// <summary>
        /// Asks each top-level child, in order, to re-read itself through the reload path of
        /// ParseFromStream.
        /// </summary>
        public void ReloadAll() {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMNode Node = thisObj.FirstChild;
            while (true) {
                if (Node == null) {
                    break;
                }
                Node.ParseFromStream(7, true);
                Node = Node.NextSibling;
            }
        }

        /// <summary>
        /// Delegates to the document type when there is one; a document without one always yields
        /// the empty XML string.
        /// </summary>
        public string LookupEntityByRef(string aRef) {
            TElXMLDOMDocument thisObj = this;
            string result = SBXMLDefs.__Global.EmptyXMLString;
            TElXMLDOMDocumentType docType = thisObj.DocumentType;
            if (docType != null) {
                result = docType.LookupEntityByRef(aRef);
            }
            return result;
        }

        /// <summary>
        /// Splits TagName into prefix and local name. An empty local name throws EXMLDOMSyntax
        /// 725044. The element is created detached; the caller must insert it.
        /// </summary>
        public virtual TElXMLDOMElement CreateElement(string TagName) {
            TElXMLDOMElement result = new TElXMLDOMElement(this);
            result.fPrefix = __Global.XMLGetPrefix(TagName);
            result.fNodeName = __Global.XMLGetLocalName(TagName);
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725044, "CreateElement w/ empty tag name");
            }
            return result;
        }

        /// <summary>
        /// Creates a detached fragment owned by this document.
        /// </summary>
        public TElXMLDOMDocumentFragment CreateDocumentFragment() {
            TElXMLDOMDocumentFragment result = new TElXMLDOMDocumentFragment(this);
            return result;
        }

        /// <summary>
        /// The text is stored as given, and the node is detached until appended.
        /// </summary>
        public TElXMLDOMText CreateTextNode(string Data) {
            TElXMLDOMText fNext = new TElXMLDOMText(this);
            fNext.fNodeValue = Data;
            return fNext;
        }

        /// <summary>
        /// The data is stored as given; the comment has this document as owner and is not attached.
        /// </summary>
        public TElXMLDOMComment CreateComment(string Data) {
            TElXMLDOMComment result = new TElXMLDOMComment(this);
            result.fNodeValue = Data;
            return result;
        }

        /// <summary>
        /// Same prefix and local-name split as CreateElement, with error code 725045 for an empty
        /// local name.
        /// </summary>
        public virtual TElXMLDOMAttr CreateAttribute(string Name) {
            TElXMLDOMAttr result = new TElXMLDOMAttr(this);
            result.fPrefix = __Global.XMLGetPrefix(Name);
            result.fNodeName = __Global.XMLGetLocalName(Name);
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725045, "CreateAttributeNS w/ empty name");
            }
            return result;
        }

        /// <summary>
        /// A new list is built on every call, filtered by TagName.
        /// </summary>
        public TElXMLDOMNodeList GetElementsByTagName(string TagName) {
            TElXMLDOMNodeList result = new TElXMLDOMNodeList(this, TagName, false);
            return result;
        }

        /// <summary>
        /// Deep or shallow copy of aNode with this document as the copy's owner; the original node
        /// is not changed.
        /// </summary>
        public TElXMLDOMNode ImportNode(TElXMLDOMNode aNode, bool Deep) {
            TElXMLDOMNode result = aNode.CloneNode(Deep, this);
            return result;
        }

        /// <summary>
        /// Like CreateElement but also stores the namespace URI. ParseFromStream uses it with a
        /// placeholder name before the element parses itself.
        /// </summary>
        public virtual TElXMLDOMElement CreateElementNS(string aNSURI, string aName) {
            TElXMLDOMElement result = new TElXMLDOMElement(this);
            result.fNamespaceURI = aNSURI;
            result.fPrefix = __Global.XMLGetPrefix(aName);
            result.fNodeName = __Global.XMLGetLocalName(aName);
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725044, "CreateElementNS w/ empty tag name");
            }
            return result;
        }

        /// <summary>
        /// Stores the namespace URI and splits aName; an empty local name throws 725045.
        /// </summary>
        public virtual TElXMLDOMAttr CreateAttributeNS(string aNSURi, string aName) {
            TElXMLDOMAttr result = new TElXMLDOMAttr(this);
            result.fNamespaceURI = aNSURi;
            result.fPrefix = __Global.XMLGetPrefix(aName);
            result.fNodeName = __Global.XMLGetLocalName(aName);
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725045, "CreateAttributeNS w/ empty name");
            }
            return result;
        }

        /// <summary>
        /// A new list filtered by namespace URI and local name on every call.
        /// </summary>
        public TElXMLDOMNodeList GetElementsByTagNameNS(string aNSURi, string aName) {
            TElXMLDOMNodeList result = new TElXMLDOMNodeList(this, aNSURi, aName, false);
            return result;
        }

        /// <summary>
        /// Searches only below the document element, depth first, so the document element's own id
        /// attributes are never compared. Returns null when the document has no element or no match
        /// is found.
        /// </summary>
        public TElXMLDOMElement GetElementByID(string aElementID) {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMElement result = 
				thisObj.DocumentElement != null ? 
				(thisObj.FindIDElement(thisObj.DocumentElement, aElementID) as TElXMLDOMElement) : null;
            return result;
        }

        /// <summary>
        /// Data becomes the entity's name, not its value; an empty name throws 725045.
        /// </summary>
        public TElXMLDOMEntity CreateEntity(string Data) {
            TElXMLDOMEntity result = new TElXMLDOMEntity(this);
            result.fNodeName = Data;
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725045, "CreateEntity w/ empty name");
            }
            return result;
        }

        /// <summary>
        /// The data is stored as given; the section is created detached.
        /// </summary>
        public virtual TElXMLDOMCDATASection CreateCDATASection(string Data) {
            TElXMLDOMCDATASection result = new TElXMLDOMCDATASection(this);
            result.fNodeValue = Data;
            return result;
        }

        /// <summary>
        /// Target becomes the node name and Data the value; an empty target throws 725045.
        /// </summary>
        public virtual TElXMLDOMProcessingInstruction CreateProcessingInstruction(string Target, string Data) {
            TElXMLDOMProcessingInstruction result = new TElXMLDOMProcessingInstruction(this);
            result.fNodeName = Target;
            result.fNodeValue = Data;
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725045, "CreateProcessingInstruction w/ empty target");
            }
            return result;
        }

        /// <summary>
        /// Name is required; an empty one throws 725045, and the reference is created detached.
        /// </summary>
        public virtual TElXMLDOMEntityReference CreateEntityReference(string Name) {
            TElXMLDOMEntityReference result = new TElXMLDOMEntityReference(this);
            result.fNodeName = Name;
			string tempRefStringHelper0 = result.fNodeName;
            if (((tempRefStringHelper0 != null) ? tempRefStringHelper0.Length : 0) == 0) {
                throw new EXMLDOMSyntax(725045, "CreateEntityReference w/ empty name");
            }
            return result;
        }

        /// <summary>
        /// Copies the declaration settings, BOM flag and implementation, then deep-clones every
        /// top-level child into the new document in order. The codec, parser and namespace map are
        /// not copied, so the clone starts with none.
        /// </summary>
        public TElXMLDOMDocument Clone() {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMDocument result = new TElXMLDOMDocument();
            result.fImplementation = fImplementation;
            result.FXMLVersion = FXMLVersion;
            result.FOriginalEncoding = FOriginalEncoding;
            result.FStandAlone = FStandAlone;
            result.FWriteBOM = FWriteBOM;
            TElXMLDOMNode child = thisObj.FirstChild;
            while (child != null) {
                result.AppendChild(child.CloneNode(true, result));
                child = child.NextSibling;
            }
            return result;
        }

        /// <summary>
        /// Computed by scanning the children on each read, not cached.
        /// </summary>
        public TElXMLDOMDocumentType DocumentType {
            get {
                TElXMLDOMDocument thisObj = this;
                TElXMLDOMDocumentType result = thisObj.GetDocumentType();
                return result;
            }
        }

        public TElXMLDOMImplementation Impl {
            get {
                return fImplementation;
            }
        }

        /// <summary>
        /// Computed on each read by GetDocumentElement; null when the document has no element
        /// child.
        /// </summary>
        public TElXMLDOMElement DocumentElement {
            get {
                TElXMLDOMDocument thisObj = this;
                TElXMLDOMElement result = thisObj.GetDocumentElement();
                return result;
            }
        }

        public TElXMLDOMAttr XmlNS {
            get {
                return FXmlNS;
            }
        }

        /// <summary>
        /// Read-only; only ParseStartup or Clone sets it.
        /// </summary>
        public string OriginalEncoding {
            get {
                return FOriginalEncoding;
            }
        }

        public string Version {
            get {
                return FXMLVersion;
            }
            set {
                FXMLVersion = value;
            }
        }

        /// <summary>
        /// Read by the save methods when they create their own UTF-8 codec.
        /// </summary>
        public bool WriteBOM {
            get {
                return FWriteBOM;
            }
            set {
                FWriteBOM = value;
            }
        }

        public virtual TElXMLDOMDocument.MetaClass GetMetaClass() {
            return TElXMLDOMDocument.MetaClass.fInstance;
        }

        /// <summary>
        /// Pre-order depth-first search over element children. Each element is first checked for an
        /// "Id", "id" or "ID" attribute equal to aElementID; if none matches, its subtree is
        /// searched before its next sibling. For root &gt; a &gt; b(id=x) and root &gt; c(Id=x), b
        /// is returned because a's subtree is searched before c. Non-element children are skipped.
        /// </summary>
        private TElXMLDOMNode FindIDElement(TElXMLDOMNode Element, string aElementID) {
            TElXMLDOMDocument thisObj = this;
            TElXMLDOMNode result = null;
            TElXMLDOMNode Child = Element.FirstChild;
            while (Child != null) {
                if (Child.NodeType == 1) {
                    if (((Child as TElXMLDOMElement)["Id"] == aElementID)
                                || ((Child as TElXMLDOMElement)["id"] == aElementID)
                                || ((Child as TElXMLDOMElement)["ID"] == aElementID)
                    ) {
                        result = Child;
                        break;
                    } else {
                        result = thisObj.FindIDElement(Child, aElementID);
                        if (result != null) {
                            break;
                        }
                    }
                }
                Child = Child.NextSibling;
            }
            return result;
        }

        /// <summary>
        /// Resets the declaration fields, then reads an optional XML declaration in a fixed order:
        /// version (required), encoding, standalone, then "?&gt;". When no declaration is present
        /// the fields stay at "", "" and -1.
        /// </summary>
        private void ParseStartup() {
            TElXMLDOMDocument thisObj = this;
            this.FXMLVersion = "";
            this.FOriginalEncoding = "";
            this.FStandAlone = -1;
            // The start position is saved so that a processing instruction whose name only begins
            // with "xml", such as "<?xml-stylesheet", can be rewound and left to the main loop.
            System.Int64 SPos = thisObj.Parser().LastPos;
            if (thisObj.Parser().CheckFor("<?xml", false)) {
                if (!(__Global.isXMLblank(thisObj.Parser().Last))) {
                    // Restores the position and re-reads the current character so the parser's
                    // lookahead matches the rewound position.
                    thisObj.Parser().sPos = SPos;
                    thisObj.Parser().NextChar();
                    return;
                }
                thisObj.Parser().SkipBlank();
                thisObj.Parser().ExpectString("version");
                thisObj.Parser().SkipBlank();
                if (!(thisObj.Parser().CheckFor("=", false))) {
                    thisObj.Parser().RaiseExc("ParseStartUp: \"=\" expected");
                }
                thisObj.Parser().SkipBlank();
                // The opening quote is kept so the value must end with the same quote character.
                char qm = thisObj.Parser().Last;
                if (qm == '\'' || qm == '\"') {
                    thisObj.Parser().NextChar();
                    this.FXMLVersion = thisObj.Parser().GetWhile(65536);
                    thisObj.Parser().ExpectString(qm + "");
                } else {
                    thisObj.Parser().RaiseExc("ParseStartUp: quote expected");
                }
                thisObj.Parser().SkipBlank();
                if (thisObj.Parser().CheckFor("encoding", false)) {
                    thisObj.Parser().SkipBlank();
                    if (!(thisObj.Parser().CheckFor("=", false))) {
                        thisObj.Parser().RaiseExc("ParseStartUp: \"=\" expected");
                    }
                    thisObj.Parser().SkipBlank();
                    qm = thisObj.Parser().Last;
                    if (qm == '\'' || qm == '\"') {
                        thisObj.Parser().NextChar();
                        if (!(__Global.isletter(thisObj.Parser().Last))) {
                            thisObj.Parser().RaiseExc("ParseStartUp: expected letter (A-Z,a-z)");
                        }
                        this.FOriginalEncoding = thisObj.Parser().GetWhile(32768);
                        thisObj.Parser().ExpectString(qm + "");
                        // If the declared encoding differs from the current codec's name, ignoring
                        // case, a matching codec is looked up and MigrateTo runs on the old codec.
                        // The old codec is then freed, and both fEnc and the parser's document
                        // codec point at the new one. MigrateTo must run before the free.
                        if (!((thisObj.fEnc.Name.ToLower(CultureInfo.InvariantCulture) == thisObj.FOriginalEncoding.ToLower(CultureInfo.InvariantCulture)))) {
                            SBXMLCharsets.TElXMLCodec TempCodec = SBXMLCharsets.TElXMLCodec.MetaClass.Instance.GetCodec(this.FOriginalEncoding);
                            if (TempCodec == null) {
                                thisObj.Parser().RaiseExc("ParseStartUp: invalid encoding name");
                            }
                            thisObj.fEnc.MigrateTo(TempCodec);
                            object tempRefObject0 = thisObj.fEnc;
                            SBUtils.__Global.FreeAndNil(ref tempRefObject0);
                            thisObj.fEnc = (SBXMLCharsets.TElXMLCodec)tempRefObject0;
                            thisObj.fEnc = TempCodec;
                            thisObj.Parser().fDocEnc = TempCodec;
                        }
                    } else {
                        thisObj.Parser().RaiseExc("ParseStartUp: quote expected");
                    }
                }
                thisObj.Parser().SkipBlank();
                if (thisObj.Parser().CheckFor("standalone", false)) {
                    thisObj.Parser().SkipBlank();
                    if (!(thisObj.Parser().CheckFor("=", false))) {
                        thisObj.Parser().RaiseExc("ParseStartUp: \"=\" expected");
                    }
                    thisObj.Parser().SkipBlank();
                    qm = thisObj.Parser().Last;
                    if (qm == '\'' || qm == '\"') {
                        thisObj.Parser().NextChar();
                        // Checking the word together with the closing quote consumes both in one
                        // step, so "yes" followed by a different quote does not match.
                        if (thisObj.Parser().CheckFor("yes" + qm, false)) {
                            this.FStandAlone = 1;
                        } else if (thisObj.Parser().CheckFor("no" + qm, false)) {
                            this.FStandAlone = 0;
                        } else {
                            thisObj.Parser().RaiseExc(qm + "yes" + qm + " or " + qm + "no" + qm + " expected");
                        }
                    }
                    thisObj.Parser().SkipBlank();
                }
                // Whatever attributes were present, the declaration must end with "?>" after
                // optional blanks.
                thisObj.Parser().ExpectString("?>");
            }
        }

        /// <summary>
        /// Called only when FStandAlone is above -1, so 1 gives "yes" and 0 gives "no".
        /// </summary>
        private string GetStandAloneText() {
            string result;
            if (this.FStandAlone > 0) {
                result = "yes";
            } else {
                result = "no";
            }
            return result;
        }

        public class MetaClass {

            internal static readonly TElXMLDOMDocument.MetaClass fInstance;

            public MetaClass() {}

            public static TElXMLDOMDocument.MetaClass Instance {
                get {
                    return fInstance;
                }
            }

            public virtual System.Type ActualType {
                get {
                    return typeof(TElXMLDOMDocument);
                }
            }

            static MetaClass() {
                fInstance = new TElXMLDOMDocument.MetaClass();
            }

            public virtual object @new() {
                return new TElXMLDOMDocument();
            }
        }
    }
}
