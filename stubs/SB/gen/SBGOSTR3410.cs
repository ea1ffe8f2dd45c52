// Stands in for the unit SBGOSTR3410, which the repo lacks: only what the SB*/cs* code calls.
namespace SBGOSTR3410
{
}
