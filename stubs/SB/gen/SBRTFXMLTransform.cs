// Stands in for the unit SBRTFXMLTransform, which the repo lacks: only what the SB*/cs* code calls.
namespace SBRTFXMLTransform
{
}
