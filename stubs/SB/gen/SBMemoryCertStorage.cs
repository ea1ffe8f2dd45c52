// Stands in for the unit SBMemoryCertStorage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMemoryCertStorage
{
}
