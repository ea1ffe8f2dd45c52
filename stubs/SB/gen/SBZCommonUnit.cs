// Stands in for the unit SBZCommonUnit, which the repo lacks: only what the SB*/cs* code calls.
namespace SBZCommonUnit
{
}
