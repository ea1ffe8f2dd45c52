// Stands in for the unit SBPDFCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBPDFCore
{
}
