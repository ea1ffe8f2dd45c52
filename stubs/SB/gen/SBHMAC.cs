// Stands in for the unit SBHMAC, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHMAC
{
}
