// Stands in for the unit SBUPSP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUPSP
{
}
