// Stands in for the unit SBXMLCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCommon
{
}
