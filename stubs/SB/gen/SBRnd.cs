// Stands in for the unit SBRnd, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRnd
{
}
