// Stands in for the unit SBXMLDefs.__Global, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLDefs.__Global
{
}
