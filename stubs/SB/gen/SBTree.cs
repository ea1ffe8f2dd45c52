// Stands in for the unit SBTree, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTree
{
}
