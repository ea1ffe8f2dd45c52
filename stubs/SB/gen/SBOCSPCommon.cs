// Stands in for the unit SBOCSPCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOCSPCommon
{
}
