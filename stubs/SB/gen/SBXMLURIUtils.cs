// Stands in for the unit SBXMLURIUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLURIUtils
{
}
