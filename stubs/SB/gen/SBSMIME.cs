// Stands in for the unit SBSMIME, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSMIME
{
}
