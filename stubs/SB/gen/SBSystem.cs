// Stands in for the unit SBSystem, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSystem
{
}
