// Stands in for the unit SBSimpleCertExtensions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSimpleCertExtensions
{
}
