/*
 * Models an XML DOM tree in which each node keeps links to its parent, its siblings and the owner
 * document, and subclasses hold the actual child storage through overridable accessors. Child
 * edits (append, insert, remove, replace) re-link the doubly linked sibling chain and keep each
 * child's zero-based sibling index current. Removal frees the detached node. Serialization goes
 * through the owner document's parser: writing straight to the stream records each node's byte
 * offset and length for later raw reads, while GetOuterXMLCanonical points the parser's output at
 * a temporary string codec. A node set holds query results and may own its nodes, and a node list
 * gives a live, filtered view over one node's children.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using SBUtils;
using SBXMLDefs;
using SBXMLCharsets;
using SBXMLPath;

namespace SBXMLCore
{
    /// <summary>
    /// Abstract DOM node. The base class has no child storage, so the first/last child getters
    /// return null and the setters throw; container subclasses override them. Sibling links and
    /// fRelativeIndex are kept consistent only by AppendChild, InsertBefore and RemoveChild, so
    /// code that edits the tree should go through them.
    /// </summary>
    internal abstract class TElXMLDOMNode : TSBDisposableBase
    {
        /// <summary>
        /// Byte offset of this node's serialized form in the parser stream, recorded by
        /// SafeSaveToStream and read back by GetRawData.
        /// </summary>
        protected internal int fPosInStream;
        /// <summary>
        /// Byte length of the last direct save of this node; zero until the node has been written
        /// straight to the stream.
        /// </summary>
        protected internal int fLenInStream;
        protected internal TElXMLDOMNode fParentNode;
        protected internal TElXMLDOMNode fPreviousSibling;
        protected internal TElXMLDOMNode fNextSibling;
        protected internal TElXMLDOMDocument fOwnerDocument;
        /// <summary>
        /// Zero-based position among siblings, which is 0 for the first child and one more than the
        /// previous sibling otherwise.
        /// </summary>
        protected internal int fRelativeIndex;

        /// <summary>
        /// Numeric node kind. Elsewhere in this class, 1 is treated as an element (cast to
        /// TElXMLDOMElement), 3 as text, and 9 and 11 are rejected as Document and
        /// DocumentFragment.
        /// </summary>
        protected internal abstract int GetNodeType();

        protected internal virtual string GetNodeName()
        {
            return GetLocalName();
        }

        protected internal abstract string GetLocalName();

        protected internal virtual string GetPrefix()
        {
            return "";
        }

        protected internal virtual string GetNamespaceURI()
        {
            return "";
        }

        protected internal virtual bool GetLoaded()
        {
            return true;
        }

        protected internal virtual TElXMLDOMNode GetFirstChild()
        {
            return null;
        }

        protected internal virtual TElXMLDOMNode GetLastChild()
        {
            return null;
        }

        /// <summary>
        /// Leaf nodes land here, so AppendChild or InsertBefore on a node that does not override
        /// this throws EXMLDOMSyntax.
        /// </summary>
        protected internal virtual void SetFirstChild(TElXMLDOMNode Node)
        {
            throw new EXMLDOMSyntax(725048, "Node can't have child elements.");
        }

        protected internal virtual void SetLastChild(TElXMLDOMNode Node)
        {
            throw new EXMLDOMSyntax(725048, "Node can't have child elements.");
        }

        /// <summary>
        /// Frees children from last to first. The previous sibling is read before the free because
        /// the child reference is set to nil by FreeAndNil. The links held by this node are not
        /// reset here, so this is meant for teardown from Destroy.
        /// </summary>
        protected internal virtual void ClearChilds()
        {
            var self = this;
            TElXMLDOMNode Child = self.LastChild;
            while (Child != null)
            {
                TElXMLDOMNode Prev = Child.PreviousSibling;
                object tmpObj = Child;
                SBUtils.__Global.FreeAndNil(ref tmpObj);
                Child = (TElXMLDOMNode)tmpObj;
                Child = Prev;
            }
        }

        protected internal virtual TElXMLDOMNodeList GetChildNodes()
        {
            return null;
        }

        /// <summary>
        /// A new node starts detached: no parent or siblings, index 0, and no recorded stream span.
        /// </summary>
        protected internal TElXMLDOMNode(TElXMLDOMDocument aOwner) : base()
        {
            fOwnerDocument = aOwner;
            fPosInStream = 0;
            fLenInStream = 0;
            fRelativeIndex = 0;
            fParentNode = null;
            fPreviousSibling = null;
            fNextSibling = null;
            fRelativeIndex = 0;
        }

        /// <summary>
        /// Returns false when parsing fails; callers use SafeParseFromStream or ReloadData, which
        /// reposition the parser afterwards.
        /// </summary>
        protected internal abstract bool ParseFromStream(short Mode, bool aReload);

        protected internal abstract void InternalSaveToStream(short aMethod);

        /// <summary>
        /// Writes the children in document order through SafeSaveToStream, so each child also
        /// records its own stream span.
        /// </summary>
        protected internal void SaveChildrenToStream(short aMethod)
        {
            var self = this;
            TElXMLDOMNode Node = self.FirstChild;
            while (Node != null)
            {
                Node.SafeSaveToStream(aMethod);
                Node = Node.NextSibling;
            }
        }

        /// <summary>
        /// Stops at the first child that fails and returns false. It returns true when every child
        /// reloads, and also when there are no children.
        /// </summary>
        protected internal virtual bool ReloadChildrenFromStream(short Mode)
        {
            var self = this;
            bool ReloadRslt = false;
            TElXMLDOMNode Node = self.FirstChild;
            while (Node != null)
            {
                if (!Node.SafeParseFromStream(Mode, true))
                {
                    return ReloadRslt;
                }
                Node = Node.NextSibling;
            }
            return true;
        }

        protected internal TElXMLParser Parser()
        {
            return fOwnerDocument.fParser;
        }

        protected internal TElXMLCodec Codec()
        {
            return fOwnerDocument.fEnc;
        }

        /// <summary>
        /// Deep-clones each child into aCloneOwner and appends it to aCopy. aCopy must belong to
        /// aCloneOwner, otherwise AppendChild throws EXMLDOMWrongDocument. For element clones,
        /// fDisablePrefixUpdate is raised around the append because AppendChild calls UpdatePrefix
        /// on elements.
        /// </summary>
        protected internal void CloneChildren(TElXMLDOMNode aCopy, TElXMLDOMDocument aCloneOwner)
        {
            var self = this;
            TElXMLDOMNode Node = self.FirstChild;
            while (Node != null)
            {
                TElXMLDOMNode clone = Node.CloneNode(true, aCloneOwner);
                if (clone is TElXMLDOMElement)
                {
                    (clone as TElXMLDOMElement).fDisablePrefixUpdate = true;
                    aCopy.AppendChild(clone);
                    (clone as TElXMLDOMElement).fDisablePrefixUpdate = false;
                }
                else
                {
                    aCopy.AppendChild(clone);
                }
                Node = Node.NextSibling;
            }
        }

        /// <summary>
        /// Returns hs escaped for output under serialization method aMethod. LF and TAB become
        /// character references only inside attribute values. Other control characters below 32
        /// become hex references, except CR when aMethod is 0 or 5, which is kept as is. A double
        /// quote is escaped only in attributes, and an apostrophe only under method 0 or 5 when the
        /// attribute's quote is an apostrophe. The characters &amp; and &lt; are always escaped,
        /// and &gt; only outside attributes. Example: text "a&lt;b" gives "a&amp;lt;b", and the
        /// attribute value x"y gives x&amp;quot;y.
        /// </summary>
        protected internal string NormalizeText(string hs, short aMethod)
        {
            char[] tmpResult = null;
            string tmpStr = null;
            var source = hs;
            int tmpResultLength = hs != null ? source.Length : 0;
            // The buffer starts at the input length, which is enough when nothing needs escaping;
            // a null hs yields an empty string.
            SBUtils.__Global.SetLength(ref tmpResult, tmpResultLength);
            int tmpCounter = 0;
            int tmpHSLast = hs != null ? hs.Length : 0;
            int tmpHSCounter = 0;
            while (tmpHSCounter < tmpHSLast)
            {
                tmpStr = "";
                if (hs[tmpHSCounter] == '\x0A' /*#10*/)
                {
                    if (fParentNode != null && fParentNode is TElXMLDOMAttr)
                    {
                        tmpStr = "&#xA;";
                    }
                }
                else if (hs[tmpHSCounter] == '\x09' /*#9*/)
                {
                    if (fParentNode != null && fParentNode is TElXMLDOMAttr)
                    {
                        tmpStr = "&#x9;";
                    }
                }
                else if ((int)hs[tmpHSCounter] < 32)
                {
                    if (hs[tmpHSCounter] != '\x0D' /*#13*/ || (aMethod != 0 && aMethod != 5))
                    {
                        tmpStr = "&#x" + SBUtils.__Global.IntToHex(hs[tmpHSCounter], 0).ToUpper(CultureInfo.InvariantCulture) + ";";
                    }
                }
                else if (hs[tmpHSCounter] == '\"' /*'"'*/ && fParentNode != null && fParentNode is TElXMLDOMAttr)
                {
                    tmpStr = "&quot;";
                }
                else if (hs[tmpHSCounter] == '\'' /*"'"*/&& (aMethod == 0 || aMethod == 5) && fParentNode != null && fParentNode is TElXMLDOMAttr && (fParentNode as TElXMLDOMAttr).Quote == '\'' /*"'"*/)
                {
                    tmpStr = "&apos;";
                }
                else if (hs[tmpHSCounter] == '\x26' /*'&'*/)
                {
                    tmpStr = "&amp;";
                }
                else if (hs[tmpHSCounter] == '\x3C' /*'<'*/)
                {
                    tmpStr = "&lt;";
                }
                else if (hs[tmpHSCounter] == '\x3E' /*'>'*/&& (fParentNode == null || !(fParentNode is TElXMLDOMAttr)))
                {
                    tmpStr = "&gt;";
                }
                // An empty entity means the character is copied unchanged.
                var entity = tmpStr;
                var entityLength = entity != null ? entity.Length : 0;
                if (entityLength == 0)
                {
                    var position = tmpCounter;
                    var buffer = tmpResult;
                    var bufferLength = buffer != null ? buffer.Length : 0;
                    if (position >= bufferLength)
                    {
                        // Grows by about a quarter plus one when the buffer is full. With 8
                        // characters written, the new length is 8+2+1=11.
                        SBUtils.__Global.SetLength(ref tmpResult, tmpCounter + (tmpCounter >> 2) + 1);
                    }
                    tmpResult[tmpCounter] = hs[tmpHSCounter];
                    tmpCounter++;
                }
                else
                {
                    var requiredLength = tmpCounter + (tmpStr != null ? tmpStr.Length : 0);
                    var buffer = tmpResult;
                    var bufferLength = buffer != null ? buffer.Length : 0;
                    if (bufferLength < requiredLength)
                    {
                        // Grows to at least a quarter more than the current count. With 40 written
                        // and "&amp;" needing 45, the buffer grows to 50; with 20 written, the 25
                        // needed is kept.
                        if (tmpCounter + (tmpCounter >> 2) > requiredLength)
                        {
                            requiredLength = tmpCounter + (tmpCounter >> 2);
                        }
                        SBUtils.__Global.SetLength(ref tmpResult, requiredLength);
                    }
                    for (int i = 0, lastIndex = (tmpStr != null ? tmpStr.Length : 0) - 1; i <= lastIndex; i++)
                    {
                        tmpResult[tmpCounter] = tmpStr[i];
                        tmpCounter++;
                    }
                }
                tmpHSCounter++;
            }
            // The buffer may be longer than the text, so only the first tmpCounter characters form
            // the result.
            string result = new string(tmpResult, 0, tmpCounter);
            SBUtils.__Global.ReleaseArray(ref tmpResult);
            SBUtils.__Global.ReleaseString(ref tmpStr);
            return result;
        }

        /// <summary>
        /// Applies the same escaping rules as NormalizeText but writes each piece straight to the
        /// parser; the two must change together or the string and stream outputs will differ.
        /// </summary>
        protected internal void NormalizaAndSaveTextToStream(string hs, short aMethod)
        {
            var self = this;
            int tmpHSLast = hs != null ? hs.Length : 0;
            int tmpHSCounter = 0;
            while (tmpHSCounter < tmpHSLast)
            {
                bool specSymb = false;
                if (hs[tmpHSCounter] == '\x0A' /*#10*/)
                {
                    if (fParentNode != null && fParentNode is TElXMLDOMAttr)
                    {
                        self.Parser().Write("&#xA;");
                        specSymb = true;
                    }
                }
                else if (hs[tmpHSCounter] == '\x09' /*#9*/)
                {
                    if (fParentNode != null && fParentNode is TElXMLDOMAttr)
                    {
                        self.Parser().Write("&#x9;");
                        specSymb = true;
                    }
                }
                else if ((int)hs[tmpHSCounter] < 32)
                {
                    if (hs[tmpHSCounter] != '\x0D' /*#13*/ || (aMethod != 0 && aMethod != 5))
                    {
                        self.Parser().Write("&#x");
                        self.Parser().Write(SBUtils.__Global.IntToHex(hs[tmpHSCounter], 0).ToUpper(CultureInfo.InvariantCulture));
                        self.Parser().Write(';');
                        specSymb = true;
                    }
                }
                else if (hs[tmpHSCounter] == '\"' /*'"'*/ && fParentNode != null && fParentNode is TElXMLDOMAttr)
                {
                    self.Parser().Write("&quot;");
                    specSymb = true;
                }
                else if (hs[tmpHSCounter] == '\'' /*"'"*/&& (aMethod == 0 || aMethod == 5) && fParentNode != null && fParentNode is TElXMLDOMAttr && (fParentNode as TElXMLDOMAttr).Quote == '\'' /*"'"*/)
                {
                    self.Parser().Write("&apos;");
                    specSymb = true;
                }
                else if (hs[tmpHSCounter] == '\x26' /*'&'*/)
                {
                    self.Parser().Write("&amp;");
                    specSymb = true;
                }
                else if (hs[tmpHSCounter] == '\x3C' /*'<'*/)
                {
                    self.Parser().Write("&lt;");
                    specSymb = true;
                }
                else if (hs[tmpHSCounter] == '\x3E' /*'>'*/&& (fParentNode == null || !(fParentNode is TElXMLDOMAttr)))
                {
                    self.Parser().Write("&gt;");
                    specSymb = true;
                }
                if (!specSymb)
                {
                    self.Parser().Write(hs[tmpHSCounter]);
                }
                tmpHSCounter++;
            }
        }
        /// <summary>
        /// Records the parser's LastPos first. If the parse fails, it sets sPos back to that value
        /// and calls NextChar, so a failed node leaves the parser at the saved point rather than
        /// where parsing stopped.
        /// </summary>
        protected internal bool SafeParseFromStream(short Mode, bool aReload)
        {
            var self = this;
            int prevRead = (int)self.Parser().LastPos;
            bool exitCode = ParseFromStream(Mode, aReload);
            if (!exitCode)
            {
                self.Parser().sPos = prevRead;
                self.Parser().NextChar();
            }
            return exitCode;
        }

        /// <summary>
        /// Records the span only when the parser has no output codec, meaning output goes to the
        /// real stream. While GetOuterXMLCanonical redirects output to a string, existing spans are
        /// left untouched. Length is the sPos difference across the write.
        /// </summary>
        protected internal void SafeSaveToStream(short aMethod)
        {
            var self = this;
            if (self.Parser() != null && self.Parser().fOEnc == null)
            {
                fPosInStream = (int)self.Parser().sPos;
            }
            InternalSaveToStream(aMethod);
            if (self.Parser() != null && self.Parser().fOEnc == null)
            {
                fLenInStream = (int)(self.Parser().sPos - fPosInStream);
            }
        }

        /// <summary>
        /// Requires both a parser and a codec, and throws EElXMLError otherwise. Unlike
        /// SafeParseFromStream, it restores the parser position whether or not the parse succeeds.
        /// </summary>
        public bool ReloadData(short LoadedData)
        {
            var self = this;
            if (self.Parser() == null || self.OwnerDocument.fEnc == null)
            {
                throw new EElXMLError(725046, "Failed to reload node data.");
            }
            int prevRead = (int)self.Parser().LastPos;
            bool result = ParseFromStream(LoadedData, true);
            self.Parser().sPos = prevRead;
            self.Parser().NextChar();
            return result;
        }

        /// <summary>
        /// The base only forwards the request to every child; node kinds that hold data override
        /// it.
        /// </summary>
        public virtual void UnloadData(short DataToUnload)
        {
            var self = this;
            TElXMLDOMNode Node = self.FirstChild;
            while (Node != null)
            {
                Node.UnloadData(DataToUnload);
                Node = Node.NextSibling;
            }
        }
        /// <summary>
        /// Seeks the codec's stream to the recorded offset, reads fLenInStream bytes, then restores
        /// the previous position. Example: a node saved at offset 100 with length 20 returns bytes
        /// 100 to 119. It throws when the document has no codec.
        /// </summary>
        protected internal byte[] GetRawData()
        {
            if (fOwnerDocument.fEnc == null)
            {
                throw new EElXMLError(725047, "Failed to load RawData.");
            }
            int CurPos = (int)fOwnerDocument.fEnc.Stream.Position;
            fOwnerDocument.fEnc.Stream.Position = fPosInStream;
            byte[] result = default(byte[]);
            SBUtils.__Global.SetLength(ref result, fLenInStream);
            __Global.ReadArr(fOwnerDocument.fEnc.Stream, result);
            fOwnerDocument.fEnc.Stream.Position = CurPos;
            return result;
        }

        protected internal string GetOuterXML()
        {
            return GetOuterXMLCanonical((short)0);
        }

        /// <summary>
        /// Creates the document parser on first use. It then makes the parser write into a
        /// temporary string codec, serializes this node with aMethod, and takes the collected text.
        /// The codec is freed in the finally block.
        /// </summary>
        public virtual string GetOuterXMLCanonical(short aMethod)
        {
            var self = this;
            if (fOwnerDocument.fParser == null)
            {
                fOwnerDocument.fParser = new TElXMLParser(self.OwnerDocument, false, "", true);
            }
            TElXMLStringCodec oldEnc = new TElXMLStringCodec();
            string result;
            try
            {
                fOwnerDocument.fParser.fOEnc = oldEnc;
                InternalSaveToStream(aMethod);
                result = oldEnc.Data;
                fOwnerDocument.fParser.fOEnc = null;
            }
            finally
            {
                object tmpObj = oldEnc;
                SBUtils.__Global.FreeAndNil(ref tmpObj);
                oldEnc = (TElXMLStringCodec)tmpObj;
            }
            return result;
        }

        /// <summary>
        /// The base ignores the inclusive namespace prefix list and uses the plain canonical form.
        /// </summary>
        public virtual string GetOuterXMLCanonical(short aMethod, string InclNSPrefixList)
        {
            return GetOuterXMLCanonical(aMethod);
        }

        protected internal virtual string GetNodeValue()
        {
            return "";
        }

        protected internal virtual void SetNodeValue(string aValue)
        {
        }

        protected internal virtual TElXMLDOMNamedNodeMap GetAttributes()
        {
            return null;
        }

        /// <summary>
        /// Children are freed before this node's own links are cleared and the base teardown runs.
        /// </summary>
        public override void Destroy()
        {
            ClearChilds();
            fParentNode = null;
            fPreviousSibling = null;
            fNextSibling = null;
            base.Destroy();
        }

        /// <summary>
        /// Creates the document's default namespace map on first use and reuses it for later
        /// queries.
        /// </summary>
        public TElXMLNodeSet SelectNodes(string XPath)
        {
            TElXMLNodeSet result;
            var self = this;
            if (self.OwnerDocument.FDefaultNSMap == null)
            {
                self.OwnerDocument.FDefaultNSMap = new TElXMLNamespaceMap();
            }
            result = self.SelectNodes(XPath, self.OwnerDocument.FDefaultNSMap);
            return result;
        }

        /// <summary>
        /// The result set is created with OwnNodes false, so freeing it does not free the matched
        /// tree nodes. If NSMap maps the empty prefix to a non-empty namespace, the empty prefix is
        /// registered with an empty namespace before the query runs. The XPath reader is freed even
        /// when the query throws.
        /// </summary>
        public TElXMLNodeSet SelectNodes(string XPath, TElXMLNamespaceMap NSMap)
        {
            TElXMLNodeSet result;
            SBXMLPath.TElXPath Reader = new SBXMLPath.TElXPath();
            try
            {
                if (!__Global.XMLCharPropsInitialized)
                {
                    __Global.InitializeXMLCharProps();
                }
                result = new TElXMLNodeSet(false);
                string oldEmptyPrefixNS = NSMap.FindNamespace("");
                if ((oldEmptyPrefixNS != null ? oldEmptyPrefixNS.Length : 0) > 0)
                {
                    NSMap.AddNamespace("", "");
                }
                Reader.ProcessQuery(XPath, result, this, NSMap, null);
            }
            finally
            {
                object tmpObj = Reader;
                SBUtils.__Global.FreeAndNil(ref tmpObj);
                Reader = (SBXMLPath.TElXPath)tmpObj;
            }
            return result;
        }

        /// <summary>
        /// A null RefChild appends. A null NewChild with a non-null RefChild returns null and
        /// changes nothing. Otherwise NewChild must come from the same document, must not be a
        /// Document or DocumentFragment, must not already have a parent, and RefChild must be a
        /// child of this node.
        /// </summary>
        public virtual TElXMLDOMNode InsertBefore(TElXMLDOMNode NewChild, TElXMLDOMNode RefChild)
        {
            TElXMLDOMNode result;
            var self = this;
            result = NewChild;
            if (RefChild == null)
            {
                AppendChild(NewChild);
                return result;
            }
            if (NewChild == null)
            {
                return result;
            }
            if (NewChild.fOwnerDocument != fOwnerDocument)
            {
                throw new EXMLDOMWrongDocument(725049, "Node.InsertBefore");
            }
            if (NewChild.NodeType == 9)
            {
                throw new EXMLDOMNotSupported(725050, "Node.InsertBefore w/ Document");
            }
            if (NewChild.NodeType == 11)
            {
                throw new EXMLDOMNotSupported(725050, "Node.InsertBefore w/ DocumentFragment");
            }
            if (NewChild.fParentNode != null)
            {
                throw new EXMLDOMHierarchyRequest(725051, "Node.InsertBefore -> cannot reuse node");
            }
            if (RefChild.ParentNode != this)
            {
                throw new EXMLDOMHierarchyRequest(725052, "Node.InsertBefore");
            }
            NewChild.fNextSibling = RefChild;
            // RefChild's previous sibling is non-null whenever RefChild is not the first child, so
            // the else branch is safe to dereference.
            if (RefChild == self.FirstChild)
            {
                SetFirstChild(NewChild);
            }
            else
            {
                RefChild.fPreviousSibling.fNextSibling = NewChild;
            }
            // Must run before the next line, which overwrites RefChild's previous link.
            NewChild.fPreviousSibling = RefChild.fPreviousSibling;
            RefChild.fPreviousSibling = NewChild;
            NewChild.fParentNode = this;
            // The new node takes RefChild's index, and RefChild and every later sibling shift up
            // by one. Example: with children at 0, 1 and 2, inserting before index 1 gives the new
            // node 1 and moves the old 1 and 2 to 2 and 3.
            NewChild.fRelativeIndex = RefChild.fRelativeIndex;
            while (RefChild != null)
            {
                RefChild.fRelativeIndex = RefChild.fRelativeIndex + 1;
                RefChild = RefChild.NextSibling;
            }
            if (NewChild.NodeType == 1)
            {
                (NewChild as TElXMLDOMElement).UpdatePrefix(true);
            }
            return result;
        }

        /// <summary>
        /// Inserts the new child before the old one, then removes and frees the old child. A null
        /// OldChild makes this a plain append. It returns NewChild.
        /// </summary>
        public virtual TElXMLDOMNode ReplaceChild(TElXMLDOMNode NewChild, TElXMLDOMNode OldChild)
        {
            InsertBefore(NewChild, OldChild);
            if (OldChild != null)
            {
                RemoveChild(OldChild);
            }
            return NewChild;
        }

        /// <summary>
        /// Unlinks OldChild, shifts later siblings' indexes down by one, and then frees OldChild,
        /// so callers must not use it afterwards. A null argument is ignored, and a child of
        /// another parent throws.
        /// </summary>
        public virtual void RemoveChild(TElXMLDOMNode OldChild)
        {
            var self = this;
            if (OldChild == null)
            {
                return;
            }
            if (OldChild.ParentNode != this)
            {
                throw new EXMLDOMHierarchyRequest(725052, "Node.RemoveChild");
            }
            if (OldChild == self.FirstChild)
            {
                SetFirstChild(self.FirstChild.fNextSibling);
            }
            else
            {
                OldChild.fPreviousSibling.fNextSibling = OldChild.fNextSibling;
            }
            if (OldChild == self.LastChild)
            {
                SetLastChild(self.LastChild.fPreviousSibling);
            }
            else
            {
                OldChild.fNextSibling.fPreviousSibling = OldChild.fPreviousSibling;
            }
            // OldChild's own next link was not cleared above, so it still leads to the siblings
            // that need renumbering.
            TElXMLDOMNode Node = OldChild.fNextSibling;
            while (Node != null)
            {
                Node.fRelativeIndex = Node.fRelativeIndex - 1;
                Node = Node.fNextSibling;
            }
            object tmpObj = OldChild;
            SBUtils.__Global.FreeAndNil(ref tmpObj);
            OldChild = (TElXMLDOMNode)tmpObj;
        }

        /// <summary>
        /// Checks ownership and node kind, then walks the ancestors of this node, including itself,
        /// so a node cannot be appended beneath itself. A node that already has a parent is
        /// rejected. The new child's index is the last child's index plus one, or 0 in an empty
        /// list. A null argument returns null.
        /// </summary>
        public virtual TElXMLDOMNode AppendChild(TElXMLDOMNode NewChild)
        {
            TElXMLDOMNode result;
            var self = this;
            result = NewChild;
            if (NewChild == null)
            {
                return result;
            }
            if (NewChild.fOwnerDocument != fOwnerDocument)
            {
                throw new EXMLDOMWrongDocument(725049, "Node.AppendChild");
            }
            if (NewChild.NodeType == 9)
            {
                throw new EXMLDOMNotSupported(725050, "Node.AppendChild w/ Document");
            }
            if (NewChild.NodeType == 11)
            {
                throw new EXMLDOMNotSupported(725050, "Node.AppendChild w/ DocumentFragments");
            }
            TElXMLDOMNode Node = this;
            while (Node != null)
            {
                if (Node == NewChild)
                {
                    throw new EXMLDOMHierarchyRequest(725052, "Node.AppendChild -> cycled appending");
                }
                Node = Node.ParentNode;
            }
            if (NewChild.fParentNode != null)
            {
                throw new EXMLDOMHierarchyRequest(725051, "Node.AppendChild -> cannot reuse node");
            }
            if (self.FirstChild != null)
            {
                self.LastChild.fNextSibling = NewChild;
                NewChild.fPreviousSibling = self.LastChild;
                NewChild.fRelativeIndex = self.LastChild.fRelativeIndex + 1;
            }
            else
            {
                SetFirstChild(NewChild);
                NewChild.fRelativeIndex = 0;
            }
            SetLastChild(NewChild);
            NewChild.fParentNode = this;
            if (NewChild.NodeType == 1)
            {
                (NewChild as TElXMLDOMElement).UpdatePrefix(true);
            }
            return result;
        }

        /// <summary>
        /// Same as AppendChild, but for elements the prefix-update flag is raised during the append
        /// and always cleared afterwards, even if the append throws.
        /// </summary>
        public TElXMLDOMNode AppendChild(TElXMLDOMNode NewChild, bool DisablePrefixUpdate)
        {
            TElXMLDOMNode result;
            if (DisablePrefixUpdate && NewChild.NodeType == 1)
            {
                (NewChild as TElXMLDOMElement).fDisablePrefixUpdate = true;
                try
                {
                    result = AppendChild(NewChild);
                }
                finally
                {
                    (NewChild as TElXMLDOMElement).fDisablePrefixUpdate = false;
                }
            }
            else
            {
                result = AppendChild(NewChild);
            }
            return result;
        }

        public virtual bool HasChildNodes()
        {
            var self = this;
            return self.FirstChild != null;
        }

        public TElXMLDOMNode CloneNode(bool Deep)
        {
            TElXMLDOMNode result;
            result = CloneNode(Deep, fOwnerDocument);
            return result;
        }

        /// <summary>
        /// The base has no cloning, so each cloneable node kind must override this.
        /// </summary>
        public virtual TElXMLDOMNode CloneNode(bool Deep, TElXMLDOMDocument aCloneOwner)
        {
            var self = this;
            throw new EXMLDOMNotSupported(724994, "CloneNode isn't implemented for " + self.GetType().Name);
        }

        /// <summary>
        /// Merges runs of adjacent text nodes (type 3) by appending each later text's data to the
        /// earlier one and removing the later node, which frees it. Other nodes are normalized
        /// recursively. Resetting Node to PrevNode lets a run of three merge fully: "a","b","c"
        /// becomes "abc".
        /// </summary>
        public void Normalize()
        {
            var self = this;
            TElXMLDOMNode Node = self.FirstChild;
            TElXMLDOMNode PrevNode = null;
            while (Node != null)
            {
                if (PrevNode != null && PrevNode.NodeType == 3 && Node.NodeType == 3)
                {
                    (PrevNode as TElXMLDOMText).AppendData((Node as TElXMLDOMText).Data);
                    RemoveChild(Node);
                    Node = PrevNode;
                }
                else
                {
                    Node.Normalize();
                }
                PrevNode = Node;
                Node = Node.NextSibling;
            }
        }

        public virtual bool HasAttributes()
        {
            return false;
        }

        public virtual bool isSupported(string Feature, string Version)
        {
            return false;
        }

        public TElXMLDOMNode FindNode(string aNodeName)
        {
            TElXMLDOMNode result;
            var self = this;
            result = self.FindNode(aNodeName, false);
            return result;
        }

        /// <summary>
        /// Searches the children in document order with an exact, case-sensitive NodeName match.
        /// When Deep is set, each non-matching child's subtree is searched before moving to the
        /// next sibling, so the first pre-order match wins. This node itself is never tested, and
        /// the result is null when nothing matches.
        /// </summary>
        public TElXMLDOMNode FindNode(string aNodeName, bool Deep)
        {
            TElXMLDOMNode result;
            var self = this;
            result = null;
            TElXMLDOMNode Node = self.FirstChild;
            while (Node != null)
            {
                if (Node.NodeName == aNodeName)
                {
                    result = Node;
                    break;
                }
                else
                {
                    if (Deep)
                    {
                        result = Node.FindNode(aNodeName, Deep);
                        if (result != null)
                        {
                            break;
                        }
                    }
                    Node = Node.NextSibling;
                }
            }
            return result;
        }

        /// <summary>
        /// Zero-based position among siblings, as kept by the child-editing methods.
        /// </summary>
        public int RelativeIndex
        {
            get
            {
                int result;
                result = fRelativeIndex;
                return result;
            }
        }

        public string NodeName
        {
            get
            {
                string result;
                result = GetNodeName();
                return result;
            }
        }

        public string NodeValue
        {
            get
            {
                string result;
                result = GetNodeValue();
                return result;
            }

            set
            {
                SetNodeValue(value);
            }
        }

        public int NodeType
        {
            get
            {
                int result;
                result = GetNodeType();
                return result;
            }
        }

        public TElXMLDOMNode ParentNode
        {
            get
            {
                TElXMLDOMNode result;
                result = fParentNode;
                return result;
            }
        }

        public TElXMLDOMNode FirstChild
        {
            get
            {
                TElXMLDOMNode result;
                result = GetFirstChild();
                return result;
            }
        }

        public TElXMLDOMNode LastChild
        {
            get
            {
                TElXMLDOMNode result;
                result = GetLastChild();
                return result;
            }
        }

        public TElXMLDOMNodeList ChildNodes
        {
            get
            {
                TElXMLDOMNodeList result;
                result = GetChildNodes();
                return result;
            }
        }

        public TElXMLDOMNode PreviousSibling
        {
            get
            {
                TElXMLDOMNode result;
                result = fPreviousSibling;
                return result;
            }
        }

        public TElXMLDOMNode NextSibling
        {
            get
            {
                TElXMLDOMNode result;
                result = fNextSibling;
                return result;
            }
        }

        public TElXMLDOMNamedNodeMap Attributes
        {
            get
            {
                TElXMLDOMNamedNodeMap result;
                result = GetAttributes();
                return result;
            }
        }

        public TElXMLDOMDocument OwnerDocument
        {
            get
            {
                TElXMLDOMDocument result;
                result = fOwnerDocument;
                return result;
            }
        }

        /// <summary>
        /// Reads the bytes from the stream on every access, so it depends on a prior direct save
        /// and an open codec.
        /// </summary>
        public byte[] RawData
        {
            get
            {
                byte[] result;
                var self = this;
                result = self.GetRawData();
                return result;
            }
        }

        /// <summary>
        /// Length of the span from the last direct save; zero if the node was never written to the
        /// stream.
        /// </summary>
        public int RawDataLength
        {
            get
            {
                int result;
                result = fLenInStream;
                return result;
            }
        }

        public bool Loaded
        {
            get
            {
                bool result;
                result = GetLoaded();
                return result;
            }
        }

        /// <summary>
        /// Serialization with method 0.
        /// </summary>
        public string OuterXML
        {
            get
            {
                string result;
                var self = this;
                result = self.GetOuterXML();
                return result;
            }
        }

        public string NamespaceURI
        {
            get
            {
                string result;
                result = GetNamespaceURI();
                return result;
            }
        }

        public string LocalName
        {
            get
            {
                string result;
                result = GetLocalName();
                return result;
            }
        }

        public string Prefix
        {
            get
            {
                string result;
                result = GetPrefix();
                return result;
            }
        }
    }

    /// <summary>
    /// Ordered list of nodes, such as XPath results. When FOwnNodes is set, Delete, Clear and
    /// Destroy free the nodes they drop; otherwise the nodes are only forgotten.
    /// </summary>
    internal class TElXMLNodeSet : TSBDisposableBase
    {

        protected ArrayList FNodes;
        protected bool FOwnNodes;
        protected int GetCount()
        {
            int result;
            result = FNodes.Count;
            return result;
        }

        /// <summary>
        /// Throws EElXMLError for any index outside 0..Count-1.
        /// </summary>
        protected TElXMLDOMNode GetNode(int Index)
        {
            TElXMLDOMNode result;
            if (Index >= 0 && Index < FNodes.Count)
            {
                result = FNodes[Index] as TElXMLDOMNode;
            }
            else
            {
                throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
            }
            return result;
        }

        public TElXMLNodeSet(bool AOwnNodes) : base()
        {
            FNodes = new ArrayList();
            FOwnNodes = AOwnNodes;
        }

        /// <summary>
        /// Deep-clones every node of the list and owns the clones, so the set stays valid after the
        /// source tree changes or is freed.
        /// </summary>
        public TElXMLNodeSet(TElXMLDOMNodeList NodeList) : base()
        {
            var self = this;
            FNodes = new ArrayList();
            FOwnNodes = true;
            for (int i = 0, lastIndex = NodeList.Length - 1; i <= lastIndex; i++)
            {
                self.Add(NodeList[i].CloneNode(true));
            }
        }

        public override void Destroy()
        {
            var self = this;
            self.Clear();
            object tmpObj = FNodes;
            SBUtils.__Global.FreeAndNil(ref tmpObj);
            FNodes = (ArrayList)tmpObj;
            base.Destroy();
        }

        /// <summary>
        /// Null nodes are not stored, and -1 is returned for them; otherwise the new index is
        /// returned.
        /// </summary>
        public int Add(TElXMLDOMNode ANode)
        {
            int result;
            if (ANode != null)
            {
                result = FNodes.Add(ANode);
            }
            else
            {
                result = -1;
            }
            return result;
        }

        public void Insert(int Index, TElXMLDOMNode ANode)
        {
            FNodes.Insert(Index, ANode);
        }

        public void Delete(int Index)
        {
            if (Index >= 0 && Index < FNodes.Count)
            {
                if (FOwnNodes)
                {
                    (FNodes[Index] as TElXMLDOMNode).Free();
                }
                FNodes.RemoveAt(Index);
            }
            else
            {
                throw new EElXMLError(724995, "Index out of bounds ({0}).", Index);
            }
        }

        /// <summary>
        /// Frees each node if owned and clears each slot before emptying the list.
        /// </summary>
        public void Clear()
        {
            for (int i = 0, lastIndex = FNodes.Count - 1; i <= lastIndex; i++)
            {
                if (FOwnNodes)
                {
                    (FNodes[i] as TElXMLDOMNode).Free();
                }
                FNodes[i] = null;
            }
            FNodes.Clear();
        }

        /// <summary>
        /// Compares by reference, so an equal but distinct clone is not found.
        /// </summary>
        public bool HasNode(TElXMLDOMNode Node)
        {
            bool result;
            result = false;
            for (int i = 0, lastIndex = FNodes.Count - 1; i <= lastIndex; i++)
            {
                if (FNodes[i] == Node)
                {
                    result = true;
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Reference comparison; returns -1 when absent.
        /// </summary>
        public int IndexOf(TElXMLDOMNode Node)
        {
            int result;
            result = -1;
            for (int i = 0, lastIndex = FNodes.Count - 1; i <= lastIndex; i++)
            {
                if (FNodes[i] == Node)
                {
                    result = i;
                    return result;
                }
            }
            return result;
        }

        public int Count
        {
            get
            {
                int result;
                var self = this;
                result = self.GetCount();
                return result;
            }
        }

        /// <summary>
        /// IndexerName makes the indexer appear as the property Node to other .NET languages.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Node")]
        public TElXMLDOMNode this[int Index]
        {
            get
            {
                TElXMLDOMNode result;
                var self = this;
                result = self.GetNode(Index);
                return result;
            }
        }

        public TElXMLDOMNode get_NodeDefault(int Index)
        {
            TElXMLDOMNode result;
            var self = this;
            result = self.GetNode(Index);
            return result;
        }

        /// <summary>
        /// Changing this later decides whether subsequent Delete, Clear or Destroy calls free the
        /// nodes.
        /// </summary>
        public bool OwnNodes
        {
            get
            {
                bool result;
                result = FOwnNodes;
                return result;
            }

            set
            {
                FOwnNodes = value;
            }
        }
    }

    /// <summary>
    /// Live, uncached view over the children of fNode. Every Length or index access walks the child
    /// chain again, so edits to the tree show up at once and each access costs time linear in the
    /// child count.
    /// </summary>
    internal class TElXMLDOMNodeList : TSBDisposableBase
    {

        protected TElXMLDOMNode fNode;
        protected string fNamespaceURI;
        protected string fFilter;
        protected bool fFiltered;
        protected bool fOwnNode;
        /// <summary>
        /// A node passes when its NamespaceURI equals fNamespaceURI and its LocalName equals
        /// fFilter, with "*" matching anything in either place. Example: namespace "*" and filter
        /// "item" accept every child whose LocalName is "item", whatever its namespace.
        /// </summary>
        protected bool Filtering(TElXMLDOMNode n)
        {
            bool result;
            result = fFiltered ? (!(fNamespaceURI == "*") ? (n.NamespaceURI == fNamespaceURI) : true) && (!(fFilter == "*") ? (fFilter == n.LocalName) : true) : true;
            return result;
        }

        protected int GetLength()
        {
            int result;
            var self = this;
            result = 0;
            TElXMLDOMNode Node = fNode.FirstChild;
            while (Node != null)
            {
                if (self.Filtering(Node))
                {
                    result++;
                }
                Node = Node.NextSibling;
            }
            return result;
        }

        /// <summary>
        /// The index counts matching children only. A negative or too-large index returns null
        /// instead of throwing.
        /// </summary>
        protected TElXMLDOMNode GetItem(int index)
        {
            TElXMLDOMNode result;
            var self = this;
            result = null;
            TElXMLDOMNode Node = fNode.FirstChild;
            int Matched = 0;
            while (Node != null)
            {
                if (self.Filtering(Node))
                {
                    if (Matched == index)
                    {
                        result = Node;
                        break;
                    }
                    else
                    {
                        Matched++;
                    }
                }
                Node = Node.NextSibling;
            }
            return result;
        }

        public TElXMLDOMNodeList(TElXMLDOMNode aNode, bool aOwnNode = false) : this(aNode, "*", "*", aOwnNode)
        {
        }

        public TElXMLDOMNodeList(TElXMLDOMNode aNode, string aFilter, bool aOwnNode = false) : this(aNode, "*", aFilter, aOwnNode)
        {
        }

        public TElXMLDOMNodeList(TElXMLDOMNode aNode, string aNSURI, string aFilter, bool aOwnNode = false) : base()
        {
            fNode = aNode;
            fFilter = aFilter;
            fNamespaceURI = aNSURI;
            // Filtering is skipped only when both the name and the namespace are "*".
            fFiltered = !(fFilter != "*") ? fNamespaceURI != "*" : true;
            fOwnNode = aOwnNode;
        }

        /// <summary>
        /// Frees the underlying node only when the list was created as its owner.
        /// </summary>
        public override void Destroy()
        {
            if (fOwnNode)
            {
                object tmpObj = fNode;
                SBUtils.__Global.FreeAndNil(ref tmpObj);
                fNode = (TElXMLDOMNode)tmpObj;
            }
            else
            {
                fNode = null;
            }
            SBUtils.__Global.ReleaseString(ref fFilter);
            SBUtils.__Global.ReleaseString(ref fNamespaceURI);
            base.Destroy();
        }

        public TElXMLDOMNode this[int index]
        {
            get
            {
                TElXMLDOMNode result;
                var self = this;
                result = self.GetItem(index);
                return result;
            }
        }

        public TElXMLDOMNode get_ItemDefault(int index)
        {
            TElXMLDOMNode result;
            var self = this;
            result = self.GetItem(index);
            return result;
        }

        public int Length
        {
            get
            {
                int result;
                var self = this;
                result = self.GetLength();
                return result;
            }
        }
    }
}
