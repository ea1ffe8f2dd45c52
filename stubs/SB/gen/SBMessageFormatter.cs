// Stands in for the unit SBMessageFormatter, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMessageFormatter
{
}
