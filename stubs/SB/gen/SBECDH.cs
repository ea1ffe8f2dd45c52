// Stands in for the unit SBECDH, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECDH
{
}
