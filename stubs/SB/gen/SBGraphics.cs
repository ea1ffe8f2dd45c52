// Stands in for the unit SBGraphics, which the repo lacks: only what the SB*/cs* code calls.
namespace SBGraphics
{
}
