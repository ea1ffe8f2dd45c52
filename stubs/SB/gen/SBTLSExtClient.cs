// Stands in for the unit SBTLSExtClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSExtClient
{
}
