// Stands in for the unit SBSSLCiphersCommon, which the repo lacks: only what the SB*/cs* code calls.
namespace SBSSLCiphersCommon
{
}
