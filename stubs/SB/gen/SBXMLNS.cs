// Stands in for the unit SBXMLNS, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLNS
{
}
