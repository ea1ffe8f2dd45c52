// Stands in for the unit SBSmartCardCrypto, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSmartCardCrypto
{
}
