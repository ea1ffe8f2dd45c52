// Stands in for the unit SBSHA2, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSHA2
{
}
