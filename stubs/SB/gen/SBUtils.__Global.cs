// Stands in for the unit SBUtils.__Global, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUtils.__Global
{
}
