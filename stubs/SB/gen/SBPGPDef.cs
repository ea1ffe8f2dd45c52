// Stands in for the unit SBPGPDef, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGPDef
{
}
