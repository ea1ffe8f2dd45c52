/*
 * Represents an XML-DSig Object element: Id, MimeType and Encoding attributes plus an ordered
 * DataList of mixed content. LoadFromXML turns "ds" SignatureProperties, Manifest and Signature
 * children into typed objects. It stores other "ds" elements, elements of other namespaces,
 * comments and non-blank text as deep clones, and it drops whitespace-only text. SaveToXML writes
 * each non-empty attribute and then the DataList items in order, choosing how to save each one by
 * its runtime type. DataList exposes the live list, and Clear and Destroy dispose its items.
 */
namespace SBXMLSig {
	internal class TElXMLObject : SBXMLCore.TElXMLCustomElement  {
		protected internal string FID;
		protected internal string FMimeType;
		protected internal string FEncoding;
		protected internal System.Collections.ArrayList FDataList;
		
		/// <summary>
		/// Items that implement IDisposable are disposed, and every slot is nulled before the list
		/// is emptied.
		/// </summary>
		protected internal void ClearData() {
			int count = FDataList.Count;
			for (int i = 0; i < count; i++) {
				if (FDataList[i] is System.IDisposable) {
					(FDataList[i] as System.IDisposable).Dispose();
				}
				FDataList[i] = null;
			}
			FDataList.Clear();
		}
		
		public TElXMLObject() {
			FDataList = new System.Collections.ArrayList();
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FMimeType = SBXMLDefs.__Global.EmptyXMLString;
			FEncoding = SBXMLDefs.__Global.EmptyXMLString;
		}
		
		public override void Destroy() {
			ClearData();
			object dataList = FDataList;
			SBUtils.__Global.FreeAndNil(ref dataList);
			FDataList = (System.Collections.ArrayList) dataList;
			SBUtils.__Global.ReleaseString(ref FID);
			SBUtils.__Global.ReleaseString(ref FMimeType);
			SBUtils.__Global.ReleaseString(ref FEncoding);
			base.Destroy();
		}
		
		public override void Clear() {
			base.Clear();
			ClearData();
			FID = SBXMLDefs.__Global.EmptyXMLString;
			FMimeType = SBXMLDefs.__Global.EmptyXMLString;
			FEncoding = SBXMLDefs.__Global.EmptyXMLString;
		}
		
		public bool IsEmpty() {
			string id = FID;
			int idLength = id != null ? id.Length : 0;
			bool idAndMimeEmpty;
			if (idLength == 0) {
				string mimeType = FMimeType;
				int mimeTypeLength = mimeType != null ? mimeType.Length : 0;
				idAndMimeEmpty = mimeTypeLength == 0;
			}
			else {
				idAndMimeEmpty = false;
			}
			bool attributesEmpty;
			if (idAndMimeEmpty) {
				string encoding = FEncoding;
				int encodingLength = encoding != null ? encoding.Length : 0;
				attributesEmpty = encodingLength == 0;
			}
			else {
				attributesEmpty = false;
			}
			// Empty only when all three attributes are empty and DataList has no items.
			return attributesEmpty && FDataList.Count == 0;
		}
		
