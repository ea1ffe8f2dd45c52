// Stands in for the unit SBPEM, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPEM
{
}
