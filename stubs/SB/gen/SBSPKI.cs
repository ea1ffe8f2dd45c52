// Stands in for the unit SBSPKI, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSPKI
{
}
