// Stands in for the unit SBXMLKeyInfoRetriever, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLKeyInfoRetriever
{
}
