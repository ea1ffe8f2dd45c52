// Stands in for the unit SBHTTPAccess, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPAccess
{
}
