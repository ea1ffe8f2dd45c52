// Stands in for the unit SBASN1Tags, which the repo lacks: only what the SB*/cs* code calls.
namespace SBASN1Tags
{
}
