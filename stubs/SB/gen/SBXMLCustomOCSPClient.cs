// Stands in for the unit SBXMLCustomOCSPClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCustomOCSPClient
{
}
