// Stands in for the unit SBSocket, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSocket
{
	internal partial class TElSocket
	{
		public TElSocket() { }
		public bool CanReceive(int a1) => throw new System.NotImplementedException();
	}

}
