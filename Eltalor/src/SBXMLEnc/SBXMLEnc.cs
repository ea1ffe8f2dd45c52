using System;

using SBXMLCore;
using SBUtils;
using SBStrUtils;
using SBCryptoProv;
using SBXMLDefs;
using SBXMLUtils;
using SBXMLTransform;

namespace SBXMLEnc{

using TElXMLTransformChain = SBXMLTransform.TElXMLTransformChain;

/// <summary>
/// Holds a URI plus an optional transform chain for cipher data kept outside the element. Only the
/// URI and the transforms are read from or written to XML.
/// </summary>
internal class TElXMLCipherReference : SBXMLCore.TElXMLCustomElement
{
    /// <summary>
    /// Starts as an empty array and is reset to one by Clear; the setter stores it through
    /// CloneArray.
    /// </summary>
    protected internal byte[] FCipherValue;
    /// <summary>
    /// Null until GetTransformChain creates it or the setter assigns it; a null chain and an empty
    /// chain both mean there are no transforms.
    /// </summary>
    protected internal TElXMLTransformChain FTransformChain;
    /// <summary>
    /// Value of the URI attribute; an empty value means SaveToXML writes no URI attribute.
    /// </summary>
    protected internal string FURI;
    
    /// <summary>
    /// Creates the chain on the first call, so every read of TransformChain returns an object. Code
    /// that must not create a chain, such as IsEmpty and SaveToXML, checks FTransformChain
    /// directly.
    /// </summary>
    protected internal TElXMLTransformChain GetTransformChain(){
        TElXMLTransformChain Result = default(TElXMLTransformChain);
        if (FTransformChain == null){
            // The chain is built for the XML Encryption namespace, the same namespace this element
            // is written in.
            FTransformChain = new TElXMLTransformChain("http://www.w3.org/2001/04/xmlenc#");
        }
        
        Result = FTransformChain;
        return Result;
    }
    
    /// <summary>
    /// Stores the value through CloneArray instead of assigning the caller's array as is.
    /// </summary>
    protected internal void SetCipherValue(byte[] Value){
        FCipherValue = SBUtils.__Global.CloneArray(Value);
    }
    
    public TElXMLCipherReference() : base(){
        FURI = SBXMLDefs.__Global.EmptyXMLString;
        FCipherValue = new byte[0];
        FTransformChain = null;
    }
    
    /// <summary>
    /// Releases the owned chain before the array and the string, and calls base.Destroy last. The
    /// chain goes through an object temporary because FreeAndNil takes an object by reference, and
    /// the result is written back to the field.
    /// </summary>
    public override void Destroy(){
        object tmpFTransformChain = FTransformChain;
        SBUtils.__Global.FreeAndNil(ref tmpFTransformChain);
        FTransformChain = (TElXMLTransformChain)tmpFTransformChain;
        SBUtils.__Global.ReleaseArray(ref FCipherValue);
        SBUtils.__Global.ReleaseString(ref FURI);
        base.Destroy();
    }
    
    /// <summary>
    /// Brings the object back to the state of a new instance: base state first, then an empty URI
    /// and value. The chain is released, so the next getter call builds a fresh one.
    /// </summary>
    public override void Clear(){
        base.Clear();
        FURI = SBXMLDefs.__Global.EmptyXMLString;
        FCipherValue = new byte[0];
        object tmpFTransformChain = FTransformChain;
        SBUtils.__Global.FreeAndNil(ref tmpFTransformChain);
        FTransformChain = (TElXMLTransformChain)tmpFTransformChain;
    }
    
    public bool IsEmpty(){
        bool Result = false;
        // The cipher value plays no part here. For example, a reference with URI "#data" and no
        // transforms is not empty, while one with an empty URI and a chain that reports empty is.
        Result = string.IsNullOrEmpty(FURI) && (FTransformChain != null? FTransformChain.IsEmpty() : true);
        
        return Result;
    }
    
    /// <summary>
    /// Clears first, so fields from an earlier load never survive a new one, even when this call
    /// then throws.
    /// </summary>
    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element){
        Clear();
        if (Element == null){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725003, "No XML element available.");
        }
        
