// Stands in for the unit SBGOSTCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBGOSTCommon
{
}
