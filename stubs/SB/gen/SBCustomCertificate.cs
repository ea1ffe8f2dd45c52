// Stands in for the unit SBCustomCertificate, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCustomCertificate
{
}