        // The element is accepted when its local name is CipherReference and either its namespace
        // is the XML Encryption URI or its prefix is xenc. Any other element raises error 725009.
        if (Element.LocalName != "CipherReference" || (Element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#" && Element.Prefix != "xenc")){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725009, "Invalid XML element.");
        }
        
        FXMLElement = Element;
        FURI = FXMLElement["URI"];
        SBXMLCore.TElXMLDOMElement XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "Transforms");
        if (XMLSubElement != null){
            // Going through GetTransformChain creates the chain only when a Transforms child
            // exists; without one the chain stays null after Clear.
            GetTransformChain().LoadFromXML(XMLSubElement);
        }
        
    }
    
    /// <summary>
    /// Builds a new CipherReference element in the XML Encryption namespace and also keeps it in
    /// FXMLElement. If writing the transforms throws, the new element is passed to FreeAndNil and
    /// the exception is rethrown, so no partly built element is returned.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter){
        SBXMLCore.TElXMLDOMElement Result = default(SBXMLCore.TElXMLDOMElement);
        if (Document == null){
            throw new SBXMLDefs.EElXMLEncryptionError(725002, "No XML document available.");
        }
        
        SBXMLCore.TElXMLDOMElement CR = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "CipherReference");
        FXMLElement = CR;
        if (!string.IsNullOrEmpty(FURI)){
            CR["URI"] = FURI;
        }
        
        try{
            // Tests the field instead of the TransformChain property, so saving does not create an
            // empty chain as a side effect. With a formatter the chain is handed over whole;
            // without one its own SaveToXML result is appended.
            if (FTransformChain != null && !FTransformChain.IsEmpty()){
                if (Formatter != null){
                    Formatter.AppendElement(CR, FTransformChain, Document);
                }else{
                    SBXMLCore.TElXMLDOMElement Child = FTransformChain.SaveToXML(Document, Formatter);
                    CR.AppendChild(Child);
                }
                
            }
            
        }
        catch (Exception){
            object tmpCR = CR;
            SBUtils.__Global.FreeAndNil(ref tmpCR);
            CR = (SBXMLCore.TElXMLDOMElement)tmpCR;
            throw;
        }
        Result = CR;
        return Result;
    }
    
    public byte[] CipherValue{
        get{
            return FCipherValue;
        }
        set{
            SetCipherValue(value);
        }
    }
    
    public TElXMLTransformChain TransformChain{
        get{
            return GetTransformChain();
        }
        set{
            FTransformChain = value;
        }
    }
    
    public string URI{
        get{
            return FURI;
        }
        set{
            FURI = value;
        }
    }
}

/// <summary>
/// Holds the encrypted bytes either inline, written as a base64 CipherValue child, or through a
/// cipher reference. When both are set, SaveToXML writes only the inline bytes.
/// </summary>
internal class TElXMLCipherData : SBXMLCore.TElXMLCustomElement
{
    /// <summary>
    /// Empty array when no inline value is present; the CipherValue setter assigns the caller's
    /// array directly.
    /// </summary>
    protected internal byte[] FCipherValue;
    /// <summary>
    /// Null until it is requested, loaded or assigned; a null reference counts as empty.
    /// </summary>
    protected internal TElXMLCipherReference FCipherReference;
    
    /// <summary>
    /// Creates the reference on first use, so reading CipherReference never returns null.
    /// </summary>
    protected internal TElXMLCipherReference GetCipherReference(){
        TElXMLCipherReference Result = default(TElXMLCipherReference);
        if (FCipherReference == null){
            FCipherReference = new TElXMLCipherReference();
        }
        
        Result = FCipherReference;
        return Result;
    }
    
    public TElXMLCipherData() : base(){
        FCipherValue = new byte[0];
        FCipherReference = null;
    }
    
    public override void Destroy(){
        object tmpFCipherReference = FCipherReference;
        SBUtils.__Global.FreeAndNil(ref tmpFCipherReference);
        FCipherReference = (TElXMLCipherReference)tmpFCipherReference;
        SBUtils.__Global.ReleaseArray(ref FCipherValue);
        base.Destroy();
    }
    
    /// <summary>
    /// Resets the base state, empties the inline bytes and releases the reference object.
    /// </summary>
    public override void Clear(){
        base.Clear();
        FCipherValue = new byte[0];
        object tmpFCipherReference = FCipherReference;
        SBUtils.__Global.FreeAndNil(ref tmpFCipherReference);
        FCipherReference = (TElXMLCipherReference)tmpFCipherReference;
    }
    
    public bool IsEmpty(){
        bool Result = false;
        // Empty only when there are no inline bytes and the reference is absent or empty. For
        // example, a zero-length value plus a reference whose URI is "#x" is not empty.
        Result = (FCipherValue == null || FCipherValue.Length == 0) && (FCipherReference != null? FCipherReference.IsEmpty() : true);
        
        return Result;
    }
    
