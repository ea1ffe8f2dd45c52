// Stands in for the unit SBCDPClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCDPClient
{
}
