/*
 * Runs a WebSocket framing layer over an SSL control. Bytes from the control's OnData event are
 * appended to FBuffer and cut into frames by AnalyzeBuffer. Each frame is decoded through the
 * extension list and dispatched by opcode to text, binary, close, ping and pong handlers, which
 * raise the public events. Outgoing data is split into FrameLength-sized frames, encoded by the
 * extensions and written by the subclass's IntDoSend under the FCS write lock. Peer header strings
 * set Active flags and priorities on the registered sub-protocols and extensions. FClosing and
 * FCloseDesc carry the state of a close that was started locally.
 */
using System; 
using System.IO; 
using SBUtils;
using SBStringList;
using SBSharedResource;
using SBSSLCommon;


namespace SBWebSocketCommon {
/// <summary>
/// Subclasses supply IntDoSend and IntCloseControl and set Mode. Frames are masked only when Mode
/// is 0.
/// </summary>
internal abstract class TElWebSocketBase : TSBDisposableBase 
{
	protected TElSSLClass 			FControl;
	protected TElSharedResource 	FCS;
	/// <summary>
	/// Set by Close after its close frame is sent. It makes SendMsg refuse further sends and tells
	/// ProcessClose that the peer's close frame is a reply.
	/// </summary>
	protected bool 					FClosing;
	protected ushort 				FCloseDesc;
    protected object				FParentObject;
	protected String 				FPeerSubProtocolsStr;
	protected String 				FPeerExtensionsStr;
	protected int 					FMode;
	/// <summary>
	/// Maximum payload bytes per outgoing frame. SendData reads the stream in chunks of this size.
	/// </summary>
	protected int 					FFrameLength;
	protected TElWebSocketSubProtocol FSubProtocol;
	protected TElWebSocketSubProtocols FSubProtocols;
	protected TElWebSocketExtensions FExtensions;
	/// <summary>
	/// Received bytes that do not yet form a complete frame are kept here between OnData calls.
	/// </summary>
	protected byte[] 				FBuffer;
	/// <summary>
	/// Set by a non-final text or binary frame so that later continuation frames are routed to the
	/// same event.
	/// </summary>
	protected TSBMsgType 			FCurrentMsgType;
	protected TSBWSBeforeMsgSendEvent FOnBeforeMsgSend;
	protected TSBWSMsgReceivedEvent FOnMsgReceived;
	protected TSBWSBinaryDataEvent 	FOnBinaryData;
	protected TSBWSTextDataEvent 	FOnTextData;
	protected TSBWSPongEvent 		FOnPong;
	protected TSBWSCloseConnectionEvent FOnCloseConnection;
	/// <summary>
	/// Keeps partial UTF-8 state between DoTextData calls. A call with Last set flushes it, so the
	/// next text message starts clean.
	/// </summary>
	private System.Text.Decoder FTextDecoder = System.Text.Encoding.UTF8.GetDecoder();

	protected abstract void IntDoSend(byte[] Buffer);
	protected abstract void IntCloseControl(bool Silent);

	protected bool GetActive()
	{

			// Without a control the connection counts as inactive, and SendMsg then throws.
			if (FControl != null)
				return FControl.Active;
			else
				return false;

	}
	
	protected void DoBeforeMsgSend(TElWebSocketMessage Msg)
	{

			if (FOnBeforeMsgSend != null)
				FOnBeforeMsgSend(this, Msg);

	}
	
	/// <summary>
	/// OnMessageReceived fires first, then the first active sub-protocol's own handler, for every
	/// frame, before opcode dispatch.
	/// </summary>
	protected void DoMsgReceived(TElWebSocketMessage Msg)
	{
			TElWebSocketSubProtocol Prot;

			if (FOnMsgReceived != null)
				FOnMsgReceived(this, Msg);
			Prot = GetSubProtocol();
			if (Prot != null)
				Prot.DoMsgReceived(Msg);

	}
	
	protected void DoBinaryData(byte[] Buffer, bool Last)
	{

			if (FOnBinaryData != null)
				FOnBinaryData(this, Buffer, Last);

	}
	
