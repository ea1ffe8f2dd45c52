// Stands in for the unit SBCryptoProvUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCryptoProvUtils
{
	internal partial class __Global
	{
		public static byte[] GetBufferFromInteger(object a1) => throw new System.NotImplementedException();
		public static void ExtractSymmetricCipherParams(byte[] a1, byte[] a2, ref int a3, ref byte[] a4) => throw new System.NotImplementedException();
		public static byte[] GetBufferFromBool(bool a1) => throw new System.NotImplementedException();
	}

}
