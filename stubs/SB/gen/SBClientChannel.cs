// Stands in for the unit SBClientChannel, which the repo lacks: only what the SB*/cs* code calls.
namespace SBClientChannel
{
}
