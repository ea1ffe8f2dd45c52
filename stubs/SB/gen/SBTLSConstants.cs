// Stands in for the unit SBTLSConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSConstants
{
}
