// Stands in for the unit SBChSCJK, which the repo lacks: only what the SB*/cs* code calls.
namespace SBChSCJK
{
	internal partial class __Global
	{
		public static void RegisterCharset(global::SBChSConvBase.TPlCharset.MetaClass a1) => global::SBChSConvBase.__Global.RegisterCharset(a1);
	}

}
