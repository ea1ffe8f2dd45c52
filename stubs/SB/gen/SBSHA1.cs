// Stands in for the unit SBSHA1, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSHA1
{
}
