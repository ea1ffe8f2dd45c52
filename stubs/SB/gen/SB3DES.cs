// Stands in for the unit SB3DES, which the repo lacks: only what the SB*/cs* code calls.
namespace SB3DES
{
	internal delegate void TSBXMLRemoteSignEvent(global::SBXMLSig.TElXMLSigner a0, byte[] a1, ref byte[] a2);

}
