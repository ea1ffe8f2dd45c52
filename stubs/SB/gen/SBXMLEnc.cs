// Stands in for the unit SBXMLEnc, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLEnc
{
	partial class TElXMLDecryptor
	{
		public byte[] AESKeyWrapDecrypt(int a1, byte[] a2, byte[] a3) => throw new System.NotImplementedException();
	}

	internal delegate bool TSBXMLDecryptKeyDataEvent(object Sender, global::SBXMLCore.TElXMLDOMElement EncryptedData, global::SBXMLEnc.TElXMLDecryptor Decryptor, int ErrorCode, ref global::SBXMLSec.TElXMLKeyInfoData KeyData);

	internal enum TSBXMLEncryptedDataType
	{
		xedtElement,
		xedtContent
	}

}
