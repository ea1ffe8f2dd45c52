// Stands in for the unit SBCryptoProvRSAAgent, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCryptoProvRSAAgent
{
}
