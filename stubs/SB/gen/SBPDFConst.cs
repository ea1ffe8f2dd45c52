// Stands in for the unit SBPDFConst, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPDFConst
{
}
