// Stands in for the unit SBMD4, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMD4
{
}
