// Stands in for the unit SBDigitalSignature, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDigitalSignature
{
}
