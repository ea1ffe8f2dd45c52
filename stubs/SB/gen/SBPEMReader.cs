// Stands in for the unit SBPEMReader, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPEMReader
{
	internal delegate void TSBPGPReadEvent(object Sender, object Param, ref byte[] Buffer, int MaxSize, ref int Read, ref bool Cancel);

}
