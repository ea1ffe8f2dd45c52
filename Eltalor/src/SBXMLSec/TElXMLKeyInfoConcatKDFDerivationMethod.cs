using System;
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
    ///   <para>Represents an XML element containing the Concat KDF algorithm parameters.</para>
    /// </summary>
    /// <remarks>
    ///   <para>The class is used to interact with other classes representing encryption methods in the
    ///         Key derivation for XML.</para>
    ///   <para>See http://www.w3.org/TR/xmlenc-core1/#sec-Key-Derivation for more details.</para>
    /// </remarks>
    internal class TElXMLKeyInfoConcatKDFDerivationMethod : TElXMLKeyInfoKeyDerivationMethod
    {
        /// <summary>
        ///   The algorithm identifier.
        /// </summary>
        protected byte[] FAlgorithmID;
        
        /// <summary>
        ///   The party U info.
        /// </summary>
        protected byte[] FPartyUInfo;
        
        /// <summary>
        ///   The party V info.
        /// </summary>
        protected byte[] FPartyVInfo;
        
        /// <summary>
        ///   The optional SuppPubInfo.
        /// </summary>
        protected byte[] FSuppPubInfo;
        
        /// <summary>
        ///   The optional SuppPrivInfo.
        /// </summary>
        protected byte[] FSuppPrivInfo;
        
        /// <summary>
        ///   The digest method used to derive the key.
        /// </summary>
        protected string FDigestMethod;
        
        /// <summary>
        ///   Class constructor.
        /// </summary>
        public TElXMLKeyInfoConcatKDFDerivationMethod() : base()
        {
            // The optional parts start empty so Derive and SaveToXML can skip them by length.
            FAlgorithmID = SBUtils.__Global.EmptyArray();
            FPartyUInfo = SBUtils.__Global.EmptyArray();
            FPartyVInfo = SBUtils.__Global.EmptyArray();
            FSuppPubInfo = SBUtils.__Global.EmptyArray();
            FSuppPrivInfo = SBUtils.__Global.EmptyArray();
            // SHA-256 is the default digest when nothing is loaded.
            FDigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";
            FAlgorithm = "http://www.w3.org/2009/xmlenc11#ConcatKDF";
        }
        
        /// <summary>
        ///   Class destructor.
        /// </summary>
        public override void Destroy()
        {
            SBUtils.__Global.ReleaseArray(ref FAlgorithmID);
            SBUtils.__Global.ReleaseArray(ref FPartyUInfo);
            SBUtils.__Global.ReleaseArray(ref FPartyVInfo);
            SBUtils.__Global.ReleaseArray(ref FSuppPubInfo);
            SBUtils.__Global.ReleaseArray(ref FSuppPrivInfo);
            SBUtils.__Global.ReleaseString(ref FDigestMethod);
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
            SBXMLCore.TElXMLDOMElement concatkdfparams;
            string param;
            SBXMLCore.TElXMLDOMElement dm;
            
            base.LoadFromXML(Element);
            if (FAlgorithm != "http://www.w3.org/2009/xmlenc11#ConcatKDF")
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            concatkdfparams = SBXMLUtils.__Global.FindElementByName(Element, "ConcatKDFParams"
                , "http://www.w3.org/2009/xmlenc11#");
            if (concatkdfparams == null)
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            // These are read as attributes holding hex; AlgorithmID, PartyUInfo and PartyVInfo
            // must be non-empty.
            param = concatkdfparams["AlgorithmID"];
            if ((SBStrUtils.__Global.StringIsEmpty(param)))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            FAlgorithmID = SBXMLSec.__Global.HexToArray(param);
            param = concatkdfparams["PartyUInfo"];
            if ((SBStrUtils.__Global.StringIsEmpty(param)))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            FPartyUInfo = SBXMLSec.__Global.HexToArray(param);
            param = concatkdfparams["PartyVInfo"];
            if ((SBStrUtils.__Global.StringIsEmpty(param)))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            FPartyVInfo = SBXMLSec.__Global.HexToArray(param);
            param = concatkdfparams["SuppPubInfo"];
            // Missing optional info becomes an empty array, which Derive and SaveToXML then leave
            // out.
            if (!SBStrUtils.__Global.StringIsEmpty(param))
            {
                FSuppPubInfo = SBXMLSec.__Global.HexToArray(param);
            }
            else
            {
                FSuppPubInfo = SBUtils.__Global.EmptyArray();
            }
            param = concatkdfparams["SuppPrivInfo"];
            if (!SBStrUtils.__Global.StringIsEmpty(param))
            {
                FSuppPrivInfo = SBXMLSec.__Global.HexToArray(param);
            }
            else
            {
                FSuppPrivInfo = SBUtils.__Global.EmptyArray();
            }
            // DigestMethod is found without a namespace, and an element without Algorithm yields
            // whatever the indexer returns for a missing attribute.
            dm = SBXMLUtils.__Global.FindElementByName(concatkdfparams, "DigestMethod");
            if ((dm == null))
            {
                throw new SBXMLDefs.EElXMLError(725009, "Invalid XML element.");
            }
            FDigestMethod = dm["Algorithm"];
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
            SBXMLCore.TElXMLDOMElement concatkdfparams;
            result = base.SaveToXML(Document, Formatter);
            concatkdfparams = Document.CreateElementNS("http://www.w3.org/2009/xmlenc11#",
                "ConcatKDFParams");
            result.AppendChild(concatkdfparams);
            // Empty optional info is not written, so an empty array and a missing attribute reload
            // the same way.
            concatkdfparams.SetAttribute("AlgorithmID", SBXMLSec.__Global.ArrayToHex(FAlgorithmID));
            concatkdfparams.SetAttribute("PartyUInfo", SBXMLSec.__Global.ArrayToHex(FPartyUInfo));
            concatkdfparams.SetAttribute("PartyVInfo", SBXMLSec.__Global.ArrayToHex(FPartyVInfo));
            if ((FSuppPubInfo?.Length ?? 0) > 0)
            {
                concatkdfparams.SetAttribute("SuppPubInfo", SBXMLSec.__Global.ArrayToHex(FSuppPubInfo));
            }
            if ((FSuppPrivInfo?.Length ?? 0) > 0)
            {
                concatkdfparams.SetAttribute("SuppPrivInfo", SBXMLSec.__Global.ArrayToHex(FSuppPrivInfo));
            }
            param = Document.CreateElementNS("http://www.w3.org/2000/09/xmldsig#",
                "DigestMethod");
            concatkdfparams.AppendChild(param);
            param.SetAttribute("Algorithm", FDigestMethod);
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
        ///         using the Concat KDF key derivation method.</para>
        /// </remarks>
        public override byte[] Derive(byte[] SharedSecret, int KeyDataLen)
        {
            byte[] result = null;
            int alg;
            int outlen;
            double n;
            uint reps;
            byte[] params1;
            SBHashFunction.TElHashFunction hash;
            uint rep;
            byte[] repBytes;
            byte[] finishedHash;
            int outBits;
            SBUtils.__Global.SetLength(ref result, 0);
            // Only these four URIs are supported; outlen is the digest size in bits.
            if (FDigestMethod == "http://www.w3.org/2000/09/xmldsig#sha1")
            {
                alg = 28929;
                outlen = 160;
            }
            else if (FDigestMethod == "http://www.w3.org/2001/04/xmlenc#sha256")
            {
                alg = 28932;
                outlen = 256;
            }
            else if (FDigestMethod == "http://www.w3.org/2001/04/xmldsig-more#sha384")
            {
                alg = 28933;
                outlen = 384;
            }
            else if (FDigestMethod == "http://www.w3.org/2001/04/xmlenc#sha512")
            {
                alg = 28934;
                outlen = 512;
            }
            else
            {
                throw new SBXMLDefs.EElXMLError(725763, "Hash algorithm not supported");
            }
            // KeyDataLen is in bits here: 384 bits with SHA-256 gives 384/256 = 1.5, rounded up to
            // 2 hash rounds.
            n = (double)KeyDataLen / (double)(outlen);
            reps = (uint)Math.Ceiling(n);
            // The hash input is the concatenation of AlgorithmID, PartyUInfo, PartyVInfo, then
            // SuppPubInfo and SuppPrivInfo when present.
            params1 = SBUtils.__Global.SBConcatArrays(FAlgorithmID, FPartyUInfo, FPartyVInfo);
            if ((FSuppPubInfo?.Length ?? 0) > 0)
            {
                params1 = SBUtils.__Global.SBConcatArrays(params1, FSuppPubInfo);
            }
            if ((FSuppPrivInfo?.Length ?? 0) > 0)
            {
                params1 = SBUtils.__Global.SBConcatArrays(params1, FSuppPrivInfo);
            }
            hash = new SBHashFunction.TElHashFunction(alg, (SBCryptoProv.TElCustomCryptoProvider)null
                );
            try
            {
                rep = reps;
                var stop = rep;
                // The counter starts at 1 and is written as a 4-byte big-endian value before the
                // secret, so round 1 hashes 00 00 00 01 || Z || params.
                for(rep = 1; rep <= stop; rep++)
                {
                    repBytes = SBUtils.__Global.GetByteArrayFromDWordBE(rep);
                    hash.Reset();
                    hash.Update(repBytes);
                    hash.Update(SharedSecret);
                    hash.Update(params1);
                    finishedHash = hash.Finish();
                    result = SBUtils.__Global.SBConcatArrays(result, finishedHash);
                    SBUtils.__Global.ReleaseArrays(ref repBytes, ref finishedHash);
                }
            }
            finally
            {
                object fmp_clone = hash;
                SBUtils.__Global.FreeAndNil(ref fmp_clone);
                hash = (SBHashFunction.TElHashFunction)fmp_clone;
            }
            // Despite its name, outBits is a byte count: 384 bits gives 48 bytes, and the 64
            // hashed bytes are cut down to 48.
            outBits = KeyDataLen / 8;
            // Output is only shortened, never padded; a KeyDataLen that is not a multiple of 8
            // loses its remaining bits.
            if ((result?.Length ?? 0) > outBits)
            {
                result = SBStrUtils.__Global.SBCopy(result, 0, outBits);
            }
            return result;
        }
        
        /// <summary>
        ///   AlgorithmID.
        /// </summary>
        /// <remarks>
        ///   <para>The value is introduced to make derived keys for different services unique.</para>
        /// </remarks>
        public byte[] AlgorithmID
        {
            get
            {
                return FAlgorithmID;
            }
            set
            {
                FAlgorithmID = value;
            }
        }
        
        /// <summary>
        ///   Party U info.
        /// </summary>
        public byte[] PartyUInfo
        {
            get
            {
                return FPartyUInfo;
            }
            set
            {
                FPartyUInfo = value;
            }
        }
        
        /// <summary>
        ///   Party V info.
        /// </summary>
        public byte[] PartyVInfo
        {
            get
            {
                return FPartyVInfo;
            }
            set
            {
                FPartyVInfo = value;
            }
        }
        
        /// <summary>
        ///   Supplementary public info.
        /// </summary>
        public byte[] SuppPubInfo
        {
            get
            {
                return FSuppPubInfo;
            }
            set
            {
                FSuppPubInfo = value;
            }
        }
        
        /// <summary>
        ///   Supplementary private info.
        /// </summary>
        public byte[] SuppPrivInfo
        {
            get
            {
                return FSuppPrivInfo;
            }
            set
            {
                FSuppPrivInfo = value;
            }
        }
        
        /// <summary>
        ///   Digest method being used.
        /// </summary>
        /// <remarks>
        ///   <para>The property identifies the digest method to be used in the key derivation process.</para>
        /// </remarks>
        public string DigestMethod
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
    }
}
