// Stands in for the unit Org.Mentalis.Security.Cryptography, which the repo lacks: only what the SB*/cs* code calls.
namespace Org.Mentalis.Security.Cryptography
{
	internal delegate void TSBPGPWriteEvent(object Sender, object Param, byte[] Buffer, int Offset, int Count);

}
