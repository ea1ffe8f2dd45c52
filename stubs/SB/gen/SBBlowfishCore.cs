// Stands in for the unit SBBlowfishCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBlowfishCore
{
}
