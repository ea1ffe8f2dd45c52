// Stands in for the unit SBCB, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCB
{
}