    /// <summary>
    /// Reads both children independently, so an element carrying both CipherValue and
    /// CipherReference loads both of them.
    /// </summary>
    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element){
        Clear();
        if (Element == null){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725003, "No XML element available.");
        }
        
        if (Element.LocalName != "CipherData" || (Element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#" && Element.Prefix != "xenc")){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725009, "Invalid XML element.");
        }
        
        FXMLElement = Element;
        SBXMLCore.TElXMLDOMElement XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "CipherValue");
        if (XMLSubElement != null){
            // The CipherValue text comes from GetStrictTextFromXMLElement and is stored decoded
            // from base64.
            FCipherValue = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(XMLSubElement));
        }
        
        XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "CipherReference");
        if (XMLSubElement != null){
            GetCipherReference().LoadFromXML(XMLSubElement);
        }
        
    }
    
    /// <summary>
    /// Writes exactly one child. The base64 CipherValue is written when inline bytes exist;
    /// otherwise the reference is written when present and not empty; otherwise the new element is
    /// passed to FreeAndNil and error 726041 is thrown. TElXMLEncryptedType saves cipher data only
    /// when IsEmpty is false, so that throw is reached only by callers that skip the check.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter){
        SBXMLCore.TElXMLDOMElement Result = default(SBXMLCore.TElXMLDOMElement);
        string val = null;
		
        if (Document == null){
            throw new SBXMLDefs.EElXMLEncryptionError(725002, "No XML document available.");
        }
        
        SBXMLCore.TElXMLDOMElement CD = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "CipherData");
        FXMLElement = CD;
        try{
            if (FCipherValue != null && FCipherValue.Length > 0){
                SBXMLCore.TElXMLDOMElement CV = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "CipherValue");
                val = SBXMLUtils.__Global.ConvertToBase64String(FCipherValue);
                if (Formatter != null){
                    Formatter.AppendElementWithText(CD, CV, val, 1);
                }else{
                    SBXMLUtils.__Global.AddTextToXMLElement(val, CV);
                    CD.AppendChild(CV);
                }
                
            }else if (FCipherReference != null && !FCipherReference.IsEmpty()){
                if (Formatter != null){
                    Formatter.AppendElement(CD, FCipherReference, Document);
                }else{
                    SBXMLCore.TElXMLDOMElement Child = FCipherReference.SaveToXML(Document);
                    CD.AppendChild(Child);
                }
                
            }else{
                object tmpCD = CD;
                SBUtils.__Global.FreeAndNil(ref tmpCD);
                CD = (SBXMLCore.TElXMLDOMElement)tmpCD;
                throw new SBXMLDefs.EElXMLEncryptionError(726041, "CipherValue is missing");
            }
            
        } finally{
            // Runs on every path, including the 726041 throw, so the base64 text is always
            // released.
            SBUtils.__Global.ReleaseString(ref val);
        }
        Result = CD;
        return Result;
    }
    
    public byte[] CipherValue{
        get{
            return FCipherValue;
        }
        set{
            FCipherValue = value;
        }
    }
    
    public TElXMLCipherReference CipherReference{
        get{
            return GetCipherReference();
        }
        set{
            FCipherReference = value;
        }
    }
}

/// <summary>
/// Holds the Algorithm attribute and the optional KeySize, OAEPparams and DigestMethod children of
/// an EncryptionMethod element.
/// </summary>
internal class TElXMLEncryptionMethodType : SBXMLCore.TElXMLCustomElement
{
    protected internal string FAlgorithm;
    /// <summary>
    /// Key size parsed from the KeySize text. Zero or less counts as absent, both in IsEmpty and
    /// when saving.
    /// </summary>
    protected internal int FKeySize;
    /// <summary>
    /// OAEP parameter bytes kept decoded; they are base64 encoded only when written.
    /// </summary>
    protected internal byte[] FOAEPparams;
    /// <summary>
    /// Algorithm URI of the DigestMethod child, which belongs to the XML Signature namespace rather
    /// than the encryption one.
    /// </summary>
    protected internal string FDigestMethod;
    
    /// <summary>
    /// Stores through CloneArray, the same way the cipher reference stores its value.
    /// </summary>
    protected internal void SetOAEPparams(byte[] Value){
        FOAEPparams = SBUtils.__Global.CloneArray(Value);
    }
    
    public TElXMLEncryptionMethodType() : base(){
        FAlgorithm = SBXMLDefs.__Global.EmptyXMLString;
        FDigestMethod = SBXMLDefs.__Global.EmptyXMLString;
        FOAEPparams = new byte[0];
        FKeySize = 0;
    }
    
    public override void Destroy(){
        SBUtils.__Global.ReleaseArray(ref FOAEPparams);
        SBUtils.__Global.ReleaseString(ref FAlgorithm);
        SBUtils.__Global.ReleaseString(ref FDigestMethod);
        base.Destroy();
    }
    