	protected void DoTextData(byte[] Buffer, bool Last)
	{
			String Str;

			if (FOnTextData != null)
			{
				// Fragments go through one stateful decoder, so a multi-byte UTF-8 character
				// split across fragments is completed by the next fragment.
				byte[] Data = (Buffer != null ? Buffer : new byte[0]);
				// Passing Last as the flush flag means a final fragment emits any buffered partial
				// character rather than holding it back.
				char[] Chars = new char[FTextDecoder.GetCharCount(Data, 0, Data.Length, Last)];
				FTextDecoder.GetChars(Data, 0, Data.Length, Chars, 0, Last);
				Str = new String(Chars);
				FOnTextData(this, Str, Last);
			}

	}
	
	protected void DoCloseConnection(bool Remote, int CloseDescription)
	{

			if (FOnCloseConnection != null)
				FOnCloseConnection(this, Remote, CloseDescription);

	}
	
	/// <summary>
	/// Hook called when a peer header names an option that is not registered. It does nothing here.
	/// </summary>
	protected virtual void OptionNotFound() { }
	
	protected void IntDoData(Object Sender, byte[] Buffer)
	{
			int l;

            // Appends the new bytes after any leftover partial frame. For example, 3 leftover
            // bytes plus 5 new ones give an 8-byte buffer with the new bytes at offset 3.
            l = (FBuffer != null ? FBuffer.Length : 0);
            SBUtils.__Global.SetLength(ref FBuffer, l + (Buffer != null ? Buffer.Length : 0));
            SBUtils.__Global.SBMove(Buffer, 0, FBuffer, l, (Buffer != null ? Buffer.Length : 0));
            AnalyzeBuffer();

	}
	
	protected TElWebSocketMessage CreateSimpleMsg(int OpCode)
	{
			TElWebSocketMessage Msg;

			Msg = new TElWebSocketMessage();
			Msg.IsFinal = true;
			Msg.OpCode = (byte)OpCode;
			// Outgoing frames carry a mask only in Mode 0.
			Msg.Mask = (FMode == 0);
			return Msg;

	}
	
	protected TElWebSocketMessage CreateCloseMsg(int CloseDescription)
	{
			byte[] Buffer;
			TElWebSocketMessage Msg;

			Buffer = null;
			// -1 means a close frame with an empty payload. Any other value becomes a two-byte
			// payload written by SwapUInt16, which ProcessClose reads back the same way.
			if (CloseDescription != -1)
			{
				SBUtils.__Global.SetLength(ref Buffer, 2);
				SBUtils.__Global.SwapUInt16((ushort)CloseDescription, ref Buffer);
			}
			else
				SBUtils.__Global.SetLength(ref Buffer, 0);
			Msg = new TElWebSocketMessage();
			Msg.IsFinal = true;
			Msg.OpCode = 8;
			Msg.Mask = (FMode == 0);
			Msg.PayloadData = Buffer;
			return Msg;

	}
	
	protected void Pong(TElWebSocketMessage Msg)
	{
			TElWebSocketMessage Pong;

			Pong = CreateSimpleMsg(10);
			// The pong gets its own copy of the ping payload, separate from the incoming message
			// that ProcessMsg frees afterwards.
			Pong.PayloadData = SBStrUtils.__Global.SBCopy(Msg.PayloadData);
			SendMsg(Pong);

	}
	
	/// <summary>
	/// Takes ownership of Msg: it is freed in every case, even when the send fails, so callers must
	/// not touch it afterwards.
	/// </summary>
	protected void SendMsg(TElWebSocketMessage Msg)
	{
			byte[] Buffer;
			TElWebSocketMessage NewMsg;
			int Len;

			if (!Active)
				throw new EElWebSocketException("Connection is already closed");
			if (FClosing)
				throw new EElWebSocketException("The connection is being closed");
			Buffer = null;
			NewMsg = null;
			// The write lock serializes frames from concurrent senders, so their bytes do not
			// interleave on the control.
			FCS.WaitToWrite();
			try
			{
				DoBeforeMsgSend(Msg);
				NewMsg = FExtensions.Encode(Msg);
				Len = 0;
				SBUtils.__Global.SetLength(ref Buffer, 0);
				// The first SaveToBuffer runs with an empty buffer only to learn the required
				// length in Len. The second writes the frame into a buffer of exactly that size.
				NewMsg.SaveToBuffer(ref Buffer, ref Len);
				SBUtils.__Global.SetLength(ref Buffer, Len);
				NewMsg.SaveToBuffer(ref Buffer, ref Len);
				IntDoSend(Buffer);
			}
			finally
			{
				object tmpObj = Msg;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				Msg = (TElWebSocketMessage)tmpObj;
				tmpObj = NewMsg;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				NewMsg = (TElWebSocketMessage)tmpObj;
				SBUtils.__Global.ReleaseArray(ref Buffer);
				FCS.Done();
			}

	}
	
