// Stands in for the unit SBTrustedCerts, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTrustedCerts
{
}
