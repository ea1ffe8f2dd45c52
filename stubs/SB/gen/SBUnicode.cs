// Stands in for the unit SBUnicode, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUnicode
{
}
