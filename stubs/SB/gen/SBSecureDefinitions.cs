// Stands in for the unit SBSecureDefinitions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSecureDefinitions
{
}
