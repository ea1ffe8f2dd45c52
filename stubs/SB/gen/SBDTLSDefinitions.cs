// Stands in for the unit SBDTLSDefinitions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDTLSDefinitions
{
}
