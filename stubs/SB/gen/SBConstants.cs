// Stands in for the unit SBConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBConstants
{
	partial class __Global
	{
		/// <summary>
		/// Each routine here throws NotImplementedException, whereas the library's map between
		/// algorithm constants and OIDs.
		/// </summary>
		public static int GetAlgorithmByOID(byte[] a1, bool a2) => throw new System.NotImplementedException();
		/// <summary>
		/// These OID fields are never assigned and so stay null, while the library's hold the
		/// encoded OIDs as byte arrays.
		/// </summary>
		public static object SB_OID_SHA1;
		public static object SB_OID_MD2;
		public static object SB_OID_MD4;
		public static object SB_OID_MD5;
		public static object SB_OID_SHA224;
		public static object SB_OID_SHA256;
		public static object SB_OID_SHA384;
		public static object SB_OID_SHA512;
		public static object SB_OID_SHA3_224;
		public static object SB_OID_SHA3_256;
		public static object SB_OID_SHA3_384;
		public static object SB_OID_SHA3_512;
		public static object SB_OID_SHAKE_128;
		public static object SB_OID_SHAKE_256;
		public static object SB_OID_SHAKE_128_LEN;
		public static object SB_OID_SHAKE_256_LEN;
		public static object SB_OID_BLAKE2S_128;
		public static object SB_OID_BLAKE2S_160;
		public static object SB_OID_BLAKE2S_224;
		public static object SB_OID_BLAKE2S_256;
		public static object SB_OID_BLAKE2B_160;
		public static object SB_OID_BLAKE2B_256;
		public static object SB_OID_BLAKE2B_384;
		public static object SB_OID_BLAKE2B_512;
		public static object SB_OID_RIPEMD160;
		public static object SB_OID_GOST_R3411_1994;
		public static object SB_OID_WHIRLPOOL;
		public static object SB_OID_POLY1305_ELDOS;
		/// <summary>
		/// Null here; the library's holds the line-break bytes.
		/// </summary>
		public static byte[] CRLFByteArray;
		public static byte[] CRLFCRLFByteArray;
		public static bool IsHashAlgorithm(int a1) => throw new System.NotImplementedException();
		public static int GetHashAlgorithmBySigAlgorithm(int a1) => throw new System.NotImplementedException();
		public static int NormalizeAlgorithmConstant(int a1) => throw new System.NotImplementedException();
		public static bool IsSymmetricKeyAlgorithm(int a1) => throw new System.NotImplementedException();
		public static bool IsMACAlgorithm(int a1) => throw new System.NotImplementedException();
		public static bool IsPublicKeyAlgorithm(int a1) => throw new System.NotImplementedException();
		public static int GetHashAlgorithmByHMACAlgorithm(int a1) => throw new System.NotImplementedException();
		public static byte[] GetOIDByAlgorithm(object a1) => throw new System.NotImplementedException();
		public static object SB_OID_RC2_CBC;
		public static object SB_OID_RC4;
		public static byte[] SB_OID_RSAENCRYPTION;
		public static object SB_OID_EC_GOST_CP_A;
		public static object SB_OID_GOST_R3411_1994_PARAM_CP;
		public static object SB_OID_GOST_28147_1989_PARAM_CP_A;
	}

	internal delegate void TNotifyEvent(object Sender);

}
