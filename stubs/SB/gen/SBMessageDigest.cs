// Stands in for the unit SBMessageDigest, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMessageDigest
{
}
