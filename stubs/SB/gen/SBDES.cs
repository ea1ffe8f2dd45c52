// Stands in for the unit SBDES, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDES
{
}
