// Stands in for the unit SBTypes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTypes
{
	internal partial class TMessageDigest160
	{
		public TMessageDigest160() { }
	}

}
