// Stands in for the unit SBRandom, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRandom
{
	internal partial class __Global
	{
		static readonly global::System.Security.Cryptography.RandomNumberGenerator Rng = global::System.Security.Cryptography.RandomNumberGenerator.Create();
		public static void SBRndSeed(byte[] a1) { }
		public static uint SBRndGenerate(uint a1) { var b = new byte[4]; Rng.GetBytes(b); var v = global::System.BitConverter.ToUInt32(b, 0); return a1 == 0 ? v : v % a1; }
		public static void SBRndGenerate(byte[] a1, int a2, int a3) { var b = new byte[a3]; Rng.GetBytes(b); global::System.Array.Copy(b, 0, a1, a2, a3); }
		public static void SBRndGenerate(ref byte[] a1, int a2) { a1 = new byte[a2]; Rng.GetBytes(a1); }
	}

}