	protected virtual void ProcessMsg(TElWebSocketMessage Msg)
	{
			TElWebSocketMessage Prom;

			// The decoded message is a separate object and is freed here. The raw Msg is freed by
			// AnalyzeBuffer.
			Prom = FExtensions.Decode(Msg);
			DoMsgReceived(Prom);
			try
			{
				// Opcodes other than the six handled here are ignored after the received-message
				// events have fired.
				switch (Prom.OpCode)
				{
					case 0:
						ProcessContinuation(Prom);
						break;
					case 1:
						ProcessText(Prom);
						break;
					case 2:
						ProcessBinary(Prom);
						break;
					case 8:
						ProcessClose(Prom);
						break;
					case 9:
						ProcessPing(Prom);
						break;
					case 10:
						ProcessPong(Prom);
						break;
				}
			}
			finally
			{
				object tmpObj = Prom;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				Prom = (TElWebSocketMessage)tmpObj;
			}

	}
	
	protected void AnalyzeBuffer()
	{
			int len;
			TElWebSocketMessage Msg;
			bool Continue;

			len = 0;
			// Parses frames from offset len while LoadFromBuffer reports a complete one. For
			// example, a 10-byte buffer holding a 6-byte frame and 4 bytes of the next frame
			// processes one frame, stops with len 6, and keeps the 4 bytes.
			do
			{
				Msg = new TElWebSocketMessage();
				try
				{
					Continue = Msg.LoadFromBuffer(FBuffer, len, (FBuffer != null ? FBuffer.Length : 0) - len);
					if (Continue)
					{
						ProcessMsg(Msg);
						len += Msg.FullSize;
					}
				}
				finally
				{
					object tmpObj = Msg;
					SBUtils.__Global.FreeAndNil(ref tmpObj);
					Msg = (TElWebSocketMessage)tmpObj;
				}
			} while (!(!Continue));
			FBuffer = SBStrUtils.__Global.SBCopy(FBuffer, len, (FBuffer != null ? FBuffer.Length : 0) - len);

	}
	
	/// <summary>
	/// A continuation with no message type in progress has its payload dropped. A final
	/// continuation always resets the type.
	/// </summary>
	protected void ProcessContinuation(TElWebSocketMessage Msg)
	{

			if (FCurrentMsgType == TSBMsgType.wmtBinary)
				DoBinaryData(Msg.PayloadData, Msg.IsFinal);
			else
				if (FCurrentMsgType == TSBMsgType.wmtText)
					DoTextData(Msg.PayloadData, Msg.IsFinal);
			if (Msg.IsFinal)
				FCurrentMsgType = TSBMsgType.wmtNone;

	}
	
	protected void ProcessText(TElWebSocketMessage Msg)
	{

			// A final text frame is a complete message, so no continuation state is recorded.
			if (!Msg.IsFinal)
				FCurrentMsgType = TSBMsgType.wmtText;
			DoTextData(Msg.PayloadData, Msg.IsFinal);

	}
	
	protected void ProcessBinary(TElWebSocketMessage Msg)
	{

			if (!Msg.IsFinal)
				FCurrentMsgType = TSBMsgType.wmtBinary;
			DoBinaryData(Msg.PayloadData, Msg.IsFinal);

	}
	
	protected void ProcessClose(TElWebSocketMessage Msg)
	{
			byte[] Buff = null;
			ushort Desc;

			// A fragmented control frame has already triggered a protocol-error close in
			// CheckControl, so nothing more happens here.
			if (!CheckControl(Msg))
				return;
			// Not closing means the peer started the close: the code sends close code 1000 in
			// reply, shuts the control, and reports Remote true with the peer's code. The code is
			// 1005 when the payload is shorter than two bytes.
			if (!FClosing)
			{
				Desc = 1005;
				if (Msg.PayloadLen >= 2)
				{
					SBUtils.__Global.SetLength(ref Buff, 2);
					Buff[0] = Msg.PayloadData[0];
					Buff[1] = Msg.PayloadData[1];
					Desc = SBUtils.__Global.SwapUInt16(Buff, 0);
                    SBUtils.__Global.ReleaseArray(ref Buff);
				}
				SendMsg(CreateCloseMsg(1000));
				IntCloseControl(false);
				DoCloseConnection(true, Desc);
			}
			else
			{
				// This is the reply to a close started by Close, so the locally chosen code is
				// reported with Remote false.
				IntCloseControl(false);
				DoCloseConnection(false, FCloseDesc);
			}

	}
	
