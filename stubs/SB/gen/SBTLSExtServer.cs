// Stands in for the unit SBTLSExtServer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBTLSExtServer
{
}
