// Stands in for the unit SBXMLCrypt, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCrypt
{
}
