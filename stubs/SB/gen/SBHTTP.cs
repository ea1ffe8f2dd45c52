// Stands in for the unit SBHTTP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTP
{
}
