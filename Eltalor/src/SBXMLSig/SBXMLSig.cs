/*
 * Models the XML-DSig SignatureMethod and SignedInfo elements as objects that can be read from a
 * DOM element and written back to a DOM document. Each LoadFromXML first calls Clear, then checks
 * the element's local name and its namespace or "ds" prefix, stores the source element in
 * FXMLElement, and copies attributes and child elements into fields. Each SaveToXML builds a new
 * element in the given document and writes only non-empty values. Children are passed to the
 * optional formatter when one is given and are appended directly otherwise. SignedInfo holds a
 * SignatureMethod, a reference list and a signature-properties reference. It frees the method and
 * the properties reference itself, but frees the reference list only when it created that list.
 */
namespace SBXMLSig {
internal class TElXMLSignatureMethodType : SBXMLCore.TElXMLCustomElement  {
	/// <summary>
	/// Algorithm URI. SaveToXML writes it as the Algorithm attribute only when it is non-empty.
	/// </summary>
	protected internal string FAlgorithm;
	/// <summary>
	/// A value of zero or less means there is no HMACOutputLength: SaveToXML does not write the
	/// child and IsEmpty treats it as unset.
	/// </summary>
	protected internal int FHMACOutputLength;
	/// <summary>
	/// Optional algorithm parameters. Clear and Destroy free them, including an instance assigned
	/// through the Parameters setter. LoadFromXML creates GOST R 34.11 or RSA-PSS parameters
	/// depending on which child element is present.
	/// </summary>
	protected internal SBXMLSec.TElXMLAlgorithmParameters FParameters;
	public TElXMLSignatureMethodType() {
		FAlgorithm = SBXMLDefs.__Global.EmptyXMLString;
		FParameters = null;
		FHMACOutputLength = 0;
	}
	
	public override void Destroy() {
		// FreeAndNil takes a ref object, so the field is copied to a local, freed, and the nulled
		// local is cast back into the field.
		object parameters = FParameters;
		SBUtils.__Global.FreeAndNil(ref parameters);
		FParameters = (SBXMLSec.TElXMLAlgorithmParameters) parameters;
		SBUtils.__Global.ReleaseString(ref FAlgorithm);
		base.Destroy();
	}
	
	/// <summary>
	/// Returns the object to its constructor state, but also frees the parameters object rather
	/// than only dropping it.
	/// </summary>
	public override void Clear() {
		base.Clear();
		FAlgorithm = SBXMLDefs.__Global.EmptyXMLString;
		FHMACOutputLength = 0;
		object parameters = FParameters;
		SBUtils.__Global.FreeAndNil(ref parameters);
		FParameters = (SBXMLSec.TElXMLAlgorithmParameters) parameters;
	}
	
	/// <summary>
	/// True when the algorithm is null or empty and HMACOutputLength is not positive. Parameters
	/// are not considered, so Algorithm "" with length 0 is empty even when Parameters is set.
	/// </summary>
	public bool IsEmpty() {
		string algorithm = FAlgorithm;
		int algorithmLength = algorithm != null ? algorithm.Length : 0;
		return algorithmLength == 0 && !(FHMACOutputLength > 0);
	}
	
	public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element) {
		// Clear runs before the checks, so a null or rejected element still leaves the object
		// reset.
		Clear();
		if (Element == null) {
			throw new SBXMLDefs.EElXMLSecurityError(725006, "No XML element available.");
		}
		// The element is accepted when the local name matches and either the namespace is XML-DSig
		// or the prefix is "ds". A "ds"-prefixed SignatureMethod in another namespace therefore
		// passes.
		if (Element.LocalName != "SignatureMethod" || (Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds")) {
			throw new SBXMLDefs.EElXMLSecurityError(725009, "Invalid XML element.");
		}
		FXMLElement = Element;
		FAlgorithm = Element["Algorithm"];
		SBXMLCore.TElXMLDOMElement child = SBXMLSec.__Global.FindChildElementSig(Element, "HMACOutputLength");
		if (child != null) {
			// The text of the child is trimmed before it is converted, so " 128 " yields 128.
			FHMACOutputLength = SBStrUtils.__Global.StrToInt(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(child)));
		}
		// Clear has already nulled FParameters, so the first matching child creates its parameter
		// type. If both ParametersR3411 and RSAPSSParams are present, the GOST branch creates GOST
		// parameters, and the PSS branch then finds a non-PSS instance and throws.
		child = SBXMLUtils.__Global.FindChildElement(Element, "ParametersR3411", "urn:ietf:params:xml:ns:cpxmlsec", "cpxmlsec");
		if (child != null) {
			if (FParameters == null) {
				FParameters = new SBXMLSec.TElXMLGOSTR3411Parameters();
			}
			else if (!(FParameters is SBXMLSec.TElXMLGOSTR3411Parameters)) {
				throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
			}
			FParameters.LoadFromXML(child);
		}
		child = SBXMLUtils.__Global.FindChildElement(Element, "RSAPSSParams", "http://www.w3.org/2007/05/xmldsig-more#", "pss");
		if (child != null) {
			if (FParameters == null) {
				FParameters = new SBXMLSec.TElXMLRSAPSSParameters();
			}
			else if (!(FParameters is SBXMLSec.TElXMLRSAPSSParameters)) {
				throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
			}
			FParameters.LoadFromXML(child);
		}
	}
	
