// Stands in for the unit SBIOTypes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBIOTypes
{
}
