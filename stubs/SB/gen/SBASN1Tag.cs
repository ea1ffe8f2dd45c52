// Stands in for the unit SBASN1Tag, which the repo lacks: only what the SB*/cs* code calls.
namespace SBASN1Tag
{
}
