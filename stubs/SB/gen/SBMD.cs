// Stands in for the unit SBMD, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMD
{
}
