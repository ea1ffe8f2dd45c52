// Stands in for the unit SBChSCJK, which the repo lacks: only what the SB*/cs* code calls.
namespace SBChSCJK
{
	internal partial class __Global
	{
		public static void RegisterCharset(object a1) => throw new System.NotImplementedException();
	}

}
