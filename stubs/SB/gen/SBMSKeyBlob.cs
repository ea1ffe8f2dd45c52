// Stands in for the unit SBMSKeyBlob, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMSKeyBlob
{
	internal partial class __Global
	{
		public __Global() { }
		/// <summary>
		/// Each blob reader and writer here throws NotImplementedException rather than returning a
		/// result.
		/// </summary>
		public static int ParseMSKeyBlob(byte[] a1, ref byte[] a2, ref int a3, out int a4) => throw new System.NotImplementedException();
		public static bool WriteMSKeyBlobEx(byte[] a1, ref byte[] a2, ref int a3, object a4) => throw new System.NotImplementedException();
		public static bool WriteMSDSSPublicKeyBlob(byte[] a1, byte[] a2, byte[] a3, byte[] a4, ref byte[] a5, int a6, ref int a7) => throw new System.NotImplementedException();
		public static bool WriteMSKeyBlob(byte[] a1, ref byte[] a2, ref int a3, int a4) => throw new System.NotImplementedException();
		public static bool WriteMSPublicKeyBlob(byte[] a1, int a2, int a3, ref byte[] a4, int a5, ref int a6, int a7) => throw new System.NotImplementedException();
	}

}
