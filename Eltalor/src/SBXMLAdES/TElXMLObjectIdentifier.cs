/*
 * Models an object identifier with a qualifier code, a description and a list of documentation
 * references, and converts it to and from XML. LoadFromXML resets the object and validates the
 * element's name and namespace. It then reads the Identifier child's text and Qualifier attribute,
 * the Description child's text, and each DocumentationReference element under
 * DocumentationReferences. SaveToXML writes them back, always emitting Identifier and emitting
 * Description and DocumentationReferences only when they have content. The qualifier is kept as a
 * code: 1 for none, 2 for OIDAsURN and 3 for OIDAsURI.
 */
namespace SBXMLAdES {
using SBUtils;
using SBXMLDefs;
using SBXMLCore;
using SBStrUtils;
using SBXMLAdEST;
using SBXMLSec;
using SBXMLUtils;
using SBStringList;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

/// <summary>
/// Describes the ObjectIdentifier in XAdES document.
/// </summary>
internal class TElXMLObjectIdentifier : TElXMLAdESElement {
    
    protected string FDescription;
    
    /// <summary>
    /// Owned by this object: created in the constructor, freed in Destroy, and exposed through
    /// DocumentationReferences so callers edit it in place.
    /// </summary>
    protected TElStringList FDocumentationReferences;
    
    protected string FIdentifier;
    
    /// <summary>
    /// Qualifier code; any value other than 1, 2 or 3 makes SaveToXML throw.
    /// </summary>
    protected short FIdentifierQualifier;
    
    public TElXMLObjectIdentifier(short AVersion) : 
            this(AVersion, "ObjectIdentifier", false) {
    }
    
    public TElXMLObjectIdentifier(short AVersion, string AName) : 
            this(AVersion, AName, false) {
    }
    
    public TElXMLObjectIdentifier(short AVersion, string AName, bool SupportedV141) : 
            base(AVersion, AName, SupportedV141) {
        FIdentifier = SBXMLDefs.__Global.EmptyXMLString;
        FIdentifierQualifier = 1;
        FDescription = SBXMLDefs.__Global.EmptyXMLString;
        FDocumentationReferences = new TElStringList();
    }
    
    public override void Destroy() {
        object O;

        O = FDocumentationReferences;
        SBUtils.__Global.FreeAndNil(ref O);
        FDocumentationReferences = ((TElStringList)O);
        SBUtils.__Global.ReleaseString(ref FIdentifier);
        SBUtils.__Global.ReleaseString(ref FDescription);
        base.Destroy();
    }
    
    public override void Assign(TElXMLAdESElement Source) {
        if (!(Source is TElXMLObjectIdentifier)) {
            throw new EElXMLAdESError(726275, "Invalid type cast");
        }
        base.Assign(Source);
        FIdentifier = (Source as TElXMLObjectIdentifier).FIdentifier;
        FIdentifierQualifier = (Source as TElXMLObjectIdentifier).FIdentifierQualifier;
        FDescription = (Source as TElXMLObjectIdentifier).FDescription;
        // References are copied through the Text property, so this object keeps its own list
        // instance and takes the source's entries into it.
        FDocumentationReferences.Text = (Source as TElXMLObjectIdentifier).FDocumentationReferences.Text;
    }
    
    public override void Clear() {
        base.Clear();
        FIdentifier = SBXMLDefs.__Global.EmptyXMLString;
        FIdentifierQualifier = 1;
        FDescription = SBXMLDefs.__Global.EmptyXMLString;
        FDocumentationReferences.Clear();
    }
    
    /// <summary>
    /// The qualifier does not count: an object with no identifier, no description and no references
    /// is empty whatever its qualifier code.
    /// </summary>
    public override bool IsEmpty() {
        return (string.IsNullOrEmpty(FIdentifier) 
                    && string.IsNullOrEmpty(FDescription)) 
                    && (FDocumentationReferences.Count == 0);
    }
    
