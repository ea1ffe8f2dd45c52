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
    using SBBlockCipher = SBBlockCipher;
    using SBCAPICrypto = SBCAPICrypto;
    using SBSHA = SBSHA;
    using SBWinCrypt = SBWinCrypt;
    using SBCryptoProv = SBCryptoProv;
    using SBCPFunctions = SBCPFunctions;
    using SBRandom = SBRandom;
    using SBEK = SBEK;
    using SBXMLCore = SBXMLCore;
    using SBXMLDefs = SBXMLDefs;
    
    /// <summary>
    ///   <para>Represents an XML element containing the PBKDF2 algorithm parameters.</para>
    /// </summary>
    /// <remarks>
    ///   <para>The class is used to interact with other classes representing encryption methods in the
    ///         Key derivation for XML.</para>
    ///   <para>See http://www.w3.org/TR/xmlenc-core1/#sec-Key-Derivation for more details.</para>
    /// </remarks>
    internal class TElXMLKeyInfoPBKDF2DerivationMethod : TElXMLKeyInfoKeyDerivationMethod
    {
        /// <summary>
        ///   XML PBKDF2 salt.
        /// </summary>
        protected TElXMLPBKDF2Salt FSalt;
        
        /// <summary>
        ///   Number of iterations to perform.
        /// </summary>
        protected uint FIterationCount;
        
        /// <summary>
        ///   The key length to derive in bytes.
        /// </summary>
        protected uint FKeyLength;
        
        /// <summary>
        ///   The pseudo-random function (PRF) used to generate the key.
        /// </summary>
        protected TElXMLPRFAlgorithmIdentifierType FPRFAlgorithm;
        
        /// <summary>
        ///   Class constructor.
        /// </summary>
        public TElXMLKeyInfoPBKDF2DerivationMethod() : base()
        {
            // Salt and PRF objects are owned by this instance and freed in Destroy.
            FSalt = new TElXMLPBKDF2Salt();
            FPRFAlgorithm = new TElXMLPRFAlgorithmIdentifierType();
            // A zero count and length mark the object as unset; SaveToXML refuses to write until
            // both are set.
            FIterationCount = 0;
            FKeyLength = 0;
            FAlgorithm = "http://www.w3.org/2009/xmlenc11#pbkdf2";
        }
        
        /// <summary>
        ///   Class destructor.
        /// </summary>
        public override void Destroy()
        {
            object fmp_clone = FSalt;
            SBUtils.__Global.FreeAndNil(ref fmp_clone);
            FSalt = (TElXMLPBKDF2Salt)fmp_clone;
            // The PRF object is freed through the same local after the salt.
            fmp_clone = FPRFAlgorithm;
            SBUtils.__Global.FreeAndNil(ref fmp_clone);
            FPRFAlgorithm = (TElXMLPRFAlgorithmIdentifierType)fmp_clone;
            base.Destroy();
        }
        
        /// <summary>
        ///   Loads the XML element.
        /// </summary>
        /// <param name="Element">The AgreementMethod element.</param>
        /// <remarks>
        ///   <para>The element is loaded and parsed from the XML DOM element.</para>
        /// </remarks>
        public override void LoadFromXML(SBXMLCore.TElXMLDOMElement Element)
        {
            SBXMLCore.TElXMLDOMElement pbkdf2params;
            SBXMLCore.TElXMLDOMElement param;
            
            // The base check validates the element name and reads Algorithm, which is then
            // required to be the PBKDF2 URI.
            base.LoadFromXML(Element);
            if (FAlgorithm != "http://www.w3.org/2009/xmlenc11#pbkdf2")
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            pbkdf2params = SBXMLUtils.__Global.FindElementByName(Element, "PBKDF2-params",
                "http://www.w3.org/2009/xmlenc11#");
            if (pbkdf2params == null)
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            param = SBXMLUtils.__Global.FindElementByName(pbkdf2params, "IterationCount", "http://www.w3.org/2009/xmlenc11#");
            if ((param == null))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            // The text is parsed as a signed int and cast to uint, so a negative value turns into
            // a large count instead of failing the check below.
            FIterationCount = (uint)SBStrUtils.__Global.StrToInt(param.TextContent);
            param = SBXMLUtils.__Global.FindElementByName(pbkdf2params, "KeyLength", "http://www.w3.org/2009/xmlenc11#");
            if ((param == null))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            FKeyLength = (uint)SBStrUtils.__Global.StrToInt(param.TextContent);
            // Since the field is unsigned, "<= 0" only rejects zero.
            if ((FIterationCount <= 0) || (FKeyLength == 0))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            param = SBXMLUtils.__Global.FindElementByName(pbkdf2params, "Salt", "http://www.w3.org/2009/xmlenc11#");
            if ((param == null))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            // Salt and PRF are both required; a missing element raises the same invalid-element
            // error.
            FSalt.LoadFromXML(param);
            param = SBXMLUtils.__Global.FindElementByName(pbkdf2params, "PRF", "http://www.w3.org/2009/xmlenc11#");
            if ((param == null))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            FPRFAlgorithm.LoadFromXML(param);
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
            SBXMLCore.TElXMLDOMElement param;
            SBXMLCore.TElXMLDOMElement pbkdf2params;
            // Validated before any element is created, so nothing is partly built on failure.
            if ((FIterationCount <= 0) || (FKeyLength == 0))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            result = base.SaveToXML(Document, Formatter);
            pbkdf2params = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#",
                "PBKDF2-params");
            // Children follow the order Salt, IterationCount, KeyLength, PRF inside PBKDF2-params.
            result.AppendChild(pbkdf2params);
            param = FSalt.SaveToXML(Document, Formatter);
            pbkdf2params.AppendChild(param);
            param = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#",
                "IterationCount");
            param.TextContent = SBStrUtils.__Global.IntToStr((long)FIterationCount);
            pbkdf2params.AppendChild(param);
            param = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#",
                "KeyLength");
            param.TextContent = SBStrUtils.__Global.IntToStr((long)FKeyLength);
            pbkdf2params.AppendChild(param);
            param = FPRFAlgorithm.SaveToXML(Document, Formatter);
            pbkdf2params.AppendChild(param);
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
        ///         using the PBKDF2 key derivation method.</para>
        /// </remarks>
        public override byte[] Derive(byte[] SharedSecret, int KeyDataLen)
        {
            byte[] result;
            SBPKCS5.TElPKCS5PBE pbe;
            string alg;
            
            // The PBE helper is freed in finally, even when the PRF is unsupported.
            pbe = new SBPKCS5.TElPKCS5PBE(28677, 28932, true);
            try
            {
                alg = FPRFAlgorithm.Algorithm;
                // Only the HMAC-SHA1/256/384/512 URIs are accepted; anything else throws before
                // derivation.
                if (alg == "http://www.w3.org/2000/09/xmldsig#hmac-sha1")
                {
                    pbe.PseudoRandomFunction = 29441;
                }
                else if (alg == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha256")
                {
                    pbe.PseudoRandomFunction = 29443;
                }
                else if (alg == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha384")
                {
                    pbe.PseudoRandomFunction = 29444;
                }
                else if (alg == "http://www.w3.org/2001/04/xmldsig-more#hmac-sha512")
                {
                    pbe.PseudoRandomFunction = 29445;
                }
                else
                {
                    throw new SBXMLDefs.EElXMLError(725763, "Hash algorithm not supported");
                }
                pbe.Salt = FSalt.Specified;
                // Counts above int.MaxValue wrap to negative values in this cast.
                pbe.IterationCount = (int)FIterationCount;
                // KeyDataLen is ignored; the output length comes from FKeyLength in bytes, given
                // in bits, for example 32 bytes becomes 256.
                result = pbe.DeriveKey(SharedSecret, (int)FKeyLength * 8);
            }
            finally
            {
                object fmp_clone = pbe;
                SBUtils.__Global.FreeAndNil(ref fmp_clone);
                pbe = (SBPKCS5.TElPKCS5PBE)fmp_clone;
            }
            return result;
        }
        
        /// <summary>
        ///   The salt.
        /// </summary>
        /// <remarks>
        ///   <para>The salt might either be specified as octet string or as random octet (not supported).</para>
        /// </remarks>
        public TElXMLPBKDF2Salt Salt
        {
            get
            {
                return FSalt;
            }
            set
            {
                FSalt = value;
            }
        }
        
        /// <summary>
        ///   The number of iterations to perform.
        /// </summary>
        /// <remarks>
        ///   <para>The value should be higher than 1024 not to facilitate dictionary attacks successfully.</para>
        /// </remarks>
        public uint IterationCount
        {
            get
            {
                return FIterationCount;
            }
            set
            {
                FIterationCount = value;
            }
        }
        
        /// <summary>
        ///   Key length.
        /// </summary>
        /// <remarks>
        ///   <para>The method should either be set or the method will fail.</para>
        /// </remarks>
        public uint KeyLength
        {
            get
            {
                return FKeyLength;
            }
            set
            {
                FKeyLength = value;
            }
        }
        
        /// <summary>
        ///   The pseudo-random function used to derive the key.
        /// </summary>
        /// <remarks>
        ///   <para>The property represents the PBKDF PRF function as an XML element.</para>
        /// </remarks>
        public TElXMLPRFAlgorithmIdentifierType PRFAlgorithm
        {
            get
            {
                return FPRFAlgorithm;
            }
            set
            {
                FPRFAlgorithm = value;
            }
        }
    }
}
