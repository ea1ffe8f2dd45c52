// Stands in for the unit SBCAPICrypto, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCAPICrypto
{
}
