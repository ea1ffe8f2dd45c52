// Stands in for the unit SBTEA, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTEA
{
}
