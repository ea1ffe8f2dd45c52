// Stands in for the unit SBBlockCipher, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBlockCipher
{
}
