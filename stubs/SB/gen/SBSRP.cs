// Stands in for the unit SBSRP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSRP
{
}
