// Stands in for the unit SBUDDI, which the repo lacks: only what the SB*/cs* code calls.
namespace SBUDDI
{
}
