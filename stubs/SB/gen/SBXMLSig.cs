// Stands in for the unit SBXMLSig, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLSig
{
	partial class TElXMLSigner
	{
		public byte[] SignDSA(byte[] a1, object a2, short a3) => throw new System.NotImplementedException();
		public byte[] SignECDSA(byte[] a1, object a2, short a3) => throw new System.NotImplementedException();
	}

}
