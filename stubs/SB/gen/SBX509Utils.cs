// Stands in for the unit SBX509Utils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX509Utils
{
}
