// Stands in for the unit SBDC, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDC
{
	internal partial class TElDCAsyncState
	{
		public TElDCAsyncState() { }
		public global::SBDC.TElDCBaseMessage FindMessageByType(global::SBDC.TElDCOperationResponseMessage.MetaClass a1) => throw new System.NotImplementedException();
	}

	internal partial class TElDCBaseMessage
	{
		public TElDCBaseMessage() { }
	}

	internal partial class TElDCOperationResponseMessage : TElDCBaseMessage
	{
		public TElDCOperationResponseMessage() { }
		public byte[] OperationResult;
		internal partial class MetaClass
		{
			public MetaClass() { }
			public static readonly MetaClass Instance = new MetaClass();
		}

	}

}
