// Stands in for the unit SBRandom, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRandom
{
	internal partial class __Global
	{
		public static void SBRndSeed(object a1) => throw new System.NotImplementedException();
		public static void SBRndGenerate(object a1, int a2, int a3) => throw new System.NotImplementedException();
		public static int SBRndGenerate(int a1) => throw new System.NotImplementedException();
		public static void SBRndGenerate(ref byte[] a1, int a2) => throw new System.NotImplementedException();
	}

}
