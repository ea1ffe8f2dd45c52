// Stands in for the unit SBOpenSSLUtils, which the repo lacks: only what the SB*/cs* code calls.
namespace SBOpenSSLUtils
{
}
