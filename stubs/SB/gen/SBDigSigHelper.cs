// Stands in for the unit SBDigSigHelper, which the repo lacks: only what the SB*/cs* code calls.
namespace SBDigSigHelper
{
}
