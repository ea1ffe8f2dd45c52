// Stands in for the unit SBXMLCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCore
{
	internal partial class __Global
	{
		/// <summary>
		/// Every method in this stub file throws NotImplementedException, unlike the real unit,
		/// whose methods do the work, so any path that reaches one fails at run time.
		/// </summary>
		public static string XMLGetPrefix(string a1) => throw new System.NotImplementedException();
		public static string XMLGetLocalName(string a1) => throw new System.NotImplementedException();
		public static bool isXMLblank(object a1) => throw new System.NotImplementedException();
		public static bool isletter(object a1) => throw new System.NotImplementedException();
		public static void ReadArr(object a1, byte[] a2) => throw new System.NotImplementedException();
		public static bool XMLCharPropsInitialized;
		public static void InitializeXMLCharProps() => throw new System.NotImplementedException();
		public const int ntAttribute = 2;
	}

	internal partial class TElXMLCustomElement : global::SBUtils.TSBDisposableBase
	{
		public virtual void Clear() => throw new System.NotImplementedException();
		public global::SBXMLCore.TElXMLDOMElement FXMLElement;
		public TElXMLCustomElement() { }
		public global::SBXMLCore.TElXMLDOMElement SaveToXML(global::SBXMLCore.TElXMLDOMDocument a1) => throw new System.NotImplementedException();
		public global::SBXMLCore.TElXMLDOMElement XMLElement { get => FXMLElement; set => FXMLElement = value; }
		public virtual void LoadFromXML(global::SBXMLCore.TElXMLDOMElement Element) => throw new System.NotImplementedException();
		public virtual global::SBXMLCore.TElXMLDOMElement SaveToXML(global::SBXMLCore.TElXMLDOMDocument Document, global::SBXMLCore.TElXMLCustomFormatter Formatter) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLCustomFormatter
	{
		public TElXMLCustomFormatter() { }
		public virtual void Destroy() => throw new System.NotImplementedException();
		public virtual void AppendElement(global::SBXMLCore.TElXMLDOMElement Parent, object Child) => throw new System.NotImplementedException();
		public virtual global::SBXMLCore.TElXMLDOMElement AppendElement(global::SBXMLCore.TElXMLDOMElement Parent, global::SBXMLCore.TElXMLCustomElement Child, global::SBXMLCore.TElXMLDOMDocument Document) => throw new System.NotImplementedException();
		public virtual void AppendElementWithText(global::SBXMLCore.TElXMLDOMElement Parent, global::SBXMLCore.TElXMLDOMElement Child, string ChildText, short ChildTextType) => throw new System.NotImplementedException();
		public virtual void AppendText(global::SBXMLCore.TElXMLDOMElement Parent, string Text, object TextType) => throw new System.NotImplementedException();
		public virtual void InsertBefore(global::SBXMLCore.TElXMLDOMElement Parent, global::SBXMLCore.TElXMLDOMNode ChildRef, global::SBXMLCore.TElXMLCustomElement Child, global::SBXMLCore.TElXMLDOMDocument Document) => throw new System.NotImplementedException();
		public virtual void Clear() => throw new System.NotImplementedException();
		public virtual global::SBXMLCore.TElXMLDOMElement AppendElement(global::SBXMLCore.TElXMLDOMElement Parent, object Child, global::SBXMLCore.TElXMLDOMDocument Document) => throw new System.NotImplementedException();
		public virtual void Push(global::SBXMLCore.TElXMLDOMElement Element) => throw new System.NotImplementedException();
		public virtual void Pop() => throw new System.NotImplementedException();
		public void AppendElementWithText(global::SBXMLCore.TElXMLDOMElement a1, global::SBXMLCore.TElXMLDOMElement a2, string a3) => throw new System.NotImplementedException();
		public virtual void AppendElement(global::SBXMLCore.TElXMLDOMElement Parent, global::SBXMLCore.TElXMLDOMElement Child) => throw new System.NotImplementedException();
		public void InsertBefore(global::SBXMLCore.TElXMLDOMNode a1, global::SBXMLCore.TElXMLDOMText a2) => throw new System.NotImplementedException();
		public void RemoveChild(global::SBXMLCore.TElXMLDOMText a1) => throw new System.NotImplementedException();
		public virtual void AppendText(global::SBXMLCore.TElXMLDOMElement Parent, string Text, short TextType) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLDOMAttr : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMAttr() : base(null) { }
		/// <summary>
		/// The document argument is discarded and the base node receives null, so a node built this
		/// way has no owner document, unlike a DOM node created for a document.
		/// </summary>
		public TElXMLDOMAttr(global::SBXMLCore.TElXMLDOMDocument a1) : base(null) { }
		public string fPrefix;
		public string fNodeName;
		public string fNamespaceURI;
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
		public char Quote;
	}

	internal partial class TElXMLDOMCDATASection
	{
		/// <summary>
		/// In the DOM a CDATA section is a node, but this stub class has no base type, so it cannot
		/// be passed where a TElXMLDOMNode is expected. The fragment, entity and entity reference
		/// stubs below are the same.
		/// </summary>
		public TElXMLDOMCDATASection() { }
		public TElXMLDOMCDATASection(global::SBXMLCore.TElXMLDOMDocument a1) { }
		public string fNodeValue;
	}

	internal partial class TElXMLDOMCharacterData : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMCharacterData() : base(null) { }
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
		public object Data;
	}

	internal partial class TElXMLDOMComment : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMComment() : base(null) { }
		public TElXMLDOMComment(global::SBXMLCore.TElXMLDOMDocument a1) : base(null) { }
		public string fNodeValue;
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLDOMDocumentFragment
	{
		public TElXMLDOMDocumentFragment() { }
		public TElXMLDOMDocumentFragment(global::SBXMLCore.TElXMLDOMDocument a1) { }
	}

	internal partial class TElXMLDOMDocumentType : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMDocumentType() : base(null) { }
		public TElXMLDOMDocumentType(global::SBXMLCore.TElXMLDOMDocument a1) : base(null) { }
		public string LookupEntityByRef(string a1) => throw new System.NotImplementedException();
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLDOMElement : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMElement() : base(null) { }
		public bool HasAttribute(string a1) => throw new System.NotImplementedException();
		public string this[string i] { get => throw new System.NotImplementedException(); set { } }
		public void SetAttribute(string a1, string a2) => throw new System.NotImplementedException();
		public void RemoveAttribute(string a1) => throw new System.NotImplementedException();
		public string GetOuterXMLCanonical(short a1, global::SBXMLCore.TElXMLDOMNode a2) => throw new System.NotImplementedException();
		public TElXMLDOMElement(global::SBXMLCore.TElXMLDOMDocument a1) : base(null) { }
		public object fPrefix;
		public string fNodeName;
		public string fNamespaceURI;
		public object GetAttributeNode(string a1) => throw new System.NotImplementedException();
		public void SetAttributeNS(string a1, string a2, object a3) => throw new System.NotImplementedException();
		public string GetAttributeNS(string a1, string a2) => throw new System.NotImplementedException();
		public string GetAttribute(string a1) => throw new System.NotImplementedException();
		public string TextContent;
		public string InnerXML;
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
		public bool fDisablePrefixUpdate;
		public void UpdatePrefix(bool a1) => throw new System.NotImplementedException();
		public dynamic GetCurrentNSURI(string a1) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLDOMEntity
	{
		public TElXMLDOMEntity() { }
		public TElXMLDOMEntity(global::SBXMLCore.TElXMLDOMDocument a1) { }
		public string fNodeName;
	}

	internal partial class TElXMLDOMEntityReference
	{
		public TElXMLDOMEntityReference() { }
		public TElXMLDOMEntityReference(global::SBXMLCore.TElXMLDOMDocument a1) { }
		public string fNodeName;
	}

	internal partial class TElXMLDOMImplementation
	{
		public TElXMLDOMImplementation() { }
	}

	internal partial class TElXMLDOMNamedNodeMap
	{
		readonly global::System.Collections.Generic.List<global::SBXMLCore.TElXMLDOMNode> FItems = new global::System.Collections.Generic.List<global::SBXMLCore.TElXMLDOMNode>();
		public TElXMLDOMNamedNodeMap() { }
		public int Count => FItems.Count;
		public global::SBXMLCore.TElXMLDOMNode get_ItemDefault(int a1) => FItems[a1];
		public global::SBXMLCore.TElXMLDOMNode this[int a1] => FItems[a1];
		public void Add(global::SBXMLCore.TElXMLDOMNode a1) => FItems.Add(a1);
	}

	internal partial class TElXMLDOMProcessingInstruction : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMProcessingInstruction() : base(null) { }
		public TElXMLDOMProcessingInstruction(global::SBXMLCore.TElXMLDOMDocument a1) : base(null) { }
		public string fNodeName;
		public string fNodeValue;
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLDOMText : global::SBXMLCore.TElXMLDOMNode
	{
		public TElXMLDOMText() : base(null) { }
		public TElXMLDOMText(global::SBXMLCore.TElXMLDOMDocument a1) : base(null) { }
		public string fNodeValue;
		protected internal override int GetNodeType() => throw new System.NotImplementedException();
		protected internal override string GetLocalName() => throw new System.NotImplementedException();
		protected internal override bool ParseFromStream(short Mode, bool aReload) => throw new System.NotImplementedException();
		protected internal override void InternalSaveToStream(short aMethod) => throw new System.NotImplementedException();
		public object Data;
		public void AppendData(object a1) => throw new System.NotImplementedException();
	}

	internal partial class TElXMLNamespaceMap
	{
		public TElXMLNamespaceMap() { }
		public void AddNamespace(object a1, object a2) => throw new System.NotImplementedException();
		public string FindNamespace(object a1) => throw new System.NotImplementedException();
		public void Add(global::SBXMLCore.TElXMLNamespaceMap a1, bool a2) => throw new System.NotImplementedException();
		/// <summary>
		/// Count is a plain field that no method here updates, so it stays 0 after AddNamespace or
		/// Add, whereas a real namespace map's count follows its entries.
		/// </summary>
		public int Count;
		public string this[int i] { get => throw new System.NotImplementedException(); set { } }
		public string get_URI(int a1) => throw new System.NotImplementedException();
	}

	internal static class TElXMLNodeType
	{
		public const int ntAttribute = 2;
		public const int ntElement = 1;
		public const int ntText = 3;
		public const int ntComment = 8;
	}

	internal partial class TXmlNodeType
	{
		public TXmlNodeType() { }
		public const int ELEMENT_NODE = 1;
	}

}
