// Stands in for the unit SBCertificateValidator, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCertificateValidator
{
}
