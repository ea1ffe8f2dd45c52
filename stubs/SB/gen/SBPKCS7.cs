// Stands in for the unit SBPKCS7, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPKCS7
{
	internal partial class __Global
	{
		public __Global() { }
		public static object SB_OID_PKCS7_DATA;
	}

	internal partial class TElPKCS7Message
	{
		public TElPKCS7Message() { }
		public int LoadFromBuffer(byte[] a1) => throw new System.NotImplementedException();
		public global::SBPKCS7.TSBPKCS7ContentType ContentType;
		public global::SBTSPClient.TElClientTSPInfo SignedData;
		public void SaveToBuffer(ref byte[] a1, ref int a2) => throw new System.NotImplementedException();
	}

	internal enum TSBPKCS7ContentType
	{
		ctSignedData
	}

}
