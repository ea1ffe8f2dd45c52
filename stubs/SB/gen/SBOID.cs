// Stands in for the unit SBOID, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOID
{
}
