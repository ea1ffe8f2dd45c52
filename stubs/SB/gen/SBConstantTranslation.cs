// Stands in for the unit SBConstantTranslation, which the repo lacks: only what the SB*/cs* code calls.
namespace SBConstantTranslation
{
}
