// Stands in for the unit SBPublicKeyCryptoConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPublicKeyCryptoConstants
{
}
