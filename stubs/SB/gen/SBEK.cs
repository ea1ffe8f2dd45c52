// Stands in for the unit SBEK, which the repo lacks: only what the SB*/cs* code calls.
namespace SBEK
{
}
