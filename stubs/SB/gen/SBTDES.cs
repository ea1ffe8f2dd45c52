// Stands in for the unit SBTDES, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTDES
{
}
