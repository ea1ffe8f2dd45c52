// Stands in for the unit SBTwofish, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTwofish
{
}
