/*
 * Common base for key-info data that carries an asymmetric key. It adds no state of its own and
 * supplies only the two constructors and a nested metaclass. The metaclass is one static instance
 * whose @new overloads build this type from the same arguments as the constructors, so code that
 * holds only a metaclass can still create instances.
 */
using System;
using SBCryptoProv;

namespace SBXMLSec
{
    internal class TElXMLKeyInfoAsymmetricData : TElXMLKeyInfoData
    {
		public override TElXMLKeyInfoData.MetaClass GetMetaClass() { return MetaClass.fInstance; }

		public class MetaClass : TElXMLKeyInfoData.MetaClass
		{
			internal static readonly MetaClass fInstance;

			public new static MetaClass Instance { get { return fInstance; } }

			public override System.Type ActualType { get { return typeof(TElXMLKeyInfoAsymmetricData); } }

			public override object @new(bool AOwnResources)
			{
				return new TElXMLKeyInfoAsymmetricData(AOwnResources);
			}

			public override object @new(bool AOwnResources, TElCustomCryptoProviderManager Manager, 
				TElCustomCryptoProvider Prov)
			{
				return new TElXMLKeyInfoAsymmetricData(AOwnResources, Manager, Prov);
			}

			static MetaClass()
			{
				fInstance = new MetaClass();
			}
		}

        public TElXMLKeyInfoAsymmetricData(bool AOwnResources) : base(AOwnResources)
        {
        }

        public TElXMLKeyInfoAsymmetricData(bool AOwnResources, TElCustomCryptoProviderManager Manager, 
            TElCustomCryptoProvider Prov) : base(AOwnResources, Manager, Prov)
        {
        }
    }
}
