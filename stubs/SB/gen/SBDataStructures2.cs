// Stands in for the unit SBDataStructures2, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDataStructures2
{
}
