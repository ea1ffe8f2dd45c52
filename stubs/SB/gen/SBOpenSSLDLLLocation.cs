// Stands in for the unit SBOpenSSLDLLLocation, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOpenSSLDLLLocation
{
}
