// Stands in for the unit SBXMLRefs, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLRefs
{
}
