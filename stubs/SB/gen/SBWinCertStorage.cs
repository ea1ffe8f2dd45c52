// Stands in for the unit SBWinCertStorage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWinCertStorage
{
	internal partial class __Global
	{
		public static object CBF;
		public static object CBFPhysical;
	}

}
