// Stands in for the unit SBCustomCertExtensions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCustomCertExtensions
{
}
