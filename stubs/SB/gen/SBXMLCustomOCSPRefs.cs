// Stands in for the unit SBXMLCustomOCSPRefs, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCustomOCSPRefs
{
}
