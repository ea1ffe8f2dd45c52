// Stands in for the unit SBIDEA, which the repo lacks: only what the SB*/cs* code calls.
namespace SBIDEA
{
}
