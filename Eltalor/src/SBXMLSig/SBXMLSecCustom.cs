/*
 * TElXMLSignatureValue reads and writes the XML Signature SignatureValue element: an optional Id
 * attribute plus base64 text, decoded into a byte array. The remaining static classes, spread over
 * several namespaces, each hold one public static field named Value, typed as short, int, an array
 * or a library type. As static fields they are shared process-wide and start at zero or null until
 * assigned.
 */
using System.Security.Cryptography.X509Certificates;
using SBXMLCore;
using SBXMLDefs;
using System.Security.Cryptography;

namespace SBXMLSig
{
    class TElXMLSignatureValue : TElXMLCustomElement
    {
        /// <summary>
        /// Id attribute text; null or zero length means no Id.
        /// </summary>
        protected internal string FID;
        /// <summary>
        /// Decoded signature bytes; zero length means no value.
        /// </summary>
        protected internal byte[] FValue;

        /// <summary>
        /// Used by the Value setter. It stores the result of CloneArray on v rather than the
        /// caller's array reference.
        /// </summary>
        protected internal void SetValue(byte[] v)
        {
            FValue = SBUtils.__Global.CloneArray(v);
        }

        /// <summary>
        /// Constructs an instance of TElXMLSignatureValue.
        /// </summary>
        public TElXMLSignatureValue() : base()
        {
            FID = SBXMLDefs.__Global.EmptyXMLString;
            SBUtils.__Global.SetLength(ref FValue, 0);
        }

        /// <summary>
        /// Releases both fields before the base class tears down.
        /// </summary>
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FID);
            SBUtils.__Global.ReleaseArray(ref FValue);
            base.Destroy();
        }

        /// <summary>
        /// Clears base state first, then resets the ID to EmptyXMLString and the value to zero
        /// length.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            FID = SBXMLDefs.__Global.EmptyXMLString;
            SBUtils.__Global.SetLength(ref FValue, 0);
        }

        /// <summary>
        /// True only when both the Id and the value are null or empty. An instance holding just an
        /// Id is not empty.
        /// </summary>
        public bool IsEmpty()
        {
            return ((FID == null || FID.Length == 0) && (FValue == null || FValue.Length == 0));
        }
        
        public override void LoadFromXML(TElXMLDOMElement Element)
        {
            // Clear runs before validation, so a load that throws still leaves the object reset.
            Clear();
            if (Element == null)
                throw new EElXMLSecurityError(725006, "No XML element available.");

            // && binds tighter than ||. The element is rejected if its local name is not
            // SignatureValue, or if its namespace is not the XML Signature one and its prefix is
            // not "ds". An element with prefix "ds" is accepted whatever its namespace URI.
            if (Element.LocalName != "SignatureValue" ||
                Element.NamespaceURI != "http://www.w3.org/2000/09/xmldsig#" && Element.Prefix != "ds")
                throw new EElXMLSecurityError(725009, "Invalid XML element.");
            
            FXMLElement = Element;
            FID = Element["Id"];
            // Takes the element's text through GetStrictTextFromXMLElement and base64-decodes it
            // into the value bytes.
            FValue = SBXMLUtils.__Global.ConvertFromBase64String(SBXMLUtils.__Global.GetStrictTextFromXMLElement(Element));
        }
        
        /// <summary>
        /// Builds a new SignatureValue element in the XML Signature namespace and records it in
        /// FXMLElement. The Id attribute is written only when non-empty and text only when there
        /// are value bytes, so an empty instance yields an empty element. A null Document throws.
        /// </summary>
        public override TElXMLDOMElement SaveToXML(TElXMLDOMDocument Document, TElXMLCustomFormatter Formatter)
        {
            TElXMLDOMElement result = null;
            string B64String = null;
            if (Document == null)
                throw new EElXMLSecurityError(725002, "No XML document available.");
            result = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#", "SignatureValue");
            FXMLElement = result;
            if (FID != null && FID.Length > 0)
                result["Id"] = FID; 
            try
            {
                if (FValue != null && FValue.Length > 0)
                {
                    B64String = SBXMLUtils.__Global.ConvertToBase64String(FValue);
                    // With a Formatter, the base64 text goes through AppendText with a third
                    // argument of 1. Without one, it is added as plain text.
                    if (Formatter != null)
                        Formatter.AppendText(result, B64String, 1);
                    else
                    {
                        SBXMLUtils.__Global.AddTextToXMLElement(B64String, result);
                    }
                }
            }
            finally
            {
                // Runs even if encoding or appending throws.
                SBUtils.__Global.ReleaseString(ref B64String);
            }

            return result;
        }
        
        public string ID
        {
            get { return FID; }
            set { FID = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself; the setter goes through SetValue.
        /// </summary>
        public byte[] Value
        {
            get { return FValue; }
            set { SetValue(value); }
        }
    }
    
}

