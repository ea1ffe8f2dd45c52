// Stands in for the unit SBDCDef, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDCDef
{
	internal partial class __Global
	{
		public __Global() { }
		public static object DefaultDCRequestFactory() => throw new System.NotImplementedException();
	}

}
