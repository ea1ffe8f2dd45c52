// Stands in for the unit SBXMLDSig, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLDSig
{
}
