// Stands in for the unit CAPI, which the repo lacks: only what the SB*/cs* code calls.
namespace CAPI
{
}
