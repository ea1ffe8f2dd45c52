// Stands in for the unit SBPublicKeyCryptoUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPublicKeyCryptoUtils
{
}
