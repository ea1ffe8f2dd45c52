// Stands in for the unit SBClientUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBClientUtils
{
}
