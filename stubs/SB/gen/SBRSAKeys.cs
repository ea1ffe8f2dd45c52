// Stands in for the unit SBRSAKeys, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRSAKeys
{
}
