// Stands in for the unit SBCrypto, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCrypto
{
}
