// Stands in for the unit SBDCSec, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDCSec
{
	internal partial class TElDCParameters
	{
		public TElDCParameters() { }
	}

}