	protected void ProcessPing(TElWebSocketMessage Msg)
	{

			if (CheckControl(Msg))
				Pong(Msg);

	}
	
	protected void ProcessPong(TElWebSocketMessage Msg)
	{

			if (!CheckControl(Msg))
				return;
			if (FOnPong != null)
				FOnPong(this);

	}
	
	protected bool CheckControl(TElWebSocketMessage Msg)
	{
			bool Result;

            // Control frames must not be fragmented. A fragmented one causes a close with code
            // 1002, and the frame is rejected.
            Result = !Msg.Fragmented;
			if (!Result)
				Close(false, 1002);
			return Result;

	}
	
	protected TElWebSocketSubProtocol GetSubProtocol()
	{
			int i;
			TElWebSocketSubProtocol Prot;
			// Picks the first active sub-protocol in list order, which is priority order after
			// SetPeerSubProtocolsStr sorts it. Once found, the result is cached and later calls
			// return it without rescanning.
			if (FSubProtocol == null)
			{
				// Pascal-style for loop: Last is made exclusive, and an empty list skips the body.
				int Last = FSubProtocols.Count - 1;
				i = 0;
				if (i <= Last)
				{
					Last++;
					do
					{
						Prot = FSubProtocols[i];
						if (Prot.Active)
						{
							FSubProtocol = Prot;
							break;
						}
						i++;
					}
					while (!(i == Last));
				}
			}
			return FSubProtocol;

	}
	
	protected String GetProtocolStr()
	{
            TElWebSocketSubProtocol Prot = GetSubProtocol();
			if (Prot != null)
				return Prot.Name;
			return "";

	}
	
	protected String GetExtensionsStr()
	{

			return FExtensions.Name;

	}
	
	protected String GetPeerExtensionsStr()
	{

			return FPeerExtensionsStr;

	}
	
	protected void SetPeerExtensionsStr(String S)
	{
			int Priority;
			int p;
			TElStringTokenizer SL;
			string Item=null;
			TElWebSocketExtension Ext;
			String ParamStr;
			String ExtName;

			// Clears every Active flag first, so only extensions named in S end up active. A null
			// or empty S therefore leaves none active.
			DisableExtensions();
			Priority = 1;
			FPeerExtensionsStr = S;
			if (S == null || (S).Length == 0)
				return;
			SL = new TElStringTokenizer();
			try
			{
				SL.SourceString = S;
				SL.Delimiters = ",";
				SL.TrimSpaces = true;
				SL.ReturnEmptyTokens = false;
				while (true)
				{
                    if (!SL.GetNext(ref Item))
                        break;
					// An item such as "name; params" splits at the first semicolon. When p is 0,
					// the whole item, semicolon included, is used as the name.
					p = SBStrUtils.__Global.StringIndexOf(Item, ';');
					if (p > 0)
					{
						ExtName = SBStrUtils.__Global.StringSubstring(Item, 0, p - 0);
						ParamStr = SBStrUtils.__Global.StringTrim(SBStrUtils.__Global.StringSubstring(Item, p + 1));
					}
					else
					{
						ExtName = Item;
						ParamStr = "";
					}
					// Lookup is case-insensitive. Only matched names consume a priority number, so
					// for "a; x=1, zz, b" with zz unknown, a gets 1 with ParamStr "x=1" and b gets
					// 2. A repeated name takes the later priority and parameters.
					Ext = ExtensionByName(ExtName);
					if (Ext != null)
					{
						Ext.Active = true;
						Ext.Priority = Priority;
						Ext.ParamStr = ParamStr;
						Priority++;
					}
					else
						OptionNotFound();
				}
			}
			finally
			{
				object tmpObj = SL;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				SL = (TElStringTokenizer)tmpObj;
			}
			// Sorting is done after all priorities are assigned, so the list order follows the
			// peer's order.
			FExtensions.Sort();

	}
	
	protected String GetPeerSubProtocolsStr()
	{

			return FPeerSubProtocolsStr;

	}
	
