// Stands in for the unit SBStrUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBStrUtils
{
	internal partial class __Global
	{
	}

}
