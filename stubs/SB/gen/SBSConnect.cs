// Stands in for the unit SBSConnect, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSConnect
{
}
