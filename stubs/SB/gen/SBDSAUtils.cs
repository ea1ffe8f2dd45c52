// Stands in for the unit SBDSAUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDSAUtils
{
}
