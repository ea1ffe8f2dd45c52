/*
 * Holds one encapsulated PKI data item as raw bytes plus an Id and a numeric encoding code, and
 * converts it to and from an XML element. LoadFromXML clears the object, checks the element's
 * local name case-insensitively and its namespace exactly, reads Id, maps the Encoding attribute
 * URI to a code from 1 to 5 and base64-decodes the text content. SaveToXML does the reverse. When
 * FVersion is 1 the encoding is neither read, written nor settable and stays at 1. The constructor
 * and Clear reset the same state: empty Id, zero-length data and encoding 1.
 */
namespace SBXMLAdES {
using SBUtils;
using SBXMLAdEST;
using SBXMLDefs;
using SBXMLCore;
using SBStrUtils;
using SBXMLUtils;
using System;
using System.Text;
using System.Runtime.CompilerServices;

internal class TElXMLEncapsulatedPKIData : TElXMLAdESElement {
    
    /// <summary>
    /// Decoded bytes of the element's text; set through SetData or by LoadFromXML, and written back
    /// base64-encoded by SaveToXML.
    /// </summary>
    protected internal byte[] FData;

    protected internal void SetData(byte[] Value) {
        FData = SBUtils.__Global.CloneArray(Value);
    }
    
    protected internal string FID;
    
    /// <summary>
    /// Encoding code: 1 DER, 2 CER, 3 BER, 4 PER, 5 XER, matching the URI suffixes compared in
    /// LoadFromXML and written in SaveToXML; 1 is the default.
    /// </summary>
    protected internal short FEncoding;

    protected internal void SetEncoding(short Value) {
        // SaveToXML writes no Encoding attribute for version 1, so a value set here would be lost;
        // the setter throws instead.
        if (FVersion == 1) {
            throw new EElXMLAdESError(726278, "Property not supported in specified XAdES version.");
        }
        else {
            FEncoding = Value;
        }
    }
    
    public TElXMLEncapsulatedPKIData(short AVersion) : 
            this(AVersion, "EncapsulatedPKIData", false) {
    }
    
    public TElXMLEncapsulatedPKIData(short AVersion, string AName) : 
            this(AVersion, AName, false) {
    }
    
    public TElXMLEncapsulatedPKIData(short AVersion, string AName, bool SupportedV141) : 
            base(AVersion, AName, SupportedV141) {
        FID = SBXMLDefs.__Global.EmptyXMLString;
        SBUtils.__Global.SetLength(ref FData, 0);
        FEncoding = 1;
    }
    
    public override void Destroy() {
        SBUtils.__Global.ReleaseArray(ref FData);
        SBUtils.__Global.ReleaseString(ref FID);
        base.Destroy();
    }
    
    public override void Assign(TElXMLAdESElement Source) {
        // The type check comes before base.Assign, so a mismatched source leaves this object
        // untouched.
        if (!(Source is TElXMLEncapsulatedPKIData)) {
            throw new EElXMLAdESError(726275, "Invalid type cast");
        }
        base.Assign(Source);
        FID = (Source as TElXMLEncapsulatedPKIData).FID;
        FData = SBUtils.__Global.CloneArray((Source as TElXMLEncapsulatedPKIData).FData);
        FEncoding = (Source as TElXMLEncapsulatedPKIData).FEncoding;
    }
    
    public override void Clear() {
        base.Clear();
        FID = SBXMLDefs.__Global.EmptyXMLString;
        SBUtils.__Global.SetLength(ref FData, 0);
        FEncoding = 1;
    }
    
    /// <summary>
    /// Encoding plays no part here: an element with no Id and no bytes counts as empty whatever its
    /// encoding code.
    /// </summary>
    public override bool IsEmpty() {
        return string.IsNullOrEmpty(FID) 
                    && (FData == null || FData.Length == 0);
    }
    
