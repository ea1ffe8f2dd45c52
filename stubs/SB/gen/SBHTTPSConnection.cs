// Stands in for the unit SBHTTPSConnection, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPSConnection
{
}
