// Stands in for the unit SBMath, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMath
{
	internal partial class __Global
	{
		public __Global() { }
	}

}
