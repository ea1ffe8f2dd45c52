// Stands in for the unit SBXMLCustomElement, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCustomElement
{
}
