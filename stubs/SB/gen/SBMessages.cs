// Stands in for the unit SBMessages, which the repo lacks: only what the SB*/cs* code calls.
namespace SBMessages
{
}
