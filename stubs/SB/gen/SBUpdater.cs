// Stands in for the unit SBUpdater, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUpdater
{
}
