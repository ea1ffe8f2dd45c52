// Stands in for the unit SBSHA3, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSHA3
{
}