	/// <summary>
	/// An element is always produced, even when the object is empty. SignedInfo.SaveToXML checks
	/// IsEmpty before calling this.
	/// </summary>
	public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter) {
		string lengthText = null;
		if (Document == null) {
			throw new SBXMLDefs.EElXMLSecurityError(725002, "No XML document available.");
		}
		SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "SignatureMethod");
		FXMLElement = element;
		string algorithm = FAlgorithm;
		int algorithmLength = algorithm != null ? algorithm.Length : 0;
		if (algorithmLength > 0) {
			element["Algorithm"] = FAlgorithm;
		}
		SBXMLCore.TElXMLDOMElement child;
		try {
			// Example: HMACOutputLength 128 gives a HMACOutputLength child with the text "128". A
			// value of 0 or -1 writes no child.
			if (FHMACOutputLength > 0) {
				child = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "HMACOutputLength");
				lengthText = SBStrUtils.__Global.IntToStr(FHMACOutputLength);
				// With a formatter, the formatter attaches the child together with its text.
				// Without one, the text is added to the child and the child is appended directly.
				if (Formatter != null) {
					Formatter.AppendElementWithText(element, child, lengthText, 0);
				}
				else {
					SBXMLUtils.__Global.AddTextToXMLElement(lengthText, child);
					element.AppendChild(child);
				}
			}
		}
		finally {
			// The temporary text is released even if appending the child throws.
			SBUtils.__Global.ReleaseString(ref lengthText);
		}
		// Parameters are written after HMACOutputLength. Without a formatter, a null result from
		// the parameters' SaveToXML is skipped rather than appended.
		if (FParameters != null) {
			if (Formatter != null) {
				Formatter.AppendElement(element, FParameters, Document);
			}
			else {
				child = FParameters.SaveToXML(Document);
				if (child != null) {
					element.AppendChild(child);
				}
			}
		}
		return element;
	}
	
	public string Algorithm {
		get {
			return FAlgorithm;
		}
		set {
			FAlgorithm = value;
		}
	}
	
	public int HMACOutputLength {
		get {
			return FHMACOutputLength;
		}
		set {
			FHMACOutputLength = value;
		}
	}
	
	public SBXMLSec.TElXMLAlgorithmParameters Parameters {
		get {
			return FParameters;
		}
		// The assigned object comes under this instance's Clear and Destroy, which free it.
		set {
			FParameters = value;
		}
	}
} // TElXMLSignatureMethodType
} // SBXMLSig

namespace SBXMLSig {
/// <summary>
/// SignedInfo element: canonicalization settings, a signature method, the references to sign, and
/// an optional signature-properties reference.
/// </summary>
internal class TElXMLSignedInfo : SBXMLCore.TElXMLCustomElement  {
	protected internal string FID;
	protected internal string FCanonicalizationMethod;
	/// <summary>
	/// PrefixList of the InclusiveNamespaces child of CanonicalizationMethod.
	/// </summary>
	protected internal string FInclNSPrefixList;
	/// <summary>
	/// Prefix passed to AddPrefixes for the exclusive-canonicalization namespace on save. It
	/// defaults to "ec", and Clear leaves it unchanged.
	/// </summary>
	protected internal string FExclCanonPrefix;
	protected internal TElXMLSignatureMethodType FSignatureMethod;
	protected internal SBXMLSec.TElXMLReferenceList FReferences;
	protected internal SBXMLSec.TElXMLReference FSigPropRef;
	/// <summary>
	/// DigestValue element found inside the saved signature-properties Reference, set by SaveToXML.
	/// </summary>
	protected internal SBXMLCore.TElXMLDOMElement FSigPropRefDigestElement;
	/// <summary>
	/// True only when GetReferences created the list. An external list assigned through
	/// SetReferences is never freed here.
	/// </summary>
	protected internal bool FOwnReferences;