    public override void Clear(){
        base.Clear();
        FAlgorithm = SBXMLDefs.__Global.EmptyXMLString;
        FKeySize = 0;
        FOAEPparams = new byte[0];
        FDigestMethod = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    /// <summary>
    /// Empty only when all four parts are unset; a key size of 0 or -1 counts as unset.
    /// </summary>
    public bool IsEmpty(){
        bool Result = false;
        Result = string.IsNullOrEmpty(FAlgorithm) && FKeySize <= 0 && (FOAEPparams == null || FOAEPparams.Length == 0) && string.IsNullOrEmpty(FDigestMethod);
        return Result;
    }
    
    /// <summary>
    /// After Clear, each optional child is read on its own, and a missing child leaves its default.
    /// For example, KeySize text " 256 " is trimmed and parsed to 256, and OAEPparams text is
    /// base64 decoded.
    /// </summary>
    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element){
        Clear();
        if (Element == null){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725003, "No XML element available.");
        }
        
        if (Element.LocalName != "EncryptionMethod" || (Element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#" && Element.Prefix != "xenc")){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725009, "Invalid XML element.");
        }
        
        FXMLElement = Element;
        FAlgorithm = FXMLElement["Algorithm"];
        SBXMLCore.TElXMLDOMElement XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "KeySize");
        if (XMLSubElement != null){
            FKeySize = SBStrUtils.__Global.StrToInt(SBStrUtils.__Global.StringTrim(SBXMLUtils.__Global.GetStrictTextFromXMLElement(XMLSubElement)));
        }
        
        XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "OAEPparams");
        if (XMLSubElement != null){
            FOAEPparams = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(XMLSubElement));
        }
        
        // DigestMethod lives in the XML Signature namespace, hence the signature finder here and
        // the xmldsig namespace when saving. Only its Algorithm attribute is kept.
        XMLSubElement = SBXMLSec.__Global.FindChildElementSig(Element, "DigestMethod");
        if (XMLSubElement != null){
            FDigestMethod = XMLSubElement["Algorithm"];
        }
        
    }
    
    /// <summary>
    /// Children are written in the order KeySize, OAEPparams, DigestMethod, each only when set. For
    /// example, an object with only KeySize 128 yields an EncryptionMethod with one KeySize child
    /// whose text is 128. The single val string serves both text children and is released in the
    /// finally block.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter){
        SBXMLCore.TElXMLDOMElement Result = default(SBXMLCore.TElXMLDOMElement);
        string val = null;
		
        if (Document == null){
            throw new SBXMLDefs.EElXMLEncryptionError(725002, "No XML document available.");
        }
        
        SBXMLCore.TElXMLDOMElement EM = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "EncryptionMethod");
        FXMLElement = EM;
        // Algorithm is written as an attribute and only when it is non-empty.
        if (!string.IsNullOrEmpty(FAlgorithm)){
            EM["Algorithm"] = FAlgorithm;
        }
        
        try{
            // Reads the property, which returns the same field; a non-positive size writes no
            // KeySize element.
            if (KeySize > 0){
                SBXMLCore.TElXMLDOMElement Tmp = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "KeySize");
                val = SBStrUtils.__Global.IntToStr(FKeySize);
                if (Formatter != null){
                    Formatter.AppendElementWithText(EM, Tmp, val, 0);
                }else{
                    SBXMLUtils.__Global.AddTextToXMLElement(val, Tmp);
                    EM.AppendChild(Tmp);
                }
                
            }
            
            if (FOAEPparams != null && FOAEPparams.Length > 0){
                SBXMLCore.TElXMLDOMElement OAEP = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "OAEPparams");
                val = SBXMLUtils.__Global.ConvertToBase64String(FOAEPparams);
                if (Formatter != null){
                    Formatter.AppendElementWithText(EM, OAEP, val, 1);
                }else{
                    SBXMLUtils.__Global.AddTextToXMLElement(val, OAEP);
                    EM.AppendChild(OAEP);
                }
                
            }
            
            if (!string.IsNullOrEmpty(FDigestMethod)){
                SBXMLCore.TElXMLDOMElement DM = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "DigestMethod");
                DM["Algorithm"] = FDigestMethod;
                if (Formatter != null){
                    Formatter.AppendElement(EM, DM);
                }else{
                    EM.AppendChild(DM);
                }
                
            }
            
        } finally{
            SBUtils.__Global.ReleaseString(ref val);
        }
        Result = EM;
        return Result;
    }
    
    public string Algorithm{
        get{
            return FAlgorithm;
        }
        set{
            FAlgorithm = value;
        }
    }
    
    public int KeySize{
        get{
            return FKeySize;
        }
        set{
            FKeySize = value;
        }
    }
    
    public byte[] OAEPparams{
        get{
            return FOAEPparams;
        }
        set{
            SetOAEPparams(value);
        }
    }
    
    public string DigestMethod{
        get{
            return FDigestMethod;
        }
        set{
            FDigestMethod = value;
        }
    }
}

