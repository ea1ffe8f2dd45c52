// Stands in for the unit SBRC5, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRC5
{
}
