// Stands in for the unit SBCRC, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCRC
{
	internal partial class __Global
	{
		public __Global() { }
		public static uint CRC32(byte[] a1, int a2, int a3, uint a4) => throw new System.NotImplementedException();
	}

}
