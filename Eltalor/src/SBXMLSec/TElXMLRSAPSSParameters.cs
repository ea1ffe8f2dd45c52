using System.Linq;

namespace SBXMLSec
{
    using SBASN1Tree = SBASN1Tree;
    using SBConstants = SBConstants;
    using SBMath = SBMath;
    using SBPKCS5 = SBPKCS5;
    using SBPKCS12 = SBPKCS12;
    using SBRSA = SBRSA;
    using SBStrUtils = SBStrUtils;
    using SBUtils = SBUtils;
    using SBCP_RSA_PKCS1_5 = SBCP_RSA_PKCS1_5;
    using SBCP_RSA_OAEP = SBCP_RSA_OAEP;
    using SBCP_RSA_PSS = SBCP_RSA_PSS;
    using SBHashFunction = SBHashFunction;
    using SBRijndael = SBRijndael;
    using SBCAPICrypto = SBCAPICrypto;
    using SBMD5 = SBMD5;
    using SBSHA = SBSHA;
    using SBCryptoProv = SBCryptoProv;
    using SBCPFunctions = SBCPFunctions;
    using SBUpdater = SBUpdater;
    using SBXMLCore = SBXMLCore;
    using SBXMLDefs = SBXMLDefs;
    
    /// <summary>
    ///   <para>Represents the RSA PSS Signature parameters.</para>
    /// </summary>
    /// <remarks>
    ///   <para>The parameters may be used when XAdES LS is processed to store signature-specific
    ///         data.</para>
    /// </remarks>
    internal class TElXMLRSAPSSParameters : TElXMLAlgorithmParameters
    {
        /// <summary>
        ///   The field specifies the digest method being used in the mask generation 
        ///   function and signature hashing.
        /// </summary>
        protected internal short FDigestMethod;
        
        /// <summary>
        ///   The field specifies the mask generation function.
        /// </summary>
        protected internal int FMaskGenerationFunction;
        
        /// <summary>
        ///   The field specifies the salt length (octet string).
        /// </summary>
        protected internal int FSaltLength;
        
        /// <summary>
        ///   The field is the integer denoting a field represented by 0xbc passed to
        ///   RSASSA-PSS-VERIFY.
        /// </summary>
        protected internal int FTrailerField;
        
        /// <summary>
        ///   Class constructor.
        /// </summary>
        public TElXMLRSAPSSParameters() : base()
        {
            // These four values are the defaults that SaveToXML treats as implicit; keep them
            // equal to the checks there and in Clear, or saved output will gain or lose elements.
            FDigestMethod = 3;
            FMaskGenerationFunction = 513;
            FSaltLength = 32;
            FTrailerField = 1;
        }
        
        /// <summary>
        ///   Clears the data from the parameters.
        /// </summary>
        public override void Clear()
        {
            // Defaults are reset before base.Clear so a cleared object saves as no element at all.
            FDigestMethod = 3;
            FMaskGenerationFunction = 513;
            FSaltLength = 32;
            FTrailerField = 1;
            base.Clear();
        }
        
        /// <summary>
        ///   Clones the parameters.
        /// </summary>
        /// <returns>A clone of the parameters.</returns>
        /// <remarks>
        ///   <para>The method clones all the fields from the source object and creates
        ///         an identical copy of the parameters.</para>
        /// </remarks>
        public override TElXMLAlgorithmParameters Clone()
        {
            // Only the four PSS fields are copied; FXMLElement and other base state are left at
            // their constructor values.
            TElXMLAlgorithmParameters result = new TElXMLRSAPSSParameters();
            (result as TElXMLRSAPSSParameters).FDigestMethod = FDigestMethod;
            (result as TElXMLRSAPSSParameters).FMaskGenerationFunction = FMaskGenerationFunction;
            (result as TElXMLRSAPSSParameters).FSaltLength = FSaltLength;
            (result as TElXMLRSAPSSParameters).FTrailerField = FTrailerField;
            return result;
        }
        
