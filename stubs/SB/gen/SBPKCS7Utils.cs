// Stands in for the unit SBPKCS7Utils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS7Utils
{
	internal partial class __Global
	{
		public __Global() { }
		public static int ProcessAlgorithmIdentifier(object a1, ref byte[] a2, ref byte[] a3, bool a4) => throw new System.NotImplementedException();
	}

}
