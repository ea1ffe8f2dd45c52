// Stands in for the unit SBTSPClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTSPClient
{
	internal partial class TElClientTSPInfo
	{
		public TElClientTSPInfo() { }
		public void Free() => throw new System.NotImplementedException();
		public byte[] MessageImprint;
		public int ParseCMS(byte[] a1) => throw new System.NotImplementedException();
		public int LastValidationResult;
		public dynamic Certificates;
		public global::System.DateTime Time;
		public global::SBX509.TElX509Certificate GetSignerCertificate() => throw new System.NotImplementedException();
		public byte[] ContentType;
	}

	internal partial class TElCustomTSPClient
	{
		public TElCustomTSPClient() { }
		public int HashAlgorithm;
		public void Free() => throw new System.NotImplementedException();
		/// <summary>
		/// Timestamp throws NotImplementedException before any out value is set.
		/// </summary>
		public int Timestamp(byte[] a1, out int a2, out int a3, out byte[] a4) => throw new System.NotImplementedException();
	}

	internal partial class TElFileTSPClient
	{
		public TElFileTSPClient() { }
		public TElFileTSPClient(global::SBUtils.TSBComponentBase a1) { }
		public void ProcessReply(byte[] a1, out int a2, out int a3, out byte[] a4) => throw new System.NotImplementedException();
	}

}
