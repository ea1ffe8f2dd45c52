// Stands in for the unit SBCRLStorage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCRLStorage
{
	internal partial class TElCustomCRLStorage
	{
		public TElCustomCRLStorage() { }
		public int Count;
		public global::SBCRL.TElAbstractCRL this[int i] { get => throw new System.NotImplementedException(); set { } }
		public void Add(object a1) => throw new System.NotImplementedException();
	}

	internal partial class TElMemoryCRLStorage : global::SBCRLStorage.TElCustomCRLStorage
	{
		public TElMemoryCRLStorage() { }
		public void Clear() => throw new System.NotImplementedException();
	}

	internal delegate void TSBXAdESStoreOCSPResponseEvent(global::SBXMLAdESIntf.TElXAdESProcessor a0, global::SBOCSPClient.TElOCSPResponse a1, ref string a2);

}
