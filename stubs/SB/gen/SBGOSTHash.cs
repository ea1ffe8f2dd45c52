// Stands in for the unit SBGOSTHash, which the repo lacks: only what the SB*/cs* code calls.
namespace SBGOSTHash
{
}
