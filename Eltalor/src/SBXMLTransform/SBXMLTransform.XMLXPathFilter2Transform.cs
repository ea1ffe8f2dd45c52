/*
 * Applies an XPath Filter 2.0 style transform: a list of filter items, each an XPath expression
 * with an intersect, subtract or union mode, is read from or written to XML and then applied in
 * order to a starting node set. LoadFromXML fills the items and gathers ancestor namespace
 * declarations. TransformData seeds a selection, InternalTransformData runs each item's XPath
 * through SelectNodes and edits the selection, and ConvertNodesToListInternal clones the result
 * under a placeholder element. The selection is held as two sets: a node in SelectedNodes stands
 * for its whole subtree unless it is also in ExpandedNodes, in which case only the node itself
 * counts and its kept children and attributes are listed separately. FCurrentItem is shared state,
 * set only while one item's XPath is evaluated so that here() can answer.
 */
using SBConstants;
using SBUtils;
using SBXML;
using SBXMLCore;
using SBXMLDefs;
using SBXMLSec;
using SBXMLUtils;
using System;
using System.Collections;
namespace SBXMLTransform {
internal class TElXMLXPathFilter2Transform : TElXMLTransform {
	/// <summary>
	/// Filter items in the order they are applied; the transform owns them and frees them in Delete
	/// and Clear.
	/// </summary>
	protected internal ArrayList FItems;
	/// <summary>
	/// Item whose XPath is being evaluated right now; it is null outside the SelectNodes call in
	/// InternalTransformData.
	/// </summary>
	protected internal TElXMLXPathFilterItem FCurrentItem;
	/// <summary>
	/// Prefix-to-URI declarations collected from the transform element and its ancestors, used for
	/// every item's XPath in addition to the item's own declarations.
	/// </summary>
	protected internal TElXMLNamespaceMap FParentNamespaceMap;
	/// <summary>
	/// XPath callback: answers here() with a one-node list holding the current item's XML element,
	/// and leaves List untouched for any other function name. It throws when no item is being
	/// evaluated or the item has no element yet, as for an item added in code that was never loaded
	/// or saved.
	/// </summary>
	protected internal void HandleCustomFunction(Object Sender, string FunctionName, ref ArrayList List) {
		if (FunctionName == "here") {
			if ((!(FCurrentItem != null) || (FCurrentItem.XMLElement == null))) {
				throw new EElXMLTransformError(725513, "Context required for here() function (XPath Filter 2.0 transform is not saved).");
			}
			List = new ArrayList();
			List.Add(FCurrentItem.XMLElement);
		}
	}
	/// <summary>
	/// Runs each filter item against the whole document and edits the two selection sets in place.
	/// Intersect keeps only nodes inside the XPath result, subtract removes result nodes, union
	/// adds them. With no items the sets are returned unchanged.
	/// </summary>
	protected internal void InternalTransformData(TElXMLDOMNode RootNode, TElXMLNodeSet SelectedNodes, TElXMLNodeSet ExpandedNodes) {
		int i;
		int LastItem;
		LastItem = FItems.Count - 1;
		i = 0;
		if (i <= LastItem) {
			int ItemEnd;
			ItemEnd = LastItem + 1;
			do {
				TElXMLXPathFilterItem Item;
				TElXMLNamespaceMap CombinedMap;
				Object Obj;
				TElXMLNodeSet List;
				Item = FItems[i] as TElXMLXPathFilterItem;
				// Must be set before SelectNodes so HandleCustomFunction can resolve here(), and
				// cleared right after so a later call fails instead of seeing a stale item.
				FCurrentItem = Item;
				CombinedMap = new TElXMLNamespaceMap();
try {
				CombinedMap.Add(Item.NamespaceMap, true);
				CombinedMap.Add(FParentNamespaceMap, false);
				List = __Global.SelectNodes(RootNode, Item.XPath, CombinedMap, new SBXMLPath.TSBXPathCustomFunctionEvent(HandleCustomFunction));
}
finally {
				Obj = CombinedMap;
				SBUtils.__Global.FreeAndNil(ref Obj);
				CombinedMap = (TElXMLNamespaceMap)Obj;
}
				FCurrentItem = null;
				// A null result means nothing matched: intersecting with nothing empties the
				// selection, while subtracting or adding nothing changes it not at all.
				if (List == null) {
					if (Item.Filter == 1) {
						SelectedNodes.Clear();
						ExpandedNodes.Clear();
					}
				}
				else {
try {
					int j;
					int k;
					// Intersect: a selected node survives if it or any ancestor is in the XPath
					// result. A failing node is removed, but its subtree may still hold matches,
					// so its attributes and children are first listed in its place and then tested
					// in later rounds of this loop.
					if (Item.Filter == 1) {
						j = 0;
						while (j < SelectedNodes.Count) {
							if ((!List.HasNode(SelectedNodes.get_NodeDefault(j)) && !HasNodeOrAncestor(List, SelectedNodes.get_NodeDefault(j).ParentNode))) {
								// An expanded node already has its members listed after it, so
								// only its expanded mark is dropped; an unexpanded one must first
								// be split into its attributes and children.
								k = ExpandedNodes.IndexOf(SelectedNodes.get_NodeDefault(j));
								if (k >= 0) {
									ExpandedNodes.Delete(k);
								}
								else {
									ExpandNode(SelectedNodes.get_NodeDefault(j), false, SelectedNodes, ExpandedNodes);
								}
								// j is not advanced here: the node's first listed member now sits
								// at index j and must be tested next.
								SelectedNodes.Delete(j);
							}
							else {
								j++;
							}
						}
					}
					else {
						int LastNode;
						// Union: a result node is added, as a whole subtree, only if it is neither
						// selected already nor covered by a selected, unexpanded ancestor.
						if (Item.Filter == 4) {
							k = List.Count - 1;
							j = 0;
							if (j <= k) {
								int NodeEnd;
								NodeEnd = k + 1;
								do {
									if ((!SelectedNodes.HasNode(List.get_NodeDefault(j)) && !IsInsideSelection(List.get_NodeDefault(j).ParentNode, SelectedNodes, ExpandedNodes))) {
										// Insertion goes right after the nearest selected node
										// found by FindPrecedingIndex, or at index 0 when it
										// returns -1, so the set keeps roughly document order.
										SelectedNodes.Insert(FindPrecedingIndex(List.get_NodeDefault(j), SelectedNodes) + 1, List.get_NodeDefault(j));
									}
									j++;
								} while(!(j == NodeEnd));
							}
						}
					else {
							// Subtract: a result node that is not listed on its own but lies
							// inside a selected subtree is reached by expanding its parent, which
							// lists the node so it can be deleted.
							if (Item.Filter == 2) {
						LastNode = List.Count - 1;
						j = 0;
						if (j <= LastNode) {
							int NodeEnd;
							NodeEnd = LastNode + 1;
							do {
								k = SelectedNodes.IndexOf(List.get_NodeDefault(j));
								// k <= 0 covers both a missing node (-1) and one at index 0; when
								// ExpandParent expands the parent the index is looked up again.
								if ((k <= 0 && ExpandParent(List.get_NodeDefault(j).ParentNode, SelectedNodes, ExpandedNodes))) {
									k = SelectedNodes.IndexOf(List.get_NodeDefault(j));
								}
								if (k >= 0) {
									SelectedNodes.Delete(k);
									k = ExpandedNodes.IndexOf(List.get_NodeDefault(j));
									if (k >= 0) {
										ExpandedNodes.Delete(k);
										// The removed node's descendants that were listed
										// explicitly are removed too, or they would survive
										// without their parent.
										CollapseNode(List.get_NodeDefault(j), SelectedNodes, ExpandedNodes);
									}
								}
								j++;
							} while(!(j == NodeEnd));
						}
					}
						}
					}
}
finally {
					Obj = List;
					SBUtils.__Global.FreeAndNil(ref Obj);
					List = (TElXMLNodeSet)Obj;
}
				}
				i++;
			} while(!(i == ItemEnd));
		}
	}
	/// <summary>
	/// Appends the selection to NodeList and ReferenceNodeList. Only top-level nodes, those whose
	/// parent is not selected, are cloned and added; attributes are skipped because they travel
	/// inside their element. ReferenceNodes must run parallel to Nodes; without it the node's
	/// parent is recorded.
	/// </summary>
	protected internal void ConvertNodesToListInternal(TElXMLNodeSet Nodes, TElXMLNodeSet ExpandedNodes, TElXMLDOMNode[] ReferenceNodes, ref TElXMLDOMNodeList NodeList, ref TElXMLDOMNode[] ReferenceNodeList) {
		int i;
		object Obj;
		TElXMLDOMNode workingNode;
		if ((Nodes != null) && ((Nodes.Count) > 0)) {
			if (ReferenceNodeList != null) {
				i = ReferenceNodeList.Length;
			}
			else {
				i = 0;
			}
			if (i == 0) {
				ReferenceNodeList = new TElXMLDOMNode[Nodes.Count];
			}
			else {
				Obj = ReferenceNodeList;
				// The reference array first grows by the full node count, e.g. 2 existing plus 5
				// nodes gives 7 slots, and is trimmed to the count actually written at the end.
				SBUtils.__Global.SetLength(ref Obj, i + Nodes.Count);
				ReferenceNodeList = (TElXMLDOMNode[])Obj;
			}
			if (NodeList != null) {
				workingNode = NodeList[0].ParentNode;
			}
			else {
				// The first call makes a placeholder element named with a single space to hold the
				// clones; later calls reuse the parent of NodeList's first node.
				workingNode = Nodes[0].OwnerDocument.CreateElement(" ");
				NodeList = new TElXMLDOMNodeList(workingNode, true);
			}
			int k;
			int LastIndex;
			LastIndex = Nodes.Count - 1;
			k = 0;
			if (k <= LastIndex) {
				int EndIndex;
				EndIndex = LastIndex + 1;
				do {
					TElXMLDOMNode node;
					node = Nodes[k];
					// A node whose parent is also selected is already reproduced inside its
					// parent's clone, so cloning it again would duplicate it.
					if ((!(node is TElXMLDOMAttr) && !Nodes.HasNode(node.ParentNode))) {
						if (ReferenceNodes != null) {
							ReferenceNodeList[i] = ReferenceNodes[k];
						}
						else {
							ReferenceNodeList[i] = node.ParentNode;
						}
						i++;
						workingNode.AppendChild(CloneFiltered(node, ExpandedNodes, Nodes));
					}
					k++;
				} while(!(k == EndIndex));
			}
			Obj = ReferenceNodeList;
			SBUtils.__Global.SetLength(ref Obj, i);
			ReferenceNodeList = (TElXMLDOMNode[])Obj;
		}
	}
	protected internal int GetCount() {
		int Result;
		Result = FItems.Count;
		return Result;
	}
	protected internal TElXMLXPathFilterItem GetFilter(int Index) {
		TElXMLXPathFilterItem Result;
		if ((Index >= 0) && (Index < Count)) {
			Result = FItems[Index] as TElXMLXPathFilterItem;
		}
		else {
			throw new EElXMLTransformError(724995, "Index out of bounds ({0}).", Index);
		}
		return Result;
	}
	/// <summary>
	/// Copies the element and algorithm URI, clones each filter item through its own Clone, and
	/// copies every parent namespace entry into the new instance's map.
	/// </summary>
	protected internal override TElXMLTransform Clone() {
		TElXMLTransform Result;
		Result = new TElXMLXPathFilter2Transform();
		Result.XMLElement = FXMLElement;
		Result.FTransformAlgorithmURI = FTransformAlgorithmURI;
		int i;
		int LastIndex;
		LastIndex = FItems.Count - 1;
		i = 0;
		if (i <= LastIndex) {
			int EndIndex;
			EndIndex = LastIndex + 1;
			do {
				((TElXMLXPathFilter2Transform)Result).FItems.Add(((TElXMLXPathFilterItem)FItems[i]).Clone());
				i++;
			} while(!(i == EndIndex));
		}
		LastIndex = FParentNamespaceMap.Count - 1;
		i = 0;
		if (i <= LastIndex) {
			int EndIndex;
			EndIndex = LastIndex + 1;
			do {
				((TElXMLXPathFilter2Transform)Result).FParentNamespaceMap.AddNamespace(FParentNamespaceMap[i], FParentNamespaceMap.get_URI(i));
				i++;
			} while(!(i == EndIndex));
		}
		return Result;
	}
	public new class MetaClass : TElXMLTransform.MetaClass {
		/// <summary>
		/// Single shared instance, built by the static constructor and used by the static helpers
		/// and GetMetaClass.
		/// </summary>
		internal readonly static TElXMLXPathFilter2Transform.MetaClass fInstance;
		public MetaClass() : base() {
		}
		public static TElXMLXPathFilter2Transform.MetaClass Instance {
			get {
				TElXMLXPathFilter2Transform.MetaClass Result = fInstance;
				return Result;
			}
		}
		public override System.Type ActualType {
			get {
				System.Type Result = typeof(TElXMLXPathFilter2Transform);
				return Result;
			}
		}
		static MetaClass() {
			TElXMLXPathFilter2Transform.MetaClass.fInstance = new TElXMLXPathFilter2Transform.MetaClass();
		}
		public override Object @new() {
			Object Result;
			Result = new TElXMLXPathFilter2Transform();
			return Result;
		}
		public override string GetDefaultTransformAlgorithmURI() {
			string Result;
			// The default algorithm URI and the supported-URI check both come from the shared
			// XPath Filter 2 algorithm definition.
			Result = SBXMLDefs.__Global.xmlXPathFilter2.DefaultVersion;
			return Result;
		}
		public override bool IsTransformAlgorithmSupported(string Algorithm) {
			bool Result;
			Result = SBXMLDefs.__Global.xmlXPathFilter2.IsEqual(Algorithm);
			return Result;
		}
	}
	public TElXMLXPathFilter2Transform() : base() {
		FTransformProperties = new TElSet(new object[] {(short)2});
		FItems = new ArrayList();
		FParentNamespaceMap = new TElXMLNamespaceMap();
	}
	/// <summary>
	/// Clear frees the items and makes a fresh namespace map first; the list and that map are then
	/// released before the base cleanup.
	/// </summary>
	public override void Destroy() {
		Object Obj;
		Clear();
		Obj = FItems;
		SBUtils.__Global.FreeAndNil(ref Obj);
		FItems = (ArrayList)Obj;
		Obj = FParentNamespaceMap;
		SBUtils.__Global.FreeAndNil(ref Obj);
		FParentNamespaceMap = (TElXMLNamespaceMap)Obj;
		base.Destroy();
	}
	public static string GetDefaultTransformAlgorithmURI() {
		string Result;
		Result = MetaClass.fInstance.GetDefaultTransformAlgorithmURI();
		return Result;
	}
	public static bool IsTransformAlgorithmSupported(string Algorithm) {
		bool Result;
		Result = MetaClass.fInstance.IsTransformAlgorithmSupported(Algorithm);
		return Result;
	}
	/// <summary>
	/// Takes ownership of AFilter, which Delete and Clear later free. A null filter is not stored
	/// and -1 is returned instead of an index.
	/// </summary>
	public int Add(TElXMLXPathFilterItem AFilter) {
		int Result;
		if (AFilter != null) {
			Result = FItems.Add(AFilter);
		}
		else {
			Result = -1;
		}
		return Result;
	}
	/// <summary>
	/// The item is freed before it leaves the list, so any outside reference to it is unusable
	/// afterwards.
	/// </summary>
	public void Delete(int Index) {
		if ((Index >= 0) && (Index < Count)) {
			((TElXMLXPathFilterItem)FItems[Index]).Free();
			FItems.RemoveAt(Index);
		}
		else {
			throw new EElXMLTransformError(724995, "Index out of bounds ({0}).", Index);
		}
	}
	/// <summary>
	/// Frees every item and swaps the parent namespace map for a new empty one, so Count is 0 and
	/// no ancestor prefixes remain.
	/// </summary>
	public override void Clear() {
		Object Obj;
		int i;
		int LastIndex;
		base.Clear();
		LastIndex = FItems.Count - 1;
		i = 0;
		if (i <= LastIndex) {
			int EndIndex;
			EndIndex = LastIndex + 1;
			do {
				((TElXMLXPathFilterItem)FItems[i]).Free();
				FItems[i] = null;
				i++;
			} while(!(i == EndIndex));
		}
		FItems.Clear();
		Obj = FParentNamespaceMap;
		SBUtils.__Global.FreeAndNil(ref Obj);
		FParentNamespaceMap = (TElXMLNamespaceMap)Obj;
		FParentNamespaceMap = new TElXMLNamespaceMap();
	}
	/// <summary>
	/// Builds one filter item from each child element named XPath in one of the three accepted
	/// namespaces, keeping its text, mode and namespace declarations. It then walks up from Element
	/// to the root to record inherited prefixes.
	/// </summary>
	public override void LoadFromXML(TElXMLDOMElement Element) {
		string LocalNS = default(string);
		string NSPrefix = default(string);
		string NSValue = default(string);
		base.LoadFromXML(Element);
try {
		TElXMLDOMNode Child;
		TElXMLDOMElement ChildElement;
		TElXMLXPathFilterItem FilterItem;
		int i;
		int LastIndex;
		Child = Element.FirstChild;
		while (!((Child == null))) {
			if ((((Child.NodeType == 1) && (Child.LocalName == "XPath")) && ((Child.NamespaceURI == "http://www.w3.org/2002/06/xmldsig-filter2") || (Child.NamespaceURI == "http://www.w3.org/2002/04/xmldsig-filter2") || (Child.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#")))) {
				ChildElement = Child as TElXMLDOMElement;
				FilterItem = new TElXMLXPathFilterItem();
				FilterItem.XMLElement = ChildElement;
				FilterItem.XPath = SBXMLUtils.__Global.GetStrictTextFromXMLElement(ChildElement);
				LocalNS = ChildElement["Filter"];
				// The Filter attribute is compared trimmed and lower-cased: "intersect" gives 1,
				// "subtract" gives 2, and every other value, including "union" or a missing
				// attribute, gives 4.
				LocalNS = SBStrUtils.__Global.StringToLower(SBStrUtils.__Global.StringTrim(LocalNS));
				if (LocalNS == "intersect") {
					FilterItem.Filter = 1;
				}
				else {
					if (LocalNS == "subtract") {
						FilterItem.Filter = 2;
					}
					else {
						FilterItem.Filter = 4;
					}
				}
				LastIndex = ChildElement.Attributes.Count - 1;
				i = 0;
				if (i <= LastIndex) {
					int EndIndex;
					EndIndex = LastIndex + 1;
					do {
						if (ChildElement.Attributes[i].Prefix == "xmlns") {
							NSPrefix = ChildElement.Attributes[i].LocalName;
							NSValue = ChildElement.Attributes[i].NodeValue;
							// A default xmlns declaration has an empty local name; the element's
							// own prefix and namespace URI are used instead, and the pair is
							// dropped if that prefix is empty too.
							if ((NSPrefix ?? "").Length == 0) {
								NSPrefix = ChildElement.Prefix;
								NSValue = ChildElement.NamespaceURI;
							}
							if (((NSPrefix ?? "").Length > 0)) {
								FilterItem.NamespaceMap.AddNamespace(NSPrefix, NSValue);
							}
						}
						i++;
					} while(!(i == EndIndex));
				}
				FItems.Add(FilterItem);
			}
			Child = Child.NextSibling;
		}
	    // Starts at the transform element itself, then goes through each ancestor; non-element
	    // nodes such as the document are passed over.
	    Child = Element;
		while (!((Child == null))) {
			if (Child.NodeType == 1) {
				ChildElement = Child as TElXMLDOMElement;
				LastIndex = ChildElement.Attributes.Count - 1;
				i = 0;
				if (i <= LastIndex) {
					int EndIndex;
					EndIndex = LastIndex + 1;
					do {
						if (ChildElement.Attributes[i].Prefix == "xmlns") {
							NSPrefix = ChildElement.Attributes[i].LocalName;
							NSValue = ChildElement.Attributes[i].NodeValue;
							// A prefix is only added when not yet known, so the nearest
							// declaration wins: with xmlns:a="u1" on the element and xmlns:a="u2"
							// on an ancestor, a maps to u1.
							if (((NSPrefix ?? "").Length > 0) && (((FParentNamespaceMap.FindNamespace(NSPrefix) ?? "").Length) == 0)) {
								FParentNamespaceMap.AddNamespace(NSPrefix, NSValue);
							}
						}
						++i;
					} while(!(i == EndIndex));
				}
			}
			Child = Child.ParentNode;
		}
}
finally {
		SBUtils.__Global.ReleaseString(ref LocalNS);
		SBUtils.__Global.ReleaseString(ref NSPrefix);
		SBUtils.__Global.ReleaseString(ref NSValue);
}
	}
	/// <summary>
	/// Writes each item as an XPath child in the 2002/06 filter namespace with a Filter attribute,
	/// its prefix declarations and its expression as text. Any mode other than 1 or 2 is written as
	/// union, matching what LoadFromXML reads back.
	/// </summary>
	public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter) {
		string Temp = default(string);
		string NS = default(string);
		TElXMLDOMElement Result;
		Result = base.SaveToXML(Document, Formatter);
try {
		TElXMLXPathFilterItem Item;
		TElXMLDOMElement Child;
		int i;
		int LastIndex;
		LastIndex = FItems.Count - 1;
		i = 0;
		if (i <= LastIndex) {
			int EndIndex;
			EndIndex = LastIndex + 1;
			do {
				Item = FItems[i] as TElXMLXPathFilterItem;
				Child = Document.CreateElementNS("http://www.w3.org/2002/06/xmldsig-filter2", "XPath");
				// The item is rebound to the new element, which here() returns during later
				// transforms.
				Item.XMLElement = Child;
				if (Item.Filter == 1) {
					Temp = "intersect";
				}
				else {
					if (Item.Filter == 2) {
						Temp = "subtract";
					}
					else {
						Temp = "union";
					}
				}
				Child["Filter"] = Temp;
				int j;
				int LastNamespace;
				LastNamespace = Item.NamespaceMap.Count - 1;
				j = 0;
				if (j <= LastNamespace) {
					int NamespaceEnd;
					NamespaceEnd = LastNamespace + 1;
					do {
						NS = Item.NamespaceMap[j];
						// Empty prefixes and the reserved xml prefix are not declared.
						if ((((NS ?? "").Length > 0) && !(NS == "xml"))) {
							Child.SetAttributeNS("", "xmlns:" + NS, Item.NamespaceMap.get_URI(j));
						}
						j++;
					} while(!(j == NamespaceEnd));
				}
				if (Formatter != null) {
					Formatter.AppendElementWithText(Result, Child, Item.XPath, 0);
				}
				else {
					SBXMLUtils.__Global.AddTextToXMLElement(Item.XPath, Child);
					Result.AppendChild(Child);
				}
				i++;
			} while(!(i == EndIndex));
		}
}
finally {
		SBUtils.__Global.ReleaseString(ref Temp);
		SBUtils.__Global.ReleaseString(ref NS);
}
		return Result;
	}
	public int Count {
		get {
			int Result;
			Result = GetCount();
			return Result;
		}
	}
	[System.Runtime.CompilerServices.IndexerName("Filter")]
	public TElXMLXPathFilterItem this[int Index] {
		get {
			TElXMLXPathFilterItem Result;
			Result = GetFilter(Index);
			return Result;
		}
	}
	public override TElXMLTransform.MetaClass GetMetaClass() {
		TElXMLTransform.MetaClass Result;
		Result = MetaClass.fInstance;
		return Result;
	}
	/// <summary>
	/// Parses Data into a new document owned by this transform, replacing any earlier one, and
	/// transforms from its document element with no reference node.
	/// </summary>
	public override short TransformData(byte[] Data) {
		ClearData();
		try {
			object Obj;
			Obj = FLoadedDocument;
			SBUtils.__Global.FreeAndNil(ref Obj);
			FLoadedDocument = (TElXMLDOMDocument)Obj;
			FLoadedDocument = __Global.LoadDocumentFromData(Data);
			return TransformData(FLoadedDocument.DocumentElement, null);
		}
		catch (Exception E) {
			// When the default handler asks for it the original exception propagates; otherwise it
			// is wrapped in a transform error carrying its message.
			if (SBUtils.__Global.DefaultExceptionHandler(E)) {
				throw;
			}
			else {
				throw new EElXMLTransformError(725514, "Cann't apply {0} transform to binary data. ({1})", "XPath Filter2", E.Message);
			}
		}
	}
	/// <summary>
	/// Selects Node's whole subtree, applies all filters and stores the cloned result and reference
	/// nodes. The return value is 4 on every path, including a null Node, which yields no output.
	/// </summary>
	public override short TransformData(TElXMLDOMNode Node, TElXMLDOMNode Reference) {
		short Result;
		TElXMLNodeSet SelectedNodes;
		TElXMLNodeSet ExpandedNodes;
	    TElXMLDOMNode[] RefNodes = default(TElXMLDOMNode[]);
		ClearData();
		Result = 4;
		if (Node == null) {
			return Result;
		}
		SelectedNodes = new TElXMLNodeSet(false);
		ExpandedNodes = new TElXMLNodeSet(false);
try {
		int i;
		int Bound;
		SelectedNodes.Add(Node);
		InternalTransformData(Node.OwnerDocument, SelectedNodes, ExpandedNodes);
		Bound = 0;
		i = SelectedNodes.Count - 1;
		if (i >= Bound) {
			int Stop;
			Stop = Bound - 1;
			do {
				// Document, doctype and elements named with a single space, the name used for the
				// placeholder in ConvertNodesToListInternal, are removed so they are never cloned
				// into the output. The walk runs backwards so deletions do not shift entries not
				// yet checked.
				if ((SelectedNodes[i] is TElXMLDOMDocument) || (SelectedNodes[i] is TElXMLDOMDocumentType) || ((SelectedNodes[i] is TElXMLDOMElement) && (SelectedNodes[i].NodeName == " "))) {
					SelectedNodes.Delete(i);
				}
				i--;
			} while(!(i == Stop));
		}
		// Built only after the deletions so each entry lines up with SelectedNodes by index, as
		// ConvertNodesToListInternal requires.
		RefNodes = new TElXMLDOMNode[SelectedNodes.Count];
		Bound = SelectedNodes.Count - 1;
		i = 0;
		if (i <= Bound) {
			int Stop;
			Stop = Bound + 1;
			do {
				if ((SelectedNodes[i] == Node) && (Reference != null)) {
					RefNodes[i] = Reference;
				}
				else {
					RefNodes[i] = SelectedNodes[i].ParentNode;
				}
				i++;
			} while(!(i == Stop));
		}
		ConvertNodesToListInternal(SelectedNodes, ExpandedNodes, RefNodes, ref FTransformedNodes, ref FReferenceNodes);
}
finally {
		object Obj;
		Obj = SelectedNodes;
		SBUtils.__Global.FreeAndNil(ref Obj);
		SelectedNodes = (TElXMLNodeSet)Obj;
		Obj = ExpandedNodes;
		SBUtils.__Global.FreeAndNil(ref Obj);
		ExpandedNodes = (TElXMLNodeSet)Obj;
		Obj = RefNodes;
		SBUtils.__Global.SetLength(ref Obj, 0);
		RefNodes = (TElXMLDOMNode[])Obj;
		RefNodes = null;
}
		return Result;
	}
	/// <summary>
	/// Same as the single-node overload but seeds the selection with every node of Nodes; the
	/// filters run on the first node's document. An empty or null list returns 4 with no output.
	/// </summary>
	public override short TransformData(TElXMLDOMNodeList Nodes, TElXMLDOMNode[] Reference) {
		short Result;
		TElXMLNodeSet SelectedNodes;
		TElXMLNodeSet ExpandedNodes;
		TElXMLDOMNode[] RefNodes = default(TElXMLDOMNode[]);
		ClearData();
		Result = 4;
		if ((Nodes == null) || (Nodes.Length == 0)) {
			return Result;
		}
		SelectedNodes = new TElXMLNodeSet(false);
		ExpandedNodes = new TElXMLNodeSet(false);
try {
		int i;
		int Bound;
		int FoundIndex;
		Bound = Nodes.Length - 1;
		i = 0;
		if (i <= Bound) {
			int Stop;
			Stop = Bound + 1;
			do {
				SelectedNodes.Add(Nodes[i]);
				i++;
			} while(!(i == Stop));
		}
		InternalTransformData(Nodes[0].OwnerDocument, SelectedNodes, ExpandedNodes);
		Bound = 0;
		i = SelectedNodes.Count - 1;
		if (i >= Bound) {
			int Stop;
			Stop = Bound - 1;
			do {
				if ((SelectedNodes[i] is TElXMLDOMDocument) || (SelectedNodes[i] is TElXMLDOMDocumentType) || ((SelectedNodes[i] is TElXMLDOMElement) && (SelectedNodes[i].NodeName == " "))) {
					SelectedNodes.Delete(i);
				}
				i--;
			} while(!(i == Stop));
		}
		RefNodes = new TElXMLDOMNode[SelectedNodes.Count];
		Bound = SelectedNodes.Count - 1;
		i = 0;
		if (i <= Bound) {
			int Stop;
			Stop = Bound + 1;
			do {
				TElXMLDOMNode temp;
				temp = SelectedNodes.get_NodeDefault(i);
				FoundIndex = -1;
				int j;
				int LastNode;
				LastNode = Nodes.Length - 1;
				j = 0;
				if (j <= LastNode) {
					int NodeEnd;
					NodeEnd = LastNode + 1;
					do {
						// Linear search for the surviving node in the input list, so it can take
						// the Reference entry with the same index; nodes not found fall back to
						// their parent.
						if (temp == Nodes[j]) {
							FoundIndex = j;
							break;
						}
						j++;
					} while(!(j == NodeEnd));
				}
				if ((FoundIndex >= 0) && (Reference != null)) {
					RefNodes[i] = Reference[FoundIndex];
				}
				else {
					RefNodes[i] = temp.ParentNode;
				}
				i++;
			} while(!(i == Stop));
		}
		ConvertNodesToListInternal(SelectedNodes, ExpandedNodes, RefNodes, ref FTransformedNodes, ref FReferenceNodes);
}
finally {
		object Obj;
		Obj = SelectedNodes;
		SBUtils.__Global.FreeAndNil(ref Obj);
		SelectedNodes = (TElXMLNodeSet)Obj;
		Obj = ExpandedNodes;
		SBUtils.__Global.FreeAndNil(ref Obj);
		ExpandedNodes = (TElXMLNodeSet)Obj;
		Obj = RefNodes;
		SBUtils.__Global.SetLength(ref Obj, 0);
		RefNodes = (TElXMLDOMNode[])Obj;
		RefNodes = null;
}
		return Result;
	}
	/// <summary>
	/// Replaces T's implicit subtree by explicit entries: for an element its attributes, then its
	/// children, are inserted right after T's position. With T at index 3, two attributes and three
	/// children, the attributes land at 4 and 5 and the children at 6 to 8. MarkExpanded records
	/// that T now counts only as itself.
	/// </summary>
	private void ExpandNode(TElXMLDOMNode T, bool MarkExpanded, TElXMLNodeSet SelectedNodes, TElXMLNodeSet ExpandedNodes) {
		int Index;
		int i;
		int LastIndex;
		Index = -1;
		if (T.NodeType == 1) {
			if (((T.Attributes != null) && ((T.Attributes.Count) > 0))) {
				Index = SelectedNodes.IndexOf(T);
				if (MarkExpanded) {
					ExpandedNodes.Add(T);
				}
				LastIndex = T.Attributes.Count - 1;
				i = 0;
				if (i <= LastIndex) {
					int EndIndex;
					EndIndex = LastIndex + 1;
					do {
						++Index;
						SelectedNodes.Insert(Index, T.Attributes.get_ItemDefault(i));
						i++;
					} while(!(i == EndIndex));
				}
			}
		}
		if (((T.FirstChild != null) && (Index < 0))) {
			Index = SelectedNodes.IndexOf(T);
			if (MarkExpanded) {
				ExpandedNodes.Add(T);
			}
		}
		T = T.FirstChild;
		while (!((T == null))) {
			++Index;
			SelectedNodes.Insert(Index, T);
			T = T.NextSibling;
		}
	}
	/// <summary>
	/// Undoes expansion below T: T's attributes and children are removed from SelectedNodes, and
	/// any of them that were expanded lose that mark and are collapsed recursively.
	/// </summary>
	private void CollapseNode(TElXMLDOMNode T, TElXMLNodeSet SelectedNodes, TElXMLNodeSet ExpandedNodes) {
		int Index;
		int i;
		int LastIndex;
		if (T.NodeType == 1) {
			if (((T.Attributes != null) && ((T.Attributes.Count) > 0))) {
				LastIndex = T.Attributes.Count - 1;
				i = 0;
				if (i <= LastIndex) {
					int EndIndex;
					EndIndex = LastIndex + 1;
					do {
						Index = SelectedNodes.IndexOf(T.Attributes.get_ItemDefault(i));
						if (Index >= 0) {
							SelectedNodes.Delete(Index);
						}
						Index = ExpandedNodes.IndexOf(T.Attributes.get_ItemDefault(i));
						if (Index >= 0) {
							ExpandedNodes.Delete(Index);
							CollapseNode(T.Attributes.get_ItemDefault(i), SelectedNodes, ExpandedNodes);
						}
						i++;
					} while(!(i == EndIndex));
				}
			}
		}
		T = T.FirstChild;
		while (!((T == null))) {
			Index = SelectedNodes.IndexOf(T);
			if (Index >= 0) {
				SelectedNodes.Delete(Index);
			}
			Index = ExpandedNodes.IndexOf(T);
			if (Index >= 0) {
				ExpandedNodes.Delete(Index);
				CollapseNode(T, SelectedNodes, ExpandedNodes);
			}
			T = T.NextSibling;
		}
	}
	/// <summary>
	/// True when T or its nearest selected ancestor is selected and not expanded, meaning T is
	/// covered by a whole selected subtree. An expanded ancestor stops the climb with false.
	/// </summary>
	private bool IsInsideSelection(TElXMLDOMNode T, TElXMLNodeSet SelectedNodes, TElXMLNodeSet ExpandedNodes) {
		bool Result;
		Result = false;
		if (T == null) {
			return Result;
		}
		if (SelectedNodes.HasNode(T)) {
			Result = !ExpandedNodes.HasNode(T);
		}
		else {
			Result = IsInsideSelection(T.ParentNode, SelectedNodes, ExpandedNodes);
		}
		return Result;
	}
	/// <summary>
	/// True when T or any ancestor, up to the root, is in NodeSet; a null T gives false.
	/// </summary>
	private bool HasNodeOrAncestor(TElXMLNodeSet NodeSet, TElXMLDOMNode T) {
		bool Result;
		Result = false;
		if (T == null) {
			return Result;
		}
		if (NodeSet.HasNode(T)) {
			Result = true;
		}
		else {
			Result = HasNodeOrAncestor(NodeSet, T.ParentNode);
		}
		return Result;
	}
	/// <summary>
	/// Makes T's members explicit so one child can be removed. It fails when T is neither selected
	/// nor covered by a selected subtree, or when T is already expanded; otherwise T is expanded
	/// and marked.
	/// </summary>
	private bool ExpandParent(TElXMLDOMNode T, TElXMLNodeSet SelectedNodes, TElXMLNodeSet ExpandedNodes) {
		bool Result;
		Result = false;
		if (T == null) {
			return Result;
		}
		if (!SelectedNodes.HasNode(T)) {
			Result = IsInsideSelection(T.ParentNode, SelectedNodes, ExpandedNodes);
			if (!Result) {
				return Result;
			}
		}
		if (ExpandedNodes.HasNode(T)) {
			Result = false;
		}
		else {
			ExpandNode(T, true, SelectedNodes, ExpandedNodes);
			Result = true;
		}
		return Result;
	}
	/// <summary>
	/// Returns the index of the closest selected previous sibling of T, else repeats the search
	/// from T's parent's previous siblings, and so on up; the parent itself is not checked. With
	/// nothing found it returns -1.
	/// </summary>
	private int FindPrecedingIndex(TElXMLDOMNode T, TElXMLNodeSet SelectedNodes) {
		int Result;
		Result = -1;
		if (T == null) {
			return Result;
		}
		while (!((T.PreviousSibling == null))) {
			Result = SelectedNodes.IndexOf(T.PreviousSibling);
			if (Result >= 0) {
				return Result;
			}
			T = T.PreviousSibling;
		}
		Result = FindPrecedingIndex(T.ParentNode, SelectedNodes);
		return Result;
	}
	/// <summary>
	/// An unexpanded node is deep-cloned whole. An expanded node is cloned without children and
	/// only those children also in Nodes are cloned back in, each by the same rule, so removed
	/// parts are left out.
	/// </summary>
	private TElXMLDOMNode CloneFiltered(TElXMLDOMNode Node, TElXMLNodeSet ExpandedNodes, TElXMLNodeSet Nodes) {
		TElXMLDOMNode Result;
		if (!ExpandedNodes.HasNode(Node)) {
			Result = Node.CloneNode(true);
			return Result;
		}
		Result = Node.CloneNode(false);
		TElXMLDOMNode Current;
		Current = Node.FirstChild;
		while (!((Current == null))) {
			if (Nodes.HasNode(Current)) {
				TElXMLDOMNode tmpNode;
				tmpNode = CloneFiltered(Current, ExpandedNodes, Nodes);
				Result.AppendChild(tmpNode, true);
			}
			Current = Current.NextSibling;
		}
		return Result;
	}
}
} // SBXMLTransform
