// Stands in for the unit SBEncoding, which the repo lacks: only what the SB*/cs* code calls.
namespace SBEncoding
{
	internal partial class __Global
	{
		/// <summary>
		/// Each encoding and decoding call here throws NotImplementedException instead of returning
		/// a result.
		/// </summary>
		public __Global() { }
		public static string Base64EncodeString(string a1, bool a2) => throw new System.NotImplementedException();
		public static string Base64EncodeArray(byte[] a1, bool a2) => throw new System.NotImplementedException();
		public static string URLEncode(string a1) => throw new System.NotImplementedException();
		public static string URLEncode(string a1, string a2) => throw new System.NotImplementedException();
		public static byte[] Base64DecodeArray(string a1) => throw new System.NotImplementedException();
		public static bool Base64Encode(byte[] a1, ref byte[] a2, ref int a3, bool a4) => throw new System.NotImplementedException();
		public static int Base64Decode(byte[] a1, ref byte[] a2, ref int a3) => throw new System.NotImplementedException();
	}

}
