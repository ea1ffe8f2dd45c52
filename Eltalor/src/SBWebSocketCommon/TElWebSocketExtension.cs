/*
 * A WebSocket extension base whose Encode and Decode hand back an unchanged copy of the message,
 * and whose Clone copies active flag, priority and parameter string through Assign.
 */
namespace SBWebSocketCommon
{
	internal class TElWebSocketExtension : TElWebSocketOption
	{
		public virtual TElWebSocketExtension Clone()
		{
			TElWebSocketExtension Result = new TElWebSocketExtension();
			Result.Assign(this);
			return Result;
		}
		
		public virtual TElWebSocketMessage Encode(TElWebSocketMessage Msg)
		{
			return Msg.Clone();
		}
		
		public virtual TElWebSocketMessage Decode(TElWebSocketMessage Msg)
		{
			return Msg.Clone();
		}
		
		public TElWebSocketExtension() 
		{
		}
		
		public TElWebSocketExtension(int APriority) : base(APriority)
		{
		}
	}
}
