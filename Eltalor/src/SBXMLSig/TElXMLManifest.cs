/*
 * Represents an XML-DSig Manifest, a reference list that also carries an Id and the DOM element it
 * was last loaded from or saved to. LoadFromXML clears the list, checks the element name and its
 * namespace or "ds" prefix, reads Id, and then adds and loads one reference for each Reference
 * child, in document order. SaveToXML writes Id only when it is non-empty and then each reference
 * in list order, through the formatter when one is given.
 */
namespace SBXMLSig {
internal class TElXMLManifest : SBXMLSec.TElXMLReferenceList  {
	protected internal SBXMLCore.TElXMLDOMElement FXMLElement;
	protected internal string FID;
	public TElXMLManifest() {
		FID = SBXMLDefs.__Global.EmptyXMLString;
		FXMLElement = null;
	}
	
	public override void Destroy() {
		SBUtils.__Global.ReleaseString(ref FID);
		FXMLElement = null;
		base.Destroy();
	}
	
	public override void Clear() {
		base.Clear();
		FID = SBXMLDefs.__Global.EmptyXMLString;
		FXMLElement = null;
	}
	
	/// <summary>
	/// True only when Id is empty and the list holds no references.
	/// </summary>
	public bool IsEmpty() {
		string id = FID;
		int idLength = id != null ? id.Length : 0;
		return idLength == 0 && !(Count > 0);
	}
	
	public void LoadFromXML(SBXMLCore.TElXMLDOMElement Element) {
		// Clear empties the inherited reference list as well, so loading replaces the previous
		// references rather than adding to them.
		Clear();
		if (Element == null) {
			throw new SBXMLDefs.EElXMLSecurityError(725006, "No XML element available.");
		}
		if (Element.LocalName != "Manifest" || (Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds")) {
			throw new SBXMLDefs.EElXMLSecurityError(725009, "Invalid XML element.");
		}
		FXMLElement = Element;
		FID = Element["Id"];
		SBXMLCore.TElXMLDOMNode node = Element.FirstChild;
		while (node != null) {
			if (node.NodeType == 1 && node.LocalName == "Reference" && (node.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#" || node.Prefix == "ds")) {
				SBXMLSec.TElXMLReference reference = new SBXMLSec.TElXMLReference();
				// The reference is added before it is loaded, so it is already in the list if
				// loading throws.
				Add(reference);
				reference.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
			}
			node = node.NextSibling;
		}
	}
	
	/// <summary>
	/// The formatter is optional. TElXMLObject passes its own formatter between Push and Pop.
	/// </summary>
	public SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter = null) {
		if (Document == null) {
			throw new SBXMLDefs.EElXMLSecurityError(725002, "No XML document available.");
		}
		SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Manifest");
		FXMLElement = element;
		string id = FID;
		int idLength = id != null ? id.Length : 0;
		if (idLength > 0) {
			element["Id"] = FID;
		}
		int count = Count;
		for (int i = 0; i < count; i++) {
			if (Formatter != null) {
				Formatter.AppendElement(element, this[i], Document);
			}
			else {
				element.AppendChild(this[i].SaveToXML(Document));
			}
		}
		return element;
	}
	
	public SBXMLCore.TElXMLDOMElement XMLElement {
		get {
			return FXMLElement;
		}
		set {
			FXMLElement = value;
		}
	}
	
	public string ID {
		get {
			return FID;
		}
		set {
			FID = value;
		}
	}
} // TElXMLManifest
} // SBXMLSig
