// Stands in for the unit SBASN1Utils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBASN1Utils
{
}
