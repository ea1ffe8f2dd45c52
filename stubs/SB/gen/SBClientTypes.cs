// Stands in for the unit SBClientTypes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBClientTypes
{
}
