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
		public TElPGPStreamIO() { }
		public TElPGPStreamIO(global::System.IO.Stream a1) { }
		public object Write;
		public object Read;
	}

}
