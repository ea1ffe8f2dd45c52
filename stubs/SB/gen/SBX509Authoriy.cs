// Stands in for the unit SBX509Authoriy, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX509Authoriy
{
}
