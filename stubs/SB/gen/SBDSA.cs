// Stands in for the unit SBDSA, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDSA
{
	internal partial class __Global
	{
		public __Global() { }
		public static void EncodeSignature(byte[] a1, byte[] a2, ref byte[] a3, ref int a4) => throw new System.NotImplementedException();
		public static bool DecodeSignature(byte[] a1, ref byte[] a2, ref int a3, ref byte[] a4, ref int a5) => throw new System.NotImplementedException();
		public static bool DecodePrivateKey(byte[] a1, byte[] a2, ref int a3, ref byte[] a4, ref int a5, ref byte[] a6, ref int a7, ref byte[] a8, ref int a9, ref byte[] a10, ref int a11) => throw new System.NotImplementedException();
	}

}
