// Stands in for the unit SBCMSUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCMSUtils
{
}
