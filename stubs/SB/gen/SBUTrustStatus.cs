// Stands in for the unit SBUTrustStatus, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUTrustStatus
{
}
