// Stands in for the unit SBXMLX509, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLX509
{
}
