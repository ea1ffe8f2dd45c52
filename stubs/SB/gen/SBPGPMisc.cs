// Stands in for the unit SBPGPMisc, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPMisc
{
}
