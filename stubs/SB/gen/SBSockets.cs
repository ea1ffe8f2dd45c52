// Stands in for the unit SBSockets, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSockets
{
}
