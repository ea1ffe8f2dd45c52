// Stands in for the unit SBSNI, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSNI
{
}
