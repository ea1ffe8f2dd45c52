// Stands in for the unit SBSecureExtCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSecureExtCommon
{
}
