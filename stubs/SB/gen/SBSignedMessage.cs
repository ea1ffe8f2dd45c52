// Stands in for the unit SBSignedMessage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSignedMessage
{
}
