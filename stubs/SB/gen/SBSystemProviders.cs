// Stands in for the unit SBSystemProviders, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSystemProviders
{
}
