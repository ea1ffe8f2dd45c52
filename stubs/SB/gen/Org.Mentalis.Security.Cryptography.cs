// Stands in for the unit Org.Mentalis.Security.Cryptography, which the repo lacks: only what the SB*/cs* code calls.
namespace Org.Mentalis.Security.Cryptography
{
	internal delegate void TSBPGPWriteEvent(global::SBPGPKeys.TElPGPJpegImage a0, object a1, byte[] a2, int a3, int a4);

}
