// Stands in for the unit SBWSDL, which the repo lacks: only what the SB*/cs* code calls.
namespace SBWSDL
{
}
