// Stands in for the unit SBDSAKeys, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDSAKeys
{
}
