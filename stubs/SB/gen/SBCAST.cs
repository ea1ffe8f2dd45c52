// Stands in for the unit SBCAST, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCAST
{
}
