// Stands in for the unit SBPGPProviders, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPProviders
{
}
