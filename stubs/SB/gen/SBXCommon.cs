// Stands in for the unit SBXCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXCommon
{
}