	/// <summary>
	/// The References getter goes through this method, so it never returns null. A list created
	/// here is marked as owned.
	/// </summary>
	protected internal SBXMLSec.TElXMLReferenceList GetReferences() {
		if (FReferences == null) {
			FReferences = new SBXMLSec.TElXMLReferenceList();
			FOwnReferences = true;
		}
		return FReferences;
	}
	
	/// <summary>
	/// Lazy creation means the SignatureMethod getter never returns null. LoadFromXML relies on
	/// this when it loads the SignatureMethod child through the property.
	/// </summary>
	protected internal TElXMLSignatureMethodType GetSignatureMethod() {
		if (FSignatureMethod == null) {
			FSignatureMethod = new TElXMLSignatureMethodType();
		}
		return FSignatureMethod;
	}
	
	protected internal void SetReferences(SBXMLSec.TElXMLReferenceList Value) {
		// Assigning the current list does nothing; this keeps an owned list from being freed while
		// it is being kept.
		if ((object)Value == (object)FReferences) {
			return;
		}
		if (FOwnReferences) {
			object references = FReferences;
			SBUtils.__Global.FreeAndNil(ref references);
			FReferences = (SBXMLSec.TElXMLReferenceList) references;
		}
		FOwnReferences = false;
		// The adopted list, which may be null, is not owned. A later References read after a null
		// assignment creates a new owned list.
		FReferences = Value;
	}
	
	public TElXMLSignedInfo() {
		FID = SBXMLDefs.__Global.EmptyXMLString;
		FCanonicalizationMethod = SBXMLDefs.__Global.EmptyXMLString;
		FInclNSPrefixList = SBXMLDefs.__Global.EmptyXMLString;
		FExclCanonPrefix = "ec";
		FSignatureMethod = null;
		FReferences = null;
		FOwnReferences = false;
		FSigPropRef = null;
		FSigPropRefDigestElement = null;
	}
	
	/// <summary>
	/// The signature method and the properties reference are always freed. The reference list is
	/// freed only when owned and otherwise just dropped.
	/// </summary>
	public override void Destroy() {
		object obj = FSignatureMethod;
		SBUtils.__Global.FreeAndNil(ref obj);
		FSignatureMethod = (TElXMLSignatureMethodType) obj;
		if (FOwnReferences) {
			obj = FReferences;
			SBUtils.__Global.FreeAndNil(ref obj);
			FReferences = (SBXMLSec.TElXMLReferenceList) obj;
		}
		else {
			FReferences = null;
		}
		obj = FSigPropRef;
		SBUtils.__Global.FreeAndNil(ref obj);
		FSigPropRef = (SBXMLSec.TElXMLReference) obj;
		SBUtils.__Global.ReleaseString(ref FID);
		SBUtils.__Global.ReleaseString(ref FCanonicalizationMethod);
		SBUtils.__Global.ReleaseString(ref FInclNSPrefixList);
		SBUtils.__Global.ReleaseString(ref FExclCanonPrefix);
		FSigPropRefDigestElement = null;
		base.Destroy();
	}
	
	/// <summary>
	/// Besides resetting the strings, this frees the signature method and the properties reference,
	/// and releases the reference list by the same ownership rule as Destroy. Afterwards
	/// FOwnReferences is false, so the next References read creates a new owned list.
	/// </summary>
	public override void Clear() {
		base.Clear();
		FID = SBXMLDefs.__Global.EmptyXMLString;
		FCanonicalizationMethod = SBXMLDefs.__Global.EmptyXMLString;
		FInclNSPrefixList = SBXMLDefs.__Global.EmptyXMLString;
		object obj = FSigPropRef;
		SBUtils.__Global.FreeAndNil(ref obj);
		FSigPropRef = (SBXMLSec.TElXMLReference) obj;
		obj = FSignatureMethod;
		SBUtils.__Global.FreeAndNil(ref obj);
		FSignatureMethod = (TElXMLSignatureMethodType) obj;
		if (FOwnReferences) {
			obj = FReferences;
			SBUtils.__Global.FreeAndNil(ref obj);
			FReferences = (SBXMLSec.TElXMLReferenceList) obj;
		}
		else {
			FReferences = null;
		}
		FOwnReferences = false;
	}
	
