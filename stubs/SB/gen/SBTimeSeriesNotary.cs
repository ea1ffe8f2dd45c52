// Stands in for the unit SBTimeSeriesNotary, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTimeSeriesNotary
{
}
