// Stands in for the unit SBECDSA, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECDSA
{
}
