// Stands in for the unit SBBase64, which the repo lacks: only what the SB*/cs* code calls.
namespace SBBase64
{
}
