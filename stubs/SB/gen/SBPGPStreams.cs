// Stands in for the unit SBPGPStreams, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPStreams
{
	internal partial class TElPGPStream
	{
		public TElPGPStream() { }
		internal partial class MetaClass
		{
			public MetaClass() { }
		}

	}

	internal partial class TElPGPStreamIO
	{
		readonly global::System.IO.Stream FStream;
		public TElPGPStreamIO(global::System.IO.Stream a1) { FStream = a1; }
		public void Write(object Sender, object Param, byte[] Buffer, int Offset, int Count) => FStream.Write(Buffer, Offset, Count);
		public void Read(object Sender, object Param, ref byte[] Buffer, int MaxSize, ref int Read, ref bool Cancel) => Read = FStream.Read(Buffer, 0, global::System.Math.Min(MaxSize, Buffer.Length));
	}

}
