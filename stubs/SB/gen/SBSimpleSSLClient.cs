// Stands in for the unit SBSimpleSSLClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSimpleSSLClient
{
}
