// Stands in for the unit SBDSAFIPS1864, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDSAFIPS1864
{
}
