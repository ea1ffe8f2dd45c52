// Stands in for the unit SBXMLSigClass, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLSigClass
{
}
