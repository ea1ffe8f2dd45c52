// Stands in for the unit SBPEMKeys, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPEMKeys
{
}
