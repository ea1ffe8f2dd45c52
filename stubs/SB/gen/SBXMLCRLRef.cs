// Stands in for the unit SBXMLCRLRef, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCRLRef
{
}