    public override void LoadFromXML(TElXMLDOMElement Element) {
        string QValue= default;

        QValue = null;
        // Clear runs before the argument checks, so a rejected element still leaves the object
        // reset rather than holding its previous values.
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
            FID = Element["Id"];
            if (FVersion == 1) {
                FEncoding = 1;
            }
            else {
                // The attribute is trimmed before comparison, so a value with surrounding spaces
                // ending in #CER still yields 2. An absent, empty or unrecognised URI falls back
                // to 1, so an unknown encoding is saved back as the DER URI.
                QValue = SBStrUtils.__Global.StringTrim(Element["Encoding"]);
                if ((string.IsNullOrEmpty(QValue) 
                            || (QValue == "http://uri.etsi.org/01903/v1.2.2#DER"))) {
                    FEncoding = 1;
                }
                else {
                    if ((QValue == "http://uri.etsi.org/01903/v1.2.2#CER")) {
                        FEncoding = 2;
                    }
                    else {
                        if ((QValue == "http://uri.etsi.org/01903/v1.2.2#BER")) {
                            FEncoding = 3;
                        }
                        else {
                            if ((QValue == "http://uri.etsi.org/01903/v1.2.2#PER")) {
                                FEncoding = 4;
                            }
                            else {
                                if ((QValue == "http://uri.etsi.org/01903/v1.2.2#XER")) {
                                    FEncoding = 5;
                                }
                                else {
                                    FEncoding = 1;
                                }
                            }
                        }
                    }
                }
            }
            // The text is decoded as base64 for every version, including version 1.
            FData = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(Element));
        }
        finally {
            // Runs even if decoding throws, releasing the trimmed attribute string.
            SBUtils.__Global.ReleaseString(ref QValue);
        }
    }
    
    public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter) {
        if (Document == null) {
            throw new EElXMLAdESError(725002, "No XML document available.");
        }
        TElXMLDOMElement Result = Document.CreateElementNS(FNamespaceURI, FName);
        FXMLElement = Result;
        if (!string.IsNullOrEmpty(FID)) {
            Result["Id"] = FID;
        }
        string S = default;
        try {
            // No Encoding attribute is written for version 1. For other versions a code outside
            // 1..5 throws before the attribute is set, after Id has already been written to
            // Result.
            if (FVersion != 1) {
                if ((FEncoding == 1)) {
                    S = "http://uri.etsi.org/01903/v1.2.2#DER";
                }
                else {
                    if ((FEncoding == 2)) {
                        S = "http://uri.etsi.org/01903/v1.2.2#CER";
                    }
                    else {
                        if ((FEncoding == 3)) {
                            S = "http://uri.etsi.org/01903/v1.2.2#BER";
                        }
                        else {
                            if ((FEncoding == 4)) {
                                S = "http://uri.etsi.org/01903/v1.2.2#PER";
                            }
                            else {
                                if ((FEncoding == 5)) {
                                    S = "http://uri.etsi.org/01903/v1.2.2#XER";
                                }
                                else {
                                    throw new EElXMLAdESError(726277, "ASN.1 data encoding method not supported.");
                                }
                            }
                        }
                    }
                }
                Result["Encoding"] = S;
            }
            S = SBXMLUtils.__Global.ConvertToBase64String(FData);
            // With a formatter the base64 text is appended through it; otherwise it is added to
            // Result directly.
            if (Formatter != null) {
                Formatter.AppendText(Result, S, 1);
            }
            else {
                SBXMLUtils.__Global.AddTextToXMLElement(S, Result);
            }
        }
        finally {
            SBUtils.__Global.ReleaseString(ref S);
        }
        return Result;
    }

    /// <summary>
    /// The getter returns FData itself, while the setter routes through SetData and its CloneArray
    /// call.
    /// </summary>
    public byte[] Data {
        get {
            return FData;
        }
        set {
            SetData(value);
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
    
    /// <summary>
    /// Setting fails on version 1 elements; see SetEncoding.
    /// </summary>
    public short Encoding {
        get {
            return FEncoding;
        }
        set {
            SetEncoding(value);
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
        /// The factory overloads mirror the three constructors; the short ones default the name to
        /// EncapsulatedPKIData and SupportedV141 to false.
        /// </summary>
        public object @new(short AVersion) {
            return new TElXMLEncapsulatedPKIData(AVersion);
        }
        
        public object @new(short AVersion, string AName) {
            return new TElXMLEncapsulatedPKIData(AVersion, AName);
        }
        
        public override object @new(short AVersion, string AName, bool SupportedV141) {
            return new TElXMLEncapsulatedPKIData(AVersion, AName, SupportedV141);
        }
        
        public override Type ActualType {
            get {
                return typeof(TElXMLEncapsulatedPKIData);
            }
        }
    }
    
    public override TElXMLAdESElement.MetaClass GetMetaClass() {
        return TElXMLEncapsulatedPKIData.MetaClass.fInstance;
    }
}
}
