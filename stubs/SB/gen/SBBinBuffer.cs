// Stands in for the unit SBBinBuffer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBinBuffer
{
}
