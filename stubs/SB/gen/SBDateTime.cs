// Stands in for the unit SBDateTime, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDateTime
{
}
