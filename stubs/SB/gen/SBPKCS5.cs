// Stands in for the unit SBPKCS5, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS5
{
	internal partial class TElPKCS5PBE
	{
		public TElPKCS5PBE() { }
		public TElPKCS5PBE(int a1, int a2, bool a3) { }
		public int PseudoRandomFunction;
		public byte[] Salt;
		public int IterationCount;
		public byte[] DeriveKey(byte[] a1, int a2) => throw new System.NotImplementedException();
	}

}
