// Stands in for the unit SBEncryptedMessage, which the repo lacks: only what the SB*/cs* code calls.
namespace SBEncryptedMessage
{
}
