// Stands in for the unit SBECL, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECL
{
}
