// Stands in for the unit SBCRLCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCRLCommon
{
}
