// Stands in for the unit SBDigest, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDigest
{
}
