// Stands in for the unit SBSHA, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSHA
{
	internal partial class __Global
	{
		public __Global() { }
		public static object HashSHA1(byte[] a1) => throw new System.NotImplementedException();
	}

}
