// Stands in for the unit SBHTTPClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPClient
{
}
