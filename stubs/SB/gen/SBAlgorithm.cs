// Stands in for the unit SBAlgorithm, which the repo lacks: only what the SB*/cs* code calls.
namespace SBAlgorithm
{
}
