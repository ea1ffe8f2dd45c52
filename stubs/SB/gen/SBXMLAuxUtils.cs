// Stands in for the unit SBXMLAuxUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLAuxUtils
{
}
