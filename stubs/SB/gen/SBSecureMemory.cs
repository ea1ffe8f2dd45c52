// Stands in for the unit SBSecureMemory, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSecureMemory
{
}
