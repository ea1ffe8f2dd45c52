// Stands in for the unit SBXMLCRLRefs, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCRLRefs
{
}
