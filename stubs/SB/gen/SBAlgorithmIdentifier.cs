// Stands in for the unit SBAlgorithmIdentifier, which the repo lacks: only what the SB*/cs* code calls.
namespace SBAlgorithmIdentifier
{
	internal partial class TElAlgorithmIdentifier
	{
		public TElAlgorithmIdentifier() { }
		public static global::SBAlgorithmIdentifier.TElAlgorithmIdentifier CreateByAlgorithm(object a1) => throw new System.NotImplementedException();
		public void SaveToBuffer(ref byte[] a1, ref int a2) => throw new System.NotImplementedException();
		public bool CheckType(int a1, bool a2) => throw new System.NotImplementedException();
	}

	internal partial class TElDSAAlgorithmIdentifier
	{
		/// <summary>
		/// Unlike the library, these three classes do not derive from TElAlgorithmIdentifier here.
		/// </summary>
		public TElDSAAlgorithmIdentifier() { }
	}

	internal partial class TElGOST3410AlgorithmIdentifier
	{
		public TElGOST3410AlgorithmIdentifier() { }
	}

	internal partial class TElRSAAlgorithmIdentifier
	{
		public TElRSAAlgorithmIdentifier() { }
	}

	internal delegate void TSBCertificateValidateEvent(object Sender);

}
