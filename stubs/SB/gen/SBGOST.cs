// Stands in for the unit SBGOST, which the repo lacks: only what the SB*/cs* code calls.
namespace SBGOST
{
}
