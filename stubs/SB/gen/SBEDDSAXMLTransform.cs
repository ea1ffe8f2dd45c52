// Stands in for the unit SBEDDSAXMLTransform, which the repo lacks: only what the SB*/cs* code calls.
namespace SBEDDSAXMLTransform
{
}
