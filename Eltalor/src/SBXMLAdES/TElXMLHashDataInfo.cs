/*
 * Represents a HashDataInfo element, a uri attribute plus a transform chain read from and written
 * to XML, and computes the bytes to hash by running the chain over input the caller supplies.
 * LoadFromXML takes the uri attribute and, if a Transforms child exists in the same namespace,
 * loads the chain from it. SaveToXML always writes both the attribute and the chain. URIData and
 * URINode are never read from or written to XML. The caller must set one of them before
 * GetHashData, which prefers URIData when it is non-empty.
 */
namespace SBXMLAdES {
using SBUtils;
using SBXMLAdEST;
using SBXMLDefs;
using SBXMLCore;
using SBStrUtils;
using SBXMLUtils;
using System;
using SBXMLSec;
using System.Runtime.CompilerServices;

/// <summary>
/// HashDataInfo element.
/// </summary>
internal class TElXMLHashDataInfo : TElXMLAdESElement {
    
    /// <summary>
    /// Created in the constructor with this element's namespace; Destroy frees whichever chain is
    /// held at that time, including one assigned through TransformChain.
    /// </summary>
    protected SBXMLTransform.TElXMLTransformChain FTransformChain;
    
    protected string FURI;
    
    protected byte[] FURIData;
    
    protected SBXMLCore.TElXMLDOMNode FURINode;
    
    public TElXMLHashDataInfo(short AVersion) : 
            this(AVersion, "HashDataInfo", false) {
    }
    
    public TElXMLHashDataInfo(short AVersion, string AName) : 
            this(AVersion, AName, false) {
    }
    
    public TElXMLHashDataInfo(short AVersion, string AName, bool SupportedV141) : 
            base(AVersion, AName, SupportedV141) {
        FTransformChain = new SBXMLTransform.TElXMLTransformChain(FNamespaceURI);
        FURI = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    public override void Destroy() {
        object O;

        O = FTransformChain;
        SBUtils.__Global.FreeAndNil(ref O);
        FTransformChain = (O as SBXMLTransform.TElXMLTransformChain);
        SBUtils.__Global.ReleaseString(ref FURI);
        SBUtils.__Global.ReleaseArray(ref FURIData);
        FURINode = null;
        base.Destroy();
    }
    
    /// <summary>
    /// Only the URI and the transform chain are reset; URIData and URINode keep their values across
    /// Clear and LoadFromXML.
    /// </summary>
    public override void Clear() {
        base.Clear();
        FURI = SBXMLDefs.__Global.EmptyXMLString;
        FTransformChain.Clear();
    }
    
    public override bool IsEmpty() {
        return string.IsNullOrEmpty(FURI) 
                    && (FTransformChain.Count == 0);
    }
    
    public override void LoadFromXML(TElXMLDOMElement Element) {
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
        // The attribute is looked up as lower-case uri; a missing Transforms child leaves the
        // chain empty from Clear.
        FURI = Element["uri"];
        TElXMLDOMElement El = SBXMLSec.__Global.FindChildElementXAdES(Element, "Transforms", this.FNamespaceURI);
        if (El != null) {
            FTransformChain.LoadFromXML(El);
        }
    }
    
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter) {
        if (Document == null) {
            throw new EElXMLAdESError(725002, "No XML document available.");
        }
        TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
        FXMLElement = Result;
        // The uri attribute is written even when FURI is empty, and the chain element is appended
        // even with no transforms.
        Result["uri"] = FURI;
        if (Formatter != null) {
            Formatter.AppendElement(Result, FTransformChain, Document);
        }
        else {
            // Without a formatter the chain is serialised with that null formatter and attached to
            // Result directly.
            TElXMLDOMElement El = FTransformChain.SaveToXML(Document, Formatter);
            Result.AppendChild(El);
        }
        return Result;
    }
    
    /// <summary>
    /// Example: with URIData holding 10 bytes, the chain transforms those bytes and URINode is
    /// ignored. With URIData null or empty, the node is used instead, and with neither set the call
    /// throws.
    /// </summary>
    public byte[] GetHashData() {
        byte[] Result = default(byte[]);
        if (FURIData != null && FURIData.Length > 0) {
            Result = FTransformChain.TransformData(FURIData, 1);
        }
        else {
            if (FURINode != null) {
                Result = FTransformChain.TransformData(FURINode, 1);
            }
            else {
                throw new EElXMLAdESError(725505, "Reference requires a context");
            }
        }
        return Result;
    }

    public SBXMLTransform.TElXMLTransformChain TransformChain {
        get {
            return FTransformChain;
        }
        set {
            FTransformChain = value;
        }
    }
    
    public string URI {
        get {
            return FURI;
        }
        set {
            FURI = value;
        }
    }
    
    /// <summary>
    /// Input for GetHashData as raw bytes; stored as given, and takes precedence over URINode when
    /// non-empty.
    /// </summary>
    public byte[] URIData {
        get {
            return FURIData;
        }
        set {
            FURIData = value;
        }
    }
    
    public SBXMLCore.TElXMLDOMNode URINode {
        get {
            return FURINode;
        }
        set {
            FURINode = value;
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
        public object @new(short AVersion) {
            return new TElXMLHashDataInfo(AVersion);
        }
        
        public object @new(short AVersion, string AName) {
            return new TElXMLHashDataInfo(AVersion, AName);
        }
        
        public override object @new(short AVersion, string AName, bool SupportedV141) {
            return new TElXMLHashDataInfo(AVersion, AName, SupportedV141);
        }
        
        public override Type ActualType {
            get {
                return typeof(TElXMLHashDataInfo);
            }
        }
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass() {
        return TElXMLHashDataInfo.MetaClass.fInstance;
    }
}
}
