// Stands in for the unit SBTimestampingCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTimestampingCommon
{
}
