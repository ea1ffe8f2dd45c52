// Stands in for the unit SBMerkleHashTree, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMerkleHashTree
{
}