/// <summary>
/// Configures the shared properties base class for the XML Encryption namespace, with the xenc
/// prefix and the Encryption name prefix. All loading, saving and emptiness checks come from that
/// base.
/// </summary>
internal class TElXMLEncryptionProperties : SBXMLSec.TElXMLProperties
{
    public TElXMLEncryptionProperties() : base(){
        FNamePrefix = "Encryption";
        FNamespaceURI = "http://www.w3.org/2001/04/xmlenc#";
        FPrefix = "xenc";
    }
}

/// <summary>
/// Common model for encrypted elements: Id, Type, MimeType and Encoding attributes plus
/// EncryptionMethod, KeyInfo, CipherData and EncryptionProperties children. LoadFromXML rejects any
/// element whose local name differs from FName, and SaveToXML uses FName as the new element's name.
/// </summary>
internal class TElXMLEncryptedType : SBXMLCore.TElXMLCustomElement
{
    /// <summary>
    /// Element name expected on load and used on save. A subclass constructor sets it, and Clear
    /// leaves it alone, so a cleared object still handles the same element.
    /// </summary>
    protected internal string FName;
    protected internal TElXMLEncryptionMethodType FEncryptionMethod;
    protected internal TElXMLCipherData FCipherData;
    protected internal SBXMLSec.TElXMLKeyInfo FKeyInfo;
    protected internal TElXMLEncryptionProperties FEncryptionProperties;
    protected internal string FID;
    protected internal string FMimeType;
    protected internal string FType;
    protected internal string FEncoding;
    /// <summary>
    /// Given to the KeyInfo object only when GetKeyInfo creates it.
    /// </summary>
    protected internal SBCryptoProv.TElCustomCryptoProviderManager FCryptoProviderManager;
    
    protected internal TElXMLCipherData GetCipherData(){
        TElXMLCipherData Result = default(TElXMLCipherData);
        if (FCipherData == null){
            FCipherData = new TElXMLCipherData();
        }
        
        Result = FCipherData;
        return Result;
    }
    
    protected internal TElXMLEncryptionMethodType GetEncryptionMethod(){
        TElXMLEncryptionMethodType Result = default(TElXMLEncryptionMethodType);
        if (FEncryptionMethod == null){
            FEncryptionMethod = new TElXMLEncryptionMethodType();
        }
        
        Result = FEncryptionMethod;
        return Result;
    }
    
    protected internal TElXMLEncryptionProperties GetEncryptionProperties(){
        TElXMLEncryptionProperties Result = default(TElXMLEncryptionProperties);
        if (FEncryptionProperties == null){
            FEncryptionProperties = new TElXMLEncryptionProperties();
        }
        
        Result = FEncryptionProperties;
        return Result;
    }
    
    /// <summary>
    /// Creates the KeyInfo on first use and gives it the current provider manager. Setting
    /// CryptoProviderManager after that does not reach the existing KeyInfo, so it has to be set
    /// before the first KeyInfo access or load.
    /// </summary>
    protected internal SBXMLSec.TElXMLKeyInfo GetKeyInfo(){
        SBXMLSec.TElXMLKeyInfo Result = default(SBXMLSec.TElXMLKeyInfo);
        if (FKeyInfo == null){
            FKeyInfo = new SBXMLSec.TElXMLKeyInfo();
            FKeyInfo.CryptoProviderManager = FCryptoProviderManager;
        }
        
        Result = FKeyInfo;
        return Result;
    }
    
    public TElXMLEncryptedType() : base(){
        FName = SBXMLDefs.__Global.EmptyXMLString;
        FID = SBXMLDefs.__Global.EmptyXMLString;
        FMimeType = SBXMLDefs.__Global.EmptyXMLString;
        FType = SBXMLDefs.__Global.EmptyXMLString;
        FEncoding = SBXMLDefs.__Global.EmptyXMLString;
        FEncryptionMethod = null;
        FCipherData = null;
        FKeyInfo = null;
        FEncryptionProperties = null;
        FCryptoProviderManager = null;
    }
    
