// Stands in for the unit SBSecureTypes, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSecureTypes
{
}
