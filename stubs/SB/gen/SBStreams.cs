// Stands in for the unit SBStreams, which the repo lacks: only what the SB*/cs* code calls.
namespace SBStreams
{
	internal partial class __Global
	{
		public __Global() { }
		/// <summary>
		/// Each helper here throws NotImplementedException instead of measuring, rewinding or
		/// reading the stream.
		/// </summary>
		public static int StreamSize(object a1) => throw new System.NotImplementedException();
		public static int StreamPosition(object a1) => throw new System.NotImplementedException();
		public static void StreamClear(global::System.IO.Stream a1) => throw new System.NotImplementedException();
		public static void StreamRewind(global::System.IO.Stream a1) => throw new System.NotImplementedException();
		public static void StreamRead(global::System.IO.Stream a1, ref byte[] a2, int a3, int a4) => throw new System.NotImplementedException();
	}

	internal partial class TElDataStream
	{
		public global::System.IO.Stream Stream;
		public bool FreeOnSent;
		public int Start;
		public TElDataStream(global::System.IO.Stream a1, bool a2) { Stream = a1; FreeOnSent = a2; }
		public TElDataStream(byte[] a1) : this(new global::System.IO.MemoryStream(a1), true) { }
	}

}
