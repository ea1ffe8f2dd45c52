// Stands in for the unit SBASN1, which the repo lacks: only what the SB*/cs* code calls.
namespace SBASN1
{
	internal partial class __Global
	{
		public __Global() { }
		public static byte[] WriteBitString(byte[] a1) => throw new System.NotImplementedException();
		public static byte[] WriteArraySequence(byte[][] a1) => throw new System.NotImplementedException();
		public static object SB_ASN1_SEQ;
		public static object SB_ASN1_OCTETSTR;
	}

	internal enum TSBReceiveState
	{
		rsRecordHeaderWanted
	}

	internal enum TSSL2SequenceNumberOwner
	{
		snClient
	}

	internal enum TSSL2State
	{
		stEncryptedDataTransfer,
		stClientFinishedSent,
		stClientHelloSent,
		stClientMasterKeySent
	}

}
