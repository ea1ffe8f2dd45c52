// Stands in for the unit SBSSLDefinitions, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLDefinitions
{
}
