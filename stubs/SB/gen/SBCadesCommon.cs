// Stands in for the unit SBCadesCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCadesCommon
{
}
