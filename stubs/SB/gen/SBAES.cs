// Stands in for the unit SBAES, which the repo lacks: only what the SB*/cs* code calls.
namespace SBAES
{
	internal partial class TElBits
	{
		public TElBits() { }
		public bool this[int i] { get => throw new System.NotImplementedException(); set { } }
		public int Size;
	}

	internal delegate void TSBErrorEvent(object Sender);

	internal delegate void TSBReceiveEvent(object Sender);

	internal delegate void TSBSendEvent(object Sender);

}
