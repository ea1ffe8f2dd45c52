// Stands in for the unit SBXMLCustomCRLClient, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCustomCRLClient
{
}
