// Stands in for the unit SBStrUtils.__Global, which the repo lacks: only what the SB*/cs* code calls.
namespace SBStrUtils.__Global
{
}
