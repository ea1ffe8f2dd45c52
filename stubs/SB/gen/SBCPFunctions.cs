// Stands in for the unit SBCPFunctions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCPFunctions
{
}
