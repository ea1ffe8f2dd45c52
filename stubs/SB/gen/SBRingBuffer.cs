// Stands in for the unit SBRingBuffer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRingBuffer
{
}
