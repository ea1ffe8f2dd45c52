// Stands in for the unit SBOpenSSLDLLLoader, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOpenSSLDLLLoader
{
}
