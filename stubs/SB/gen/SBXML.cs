// Stands in for the unit SBXML, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXML
{
}