	protected void SetPeerSubProtocolsStr(String S)
	{
			int Priority;
			int p;
			TElStringTokenizer SL;
			string Item=null;
			TElWebSocketSubProtocol Prot;
			String ParamStr;
			String ProtName;

			// Works like SetPeerExtensionsStr, but on the sub-protocol list.
			DisableSubProtocols();
			Priority = 1;
			FPeerSubProtocolsStr = S;
			if (S == null || (S).Length == 0)
				return;
			SL = new TElStringTokenizer();
			try
			{
				SL.SourceString = S;
				SL.Delimiters = ",";
				SL.TrimSpaces = true;
				SL.ReturnEmptyTokens = false;
				while (true)
				{
                    if (!SL.GetNext(ref Item))
                        break;
					p = SBStrUtils.__Global.StringIndexOf(Item, ';');
					if (p > 0)
					{
						ProtName = SBStrUtils.__Global.StringSubstring(Item, 0, p - 0);
						ParamStr = SBStrUtils.__Global.StringTrim(SBStrUtils.__Global.StringSubstring(Item, p + 1));
					}
					else
					{
						ProtName = Item;
						ParamStr = "";
					}
					Prot = SubProtocolByName(ProtName);
					if (Prot != null)
					{
						Prot.Active = true;
						Prot.Priority = Priority;
						Prot.ParamStr = ParamStr;
						Priority++;
					}
					else
						OptionNotFound();
				}
			}
			finally
			{
				object tmpObj = SL;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				SL = (TElStringTokenizer)tmpObj;
			}
			FSubProtocols.Sort();

	}
	
	protected TElWebSocketSubProtocol SubProtocolByName(String Name)
	{
			TElWebSocketSubProtocol Result;
			int i;
			TElWebSocketSubProtocol Prot;

			Result = null;
			int Last = FSubProtocols.Count - 1;
			i = 0;
			if (i <= Last)
			{
				Last++;
				do
				{
					Prot = FSubProtocols[i];
					// The third argument makes the comparison ignore case.
					if (String.Compare(Prot.Name, Name, true) == 0)
					{
						Result = Prot;
						return Result;
					}
					i++;
				}
				while (!(i == Last));
			}
			return Result;

	}
	
	protected TElWebSocketExtension ExtensionByName(String Name)
	{
			TElWebSocketExtension Result;
			int i;
			TElWebSocketExtension Ext;

			Result = null;
			int Last = FExtensions.Count - 1;
			i = 0;
			if (i <= Last)
			{
				Last++;
				do
				{
					Ext = FExtensions[i];
					if (String.Compare(Ext.Name, Name, true) == 0)
					{
						Result = Ext;
						return Result;
					}
					i++;
				}
				while (!(i == Last));
			}
			return Result;

	}
	
	protected void DisableSubProtocols()
	{
			int i;
			TElWebSocketSubProtocol Prot;
			int Last = FSubProtocols.Count - 1;
			i = 0;
			if (i <= Last)
			{
				Last++;
				do
				{
					Prot = FSubProtocols[i];
					Prot.Active = false;
					i++;
				}
				while (!(i == Last));
			}

	}
	
	protected void DisableExtensions()
	{
			int i;
			TElWebSocketExtension Ext;
			int Last = FExtensions.Count - 1;
			i = 0;
			if (i <= Last)
			{
				Last++;
				do
				{
					Ext = FExtensions[i];
					Ext.Active = false;
					i++;
				}
				while (!(i == Last));
			}

	}
	
	/// <summary>
	/// Both constructors set the same defaults, including a FrameLength of 1024. Only the second
	/// attaches a control.
	/// </summary>
	public TElWebSocketBase(): base()
	{

			FSubProtocols = new TElWebSocketSubProtocols();
			FSubProtocols.FOwner = this;
			FSubProtocol = null;
			FExtensions = new TElWebSocketExtensions();
			FFrameLength = 1024;
			FPeerSubProtocolsStr = "";
			FPeerExtensionsStr = "";
			FCurrentMsgType = TSBMsgType.wmtNone;
			SBUtils.__Global.SetLength(ref FBuffer,0);
			FClosing = false;
			FCloseDesc = 0;
            FCS = new TElSharedResource();
            FParentObject = null;

	}
	
