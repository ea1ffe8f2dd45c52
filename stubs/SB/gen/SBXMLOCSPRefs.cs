// Stands in for the unit SBXMLOCSPRefs, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLOCSPRefs
{
}
