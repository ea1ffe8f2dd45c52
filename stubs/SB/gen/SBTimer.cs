// Stands in for the unit SBTimer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTimer
{
	internal partial class TElTimer
	{
		public TElTimer() { }
		public bool Enabled;
		public object OnTimer;
		public int Interval;
	}

}
