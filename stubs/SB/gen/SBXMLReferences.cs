// Stands in for the unit SBXMLReferences, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLReferences
{
}
