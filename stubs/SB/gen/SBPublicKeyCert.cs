// Stands in for the unit SBPublicKeyCert, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPublicKeyCert
{
}
