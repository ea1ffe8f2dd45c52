// Stands in for the unit SBXMLAdEST, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLAdEST
{
}
