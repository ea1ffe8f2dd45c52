// Stands in for the unit SBXMLBaseCrypt, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLBaseCrypt
{
}
