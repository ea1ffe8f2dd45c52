// Stands in for the unit SBRegistryBase32, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRegistryBase32
{
}