        /// <summary>
        ///   Loads the RSA PSS Signature parameters from the specified XML element.
        /// </summary>
        /// <param name="Element">The element of the XML document containing the parameters.</param>
        /// <remarks>
        ///   <para>The method loads the element and all child elements and stores the parameters.</para>
        /// </remarks>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            // Clear runs before validation, so a failed load still leaves the defaults rather than
            // the previous values.
            Clear();
            if (Element == null)
            {
                throw new SBXMLDefs.EElXMLError(725003, "No XML element available.");
            }
            if ((Element.LocalName != "RSAPSSParams") || (Element.NamespaceURI !=
                "http://www.w3.org/2007/05/xmldsig-more#"))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            // The source element is kept only after its name and namespace pass the check.
            FXMLElement = Element;
            SBXMLCore.TElXMLDOMElement child = SBXMLUtils.__Global.FindChildElement(Element, "DigestMethod", "http://www.w3.org/2000/09/xmldsig#",
                "ds");
            if (child != null)
            {
                if (child.HasAttribute("Algorithm"))
                {
                    // A top-level DigestMethod is read first; a DigestMethod nested in
                    // MaskGenerationFunction, if present, overrides it.
                    FDigestMethod = SBXMLSec.__Global.URIToDigestMethod(child["Algorithm"]);
                }
            }
            child = SBXMLUtils.__Global.FindChildElement(Element, "MaskGenerationFunction", "http://www.w3.org/2007/05/xmldsig-more#",
                "pss");
            if (child != null)
            {
                if (child.HasAttribute("Algorithm"))
                {
                    FMaskGenerationFunction = SBXMLSec.__Global.URIToMaskGenerationFunction(child["Algorithm"]);
                }
                // The search continues from the MaskGenerationFunction element, so only its own
                // child DigestMethod is found here.
                child = SBXMLUtils.__Global.FindChildElement(child, "DigestMethod", "http://www.w3.org/2000/09/xmldsig#",
                    "ds");
                if (child != null)
                {
                    if (child.HasAttribute("Algorithm"))
                    {
                        FDigestMethod = SBXMLSec.__Global.URIToDigestMethod(child["Algorithm"]);
                    }
                }
            }
            child = SBXMLUtils.__Global.FindChildElement(Element, "SaltLength", "http://www.w3.org/2007/05/xmldsig-more#",
                "pss");
            if (child != null)
            {
                // SaltLength and TrailerField are parsed as integers; an absent SaltLength takes
                // the digest size in bytes and an absent TrailerField keeps the default of 1.
                FSaltLength = SBStrUtils.__Global.StrToInt(SBXMLUtils.__Global.GetStrictTextFromXMLElement(
                child));
            }
            else
            {
                FSaltLength = SBUtils.__Global.GetDigestSizeBits(SBXMLSec.__Global.DigestMethodToHashAlgorithm(FDigestMethod)) >> 3;
            }
            child = SBXMLUtils.__Global.FindChildElement(Element, "TrailerField", "http://www.w3.org/2007/05/xmldsig-more#",
                "pss");
            if (child != null)
            {
                FTrailerField = SBStrUtils.__Global.StrToInt(SBXMLUtils.__Global.GetStrictTextFromXMLElement(
                child));
            }
        }
        
