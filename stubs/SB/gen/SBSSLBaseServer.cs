// Stands in for the unit SBSSLBaseServer, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLBaseServer
{
}
