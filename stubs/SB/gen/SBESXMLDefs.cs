// Stands in for the unit SBESXMLDefs, which the repo lacks: only what the SB*/cs* code calls.
namespace SBESXMLDefs
{
}
