// Stands in for the unit SBCRL, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCRL
{
	internal partial class __Global
	{
		public __Global() { }
		public static TElCRLObjectFactory CRLObjectFactory() => TElCRLObjectFactory.Instance;
	}

	internal partial class TElAbstractCRL
	{
		public TElAbstractCRL() { }
		public string FName;
		public global::SBXMLCore.TElXMLDOMElement SaveToXML(global::SBXMLCore.TElXMLDOMDocument a1) => throw new System.NotImplementedException();
		public void SaveToBuffer(ref byte[] a1, ref int a2) => throw new System.NotImplementedException();
		public global::SBRDN.TElRelativeDistinguishedName Issuer;
		public global::System.DateTime ThisUpdate;
		public dynamic Extensions;
		public void LoadFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		/// <summary>
		/// Free throws NotImplementedException here, while the library's Free releases the CRL.
		/// </summary>
		public void Free() => throw new System.NotImplementedException();
		public bool SameCRL(object a1, bool a2) => throw new System.NotImplementedException();
	}

	// Makes the CRL objects that CRLObjectFactory hands out.
	internal partial class TElCRLObjectFactory
	{
		internal static readonly TElCRLObjectFactory Instance = new TElCRLObjectFactory();
		public TElAbstractCRL CreateDefaultCRLObject() => new TElAbstractCRL();
	}

	internal delegate void TSBXAdESStoreCRLEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBCRL.TElAbstractCRL a1, ref string a2);

}
