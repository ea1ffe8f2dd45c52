// Stands in for the unit SBXMLTransformsWrapper, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLTransformsWrapper
{
}
