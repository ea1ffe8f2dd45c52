// Stands in for the unit SBHTTPCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBHTTPCommon
{
}
