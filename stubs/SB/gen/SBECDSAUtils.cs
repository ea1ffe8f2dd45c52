// Stands in for the unit SBECDSAUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECDSAUtils
{
}
