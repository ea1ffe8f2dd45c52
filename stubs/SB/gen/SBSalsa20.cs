// Stands in for the unit SBSalsa20, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSalsa20
{
}