	/// <summary>
	/// Empty only when ID and the canonicalization method are empty, the signature method is absent
	/// or empty, the reference list is absent or has no items, and there is no properties
	/// reference. The InclusiveNamespaces prefix list is not considered.
	/// </summary>
	public bool IsEmpty() {
		string id = FID;
		int idLength = id != null ? id.Length : 0;
		bool textEmpty;
		if (idLength == 0) {
			string canonMethod = FCanonicalizationMethod;
			int canonMethodLength = canonMethod != null ? canonMethod.Length : 0;
			textEmpty = canonMethodLength == 0;
		}
		else {
			textEmpty = false;
		}
		return textEmpty && (FSignatureMethod != null ? FSignatureMethod.IsEmpty() : true) && (FReferences != null ? FReferences.Count <= 0 : true) && FSigPropRef == null;
	}
	
	public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element) {
		Clear();
		if (Element == null) {
			throw new SBXMLDefs.EElXMLSecurityError(725006, "No XML element available.");
		}
		// Same name and namespace-or-"ds"-prefix check as SignatureMethod, here for SignedInfo.
		if (Element.LocalName != "SignedInfo" || (Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds")) {
			throw new SBXMLDefs.EElXMLSecurityError(725009, "Invalid XML element.");
		}
		FXMLElement = Element;
		FID = Element["Id"];
		// Inside CanonicalizationMethod, only an InclusiveNamespaces element in the exc-c14n
		// namespace is read. Text nodes (type 3) and comments (type 8) are skipped, and any other
		// node throws. If several InclusiveNamespaces elements appear, the last one's PrefixList
		// is kept.
		SBXMLCore.TElXMLDOMElement child = SBXMLSec.__Global.FindChildElementSig(Element, "CanonicalizationMethod");
		SBXMLCore.TElXMLDOMNode node;
		if (child != null) {
			FCanonicalizationMethod = child["Algorithm"];
			node = child.FirstChild;
			while (node != null) {
				if (node.NodeType == 1 && node.LocalName == "InclusiveNamespaces" && node.NamespaceURI == "http://www.w3.org/2001/10/xml-exc-c14n#") {
					FInclNSPrefixList = (node as SBXMLCore.TElXMLDOMElement)["PrefixList"];
				}
				else {
					if (node.NodeType != 3 && node.NodeType != 8) {
						throw new SBXMLDefs.EElXMLTransformError(725009, "Invalid XML element.");
					}
				}
				node = node.NextSibling;
			}
		}
		child = SBXMLSec.__Global.FindChildElementSig(Element, "SignatureMethod");
		if (child != null) {
			SignatureMethod.LoadFromXML(child);
		}
		// Every direct Reference child, matched by namespace or "ds" prefix, is loaded in document
		// order. Each reference is added to the list before it is loaded, so it is already in the
		// list if its load throws.
		node = Element.FirstChild;
		while (node != null) {
			if (node.NodeType == 1 && node.LocalName == "Reference" && (node.NamespaceURI == "http://www.w3.org/2000/09/xmldsig#" || node.Prefix == "ds")) {
				SBXMLSec.TElXMLReference reference = new SBXMLSec.TElXMLReference();
				References.Add(reference);
				reference.LoadFromXML(node as SBXMLCore.TElXMLDOMElement);
			}
			node = node.NextSibling;
		}
	}
	
	/// <summary>
	/// Children are written in the order CanonicalizationMethod, SignatureMethod, References, then
	/// the properties Reference, which matches the XML-DSig SignedInfo sequence.
	/// </summary>
	public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter) {
		if (Document == null) {
			throw new SBXMLDefs.EElXMLSecurityError(725002, "No XML document available.");
		}
		SBXMLCore.TElXMLDOMElement element = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "SignedInfo");
		FXMLElement = element;
		string id = FID;
		int idLength = id != null ? id.Length : 0;
		if (idLength > 0) {
			element["Id"] = FID;
		}
		string canonMethod = FCanonicalizationMethod;
		int canonMethodLength = canonMethod != null ? canonMethod.Length : 0;
		// CanonicalizationMethod and its InclusiveNamespaces child are written only when the
		// method is set. A prefix list without a method is dropped.
		if (canonMethodLength > 0) {
			SBXMLCore.TElXMLDOMElement canonElement = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "CanonicalizationMethod");
			canonElement["Algorithm"] = FCanonicalizationMethod;
			if (Formatter != null) {
				Formatter.AppendElement(element, canonElement);
			}
			else {
				element.AppendChild(canonElement);
			}
			string prefixList = FInclNSPrefixList;
			int prefixListLength = prefixList != null ? prefixList.Length : 0;
			if (prefixListLength > 0) {
				SBXMLCore.TElXMLDOMElement namespacesElement = Document.CreateElementNS("http://www.w3.org/2001/10/xml-exc-c14n#", "InclusiveNamespaces");
				// AddPrefixes is given the CanonicalizationMethod element, FExclCanonPrefix and
				// the exc-c14n namespace before the InclusiveNamespaces child is attached.
				SBXMLUtils.__Global.AddPrefixes(canonElement, FExclCanonPrefix, "http://www.w3.org/2001/10/xml-exc-c14n#");
				namespacesElement["PrefixList"] = FInclNSPrefixList;
				if (Formatter != null) {
					Formatter.AppendElement(canonElement, namespacesElement);
				}
				else {
					canonElement.AppendChild(namespacesElement);
				}
			}
		}
		// If writing the signature method or any reference fails, the partly built SignedInfo
		// element is freed and the exception is rethrown.
		try {
			// A signature method that IsEmpty reports as empty is left out.
			if (FSignatureMethod != null && !FSignatureMethod.IsEmpty()) {
				if (Formatter != null) {
					Formatter.AppendElement(element, FSignatureMethod, Document);
				}
				else {
					element.AppendChild(FSignatureMethod.SaveToXML(Document));
				}
			}
			if (FReferences != null) {
				int count = FReferences.Count;
				for (int i = 0; i < count; i++) {
					if (Formatter != null) {
						Formatter.AppendElement(element, FReferences[i], Document);
					}
					else {
						element.AppendChild(FReferences[i].SaveToXML(Document));
					}
				}
			}
			if (FSigPropRef != null) {
				SBXMLCore.TElXMLDOMElement refElement;
				if (Formatter != null) {
					refElement = Formatter.AppendElement(element, FSigPropRef, Document);
				}
				else {
					refElement = FSigPropRef.SaveToXML(Document);
					element.AppendChild(refElement);
				}
				// The DigestValue search uses the element that was actually appended, which is the
				// formatter's return value when a formatter is used.
				FSigPropRefDigestElement = SBXMLSec.__Global.FindChildElementSig(refElement, "DigestValue");
			}
		}
		catch (System.Exception ) {
			object obj = element;
			SBUtils.__Global.FreeAndNil(ref obj);
			element = (SBXMLCore.TElXMLDOMElement) obj;
			throw ;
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
	
	public string CanonicalizationMethod {
		get {
			return FCanonicalizationMethod;
		}
		set {
			FCanonicalizationMethod = value;
		}
	}
	
	public string ExclusiveCanonicalizationPrefix {
		get {
			return FExclCanonPrefix;
		}
		set {
			FExclCanonPrefix = value;
		}
	}
	
	public string InclusiveNamespacesPrefixList {
		get {
			return FInclNSPrefixList;
		}
		set {
			FInclNSPrefixList = value;
		}
	}
	
	public TElXMLSignatureMethodType SignatureMethod {
		get {
			return GetSignatureMethod();
		}
		set {
			FSignatureMethod = value;
		}
	}
	
	public SBXMLSec.TElXMLReferenceList References {
		get {
			return GetReferences();
		}
		set {
			SetReferences(value);
		}
	}
	
	public SBXMLSec.TElXMLReference SigPropRef {
		get {
			return FSigPropRef;
		}
	}
} // TElXMLSignedInfo
} // SBXMLSig
