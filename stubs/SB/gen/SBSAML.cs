// Stands in for the unit SBSAML, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSAML
{
}
