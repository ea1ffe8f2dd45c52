// Stands in for the unit SBSHA512, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSHA512
{
}
