// Stands in for the unit SBTSPCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTSPCommon
{
}
