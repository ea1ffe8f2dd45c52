// Stands in for the unit SBAttCertAttributes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBAttCertAttributes
{
}
