// Stands in for the unit SBPEMReader, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPEMReader
{
	internal delegate void TSBPGPReadEvent(global::SBPGPKeys.TElPGPJpegImage a0, object a1, ref byte[] a2, int a3, ref int a4, ref bool a5);

}
