// Stands in for the unit SBCustomCertStorageErrors, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCustomCertStorageErrors
{
}
