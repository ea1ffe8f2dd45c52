// Stands in for the unit SBAttCertCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBAttCertCommon
{
}
