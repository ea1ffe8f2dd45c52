// Stands in for the unit SBUPolicyInformation, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUPolicyInformation
{
}
