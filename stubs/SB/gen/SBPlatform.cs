// Stands in for the unit SBPlatform, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPlatform
{
}
