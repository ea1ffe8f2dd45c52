// Stands in for the unit SBSPKY, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSPKY
{
}
