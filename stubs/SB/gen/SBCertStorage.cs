// Stands in for the unit SBCertStorage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCertStorage
{
}
