// Stands in for the unit SBCMSCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCMSCommon
{
}
