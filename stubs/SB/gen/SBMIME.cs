// Stands in for the unit SBMIME, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMIME
{
}