    /// <summary>
    /// Releases the four children, then the strings, and calls base.Destroy last. Objects handed to
    /// the child property setters are released here too, because those setters only store the
    /// reference.
    /// </summary>
    public override void Destroy(){
        object tmpFEncryptionMethod = FEncryptionMethod;
        SBUtils.__Global.FreeAndNil(ref tmpFEncryptionMethod);
        FEncryptionMethod = (TElXMLEncryptionMethodType)tmpFEncryptionMethod;
        object tmpFCipherData = FCipherData;
        SBUtils.__Global.FreeAndNil(ref tmpFCipherData);
        FCipherData = (TElXMLCipherData)tmpFCipherData;
        object tmpFKeyInfo = FKeyInfo;
        SBUtils.__Global.FreeAndNil(ref tmpFKeyInfo);
        FKeyInfo = (SBXMLSec.TElXMLKeyInfo)tmpFKeyInfo;
        object tmpFEncryptionProperties = FEncryptionProperties;
        SBUtils.__Global.FreeAndNil(ref tmpFEncryptionProperties);
        FEncryptionProperties = (TElXMLEncryptionProperties)tmpFEncryptionProperties;
        SBUtils.__Global.ReleaseString(ref FName);
        SBUtils.__Global.ReleaseString(ref FID);
        SBUtils.__Global.ReleaseString(ref FMimeType);
        SBUtils.__Global.ReleaseString(ref FType);
        SBUtils.__Global.ReleaseString(ref FEncoding);
        base.Destroy();
    }
    
    /// <summary>
    /// Releases all four children and empties the attributes. FName and the provider manager stay
    /// as they are, so the object still accepts the same element name after a reset.
    /// </summary>
    public override void Clear(){
        base.Clear();
        FID = SBXMLDefs.__Global.EmptyXMLString;
        FMimeType = SBXMLDefs.__Global.EmptyXMLString;
        FType = SBXMLDefs.__Global.EmptyXMLString;
        FEncoding = SBXMLDefs.__Global.EmptyXMLString;
        object tmpFEncryptionMethod = FEncryptionMethod;
        SBUtils.__Global.FreeAndNil(ref tmpFEncryptionMethod);
        FEncryptionMethod = (TElXMLEncryptionMethodType)tmpFEncryptionMethod;
        object tmpFCipherData = FCipherData;
        SBUtils.__Global.FreeAndNil(ref tmpFCipherData);
        FCipherData = (TElXMLCipherData)tmpFCipherData;
        object tmpFKeyInfo = FKeyInfo;
        SBUtils.__Global.FreeAndNil(ref tmpFKeyInfo);
        FKeyInfo = (SBXMLSec.TElXMLKeyInfo)tmpFKeyInfo;
        object tmpFEncryptionProperties = FEncryptionProperties;
        SBUtils.__Global.FreeAndNil(ref tmpFEncryptionProperties);
        FEncryptionProperties = (TElXMLEncryptionProperties)tmpFEncryptionProperties;
    }
    
    public virtual bool IsEmpty(){
        bool Result = false;
        // Virtual so that subclasses can add their own fields. FName and the provider manager are
        // not considered, and each absent child counts as empty, so a new instance is empty.
        Result = string.IsNullOrEmpty(FID) && string.IsNullOrEmpty(FType) && string.IsNullOrEmpty(FMimeType) && string.IsNullOrEmpty(FEncoding) && (FEncryptionMethod != null? FEncryptionMethod.IsEmpty() : true) && (FCipherData != null? FCipherData.IsEmpty() : true) && (FKeyInfo != null? FKeyInfo.IsEmpty() : true) && (FEncryptionProperties != null? FEncryptionProperties.IsEmpty() : true);
        return Result;
    }
    
