// Stands in for the unit SBZlib, which the repo lacks: only what the SB*/cs* code calls.
namespace SBZlib
{
}
