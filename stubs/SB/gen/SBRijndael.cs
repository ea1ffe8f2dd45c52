// Stands in for the unit SBRijndael, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRijndael
{
}
