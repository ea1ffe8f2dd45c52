// Stands in for the unit SBCertValidation, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCertValidation
{
}
