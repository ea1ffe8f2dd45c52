// Stands in for the unit SBRC2, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRC2
{
}
