// Stands in for the unit SBWebSocketClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWebSocketClient
{
	internal partial class TElWebSocketClient
	{
		public TElWebSocketClient() { }
		public global::SBHTTPSClient.TElHTTPSClient ParentObject;
		public global::SBWebSocketCommon.TElWebSocketBase GetMetaClass() => throw new System.NotImplementedException();
		public object ProtocolStr;
		public object ExtensionsStr;
		public string PeerSubProtocolStr;
		public string PeerExtensionsStr;
		public void SetControl(object a1) => throw new System.NotImplementedException();
	}

	internal enum TSBHTTPClientConnStage
	{
		csRequest,
		csHandshake,
		csResponse
	}

}
