// Stands in for the unit SBXMLEnc, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLEnc
{
	partial class TElXMLDecryptor
	{
		public byte[] AESKeyWrapDecrypt(int a1, byte[] a2, byte[] a3) => throw new System.NotImplementedException();
	}

	internal delegate void TSBXMLDecryptKeyDataEvent(object Sender);

	internal enum TSBXMLEncryptedDataType
	{
		xedtElement,
		xedtContent
	}

}
