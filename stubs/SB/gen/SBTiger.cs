// Stands in for the unit SBTiger, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTiger
{
}
