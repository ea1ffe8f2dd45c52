// Stands in for the unit SBECDHCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECDHCommon
{
}
