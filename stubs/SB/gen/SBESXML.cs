// Stands in for the unit SBESXML, which the repo lacks: only what the SB*/cs* code calls.
namespace SBESXML
{
}
