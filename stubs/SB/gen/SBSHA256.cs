// Stands in for the unit SBSHA256, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSHA256
{
}
