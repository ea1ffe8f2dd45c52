// Stands in for the unit SBHTTPConstants, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPConstants
{
}
