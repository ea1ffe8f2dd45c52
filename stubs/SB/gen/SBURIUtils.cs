// Stands in for the unit SBURIUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBURIUtils
{
}
