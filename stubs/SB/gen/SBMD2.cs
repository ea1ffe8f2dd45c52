// Stands in for the unit SBMD2, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMD2
{
}
