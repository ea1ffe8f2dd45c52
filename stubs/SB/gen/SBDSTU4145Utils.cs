// Stands in for the unit SBDSTU4145Utils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDSTU4145Utils
{
}
