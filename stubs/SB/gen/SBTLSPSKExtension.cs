// Stands in for the unit SBTLSPSKExtension, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSPSKExtension
{
}
