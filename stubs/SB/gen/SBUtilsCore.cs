// Stands in for the unit SBUtilsCore, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUtilsCore
{
}
