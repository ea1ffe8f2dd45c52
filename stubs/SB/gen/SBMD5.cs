// Stands in for the unit SBMD5, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMD5
{
}
