// Stands in for the unit SBBlowfish, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBlowfish
{
}
