// Stands in for the unit SBWebSocketClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWebSocketClient
{
	internal partial class TElWebSocketClient : global::SBWebSocketCommon.TElWebSocketBase
	{
		public TElWebSocketClient() { }
		public global::SBHTTPSClient.TElHTTPSClient ParentObject;
		protected override void IntDoSend(byte[] Buffer) => throw new System.NotImplementedException();
		protected override void IntCloseControl(bool Silent) => throw new System.NotImplementedException();
		public new MetaClass GetMetaClass() => MetaClass.fInstance;

		public new class MetaClass : global::SBWebSocketCommon.TElWebSocketBase.MetaClass
		{
			internal static new readonly MetaClass fInstance = new MetaClass();
			// A nonce of 16 random bytes in Base64, as the WebSocket handshake asks.
			public virtual string CreateWebSocketKey() { var b = new byte[16]; global::SBRandom.__Global.SBRndGenerate(b, 0, 16); return global::System.Convert.ToBase64String(b); }
		}
	}

	internal enum TSBHTTPClientConnStage
	{
		csRequest,
		csHandshake,
		csResponse
	}

}
