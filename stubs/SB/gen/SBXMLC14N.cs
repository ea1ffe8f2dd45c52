// Stands in for the unit SBXMLC14N, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLC14N
{
}
