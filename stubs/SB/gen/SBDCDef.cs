// Stands in for the unit SBDCDef, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDCDef
{
	internal partial class __Global
	{
		public __Global() { }
		public static TElDCRequestFactory DefaultDCRequestFactory() => throw new System.NotImplementedException();
	}

	// Builds the requests sent to a distributed-signing server.
	internal partial class TElDCRequestFactory
	{
		public global::SBDC.TElDCAsyncState CreatePKCS1SignRequest(string a1, byte[] a2, int a3, bool a4, byte[] a5, global::SBDCSec.TElDCParameters a6, ref string a7) => throw new System.NotImplementedException();
	}

}
