// Stands in for the unit SBXMLRevValues, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLRevValues
{
}
