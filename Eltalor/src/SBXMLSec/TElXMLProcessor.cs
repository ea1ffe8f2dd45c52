using System.Security.Cryptography;
using System.ComponentModel.Design;
using Microsoft.Win32;

using SBAlgorithm;
using SBCertStorage;
using SBUtils;
using SBX509;
using SBConstants;
using SBXMLDefs;
using SBXMLTables;
using SBXMLCore;
using SBXML;
using SBCryptoProv;

namespace SBXMLSec
{
	/// <summary>
	/// This is a base class for XML security processors.
	/// </summary>
	/// <remarks>
	/// This class holds the key name, the key data and the crypto provider manager. <br/>
	/// Specifications: <br/>
	/// <c>http://www.w3.org/TR/xmldsig-core/#sec-KeyInfo</c> <br/>
	/// <c>http://www.w3.org/TR/xmlenc-core/#sec-KeyInfo</c>
	/// </remarks>
	[System.ComponentModel.ToolboxItem(false)]
	internal class TElXMLProcessor : TSBControlBase
	{
		protected string FKeyName;
		protected TElXMLKeyInfoData FKeyData;
		
		protected TElCustomCryptoProviderManager FCryptoProviderManager;


		/// <summary>
		/// Stores the reference only. Objects that copied the previous manager keep their own copy.
		/// </summary>
		protected void SetCryptoProviderManager(TElCustomCryptoProviderManager Value)
		{
			FCryptoProviderManager = Value;
		}


		/// <summary>
		/// Creates a XMLProcessor instance.
		/// </summary>
		public TElXMLProcessor(System.ComponentModel.Component AOwner)
		{
			FKeyName = SBXMLDefs.__Global.EmptyXMLString;
			FKeyData = null;
			FCryptoProviderManager = null;
		}

		/// <summary>
		/// Passes a null owner. The owner argument is not used by the constructor in any case.
		/// </summary>
		public TElXMLProcessor() : this((System.ComponentModel.Component)null)
		{
			
		}
		/// <summary>
		/// Destroys a XMLProcessor instance.
		/// </summary>
		public override void Destroy()
		{
			SBUtils.__Global.ReleaseString(ref FKeyName);
			// The key data is not freed here, only the reference is dropped. It is treated as not
			// owned by the processor.
			FKeyData = null;
			base.Destroy();
		}

		/// <summary>
		/// Reference to the crypto provider manager to use.
		/// </summary>
		/// <remarks>
		/// The <b>CryptoProviderManager</b> property specifies the <see cref="SBCryptoProv.TElCryptoProviderManager">crypto provider manager</see>
		/// that the object will be using. Use a reference to a valid
		/// <see cref="SBCryptoProv.TElCryptoProviderManager"/> class instance as the value of this property.
		/// </remarks>
		public TElCustomCryptoProviderManager CryptoProviderManager
		{
			set
			{
				SetCryptoProviderManager(value);
			}
			get
			{
				return FCryptoProviderManager;
			}
		}
	}
}
