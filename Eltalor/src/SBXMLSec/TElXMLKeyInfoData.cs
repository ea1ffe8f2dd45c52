using System;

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
    using SBSymmetricCrypto = SBSymmetricCrypto;
    using SBDSA = SBDSA;
    using SBRijndael = SBRijndael;
    using SBECC = SBECC;
    using SBCAPICrypto = SBCAPICrypto;
    using SBRandom = SBRandom;
    using SBCryptoProv = SBCryptoProv;
    using SBCPFunctions = SBCPFunctions;
    using SBCustomCertStorage = SBCustomCertStorage;
    using SBX509 = SBX509;
    using SBXMLSec = SBXMLSec;
    using SBXMLCore = SBXMLCore;
    
    /// <summary>
    ///   <para>The base class for all the KeyInfo data classes.</para>
    /// </summary>
    internal class TElXMLKeyInfoData : TElXMLKeyInfoItem
    {
        /// <summary>
        ///   The crypto provider manager.
        /// </summary>
        protected SBCryptoProv.TElCustomCryptoProviderManager FCryptoProviderManager;
        /// <summary>
        /// Records whether this instance owns its resources; the shown Destroy methods free their
        /// key material regardless of this flag.
        /// </summary>
        protected bool FOwnResources;
        
        /// <summary>
        ///   Class constructor.
        /// </summary>
        /// <param name="AOwnResources">Whether the resources if the KeyInfo data class are owned by the
        /// instance.</param>
        public TElXMLKeyInfoData(bool AOwnResources) : base()
        {
            FOwnResources = AOwnResources;
            FCryptoProviderManager = null;
        }
        
        /// <summary>
        /// Prov is passed in but not stored here; only the manager is kept.
        /// </summary>
        public TElXMLKeyInfoData(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager Manager,
            SBCryptoProv.TElCustomCryptoProvider Prov) : base()
        {
            FOwnResources = AOwnResources;
            FCryptoProviderManager = Manager;
        }
        
        /// <summary>
        ///   Class destructor.
        /// </summary>
        public override void Destroy()
        {
            // The manager reference is dropped, not freed, so this object never owns the manager.
            FCryptoProviderManager = null;
            base.Destroy();
        }
        
        /// <summary>
        ///   Obtains the meta-class of the object.
        /// </summary>
        /// <returns>The reference to the class meta-class instance.</returns>
        public virtual TElXMLKeyInfoData.MetaClass GetMetaClass()
        {
            // Subclasses override this so factory code can create the right derived type through
            // the metaclass.
            return TElXMLKeyInfoData.MetaClass.fInstance;
        }
        
        /// <summary>
        ///   Whether the resources if the KeyInfo data class are owned by the instance.
        /// </summary>
        /// <remarks>
        ///   <para>If this property is set to false, then some resources are assumed to
        ///         be owned by the caller.</para>
        /// </remarks>
        public bool OwnResources
        {
            get
            {
                return FOwnResources;
            }
            set
            {
                FOwnResources = value;
            }
        }
        
        /// <summary>
        ///   <para>The metaclass for the TElXMLKeyInfoData.</para>
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            ///   The unique instance of the TElXMLKeyInfoData.MetaClass.
            /// </summary>
            internal static readonly TElXMLKeyInfoData.MetaClass fInstance;
            
            /// <summary>
            ///   Class constructor.
            /// </summary>
            public MetaClass()
            {
            }
            
            public static TElXMLKeyInfoData.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            
            public virtual Type ActualType
            {
                get
                {
                    return typeof(TElXMLKeyInfoData);
                }
            }
            
            /// <summary>
            /// The single shared instance is created once, when the metaclass type is first used.
            /// </summary>
            static MetaClass()
            {
                fInstance = new TElXMLKeyInfoData.MetaClass();
            }
            
            /// <summary>
            /// Factory overloads mirror the two constructors, so a metaclass reference can build an
            /// instance without naming the concrete type.
            /// </summary>
            public virtual object @new(bool AOwnResources)
            {
                return new TElXMLKeyInfoData(AOwnResources);
            }
            
            public virtual object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager
                Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
            {
                return new TElXMLKeyInfoData(AOwnResources, Manager, Prov);
            }
        }
    }
}