    /// <summary>
    /// Clear is virtual, so a subclass's Clear runs here as well. Attributes are read first; each
    /// child is then loaded through its property, which creates the child object only when the
    /// element has that child.
    /// </summary>
    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element){
        Clear();
        if (Element == null){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725003, "No XML element available.");
        }
        
        // The element must carry local name FName and either the XML Encryption namespace or the
        // xenc prefix; otherwise error 725009 is raised.
        if (Element.LocalName != FName || (Element.NamespaceURI != "http://www.w3.org/2001/04/xmlenc#" && Element.Prefix != "xenc")){
            throw new SBXMLDefs.EElXMLEncryptedDataStructureError(725009, "Invalid XML element.");
        }
        
        FXMLElement = Element;
        FID = FXMLElement["Id"];
        FType = FXMLElement["Type"];
        FMimeType = FXMLElement["MimeType"];
        FEncoding = FXMLElement["Encoding"];
        SBXMLCore.TElXMLDOMElement XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "EncryptionMethod");
        if (XMLSubElement != null){
            EncryptionMethod.LoadFromXML(XMLSubElement);
        }
        
        // KeyInfo belongs to the XML Signature namespace, so it is looked up with the signature
        // finder rather than the encryption one.
        XMLSubElement = SBXMLSec.__Global.FindChildElementSig(Element, "KeyInfo");
        if (XMLSubElement != null){
            KeyInfo.LoadFromXML(XMLSubElement);
        }
        
        XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "CipherData");
        if (XMLSubElement != null){
            CipherData.LoadFromXML(XMLSubElement);
        }
        
        XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "EncryptionProperties");
        if (XMLSubElement != null){
            EncryptionProperties.LoadFromXML(XMLSubElement);
        }
        
    }
    
    /// <summary>
    /// Attributes are added only when non-empty. Children follow in the order EncryptionMethod,
    /// KeyInfo, CipherData, EncryptionProperties, and each is skipped when absent or empty.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter){
        SBXMLCore.TElXMLDOMElement Result = default(SBXMLCore.TElXMLDOMElement);
        if (Document == null){
            throw new SBXMLDefs.EElXMLEncryptionError(725002, "No XML document available.");
        }
        
        SBXMLCore.TElXMLDOMElement XE = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", FName);
        FXMLElement = XE;
        if (!string.IsNullOrEmpty(FID)){
            XE["Id"] = FID;
        }
        
        if (!string.IsNullOrEmpty(FType)){
            XE["Type"] = FType;
        }
        
        if (!string.IsNullOrEmpty(FMimeType)){
            XE["MimeType"] = FMimeType;
        }
        
        if (!string.IsNullOrEmpty(FEncoding)){
            XE["Encoding"] = FEncoding;
        }
        
        try{
            // Fields are tested instead of properties throughout, so saving never creates children
            // that were not set.
            if (FEncryptionMethod != null && !FEncryptionMethod.IsEmpty()){
                if (Formatter != null){
                    Formatter.AppendElement(XE, FEncryptionMethod, Document);
                }else{
                    XE.AppendChild(FEncryptionMethod.SaveToXML(Document));
                }
                
            }
            
            if (FKeyInfo != null && !FKeyInfo.IsEmpty()){
                if (Formatter != null){
                    Formatter.AppendElement(XE, FKeyInfo, Document);
                }else{
                    XE.AppendChild(FKeyInfo.SaveToXML(Document));
                }
                
            }
            
            if (FCipherData != null && !FCipherData.IsEmpty()){
                if (Formatter != null){
                    Formatter.AppendElement(XE, FCipherData, Document);
                }else{
                    XE.AppendChild(FCipherData.SaveToXML(Document));
                }
                
            }
            
            if (FEncryptionProperties != null && !FEncryptionProperties.IsEmpty()){
                if (Formatter != null){
                    Formatter.AppendElement(XE, FEncryptionProperties, Document);
                }else{
                    XE.AppendChild(FEncryptionProperties.SaveToXML(Document));
                }
                
            }
            
        }
        catch (Exception){
            // Any exception while writing children passes the new element to FreeAndNil and is
            // rethrown, so the caller never receives a half-filled element.
            object tmpXE = XE;
            SBUtils.__Global.FreeAndNil(ref tmpXE);
            XE = (SBXMLCore.TElXMLDOMElement)tmpXE;
            throw;
        }
        Result = XE;
        return Result;
    }
    
    /// <summary>
    /// Reading creates the child. The setter stores the given object, which this instance then
    /// releases in Clear and Destroy.
    /// </summary>
    public TElXMLEncryptionMethodType EncryptionMethod{
        get{
            return GetEncryptionMethod();
        }
        set{
            FEncryptionMethod = value;
        }
    }
    
    public TElXMLCipherData CipherData{
        get{
            return GetCipherData();
        }
        set{
            FCipherData = value;
        }
    }
    
    public SBXMLSec.TElXMLKeyInfo KeyInfo{
        get{
            return GetKeyInfo();
        }
        set{
            FKeyInfo = value;
        }
    }
    
    public TElXMLEncryptionProperties EncryptionProperties{
        get{
            return GetEncryptionProperties();
        }
        set{
            FEncryptionProperties = value;
        }
    }
    
    public string ID{
        get{
            return FID;
        }
        set{
            FID = value;
        }
    }
    
    public string DataType{
        get{
            return FType;
        }
        set{
            FType = value;
        }
    }
    
    public string MimeType{
        get{
            return FMimeType;
        }
        set{
            FMimeType = value;
        }
    }
    
    public string Encoding{
        get{
            return FEncoding;
        }
        set{
            FEncoding = value;
        }
    }
    
    /// <summary>
    /// Affects only KeyInfo objects created after the change; see GetKeyInfo.
    /// </summary>
    public SBCryptoProv.TElCustomCryptoProviderManager CryptoProviderManager{
        get{
            return FCryptoProviderManager;
        }
        set{
            FCryptoProviderManager = value;
        }
    }
}