        /// <summary>
        ///   Saves the parameters to an XML element.
        /// </summary>
        /// <param name="Document">The XML document.</param>
        /// <param name="Formatter">The XML formatter to be used.</param>
        /// <returns>A newly created XML DOM element containing the state of the parameters.</returns>
        /// <remarks>
        ///   <para>The method saves the parameters and does so in a format compatible with 
        ///         W3-RSA PSS Signatures specification.</para>
        /// </remarks>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, 
            SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            SBXMLCore.TElXMLDOMElement result;
            // When every field holds its default the result is null, and callers must accept a
            // missing RSAPSSParams element.
            if ((FDigestMethod == 3) && (FMaskGenerationFunction == 513) && (FSaltLength == 32) && (FTrailerField == 1))
            {
                result = null;
                return result;
            }
            result = Document.CreateElementNS("http://www.w3.org/2007/05/xmldsig-more#",
                "pss:RSAPSSParams");
            FXMLElement = result;
            SBXMLCore.TElXMLDOMElement method;
            // Each child element is written only when its value differs from the default,
            // mirroring what LoadFromXML falls back to.
            if (FDigestMethod != 3)
            {
                method = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#",
                    "DigestMethod");
                method["Algorithm"] = SBXMLSec.__Global.DigestMethodToURI(FDigestMethod);
                if (Formatter != null)
                {
                    Formatter.AppendElement(result, method);
                }
                else
                {
                    result.AppendChild(method);
                }
            }
            SBXMLCore.TElXMLDOMElement dm;
            if (FMaskGenerationFunction != 513)
            {
                method = Document.CreateElementNS("http://www.w3.org/2007/05/xmldsig-more#",
                    "MaskGenerationFunction");
                method["Algorithm"] = SBXMLSec.__Global.MaskGenerationFunctionToURI(FMaskGenerationFunction);
                // A non-default digest is written twice, at the top level and inside
                // MaskGenerationFunction; both are read back to the same field.
                if (FDigestMethod != 3)
                {
                    dm = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#",
                        "DigestMethod");
                    dm["Algorithm"] = SBXMLSec.__Global.DigestMethodToURI(FDigestMethod);
                    if (Formatter != null)
                    {
                        Formatter.AppendElement(method, dm);
                    }
                    else
                    {
                        method.AppendChild(dm);
                    }
                }
                if (Formatter != null)
                {
                    Formatter.AppendElement(result, method);
                }
                else
                {
                    result.AppendChild(method);
                }
            }
            string ts;
            // The salt length is omitted when it equals the digest size in bytes, for example 256
            // bits shifted right by 3 gives 32. This test uses the digest size, not the constant
            // 32 checked above, so the two can differ.
            if ((FSaltLength != SBUtils.__Global.GetDigestSizeBits(SBXMLSec.__Global.DigestMethodToHashAlgorithm(FDigestMethod)) >> 3))
            {
                method = Document.CreateElementNS("http://www.w3.org/2007/05/xmldsig-more#",
                    "SaltLength");
                ts = SBStrUtils.__Global.IntToStr(FSaltLength);
                if (Formatter != null)
                {
                    Formatter.AppendElementWithText(result, method, ts, 0);
                }
                else
                {
                    SBXMLUtils.__Global.AddTextToXMLElement(ts, method);
                    result.AppendChild(method);
                }
                // The temporary string is released after each use because ts is reused for
                // TrailerField.
                SBUtils.__Global.ReleaseString(ref ts);
            }
            if (FTrailerField != 1)
            {
                method = Document.CreateElementNS("http://www.w3.org/2007/05/xmldsig-more#",
                    "TrailerField");
                ts = SBStrUtils.__Global.IntToStr(FTrailerField);
                if (Formatter != null)
                {
                    Formatter.AppendElementWithText(result, method, ts, 0);
                }
                else
                {
                    SBXMLUtils.__Global.AddTextToXMLElement(ts, method);
                    result.AppendChild(method);
                }
                SBUtils.__Global.ReleaseString(ref ts);
            }
            return result;
        }
        
        /// <summary>
        ///   Returns the crypto provider parameters.
        /// </summary>
        /// <returns>Always null.</returns>
        public override SBCryptoProv.TElCPParameters GetCryptoProviderParameters()
        {
            // No crypto-provider parameters exist for PSS here, so callers must handle null.
            return null;
        }
        
        /// <summary>
        ///   The digest method being used.
        /// </summary>
        /// <remarks>
        ///   The digest method identifies the digest being used in the PSS signature.
        /// </remarks>
        public short DigestMethod
        {
            get
            {
                return FDigestMethod;
            }
            set
            {
                FDigestMethod = value;
            }
        }
        
        /// <summary>
        ///   The mask generation function.
        /// </summary>
        /// <remarks>
        ///   The mask generation function identifies the generation function using
        ///   various digest hash functions.
        /// </remarks>
        public int MaskGenerationFunction
        {
            get
            {
                return FMaskGenerationFunction;
            }
            set
            {
                FMaskGenerationFunction = value;
            }
        }
        
        /// <summary>
        ///   The salt length.
        /// </summary>
        /// <remarks>
        ///   The salt length specifies the length of the salt octet string.
        /// </remarks>
        public int SaltLength
        {
            get
            {
                return FSaltLength;
            }
            set
            {
                FSaltLength = value;
            }
        }
        
        /// <summary>
        ///   The trailer field integer denotes a field represented by 0xbc passed to
        ///   RSASSA-PSS-VERIFY per RFC 3447.
        /// </summary>
        public int TrailerField
        {
            get
            {
                return FTrailerField;
            }
            set
            {
                FTrailerField = value;
            }
        }
    }
}
