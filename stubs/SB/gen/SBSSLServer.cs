// Stands in for the unit SBSSLServer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLServer
{
}