	public TElWebSocketBase(TElSSLClass Control)
		 : base()
	{

			FSubProtocols = new TElWebSocketSubProtocols();
			FSubProtocols.FOwner = this;
			FSubProtocol = null;
			FExtensions = new TElWebSocketExtensions();
			FFrameLength = 1024;
			FPeerSubProtocolsStr = "";
			FPeerExtensionsStr = "";
			FCurrentMsgType = TSBMsgType.wmtNone;
			SBUtils.__Global.SetLength(ref FBuffer,0);
			FClosing = false;
			FCloseDesc = 0;
            FCS = new TElSharedResource();
			SetControl(Control);
            FParentObject = null;

	}
	
	/// <summary>
	/// The object assigned to ParentObject is owned by this instance and is freed here.
	/// </summary>
	public override void Destroy()
	{

			FCS.WaitToWrite();
			if (FParentObject != null)
			{
				object tmpObj = FParentObject;
                SBUtils.__Global.FreeAndNil(ref tmpObj);
                FParentObject = (Object)tmpObj;
			}
            SBUtils.__Global.ReleaseString(ref FPeerSubProtocolsStr);
            SBUtils.__Global.ReleaseString(ref FPeerExtensionsStr);
            SBUtils.__Global.ReleaseArray(ref FBuffer);
            object tmpObj0 = FSubProtocols;
            SBUtils.__Global.FreeAndNil(ref tmpObj0);
            FSubProtocols = (TElWebSocketSubProtocols)tmpObj0;
            object tmpObj1 = FExtensions;
            SBUtils.__Global.FreeAndNil(ref tmpObj1);
            FExtensions = (TElWebSocketExtensions)tmpObj1;
            object tmpObj2 = FCS;
            SBUtils.__Global.FreeAndNil(ref tmpObj2);
            FCS = (TElSharedResource)tmpObj2;
            base.Destroy();

	}
	
	public void SetControl(TElSSLClass Control)
	{

			// A null control is ignored, and any previous control is kept. Otherwise received data
			// is routed to IntDoData.
			if (Control != null)
			{
				FControl = Control;
				FControl.OnData += new TSBDataEvent(IntDoData);
			}

	}
	
	public static String CreateWebSocketAccept(String Key)
	{

			// Goes through the metaclass singleton, so a metaclass override can change how the
			// accept value is computed.
			return MetaClass.fInstance.CreateWebSocketAccept(Key);

	}
	
	public void Close(bool Silent)
	{

			Close(Silent, 1000);

	}
	
	public void Close(bool Silent, int CloseDescription)
	{

			// A silent close only shuts the control, with no close frame and no close event.
			if (Silent)
			{
				IntCloseControl(true);
				return;
			}
			SendMsg(CreateCloseMsg(CloseDescription));
			// FClosing is set only after the close frame has been sent, because SendMsg refuses to
			// send while FClosing is true.
			FClosing = true;
			FCloseDesc = (ushort)CloseDescription;

	}
    
	public void SendData(byte[] Buffer)
	{

			SendData(Buffer, 0, (Buffer != null ? Buffer.Length : 0));

	}
	
	public void SendData(byte[] Buffer, int StartIndex, int Count)
	{
			MemoryStream Strm;

			Strm = new MemoryStream();
			try
			{
				Strm.Write(Buffer, StartIndex, Count);
				Strm.Position = 0;
				SendData(Strm);
			}
			finally
			{
				object tmpObj = Strm;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				Strm = (MemoryStream)tmpObj;
			}

	}

    public void SendData(Stream Strm)
    {

        // Stream data is sent as binary frames.
        SendData(Strm, 2);

    }

    public void SendData(Stream Strm, int OpCode)
	{
			byte[] Buffer;
			int Count;
			int Read;
			TElWebSocketMessage Msg;

			Buffer = null;
			Count = 0;
			SBUtils.__Global.SetLength(ref Buffer, FFrameLength);
			try
			{
				// For example, 2500 bytes with FrameLength 1024 go out as frames of 1024, 1024 and
				// 452 bytes. Only the first carries the opcode, and only the last is final. An
				// empty stream sends no frame at all.
				do
				{
					Read = Strm.Read(Buffer, 0, (Buffer != null ? Buffer.Length : 0));
					if (Read > 0)
					{
						Msg = new TElWebSocketMessage();
						if (Count == 0)
							Msg.OpCode = (byte)OpCode;
						// Whether a frame is final depends on the stream supporting Position and
						// Length.
						Msg.IsFinal = (Strm.Position == Strm.Length);
						Msg.Mask = (FMode == 0);
						Msg.PayloadData = SBStrUtils.__Global.SBCopy(Buffer, 0, Read);
						SendMsg(Msg);
						Count++;
					}
				}
				while (!(Read > 0 ? !Active : true));
			}
			finally
			{
                SBUtils.__Global.ReleaseArray(ref Buffer);
			}

	}
	