		public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element) {
			Clear();
			if (Element == null) {
				throw new SBXMLDefs.EElXMLSecurityError(725006, "No XML element available.");
			}
			if (Element.LocalName != "Object" || (Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds")) {
				throw new SBXMLDefs.EElXMLSecurityError(725009, "Invalid XML element.");
			}
			FXMLElement = Element;
			FID = Element["Id"];
			FMimeType = Element["MimeType"];
			FEncoding = Element["Encoding"];
			SBXMLCore.TElXMLDOMNode node = Element.FirstChild;
			while (node != null) {
				// Elements in the XML-DSig namespace, or with the "ds" prefix, are matched by
				// local name. Any other "ds" element falls through to the deep clone below.
				if (node.NodeType == 1 && (node.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#" || node.Prefix == "ds")) {
					if (node.LocalName == "SignatureProperties") {
						TElXMLSignatureProperties properties = new TElXMLSignatureProperties();
						FDataList.Add(properties);
						properties.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
					}
					else {
						if (node.LocalName == "Manifest") {
							TElXMLManifest manifest = new TElXMLManifest();
							FDataList.Add(manifest);
							manifest.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
						}
						else {
							if (node.LocalName == "Signature") {
								TElXMLSignature signature = new TElXMLSignature();
								FDataList.Add(signature);
								signature.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
							}
							else {
								FDataList.Add(node.CloneNode(true));
							}
						}
					}
				}
				else {
					bool keepNode;
					// Outside that branch, every node except text is kept as a clone. Text is kept
					// only if something remains after trimming, so a text node of "  \n" is
					// dropped while "abc" is kept.
					if (node.NodeType != 3) {
						keepNode = true;
					}
					else {
						string text = SBStrUtils.__Global.StringTrim(node.NodeValue);
						int textLength = text != null ? text.Length : 0;
						keepNode = textLength > 0;
					}
					if (keepNode) {
						FDataList.Add(node.CloneNode(true));
					}
				}
				node = node.NextSibling;
			}
		}
		
		public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter) {
			if (Document == null) {
				throw new SBXMLDefs.EElXMLSecurityError(725002, "No XML document available.");
			}
			SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "Object");
			FXMLElement = element;
			string id = FID;
			int idLength = id != null ? id.Length : 0;
			if (idLength > 0) {
				element["Id"] = FID;
			}
			string mimeType = FMimeType;
			int mimeTypeLength = mimeType != null ? mimeType.Length : 0;
			if (mimeTypeLength > 0) {
				element["MimeType"] = FMimeType;
			}
			string encoding = FEncoding;
			int encodingLength = encoding != null ? encoding.Length : 0;
			if (encodingLength > 0) {
				element["Encoding"] = FEncoding;
			}
			int count = FDataList.Count;
			for (int i = 0; i < count; i++) {
				// Typed items are saved by their runtime type. An item that matches none of the
				// types checked here is not written.
				if (FDataList[i] is TElXMLSignatureProperties) {
					if (Formatter != null) {
						Formatter.AppendElement(element, (FDataList[i] as TElXMLSignatureProperties), Document);
					}
					else {
						element.AppendChild((FDataList[i] as TElXMLSignatureProperties).SaveToXML(Document));
					}
				}
				else {
					if (FDataList[i] is TElXMLManifest) {
						if (Formatter != null) {
							// The manifest's SaveToXML is called with the formatter itself,
							// between Push and Pop on the Object element. The finished element is
							// then appended.
							Formatter.Push(element);
							SBXMLCore.TElXMLDOMElement manifestElement = (FDataList[i] as TElXMLManifest).SaveToXML(Document, Formatter);
							Formatter.Pop();
							Formatter.AppendElement(element, manifestElement);
						}
						else {
							element.AppendChild((FDataList[i] as TElXMLManifest).SaveToXML(Document, null));
						}
					}
					else {
						if (FDataList[i] is TElXMLSignature) {
							if (Formatter != null) {
								Formatter.AppendElement(element, (FDataList[i] as TElXMLSignature), Document);
							}
							else {
								element.AppendChild((FDataList[i] as TElXMLSignature).SaveToXML(Document));
							}
						}
						else {
							if (FDataList[i] is SBXMLCore.TElXMLDOMNode) {
								// Stored nodes are cloned again into the target document, so the
								// copy in DataList stays in the list and can be saved again.
								element.AppendChild((FDataList[i] as SBXMLCore.TElXMLDOMNode).CloneNode(true, Document));
							}
						}
					}
				}
			}
			return element;
		}
		
		public string ID {
			get {
				return FID;
			}
			set {
				FID = value;
			}
		}
		
		public string MimeType {
			get {
				return FMimeType;
			}
			set {
				FMimeType = value;
			}
		}
		
		public string Encoding {
			get {
				return FEncoding;
			}
			set {
				FEncoding = value;
			}
		}
		
		/// <summary>
		/// Read-only reference to the live list. Items added by a caller are disposed by Clear and
		/// Destroy if they implement IDisposable.
		/// </summary>
		public System.Collections.ArrayList DataList {
			get {
				return FDataList;
			}
		}
	} // TElXMLObject
} // SBXMLSig