    public override void LoadFromXML(TElXMLDOMElement Element) {
        string QValue= default;

        QValue = null;
        // Clear runs before validation, so a rejected element still leaves the object reset.
        Clear();
        if (Element == null) {
            throw new EElXMLAdESError(725003, "No XML element available.");
        }
        if ((!(Element is TElXMLDOMElement) 
                    || (SBStrUtils.__Global.LowerCase(Element.LocalName) != SBStrUtils.__Global.LowerCase(FName))) 
                    || (Element.NamespaceURI != FNamespaceURI)) {
            throw new EElXMLAdESError(725009, "Invalid XML element.");
        }
        FXMLElement = Element;
        try {
            // Child lookups use this element's namespace; a missing Identifier leaves FIdentifier
            // empty and the qualifier at 1.
            TElXMLDOMElement El = SBXMLSec.__Global.FindChildElementXAdES(Element, "Identifier", this.FNamespaceURI);
            if (El != null) {
                FIdentifier = SBXMLUtils.__Global.GetStrictTextFromXMLElement(El);
                // The attribute is trimmed and lower-cased with the invariant culture, so "
                // OIDAsURI " becomes "oidasuri" and yields 3. An empty value yields 1. Any other
                // text throws, which stops the load after FIdentifier has already been set.
                QValue = El["Qualifier"].Trim().ToLower(CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(QValue)) {
                    FIdentifierQualifier = 1;
                }
                else {
                    if ((QValue == "oidasurn")) {
                        FIdentifierQualifier = 2;
                    }
                    else {
                        if ((QValue == "oidasuri")) {
                            FIdentifierQualifier = 3;
                        }
                        else {
                            throw new EElXMLAdESError(726276, "Qualifier type not supported.");
                        }
                    }
                }
            }
            El = SBXMLSec.__Global.FindChildElementXAdES(Element, "Description", this.FNamespaceURI);
            if (El != null) {
                FDescription = SBXMLUtils.__Global.GetStrictTextFromXMLElement(El);
            }
            El = SBXMLSec.__Global.FindChildElementXAdES(Element, "DocumentationReferences", this.FNamespaceURI);
            if (El != null) {
                // Walks the direct children in document order, keeping only nodes of type 1
                // (element nodes in the DOM numbering) whose local name is documentationreference
                // in any letter case. Their namespace is not checked, and other children are
                // skipped.
                TElXMLDOMNode N = El.FirstChild;
                while (true) {
                    if ((N == null)) {
                        break;
                    }
                    if (((N.NodeType == 1) 
                                && (SBStrUtils.__Global.LowerCase(N.LocalName) == "documentationreference"))) {
                        FDocumentationReferences.Add(SBXMLUtils.__Global.GetStrictTextFromXMLElement((N as TElXMLDOMElement)));
                    }
                    N = N.NextSibling;
                }
            }
        }
        finally {
            // Released even if an unsupported qualifier throws.
            SBUtils.__Global.ReleaseString(ref QValue);
        }
    }
    
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter) {
        if (Document == null) {
            throw new EElXMLAdESError(725002, "No XML document available.");
        }
        TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
        FXMLElement = Result;
        TElXMLDOMElement El = Document.CreateElementNS(FNamespaceURI, "Identifier");
        // Code 1 writes no Qualifier attribute, which LoadFromXML reads back as 1, so the code
        // round-trips. An unsupported code throws after Result has been created and stored in
        // FXMLElement.
        if (FIdentifierQualifier == 3) {
            El["Qualifier"] = "OIDAsURI";
        }
        else {
            if ((FIdentifierQualifier == 2)) {
                El["Qualifier"] = "OIDAsURN";
            }
            else {
                if (FIdentifierQualifier != 1) {
                    throw new EElXMLAdESError(726276, "Qualifier type not supported.");
                }
            }
        }
        if (Formatter != null) {
            // With a formatter, the child and its text are added to Result through it; otherwise
            // the text is set and the child is appended directly. Identifier is written even when
            // FIdentifier is empty.
            Formatter.AppendElementWithText(Result, El, FIdentifier, 0);
        }
        else {
            SBXMLUtils.__Global.AddTextToXMLElement(FIdentifier, El);
            Result.AppendChild(El);
        }
        if (!string.IsNullOrEmpty(FDescription)) {
            El = Document.CreateElementNS(FNamespaceURI, "Description");
            if (Formatter != null) {
                Formatter.AppendElementWithText(Result, El, FDescription, 0);
            }
            else {
                SBXMLUtils.__Global.AddTextToXMLElement(FDescription, El);
                Result.AppendChild(El);
            }
        }
        if (FDocumentationReferences.Count > 0) {
            El = Document.CreateElementNS(FNamespaceURI, "DocumentationReferences");
            if (Formatter != null) {
                // The formatter is given Result with Push before the references are appended to
                // El, and Pop is called afterwards; El itself is attached to Result only after
                // Pop.
                Formatter.Push(Result);
            }
            // For 3 references, i becomes 3 and _i runs 0, 1 and 2, keeping the stored order in
            // the output.
            int i = FDocumentationReferences.Count - 1;
            int _i = 0;
            if (_i <= i) {
                i = i + 1;
                do {
                    TElXMLDOMElement SubEl = Document.CreateElementNS(FNamespaceURI, "DocumentationReference");
                    if (Formatter != null) {
                        Formatter.AppendElementWithText(El, SubEl, FDocumentationReferences[_i], 0);
                    }
                    else {
                        SBXMLUtils.__Global.AddTextToXMLElement(FDocumentationReferences[_i], SubEl);
                        El.AppendChild(SubEl);
                    }
                    _i = _i + 1;
                }
                while (_i != i);
            }
            if (Formatter != null) {
                Formatter.Pop();
                Formatter.AppendElement(Result, El);
            }
            else {
                Result.AppendChild(El);
            }
        }
        return Result;
    }

    public string Description {
        get {
            return FDescription;
        }
        set {
            FDescription = value;
        }
    }
    
    /// <summary>
    /// No setter; Assign and Clear change the list's contents, not the list object.
    /// </summary>
    public TElStringList DocumentationReferences {
        get {
            return FDocumentationReferences;
        }
    }
    
    public string Identifier {
        get {
            return FIdentifier;
        }
        set {
            FIdentifier = value;
        }
    }
    
    /// <summary>
    /// Not validated on assignment; an unsupported code only fails in SaveToXML.
    /// </summary>
    public short IdentifierQualifier {
        get {
            return FIdentifierQualifier;
        }
        set {
            FIdentifierQualifier = value;
        }
    }
    public class MetaClass : TElXMLAdESElement.MetaClass {
        
        internal static readonly MetaClass fInstance;
        
        static MetaClass() {
            fInstance = new MetaClass();
        }

        public MetaClass() {
        }

        public static MetaClass Instance {
            get {
                return fInstance;
            }
        }
        /// <summary>
        /// The short factory overloads default the name to ObjectIdentifier and SupportedV141 to
        /// false, like the matching constructors.
        /// </summary>
        public object @new(short AVersion) {
            return new TElXMLObjectIdentifier(AVersion);
        }
        
        public object @new(short AVersion, string AName) {
            return new TElXMLObjectIdentifier(AVersion, AName);
        }
        
        public override object @new(short AVersion, string AName, bool SupportedV141) {
            return new TElXMLObjectIdentifier(AVersion, AName, SupportedV141);
        }
        
        public override Type ActualType {
            get {
                return typeof(TElXMLObjectIdentifier);
            }
        }
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass() {
        return TElXMLObjectIdentifier.MetaClass.fInstance;
    }
}
}
