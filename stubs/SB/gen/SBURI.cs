// Stands in for the unit SBURI, which the repo lacks: only what the SB*/cs* code calls.
namespace SBURI
{
}
