// Stands in for the unit SBSignedXML, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSignedXML
{
}
