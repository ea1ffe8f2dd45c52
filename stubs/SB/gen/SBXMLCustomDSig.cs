// Stands in for the unit SBXMLCustomDSig, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCustomDSig
{
}
