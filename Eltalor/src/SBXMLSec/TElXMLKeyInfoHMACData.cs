/*
 * Holds HMAC key material as a KeyInfo data item, creating a TElHMACKeyMaterial in either
 * constructor and freeing it in Destroy before the base class cleans up. The nested metaclass lets
 * code that holds only a TElXMLKeyInfoData.MetaClass create instances of this type through its
 * @new overloads. GetMetaClass returns that singleton, so an instance can report which factory
 * builds its type.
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
    ///   HMAC key.
    /// </summary>
    internal class TElXMLKeyInfoHMACData : TElXMLKeyInfoData
    {
        protected SBHashFunction.TElHMACKeyMaterial FKey;
        
        public TElXMLKeyInfoHMACData(bool OwnResources) : base(OwnResources)
        {
            // With no manager or provider given, the key material is built with a null provider.
            FKey = new SBHashFunction.TElHMACKeyMaterial((SBCryptoProv.TElCustomCryptoProvider)null);
        }
        
        public TElXMLKeyInfoHMACData(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager
            Manager, SBCryptoProv.TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
            // Manager and Prov go both to the base constructor and to the key material; the base
            // keeps only Manager.
            FKey = new SBHashFunction.TElHMACKeyMaterial(Manager, Prov);
        }
        
        public override void Destroy()
        {
            // FreeAndNil takes an object by reference, so the field goes through a local, is freed
            // and set to null there, and the null is copied back into FKey.
            object fmp_clone = FKey;
            SBUtils.__Global.FreeAndNil(ref fmp_clone);
            FKey = (SBHashFunction.TElHMACKeyMaterial)fmp_clone;
            base.Destroy();
        }
        
        public SBHashFunction.TElHMACKeyMaterial Key
        {
            get
            {
                return FKey;
            }
            // The setter swaps the reference only; Destroy later frees whatever object FKey holds
            // at that time, including one assigned here.
            set
            {
                FKey = value;
            }
        }
        public override TElXMLKeyInfoData.MetaClass GetMetaClass()
        {
            return TElXMLKeyInfoHMACData.MetaClass.fInstance;
        }
        
        /// <summary>
        ///   <para>The metaclass for the TElXMLKeyInfoHMACData.</para>
        /// </summary>
        new public class MetaClass : TElXMLKeyInfoData.MetaClass
        {
            /// <summary>
            ///   The unique instance of the TElXMLKeyInfoHMACData.MetaClass.
            /// </summary>
            internal static readonly TElXMLKeyInfoHMACData.MetaClass fInstance;
            
            /// <summary>
            ///   Class constructor.
            /// </summary>
            public MetaClass()
            {
            }
            
            public new static TElXMLKeyInfoHMACData.MetaClass Instance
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
                    return typeof(TElXMLKeyInfoHMACData);
                }
            }
            
            /// <summary>
            /// The static constructor creates the single shared instance returned by Instance and
            /// GetMetaClass.
            /// </summary>
            static MetaClass()
            {
                fInstance = new TElXMLKeyInfoHMACData.MetaClass();
            }
            
            public override object @new(bool OwnResources)
            {
                return new TElXMLKeyInfoHMACData(OwnResources);
            }
            
            public override object @new(bool AOwnResources, SBCryptoProv.TElCustomCryptoProviderManager
                Manager, SBCryptoProv.TElCustomCryptoProvider Prov)
            {
                return new TElXMLKeyInfoHMACData(AOwnResources, Manager, Prov);
            }
        }
    }
}
