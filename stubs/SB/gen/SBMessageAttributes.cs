// Stands in for the unit SBMessageAttributes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMessageAttributes
{
}