	public void SendText(String Text)
	{
			MemoryStream Strm;
			byte[] Buffer=null;

			Strm = new MemoryStream();
			try
			{
				// Text goes out as UTF-8 through the stream path with opcode 1, so it is
				// fragmented the same way as binary data.
				Buffer = SBStrUtils.__Global.StrToUTF8(Text);
				Strm.Write(Buffer, 0, (Buffer != null ? Buffer.Length : 0));
				Strm.Position = 0;
				SendData(Strm, 1);
			}
			finally
			{
				object tmpObj = Strm;
				SBUtils.__Global.FreeAndNil(ref tmpObj);
				Strm = (MemoryStream)tmpObj;
				SBUtils.__Global.ReleaseArray(ref Buffer);
			}

	}
	
	public void Ping()
	{
			TElWebSocketMessage Msg;

			Msg = CreateSimpleMsg(9);
			SendMsg(Msg);

	}

    protected int Mode
    {
		get
		{
					return FMode;
		}
		set
		{
					FMode = value;
		}
	}
	
	public TElWebSocketSubProtocols SubProtocols
	{
		get
		{
					return FSubProtocols;
		}
	}
	
	public TElWebSocketSubProtocol SubProtocol
	{
		get
		{
					return GetSubProtocol();
				}
	}
	
	public TElWebSocketExtensions Extensions
	{
		get
		{
					return FExtensions;
		}
	}
	
	public object ParentObject
	{
		get
		{
					return FParentObject;
				}
		set
		{
					FParentObject = value;
				}
	}
	
	public bool Active
	{
		get
		{
					return GetActive();
				}
	}
	
	public String ProtocolStr
	{
		get
		{
					return GetProtocolStr();
				}
	}
	
	public String PeerSubProtocolStr
	{
		get
		{
					return GetPeerSubProtocolsStr();
				}
		set
		{
					SetPeerSubProtocolsStr(value);
				}
	}
	
	public String ExtensionsStr
	{
		get
		{
					return GetExtensionsStr();
				}
	}
	
	public String PeerExtensionsStr
	{
		get
		{
					return GetPeerExtensionsStr();
				}
		set
		{
					SetPeerExtensionsStr(value);
				}
	}
	
	public int FrameLength
	{
		get
		{
					return FFrameLength;
				}
		set
		{
					FFrameLength = value;
				}
	}

    public event TSBWSBeforeMsgSendEvent OnBeforeMessageSend
    {
		add
		{
					FOnBeforeMsgSend = (TSBWSBeforeMsgSendEvent)Delegate.Combine(FOnBeforeMsgSend, value) as TSBWSBeforeMsgSendEvent;
				}
		remove
		{
					FOnBeforeMsgSend = (TSBWSBeforeMsgSendEvent)Delegate.Remove(FOnBeforeMsgSend, value) as TSBWSBeforeMsgSendEvent;
				}
	}

    public event TSBWSMsgReceivedEvent OnMessageReceived
    {
		add
		{
					FOnMsgReceived = (TSBWSMsgReceivedEvent)Delegate.Combine(FOnMsgReceived, value) as TSBWSMsgReceivedEvent;
				}
		remove
		{
					FOnMsgReceived = (TSBWSMsgReceivedEvent)Delegate.Remove(FOnMsgReceived, value) as TSBWSMsgReceivedEvent;
				}
	}

    public event TSBWSBinaryDataEvent OnBinaryData
    {
		add
		{
					FOnBinaryData = (TSBWSBinaryDataEvent)Delegate.Combine(FOnBinaryData, value) as TSBWSBinaryDataEvent;
				}
		remove
		{
					FOnBinaryData = (TSBWSBinaryDataEvent)Delegate.Remove(FOnBinaryData, value) as TSBWSBinaryDataEvent;
				}
	}

