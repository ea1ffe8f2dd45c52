// Stands in for the unit SBCMSMessage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBCMSMessage
{
}
