// Stands in for the unit SBXMLX509Data, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLX509Data
{
}
