/*
 * Base for KeyInfo items: LoadFromXML ignores its element and SaveToXML returns null, so a
 * subclass that does not override them reads nothing and writes no node.
 */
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
    using SBDH = SBDH;
    using SBMD5 = SBMD5;
    using SBSHA = SBSHA;
    using SBCAPICrypto = SBCAPICrypto;
    using SBRijndael = SBRijndael;
    using SBHashFunction = SBHashFunction;
    using SBBlockCipher = SBBlockCipher;
    using SBWinCrypt = SBWinCrypt;
    using SBCryptoProv = SBCryptoProv;
    using SBCPFunctions = SBCPFunctions;
    using SBUpdater = SBUpdater;
    using SBXMLCore = SBXMLCore;
    using SBXMLDefs = SBXMLDefs;
    
    /// <summary>
    ///   <para>The base class for all the KeyInfo data classes.</para>
    /// </summary>
    internal class TElXMLKeyInfoItem : SBUtils.TSBDisposableBase
    {
        /// <summary>
        /// Element is neither checked nor read here; overrides do the parsing.
        /// </summary>
        protected internal virtual void LoadFromXML(SBXMLCore.TElXMLDOMNode Element)
        {
        }
        
        /// <summary>
        /// Formatter defaults to null, so callers may omit it; here the result is null whatever
        /// Document is passed.
        /// </summary>
        protected internal virtual SBXMLCore.TElXMLDOMNode SaveToXML(SBXMLCore.TElXMLDOMDocument Document,
            SBXMLCore.TElXMLCustomFormatter Formatter = null)
        {
            SBXMLCore.TElXMLDOMNode result;
            result = null;
            return result;
        }
    }
}
