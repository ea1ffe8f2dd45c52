// Stands in for the unit SBRC4, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRC4
{
}
