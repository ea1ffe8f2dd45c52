// Stands in for the unit SBBinConverters, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBinConverters
{
}
