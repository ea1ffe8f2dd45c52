// Stands in for the unit SBTLSECCUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSECCUtils
{
}
