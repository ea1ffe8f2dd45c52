// Stands in for the unit SBTimer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTimer
{
	internal partial class TElTimer
	{
		public TElTimer() { }
		public bool Enabled;
		public global::SBConstants.TNotifyEvent OnTimer;
		public int Interval;
	}

}
