// Stands in for the unit SBXMLOCSP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLOCSP
{
}
