// Stands in for the unit SBSharedResource, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSharedResource
{
	internal partial class TElSharedResource
	{
		public TElSharedResource() { }
		/// <summary>
		/// These lock calls throw NotImplementedException here instead of blocking or releasing.
		/// </summary>
		public void WaitToWrite() => throw new System.NotImplementedException();
		public void Done() => throw new System.NotImplementedException();
		public void WaitToRead() => throw new System.NotImplementedException();
	}

	internal enum TSBMsgType
	{
		wmtBinary,
		wmtText,
		wmtNone
	}

	internal delegate void TSBWSBeforeMsgSendEvent(global::SBWebSocketCommon.TElWebSocketBase a0, global::SBWebSocketCommon.TElWebSocketMessage a1);

	internal delegate void TSBWSBinaryDataEvent(global::SBWebSocketCommon.TElWebSocketBase a0, byte[] a1, bool a2);

	internal delegate void TSBWSCloseConnectionEvent(global::SBWebSocketCommon.TElWebSocketBase a0, bool a1, int a2);

	internal delegate void TSBWSMsgReceivedEvent(object Sender, global::SBWebSocketCommon.TElWebSocketMessage a1);

	internal delegate void TSBWSPongEvent(object Sender);

	internal delegate void TSBWSTextDataEvent(global::SBWebSocketCommon.TElWebSocketBase a0, string a1, bool a2);

}
