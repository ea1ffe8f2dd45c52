// Stands in for the unit SBWebUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWebUtils
{
}
