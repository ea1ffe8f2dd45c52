// Stands in for the unit SBCoderCtl, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCoderCtl
{
}
