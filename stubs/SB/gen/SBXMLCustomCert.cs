// Stands in for the unit SBXMLCustomCert, which the repo lacks: only what the SB*/cs* code calls.
namespace SBXMLCustomCert
{
}