    public event TSBWSTextDataEvent OnTextData
    {
		add
		{
					FOnTextData = (TSBWSTextDataEvent)Delegate.Combine(FOnTextData, value) as TSBWSTextDataEvent;
				}
		remove
		{
					FOnTextData = (TSBWSTextDataEvent)Delegate.Remove(FOnTextData, value) as TSBWSTextDataEvent;
				}
	}

    public event TSBWSPongEvent OnPong
    {
		add
		{
					FOnPong = (TSBWSPongEvent)Delegate.Combine(FOnPong, value) as TSBWSPongEvent;
				}
		remove
		{
					FOnPong = (TSBWSPongEvent)Delegate.Remove(FOnPong, value) as TSBWSPongEvent;
				}
	}

    public event TSBWSCloseConnectionEvent OnCloseConnection
    {
		add
		{
					FOnCloseConnection = (TSBWSCloseConnectionEvent)Delegate.Combine(FOnCloseConnection, value) as TSBWSCloseConnectionEvent;
				}
		remove
		{
					FOnCloseConnection = (TSBWSCloseConnectionEvent)Delegate.Remove(FOnCloseConnection, value) as TSBWSCloseConnectionEvent;
				}
	}

    public virtual MetaClass GetMetaClass()
    {
		return MetaClass.fInstance;
	}




    public class MetaClass
    {
		internal static readonly MetaClass fInstance;
		public MetaClass():  base()
		{
		}
        static MetaClass()
        {
			fInstance = new MetaClass();
		}
		public virtual Object @new()
		{
			throw new Exception("abstract method"); 

		}
		public virtual Object @new(TElSSLClass Control)
		{
			throw new Exception("abstract method"); 

		}
		
		/// <summary>
		/// Appends a fixed string to the key, hashes the UTF-8 bytes with the algorithm selected by
		/// the numeric id, and returns the digest in Base64.
		/// </summary>
		public virtual String CreateWebSocketAccept(String Key)
		{
			byte[] Buffer;
			String Result;
			byte[] hash;

			Buffer = SBStrUtils.__Global.StrToUTF8(Key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11");
            hash = SBHashFunction.TElHashFunction.Hash(28929, Buffer, 0, (Buffer != null ? Buffer.Length : 0));
            SBUtils.__Global.ReleaseArray(ref Buffer);
            Result = SBEncoding.__Global.Base64EncodeArray(hash, false);
            SBUtils.__Global.ReleaseArray(ref hash);
			return Result;

		}
		public static MetaClass Instance
		{
			get
			{
			    return fInstance;
			}
		}
		public virtual System.Type ActualType
		{
			get
			{
			    return typeof(TElWebSocketBase);
			}
		}
	}
}

/// <summary>
/// A sub-protocol that can have its own received-message handler. The owning socket invokes it
/// through DoMsgReceived when this is the active sub-protocol.
/// </summary>
internal class TElWebSocketSubProtocol : TElWebSocketOption
{
	protected internal TElWebSocketBase FOwner;
	protected internal TSBWSMsgReceivedEvent FOnMsgReceived;
	
	protected internal void DoMsgReceived(TElWebSocketMessage Msg)
	{

			if (FOnMsgReceived != null)
				FOnMsgReceived(this, Msg);

	}
	
	/// <summary>
	/// The copy gets the option settings through Assign and keeps the same owner, but the event
	/// handlers are not carried over.
	/// </summary>
	public virtual TElWebSocketSubProtocol Clone()
	{
			TElWebSocketSubProtocol Result;

			Result = new TElWebSocketSubProtocol();
			Result.Assign(this);
			Result.FOwner = this.FOwner;
			return Result;

	}
	
	public TElWebSocketBase Owner
	{
		get
		{
					return FOwner;
				}
	}

    public event TSBWSMsgReceivedEvent OnMessageReceived
    {
		add
		{
					FOnMsgReceived = (TSBWSMsgReceivedEvent)Delegate.Combine(FOnMsgReceived, value) as TSBWSMsgReceivedEvent;
				}
		remove
		{
					FOnMsgReceived = (TSBWSMsgReceivedEvent)Delegate.Remove(FOnMsgReceived, value) as TSBWSMsgReceivedEvent;
				}
	}
	
	public TElWebSocketSubProtocol():  base()
	{
	}
	
	public TElWebSocketSubProtocol(int APriority)
		 : base(APriority)
	{
	}
}
}
