using SBUtils;
using SBConstants;
using SBXMLDefs;
using SBXMLCore;
using SBXMLTransformsWrapper;
using SBBinaryTreeUtils;
using SBNamespaces;
using SBCryptoProv;
using SBCustomCertStorage;
using SBXMLUtils;

namespace SBXMLSec
{
	/// <summary>
	/// Abstract class for XML Encryption algorithm parameters.
	/// </summary>
	internal abstract class TElXMLAlgorithmParameters : TElXMLCustomElement
	{
        /// <summary>
		/// Clones the algorithm parameters.
        /// </summary>
		public abstract TElXMLAlgorithmParameters Clone();

		/// <summary>
		/// Retrieves crypto provider parameters without performing validation.
		/// </summary>
		public abstract TElCPParameters GetCryptoProviderParameters();
    }
}
