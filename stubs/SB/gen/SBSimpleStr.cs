// Stands in for the unit SBSimpleStr, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSimpleStr
{
}