/// <summary>
/// EncryptedKey element: the inherited encrypted-type fields plus a Recipient attribute and a
/// CarriedKeyName child.
/// </summary>
internal class TElXMLEncryptedKey : TElXMLEncryptedType
{
    protected internal string FCarriedKeyName;
    protected internal string FRecipient;
    
    public TElXMLEncryptedKey() : base(){
        // Sets FName, so the inherited load accepts only EncryptedKey elements and the inherited
        // save creates one.
        FName = "EncryptedKey";
        FRecipient = SBXMLDefs.__Global.EmptyXMLString;
        FCarriedKeyName = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    public override void Destroy(){
        SBUtils.__Global.ReleaseString(ref FRecipient);
        SBUtils.__Global.ReleaseString(ref FCarriedKeyName);
        base.Destroy();
    }
    
    public override void Clear(){
        base.Clear();
        FRecipient = SBXMLDefs.__Global.EmptyXMLString;
        FCarriedKeyName = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    public override bool IsEmpty(){
        bool Result = false;
        // Empty only when the inherited parts are empty and both Recipient and CarriedKeyName are
        // unset.
        Result = base.IsEmpty() && string.IsNullOrEmpty(FRecipient) && string.IsNullOrEmpty(FCarriedKeyName);
        return Result;
    }
    
    /// <summary>
    /// The base load calls the virtual Clear, which here also resets Recipient and CarriedKeyName.
    /// The base load also sets FXMLElement, which the Recipient read below relies on. If the base
    /// throws, nothing after it runs.
    /// </summary>
    public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element){
        base.LoadFromXML(Element);
        FRecipient = FXMLElement["Recipient"];
        SBXMLCore.TElXMLDOMElement XMLSubElement = SBXMLSec.__Global.FindChildElementEnc(Element, "CarriedKeyName");
        if (XMLSubElement != null){
            FCarriedKeyName = SBXMLUtils.__Global.GetStrictTextFromXMLElement(XMLSubElement);
        }
        
    }
    
    /// <summary>
    /// Builds on the element from the base save, then adds Recipient and CarriedKeyName. If the
    /// base throws, the exception passes through unchanged.
    /// </summary>
    public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, SBXMLCore.TElXMLCustomFormatter Formatter){
        SBXMLCore.TElXMLDOMElement Result = default(SBXMLCore.TElXMLDOMElement);
        SBXMLCore.TElXMLDOMElement ekey = base.SaveToXML(Document, Formatter);
        if (!string.IsNullOrEmpty(FRecipient)){
            ekey["Recipient"] = FRecipient;
        }
        
        if (!string.IsNullOrEmpty(FCarriedKeyName)){
            SBXMLCore.TElXMLDOMElement XMLSubElement = Document.CreateElementNS("http://www.w3.org/2001/04/xmlenc#", "CarriedKeyName");
            // CarriedKeyName is appended after all inherited children, and it is appended directly
            // even when a formatter is given.
            ekey.AppendChild(XMLSubElement);
            SBXMLUtils.__Global.AddTextToXMLElement(FCarriedKeyName, XMLSubElement);
        }
        
        Result = ekey;
        return Result;
    }
    
    public string CarriedKeyName{
        get{
            return FCarriedKeyName;
        }
        set{
            FCarriedKeyName = value;
        }
    }
    
    public string Recipient{
        get{
            return FRecipient;
        }
        set{
            FRecipient = value;
        }
    }
}

/// <summary>
/// Holds an ID and URI pair and can clone itself.
/// </summary>
internal class TElXMLDecryptionExcept : SBUtils.TSBDisposableBase
{
    protected string FID;
    protected string FURI;
    public TElXMLDecryptionExcept() : base(){
        FID = SBXMLDefs.__Global.EmptyXMLString;
        FURI = SBXMLDefs.__Global.EmptyXMLString;
    }
    
    /// <summary>
    /// Releases both strings before the base cleanup.
    /// </summary>
    public override void Destroy(){
        SBUtils.__Global.ReleaseString(ref FID);
        SBUtils.__Global.ReleaseString(ref FURI);
        base.Destroy();
    }
    
    /// <summary>
    /// Returns a new instance with the same ID and URI. The strings can be shared because .NET
    /// strings are immutable.
    /// </summary>
    public TElXMLDecryptionExcept Clone(){
        TElXMLDecryptionExcept Result = default(TElXMLDecryptionExcept);
        Result = new TElXMLDecryptionExcept();
        Result.FID = FID;
        Result.FURI = FURI;
        return Result;
    }
    
    public string ID{
        get{
            return FID;
        }
        set{
            FID = value;
        }
    }
    
    public string URI{
        get{
            return FURI;
        }
        set{
            FURI = value;
        }
    }
}
}
