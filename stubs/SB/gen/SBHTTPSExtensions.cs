// Stands in for the unit SBHTTPSExtensions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPSExtensions
{
}
