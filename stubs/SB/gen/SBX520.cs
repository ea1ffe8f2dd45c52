// Stands in for the unit SBX520, which the repo lacks: only what the SB*/cs* code calls.
namespace SBX520
{
}
