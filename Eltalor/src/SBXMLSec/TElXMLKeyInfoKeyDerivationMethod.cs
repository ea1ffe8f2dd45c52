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
    using SBXMLCore = SBXMLCore;
    using SBXMLDefs = SBXMLDefs;
    
    /// <summary>
    ///   <para>Represents an XML element containing the data necessary to derive a key.</para>
    /// </summary>
    /// <remarks>
    ///   <para>The class is used to interact with KeyDerivationMethod element that is
    ///         specified in the Key derivation for XML encryption.</para>
    ///   <para>See http://www.w3.org/TR/xmlenc-core1/#sec-Key-Derivation.</para>
    /// </remarks>
    internal class TElXMLKeyInfoKeyDerivationMethod : SBXMLCore.TElXMLCustomElement
    {
        /// <summary>
        ///   Algorithm identifier.
        /// </summary>
        protected string FAlgorithm;
        
        /// <summary>
        ///   Class constructor.
        /// </summary>
        public TElXMLKeyInfoKeyDerivationMethod() : base()
        {
            // Starts empty; subclass constructors set their own algorithm URI after this runs.
            FAlgorithm = SBStrUtils.__Global.EmptyString;
        }
        
        /// <summary>
        ///   Class destructor.
        /// </summary>
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseString(ref FAlgorithm);
            base.Destroy();
        }
        
        /// <summary>
        ///   Loads the XML element.
        /// </summary>
        /// <param name="Element">The KeyDerivationMethod element.</param>
        /// <remarks>
        ///   <para>The element is loaded and parsed from the XML DOM element.</para>
        /// </remarks>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            if (Element == null)
            {
                throw new SBXMLDefs.EElXMLError(725003, "No XML element available.");
            }
            // The namespace check passes if either the namespace or the prefix "xenc11" matches,
            // so a prefix match alone is accepted.
            if ((Element.LocalName != "KeyDerivationMethod") || ((Element.NamespaceURI !=
                "http://www.w3.org/2009/xmlenc11#") && (Element.Prefix != "xenc11")))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            // The Algorithm attribute is taken as written; subclasses compare it with their own
            // URI after calling this.
            FAlgorithm = Element["Algorithm"];
        }
        
        /// <summary>
        ///   Stores the data in the XML element.
        /// </summary>
        /// <param name="Document">The XML document.</param>
        /// <param name="Formatter">The XML formatter to be used.</param>
        /// <returns>Newly created element containing the encrypted data.</returns>
        /// <remarks>
        ///   <para>The validator data is stored in the XML DOM element.</para>
        /// </remarks>
        public override SBXMLCore.TElXMLDOMElement SaveToXML(SBXMLCore.TElXMLDOMDocument Document, 
            SBXMLCore.TElXMLCustomFormatter Formatter)
        {
            SBXMLCore.TElXMLDOMElement result;
            if (Document == null)
            {
                throw new SBXMLDefs.EElXMLError(725002, "No XML document available.");
            }
            result = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#",
                "KeyDerivationMethod");
            // Only the Algorithm attribute is written here; subclasses append their parameter
            // children to the returned element.
            result.SetAttribute("Algorithm", FAlgorithm);
            return result;
        }
        
        /// <summary>
        ///   Takes the shared secret and derives the key data out of it.
        /// </summary>
        /// <param name="SharedSecret">The shared secret to be used.</param>
        /// <param name="KeyDataLen">Length of the key data to be derived.</param>
        /// <returns>The derived keydata.</returns>
        /// <remarks>
        ///   <para>The method takes the shared secret value and derives the key data out of it
        ///         using the specified key derivation method.</para>
        ///   <para>The method defaults to returning null.</para>
        /// </remarks>
        public virtual byte[] Derive(byte[] SharedSecret, int KeyDataLen)
        {
            // Without a subclass override, derivation yields null, so callers must check for it.
            byte[] result;
            result = null;
            return result;
        }
        
        /// <summary>
        ///   Specifies the Algorithm that is being used in key derivation.
        /// </summary>
        /// <remarks>
        ///   <para>The property identifies the key derivation method used.</para>
        /// </remarks>
        public string Algorithm
        {
            get
            {
                return FAlgorithm;
            }
        }
    }
}
