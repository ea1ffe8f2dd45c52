// Stands in for the unit SBDiffieHellman, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDiffieHellman
{
}
