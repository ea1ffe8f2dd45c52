// Stands in for the unit SBDataStructures, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDataStructures
{
}
