// Stands in for the unit SBSessionPool, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSessionPool
{
}
