// Stands in for the unit SBZUncompressUnit, which the repo lacks: only what the SB*/cs* code calls.
namespace SBZUncompressUnit
{
	internal partial class __Global
	{
		public __Global() { }
		public static void inflateEnd(ref global::SBZCommonUnit.TZStreamRec a1) => throw new System.NotImplementedException();
		public static void inflateInit2_(ref global::SBZCommonUnit.TZStreamRec a1, int a2, object a3) => throw new System.NotImplementedException();
		public static int inflate(ref global::SBZCommonUnit.TZStreamRec a1, int a2) => throw new System.NotImplementedException();
	}

}
