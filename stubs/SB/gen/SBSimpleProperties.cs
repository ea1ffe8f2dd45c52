// Stands in for the unit SBSimpleProperties, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSimpleProperties
{
}
