// Stands in for the unit SBTLSSessionTicketExtension, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSSessionTicketExtension
{
}
