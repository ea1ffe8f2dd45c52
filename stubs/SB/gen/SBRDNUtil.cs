// Stands in for the unit SBRDNUtil, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRDNUtil
{
}
