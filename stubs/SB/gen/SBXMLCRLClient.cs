// Stands in for the unit SBXMLCRLClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCRLClient
{
}
