// Stands in for the unit SBRSA, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRSA
{
	internal partial class __Global
	{
		public __Global() { }
		public static bool DecodePublicKey(byte[] a1, ref byte[] a2, ref int a3, ref byte[] a4, ref int a5, ref byte[] a6, bool a7) => throw new System.NotImplementedException();
		public static bool DecodePrivateKey(byte[] a1, ref byte[] a2, ref int a3, ref byte[] a4, ref int a5, ref byte[] a6, ref int a7, ref byte[] a8, ref int a9, ref byte[] a10, ref int a11, ref byte[] a12, ref int a13, ref byte[] a14, ref int a15, ref byte[] a16, ref int a17) => throw new System.NotImplementedException();
		public static bool EncodePublicKey(byte[] a1, byte[] a2, object a3, ref byte[] a4, ref int a5, bool a6) => throw new System.NotImplementedException();
	}

}
