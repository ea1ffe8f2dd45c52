// Stands in for the unit SBRandom, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRandom
{
	internal partial class __Global
	{
		public static void SBRndSeed(byte[] a1) => throw new System.NotImplementedException();
		public static int SBRndGenerate(object a1) => throw new System.NotImplementedException();
		public static void SBRndGenerate(byte[] a1, int a2, int a3) => throw new System.NotImplementedException();
		public static void SBRndGenerate(ref byte[] a1, int a2) => throw new System.NotImplementedException();
	}

}
