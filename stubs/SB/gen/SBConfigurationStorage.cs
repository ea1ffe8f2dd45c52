// Stands in for the unit SBConfigurationStorage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBConfigurationStorage
{
}
