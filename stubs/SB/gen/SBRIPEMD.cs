// Stands in for the unit SBRIPEMD, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRIPEMD
{
}
