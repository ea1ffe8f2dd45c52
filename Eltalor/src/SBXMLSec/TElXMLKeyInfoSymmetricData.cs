/*
 * Holds symmetric key material as a KeyInfo data item: each constructor creates a
 * TElSymmetricKeyMaterial, either with a null provider or from the supplied manager and provider,
 * and Destroy frees it before running base cleanup. Callers read and replace the key through the
 * Key property. A nested metaclass singleton, returned by GetMetaClass, overrides the base factory
 * so @new and ActualType refer to this class, which lets code holding only a base metaclass create
 * symmetric key data.
 */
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
    
    /// <summary>
    ///   <para>Asymmetric key including some symmetric data, such as Kerberos key ID, MS key GUID etc.</para>
    /// </summary>
    internal class TElXMLKeyInfoSymmetricData : TElXMLKeyInfoData
    {
        protected SBSymmetricCrypto.TElSymmetricKeyMaterial FKey;
        
        /// <summary>
        ///   Class constructor.
        /// </summary>
        /// <param name="OwnResources">Whether the resources are owned by the InitialKeyData
        ///   class.</param>
        public TElXMLKeyInfoSymmetricData(bool OwnResources) : base(OwnResources)
        {
            // Without a manager or provider the key material gets a null provider.
            FKey = new SBSymmetricCrypto.TElSymmetricKeyMaterial((SBCryptoProv.TElCustomCryptoProvider)null
                );
        }
        
        public TElXMLKeyInfoSymmetricData(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager
            Manager, SBCryptoProv.TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
            // Prov reaches the key material here; the base constructor stores only Manager.
            FKey = new SBSymmetricCrypto.TElSymmetricKeyMaterial(Manager, Prov);
        }
        
        public override void Destroy()
        {
            // The field is routed through an object local because FreeAndNil takes an object by
            // reference; copying back the nulled local leaves FKey null after Destroy.
            object fmp_clone = FKey;
            SBUtils.__Global.FreeAndNil(ref fmp_clone);
            FKey = (SBSymmetricCrypto.TElSymmetricKeyMaterial)fmp_clone;
            base.Destroy();
        }
        
        public SBSymmetricCrypto.TElSymmetricKeyMaterial Key
        {
            get
            {
                return FKey;
            }
            // Only the reference changes; whatever object FKey holds when Destroy runs is the one
            // freed.
            set
            {
                FKey = value;
            }
        }
        public override TElXMLKeyInfoData.MetaClass GetMetaClass()
        {
            return TElXMLKeyInfoSymmetricData.MetaClass.fInstance;
        }
        
        /// <summary>
        ///   <para>The metaclass for the TElXMLKeyInfoSymmetricData.</para>
        /// </summary>
        new public class MetaClass : TElXMLKeyInfoData.MetaClass
        {
            /// <summary>
            ///   The unique instance of the TElXMLKeyInfoSymmetricData.MetaClass.
            /// </summary>
            internal static readonly TElXMLKeyInfoSymmetricData.MetaClass fInstance;
            
            /// <summary>
            ///   Class constructor.
            /// </summary>
            public MetaClass()
            {
            }
            
            /// <summary>
            /// Hides the base Instance so the static property is typed as this metaclass.
            /// </summary>
            public new static TElXMLKeyInfoSymmetricData.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            
            public override Type ActualType
            {
                get
                {
                    return typeof(TElXMLKeyInfoSymmetricData);
                }
            }
            
            static MetaClass()
            {
                fInstance = new TElXMLKeyInfoSymmetricData.MetaClass();
            }
            
            public override object @new(bool OwnResources)
            {
                return new TElXMLKeyInfoSymmetricData(OwnResources);
            }
            
            public override object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager
                Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
            {
                return new TElXMLKeyInfoSymmetricData(AOwnResources, Manager, Prov);
            }
        }
    }
}
