// Stands in for the unit SBTimeConversions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTimeConversions
{
}
