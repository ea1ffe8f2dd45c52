// Stands in for the unit SBWhirlpool, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWhirlpool
{
}
