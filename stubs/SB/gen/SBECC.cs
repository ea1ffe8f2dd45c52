// Stands in for the unit SBECC, which the repo lacks: only what the SB*/cs* code calls.
namespace SBECC
{
}
