// Stands in for the unit SBUDPSockets, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUDPSockets
{
}