namespace SBXMLSOAP
{
    /// <summary>
    /// Holds a signature handler metaclass in one shared static field, null until assigned.
    /// </summary>
    static class TElXMLSOAPSignatureHandlerClass
    {
        public static TElXMLSOAPCustomSignatureHandler.MetaClass Value;
    }
}

namespace SBXMLWSSCore
{
    static class TElXMLWSSESecurityTokenReferenceType
    {
        public static short Value;
    }
}


namespace SBXMLAdESIntf
{
    /// <summary>
    /// Each of these holders carries a single int and reads 0 until assigned.
    /// </summary>
    static class TElXAdESIncludedProperty
    {
        public static int Value;
    }

    static class TElXAdESIncludedProperties
    {
        public static int Value;
    }

    static class TSBXAdESOption
    {
        public static int Value;
    }

    static class TSBXAdESOptions
    {
        public static int Value;
    }


    static class TSBXAdESValidityReason
    {
        public static int Value;
    }

    static class TSBXAdESValidityReasons
    {
        public static int Value;
    }

}

namespace SBXMLAdES
{


    /// <summary>
    /// Each holder carries one short, reached as, for example, TSBXAdESForm.Value.
    /// </summary>
    static class TSBXAdESVersion
    {
        public static short Value;
    }

    static class TSBXAdESForm
    {
        public static short Value;
    }

    static class TSBXAdESQualifierType
    {
        public static short Value;
    }

    static class TSBXAdESEncodingMethod
    {
        public static short Value;
    }

    static class TSBXAdESResponderIDType
    {
        public static short Value;
    }

    /// <summary>
    /// Holders typed with library timestamp, list and array types default to null.
    /// </summary>
    static class TElXMLAdESTimestamp
    {
        public static TElXMLGenericTimestamp Value;
    }

    static class TElXMLAdESTimestampList
    {
        public static TElXMLGenericTimestampList Value;
    }

    static class TSBXMLIntegerList
    {
        public static int[] Value;
    }


    static class TElXMLSigPolicyQualifierList
    {
        public static TElXMLAnyTypeList Value;
    }

    static class TElXMLCommitmentTypeQualifierList
    {
        public static TElXMLAnyTypeList Value;
    }

    static class TElXMLOtherCertStatusRefs
    {
        public static TElXMLAnyTypeList Value;
    }

    static class TElXMLOtherCertStatusValues
    {
        public static TElXMLAnyTypeList Value;
    }


    static class TElXMLUnsignedDataObjectProperties
    {
        public static TElXMLAnyTypeList Value;
    }

}

namespace SBXMLSec
{

    /// <summary>
    /// Each holder here wraps one short. Because the fields are static, an assignment is visible to
    /// all code in the process.
    /// </summary>
    static class TElXMLSignatureType
    {
        public static short Value;
    }

    static class TElXMLSignatureTypes
    {
        public static short Value;
    }


    static class TElXMLSignatureCompliance
    {
        public static short Value;
    }


    static class TElXMLSigMethodType
    {
        public static short Value;
    }

    static class TElXMLDigestMethod
    {
        public static short Value;
    }

    static class TElXMLSignatureMethod
    {
        public static short Value;
    }

    static class TElXMLMACMethod
    {
        public static short Value;
    }

    static class TElXMLKeyInfoX509DataParam
    {
        public static short Value;
    }

    static class TElXMLKeyInfoX509DataParams
    {
        public static short Value;
    }


    static class TElXMLKeyInfoPGPDataParam
    {
        public static short Value;
    }


    static class TElXMLEncryptedDataType
    {
        public static short Value;
    }


    static class TElXMLEncryptionMethod
    {
        public static short Value;
    }


    static class TElXMLKeyEncryptionType
    {
        public static short Value;
    }


    static class TElXMLKeyTransportMethod
    {
        public static short Value;
    }

    static class TElXMLKeyWrapMethod
    {
        public static short Value;
    }

    static class TSBXMLECKeyValueFormat
    {
        public static short Value;
    }

    static class TSBXMLECPrimeNumberType
    {
        public static short Value;
    }

}

namespace SBXMLSOAPCore
{

    static class TSBXMLSOAPVersion
    {
        public static short Value;
    }
}


namespace SBXMLTransform
{

    /// <summary>
    /// Holds an SBUtils.TElSet; the set, array and metaclass holders in this namespace default to
    /// null.
    /// </summary>
    static class TSBTransformProperties
    {
        public static SBUtils.TElSet Value;
    }


    static class TSBTransformedDataType
    {
        public static short Value;
    }

    static class TElXMLNodeArray
    {
        public static SBXMLCore.TElXMLDOMNode[] Value;
    }

    static class TElXMLTransformClass
    {
        public static TElXMLTransform.MetaClass Value;
    }


    static class TSBXPathFilterOperation
    {
        public static short Value;
    }
}
