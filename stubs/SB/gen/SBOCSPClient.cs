// Stands in for the unit SBOCSPClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOCSPClient
{
	internal partial class TElOCSPResponse
	{
		/// <summary>
		/// Every method throws NotImplementedException instead of loading, saving or comparing a
		/// response.
		/// </summary>
		public TElOCSPResponse() { }
		public string FName;
		public global::SBXMLCore.TElXMLDOMElement SaveToXML(global::SBXMLCore.TElXMLDOMDocument a1) => throw new System.NotImplementedException();
		public void Save(ref byte[] a1, int a2, ref int a3) => throw new System.NotImplementedException();
		public global::System.DateTime ProducedAt;
		public global::SBCookieMgr.TElCookie ResponderID;
		public void Free() => throw new System.NotImplementedException();
		public void Load(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public void Assign(global::SBOCSPClient.TElOCSPResponse a1) => throw new System.NotImplementedException();
		public bool EqualsTo(global::SBOCSPClient.TElOCSPResponse a1) => throw new System.NotImplementedException();
	}

}
