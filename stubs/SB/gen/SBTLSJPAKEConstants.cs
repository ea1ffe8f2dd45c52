// Stands in for the unit SBTLSJPAKEConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSJPAKEConstants
{
}
