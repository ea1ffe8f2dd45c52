// Stands in for the unit SBProvInfo, which the repo lacks: only what the SB*/cs* code calls.
namespace SBProvInfo
{
}
