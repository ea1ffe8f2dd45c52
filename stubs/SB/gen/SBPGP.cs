// Stands in for the unit SBPGP, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPGP
{
}
