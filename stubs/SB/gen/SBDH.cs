// Stands in for the unit SBDH, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDH
{
}
