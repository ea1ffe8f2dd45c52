// Stands in for the unit SBPublicKeyCryptoProvider, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPublicKeyCryptoProvider
{
}
