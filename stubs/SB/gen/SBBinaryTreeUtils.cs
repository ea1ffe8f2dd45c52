// Stands in for the unit SBBinaryTreeUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBinaryTreeUtils
{
}
